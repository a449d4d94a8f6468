/*
 * Stores one line of RTF text as a new editor line at the insertion line taken from the RTF state,
 * then assigns that line its font, cell, paragraph and frame ids. Before storing, the text may be
 * converted to Unicode according to the group's character type and character set, trimmed by the
 * group's pending ignore count and upper-cased. After storing, the last character decides the line
 * flags and tab-width records. Several cases insert an extra paragraph-marker line before the
 * current one, advancing line, x.InsLine and e.CurLine together. It returns false only when no
 * insertion line exists, and otherwise records reading progress in the RTF state.
 */
using System;

namespace CalvoTia.TE
{
    internal partial class CRtfr : COp
    {
        /// <summary>
        /// group is passed by ref because conversion and ignore handling change its flags and
        /// IgnoreCount, which carry over to the next call for the same group.
        /// </summary>
        internal bool ImportRtfTextLine(ref tc.StrRtfGroup group, string text)
        {
            int l; int m; int n; char[] p; char s; tc.ClsRtf x; int line; int i;
            bool createdTabCharForSectionBreak = false;
            x = group.rtf;
            // A result of -1 means there is no line to write into, so the method leaves before
            // touching the text, the line array or the group.
            if ((line = GetRtfInsertionLine(x)) == -1) return false;
            SetRtfParaFID(line, ref group);
            // The footnote is attached to the line before the one being filled.
            if (True(group.style & 2048)) SetRtfFootnote(ref group, line - 1);
            // This upper-cases the pending output buffer, not the incoming text, and only when the
            // buffer is non-empty.
            if (True(group.gflags & 4096) && x.OutBufLen > 0) x.OutBuf = x.OutBuf.ToUpper();
            l = text.Length;
            // Conversion is skipped when flags2 bit 32 is set, when the output buffer already
            // holds Unicode, and while reading XML.
            if (False(x.flags2 & 32) && !(x.OutBufHasUnicode) && !(x.InXml))
            {
                int cType = group.CharType; int cSet = 0; string outText;
                // Type 3 uses CharSetDB and type 2 uses CharSetHi, each only when its matching
                // face name is non-empty; every other case falls back to CharSet.
                if (cType == 3 && group.TypeFaceDB != null && group.TypeFaceDB.Length > 0) cSet = group.CharSetDB;
                else if (cType == 2 && group.TypeFaceHi != null && group.TypeFaceHi.Length > 0) cSet = group.CharSetHi; else cSet = group.CharSet;
                if (group.CharType == 3)
                {
                    // Bit 16 is cleared first so it is set only when this line's conversion
                    // shortened the text.
                    tc.ResetUintFlag(ref group.gflags2, 16);
                    if (RtfTextToUnicode(x, text, out outText, ref group))
                    {
                        if (outText.Length < text.Length) group.gflags2 |= 16;
                        text = outText;
                    }
                }
                else if (cSet >= 2 && l > 0)
                {
                    // A trailing character below space is kept out of the conversion and appended
                    // again afterwards. For a 3-character text ending in such a character, l drops
                    // to 2, the first two characters are converted and the control character is
                    // added back. A lone control character leaves the text as it was.
                    char ch = text[l - 1];
                    if (ch < ' ') l--;
                    if (l > 0)
                    {
                        if (ch < ' ') text = text.Substring(0, l);
                        if (RtfTextToUnicode(x, text, out outText, ref group)) text = outText;
                        if (ch < ' ') text = text + ch;
                    }
                }
                else { int r1h = 0; for (r1h = 0; r1h < l; r1h++) { if (text[r1h] >= 256) break; if (text[r1h] >= 128 && text[r1h] <= 161) break; }
                    if (r1h < l) { outText = text.Substring(0, r1h); for (; r1h < l; r1h++) { if (text[r1h] < 128) outText += text[r1h].ToString(); else if (text[r1h] > 161 && text[r1h] < 256) outText += text[r1h].ToString(); else { string a = text.Substring(r1h, 1); if (RtfTextToUnicode(x, a, out string r1k, ref group)) a = r1k; outText += a; } } text = outText; }
                }
            }
            // Leading characters are dropped against the ignore count. With IgnoreCount 5 and text
            // "abc", m is 3, the text becomes empty and the count of 2 carries into the next call.
            if (group.IgnoreCount > 0)
            {
                l = text.Length;
                m = l > group.IgnoreCount ? group.IgnoreCount : l;
                if (m == l) text = ""; else text = text.Substring(m);
                group.IgnoreCount -= m;
            }
            if (group.caps) text = text.ToUpper();
            l = text.Length;
            // A lone character 15 with CharId 0 is emptied when the previous line ends in
            // character 15 whose font has a positive CharId, so an empty line is stored instead.
            if (l == 1 && text[0] == 15 && group.CharId == 0 && line > 0 && e.text[line - 1].len > 0)
            {
                i = e.text[line - 1].len; p = e.text[line - 1].txt;
                if (p[i - 1] == 15) { var rcfPrev = OpenCfmt(line - 1); int r1 = e.TerFont[rcfPrev[i - 1]].CharId; if (r1 > 0) { text = string.Empty; l = text.Length; } }
            }
            // The format is cleared and the line is sized to l before the text is copied into it.
            e.text[line].fmt = null; e.text[line].UniFmt = 0; LineAlloc(line, 0, l); p = e.text[line].txt;
            if (l > 0) FarMove(text.ToCharArray(), p, l);
            // Paragraph and SDT fonts are reused only if their field id and code match the current
            // field; otherwise a font carrying the current field is obtained. The default path
            // passes the first character, or 0 for empty text.
            if (True(group.XmgFlags & 256))
            {
                m = group.ParaFontId;
                if (x.FieldId != e.TerFont[m].FieldId || !IsSameFieldCode(x.FieldCode, e.TerFont[m].FieldCode)) m = SetFontFieldId(m, x.FieldId, x.FieldCode);
            }
            else if (True(group.XmgFlags2 & 4194304))
            {
                m = group.SdtFontId;
                if (x.FieldId != e.TerFont[m].FieldId || !IsSameFieldCode(x.FieldCode, e.TerFont[m].FieldCode)) m = SetFontFieldId(m, x.FieldId, x.FieldCode);
            }
            else m = GetRtfFontId2(x, ref group, l <= 0 ? 0 : text[0]);
            // n keeps the field id of the chosen font before any picture override and later
            // selects line flags.
            n = e.TerFont[m].FieldId;
            // The picture font wins only while it is in use and has style bit 128.
            if (group.PictId > 0 && e.TerFont[group.PictId].InUse && True(e.TerFont[group.PictId].style & 128)) m = group.PictId;
            e.text[line].fmt = null; e.text[line].UniFmt = (ushort)m; e.text[line].y = 0; e.text[line].x = 0; e.text[line].height = e.TerFont[m].height;
            if (e.RtfCurCellId < 0) e.RtfCurCellId = 0;
            e.text[line].cid = e.RtfCurCellId; SetRtfParaId(line, ref group);
            // TerOpFlags3 bit 256 is one-shot: it copies the previous line's paragraph format
            // once, then is cleared.
            if (True(e.TerOpFlags3 & 256)) { if (line > 0) e.text[line].pfmt = e.text[line - 1].pfmt; ResetTerOpFlag3(256); }
            // When the frame changes to one with flags 128 and 131072, the previous line is
            // lengthened by one character so that it ends in ParaChar.
            if (line > 0 && e.text[line - 1].len > 0 && e.text[line - 1].fid != e.text[line].fid && True(e.ParaFrame[e.text[line].fid].flags & 128) && True(e.ParaFrame[e.text[line].fid].flags & 131072))
            { l = e.text[line - 1].len; p = e.text[line - 1].txt; if (!(p[l - 1] == e.ParaChar)) { MoveLineData(line - 1, l - 1, 1, 'A'); l = e.text[line - 1].len; p = e.text[line - 1].txt; p[l - 1] = e.ParaChar; } }
            if (text.Length == 1)
            {
                // The flag is set only if AllocTabw succeeds, and it triggers the section tag near
                // the end of the method.
                if (text[0] == 20 && AllocTabw(line)) { e.text[line].tabw.type = 2; e.text[line].tabw.section = e.WrapSect; e.text[line].tabw.count = 0; createdTabCharForSectionBreak = true; }
                if (text[0] == 20 && line > 0) e.text[line].pfmt = e.text[line - 1].pfmt; if (text[0] == 20 || text[0] == 12) e.text[line].fid = 0;
                // A character-18 line keeps the previous line's frame, and the saved frame info is
                // restored when that frame is positive.
                if (text[0] == 18 && line > 0 && e.text[line].fid != e.text[line - 1].fid) { e.RtfParaFID = e.text[line].fid = e.text[line - 1].fid; if (e.RtfParaFID > 0) e.RtfParaFrameInfo = e.PrevRtfParaFrameInfo; }
                // When the two preceding lines are single characters and the one two lines back is
                // from the same listed set, a character 21 on the previous line is replaced by a
                // space.
                if ((text[0] == 17 || text[0] == 16 || text[0] == 2 || text[0] == 3 || text[0] == 25 || text[0] == 26 || text[0] == 7 || text[0] == 8) && line - 2 >= 0 && e.text[line - 2].len == 1 && e.text[line - 1].len == 1 && (e.text[line - 2].txt[0] == 17 || e.text[line - 2].txt[0] == 16 || e.text[line - 2].txt[0] == 2 || e.text[line - 2].txt[0] == 3 || e.text[line - 2].txt[0] == 25 || e.text[line - 2].txt[0] == 26 || e.text[line - 2].txt[0] == 7 || e.text[line - 2].txt[0] == 8))
                { p = e.text[line - 1].txt; if (p[0] == 21) { MoveLineData(line - 1, 0, 1, 'B'); p = e.text[line - 1].txt; p[0] = ' '; } }
                SetHdrFtrLineFlags(line, text[0]);
            }
            // flags1 bit 32 is reset for every line and set again only when the text ends in
            // ParaChar.
            l = text.Length; tc.ResetUintFlag(ref x.flags1, 32); if (l > 0)
            {
                s = text[l - 1]; if (s == e.ParaChar) x.flags1 |= 32; if (s == 18 || s == e.CellChar) { if (e.text[line].tabw == null) AllocTabw(line); if (True(e.text[line].tabw)) { if (s == 18) e.text[line].tabw.type |= 32; else if (s == e.CellChar) e.text[line].tabw.type |= 16; } }
                // Flag bit 1 marks a line ending a paragraph or cell; field ids 9, 11, 12, 13 and
                // 21 each set their own flag bit, and PrevField remembers n.
                SetHdrFtrLineFlags(line, s); if (s == e.ParaChar || s == e.CellChar) e.text[line].flags |= 1; if (n == 9) e.text[line].flags |= 16777216; if (n == 11) e.text[line].flags |= 134217728; if (n == 12) e.text[line].flags |= 1073741824; if (n == 13) e.text[line].flags2 |= 4; if (n == 21) e.text[line].flags2 |= 65536; x.PrevField = n;
                if (s == 12 || s == 20 || s == 22 || s == 18 || IsHdrFtrChar(s)) e.text[line].flags |= 2;
                if (s == 20) e.text[line].flags |= 2048; if (True(e.TerFont[m].style & 32768)) { e.text[line].flags2 |= 2; e.TerOpFlags |= 1073741824; } else if (True(e.TerFont[m].style & 2048)) e.text[line].flags |= 65536;
                // Earlier lines back to the previous line with flag bit 1 or 2 take this line's
                // paragraph format.
                if (True(e.text[line].flags & 1)) { i = line - 1; while (i >= 0 && False(e.text[i].flags & 3)) { e.text[i].pfmt = e.text[line].pfmt; i--; } }
                // Earlier lines in the same frame with cell id 0, back to the previous cell end
                // (tabw bit 16), are moved into this cell and get pflags bit 2.
                if (line > 0 && s == e.CellChar && e.text[line].cid > 0 && e.cell[e.text[line].cid].PrevCell > 0)
                { m = e.text[line].cid; i = line - 1; while (i >= 0 && !(True(e.text[i].tabw) && True(e.text[i].tabw.type & 16)) && e.text[line].fid == e.text[i].fid) { if (e.text[i].cid == 0) { e.text[i].cid = m; n = e.text[i].pfmt; if (False(e.PfmtId[n].pflags & 2)) e.text[i].pfmt = SetParaParam(n, 9, e.PfmtId[n].pflags | 2); } i--; } }
                // Only for TeVersion 18000: a non-cell line after a nested cell gets a row-end
                // line of character 18 in the parent cell inserted before it.
                if (x.TeVersion == 18000 && line > 0 && e.text[line].cid == 0)
                { l = e.text[line - 1].cid; if (l > 0 && e.cell[l].level >= 1 && e.cell[l].ParentCell > 0) { MoveLineArrays(line, 1, 'B'); e.text[line].cid = e.cell[l].ParentCell; e.text[line].flags = 3; if (e.text[line].tabw == null) AllocTabw(line); if (True(e.text[line].tabw)) e.text[line].tabw.type |= 32; LineAlloc(line, 0, 1); p = e.text[line].txt; p[0] = '\u0012'; line++; x.InsLine = line; e.CurLine += 1; } }
                // Before a lone 12 or 22 following an unterminated line in the same cell and
                // frame, a ParaChar line is inserted. The moved line's bullet, outline level and
                // flags bit 8 are cleared through a new paragraph id.
                if (line > 0 && (s == 12 || s == 22) && (e.text[line].len == 1 && False(e.text[line - 1].flags & 3) && e.text[line].cid == e.text[line - 1].cid) && e.text[line].fid == e.text[line - 1].fid)
                { MoveLineArrays(line, 1, 'B'); e.text[line].flags = 1; LineAlloc(line, 0, 1); p = e.text[line].txt; p[0] = e.ParaChar; line++; x.InsLine = line; e.CurLine += 1; if (e.PfmtId[e.text[line].pfmt].BltId > 0) { tc.StrPfmt rPfmt = e.PfmtId[e.text[line].pfmt].Copy(); rPfmt.BltId = 0; rPfmt.OutlineLevel = 0; tc.ResetUintFlag(ref rPfmt.flags, 8); e.text[line].pfmt = NewParaId2(e.text[line].pfmt, rPfmt); } }
                if (line > 0 && s == e.ParaChar && e.text[line].len == 1 && e.text[line - 1].len == 1 && e.text[line - 1].txt[0] == 12 && e.text[line].cid == e.text[line - 1].cid && e.text[line].fid == e.text[line - 1].fid) e.text[line].pfmt = e.text[line - 1].pfmt;
                // Walking back through cell lines, cells exactly one level deeper get this cell as
                // ParentCell, deeper ones are passed over, and a cell at this level or shallower,
                // other than this one, stops the walk.
                if (line > 0 && s == e.CellChar && e.text[line].cid > 0)
                { int i2; m = e.text[line].cid; n = e.cell[m].level; i2 = line - 1; while (i2 >= 0 && e.text[i2].cid > 0) { l = e.text[i2].cid; int lv = e.cell[l].level; if (l == m) { } else if (lv > n) { if (lv == n + 1 && n >= 0) e.cell[l].ParentCell = m; } else break; i2--; } }
                // With more than one frame, the row's first positive frame id found walking back
                // is applied to every line of that row.
                if (line > 0 && s == 18) { n = 0; e.text[line].pfmt = e.text[line - 1].pfmt; if (e.TotalParaFrames > 1) { m = e.cell[e.text[line].cid].row; i = line; while (i >= 0 && True(l = e.text[i].cid) && e.cell[l].row == m && (n = e.text[i].fid) <= 0) i--; if (n > 0) { m = e.cell[e.text[line].cid].row; i = line; while (i >= 0 && True(l = e.text[i].cid) && e.cell[l].row == m) { e.text[i].fid = n; i--; } } } }
                // Leaving a frame without a closing ParaChar inserts a ParaChar line before the
                // current one.
                if (line > 0 && e.text[line - 1].fid > 0 && e.text[line - 1].fid != e.text[line].fid && e.text[line - 1].len > 0)
                { l = e.text[line - 1].len; p = e.text[line - 1].txt; s = p[l - 1]; if (!(s == e.ParaChar)) { MoveLineArrays(line, 1, 'B'); e.text[line].cid = 0; e.text[line].flags = 1; LineAlloc(line, 0, 1); p = e.text[line].txt; p[0] = e.ParaChar; line++; x.InsLine = line; e.CurLine += 1; } }
            }
            // When entering a deeper cell, or a cell from outside, the previous line gets a
            // ParaChar unless it ends in a control character other than 14, 23 and 24. After a 24,
            // the new character takes font 0 with style 64.
            if (line > 0 && e.text[line].cid > 0 && e.text[line - 1].len > 0)
            { n = e.text[line - 1].cid; m = e.text[line].cid; if (n == 0 || e.cell[n].level < e.cell[m].level) { l = e.text[line - 1].len; p = e.text[line - 1].txt; s = p[l - 1]; if (!(s < ' ' && s != 24 && s != 14) || s == 23) { MoveLineData(line - 1, l - 1, 1, 'A'); l = e.text[line - 1].len; p = e.text[line - 1].txt; p[l - 1] = e.ParaChar; if (s == 24) { ushort[] cfmt = OpenCfmt(line - 1); cfmt[l - 1] = 0; cfmt[l - 1] = (ushort)SetFontStyle(cfmt[l - 1], 64, true); } } } }
            if (True(x.TagId)) ApplyRtfTagId(x, line);
            // The tag name is "Section" plus the section number, for example "Section3".
            if (createdTabCharForSectionBreak)
            { i = e.WrapSect; string cString = "Section" + i.ToString(); SetTag(line, 0, 4, cString, null, e.WrapSect); }
            if (x.InXml && e.text[line].len > 0)
            {
                OpenCfmt(line);
                l = e.text[line].len; p = e.text[line].txt;
                // In XML input, each 0xA0 in the stored line becomes character 14.
                for (i = 0; i < l; i++) { if (p[i] == 0xA0) p[i] = '\u000E'; }
            }
            // Table text counts as found only when the current cell differs from the initial cell.
            x.SomeTextRead = true; x.FirstTbLine = false; if (e.RtfCurCellId > 0 && e.RtfCurCellId != e.RtfInitCellId) x.TableTextFound = true; if (x.FieldId > 0) x.FieldResultTextFound = true; x.TextLine = line;
            // FirstLine -1 means the shape has no lines yet, so both ends start at this line;
            // later lines only move LastLine.
            if (x.group[group.ShapeGroup].XmlShape.FirstLine == -1) { x.group[group.ShapeGroup].XmlShape.FirstLine = x.group[group.ShapeGroup].XmlShape.LastLine = line; } else x.group[group.ShapeGroup].XmlShape.LastLine = line; e.CurLine++; return true;
        }
        /// <summary>
        /// Uses 0 as the first character when picking the font.
        /// </summary>
        internal int GetRtfFontId(tc.ClsRtf rtf, ref tc.StrRtfGroup group) { return GetRtfFontId2(rtf, ref group, 0); }
    }
}
