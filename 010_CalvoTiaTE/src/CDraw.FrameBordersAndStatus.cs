/*
 * Draws frame and table-cell borders on screen and paints the status bar, all through editor state
 * reached via e. DrawFrameBorder draws one edge of the current frame right away: it converts the
 * twip thickness to pixels, picks a colour and draws a dotted guide, a one-pixel line or a filled
 * rectangle. For a frame that belongs to a table cell, it instead appends the edge to
 * e.ScrFrameBorder. DrawAllScrFrameBorders later gives each queued edge its twip width from the
 * cell, sorts the queue by width and passes each entry to DrawScrFrameBorders, so wider borders
 * are painted after narrower ones. DisplayStatus paints the whole status bar and records where the
 * row, line and column numbers start; DisplayStatusInfo depends on those positions to repaint only
 * the numbers, so DisplayStatus must run first. Both get the line and column from GetStatusLineNo,
 * which counts lines within the current page and leaves out header/footer lines and zero-height
 * lines.
 */
using System;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;

using ssln;

namespace CalvoTia.TE
{
    partial class CDraw : COp
    {
        /// <summary>
        /// Handles one edge of frame e.CurFrame. border is TOP_BORDER, BOTTOM_BORDER, LEFT_BORDER
        /// or RIGHT_BORDER, thickness is in twips, and x1..y2 are the edge's screen coordinates. It
        /// returns true, except on the dotted-line paths, which pass back DrawDottedLine's result.
        /// </summary>
        internal bool DrawFrameBorder(Graphics gr, int x1, int y1, int x2, int y2, int thickness, int border)
        {
            RECT TheRect = new RECT();
            int j;
            Color TheColor = Color.Black;
            Pen ThePen;
            int CellId = e.frame[e.CurFrame].CellId;
            // Frames with an index below e.FirstPage2Frame belong to e.FirstFramePage and later
            // frames to the page after it. For example, with FirstFramePage 3, a frame at or past
            // FirstPage2Frame gives page 4.
            int ThePage = e.CurFrame < e.FirstPage2Frame ? e.FirstFramePage : e.FirstFramePage + 1;
            bool SaveRtl;
            bool AnyNotBorder;
            int TheRow, TheCell;

            // e.ScrRtl is forced to false for the solid-line drawing further down and restored
            // from SaveRtl just before the final return. The earlier returns all happen before it
            // is changed, so they need no restore.
            SaveRtl = e.ScrRtl;

            // When the cell has CellAux flag bit 16, every cell in its row is checked. The edge is
            // skipped only if all of them carry that bit; a single cell without it lets drawing go
            // on.
            if (CellId > 0 && True(e.CellAux[CellId].flags & 16))
            {
                AnyNotBorder = true;
                TheRow = e.cell[CellId].row;
                TheCell = e.TableRow[TheRow].FirstCell;
                // Follows the row's cells through NextCell until the link is zero or negative.
                while (TheCell > 0)
                {
                    if (False(e.CellAux[TheCell].flags & 16))
                        AnyNotBorder = false;
                    TheCell = e.cell[TheCell].NextCell;
                }
                if (AnyNotBorder)
                    return true;
            }

            // An edge of a table cell is never drawn here. It is appended to e.ScrFrameBorder, and
            // DrawAllScrFrameBorders draws all queued edges later. Only the frame, the border side
            // and the highlight state are stored; DrawScrFrameBorders works out the coordinates
            // and width again from the frame and the cell.
            if (CellId > 0)
            {
                // With cell flag bit 16 set, a top edge is dropped when the cell is not in the
                // page's first row and the PrevColCell cell's LastPage equals this cell's
                // FirstPage. A bottom edge is dropped the same way when the NextColCell cell's
                // FirstPage equals this cell's LastPage.
                if (True(e.cell[CellId].flags & 16))
                {
                    TheRow = e.cell[CellId].row;
                    TheCell = e.CellAux[CellId].PrevColCell;
                    int NextCell;
                    NextCell = e.CellAux[CellId].NextColCell;
                    if (border == TOP_BORDER)
                    {
                        bool ok2;
                        ok2 = (e.PageInfo[ThePage].FirstRow == TheRow);
                        if (!ok2 && TheCell > 0 && e.CellAux[CellId].FirstPage == e.CellAux[TheCell].LastPage)
                            return true;
                    }
                    else
                        if (border == BOTTOM_BORDER)
                        {
                            if (NextCell > 0 && e.CellAux[CellId].LastPage == e.CellAux[NextCell].FirstPage)
                                return true;
                        }
                }

                // The queue grows by 20 slots whenever fewer than two free slots remain, and the
                // array always has Max+1 entries. For example, Total 19 and Max 20 fails 20 < 20,
                // so Max becomes 40 and the array is sized to 41.
                if (!(e.TotalScrFrameBorders + 1 < e.MaxScrFrameBorders))
                {
                    e.MaxScrFrameBorders += 20;
                    if (e.ScrFrameBorder == null)
                        e.ScrFrameBorder = new tc.StrFrameBorder[e.MaxScrFrameBorders + 1];
                    else
                        e.ScrFrameBorder = ReAlloc(e.ScrFrameBorder, e.MaxScrFrameBorders + 1);
                }
                e.ScrFrameBorder[e.TotalScrFrameBorders].frm = e.CurFrame;
                e.ScrFrameBorder[e.TotalScrFrameBorders].border = border;
                // The highlight state is stored now because the queued edge is drawn later, when
                // e.FullCellHilight may hold a different value.
                e.ScrFrameBorder[e.TotalScrFrameBorders].CellHilighted = e.FullCellHilight;
                e.TotalScrFrameBorders++;
                return true;
            }

            if (thickness > 0)
            {
                int SaveThick = thickness;
                if (CellId == 0)
                {
                    // A horizontal edge (y1 == y2) gets its thickness from the vertical scale,
                    // because its thickness runs up and down; a vertical edge uses the horizontal
                    // scale. A nonzero twip thickness that rounds to 0 pixels is raised to 1 so a
                    // thin border stays visible.
                    if (y1 == y2)
                        thickness = TwipsToScrY(thickness);
                    else
                        thickness = TwipsToScrX(thickness);
                    if (thickness == 0 && SaveThick > 0)
                        thickness = 1;
                }
                else
                {
                    bool OneWidth;
                    // Top and left edges always take the whole converted thickness, at least one
                    // pixel.
                    if (border == TOP_BORDER || border == LEFT_BORDER)
                    {
                        OneWidth = true;
                        if (border == TOP_BORDER || OneWidth)
                        {
                            if (y1 == y2)
                                thickness = TwipsToScrY(thickness);
                            else
                                thickness = TwipsToScrX(thickness);
                            if (!(thickness > 0))
                                thickness = 1;
                        }
                        else
                        {
                            int HalfLine = TwipsToScrX(thickness);
                            if (!(HalfLine > 0))
                                HalfLine = 1;
                            thickness = TwipsToScrX(thickness) - HalfLine;
                        }
                    }
                    else
                    {
                        if (border == RIGHT_BORDER)
                        {
                            // For a right edge, the neighbour is the next cell in the row. If that
                            // cell has flag bit 16 and a SpanningCell, the spanning cell is used
                            // instead. With no neighbour, the edge gets the whole converted width.
                            int NextCell = e.cell[CellId].NextCell;
                            if (NextCell > 0 && True(e.cell[NextCell].flags & 16) && e.CellAux[NextCell].SpanningCell > 0)
                                NextCell = e.CellAux[NextCell].SpanningCell;
                            OneWidth = (NextCell <= 0);
                            // When the neighbour spans a different number of rows, the line is
                            // moved right by half the thickness and drawn at full width. For
                            // example, with 30 twips and TwipsToScrX(15) = 1, x1 and x2 each move
                            // right by one pixel.
                            if (!OneWidth && e.cell[CellId].RowSpan != e.cell[NextCell].RowSpan)
                            {
                                int HalfLine = TwipsToScrX(thickness / 2);
                                if (!(HalfLine > 0))
                                    HalfLine = 1;
                                x1 += HalfLine;
                                x2 += HalfLine;
                                OneWidth = true;
                            }
                            // In right-to-left screen layout, the right edge is always drawn at
                            // full width. For the last cell in the row, the twip thickness is
                            // halved first.
                            if (e.ScrRtl)
                            {
                                OneWidth = true;
                                if (!(e.cell[CellId].NextCell > 0))
                                    thickness /= 2;
                            }
                        }
                        else
                        {
                            // A bottom edge gets full width only in the table's last row, or in
                            // the row that IsPageLastRow reports as last on this page.
                            // IsPageLastRow is given the negated cell id.
                            TheRow = e.cell[CellId].row;
                            OneWidth = (e.TableRow[TheRow].NextRow <= 0 || IsPageLastRow(-CellId, ThePage));
                        }
                        if (OneWidth)
                        {
                            if (y1 == y2)
                                thickness = TwipsToScrY(thickness);
                            else
                                thickness = TwipsToScrX(thickness);
                            if (!(thickness > 0))
                                thickness = 1;
                        }
                        else
                        {
                            // For an edge shared with a neighbour, HalfLine is the converted
                            // thickness, at least 1. thickness becomes the converted double
                            // thickness minus HalfLine, which is the rounding remainder. For
                            // example, if 15 twips converts to 1 pixel and 30 twips to 2,
                            // thickness becomes 1.
                            int HalfLine;
                            if (y1 == y2)
                                HalfLine = TwipsToScrY(thickness);
                            else
                                HalfLine = TwipsToScrX(thickness);
                            if (!(HalfLine > 0))
                                HalfLine = 1;
                            if (y1 == y2)
                                thickness = TwipsToScrY(2 * thickness) - HalfLine;
                            else
                                thickness = TwipsToScrX(2 * thickness) - HalfLine;
                            // If the remainder is 0 on a bottom edge, one pixel is drawn one row
                            // lower. The edge is dropped instead when that pixel would reach the
                            // frame's bottom and GetBorderCell reports a border cell.
                            if (thickness == 0 && border == BOTTOM_BORDER)
                            {
                                thickness = 1;
                                if (y1 + thickness >= e.frame[e.CurFrame].y + e.frame[e.CurFrame].height
                                    && GetBorderCell(CellId, ThePage, true) > 0)
                                    return true;
                                y1++;
                                y2++;
                            }
                        }
                    }
                }

                // A border that had a nonzero twip thickness but still converts to 0 pixels is not
                // drawn.
                if (!(thickness > 0))
                    return true;
            }

            // Zero thickness means there is no real border, so a dotted guide may be drawn. That
            // happens only when the frame has this border bit and the cell has no real border on
            // this side.
            if (thickness == 0)
            {
                if (False(e.frame[e.CurFrame].border & border))
                    return true;
                if (CellId > 0 && True(e.cell[CellId].border & border))
                    return true;
                // For a cell's top edge, the previous row's frame span is checked. This happens
                // only when the previous row ends on the page where this row starts, and this is
                // not the last page of a row that runs over several pages.
                if (CellId > 0 && border == TOP_BORDER)
                {
                    TheRow = e.cell[CellId].row;
                    int PrevRow = e.TableRow[TheRow].PrevRow;
                    bool Err;
                    Err = false;
                    if (PrevRow >= 0)
                    {
                        if (e.TableAux[PrevRow].LastPage != e.TableAux[TheRow].FirstPage)
                            Err = true;
                        if (!Err)
                            if ((e.TableAux[TheRow].LastPage == ThePage) && (e.TableAux[TheRow].LastPage != e.TableAux[TheRow].FirstPage))
                                Err = true;
                        if (!Err)
                        {
                            int LeftX, RightX;
                            LeftX = UnitToScrX(e.TableAux[PrevRow].FrmBegX);
                            RightX = UnitToScrX(e.TableAux[PrevRow].FrmEndX);
                            // An edge that lies inside the previous row's x-range is skipped. An
                            // edge that only partly overlaps it is cut down to the part outside.
                            // For example, previous row 100..300 and edge 50..200 becomes 50..100.
                            // An edge that encloses the range, or lies wholly outside it, is drawn
                            // unchanged.
                            if (x1 >= LeftX && x2 <= RightX)
                                return true;

                            bool Err2;
                            Err2 = (x1 < LeftX && x2 > RightX);
                            if (!Err2)
                                if (x1 < LeftX && x2 <= LeftX)
                                    Err2 = true;
                            if (!Err2)
                                if (x2 > RightX && x1 >= RightX)
                                    Err2 = true;
                            if (!Err2)
                            {
                                if (x1 < LeftX)
                                    x2 = LeftX;
                                if (x2 > RightX)
                                    x1 = RightX;
                            }
                        }
                    }
                }
                // For frames with flag bit 131072, a right edge placed at x = -1 is moved to 0.
                if (True(e.frame[e.CurFrame].flags & 131072) && border == RIGHT_BORDER && x1 == -1 && x2 == -1)
                    x1 = x2 = 0;

                if (e.FullCellHilight)
                    return DrawDottedLine(gr, x1, y1, x2, y2, Color.White);
                else
                    return DrawDottedLine(gr, x1, y1, x2, y2, Color.Black);
            }
            else
            {
                // BorderColor entries are ordered top, bottom, left, right, the same order that
                // cell BorderColor and BorderWidth use below.
                if (border == TOP_BORDER)
                    TheColor = e.frame[e.CurFrame].BorderColor[0];
                if (border == BOTTOM_BORDER)
                    TheColor = e.frame[e.CurFrame].BorderColor[1];
                if (border == LEFT_BORDER)
                    TheColor = e.frame[e.CurFrame].BorderColor[2];
                if (border == RIGHT_BORDER)
                    TheColor = e.frame[e.CurFrame].BorderColor[3];
                // The frame's paragraph frame can replace the colour (flag mask 131200) and add
                // opacity. LineOpacity is stored one higher than the alpha value, so 0 means none.
                // For example, 129 gives 128, and values above 256 are capped at 255.
                j = e.frame[e.CurFrame].ParaFrameId;
                if (True(e.ParaFrame[j].flags & 131200))
                    TheColor = e.ParaFrame[j].LineColor;
                if (j > 0 && e.ParaFrame[j].LineOpacity > 0)
                {
                    int opacity = e.ParaFrame[j].LineOpacity - 1;
                    if (opacity > 255)
                        opacity = 255;
                    // A translucent box frame (its BoxFrame is itself) is drawn once, as a whole
                    // rectangle taken from the frame's width and height when the top edge comes
                    // in. Its other edges draw nothing. Other frames, or a fully opaque frame,
                    // draw each edge as its own translucent line.
                    if (opacity < 255 && e.frame[e.CurFrame].BoxFrame == e.CurFrame)
                    {
                        if (border == TOP_BORDER)
                        {
                            RECT TheRect2;
                            TheRect2 = new RECT();
                            TheRect2.left = x1;
                            TheRect2.top = y1;
                            TheRect2.right = TheRect2.left + e.frame[e.CurFrame].width;
                            TheRect2.bottom = TheRect2.top + e.frame[e.CurFrame].height;
                            OurDrawRectangleOpacity(gr, TheRect2, TheColor, thickness, opacity);
                        }
                    }
                    else
                        OurDrawLineOpacity(gr, x1, y1, x2, y2, TheColor, thickness, opacity);
                    return true;
                }
                else
                    if (True(j) && True(e.ParaFrame[j].flags & 2048))
                    {
                        return DrawDottedLine(gr, x1, y1, x2, y2, TheColor);
                    }

                e.ScrRtl = false;

                // A one-pixel border is drawn as a single shadow line. Only a pen created here is
                // disposed; the stock Pens.Black must not be disposed.
                if (thickness == 1)
                {
                    if (e.FullCellHilight)
                        DrawShadowLine(gr, x1, y1, x2, y2, Pens.White, null);
                    else
                    {
                        if (TheColor == Color.Black)
                            ThePen = Pens.Black;
                        else
                            ThePen = new Pen(TheColor, 1);
                        DrawShadowLine(gr, x1, y1, x2, y2, ThePen, null);
                        if (TheColor != Color.Black)
                            ThePen.Dispose();
                    }
                }
                else
                {
                    if (thickness > 1)
                    {
                        // A thicker border becomes a filled rectangle that grows into the frame.
                        // Top and left edges start at the edge and extend down or right; bottom
                        // and right edges end at the edge. For example, a bottom edge at y1 = 200
                        // with thickness 3 gives top 198 and bottom 201.
                        if (border == TOP_BORDER || border == BOTTOM_BORDER)
                        {
                            if (border == TOP_BORDER)
                                TheRect.top = y1;
                            else
                                TheRect.top = y1 - thickness + 1;
                            TheRect.bottom = TheRect.top + thickness;
                            TheRect.left = x1;
                            TheRect.right = x2;
                        }
                        else
                        {
                            if (border == LEFT_BORDER)
                                TheRect.left = x1;
                            else
                                TheRect.left = x1 - thickness + 1;
                            TheRect.right = TheRect.left + thickness;
                            TheRect.top = y1;
                            TheRect.bottom = y2;
                        }
                        ReleaseOpDC(gr, true);
                        if (e.FullCellHilight)
                            OurFillRectangle(gr, tc.CLR_WHITE, TheRect);
                        else
                            OurFillRectangle(gr, TheColor, TheRect);
                    }
                }
                e.ScrRtl = SaveRtl;

                return true;
            }
        }

