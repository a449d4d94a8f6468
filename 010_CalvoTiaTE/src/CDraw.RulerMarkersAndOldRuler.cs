/*
 * Draws the horizontal and vertical rulers and records their draggable handles, and passes
 * highlight rectangles, bitmap copies and text output through right-to-left mirroring and frame
 * rotation before they reach the device. The ruler code works in screen pixels: one whole step is
 * ScrResX or ScrResY, or that value times 10 over InchesToMm(1) when bit 2 of TerFlags is set,
 * with half and eighth subdivisions drawn as shorter ticks. OldDrawRuler paints into an off-screen
 * strip bitmap, copies it to the window and fills slots of the shared e.DragObj array. SaveHlLine,
 * AddHlSeg, OurBitBlt and OurExtTextOut read e.ScrRtl, e.pScrSeg, e.CurScrSeg, e.CurFrame and
 * e.ScrFrameAngle, so callers must set these first. RedrawNonText repaints the rulers, status and
 * border margins picked by a bit mask.
 */
#region

using System.Drawing;
using System.Drawing.Drawing2D;

#endregion

namespace CalvoTia.TE;

internal partial class CDraw : COp
{
    /// <summary>
    /// Draws a vertical ruler's number labels, half-step ticks and eighth-step ticks between BegY
    /// and EndY at column BegX. When EndY is above BegY, the ruler is drawn mirrored upward from
    /// BegY.
    /// </summary>
    internal void DrawVRulerMarkers
    (
        Graphics MemGr,
        int      BegX,   // window-relative-x
        int      BegY,   // window-relative-y
        int      EndY,   // window-relative-y
        Font     font,
        Pen      SolidPen,
        Pen      ShadowPen
    )
    {
        int     i;
        float   f, g;
        int     ScrResY = e.ScrResY;
        int     y, x;
        string  s;
        bool    Inverted = false;
        float   m11 = 0, m12 = -1, m21 = 1, m22 = 0, dx, dy;
        Matrix  m = MemGr.Transform;
        var     Sf = new StringFormat();
        int     t;

        // Example: BegY=100, EndY=40 gives t=60 and EndY=160, so the loops still walk 100..160,
        // and each position is reflected as BegY-(x-BegY); x=130 is drawn at y=70.
        if (EndY < BegY) // ruler that goes from 0 to -n rows
        {
            t      = BegY - EndY;
            Inverted = true;
            EndY   = BegY + t;
        }
        
        f = BegY;
        g = ScrResY;
        // Metric mode scales the step by 10/InchesToMm(1) instead of using the raw pixels-per-inch
        // value.
        if (True(e.TerFlags & 2)) g = g * 10 / InchesToMm(1);
        i         = 0;
        Sf.Alignment = StringAlignment.Center;

        // One label per whole step; i counts steps from 0, and the label at BegY itself is skipped
        // by the f > BegY test.
        while (f <= EndY)
        {
            // The float position is scaled by ten and passed through RoundInt with 10 before
            // dividing back, so accumulated float steps land on whole pixels.
            x = RoundInt((int) (f * 10), 10) / 10;
            s = i.ToString();
            if (Inverted)
            {
                int t2 = x - BegY;
                y = BegY - t2;
            }
            else
                y = x;
            if (f > BegY)
            {
                // The rotated transform is wrapped in Save/Restore so the following ticks and
                // later callers keep the original transform. The matrix maps (x,y) to (y+dx,
                // dy-x), so the label text runs upward along the ruler; only the offsets of the
                // old transform are kept.
                GraphicsState sta = MemGr.Save();
                dx             =  m.OffsetX + BegX;
                dy             =  m.OffsetY + y;
                MemGr.Transform = new Matrix(m11, m12, m21, m22, dx, dy);
                MemGr.DrawString(s, font, Brushes.Black, new Point(0, 0), Sf);
                MemGr.Restore(sta);
            }
            f += g;
            i++;
        } // while

        // Half-step ticks: even counts fall on whole steps, where the label sits, so only odd
        // counts draw a tick.
        g = ScrResY / 2f;
        if (True(e.TerFlags & 2)) g = g * 10 / InchesToMm(1);
        f = BegY + g;
        i = 0;
        while (f < EndY)
        {
            i++;
            if (i % 2 != 0)
            {
                x = RoundInt((int) (f * 10), 10) / 10;
                if (Inverted)
                {
                    int t2 = x - BegY;
                    y = BegY - t2;
                }
                else
                    y = x;
                DrawShadowLine(MemGr, BegX + 5, y, BegX + 9, y, SolidPen, ShadowPen);
            }
            f += g;
        }

        // Eighth-step ticks skip every fourth count, which lands on a half or whole step. In
        // metric mode the factor 20 makes the step a quarter of the metric unit, since
        // ScrResY/8*20 equals ScrResY*10/4.
        g = ScrResY / 8f;
        if (True(e.TerFlags & 2)) g = g * 20 / InchesToMm(1);
        f = BegY + g;
        i = 0;
        while (f < EndY)
        {
            i++;
            if (i % 4 != 0)
            {
                x = RoundInt((int) (f * 10), 10) / 10;
                if (Inverted)
                {
                    int t2 = x - BegY;
                    y = BegY - t2;
                }
                else
                    y = x;
                DrawShadowLine(MemGr, BegX + 6, y, BegX + 7, y, SolidPen, ShadowPen);
            }
            f += g;
        }
    }

