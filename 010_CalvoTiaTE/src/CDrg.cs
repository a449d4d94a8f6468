/*
 * Connects an edit control to three outside sources of text: Windows Text Services Framework (TSF)
 * sessions, a second input interface reached through the TerTdn methods, and an out-of-process API
 * that passes packed structs through a named shared-memory mapping. For TSF, InitSsts opens a
 * session and DoTsfMsg answers the session's requests, with every answer returned through
 * TsfSetLResult. TsfNotify reports what changed since its last snapshot. Recognized text goes
 * through InsertTsfText and SendTsfTextToApp, which time phrases with a restartable timer until
 * EndTsfPhrase closes them. TerTdnGetChanges reports differences against a Tdn snapshot and
 * TerTdnMakeChanges applies edits it receives, while TerApi serves API messages by mapping,
 * reading, calling and writing back.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using System.Drawing;


namespace CalvoTia.TE
{
    /// <summary>
    /// Derives from COp and calls its helpers (AbsToRowCol, RowColToAbs, timers, flag resets),
    /// reading and writing state through the fields of e.
    /// </summary>
    internal class CDrg : COp
    {
        /// <summary>
        /// When true, the Tdn methods log their calls and arguments through DbPrintf; nothing else
        /// reads it.
        /// </summary>
        internal bool debug = false;


        //constructor

        internal CDrg(Tern Tern)
            : base(Tern)
        {
        }


        /// <summary>
        /// Starts a TSF session for the control's window and stores its handle in e.TsfId; every
        /// other Tsf method checks that handle for IntPtr.Zero before doing anything. The return
        /// value is false whether or not a session was created, so callers have to test TsfId to
        /// learn the outcome.
        /// </summary>
        internal bool InitSsts()
        {
            bool err = false;

            // Clearing the id first means a failed or throwing call leaves the session marked as
            // absent rather than keeping an older handle.
            e.TsfId = IntPtr.Zero;
            // A zero timeout gets a 500 ms default; a value set earlier through
            // TerSetTsfTimeoutPeriod is kept.
            if (e.TsfPhraseTimeOut == 0)
                e.TsfPhraseTimeOut = 500;

            try
            {
                // IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one, so this picks the
                // native entry point that matches the process bitness. The same test appears
                // before every native call in this class.
                if (IntPtr.Size == 8)
                {
                    e.TsfId = COp.Win64.TsfNewSession(e.hTerWnd, true);
                }
                else
                {
                    e.TsfId = COp.Win32.TsfNewSession(e.hTerWnd, true);
                }
            }
            catch (Exception)
            {
                return false;
            }
            // Once a session exists, InlineIme is switched off so that only the TSF path handles
            // composed input.
            if (e.TsfId != IntPtr.Zero)
                e.InlineIme = false;

            return err;
        }


        /// <summary>
        /// Ends the TSF session and returns the native result, or false when no session exists or
        /// the call throws. The phrase timer is killed first so it cannot fire after the session is
        /// gone.
        /// </summary>
        internal bool TsfEndSession()
        {
            if (e.TsfId == IntPtr.Zero)
                return false;

            if (e.TsfPhraseTimerOn)
                KillTimer(e.hTerWnd, TIMER_TSF_PHRASE);

            try
            {
                if (IntPtr.Size == 8)
                {
                    return COp.Win64.TsfEndSession(e.TsfId);
                }
                return COp.Win32.TsfEndSession(e.TsfId);
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Stores whether the application wants word events; other code reads TsfAppWantsWords to
        /// decide whether to route text to the application.
        /// </summary>
        public void TerFireTsfEvents(bool fire)
        {
            e.TsfAppWantsWords = fire;
        }


        /// <summary>
        /// Sets how long, in milliseconds, the phrase timer waits for more text. Zero and negative
        /// values are ignored, so the timeout can never be set to zero or less here.
        /// </summary>
        public void TerSetTsfTimeoutPeriod(int millisecs)
        {
            if (millisecs > 0)
                e.TsfPhraseTimeOut = millisecs;
        }


        /// <summary>
        /// Copies up to BufSize chars of the session's pending text into buf and returns the count.
        /// DoTsfMsg also calls it with a null buffer and size 0 and uses the result as the text
        /// length. The guard tests e.TsfId, while the native call uses the id passed in.
        /// </summary>
        internal int TsfGetText(System.IntPtr id, char[] buf, int BufSize)
        {
            if (e.TsfId == IntPtr.Zero)
                return 0;

            if (IntPtr.Size == 8)
            {
                return COp.Win64.TsfGetText(id, buf, BufSize);
            }
            else
            {
                return COp.Win32.TsfGetText(id, buf, BufSize);
            }
        }


        /// <summary>
        /// Hands BufSize chars from buf to the session; DoTsfMsg uses it to answer text reads.
        /// Returns 0 without a session.
        /// </summary>
        internal int TsfSetText(System.IntPtr id, char[] buf, int BufSize)
        {
            if (e.TsfId == IntPtr.Zero)
                return 0;

            if (IntPtr.Size == 8)
            {
                return COp.Win64.TsfSetText(id, buf, BufSize);
            }
            else
            {
                return COp.Win32.TsfSetText(id, buf, BufSize);
            }
        }


        /// <summary>
        /// Passes the result of the request being handled back to the session. DoTsfMsg calls this
        /// exactly once at the end of every message in its range.
        /// </summary>
        internal bool TsfSetLResult(System.IntPtr id, int lresult)
        {
            if (e.TsfId == IntPtr.Zero)
                return false;

            if (IntPtr.Size == 8)
            {
                return COp.Win64.TsfSetLResult(id, lresult);
            }
            else
            {
                return COp.Win32.TsfSetLResult(id, lresult);
            }
        }


        /// <summary>
        /// Sends a rectangle in screen coordinates to the session; both the text-box and
        /// text-extent requests in DoTsfMsg answer through this call.
        /// </summary>
        internal bool TsfSetTextBoxCoords(System.IntPtr id, int x1, int y1,
                                        int x2, int y2)
        {
            if (e.TsfId == IntPtr.Zero)
                return false;

            if (IntPtr.Size == 8)
            {
                return COp.Win64.TsfSetTextBoxCoords(id, x1, y1, x2, y2);
            }
            else
            {
                return COp.Win32.TsfSetTextBoxCoords(id, x1, y1, x2, y2);
            }
        }


        /// <summary>
        /// Compares the current layout, cursor and modification state with the Tsf snapshot fields
        /// and, if anything differs, sends one notification whose flag bits say what differed. The
        /// snapshot is refreshed afterwards whether or not anything was sent, so each change is
        /// reported only once.
        /// </summary>
        internal bool TsfNotify(System.IntPtr id)
        {
            int flag = 0;

            int TerPos = 0;
            int OldEnd = 0;
            int NewEnd = 0;

            if (e.TsfId == IntPtr.Zero)
                return false;

            // Every test in this chain sets the same bit 2, so the else-if order only stops
            // further comparisons once one differs. Any change of layout flag, window origin,
            // current page, page count or frame page range gives bit 2.
            if (e.TsfLayoutChanged)
                flag |= 2;

            else if (e.TsfWinOrgY != e.TerWinOrgY)
                flag |= 2;
            else if (e.TsfWinOrgX != e.TerWinOrgX)
                flag |= 2;
            else if (e.TsfPageNo != e.CurPage)
                flag |= 2;
            else if (e.TsfTotalPages != e.TotalPages)
                flag |= 2;
            else if (e.TsfFirstFramePage != e.FirstFramePage)
                flag |= 2;
            else if (e.TsfLastFramePage != e.LastFramePage)
                flag |= 2;

            // Bit 8 marks a cursor move. The snapshot position is updated right here, so a second
            // call with the cursor still in place sends no bit 8.
            if (e.CurLine != e.TsfLine || e.CurCol != e.TsfCol)
            {
                flag |= 8;
                e.TsfLine = e.CurLine;
                e.TsfCol = e.CurCol;
            }


            // Bit 1 is set when the modification counter differs from the snapshot or the page
            // count changed. SendTsfTextToApp deliberately decrements TsfModified to force this
            // bit on the next call.
            if (e.TsfModified != e.TerArg.modified)
                flag |= 1;
            else if (e.TsfTotalPages != e.TotalPages)
                flag |= 1;

            // Bit 4 is the only case that sends position data: the insert position and the old and
            // new end offsets recorded by the inserting code. With any other bits those three
            // arguments stay 0.
            if (e.TsfTextInserted)
            {
                flag |= 4;
                TerPos = e.TsfTextPos;
                OldEnd = e.TsfOldEnd;
                NewEnd = e.TsfNewEnd;
            }

            if (flag != 0)
            {
                if (IntPtr.Size == 8)
                {
                    COp.Win64.TsfNotify(id, flag, TerPos, OldEnd, NewEnd);
                }
                else
                {
                    COp.Win32.TsfNotify(id, flag, TerPos, OldEnd, NewEnd);
                }
            }
            // Taking the snapshot after the native call means a change made between two TsfNotify
            // calls is compared against the state at the previous call, not against an older one.
            e.TsfTextInserted = false;
            e.TsfLayoutChanged = false;
            e.TsfModified = e.TerArg.modified;
            e.TsfWinOrgY = e.TerWinOrgY;
            e.TsfWinOrgX = e.TerWinOrgX;
            e.TsfPageNo = e.CurPage;
            e.TsfTotalPages = e.TotalPages;
            e.TsfFirstFramePage = e.FirstFramePage;
            e.TsfLastFramePage = e.LastFramePage;

            return true;
        }


        /// <summary>
        /// Inserts text recognized by TSF and returns a code: 0 when nothing could be inserted at
        /// the cursor, 1 when the text was inserted, and 2 when the application took the text
        /// through SendTsfTextToApp. Empty text returns 0 at once.
        /// </summary>
        internal int InsertTsfText(string text, bool DeferFirstSpace)
        {
            int flag = 1;
            
            int TextLen = text.Length;

            bool ok = false;

            if (TextLen == 0)
                return 0;
            ok = false;
            // The text goes to the application only when TsfEventCaptured says so; a true result
            // from SendTsfTextToApp means the application handled it and the control inserts
            // nothing.
            if (e.TsfEventCaptured())
                ok = SendTsfTextToApp(text, DeferFirstSpace);
            if (ok)
                flag = 2;

            if (!ok)
            {
                // An existing highlight is deleted first so the new text replaces it, unless the
                // document is read-only.
                if (e.HilightType != 0 && !e.TerArg.ReadOnly)
                    e.TerDeleteBlock((TextLen > 0 ? false : true));

                if (TextLen > 0)
                {

                    //put the insertion pos in the proper area. 
                    edit.AdjustInputPos('a');

                    // A space held back by SendTsfTextToApp is put back in front of the next text.
                    // Example: a deferred " " followed by "word" inserts " word".
                    if (e.TsfSpacePending)
                        text = " " + text;

                    //see if ok to insert here
                    bool ok1 = false;
                    int cfmt;
                    // In a read-only document, text goes in only on a protected form whose font at
                    // the cursor has FieldId 2; otherwise CanInsert decides. The same rule is used
                    // by message 4037 in DoTsfMsg.
                    if (e.TerArg.ReadOnly)
                    {
                        if (e.ProtectForm)
                        {
                            cfmt = GetCurCfmt(e.CurLine, e.CurCol);
                            ok1 = (e.TerFont[cfmt].FieldId == 2);
                        }
                    }
                    else
                        ok1 = CanInsert(e.CurLine, e.CurCol);



                    if (ok1)
                    {
                        e.TsfCursDirection = 0;

                        // When the cursor sits on a FieldId 6 char right after a FieldId 0 char,
                        // cursor direction 1 is chosen. The choice is stored in TsfCursDirection
                        // so a later zero-length set-selection request can reuse it.
                        if (e.CurCol > 0 && !e.ShowFieldNames)
                        {
                            cfmt = GetCurCfmt(e.CurLine, e.CurCol);
                            int cfmt2 = GetCurCfmt(e.CurLine, e.CurCol - 1);
                            if (e.TerFont[cfmt].FieldId == 6
                                && e.TerFont[cfmt2].FieldId == 0)
                                e.TsfCursDirection = 1;

                        }

                        e.CursDirection = e.TsfCursDirection;
                        // Bit 4 of TerOpFlags is set only around InsertTerText and cleared right
                        // after, so code running during the insertion can tell it came from this
                        // path.
                        e.TerOpFlags |= 4;
                        e.InsertTerText(text, true);
                        ResetTerOpFlag(4);
                    }

                    else
                        flag = 0;

                    // The pending space is cleared after it has been used, and also when the
                    // insertion was refused, so it cannot be inserted twice.
                    e.TsfSpacePending = false;
                }
                else
                    flag = 3;

             
                // Syncing TsfModified with the counter after a local insertion keeps the next
                // TsfNotify from reporting bit 1 for this edit.
                e.TsfModified = e.TerArg.modified;
            }
            return flag;
        }


        /// <summary>
        /// Offers text to the application as part of a phrase and returns true when the application
        /// handled it (SkipCommand set). Each call restarts the phrase timer, so a phrase stays
        /// open until TsfPhraseTimeOut ms pass with no new text.
        /// </summary>
        internal bool SendTsfTextToApp(string text, bool DeferFirstSpace)
        {
            if (text == null || text.Length == 0)
                return false;

            //this is a special case
            if (!e.TsfPhraseTimerOn && text == " " && DeferFirstSpace)
            {
                e.TsfSpacePending = true;
                // If TsfModified matches the counter, it is lowered by one so the next TsfNotify
                // sees a mismatch and reports bit 1 even though nothing was inserted.
                if (e.TsfModified == e.TerArg.modified)
                    --e.TsfModified;
                return true;
            }

            // At the start of a new phrase (timer not running), the current cursor position is
            // saved in TsfPhrasePos; TerInsertCurTsfPhrase later moves the cursor back there.
            if (!e.TsfPhraseTimerOn)
            {
                int TsfPhraseLine = 0;
                int tmp = -1;

                e.GetTerCursorPos(out TsfPhraseLine, ref tmp);
                e.TsfPhrasePos = TsfPhraseLine;
            }

            e.SkipCommand = false;

            // The last argument tells the handler whether this text starts a new phrase: it is
            // true only when no phrase timer is running.
            e.FireTsfNewText(e, text, !e.TsfPhraseTimerOn);

            // When the handler takes the text, TsfPendingText is set; this stops zero-length
            // set-selection requests from moving the cursor until the phrase ends.
            if (e.SkipCommand)
            {
                if (e.TsfModified == e.TerArg.modified)
                    --e.TsfModified;
                e.TsfPendingText = true;
            }

            // Killing any running timer before setting it again restarts the countdown from the
            // full timeout.
            if (e.TsfPhraseTimerOn)
                KillTimer(e.hTerWnd, TIMER_TSF_PHRASE);
            SetTimer(e.hTerWnd, TIMER_TSF_PHRASE, e.TsfPhraseTimeOut);
            e.TsfPhraseTimerOn = true;

            return e.SkipCommand;
        }


        //end the current phrase

        internal void EndTsfPhrase()
        {
            // Closes the current phrase: stops the timer, fires the phrase-ended event, and then
            // clears the pending space and pending-text marks so the next text starts a new
            // phrase.
            if (e.TsfPhraseTimerOn)
                KillTimer(e.hTerWnd, TIMER_TSF_PHRASE);
            e.TsfPhraseTimerOn = false;

            e.FireTsfPhraseEnded(e);

            e.TsfSpacePending = false;
            e.TsfPendingText = false;
        }


        /// <summary>
        /// Inserts a phrase's final text, given by the application, at the phrase start saved in
        /// TsfPhrasePos. It records the inserted range in TsfDeleteThatBeg/End and sets
        /// TsfOverrideDeleteThat, so a later empty set-text request inside that range deletes the
        /// whole phrase at once.
        /// </summary>
        public void TerInsertCurTsfPhrase(string text)
        {
            int block_beg = 0;
            int block_end = 0;

            if (e.TsfSpacePending)
                text = " " + text;

            // Bit 8 of TerOpFlags3 is held for the whole operation and cleared at the end, the
            // same bracket DoTsfMsg uses.
            e.TerOpFlags3 |= 8;

            if (text.Length > 0)
            {
                int PhraseState = -1;
                int tmp = 0;

                //set cursor to beginning of VALID area
                e.SetTerCursorPos(e.TsfPhrasePos, -1, false);

                //do replacement or insertion at cursor
                if (e.HilightType == 0)
                {
                    // With no highlight, the cursor's absolute position is the block start, and
                    // block_end is only a first estimate that is replaced after the insertion.
                    e.GetTerCursorPos(out tmp, ref PhraseState);

                    block_beg = tmp;
                    block_end = block_beg + text.Length;
                }
                else
                {
                    // With a highlight, the block runs from its lower to its higher absolute
                    // position. Example: begin 40 and end 25 are swapped to 25..40 before the
                    // selection is deleted.
                    block_beg = RowColToAbs(e.HilightBegRow, e.HilightBegCol);
                    block_end = RowColToAbs(e.HilightEndRow, e.HilightEndCol);
                    if (block_beg > block_end)
                        SwapInts(ref block_beg, ref block_end);
                    e.TerDeleteBlock(false);
                }

                if (CanInsert(e.CurLine, e.CurCol))
                {
                    e.TerOpFlags |= 4;
                    e.InsertTerText(text, true);
                    ResetTerOpFlag(4);
                }

                // block_end is taken again from the cursor after insertion, so it is right even if
                // InsertTerText added or skipped chars. If CanInsert refused, block_end is just
                // the cursor position.
                e.GetTerCursorPos(out block_end, ref PhraseState);
                e.TsfOverrideDeleteThat = true;
                e.TsfDeleteThatBeg = block_beg;
                e.TsfDeleteThatEnd = block_end;
            }
            e.TsfSpacePending = false;
            ResetTerOpFlag3(8);
        }


        //do an edit request from the Text Services Framework

        internal bool DoTsfMsg(Int32 message, Int32 wParam, Int32 lParam)
        {
            int i, j;
            int mod_value_at_entry = e.TerArg.modified;
            int ToReturn = 0;

            if (message < 4024 || message > 4037)
                return false;

            e.TerOpFlags3 |= 8;


            // Message 4037 returns 1 only if text may be entered. A selection wParam..lParam must
            // not be protected, and the cursor must pass the same read-only or CanInsert test that
            // InsertTsfText uses.
            if (message == 4037)
            {
                int SelBeg = wParam;
                int SelEnd = lParam;

                ToReturn = 1;

                //is there a selection?
                if (SelEnd > SelBeg)
                {
                    int HilightType = e.HilightType;

                    // When the control has no highlight of its own, the TSF range is set up as a
                    // type 2 highlight so IsProtected checks that range. HilightType is restored
                    // afterwards, but the begin and end fields keep the values written here.
                    if (e.HilightType == 0)
                    {
                        e.HilightType = 2;
                        int row;
                        int col;

                        AbsToRowCol(SelBeg, out row, out col);
                        e.HilightBegRow = row;
                        e.HilightBegCol = col;
                        AbsToRowCol(SelEnd, out row, out col);
                        e.HilightEndRow = row;
                        e.HilightEndCol = col;
                    }

                    if (IsProtected(true, true))
                        ToReturn = 0;

                    e.HilightType = HilightType;
                }


                //is there an insertion point
                if (ToReturn == 1)
                {
                    bool ok = false;
                    if (e.TerArg.ReadOnly)
                    {
                        if (e.ProtectForm)
                        {
                            int cfmt = GetCurCfmt(e.CurLine, e.CurCol);
                            ok = (e.TerFont[cfmt].FieldId == 2);
                        }
                    }
                    else
                        ok = CanInsert(e.CurLine, e.CurCol);

                    if (!ok)
                        ToReturn = 0;
                }
            }
            else if (message == 4024)
            {
                // For message 4024, wParam is the length of the text to read; the buffer has one
                // extra char, and the count TsfGetText returns decides how many chars are used.
                // DeferFirstSpace is true here, so a lone leading space can be held back.
                int TextLen = wParam;
                char[] buf = new char[TextLen + 1];

                TextLen = TsfGetText(e.TsfId, buf, TextLen);

                if (!e.CaretEngaged)
                    EngageCaret(0);

                ToReturn = InsertTsfText(new string(buf, 0, TextLen), true);

                e.TsfOverrideDeleteThat = false;
                e.TsfOverrideSetSelection = false;
            }
            else if (message == TERTSF_SET_TEXT)
            {
                int SelBeg = wParam;
                int SelEnd = lParam;

                // Called with a null buffer only to get the length of the replacement text.
                int TextLen = TsfGetText(e.TsfId, null, 0);

                // An empty replacement that falls inside the range recorded by
                // TerInsertCurTsfPhrase deletes that whole range, not just the requested part.
                // TsfOverrideSetSelection then makes the next set-selection request put the cursor
                // at the range start. Example: with the recorded range 100..112, an empty set over
                // 104..110 deletes 100..112.
                if (TextLen == 0 && e.TsfOverrideDeleteThat && SelBeg >= e.TsfDeleteThatBeg && SelEnd <= e.TsfDeleteThatEnd)
                {
                    e.SelectTerText(e.TsfDeleteThatBeg, -1, e.TsfDeleteThatEnd, -1, false);
                    if (!e.TerArg.ReadOnly)
                        e.TerDeleteBlock(true);
                    e.TsfOverrideSetSelection = true;
                    ToReturn = 3;
                }
                else
                {
                    //if replacing (re-correcting)
                    if (SelEnd > SelBeg && !e.TerArg.ReadOnly)
                    {
                        int row;
                        int col;
                        char ch;

                        if (!e.CaretEngaged)
                            EngageCaret(0);

                        //don't remove paragraph marks
                        while (SelBeg < SelEnd)
                        {
                            AbsToRowCol(SelBeg, out row, out col);
                            ch = GetCurChar(row, col);
                            if (ch != e.ParaChar)
                                break;
                            ++SelBeg;
                        }

                        e.SelectTerText(SelBeg, -1, SelEnd, -1, false);
                        e.TerDeleteBlock(false);
                        // The cursor is repainted only when no replacement text follows, because
                        // InsertTsfText repaints on insertion.
                        e.SetTerCursorPos(SelBeg, -1, (TextLen > 0) ? false : true);
                    }

                    char[] buf = new char[TextLen + 1];

                    TextLen = TsfGetText(e.TsfId, buf, TextLen);
                    // DeferFirstSpace is false here, so a lone space sent as a replacement is
                    // inserted at once rather than held back.
                    ToReturn = InsertTsfText(new string(buf, 0, TextLen), false);

                    e.TsfOverrideSetSelection = false;
                }

                e.TsfOverrideDeleteThat = false;
            }
            else if (message == TERTSF_GET_SELECTION_BEG)
            {
                // Returns -1 unless a type 2 highlight is active; the same rule is used for the
                // selection end below.
                if (e.HilightType == 2)
                    ToReturn = RowColToAbs(e.HilightBegRow, e.HilightBegCol);
                else
                    ToReturn = -1;
            }
            else if (message == TERTSF_GET_SELECTION_END)
            {
                if (e.HilightType == 2)
                    ToReturn = RowColToAbs(e.HilightEndRow, e.HilightEndCol);
                else
                    ToReturn = -1;
            }
            else if (message == TERTSF_SET_SELECTION)
            {
                int SelBeg = wParam;
                int SelEnd = lParam;


                // After a delete-that, the requested position is ignored and the cursor goes to
                // the start of the deleted range; the override is then cleared so it applies to
                // one request only.
                if (e.TsfOverrideSetSelection)
                {
                    e.SetTerCursorPos(e.TsfDeleteThatBeg, -1, true);
                    e.TsfOverrideSetSelection = false;
                }

                else if (SelEnd == SelBeg)
                {
                    //cancel the selection
                    if (e.HilightType != 0)
                        e.DeselectTerText(false);

                    if (!e.CaretEngaged)
                        EngageCaret(0);

                    // While the application holds phrase text, the cursor stays where it is. When
                    // a space is pending the position is moved back by one, and SelBeg > 0 keeps
                    // it from going below 0. The cursor is not repainted in that case.
                    if (!e.TsfPendingText)
                    {

                        if (e.TsfSpacePending && SelBeg > 0)
                            --SelBeg;

                        e.CursDirection = e.TsfCursDirection;
                        e.SetTerCursorPos(SelBeg, -1, (e.TsfSpacePending) ? false : true);
                        // Resetting InputFontId to -1 clears any input font chosen earlier, so the
                        // font used for the next typed text is chosen afresh at the new position.
                        e.InputFontId = -1;
                    }


                }
                else if (SelEnd > SelBeg)
                    e.SelectTerText(SelBeg, -1, SelEnd, -1, true);
            }

            else if (message == TERTSF_GET_CARET_POS)
            {
                // With the caret engaged, the input position is adjusted first and then converted
                // to an absolute offset; otherwise the stored CaretPos is returned unchanged.
                if (e.CaretEngaged)
                {
                    edit.AdjustInputPos('a');
                    ToReturn = RowColToAbs(e.CurLine, e.CurCol);
                }
                else
                    ToReturn = e.CaretPos;
            }
            else if (message == TERTSF_POINT_TO_TEXT_POS)
            {
                int x = wParam;
                int y = lParam;

                int row = e.CurLine;
                int col = 0;

                e.TerPixToTextPos(0, x, y, out row, ref col);

                // A point to the right of a row's last char maps to the position after it.
                // Example: a row of length 6 hit at col 5 with x past that char's pixel x gives
                // col 6.
                if (col + 1 == e.text[row].len)
                {
                    int x1, y1;

                    x1 = y1 = 0;
                    e.TerTextPosToPix(0, row, col, out x1, out y1);

                    if (x > x1)
                        ++col;
                }

                ToReturn = RowColToAbs(row, col);
            }
            else if (message == TERTSF_GET_TEXT_BOX_COORDS)
            {
                // The control's window rectangle is converted corner by corner to screen
                // coordinates, since the session works in screen space. The result code stays 0;
                // the rectangle goes out through TsfSetTextBoxCoords.
                int x1 = e.TerWinRect.left;
                int y1 = e.TerWinRect.top;
                int x2 = e.TerWinRect.right;
                int y2 = e.TerWinRect.bottom;

                Point ConPt = new Point(x1, y1);
                ConPt = e.PointToScreen(ConPt);
                x1 = ConPt.X;
                y1 = ConPt.Y;

                ConPt = new Point(x2, y2);
                ConPt = e.PointToScreen(ConPt);
                x2 = ConPt.X;
                y2 = ConPt.Y;

                TsfSetTextBoxCoords(e.TsfId, x1, y1, x2, y2);
            }
            else if (message == TERTSF_GET_TEXT_LEN)
            {
                // The total is the sum of all row lengths, so paragraph marks stored in the rows
                // are counted too.
                ToReturn = 0;
                for (i = 0; i < e.TotalLines; ++i)
                    ToReturn += e.text[i].len;
            }
            else if (message == TERTSF_GET_TEXT_EXT)
            {
                int rowbeg, colbeg, rowend, colend;
                int x1, y1, x2, y2;
                bool notIn1 = false;
                bool notIn2 = false;

                rowbeg = colbeg = rowend = colend = 0;
                ToReturn = 0;

                int TextBeg = wParam;
                int TextEnd = lParam;

                AbsToRowCol(TextBeg, out rowbeg, out colbeg);
                AbsToRowCol(TextEnd, out rowend, out colend);

                // Both ends are taken in pixel mode 2, and the row height of the end row is added
                // to y2 so the rectangle covers the full line.
                e.TerTextPosToPix(2, rowbeg, colbeg, out x1, out y1);
                e.TerTextPosToPix(2, rowend, colend, out x2, out y2);
                y2 += UnitToScrY(e.text[rowend].height);

                // notIn1 is set when any edge crosses the window, meaning the range is at least
                // partly clipped; it decides the returned code of 1 or 0.
                if (y1 < 0)
                    notIn1 = true;
                if (y2 > e.TerWinHeight)
                    notIn1 = true;
                if (x1 < 0)
                    notIn1 = true;
                if (x2 > e.TerWinWidth)
                    notIn1 = true;

                // notIn2 is set when the range lies wholly outside the window on some side. An
                // empty rectangle is then sent. Example: window height 400 with y1 450 gives all
                // zeros.
                if (y1 > e.TerWinHeight)
                    notIn2 = true;
                if (y2 < 0)
                    notIn2 = true;
                if (x1 > e.TerWinWidth)
                    notIn2 = true;
                if (x2 < 0)
                    notIn2 = true;

                if (notIn2)
                    y2 = y1 = x2 = x1 = 0;
                else
                {
                    // Coordinates are relative to the text window, so the window's left/top offset
                    // is added before converting to screen points.
                    x1 += e.TerWinRect.left;
                    y1 += e.TerWinRect.top;
                    x2 += e.TerWinRect.left;
                    y2 += e.TerWinRect.top;
                    Point ConPt = new Point(x1, y1);

                    ConPt = e.PointToScreen(ConPt);
                    x1 = ConPt.X;
                    y1 = ConPt.Y;

                    ConPt = new Point(x2, y2);
                    ConPt = e.PointToScreen(ConPt);
                    x2 = ConPt.X;
                    y2 = ConPt.Y;
                }

                TsfSetTextBoxCoords(e.TsfId, x1, y1, x2, y2);
                ToReturn = notIn1 ? 1 : 0;
            }
            else if (message == TERTSF_GET_TEXT)
            {
                int rowbeg, colbeg, rowend, colend;
                int TotalChars = 0;

                rowbeg = colbeg = rowend = colend = 0;

                int TextBeg = wParam;
                int TextEnd = lParam;

                AbsToRowCol(TextBeg, out rowbeg, out colbeg);
                AbsToRowCol(TextEnd, out rowend, out colend);


                // Counts the chars in the range to size the buffer. Example: from row 2 col 3 to
                // row 4 col 5, with rows of length 10 and 8, gives 7 + 8 + 5 = 20. When the range
                // starts and ends on the same row, the first branch counts to that row's end, so
                // TotalChars is recomputed from TextPos after copying.
                for (i = rowbeg; i <= rowend; ++i)
                {
                    if (i == rowbeg)
                        TotalChars += e.text[i].len - colbeg;
                    else if (i == rowend)
                        TotalChars += colend;
                    else
                        TotalChars += e.text[i].len;
                }


                int TextPos;
                char[] buf = new char[TotalChars + 1];


                //copy the text into the buf
                TextPos = 0;

                for (i = rowbeg; i <= rowend; ++i)
                {
                    int start = 0;
                    int stop = e.text[i].len;

                    if (i == rowbeg)
                        start = colbeg;
                    if (i == rowend)
                        stop = colend;

                    // When word wrap is off, each row's last char is not copied.
                    if (!e.TerArg.WordWrap && stop >= e.text[i].len)
                        stop = e.text[i].len - 1;

                    char[] ptxt = e.text[i].txt;

                    for (j = start; j < stop; ++j, ++TextPos)
                    {
                        char ch = ptxt[j];
                        // Paragraph marks are sent to TSF as '\r'; all other chars are copied as
                        // they are.
                        if (ch == e.ParaChar)
                            buf[TextPos] = '\r';
                        else
                            buf[TextPos] = ptxt[j];
                    };
                }
                TotalChars = TextPos;
                TsfSetText(e.TsfId, buf, TotalChars);
                ToReturn = TotalChars;
            }
            else if (message == TERTSF_LOCK_SET)
                e.InTsfLock = true;
            else if (message == TERTSF_LOCK_RESET)
                e.InTsfLock = false;

            // Every handled message, including those matching no branch, sends a result code, and
            // 0 is the default.
            TsfSetLResult(e.TsfId, ToReturn);

            ResetTerOpFlag3(8);

            // An idle message is posted only when the modification counter changed during this
            // call, so read-only queries do not cause one.
            if (e.TerArg.modified != mod_value_at_entry)
                PostMessage(e.hTerWnd, TER_IDLE, 0, 0);

            return true;
        }


        /*-------------------------- DRAGON SPECIFIC METHODS AND STRUCTS-------------------------*/



        //the Dragon soft-touch interface calls this method first to activate the interface

        public bool TerTdnActivate(Tern tern1)
        {
            if (e != tern1)  //called Tern to act with
                return false;

            e.TdnModified = -1;
            e.TdnText = "";
            e.TdnHilightType = 0;
            e.TdnCurLine = -1;
            e.TdnBegLine = -1;
            e.TdnWinOrgY = -1;

            return true;
        }


        //make the changes specified.  Dragon assumes that the text changes are made as a back
        //foward as possible, so work this way to preserve synchronization
        public void TerTdnMakeChanges(ref int start, ref int NumChars, string text, ref int SelStart, ref int SelNumChars)
        {
            int i, j, k, m;
            // The UndoRef from entry is written back before both the deletion and the insertion,
            // so both edits carry the same undo reference even if the first edit changed it.
            int UndoRef = e.UndoRef;
            bool pos_cursor;

            if (debug)
            {
                if (text == null)
                    DbPrintf("MakeChanges: start", start, "NumChars: ", NumChars, "Sel start: ", SelStart, "sel num chars: ", SelNumChars);
                else
                    DbPrintf("MakeChanges: start", start, "NumChars: ", NumChars, "text len: ", text.Length, "Sel start: ", SelStart, "sel num chars: ", SelNumChars);
            }

            // Start is turned into row and column before any deletion; after text is deleted from
            // that point, the same row and column still mark where the new text goes.
            DrgAbsToRowCol(start, out i, out j);

            if (NumChars > 0)
            {
                DrgAbsToRowCol(start + NumChars, out k, out m);

                int ModValue = e.TerArg.modified;

                e.SelectTerText(i, j, k, m, false);
                e.UndoRef = UndoRef;

                if (e.FireDoDNS(e.ThisControl, 1, 0, ""))
                    e.TerDeleteBlock(true);

                // An unchanged modification counter means nothing was deleted (the handler
                // refused, or the area could not be deleted), so the temporary selection is just
                // removed.
                if (ModValue == e.TerArg.modified)
                {
                    //deletion failed (were we in a dead area?)
                    e.DeselectTerText(false);
                }
                else
                {
                    // Example: deleting 3 chars at 5 with SelStart 20 moves SelStart to 17.
                    // Deletions at or after SelStart leave it as it is.
                    if (start < SelStart)
                        SelStart = SelStart - NumChars;
                }
            }

            if (text != null && text.Length > 0)
            {
                if (i != e.CurLine || j != e.CurCol)
                    e.SetTerCursorPos(i, j, false);


                // The cursor is repainted on insertion only when no selection or cursor move is
                // asked for (SelStart < 0 and SelNumChars 0), because the later steps position and
                // repaint it anyway.
                pos_cursor = (SelStart < 0 && SelNumChars == 0);

                e.UndoRef = UndoRef;
                if (e.FireDoDNS(e.ThisControl, 2, 0, text))
                    e.InsertTerText(text, pos_cursor);

            }

            // A request with no selection clears any highlight. It repaints only when SelStart <
            // 0, because a SelStart >= 0 request repaints when it sets the cursor below.
            if (SelNumChars == 0 && e.HilightType != 0)
            {
                pos_cursor = SelStart < 0;  //don't reposition cursor
                e.DeselectTerText(pos_cursor);
            }

            if (SelStart >= 0)
            {

                // The cursor set is repainted only for a bare caret; when a selection follows,
                // SelectTerText repaints instead.
                pos_cursor = SelNumChars == 0;

                DrgAbsToRowCol(SelStart, out i, out j);
                e.SetTerCursorPos(i, j, pos_cursor);

                if (SelNumChars > 0)
                {
                    DrgAbsToRowCol(SelStart + SelNumChars, out k, out m);
                    e.SelectTerText(i, j, k, m, true);
                }
            }
        }



        //determine the changes to make
        public void TerTdnGetChanges(out bool HaveChanges, out int start, out int NumChars, out string text,
                                  out int SelStart, out int SelNumChars, out int VisibleStart, out int VisibleNumChars)
        {
            int SaveFormat = e.TerArg.SaveFormat;
            int row;
            int col;

            if (debug)
                DbPrintf("GetChanges: start");

            HaveChanges = false;
            VisibleNumChars = VisibleStart = SelNumChars = SelStart = NumChars = start = 0;
            text = "";

            // Any difference in the modification counter, cursor, first line, vertical window
            // origin or highlight type counts as a change.
            HaveChanges = e.TdnModified != e.TerArg.modified
                        || e.TdnCurLine != e.CurLine 
                        || e.TdnCurCol != e.CurCol 
                        || e.TdnBegLine != e.BeginLine
                        || e.TdnWinOrgY != e.TerWinOrgY
                        || (e.TdnHilightType != e.HilightType);


            // Highlight corners are compared only when highlighting is on and nothing else
            // differed; with highlighting off, their stored values do not matter.
            if (!HaveChanges && e.HilightType != 0)
            {
                if (e.HilightBegRow != e.TdnHilightBegRow)
                    HaveChanges = true;
                if (e.HilightBegCol != e.TdnHilightBegCol)
                    HaveChanges = true;
                if (e.HilightEndRow != e.TdnHilightEndRow)
                    HaveChanges = true;
                if (e.HilightEndCol != e.TdnHilightEndCol)
                    HaveChanges = true;
            }

            if (!HaveChanges)
                return;

            if (debug)
                DbPrintf("GetChanges: new changes");

            // If the content is unchanged, start, NumChars and text stay 0 and empty, so the
            // receiver updates only the selection and the visible span.
            if (e.TdnModified == e.TerArg.modified)
            {
                start = 0;
                NumChars = 0;
                text = "";
            }
            else
            {

                e.TdnModified = e.TerArg.modified;

                // The buffer is read with SaveFormat 0 and the caller's format is put back
                // afterwards. NumChars is the length of the text last reported, so the receiver
                // replaces all of its old copy. Example: an old text of 120 chars and a new one of
                // 130 gives start 0, NumChars 120, and the 130-char text.
                e.TerArg.SaveFormat = 0;
                start = 0;
                NumChars = e.TdnText.Length;
                text = e.GetTerBuffer();
                e.TdnText = text;
                e.TerArg.SaveFormat = SaveFormat;
                // The counter is written back with the value taken before the read, so if
                // GetTerBuffer changes it, the snapshot still matches and the next call does not
                // report a change again.
                e.TerArg.modified = e.TdnModified;

                HaveChanges = true;
            }

            if (e.HilightType != 0)
            {
                SelStart = DrgRowColToAbs(e.HilightBegRow, e.HilightBegCol);
                SelNumChars = DrgRowColToAbs(e.HilightEndRow, e.HilightEndCol) - SelStart;
            }
            else
            {
                SelStart = DrgRowColToAbs(e.CurLine, e.CurCol);
                SelNumChars = 0;
            }

            e.TdnHilightType = e.HilightType;
            e.TdnHilightBegRow = e.HilightBegRow;
            e.TdnHilightBegCol = e.HilightBegCol;
            e.TdnHilightEndRow = e.HilightEndRow;
            e.TdnHilightEndCol = e.HilightEndCol;
            e.TdnCurLine = e.CurLine;
            e.TdnCurCol = e.CurCol;

            row = e.CurLine;
            col = e.CurCol;
            // The text position at pixel (0, 0) in mode 2 is the first visible position. The
            // visible span runs from there to the end of the document. Example: start 120 with the
            // document ending at 500 gives VisibleNumChars 380.
            e.TerPixToTextPos(2, 0, 0, out row, ref col);

            VisibleStart = DrgRowColToAbs(row, col);
            VisibleNumChars = DrgRowColToAbs(e.TotalLines - 1, e.text[e.TotalLines - 1].len) - VisibleStart;

            e.TdnWinOrgY = e.TerWinOrgY;
            e.TdnBegLine = e.BeginLine;
        }




        /// <summary>
        /// Only logs when debug is set; this method has no other effect, and neither do the five
        /// Tdn notification methods that follow.
        /// </summary>
        public void TerTdnDoCorrection()
        {
            if (debug)
                DbPrintf("DoCorrection");
        }


        public void TerTdnLeave()
        {
            if (debug)
                DbPrintf("Leave");
        }

        public void TerTdnMove()
        {
            if (debug)
                DbPrintf("Move");
        }


        public void TerTdnHotKeyHappened()
        {
            if (debug)
                DbPrintf("HotKeyHappened");
        }


        public void TerTdnLocationChanged()
        {
            if (debug)
                DbPrintf("LocationChanged");
        }


        public void TerTdnEnter()
        {
            if (debug)
                DbPrintf("Enter");
        }


        /// <summary>
        /// Converts an absolute offset while bit 1 of TerFlags4 is set, as the Tdn methods need.
        /// The bit is cleared afterwards only if it was clear on entry, so a caller that had it set
        /// keeps it.
        /// </summary>
        internal void DrgAbsToRowCol(int abs, out int row, out int col)
        {
            bool tmp = True(e.TerFlags4 & 1);

            e.TerFlags4 |= 1;
            AbsToRowCol(abs, out row, out col);
            if (!tmp)
                ResetTerFlag4(1);
        }


        /// <summary>
        /// Converts row and column to an absolute offset in the same Drg mode, restoring bit 1 of
        /// TerFlags4 the same way as DrgAbsToRowCol.
        /// </summary>
        internal int DrgRowColToAbs(int row, int col)
        {
            int ToReturn;
            bool tmp = True(e.TerFlags4 & 1);

            e.TerFlags4 |= 1;
            ToReturn = RowColToAbs(row, col);
            if (!tmp)
                ResetTerFlag4(1);

            return ToReturn;
        }


        /// <summary>
        /// Serves one API message. lParam is the size of the shared mapping, which starts with a
        /// packed request struct; any strings follow it at the offset stored in its size field.
        /// Each branch maps the memory, reads the struct, calls the method, writes the results back
        /// into the struct and unmaps. The result is false only when mapping fails or a bound check
        /// fails, and true otherwise, including for unknown messages.
        /// </summary>
        internal bool TerApi(int msg, int wParam, int lParam)
        {
            IntPtr hMem;
            int FileMemSize;
            IntPtr pMem;

            if (msg == API_TerInsertText)
            {
                hMem = IntPtr.Zero;
                FileMemSize = lParam;

                pMem = CreateMemMap(FileMemSize, out hMem);
                if (hMem == IntPtr.Zero)
                    return false;

                StrTerInsertText Params = new StrTerInsertText();
                Params = (StrTerInsertText)Marshal.PtrToStructure(pMem, typeof(StrTerInsertText));

                // FitsInMap checks that the text bytes after the struct lie inside the mapped size
                // before any read. On failure the mapping is released before returning false, as
                // in every branch that exits early.
                if (!FitsInMap(Params.size, Params.TextLen, FileMemSize))
                {
                    DelMemMap(hMem, pMem);
                    return false;
                }

                IntPtr pText = IntPtr.Add(pMem, Params.size);
                String text = PtrToStrA(pText, Params.TextLen);

                Params.ReturnVal = e.TerInsertText(text, Params.FontId, Params.ParaId, Params.repaint);
                // The struct is written back in place, so the caller reads ReturnVal and any out
                // fields from the same memory it filled.
                Marshal.StructureToPtr(Params, pMem, true);

                DelMemMap(hMem, pMem);
            }
            else if (msg == 3024)
            {
                hMem = IntPtr.Zero;
                FileMemSize = lParam;

                pMem = CreateMemMap(FileMemSize, out hMem);
                if (hMem == IntPtr.Zero)
                    return false;

                StrInsertTerText Params = new StrInsertTerText();
                Params = (StrInsertTerText)Marshal.PtrToStructure(pMem, typeof(StrInsertTerText));

                if (!FitsInMap(Params.size, Params.TextLen, FileMemSize))
                {
                    DelMemMap(hMem, pMem);
                    return false;
                }

                IntPtr pText = IntPtr.Add(pMem, Params.size);
                String text = PtrToStrA(pText, Params.TextLen);

                Params.ReturnVal = e.InsertTerText(text, Params.repaint);
                Marshal.StructureToPtr(Params, pMem, true);

                DelMemMap(hMem, pMem);
            }
            else if (msg == API_TerCommand)
            {
                // This message carries its command id in lParam and uses no shared memory.
                e.TerCommand(lParam);
            }
            else if (msg == API_TerPixToTextPos)
            {
                hMem = IntPtr.Zero;
                FileMemSize = lParam;

                pMem = CreateMemMap(FileMemSize, out hMem);
                if (hMem == IntPtr.Zero)
                    return false;

                StrTerPixToTextPos Params = new StrTerPixToTextPos();
                Params = (StrTerPixToTextPos)Marshal.PtrToStructure(pMem, typeof(StrTerPixToTextPos));

                e.TerPixToTextPos(Params.RelativeTo, Params.x, Params.y, out Params.line, ref Params.col);
                Marshal.StructureToPtr(Params, pMem, true);

                DelMemMap(hMem, pMem);
            }
            else if (msg == API_TerTextPosToPix)
            {
                hMem = IntPtr.Zero;
                FileMemSize = lParam;

                pMem = CreateMemMap(FileMemSize, out hMem);
                if (hMem == IntPtr.Zero)
                    return false;

                StrTerTextPosToPix Params = new StrTerTextPosToPix();
                Params = (StrTerTextPosToPix)Marshal.PtrToStructure(pMem, typeof(StrTerTextPosToPix));

                Params.ReturnVal = e.TerTextPosToPix(Params.RelativeTo, Params.line, Params.col, out Params.x, out Params.y);
                Marshal.StructureToPtr(Params, pMem, true);

                DelMemMap(hMem, pMem);
            }
            else if (msg == API_TerAbsToRowCol)
            {
                hMem = IntPtr.Zero;
                FileMemSize = lParam;

                pMem = CreateMemMap(FileMemSize, out hMem);
                if (hMem == IntPtr.Zero)
                    return false;

                StrTerAbsToRowCol Params = new StrTerAbsToRowCol();
                Params = (StrTerAbsToRowCol)Marshal.PtrToStructure(pMem, typeof(StrTerAbsToRowCol));

                e.TerAbsToRowCol(Params.abs, out Params.row, out Params.col);
                Marshal.StructureToPtr(Params, pMem, true);

                DelMemMap(hMem, pMem);
            }
            else if (msg == API_TerRowColToAbs)
            {
                hMem = IntPtr.Zero;
                FileMemSize = lParam;

                pMem = CreateMemMap(FileMemSize, out hMem);
                if (hMem == IntPtr.Zero)
                    return false;

                StrTerRowColToAbs Params = new StrTerRowColToAbs();
                Params = (StrTerRowColToAbs)Marshal.PtrToStructure(pMem, typeof(StrTerRowColToAbs));

                Params.abs = e.TerRowColToAbs(Params.row, Params.col);
                Marshal.StructureToPtr(Params, pMem, true);

                DelMemMap(hMem, pMem);
            }
            else if (msg == API_TerGetCurFont)
            {
                hMem = IntPtr.Zero;
                FileMemSize = lParam;

                pMem = CreateMemMap(FileMemSize, out hMem);
                if (hMem == IntPtr.Zero)
                    return false;

                StrTerGetCurFont Params = new StrTerGetCurFont();
                Params = (StrTerGetCurFont)Marshal.PtrToStructure(pMem, typeof(StrTerGetCurFont));

                Params.FontId = e.TerGetCurFont(Params.line, Params.col);
                Marshal.StructureToPtr(Params, pMem, true);

                DelMemMap(hMem, pMem);
            }
            else if (msg == API_TerGetEffectiveFont)
            {
                hMem = IntPtr.Zero;
                FileMemSize = lParam;

                pMem = CreateMemMap(FileMemSize, out hMem);
                if (hMem == IntPtr.Zero)
                    return false;

                StrTerGetEffectiveFont Params = new StrTerGetEffectiveFont();
                Params = (StrTerGetEffectiveFont)Marshal.PtrToStructure(pMem, typeof(StrTerGetEffectiveFont));

                Params.FontId = e.TerGetEffectiveFont();
                Marshal.StructureToPtr(Params, pMem, true);

                DelMemMap(hMem, pMem);
            }
            else if (msg == API_TerGetReadOnly)
            {
                hMem = IntPtr.Zero;
                FileMemSize = lParam;

                pMem = CreateMemMap(FileMemSize, out hMem);
                if (hMem == IntPtr.Zero)
                    return false;

                StrTerGetReadOnly Params = new StrTerGetReadOnly();
                Params = (StrTerGetReadOnly)Marshal.PtrToStructure(pMem, typeof(StrTerGetReadOnly));

                Params.ReturnVal = e.TerGetReadOnly();
                Marshal.StructureToPtr(Params, pMem, true);

                DelMemMap(hMem, pMem);
            }
            else if (msg == API_SetTerCursorPos)
            {
                hMem = IntPtr.Zero;
                FileMemSize = lParam;

                pMem = CreateMemMap(FileMemSize, out hMem);
                if (hMem == IntPtr.Zero)
                    return false;

                StrSetTerCursorPos Params = new StrSetTerCursorPos();
                Params = (StrSetTerCursorPos)Marshal.PtrToStructure(pMem, typeof(StrSetTerCursorPos));

                Params.ReturnVal = e.SetTerCursorPos(Params.line, Params.col, Params.repaint);
                Marshal.StructureToPtr(Params, pMem, true);

                DelMemMap(hMem, pMem);
            }
            else if (msg == API_SelectTerText)
            {
                hMem = IntPtr.Zero;
                FileMemSize = lParam;

                pMem = CreateMemMap(FileMemSize, out hMem);
                if (hMem == IntPtr.Zero)
                    return false;

                StrSelectTerText Params = new StrSelectTerText();
                Params = (StrSelectTerText)Marshal.PtrToStructure(pMem, typeof(StrSelectTerText));

                Params.ReturnVal = e.SelectTerText(Params.FirstLine, Params.FirstCol,
                                                    Params.LastLine, Params.LastCol,
                                                    Params.repaint);
                Marshal.StructureToPtr(Params, pMem, true);

                DelMemMap(hMem, pMem);
            }
            else if (msg == API_DeselectTerText)
            {
                hMem = IntPtr.Zero;
                FileMemSize = lParam;

                pMem = CreateMemMap(FileMemSize, out hMem);
                if (hMem == IntPtr.Zero)
                    return false;

                StrDeselectTerText Params = new StrDeselectTerText();
                Params = (StrDeselectTerText)Marshal.PtrToStructure(pMem, typeof(StrDeselectTerText));

                Params.ReturnVal = e.DeselectTerText(Params.repaint);
                Marshal.StructureToPtr(Params, pMem, true);

                DelMemMap(hMem, pMem);
            }
            else if (msg == API_TerDeleteBlock)
            {
                hMem = IntPtr.Zero;
                FileMemSize = lParam;

                pMem = CreateMemMap(FileMemSize, out hMem);
                if (hMem == IntPtr.Zero)
                    return false;

                StrTerDeleteBlock Params = new StrTerDeleteBlock();
                Params = (StrTerDeleteBlock)Marshal.PtrToStructure(pMem, typeof(StrTerDeleteBlock));

                Params.ReturnVal = e.TerDeleteBlock(Params.repaint);
                Marshal.StructureToPtr(Params, pMem, true);

                DelMemMap(hMem, pMem);
            }
            else if (msg == API_TerGetCaretPos)
            {
                hMem = IntPtr.Zero;
                FileMemSize = lParam;

                pMem = CreateMemMap(FileMemSize, out hMem);
                if (hMem == IntPtr.Zero)
                    return false;

                StrTerGetCaretPos Params = new StrTerGetCaretPos();
                Params = (StrTerGetCaretPos)Marshal.PtrToStructure(pMem, typeof(StrTerGetCaretPos));

                Params.ReturnVal = e.TerGetCaretPos();
                Marshal.StructureToPtr(Params, pMem, true);

                DelMemMap(hMem, pMem);
            }
            else if (msg == API_TerSearchReplace)
            {
                hMem = IntPtr.Zero;
                FileMemSize = lParam;

                pMem = CreateMemMap(FileMemSize, out hMem);
                if (hMem == IntPtr.Zero)
                    return false;

                StrTerSearchReplace Params = new StrTerSearchReplace();
                Params = (StrTerSearchReplace)Marshal.PtrToStructure(pMem, typeof(StrTerSearchReplace));

                string SearchText = "";
                string ReplaceText = "";

                if (Params.SearchLen > 0)
                {
                    if (!FitsInMap(Params.size, Params.SearchLen, FileMemSize))
                    {
                        DelMemMap(hMem, pMem);
                        return false;
                    }
                    IntPtr pText = IntPtr.Add(pMem, Params.size);
                    SearchText = PtrToStrA(pText, Params.SearchLen);
                }

                if (Params.ReplaceLen > 0)
                {
                    // The replacement text follows the search text, so its offset is size +
                    // SearchLen; the sum is done in long so large values cannot wrap before the
                    // check.
                    if (!FitsInMap((long)Params.size + Params.SearchLen, Params.ReplaceLen, FileMemSize))
                    {
                        DelMemMap(hMem, pMem);
                        return false;
                    }
                    IntPtr pText = IntPtr.Add(pMem, Params.size + Params.SearchLen);
                    ReplaceText = PtrToStrA(pText, Params.ReplaceLen);
                }

                int FoundEnd;
                bool ToReturn = e.TerSearchReplace(ref SearchText, ReplaceText, Params.flags, Params.StartPos, ref Params.EndPos, out FoundEnd);
                Params.ReturnVal = ToReturn ? 1 : 0;

                // With bit 8 of flags, the found text is written back. Example: a found "abc"
                // gives FoundEnd 3 + 1 = 4. If BufLen is at least 4, the bytes of "abc" and a 0
                // are written and BufLen ends as 3. BufLen always returns the required size, so a
                // caller with a short buffer learns how much to provide.
                if (True(Params.flags & 8))
                {
                    if (FoundEnd > 0)
                        FoundEnd = SearchText.Length;
                    ++FoundEnd;
                    Boolean fits = FoundEnd <= Params.BufLen
                                   && FitsInMap((long)Params.size + Params.ReplaceLen, FoundEnd, FileMemSize);
                    Params.BufLen = FoundEnd;

                    if (ToReturn && fits)
                    {
                        int j;
                        int i;
                        byte ch;

                        if (Params.ReturnVal > 0)
                        {
                            j = 0;
                            for (i = 0; i < Params.BufLen; ++i, ++j)
                            {
                                ch = 0;
                                // The final byte of the count is left 0 as the terminator. Two
                                // specific chars are mapped to fixed byte values, and every other
                                // char is cut to its low byte.
                                if (i + 1 < Params.BufLen)
                                {
                                    ch = (byte)SearchText[i];
                                    if (SearchText[i] == 8220)
                                        ch = 147;
                                    else if (SearchText[i] == 8221)
                                        ch = 148;
                                }
                                // Output is written starting at offset size + ReplaceLen, the same
                                // offset the fit check above uses.
                                Marshal.WriteByte(pMem, Params.size + Params.ReplaceLen + j, ch);
                            }
                        }
                        Params.BufLen = Params.BufLen - 1;
                    }
                    else
                        Params.ReturnVal = 0;
                }
                Marshal.StructureToPtr(Params, pMem, true);

                DelMemMap(hMem, pMem);
            }
            else if (msg == API_GetFontInfo)
            {
                hMem = IntPtr.Zero;
                FileMemSize = lParam;
                bool fits = false;
                string TypeFace = "";

                pMem = CreateMemMap(FileMemSize, out hMem);
                if (hMem == IntPtr.Zero)
                    return false;

                StrGetFontInfo Params = new StrGetFontInfo();
                Params = (StrGetFontInfo)Marshal.PtrToStructure(pMem, typeof(StrGetFontInfo));

                bool ToReturn = e.GetFontInfo(Params.FontId, out TypeFace, out Params.PointSize, out Params.styles);
                Params.ReturnVal = ToReturn;

                // The caller's buffer must hold the name plus its terminator. Example: a 5-letter
                // face name needs TypeFaceLen >= 6.
                fits = TypeFace.Length + 1 <= Params.TypeFaceLen
                       && FitsInMap(Params.size, TypeFace.Length + 1, FileMemSize);
                // TypeFaceLen returns the required size, terminator included, whether or not the
                // name fits.
                Params.TypeFaceLen = TypeFace.Length + 1;

                if (ToReturn && fits)
                {
                    int j;
                    int i;
                    byte ch;

                    j = 0;
                    // The face name is written one byte per char, cut to the low byte, followed by
                    // a 0 byte at the end.
                    for (i = 0; i < TypeFace.Length; ++i, ++j)
                    {
                        ch = (byte)TypeFace[i];
                        Marshal.WriteByte(pMem, Params.size + j, ch);
                    }
                    Marshal.WriteByte(pMem, Params.size + j, 0);
                }
                else
                    Params.ReturnVal = false;

                Marshal.StructureToPtr(Params, pMem, true);

                DelMemMap(hMem, pMem);
            }
            else if (msg == API_GetTerLine)
            {
                hMem = IntPtr.Zero;
                FileMemSize = lParam;
                bool fits = false;

                // The mapping must at least hold the request struct. Reading the struct is also
                // wrapped in try so a failed read releases the mapping and returns false.
                if (FileMemSize < Marshal.SizeOf(typeof(StrGetTerLine)))
                    return false;

                pMem = CreateMemMap(FileMemSize, out hMem);
                if (hMem == IntPtr.Zero)
                    return false;

                StrGetTerLine Params = new StrGetTerLine();
                try
                {
                    Params = (StrGetTerLine)Marshal.PtrToStructure(pMem, typeof(StrGetTerLine));
                }
                catch (Exception)
                {
                    DelMemMap(hMem, pMem);
                    return false;
                }

                // Lines out of range leave fits false, so the reply is ReturnVal -1. The check
                // allows 2 bytes per char: one text byte and one flag byte. Example: size 12 and a
                // 10-char line need 32 bytes.
                if (Params.LineNo >= 0 && Params.LineNo < e.TotalLines)
                {
                    FileMemSize = Params.size + 2 * e.text[Params.LineNo].len;
                    fits = FitsInMap(Params.size, 2L * e.text[Params.LineNo].len, lParam);
                }

                if (fits)
                {
                    int j;
                    int i;
                    byte ch;
                    string TextBuf;
                    int[] chflags;

                    int TotalChars;

                    TotalChars = e.text[Params.LineNo].len;
                    j = 0;


                    Params.ReturnVal = e.TerGetLine(Params.LineNo, out TextBuf, out chflags);
                    // A length that differs from the row length is reported as -1, and the struct
                    // is written before the data so the caller sees the result even if no bytes
                    // follow.
                    if (Params.ReturnVal != e.text[Params.LineNo].len)
                        Params.ReturnVal = -1;
                    Marshal.StructureToPtr(Params, pMem, true);

                    if (Params.ReturnVal > 0)
                    {
                        for (i = 0; i < TotalChars; ++i, ++j)
                        {
                            ch = (byte)TextBuf[i];
                            if (TextBuf[i] == 8220)
                                ch = 147;
                            else if (TextBuf[i] == 8221)
                                ch = 148;
                            Marshal.WriteByte(pMem, Params.size + j, ch);
                        }


                        // Flag bytes follow the text bytes directly, because j keeps counting from
                        // where the text loop stopped; each flag is cut to one byte.
                        for (i = 0; i < TotalChars; ++i, ++j)
                        {
                            ch = (byte)chflags[i];
                            Marshal.WriteByte(pMem, Params.size + j, ch);
                        }
                    }
                }
                else
                {
                    Params.ReturnVal = -1;
                    Marshal.StructureToPtr(Params, pMem, true);

                }

                DelMemMap(hMem, pMem);
            }
            else if (msg == API_TerGetLine)
            {
                hMem = IntPtr.Zero;
                FileMemSize = lParam;
                bool fits = false;

                pMem = CreateMemMap(FileMemSize, out hMem);
                if (hMem == IntPtr.Zero)
                    return false;

                StrTerGetLine Params = new StrTerGetLine();
                Params = (StrTerGetLine)Marshal.PtrToStructure(pMem, typeof(StrTerGetLine));

                if (Params.LineNo >= 0 && Params.LineNo < e.TotalLines)
                {
                    // This variant allows 3 bytes per char: one text byte plus a 16-bit flag.
                    // Example: size 12 and a 10-char line need 12 + 30 = 42 bytes.
                    FileMemSize = Params.size + 3 * e.text[Params.LineNo].len;
                    fits = FitsInMap(Params.size, 3L * e.text[Params.LineNo].len, lParam);
                }

                if (fits)
                {
                    int j;
                    int i;
                    byte ch;
                    string TextBuf;
                    int[] chflags;

                    int TotalChars;

                    TotalChars = e.text[Params.LineNo].len;
                    j = 0;


                    Params.ReturnVal = e.TerGetLine(Params.LineNo, out TextBuf, out chflags);
                    if (Params.ReturnVal != e.text[Params.LineNo].len)
                        Params.ReturnVal = -1;
                    Marshal.StructureToPtr(Params, pMem, true);

                    if (Params.ReturnVal > 0)
                    {
                        for (i = 0; i < TotalChars; ++i, ++j)
                        {
                            ch = (byte)TextBuf[i];
                            if (TextBuf[i] == 8220)
                                ch = 147;
                            else if (TextBuf[i] == 8221)
                                ch = 148;
                            Marshal.WriteByte(pMem, Params.size + j, ch);
                        }

                        // Flags are written as 16-bit values right after the text bytes, with j
                        // advancing by 2 for each.
                        for (i = 0; i < TotalChars; ++i, j += 2)
                        {
                            Int16 ch16;
                            ch16 = (Int16)chflags[i];
                            Marshal.WriteInt16(pMem, Params.size + j, ch16);
                        }
                    }
                }
                else
                {
                    Params.ReturnVal = -1;
                    Marshal.StructureToPtr(Params, pMem, true);

                }

                DelMemMap(hMem, pMem);
            }
            else if (msg == API_TerGetParam)
            {
                hMem = IntPtr.Zero;
                FileMemSize = lParam;

                pMem = CreateMemMap(FileMemSize, out hMem);
                if (hMem == IntPtr.Zero)
                    return false;

                StrTerGetParam Params = new StrTerGetParam();
                Params = (StrTerGetParam)Marshal.PtrToStructure(pMem, typeof(StrTerGetParam));

                Params.ReturnVal = e.TerGetParam(Params.ParamType);
                Marshal.StructureToPtr(Params, pMem, true);

                DelMemMap(hMem, pMem);
            }
            else if (msg == API_TerLocateStyleChar)
            {
                hMem = IntPtr.Zero;
                FileMemSize = lParam;

                pMem = CreateMemMap(FileMemSize, out hMem);
                if (hMem == IntPtr.Zero)
                    return false;

                StrTerLocateStyleChar Params = new StrTerLocateStyleChar();
                Params = (StrTerLocateStyleChar)Marshal.PtrToStructure(pMem, typeof(StrTerLocateStyleChar));

                Params.ReturnVal = e.TerLocateStyleChar(Params.style, Params.present,
                    ref Params.line, ref Params.col, Params.forward);
                Marshal.StructureToPtr(Params, pMem, true);

                DelMemMap(hMem, pMem);
            }
            else if (msg == 3046)
            {
                hMem = IntPtr.Zero;
                FileMemSize = lParam;

                pMem = CreateMemMap(FileMemSize, out hMem);
                if (hMem == IntPtr.Zero)
                    return false;

                StrTerGetLineParam Params = new StrTerGetLineParam();
                Params = (StrTerGetLineParam)Marshal.PtrToStructure(pMem, typeof(StrTerGetLineParam));

                Params.ReturnVal = e.TerGetLineParam(Params.LineNo, Params.ParamType);
                Marshal.StructureToPtr(Params, pMem, true);

                DelMemMap(hMem, pMem);
            }

            return true;
        }



        /// <summary>
        /// Opens the existing mapping named "Tern" followed by the control's window handle, and
        /// maps MemSize bytes of it. If the view cannot be mapped, the handle is closed and both
        /// results are IntPtr.Zero, which is the value every caller tests.
        /// </summary>
        internal IntPtr CreateMemMap(int MemSize, out IntPtr hMem)
        {
            hMem = COp.Win32.OpenFileMappingW(0x000F001F, true, "Tern" + e.hTerWnd.ToString());

            IntPtr pMem = COp.Win32.MapViewOfFile(hMem, 0x000F001F, 0, 0, MemSize);
            if (pMem == IntPtr.Zero)
            {
                COp.Win32.CloseHandle(hMem);
                hMem = IntPtr.Zero;
                return IntPtr.Zero;
            }
            else
                return pMem;
        }


        /// <summary>
        /// Checks that count bytes from offset stay within MemSize, using long so the sum cannot
        /// overflow. Example: offset 24 and count 10 in a 30-byte map gives 34 &gt; 30, so false.
        /// Negative offsets or counts also fail.
        /// </summary>
        private static bool FitsInMap(long offset, long count, int MemSize)
        {
            return offset >= 0 && count >= 0 && offset + count <= MemSize;
        }


        /// <summary>
        /// Unmaps the view before closing the handle; it returns true in all cases, and the results
        /// of the native calls are not checked.
        /// </summary>
        internal bool DelMemMap(IntPtr hMem, IntPtr pMem)
        {
            COp.Win32.UnmapViewOfFile(pMem);

            COp.Win32.CloseHandle(hMem);

            return true;
        }


        /// <summary>
        /// Reads TextLen bytes and widens each byte to the char with the same code, with no code
        /// page conversion; for example byte 65 becomes char 65.
        /// </summary>
        internal string PtrToStrA(IntPtr pText, int TextLen)
        {
            byte[] bytes = new byte[TextLen];
            Marshal.Copy(pText, bytes, 0, TextLen);

            char[] chars = new char[TextLen];
            for (int i = 0; i < TextLen; ++i)
                chars[i] = (char)bytes[i];

            return new string(chars, 0, TextLen);
        }


        /// <summary>
        /// The request structs use sequential layout with Pack = 1, so fields follow without
        /// padding and must match the other process byte for byte. Boolean fields marshal with the
        /// default four-byte layout. In each struct, size is the offset where trailing data starts.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct StrGetFontInfo
        {
            internal Int32 size;
            internal Int32 FontId;
            internal Int32 TypeFaceLen;
            internal Int32 PointSize;
            internal Int32 styles;
            /// <summary>
            /// Set to false whenever the face name cannot be written, even if GetFontInfo
            /// succeeded.
            /// </summary>
            internal Boolean ReturnVal;
        }


        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct StrGetTerLine
        {
            internal Int32 size;
            internal Int32 LineNo;
            /// <summary>
            /// Holds the line length on success and -1 on any failure.
            /// </summary>
            internal Int32 ReturnVal;
        }


        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct StrInsertTerText
        {
            internal Int32 size;
            internal Int32 TextLen;
            internal Boolean repaint;
            internal Boolean ReturnVal;
        }


        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct StrTerInsertText
        {
            internal Int32 size;
            internal Int32 TextLen;
            internal Int32 FontId;
            internal Int32 ParaId;
            internal Boolean repaint;
            internal Boolean ReturnVal;
        }


        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct StrTerPixToTextPos
        {
            internal Int32 size;
            internal Int32 RelativeTo;
            internal Int32 x;
            internal Int32 y;
            internal Int32 line;
            internal Int32 col;
        }



        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct StrTerTextPosToPix
        {
            internal Int32 size;
            internal Int32 RelativeTo;
            internal Int32 x;
            internal Int32 y;
            internal Int32 line;
            internal Int32 col;
            internal Boolean ReturnVal;
        }



        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct StrTerSearchReplace
        {
            internal Int32 size;
            internal Int32 SearchLen;
            internal Int32 ReplaceLen;
            internal Int32 flags;
            internal Int32 StartPos;
            internal Int32 EndPos;
            /// <summary>
            /// On input, the capacity of the output buffer in bytes; on return, the required size,
            /// reduced by one for the terminator when text was written.
            /// </summary>
            internal Int32 BufLen;
            internal Int32 ReturnVal;
        }



        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct StrTerRowColToAbs
        {
            internal Int32 size;
            internal Int32 abs;
            internal Int32 row;
            internal Int32 col;
        }



        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct StrTerAbsToRowCol
        {
            internal Int32 size;
            internal Int32 abs;
            internal Int32 row;
            internal Int32 col;
        }


        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct StrTerGetCurFont
        {
            internal Int32 size;
            internal Int32 FontId;
            internal Int32 line;
            internal Int32 col;
        }


        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct StrTerGetEffectiveFont
        {
            internal Int32 size;
            internal Int32 FontId;
        }


        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct StrTerGetReadOnly
        {
            internal Int32 size;
            internal Boolean ReturnVal;
        }


        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct StrSetTerCursorPos
        {
            internal Int32 size;
            internal Int32 line;
            internal Int32 col;
            internal Boolean repaint;
            internal Boolean ReturnVal;
        }



        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct StrSelectTerText
        {
            internal Int32 size;
            internal Int32 FirstLine;
            internal Int32 FirstCol;
            internal Int32 LastLine;
            internal Int32 LastCol;
            internal Boolean repaint;
            internal Boolean ReturnVal;
        }


        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct StrDeselectTerText
        {
            internal Int32 size;
            internal Boolean repaint;
            internal Boolean ReturnVal;
        }


        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct StrTerDeleteBlock
        {
            internal Int32 size;
            internal Boolean repaint;
            internal Boolean ReturnVal;
        }


        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct StrTerGetCaretPos
        {
            internal Int32 size;
            internal Int32 ReturnVal;
        }



        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct StrTerGetParam
        {
            internal Int32 size;
            internal Int32 ParamType;
            internal Int32 ReturnVal;
        }



        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct StrTerGetLineParam
        {
            internal Int32 size;
            internal Int32 LineNo;
            internal Int32 ParamType;
            internal Int32 ReturnVal;
        }



        /// <summary>
        /// Unlike the other request structs, this one has no StructLayout attribute, so it marshals
        /// sequentially with default field alignment rather than Pack = 1.
        /// </summary>
        internal struct StrTerLocateStyleChar
        {
            internal Int32 size;
            internal Int32 style;
            internal Boolean present;
            internal Int32 line;
            internal Int32 col;
            internal Boolean forward;
            internal Boolean ReturnVal;
        }
    }
}
