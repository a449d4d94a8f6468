/*
 * Reads several RTF destination groups into the editor's state: the font table, form fields,
 * protection-exception markers, bookmarks and tags. Each reader saves rtf.GroupLevel on entry and
 * pulls tokens with GetRtfWord until a group end drops the level below that mark. Each returns 1
 * if the token stream runs out first. Font entries are stored in the current group's font array,
 * which grows on demand. Form fields build a StrRtfPict and a ClsForm and hand them to
 * ReadRtfFormField2, while bookmarks and tags take CharTag slots and are appended to the chain
 * that starts at rtf.TagId.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using CT = tc.ClsTableCell;
using CR = tc.ClsTableRow;

namespace CalvoTia.TE {
internal partial class CRtfr: COp {	//  RTF reader class
	/// <summary>
	/// Throws away tokens until the group that is open on entry closes. Returns 0 at once in XML
	/// mode without reading anything, and returns 1 if input ends first. A \bin word is followed by
	/// raw data, so its IntParam characters are read with GetRtfChar and never tokenized; braces
	/// inside binary data therefore cannot end the group early. The counter is checked after it is
	/// incremented, so at least one character is read even for a zero count.
	/// </summary>
	internal int SkipRtfGroup(tc.ClsRtf rtf) {
            int             GrpLevel = 0;

            if (rtf.InXml) return 0;                //ignore for now
            GrpLevel = rtf.GroupLevel;
            while (true) {
                    if (!GetRtfWord(rtf))
                            return 1;
                    if (rtf.IsControlWord && rtf.CurWord == "bin") {
                            int         count = rtf.IntParam;
                            int         icnt;
                            rtf.WordLen = 0;
                            icnt = 0;
                            while (true) {
                                    if (!GetRtfChar(rtf))
                                            break;
                                    icnt++;
                                    if (icnt >= count)
                                            break;
                            }
                    } else if (rtf.GroupEnd && rtf.GroupLevel < GrpLevel)
                            break;
            }
            return 0;
	}
	/// <summary>
	/// Loads the font table into group[grp].font, where a slot index is the font id for ids 0..499
	/// and otherwise a free slot from 500 up. Each entry is an optional \fN, a family or \fcharset
	/// word, then name text ending in ';', with alternate names inside \falt groups. Returns 1 on
	/// end of input, 2 if a slot reaches 5000, and a nonzero ProcessRtfControl result as is.
	/// </summary>
	internal int ReadRtfFontTable(tc.ClsRtf rtf) {
            tc.StrRtfFont[]	font = null;
            tc.StrRtfGroup[]	group = rtf.group;
            int             i, j, len, grp, FontId, LastFontId;
            int             GrpLevel = 0;
            int             curFontId;
            bool            n1;
            bool            IsHiThemeFont = false;
            string          s1;

            GrpLevel = rtf.GroupLevel;
            GetRtfGroup(rtf, out grp);
            font = group[grp].font;
            // InUse is cleared so that entries left from an earlier table are not taken as
            // duplicates by the id scan below.
            for (i = 0; i < group[grp].MaxRtfFonts; i++)
                    font[i].InUse = false;
            // An entry without \fN gets the previous id plus one; starting from -1, the first such
            // entry gets id 0.
            LastFontId = -1;
            while (true) {
                    if (!GetRtfWord(rtf))
                            return 1;
                    if (rtf.GroupBegin)
                            ;	//ignore
                    else if (rtf.GroupEnd) {
                            if (rtf.GroupLevel < GrpLevel)
                                    break;	//done with font table
                    } else if (rtf.GroupLevel == GrpLevel && !rtf.IsControlWord)
                        continue;		    //ignore any text in font table
                    else {
                        // n1 marks that CurWord already holds the first word of the font name, so
                        // the next read must be skipped. \fhiminor and \fhimajor only set a flag
                        // that is copied to the entry when its name ends with ';'.
                        n1 = false;
                        if (strcmpi(rtf.CurWord, "f") != 0) {
                            if (!rtf.IsControlWord)
                                n1 = true;
                            else {
                                if (strcmpi(rtf.CurWord, "fhiminor") == 0 || strcmpi(rtf.CurWord, "fhimajor") == 0) {
                                    IsHiThemeFont = true;
                                    continue;
                                } else {
                                    len = ProcessRtfControl(rtf);
                                    if (len != 0)
                                        return len;
                                    continue;
                                }
                            }
                        }
                        // Example: after \f0 and \f1, an entry with no \fN takes id 2.
                        if (rtf.IsControlWord)
                                FontId = rtf.IntParam;
                        else
                                FontId = LastFontId + 1;
                        LastFontId = FontId;
                        // A duplicate id drops the whole entry, so the first definition of an id
                        // is the one kept.
                        for (i = 0; i < group[grp].MaxRtfFonts; i++) {
                                if (font[i].InUse && font[i].FontId == FontId)
                                        break;		//dup id
                        }
                        if (i < group[grp].MaxRtfFonts) {
                                SkipRtfGroup(rtf);	//id dup in table
                                continue;
                        }
                        // Example: \f3 goes to slot 3. The first id outside 0..499 goes to slot
                        // 500 while the array holds fewer than 500 slots. After growth the array
                        // has at least 550 slots, so later such ids take the first free slot from
                        // 500. If none is free, the slot equals MaxRtfFonts and growth follows.
                        if (FontId >= 0 && FontId < 500)
                                curFontId = FontId;   //use ids < 500
                        else if (group[grp].MaxRtfFonts < 500)
                            curFontId = 500;			//use ids for others
                        else {
                            curFontId = 500;
                            for (; curFontId < group[grp].MaxRtfFonts; curFontId++)
                                if (False(font[curFontId].InUse))
                                    break;
                        }
                        if (curFontId < 0 || curFontId >= 5000)
                                return 2;		//internal error
                        // Growth adds 50 spare slots, capped at 4999 but never below slot+1.
                        // Example: slot 500 gives 550, slot 4990 gives 4999, and slot 4999 gives
                        // 5000. Only the new slots are initialized, and the local font reference
                        // is reloaded because ReAlloc stores a new array.
                        if (curFontId >= group[grp].MaxRtfFonts) {
                                len = curFontId + 50;
                                if (len >= 5000)
                                        len = 5000 - 1;
                                if (len < curFontId + 1)
                                        len = curFontId + 1;
                                group[grp].font = ReAlloc(group[grp].font, len);
                                for (i = group[grp].MaxRtfFonts; i < len; i++)
                                        group[grp].font[i] = new tc.StrRtfFont().init();
                                group[grp].MaxRtfFonts = len;
                                font = group[grp].font;
                        }
                        // Fields are reset because the slot may hold data from an earlier table;
                        // CharSet starts at 1 until \fcharset is seen.
                        font[curFontId].InUse = true;
                        font[curFontId].FontId = FontId;
                        font[curFontId].CharSet = 1;
                        font[curFontId].family = "";
                        font[curFontId].name = "";
                        font[curFontId].name2 = "";
                        if (!n1 && !GetRtfWord(rtf))
                            return 1;
                        if (rtf.IsControlWord) {
                            if (strcmpi(rtf.CurWord, "fcharset") == 0) {
                                font[curFontId].CharSet = len = rtf.IntParam;
                            } else {
                                // A family word loses its first letter when that letter is 'f' or
                                // 'F', so \fswiss stores "swiss". It is cut to 29 characters
                                // before the letter is dropped.
                                bool fSkipF = true;
                                if (rtf.CurWord[0] != 'f' && rtf.CurWord[0] != 'F')
                                    fSkipF = false;
                                if (rtf.CurWord.Length > 29) //RTFMAX_STRING
                                    rtf.CurWord = rtf.CurWord.Substring(0, 29);
                                font[curFontId].family = rtf.CurWord;
                                if (fSkipF)
                                    font[curFontId].family = font[curFontId].family.Substring(1); //skip f             
                                else if (font[curFontId].family.Length == 0)
                                    font[curFontId].family = rtf.CurWord;
                                font[curFontId].family = font[curFontId].family.Trim();
                            }
                        } else
                            n1 = true;              //have first word of name in CurWord
                        // j is the entry's level. The inner loop ends when that group closes, or
                        // when a name ends with ';' at that same level.
                        j = rtf.GroupLevel;
                        // Name text is appended only while AltName is true. A ';' met inside a
                        // nested group sets it false, so later text for this entry is ignored.
                        bool AltName = true;
                        string s2;
                        bool bCharSetFound;
                        bool UseName2;
                        while (true) {
                            if (!n1 && !GetRtfWord(rtf))
                                return 1;
                            n1 = false;
                            // Closing the entry's group without a final ';' keeps whatever name
                            // was gathered, trimmed.
                            if (rtf.GroupEnd && rtf.GroupLevel < j) {
                                font[curFontId].name = font[curFontId].name.Trim();
                                break;
                            }
                            if (rtf.WordLen == 0)
                                continue;
                            if (rtf.IsControlWord) {
                                // When the primary name is already known to GetCharSet, or is one
                                // of the four listed faces, a nested \falt group is skipped.
                                // Otherwise bit 128 of gflags2 is set on the current group level,
                                // so text read at that level goes to name2 instead of name.
                                if (strcmpi(rtf.CurWord, "falt") == 0) {             //hold alt name
                                    bCharSetFound = false;
                                    s2 = font[curFontId].name.ToLower();
                                    GetCharSet(e.TerGr, font[curFontId].name, ref bCharSetFound);
                                    if (bCharSetFound || s2 == "arial" || s2 == "courier" || s2 == "courier new" || s2 == "times new roman") {  //our supported fonts
                                        if (rtf.GroupLevel > j)
                                            SkipRtfGroup(rtf);
                                    } else {
                                        group[rtf.GroupLevel].gflags2 |= 128;
                                        AltName = true;
                                    }
                                } else if (strcmpi(rtf.CurWord, "fcharset") == 0) {  //held after font name
                                    font[curFontId].CharSet = len = rtf.IntParam;
                                } else if (rtf.GroupLevel > j)          //ignore any other groups in font table
                                    SkipRtfGroup(rtf);
                            } else {					//add text to name
                                if (AltName) {			//save alt name
                                    if (True(group[rtf.GroupLevel].gflags2 & 128))
                                        font[curFontId].name2 += rtf.CurWord;
                                    else
                                        font[curFontId].name += rtf.CurWord;
                                }
                                len = rtf.CurWord.Length;
                                // A word ending in ';' completes a name, and the hi-theme flag
                                // moves onto this entry so that it does not carry over to the next
                                // one.
                                if (len > 0 && rtf.CurWord[len - 1] == ';') { //done with a font name
                                    font[curFontId].IsHiThemeFont = IsHiThemeFont;
                                    IsHiThemeFont = false;
                                    // For a name with hex characters, only the last character is
                                    // removed. The loop then continues without the charset and
                                    // trailer handling, and the entry ends only when its group
                                    // closes.
                                    if (rtf.WordHasHex) {
                                        if (True(group[rtf.GroupLevel].gflags2 & 128)) {
                                            len = font[curFontId].name2.Length;
                                            font[curFontId].name2 = font[curFontId].name2.Substring(0, len - 1);  //name with hex chars found
                                        } else {
                                            len = font[curFontId].name.Length;
                                            font[curFontId].name = font[curFontId].name.Substring(0, len - 1);  //name with hex chars found
                                        }
                                        continue;
                                    }
                                    len = font[curFontId].name.Length;
                                    if (AltName && len > 0) {
                                        bCharSetFound = false;
                                        font[curFontId].name = font[curFontId].name.Substring(0, len - 1); //remove ';'
                                        /*
                                        FontNames have following forms:
                                         MS (PI Hebrew)
                                         Titan One (Greek)
                                         Yu Mincho(A)	CharSet is Latin asian
                                        */

                                        font[curFontId].name = font[curFontId].name.Trim();
                                        // Charsets 128, 134 and 136 count as already resolved, so
                                        // no lookup by name is done.
                                        if (font[curFontId].CharSet == 134 ||
                                                font[curFontId].CharSet == 136 || font[curFontId].CharSet == 128)
                                            bCharSetFound = true;  //since already found
                                        else
                                            GetCharSet(e.TerGr, font[curFontId].name, ref bCharSetFound);
                                        // Example: "Arial Greek" becomes CharSet 161, and "Times
                                        // New Roman CE" becomes 238. The last word is then cut off
                                        // if the Trailer text contains it anywhere, so "Arial Cyr"
                                        // becomes "Arial". A single-word name has no space, i ends
                                        // at -1 and nothing is cut.
                                        if (!bCharSetFound) {
                                            string Trailer = "Western,Greek,Cyr,CE,(Hebrew),(Arabic),(Baltic)";
                                            if (font[curFontId].name.EndsWith("Greek"))
                                                    font[curFontId].CharSet = 161;
                                            if (font[curFontId].name.EndsWith(" CE"))
                                                    font[curFontId].CharSet = 238;
                                            for (i = font[curFontId].name.Length - 1; i >= 0; i--) {
                                                    if (font[curFontId].name[i] == ' ')
                                                            break;
                                            }
                                            if (i > 0) {    //[i] = ' '
                                                    s1 = font[curFontId].name.Substring(i + 1);
                                                    if (Trailer.IndexOf(s1) >= 0) {
                                                            font[curFontId].name = font[curFontId].name.Substring(0, i);
                                                            font[curFontId].name = font[curFontId].name.Trim();
                                                    }
                                            }
                                            // An alternate name is considered only if it is not
                                            // empty. Unless the charset is 2, the alternates
                                            // Wingdings and Symbol are dropped.
                                            UseName2 = font[curFontId].name2.Length > 0;
                                            if (UseName2 && font[curFontId].CharSet != 2) {  //should be symbol font
                                                    if (strcmpi(font[curFontId].name2, "wingdings") == 0)
                                                            UseName2 = false;
                                                    else if (strcmpi(font[curFontId].name2, "symbol") == 0)
                                                            UseName2 = false;
                                            }
                                            // If GetCharSet does not recognize the primary name,
                                            // and bit 524288 of TerFlags8 is clear, the names are
                                            // swapped when the alternate is recognized. The
                                            // recognized face then becomes the one used.
                                            if (UseName2) {
                                                    GetCharSet(e.TerGr, font[curFontId].name, ref bCharSetFound);
                                                    if (!bCharSetFound && False(e.TerFlags8 & 524288)) {
                                                            GetCharSet(e.TerGr, font[curFontId].name2, ref bCharSetFound);
                                                            if (bCharSetFound) {  //swap them because font2 supports language
                                                                    s1 = font[curFontId].name;
                                                                    font[curFontId].name = font[curFontId].name2;
                                                                    font[curFontId].name2 = s1;
                                                            }
                                                    }
                                            }
                                        }
                                        // Any name starting with WINGDINGS, in any case, is given
                                        // CharSet 2, whatever \fcharset said.
                                        s2 = font[curFontId].name.ToUpper();
                                        if (s2.IndexOf("WINGDINGS") == 0)			//font name has more
                                                font[curFontId].CharSet = 2;
                                        // An empty name copies slot 0's name, family and charset.
                                        // If slot 0 is empty too, the name falls back to
                                        // TerArg.FontTypeFace.
                                        if (font[curFontId].name.Length == 0) {	//use first font
                                                font[curFontId].name = font[0].name;
                                                font[curFontId].family = font[0].family;
                                                font[curFontId].CharSet = font[0].CharSet;
                                        }
                                        if (font[curFontId].name.Length == 0)
                                                font[curFontId].name = e.TerArg.FontTypeFace;
                                    }
                                    if (rtf.GroupLevel == j)
                                        break;				//done with font entry
                                    AltName = false;
                                }
                            }
                        }		//while <font stuff>
                    }
            }		//while <in font table>
            // The default font is taken only after the whole table is read, so that it can refer
            // to any entry. For e.RtfInput < 2 the editor default is replaced when face, size or
            // style differ. Example: TwipsSize 240 compares against PointSize2 24, and a
            // replacement passes PointSize2/2.
            GetRtfDefaultFont(rtf);
            if (e.RtfInput < 2) {
                    e.RtfDefFont = rtf.group[rtf.GroupLevel].TypeFace;
                    e.RtfDefFontFamily = rtf.group[rtf.GroupLevel].FontFamily;
                    e.RtfDefCharSet = rtf.group[rtf.GroupLevel].CharSet;
                    if (group[rtf.GroupLevel].TypeFace != e.TerFont[0].TypeFace ||
                                    group[rtf.GroupLevel].PointSize2 != e.TerFont[0].TwipsSize/10 ||
                                    group[rtf.GroupLevel].style != e.TerFont[0].style)
                            e.SetTerDefaultFont(group[rtf.GroupLevel].TypeFace, group[rtf.GroupLevel].PointSize2/2,
                                    group[rtf.GroupLevel].style, e.TerFont[0].TextColor, false);
            }
            return 0;
	}