    /// <summary>
    /// Paints the horizontal ruler for the current line: numbered whole-step marks, half and eighth
    /// ticks, paragraph tab stops, default tab stops, and the left, first-line and right indent
    /// triangles. When CanObj holds, it also registers drag handles of types 5 to 8. With
    /// CanPostpone, it may defer itself by setting e.RulerPending.
    /// </summary>
    internal void OldDrawRuler(bool CanPostpone)
    {
        int  i, p, s, x, y, j, k, m3, LineSection, TabId;
        int  rvi, rvj, sbi;
        int  ScrResX;
        int  WidthScrX;
        int  OurWinOrgY;
        int  NetLeftUnitX;
        int  FrameId;
        float PosScrX;
        float InchscrX;
        string s2;
        RECT rect = new RECT();
        Pen Pen, PenShadow;
        Brush  rbr;
        MSG    msg;
        tc.StrTab tabs;
        Point[]   pt = new Point[3];
        int    DragPtSlot = default;
        Bitmap strip;
        Graphics stripGr;

        // Drag handles are only registered while bit 32768 of TerFlags7 is clear.
        bool CanObj = False(e.TerFlags7 & 32768);

        if (!e.TerArg.ruler) return;

        // Without an engaged caret, a forced repaint, a horizontal scroll or a highlight, the
        // ruler is only marked pending for a later draw.
        if (!e.CaretEngaged && !e.RepaintRuler && e.MessageId != WM_HSCROLL && e.HilightType == 0)
        {
            e.RulerPending = true;
            return;
        }
        
        // If the line position has not changed and a WM_CHAR (258) or WM_KEYDOWN (256) message is
        // queued, drawing is postponed; flag 2 is PM_NOYIELD, so the message is only peeked, not
        // removed.
        if (CanPostpone && e.RulerLineX == e.text[e.CurLine].x)
            if (PeekMessage(out msg, e.hTerWnd, 258, 258, 2) ||
                PeekMessage(out msg, e.hTerWnd, 256, 256, 2))
            {
                e.RulerPending = true;
                return;
            }

        // Records the section and line x so the postpone test above can tell whether the ruler
        // content could have changed.
        e.RulerPending = e.RepaintRuler = false;
        e.RulerSection = GetSection(e.CurLine);
        e.RulerLineX   = e.text[e.CurLine].x;

        // With a highlight active, the ruler shows the paragraph format of the first highlighted
        // row.
        if (e.HilightType != 0) e.CurPfmt = e.text[e.HilightBegRow].pfmt; 
        else e.CurPfmt = e.text[e.CurLine].pfmt;

        // Called with 5 and 9, which brackets the handle types 5 to 8 registered below, so older
        // ruler handles are cleared before new ones are added.
        DeleteDragObjects(5, 9);

        ScrResX        = e.ScrResX;
        LineSection    = GetSection(e.CurLine);
        // With borders shown, the ruler spans the full page width plus two border widths;
        // otherwise it spans the page width between the margins.
        if (e.BorderShowing)
            WidthScrX = (int) (ScrResX * e.TerSect1[LineSection].PgWidth) + 2 * UnitToScrX(e.LeftBorderWidth);
        else
            WidthScrX = (int) (ScrResX * (e.TerSect1[LineSection].PgWidth - e.TerSect[LineSection].LeftMargin
                                          - e.TerSect[LineSection].RightMargin));

        // The ruler always reaches at least the right edge of the visible window.
        if (WidthScrX < e.TerWinOrgX + e.TerWinWidth)
            WidthScrX = e.TerWinOrgX + e.TerWinWidth;
        
        FrameId       = GetFrame(e.CurLine);
        // A negative frame result falls back to frame 0, which also becomes e.CurFrame for the
        // RtlX calls below.
        if (FrameId < 0) FrameId = 0;
        e.CurFrame = FrameId;
        NetLeftUnitX  = e.frame[FrameId].x + e.frame[FrameId].SpaceLeft;

        TerResetClipRgn();

        // The strip rectangle uses document x coordinates, shifted by the ruler's offset from the
        // text window, with top 0 and the ruler's height.
        rect.left   = e.TerWinOrgX + (e.RulerRect.left - e.TerWinRect.left);
        rect.right  = e.TerWinOrgX + e.TerWinWidth + (e.RulerRect.right - e.TerWinRect.right);
        rvi         = rect.right - rect.left;

        rect.top    = 0;
        rect.bottom = e.RulerRect.bottom - e.RulerRect.top;
        OurWinOrgY  = e.TerWinOrgY + e.RulerRect.top - e.TerWinRect.top;

        // The bitmap is one pixel larger each way, and the translate by -rect.left lets all later
        // drawing use document x directly.
        strip   = new Bitmap(rect.right - rect.left + 1, rect.bottom - rect.top + 1, e.TerGr);
        stripGr = Graphics.FromImage(strip);
        stripGr.ResetTransform();
        stripGr.TranslateTransform(-rect.left, 0);

        SetTextColor(stripGr, Color.Black);
        SetBkMode(stripGr, TRANSPARENT);

        Pen       = Pens.Black;
        PenShadow = Pens.White;
        OurSetFont(stripGr, e.hRulerFont);

        rbr = new SolidBrush(e.StatusBkColor);
        stripGr.FillRectangle(
            rbr, new Rectangle(rect.left, 0, rect.right + 2 - rect.left, rect.bottom + 1 - rect.top));
        rbr.Dispose();

        DrawShadowLine(stripGr, rect.left, rect.top, rect.right, rect.top, Pen,
                       PenShadow);
        // j is the dividing line: whole-step marks and numbers sit above it, and tab and indent
        // marks hang below it, except the first-line indent triangle.
        j = rect.top + e.RulerFontHeight;
        DrawShadowLine(stripGr, rect.left, j, rect.right, j, Pen, PenShadow);

        // Bit 32 of the line's flags2 selects right-to-left drawing; pScrSeg is cleared so each
        // RtlX call below gets a fresh empty segment.
        e.ScrRtl       = True(e.text[e.CurLine].flags2 & 32);
        e.pScrSeg      = null;

        /*------------------------------------------------------  ruler marks */
        PosScrX = NetLeftUnitX;
        // Whole-step marks run the full upper band, from j up to rect.top.
        InchscrX = ScrResX;
        if (True(e.TerFlags & 2)) InchscrX = InchscrX * 10 / InchesToMm(1);
        y         = rect.top;
        m3        = 0;
        while (PosScrX <= WidthScrX)
        {
            x = RoundInt((int) (PosScrX * 10), 10) / 10;
            DrawShadowLine(stripGr, x, j, x, y, Pen, PenShadow);
            s2 = m3.ToString();
            rvj = x + 2;
            // In right-to-left mode, the label x is shifted left by 5 before mirroring so the
            // label sits beside the mirrored mark.
            if (e.ScrRtl)
                rvj = RtlX(rvj - 5, 0, FrameId, new tc.StrLineSeg());
            if (PosScrX > NetLeftUnitX)
                stripGr.DrawString(s2, e.RulerFont, Brushes.Black,
                                   new Point(rvj, y));
            PosScrX += InchscrX;
            m3++;
        }

        InchscrX = ScrResX / 2f;
        if (True(e.TerFlags & 2))
            InchscrX = InchscrX * 10 / InchesToMm(1);
        PosScrX = NetLeftUnitX + InchscrX;
        // Half ticks reach half the font height above j, and eighth ticks reach a third.
        y = j - e.RulerFontHeight / 2;
        while (PosScrX < WidthScrX)
        {
            x = RoundInt((int) (PosScrX * 10), 10) / 10;
            DrawShadowLine(stripGr, x, j, x, y, Pen, PenShadow);
            PosScrX += InchscrX;
        }

        // In metric mode, this step is a quarter of the metric unit, matching the vertical ruler.
        InchscrX = ScrResX / 8f;
        if (True(e.TerFlags & 2))
            InchscrX = InchscrX * 20 / InchesToMm(1);
        PosScrX = NetLeftUnitX + InchscrX;
        y = j - e.RulerFontHeight / 3;
        while (PosScrX < WidthScrX)
        {
            x = RoundInt((int) (PosScrX * 10), 10) / 10;
            DrawShadowLine(stripGr, x, j, x, y, Pen, PenShadow);
            PosScrX += InchscrX;
        }

        /*-------------------------------------------------------- paragraph tabs */
        if (e.EditingParaStyle)
            TabId = e.StyleId[e.CurSID].TabId;
        else
            TabId = e.PfmtId[e.CurPfmt].TabId;
        // The tab table comes from the style being edited or from the current paragraph format.
        tabs     = e.TerTab[TabId];

        for (i = 0; i < tabs.count; i++)
        {
            // Tab positions are stored in twips and are converted to screen pixels relative to the
            // frame's left text edge.
            p = tabs.pos[i];
            p = TwipsToScrX(p);
            p += NetLeftUnitX;
            // The stem length depends on tab type: type 2 reaches three quarters of the font
            // height, type 3 two thirds minus one, and all others two thirds.
            if (tabs.type[i] == 2)
                y = j + e.RulerFontHeight * 3 / 4;
            else if (tabs.type[i] == 3)
                y = j + e.RulerFontHeight * 2 / 3 - 1;
            else
                y = j + e.RulerFontHeight * 2 / 3;

            DrawShadowLine(stripGr, p, j, p, y, Pen, null);

            // The tab handle's hot rectangle spans 60 twips on each side of the stem and the band
            // below j, in window coordinates built from OurWinOrgY; id1 holds the tab index.
            if (CanObj && (e.CurSID < 0 || e.EditingParaStyle))
                if ((DragPtSlot = GetDragObjectSlot()) >= 0)
                {
                    k = e.ScrRtl ? RtlX(p, 0, FrameId, new tc.StrLineSeg()) : p;
                    e.DragObj[DragPtSlot].InUse           = true;
                    e.DragObj[DragPtSlot].type            = 8;
                    e.DragObj[DragPtSlot].id1             = i;
                    e.DragObj[DragPtSlot].HotRectCount    = 1;
                    e.DragObj[DragPtSlot].HotRect[0].left = k - TwipsToScrX(60);
                    e.DragObj[DragPtSlot].HotRect[0].top  = OurWinOrgY + j;
                    e.DragObj[DragPtSlot].HotRect[0].right =
                        k + TwipsToScrX(60);
                    e.DragObj[DragPtSlot].HotRect[0].bottom =
                        OurWinOrgY + j + e.RulerFontHeight + 1;
                    e.DragObj[DragPtSlot].ObjPointCount      = 2;
                    e.DragObj[DragPtSlot].ObjPoint[0].X      = k;
                    e.DragObj[DragPtSlot].ObjPoint[0].Y      = OurWinOrgY + j;
                    e.DragObj[DragPtSlot].ObjPoint[1].X      = k;
                    e.DragObj[DragPtSlot].ObjPoint[1].Y      = OurWinOrgY + j + e.RulerFontHeight;
                }

            // Every tab gets a two-legged cap at j; the foot then marks the type: type 0 to the
            // right, type 1 to the left, type 3 a 2-pixel tick, and other types none.
            y = j + e.RulerFontHeight / 4;
            DrawShadowLine(stripGr, p, j, p - e.RulerFontHeight / 4, y, Pen, null);
            DrawShadowLine(stripGr, p, j, p + e.RulerFontHeight / 4, y, Pen, null);
            y = j + e.RulerFontHeight * 2 / 3;
            if (tabs.type[i] == 0)
                DrawShadowLine(stripGr, p, y, p + e.RulerFontHeight / 3, y, Pen, null);
            else if (tabs.type[i] == 1)
                DrawShadowLine(stripGr, p, y, p - e.RulerFontHeight / 3, y, Pen, null);
            else if (tabs.type[i] == 3)
                DrawShadowLine(stripGr, p, y, p, y + 2, Pen, null);
        }

        // Default tab marks start after the last explicit tab. Example: last tab 1440 and
        // DefTabWidth 720 give (1500/720+1)*720 = 2160; with no tabs, the first mark is at 720.
        if (tabs.count == 0) p = 0;
        else p         = tabs.pos[tabs.count - 1];
        if (e.DefTabWidth > 0)
        {
            p = ((p + 60) / e.DefTabWidth + 1) * e.DefTabWidth;
            while (true)
            {
                s = TwipsToScrX(p);
                s += NetLeftUnitX;
                if (s >= WidthScrX) break;
                // Metric mode draws a short stem in the lower half; otherwise an inverted T half
                // the font height tall.
                if (True(e.TerFlags & 2))
                {
                    y = j + e.RulerFontHeight;
                    DrawShadowLine(stripGr, s, j + e.RulerFontHeight / 2, s, y, Pen,
                                   PenShadow);
                }
                else
                {
                    y = j + e.RulerFontHeight / 2;
                    DrawShadowLine(stripGr, s, j, s, y, Pen, null);
                    DrawShadowLine(stripGr, s - e.RulerFontHeight / 4, y,
                                   s + e.RulerFontHeight / 4, y, Pen, null);
                }

                p += e.DefTabWidth;
                // Stops if p wraps negative on overflow.
                if (p < 0) break;
            }
        }

        // The style indent is in twips and is converted, while the paragraph format's LeftIndent
        // is added as it stands.
        if (e.EditingParaStyle)
            pt[0].X = TwipsToScrX(e.StyleId[e.CurSID].LeftIndentTwips);
        else
            pt[0].X = e.PfmtId[e.CurPfmt].LeftIndent;

        pt[0].X += NetLeftUnitX;
        pt[0].Y =  j;
        pt[1].X =  pt[0].X;
        pt[1].Y =  j + e.RulerFontHeight;
        // The left indent triangle sits below j and points right, half the font height wide.
        pt[2].X =  pt[0].X + e.RulerFontHeight / 2;
        pt[2].Y =  j + e.RulerFontHeight / 2;
        if (e.ScrRtl)
            for (i = 0; i < 3; i++)
                pt[i].X = RtlX(pt[i].X, 0, FrameId, new tc.StrLineSeg());
        stripGr.FillPolygon(Brushes.Black, pt);

        // Type 5 handle for the left indent, with id1 holding the format id; in right-to-left
        // mode, mirroring can reverse left and right, so they are swapped back to keep left below
        // right.
        if (CanObj && (e.CurSID < 0 || e.EditingParaStyle))
            if ((DragPtSlot = GetDragObjectSlot()) >= 0)
            {
                e.DragObj[DragPtSlot].InUse = true;
                e.DragObj[DragPtSlot].type = 5;
                e.DragObj[DragPtSlot].id1 = e.CurPfmt;
                e.DragObj[DragPtSlot].HotRectCount = 1;
                e.DragObj[DragPtSlot].HotRect[0].left = pt[0].X;
                e.DragObj[DragPtSlot].HotRect[0].top = OurWinOrgY + pt[0].Y;
                e.DragObj[DragPtSlot].HotRect[0].right = pt[2].X;
                if (e.ScrRtl)
                    SwapInts(ref e.DragObj[DragPtSlot].HotRect[0].left,
                             ref e.DragObj[DragPtSlot].HotRect[0].right);
                e.DragObj[DragPtSlot].HotRect[0].bottom = OurWinOrgY + pt[1].Y;
                e.DragObj[DragPtSlot].ObjPointCount = 3;
                for (sbi = 0; sbi < 3; sbi++)
                    e.DragObj[DragPtSlot].ObjPoint[sbi] = pt[sbi];
            }

        // The first-line indent is left indent plus first indent, and its triangle sits above j.
        if (e.EditingParaStyle)
            pt[0].X = TwipsToScrX(e.StyleId[e.CurSID].LeftIndentTwips
                                + e.StyleId[e.CurSID].FirstIndentTwips);
        else
            pt[0].X = e.PfmtId[e.CurPfmt].LeftIndent + e.PfmtId[e.CurPfmt].FirstIndent;

        pt[0].X += NetLeftUnitX;
        pt[0].Y =  j - e.RulerFontHeight;
        pt[1].X =  pt[0].X;
        pt[1].Y =  j;
        pt[2].X =  pt[0].X + e.RulerFontHeight / 2;
        pt[2].Y =  j - e.RulerFontHeight / 2;
        if (e.ScrRtl)
            for (i = 0; i < 3; i++)
                pt[i].X = RtlX(pt[i].X, 0, FrameId, new tc.StrLineSeg());
        stripGr.FillPolygon(Brushes.Black, pt);

        if (CanObj && (e.CurSID < 0 || e.EditingParaStyle))
            if ((DragPtSlot = GetDragObjectSlot()) >= 0)
            {
                e.DragObj[DragPtSlot].InUse = true;
                e.DragObj[DragPtSlot].type = 7;
                e.DragObj[DragPtSlot].id1 = e.CurPfmt;
                e.DragObj[DragPtSlot].HotRectCount = 1;
                e.DragObj[DragPtSlot].HotRect[0].left = pt[0].X;
                e.DragObj[DragPtSlot].HotRect[0].top = OurWinOrgY + pt[0].Y;
                e.DragObj[DragPtSlot].HotRect[0].right = pt[2].X;
                if (e.ScrRtl)
                    SwapInts(ref e.DragObj[DragPtSlot].HotRect[0].left,
                             ref e.DragObj[DragPtSlot].HotRect[0].right);
                e.DragObj[DragPtSlot].HotRect[0].bottom = OurWinOrgY + pt[1].Y;
                e.DragObj[DragPtSlot].ObjPointCount = 3;
                for (sbi = 0; sbi < 3; sbi++)
                    e.DragObj[DragPtSlot].ObjPoint[sbi] = pt[sbi];
            }

        // The right indent is measured back from the wrap width of the current line, and its
        // triangle points left.
        if (e.EditingParaStyle)
            pt[0].X = TerWrapWidth(e.CurLine, -1) -
                      TwipsToScrX(e.StyleId[e.CurSID].RightIndentTwips);
        else
            pt[0].X = TerWrapWidth(e.CurLine, -1) - e.PfmtId[e.CurPfmt].RightIndent;

        pt[0].X += NetLeftUnitX;
        pt[0].Y =  j;
        pt[1].X =  pt[0].X;
        pt[1].Y =  j + e.RulerFontHeight;
        pt[2].X =  pt[0].X - e.RulerFontHeight / 2;
        pt[2].Y =  j + e.RulerFontHeight / 2;
        if (e.ScrRtl)
            for (i = 0; i < 3; i++)
                pt[i].X = RtlX(pt[i].X, 0, FrameId, new tc.StrLineSeg());
        stripGr.FillPolygon(Brushes.Black, pt);

        if (CanObj && (e.CurSID < 0 || e.EditingParaStyle))
            if ((DragPtSlot = GetDragObjectSlot()) >= 0)
            {
                e.DragObj[DragPtSlot].InUse = true;
                e.DragObj[DragPtSlot].type = 6;
                e.DragObj[DragPtSlot].id1 = e.CurPfmt;
                e.DragObj[DragPtSlot].HotRectCount = 1;
                // The hot rectangle runs from the triangle's tip, pt[2], to its base, because this
                // triangle points left.
                e.DragObj[DragPtSlot].HotRect[0].left = pt[2].X;
                e.DragObj[DragPtSlot].HotRect[0].top = OurWinOrgY + pt[0].Y;
                e.DragObj[DragPtSlot].HotRect[0].right = pt[0].X;
                if (e.ScrRtl)
                    SwapInts(ref e.DragObj[DragPtSlot].HotRect[0].left,
                             ref e.DragObj[DragPtSlot].HotRect[0].right);
                e.DragObj[DragPtSlot].HotRect[0].bottom = OurWinOrgY + pt[1].Y;
                e.DragObj[DragPtSlot].ObjPointCount = 3;
                for (sbi = 0; sbi < 3; sbi++)
                    e.DragObj[DragPtSlot].ObjPoint[sbi] = pt[sbi];
            }

        /*-------------------------------------------------------- paint pic */
        SetBkMode(stripGr, OPAQUE);

        // Copies the strip to the window at the ruler's position, taken from the ruler rectangle's
        // offset above the text window.
        e.TerGr.DrawImage(strip,
                          new Rectangle(rect.left, e.TerWinOrgY + rect.top -
                                      (e.TerWinRect.top - e.RulerRect.top), rvi, rect.bottom - rect.top),
                          new Rectangle(0, rect.top, rvi,  rect.bottom - rect.top),
                          GraphicsUnit.Pixel);

        stripGr.Dispose();
        strip.Dispose();
        TerResetClipRgn();
        // ScrRtl was set only for this ruler and is cleared so later drawing starts left-to-right.
        e.ScrRtl = false;
    }
    
