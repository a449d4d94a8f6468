/*
 * Paints the parts of a text row that are not ordinary characters, and manages the highlight
 * range. DrawBullet builds a paragraph's bullet or list-number label and picks its font. It then
 * either measures the label, returning text, font and width through e.DlgText1, e.DlgInt1 and
 * e.CrWidth, or draws it with any underline. WriteTab, WriteSpace and WriteFrameSpace each fill a
 * rectangle that starts at e.NextX and move e.NextX past it, so they must be called left to right
 * along the row. ClearEOL and WriteSpaceRect blank the rest of a row, splitting it around
 * paragraph-frame shading. The remaining methods map scroll-thumb positions to lines or pages,
 * draw the page-number box, and read or set the highlight fields.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Resources;

namespace CalvoTia.TE
{
    partial class CDraw : COp
    {
        /// <summary>
        /// Resolves the label for the bullet of paragraph CurPara and, when DoDraw is true, paints
        /// it at (x, y). When BULLET_NEXT_TAB is clear and DoDraw is false, it paints nothing and
        /// returns the label, its font id and its width in twips through e.DlgText1, e.DlgInt1 and
        /// e.CrWidth. Every path returns true, including hidden and ruler lines, where those
        /// outputs stay empty and zero.
        /// </summary>
        internal bool DrawBullet(Graphics gr, int LineNo, int CurPara,
            int x, int y, int BaseHeight, bool DoDraw)
        {
            string s, sT;
            int n, nA, i, width = 0;
            int OldBkMode = 0, ptSz, j, k;
            int BegCol, ScreenIndent, AftNdx, NewNdx;
            int WineNo, PrevLevel, NextPfmt, left;
            string CurFontName;
            int CurStyle = e.PfmtId[CurPara].StyId;

            string TestText, QuintHead = "HEADING";
            bool DoBullet, bRtl;
            int ExtTextFlags;
            bool bRight = false, bCenter = false;
            int BulletNewNdx = -1;
            tc.StrListLevel pListLevel;
            SIZE BufSize;

            dm("DrawBullet");
            // The measurement outputs are cleared first, so any early return leaves an empty label
            // of zero width.
            e.DlgText1 = "";
            e.CrWidth = 0;
            if (IsHiddenLine(LineNo) || LineInfo(LineNo, Info.LIH_RULER_LINE))
                return (true);
            // DoBullet is true only when the style name starts with HEADING, compared after
            // ToUpper; "Heading 2" becomes "HEADING 2" and matches at index 0. Its only effect is
            // to suppress the letter form of NumberType 5 below.
            TestText = e.StyleId[CurStyle].name;
            TestText = TestText.ToUpper();
            DoBullet = TestText.IndexOf(QuintHead) == 0;
            i = e.PfmtId[CurPara].BltId;
            bRtl = IsDefLangRtl();
            // Right-to-left reading is requested only when the default language is RTL and this
            // line is marked bidi.
            if (bRtl && True(e.text[LineNo].flags2 & FLAGS2_BIDI))
                ExtTextFlags = ETO_RTLREADING;
            else ExtTextFlags = 0;
            // Scans forward from LineNo to the first line flagged as a line beginning, ending at
            // the last line when none is found, so WineNo stays inside the text.
            for (WineNo = LineNo; WineNo < e.TotalLines - 1; WineNo++)
                if (True(e.text[WineNo].flags & FLAGS_LINEBEG))
                    break;
            // The label's base font is the character format of the last character on that line; an
            // empty line falls back to font 0.
            if (e.text[WineNo].len == 0) NewNdx = 0;
            else
            {
                // BulletNewNdx keeps the unmodified format id so the colour test in the bullet
                // branch can use it after underline is stripped; it stays -1 for an empty line.
                NewNdx = BulletNewNdx = GetCurCfmt(WineNo, e.text[WineNo].len - 1);
                // Builds a variant of the format without underline or double underline, so the
                // label does not inherit the text's underline. The underline code at the end draws
                // a line only when the finally chosen font still has one of those styles.
                if (True(e.TerFont[NewNdx].style & (STY_UNDERLINE | STY_DOUBLE_UL)))
                {
                    n = e.TerFont[NewNdx].style;
                    n = tc.ResetUintFlag(ref n, STY_UNDERLINE | STY_DOUBLE_UL);
                    NewNdx = GetNewFont(gr, NewNdx,
                        e.TerFont[NewNdx].TypeFace, e.TerFont[NewNdx].TwipsSize,
                        n, e.TerFont[NewNdx].TextColor,
                        tc.CLR_WHITE,
                        e.TerFont[NewNdx].UlineColor, 0, 0, 0, 1,
                        e.PfmtId[CurPara].StyId, 0, 0, 0, null, 0, 1,
                        0,
                        e.TerFont[NewNdx].TextAngle);
                }
            }

            // For a list-backed bullet (ls > 0), only lines flagged as auto-numbered lists get a
            // label; any other line returns at once with nothing drawn.
            if (e.TerBlt[i].ls > 0)
            {
                if (True(e.text[LineNo].flags & FLAGS_AUTONUM_LIST))
                {
                    if (GetListLevelPtr(e.TerBlt[i].ls, e.TerBlt[i].lvl,
                         out pListLevel))
                    {
                        // Right or centred alignment comes from the list level flags. It is
                        // dropped when the level has a character after the number (CharAft
                        // non-zero).
                        bRight = True(pListLevel.flags & LIST_RIGHT_ARO);
                        bCenter = True(pListLevel.flags & LIST_CENTER_ARO);
                        if ((bRight || bCenter) && pListLevel.CharAft != 0)
                            bRight = bCenter = false;
                        if ((bRight || bCenter) &&
                             pListLevel.text !=null && pListLevel.text.Length > 0)
                        {
                            // The level text is read with its first element as the count of
                            // entries that follow, so entries are taken from index 1 up to that
                            // count.
                            for (k = 0; k < pListLevel.text[0]; k++)
                            {
                                n = pListLevel.text[k + 1];
                                if (n < 9)
                                    continue;
                            }
                        }
                    }
                }
                else return (true);
            }
            // For a symbol bullet, a list-backed bullet takes its level's font; otherwise a font
            // is built from the bullet's font code.
            if (e.TerBlt[i].IsBullet)
            {
                if (GetListLevelPtr(e.TerBlt[i].ls, e.TerBlt[i].lvl,
                    out pListLevel))
                {
                    // When the level font has automatic colour and the line-end font has an
                    // explicit one, the label takes that colour through GetNewColor. A red
                    // paragraph therefore gets a red bullet instead of the automatic colour.
                    NewNdx = (int)pListLevel.FontId;
                    if (IsSameColor(e.TerFont[NewNdx].TextColor, tc.CLR_AUTO) &&
                         BulletNewNdx >= 0 &&
                         !IsSameColor(e.TerFont[BulletNewNdx].TextColor, tc.CLR_AUTO))
                    {
                        NewNdx = (int)GetNewColor((ushort)NewNdx,
                            ToColorRef(e.TerFont[BulletNewNdx].
                            TextColor),
                            0, "", LineNo, 0);
                    }
                }
                else
                {
                    // Font code 1 selects Symbol, code 2 selects Wingdings, and any other value
                    // uses the typeface of font 0.
                    if (e.TerBlt[i].font == 1) CurFontName = "Symbol";
                    else if (e.TerBlt[i].font == 2) CurFontName = "Wingdings";
                    else CurFontName = e.TerFont[0].TypeFace;
                    ptSz = e.TerFont[NewNdx].TwipsSize;
                    // For this bullet character the size shrinks to four fifths when printing and
                    // to three quarters on screen. A 240-twip font becomes 192 twips in print and
                    // 180 on screen.
                    if (e.TerBlt[i].BulletChar == 168)
                    {
                        if (e.InPrinting) ptSz = (ptSz * 4) / 5;
                        else ptSz = (ptSz * 3) / 4;
                    }
                    // The bullet font is built with style 0 and FONT_DONT_LOOKUP, keeping the
                    // source font's text colour, underline colour and angle.
                    NewNdx = GetNewFont(gr, NewNdx, CurFontName, ptSz,
                        0,
                        e.TerFont[NewNdx].TextColor,
                        tc.CLR_WHITE,
                        e.TerFont[NewNdx].UlineColor,
                        0, 0, 0, 1, e.PfmtId[CurPara].StyId,
                        0, 0,
                        0,
                        null, 0,
                        FONT_DONT_LOOKUP,
                        0,
                        e.TerFont[NewNdx].TextAngle);
                }
            }
            else if (True(e.text[LineNo].flags & FLAGS_AUTONUM_LIST))
            {
                // An auto-numbered line without a symbol bullet takes the font id stored in its
                // tab-width record, when that record exists; otherwise NewNdx stays the line-end
                // font.
                if (True(e.text[LineNo].tabw))
                    NewNdx = e.text[LineNo].tabw.ListFontId;
            }
            else
            {
                // In HTML mode any styled font, and any font belonging to a field, is replaced by
                // a style-free copy with the same face and size.
                if ((e.HtmlMode && True(e.TerFont[NewNdx].style)) ||
                     (e.TerFont[NewNdx].FieldId > 0))
                    NewNdx = GetNewFont(gr, NewNdx, e.TerFont[NewNdx].TypeFace,
                        e.TerFont[NewNdx].TwipsSize,
                        0, e.TerFont[NewNdx].TextColor,
                        tc.CLR_WHITE,
                        e.TerFont[NewNdx].UlineColor,
                        0, 0, 0, 1, e.PfmtId[CurPara].StyId,
                        0, 0,
                        0,
                        null, 0,
                        1,
                        0,
                        e.TerFont[NewNdx].TextAngle);
                // Under an RTL default language, a font without the rtl flag is switched to one
                // for the default input language.
                if (bRtl && !e.TerFont[NewNdx].rtl)
                    NewNdx = SetCurLangFont2(NewNdx, e.DefInpLang);
            }
            // The chosen font becomes current here; the GetTextExtentPoint calls below measure
            // with e.TerCurFont, so they depend on this selection.
            SetFont(gr, (ushort)NewNdx, 'T');
            // Aligns baselines. y moves by the row's BaseHeight minus the label font's base height
            // plus its adjustment, using printer metrics when printing. BaseHeight 20, font base
            // height 15 and adjustment 2 move y by 7.
            if (e.TerFont[NewNdx].BaseHeight > 0)
            {
                if (e.InPrinting)
                    y = y + BaseHeight - e.PrtFont[NewNdx].BaseHeight +
                        e.PrtFont[NewNdx].BaseHeightAdj;
                else
                    y = y + BaseHeight - e.TerFont[NewNdx].BaseHeight +
                        e.TerFont[NewNdx].BaseHeightAdj;
            }
            // The label text s comes from one of three sources: the bullet character, the list
            // text precomputed on the line, or a number counted from the preceding lines.
            if (e.TerBlt[i].IsBullet) s = e.TerBlt[i].BulletChar.ToString();
            else if (True(e.text[LineNo].flags & FLAGS_AUTONUM_LIST))
            {
                // A list line with no tab-width record or no list text gets an empty label.
                s = "";
                if (True(e.text[LineNo].tabw) && True(e.text[LineNo].tabw.ListText))
                    s = e.text[LineNo].tabw.ListText;
            }
            else
            {
                /** count the numbers **/
                BegCol = 0; AftNdx = LineNo;
                // Walks backward over earlier lines, skipping ruler lines, to count the paragraphs
                // of the same sequence before this one. BegCol counts hard returns. In the
                // non-HTML branch, AftNdx records the earliest matching line, whose bullet later
                // supplies the start value and the before/after text.
                for (WineNo = LineNo - 1; WineNo >= 0; WineNo--)
                {
                    j = e.PfmtId[e.text[WineNo].pfmt].BltId;
                    if (LineInfo(WineNo, Info.LIH_RULER_LINE))
                        continue;
                    // HTML rules: the walk stops at a line whose next line has space-before and a
                    // hard return, at a lower level, at a numbered bullet with a different start,
                    // at a blank line, or at a symbol bullet. Lines with bullet id 0 and deeper
                    // levels are passed over, but only after the earlier checks.
                    if (e.HtmlMode)
                    {
                        PrevLevel = e.TerBlt[j].level;
                        NextPfmt = e.text[WineNo + 1].pfmt;
                        if (e.PfmtId[NextPfmt].SpaceBefore > 0 && True(e.text[WineNo + 1].flags & FLAGS_HARD_RET))
                            break;
                        if (PrevLevel < e.TerBlt[i].level)
                            break;
                        if (!e.TerBlt[j].IsBullet &&
                              e.TerBlt[j].start != e.TerBlt[i].start)
                            break;
                        if (j == 0) continue;
                        if (e.TerBlt[j].level > e.TerBlt[i].level)
                            continue;
                        if (LineInfo(WineNo, Info.LIH_BLANK_LINE))
                            break;
                        if (e.TerBlt[j].IsBullet)
                            break;
                        // Only hard returns add to the count, so a paragraph that wraps over
                        // several lines counts once.
                        if (True(e.text[WineNo].flags & FLAGS_HARD_RET))
                            BegCol++;
                    }
                    else
                    {
                        // Non-HTML rules: a line with no bullet ends the walk. Lines with
                        // BULLET_ANY set, symbol bullets, a different start or flag bit 2 are
                        // skipped. A lower level ends the walk. A same-level line counts only when
                        // its after-character, before-text and number type all match; otherwise
                        // the walk ends.
                        if (True(j))
                        {
                            if (True(e.TerBlt[j].flags & BULLET_ANY))
                                continue;
                            if (e.TerBlt[j].IsBullet)
                                continue;
                            if (e.TerBlt[j].start != e.TerBlt[i].start)
                                continue;
                            if (True(e.text[WineNo].flags & 2))
                                continue;
                            if (e.TerBlt[j].level < e.TerBlt[i].level)
                                break;
                            if (e.TerBlt[j].level == e.TerBlt[i].level)
                            {
                                if (e.TerBlt[j].AftChar != e.TerBlt[i].AftChar)
                                    break;
                                if (strcmpi(e.TerBlt[j].BefText,
                                        e.TerBlt[i].BefText) != 0)
                                    break;
                                if (e.TerBlt[j].NumberType !=
                                        e.TerBlt[i].NumberType)
                                    break;
                                if (True(e.text[WineNo].flags & FLAGS_HARD_RET))
                                    BegCol++;
                                AftNdx = WineNo;
                            }
                        }
                        else break;
                    }
                }
                WineNo++;
                // The start value and decorations come from the bullet of AftNdx, not of the
                // current paragraph. With start 3 and two earlier same-level paragraphs ending in
                // hard returns, BegCol is 2 + 3 = 5, which NumberType 0 renders as "5".
                j = e.PfmtId[e.text[AftNdx].pfmt].BltId;
                BegCol += e.TerBlt[j].start;
                s = "";
                // NumberType 1 and 2 go through AlphaFormat, and 3 and 4 through romanize, each
                // with a true or false flag. Type 0 is decimal. Type 5 maps the count to a letter
                // from 'A' (1 gives "A", 3 gives "C") except on heading styles. Any other case
                // leaves s empty.
                if (e.TerBlt[i].NumberType == 1)
                    s = AlphaFormat(BegCol, true);
                else if (e.TerBlt[i].NumberType == 2)
                    s = AlphaFormat(BegCol, false);
                else if (e.TerBlt[i].NumberType == 3)
                    s = romanize(BegCol, true);
                else if (e.TerBlt[i].NumberType == 4)
                    s = romanize(BegCol, false);
                else if (e.TerBlt[i].NumberType == 0)
                    s = BegCol.ToString();
                else if (e.TerBlt[i].NumberType == 5 && !DoBullet)
                    s = string.Format("{0}", (char)('A' + BegCol - 1));
                // Roman-numeral types are drawn right-aligned against x; centring is never set on
                // this path.
                bRight = e.TerBlt[i].NumberType == 3 ||
                    e.TerBlt[i].NumberType == 4;
                // Outside HTML, the run's before-text is put in front and its after-character
                // appended; before-text "(", count 2 and after-character ')' give "(2)".
                if (!(e.HtmlMode))
                {
                    if (e.TerBlt[j].BefText.Length > 0)
                    {
                        sT = s;
                        s = e.TerBlt[j].BefText;
                        s += sT;
                    }
                    if (True((int)e.TerBlt[j].AftChar))
                    {
                        s += e.TerBlt[j].AftChar.ToString();
                    }
                }
                // A period is appended in HTML mode, or when the run has neither before-text nor
                // after-character, so a plain 4 becomes "4.".
                if (e.HtmlMode || (e.TerBlt[j].BefText.Length == 0 &&
                    e.TerBlt[j].AftChar == 0))
                {
                    s += ".";
                }
            }

            // A style line holding a single character shows no label.
            if (LineInfo(LineNo, Info.LIH_STYLE_LINE) && e.text[LineNo].len == 1)
                s = "";
            // The width is the sum of the label's character widths in the chosen font. It is both
            // the measured result and the value the overhang test below compares with the indent.
            nA = s.Length;
            for (j = 0; j < nA; j++)
                width += LwrCharWidth(NewNdx, true, s[j]);

            // With BULLET_NEXT_TAB set, the method neither measures nor draws.
            if (!True(e.TerBlt[i].flags & BULLET_NEXT_TAB))
            {
                // First-line indent in printer or screen units; its absolute value is the room
                // available to the left of the text.
                ScreenIndent = e.InPrinting ?
                    TwipsToUnitX(e.PfmtId[CurPara].FirstIndentTwips) :
                    TwipsToScrX(e.PfmtId[CurPara].FirstIndentTwips);
                // Measurement mode: the width is converted from screen units to twips before it is
                // returned in e.CrWidth.
                if (!DoDraw)
                {
                    e.DlgText1 = s;
                    e.DlgInt1 = NewNdx;
                    e.CrWidth = width;
                    e.CrWidth = ScrToTwipsX(e.CrWidth);
                    return (true);
                }
                // The vertical scroll offset is applied only in drawing mode, after the
                // measurement return.
                y += e.ScrYOffset;
                // When printing, the label is drawn with a transparent background, and the
                // previous mode is restored right after ExtTextOut.
                if (e.InPrinting)
                    OldBkMode = SetBkMode(gr, TRANSPARENT); 
                // A right-aligned label ends at x and a centred one is centred on it, using the
                // extent in the current font. A 30-unit label at x 100 starts at 70 when
                // right-aligned and at 85 when centred; x never goes below 0.
                if (bRight || bCenter)
                {
                    int bufWidth;
                    GetTextExtentPoint(gr, e.TerCurFont, s, s.Length, out BufSize);

                    if (e.InPrinting)
                        bufWidth = UnitToTwipsX(BufSize.cx);
                    else bufWidth = ScrToTwipsX(BufSize.cx);
                    if (bRight)
                        x -= BufSize.cx;
                    else if (bCenter)
                        x -= BufSize.cx/2;
                    if (x < 0) x = 0;
                }
                else if (False(e.text[LineNo].flags & FLAGS_AUTONUM_LIST) &&
                    width > Math.Abs(ScreenIndent))
                {
                    left = e.InPrinting ? e.PrtLeftMargin : 0;
                    // Other labels that are not auto-numbered and are wider than the first-line
                    // indent shift left by the overhang. Width 50 with indent 30 moves x left by
                    // 20, clamped at 0.
                    x -= width - Math.Abs(ScreenIndent);
                    if (x < 0) x = 0;
                }

                // On a right-to-left screen with line segments, x is mirrored by RtlX using the
                // label's measured extent, and RTL reading is forced.
                if (e.ScrRtl && True(e.pScrSeg) &&
                    True(e.text[LineNo].flags2 & FLAGS2_BIDI))
                {
                    GetTextExtentPoint(gr, e.TerCurFont, s, s.Length, out BufSize);
                    x = RtlX(x, BufSize.cx, e.CurFrame, default(tc.StrLineSeg));
                    ExtTextFlags |= ETO_RTLREADING;
                }
                // With OPFLAGS2_HTML_FILTERING set, a metafile comment describing the PDF font is
                // recorded before the text. Its vertical value is the printer base height minus
                // the offset value. The base-height adjustment is added for superscript and
                // subtracted for subscript and list-anchor styles.
                if (True(e.TerOpFlags2 & OPFLAGS2_HTML_FILTERING))
                {
                    int yFont = e.PrtFont[NewNdx].BaseHeight -
                        e.PrtFont[NewNdx].OffsetVal;

                    if (True(e.TerFont[NewNdx].style & STY_SUPER))
                        yFont += e.PrtFont[NewNdx].BaseHeightAdj;
                    else if (True(e.TerFont[NewNdx].style & STY_SUB))
                        yFont -= e.PrtFont[NewNdx].BaseHeightAdj;
                    if (True(e.TerFont[NewNdx].style & STY_HTML_LIST_ANCHOR))
                        yFont -= e.PrtFont[NewNdx].BaseHeightAdj;
                    tc.StrPdfFontId pdfFont = new tc.StrPdfFontId(NewNdx,
                        e.TerFont[NewNdx].expand, false, 0, yFont,
                        e.TerFont[NewNdx].ScaleX);
                    pdfFont.CellId = e.text[LineNo].cid;
                    pdfFont.NonStruct = e.PrtHideText;
                    pdfFont.BkColor = ToColorRef(e.TerFont[NewNdx].TextBkColor);
                    pdfFont.YAdj = e.PrtFont[NewNdx].YAdj;
                    pdfFont.artifact = e.PrtArtifact;
                    gr.AddMetafileComment(pdfFont.ToByteArray());
                }
                // No spacing array is passed, so character advances come from the selected font.
                ExtTextOut(gr, x, y, ExtTextFlags, s.ToCharArray(), nA, (int[])null);
                if (e.InPrinting)
                    SetBkMode(gr, OldBkMode);
                // The label is underlined when its final font has an underline style. The line
                // sits one point (two in print) below the base height minus its adjustment, and
                // spans the label's measured extent.
                if (True(e.TerFont[NewNdx].style & (STY_UNDERLINE | STY_DOUBLE_UL)))
                {
                    ptSz = (e.InPrinting ? PointsToUnitY(1) : PointsToScrY(1));
                    left = 0;
                    GetTextExtentPoint(gr, e.TerCurFont, s, s.Length, out BufSize);
                    if (e.InPrinting)
                        ptSz = ptSz * 2;
                    if (e.InPrinting)
                        y += e.PrtFont[NewNdx].BaseHeight -
                            e.PrtFont[NewNdx].BaseHeightAdj + ptSz;
                    else
                        y += e.TerFont[NewNdx].BaseHeight -
                            e.TerFont[NewNdx].BaseHeightAdj + ptSz;
                    // When the line's first character is itself underlined and a tab-width record
                    // exists, the underline is stretched to the stored list-text width, converted
                    // to screen units when not printing.
                    left = GetCurCfmt(LineNo, 0);
                    if (True(e.TerFont[left].style & (STY_UNDERLINE | STY_DOUBLE_UL)))
                    {
                        if (e.text[LineNo].tabw != null)
                        {
                            k = e.text[LineNo].tabw.ListTextWidth;
                            if (!e.InPrinting)
                                k = UnitToScrX(k);
                            BufSize.cx = k;
                        }
                    }
                    Pen hPen = new Pen(e.TerFont[NewNdx].TextColor);

                    DrawShadowLine(gr, x, y, x + BufSize.cx, y, hPen, null);
                    // Double underline adds a second stroke 30 twips lower.
                    if (True(e.TerFont[NewNdx].style & STY_DOUBLE_UL))
                    {
                        if (e.InPrinting)
                            y += TwipsToUnitY(30);
                        else y += TwipsToScrY(30);
                        DrawShadowLine(gr, x, y, x + BufSize.cx, y, hPen, null);
                    }
                    hPen.Dispose();
                }
            }
            return (true);
        }

        /// <summary>
        /// Fills one tab's rectangle from e.NextX across width units and advances e.NextX. It then
        /// draws the tab's leader and any underline of the current font across it. With
        /// e.ShowParaMark set, it also marks the tab with a small arrow.
        /// </summary>
        internal bool WriteTab(Graphics gr,
            int line, 
            int y, int RectY, int height, int BaseHeight, int width)
        {
            int TabId, TabBeg, i, NextTabBeg, LineY;
            RECT rcX;
            byte TabFlags;
            // a starts as the current x and is reused later as the loop counter for the arrow
            // points.
            int a = e.NextX;

            TabId = e.PfmtId[e.text[line].pfmt].TabId;

            // In page mode, the x passed to GetTabPos is made relative to the current frame's left
            // edge plus its left spacing.
            if (e.TerArg.PageMode)
                a -= (e.frame[e.CurFrame].x + e.frame[e.CurFrame].SpaceLeft);
            GetTabPos(e.text[line].pfmt, e.TerTab[TabId],
                a, out TabBeg, out NextTabBeg, out TabFlags, true);
            // Only the leader flags from GetTabPos are used; they stay in e.TabFlags while the tab
            // is painted and are cleared at the end.
            e.TabFlags = TabFlags;
            e.NextTab++;
            rcX.left = e.NextX;
            e.NextX = rcX.right = rcX.left + width;
            rcX.top = RectY; rcX.bottom = RectY + height;
            // Fills the tab's background without text.
            TerTextOut(gr, e.NextX, y, rcX, null, 0, null, 0);
            if (e.ShowParaMark)
            {
                int x, x1, y1, rl, bw;
                Point[] ArrowUp = new Point[3];

                // The arrow's shaft is up to 10 units, centred in the tab, with a head 4 units
                // long and 2 units to each side at its right end. For a 40-wide tab at left 100 it
                // runs from 115 to 125; a tab of zero width gets no arrow.
                bw = 10;
                rl = 4;
                x = rcX.left + (rcX.right - rcX.left) / 2 - bw / 2;
                if (x < rcX.left) { x = rcX.left; bw = rcX.right - rcX.left; }
                x1 = x + bw;
                if (x1 > rcX.right) x1 = rcX.right;
                if (x1 - x > bw / 2)
                {
                    // The arrow sits two thirds of the base height below the rectangle top, and at
                    // least one unit inside it.
                    y1 = rcX.top + (2 * BaseHeight) / 3;
                    if (y1 <= rcX.top) y1 = rcX.top + 1;
                    DrawShadowLine(gr, x, y1, x1, y1, Pens.Black, null);
                    ArrowUp[0].X = x1; ArrowUp[0].Y = y1;
                    ArrowUp[1].X = x1 - rl; if (ArrowUp[1].X < rcX.left) ArrowUp[1].X = rcX.left;
                    ArrowUp[1].Y = y1 - rl / 2;
                    ArrowUp[2].X = x1 - rl; if (ArrowUp[2].X < rcX.left) ArrowUp[2].X = rcX.left;
                    ArrowUp[2].Y = y1 + rl / 2;
                    // On an RTL screen each arrow point is mirrored; a default segment is passed
                    // when there are no screen segments.
                    if (e.ScrRtl)
                    {
                        for (a = 0; a < 3; a++)
                            ArrowUp[a].X =
                                RtlX(ArrowUp[a].X, 0, e.CurFrame, !True(e.pScrSeg) ?
                                default(tc.StrLineSeg) : e.pScrSeg[e.CurScrSeg]);
                    }
                    OurFillPolygon(gr, Brushes.Black, Color.Black, ArrowUp);
                }
            }
            // Dot leaders run along the baseline, kept strictly inside the rectangle.
            if (e.TabFlags == TAB_FLAG_DOT)
            {
                LineY = RectY + BaseHeight;
                if (LineY <= RectY) LineY = RectY + 1;
                if (LineY >= rcX.bottom) LineY = rcX.bottom - 1;
                DrawDottedLine(gr, rcX.left, LineY, rcX.right, LineY, e.CurForeColor);
            }
            else if (e.TabFlags == TAB_FLAG_HIP)
            {
                // Dashed leader: pen width 2 for bold text and 0 otherwise, with dash and gap each
                // a third of the base height. It is drawn at two thirds of the base height, so
                // base height 18 gives 6-unit dashes at 12.
                int btwnWidth = True(e.TerFont[e.CurFmtId].style & STY_BOLD) ? 2 : 0;
                Pen pDrawPen = new Pen(e.CurForeColor, btwnWidth);
                pDrawPen.DashPattern = new float[] { BaseHeight / 3f, BaseHeight / 3f };
                LineY = RectY + (2 * BaseHeight) / 3;
                if (LineY <= RectY) LineY = RectY + 1;
                if (LineY >= rcX.bottom) LineY = rcX.bottom - 1;
                DrawShadowLine(gr, rcX.left, LineY, rcX.right, LineY, pDrawPen, null);
                pDrawPen.Dispose();
            }
            else if (e.TabFlags == TAB_FLAG_UL)
            {
                int btwnWidth = True(e.TerFont[e.CurFmtId].style & STY_BOLD) ? 1 : 0;
                Pen pDrawPen = new Pen(e.CurForeColor, btwnWidth);
                LineY = RectY + BaseHeight;
                if (LineY <= RectY) LineY = RectY + 1;
                if (LineY >= rcX.bottom) LineY = rcX.bottom - 1;
                DrawShadowLine(gr, rcX.left, LineY, rcX.right, LineY, pDrawPen, null);
                if (True(e.TerFont[e.CurFmtId].style & STY_DOUBLE_UL))
                {
                    LineY = LineY + 2;
                    DrawShadowLine(gr, rcX.left, LineY, rcX.right, LineY, pDrawPen, null);
                }
                pDrawPen.Dispose();
            }
            // Separately from the leader, visible underline styles of the current font are drawn
            // across the tab; an automatic underline colour falls back to the foreground colour.
            if (!(HiddenText(e.CurFmtId)))
            {
                var currentUnderLineColor = IsSameColor(e.TerFont[e.CurFmtId].UlineColor, tc.CLR_AUTO) ?
                    e.CurForeColor :
                    e.TerFont[e.CurFmtId].UlineColor;
                Pen pDrawPen = new Pen(currentUnderLineColor, 0);
                if (True(e.TerFont[e.CurFmtId].style & (STY_UNDERLINE | STY_DOTUL)))
                {
                    // y is recomputed as one unit below the baseline plus the scroll offset, and
                    // clamped inside the rectangle.
                    y = RectY + BaseHeight + e.ScrYOffset + 1;
                    if (y >= rcX.bottom) y = rcX.bottom - 1;
                    if (True(e.TerFont[e.CurFmtId].style & STY_UNDERLINE))
                        DrawShadowLine(gr, rcX.left, y, rcX.right, y, pDrawPen, null);
                    if (True(e.TerFont[e.CurFmtId].style & STY_DOTUL))
                        DrawDottedLine(gr, rcX.left, y, rcX.right, y,
                            currentUnderLineColor);
                }
                else if (True(e.TerFont[e.CurFmtId].style & STY_DOUBLE_UL))
                {
                    DrawShadowLine(gr, rcX.left, y + e.TerFont[e.CurFmtId].BaseHeight,
                        rcX.right, y + e.TerFont[e.CurFmtId].BaseHeight, pDrawPen, null);
                    DrawShadowLine(gr, rcX.left, y + e.TerFont[e.CurFmtId].BaseHeight + 2,
                        rcX.right, y + e.TerFont[e.CurFmtId].BaseHeight + 2, pDrawPen, null);
                }
                else if (True(e.TerFont[e.CurFmtId].style & STY_UNDERWAVE))
                {
                    y = RectY + BaseHeight + e.ScrYOffset + 1;
                    // A wavy underline is drawn as a straight line raised by two thirds of half
                    // the font's base height, at least 1. Base height 18 gives 18/2*2/3 = 6.
                    i = e.TerFont[e.CurFmtId].BaseHeight / 2 * 2 / 3;
                    if (i < 1) i = 1;
                    y -= i;
                    if (y >= rcX.bottom) y = rcX.bottom - 1;
                    DrawShadowLine(gr, rcX.left, y, rcX.right, y, pDrawPen, null);
                }
                pDrawPen.Dispose();
            }
            // Clearing e.TabFlags keeps this tab's leader style from carrying over to later
            // painting.
            e.TabFlags = 0;

            return (true);
        }

        /// <summary>
        /// Outputs one space across width units from e.NextX and advances e.NextX. It then draws a
        /// centred dot for the space: a filled square when its size is 4 units or less, and a
        /// filled ellipse otherwise.
        /// </summary>
        internal bool WriteSpace(Graphics gr, int line, int y,
            int RectY, int height, int BaseHeight, int width)
        {
            RECT rcX;
            int n;
            char[] charText = new char[2];

            rcX.left = e.NextX;
            e.NextX = rcX.right = rcX.left + width;
            rcX.top = RectY; rcX.bottom = RectY + height;
            charText[0] = ' ';
            // The space is drawn with an offset of BaseHeight minus e.SpaceBef.
            TerTextOut(gr, e.NextX, y, rcX, charText, 1, null,
                BaseHeight - e.SpaceBef);
            // The dot's size is a quarter of the font's base height, kept below width and at least
            // 1. Base height 20 and width 8 give 5, starting at left + 4 - 2.
            n = e.TerFont[e.CurFmtId].BaseHeight / 4;
            if (n >= width)
                n = width - 1;
            if (n < 1) n = 1;
            rcX.left = rcX.left + (width / 2) - (n / 2);
            rcX.right = rcX.left + n;
            // The dot's top sits half the font's base height above the row's baseline.
            rcX.top = rcX.top + BaseHeight -
                e.TerFont[e.CurFmtId].BaseHeight / 2;
            rcX.bottom = rcX.top + n;
            // On an RTL screen the dot moves one unit left before it is mirrored.
            if (e.ScrRtl && e.pScrSeg != null)
            {
                rcX.left = rcX.left - 1;
                rcX.right = rcX.right - 1;
                RtlRect(ref rcX, e.CurFrame, e.pScrSeg[e.CurScrSeg]);
            }
            if (n <= 4)
            {
                OurFillRectangle(gr, e.CurForeColor, rcX);
            }
            else
            {
                OurEllipse(gr, true, e.CurForeColor, null, rcX);
            }
            return (true);
        }

        /// <summary>
        /// Fills the gap from e.NextX to the paragraph frame's left edge, then the frame's own
        /// width, moving e.NextX past both. The sum of the two screen widths is stored in the
        /// line's tab-width record as FrameScrWidth.
        /// </summary>
        internal bool WriteFrameSpace(Graphics gr,
            int line, int y, int height)
        {
            int btwnWidth, width, x;
            RECT rcX;
            bool NoShade;

            // Floating-table lines get no fill, but e.NextX and FrameScrWidth are still updated.
            NoShade = True(e.text[line].flags2 & FLAGS2_FLOAT_TABLE);

            dm("WriteFrameSpace");
            // The frame's position is offset by the line's x and converted to screen units; a
            // frame to the left of e.NextX gives a zero gap.
            x = e.text[line].tabw.FrameX;
            x += e.text[line].x;
            btwnWidth = (UnitToScrX(x)) - e.NextX;
            if (btwnWidth < 0) btwnWidth = 0;
            width = UnitToScrX(e.text[line].tabw.FrameWidth);
            e.text[line].tabw.FrameScrWidth = btwnWidth + width;
            if (btwnWidth > 0)
            {
                rcX.left = e.NextX;
                e.NextX = rcX.right = rcX.left + btwnWidth;
                rcX.top = y; rcX.bottom = y + height;
                // Colours are taken from format 0 on e.TerGr before each fill.
                SetColor(e.TerGr, 'T', 0);
                if (!NoShade)
                {
                    TerTextOut(gr, e.NextX, y, rcX, null, 0, null, 0);
                }
            }
            if (width > 0)
            {
                rcX.left = e.NextX;
                e.NextX = rcX.right = rcX.left + width;
                rcX.top = y; rcX.bottom = y + height;
                SetColor(e.TerGr, 'T', 0);
                // e.ParaFrameSpace is raised only around the frame-width fill and lowered right
                // after it.
                e.ParaFrameSpace = true;
                if (!NoShade)
                {
                    TerTextOut(gr, e.NextX, y, rcX, null, 0, null, 0);
                }
                e.ParaFrameSpace = false;
            }
            return (true);
        }

        /// <summary>
        /// Blanks the row from x to LastX for height units using format 0's colours. e.CurFmtId,
        /// e.ScrRtl and the op flags are restored afterwards. It returns early when the span or
        /// height is empty.
        /// </summary>
        internal bool ClearEOL(Graphics gr, int x, int y,
            int LastX, int height, bool ClearBknd)
        {
            RECT rcX;
            int n;
            int winBot = (e.TerWinOrgY + e.TerWinHeight);
            bool bRtl = e.ScrRtl;

            dm("ClearEOL");
            if (x == LastX || height == 0)
                return (true);
            // On an RTL screen both ends are mirrored within the current frame and swapped if
            // needed, and RTL is switched off while the rectangle is output. With frame ScrX 0 and
            // width 500, x 100 and LastX 400 become 400 and 100, then swap back to 100 and 400.
            if (e.ScrRtl && e.pScrSeg != null)
            {
                int width = e.frame[e.CurFrame].width;
                int ScrX = e.frame[e.CurFrame].ScrX;
                x = ScrX + (width - (x - ScrX));
                LastX = ScrX + (width - (LastX - ScrX));
                if (x > LastX) SwapInts(ref x, ref LastX);
                e.ScrRtl = false;
            }

            rcX.left = x;
            // For rows above the window's bottom, the rectangle is clipped to the window's left
            // edge and to one unit past its right edge; a right edge exactly at the window edge is
            // also pushed one unit out.
            if (rcX.left < e.TerWinOrgX && y < winBot)
                rcX.left = e.TerWinOrgX;
            rcX.top = y; rcX.right = LastX;
            if (rcX.right == e.TerWinOrgX + e.TerWinWidth)
                rcX.right = rcX.right + 1;
            if (rcX.right > e.TerWinOrgX + e.TerWinWidth + 1 && y < winBot)
                rcX.right = e.TerWinOrgX + e.TerWinWidth + 1;
            rcX.bottom = y + height;
            // An empty rectangle after clipping returns at once, restoring the saved RTL flag.
            if (rcX.right <= rcX.left || rcX.bottom <= rcX.top)
            {
                e.ScrRtl = bRtl;
                return (true);
            }
            n = e.CurFmtId;
            e.CurFmtId = 0;
            SetColor(gr, 'T', (ushort)e.CurFmtId);
            // OPFLAGS_CALC_FONTS is set only when ClearBknd is true, and OPFLAGS_CLEAR_EOL always;
            // both last only for the output call and are reset through ResetTerOpFlag.
            if (ClearBknd)
                e.TerOpFlags |= OPFLAGS_CALC_FONTS;
            e.TerOpFlags |= OPFLAGS_CLEAR_EOL;
            // Rows below the window are output directly; visible rows go through WriteSpaceRect so
            // paragraph-frame shading is split.
            if (y > e.TerWinOrgY + e.TerWinHeight)
                TerTextOut(gr, x, y, rcX, null, 0, null, 0);
            else WriteSpaceRect(gr, rcX);
            e.TerOpFlags = ResetTerOpFlag(OPFLAGS_CLEAR_EOL);
            if (ClearBknd)
                e.TerOpFlags = ResetTerOpFlag(OPFLAGS_CALC_FONTS);
            e.CurFmtId = n;
            e.ScrRtl = bRtl;
            return (true);
        }

        /*------------------------------------------------------------------------------------
         *  The Hard Part of Painting Clean White Spaces...
         *    The gray rectangles around current paragraph frames should not be colored
         *    across PageMode text frame borders...
         *---------------------------------------------------------------------------------*/
        internal bool WriteSpaceRect(Graphics gr, RECT rect)
        {
            // Splitting happens only in page mode with paragraph frames present, and only when the
            // current frame is not a paragraph frame, has no border and there is no background
            // picture. In every other case the whole rectangle is filled at once.
            int FrameLeft, FrameWidth, FrameSpace;
            RECT b;

            if (!e.TerArg.PageMode
                 || !e.ContainsParaFrames
                 || (e.frame[e.CurFrame].ParaFrameId > 0
                 || True(e.frame[e.CurFrame].flags & FRAME_BORDER)
                 || e.BkPictId > 0))
            {
                TerTextOut(gr, rect.left, rect.top, rect, null, 0, null, 0);
                return (true);
            }
            // The frame's offset and width come back in non-screen units and are converted with
            // UnitToScrX relative to rect.left; when both are zero, the rectangle is filled whole.
            GetFrameSpace(-1, rect, out FrameLeft, out FrameWidth, out FrameSpace);
            if (FrameLeft == 0 && FrameWidth == 0)
            {
                TerTextOut(gr, rect.left, rect.top, rect, null, 0, null, 0);
                return (true);
            }
            FrameLeft = (rect.left + UnitToScrX(FrameLeft));
            FrameWidth = UnitToScrX(FrameWidth);
            // Up to three pieces are filled, each clipped to rect.right: before the frame, over
            // the frame with e.ParaFrameSpace raised, and after it. A rect from 0 to 300 with a
            // frame at 100 and width 50 gives 0–100, 100–150 and 150–300.
            b.top = rect.top; b.bottom = rect.bottom;
            /*** First, unshaded area before the frame... ***/
            if (FrameLeft > rect.left)
            {
                b.left = rect.left; b.right = FrameLeft;
                if (b.right > rect.right) b.right = rect.right;
                TerTextOut(gr, b.left, b.top, b, null, 0, null, 0);
            }
            /*** Next, shaded area over the frame... ***/
            if (FrameWidth > 0 && FrameLeft < rect.right)
            {
                b.left = FrameLeft; b.right = FrameLeft + FrameWidth;
                if (b.right > rect.right) b.right = rect.right;
                e.ParaFrameSpace = true;
                if (e.BkPictId == 0)
                    TerTextOut(gr, b.left, b.top, b, null, 0, null, 0);
                e.ParaFrameSpace = false;
            }
            /*** Remaining unshaded area opto the end of the rect... ***/
            if (FrameLeft + FrameWidth < rect.right)
            {
                b.left = FrameLeft + FrameWidth; b.right = rect.right;
                TerTextOut(gr, b.left, b.top, b, null, 0, null, 0);
            }
            return (true);
        }

        /// <summary>
        /// Handles a vertical thumb position taken from the high word of wParam. Print preview
        /// scrolls by preview pages and page mode by page layout. Otherwise the position maps
        /// proportionally to a line, which becomes the first displayed line before repainting;
        /// nothing happens when the position equals e.VerScrollPos.
        /// </summary>
        internal bool VerThumbPos(int wParam)
        {
            int j;
            if (e.InPrintPreview)
                PreviewPageVert(HIWORD(wParam));
            else if ((ushort)e.VerScrollPos != HIWORD(wParam))
            {
                if (e.TerArg.PageMode)
                    PgmPageVert(HIWORD(wParam));
                else
                {
                    // j is the scroll range left after subtracting the thumb size. With j 1000 and
                    // position 500, the target line is 1 + half of LastScrollBeginLine().
                    j = UNIT_MAX + 1 - e.VerThumbSize;
                    TerPosLine2(1 + MulDiv(LastScrollBeginLine(), HIWORD(wParam), j), false);
                    e.BeginLine = e.CurLine;
                    e.CurRow = 0;
                    PaintTer();
                }
            }
            return (true);
        }

        /// <summary>
        /// Shows a small box near the window's right edge with the number of the page that scroll
        /// position pos maps to. Returns false when pages are not shown, when the box would not
        /// fit, or when the box is hidden and pos equals the current scroll position. The box is
        /// repainted only when the page changes.
        /// </summary>
        internal bool DrawPageBox(Graphics gr, int pos)
        {
            int i, len, j;
            Pen hWhitePen = Pens.White, hBlackPen = Pens.Black;
            bool bWhitePen = false;
            string TempChar;
            int NewPos = UNIT_MAX + 1 - e.VerThumbSize;
            
            if (!e.PagesShowing || e.TotalPages < 1)
                return (false);
            if (!(e.PageBoxShowing) && pos == e.VerScrollPos)
                return (false);
            // pos is scaled over the total scroll height (all page heights minus the window
            // height), then page heights are summed until they pass that offset. With three
            // 1000-unit pages, a 500-unit window and pos at half range, j is 1250 and i ends at 1,
            // the second page; with no break, i is the last page.
            len = SumPageScrHeight(0, e.TotalPages) - e.TerWinHeight;
            j = MulDiv(len, pos, NewPos);
            len = 0;
            for (i = 0; i < e.TotalPages - 1; i++)
            {
                len += GetScrPageHt(i);
                if (len > j)
                    break;
            }
            // The box is one and a half ruler-font heights tall and 1100 twips wide, inset an
            // eighth of that width from the window's right edge.
            len = e.RulerFontHeight * 3 / 2;
            j = TwipsToOrigScrX(1100);
            if (!(e.PageBoxShowing))
            {
                // The box's top follows pos proportionally down the window, stays below the top
                // edge, and is pulled up if the bottom would pass the window's bottom.
                e.PageBoxRect.top = e.TerWinOrgY + pos * e.TerWinHeight / (UNIT_MAX + 1);
                if (e.PageBoxRect.top <= e.TerWinOrgY) e.PageBoxRect.top = e.TerWinOrgY + 1;
                if (e.TerWinHeight <= len) return (false);
                e.PageBoxRect.bottom = e.PageBoxRect.top + len;
                if (e.PageBoxRect.bottom >= e.TerWinOrgY + e.TerWinHeight)
                {
                    e.PageBoxRect.bottom = e.TerWinOrgY + e.TerWinHeight - 1;
                    e.PageBoxRect.top = e.PageBoxRect.bottom - len;
                }
                e.PageBoxRect.right = e.TerWinOrgX + e.TerWinWidth - j / 8;
                e.PageBoxRect.left = e.PageBoxRect.right - j;
                if (e.PageBoxRect.left < e.TerWinOrgX) return (false);
                // BoxPage -1 ensures the first call paints the box.
                e.BoxPage = -1;
                e.PageBoxShowing = true;
            }
            if (i != e.BoxPage)
            {
                // On a white page the light edge of the box is drawn gray so it stays visible.
                if (PageColor() == Color.White)
                {
                    hWhitePen = new Pen(ToColor(175, 175, 175)); 
                    bWhitePen = true;
                }
                Brush hBrush = new SolidBrush(ToColor(255, 255, 225));
                gr.FillRectangle(hBrush,  ToRectangle(e.PageBoxRect));
                hBrush.Dispose();
                DrawShadowBox(gr, e.PageBoxRect.left, e.PageBoxRect.top,
                    e.PageBoxRect.right, e.PageBoxRect.bottom, hWhitePen, hBlackPen);
                // The label is message 203 followed by either the page's display number or its
                // one-based index.
                if (True(e.TerFlags2 & TFLAG2_USE_TE_DISPLAYED_PAGE_NO))
                    TempChar = e.MsgString[203] + e.PageInfo[i].DispNbr.ToString();
                else TempChar = e.MsgString[203] + (i + 1).ToString();
                gr.DrawString(TempChar, e.RulerFont, Brushes.Black, 
                    new PointF((float)(e.PageBoxRect.left + (j / 8)), (float)(e.PageBoxRect.top + (e.RulerFontHeight / 4))));
                e.BoxPage = i;
            }
            // Only a pen created here is disposed; the stock pens are left alone.
            if (bWhitePen) hWhitePen.Dispose();
            return (true);
        }

        /// <summary>
        /// Returns the highlighted range through the four outputs; when nothing is highlighted they
        /// are all zero and the result is false. HilightType 1 is reported as whole lines, from
        /// column 0 to the end line's length. The control is created first if its handle does not
        /// exist.
        /// </summary>
        public bool TerGetSelection(out int pBegLine, out int pBegCol,
        out int pEndLine, out int pEndCol)
        {
            if (!e.IsHandleCreated)
                e.TerCreateControl();
            pEndCol = pEndLine = pBegCol = pBegLine = 0;
            if (e.HilightType == 0) return (false);
            pBegLine = e.HilightBegRow;
            pBegCol = e.HilightBegCol;
            pEndLine = e.HilightEndRow;
            pEndCol = e.HilightEndCol;
            if (e.HilightType == 1)
            {
                pBegCol = 0;
                pEndCol = e.text[e.HilightEndRow].len;
            }
            return (true);
        }

        /// <summary>
        /// Sets a HilightType 2 range. A negative FirstCol or LastCol means the matching line
        /// argument is an absolute offset, which AbsToRowCol converts. With repaint, a
        /// one-character selection on a picture without a control shows drag handles instead of a
        /// full repaint.
        /// </summary>
        public bool SelectTerText(int FirstLine, int FirstCol, int LastLine,
        int LastCol, bool repaint)
        {
            int TempX, CurFmtId;
            bool isSame;

            if (!e.IsHandleCreated)
                e.TerCreateControl();
            if (FirstCol < 0)   /** In this case, read the offsets as ABS offsets **/
            {
                TempX = FirstLine;
                AbsToRowCol(TempX, out FirstLine, out FirstCol);
            }
            if (LastCol < 0)
            {
            /** If a true, no-space CRLF is selected, highlight the return char **/
                TempX = LastLine;
                AbsToRowCol(TempX, out LastLine, out LastCol);
                isSame = (FirstLine == LastLine && FirstCol == LastCol);
                if (!(isSame) && e.TerArg.WordWrap && LastCol == 0 && LastLine > 0 &&
                   LineEndsInBreak(LastLine - 1))
                {
                    LastLine--;
                    LastCol = e.text[LastLine].len;
                }
            }
            e.HilightType = 2;
            e.HilightBegRow = FirstLine;
            e.HilightBegCol = FirstCol;
            e.HilightEndRow = LastLine;
            e.HilightEndCol = LastCol;
            // Both flags are cleared for every new selection.
            e.HilightBegBeyondLine = false;
            e.StretchHilight = false;
            if (repaint)
            {
                CurFmtId = GetCurCfmt(e.HilightBegRow, e.HilightBegCol);
                e.PictureClicked = false;
                if (True(e.TerFont[CurFmtId].style & STY_PICTURE) &&
                    e.TerFont[CurFmtId].ctl == null)
                {
                    int HilightBegAbs = RowColToAbs(e.HilightBegRow, e.HilightBegCol);
                    int HilightEndAbs = RowColToAbs(e.HilightEndRow, e.HilightEndCol);
                    // A picture counts as clicked only when the range covers exactly one character
                    // position starting on it.
                    if (HilightEndAbs == HilightBegAbs + 1)
                        e.PictureClicked = true;
                }
                // Drag handles are shown only when TFLAG2_SEPARATE_GRAPHICS_FLTR is clear in
                // e.TerFlags; otherwise the control repaints.
                if (e.PictureClicked && False(e.TerFlags & TFLAG2_SEPARATE_GRAPHICS_FLTR))
                {
                    e.PictureHilighted = false;
                    ShowPictureDragObjects(CurFmtId);
                }
                else PaintTer();
            }
            return (true);
        }

        /// <summary>
        /// Setting HilightType to 0 makes TerGetSelection report no selection; the stored row and
        /// column fields keep their old values.
        /// </summary>
        public bool DeselectTerText(bool repaint)
        {
            if (!e.IsHandleCreated)
                e.TerCreateControl();
            e.HilightType = 0;
            e.HilightBegBeyondLine = false;
            if (repaint)
                PaintTer();
            return (true);
        }
    }
}
