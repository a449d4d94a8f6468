/*
 * Reads the RTF list override table into the editor's override array, maps RTF \ls numbers to
 * override slots, builds a fallback list with its override, collects the plain text of a group,
 * turns a line into a footnote and formats footnote numbers. ReadRtfListOr pulls tokens with
 * GetRtfWord until the enclosing group closes. It fills a StrListOr for each \listoverride and a
 * StrListLevel for each \lfolevel, then stores the override through FreeListOr/GetListOrSlot and
 * records its \ls number with SetXlateLs. RtfLsToLsOr reads back what SetXlateLs wrote in
 * rtf.XlateLs/XlateLs2/XlateLsOr2. The methods share the editor data in e and the group stack
 * rtf.group.
 */
using System;
using System.Windows.Forms;
using tc;

namespace CalvoTia.TE
{
    partial class CRtfr : COp
    {

        /************************************************************************
         *  FUNCTION : ReadRtfListOr
         *  ACCESS   : Internal
         *
         *  INPUT    : rtf - rtf input object
         *
         *  RETURNS  : 0 - Successful
         *             1 - EOF detected
         *             2 - Array overflow
         *
         *  NOTES    : Reads the list override table
         ************************************************************************/

        internal int ReadRtfListOr(ClsRtf rtf)
        {
            // Each open sub-group is tracked by a flag plus the group level at which it opened, so
            // a group end with GroupLevel below that level marks its close; CurGroupLevel is the
            // level on entry and ends the loop.
            int j, k;
            int CurGroupLevel;
            int LfoLevelNbr = 0, TotalLevelFmt = 0,
            OpenGroupLevel = 0, NumReplaceOverrideFmt = 0, LfoGroupLevel = 0;
            bool InLfoLevel = false, TurnOnStart = false,
            InLevelFormat = false, InReplaceListOr = false, InListLevel = false;
            int LevelTextIgnoreGroup = 0, TextCount = 0;
            StrListOr ListOr = new StrListOr();
            StrListLevel lvlFmt = new StrListLevel().init();
            StrList MsList;

            CurGroupLevel = rtf.GroupLevel;

            // Existing overrides get RtfLs 0, so any of them may be replaced by an identical one;
            // overrides stored by this call carry their \ls number and are skipped by the
            // replacement search.
            for (j = 0; j < e.TotalListOr; j++) e.ListOr[j].RtfLs = 0;

            while (true)
            {
                // Running out of input returns 1 and drops any override still being built.
                if (!GetRtfWord(rtf)) return 1;

                if (rtf.GroupBegin)
                {

                }
                else if (rtf.GroupEnd)
                {

                    // Closing the \leveltext group: text[0] holds the length read from the RTF and
                    // TextCount counts every character received, so the length is lowered when
                    // fewer characters arrived, e.g. text[0]=5 and TextCount=3 give text[0]=2.
                    if (rtf.GroupLevel < LevelTextIgnoreGroup)
                    {
                        if (TextCount > 0 && TextCount - 1 < lvlFmt.text[0]) lvlFmt.text[0] = (char)(TextCount - 1);
                        InLevelFormat = false;
                    }

                    // lvlFmt may be a copy of the base list's level (see \lfolevel), so its edits
                    // reach the override only through this assignment.
                    if (InLfoLevel && rtf.GroupLevel < LfoGroupLevel)
                    {
                        InLfoLevel = false;
                        if (LfoLevelNbr >= 0) ListOr.level[LfoLevelNbr] = lvlFmt;
                    }

                    // The \listlevel group has just closed, and its character properties are still
                    // in rtf.group[GroupLevel + 1]; they are turned into the font and style fields
                    // of lvlFmt below.
                    if (InListLevel && rtf.GroupLevel < OpenGroupLevel)
                    {
                        InListLevel = false;
                        // The font family for the symbol text must be also set
                        if (rtf.group[rtf.GroupLevel + 1].TypeFace == "" && lvlFmt.NumType == 23)
                        {
                            char ch;
                            ch = lvlFmt.text[1];
                            // For NumType 23 with no typeface and character 183 in text[1], the
                            // group gets the "Symbol" typeface, CharSet 2 and CharMask bit 1
                            // before the font id is looked up.
                            if (ch == 183)
                            {
                                rtf.group[rtf.GroupLevel + 1].TypeFace = "Symbol";
                                rtf.group[rtf.GroupLevel + 1].CharSet = 2;
                                rtf.group[rtf.GroupLevel + 1].CharMask |= 1;
                            }
                        }
                        // make bullet symbol for wingding bullets
                        if (lvlFmt.NumType == 23 && lvlFmt.text.Length >= 2)
                        {
                            char ch;
                            ch = lvlFmt.text[1];
                            // When the typeface is Wingdings and the character is at or above
                            // PS_JOIN_MASK, the DB, Hi and Cs typeface fields get the same name so
                            // every script uses that font.
                            if (ch >= PS_JOIN_MASK && strcmpi(rtf.group[rtf.GroupLevel + 1].TypeFace, "Wingdings") == 0)
                            {
                                rtf.group[rtf.GroupLevel + 1].TypeFaceDB = "Wingdings";
                                rtf.group[rtf.GroupLevel + 1].TypeFaceHi = "Wingdings";
                                rtf.group[rtf.GroupLevel + 1].TypeFaceCs = "Wingdings";
                                rtf.group[rtf.GroupLevel + 1].CharMask |= 1;
                            }
                        }

                        // Only a positive font id is taken; otherwise lvlFmt keeps the FontId it
                        // already had.
                        if ((j = GetRtfFontId(rtf, ref rtf.group[rtf.GroupLevel + 1])) > 0) lvlFmt.FontId = j;
                        lvlFmt.FontStylesOff = rtf.group[rtf.GroupLevel + 1].StyleOff;
                        lvlFmt.StyleMask = rtf.group[rtf.GroupLevel + 1].StyleMask;
                        lvlFmt.CharMask = rtf.group[rtf.GroupLevel + 1].CharMask;
                    }

                    // Closing a \listoverride: with RtfInput of 2 or more, an in-use override that
                    // no paragraph claims (RtfLs 0) and that IsSameListOr matches is freed and its
                    // index j reused; otherwise j reaches TotalListOr and a new slot is taken.
                    if (InReplaceListOr && rtf.GroupLevel < NumReplaceOverrideFmt)
                    {
                        InReplaceListOr = false;
                        if (e.RtfInput >= 2)
                        {
                            for (j = 0; j < e.TotalListOr; j++)
                            {

                                if (e.ListOr[j].InUse == false) continue;

                                // do not delete if a paragraph uses the list:
                                if (e.ListOr[j].RtfLs > 0) continue;

                                if (IsSameListOr(e.ListOr[j], ListOr))
                                {
                                    FreeListOr(j);
                                    break;
                                }
                            }
                        }
                        else j = e.TotalListOr;

                        // No slot left returns 2, the array-overflow code.
                        if (j == e.TotalListOr)
                        {
                            // Nobody seems to want it, we'll create a new one
                            if ((j = GetListOrSlot()) < 0) return 2;
                        }
                        // The override is stored and its \ls number mapped to index j, which
                        // RtfLsToLsOr later returns for paragraphs using that number.
                        e.ListOr[j] = ListOr;
                        SetXlateLs(rtf, ListOr.RtfLs, j);
                    }

                    // The group that held the whole table has closed.
                    if (rtf.GroupLevel < CurGroupLevel)
                    {
                        break;
                    }
                }
                else if (rtf.IsControlWord)
                {
                    if (strcmpi(rtf.CurWord, "listoverride") == 0)
                    {
                        // A fresh override starts with no levels; LfoLevelNbr -1 makes the first
                        // \lfolevel level 0, and TotalLevelFmt 0 makes level keywords before
                        // \listoverridecount ignored.
                        ListOr = new StrListOr();
                        ListOr.InUse = true;
                        ListOr.LevelCount = TotalLevelFmt = 0;
                        LfoLevelNbr = -1;
                        InListLevel = false;
                        InReplaceListOr = true;
                        NumReplaceOverrideFmt = rtf.GroupLevel;
                    }
                    else if (strcmpi(rtf.CurWord, "listoverridecount") == 0)
                    {

                        // The level array is rebuilt only when the count changes; a count of zero
                        // or less leaves level null and TotalLevelFmt at that value, so every
                        // level keyword is then ignored.
                        TotalLevelFmt = rtf.IntParam;
                        if (ListOr.LevelCount != TotalLevelFmt)
                        {
                            ListOr.level = null;
                            if (TotalLevelFmt > 0)
                            {
                                ListOr.level = new StrListLevel[TotalLevelFmt];
                                for (j = 0; j < TotalLevelFmt; j++)
                                    ListOr.level[j] = new StrListLevel().init();
                            }
                        }

                        ListOr.LevelCount = TotalLevelFmt;
                    }
                    else if (strcmpi(rtf.CurWord, "listid") == 0)
                    {
                        // Searches backwards for an in-use list with flag bit 2 and the given
                        // RtfId; with no match j ends at -1 and the last list index TotalLists-1
                        // is used instead.
                        for (j = e.TotalLists - 1; j >= 0; j--)
                            if (e.list[j].InUse == true && (e.list[j].flags & 2) != 0 &&
                            e.list[j].RtfId == rtf.IntParam) break;
                        if (j < 0) j = e.TotalLists - 1;
                        ListOr.ListIdx = j;
                    }
                    else if (strcmpi(rtf.CurWord, "ls") == 0)
                    {
                        ListOr.RtfLs = rtf.IntParam;
                    }
                    else if (strcmpi(rtf.CurWord, "lfolevel") == 0)
                    {
                        // Levels are numbered by order of appearance; those past the count are
                        // skipped.
                        LfoLevelNbr++;

                        if (LfoLevelNbr >= 0 && LfoLevelNbr < TotalLevelFmt)
                        {
                            InLfoLevel = true;
                            LfoGroupLevel = rtf.GroupLevel;
                            // The level starts from the override's own entry, but when the base
                            // list has that level, a Copy of the base level replaces it, so the
                            // override begins with the base formatting and only changes what its
                            // keywords set.
                            lvlFmt = ListOr.level[LfoLevelNbr];
                            InLevelFormat = false;

                            MsList = e.list[ListOr.ListIdx];
                            if (LfoLevelNbr < MsList.LevelCount)
                            {
                                lvlFmt = MsList.level[LfoLevelNbr].Copy();
                            }

                            // Font defaults are reset for the level's group, and TurnOnStart
                            // cleared so \levelstartat is taken only after \listoverridestartat
                            // inside this level.
                            SetRtfFontDefault(rtf, rtf.group);
                            TurnOnStart = false;
                        }
                    }
                    else if (strcmpi(rtf.CurWord, "listlevel") == 0)
                    {
                        if (LfoLevelNbr >= 0 && LfoLevelNbr < TotalLevelFmt)
                        {
                            InListLevel = true;
                            OpenGroupLevel = rtf.GroupLevel;

                            // Default point size comes from style 0's TwipsSize divided by 10,
                            // e.g. 240 gives 24; both masks are cleared so the close of this group
                            // captures only the level's own character properties.
                            if (e.TotalSID > 0 && e.StyleId[0].TwipsSize != 0)
                                rtf.group[rtf.GroupLevel].PointSize2 = e.StyleId[0].TwipsSize / 10;
                            rtf.group[rtf.GroupLevel].StyleMask = 0;
                            rtf.group[rtf.GroupLevel].CharMask = 0;
                        }
                    }
                    else if (strcmpi(rtf.CurWord, "listoverridestartat") == 0)
                    {
                        // Marks that this override sets its own start value; flag bit 1 is also
                        // set on the level.
                        TurnOnStart = true;
                        if (LfoLevelNbr >= 0 && LfoLevelNbr < TotalLevelFmt)
                            lvlFmt.flags |= 1;
                    }
                    else if (strcmpi(rtf.CurWord, "levelnorestart") == 0)
                    {
                        if (LfoLevelNbr >= 0 && LfoLevelNbr < TotalLevelFmt)
                            lvlFmt.flags |= 32;
                    }
                    else if (strcmpi(rtf.CurWord, "listoverrideformat") == 0)
                    {
                        if (LfoLevelNbr >= 0 && LfoLevelNbr < TotalLevelFmt)
                            lvlFmt.flags |= 16;
                    }
                    else if (strcmpi(rtf.CurWord, "levelstartat") == 0)
                    {
                        // Without a preceding \listoverridestartat, the start value copied from
                        // the base list is kept.
                        if (LfoLevelNbr >= 0 && LfoLevelNbr < TotalLevelFmt
                        && TurnOnStart == true)
                            lvlFmt.start = rtf.IntParam;
                    }
                    else if (strcmpi(rtf.CurWord, "levelnfc") == 0)
                    {
                        if (LfoLevelNbr >= 0 && LfoLevelNbr < TotalLevelFmt)
                            lvlFmt.NumType = rtf.IntParam;
                    }
                    else if (strcmpi(rtf.CurWord, "levelnfcn") == 0)
                    {
                        if (LfoLevelNbr >= 0 && LfoLevelNbr < TotalLevelFmt)
                            lvlFmt.NumType = rtf.IntParam;
                    }
                    else if (strcmpi(rtf.CurWord, "leveljc") == 0)
                    {
                        if (LfoLevelNbr >= 0 && LfoLevelNbr < TotalLevelFmt)
                        {
                            // Bits 64 and 128 (192) are cleared first so only one is set: 64 for a
                            // parameter of 1, 128 for 2, neither for any other value.
                            tc.ResetUintFlag(ref lvlFmt.flags, 192);
                            if (rtf.IntParam == 1) lvlFmt.flags |= 64;
                            else if (rtf.IntParam == 2) lvlFmt.flags |= 128;
                        }
                    }
                    else if (strcmpi(rtf.CurWord, "levelfollow") == 0)
                    {
                        if (LfoLevelNbr >= 0 && LfoLevelNbr < TotalLevelFmt)
                            lvlFmt.CharAft = rtf.IntParam;
                    }
                    else if (strcmpi(rtf.CurWord, "levelindent") == 0)
                    {
                        if (LfoLevelNbr >= 0 && LfoLevelNbr < TotalLevelFmt)
                            lvlFmt.MinIndent = rtf.IntParam;
                    }
                    else if (strcmpi(rtf.CurWord, "levellegal") == 0)
                    {
                        // Flag bit 8 is set only for a positive parameter, so an explicit zero
                        // leaves it unchanged.
                        if (LfoLevelNbr >= 0 && LfoLevelNbr < TotalLevelFmt
                        && rtf.IntParam > 0) lvlFmt.flags |= 8;
                    }
                    else if (strcmpi(rtf.CurWord, "s") == 0)
                    {
                        if (LfoLevelNbr >= 0 && LfoLevelNbr < TotalLevelFmt) lvlFmt.ParaStyId = rtf.IntParam;
                    }
                    else if (strcmpi(rtf.CurWord, "leveltext") == 0)
                    {
                        // The group is marked in gflags and, inside a valid level, text capture
                        // starts from zero.
                        rtf.group[rtf.GroupLevel].gflags |= 134217728;

                        if (LfoLevelNbr >= 0 && LfoLevelNbr < TotalLevelFmt)
                        {
                            InLevelFormat = true;
                            LevelTextIgnoreGroup = rtf.GroupLevel;
                            TextCount = 0;
                        }
                    }
                    else if (strcmpi(rtf.CurWord, "levelnumbers") == 0)
                    {
                        // \levelnumbers only marks its group; its contents are not captured.
                        rtf.group[rtf.GroupLevel].gflags |= 268435456;
                    }
                    else if (strcmpi(rtf.CurWord, "plain") != 0)
                    {
                        int ret;
                        // Process all other word control here
                        if ((ret = ProcessRtfControl(rtf)) != 0) return ret;
                    }
                }
                else
                {
                    // Pending OutBuf characters come first, then CurWord from IgnoreCount onward;
                    // only the first 49 are stored but TextCount keeps counting, so the clamp at
                    // group close sees the true total.
                    if (InLevelFormat)
                    {
                        if (rtf.OutBufLen > 0)
                        {
                            for (j = 0; j < rtf.OutBufLen; j++, TextCount++)
                            {

                                if (TextCount < 49)
                                    lvlFmt.text[TextCount] = rtf.OutBuf[j];
                            }
                        }

                        for (j = rtf.group[rtf.GroupLevel].IgnoreCount; j < rtf.WordLen; j++, TextCount++)
                        {
                            if (TextCount < 49)
                                lvlFmt.text[TextCount] = rtf.CurWord[j];
                        }
                        rtf.OutBuf = "";
                        rtf.OutBufLen = 0;
                        rtf.group[rtf.GroupLevel].IgnoreCount = 0;
                        // The terminator goes at index TextCount capped at 49, e.g. 60 characters
                        // give text[49]=0.
                        if (TextCount >= 50) TextCount = 49;
                        lvlFmt.text[TextCount] = (char)0;
                    }
                    else
                    {
                        // The text is not used here, just needs reseting
                        rtf.OutBuf = "";
                        rtf.OutBufLen = 0;
                        rtf.group[rtf.GroupLevel].IgnoreCount = 0;
                        rtf.OutBufHasUnicode = false;
                    }
                }
            }

            // List ids above 2,000,000,000 are divided by 10, e.g. 2100000000 becomes 210000000.
            for (j = 1; j < e.TotalLists; j++)
                if (e.list[j].id > 2000000000) e.list[j].id = e.list[j].id / 10;

            // Each list from index 1 that shares its id with any other list is raised by one and
            // checked again (j--), e.g. ids 5 and 5 end as 5 and 6; list 0 is only compared, never
            // changed.
            for (j = 1; j < e.TotalLists; j++)
            {
                for (k = 0; k < e.TotalLists; k++)
                {
                    if (j == k) continue;
                    if (e.list[j].id == e.list[k].id) break;
                }
                if (k < e.TotalLists) { e.list[j].id++; j--; }
            }

            return 0;
        }