/// <summary>
/// Gathers \fftype, sizes, defaults, name and list items for one form field group. FormId stays -1
/// unless \fftype gives 0, 1 or 2, and in that case nothing is created and 0 is returned. Width and
/// height start from the first editor font's TwipsSize/10.
/// </summary>
internal int ReadRtfFormField(tc.ClsRtf rtf) {	//group start with "{" and ends with "}"
    int             GrpLevel = 0;
    int             t_level = 0, t_level2 = 0;
    tc.StrRtfPict   pict;
    tc.ClsForm      f1 = null;
    tc.StrRtfGroup[]	group = rtf.group;
    bool            bInFormName = false, bForres = false, bInFormList = false;

    if (rtf.group[rtf.GroupLevel].TypeFace.Length == 0)
            GetRtfDefaultFont(rtf);
    GrpLevel = rtf.GroupLevel;
    pict = new tc.StrRtfPict();
    pict.type = 6;
    pict.FormId = -1;
    pict.width = e.TerFont[0].TwipsSize/10;
    pict.height = e.TerFont[0].TwipsSize/10;
    f1 = new tc.ClsForm();
    f1.FontId = -1;
    f1.TextBkColor = e.StatusBkColor;
    f1.name = "";
    while (true) {
            if (!GetRtfWord(rtf))
                    return 1;
            // Name and list capture end as soon as the level falls below the level where \ffname
            // or \ffl was seen. The check runs before the token is used, so text after that group
            // is not captured.
            if (bInFormName && rtf.GroupLevel < t_level)
                    bInFormName = false;
            if (bInFormList && rtf.GroupLevel < t_level2)
                    bInFormList = false;
            if (rtf.GroupBegin)
                    ;		//ignore
            else if (rtf.GroupEnd) {
                    if (rtf.GroupLevel < GrpLevel)
                            break;
            } else if (rtf.IsControlWord) {
                    if (strcmpi(rtf.CurWord, "fftype") == 0) {
                            if (rtf.IntParam == 0)
                                    pict.FormId = 2;	//text box
                            else if (rtf.IntParam == 1) {
                                    pict.FormId = 3;	//checkbox
                                    f1.CtlClass = "CheckBox";
                            } else if (rtf.IntParam == 2) {
                                    pict.FormId = 4;	//dropdown list
                                    f1.CtlClass = "ComboBox";
                            }
                    } else if (strcmpi(rtf.CurWord, "ssfldw") == 0) {  //our width
                            pict.width = rtf.IntParam;
                            f1.flags |= 2;
                    } else if (strcmpi(rtf.CurWord, "ffhps") == 0) {  //MS-Word textbox height
                            // \ffhps sets both sides to ten times its value, overriding any
                            // \ssfldw width read earlier. Example: \ffhps20 gives 200.
                            pict.height = pict.width = rtf.IntParam*10;
                            pict.OrigWidth = pict.width;
                            pict.OrigHeight = pict.height;
                    } else if (strcmpi(rtf.CurWord, "ffmaxlen") == 0) {  //MS-Word maxlen for textbox input
                            f1.MaxLen = rtf.IntParam;
                    } else if (strcmpi(rtf.CurWord, "ssffborder") == 0) {  //our border flag
                            ;
                    } else if (strcmpi(rtf.CurWord, "ffres") == 0) {  //default num
                            bool begt = true;
                            if (pict.FormId == 3 && rtf.IntParam != 0 && rtf.IntParam != 1)
                                begt = false;
                            if (begt) {
                                f1.InitNum = rtf.IntParam;
                                bForres = true;  //ignore next ffdefres
                            }
                    } else if (strcmpi(rtf.CurWord, "ffdefres") == 0) {
                            if (!bForres) {
                                    bool begt = true;
                                    if (pict.FormId == 3 && rtf.IntParam != 0 && rtf.IntParam != 1)
                                        begt = false;
                                    if (begt)
                                        f1.InitNum = rtf.IntParam;
                            }
                    } else if (strcmpi(rtf.CurWord, "ffname") == 0) {  //form name
                            bInFormName = true;
                            t_level = rtf.GroupLevel;
                    } else if (strcmpi(rtf.CurWord, "ffl") == 0) {  //dropdown list items
                            bInFormList = true;
                            t_level2 = rtf.GroupLevel;
                            if (f1.ListCount > 0)
                                    f1.ListItems += "|";
                            f1.ListCount++;
                    }
            } else {					//text
                    if (bInFormName)
                            f1.name += rtf.CurWord;
                    if (bInFormList)
                            f1.ListItems += rtf.CurWord;
            }
    }			//form field group
    if (pict.FormId < 0)
        return 0;
    pict.form = f1;
    return ReadRtfFormField2(rtf, ref pict);
}