    /// <summary>
    /// Adds highlight rectangles for columns HiBegCol up to, but not including, HiEndCol of LineNo,
    /// splitting them by screen segment when right-to-left segments exist. It always returns true.
    /// </summary>
    internal bool SaveHlLine
    (
        Graphics gr,           // output device's context
        int LineNo,        // line to be highlighted
        int HiBegCol,      // start position
        int HiEndCol,      // end position
        int y,             // ht of line hilighted
        int height         // height
    )
    {
        int k, km;
        int SaveSeg = e.CurScrSeg;
        int n2;
        int ofs, ofe;
        int DestX, DestY, DestWidth, DestHeight;

        if (e.ScrRtl && True(e.pScrSeg))
            km = e.TotalScrSeg;
        else
            km = 1;

        for (k = 0; k < km; k++)
        {
            if (e.ScrRtl && True(e.pScrSeg) && km > 1)
            {
                // Segments outside the highlight are skipped, and the range is clipped to the
                // segment, with ofe made inclusive. Example: a segment with col 10 and count 5,
                // highlight 12..20, gives ofs=12 and ofe=14.
                if (!(HiBegCol < e.pScrSeg[k].col + e.pScrSeg[k].count)) continue;
                if (!(HiEndCol > e.pScrSeg[k].col)) continue;
                if (!(HiBegCol > e.pScrSeg[k].col))
                    ofs = e.pScrSeg[k].col;
                else
                    ofs = HiBegCol;
                if (!(HiEndCol < e.pScrSeg[k].col + e.pScrSeg[k].count))
                    ofe = e.pScrSeg[k].col + e.pScrSeg[k].count;
                else
                    ofe = HiEndCol;
                ofe--;
            }
            else
            {
                ofs = HiBegCol;
                ofe = HiEndCol - 1;
            }

            n2 = ColToUnits(ofs, LineNo, 0);
            DestX = n2;
            n2 = ColToUnits(ofe, LineNo, 2);

            // CurScrSeg is set so AddHlSeg mirrors against this segment, and the saved value is
            // restored after the loop.
            if (e.ScrRtl && True(e.pScrSeg)) e.CurScrSeg = k;
            DestY = y;
            DestWidth = n2 - DestX;
            DestHeight = height;

            AddHlSeg(gr, DestX, DestY, DestWidth, DestHeight);
        }

        e.CurScrSeg = SaveSeg;
        return true;
    }