        /// <summary>
        /// Draws every queued cell edge in three passes: give each edge its width, sort by width,
        /// then clip and draw. The clipping state from SetFrameBoxClipping is threaded through the
        /// calls and returned to the caller.
        /// </summary>
        internal bool DrawAllScrFrameBorders(Graphics gr, bool BoxClipSet)
        {
            int i;
            int j;

            for (i = 0; i < e.TotalScrFrameBorders; i++)
            {
                // The width is in twips. It stays 0 when the cell has no border on that side and
                // is set to -1 for an unrecognised border value. A bottom edge of a cell spanning
                // more than one row takes the bottom width of its LastSpannedCell, whatever the
                // cell's own border bit.
                e.ScrFrameBorder[i].width = 0;
                int cell;
                int FrmId = e.ScrFrameBorder[i].frm;
                cell = e.frame[FrmId].CellId;
                if (!(cell > 0))
                    return true;

                int border = e.ScrFrameBorder[i].border;
                if (border == BOTTOM_BORDER && e.cell[cell].RowSpan > 1 && e.CellAux[cell].LastSpannedCell > 0)
                {
                    int LastSpanned = e.CellAux[cell].LastSpannedCell;
                    e.ScrFrameBorder[i].width = e.cell[LastSpanned].BorderWidth[1];
                }
                else
                {
                    if (True(e.cell[cell].border & border))
                    {
                        if (border == TOP_BORDER)
                            e.ScrFrameBorder[i].width = e.cell[cell].BorderWidth[0];
                        else
                            if (border == BOTTOM_BORDER)
                                e.ScrFrameBorder[i].width = e.cell[cell].BorderWidth[1];
                            else
                                if (border == LEFT_BORDER)
                                    e.ScrFrameBorder[i].width = e.cell[cell].BorderWidth[2];
                                else
                                    if (border == RIGHT_BORDER)
                                        e.ScrFrameBorder[i].width = e.cell[cell].BorderWidth[3];
                                    else
                                        e.ScrFrameBorder[i].width = -1;
                    }
                }
                // Records each cell's frame top so DrawScrFrameBorders can tell when the next row
                // starts one pixel off this frame's bottom.
                e.CellAux[cell].FrameY = e.frame[FrmId].y;
            }

            // Exchange sort into ascending width order. The widest edges are drawn last and paint
            // over thinner ones where they cross. Equal widths keep no guaranteed order.
            for (i = 0; i < e.TotalScrFrameBorders; i++)
                for (j = i + 1; j < e.TotalScrFrameBorders; j++)
                    if (e.ScrFrameBorder[j].width < e.ScrFrameBorder[i].width)
                    {
                        tc.StrFrameBorder SaveTemp;
                        SaveTemp = e.ScrFrameBorder[i];
                        e.ScrFrameBorder[i] = e.ScrFrameBorder[j];
                        e.ScrFrameBorder[j] = SaveTemp;
                    }

            for (i = 0; i < e.TotalScrFrameBorders; i++)
            {
                // Edges with width 0 or less are only grid lines and are drawn only when
                // e.ShowTableGridLines is set.
                if (!e.ShowTableGridLines && e.ScrFrameBorder[i].width <= 0)
                    continue;

                // Each edge is clipped to its own frame's box before it is drawn.
                BoxClipSet = SetFrameBoxClipping(gr, e.ScrFrameBorder[i].frm, BoxClipSet, 0, 0);
                DrawScrFrameBorders(gr, i);
            }
            return BoxClipSet;
        }

