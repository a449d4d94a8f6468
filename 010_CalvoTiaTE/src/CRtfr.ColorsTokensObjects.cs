/*
 * Reads RTF input one token at a time and handles the color table and embedded-object groups, plus
 * paragraph and section border flags. GetRtfChar draws characters first from a push-back stack
 * (filled by PushRtfChar), then from a stream or an in-memory buffer. GetRtfWord builds on it: it
 * either opens or closes a group on the rtf group stack, or returns a control word split into name
 * and parameter, or returns a run of text. ReadRtfColorTable and ReadRtfObject loop on GetRtfWord
 * until the group level falls below the level at which they began. Most state lives in the shared
 * rtf reader object and in fields of e, so calls must follow the input order.
 */
using System;

namespace CalvoTia.TE
{
    /// <summary>
    /// CRtfr is a class of COp.
    /// </summary>
    internal partial class CRtfr : COp
    {
        /// <summary>
        /// This function reads a RTF-color table
        /// </summary>
        internal int ReadRtfColorTable(tc.ClsRtf rtf)
        {
            // RTF definition:
            //
            // color-table 		=  \colortbl { \red<N> \green<N>? \blue<N>? ; }*

            tc.StrRtfColor[] tc2;
            int i;
            // Index of the color entry being built; it advances at each ";" text token, so it also
            // counts the finished entries.
            int ColorNum = 0;
            int GroupBegin = 0;
            int GroupIndex;
            int red, grn, blu;
            tc.StrRtfGroup[] groups = rtf.group;
            bool IsThemeBackgroundColor = false;

            // GroupIndex receives the group slot whose color array is filled and whose color count
            // is checked below.
            GetRtfGroup(rtf, out GroupIndex);
            // A group that already holds a color count above zero is not read again: the whole
            // group is skipped and 0 is returned.
            if (groups[GroupIndex].TotalRtfColors > 0)
            {
                SkipRtfGroup(rtf);
                return 0;
            }

            // tc2 refers to the group's own array, so every write below lands directly in the
            // group's table.
            tc2 = (tc.StrRtfColor[])groups[GroupIndex].color;
            // Each slot is first set to the text color of font 0, with black replaced by CLR_AUTO.
            // Because the components below start from the slot's current color, an entry that
            // gives only \red keeps green and blue from this preset value.
            for (i = 0; i < e.MaxRtfColors; i++)
            {
                tc2[i].color = e.TerFont[0].TextColor;
                if (tc2[i].color == System.Drawing.Color.Black)
                    tc2[i].color = tc.CLR_AUTO;
            }
            // The level at which the table starts; the loop ends when a closing brace brings the
            // level below it.
            GroupBegin = rtf.GroupLevel;
            // While this is set, GetRtfWord skips line breaks inside a control word instead of
            // letting them end the word.
            rtf.IgnoreCrLfInControlWord = true;
            while (true)
            {
                // A false return from GetRtfWord ends the read with 1.
                if (!GetRtfWord(rtf))
                    return 1;
                // Nested group openings carry no color data and are passed over.
                if (rtf.GroupBegin)
                {
                }
                else if (rtf.GroupEnd)
                {
                    if (rtf.GroupLevel < GroupBegin)
                        break;
                }
                else if (rtf.IsControlWord)
                {
                    // Starting from the entry's current components lets each control word change
                    // one channel only. The (byte) casts keep the low eight bits; in the default
                    // unchecked context \red300 gives 44.
                    red = tc2[ColorNum].color.R;
                    grn = tc2[ColorNum].color.G;
                    blu = tc2[ColorNum].color.B;
                    if (strcmpi(rtf.CurWord, "red") == 0)
                        red = (byte)rtf.IntParam;
                    else if (strcmpi(rtf.CurWord, "green") == 0)
                        grn = (byte)rtf.IntParam;
                    else if (strcmpi(rtf.CurWord, "blue") == 0)
                        blu = (byte)rtf.IntParam;
                    else if (strcmpi(rtf.CurWord, "cbackgroundone") == 0)
                        IsThemeBackgroundColor = true;
                    // The color is rebuilt even for unrelated control words, in which case it gets
                    // back the same components.
                    tc2[ColorNum].color = ToColor(red, grn, blu);
                }
                else
                {
                    // Text tokens can carry spaces kept by the tokenizer, so the word is trimmed
                    // before it is tested as an entry separator.
                    string tmp = rtf.CurWord.Trim();
                    if (strcmpi(tmp, ";") == 0)
                    {
                        // UsesThemeColor is set only when RtfInput is 2 and \cbackgroundone
                        // appeared inside this entry. The marker is then cleared so the next entry
                        // starts without it.
                        if (e.RtfInput == 2 && IsThemeBackgroundColor)
                            tc2[ColorNum].UsesThemeColor = true;
                        else
                            tc2[ColorNum].UsesThemeColor = false;
                        IsThemeBackgroundColor = false;
                        ColorNum++;
                        // When the count reaches capacity, the table grows by 50; with
                        // MaxRtfColors at 100, the 100th ";" grows the array to 150. Both tc2 and
                        // the group then point to the new array.
                        if (ColorNum >= e.MaxRtfColors)
                        {
                            int SIZE = 50;
                            tc2 = groups[GroupIndex].color = (tc.StrRtfColor[])ReAlloc(tc2, e.MaxRtfColors + SIZE);
                            e.MaxRtfColors += SIZE; // Increment RTF Color table
                        }
                    }

                }
            }
            // The count is the number of ";"-terminated entries;
            // "{\colortbl;\red255\green0\blue0;}" gives 2, where entry 0 is the preset color.
            groups[GroupIndex].TotalRtfColors = ColorNum;
            // Groups from TopColorGroup up to just below the table's level get the same array
            // reference and count, so the enclosing groups share the table after this group
            // closes.
            for (i = rtf.TopColorGroup; i < GroupBegin; i++)
            {
                rtf.group[i].color = rtf.group[GroupIndex].color;
                rtf.group[i].TotalRtfColors = rtf.group[GroupIndex].TotalRtfColors;
            }
            rtf.IgnoreCrLfInControlWord = false;
            return 0;
        }