    /// <summary>
    /// Appends one highlight rectangle to e.HlSeg, after mirroring it for right-to-left segments
    /// and rotating it for angled frames. It always returns true.
    /// </summary>
    internal bool AddHlSeg
    (
        Graphics gr,
        int DestX,
        int DestY,
        int DestWidth,
        int DestHeight
    )
    {
        var  rc     = new RECT();
        int  n1, n2, t1, t2;
        // The slot index is taken before the count grows; the array is enlarged by 10 entries
        // whenever the count passes its capacity.
        int  h      = e.TotalHlSegs;

        e.TotalHlSegs++;
        if (e.TotalHlSegs > e.MaxHlSegs)
        {
            e.MaxHlSegs += 10;
            e.HlSeg     =  ReAlloc(e.HlSeg, e.MaxHlSegs);
        }

        if (e.ScrRtl && True(e.pScrSeg) && e.CurScrSeg < e.TotalScrSeg)
        {
            t1 = RtlX(DestX, 0, e.CurFrame, e.pScrSeg[e.CurScrSeg]);
            t2 = RtlX(DestX + DestWidth, 0, e.CurFrame, e.pScrSeg[e.CurScrSeg]);
            // Mirroring can reverse the edges, so they are swapped to keep a positive width.
            if (t2 < t1) SwapInts(ref t1, ref t2);
            DestX     = t1;
            DestWidth = t2 - t1;
        }

        if (e.ScrFrameAngle == 0)
        {
            e.HlSeg[h].x      = DestX;
            e.HlSeg[h].y      = DestY;
            e.HlSeg[h].width  = DestWidth;
            e.HlSeg[h].height = DestHeight;
            return true;
        }

        rc.left   = DestX;
        rc.top    = DestY;
        rc.right  = DestX + DestWidth;
        rc.bottom = DestY + DestHeight;
        FrameRotateRect(ref rc, e.CurFrame);
        // After rotation, the stored origin is the smaller corner, and width and height are
        // exchanged.
        n1 = rc.left < rc.right ? rc.left : rc.right;
        n2 = rc.top  < rc.bottom ? rc.top : rc.bottom;

        e.HlSeg[h].x      = n1;
        e.HlSeg[h].y      = n2;
        e.HlSeg[h].width  = DestHeight;
        e.HlSeg[h].height = DestWidth;

        return true;
    }