/// <summary>
/// Places a parsed form field, depending on FormId. A text box becomes a field with a prompt. A
/// dropdown, when bit 32768 of TerFlags9 is set, is flattened to its selected text. Every other
/// case is passed to ImportRtfData as type 6.
/// </summary>
internal int ReadRtfFormField2(tc.ClsRtf rtf, ref tc.StrRtfPict pPict) {
    int i;
    tc.ClsForm f1;
    tc.StrRtfGroup[] group;
    tc.StrRtfObject pMark;
    pMark = new tc.StrRtfObject();
    group = rtf.group;
    f1 = pPict.form;
    if (pPict.FormId == 2) {
            int fl = group[rtf.GroupLevel].FieldGroup;
            // The field length is the width divided by the twips width of '_' in the current font,
            // capped at MaxLen. Example: width 1440 with '_' at 120 gives 12, which becomes 10
            // when MaxLen is 10. A zero '_' width uses MaxLen.
            if (pPict.width > 0) {
                    int id = GetRtfFontId(rtf, ref group[rtf.GroupLevel]);
                    int i1 = pPict.width;
                    int i2 = ScrToTwipsX(e.TerFont[id].CharWidth['_']);
                    if (i2 > 0)
                        i1 /= i2;
                    else
			                i1 = f1.MaxLen;
                    rtf.TextFieldLen = (i1 < f1.MaxLen) ? i1 : f1.MaxLen;
            } else
                    rtf.TextFieldLen = f1.MaxLen;
            group[fl].FieldId = 2;		//field with text prompt
            if (rtf.InXml)
                    rtf.FieldId = 2;
            // Example: MaxLen 20 and name "City" give the FieldCode "20|City".
            rtf.FieldCode = f1.MaxLen.ToString() + "|" + f1.name;
            int xid;
            // A group with no AuxId starts at 5001. The scan raises it past the AuxId of every
            // existing font that has FieldId 2 and is at or above the current value. Example:
            // existing 5001 and 5003 give 5004. The second scan does the same for an AuxId the
            // group already had.
            if (!rtf.InXml && group[fl].AuxId == 0) {
                xid = 5001;
                for (i = 0; i < e.TotalFonts; i++) {
                    if (e.TerFont[i].FieldId == 2 && e.TerFont[i].AuxId >= xid)
                        xid = e.TerFont[i].AuxId + 1;
                }
                group[fl].AuxId = xid;
            }
            if (!rtf.InXml) {
                xid = rtf.group[fl].AuxId;
                for (i = 0; i < e.TotalFonts; i++) {
                    if (e.TerFont[i].FieldId == 2 && e.TerFont[i].AuxId >= xid)
                        xid = e.TerFont[i].AuxId + 1;
                }
                rtf.group[fl].AuxId = xid;
            }
    } else if (pPict.FormId == 4 && True(e.TerFlags9 & 32768)) {
            int fl = group[rtf.GroupLevel].FieldGroup;
            rtf.group[fl].FieldId = 0;
            if (f1.ListCount > 0) {
                int cur = f1.InitNum;
                if (cur >= f1.ListCount || cur < 0)
                    cur = 0;
                rtf.OutBufLen = 0;
                rtf.OutBuf = "";
                rtf.OutBuf = GetStringField(f1.ListItems, cur, '|');
                rtf.OutBufLen = rtf.OutBuf.Length;
                if (rtf.OutBufLen > 0)
                    SendRtfText(rtf);
            }
    } else {
        ImportRtfData(6, ref rtf.group[rtf.GroupLevel], null, pPict, pMark);
    }
    return 0;
}