        /********************************************************************************
         *  FUNCTION RtfLsToLsOr
         *  ACCESS   : Internal
         *
         *  INPUT    : rtf - rtf input object
         *             RtfLs - rtf list table number
         *
         *  RETURNS  : list override index
         *
         ********************************************************************************/

        internal int RtfLsToLsOr(ClsRtf rtf, int RtfLs)
        {
            int I;
            // Numbers 0 to 4999 index XlateLs directly, and one past its length gives 0; negative
            // or larger numbers are found by linear search in XlateLs2, and 0 is also returned
            // when nothing matches, the same value as a mapping to slot 0.
            if (RtfLs >= 0 && RtfLs < 5000)
            {
                if (RtfLs < rtf.XlateLs.Length) return rtf.XlateLs[RtfLs];
                return 0;
            }
            else
            {
                for (I = 0; I < rtf.TotalXlateLs2; I++)
                {
                    if (rtf.XlateLs2[I] == RtfLs) return rtf.XlateLsOr2[I];
                }
                return 0;
            }
        }


        /*************************************************************
         *  FUNCTION SetXlateLs
         *  ACCESS   : Internal
         *
         *  INPUT    :  RtfLs - rtf list table number
         *              lsor - list or number
         *
         *  RETURNS  : T/F  Result
         *
         *  NOTES    :  Sets the translation of lists to lsor table
         *
         **************************************************************/