        /// <summary>
        /// This function sets the Paragraph Border Flags
        /// </summary>
        internal bool SetRtfParaBorders(
            ref tc.StrRtfGroup group,
            int BorderType           // Border Type
            )
        {
            // The border style is taken from the reader's current control word, not from a
            // parameter.
            tc.ClsRtf rtf = group.rtf;

            // Only these four styles set a flag; any other word leaves the flags unchanged, and
            // the method returns true either way.
            if (rtf.CurWord == "brdrs" ||
                 rtf.CurWord == "brdrth" ||
                 rtf.CurWord == "brdrdb" ||
                 rtf.CurWord == "brdrtriple")
            {
                // Type 12 ORs 240, which is 16|32|64|128, the union of the single bits set for
                // types 0, 1, 2 and 3. Type 18 sets the separate bit 65536.
                if (BorderType == 12) group.flags |= 240;
                if (BorderType == 2) group.flags |= 64;
                if (BorderType == 3) group.flags |= 128;
                if (BorderType == 0) group.flags |= 16;
                if (BorderType == 1) group.flags |= 32;
                if (BorderType == 18) group.flags |= 65536;
            }
            return true;
        }


        /// <summary>
        /// This function sets the Section Border Flags
        /// </summary>
        internal bool SetRtfSectBorders(
            ref tc.StrRtfGroup group,
            int BorderType           // Border Type
            )
        {
            // Slot in the section's BorderWidth and BorderSpace arrays; -1 means that BorderType
            // matched none of the cases and nothing is copied.
            int which = -1;
            tc.ClsRtf rtf = group.rtf;

            // Types 14, 15, 16 and 17 map to section bits 1, 2, 4 and 8 and to slots 0, 1, 2 and
            // 3; e.g. 16 sets bit 4 and fills slot 2.
            if (BorderType == 16)
            {
                rtf.sect.border |= 4;
                which = 2;
            }
            else if (BorderType == 17)
            {
                rtf.sect.border |= 8;
                which = 3;
            }
            else if (BorderType == 14)
            {
                rtf.sect.border |= 1;
                which = 0;
            }
            else if (BorderType == 15)
            {
                rtf.sect.border |= 2;
                which = 1;
            }
            if (which >= 0)
            {
                // Width and spacing are read from the group's arrays at the BorderType index
                // itself, and written into the section at the mapped slot.
                rtf.sect.BorderWidth[which] = group.BorderWidth[BorderType];
                rtf.sect.BorderSpace[which] = group.BorderSpace[BorderType];
            }
            return true;
        }