    /// <summary>
    /// Copies a bitmap area through BitBlt, applying the same right-to-left mirroring and frame
    /// rotation as AddHlSeg. It returns true without drawing when neither a window nor printing is
    /// active.
    /// </summary>
    internal bool OurBitBlt
    (
        Graphics gr,
        int DestX,
        int DestY,
        int DestWidth,
        int DestHeight,
        Graphics SrcGr,
        Bitmap SrcBM,
        int SrcX,
        int SrcY,
        int rop //op code
    )
    {
        if (!e.UseWin && !e.InPrinting) return true;

        var  rc = new RECT();
        int  n1, n2;

        if (e.ScrRtl && True(e.pScrSeg) && e.CurScrSeg < e.TotalScrSeg)
        {
            int t1 = RtlX(DestX, 0, e.CurFrame, e.pScrSeg[e.CurScrSeg]);
            int t2 = RtlX(DestX + DestWidth, 0, e.CurFrame, e.pScrSeg[e.CurScrSeg]);
            if (t2 < t1) SwapInts(ref t1, ref t2);
            DestX     = t1;
            DestWidth = t2 - t1;
        }

        if (e.ScrFrameAngle == 0) return BitBlt(gr, DestX, DestY, DestWidth, DestHeight, SrcGr, SrcBM, SrcX, SrcY, rop);

        rc.left   = DestX;
        rc.top    = DestY;
        rc.right  = DestX + DestWidth;
        rc.bottom = DestY + DestHeight;
        FrameRotateRect(ref rc, e.CurFrame);
        n1 = rc.left < rc.right ? rc.left : rc.right;
        n2 = rc.top  < rc.bottom ? rc.top : rc.bottom;
        
        // For rotated frames, the destination width and height are passed exchanged.
        return BitBlt(gr, n1, n2, DestHeight, DestWidth, SrcGr, SrcBM, SrcX, SrcY, rop);
    }