        /// <summary>
        /// Draws queue entry idx. Coordinates come from the frame's geometry, and colour and width
        /// from the cell. An index past the queue end does nothing.
        /// </summary>
        internal bool DrawScrFrameBorders(Graphics gr, int idx)
        {
            int FrmId, cell;
            int x1 = 0;
            int y1 = 0;
            int x2 = 0;
            int y2 = 0;
            Color TheColor = e.TableGridColor;
            int width = 0;
            int TheRow, NextRow;
            Pen ThePen;
            bool SaveThePen = false;
            if (!(idx < e.TotalScrFrameBorders))
                return true;
            FrmId = e.ScrFrameBorder[idx].frm;
            cell = e.frame[FrmId].CellId;
            if (!(cell > 0))
                return true;
            int border = e.ScrFrameBorder[idx].border;
            int height = e.frame[FrmId].height;
            y1 = e.frame[FrmId].y + height;
            TheRow = e.cell[cell].row;
            NextRow = e.TableRow[TheRow].NextRow;
            // NextRow counts as present unless it is negative. If the next row's first cell begins
            // exactly one pixel below or above this frame's bottom, height is changed to reach it.
            // For example, frame y 100 with height 50 against FrameY 151 gives height 51, so the
            // bottom and side edges meet the next row.
            if (!(NextRow < 0))
            {
                int FirstCell = e.TableRow[NextRow].FirstCell;
                if (FirstCell > 0)
                {
                    if (y1 + 1 == e.CellAux[FirstCell].FrameY)
                        height = e.CellAux[FirstCell].FrameY - e.frame[FrmId].y;
                    else
                        if (y1 - 1 == e.CellAux[FirstCell].FrameY)
                            height = e.CellAux[FirstCell].FrameY - e.frame[FrmId].y;
                }
            }
            if (border == TOP_BORDER)
            {
                // In fitted view, top and bottom edges of rows that IsPartRow reports as partial
                // on the frame's page are skipped.
                if (e.TerArg.FittedView)
                {
                    TheRow = e.cell[cell].row;
                    if (IsPartRow(true, TheRow, e.frame[FrmId].PageNo))
                        return true;
                }
                x1 = e.frame[FrmId].x;
                x2 = e.frame[FrmId].x + e.frame[FrmId].width;
                y2 = y1 = e.frame[FrmId].y;
            }
            else
                if (border == BOTTOM_BORDER)
                {
                    if (e.TerArg.FittedView)
                    {
                        TheRow = e.cell[cell].row;
                        if (IsPartRow(false, TheRow, e.frame[FrmId].PageNo))
                            return true;
                    }
                    x1 = e.frame[FrmId].x;
                    x2 = e.frame[FrmId].x + e.frame[FrmId].width;
                    y2 = y1 = e.frame[FrmId].y + height;
                }
                else
                    if (border == LEFT_BORDER)
                    {
                        y1 = e.frame[FrmId].y;
                        y2 = e.frame[FrmId].y + height;
                        x2 = x1 = e.frame[FrmId].x;
                    }
                    else
                        if (border == RIGHT_BORDER)
                        {
                            y1 = e.frame[FrmId].y;
                            y2 = e.frame[FrmId].y + height;
                            x2 = x1 = e.frame[FrmId].x + e.frame[FrmId].width;
                        }
            // For a cell spanning more than one row, the border bit and colour on every side are
            // read from its LastSpannedCell, but the coordinates stay those of the original frame.
            if (e.cell[cell].RowSpan > 1 && e.CellAux[cell].LastSpannedCell > 0)
            {
                cell = e.CellAux[cell].LastSpannedCell;
            }
            if (True(e.cell[cell].border & border))
            {
                TheColor = Color.Black;
                if (border == TOP_BORDER)
                    TheColor = e.cell[cell].BorderColor[0];
                if (border == BOTTOM_BORDER)
                    TheColor = e.cell[cell].BorderColor[1];
                if (border == LEFT_BORDER)
                    TheColor = e.cell[cell].BorderColor[2];
                if (border == RIGHT_BORDER)
                    TheColor = e.cell[cell].BorderColor[3];
                // An edge queued while the cell was fully highlighted is drawn in the reverse of
                // its colour.
                if (e.ScrFrameBorder[idx].CellHilighted)
                    TheColor = ReverseColor(TheColor);
                width = 0;
                // The twip width is scaled vertically for top and bottom edges and horizontally
                // for left and right edges.
                if (border == TOP_BORDER || border == BOTTOM_BORDER)
                    width = TwipsToScrY(e.ScrFrameBorder[idx].width);
                else
                    if (border == LEFT_BORDER || border == RIGHT_BORDER)
                        width = TwipsToScrX(e.ScrFrameBorder[idx].width);
            }
            else
            {
                // A side without a real border is drawn as a dotted grid line when TerFlags10 bit
                // 512 is set. Otherwise drawing falls through with e.TableGridColor and width 0.
                if (True(e.TerFlags10 & 512))
                {
                    if (e.ScrFrameBorder[idx].CellHilighted)
                        TheColor = tc.CLR_WHITE;
                    else
                        TheColor = tc.CLR_BLACK;
                    if (True(x1 ^ 2) && (border == TOP_BORDER || border == BOTTOM_BORDER))
                        x1++;
                    return DrawDottedLine(gr, x1, y1, x2, y2, TheColor);
                }
            }
            // Black at width 0 or 1 uses the shared stock pen, which is never disposed. Any other
            // case gets a new pen with round caps, which reach half the pen width past each end
            // and so fill the corner where two thick edges meet. GDI+ draws a width-0 pen as one
            // pixel.
            if (IsSameColor(TheColor, Color.Black) && (width == 0 || width == 1))
            {
                ThePen = Pens.Black;
                SaveThePen = true;
            }
            else
            {
                ThePen = new Pen(TheColor, width);
                ThePen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
                ThePen.EndCap = System.Drawing.Drawing2D.LineCap.Round;
            }
            DrawShadowLine(gr, x1, y1, x2, y2, ThePen, null);
            if (!SaveThePen)
                ThePen.Dispose();
            return true;
        }