        internal bool SetXlateLs(ClsRtf rtf, int RtfLs, int lsor)
        {
            // Numbers 0 to 4999 overwrite their direct entry; others are appended to the
            // XlateLs2/XlateLsOr2 pair without a duplicate check, so lookup finds the first
            // appended match; false means the number is out of range or the overflow table is
            // full.
            if (RtfLs >= 0 && RtfLs < 5000)
            {
                if (RtfLs >= rtf.XlateLs.Length) return false;
                rtf.XlateLs[RtfLs] = lsor;
            }
            else
            {
                if (rtf.TotalXlateLs2 < 0 || rtf.TotalXlateLs2 >= rtf.XlateLs2.Length
                    || rtf.TotalXlateLs2 >= rtf.XlateLsOr2.Length) return false;
                rtf.XlateLs2[rtf.TotalXlateLs2] = RtfLs;
                rtf.XlateLsOr2[rtf.TotalXlateLs2] = lsor;
                rtf.TotalXlateLs2++;
            }
            return true;
        }


        /********************************************************************************
         *  FUNCTION MakeRtfHiddenList
         *  ACCESS   : Internal
         *
         *  INPUT    : rtf - rtf input object
         *
         *  RETURNS  : list override index, 0 on failure
         *
         *  NOTES    : Creates a list and listor
         *
         ********************************************************************************/