    /// <summary>
    /// Writes count characters from txt at (x, y), clipped to rect, after right-to-left mirroring,
    /// glyph mirroring, Arabic reordering and frame rotation as the current segment and frame
    /// require.
    /// </summary>
    internal int OurExtTextOut
    (
        Graphics gr,
        int x,
        int y,
        int options,
        RECT rect,
        char[] txt,         // drawing text
        int count,           //no of characters
        int[] pDX
    )
    {
        int  n1, n2;
        RECT rc;
        bool rev = e.ScrRtl && True(e.pScrSeg)
                            && e.CurScrSeg < e.TotalScrSeg;
        var s   = new char[2];
        int  i;
        bool IsNativeArabic, IsArabicTxt, DrawAsRtl, TryRtlAsLtr;
        int  totaldx, UseRtlOptions, pad;
        int[] dx;
        SIZE  DrawSiz;
        int  OurSpill;
        char[] wk;
        int[] pDXwk;

        if (!e.UseWin && !e.InPrinting)    return 1;

        // With an empty clip rectangle, text is still drawn when it holds an accent character,
        // since such a glyph can show outside its own cell; otherwise 0 is returned.
        if (rect.right <= rect.left || rect.bottom <= rect.top)
        {
            if (count == 0) return 0;
            for (i = 0; i < count; i++)
                if (IsAccentChar(txt[i]))
                    break;
            if (i == count) return 0;
        }

        rc = rect;

        s[0] = '\0';
        // In a reversed segment that is not a date, x and the clip rectangle are mirrored, and the
        // segment's mirror character is kept as a substitute glyph.
        if (rev && !e.pScrSeg[e.CurScrSeg].IsDate)
        {
            x = RtlX(x, rc.right - rc.left, e.CurFrame, e.pScrSeg[e.CurScrSeg]);
            RtlRect(ref rc, e.CurFrame, e.pScrSeg[e.CurScrSeg]);
            s[0] = e.pScrSeg[e.CurScrSeg].MirrorChar;
        }

        // IsNativeArabic stays true only when every character lies in the Arabic presentation form
        // ranges or is a space or comma.
        IsArabicTxt = IsNativeArabic = true;
        for (i = 0; i < count; i++)
        {
            IsArabicTxt = (txt[i] >= 64336 && txt[i] <= 65023) || (txt[i] >= 65136 && txt[i] <= 65279);
            if (!IsArabicTxt && txt[i] is not ' ' and not ',')
                IsNativeArabic = false;
        }

        if (tc.OSCanRotate || e.ScrFrameAngle == 0)
        {
            DrawAsRtl   = rev && e.pScrSeg[e.CurScrSeg].rtl;
            TryRtlAsLtr = rev ? e.pScrSeg[e.CurScrSeg].rtlch : false;

            if (TryRtlAsLtr && e.pScrSeg[e.CurScrSeg].ForceDrawLtr)
                DrawAsRtl = TryRtlAsLtr = false;

            // A single character drawn left-to-right inside a reversed segment is replaced by the
            // mirror character or by the swapped angle bracket; count stays 1.
            if (count == 1 && rev && !DrawAsRtl)
            {
                if (s[0] == 0 && TryRtlAsLtr)
                {
                    if (txt[0] == '<')
                        s[0] = '>';
                    else if (txt[0] == '>') s[0] = '<';
                }

                if (s[0] != 0)
                {
                    s[1] = '\0';
                    txt = s;
                }
            }

            // Option 128 is ETO_RTLREADING. Text made wholly of presentation forms is passed with
            // its characters and advances reversed.
            if (DrawAsRtl)
            {
                totaldx = 0;
                dx      = new int[count + 1];
                if (count > 0)
                {
                    for (i = 0; i < count; i++)
                    {
                        dx[i] =  pDX[count - i - 1];
                        totaldx += dx[i];
                    }

                    OurSpill = 2;
                    GetTextExtentPoint(gr, e.TerFont[e.CurFmtId].hFont, new string(txt, 0, count), count, out DrawSiz);
                    if (e.InPrinting) OurSpill = ScrToUnitX(OurSpill);
                    pad = 0;
                    if (DrawSiz.cx > totaldx + OurSpill)
                        pad = -((DrawSiz.cx - totaldx) / count + 1);
                    else
                        if (DrawSiz.cx < totaldx - OurSpill)
                            pad = (totaldx - DrawSiz.cx) / count;

                    if (IsNativeArabic)
                    {
                        wk   = new char[count];
                        pDXwk = new int[count];
                        for (i = 0; i < count; i++)
                        {
                            wk[count - 1 - i] = txt[i];
                            pDXwk[count - 1 - i] = pDX[i];
                        }

                        return ExtTextOut(gr, x, y, options | 128, rc, wk, count,
                                            pDXwk);
                    }

                    return ExtTextOut(gr, x, y, options | 128, rc, txt, count, pDX);
                }

                UseRtlOptions = options | 128;
                // With no characters, the call is made with no advance array.
                return ExtTextOut(gr, x, y, UseRtlOptions, rc, txt, count, null);           
            }

            if (rev && e.pScrSeg[e.CurScrSeg].rtl)
                options |= 128;
            return ExtTextOut(gr, x, y, options, rc, txt, count, pDX);
        }

        // When the system cannot rotate the output, the origin and clip rectangle are rotated here
        // instead.
        n1 = FrameRotateX(x, y, e.CurFrame);
        n2 = FrameRotateY(x, y, e.CurFrame);
        FrameRotateRect(ref rc, e.CurFrame);

        if (rev && e.pScrSeg[e.CurScrSeg].rtl)
            options |= 128;

        if (IsNativeArabic)
        {
            wk = new char[count];
            pDXwk = new int[count];
            for (i = 0; i < count; i++)
            {
                wk[count - 1 - i] = txt[i];
                pDXwk[count - 1 - i] = pDX[i];
            }

            return ExtTextOut(gr, n1, n2, options, rc, wk, count, pDXwk);
        }

        return ExtTextOut(gr, n1, n2, options, rc, txt, count, pDX);
    }