        /// <summary>
        /// Repaints the whole status bar. In print preview it does nothing. When ShowStatus is off,
        /// it only sends TER_UPDATE_STATUSBAR to the parent and returns the result as a bool. If
        /// printing is under way on entry, only the printer page is shown. e.InPrinting is cleared
        /// during drawing and restored at the end.
        /// </summary>
        internal bool DisplayStatus()
        {
            String TempString;
            int Y1, y, x1, sel, FirstPart, SecondPart, page;
            int StatusLine, StatusColumn, StatusPage;
            System.Drawing.Color SaveTextColor, SaveBkColor;
            Pen LightPen, DarkPen;
            RECT ClipRect1 = new RECT();
            bool SaveInPrint = e.InPrinting;

            if (e.InPrintPreview)
                return true;

            if (e.TerArg.ShowStatus == false)
                return True(e.SendMessageToParent(TER_UPDATE_STATUSBAR, (int)(IntPtr)e.hTerWnd, 0, false));
            e.InPrinting = false;
            TerResetClipRgn();

            // Released fonts are rebuilt before the status font is selected.
            if (e.FontsReleased)
                RecreateFonts(e.TerGr);
            DarkPen = new Pen(ToColor(0x7f7f7f), e.StatusLineWidth);
            LightPen = new Pen(ToColor(0xefefef), e.StatusLineWidth);
            e.TerCurFont = e.StatusFont;
            SaveTextColor = SetTextColor(e.TerGr, e.StatusColor);
            SaveBkColor = SetBkColor(e.TerGr, e.StatusBkColor);

            // The bar starts at LineToUnits(-1) and is the status font height plus six line widths
            // tall. For example, a 16-pixel font with line width 1 gives 22 pixels. Horizontally
            // it covers TerRect's width, placed in window-origin coordinates.
            Y1 = y = LineToUnits(-1);
            x1 = e.TerWinOrgX - (e.TerWinRect.left - e.TerRect.left);
            sel = x1 + e.TerRect.right - e.TerRect.left;
            ClipRect1.left = x1;
            ClipRect1.right = sel;
            ClipRect1.top = Y1;
            ClipRect1.bottom = ClipRect1.top + e.StatusFontHeight + 6 * e.StatusLineWidth;
            ExtTextOut(e.TerGr, 0, 0, 2, ClipRect1, (char[])null, 0, null);

            // SecondPart here is the bar's last pixel row, where the light line is drawn.
            SecondPart = Y1 + e.StatusFontHeight + 6 * e.StatusLineWidth - 1;
            DrawShadowLine(e.TerGr, x1, SecondPart, sel, SecondPart, LightPen, null);
            // Text starts three line widths down, leaving three line widths of the six below it.
            y += 3 * e.StatusLineWidth;

            // Only the first three characters of the insert-mode or overwrite-mode message are
            // drawn.
            if (e.InsertMode)
                TempString = e.MsgString[206];
            else
                TempString = e.MsgString[207];
            x1 = e.TerWinOrgX + 2;
            OurSetFont(e.TerGr, e.hStatusFont);
            TextOut(e.TerGr, x1 + e.StatusLineWidth, y, TempString, 3);

            int InsLen, OvrLen;
            // The mode box is sized to the wider of the two messages, so it keeps the same size
            // when the mode changes.
            InsLen = TerTextExtentX(e.TerGr, e.MsgString[206], e.MsgString[206].Length);
            OvrLen = TerTextExtentX(e.TerGr, e.MsgString[207], e.MsgString[207].Length);
            if (OvrLen > InsLen)
                InsLen = OvrLen;
            // The mode box runs from two line widths below the bar's top to one line width past
            // the font height below that.
            FirstPart = Y1 + 2 * e.StatusLineWidth;
            SecondPart = FirstPart + e.StatusFontHeight + e.StatusLineWidth;
            sel = x1 + InsLen + 2 * e.StatusLineWidth;
            DrawShadowBox(e.TerGr, x1, FirstPart, sel, SecondPart, DarkPen, LightPen);

            // A template with zero placeholders measures the width of the whole number group so it
            // can be centred. Its start is the centred position or 10 pixels past the mode box,
            // whichever is larger, in window-relative units and then moved by TerWinOrgX. For
            // example, width 600, group 200 and box end 80 give max(200, 90) = 200.
            if (SaveInPrint)
                TempString = e.MsgString[218] + "00000";
            else if (e.TerArg.FittedView)
                TempString = e.MsgString[209] + "00000 " + e.MsgString[211] + "0000";
            else
                TempString = e.MsgString[210] + "0000 " + e.MsgString[209] + "00000 " + e.MsgString[211] + "0000";
            int px = TerTextExtentX(e.TerGr, TempString, TempString.Length);
            page = Math.Max((e.TerWinRect.right - e.TerWinRect.left -
                             px) / 2, sel - e.TerWinOrgX + 10);
            page += e.TerWinOrgX;
            x1 = page - 4;

            // While printing, the label is followed by the 1-based printer page, left blank when
            // PrtCurPage is negative. The number is padded to five characters, and the position
            // moves on by the width of "00000 " so the layout does not depend on the digits.
            if (SaveInPrint)
            {
                TempString = e.MsgString[218];

                TextOut(e.TerGr, page, y, TempString, TempString.Length);
                page += TerTextExtentX(e.TerGr, TempString, TempString.Length);
                // Stored relative to TerWinOrgX so DisplayStatusInfo can find the number again
                // after the window origin changes.
                e.StatusRowPos = page - e.TerWinOrgX;

                e.TempString = (e.PrtCurPage + 1).ToString();
                if (e.PrtCurPage < 0)
                    e.TempString = "";
                for (sel = e.TempString.Length; sel < 5; sel++)
                    e.TempString += ' ';
                TextOut(e.TerGr, page, y, e.TempString, e.TempString.Length);
                page += TerTextExtentX(e.TerGr, "00000 ", 6);
            }
            else
            {
                StatusLine = GetStatusLineNo(out StatusColumn, out StatusPage);
                // Outside fitted view, the first field shows a page or a row. In word-wrapped
                // print view it shows the page: DispNbr when TerFlags2 bit 128 is set, else the
                // 1-based page index. Otherwise it shows the 1-based current row.
                if (!e.TerArg.FittedView)
                {
                    if (e.TerArg.WordWrap && e.TerArg.PrintView)
                        TempString = e.MsgString[208];
                    else
                        TempString = e.MsgString[210];

                    TextOut(e.TerGr, page, y, TempString, TempString.Length);
                    page += TerTextExtentX(e.TerGr, TempString, TempString.Length);

                    e.StatusRowPos = page - e.TerWinOrgX;

                    if (e.TerArg.WordWrap && e.TerArg.PrintView)
                    {
                        if (True(e.TerFlags2 & 128))
                            e.TempString = e.PageInfo[StatusPage].DispNbr.ToString();
                        else
                            e.TempString = (StatusPage + 1).ToString();
                    }
                    else
                        e.TempString = (e.CurRow + 1).ToString();
                    for (sel = e.TempString.Length; sel < 5; sel++)
                        e.TempString += ' ';
                    TextOut(e.TerGr, page, y, e.TempString, e.TempString.Length);
                    page += TerTextExtentX(e.TerGr, "00000 ", 6);
                }
                TempString = e.MsgString[209];
                TextOut(e.TerGr, page, y, TempString, TempString.Length);
                page += TerTextExtentX(e.TerGr, TempString, TempString.Length);
                // StatusLinePos and StatusColPos are recorded the same way as StatusRowPos, just
                // after each label.
                e.StatusLinePos = page - e.TerWinOrgX;

                e.TempString = StatusLine.ToString();
                for (sel = e.TempString.Length; sel < 5; sel++)
                    e.TempString += ' ';
                TextOut(e.TerGr, page, y, e.TempString, e.TempString.Length);
                page += TerTextExtentX(e.TerGr, "00000 ", 6);

                TempString = e.MsgString[211];
                TextOut(e.TerGr, page, y, TempString, TempString.Length);
                page += TerTextExtentX(e.TerGr, TempString, TempString.Length);
                e.StatusColPos = page - e.TerWinOrgX;

                // The column is shown 1-based and padded to four characters, one fewer than the
                // other fields.
                e.TempString = (StatusColumn + 1).ToString();
                for (sel = e.TempString.Length; sel < 4; sel++)
                    e.TempString += ' ';
                TextOut(e.TerGr, page, y, e.TempString, e.TempString.Length);
            }
            // y is reused as the outer box's right edge: one pixel past a five-digit width after
            // the last field. The box starts four pixels before the number group.
            y = page + TerTextExtentX(e.TerGr, "00000", 5) + 1;
            DrawShadowBox(e.TerGr, x1, FirstPart, y, SecondPart, DarkPen, LightPen);
            SetTextColor(e.TerGr, SaveTextColor);
            SetBkColor(e.TerGr, SaveBkColor);
            TerResetClipRgn();
            e.InPrinting = SaveInPrint;
            DarkPen.Dispose();
            LightPen.Dispose();
            return true;
        }