        internal int MakeRtfHiddenList(ClsRtf rtf)
        {
            int j, k;
            int MaxListId = 0, MaxTmplId = 0;
            int TotalLevels = 9;
            int n;


            // The new list's id and template id are one more than the largest existing ones, so
            // neither clashes with a current list.
            for (k = 0; k < e.TotalLists; k++)
            {
                if (e.list[k].id > MaxListId) MaxListId = e.list[k].id;
                if (e.list[k].TmplId > MaxTmplId) MaxTmplId = e.list[k].TmplId;
            }
            MaxListId = MaxListId + 1; MaxTmplId = MaxTmplId + 1;


            if ((j = GetListSlot()) < 0) return 0;
            e.list[j].InUse = true;
            e.list[j].id = MaxListId;
            e.list[j].TmplId = MaxTmplId; // just set it
            e.list[j].FontId = 0;
            e.list[j].LevelCount = TotalLevels;
            e.list[j].flags = 0;
            // XML input names the list "default j" and gives each level NumType 0 with text {1,
            // 0}; other input names it "hidden j" with NumType 255 and empty text; all nine levels
            // start at 1.
            if (rtf.InXml)  e.list[j].name = "default " + j; else e.list[j].name = "hidden " + j;
            e.list[j].level = new StrListLevel[TotalLevels];
            StrListLevel[] p = e.list[j].level;
            for (k = 0; k < TotalLevels; k++)
            {
                p[k].NumType = rtf.InXml ? 0 : 255;
                p[k].start = 1;
                p[k].CharAft = 0;
                p[k].text = new char[50];
                p[k].text[0] = (char)0;
                if (rtf.InXml)
                {
                    p[k].text[0] = (char)1;
                    p[k].text[1] = (char)0;
                }
            }


            // The returned override has LevelCount 0, so it adds no level changes to the new list;
            // 0 signals that either slot could not be taken.
            if ((n = GetListOrSlot()) < 0) return 0;
            e.ListOr[n].InUse = true;
            e.ListOr[n].ListIdx = j;
            e.ListOr[n].LevelCount = 0;
            return n;
        }


