/*
 * Measures comment text to size vertical and horizontal comment boxes, and provides CDraw's
 * low-level line, shape, image and text drawing wrappers. FormatVertComment and FormatHorzComment
 * take their limits from the story's section margins and page height in twips, convert them to
 * printer or screen units, call WrapComment to get the wrapped height, and store the sizes back
 * into e.story[id]. WrapComment breaks text into chunks with GetCommentWordLen, which measures
 * them with GetTextExtentPoint. Most drawing wrappers draw through a GDI device context when
 * OpDCIsOpen reports one is open, and through GDI+ otherwise. Several also mirror x for
 * right-to-left screens (RtlX) or rotate points for rotated frames (FrameRotateX/Y). When printing
 * with TerOpFlags2 bit 128 set, some primitives emit shape records as metafile comments instead of
 * drawing.
 */
using System;
using CSSSys;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CalvoTia.TE
    {
    ////////////////////////////////////////////////////////////////////////////////
    //
    // CDraw provides line drawing and text drawing among others
    //
    internal partial class CDraw : COp
        {
////////////////////////////////////////////////////////////////////////////////
//
        internal bool FormatVertComment(Graphics gr, int id)
            {
            // Sizes a vertical comment, whose lines run along the page and whose thickness must
            // fit inside the section's right margin. The comment length starts at 1800 twips and
            // grows in 720-twip steps until the wrapped thickness fits the margin or stops
            // shrinking. Results go into the story's TextWidth/TextHeight and width/height fields.
            // The method always returns true; a failure is reported through flag bit 8.
            int     i, j, k, l, width, NumPixLen, MaxWidth;
            int     LastWidth = 0;
            int     FontId = e.story[id].FontId;
            int     PageHeightTw;
            int     CommentHeightTw = 1800;
            int     CommentHeightIncrTw = 720;

            int     section = e.story[id].sect;
            // Section margins are multiplied by 1440, so they are held in inches; the right margin
            // bounds how thick the vertical comment may be.
            PageHeightTw = (int)(e.TerSect[section].RightMargin*1440.0);

// leave 360 twips (1/4 inch) for vertical comment header mark
            PageHeightTw -= 360;

            // Printing measures against printer units and PrtFont; the screen uses screen units
            // and TerFont, so all later comparisons stay in one unit system.
            if  (e.InPrinting)
                {
                PageHeightTw = TwipsToUnitX(PageHeightTw);
                i = e.PrtFont[FontId].height;
                }
            else
                {
                PageHeightTw = TwipsToScrX(PageHeightTw);
                i = e.TerFont[FontId].height;
                }
//
// if page height is less that the text height --> cannot fit WHOLE text on one page
//, then mark comment as erroneous
            if  (PageHeightTw < i)
                {
                e.story[id].flags |= 8;              // error flag
                return  true;
                }

            j = (int)(e.TerSect1[section].PgHeight*1440.0) - 720;
            if  (e.InPrinting)
                j = TwipsToUnitY(j);
            else
                j = TwipsToScrY(j);

            // The starting length is converted with the Y scale, while each 720-twip increment
            // below is converted with the X scale.
            CommentHeightTw = e.InPrinting ? TwipsToUnitY(CommentHeightTw) : TwipsToScrY(CommentHeightTw);

            // Each pass wraps the text to the current length and checks the resulting thickness.
            // For example, with 200 units of margin: length 120 gives thickness 300, which is too
            // thick; length 168 gives 250, still too thick; if length 216 also gives 250, the loop
            // stops. Thickness must strictly shrink on every pass to continue, so the loop always
            // ends.
            for ( MaxWidth = -1 ; ; )
                {
                width = WrapComment(gr, id, CommentHeightTw);
                if  (width <= PageHeightTw)      // comment fits
                    break;
                // MaxWidth holds the previous pass's thickness, with -1 on the first pass. A
                // thickness that did not drop means longer lines no longer help, so the last
                // result is kept even though it exceeds the margin.
                if  ( MaxWidth != -1 )
                    if  ( width >= MaxWidth )
                        break;
                    
                MaxWidth = width;

                CommentHeightTw += (e.InPrinting ? TwipsToUnitX(CommentHeightIncrTw) : TwipsToScrX(CommentHeightIncrTw));
                }

            // The comment length is stored as TextWidth and the wrapped thickness as TextHeight;
            // the box height adds a 60-twip pad (k) on both ends, and height2 adds the same pad
            // again.
            e.story[id].TextWidth = CommentHeightTw;       // length of text
            e.story[id].TextHeight = width;       // thickness of the comment
            k = (e.InPrinting ? TwipsToUnitX(60) : TwipsToScrX(60));
            e.story[id].width = width;
            e.story[id].height = CommentHeightTw + 2*k;
            e.story[id].height2 = e.story[id].height + 2*k;

            return  true;
            }
////////////////////////////////////////////////////////////////////////////////
//
        internal bool FormatHorzComment(Graphics gr, int id)
            {
            // Sizes a horizontal comment: its line length is fixed by the right margin less 360
            // twips, and its wrapped height is clamped to the page height less 900 twips. It
            // always returns true, using flag bit 8 on the story when one text line cannot fit the
            // page.
            int     k, l, m, width, NumPixLen;
            int     FontId = e.story[id].FontId;
            int     PageHeightTw;
            int     VertKludge;

            int     section = e.story[id].sect;
            // Page height in inches converted to twips; the 900-twip reduction leaves room outside
            // the comment body.
            PageHeightTw = (int)(e.TerSect1[section].PgHeight*1440.0);

            PageHeightTw -= 900;

            if  (e.InPrinting)
                {
                PageHeightTw = TwipsToUnitY(PageHeightTw);
                VertKludge = e.PrtFont[FontId].height;
                }
            else
                {
                PageHeightTw = TwipsToScrY(PageHeightTw);
                VertKludge = e.TerFont[FontId].height;
                }

//
// if page height is less that the text height --> cannot fit WHOLE text on one page
//, then mark comment as erroneous
            if  (PageHeightTw < VertKludge)
                {
                e.story[id].flags |= 8;              // error flag
                return  true;
                }
//
// the right margin specifies horz margin
            width = (int)(e.TerSect[section].RightMargin*1440.0);
            width -= 180;           // account for vert header extention
            width -= 180;           // account for vert header margins
            if  (e.InPrinting)
                width = TwipsToUnitX(width);
            else
                width = TwipsToScrX(width);

            // WrapComment returns the height needed at this line length; text taller than the page
            // is clipped to the page height rather than rejected.
            k = WrapComment(gr, id, width);
            if  (k > PageHeightTw)
                k = PageHeightTw;

            // TextWidth is the line length. The box width adds a 60-twip pad (l) on each side,
            // while height is the clamped text height, and height2 adds the pad on both ends.
            e.story[id].TextWidth = width;       // length of text
            e.story[id].TextHeight = k;       // thickness of the comment
            l = (e.InPrinting ? TwipsToUnitX(60) : TwipsToScrX(60));
//
// the width is the same as the length of the text
            e.story[id].width = width + 2*l;
            e.story[id].height = k;
            e.story[id].height2 = e.story[id].height + 2*l;

            return  true;
            }

////////////////////////////////////////////////////////////////////////////////
//
        internal int WrapComment( Graphics gr, int id, int width )
            {
            // Counts how tall the story's text is when wrapped to the given width, in the same
            // units as the font height. It starts with one line, and TextWidth starts at the
            // story's NumPixLen, so the first line is treated as already partly used. The result
            // is one font height per line.
            int     height, FontHeight, TextToWidth;
            int     TextWidth = 0, LastWidth = 0;
            int     CharIdx;
            int     bytes;
            int     l;
            int     CharLen, WordWidth;
            int     CurChar;
            int     FontId = e.story[id].FontId;
            string  str;
            int     NumPixLen;
            if   (e.InPrinting)
                 FontHeight = e.PrtFont[FontId].height;
            else
                 FontHeight = e.TerFont[FontId].height;

            height = FontHeight;
            NumPixLen = TextWidth = e.story[id].NumPixLen;

            CharIdx = 0;

            char[]  CS2 = e.story[id].text.ToCharArray();

            // Each pass takes the next chunk (a word plus its trailing spaces, or a split piece of
            // a long word). The loop ends when GetCommentWordLen returns 0 at the end of the text.
            while ( (bytes = GetCommentWordLen(gr, e.story[id].text, CharIdx, FontId,
                            width, out TextToWidth, out WordWidth )) > 0 )
                {
                string  xx = "";
                xx = e.story[id].text.Substring(CharIdx, bytes);
                // A line break happens only if the current line already has content and the
                // chunk's visible width (TextToWidth, without trailing spaces) would overflow. For
                // example, width 100 with chunks of visible/full width 40/45, 40/45 and 40/40 and
                // a font height of 15: the sums are 40, then 85 (fits, running width 90), then 130
                // (breaks), giving a height of 30.
                if  ((TextWidth + TextToWidth) > width  &&  TextWidth > 0)
                    {
                    height += FontHeight;
                    TextWidth = 0;
                    }
                // The running width grows by the full chunk width including trailing spaces, so
                // the spacing counts against the next word on the same line.
                TextWidth += WordWidth;
                CharIdx += bytes;
                // A chunk ending in CR, LF or the paragraph character forces a new line. This also
                // adds a line when such a break ends the text.
                if  (bytes > 0  &&  (CS2[CharIdx-1] == '\r' || CS2[CharIdx-1] == '\n' || CS2[CharIdx-1] == e.ParaChar))
                    {
                    height += FontHeight;
                    TextWidth = 0;
                    }
                }

            return  height;
            }
////////////////////////////////////////////////////////////////////////////////
//
// This function returns number of characters for the next word (or phrase 
// if the first 2 words are too long to fit on a given width of a comment line)
// - the returned value includes the spaces at the end of the string
//
        internal int GetCommentWordLen
        ( Graphics gr, string text, int idx, int FontId, int MaxWidth, 
                            out int pTextWidth, out int pWordWidth )
            {
            // Returns how many characters from idx make up the next wrap chunk: the word up to its
            // first space plus all spaces after it, or the text through a CR/paragraph character
            // (and a following LF). pTextWidth receives the width of the word without trailing
            // spaces and pWordWidth the width including them. A return of 0 means idx is at or
            // past the end of the text.
            int     i, w1;
            int     WordLen = 0;
            int     text_size = text.Length;
            int     TextWidth = 0;
            int     WordWidth = 0;
            int     RealLen = 0;
            bool    FoundFirstSpace = false;            // always scan at least till first space
            SIZE    sz;
            string  x = "";
            pTextWidth = pWordWidth = 0;

            char[]  CS = text.ToCharArray();
//
// it (might) take 2 passes:
//  1) if exact word does not fit on the line - look for phrase based on 2 words
//  2) if exact phrase still does not fit - look for phrase based on 1 word only
//
            for ( w1 = 0 ; w1 < 2 ; w1++ )
                {
                WordLen = RealLen = 0;
                FoundFirstSpace = false;
                // A chunk is capped at 100 characters, so a longer run without spaces is split
                // after 100 characters even if it would fit.
                for ( i=idx ; ( i < text_size ) && (WordLen < 100) ; i++, WordLen++ )
                    {
                    char    c = CS[i];
                    // The terminator is counted in the chunk (the explicit increment replaces the
                    // loop's own increment skipped by break), and a CR followed by LF consumes
                    // both. A bare LF is not a terminator here and is scanned like an ordinary
                    // character.
                    if  (c == '\r' || c == e.ParaChar)
                        {
                        WordLen++;
                        if  (i+1 < text_size)
                            if  (text[i+1] == '\n')
                                WordLen++;
                        break;
                        }
                    // Once a space has been seen, further spaces are absorbed into the chunk and
                    // the first non-space character after them ends it. RealLen counts only the
                    // characters before the first space.
                    if  (FoundFirstSpace)           // always scan at least till first space
                        {
                        if  (c != ' ')
                            break;
                        }
                    else
                        {
                        if  (c == ' ')
                                FoundFirstSpace = true;
                        }
                    if  (!FoundFirstSpace)
                        {
                        RealLen++;
                        // Pass 1 measures every prefix. When a prefix overflows, it backs off one
                        // character and stops, leaving WordLen equal to RealLen, so the chunk is
                        // exactly the fitting prefix with no spaces. A single character is always
                        // kept even if wider than MaxWidth, so the caller always advances.
                        if  (w1 == 1)
                            {                       // 2nd pass - count exact text width
                            x = text.Substring(idx,RealLen);
                            GetTextExtentPoint(gr,
                                e.InPrinting ? e.PrtFont[FontId].hFont : e.TerFont[FontId].hFont, 
                                            x, RealLen, out sz);
                            if  (sz.cx > MaxWidth  &&  RealLen > 1)
                                {
                                RealLen--;
// we have reached exact comment width limit
                                break;
                                }
                            }
                        }
                    }
//
// no words - return
                if  (WordLen == 0)
                    {
                    TextWidth = WordWidth = 0;
                    break;
                    }

                // Two measurements are taken: the visible word (RealLen) used for the overflow
                // test, and the whole chunk with trailing spaces (WordLen) used to advance the
                // line width.
                x = text.Substring(idx,RealLen);
                GetTextExtentPoint(gr,
                    e.InPrinting ? e.PrtFont[FontId].hFont : e.TerFont[FontId].hFont, 
                                    x, RealLen, out sz);
                TextWidth = sz.cx;

                x = text.Substring(idx,WordLen);
                GetTextExtentPoint(gr,
                    e.InPrinting ? e.PrtFont[FontId].hFont : e.TerFont[FontId].hFont, 
                            x, WordLen, out sz);
                WordWidth = sz.cx;

                // Only an overflowing first pass retries; a second pass, or a first pass that
                // fits, ends with these widths.
                if  (w1 == 0  &&  TextWidth > MaxWidth)
                    continue;
                break;
                }

            pTextWidth = TextWidth;
            pWordWidth = WordWidth;
            return  WordLen;
            }
////////////////////////////////////////////////////////////////////////////////
//
        internal bool DrawEval()
            {
            // Shows an evaluation or licensing message box when IsEval reports an evaluation
            // build, and returns false only when tc.expired is set. InDrawEval guards against
            // re-entry while the message is being built or shown. Design mode and non-evaluation
            // builds return true without doing anything.
            string  str, str2 = "";
            IntPtr  hWnd;
            bool    SaveHTML = false;
            // Running inside Internet Explorer is treated like running on a web server when
            // choosing the wording and the title.
            bool    InWebServer = e.InWebServer || tc.InIE;

            if  (!IsEval())
                return true;
            if  (e.InDrawEval  ||  e.InDesignMode())
                return  true;                   // avoid recursions on WEB Pages and design-mode w/o license
            // EvalTimerCount is incremented on every call that gets past the guards, whether or
            // not a message is shown.
            e.EvalTimerCount++;
            e.InDrawEval = true;
            hWnd = e.hTerWnd;
            SaveHTML = e.HtmlMode;
            str = "";
            if  (!tc.expired)
                str += "License key not set! TE Edit Control (v29) is now running in the demo mode.\n\n";

            if  (InWebServer)
                {
                str += "Please visit our web site: www.calvotia.example to purchase a suitable Server License.\n";
                }
            else
                str += "Please visit our web site: www.calvotia.example to purchase a suitable license.\n";

            str += "\n";
            str += "If you have already purchased a license for this product, please set the license \n";
            str += "using the TerSetLicenseKey method. \n";
            str += "\n";
            str += "\n";
            str += "\n";
            str += "Thank you.";

            // LicenseYYMM packs a year and month as one number: the hundreds give the year counted
            // from 2000, and the remainder is the month. Any positive value shows the expiry
            // title, and that message is always displayed.
            if  (tc.LicenseYYMM > 0)
                {
                str2 = "License Expiired on year: " + (2000 + tc.LicenseYYMM/100).ToString()
                                + ", month: " + (tc.LicenseYYMM % 100).ToString();
                ShowMessage(str, str2, MessageBoxButtons.OK);
                }
            else
                {
                // The title is chosen in this order: invalid server license, then expired or days
                // remaining when evaluation days have been used, and otherwise a generic title.
                if  ((!tc.eval && InWebServer) && !tc.ServerLicense)
                    str2 = "***** INVALID SERVER LICENSE! *******";
                else
                if  (tc.EvalDaysUsed > 0 )
                    {
                    if  (tc.expired)
                        str2 = "***** EVALUATION EXPIRED *******";
                    else
                        str2 = "EVALUATION DAY(S) REMAINING: " + tc.EvalDaysRemaining.ToString();
                    }
                else
                    str2 = "Evaluation Message";
                // Without a packed expiry, the message is suppressed on a web server or when
                // TerFlags6 bit 512 is set.
                if  (!e.InWebServer && False(e.TerFlags6 & 512))
                    ShowMessage(str, str2, MessageBoxButtons.OK);
                }
            e.InDrawEval = false;
            return  !tc.expired;
            }
////////////////////////////////////////////////////////////////////////////////
//
        internal bool DrawDottedLine(Graphics gr, int x1, int y1, int x2, int y2, Color color)
            {
            // Draws a horizontal line when y1 equals y2, and a vertical line otherwise, as dots or
            // dashes in the given color. On the printer it draws dashes sized from the device
            // resolution; on screen it sets every third pixel. It always returns true.
            int i, k, l;
            int step = 3;
            int em = 40;
            bool IsHorz = true;         // horz-vert dotted lines
            Pen dotted_pen = Pens.Black;


            if  (y1 != y2)
                IsHorz = false;

            // A new pen is created only for non-black colors. The shared Pens.Black instance is
            // used for black and is never disposed at the end.
            if  (!IsSameColor(color, tc.CLR_BLACK))
                dotted_pen = new Pen (color);

            if  (e.InPrinting)              // update printing only
                {
                // The open GDI device context is released first, so that the GDI+ DrawLine calls
                // below draw on the Graphics directly.
                ReleaseOpDC(gr, true);

                if  (True(e.TerOpFlags2 & 128))
                    em = 100;

                if  (IsHorz)
                    {
                    // The dash period is resolution divided by em, with a minimum of 2, and each
                    // dash covers half the period. For example, at 600 units per inch with em 40,
                    // the period is 15 and each dash is 7 units long. With flag bit 128, em
                    // becomes 100 (period 6 at 600) and two extra periods are skipped after each
                    // dash.
                    step = e.UnitResX / em;
                    if  (step < 2)
                        step = 2;
                    // The printer loops run from the first coordinate up to the second; they
                    // expect x1 <= x2 (or y1 <= y2), and nothing is drawn otherwise.
                    for ( i=x1 ; i <= x2 ; i += step )
                        {
                        gr.DrawLine(dotted_pen, i, y1, i+step/2, y1);
                        if  (True(e.TerOpFlags2 & 128))
                            i += 2*step;
                        }
                    }
                else
                    {
                    step = e.UnitResY / em;
                    if  (step < 2)
                        step = 2;
                    for ( i=y1 ; i <= y2 ; i += step )
                        {
                        gr.DrawLine(dotted_pen, x1, i, x1, i+step/2);
                        if  (True(e.TerOpFlags2 & 128))
                            i += 2*step;
                        }
                    }
                }
            else
                {
                if  (IsHorz)
                    {
                    // Screen pixels are set directly, so right-to-left mirroring is applied here.
                    // Because mirroring can reverse the order of the endpoints, they are swapped
                    // back before the loop.
                    if  (e.ScrRtl)
                        {
                        x1 = RtlX(x1, 0, e.CurFrame, default(tc.StrLineSeg));
                        x2 = RtlX(x2, 0, e.CurFrame, default(tc.StrLineSeg));
                        }
    
                    if  (x1 > x2)
                        SwapInts(ref x1, ref x2);
                    for ( i=x1 ; i <= x2 ; i += step )
                        SetPixel(gr, i, y1, color);
                    }
                else
                    {
                    if  (y1 > y2)
                        SwapInts(ref y1, ref y2);
                    for ( i=y1 ; i <= y2 ; i += step )
                        SetPixel(gr, x1, i, color);
                    }
                }

            if  (!IsSameColor(color, tc.CLR_BLACK))
                dotted_pen.Dispose();

            return  true;
            }
////////////////////////////////////////////////////////////////////////////////
//
        internal bool DrawWigglyLine(Graphics gr, int x1, int y1, int x2, int y2, Color color)
            {
            // Draws a one-pixel wavy underline by setting individual pixels, horizontal when y1
            // equals y2 and vertical otherwise, after mapping the endpoints for right-to-left
            // screens and rotated frames. It always returns true.
            int i, k, l, toggle=0;
            int step = 0;
            int em = 40;
            bool IsHorz = true;         
//
// this kludge is to support rotated frames on the screen
// PrtDrawFramesBit for a frame can only be rotated multiple of 90 degrees
// thus the coordinates of the lines should be align with X or Y
// otherwise, the line will be on a slant
            if  (e.ScrFrameAngle != 0  ||  e.ScrRtl)
                {
                int     x, y;
                if  (e.ScrRtl)
                    {
                    x1 = RtlX(x1, 0, e.CurFrame, True(e.pScrSeg) ? e.pScrSeg[e.CurScrSeg] : default(tc.StrLineSeg));
                    x2 = RtlX(x2, 0, e.CurFrame, True(e.pScrSeg) ? e.pScrSeg[e.CurScrSeg] : default(tc.StrLineSeg));
                    }
                // Both endpoints are rotated into frame space before the orientation test, so a
                // 90-degree frame turns a horizontal line into a vertical one.
                if  (e.ScrFrameAngle != 0)
                    {
                    x = FrameRotateX(x1, y1, e.CurFrame);
                    y = FrameRotateY(x1, y1, e.CurFrame);
                    x1 = x; y1 = y;
                    x = FrameRotateX(x2, y2, e.CurFrame);
                    y = FrameRotateY(x2, y2, e.CurFrame);
                    x2 = x; y2 = y;
                    }
                }


            if  (y1 != y2)
                IsHorz = false;

            if  (IsHorz)
                {
                if  (x1 > x2)
                    SwapInts(ref x1, ref x2);
                // The offset for each pixel is taken from the previous step count modulo 4, with 2
                // mapped to 0 and 3 mapped to -1. The resulting offsets are 0, 0, 1, 0, -1, 0, 1,
                // 0, -1, and so on: a zigzag one pixel either side of the baseline with a period
                // of 4.
                toggle = 0;
                for ( i=x1 ; i <= x2 ; i++, step++ )
                    {
                    SetPixel(gr, i, y1+toggle, color);      // wavy lines
                    toggle = step % 4;
                    if  (toggle == 2)
                        toggle = 0;
                    else
                    if  (toggle == 3)
                        toggle = -1;
                    }
                }
            else
                {
                if  (y1 > y2)
                    SwapInts(ref y1, ref y2);
                toggle = 0;
                for ( i=y1 ; i <= y2 ; i++, step++ )
                    {
                    SetPixel(gr, x1+toggle, i, color);      // wavy lines
                    toggle = step % 4;
                    if  (toggle == 2)
                        toggle = 0;
                    else
                    if  (toggle == 3)
                        toggle = -1;
                    }
                }
            return  true;
            }
////////////////////////////////////////////////////////////////////////////////
//
        internal bool DrawLightDottedLine(Graphics gr, int x1, int y1, 
                                            int x2, int y2)
            {
            // Sets every fourth pixel in black, horizontally when y1 equals y2 and vertically
            // otherwise. Endpoints are not swapped, so the first coordinate must not exceed the
            // second.
            int     i, k, l;

        if  (y1 == y2)
            for ( i=x1 ; i <= x2 ; i += 4 )
                    SetPixel(gr, i, y1, Color.Black );
        else
            for ( i=y1 ; i <= y2 ; i += 4 )
                    SetPixel(gr, x1, i, Color.Black );

            return  true;
            }
////////////////////////////////////////////////////////////////////////////////
//
        internal bool DrawDarkDottedLine(Graphics gr, int x1, int y1, 
                                            int x2, int y2)
            {
            // Like the light variant, but sets every second pixel, which gives a denser black
            // dotted line under the same ordering rule.
            int     i, k, l;

            if  (y1 == y2)
                for ( i=x1 ; i <= x2 ; i += 2 )
                        SetPixel(gr, i, y1, Color.Black );
            else
                for ( i=y1 ; i <= y2 ; i += 2 )
                        SetPixel(gr, x1, i, Color.Black );

            return  true;
            }
////////////////////////////////////////////////////////////////////////////////
//
        internal bool   DrawShadowBox(Graphics gr,
            int x1, int y1, int x2, int y2, Pen hSolidPen, Pen hShadowPen)
            {
            // The top and left edges use the solid pen and the bottom and right edges use the
            // shadow pen, which gives a raised box edge. No second shadow stroke is drawn for any
            // edge.
            DrawShadowLine(gr, x1, y1, x2, y1, hSolidPen, null);
            DrawShadowLine(gr, x1, y2, x2, y2, hShadowPen, null);
            DrawShadowLine(gr, x1, y1, x1, y2, hSolidPen, null);
            DrawShadowLine(gr, x2, y1, x2, y2, hShadowPen, null);
            return  true;
            }
////////////////////////////////////////////////////////////////////////////////
//
        internal bool   DrawShadowBox(IntPtr hDC,
            int x1, int y1, int x2, int y2, IntPtr hSolidPen, IntPtr hShadowPen)
            {
            // This is the device-context overload with pen handles; the caller owns the pens, and
            // DrawShadowLine32 only selects them and then restores the previous pen.
            DrawShadowLine32(hDC, x1, y1, x2, y1, hSolidPen, (IntPtr)0);
            DrawShadowLine32(hDC, x1, y2, x2, y2, hShadowPen, (IntPtr)0);
            DrawShadowLine32(hDC, x1, y1, x1, y2, hSolidPen, (IntPtr)0);
            DrawShadowLine32(hDC, x2, y1, x2, y2, hShadowPen, (IntPtr)0);
            return  true;
            }
////////////////////////////////////////////////////////////////////////////////
//
        internal int OurDrawString(Graphics gr, string str, Font font, Color color, 
                        Rectangle rect )
            {
            // A brush is created for each call and disposed after drawing. The method always
            // returns 1.
            Brush   brush = new SolidBrush(color);
//
// when called from .NET, other versions will call the RTL version
//                      of the method. Thus, we won't pass the text RTL option.
//
            gr.DrawString(str, font, brush, rect);
            brush.Dispose();
            return  1;
            }
////////////////////////////////////////////////////////////////////////////////
//
        internal bool   DrawShadowLine(Graphics gr,
            int x1, int y1, int x2, int y2, Pen SolidPen, Pen ShadowPen)
            {
            // When a GDI device context is open, the line is drawn through it with GDI pens;
            // otherwise GDI+ is used through OurDrawLine, which applies mirroring and rotation.
            if  (OpDCIsOpen(gr))
                return  DrawShadowLine32(gr, x1, y1, x2, y2, SolidPen, ShadowPen);
            else
                {
                OurDrawLine(gr, SolidPen, x1, y1, x2, y2);
                if  (True(ShadowPen))
                    {
                    // With the same pen for both strokes, the second stroke is offset by one pixel
                    // across the line only (right for vertical, down for horizontal), which makes
                    // the line two pixels thick. A distinct shadow pen is offset one pixel
                    // diagonally instead.
                    if  (SolidPen == ShadowPen)
                        {
                        if  (x1 == x2)
                            x1 = x2 = x1 + 1;
                        if  (y1 == y2)
                            y1 = y2 = y1 + 1;
                        }
                    else
                        {
                        x1++;
                        x2++;
                        y1++;
                        y2++;
                        }
                    OurDrawLine(gr, ShadowPen, x1, y1, x2, y2);
                    }
                }
            return  true;
            }
////////////////////////////////////////////////////////////////////////////////
//
        internal void OurDrawLine(Graphics gr, Pen pen, int x1, int y1, int x2, int y2)
            {
            // The fast path needs no coordinate mapping: the screen is not right-to-left, and
            // either the frame is unrotated or tc.OSCanRotate is set.
            if  ((tc.OSCanRotate || e.ScrFrameAngle == 0) && !e.ScrRtl)
                {
                gr.DrawLine(pen, x1, y1, x2, y2);
                }
            else
                {
                int     x1r, x2r, y1r, y2r;

                // The current screen segment is passed to RtlX only when the segment array exists;
                // otherwise a default segment is used.
                if  (e.ScrRtl)
                    {
                    x1 = RtlX(x1, 0, e.CurFrame, True(e.pScrSeg) ? e.pScrSeg[e.CurScrSeg] : default(tc.StrLineSeg));
                    x2 = RtlX(x2, 0, e.CurFrame, True(e.pScrSeg) ? e.pScrSeg[e.CurScrSeg] : default(tc.StrLineSeg));
                    }
    
                // When tc.OSCanRotate is set, rotation is not applied here, so only the mirrored
                // coordinates are used; otherwise both endpoints are rotated into frame space.
                if  (tc.OSCanRotate)
                    {
                    x1r = x1;
                    y1r = y1;
                    x2r = x2;
                    y2r = y2;
                    }
                else
                    {
                    x1r = FrameRotateX(x1, y1, e.CurFrame);
                    y1r = FrameRotateY(x1, y1, e.CurFrame);
                    x2r = FrameRotateX(x2, y2, e.CurFrame);
                    y2r = FrameRotateY(x2, y2, e.CurFrame);
                    }

                gr.DrawLine(pen, x1r, y1r, x2r, y2r);
                }
            }

////////////////////////////////////////////////////////////////////////////////
//
        internal bool   DrawShadowLine32(Graphics gr,
            int x1, int y1, int x2, int y2, Pen SolidPen, Pen ShadowPen)
            {
            IntPtr      ps, ss, shadow_pen = (IntPtr)0, sold_pen;

            // Creates a GDI pen from the solid pen, selects it into the open device context, draws
            // through the mirroring/rotating move and line helpers, and optionally draws a shadow
            // stroke offset one pixel diagonally.
            ps = GetOpDC(gr);

            ss = ExtCreatePen(SolidPen);

            sold_pen = SelectObject(ps, ss);
            
            OurMoveToEx(ps, x1, y1, (IntPtr)0);
            OurLineTo(ps, x2, y2);
                
            if  (True(ShadowPen))
                {
                shadow_pen = CreatePen(ShadowPen);
                SelectObject(ps, shadow_pen);

                x1++;
                x2++;
                y1++;
                y2++;
                OurMoveToEx(ps, x1, y1, (IntPtr)0);
                OurLineTo(ps, x2, y2);
                }

            // The original pen is selected back before deleting the created pens, because a GDI
            // object cannot be deleted while it is selected into a device context.
            SelectObject(ps, sold_pen);
            DeleteObject(ss);

            if  (True(shadow_pen))
                DeleteObject(shadow_pen);
            // With TerOpFlags2 bit 16384 set, the device context is released after each line
            // instead of being kept open for later calls.
            if  (True(e.TerOpFlags2 & 16384))
                ReleaseOpDC(gr);
            return  true;
            }
////////////////////////////////////////////////////////////////////////////////
//
        internal bool   DrawShadowLine32(IntPtr hDC,
            int x1, int y1, int x2, int y2, IntPtr hSolidPen, IntPtr hShadowPen)
            {
            IntPtr      sold_pen;

            sold_pen = SelectObject(hDC, hSolidPen);
            
            OurMoveToEx(hDC, x1, y1, (IntPtr)0);
            OurLineTo(hDC, x2, y2);
                
            if  (True(hShadowPen))
                {
                SelectObject(hDC, hShadowPen);

                x1++;
                x2++;
                y1++;
                y2++;

                OurMoveToEx(hDC, x1, y1, (IntPtr)0);
                OurLineTo(hDC, x2, y2);
                }

            SelectObject(hDC, sold_pen);

            return  true;
            }
///////////////////////////////////////////////////////////////////////////////
//
        internal void OurFillPolygon(Graphics gr, Brush brush, Color BrushColor, Point[] pt)
            {
            // With a device context open, the polygon is filled through GDI using only BrushColor;
            // otherwise the GDI+ brush is used.
            if  (OpDCIsOpen(gr))
                Polygon(gr, BrushColor, pt);
            else
                gr.FillPolygon(brush, pt);
            }
////////////////////////////////////////////////////////////////////////////////
//
        internal void OurSaveDC(Graphics gr, out int id)
            {
            // While printing, no state is saved and id stays 0. OurRestoreDC also skips restoring
            // while printing, so a pair must be called under the same printing state.
            id = 0;
            if  (!e.InPrinting)
                id = SaveDC(gr);
            }
////////////////////////////////////////////////////////////////////////////////
//
        internal void OurRestoreDC(Graphics gr, int RestoreId)
            {
            if  (!e.InPrinting)
                RestoreDC(gr, RestoreId);
            }
////////////////////////////////////////////////////////////////////////////////
//
        internal void    OurDrawLineOpacity
                    (Graphics gr, int x1, int y1, int x2, int y2,
                        Color color, int PenWidth, int alpha)
            {
            // The alpha value replaces the alpha of the given color for GDI+ drawing.
            Color       color2 = Color.FromArgb(alpha, color);

            // When printing with flag bit 128, the line is not drawn. Instead, a shape record
            // (type 20) holding the endpoints, the opaque color, the pen width and a separate
            // alpha is written as a metafile comment into the output.
            if  (e.InPrinting  &&  True(e.TerOpFlags2 & 128))
                {
                tc.StrPdfShape   shape = new tc.StrPdfShape();
                shape.init();
                shape.ShapeType = 20;
                shape.x = x1;
                shape.y = y1;
                shape.x2 = x2;
                shape.y2 = y2;
                shape.fill = false;
                shape.color = ToColorRef(color);
                shape.PenWidth = PenWidth;
                shape.alpha = alpha;

                gr.AddMetafileComment(shape.ToByteArray());
                }
            else
                {
                IntPtr      hDC;
                Graphics    gr2;
                Pen         pen;
                // With a device context open, a temporary Graphics is built on that handle so
                // alpha blending can still be used. The DC is released afterward only when
                // e.CloseDC is set.
                if  (OpDCIsOpen(gr))
                    {
                    hDC = GetOpDC(gr);
                    gr2 = Graphics.FromHdc(hDC);
                    pen = new Pen(color2, PenWidth);
                    gr2.DrawLine(pen, x1, y1, x2, y2);
                    pen.Dispose();
                    gr2.Dispose();
                    if  (e.CloseDC)
                        ReleaseOpDC(gr);
                    }
                else
                    {
                    pen = new Pen(color2, PenWidth);
                    gr.DrawLine(pen, x1, y1, x2, y2);
                    pen.Dispose();
                    }
                }
            }
////////////////////////////////////////////////////////////////////////////////
//
        internal void    OurDrawRectangleOpacity
                    (Graphics gr, RECT rect,
                        Color color, int PenWidth, int alpha)
            {
            // Same dispatch as OurDrawLineOpacity, using a shape record of type 1 with the
            // rectangle's origin and size (right minus left, bottom minus top) and fill set to
            // false.
            Color       color2 = Color.FromArgb(alpha, color);

            if  (e.InPrinting  &&  True(e.TerOpFlags2 & 128))
                {
                tc.StrPdfShape   shape = new tc.StrPdfShape();
                shape.init();
                shape.ShapeType = 1;
                shape.x = rect.left;
                shape.y = rect.top;
                shape.width = rect.right - rect.left;
                shape.height = rect.bottom - rect.top;
                shape.fill = false;
                shape.color = ToColorRef(color);
                shape.PenWidth = PenWidth;
                shape.alpha = alpha;

                gr.AddMetafileComment(shape.ToByteArray());
                }
            else
                {
                IntPtr      hDC;
                Graphics    gr2;
                Pen         pen;

                if  (OpDCIsOpen(gr))
                    {
                    hDC = GetOpDC(gr);
                    gr2 = Graphics.FromHdc(hDC);
                    pen = new Pen(color2, PenWidth);
                    gr2.DrawRectangle(pen, FromRect(rect));
                    pen.Dispose();
                    gr2.Dispose();
                    if  (e.CloseDC)
                        ReleaseOpDC(gr);
                    }
                else
                    {
                    pen = new Pen(color2, PenWidth);
                    gr.DrawRectangle(pen, FromRect(rect));
                    pen.Dispose();
                    }
                }
            }
////////////////////////////////////////////////////////////////////////////////
//
        internal void    OurDrawRectangle(Graphics gr, Pen pen, int x, int y, int width, int height)
            {
            // Draws through the GDI Rectangle helper when a device context is open, and through
            // GDI+ DrawRectangle otherwise.
            if  (OpDCIsOpen(gr))
                {
                Rectangle(gr, pen, x, y, width, height);
                }
            else
                {
                gr.DrawRectangle(pen, x, y, width, height);
                }
            }
////////////////////////////////////////////////////////////////////////////////
//
        internal void    OurFillRectangleOpacity
                    (Graphics gr, RECT rect,
                        Color BrushColor, int alpha)
            {
            // Same dispatch as the outline version: a filled type-1 shape record when printing
            // with bit 128, otherwise a semi-transparent solid fill through the open DC or through
            // GDI+. No pen width is recorded for a fill.
            Color       color = Color.FromArgb(alpha, BrushColor);

            if  (e.InPrinting  &&  True(e.TerOpFlags2 & 128))
                {
                tc.StrPdfShape   shape = new tc.StrPdfShape();
                shape.init();
                shape.ShapeType = 1;
                shape.x = rect.left;
                shape.y = rect.top;
                shape.width = rect.right - rect.left;
                shape.height = rect.bottom - rect.top;
                shape.fill = true;
                shape.color = ToColorRef(BrushColor);
                shape.alpha = alpha;

                gr.AddMetafileComment(shape.ToByteArray());
                }
            else
                {
                IntPtr      hDC;
                Graphics    gr2;
                Brush       brush;
                if  (OpDCIsOpen(gr))
                    {
                    hDC = GetOpDC(gr);
                    gr2 = Graphics.FromHdc(hDC);
                    brush = new SolidBrush(color);
                    gr2.FillRectangle(brush, FromRect(rect));
                    brush.Dispose();
                    gr2.Dispose();
                    if  (e.CloseDC)
                        ReleaseOpDC(gr);
                    }
                else
                    {
                    brush = new SolidBrush(color);
                    gr.FillRectangle(brush, FromRect(rect));
                    brush.Dispose();
                    }
                }
            }
////////////////////////////////////////////////////////////////////////////////
//
        internal void    OurFillRectangle
                    (Graphics gr, Color BrushColor, RECT rect)
            {
            // With a device context open, the rectangle is filled through GDI; otherwise a
            // temporary GDI+ brush is created and disposed.
            if  (OpDCIsOpen(gr))
                {
                FillRect(gr, BrushColor, ref rect);
                }
            else
                {
                Brush   brush = new SolidBrush(BrushColor);
                gr.FillRectangle(brush, FromRect(rect));
                brush.Dispose();
                }
            }
////////////////////////////////////////////////////////////////////////////////
//
        internal void    OurEllipse
                (Graphics gr, bool fill, Color BrushColor, Pen pen, RECT rect)
            {
            if  (OpDCIsOpen(gr))
                Ellipse(gr, fill, BrushColor, pen, rect);
            else
                {
                // The fill is drawn before the outline so the outline stays on top. A null pen
                // draws only the fill, and fill=false with a null pen draws nothing.
                if  (fill)
                    {
                    Brush   brush = new SolidBrush(BrushColor);

                    gr.FillEllipse(brush, ToRectangle(rect));
                    brush.Dispose();
                    }
                if  (pen != null)
                    gr.DrawEllipse(pen, ToRectangle(rect));
                }
            }
////////////////////////////////////////////////////////////////////////////////
//
        internal void    OurArc(Graphics gr, Pen pen, RECT rect,
                            int BegX, int BegY, int EndX, int EndY)
            {
            // Draws the arc from BegX/BegY to EndX/EndY on the ellipse bounded by rect. In the
            // GDI+ path, the start angle is taken at the end point and the sweep runs clockwise to
            // the start point. For example, n1 = 90 and n2 = 0 give n3 = -90, which becomes a
            // sweep of 270 degrees.
            if  (OpDCIsOpen(gr))
                Arc(gr, pen, rect, BegX, BegY, EndX, EndY);
            else
                {
                bool    ok = false;
                int     CtrX = rect.left + (rect.right-rect.left)/2;
                int     CtrY = rect.top + (rect.bottom-rect.top)/2;

                double n1 = GetAngleD(CtrX, CtrY, EndX, EndY);
                double n2 = GetAngleD(CtrX, CtrY, BegX, BegY);
                double n3 = n2 - n1;
                if  (n3 < 0.0)
                    n3 += 360;

                // If GDI+ rejects the arc, a straight chord between the two endpoints is drawn
                // instead, provided a pen is given.
                try {
                gr.DrawArc(pen, ToRectangle(rect), (float)n1, (float)n3 );
                ok = true;
                    }
                catch ( Exception )
                    {
                    }

                if  (!ok)
                    {
                    if  (pen != null)
                        OurDrawLine(gr, pen, BegX, BegY, EndX, EndY);
                    }
                }
            }
////////////////////////////////////////////////////////////////////////////////
//
        internal double  GetAngleD(int CtrX, int CtrY, int x, int y)
            {
            // Returns the angle of (x, y) around the center in degrees, measured clockwise on
            // screen from the positive x axis, in the range [0, 360), as used by GDI+ DrawArc.
            // Screen y grows downward, so j flips it. For example, a point 10 right and 10 above
            // the center gives atan2 = 45, which becomes 315. A point straight below gives 90.
            int     i = x - CtrX;
            int     j = CtrY - y;
            double   ii;
            // When x equals the center x, the angle is set without calling Atan2: -90 for a point
            // below the center and 90 otherwise, including the center itself.
            if  (i == 0)
                if  ( j < 0 )
                    ii = -90;
                else
                    ii = 90;
            else
                ii = Math.Atan2( j, i ) * 180 / PI;

//  this brings values into the [0,360] range

            if  ( ii < 0 )
                ii += 360;

//  this reverses it into the [360,0] range

            ii = (360) - ii;

            // A point straight to the right gives 0 from Atan2, which becomes 360 after the
            // reversal and is folded back to 0.
            if  ( ii == 360 )
                ii = 0;

            return ii;
            }
////////////////////////////////////////////////////////////////////////////////
//
        internal void    OurRoundRect
                (Graphics gr, bool fill, Color BrushColor, Pen pen, RECT rect,
                    int ArcWidth, int ArcHeight)
            {
            // With a device context open, the rounded rectangle is drawn through GDI. Otherwise a
            // GraphicsPath is built from four edges and four corner arcs, where ArcWidth and
            // ArcHeight are the diameters of the corner ellipses, and it is filled and/or
            // outlined.
            if  (OpDCIsOpen(gr))
                RoundRect(gr, fill, BrushColor, pen, rect, ArcWidth, ArcHeight);
            else
                {
                    //  could not draw round shape - use rectangle
                bool    ok = false;

                try
                    {
                    GraphicsPath path = new GraphicsPath();

                    // The path runs clockwise: top edge, top-right corner from 270 degrees, right
                    // edge, bottom-right corner from 0, bottom edge, bottom-left corner from 90,
                    // left edge, and top-left corner from 180. Each corner sweeps 90 degrees.
                    path.AddLine(rect.left+ArcWidth/2, rect.top, rect.right-ArcWidth/2, rect.top);
                    path.AddArc(new Rectangle(rect.right-ArcWidth, rect.top, ArcWidth, ArcHeight), 270, 90);
                    path.AddLine(rect.right, rect.top + ArcHeight/2, rect.right, rect.bottom-ArcHeight/2);
                    
                    path.AddArc(new Rectangle(rect.right-ArcWidth, rect.bottom-ArcHeight, ArcWidth, ArcHeight), 0, 90);
                    path.AddLine(rect.left+ArcWidth/2, rect.bottom, rect.right-ArcWidth/2, rect.bottom);

                    path.AddArc(new Rectangle(rect.left, rect.bottom-ArcHeight, ArcWidth, ArcHeight), 90, 90);
                    path.AddLine(rect.left, rect.bottom - ArcHeight/2, rect.left, rect.top + ArcHeight/2);

                    path.AddArc(new Rectangle(rect.left, rect.top, ArcWidth, ArcHeight), 180, 90);
                    if  (fill)
                        {
                        Brush   brush = new SolidBrush(BrushColor);

                        gr.FillPath(brush, path);
                        brush.Dispose();
                        }
                    if  (pen != null)
                        gr.DrawPath(pen, path);

                    path.Dispose();
                    ok = true;
                    }
                catch ( Exception )
                    {
                    }

                // If building or drawing the path throws, a plain rectangle with the same fill and
                // pen is drawn instead.
                if  (!ok)
                    {
                    if  (fill)
                        {
                        Brush   brush = new SolidBrush(BrushColor);

                        gr.FillRectangle(brush, ToRectangle(rect));
                        brush.Dispose();
                        }
                    if  (pen != null)
                        gr.DrawRectangle(pen, ToRectangle(rect));
                    }
                }
            }
////////////////////////////////////////////////////////////////////////////////
//
        internal void    OurPolygon(Graphics gr, bool fill, Color BrushColor,
                        Pen pen, Point[] pt)
            {
            // Same dispatch as OurEllipse: GDI when a device context is open; otherwise a GDI+
            // fill followed by an outline, each optional.
            if  (OpDCIsOpen(gr))
                Polygon(gr, fill, BrushColor, pen, pt);
            else
                {
                if  (fill)
                    {
                    Brush   brush = new SolidBrush(BrushColor);

                    gr.FillPolygon(brush, pt);
                    brush.Dispose();
                    }
                if  (pen != null)
                    gr.DrawPolygon(pen, pt);
                }
            }
////////////////////////////////////////////////////////////////////////////////
//
        internal bool    OurMoveToEx
            (IntPtr hDC, int x, int y, IntPtr pPt)
            {
            // The device-context counterpart of OurDrawLine's coordinate mapping for a single
            // point. OurMoveToEx and OurLineTo must apply the same mirroring and rotation so that
            // both ends of a GDI line land in the same space.
            if  ((tc.OSCanRotate || e.ScrFrameAngle == 0) && !e.ScrRtl)
                return  MoveToEx(hDC, x, y, pPt);
            else
                {
                int     xr, yr;

                if  (e.ScrRtl)
                    x = RtlX(x, 0, e.CurFrame, True(e.pScrSeg) ? e.pScrSeg[e.CurScrSeg] : default(tc.StrLineSeg));
    
                if  (tc.OSCanRotate)
                    {
                    xr = x;
                    yr = y;
                    }
                else
                    {
                    xr = FrameRotateX(x, y, e.CurFrame);
                    yr = FrameRotateY(x, y, e.CurFrame);
                    }

                return  MoveToEx(hDC, xr, yr, pPt);
                }
            }
////////////////////////////////////////////////////////////////////////////////
//
        internal bool       OurLineTo(IntPtr hDC, int x, int y)
            {
            // Same mapping as OurMoveToEx; it applies to the end point of the segment started
            // there.
            if  ((tc.OSCanRotate || e.ScrFrameAngle == 0) && !e.ScrRtl)
                return  LineTo(hDC, x, y);
            else
                {
                int     xr, yr;

                if  (e.ScrRtl)
                    x = RtlX(x, 0, e.CurFrame, True(e.pScrSeg) ? e.pScrSeg[e.CurScrSeg] : default(tc.StrLineSeg));
    
                if  (tc.OSCanRotate)
                    {
                    xr = x;
                    yr = y;
                    }
                else
                    {
                    xr = FrameRotateX(x, y, e.CurFrame);
                    yr = FrameRotateY(x, y, e.CurFrame);
                    }

                return  LineTo(hDC, xr, yr);
                }
            }

////////////////////////////////////////////////////////////////////////////////
//
        internal void       OurDrawImage
                    (Graphics gr, Image image, int DestX, int DestY, 
                                    int DestWidth, int DestHeight)
            {
            RECT    rect;
            // For right-to-left screens, both horizontal edges are mirrored within the current
            // segment and reordered so the width stays positive. The index check skips mirroring
            // when CurScrSeg is outside the segment list.
            if  (True(e.ScrRtl)  &&  True(e.pScrSeg) && e.CurScrSeg < e.TotalScrSeg)
                {
                int     left = RtlX(DestX, 0, e.CurFrame, e.pScrSeg[e.CurScrSeg]);
                int     right = RtlX(DestX+DestWidth, 0, e.CurFrame, e.pScrSeg[e.CurScrSeg]);
                if  (right < left)
                    SwapInts(ref left, ref right);
                DestX = left;
                DestWidth = right - left;
                }

            if  (e.ScrFrameAngle == 0)
                {
                gr.DrawImage(image, new Rectangle(DestX, DestY, DestWidth, DestHeight));
                }
            else
                {
                int x, y;
                rect.left = DestX;
                rect.right = DestX+DestWidth;
                rect.top = DestY;
                rect.bottom = DestY+DestHeight;

                // In a rotated frame, only the image's placement changes: the rectangle is rotated
                // and its minimum corner becomes the origin. The image is drawn at its unrotated
                // width and height, and the bitmap itself is not rotated.
                FrameRotateRect(ref rect, e.CurFrame);
                x = rect.left < rect.right ? rect.left : rect.right;
                y = rect.top < rect.bottom ? rect.top : rect.bottom;
                
                gr.DrawImage(image, new Rectangle(x, y, DestWidth, DestHeight));
                }
            }
////////////////////////////////////////////////////////////////////////////////
//
        public  bool    TerEnableRefresh(bool enable)
            {
            // The control is created first if needed. PaintEnabled is then only stored; nothing is
            // repainted here.
            if  ( !e.IsHandleCreated )
                e.TerCreateControl();
            e.PaintEnabled = enable;
            return  true;
            }
////////////////////////////////////////////////////////////////////////////////
//
// adjust the current background color with the default background color
//
        public  bool    TerSetDefBkColor(Color BackColor, bool repaint)
            {
            if  ( !e.IsHandleCreated )
                e.TerCreateControl();
            // Setting the same color again returns at once without touching the border color or
            // repainting. Otherwise the text border color follows the new background color.
            if  (BackColor == e.TextDefBkColor)
                return true;
            e.TextDefBkColor = e.TextBorderColor = BackColor;
            if  (repaint)
                TerRepaint(true);
            return  true;
            }
///////////////////////////////////////////////////////////////////////////////
//
        public  bool    TerSetBorderColor(Color BkColor)
            {
            // The text border and page border colors are set together, and the control is
            // invalidated on every call, even if the color has not changed.
            e.TextBorderColor = e.PageBorderColor = BkColor;
            e.Invalidate();
            return true;
            }

        }
    }