        /// <summary>
        /// Repaints only the numbers, at the positions DisplayStatus stored, using fixed-width
        /// character cells. It defers to the parent when the status bar is off or TerFlags9 bit
        /// 2048 is set, and does nothing while OpDCIsOpen reports an open drawing context.
        /// </summary>
        internal bool DisplayStatusInfo()
        {
            int y, w, h, page;
            int[] Size = new int[5];
            Region skip;

            System.Drawing.Color SaveTextColor, SaveBkColor;
            SIZE TheSize = new SIZE();
            RECT ClipRect = new RECT();
            bool SaveInPrint = e.InPrinting;

            if (e.TerArg.ShowStatus == false || True(e.TerFlags9 & 2048))
                return True(e.SendMessageToParent(TER_UPDATE_STATUSBAR, (int)(IntPtr)e.hTerWnd, 0, false));
            if (OpDCIsOpen(e.TerGr))
                return true;
            e.InPrinting = false;
            // Clipping is set to a region running from the window's left edge to one pixel before
            // its right edge, and from its top down to TerRect.bottom.
            skip = new Region(new Rectangle(e.TerWinRect.left, e.TerWinRect.top, e.TerWinRect.right - 1 - e.TerWinRect.left, e.TerRect.bottom - e.TerWinRect.top));
            e.TerGr.Clip = skip;
            e.TerCurFont = e.StatusFont;
            OurSetFont(e.TerGr, e.hStatusFont);
            SaveTextColor = SetTextColor(e.TerGr, e.StatusColor);
            SaveBkColor = SetBkColor(e.TerGr, e.StatusBkColor);

            int SaveMode = SetBkMode(e.TerGr, 2);
            // The digit string's width divided by 10 gives one per-character advance for every
            // cell. Each number is drawn as exactly five cells, or four for the column. For
            // example, an 80-pixel measurement gives 8 pixels per character and a 40-pixel
            // five-character field.
            e.TempString = "0123456789";
            GetTextExtentPoint(e.TerGr, e.TerCurFont, e.TempString, e.TempString.Length, out TheSize);
            for (int i = 0; i < 5; i++)
                Size[i] = TheSize.cx / 10;

            y = LineToUnits(-1) + 3 * e.StatusLineWidth;
            ClipRect.top = y;
            ClipRect.bottom = y + TheSize.cy;

            if (SaveInPrint)
            {
                e.TempString = (e.PrtCurPage + 1).ToString();
                for (int i = e.TempString.Length; i < 5; i++)
                    e.TempString += ' ';
                ClipRect.left = e.TerWinOrgX + e.StatusRowPos;
                ClipRect.right = ClipRect.left + 5 * Size[0];
                // Numbers are padded with spaces to the same lengths DisplayStatus uses, so each
                // repaint covers the same field width.
                ExtTextOut(e.TerGr, e.TerWinOrgX + e.StatusRowPos, y, 2, ClipRect, e.TempString.ToCharArray(), 5, Size);
            }
            else
            {
                h = GetStatusLineNo(out w, out page);
                if (!e.TerArg.FittedView)
                {
                    if (e.TerArg.WordWrap && e.TerArg.PrintView)
                    {
                        if (True(e.TerFlags2 & 128))
                            e.TempString = e.PageInfo[page].DispNbr.ToString();
                        else
                            e.TempString = (page + 1).ToString();
                    }
                    else
                        e.TempString = (e.CurRow + 1).ToString();
                    for (int i = e.TempString.Length; i < 5; i++)
                        e.TempString += ' ';
                    ClipRect.left = e.TerWinOrgX + e.StatusRowPos;
                    ClipRect.right = ClipRect.left + 5 * Size[0];
                    ExtTextOut(e.TerGr, e.TerWinOrgX + e.StatusRowPos, y, 2, ClipRect, e.TempString.ToCharArray(), 5, Size);
                }

                e.TempString = h.ToString();
                for (int i = e.TempString.Length; i < 5; i++)
                    e.TempString += ' ';
                ClipRect.left = e.TerWinOrgX + e.StatusLinePos;
                ClipRect.right = ClipRect.left + 5 * Size[0];
                ExtTextOut(e.TerGr, e.TerWinOrgX + e.StatusLinePos, y, 2, ClipRect, e.TempString.ToCharArray(), 5, Size);

                e.TempString = (w + 1).ToString();
                for (int i = e.TempString.Length; i < 4; i++)
                    e.TempString += ' ';
                ClipRect.left = e.TerWinOrgX + e.StatusColPos;
                ClipRect.right = ClipRect.left + 4 * Size[0];
                ExtTextOut(e.TerGr, e.TerWinOrgX + e.StatusColPos, y, 2, ClipRect, e.TempString.ToCharArray(), 4, Size);
            }

            SetTextColor(e.TerGr, SaveTextColor);
            SetBkColor(e.TerGr, SaveBkColor);
            SetBkMode(e.TerGr, SaveMode);
            TerResetClipRgn();
            e.InPrinting = SaveInPrint;
            return true;
        }