/// <summary>
/// Reads the group's plain text and then starts or ends a protection-exception run. A start is
/// ignored while an id is active, and an end only clears an active id. Text is kept only while it
/// stays under 1000 characters.
/// </summary>
internal int ReadRtfProtEx(tc.ClsRtf rtf, bool start) {
    int             GrpLevel = 0;

    GrpLevel = rtf.GroupLevel;
    string s1 = "";
		while (true) {
			if (!GetRtfWord(rtf))
				return 1;
			if (rtf.GroupBegin)
					;	//ignore
			else if (rtf.GroupEnd) {
					if (rtf.GroupLevel < GrpLevel)
						break;	//done with group
			} else if (rtf.IsControlWord)
					continue;		    //ignore control words
			else {
					if ((s1.Length + rtf.CurWord.Length) < 1000)
							s1 += rtf.CurWord;
			}
		}
    if (start && rtf.ProtExId != 0)
        return 0;
    if (!start && rtf.ProtExId == 0)
        return 0;
    if (!start) {
        rtf.ProtExId = 0;
        return 0;
    }
    // The first 8 characters are skipped, and at most the next 8 are passed to HexStrToDec. Text
    // of 8 or fewer characters is used whole.
    string s2;	
    if (s1.Length > 8)
        s2 = s1.Substring(8);  //skip "ProtExId"
    else
        s2 = s1;
    if (s2.Length > 8)
        s2 = s2.Substring(0, 8);
    rtf.ProtExId = HexStrToDec(s2, s2.Length);
    return 0;
}

