/*
 * Draws the outline and fill of a paragraph-frame object onto a Graphics surface. The object is
 * either a laid-out frame looked up by number or a rectangle the caller passes in. DrawRectObject
 * first resolves the bounding rectangle, then derives a background color that a fill pattern may
 * darken. It then takes one of two paths: a shape path that builds ellipses, rounded rectangles,
 * polygons, bracket arcs and paths for specific shape types and freeform point lists, or a plain
 * rectangle path that fills, paints a fill picture and draws border lines. Both paths read the
 * shared editor state in e (frame tables, printing flags, current colors). The shape path switches
 * between Win32 path calls on an open device context and GDI+ GraphicsPath objects, depending on
 * OpDCIsOpen.
 */
namespace CalvoTia.TE;

using System;
using System.Drawing;
using System.Drawing.Drawing2D;


internal partial class CDraw:COp
{






                        /// <summary>
                        /// Returns true on every path, including the early exits, so the result
                        /// never tells whether anything was drawn. When FrameNo is negative,
                        /// ParaFID is used as given and x, y, width and height supply the
                        /// rectangle. Otherwise ParaFID is overwritten from the frame and x and y
                        /// are not read, while width and height serve only as scratch variables in
                        /// several shape cases. mode controls the shape path only: 1 paints an
                        /// outline, 2 fills, 3 does both. The plain rectangle path never consults
                        /// mode.
                        /// </summary>
                        internal bool DrawRectObject(Graphics gr,int FrameNo, int ParaFID, int x, int y, int width, int height, int mode)
                        {
                            // These are bit masks tested against frame flags1 and paragraph-frame
                            // flags, a picture type code, and shape-type codes compared with
                            // ShapeType below; AD_CLOCKWISE is passed to SetArcDirection.
                            const int FRAME_USE_TEXT_AREA=2;
                            const int PARA_FRAME_RECT=512;
                            const int FRAME_HAS_A_LINE_WIDTH=1024;
                            const int FRAME_HAS_A_CUSTOM_DASH=2048;
                            const int FRAME_HAS_A_FILL_PICTURE=8388608;
                            const int PICT_CONTROL=11;
                            const int SHAPE_FREEFORM=1;
                            const int SHAPE_ROUND_RECT=2;
                            const int SHAPE_ELLIPSE=3;
                            const int SHAPE_ROUND_RECT_CALLOUT=62;
                            const int SHAPE_LEFT_BRACKET=85;
                            const int SHAPE_RIGHT_BRACKET=86;
                            const int SHAPE_DECISION=110;
                            const int SHAPE_PUNCHED_CARD=121;
                            const int SHAPE_SUMMING_JUNCTION=123;
                            const int SHAPE_ONLINE_STORAGE=130;
                            const int SHAPE_MAGNETIC_DRUM=133;
                            const int SHAPE_ALTERNATE_PROCESS=176;
                            const int AD_CLOCKWISE=2;

                            int px;
                            RECT rc=new RECT(),rcSeg;
                            Color CurFore,CurBack;
                            Pen myPen;
                            Color myBackColor;
                            int FillPattern;
                            // Darkening percentages, indexed by FillPattern minus 2, so fill
                            // patterns 2 through 13 map to 5 through 90 percent.
                            int[] percents={5,10,20,25,30,40,50,60,70,75,80,90};
                            int d;
                            int r,g,b;
                            int ShapeType;
                            int myWidth;
                            int i;
                            int BoxFrame;
                            DashStyle dash;

                            // A non-negative FrameNo means a laid-out frame is drawn, and that
                            // frame supplies both the paragraph-frame id and the rectangle.
                            if (FrameNo >= 0)
                            {
                                ParaFID=e.frame[FrameNo].ParaFrameId;
                                // Empty frames, and frames that are neither rectangle frames nor
                                // shaped text boxes, are skipped while still reporting success.
                                if (e.frame[FrameNo].empty)
                                    return true;
                                if (False(e.ParaFrame[ParaFID].flags & PARA_FRAME_RECT) && !IsShapedTextBox(ParaFID))
                                    return true;
                                px=e.ParaFrame[ParaFID].pict;
                                // TerFont is indexed only when px lies between 1 and TotalFonts
                                // minus 1 and the entry is a control picture. Its stored position
                                // is the frame position minus the window origin, e.g. a frame x of
                                // 500 with TerWinOrgX 100 gives PictX 400.
                                if (px > 0 && px < e.TotalFonts && e.TerFont[px].PictType == PICT_CONTROL)
                                {
                                    e.TerFont[px].PictX=e.frame[FrameNo].x - e.TerWinOrgX;
                                    e.TerFont[px].PictY=e.frame[FrameNo].y - e.TerWinOrgY;
                                    e.TerFont[px].DispFrame=FrameNo;
                                }
                                rc.left=e.frame[FrameNo].x;
                                rc.right=rc.left + e.frame[FrameNo].width;
                                rc.top=e.frame[FrameNo].y;
                                rc.bottom=rc.top + e.frame[FrameNo].height;
                                // For a shaped text box, the rectangle comes from its box frame
                                // instead, but only when BoxFrame is positive and that frame has
                                // the text-area flag in flags1.
                                if (IsShapedTextBox(ParaFID))
                                {
                                    BoxFrame=e.frame[FrameNo].BoxFrame;
                                    if (BoxFrame > 0)
                                    {
                                        if (True(e.frame[BoxFrame].flags1 & FRAME_USE_TEXT_AREA))
                                        {
                                            rc.left=e.frame[BoxFrame].x;
                                            // The printer margins are added only while printing;
                                            // on screen the box frame coordinates are used as they
                                            // are.
                                            if (e.InPrinting)
                                                rc.left=rc.left + e.PrtLeftMargin;
                                            rc.right=rc.left + e.frame[BoxFrame].width;
                                            rc.top=e.frame[BoxFrame].y;
                                            if (e.InPrinting)
                                                rc.top=rc.top + e.PrtTopMargin;
                                            rc.bottom=rc.top + e.frame[BoxFrame].height;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                px=e.ParaFrame[ParaFID].pict;
                                rc.left=x;
                                rc.right=rc.left + width;
                                rc.top=y;
                                rc.bottom=rc.top + height;
                            }
                            // A zero-width or zero-height rectangle is widened by one unit. The
                            // callout case later divides height by width, and this keeps width
                            // from being zero for such rectangles.
                            if (rc.right == rc.left)
                                    rc.right=rc.right + 1;
                            if (rc.bottom == rc.top)
                                    rc.bottom=rc.bottom + 1;
                            // The format id is reset and the current colors are temporarily set to
                            // white foreground and the frame's back color while TextSegmentExists
                            // is called with the rectangle. The saved colors are restored right
                            // after, so only that call sees the temporary values. The call is
                            // skipped while printing or in print preview.
                            e.CurFmtId=0;
                            CurFore=e.CurForeColor;
                            CurBack=e.CurBackColor;
                            e.CurForeColor=tc.CLR_WHITE;
                            e.CurBackColor=e.ParaFrame[ParaFID].BackColor;
                            if (!e.InPrinting && !e.InPrintPreview)
                            {
                                TextSegmentExists(rc.left,rc.top,rc);
                            }
                            e.CurForeColor=CurFore;
                            e.CurBackColor=CurBack;
                            myBackColor=e.ParaFrame[ParaFID].BackColor;
                            // Fill patterns 2 to 13 darken each channel of the back color by the
                            // matching percent. Pattern 8 gives index 6 and d = 50, so a red of
                            // 200 becomes 200 * 50 / 100 = 100. Integer division truncates each
                            // channel. Patterns below 2 or above 13 leave the color unchanged.
                            if (e.ParaFrame[ParaFID].FillPattern >= 2 && e.ParaFrame[ParaFID].FillPattern <= 13)
                            {
                                FillPattern=e.ParaFrame[ParaFID].FillPattern - 2;
                                d=percents[FillPattern];
                                r=myBackColor.R * (100 - d) / 100;
                                g=myBackColor.G * (100 - d) / 100;
                                b=myBackColor.B * (100 - d) / 100;
                                myBackColor=ToColor(r,g,b);
                            }





                            // Shaped text boxes are drawn with their original shape type instead
                            // of the current one.
                            ShapeType=e.ParaFrame[ParaFID].ShapeType;
                            if (IsShapedTextBox(ParaFID))
                                    ShapeType=e.ParaFrame[ParaFID].OrigShapeType;
                            // The shape path is taken for shape types that IsShapedTextBox accepts
                            // when given the negated type, for both brackets, for the punched
                            // card, and for freeform shapes that carry a non-empty point list.
                            // Everything else goes to the plain rectangle path near the end.
                            if (IsShapedTextBox(-ShapeType) || ShapeType == SHAPE_LEFT_BRACKET || ShapeType == SHAPE_RIGHT_BRACKET || ShapeType == SHAPE_PUNCHED_CARD || (ShapeType == SHAPE_FREEFORM && e.ParaFrame[ParaFID].PointCount > 0 && e.ParaFrame[ParaFID].pPoint != null))
                            {
                                bool fill;
                                bool MyUserDrawing;
                                int cx,cy,radiusX,radiusY,offX,offY;
                                int htlength;
                                bool LeftBracket;
                                RECT arcRC;
                                int arcWidth,arcHeight;
                                Point[] lpPoint;
                                int cutX,cutY;
                                int ptX,ptY,baseX1,baseX2,baseY1,baseY2,scale,cornerX,cornerY,farOffset,nearOffset,baseWidth;
                                bool PointerFound,UseDC;
                                int ii;
                                int x1,x2,y2,k1,k1y;
                                IntPtr hdc;
                                Point ptCurrent;
                                System.Drawing.Drawing2D.GraphicsPath path;
                                SolidBrush backBrush;
                                Rectangle bigarcboundingbox;
                                int dxries;
                                bool NoMagic;
                                // fill is true only when a fill pattern is set and mode asks for
                                // filling (2 or 3). MyUserDrawing repeats the freeform test from
                                // the branch condition so the freeform case can be chosen later.
                                fill=(e.ParaFrame[ParaFID].FillPattern > 0 && (mode == 2 || mode == 3));
                                MyUserDrawing=(ShapeType == SHAPE_FREEFORM && e.ParaFrame[ParaFID].PointCount > 0 && e.ParaFrame[ParaFID].pPoint != null);
                                // Line width is stored in twips and is converted to printer units
                                // when printing, or to screen pixels otherwise.
                                if (e.InPrinting)
                                    myWidth=TwipsToUnitX(e.ParaFrame[ParaFID].LineWdth);
                                else
                                    myWidth=TwipsToScrX(e.ParaFrame[ParaFID].LineWdth);
                                // In print preview the width is raised to at least one screen
                                // pixel expressed in device units.
                                if (e.InPrintPreview && myWidth < ScrToUnitX(1))
                                        myWidth=ScrToUnitX(1);
                                dash=DashStyle.Solid;
                                // A custom dash draws a dotted line one unit wide, overriding the
                                // converted width.
                                if (True(e.ParaFrame[ParaFID].flags & FRAME_HAS_A_CUSTOM_DASH))
                                {
                                    dash=DashStyle.Dot;
                                    myWidth=1;
                                }
                                // A pen exists only when the line-width flag is set and mode asks
                                // for an outline (1 or 3). Each later drawing call receives this
                                // possibly null pen. Every DrawShadowLine call below is guarded so
                                // it runs only when the pen exists or a device context is open.
                                if (True(e.ParaFrame[ParaFID].flags & FRAME_HAS_A_LINE_WIDTH) && (mode == 1 || mode == 3))
                                {
                                    myPen=new Pen(e.ParaFrame[ParaFID].LineColor,myWidth);
                                    myPen.DashStyle=dash;
                                }
                                else
                                    myPen=null;
                                // The ellipse fills the whole rectangle; the fill flag, color and
                                // pen all go to OurEllipse.
                                if (ShapeType == SHAPE_ELLIPSE)
                                {
                                    OurEllipse(gr,fill,myBackColor,myPen,rc);
                                }
                                else if (ShapeType == SHAPE_SUMMING_JUNCTION)
                                {
                                    // Summing junction: the ellipse is drawn, then an X whose four
                                    // ends lie on the ellipse at 45 degrees. Each offset is the
                                    // radius divided by the square root of 2. A 100 by 60
                                    // rectangle gives radii 50 and 30, so the offsets from the
                                    // center are 35 and 21.
                                    OurEllipse(gr,fill,myBackColor,myPen,rc);
                                    radiusX=(rc.right - rc.left) / 2;
                                    radiusY=(rc.bottom - rc.top) / 2;
                                    cx=rc.left + radiusX;
                                    cy=rc.top + radiusY;
                                    offX=(int)(radiusX / Math.Sqrt(2));
                                    offY=(int)(radiusY / Math.Sqrt(2));
                                    if (myPen != null || OpDCIsOpen(gr))
                                    {
                                        DrawShadowLine(gr,cx - offX,cy - offY,cx + offX,cy + offY,myPen,null);
                                        DrawShadowLine(gr,cx + offX,cy - offY,cx - offX,cy + offY,myPen,null);
                                    }
                                }
                                else if (ShapeType == SHAPE_ROUND_RECT || ShapeType == SHAPE_ALTERNATE_PROCESS)
                                {
                                    // The corner size starts as a quarter of the shorter side,
                                    // e.g. 140 by 70 gives 17. A positive AdjVal1 replaces it with
                                    // that many twips, converted with the horizontal conversion.
                                    htlength=rc.right - rc.left;
                                    if (rc.bottom - rc.top < htlength)
                                            htlength=rc.bottom - rc.top;
                                    htlength=htlength / 4;
                                    if (e.ParaFrame[ParaFID].AdjVal1 > 0)
                                    {
                                        htlength=e.ParaFrame[ParaFID].AdjVal1;
                                        if (e.InPrinting)
                                            htlength=TwipsToUnitX(htlength);
                                        else
                                            htlength=TwipsToScrX(htlength);
                                    }
                                    // Alternate process ignores both values above and uses a
                                    // seventh of the shorter side, so 140 by 70 gives 10. The
                                    // width and height parameters are reused here as scratch.
                                    if (ShapeType == SHAPE_ALTERNATE_PROCESS)
                                    {
                                        width=rc.right - rc.left;
                                        height=rc.bottom - rc.top;
                                        if (width < height)
                                            htlength=width / 7;
                                        else
                                            htlength=height / 7;
                                    }
                                    // The same value is passed as both corner dimensions, so the
                                    // corners are circular in device units.
                                    OurRoundRect(gr,fill,myBackColor,myPen,rc,htlength,htlength);
                                }
                                else if (ShapeType == SHAPE_LEFT_BRACKET || ShapeType == SHAPE_RIGHT_BRACKET)
                                {
                                    // Brackets: radiusY is the vertical extent of each curved end.
                                    // It comes from AdjVal1 in twips, or 180 when AdjVal1 is zero,
                                    // uses the horizontal twips conversion, and is capped at half
                                    // the rectangle height so the two ends never overlap. A
                                    // nonzero rotation swaps left and right.
                                    LeftBracket=(ShapeType == SHAPE_LEFT_BRACKET);
                                    arcRC=rc;
                                    arcWidth=rc.right - rc.left;
                                    radiusY=e.ParaFrame[ParaFID].AdjVal1;
                                    if (radiusY == 0)
                                            radiusY=180;
                                    if (e.InPrinting)
                                        radiusY=TwipsToUnitX(radiusY);
                                    else
                                        radiusY=TwipsToScrX(radiusY);
                                    if (2 * radiusY > rc.bottom - rc.top)
                                            radiusY=(rc.bottom - rc.top) / 2;
                                    arcHeight=radiusY * 2;
                                    if (e.ParaFrame[ParaFID].rotation != 0)
                                            LeftBracket=!LeftBracket;
                                    // Left bracket: the arc rectangle keeps rc.left but extends a
                                    // full width to the right, giving an ellipse twice the frame
                                    // width centered on rc.right and arcHeight tall; its left half
                                    // forms the curves. The top arc uses the upper slice, the
                                    // vertical stroke joins the arc ends along rc.left, and the
                                    // arc rectangle then moves to the bottom slice for the lower
                                    // arc.
                                    if (LeftBracket)
                                    {
                                        arcRC.right=rc.right + arcWidth;
                                        arcRC.bottom=arcRC.top + arcHeight;
                                        OurArc(gr,myPen,arcRC,rc.right,rc.top,rc.left,rc.top + radiusY);
                                        if (myPen != null || OpDCIsOpen(gr))
                                            DrawShadowLine(gr,rc.left,rc.top + radiusY,rc.left,rc.bottom - radiusY,myPen,null);
                                        arcRC.top=rc.bottom - arcHeight;
                                        arcRC.bottom=rc.bottom;
                                        OurArc(gr,myPen,arcRC,rc.left,rc.bottom - radiusY,rc.right,rc.bottom);
                                    }
                                    else
                                    {
                                        // Right bracket mirrors the left one. The arc rectangle
                                        // extends a full width left of rc.left, so its center lies
                                        // on rc.left, its right half forms the curves, and the
                                        // vertical stroke runs along rc.right.
                                        arcRC.left=rc.left - arcWidth;
                                        arcRC.bottom=arcRC.top + arcHeight;
                                        OurArc(gr,myPen,arcRC,rc.right,rc.top + radiusY,rc.left,rc.top);
                                        if (myPen != null || OpDCIsOpen(gr))
                                            DrawShadowLine(gr,rc.right,rc.top + radiusY,rc.right,rc.bottom - radiusY,myPen,null);
                                        arcRC.top=rc.bottom - arcHeight;
                                        arcRC.bottom=rc.bottom;
                                        OurArc(gr,myPen,arcRC,rc.left,rc.bottom,rc.right,rc.bottom - radiusY);
                                    }
                                }
                                else if (ShapeType == SHAPE_PUNCHED_CARD)
                                {
                                    // Punched card: a closed six-point polygon whose first and
                                    // last points are equal. The top-left corner is cut from 18
                                    // percent of the width along the top to 22 percent of the
                                    // height down the left side. For a 100 by 50 rectangle at the
                                    // origin the points are (18,0), (100,0), (100,50), (0,50),
                                    // (0,11), (18,0).
                                    lpPoint=new Point[6];
                                    cutX=18;
                                    cutY=22;
                                    lpPoint[0].X=lpPoint[5].X=rc.left + (rc.right - rc.left) * cutX / 100;
                                    lpPoint[0].Y=lpPoint[5].Y=rc.top;
                                    lpPoint[1].X=rc.right;
                                    lpPoint[1].Y=rc.top;
                                    lpPoint[2].X=rc.right;
                                    lpPoint[2].Y=rc.bottom;
                                    lpPoint[3].X=rc.left;
                                    lpPoint[3].Y=rc.bottom;
                                    lpPoint[4].X=rc.left;
                                    lpPoint[4].Y=rc.top + (rc.bottom - rc.top) * cutY / 100;
                                    OurPolygon(gr,fill,myBackColor,myPen,lpPoint);
                                }
                                else if (ShapeType == SHAPE_DECISION)
                                {
                                    // Decision: a diamond through the midpoints of the four sides,
                                    // closed by repeating the top point as the fifth point.
                                    lpPoint=new Point[5];
                                    lpPoint[0].X=lpPoint[4].X=rc.left + (rc.right - rc.left) / 2;
                                    lpPoint[0].Y=lpPoint[4].Y=rc.top;
                                    lpPoint[1].X=rc.right;
                                    lpPoint[1].Y=rc.top + (rc.bottom - rc.top) / 2;
                                    lpPoint[2].X=rc.left + (rc.right - rc.left) / 2;
                                    lpPoint[2].Y=rc.bottom;
                                    lpPoint[3].X=rc.left;
                                    lpPoint[3].Y=rc.top + (rc.bottom - rc.top) / 2;
                                    OurPolygon(gr,fill,myBackColor,myPen,lpPoint);
                                }
                                else if (ShapeType == SHAPE_ROUND_RECT_CALLOUT)
                                {
                                    // Rounded rectangle callout: builds a rounded-rectangle
                                    // outline with a triangular pointer whose tip is at (ptX, ptY)
                                    // and whose base sits on one side.
                                    ptX=0;
                                    ptY=0;
                                    baseX1=0;
                                    baseX2=0;
                                    baseY1=0;
                                    baseY2=0;
                                    scale=22000;
                                    width=rc.right - rc.left;
                                    height=rc.bottom - rc.top;
                                    // Each corner starts as a twelfth of its side, then both take
                                    // the smaller value. If either twelfth is zero both become
                                    // zero, so a rectangle under 12 units on a side gets square
                                    // corners.
                                    cornerX=width / 12;
                                    cornerY=height / 12;
                                    // Pointer bases are placed as percentages of the side. Near
                                    // bases start 15 percent in, far bases start 10 percent past
                                    // the middle, and each base is 25 percent long. On a 100-wide
                                    // side a near base spans 15 to 40 and a far base 60 to 85.
                                    farOffset=10;
                                    nearOffset=15;
                                    baseWidth=25;
                                    PointerFound=false;
                                    UseDC=false;
                                    hdc=(IntPtr)0;
                                    path=null;
                                    if (cornerX == 0 || cornerY == 0)
                                            cornerX=cornerY=0;
                                    if (cornerX < cornerY)
                                        cornerY=cornerX;
                                    else
                                        cornerX=cornerY;
                                    // AdjVal1 and AdjVal2 place the tip in units where 22000 spans
                                    // the full width or height, measured from the top-left corner.
                                    // For a 200 by 100 rectangle with left edge 0, an AdjVal1 of
                                    // -2200 gives ptX = -20, a tenth of the width to the left.
                                    ptX=rc.left + MulDiv(width,e.ParaFrame[ParaFID].AdjVal1,scale);
                                    ptY=rc.top + MulDiv(height,e.ParaFrame[ParaFID].AdjVal2,scale);
                                    // The eight tests run in order and the first match wins. The
                                    // first four handle a tip above or below the rectangle, split
                                    // by which half of the width it falls in. A tip outside the
                                    // horizontal span qualifies only if its integer rise over run
                                    // is at least the integer height / width. For 200 by 100 that
                                    // quotient is 0, so any such tip passes. A tip that fails
                                    // falls through to the side tests.
                                    if (!PointerFound && ptY <= rc.top && ptX <= rc.left + width / 2)
                                    {
                                        if (ptX >= rc.left)
                                            PointerFound=true;
                                        else if ((rc.top - ptY) / (rc.left - ptX) >= height / width)
                                            PointerFound=true;
                                        if (PointerFound)
                                        {
                                            baseY1=baseY2=rc.top;
                                            baseX1=rc.left + MulDiv(width,nearOffset,100);
                                            baseX2=baseX1 + MulDiv(width,baseWidth,100);
                                        }
                                    }
                                    if (!PointerFound && ptY <= rc.top && ptX >= rc.left + width / 2)
                                    {
                                        if (ptX <= rc.left + width)
                                            PointerFound=true;
                                        else if ((rc.top - ptY) / (ptX - (rc.left + width)) >= height / width)
                                            PointerFound=true;
                                        if (PointerFound)
                                        {
                                            baseY1=baseY2=rc.top;
                                            baseX1=rc.left + width / 2 + MulDiv(width,farOffset,100);
                                            baseX2=baseX1 + MulDiv(width,baseWidth,100);
                                        }
                                    }
                                    // Below the rectangle the same tests are mirrored: the rise is
                                    // measured down from the bottom edge and the base goes on the
                                    // bottom edge.
                                    if (!PointerFound && ptY >= rc.top + height && ptX <= rc.left + width / 2)
                                    {
                                        if (ptX >= rc.left)
                                            PointerFound=true;
                                        else if ((ptY - (rc.top + height)) / (rc.left - ptX) >= height / width)
                                            PointerFound=true;
                                        if (PointerFound)
                                        {
                                            baseY1=baseY2=rc.top + height;
                                            baseX1=rc.left + MulDiv(width,nearOffset,100);
                                            baseX2=baseX1 + MulDiv(width,baseWidth,100);
                                        }
                                    }
                                    if (!PointerFound && ptY >= rc.top + height && ptX >= rc.left + width / 2)
                                    {
                                        if (ptX <= rc.left + width)
                                            PointerFound=true;
                                        else if ((ptY - (rc.top + height)) / (ptX - (rc.left + width)) >= height / width)
                                            PointerFound=true;
                                        if (PointerFound)
                                        {
                                            baseY1=baseY2=rc.top + height;
                                            baseX1=rc.left + width / 2 + MulDiv(width,farOffset,100);
                                            baseX2=baseX1 + MulDiv(width,baseWidth,100);
                                        }
                                    }
                                    // The four side tests need no slope check and always succeed
                                    // for a tip at or beyond a side. The base runs down that side
                                    // from 15 percent of the height for the upper half, or from 10
                                    // percent past the middle for the lower half. A tip inside the
                                    // rectangle matches no test and gets no pointer.
                                    if (!PointerFound && ptX <= rc.left && ptY <= rc.top + height / 2)
                                    {
                                        PointerFound=true;
                                        baseX1=baseX2=rc.left;
                                        baseY1=rc.top + MulDiv(height,nearOffset,100);
                                        baseY2=baseY1 + MulDiv(height,baseWidth,100);
                                    }
                                    if (!PointerFound && ptX <= rc.left && ptY >= rc.top + height / 2)
                                    {
                                        PointerFound=true;
                                        baseX1=baseX2=rc.left;
                                        baseY1=rc.top + height / 2 + MulDiv(height,farOffset,100);
                                        baseY2=baseY1 + MulDiv(height,baseWidth,100);
                                    }
                                    if (!PointerFound && ptX >= rc.left + width && ptY <= rc.top + height / 2)
                                    {
                                        PointerFound=true;
                                        baseX1=baseX2=rc.left + width;
                                        baseY1=rc.top + MulDiv(height,nearOffset,100);
                                        baseY2=baseY1 + MulDiv(height,baseWidth,100);
                                    }
                                    if (!PointerFound && ptX >= rc.left + width && ptY >= rc.top + height / 2)
                                    {
                                        PointerFound=true;
                                        baseX1=baseX2=rc.left + width;
                                        baseY1=rc.top + height / 2 + MulDiv(height,farOffset,100);
                                        baseY2=baseY1 + MulDiv(height,baseWidth,100);
                                    }
                                    // Win32 path calls are used on the open device context when
                                    // one is available; otherwise a GDI+ GraphicsPath is built.
                                    // Each later step has a matching pair of calls so both produce
                                    // the same outline.
                                    if (OpDCIsOpen(gr))
                                    {
                                        hdc=GetOpDC(gr);
                                        UseDC=true;
                                    }
                                    if (UseDC)
                                        Win32.BeginPath(hdc);
                                    else
                                        path=new System.Drawing.Drawing2D.GraphicsPath();
                                    // The outline runs counterclockwise on screen from just right
                                    // of the top-left corner. It goes through the top-left arc,
                                    // down the left side, the bottom-left arc, along the bottom,
                                    // up the right side, the top-right arc and back along the top.
                                    // The pointer is inserted on whichever side holds its base.
                                    if (UseDC)
                                        Win32.MoveToEx(hdc,rc.left + cornerX,rc.top,(IntPtr)0);
                                    else
                                        ptCurrent=new Point(rc.left + cornerX,rc.top);
                                    if (UseDC)
                                    {
                                        Win32.ArcTo(hdc,rc.left,rc.top,rc.left + 2 * cornerX,rc.top + 2 * cornerY,rc.left + cornerX,rc.top,rc.left,rc.top + cornerY);
                                        Win32.LineTo(hdc,rc.left,rc.top + cornerY);
                                    }
                                    else
                                        path.AddArc(new Rectangle(rc.left,rc.top,2 * cornerX,2 * cornerY),270,-90);
                                    // ptCurrent tracks where the GDI+ figure currently ends,
                                    // because each AddLine needs an explicit start point. It moves
                                    // past the pointer when a pointer is inserted.
                                    ptCurrent=new Point(rc.left,rc.top + cornerY);
                                    // Pointer on the left side: the outline runs downward here, so
                                    // it meets baseY1 first, goes to the tip and leaves at baseY2.
                                    if (PointerFound && rc.left == baseX1)
                                    {
                                        if (UseDC)
                                        {
                                            Win32.LineTo(hdc,rc.left,baseY1);
                                            Win32.LineTo(hdc,ptX,ptY);
                                            Win32.LineTo(hdc,baseX2,baseY2);
                                        }
                                        else
                                        {
                                            path.AddLine(new Point(rc.left,rc.top + cornerY),new Point(rc.left,baseY1));
                                            path.AddLine(new Point(rc.left,baseY1),new Point(ptX,ptY));
                                            path.AddLine(new Point(ptX,ptY),new Point(baseX2,baseY2));
                                            ptCurrent=new Point(baseX2,baseY2);
                                        }
                                    }
                                    // Finishes the left side down to the start of the bottom-left
                                    // arc, continuing from the pointer's base end if a pointer was
                                    // inserted.
                                    if (UseDC)
                                        Win32.LineTo(hdc,rc.left,rc.bottom - cornerY);
                                    else
                                        path.AddLine(ptCurrent,new Point(rc.left,rc.bottom - cornerY));
                                    if (UseDC)
                                    {
                                        Win32.ArcTo(hdc,rc.left,rc.bottom - 2 * cornerY,rc.left + 2 * cornerX,rc.bottom,rc.left,rc.bottom - cornerY,rc.left + cornerX,rc.bottom);
                                        Win32.LineTo(hdc,rc.left + cornerX,rc.bottom);
                                    }
                                    else
                                        path.AddArc(new Rectangle(rc.left,rc.bottom - 2 * cornerY,2 * cornerX,2 * cornerY),180,-90);
                                    ptCurrent=new Point(rc.left + cornerX,rc.bottom);
                                    // Pointer on the bottom: the outline runs rightward, so it
                                    // meets baseX1 before the tip and leaves at baseX2.
                                    if (PointerFound && rc.top + height == baseY1)
                                    {
                                        if (UseDC)
                                        {
                                            Win32.LineTo(hdc,baseX1,rc.top + height);
                                            Win32.LineTo(hdc,ptX,ptY);
                                            Win32.LineTo(hdc,baseX2,baseY2);
                                        }
                                        else
                                        {
                                            path.AddLine(new Point(rc.left + cornerX,rc.bottom),new Point(baseX1,rc.top + height));
                                            path.AddLine(new Point(baseX1,rc.top + height),new Point(ptX,ptY));
                                            path.AddLine(new Point(ptX,ptY),new Point(baseX2,baseY2));
                                            ptCurrent=new Point(baseX2,baseY2);
                                        }
                                    }
                                    if (UseDC)
                                        Win32.LineTo(hdc,rc.right - cornerX,rc.bottom);
                                    else
                                        path.AddLine(ptCurrent,new Point(rc.right - cornerX,rc.bottom));
                                    if (UseDC)
                                    {
                                        Win32.ArcTo(hdc,rc.right - 2 * cornerX,rc.bottom - 2 * cornerY,rc.right,rc.bottom,rc.right - cornerX,rc.bottom,rc.right,rc.bottom - cornerY);
                                        Win32.LineTo(hdc,rc.right,rc.bottom - cornerY);
                                    }
                                    else
                                        path.AddArc(new Rectangle(rc.right - 2 * cornerX,rc.bottom - 2 * cornerY,2 * cornerX,2 * cornerY),90,-90);
                                    ptCurrent=new Point(rc.right,rc.bottom - cornerY);
                                    // Pointer on the right side: the outline runs upward, so it
                                    // enters at baseY2, goes to the tip and leaves at baseY1.
                                    if (PointerFound && rc.left + width == baseX1)
                                    {
                                        if (UseDC)
                                        {
                                            Win32.LineTo(hdc,rc.left + width,baseY2);
                                            Win32.LineTo(hdc,ptX,ptY);
                                            Win32.LineTo(hdc,baseX1,baseY1);
                                        }
                                        else
                                        {
                                            path.AddLine(new Point(rc.right,rc.bottom - cornerY),new Point(rc.left + width,baseY2));
                                            path.AddLine(new Point(rc.left + width,baseY2),new Point(ptX,ptY));
                                            path.AddLine(new Point(ptX,ptY),new Point(baseX1,baseY1));
                                            ptCurrent=new Point(baseX1,baseY1);
                                        }
                                    }
                                    if (UseDC)
                                        Win32.LineTo(hdc,rc.right,rc.top + cornerY);
                                    else
                                        path.AddLine(ptCurrent,new Point(rc.right,rc.top + cornerY));
                                    if (UseDC)
                                    {
                                        Win32.ArcTo(hdc,rc.right - 2 * cornerX,rc.top,rc.right,rc.top + 2 * cornerY,rc.right,rc.top + cornerY,rc.right - cornerX,rc.top);
                                        Win32.LineTo(hdc,rc.right - cornerX,rc.top);
                                    }
                                    else
                                        path.AddArc(new Rectangle(rc.right - 2 * cornerX,rc.top,2 * cornerX,2 * cornerY),0,-90);
                                    ptCurrent=new Point(rc.right - cornerX,rc.top);
                                    // Pointer on the top: the outline runs leftward, entering at
                                    // baseX2 and leaving at baseX1.
                                    if (PointerFound && rc.top == baseY1)
                                    {
                                        if (UseDC)
                                        {
                                            Win32.LineTo(hdc,baseX2,rc.top);
                                            Win32.LineTo(hdc,ptX,ptY);
                                            Win32.LineTo(hdc,baseX1,baseY1);
                                        }
                                        else
                                        {
                                            path.AddLine(new Point(rc.right - cornerX,rc.top),new Point(baseX2,rc.top));
                                            path.AddLine(new Point(baseX2,rc.top),new Point(ptX,ptY));
                                            path.AddLine(new Point(ptX,ptY),new Point(baseX1,baseY1));
                                            ptCurrent=new Point(baseX1,baseY1);
                                        }
                                    }
                                    if (UseDC)
                                        Win32.LineTo(hdc,rc.left + cornerX,rc.top);
                                    else
                                        path.AddLine(ptCurrent,new Point(rc.left + cornerX,rc.top));
                                    // The path is ended or its figure closed before any fill or
                                    // stroke. In GDI, the fill or stroke call below consumes and
                                    // discards the path.
                                    if (UseDC)
                                        Win32.EndPath(hdc);
                                    else
                                        path.CloseFigure();
                                    // The device context path is painted with whatever pen and
                                    // brush are selected into that context: mode 3 does both, 2
                                    // fills, and any other mode strokes.
                                    if (UseDC)
                                    {
                                        if (mode == 3)
                                            Win32.StrokeAndFillPath(hdc);
                                        else if (mode == 2)
                                            Win32.FillPath(hdc);
                                        else
                                            Win32.StrokePath(hdc);
                                    }
                                    else
                                    {
                                        // The GDI+ path is filled with a solid brush of the
                                        // computed back color for modes 2 and 3, whatever the fill
                                        // flag is. It is outlined only when a pen exists.
                                        if (mode == 2 || mode == 3)
                                        {
                                            backBrush=new SolidBrush(myBackColor);
                                            gr.FillPath(backBrush,path);
                                            backBrush.Dispose();
                                        }
                                        if ((mode == 1 || mode == 3) && myPen != null)
                                            gr.DrawPath(myPen,path);

                                    }
                                }
                                else if (ShapeType == SHAPE_MAGNETIC_DRUM)
                                {
                                    // Magnetic drum: a horizontal cylinder whose end caps come
                                    // from ellipses 2 * htlength wide. htlength is half the height
                                    // capped at a sixth of the width, so a 120 by 40 rectangle
                                    // gives min(20, 20) = 20.
                                    width=rc.right - rc.left;
                                    height=rc.bottom - rc.top;
                                    htlength=height / 2;
                                    if (htlength > width / 6)
                                            htlength=width / 6;
                                    UseDC=false;
                                    hdc=(IntPtr)0;
                                    path=null;
                                    if (OpDCIsOpen(gr))
                                    {
                                        hdc=GetOpDC(gr);
                                        UseDC=true;
                                    }
                                    if (UseDC)
                                        Win32.BeginPath(hdc);
                                    else
                                        path=new System.Drawing.Drawing2D.GraphicsPath();
                                    // The painted body is the left half of the left ellipse, the
                                    // bottom edge, the right half of the right ellipse and the top
                                    // edge back to the start. In GDI+ angles, 270 with sweep -180
                                    // runs top, left, bottom; 90 with sweep -180 runs bottom,
                                    // right, top.
                                    if (UseDC)
                                        Win32.MoveToEx(hdc,rc.left + htlength,rc.top,(IntPtr)0);
                                    else
                                        ptCurrent=new Point(rc.left + htlength,rc.top);
                                    if (UseDC)
                                    {
                                        Win32.ArcTo(hdc,rc.left,rc.top,rc.left + 2 * htlength,rc.bottom,rc.left + htlength,rc.top,rc.left + htlength,rc.bottom);
                                        Win32.LineTo(hdc,rc.left + htlength,rc.bottom);
                                    }
                                    else
                                    {
                                        // Each GDI+ arc box is 2 * htlength wide and the full
                                        // height, the same box the matching Win32 ArcTo call uses.
                                        bigarcboundingbox=new Rectangle(rc.left,rc.top,2 * htlength,rc.bottom - rc.top);
                                        path.AddArc(bigarcboundingbox,270,-180);
                                    }
                                    if (UseDC)
                                    {
                                        Win32.LineTo(hdc,rc.right - htlength,rc.bottom);
                                    }
                                    else
                                        path.AddLine(new Point(rc.left + htlength,rc.bottom),new Point(rc.right - htlength,rc.bottom));
                                    if (UseDC)
                                    {
                                        Win32.ArcTo(hdc,rc.right - 2 * htlength,rc.top,rc.right,rc.bottom,rc.right - htlength,rc.bottom,rc.right - htlength,rc.top);
                                        Win32.LineTo(hdc,rc.right - htlength,rc.top);
                                    }
                                    else
                                    {
                                        bigarcboundingbox=new Rectangle(rc.right - 2 * htlength,rc.top,2 * htlength,rc.bottom - rc.top);
                                        path.AddArc(bigarcboundingbox,90,-180);
                                    }
                                    if (UseDC)
                                    {
                                        Win32.LineTo(hdc,rc.left + htlength,rc.top);
                                    }
                                    else
                                        path.AddLine(new Point(rc.right - htlength,rc.top),new Point(rc.left + htlength,rc.top));
                                    if (UseDC)
                                        Win32.EndPath(hdc);
                                    else
                                        path.CloseFigure();
                                    if (UseDC)
                                    {
                                        if (mode == 3)
                                            Win32.StrokeAndFillPath(hdc);
                                        else if (mode == 2)
                                            Win32.FillPath(hdc);
                                        else
                                            Win32.StrokePath(hdc);
                                    }
                                    else
                                    {
                                        if (mode == 2 || mode == 3)
                                        {
                                            backBrush=new SolidBrush(myBackColor);
                                            gr.FillPath(backBrush,path);
                                            backBrush.Dispose();
                                        }
                                        if ((mode == 1 || mode == 3) && myPen != null)
                                            gr.DrawPath(myPen,path);

                                    }
                                    // After the body is painted, the left half of the right-hand
                                    // ellipse is stroked separately so the right end shows as a
                                    // full ellipse. This happens only for outline modes, and on
                                    // the GDI+ side only when a pen exists.
                                    if (mode == 1 || mode == 3)
                                    {
                                        if (UseDC)
                                            Win32.Arc(hdc,rc.right - 2 * htlength,rc.top,rc.right,rc.bottom,rc.right - htlength,rc.top,rc.right - htlength,rc.bottom);
                                        else if (myPen != null)
                                            gr.DrawArc(myPen,new Rectangle(rc.right - 2 * htlength,rc.top,2 * htlength,rc.bottom - rc.top),90,180);

                                    }
                                }
                                else if (ShapeType == SHAPE_ONLINE_STORAGE)
                                {
                                    // Online storage: the left end bulges outward as a
                                    // half-ellipse a sixth of the width across, while the right
                                    // end curves inward along the left half of an ellipse centered
                                    // on rc.right. For a 120-wide rectangle htlength is 20 and the
                                    // right-hand box spans rc.right - 20 to rc.right + 20,
                                    // reaching past the rectangle. Unlike the drum, htlength is
                                    // not capped by height.
                                    width=rc.right - rc.left;
                                    height=rc.bottom - rc.top;
                                    htlength=width / 6;
                                    dxries=0;
                                    UseDC=false;
                                    hdc=(IntPtr)0;
                                    path=null;
                                    if (OpDCIsOpen(gr))
                                    {
                                        hdc=GetOpDC(gr);
                                        UseDC=true;
                                    }
                                    if (UseDC)
                                        Win32.BeginPath(hdc);
                                    else
                                        path=new System.Drawing.Drawing2D.GraphicsPath();
                                    if (UseDC)
                                        Win32.MoveToEx(hdc,rc.left + htlength,rc.top,(IntPtr)0);
                                    else
                                        ptCurrent=new Point(rc.left + htlength,rc.top);
                                    if (UseDC)
                                    {
                                        Win32.ArcTo(hdc,rc.left,rc.top,rc.left + 2 * htlength,rc.bottom,rc.left + htlength,rc.top,rc.left + htlength,rc.bottom);
                                        Win32.LineTo(hdc,rc.left + htlength,rc.bottom);
                                    }
                                    else
                                    {
                                        path.AddArc(new Rectangle(rc.left,rc.top,2 * htlength,rc.bottom - rc.top),270,-180);
                                    }
                                    if (UseDC)
                                    {
                                        Win32.LineTo(hdc,rc.right - htlength,rc.bottom);
                                    }
                                    else
                                        path.AddLine(new Point(rc.left + htlength,rc.bottom),new Point(rc.right - htlength,rc.bottom));
                                    if (UseDC)
                                    {
                                        // ArcTo follows the context's arc direction, so it is set
                                        // to clockwise for this inward arc from the bottom-right
                                        // to the top-right corner. The previous direction returned
                                        // by SetArcDirection is restored right away so other
                                        // drawing on the shared context keeps its setting.
                                        dxries=Win32.SetArcDirection(hdc,AD_CLOCKWISE);
                                        Win32.ArcTo(hdc,rc.right - htlength,rc.top,rc.right + htlength,rc.bottom,rc.right,rc.bottom,rc.right,rc.top);
                                        Win32.SetArcDirection(hdc,dxries);
                                        Win32.LineTo(hdc,rc.right,rc.top);
                                    }
                                    else
                                        path.AddArc(new Rectangle(rc.right - htlength,rc.top,2 * htlength,rc.bottom - rc.top),90,180);
                                    if (UseDC)
                                    {
                                        Win32.LineTo(hdc,rc.left + htlength,rc.top);
                                    }
                                    else
                                        path.AddLine(new Point(rc.right,rc.top),new Point(rc.left + htlength,rc.top));
                                    if (UseDC)
                                        Win32.EndPath(hdc);
                                    else
                                        path.CloseFigure();
                                    if (UseDC)
                                    {
                                        if (mode == 3)
                                            Win32.StrokeAndFillPath(hdc);
                                        else if (mode == 2)
                                            Win32.FillPath(hdc);
                                        else
                                            Win32.StrokePath(hdc);
                                    }
                                    else
                                    {
                                        if (mode == 2 || mode == 3)
                                        {
                                            backBrush=new SolidBrush(myBackColor);
                                            gr.FillPath(backBrush,path);
                                            backBrush.Dispose();
                                        }
                                        if ((mode == 1 || mode == 3) && myPen != null)
                                            gr.DrawPath(myPen,path);

                                    }
                                }
                                else if (MyUserDrawing)
                                {
                                    // Freeform: each stored point is an offset in twips from the
                                    // rectangle's top-left corner, converted per axis. If 15 twips
                                    // make one pixel, a point at (1500, 300) lands 100 and 20
                                    // pixels from that corner.
                                    lpPoint=null;
                                    ii=e.ParaFrame[ParaFID].PointCount;
                                    lpPoint=new Point[ii];
                                    for (i=0; i < ii; i++)
                                    {
                                        // The conversion is chosen per point: printer units while
                                        // printing, screen pixels otherwise.
                                        if (e.InPrinting)
                                        {
                                            lpPoint[i].X=rc.left + TwipsToUnitX(e.ParaFrame[ParaFID].pPoint[i].X);
                                            lpPoint[i].Y=rc.top + TwipsToUnitY(e.ParaFrame[ParaFID].pPoint[i].Y);
                                        }
                                        else
                                        {
                                            lpPoint[i].X=rc.left + TwipsToScrX(e.ParaFrame[ParaFID].pPoint[i].X);
                                            lpPoint[i].Y=rc.top + TwipsToScrY(e.ParaFrame[ParaFID].pPoint[i].Y);
                                        }
                                    }
                                    // NoMagic mirrors the line-width flag and is passed on.
                                    // DrawUserDrawing is first called with its last argument
                                    // false; only when that call returns true is it called again
                                    // with true. Otherwise the points are drawn directly here.
                                    NoMagic=True(e.ParaFrame[ParaFID].flags & FRAME_HAS_A_LINE_WIDTH);
                                    if (DrawUserDrawing(gr,lpPoint,ii,ParaFID,fill,myBackColor,NoMagic,myPen,false) == true)
                                    {
                                        DrawUserDrawing(gr,lpPoint,ii,ParaFID,fill,myBackColor,NoMagic,myPen,true);
                                    }
                                    else
                                    {
                                        // Fallback: when filling, or when the first and last
                                        // points coincide, the points are drawn as a polygon, with
                                        // the pen passed only if the line-width flag is set.
                                        // Otherwise an open polyline is drawn as ii - 1 separate
                                        // segments, so 4 points give 3 lines. PointCount is
                                        // positive on this branch, so lpPoint[ii - 1] is a valid
                                        // index.
                                        if (fill || lpPoint[0].X == lpPoint[ii - 1].X && lpPoint[0].Y == lpPoint[ii - 1].Y)
                                            OurPolygon(gr,fill,myBackColor,NoMagic ? myPen : null,lpPoint);
                                        else if (myPen != null || OpDCIsOpen(gr))
                                        {
                                            for (i=0; i < ii - 1; i++)
                                                DrawShadowLine(gr,lpPoint[i].X,lpPoint[i].Y,lpPoint[i + 1].X,lpPoint[i + 1].Y,myPen,null);
                                        }
                                    }
                                }
                                else
                                {
                                    // Any other shape type that reaches the shape path is drawn as
                                    // a right-pointing block arrow. k1 and k1y, out of 22000, set
                                    // where the head starts along the width and how far the shaft
                                    // is inset from the top and bottom. When the adjust values are
                                    // zero they default to 16500 (75 percent) and 5500 (25
                                    // percent).
                                    lpPoint=new Point[8];
                                    x1=22000;
                                    k1=e.ParaFrame[ParaFID].AdjVal1 == 0 ? 16500 : e.ParaFrame[ParaFID].AdjVal1;
                                    k1y=e.ParaFrame[ParaFID].AdjVal2 == 0 ? 5500 : e.ParaFrame[ParaFID].AdjVal2;
                                    x2=MulDiv(rc.right - rc.left,k1,x1);
                                    y2=MulDiv(rc.bottom - rc.top,k1y,x1);
                                    // For a 100 by 40 rectangle at the origin with the defaults,
                                    // x2 = 75 and y2 = 10. The points are (0,10), (75,10), (75,0),
                                    // (100,20), (75,40), (75,30), (0,30), then back to (0,10).
                                    lpPoint[0].X=lpPoint[7].X=rc.left;
                                    lpPoint[0].Y=lpPoint[7].Y=rc.top + y2;
                                    lpPoint[1].X=lpPoint[0].X + x2;
                                    lpPoint[1].Y=lpPoint[0].Y;
                                    lpPoint[2].X=lpPoint[1].X;
                                    lpPoint[2].Y=rc.top;
                                    lpPoint[3].X=rc.right;
                                    lpPoint[3].Y=rc.top + (rc.bottom - rc.top) / 2;
                                    lpPoint[4].X=lpPoint[1].X;
                                    lpPoint[4].Y=rc.bottom;
                                    lpPoint[5].X=lpPoint[0].X + x2;
                                    lpPoint[5].Y=rc.bottom - y2;
                                    lpPoint[6].X=rc.left;
                                    lpPoint[6].Y=rc.bottom - y2;
                                    OurPolygon(gr,fill,myBackColor,myPen,lpPoint);
                                }
                                // The pen created for the shape path is released here, once, after
                                // whichever shape case ran.
                                if (myPen != null)
                                    myPen.Dispose();
                            }
                            else
                            {
                                // Plain rectangle path: the fill color is painted only when it
                                // differs from the page color, over a rectangle inset by one unit
                                // at the top and left.
                                if (e.ParaFrame[ParaFID].FillPattern > 0 && myBackColor != PageColor())
                                {
                                    rcSeg=rc;
                                    rcSeg.top++;
                                    rcSeg.left++;
                                    if (e.ParaFrame[ParaFID].FillOpacity > 0)
                                    {
                                        // The opacity passed on is FillOpacity minus 1, capped at
                                        // 255: 129 gives 128 and 300 gives 255.
                                        i=e.ParaFrame[ParaFID].FillOpacity - 1;
                                        if (i > 255)
                                                i=255;
                                        OurFillRectangleOpacity(gr,rcSeg,myBackColor,i);
                                    }
                                    else
                                        OurFillRectangle(gr,myBackColor,rcSeg);
                                }
                                // A fill picture covers the whole uninset rectangle and is drawn
                                // after the fill color.
                                if (True(e.ParaFrame[ParaFID].flags & FRAME_HAS_A_FILL_PICTURE) && e.ParaFrame[ParaFID].FillPict > 0)
                                {
                                    PictOut(gr,rc.left,rc.top,rc.right - rc.left,rc.bottom - rc.top,e.ParaFrame[ParaFID].FillPict,1,-1,true);
                                }
                                // A border needs both a positive twips width and the line-width
                                // flag. The converted width is forced to at least 1, so a width
                                // that converts to zero still draws.
                                if (e.ParaFrame[ParaFID].LineWdth > 0 && True(e.ParaFrame[ParaFID].flags & FRAME_HAS_A_LINE_WIDTH))
                                {
                                    // Uses the same per-device conversion and print-preview
                                    // minimum as the shape path.
                                    if (e.InPrinting)
                                        myWidth=TwipsToUnitX(e.ParaFrame[ParaFID].LineWdth);
                                    else
                                        myWidth=TwipsToScrX(e.ParaFrame[ParaFID].LineWdth);
                                    if (e.InPrintPreview && myWidth < ScrToUnitX(1))
                                            myWidth=ScrToUnitX(1);
                                    if (myWidth <= 0)
                                            myWidth=1;
                                    // With LineOpacity set, the whole border goes through
                                    // OurDrawRectangleOpacity with LineOpacity minus 1, capped at
                                    // 255, using the horizontally converted width for every side.
                                    if (e.ParaFrame[ParaFID].LineOpacity > 0)
                                    {
                                        i=e.ParaFrame[ParaFID].LineOpacity - 1;
                                        if (i > 255)
                                                i=255;
                                        OurDrawRectangleOpacity(gr,rc,e.ParaFrame[ParaFID].LineColor,myWidth,i);
                                    }
                                    else
                                    {

                                        // Without opacity, the two vertical sides use the width
                                        // from the horizontal conversion. A custom dash again
                                        // forces a one-unit dotted pen, and each pen is disposed
                                        // after its pair of lines.
                                        if (myWidth > 0)
                                        {
                                            dash=DashStyle.Solid;
                                            if (True(e.ParaFrame[ParaFID].flags & FRAME_HAS_A_CUSTOM_DASH))
                                            {
                                                dash=DashStyle.Dot;
                                                myWidth=1;
                                            }
                                            myPen=new Pen(e.ParaFrame[ParaFID].LineColor,myWidth);
                                            myPen.DashStyle=dash;
                                            DrawShadowLine(gr,rc.left,rc.top,rc.left,rc.bottom,myPen,null);
                                            DrawShadowLine(gr,rc.right,rc.top,rc.right,rc.bottom,myPen,null);
                                            myPen.Dispose();
                                        }
                                        // The width is recomputed from twips with the vertical
                                        // conversion for the top and bottom edges, so each edge's
                                        // thickness is measured across it. Recomputing also undoes
                                        // any dotted-line override of 1 from the vertical sides.
                                        if (e.InPrinting)
                                            myWidth=TwipsToUnitY(e.ParaFrame[ParaFID].LineWdth);
                                        else
                                            myWidth=TwipsToScrY(e.ParaFrame[ParaFID].LineWdth);
                                        if (e.InPrintPreview && myWidth < ScrToUnitY(1))
                                                myWidth=ScrToUnitY(1);
                                        if (myWidth <= 0)
                                                myWidth=1;
                                        if (myWidth > 0)
                                        {
                                            dash=DashStyle.Solid;
                                            if (True(e.ParaFrame[ParaFID].flags & FRAME_HAS_A_CUSTOM_DASH))
                                            {
                                                dash=DashStyle.Dot;
                                                myWidth=1;
                                            }
                                            myPen=new Pen(e.ParaFrame[ParaFID].LineColor,myWidth);
                                            myPen.DashStyle=dash;
                                            DrawShadowLine(gr,rc.left,rc.top,rc.right,rc.top,myPen,null);
                                            DrawShadowLine(gr,rc.left,rc.bottom,rc.right,rc.bottom,myPen,null);
                                            myPen.Dispose();
                                        }
                                    }
                                }
                            }
                            return true;
                        }
}