        /// <summary>
        /// Returns the 1-based line shown in the status bar and outputs the 0-based column and the
        /// page index. If e.CurLine is past the end, it is moved to the last line and e.CurCol to
        /// 0. An empty document returns 0 with column and page 0.
        /// </summary>
        internal int GetStatusLineNo(out int StatCol, out int StatPage)
        {
            ushort[] SaveCfmt;
            int CurLine2, NoteAdjust, i;
            int line;
            bool FirstParagraph;

            if (e.CurLine >= e.TotalLines && e.TotalLines >= 1)
            {
                e.CurLine = e.TotalLines - 1;
                e.CurCol = 0;
            }
            if (e.TotalLines == 0)
            {
                StatCol = 0;
                StatPage = 0;
                return 0;
            }
            CurLine2 = e.CurLine;
            StatCol = e.CurCol;
            StatPage = e.CurPage;
            // When the caret is not engaged, the position comes from e.CaretPos converted to a
            // line and column, and the page comes from that line.
            if (!e.CaretEngaged)
            {
                AbsToRowCol(e.CaretPos, out CurLine2, out StatCol);
                StatPage = e.text[CurLine2].page;
            }
            // With TerFlags11 bit 67108864, hidden characters before the column are not counted.
            // For example, column 10 with three hidden characters before it gives 7.
            if (True(e.TerFlags11 & 67108864))
            {
                int Dummy = 0;
                SaveCfmt = OpenCfmt(CurLine2);
                for (int j = 0; j < StatCol; j++)
                    if (HiddenText(SaveCfmt[j]))
                        Dummy++;
                StatCol -= Dummy;
            }

            if (!e.TerArg.WordWrap || !e.TerArg.PrintView || e.TerArg.FittedView)
            {
                line = CurLine2;
                if (e.TerArg.FittedView && True(e.TerFlags3 & 4))
                    line = line - GetStatusLineNoAdj(0, CurLine2);
                return line + 1;
            }
            line = CurLine2 + 1 - e.PageInfo[StatPage].FirstLine;

            // Adjust line counter for header/footer lines
            if (e.TerArg.PageMode)
            {
                int LineLimit, PageStart, StartLine;
                // LineLimit starts as the number of lines on the page; the last page runs to the
                // end of the document.
                if (StatPage < e.TotalPages - 1)
                    LineLimit = e.PageInfo[StatPage + 1].FirstLine
                        - e.PageInfo[StatPage].FirstLine;
                else
                    LineLimit = e.TotalLines - e.PageInfo[StatPage].FirstLine;

                // Find the end of the header
                StartLine = PageStart = e.PageInfo[StatPage].FirstLine;
                // The start is clamped into 0..TotalLines-1, and LineLimit is cut so the scan
                // cannot run past the last line.
                if (!(StartLine < e.TotalLines))
                {
                    StartLine = e.TotalLines - 1;
                    if (StartLine < 0)
                        StartLine = 0;
                }
                if (StartLine + LineLimit > e.TotalLines)
                    LineLimit = e.TotalLines - StartLine;
                // Header/footer lines at the top of the page are skipped and taken off LineLimit,
                // which keeps at least 1. PageStart becomes the first body line.
                if (True(e.PfmtId[e.text[StartLine].pfmt].flags &
                          PAGE_HDR_FTR))
                {
                    for (i = StartLine; i < e.TotalLines &&
                           True(e.PfmtId[e.text[i].pfmt].flags & PAGE_HDR_FTR)
                           && LineLimit > 1; i++)
                    {
                        LineLimit--;
                    }
                    PageStart = i;
                }

                // Adjust for hidden lines
                int Skipped = 0;
                // Zero-height lines in the body range are not counted in LineLimit.
                for (i = PageStart; i < PageStart + LineLimit; i++)
                    if (e.text[i].height == 0)
                        Skipped++;
                LineLimit -= Skipped;
                tc.StrHdrFtr HF;

                if (e.ViewPageHdrFtr)
                {
                    int pid = PageHdrSect(StatPage, out HF);
                    if (pid < 0)
                        HF.FirstLine = HF.LastLine = -1;
                    NoteAdjust = HF.LastLine - HF.FirstLine + 1 - 2;
                    if (NoteAdjust == 1 && HF.FirstLine >= 0 && HF.FirstLine + 1 < e.TotalLines && e.text[HF.FirstLine + 1].len == 1 && !e.EditPageHdrFtr)
                        NoteAdjust = 0;
                    if (NoteAdjust > 0)
                    {
                        for (i = HF.FirstLine + 1; i < HF.LastLine; i++)
                            if (e.text[i].height == 0)
                                NoteAdjust--;
                    }

                    // Lines whose paragraph has flag bit 4096 count the lines of nonzero height
                    // backward from the current line until a line with LFLAG_HDRS_FTRS. Flag bit
                    // 8192 does the same count but starts from NoteAdjust plus LineLimit. Other
                    // lines use their offset from PageStart plus NoteAdjust.
                    if (True(e.PfmtId[e.text[CurLine2].pfmt].flags & 4096))
                    {
                        line = 0;
                        i = CurLine2;
                        while (i >= 0 && False(e.text[i].flags & LFLAG_HDRS_FTRS))
                        {
                            if (e.text[i].height == 0)
                                ;
                            else
                                line++;
                            i--;
                        }
                    }
                    else
                        if (True(e.PfmtId[e.text[CurLine2].pfmt].flags & 8192))
                        {
                            line = NoteAdjust + LineLimit;
                            i = CurLine2;
                            while (i >= 0 && False(e.text[i].flags & LFLAG_HDRS_FTRS))
                            {
                                if (e.text[i].height == 0)
                                    ;
                                else
                                    line++;
                                i--;
                            }
                        }
                        else
                            line = CurLine2 - PageStart + NoteAdjust + 1;
                }
                else
                {
                    // When header/footers are not shown, the line is the offset from the first
                    // body line. With TerFlags3 bit 4, it is also reduced by GetStatusLineNoAdj
                    // over the page's full line range.
                    line = CurLine2 - PageStart + 1;
                    if (True(e.TerFlags3 & 4))
                        line = line - GetStatusLineNoAdj(
                                        e.PageInfo[StatPage].FirstLine,
                                        e.PageInfo[StatPage].LastLine);
                }
            }

            // Adjust for header/footers
            if (False(e.PfmtId[e.text[CurLine2].pfmt].flags & PAGE_HDR_FTR))
            {
                // For body lines, every zero-height non-header line earlier on the page lowers the
                // count by one, with a floor of 1.
                for (i = e.PageInfo[StatPage].FirstLine; i < CurLine2; i++)
                {
                    if (True(e.PfmtId[e.text[i].pfmt].flags & PAGE_HDR_FTR))
                        continue;
                    if (e.text[i].height == 0)
                        line--;
                }
                if (line < 1)
                    line = 1;

                // The run of header/footer lines at the page's start is passed over. Each
                // header/footer line after that run and before the current line lowers the count
                // by one.
                FirstParagraph = false;
                i = e.PageInfo[StatPage].FirstLine;
                if (True(e.PfmtId[e.text[i].pfmt].flags & PAGE_HDR_FTR))
                    FirstParagraph = true;
                while (i < CurLine2)
                {
                    if (FirstParagraph && True(e.PfmtId[e.text[i].pfmt].flags & PAGE_HDR_FTR))
                    {
                        i++;
                        continue;
                    }
                    FirstParagraph = false;
                    if (True(e.PfmtId[e.text[i].pfmt].flags & PAGE_HDR_FTR))
                        line--;
                    i++;
                }
            }

            if (line < 1)
                line = 1;
            return line;
        }