/// <summary>
/// Collects the group's plain text, ignoring control words and keeping under 1000 characters, and
/// creates a bookmark from it.
/// </summary>
internal int ReadRtfBookmark(tc.ClsRtf rtf) {
    int             GrpLevel = 0;

    GrpLevel = rtf.GroupLevel;
    string s1 = "";
    while (true) {
        if (!GetRtfWord(rtf))
            return 1;
        if (rtf.GroupBegin)
                ;	//ignore
        else if (rtf.GroupEnd) {
                if (rtf.GroupLevel < GrpLevel)
                        break;	//done with group
        } else if (rtf.IsControlWord)
                continue;		//ignore control words
        else {
                if ((s1.Length + rtf.CurWord.Length) < 1000)
                        s1 += rtf.CurWord;
        }
    }
    return MakeRtfBookmark(rtf, s1);
}

/// <summary>
/// Adds a type-1 tag for a bookmark name. Trimmed empty names are dropped, as are "_Toc" names
/// unless bit 16384 of TerFlags9 is set. When GetTagSlot returns -1 nothing is stored and 0 is
/// still returned.
/// </summary>
internal int MakeRtfBookmark(tc.ClsRtf rtf, string name) {
    int             NewSlot;
    int             tag;

    name = name.Trim();
    if (name.IndexOf("_Toc") == 0 && False(e.TerFlags9 & 16384)) //ignore title for now
        return 0;
    if (name.Length > 0) {
        if (-1 == (NewSlot = GetTagSlot()))
            return 0;
        e.CharTag[NewSlot].InUse = true;
        e.CharTag[NewSlot].type = 1;	//bookmark
        e.CharTag[NewSlot].name = name;
        // A TagId of 0 means no chain yet, so the new slot becomes its head. Otherwise the next
        // links are followed to the last tag and the new slot is linked after it.
        if (True(rtf.TagId)) {
            tag = rtf.TagId;
            while (e.CharTag[tag].next > 0)
                    tag = e.CharTag[tag].next;
            e.CharTag[tag].next = NewSlot;
        } else
            rtf.TagId = NewSlot;
    }
    return 0;
}