        /********************************************************************************
         *  FUNCTION ReadRtfGroupText
         *  ACCESS   : Internal
         *
         *  INPUT    : rtf - rtf input object
         *  OUTPUT   : str - group text
         *
         *  RETURNS  : T/F  Result
         *
         *  NOTES    : Reads all text from current group to corresponding ending-group
         *             brace and places it in str.
         *
         ********************************************************************************/

        internal bool ReadRtfGroupText(ClsRtf rtf, out string str)
        {
            int CurGroupLevel;
            // Reads from the current group level, outside field-code mode.
            CurGroupLevel = rtf.GroupLevel;
            return ReadRtfGroupText2(rtf, out str, CurGroupLevel, false);
        }

        internal bool ReadRtfGroupText2(ClsRtf rtf, out string str, int CurGroupLevel, bool InFieldCode)
        {
            int UcIgnoreGroup;
            int UcIgnore;
            bool IgnoreWord;
            int GroupLevelIgnoreWord;
            
            UcIgnoreGroup = rtf.group[CurGroupLevel].UcIgnoreCount;
            UcIgnore = 0;
            // When gflags bit 8192 is set, a \bkmkstart or \bkmkend word makes text skipped until
            // the group level drops below where it appeared.
            IgnoreWord = (rtf.group[CurGroupLevel].gflags & 8192) != 0;
            GroupLevelIgnoreWord = -1;
            str = "";
            while (GetRtfWord(rtf))
            {
                if (rtf.GroupBegin)
                {
                }
                else if (rtf.GroupEnd)
                {
                    if (rtf.GroupLevel < CurGroupLevel)
                    {
                        break;
                    }
                }
                else
                {
                    if (rtf.GroupLevel < GroupLevelIgnoreWord) GroupLevelIgnoreWord = -1;
                    if (!rtf.IsControlWord)
                    {
                        if (GroupLevelIgnoreWord < 0)
                        {
                            if (UcIgnore > 0)
                            {
                                int rtfWordLen;
                                rtfWordLen = rtf.CurWord.Length;
                                if (rtfWordLen > UcIgnore)
                                {
                                    str = str + rtf.CurWord.Substring(UcIgnore, rtfWordLen - UcIgnore);
                                }
                                UcIgnore = UcIgnore - rtfWordLen;
                                if (UcIgnore < 0) UcIgnore = 0;
                            }
                            else
                                str = str + rtf.CurWord;
                        }
                    }
                    else
                    {
                        // Inside a bookmark word's group, text is skipped until a token with a
                        // lower group level clears GroupLevelIgnoreWord.
                        if (IgnoreWord && (strcmpi(rtf.CurWord, "bkmkstart") == 0 || strcmpi(rtf.CurWord, "bkmkend") == 0))                            
                        {
                            GroupLevelIgnoreWord = rtf.GroupLevel;
                        }
                        else if (RtfCmp(rtf.CurWord, "uc") == 0)
                            UcIgnoreGroup = rtf.IntParam;
                        else if (RtfCmp(rtf.CurWord, "u") == 0)
                        {
                            // In the default unchecked context a negative parameter wraps to its
                            // 16-bit unsigned value, e.g. -4064 becomes character 61472.
                            str = str + (char)(rtf.IntParam);
                            UcIgnore = UcIgnoreGroup;
                        }
                        else
                        {
                            // In field code, \par and \line are dropped instead of being
                            // processed.
                            if (InFieldCode && rtf.CurWord == "par")
                            {
                                // ignore par in field codes
                            }
                            else if (InFieldCode && rtf.CurWord == "line")
                            {
                                // ignore line in field codes
                            }
                            else
                            {
                                int ret;
                                // Process all other word control here
                                ret = ProcessRtfControl(rtf);
                                if (ret != 0) return false;
                            }
                        }
                    }
                }
            }
            // Leading and trailing white space is trimmed unless gflags2 bit 16384 is set on the
            // starting group.
            if ((rtf.group[CurGroupLevel].gflags2 & 16384) == 0)
            {
                str = str.Trim();
            }
            return true;
        }