        /// <summary>
        /// This function reads the next word from the input stream \
        /// </summary>
        internal bool GetRtfWord(tc.ClsRtf rtf)
        {
            char cThis = '\0';
            char cPrev = '\0';
            char c;
            int i, GroupIndex, fType;
            int len = 0;
            bool IsPara = false;
            bool IsLetter = false;
            int Count;
            // With rtf.flags bit 8192 set, a backslash neither splits tokens nor starts a control
            // word, so backslashes are read as ordinary characters.
            bool DontIgnoreCrLf = True(rtf.flags & 8192);
            // Assumed capacity of OptiLine; once a token comes within 10 characters of it, the
            // array is reallocated 300 larger.
            int curl = 1001;
            char[] OptiLine = rtf.OptiLine;

            // Only a \* escape inside this token sets IgnoreText again.
            rtf.IgnoreText = false;
            // Callers can tell from PrevGroupBegin whether the token before this one opened a
            // group.
            rtf.PrevGroupBegin = rtf.GroupBegin;
            // The outer loop repeats when a token yields empty text, or a one-letter control word
            // r or n that is dropped.
            while (true)
            {
                if (rtf.eof)
                    return false;
                char[] tcChar;
                // Token results are cleared on each pass so stale values from the previous token
                // never leak into a new one.
                rtf.SubEntry = rtf.GroupEnd = rtf.GroupBegin = rtf.IsControlWord = false;
                rtf.CurWord = "";
                rtf.WordLen = 0;
                rtf.WordHasHex = false;
                // GetWord:
                i = 0;
                // Phase one collects raw characters into OptiLine until a delimiter. A delimiter
                // that belongs to the next token is pushed back so the next call reads it first.
                while (GetRtfChar(rtf))
                {
                    if (i + 10 > curl)
                    {
                        Count = 300;
                        OptiLine = (char[])ReAlloc(OptiLine, curl + Count + 1);
                        curl += 300;
                    }
                    cPrev = cThis;
                    cThis = rtf.CurChar;


                    // After the first character, a brace, or a backslash when escapes are active,
                    // ends the token unless the character before it is a backslash. For example,
                    // "ab{" yields "ab" with "{" pushed back, while "\{" stays together.
                    if (i > 0 && (OptiLine[i - 1] != '\\' || DontIgnoreCrLf))
                    {
                        if (cThis == '{' || cThis == '}' || (cThis == '\\' && !DontIgnoreCrLf))
                        {
                            PushRtfChar(rtf);
                            break;
                        }
                    }

                    OptiLine[i] = cThis;
                    i++;

                    // A brace as the first character is a complete token by itself.
                    if (i == 1)
                    {
                        if (cThis == '{' || cThis == '}')
                        {
                            break;
                        }
                        else if (cThis == ')')
                            if (e.RtfInEquation == true) // for equations skip ")"
                                i--;
                    }
                    else
                    {
                        // A doubled backslash is a complete two-character token, which phase two
                        // turns into a literal backslash.
                        if (i == 2 && OptiLine[i - 2] == '\\' &&
                                OptiLine[i - 1] == '\\' && !DontIgnoreCrLf)
                        {
                            break;
                        }
                        else if (i == 2 && OptiLine[i - 2] == '\\' &&
                              OptiLine[i - 1] == '\n' && !DontIgnoreCrLf)
                        {
                            break;
                        }
                        else if ((cThis == ' ' && False(rtf.flags1 & 8192)) ||
                                  (e.RtfInEquation == true && cThis == '('))
                        {
                            break;
                        }
                        else if (cThis == ')' && e.RtfInEquation == true) // for equations skip ")"
                            i--;
                        else if (rtf.mac && i > 1 && cThis == '\n' && cPrev != '\r')
                        {
                            break;			// Macintosh support
                        }
                        else if (i == 4 && OptiLine[i - 4] == '\\' && OptiLine[i - 3] == '\'' &&
                                   IsHexChar(OptiLine[i - 2]) && IsHexChar(OptiLine[i - 1]))
                        {
                            break;
                        }
                    }
                    // Tokens are capped at 1000 raw characters; the rest is read as a following
                    // token.
                    if (i == 1000)
                    {
                        break;
                    }
                }
                // When input ran out during collection, the partial token is not returned.
                if (rtf.eof)
                    return false;
                OptiLine[i] = '\0';

                // An opening brace that is not being ignored flushes pending text first, so that
                // text keeps the formatting of the group it was written in.
                if (i == 1 && OptiLine[0] == '{' && rtf.group[rtf.GroupLevel].IgnoreCount == 0)
                {
                    if (!SendRtfText(rtf))
                        return false;
                    if (rtf.GroupLevel >= e.MaxRtfGroups && False(rtf.flags2 & 2048))
                        return PrintError(107, "GetRtfWord");
                    // With rtf.flags2 bit 2048, the group array grows once the level comes within
                    // 25 of capacity. Example: capacity 100 at level 80 gives a new size of 150;
                    // at level 130 the size would be 205. The size is capped at MAX_RTF_GROUPS,
                    // and every new slot is initialized.
                    if (rtf.GroupLevel + 25 >= e.MaxRtfGroups && True(rtf.flags2 & 2048))
                    {
                        i = e.MaxRtfGroups + 50;
                        if (rtf.GroupLevel + 25 >= i)
                            i = rtf.GroupLevel + 25 + 50;
                        if (i > MAX_RTF_GROUPS)
                            i = MAX_RTF_GROUPS;
                        if (rtf.GroupLevel >= i)
                            return PrintError(107, "GetRtfWord");
                        rtf.group = (tc.StrRtfGroup[])ReAlloc(rtf.group, i + 1);
                        for (Count = e.MaxRtfGroups; Count < i; Count++)
                            rtf.group[Count] = rtf.group[Count].init();
                        e.MaxRtfGroups = i;
                    }
                    // Unless TerFlags10 bit 131072 is set, the current section is saved in the
                    // outer slot; the same slot is restored when a group closes.
                    if (False(e.TerFlags10 & 131072))
                    {
                        rtf.group[rtf.GroupLevel].sect = rtf.sect.Copy();
                    }

                    rtf.GroupBegin = true;
                    // The new level starts as a copy of its parent, so formatting is inherited;
                    // only ControlCount and gflags bit 64 are reset.
                    rtf.GroupLevel++;
                    if (rtf.GroupLevel > 0)
                        rtf.group[rtf.GroupLevel] = rtf.group[rtf.GroupLevel - 1].Copy();
                    rtf.group[rtf.GroupLevel].ControlCount = 0;
                    tc.ResetUintFlag(
                        ref rtf.group[rtf.GroupLevel].gflags,
                        64
                        );
                    // An inherited gflags bit 16 also sets bit 32 and runs InitGroupForStyle for
                    // the new group.
                    if (True(rtf.group[rtf.GroupLevel].gflags & 16))
                    {
                        rtf.group[rtf.GroupLevel].gflags |= 32;
                        InitGroupForStyle(rtf);
                    }
                    return true;
                }
                else if (i == 1 && OptiLine[0] == '}' && rtf.group[rtf.GroupLevel].IgnoreCount == 0 && rtf.GroupLevel > 0)
                {
                    GroupIndex = rtf.GroupLevel;


                    // Only the outermost group that carries gflags bit 4 (its parent lacks it)
                    // appends a paragraph character on close, and only while rtf.flags1 bit 32 is
                    // clear.
                    if (True(rtf.group[GroupIndex].gflags & 4) &&
                       (GroupIndex == 0 || False(rtf.group[GroupIndex - 1].gflags & 4)) &&
                       False(rtf.flags1 & 32))
                    {
                        rtf.
                          OutBuf = rtf.
                        OutBuf + new string(e.ParaChar, 1);
                        rtf.OutBufLen++;
                    }
                    // In a group with FieldId 6, trailing spaces are trimmed from the pending text
                    // before it is sent.
                    if (rtf.group[rtf.GroupLevel].FieldId == 6)
                    {
                        tcChar = new char[1];
                        tcChar[0] = ' ';
                        rtf.OutBuf = rtf.OutBuf.TrimEnd(tcChar);
                        rtf.OutBufLen = rtf.OutBuf.Length;
                    }
                    // Pending text is flushed while the closing group's state is still current,
                    // before any of the steps below.
                    if (!SendRtfText(rtf))
                        return false;
                    // When the outermost group marked with gflags bit 32768 closes with a picture
                    // index of 0 or more, that picture is realized and sized for printing, except
                    // in FieldId 2 groups.
                    if (True(rtf.group[GroupIndex].gflags & 32768) && rtf.pict >= 0
                          && (GroupIndex == 0 ||
                          False(rtf.group[GroupIndex - 1].gflags & 32768)))
                    {
                        if (rtf.group[GroupIndex].FieldId != 2)
                        {
                            RealizeControl(rtf.pict, null);
                            XlateSizeForPrt(rtf.pict);
                        }
                    }
                    // For a FieldId 2 text field, a filler of TextFieldLen underscores is sent; a
                    // length of 5 gives "_____".
                    if (True(e.TerFlags7 & 1073741824) &&
                       True(rtf.group[GroupIndex].gflags & 32768) &&
                       rtf.group[GroupIndex].FieldId == 2 &&
                       False(rtf.flags2 & 1024) &&
                       rtf.TextFieldLen > 0)
                    {
                        rtf.OutBuf = new string('_', rtf.TextFieldLen);
                        rtf.OutBufLen = rtf.TextFieldLen;
                        if (!SendRtfText(rtf))
                            return false;
                    }
                    else if (True(rtf.group[GroupIndex].gflags & 8192) &&
                          rtf.group[GroupIndex].FieldId == 11 && // Table of Contents Field
                           False(rtf.flags2 & 1024))
                    {
                        rtf.OutBuf = new string('_', 1);
                        rtf.OutBufLen = 1;
                        if (!SendRtfText(rtf))
                            return false;
                    }

                    // When the outermost FieldId 6 group closes, a "}" is sent with style bit 512
                    // set for that one send, and then the previous style is restored.
                    fType = rtf.group[rtf.GroupLevel - 1].FieldId;
                    if (rtf.group[rtf.GroupLevel].FieldId == 6 &&
                          fType != 6)
                    {
                        var tc3 = rtf.group[rtf.GroupLevel].style;
                        rtf.group[rtf.GroupLevel].style |= 512;
                        rtf.OutBuf = "}";
                        rtf.OutBufLen = rtf.OutBuf.Length;
                        if (!SendRtfText(rtf))
                            return false;
                        rtf.group[rtf.GroupLevel].style = tc3; // restore RTF options
                    }
                    // i now holds the parent's PAGE_HDR_FTR bits. The header or footer is closed
                    // when the reader is inside one, the parent has none of these bits, and the
                    // closing group has gflags2 bit 8.
                    i = rtf.group[rtf.GroupLevel - 1].flags & PAGE_HDR_FTR;
                    if (True(e.RtfInHdrFtr & PAGE_HDR_FTR)
                           &&
                           i == 0
                           &&
                           True(rtf.group[rtf.GroupLevel].gflags2 & 8))
                    {
                        if (False(rtf.flags & 32))
                        {
                            rtf.OutBuf = " " + new string(e.ParaChar, 1);
                            rtf.OutBufLen = 2;
                            if (!SendRtfText(rtf))
                                return false;
                        }
                        // Paragraph defaults are reset before HdrFtrChar is sent, and RtfInHdrFtr
                        // is then cleared.
                        SetRtfParaDefault(rtf, rtf.group);
                        rtf.OutBuf = new string(rtf.HdrFtrChar, 1);
                        rtf.OutBufLen = 1;
                        if (!SendRtfText(rtf))
                            return false;
                        e.RtfInHdrFtr = 0;
                    }
                    // When rtf.flags1 bit 128 is set and the closing group's table level differs
                    // from its parent's, SetRtfTblLevel is given the parent index and both levels.
                    if (rtf.GroupLevel > 0 && True(rtf.flags1 & 128) &&
                          rtf.group[rtf.GroupLevel].level != rtf.group[rtf.GroupLevel - 1].level)
                    {
                        i = rtf.GroupLevel;
                        SetRtfTblLevel(
                          rtf,
                          i - 1,
                          rtf.group[i - 1].level,
                          rtf.group[i].level
                    );
                    }
                    // The font id and paragraph id collected in the closing group are handed to
                    // the parent through FmtOrigFont and FmtOrigPara.
                    if (rtf.GroupLevel > 0 && True(rtf.group[rtf.GroupLevel].gflags2 & 512))
                    {
                        rtf.group[rtf.GroupLevel - 1].FmtOrigFont =
                          GetRtfFontId(rtf, ref rtf.group[rtf.GroupLevel]);
                    }
                    if (rtf.GroupLevel > 0 && True(rtf.group[rtf.GroupLevel].gflags2 & 4096))
                    {
                        rtf.group[rtf.GroupLevel - 1].FmtOrigPara =
                          SetRtfParaId(-1, ref rtf.group[rtf.GroupLevel]);
                    }

                    // GroupEnd is set before the level is lowered, so any handler that runs sees
                    // that a close is in progress.
                    rtf.GroupEnd = true;
                    // The stylesheet is updated only when the outermost group marked with gflags
                    // bit 32 closes.
                    if (True(rtf.group[rtf.GroupLevel].gflags & 32) && rtf.GroupLevel > 0 && False(rtf.group[rtf.GroupLevel - 1].gflags & 32))
                    {
                        UpdateRtfStylesheet(rtf);	// Update Modified StyleSheet
                    }
                    // The group's spacing values become document defaults; each copy also ORs in
                    // just the matching ParaMask bit.
                    if (True(rtf.group[rtf.GroupLevel].gflags2 & 262144))
                    {
                        rtf.DocParaProps.SpaceBefore =
                          rtf.group[rtf.GroupLevel].SpaceBefore;
                        rtf.DocParaMask |=
                          rtf.group[rtf.GroupLevel].ParaMask & 2097152;

                        rtf.DocParaProps.SpaceAfter =
                          rtf.group[rtf.GroupLevel].SpaceAfter;
                        rtf.DocParaMask |=
                          rtf.group[rtf.GroupLevel].ParaMask & 4194304;

                        rtf.DocParaProps.SpaceBetween =
                          rtf.group[rtf.GroupLevel].SpaceBetween;
                        rtf.DocParaMask |=
                          rtf.group[rtf.GroupLevel].ParaMask & 8388608;

                        rtf.DocParaProps.LineSpacing =
                          rtf.group[rtf.GroupLevel].LineSpacing;
                        rtf.DocParaMask |=
                          rtf.group[rtf.GroupLevel].ParaMask & 16777216;
                    }
                    // ExitRtfGroup runs while GroupLevel still points at the closing group; the
                    // level drops right after.
                    ExitRtfGroup(rtf, rtf.GroupLevel);
                    rtf.GroupLevel--;
                    // The section saved at group open is restored only above level 0 and at or
                    // beyond the slot's RtfGroup level.
                    if (False(e.TerFlags10 & 131072))
                    {
                        if (rtf.GroupLevel > 0 &&
                              rtf.GroupLevel >= rtf.group[rtf.GroupLevel].RtfGroup)
                            rtf.sect = rtf.group[rtf.GroupLevel].sect.Copy();
                    }
                    // The equation state ends unless the group being returned to has style bit
                    // 8192.
                    if (False(rtf.group[rtf.GroupLevel].style & 8192))
                        e.RtfInEquation = false;
                    // The closed child's slot still holds its state at GroupLevel + 1. When the
                    // parent began footnote text and the child held a note field, the leftover
                    // FootnoteRest is sent and the parent's bit 4096 is cleared.
                    if (True(rtf.group[rtf.GroupLevel].style & 4096) &&	// Footnote text begin group
                         True(rtf.group[rtf.GroupLevel + 1].style & 2048) &&	// note field found in footnote text
                         e.FootnoteRest.Length > 0)
                    {	// Save left note reference
                        rtf.OutBuf += e.FootnoteRest;
                        rtf.OutBufLen = rtf.OutBuf.Length;
                        if (!SendRtfText(rtf))	// first send left note
                            return false;
                        e.FootnoteRest = "";
                        tc.ResetUintFlag(ref rtf.group[rtf.GroupLevel].style, 4096);	// Remove first group flag for last note
                    }
                    if (rtf.GroupLevel < 0)
                        return false;
                    // Returning to level 0 reports false, the end of the document, unless
                    // TerFlags3 bit 2048 is set and TerOpFlags2 bit 64 is clear.
                    if (rtf.GroupLevel == 0 && (False(e.TerFlags3 & 2048) || True(e.TerOpFlags2 & 64)))
                        return false;
                    return true;
                }

                // Phase two turns the raw token into CurWord; CtlWordorEqu is true for the one
                // character right after a backslash.
                bool CtlWordorEqu = false;
                int wl = 0;
                len = i;
                // The shared OptiCurWord buffer is used while OptiLine.Length + 10 is below 2000;
                // otherwise a new array of that size is made.
                Count = OptiLine.Length + 10;
                char[] OptiCurWord = null;
                if (Count < 2000) OptiCurWord = rtf.OptiCurWord;
                else OptiCurWord = new char[Count];
                i = 0;
                while (i < len)
                {
                    cPrev = cThis;
                    cThis = OptiLine[i];

                    // Word starts with \ (02DEC96)
                    if (CtlWordorEqu)
                    {
                        IsPara = false;
                        switch (cThis)
                        {
                            // Escaped backslash and braces become literal text.
                            case '\\':
                            case '{':
                            case '}':
                                OptiCurWord[wl++] = cThis;
                                break;
                            case '~':		// non-breaking space
                                OptiCurWord[wl++] = '\u000E';
                                break;
                            // \* adds no character; it only marks the token as the start of an
                            // ignorable destination.
                            case '*':		// ignorable destination
                                rtf.IgnoreText = true;
                                break;
                            // \: always sets SubEntry; inside a FieldId 15 group the colon is also
                            // kept in the word.
                            case ':':		// SubEntry for Index Field
                                    if (rtf.group[rtf.GroupLevel].FieldId == 15)
                                    { //Index
                                        OptiCurWord[wl++] = cThis;
                                    }
                                rtf.SubEntry = true;
                                break;
                            // Two hex digits become one character only when both are present.
                            // "\'4a" gives 4 << 4 = 64 plus 'A' - 65 + 10 = 10, which is 74, the
                            // letter J. The digits are not checked, so any non-digit below 'A'
                            // produces an out-of-range value.
                            case '\'':		// ANSI Character Sequence
                                if (i + 2 < len)
                                { // at least two digits
                                    c = OptiLine[i + 1];
                                    c = char.ToUpper(c);
                                    if (c >= 'A') Count = ((int)c) - 65 + 10;
                                    else Count = (int)c - 48;
                                    Count <<= 4;
                                    OptiCurWord[wl] = (char)Count;
                                    c = OptiLine[i + 2];
                                    c = char.ToUpper(c);
                                    if (c >= 'A') Count = ((int)c) - 65 + 10;
                                    else Count = (int)c - 48;
                                    OptiCurWord[wl] += (char)Count;
                                    i += 2;	// next char

                                    // A decoded line feed becomes the control word "line" unless
                                    // gflags bits 402653184 or gflags2 bit 524288 are set.
                                    if (OptiCurWord[wl] == '\n' &&
                                          False(rtf.group[rtf.GroupLevel].gflags & 402653184) &&
                                          False(rtf.group[rtf.GroupLevel].gflags2 & 524288))
                                    {
                                        OptiCurWord[wl++] = 'l';
                                        OptiCurWord[wl++] = 'i';
                                        OptiCurWord[wl++] = 'n';
                                        OptiCurWord[wl++] = 'e';
                                        rtf.IsControlWord = true;
                                        IsLetter = false;
                                        break;
                                    }
                                    // Decoded characters up to 28 are dropped by not advancing wl,
                                    // except line feed, carriage return, tab, form feed and 28
                                    // itself, or when those gflags bits are set.
                                    if (OptiCurWord[wl] > 28 ||
                                         OptiCurWord[wl] == '\n' ||
                                         OptiCurWord[wl] == '\r' ||
                                         OptiCurWord[wl] == '\t' ||
                                         OptiCurWord[wl] == '\f' ||
                                         OptiCurWord[wl] == '\u001C' ||
                                         True(rtf.group[rtf.GroupLevel].gflags & 402653184))
                                        wl++;
                                    rtf.WordHasHex = true;
                                }
                                break;
                            // \| produces nothing.
                            case '|':		// formula character
                                break;

                            case '-':		// short hyphen
                                OptiCurWord[wl++] = '\u0006';
                                break;
                            case '_':		// nonbreaking hyphen
                                OptiCurWord[wl++] = '\u0017';
                                break;
                            // A letter after a backslash starts the control word. A second
                            // backslash start within the same token shows a message, marks end of
                            // input and returns false.
                            default:
                                if (rtf.IsControlWord)
                                {
                                    ShowMessage(new string(OptiLine, 0, wl),
                                      e.MsgString[195], System.Windows.Forms.MessageBoxButtons.OK);
                                    rtf.eof = true;
                                    return false;
                                }
                                rtf.IsControlWord = true;
                                IsLetter = false;

                                // A backslash before a carriage return or line feed becomes "par".
                                // The remaining characters are pushed back and the loop ends, so
                                // "par" is returned before the text that follows it.
                                if (cThis == '\n' || cThis == '\r')
                                {
                                    OptiCurWord[wl++] = 'p';
                                    OptiCurWord[wl++] = 'a';
                                    OptiCurWord[wl++] = 'r';
                                    IsPara = true;
                                }
                                else
                                    OptiCurWord[wl++] = cThis;
                                break;
                        }// ENDSWITCH
                        CtlWordorEqu = false;
                        if (IsPara)
                        {
                            // Pushing from the last character down to just after i leaves them on
                            // the LIFO stack in their original reading order.
                            for (int f = (len - 1); f > i; f--)
                            {
                                rtf.CurChar = OptiLine[f];
                                PushRtfChar(rtf);
                            }
                            break;	// Exit Word, Send Word BEFORE New Paragraph!
                        }
                    }
                    else
                    {
                        // A backslash only flags the next character; it is never copied into the
                        // word itself.
                        if (cThis == '\\' && !DontIgnoreCrLf)
                            CtlWordorEqu = true;
                        else
                        {
                            if (rtf.IsControlWord)
                            {
                                // In a control word, CR LF is skipped as a pair and a lone CR is
                                // treated as LF.
                                if (cThis == '\r')
                                {
                                    if (i + 1 < len && OptiLine[i + 1] == '\n')
                                        goto SkipChar;
                                    cThis = '\n';
                                }
                                // A line feed ends the control word and pushes back the rest,
                                // unless IgnoreCrLfInControlWord is set, in which case it is
                                // skipped.
                                if (cThis == '\n')
                                {
                                    if (false == rtf.IgnoreCrLfInControlWord)
                                    {
                                        for (int f = (len - 1); f > i; f--)
                                        {
                                            rtf.CurChar = OptiLine[f];
                                            PushRtfChar(rtf);
                                        }
                                        break;		// End of Control-Word
                                    }
                                    goto SkipChar;		// Skip CRLF
                                }
                                // A "-" followed by neither a digit nor a space ends the control
                                // word: the characters after it are pushed back, and the "-"
                                // itself is not kept.
                                if (cThis == '-' && (i + 1 == len || OptiLine[i + 1] < '0' || OptiLine[i + 1] > '9') && OptiLine[i + 1] != ' ')
                                {
                                    for (int f = (len - 1); f > i; f--)
                                    {
                                        rtf.CurChar = OptiLine[f];
                                        PushRtfChar(rtf);
                                    }
                                    break;		// End of Control-Word
                                }

                                // Here IsPara means that the character belongs to a numeric
                                // parameter (a digit, "." or "-").
                                if (cThis == '.' || cThis == '-' || (cThis >= '0' && cThis <= '9'))
                                    IsPara = true;
                                else IsPara = false;

                                // Any other character that is not a letter or a space ends the
                                // word; it is pushed back too (f >= i), so it starts the next
                                // token.
                                if (!IsPara && !char.IsLetter(cThis) && cThis != ' ')
                                {
                                    for (int f = (len - 1); f >= i; f--)
                                    {
                                        rtf.CurChar = OptiLine[f];
                                        PushRtfChar(rtf);
                                    }
                                    break;		// End of Control-Word
                                }
                                else if (IsLetter && !IsPara)
                                {
                                    for (int f = (len - 1); f >= i; f--)
                                    {
                                        rtf.CurChar = OptiLine[f];
                                        PushRtfChar(rtf);
                                    }
                                    if (cThis == ' ')
                                        GetRtfChar(rtf);		// ignores the delimiter		
                                    break;		// End of Control-Word
                                }
                                else if (IsPara)
                                    IsLetter = true;
                            }
                            // Text characters are copied, but control characters other than tab
                            // and form feed become "_". CR and LF are dropped, except in mac mode,
                            // where a lone LF after some text becomes ParaChar.
                            if (cThis != '\n' && cThis != '\r')
                            {
                                OptiCurWord[wl] = cThis;
                                if (cThis < ' ' && cThis != '\t' && cThis != '\f')
                                    OptiCurWord[wl] = '_';
                                wl++;
                            }
                            else if (rtf.mac && wl > 0 && cThis == '\n' && cPrev != '\r')
                            {
                                OptiCurWord[wl] = e.ParaChar;
                                wl++;
                            }
                        }
                    }
                // Target of the skips that drop a carriage return or line feed without copying it.
                SkipChar: // For CRLF in a control word at first
                    i++;
                } // ENDWHILE GetChar;
                rtf.WordLen = len = wl;
                rtf.CurWord = new string(OptiCurWord, 0, len);
                // A one-letter control word r or n is discarded, and the outer loop reads another
                // token.
                if (rtf.IsControlWord && rtf.WordLen == 1 && (rtf.CurWord[0] == 'r' || rtf.CurWord[0] == 'n'))
                {
                    rtf.IsControlWord = false;
                    rtf.CurWord = "";
                    rtf.WordLen = 0;
                }
                else if (rtf.IsControlWord)
                    break;		// Control word found, parse its parameter
                else if (rtf.WordLen > 0)
                    return true;		// Word not empty
            }// ENDWHILE GetWord;
            // Trimming removes the space that phase one may have left at the end of the word.
            rtf.CurWord = rtf.CurWord.Trim();
            len = rtf.CurWord.Length;

            // The name ends at the first digit, "." or "-". A match at position 0 is moved to 1,
            // so the name is never empty.
            for (i = 0; i < len; i++)
            {
                cThis = rtf.CurWord[i];
                if (cThis == '.' || cThis == '-' || (cThis >= '0' && cThis <= '9'))
                    break;
            }		// ENDWHILE
            if (i == 0)
                i = 1;
            // A word that trims to nothing becomes " " with no parameter.
            if (len == 0)
            { // Add space, if no word but numerical value found
                rtf.param = "";
                rtf.CurWord = " ";
                rtf.WordLen = 1;
            }
            else
            {
                rtf.param = rtf.CurWord.Substring(i);
                rtf.CurWord = rtf.CurWord.Substring(0, i);
                rtf.WordLen = i;
            }


            // flags2 bit 4096 records that no parameter was given. In that case IntParam defaults
            // to 1: "\b" gives 1, "\b0" gives 0, and a lone "-" gives 0.
            tc.ResetUintFlag(ref rtf.flags2, 4096);
            if (rtf.param.Length > 0)
            {
                if (rtf.param.Length == 1 && rtf.param[0] == '-')
                {
                    rtf.IntParam = 0;
                }
                else
                {
                    rtf.IntParam = ToInt(rtf.param);
                }
            }
            else
            {
                rtf.IntParam = 1;
                rtf.flags2 |= 4096;
            }
            // ControlCount counts control words read in the current group since it opened.
            rtf.group[rtf.GroupLevel].ControlCount++;
            return true;
        }