/// <summary>
/// Builds a type-0 tag. Text before \sstagint forms the name, capped under 1000 characters. The
/// \sstagint parameter goes to AuxInt, and text after it goes to AuxText instead of the name.
/// Example: "MyTag\sstagint5 more" gives the name "MyTag", AuxInt 5 and AuxText " more".
/// </summary>
internal int ReadRtfTag(tc.ClsRtf rtf) {
    int             GrpLevel = 0;
    int             NewSlot;
    int             TagInt = 0;
    string			tagstr, tagextra = "";
    bool            n1 = true, istag = false;

    GrpLevel = rtf.GroupLevel;
    tagstr = "";
    while (true) {
        if (!GetRtfWord(rtf))
            return 1;
        if (rtf.GroupBegin)
                ;	//ignore
        else if (rtf.GroupEnd) {
                if (rtf.GroupLevel < GrpLevel)
                        break;	//done with group
        } else if (rtf.IsControlWord) {
                if (rtf.CurWord == "sstagint") {  //TagInt
                        TagInt = rtf.IntParam;
                        n1 = false;
                        istag = true;
                }
                continue;	//ignore other control words
        } else {
                if (n1 && (tagstr.Length + rtf.CurWord.Length) < 1000)
                        tagstr += rtf.CurWord;
                if (istag)
                    tagextra += rtf.CurWord;
        }
    }
    tagstr = tagstr.Trim();
    if (tagstr.Length > 0) {
        if (-1 == (NewSlot = GetTagSlot()))
            return 0;
        e.CharTag[NewSlot].InUse = true;
        e.CharTag[NewSlot].type = 0;
        e.CharTag[NewSlot].AuxInt = TagInt;
        e.CharTag[NewSlot].AuxText = tagextra;
        e.CharTag[NewSlot].name = tagstr;
        // The tag is linked at the tail of the same chain as bookmarks, so tags and bookmarks stay
        // in the order they were read.
        if (True(rtf.TagId)) {
            int tag = rtf.TagId;
            while (e.CharTag[tag].next > 0)
                    tag = e.CharTag[tag].next;
            e.CharTag[tag].next = NewSlot;
        } else
            rtf.TagId = NewSlot;
    }
    return 0;
}

} //class CRtfr
} //namespace CalvoTia.TE
