/*
 * Draws paragraph border boxes, straight line objects with optional arrowheads, and framed
 * pictures with their border rectangles onto a Graphics surface. All methods read the shared state
 * in e, such as the current draw line, frame and paragraph-frame tables and the InPrinting switch,
 * which picks between printer-unit and screen-unit conversions of the stored twip values.
 * DrawParaBorder calls itself once more for a shadowed border, DrawLineObject relies on
 * GetArrowHeadPoints for the filled arrowheads, and DrawPictFrame finishes by calling
 * DrawPictRect. Every edge or line is drawn through DrawShadowLine.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml.XPath;

namespace CalvoTia.TE
{
    partial class CDraw:COp
    {
        //-----------------------------------------------------------------------------
        internal bool DrawParaBorder(Graphics gr, RECT TextRect, bool outer)
        {// Draw the box surrounding paragraph
            int i, k, len, left, right, top, bottom, lft, rgt, hght, AfterPara, BeforePara, TxtTop, TxtBot;
            int TopSpace = 0, BotSpace = 0, LftSpace = 0, RgtSpace = 0;
            bool DrawLeft = false, DrawRight = false, DrawRgt = false, DrawLft = false, ret;
            Pen pen;
            RECT txtRect = TextRect;

            if (e.InPrinting)
            {
                // Box padding is stored in twips and converted to the units of the current output
                // device.
                LftSpace = TwipsToUnitX(e.ParaBoxSpaceLeft);
                RgtSpace = TwipsToUnitX(e.ParaBoxSpaceRight);
                TopSpace = TwipsToUnitY(e.ParaBoxSpaceTop);
                BotSpace = TwipsToUnitY(e.ParaBoxSpaceBot);
            }
            else
            {
                LftSpace = TwipsToScrY(e.ParaBoxSpaceLeft);
                RgtSpace = TwipsToScrY(e.ParaBoxSpaceRight);
                TopSpace = TwipsToScrY(e.ParaBoxSpaceTop);
                BotSpace = TwipsToScrY(e.ParaBoxSpaceBot);
            }
            // The border sits outside the padded text, so the working rectangle grows by the top
            // and bottom padding; left and right padding are applied to the box edges further
            // down.
            txtRect.top -= TopSpace;
            txtRect.bottom += BotSpace;
            // Border width comes from the paragraph format of the line being drawn.
            int node = e.text[e.CurDrawLine].pfmt;
            if (e.InPrinting) k = TwipsToUnitX(e.PfmtId[node].BorderWidth);
            else k = TwipsToScrX(e.PfmtId[node].BorderWidth);

            // Width is clamped to at least one unit and at least one point so a thin border stays
            // visible.
            if (k < 1) k = 1;
            i = e.InPrinting ? PointsToUnitX(1) : PointsToScrX(1);
            if (k < i) k = i;

            // Bit 512 makes a heavier stroke: 4/3 of the width when printing, double the width on
            // screen. For example k=3 gives hght 4 in print and 6 on screen.
            if (True(e.TextBorder & 512))
            {
                if (e.InPrinting) hght = MulDiv(k, 4, 3);
                else hght = k * 2;
            }
            else hght = k;

            // ret is true only when the current frame belongs to a paragraph frame whose spacing
            // is included; the vertical edges are then drawn without checking that they fall
            // inside the text rectangle.
            i = e.frame[e.CurFrame].ParaFrameId;
            ret = (i > 0 && True(e.ParaFrame[i].flags & PRT_FR_SPACE_INCLUDED));

            BeforePara = 0;
            // On the outer pass of a shadowed border the box is pushed outward. For example k=2,
            // hght=2 gives len=6, so left and right move out by len-hght=4 and the top line moves
            // up by k+hght=4.
            if (True(e.TextBorder & PBF_SHADOW))  //shadow
            {
                if (outer)
                {
                    len = 2 * hght + k;
                    BeforePara = -(k + hght);
                }
                else len = hght;
            }
            else len = hght;

            // With LN3_PARA_BEFORE_AFTER the paragraph spacing is not added to the offsets;
            // otherwise space before and after moves the horizontal lines, unless PBF_PAR_SHADOW
            // zeroes both.
            if (True(e.TerFlags3 & LN3_PARA_BEFORE_AFTER))
                AfterPara = BeforePara + 1;
            else
            {
                AfterPara = BeforePara;
                BeforePara += e.SpaceBef;
                AfterPara += e.SpaceAft;
                if (True(e.TextBorder & PBF_PAR_SHADOW))
                {
                    BeforePara = AfterPara = 0;
                }
            }

            left = e.BoxLeft - (len - hght) - LftSpace;
            right = e.BoxRight + (len - hght) + RgtSpace;

            // Despite their names, DrawLeft selects the top horizontal line, DrawRight the bottom
            // line, DrawRgt the vertical line at left and DrawLft the vertical line at right.
            if (True(e.TextBorder & 16))
                DrawLeft = true;
            if (True(e.TextBorder & (PBF_PAR_SHADOW | PBF_BOTTOM)))
                DrawRight = true;

            if (ret)
            {
                if (True(e.TextBorder & 64))
                    DrawRgt = true;

                if (True(e.TextBorder & 128))
                    DrawLft = true;
            }
            else
            {
                // Without included spacing, a vertical edge is drawn only when its x position lies
                // inside the text rectangle.
                if (True(e.TextBorder & 64) && left >= txtRect.left && left < txtRect.right)
                    DrawRgt = true;
                if (True(e.TextBorder & 128) && right >= txtRect.left && right < txtRect.right)
                    DrawLft = true;
            }
            // Nothing to draw, so no pen is created; the method returns true on every path.
            if (False(DrawLeft | DrawRight | DrawRgt | DrawLft))
                return true;
            if (null == (pen = new Pen(IsSameColor(e.ParaBoxColor, tc.CLR_AUTO) ? Color.Black : e.ParaBoxColor, (float)hght)))
                return true;

            // Horizontal lines are clipped to the text rectangle, and a line is skipped when
            // clipping leaves no length.
            if (DrawLeft)
            {
                if (left < txtRect.left) lft = txtRect.left;
                else lft = left;

                if (right > txtRect.right) rgt = txtRect.right;
                else rgt = right;

                bottom = top = txtRect.top + BeforePara;
                if (rgt > lft) DrawShadowLine(gr, lft, bottom, rgt, top, pen, null);
                if (e.HtmlMode && !DrawRight)
                    DrawShadowLine(gr, lft, bottom, rgt, top, Pens.White, null);
            }

            // TopSpace is reused as an upward shift of the bottom line and of the lower ends of
            // the vertical lines: zero for PBF_PAR_SHADOW, otherwise the border width.
            TopSpace = True(e.TextBorder & PBF_PAR_SHADOW) ? 0 : k;
            if (DrawRight)
            {
                if (left < txtRect.left) lft = txtRect.left;
                else lft = left;

                if (right > txtRect.right) rgt = txtRect.right;
                else rgt = right;

                bool DrawShadLine = true;
                // When the line is tall (height times line spacing percent above 40 twips) the
                // bottom line stays on the rectangle's bottom. Otherwise it moves up by the
                // after-paragraph offset, plus 2k more for PBF_PAR_SHADOW.
                if (e.text[e.CurDrawLine].height * e.PfmtId[node].LineSpacing / 100 > TwipsToUnitX(40))
                    DrawShadLine = false;
                bottom = top = txtRect.bottom;
                if (DrawShadLine)
                {
                    bottom = top = txtRect.bottom - AfterPara;
                    if (True(e.TextBorder & PBF_PAR_SHADOW)) bottom = top = top - 2 * k;
                }
                if (rgt > lft) DrawShadowLine(gr, lft, bottom - TopSpace, rgt, top - TopSpace, pen, null);
            }

            if (DrawRgt)
            {
                // Vertical lines span from the top to the bottom of the rectangle; each end is
                // moved by the paragraph offset only when the matching horizontal line is drawn
                // too.
                lft = rgt = left;
                top = txtRect.top;
                if (DrawLeft) top += BeforePara;
                bottom = txtRect.bottom;
                if (DrawRight) bottom -= AfterPara;
                DrawShadowLine(gr, lft, top, rgt, bottom - TopSpace, pen, null);
            }

            if (DrawLft)
            {
                lft = rgt = right;
                top = txtRect.top;
                if (DrawLeft) top += BeforePara;
                bottom = txtRect.bottom;
                if (DrawRight) bottom -= AfterPara;
                DrawShadowLine(gr, lft, top, rgt, bottom - TopSpace, pen, null);
            }
            pen.Dispose();
            // A shadowed border is drawn twice: the outer pass recurses once with outer false on
            // the original rectangle to draw the inner box. The inner call cannot recurse again.
            if (True(e.TextBorder & PBF_SHADOW) && outer)
                DrawParaBorder(gr, TextRect, false);

            return true;
        }

        //-----------------------------------------------------------------------------

        internal bool DrawLineObject(Graphics gr, int FrameNo, int ParaFID, int x, int y, int width, int height)
        {
            int i, lft, rgt, bottom, top, thick;
            DashStyle Dstyle = DashStyle.Solid;

            // A non-negative FrameNo takes the line from a laid-out frame; otherwise the line
            // comes from ParaFID and the given box.
            if (FrameNo >= 0)
            {
                ParaFID = e.frame[FrameNo].ParaFrameId;
                // Empty frames, frames not flagged for printing and frames with empty contents
                // draw nothing but still return true.
                if (e.frame[FrameNo].empty || False(e.ParaFrame[ParaFID].flags & PRT_FR_PRINT))
                    return true;

                if (True(e.ParaFrame[ParaFID].flags & PRT_FR_CONTENTS_EMPTY))
                    return true;

                i = e.ParaFrame[ParaFID].pict;
                // For a valid line picture, its position relative to the window origin and its
                // display frame are recorded.
                if (i > 0 && i < e.TotalFonts && e.TerFont[i].PictType == IPF_LINE)
                {
                    e.TerFont[i].PictX = e.frame[FrameNo].x - e.TerWinOrgX;
                    e.TerFont[i].PictY = e.frame[FrameNo].y - e.TerWinOrgY;
                    e.TerFont[i].DispFrame = FrameNo;
                }
                int zero = 0;
                bottom = zero;
                rgt = zero;
                top = zero;
                lft = zero;
                // The four variables are used as x1, y1, x2, y2 in that order, matching the
                // argument order of DrawShadowLine and GetArrowHeadPoints below.
                GetLinePoints(FrameNo, ref lft, ref rgt, ref top, ref bottom);
            }
            else
            {
                i = e.ParaFrame[ParaFID].pict;
                // Starting endpoints come from the given box: (x, y) to (x + width, y + height).
                lft = x;
                rgt = y;
                top = x + width;
                bottom = y + height;
                GetLinePoints(-ParaFID, ref lft, ref rgt, ref top, ref bottom);
            }

            if (e.InPrinting) thick = TwipsToUnitX(e.ParaFrame[ParaFID].LineWdth);
            else thick = TwipsToScrX(e.ParaFrame[ParaFID].LineWdth);

            // Dotted lines ignore the stored width and always use a one-unit dotted pen.
            if (True(e.ParaFrame[ParaFID].flags & PRT_FR_LINE_DOTTED))
            {
                Dstyle = DashStyle.Dot;
                thick = 1;
            }

            Pen pen;
            if (null == (pen = new Pen(e.ParaFrame[ParaFID].LineColor, (float)thick)))
                return true;
            pen.DashStyle = Dstyle;

            if (True(e.ParaFrame[ParaFID].flags2 & PRT_FR_LINE_ARROW))
                pen.StartCap = pen.EndCap = LineCap.Flat;


            DrawShadowLine(gr, lft, rgt, top, bottom, pen, null);

            // Arrowheads are filled in the line colour. The right arrow uses the first endpoint as
            // its tip and the left arrow the second. The raw twip width is passed because
            // GetArrowHeadPoints converts it itself.
            if (True(e.ParaFrame[ParaFID].flags2 & (PRT_FR_LINE_LEFT_ARROW | PRT_FR_LINE_RIGHT_ARROW)))
            {
                Point[] pt = new Point[3];
                Color c = tc.CLR_BLACK;
                Brush b = null;

                c = e.ParaFrame[ParaFID].LineColor;
                b = new SolidBrush(c);

                if (True(e.ParaFrame[ParaFID].flags2 & PRT_FR_LINE_RIGHT_ARROW))
                {
                    GetArrowHeadPoints(lft, rgt, top, bottom, true, e.ParaFrame[ParaFID].LineWdth, pt);
                    OurFillPolygon(gr, b, c, pt);
                }
                if (True(e.ParaFrame[ParaFID].flags2 & PRT_FR_LINE_LEFT_ARROW))
                {
                    GetArrowHeadPoints(lft, rgt, top, bottom, false, e.ParaFrame[ParaFID].LineWdth, pt);
                    OurFillPolygon(gr, b, c, pt);
                }
                b.Dispose();
            }
            pen.Dispose();
            return true;
        }

        /// <summary>
        /// Fills pt with an arrowhead triangle: pt[0] is the tip and pt[1], pt[2] are the base
        /// corners. StartArrow puts the tip at (x1, y1), otherwise at (x2, y2).
        /// </summary>
        internal bool GetArrowHeadPoints(int x1, int y1, int x2, int y2, bool StartArrow, int thick, Point[] pt)
        {
            double Angle, Angle1, Angle2;
            int dx, dy, outx, outy, res;
            int headwidth = 100;
            int headlength = 100;
            // Head size grows in steps of 25 twips of line width. For example thick=30 gives
            // fact=2, so the head is 200 by 200 twips before conversion.
            int fact = thick / 25 + 1;
            headwidth *= fact;
            headlength *= fact;
            headwidth = e.InPrinting ? TwipsToUnitX(headwidth) : TwipsToScrX(headwidth);
            headlength = e.InPrinting ? TwipsToUnitX(headlength) : TwipsToScrX(headlength);
            thick = e.InPrinting ? TwipsToUnitX(thick) : TwipsToScrX(thick);

            // A vertical line needs no trigonometry: the base lies headlength from the tip toward
            // the other end and spreads half the head width to each side.
            if (x1 == x2)
            {
                pt[0].X = x2;
                pt[1].X = x2 - headwidth / 2;
                pt[2].X = x2 + headwidth / 2;
                int currY = 0;
                if (StartArrow)
                {
                    pt[0].Y = y1;
                    if (y2 > y1)
                        pt[2].Y = pt[1].Y = currY = (y1 + headlength);
                    else
                        pt[2].Y = pt[1].Y = currY = (y1 - headlength);
                }
                else
                {
                    pt[0].Y = y2;
                    if (y2 > y1)
                        pt[2].Y = pt[1].Y = currY = (y2 - headlength);
                    else
                        pt[2].Y = pt[1].Y = currY = (y2 + headlength);
                }
                return true;
            }
            if (y1 == y2)
            {
                // Endpoints are ordered left to right, and StartArrow is flipped so the head stays
                // on the same physical end.
                if (x2 < x1)
                {
                    SwapInts(ref x1, ref x2);
                    StartArrow = !StartArrow;
                }
                if (StartArrow)
                {
                    // On horizontal lines the tip is pushed out past the endpoint by the converted
                    // line width.
                    x1 = x1 - thick;
                    pt[0].X = x1;
                    pt[0].Y = y1;
                    pt[1].X = x1 + headlength;
                    pt[1].Y = y1 + headwidth / 2;
                    pt[2].X = x1 + headlength;
                    pt[2].Y = y1 - headwidth / 2;
                }
                else
                {
                    x2 = x2 + thick;
                    pt[0].X = x2;
                    pt[0].Y = y2;
                    pt[1].X = x2 - headlength;
                    pt[1].Y = y2 + headwidth / 2;
                    pt[2].X = x2 - headlength;
                    pt[2].Y = y2 - headwidth / 2;
                }
                return true;
            }
            // The general case orders points left to right so that dx is positive and Atan covers
            // the full direction.
            if (x2 < x1)
            {
                SwapInts(ref x1, ref x2);
                SwapInts(ref y1, ref y2);
                StartArrow = !StartArrow;
            }

            dx = x2 - x1;
            // dy is negated so the angle is measured with y pointing up. Screen y grows downward,
            // and this is undone when y is subtracted from y1 below.
            dy = -(y2 - y1);

            Angle = Math.Atan((float)dy / (float)dx);
            outx = (int)(Angle * 180 / PI);
            // outy is the line length. For example dx=30, dy=40 gives sin(Angle)=0.8 and
            // outy=40/0.8=50.
            if (Math.Sin(Angle) == 0) outy = dx;
            else outy = Math.Abs((int)(dy / Math.Sin(Angle)));

            // The head is first laid out along the positive x axis from (x1, y1), with the tip at
            // 0 or at the far end outy.
            if (StartArrow)
            {
                pt[0].X = 0;
                pt[0].Y = 0;
                pt[1].X = headlength;
                pt[1].Y = headwidth / 2;
                pt[2].X = headlength;
                pt[2].Y = -headwidth / 2;
            }
            else
            {
                pt[0].X = outy;
                pt[0].Y = 0;
                pt[1].X = outy - headlength;
                pt[1].Y = headwidth / 2;
                pt[2].X = outy - headlength;
                pt[2].Y = -headwidth / 2;
            }

            // res is the distance from the origin to a base corner and Angle1 is its angle. For
            // headlength 10 and half-width 5: Angle1 is about 0.464 rad and res is 5/0.447, about
            // 11.
            Angle1 = Math.Atan((float)pt[1].Y / (float)pt[1].X);
            if (Math.Sin(Angle1) == 0) res = pt[1].X;
            else res = (int)(pt[1].Y / Math.Sin(Angle1));

            // Base corners are rotated by the line angle plus and minus Angle1, which places them
            // on the line's actual direction.
            Angle2 = Angle + Angle1;

            if (StartArrow)
            {
                pt[0].X = 0;
                pt[0].Y = 0;
                pt[1].X = (int)(res * Math.Cos(Angle2));
                pt[1].Y = (int)(res * Math.Sin(Angle2));
                Angle2 = Angle - Angle1;
                pt[2].X = (int)(res * Math.Cos(Angle2));
                pt[2].Y = (int)(res * Math.Sin(Angle2));
            }
            else
            {
                pt[0].X = dx;
                pt[0].Y = dy;
                pt[1].X = (int)(res * Math.Cos(Angle2));
                pt[1].Y = (int)(res * Math.Sin(Angle2));
                Angle2 = Angle - Angle1;
                pt[2].X = (int)(res * Math.Cos(Angle2));
                pt[2].Y = (int)(res * Math.Sin(Angle2));
            }

            // The points are moved back to device coordinates: x is offset by x1, and y is
            // subtracted from y1 to undo the earlier flip.
            if (StartArrow)
            {
                pt[0].X = x1;
                pt[0].Y = y1;
                pt[1].X += x1;
                pt[1].Y = y1 - pt[1].Y;
                pt[2].X += x1;
                pt[2].Y = y1 - pt[2].Y;
            }
            else
            {
                pt[0].X = x2;
                pt[0].Y = y2;
                pt[1].X += x1;
                pt[1].Y = y1 - pt[1].Y;
                pt[2].X += x1;
                pt[2].Y = y1 - pt[2].Y;
            }

            return true;
        }

        //-----------------------------------------------------------------------------
        internal bool DrawPictFrame(Graphics gr, int FrameNo)
        {
            dm("DrawPictFrame");
            RECT rect;
            int pict, ParaFID;
            int x, y, wdth, hght;
            x = e.frame[FrameNo].x;
            y = e.frame[FrameNo].y;
            wdth = e.frame[FrameNo].width;
            hght = e.frame[FrameNo].height;

            // This rectangle is replaced below by the padded picture area before it is used.
            SetRect(out rect, x, y - e.frame[FrameNo].SpaceTop, x + wdth, y + hght);
            SetColor(gr, 'T', 0);
            ParaFID = e.frame[FrameNo].ParaFrameId;
            pict = e.ParaFrame[ParaFID].pict;

            // Pictures that are not in use or not flagged PFF_PICT_IN_FILE are skipped.
            if (False(e.TerFont[pict].InUse) || False(e.TerFont[pict].style & PFF_PICT_IN_FILE))
                return true;


            // The picture area is the frame inset by its left, right and bottom spacing; the top
            // stays at the frame's y.
            rect.top = y;
            rect.left = x + e.frame[FrameNo].SpaceLeft;
            rect.right = x + wdth - e.frame[FrameNo].SpaceRight;
            rect.bottom = y + hght - e.frame[FrameNo].SpaceBot;

            // The picture is given its screen size from the stored twip height and width before
            // output, and that size is reset after the border is drawn.
            SetPictSize(pict, TwipsToScrY(e.TerFont[pict].PictHeight), TwipsToScrX(e.TerFont[pict].PictWidth), false);
            // INT_TEROPFRM is set only for the duration of the TerPictOut call and cleared right
            // after.
            e.TerOpFlags |= INT_TEROPFRM;
            TerPictOut(gr, rect.left, rect.top, rect, pict, 1, e.frame[FrameNo].PageFirstLine);
            ResetTerOpFlag(INT_TEROPFRM);
            DrawPictRect(gr, FrameNo);

            SetPictSize(pict, 0, 0, true);
            e.TerFont[pict].DispFrame = FrameNo;
            return true;
        }

        //------------------------------------------------------------------------------
        internal bool DrawPictRect(Graphics gr, int FrameNo)
        {
            RECT rect;
            int ParaFID = e.frame[FrameNo].ParaFrameId;

            // Returns false when the paragraph frame has no border flag, and true once the border
            // is drawn.
            if (False(e.ParaFrame[ParaFID].flags & PRT_FR_BORDER))
                return false;

            int x, y, wdth, hght;
            x = e.frame[FrameNo].x;
            y = e.frame[FrameNo].y;
            wdth = e.frame[FrameNo].width;
            hght = e.frame[FrameNo].height;

            // Uses the same inset rectangle as DrawPictFrame, so the border surrounds the drawn
            // picture area.
            rect.top = y;
            rect.left = x + e.frame[FrameNo].SpaceLeft;
            rect.right = x + wdth - e.frame[FrameNo].SpaceRight;
            rect.bottom = y + hght - e.frame[FrameNo].SpaceBot;

            int c;
            Pen pen = OurCreatePen(e.ParaFrame[ParaFID].LineWdth, e.ParaFrame[ParaFID].LineColor, out c);

            // Here a dotted border uses a dashed pen, unlike the dot style that DrawLineObject
            // uses.
            if (True(e.ParaFrame[ParaFID].flags & PRT_FR_LINE_DOTTED))
                pen.DashStyle = DashStyle.Dash;

            DrawShadowLine(gr, rect.left, rect.top, rect.right, rect.top, pen, null);
            DrawShadowLine(gr, rect.left, rect.bottom, rect.right, rect.bottom, pen, null);
            DrawShadowLine(gr, rect.left, rect.top, rect.left, rect.bottom, pen, null);
            DrawShadowLine(gr, rect.right, rect.top, rect.right, rect.bottom, pen, null);
            pen.Dispose();
            return true;
        }
        //-----------------------------------------------------------------------------
    } // class CDraw
} // namespace CalvoTia.TE