    /// <summary>
    /// Repaints the non-text areas selected by spill bits: 4 the ruler and top margin, 1 the
    /// vertical ruler and left margin, 8 the status and bottom margin, and 2 the right margin. It
    /// always returns true.
    /// </summary>
    internal bool RedrawNonText(int spill)
    {
        int ws, ws2;
        RECT rc = new RECT();

        if (!e.UseWin) return true;

        // Style index -16 is GWL_STYLE and 33554432 is WS_CLIPCHILDREN; the bit is cleared while
        // painting, and the saved style is restored on each return path below.
        ws = ws2 = COp.Win32.GetWindowLong(e.hTerWnd, -16);
        tc.ResetUintFlag(ref ws, 33554432);
        COp.Win32.SetWindowLong(e.hTerWnd, -16, ws);

        if (True(spill & 4) && e.TerArg.ruler)
        {
            e.RepaintRuler = true;
            DrawRuler(false);
        }

        if (True(spill & 1) && e.ShowVRuler)
        {
            DrawVRuler(false);
        }

        if (True(spill & 8) && e.TerArg.ShowStatus) DisplayStatus();

        if (!e.TerArg.BorderMargin)
        {
            if (ws != ws2) COp.Win32.SetWindowLong(e.hTerWnd, -16, ws2);
            return true;
        }

        // Each margin strip is 75 twips wide and is filled with the default text background
        // through an opaque ExtTextOut with no text.
        Color oldcolor = SetBkColor(e.TerGr, e.TextDefBkColor);

        if (True(spill & 1))
        {
            rc.left   = e.TerWinOrgX - TwipsToScrX(75);
            rc.right  = e.TerWinOrgX;
            rc.top    = e.TerWinOrgY - TwipsToScrX(75);
            rc.bottom = rc.top + e.TerWinHeight;
            ExtTextOut(e.TerGr, rc.left, rc.top, ETO_OPAQUE, rc, null, 0, null);
        }

        if (True(spill & 2))
        {
            rc.left   = e.TerWinOrgX + e.TerWinWidth;
            rc.right  = rc.left + TwipsToScrX(75) + 1;
            rc.top    = e.TerWinOrgY - TwipsToScrX(75);
            rc.bottom = rc.top + e.TerWinHeight;
            ExtTextOut(e.TerGr, rc.left, rc.top, ETO_OPAQUE, rc, null, 0, null);
        }

        if (True(spill & 4))
        {
            rc.left = e.TerWinOrgX - TwipsToScrX(75);
            rc.right = rc.left + e.TerRect.right;
            rc.top = e.TerWinOrgY - TwipsToScrY(75);
            rc.bottom = e.TerWinOrgY;
            ExtTextOut(e.TerGr, rc.left, rc.top, ETO_OPAQUE, rc, null, 0, null);
        }

        if (True(spill & 8))
        {
            rc.left = e.TerWinOrgX - TwipsToScrX(75);
            rc.right = rc.left + e.TerRect.right;
            rc.top = e.TerWinOrgY + e.TerWinHeight;
            rc.bottom = rc.top + TwipsToScrY(75);
            ExtTextOut(e.TerGr, rc.left, rc.top, ETO_OPAQUE, rc, null, 0, null);
        }

        SetBkColor(e.TerGr, oldcolor);
        if (ws != ws2) COp.Win32.SetWindowLong(e.hTerWnd, -16, ws2);
        return true;
    }