        /// <summary>
        /// Get a character from a memory object or an externally opened file
        /// </summary>
        ///
        /// <param name="rtf">The RTF reader state to read from.</param>
        ///
        /// <returns>
        /// <b>true</b> on success; <b>false</b> on failure.
        /// </returns>
        internal bool GetRtfChar(
     tc.ClsRtf rtf
     )
        {
            // Pushed-back characters are returned first, last pushed first. FilePos is incremented
            // here and decremented by PushRtfChar, so it stays in step.
            if (rtf.StackLen > 0)
            {
                // Get character from stack
                rtf.StackLen--;
                rtf.CurChar = (char)rtf.stack[rtf.StackLen];
                rtf.FilePos++;
            }
            else
            { // Get real character
                // eof is cleared on each real read, so a push-back followed by more input does not
                // leave it stale.
                rtf.eof = false;
                int m;
                // Stream input is read in chunks of up to 1000 bytes. Each byte is widened
                // straight to a char, so the text holds values 0 to 255 with no decoding.
                if (rtf.iFile != null)
                { //Read from stream
                    if (rtf.TextIndex < rtf.TextLen)
                    {
                        rtf.CurChar = (rtf.text[rtf.TextIndex]);
                        rtf.TextIndex++;
                        rtf.FilePos++;
                    }
                    else
                    {
                        byte[] bytenew = new byte[1000];
                        rtf.TextLen = rtf.iFile.Read(bytenew, 0, 1000);
                        for (m = 0; m < rtf.TextLen; m++)
                            rtf.text[m] = (char)bytenew[m];
                        // A read of zero bytes means the stream is exhausted.
                        if (rtf.TextLen == 0)
                        { // End of input buffer
                            rtf.eof = true;
                            return false;
                        }
                        rtf.TextIndex = 0;
                        rtf.CurChar = (rtf.text[rtf.TextIndex]);
                        rtf.TextIndex++;
                        rtf.FilePos++;

                    }
                }
                else
                {
                    // In buffer mode a negative BufLen disables the end check, and characters are
                    // read until the buffer index itself runs out.
                    if (rtf.BufLen >= 0 && rtf.BufIndex >= rtf.BufLen)
                    { // End of input buffer
                        rtf.eof = true;
                        return false;
                    }
                    else
                    {
                        rtf.CurChar = rtf.buf[rtf.BufIndex];
                        rtf.BufIndex++;
                        rtf.FilePos++;
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// This function reads a character from the input stream and converts a hex value
        /// </summary>
        internal bool GetRtfHexChar(tc.ClsRtf rtf)
        {
            // Line breaks and spaces before each digit are skipped.
            do
            {
                if (!GetRtfChar(rtf))
                    return false;
            }
            while (rtf.CurChar == '\n' || rtf.CurChar == '\r' || rtf.CurChar == ' ');
            // Each digit is converted to its value. Any non-hex character returns false and leaves
            // CurChar partly converted.
            if (rtf.CurChar >= '0' && rtf.CurChar <= '9')
                rtf.CurChar -= (char)48;
            else if (rtf.CurChar >= 'A' && rtf.CurChar <= 'F')
                rtf.CurChar -= (char)(65 - 10);
            else if (rtf.CurChar >= 'a' && rtf.CurChar <= 'f')
                rtf.CurChar -= (char)(97 - 10);
            else
                return false;
            byte x = (byte)rtf.CurChar;
            x <<= 4;
            do
            {
                if (!GetRtfChar(rtf))
                    return false;
            }
            while (rtf.CurChar == '\n' || rtf.CurChar == '\r' || rtf.CurChar == ' ');
            if (rtf.CurChar >= '0' && rtf.CurChar <= '9')
                rtf.CurChar -= (char)48;
            else if (rtf.CurChar >= 'A' && rtf.CurChar <= 'F')
                rtf.CurChar -= (char)(65 - 10);
            else if (rtf.CurChar >= 'a' && rtf.CurChar <= 'f')
                rtf.CurChar -= (char)(97 - 10);
            else
                return false;
            x += (byte)(rtf.CurChar);
            // The two digits "4f" give 4 << 4 = 64 plus 15 = 79, which is returned in CurChar.
            rtf.CurChar = (char)x;
            return true;
        }

        /// <summary>
        /// This function puts the current character back on the RTF stack
        /// </summary>
        internal bool PushRtfChar(tc.ClsRtf rtf)
        {
            // The stack holds at most 1000 characters; beyond that an error is reported instead of
            // pushing.
            if (rtf.StackLen >= 1000)
                return PrintError(102, "PushRtfChar");
            rtf.stack[rtf.StackLen] = rtf.CurChar;
            rtf.StackLen++;
            // FilePos goes back by one to undo the count made when the character was read.
            rtf.FilePos--;
            return true;
        }



        /// <summary>
        /// Rewrites the text in place: "\'hh" becomes one character and a doubled backslash becomes
        /// one backslash, while other escapes are kept as written. For example "a\'41b" gives
        /// "aAb". The write index frd never passes the read index, so no unread character is
        /// overwritten.
        /// </summary>
        internal string XlateRtfHex(string InText)
        {
            int n, i, fnt, frd;
            char c, d, p = char.MinValue;
            char cq = '\\';
            char[] tcLine = InText.ToCharArray();
            n = InText.Length;

            frd = 0;
            for (i = 0; i < n; i++)
            {
                d = tcLine[i];
                // A backslash is held back until the next character shows what kind of escape it
                // starts.
                if (p == cq)
                {
                    // A hex escape is decoded only when both digits fit in the string; a trailing
                    // "\'4" is kept as written.
                    if (d == '\'' && i + 2 < n)
                    {
                        c = tcLine[i + 1];
                        c = char.ToUpper(c);	// toupper
                        if (c >= 'A') fnt = ((int)c) - 65 + 10;
                        else fnt = (int)c - 48;
                        fnt <<= 4;
                        tcLine[frd] = (char)fnt;
                        c = tcLine[i + 2];
                        c = char.ToUpper(c);
                        if (c >= 'A') fnt = ((int)c) - 65 + 10;
                        else fnt = (int)c - 48;

                        tcLine[frd] += (char)fnt;
                        i += 2;	// next char
                        frd++;
                    }
                    else
                    {
                        tcLine[frd] = cq;
                        frd++;
                        if (d != cq)
                        {
                            tcLine[frd] = d;
                            frd++;
                        }
                        else
                            d = char.MinValue;
                    }
                }
                else if (d != cq)
                {
                    tcLine[frd] = d;
                    frd++;
                }
                p = d;
            }
            // A lone backslash at the end is written out, since no following character came to
            // flush it.
            if (p == cq)
            {
                tcLine[frd] = cq;
                frd++;
            }
            return new string(tcLine, 0, frd);
        }

        /// <summary>
        /// This function reads a RTF-Object
        /// </summary>
        internal int ReadRtfObject(tc.ClsRtf rtf)
        {
            // RTF definition:
            //
            // object		= {\object# objattr characters* \objdata#}


            int GroupIndex = 0;
            // Is_ObjData is set only by a read that returned data, so an empty \objdata can be
            // read again.
            bool Is_ObjData = false;
            bool Is_Picture = false;
            bool Result = false;
            byte[] ObjBuffer = null;
            int ObjectType = 0;
            int ObjectAspect = 0;
            bool ObjectUpdate = false;
            int ObjectSize = 0;
            int pict = 0, ret;

            // The object's own level; the loop ends when its closing brace brings the level below
            // it.
            GroupIndex = rtf.GroupLevel;
            // CurObject is reset so that, after the loop, a value above 0 shows that something in
            // the group set it.
            e.CurObject = -1;
            while (true)
            {
                if (!GetRtfWord(rtf))
                    return 1;
                if (rtf.GroupBegin)
                {
                    // Dive into a new group
                }
                else if (rtf.GroupEnd)
                {
                    // End of group
                    if (rtf.GroupLevel < GroupIndex)
                        break;
                }
                else
                {
                    // A \pict seen before \result makes every later non-group token be ignored
                    // until the object group closes.
                    if (Is_Picture)
                        continue;
                    if (rtf.IsControlWord)
                    {
                        // The control words map to object type codes: objemb to 1, objocx to 5 and
                        // objautlink to 2. Other words set the update flag, the aspect (1 or 2),
                        // or the result mode.
                        if (strcmpi(rtf.CurWord, "objemb") == 0)       // 'objembed'
                            ObjectType = 1;
                        else if (strcmpi(rtf.CurWord, "objocx") == 0)  // 'objocx'
                            ObjectType = 5;
                        else if (strcmpi(rtf.CurWord, "objautlink") == 0) // 'objautlink'
                            ObjectType = 2;
                        else if (strcmpi(rtf.CurWord, "objupdate") == 0)	// 'objupdate'
                            ObjectUpdate = true;
                        else if (strcmpi(rtf.CurWord, "sscontent") == 0)	// 'sscontent'
                            ObjectAspect = 1;
                        else if (strcmpi(rtf.CurWord, "ssicon") == 0)	// 'ssicon'
                            ObjectAspect = 2;
                        else if (strcmpi(rtf.CurWord, "result") == 0)    // result 
                            Result = true;
                        else if (strcmpi(rtf.CurWord, "objclass") == 0 || strcmpi(rtf.CurWord, "objname") == 0)
                        {
                            // Class and name groups are skipped whole; a nonzero return from the
                            // skip is passed up.
                            if (0 != (ret = SkipRtfGroup(rtf)))
                                return ret;
                        }
                        else if (strcmpi(rtf.CurWord, "pict") == 0) // pict contained in object
                        {
                            // A picture inside the result is read, and a nonzero return from
                            // ReadRtfPicture becomes the value this method returns.
                            if (Result)
                            {
                                ret = ReadRtfPicture(rtf, 0, 0);
                                if (True(ret))
                                  pict = ret;
                            }
                            else
                            {
                                Is_Picture = true;
                            }
                        }

                        else if (strcmpi(rtf.CurWord, "objdata") == 0) // hexdump contained in object
                        {
                            if (Is_ObjData)
                                continue;
                            // The hex data is read once; a null buffer ends the read with 2.
                            if (null == (ObjBuffer = ReadRtfObjBytes(rtf, out ObjectSize)))
                                return 2;
                            if (ObjectSize > 0)
                                Is_ObjData = true;
                        }
                        else if (Result)
                        {
                            // Inside the result, other control words are processed as normal
                            // document controls, and any error code is returned.
                            ret = ProcessRtfControl(rtf);
                            if (ret != 0)
                                return ret;
                        }
                    }
                    else if (Result)
                    { // Result-Group of Field/OLE-Object
                        // Result text is collected in OutBuf and flushed once adding the word
                        // would pass 80 characters.
                        if (rtf.OutBufLen + rtf.WordLen > 80)
                            if (!SendRtfText(rtf))
                                return 2;
                        rtf.OutBuf += (rtf.CurWord);
                        rtf.OutBufLen += rtf.WordLen;
                    }
                }
            }// ENDWHILE
            // An object is stored only when CurObject is above 0 and the type is 1, 5 or 2; the
            // picture id, possibly 0, is then returned. Otherwise 0 is returned.
            if (e.CurObject > 0 &&
                     (ObjectType == 1 ||
                      ObjectType == 5 ||
                      ObjectType == 2))
            {
                MakeRtfObject(rtf, ObjBuffer, ObjectType, ObjectSize, ObjectAspect, ObjectUpdate);
                return pict;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// This function stores the object
        /// </summary>
        internal bool MakeRtfObject(
            tc.ClsRtf rtf,
            byte[] data,  // Actual Data Buffer
            int ObjectType,
            int ObjectSize, // Size of Buffer
            int ObjectAspect,
            bool ObjectUpdate
            )
        {
            int Group = rtf.GroupLevel;
            tc.StrRtfGroup[] groups = rtf.group;
            // The source picture stays at its default value; only the object record is filled.
            tc.StrRtfPict SourcePict; SourcePict = default(tc.StrRtfPict);
            tc.StrRtfObject Object;
            Object.ObjectType = ObjectType;
            Object.ObjectSize = ObjectSize;
            Object.ObjectAspect = ObjectAspect;
            Object.ObjectUpdate = ObjectUpdate;
            // The record's pict field is the object slot from CurObject, not a separately read
            // picture.
            Object.pict = e.CurObject;
            Object.data = data;
            // In a paragraph frame, with groups gflags bit 33554432 set, a picture wider than the
            // frame's width minus both margins is scaled down to fit. A 6000 by 3000 picture in a
            // 5000-wide frame with margin 250 gets width 4500 and height 3000 * 4500 / 6000 =
            // 2250.
            if (e.CurObject > 0 &&
                 True(groups[Group].gflags & 33554432) &&
                 e.RtfParaFID > 0 &&
                 e.TerFont[e.CurObject].PictWidth >
                 e.ParaFrame[e.RtfParaFID].width - 2 * e.ParaFrame[e.RtfParaFID].margin)
            {
                int i = e.CurObject;
                int Count = e.ParaFrame[e.RtfParaFID].width -
                        2 * e.ParaFrame[e.RtfParaFID].margin;
                e.TerFont[i].OrigPictHeight = e.TerFont[i].PictHeight =
                  MulDiv((int)(e.TerFont[i].PictHeight), Count, e.TerFont[i].PictWidth);
                e.TerFont[i].OrigPictWidth = e.TerFont[i].PictWidth = Count;
                // The new size is converted from twips to screen units, and then the print size is
                // derived.
                SetPictSize(i,
                    TwipsToScrY(e.TerFont[i].PictHeight),
                    TwipsToScrX(e.TerFont[i].PictWidth), true
                    );
                XlateSizeForPrt((int)(i));
            }


            // The object record and the empty picture are handed to ImportRtfData along with the
            // current group's state.
            ImportRtfData(8,
              ref rtf.group[rtf.GroupLevel], null, SourcePict, Object);

            return true;
        }
    }

}