        /// <summary>
        /// Returns how many lines to take off the status line number for the lines from FirstLine
        /// up to, but not including, e.CurLine; it is 0 if the current line comes before FirstLine.
        /// Only lines with a nonzero cid are counted.
        /// </summary>
        internal int GetStatusLineNoAdj(int FirstLine, int LastLine)
        {
            int i;
            int Adjust = 0;
            int PrevLine2 = 0;
            int CurLine2 = 0;
            int Maximum = 0;

            if (e.CurLine < FirstLine)
                return 0;

            for (i = FirstLine; i <= LastLine; i++)
            {
                if (i == e.CurLine)
                {
                    if (e.text[e.CurLine].cid == 0)
                        break;
                    // If the current line has a nonzero cid, the lines counted since the last
                    // LineInfo 16 or 32 mark are added.
                    Adjust += CurLine2 - PrevLine2;
                    break;
                }
                if (True(e.text[i].cid))
                {
                    CurLine2++;
                    PrevLine2++;
                }
                // CurLine2 counts cid lines since the last 32 mark, and PrevLine2 counts them
                // since the last 16 or 32 mark. At a 16 mark, Maximum keeps the largest PrevLine2.
                // At a 32 mark, CurLine2 minus Maximum is added. For example, cid lines a, b, c
                // with a 16 mark on c, then d, e with a 32 mark on e, add 5 - 3 = 2.
                if (LineInfo(i, 16))
                {
                    if (PrevLine2 > Maximum)
                        Maximum = PrevLine2;
                    PrevLine2 = 0;
                }
                else
                    if (LineInfo(i, 32))
                    {
                        Adjust += CurLine2 - Maximum;
                        PrevLine2 = CurLine2 = Maximum = 0;
                    }
            }
            return Adjust;
        }


        /// <summary>
        /// Draws the horizontal ruler and then the vertical ruler, passing CanPostpone to both.
        /// </summary>
        internal void DrawRuler(bool CanPostpone)
        {
            DrawHRuler(CanPostpone);
            DrawVRuler(CanPostpone);
            return;
        }
    }
}