        /********************************************************************************
         *  FUNCTION SetRtfFootnote
         *  ACCESS   : Internal
         *
         *  INPUT    : rtf group
         *             line
         *
         *  RETURNS  : T/F  Result
         *
         *  NOTES    : sets and makes a footnote from line, then clears the endnote marker
         *
         ********************************************************************************/

        internal bool SetRtfFootnote(ref StrRtfGroup pGroup, int line)
        {
            ushort[] cfmt;
            char[] Txt;
            // An empty line returns true without clearing EndnoteMarker.
            if (e.text[line].len == 0) return true;
            int i;

            int LineLen = e.text[line].len;
            cfmt = OpenCfmt(line);
            // The footnote font is taken from the format of the line's last character.
            int FtnCharUse = cfmt[LineLen - 1];
            if (Convert.ToBoolean(e.TerFont[FtnCharUse].style & FNOTEALL) == false)
            {
                // When that font lacks the FNOTEALL style, the whole line is given the font id
                // that InputFontId holds after SetTerCharStyle(1024, ...), which is kept in
                // FootnoteRestFont; InputFontId -1 then disables the input font.
                e.InputFontId = FtnCharUse;
                e.HilightType = 0;
                e.SetTerCharStyle(1024, true, false);
                for (i = 0; i < LineLen; i++) //Reset the format
                    cfmt[i] = (ushort)e.InputFontId;
                e.FootnoteRestFont = e.InputFontId;
                e.InputFontId = -1; //no longer need a use attribute
                // The marker characters are written into the first positions of the line after
                // LineAlloc, each in FootnoteRestFont; cfmt is opened again because it is taken
                // after LineAlloc changes the line.
                if (pGroup.EndnoteMarker != null && pGroup.EndnoteMarker.Length > 0)
                {
                    int p2long = pGroup.EndnoteMarker.Length;
                    LineAlloc(line, e.text[line].len, p2long);
                    Txt = e.text[line].txt;
                    cfmt = OpenCfmt(line);
                    for (i = 0; i < p2long; i++)
                    {
                        Txt[i] = pGroup.EndnoteMarker[i];
                        cfmt[i] = (ushort)e.FootnoteRestFont;
                    }
                }
            }
            CloseCfmt(line);
            // The marker is cleared on every path that reaches here, so it is used by one footnote
            // only.
            pGroup.EndnoteMarker = "";
            return true;
        }


        /********************************************************************************
         *  FUNCTION FmtRtfFootnoteNbr
         *  ACCESS   : Internal
         *
         *  INPUT    : rtf - rtf input object
         *             nbr - footnote number
         *             NumFmt - number format
         *  OUTPUT   : str - formatted number
         *
         *  RETURNS  : T/F  Result
         *
         ********************************************************************************/

        internal bool FmtRtfFootnoteNbr(ClsRtf rtf, out string str, int nbr, int NumFmt)
        {
            str = "";
            // Formats 1 and 2 call AlphaFormat and 3 and 4 call romanize, with true for the odd
            // and false for the even code; any other value gives decimal digits, e.g. 12 gives
            // "12"; the result is always true.
            if (NumFmt == 1)
            {
                str = AlphaFormat(nbr, true);
            }
            else if (NumFmt == 2)
            {
                str = AlphaFormat(nbr,false);
            }
            else if (NumFmt == 3)
            {
                str = romanize(nbr, true);
            }
            else if (NumFmt == 4)
            {
                str = romanize(nbr, false);
            }
            else
                // The default "1" function
                str = nbr.ToString().Trim();
            return true;
        }
    }

}