    /*********************************************************************/
    internal bool WriteBreakLine
    (
        Graphics gr,             //win32 output device's context
        string BreakString,      //text for breaklines
        int x,                   //horiz offset of breaklines - screen coord
        int y,                   //y of breakline
        int width,               //length of breakline in screen coord
        Pen pen
    )
    {
        // Draws BreakString centered on a horizontal line of the given width, with the line
        // filling each side of the label.
        int    sfrx;
        SIZE   TextSize;
        Color  oldcolor;
        bool ReverseIt = e.ScrRtl;

        if (!(e.ZoomPercent > 50))
            e.TerCurFont = e.TerFont[0].font;
        else
            e.TerCurFont = e.RulerFont;

        OurSetFont(gr, e.hRulerFont);

        GetTextExtentPoint(gr, e.RulerFont, BreakString, BreakString.Length, out TextSize);
        if (!(TextSize.cx < width * 3 / 4)) TextSize.cx = 0;

        if (e.ScrRtl)
            x = RtlX(x, width, e.CurFrame, new tc.StrLineSeg());
        sfrx = (width - TextSize.cx) / 2;
        if (sfrx < 0) sfrx = 0;

        oldcolor = SetTextColor(gr, Color.Black);
        if (TextSize.cx > 0)
            TextOut(gr, x + sfrx, y - TextSize.cy / 2, BreakString, BreakString.Length);
        SetTextColor(gr, oldcolor);

        // x was already mirrored once above, so ScrRtl is turned off while the lines are drawn and
        // restored afterwards.
        e.ScrRtl = false;
        if (True(pen))
        {
            DrawShadowLine(gr, x, y, x + sfrx, y, pen, null);
            DrawShadowLine(gr, x + sfrx + TextSize.cx, y, x + width, y, pen, null);
        }
        else
        {
            DrawDottedLine(gr, x, y, x + sfrx, y, Color.Black);
            DrawDottedLine(gr, x + sfrx + TextSize.cx, y, x + width, y, Color.Black);
        }

        e.ScrRtl = ReverseIt;
        return true;
    }
}
