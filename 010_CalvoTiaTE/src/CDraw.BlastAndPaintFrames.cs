/*
 * Copies an off-screen buffer to the window and paints the document's frames into a Graphics
 * target. BlastToScreen copies from the buffer DC with BitBlt, and OldBlastToScreen draws the
 * buffer bitmap with DrawImage. In both, PaintFlag 2 or 3 copies only the dirty rectangle, 1
 * copies nothing, and any other value copies the whole window area. PaintFrames first settles the
 * window origin, the current frame and the caret line position, scrolling when needed. It then
 * walks the frames in one pass, or five when they are unsorted, clipping to each visible frame and
 * drawing its rows, borders and pictures, and building table drag objects. All state is shared
 * through e, and CurFrame, the saved DC state and EnableTransparent are put back before it
 * returns.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace CalvoTia.TE
{
    partial class CDraw : COp
    {
        //-----------------------------------------------------------------
        internal void BlastToScreen()
        {
            // The window DC obtained here is released at the end of the method, whichever branch
            // runs, including the case where nothing is copied.
            IntPtr hDC = GetOpDC(e.TerGr);
            if (e.PaintFlag == 2 || e.PaintFlag == 3)
            {
                Rectangle r = ToRectangle(e.DirtyRect);
                // Source and destination use the same x and y, so the buffer DC is addressed in
                // the same document coordinates as the window DC.
                Win32.BitBlt(hDC, r.X, r.Y, r.Width, r.Height, e.hBufDC, r.X, r.Y, SRCCOPY);
            }
            else if (e.PaintFlag != 1)
            {
                Win32.BitBlt(hDC, e.TerWinOrgX, e.TerWinOrgY, e.TerWinWidth, e.TerWinHeight, e.hBufDC,
                    e.TerWinOrgX, e.TerWinOrgY, SRCCOPY);
            }
            ReleaseOpDC(e.TerGr);
        }
        //-----------------------------------------------------------------
        internal void OldBlastToScreen()
        {
            if (e.PaintFlag == 2 || e.PaintFlag == 3)
            {
                Rectangle r = ToRectangle(e.DirtyRect);
                // The bitmap's pixel (0,0) stands for the window origin, so only the source
                // rectangle is shifted. Example: a dirty rect at (500,300) with origin (400,200)
                // reads bitmap pixels from (100,100) and draws them at (500,300).
                r.X -= e.TerWinOrgX;
                r.Y -= e.TerWinOrgY;
                e.TerGr.DrawImage(e.BufBM, ToRectangle(e.DirtyRect), r, GraphicsUnit.Pixel);
            }
            else if (e.PaintFlag != 1)
                e.TerGr.DrawImage(e.BufBM,
                    new Rectangle(e.TerWinOrgX, e.TerWinOrgY, e.TerWinWidth, e.TerWinHeight),
                    new Rectangle(0, 0, e.TerWinWidth, e.TerWinHeight), GraphicsUnit.Pixel);
        }
        //-----------------------------------------------------------------
        internal void PaintFrames(Graphics gr, int PaintLine)
        {
            int i, j, k, m, FrameDisplayed, width, height, TextBoxFid;
            int srcy, endy, y, origin, dest, PageWidth;
            int FirstRow = 0;
            bool FrameFound, FrameShowing = false, FrameBelowWin = false;
            int FrameSaved;
            bool bkSaved = false;
            int CurrentFrame;
            int CurLevel, CurParaFid, CurFrameId;
            bool bIsTextBox, UsePict;
            int SaveFid, OldPaintFlag;

            // Kept so the later check can tell whether PaintFlag was switched to 4 during this
            // call, rather than arriving as 4.
            OldPaintFlag = e.PaintFlag;
            // CurLevel, CurFrameId and CurParaFid remember the pass, ZOrder and paragraph frame of
            // the last drawn frame, so queued frame borders are flushed when any of them changes.
            CurLevel = -1;  // used for paint overlap borders
            CurParaFid = 0;
            CurFrameId = 0;
            dm("PaintFrames");

            // Only full paints (not 2 or 3) rebuild the frame layout. Drag objects of types 10 to
            // 13 are deleted here, and the frame loop recreates them for table cells.
            if (e.PaintFlag != 2 && e.PaintFlag != 3)
            {
                DeleteDragObjects(10, 10);
                DeleteDragObjects(12, 12);
                DeleteDragObjects(11, 11);
                DeleteDragObjects(13, 13);
                if (e.WrapFlag != 1)
                {
                    // RefreshFrames gets false for command 600, page down, up, down, the two
                    // scroll messages and message 258, and true for anything else.
                    RefreshFrames(
                        !(e.CommandId == 600 || e.CommandId == ID_PGDN ||
                        e.CommandId == ID_UP || e.CommandId == ID_DOWN ||
                        e.MessageId == WM_HSCROLL || e.MessageId == WM_VSCROLL ||
                        e.MessageId == 258));
                }
            }

            // keep the horizontal window origin within the page width
            if (e.OnWmPaint)
            {
                // The page is treated as 2 pixels wider when the current line has flags2 bit 32
                // set.
                PageWidth = PageTextWidth();
                if (e.CurLine >= 0 && e.CurLine < e.TotalLines && True(e.text[e.CurLine].flags2 & 32))
                    PageWidth += 2;
                // Example: page width 800, window width 600, origin 300 gives 900 > 800, so the
                // origin becomes 200. If the window is wider than the page, the negative result is
                // clamped to 0.
                if (e.TerWinOrgX + e.TerWinWidth > PageWidth)	// past the end of the page
                {
                    e.TerWinOrgX = PageWidth - e.TerWinWidth;
                    if (e.TerWinOrgX < 0)
                        e.TerWinOrgX = 0;
                    if (e.UseWin)
                    {
                        // The screen transform is rebuilt so that the new origin maps to the left
                        // and top edges of TerWinRect.
                        ReleaseOpDC(e.TerGr, true);
                        e.TerGr.ResetTransform();
                        e.TerGr.TranslateTransform(-e.TerWinOrgX + e.TerWinRect.left, -e.TerWinOrgY + e.TerWinRect.top);
                    }
                    if (e.BufGr != null)
                    {
                        // The buffer transform has no TerWinRect offset, because buffer pixel 0
                        // corresponds to the window origin, as OldBlastToScreen also assumes.
                        ReleaseOpDC(e.BufGr, true);
                        e.BufGr.ResetTransform();
                        e.BufGr.TranslateTransform(-e.TerWinOrgX, -e.TerWinOrgY);
                    }
                    // The current clip region is dropped after the origin shift, and TerSetClipRgn
                    // is called again before any frame is drawn.
                    if (e.CurClipRgn != null)
                        e.CurClipRgn.Dispose();
                    e.CurClipRgn = null;
                }
            }

            // Set curframe if not set
            i = e.CurLine;
            if (i > 0 && (e.text[i].flags & 2048) != 0 &&
                e.CurPage > e.FirstFramePage && i == e.PageInfo[e.CurPage].FirstLine)
                i--;    // use the preceding line for curframe
            // If the line has no frame, the nearest earlier framed line is used, and that frame's
            // PageLastLine is stretched to CurLine. Failing that, the page is searched forward and
            // CurLine moves to the first framed line. If neither search finds a frame, nothing is
            // painted.
            if ((e.CurFrame = GetFrame(i)) < 0)
            {
                FrameFound = false;
                for (j = i - 1; j >= 0; j--)
                {
                    e.CurFrame = GetFrame(j);
                    if (e.CurFrame >= 0)
                    {
                        e.frame[e.CurFrame].PageLastLine = e.CurLine;
                        FrameFound = true;
                        break;
                    }
                }
                if (!FrameFound)
                {
                    while (i <= e.PageInfo[e.CurPage].LastLine)
                    {
                        e.CurFrame = GetFrame(i);
                        if (e.CurFrame >= 0)
                            break;
                        i++;
                    }
                    if (i > e.PageInfo[e.CurPage].LastLine)
                        return;  // can't do anything more here
                    else
                        e.CurLine = i;
                }
            }

            // A line counts as being in a text box when its paragraph frame has flag 8. For lines
            // with flag 16384, it also counts when the character format at the caret has a
            // ParaFID.
            TextBoxFid = e.text[e.CurLine].fid;
            bIsTextBox = (TextBoxFid > 0 && (e.ParaFrame[TextBoxFid].flags & 8) != 0);
            if (!bIsTextBox && (e.text[e.CurLine].flags & 16384) != 0)
            {
                SaveFid = GetCurCfmt(e.CurLine, e.CurCol);
                if (e.TerFont[SaveFid].ParaFID > 0)
                    bIsTextBox = true;
            }

            // Sums the screen heights of the lines from the frame's first page line up to CurLine
            // to find the caret line's top. Lines at another table level are skipped and add no
            // height.
            y = e.frame[e.CurFrame].y + e.frame[e.CurFrame].SpaceTop;
            int BotSpace = e.frame[e.CurFrame].y + e.frame[e.CurFrame].height - e.frame[e.CurFrame].SpaceTop;
            i = -1;
            j = e.frame[e.CurFrame].PageFirstLine;
            while (j <= e.CurLine)
            {
                if (TableLevel(j) != e.frame[e.CurFrame].level)
                {
                    j++;
                    continue;
                }
                height = ScrLineHeight(j, true);

                // i keeps the line before the first one whose top plus a quarter of its height
                // reaches BotSpace. Example: frame y 100, height 200, SpaceTop 10 gives BotSpace
                // 290. A 20-pixel line starting at 285 gives 290 >= 290, so i becomes the line
                // before it.
                if ((y + height / 4) >= BotSpace && i < 0 && j > e.frame[e.CurFrame].PageFirstLine)
                    i = j - 1;

                if (j >= e.CurLine)
                    break;
                y += height;
                j++;
            }

            // Set when the caret line starts lower than the window bottom minus one caret-line
            // height. It later picks how the top line snaps.
            if (y > e.TerWinOrgY + e.TerWinHeight - ScrLineHeight(e.CurLine, true))
                FrameBelowWin = true;

            // trim is the difference between the two ScrLineHeight results. FrameShowing means the
            // line starts above the window top. After this, y is the bottom of the caret line.
            int Height = ScrLineHeight(j, true);
            int trim = Height - ScrLineHeight(j, false);
            if (y + trim < e.TerWinOrgY)
                FrameShowing = true;
            y += Height;

            // With TerFlags3 bit 32, a caret past the last line that fits the frame is pulled back
            // to the end of line i, with the column kept at 0 or more. Otherwise SetYOrigin
            // scrolls when the caret line's bottom is outside the window, and if not, CurLineY
            // stores that bottom relative to the window top.
            if ((e.TerFlags3 & 32) != 0 && e.CurLine > i && i >= 0)
            {
                e.CurLine = i;
                e.CurCol = e.text[e.CurLine].len - 1;
                if (e.CurCol < 0)
                    e.CurCol = 0;
            }
            else if (e.CaretEngaged && !bIsTextBox &&
                e.ScrollBM == null && !e.InDragDrop &&
                (y <= e.TerWinOrgY || y > e.TerWinOrgY + e.TerWinHeight))
                SetYOrigin(e.CurLine);
            else
                e.CurLineY = y - e.TerWinOrgY;

            // TerFlags3 bit 128 pins the vertical origin at 0, and the horizontal one too unless
            // the horizontal bar is shown. SetTerWindowOrg runs only if a value changed.
            if ((e.TerFlags3 & 128) != 0)
            {
                bool bSet = false;
                if (e.TerWinOrgY != 0)
                {
                    e.TerWinOrgY = 0;
                    bSet = true;
                }
                if (e.TerWinOrgX != 0 && !e.TerArg.ShowHorBar)
                {
                    e.TerWinOrgX = 0;
                    bSet = true;
                }
                if (bSet)
                    SetTerWindowOrg();
            }

            // get current frame in case current line moved to next frame
            if ((e.CurFrame = GetFrame(e.CurLine)) < 0)
                return;   // can't do anything more here

            // When the caret line is cut by the window top and no WinYOffsetLine is set, the
            // origin is snapped to a line boundary inside the current frame.
            if (e.WinYOffsetLine < 0 && FrameShowing && e.CaretEngaged &&
                !bIsTextBox && e.ScrollBM == null && !e.InDragDrop &&
                (e.TerFlags3 & 128) == 0)
            {
                if (e.frame[e.CurFrame].y + e.frame[e.CurFrame].SpaceTop < e.TerWinOrgY &&
                    e.frame[e.CurFrame].y + e.frame[e.CurFrame].height > e.TerWinOrgY)
                {
                    y = e.frame[e.CurFrame].y + e.frame[e.CurFrame].SpaceTop;
                    j = e.frame[e.CurFrame].PageFirstLine;
                    while (j < e.CurLine)
                    {
                        if (TableLevel(j) != e.frame[e.CurFrame].level)
                        {
                            j++;
                            continue;
                        }
                        height = ScrLineHeight(j, true);
                        // If the caret is not below the window, the walk stops at the first line
                        // whose midpoint is below the origin; otherwise it stops at the first line
                        // starting below it. Example: origin 105, line at 100 with height 20: the
                        // midpoint 110 > 105 snaps back to 100, while with FrameBelowWin the
                        // origin advances to 120.
                        if (!FrameBelowWin && (y + (height / 2)) > e.TerWinOrgY)
                            break;
                        else if (y > e.TerWinOrgY)
                            break;
                        y += height;
                        j++;
                    }

                    if (y != e.TerWinOrgY)
                    {
                        // CurLineY shifts by the same amount the origin moves. The text map is
                        // deleted only when a background picture is set.
                        e.CurLineY -= y - e.TerWinOrgY;
                        e.TerWinOrgY = y;
                        SetTerWindowOrg();
                        if (e.BkPictId > 0)
                            DeleteTextMap(true);
                    }
                }
            }

            // The transparent-write clear runs only when PaintFlag changed to 4 during this call.
            if (e.PaintFlag == 4 && e.PaintFlag != OldPaintFlag)
            {
                ClearScrForXparentWrite(gr);
            }

            // CurFrame serves as the loop cursor below, so its value is restored after the passes.
            FrameSaved = e.CurFrame; // save curframe so we can reset it upon return

            // The caret is hidden and the clip region set before drawing. BeginLine and WinHeight
            // are reset here and filled in by the frame loop.
            if (e.CaretEnabled && !e.CaretHidden)
                HideCaret(e.hTerWnd);
            TerSetClipRgn();
            e.BeginLine = -1;
            e.WinHeight = 0;

            // On full paints with WmParaFID set, frames with flag 2097152 that overlap the window
            // get their paragraph-frame picture drawn first. The main loop skips these frames.
            if (e.WmParaFID > 0 && e.PaintFlag >= 4)
            {
                // paint the pictures of the parent frames first
                for (i = 0; i < e.TotalFrames; i++)
                {
                    if ((e.frame[i].flags & 2097152) == 0)
                        continue;
                    if (e.frame[i].ScrX >= e.TerWinOrgX + e.TerWinWidth)
                        continue;
                    if (e.frame[i].ScrX + e.frame[i].ScrWidth <= e.TerWinOrgX)
                        continue;
                    if (e.frame[i].y >= e.TerWinOrgY + e.TerWinHeight)
                        continue;
                    if (e.frame[i].ScrY + e.frame[i].ScrHeight <= e.TerWinOrgY)
                        continue;
                    TextBoxFid = e.frame[i].ParaFrameId;
                    k = e.ParaFrame[TextBoxFid].pict;
                    if (k > 0)
                        PictOut(gr, e.frame[i].ScrX, e.frame[i].ScrY, e.frame[i].width, e.frame[i].height,
                            k, 1, 0, true);
                }
            }

            // Sorted frames take one pass in DispFrame order. Unsorted frames take five passes,
            // each admitting a subset of the frames.
            if (e.FramesSorted)
                m = 1;
            else
                m = 5;
            FrameDisplayed = 0;
            e.CommentsFound = false;
            e.FirstComment = e.LastComment = e.PrevComment = -1;
            e.ScrFrameBorder = null;
            e.MaxScrFrameBorders = e.TotalScrFrameBorders = 0;
            for (CurrentFrame = 0; CurrentFrame < m; CurrentFrame++)
            {
                for (i = 0; i < e.TotalFrames; i++)
                {
                    // DispFrame maps the loop index to the frame actually drawn, so it controls
                    // the drawing order.
                    k = e.frame[i].DispFrame;
                    if ((e.frame[k].flags & 2097152) != 0)
                        continue;
                    TextBoxFid = e.frame[k].ParaFrameId;
                    if (TextBoxFid > 0 && e.ParaFrame[TextBoxFid].width < 0)
                        continue;
                    if (TextBoxFid > 0 && (e.ParaFrame[TextBoxFid].flags2 & 2048) != 0)
                        continue;
                    if (e.frame[k].BoxFrame == k && IsShapedTextBox(TextBoxFid))
                        continue;

                    // Unsorted passes: 0 draws frames without a text box; 1 draws text-box frames
                    // not holding CurLine; 2 draws those holding it, so other lines don't
                    // overwrite it; 3 draws frames whose paragraph frame uses a picture; 4 draws
                    // frames with any of the 66016 bits. Empty box frames are dropped after pass
                    // 1.
                    if (!e.FramesSorted)
                    {
                        if (CurrentFrame == 0 && TextBoxFid != 0)
                            continue; // draw nonfloating frames first
                        if (CurrentFrame > 0 && TextBoxFid == 0 &&
                            (e.frame[k].flags & 66016) == 0)
                            continue;
                        if (CurrentFrame == 1 && !e.frame[k].empty &&
                            e.CurLine >= e.frame[k].PageFirstLine &&
                            e.CurLine <= e.frame[k].PageLastLine)
                            continue; // curline frame last, so other lines don't overwite it

                        if (CurrentFrame > 1 && e.frame[k].empty && e.frame[k].BoxFrame == k &&
                            TextBoxFid > 0)
                            continue;

                        if (CurrentFrame == 2 && !e.frame[k].empty &&
                            (e.CurLine < e.frame[k].PageFirstLine ||
                            e.CurLine > e.frame[k].PageLastLine))
                            continue;

                        UsePict = (e.ParaFrame[TextBoxFid].flags & ID_INSERT_CHECKBOX) != 0;
                        if (UsePict && (e.ParaFrame[TextBoxFid].flags & 512) != 0 &&
                            e.ParaFrame[TextBoxFid].FillPattern > 0)
                            UsePict = false;
                        if (CurrentFrame != 3 && UsePict)
                            continue; // frames with pictures last
                        if (CurrentFrame == 3 && !UsePict)
                            continue; // frames with pictures last

                        if (CurrentFrame != 4 && (e.frame[k].flags & 66016) != 0)
                            continue;
                        if (CurrentFrame == 4 && (e.frame[k].flags & 66016) == 0)
                            continue;
                    }
                    // Transparency is decided per frame: frame flag 16, or TerFlags2 bit 32.
                    e.CurFrame = k;

                    e.EnableTransparent = ((e.frame[e.CurFrame].flags & 16) != 0 || (e.TerFlags2 & 32) != 0);

                    // DispOrder numbers the drawn frames from 1, counting across all passes.
                    FrameDisplayed++;
                    e.frame[k].DispOrder = FrameDisplayed;
                    // With TerOpFlags bit 4 and no repagination, a frame without a text box that
                    // spans several lines, and whose first line belongs to a paragraph frame, has
                    // PageFirstLine advanced by one. This change is stored in the frame.
                    if ((e.TerOpFlags & 4) != 0 && !e.repaginating && e.frame[k].ParaFrameId == 0 &&
                        e.frame[k].PageFirstLine < e.frame[k].PageLastLine)
                    {
                        j = e.frame[k].PageFirstLine;
                        if (j >= 0 && j < e.TotalLines && e.text[j].fid > 0)
                            e.frame[k].PageFirstLine++;
                    }

                    // Initialize final screen coordinates
                    e.frame[k].ScrX = e.frame[k].x;
                    // Example: y 100, SpaceTop 10, height 300, LimitY 250 gives ScrY 110. Since
                    // 300 > 150, ScrHeight becomes 250 - 110 = 140.
                    e.frame[k].ScrY = e.frame[k].y + e.frame[k].SpaceTop;
                    e.frame[k].ScrWidth = e.frame[k].width;
                    e.frame[k].ScrHeight = e.frame[k].height - e.frame[k].SpaceTop;
                    if (e.frame[k].LimitY != -1 && e.frame[k].height > e.frame[k].LimitY - e.frame[k].y)
                        e.frame[k].ScrHeight = e.frame[k].LimitY - e.frame[k].ScrY;
                    e.frame[k].ScrFirstLine = -1;
                    // Partial paints keep ScrLastLine from the last full paint, because later row
                    // lookups compare PaintLine against it.
                    if (e.PaintFlag != 2 && e.PaintFlag != 3)
                        e.frame[k].ScrLastLine = -1;
                    // Flag 4 is cleared here and set again only for frames that pass the
                    // visibility tests below.
                    e.frame[k].flags = tc.ResetUintFlag(ref e.frame[k].flags, 4);
                    // The border is saved because its top and bottom bits may be cleared for
                    // partly visible frames. It is restored after drawing.
                    int bk_border = e.frame[k].border;
                    // Frames with rotated text, whether from the paragraph frame or the cell, skip
                    // the horizontal and top-edge window tests.
                    bool bAngle = false;
                    if (e.frame[k].ParaFrameId > 0)
                        bAngle = e.ParaFrame[e.frame[k].ParaFrameId].TextAngle > 0;
                    else if (e.frame[k].CellId > 0)
                        bAngle = e.cell[e.frame[k].CellId].TextAngle > 0;

                    // skip frames outside the window
                    if (e.frame[k].ScrX >= e.TerWinOrgX + e.TerWinWidth && !bAngle)
                        continue;
                    if (e.frame[k].ScrX + e.frame[k].ScrWidth <= e.TerWinOrgX && !bAngle)
                        continue;

                    if (e.frame[k].y >= e.TerWinOrgY + e.TerWinHeight)
                        continue;

                    if (e.frame[k].LimitY != -1 && e.frame[k].y > e.frame[k].LimitY)
                        continue;
                    
                    if (e.frame[k].ScrY + e.frame[k].ScrHeight <= e.TerWinOrgY && !bAngle)
                        continue;
                    // Cells with flag 0x10 are skipped unless the frame has flag 32768.
                    if (e.frame[k].CellId > 0 && (e.cell[e.frame[k].CellId].flags & 0x10) != 0 &&
                        (e.frame[k].flags & 32768) == 0)
                        continue;
                    // Frames with flag 128 on pages after FirstFramePage grow one pixel upward.
                    if (True(e.frame[k].flags & 128) && e.frame[k].PageNo > e.FirstFramePage)
                    {
                        e.frame[k].ScrY--;
                        e.frame[k].ScrHeight++;
                    }


                    // Queued borders are drawn when the pass, the ZOrder step or the paragraph
                    // frame changes, so a group's borders are drawn before the next group is
                    // drawn.
                    if (e.TotalScrFrameBorders > 0 && (CurrentFrame > CurLevel || e.frame[k].ZOrder > CurFrameId || CurParaFid != e.frame[k].ParaFrameId))
                    {
                        bkSaved = DrawAllScrFrameBorders(gr, bkSaved);
                        e.ScrFrameBorder = null;
                        e.MaxScrFrameBorders = e.TotalScrFrameBorders = 0;
                    }

                    CurLevel = CurrentFrame;
                    CurFrameId = e.frame[k].ZOrder;
                    CurParaFid = e.frame[k].ParaFrameId;

                    // bkSaved tracks whether a DC state has been saved and still needs
                    // OurRestoreDC. Each clipping call receives it and returns its updated value.
                    bkSaved = SetFrameBoxClipping(gr, k, bkSaved, 0, 0);
                    e.frame[k].flags |= 4;

                    // Records which frame displays the paragraph frame's picture entry, once the
                    // index is checked against TotalFonts.
                    if (e.ParaFrame[TextBoxFid].pict > 0)
                    {
                        SaveFid = e.ParaFrame[TextBoxFid].pict;
                        if (SaveFid >= 0 && SaveFid < e.TotalFonts)
                            e.TerFont[SaveFid].DispFrame = k;
                    }

                    // Non-empty frames with flag 8 cover a single line. On full paints they
                    // reserve two zero-height row slots at ScrY, and the row arrays grow when
                    // FirstRow reaches MaxLinesPerWin.
                    if (!e.frame[k].empty && (e.frame[k].flags & 8) != 0)
                    {
                        // Save Scr Y Range
                        e.frame[k].ScrFirstLine = e.frame[k].ScrLastLine = e.frame[k].PageFirstLine;
                        if (e.PaintFlag != 2 && e.PaintFlag != 3)
                        {
                            e.frame[k].ScrFirstLine = e.frame[k].ScrLastLine = e.frame[k].PageFirstLine;

                            e.frame[k].RowOffset = FirstRow;
                            e.RowX[FirstRow] = 0;
                            e.RowY[FirstRow] = e.frame[k].ScrY;
                            e.RowHeight[FirstRow] = 0;
                            FirstRow += 2;
                            if (FirstRow >= e.MaxLinesPerWin)
                                ExpandRowArrays(FirstRow);
                        }

                        // Line and rectangle objects are drawn for every PaintFlag except 2.
                        // Picture entries with style 128 get the frame's position.
                        if (e.PaintFlag != 2)
                        {
                            if ((e.ParaFrame[TextBoxFid].flags & 256) != 0)
                                DrawLineObject(gr, k, 0, 0, 0, 0, 0);
                            else if ((e.ParaFrame[TextBoxFid].flags & 512) != 0)
                                DrawRectObject(gr, k, 0, 0, 0, 0, 0, 3);
                            SaveFid = e.ParaFrame[TextBoxFid].pict;
                            if (SaveFid > 0 && SaveFid < e.TotalFonts && (e.TerFont[SaveFid].style & 128) != 0)
                            {
                                e.TerFont[SaveFid].PictX = e.frame[k].x;
                                e.TerFont[SaveFid].PictY = e.frame[k].y;
                            }
                        }
                    }
                    else
                    {
                        // Draw Rectangle behind Shaped Text inside Parent TextBox frames
                        if (IsShapedTextBox(TextBoxFid))
                            DrawRectObject(gr, k, 0, 0, 0, 0, 0, 2);
                        // Draw Fill Pict of an empty text box frame
                        if (e.PaintFlag >= 4 &&
                            TextBoxFid > 0 && e.frame[k].empty &&
                            (e.ParaFrame[TextBoxFid].flags & 8388608) != 0 &&
                            e.ParaFrame[TextBoxFid].FillPict > 0)
                        {
                            SaveFid = e.ParaFrame[TextBoxFid].FillPict;
                            width = e.frame[k].width;
                            height = e.frame[k].height;
                            e.TerFont[SaveFid].PictWidth = ScrToTwipsX(width);
                            e.TerFont[SaveFid].PictHeight = ScrToTwipsY(height);
                            SetPictSize(SaveFid, height, width, false);
                            PictOut(gr, e.frame[k].x, e.frame[k].y, width, height,
                                SaveFid, 1, e.frame[k].PageFirstLine, true);
                        }
                        else if (!e.frame[k].empty && (e.frame[k].flags & 2048) != 0)
                            DrawPictFrame(gr, k);
                        else if ((e.frame[k].flags & 8192) != 0)
                            DrawFootnote(gr, k, true);

                        else
                        {
                            // Leaving here is safe for the border because it has not been changed
                            // yet for this frame.
                            if (e.frame[k].ParaFrameId > 0 && e.frame[k].width < 0)
                                continue;

                            e.FrameShading = e.frame[k].shading;
                            e.FrameBkColor = e.frame[k].BackColor;

                            e.PaintFrameFlags = e.frame[k].flags;

                            // When the paragraph frame has any of the 131200 bits and the
                            // background is white or the frame is not a cell, shading is turned
                            // off. A fill pattern above 0 takes the paragraph frame's colour.
                            if ((e.ParaFrame[TextBoxFid].flags & 131200) != 0 &&
                                (IsSameColor(e.FrameBkColor, tc.CLR_WHITE) || e.frame[k].CellId == 0))
                            {
                                if (e.ParaFrame[TextBoxFid].FillPattern > 0)
                                    e.FrameBkColor = e.ParaFrame[TextBoxFid].BackColor;
                                e.FrameShading = -1;
                            }

                            int bkLead = 0;
                            int bkTrail = bkLead;
                            int SpaceAbove = bkLead;
                            // On full paints, fills the band between frame.y and ScrY, which is
                            // the SpaceTop area. This happens only when the band is inside the
                            // window, FrameToDraw accepts the frame and the text angle is 0. The
                            // band runs one pixel past the frame's right edge.
                            if (e.PaintFlag >= 4 &&
                                FrameToDraw(k, PaintLine) && e.frame[k].SpaceTop - SpaceAbove > 0 &&
                                e.frame[k].ScrY > e.TerWinOrgY &&
                                e.frame[k].y < e.TerWinOrgY + e.TerWinHeight && LineTextAngle(-k) == 0)
                            {
                                RECT rc;
                                if ((e.frame[k].flags & 131072) != 0)
                                   bkLead = bkTrail = 0;
                                SetRect(out rc, e.frame[k].ScrX + bkLead,
                                    e.frame[k].y + SpaceAbove,
                                    e.frame[k].ScrX +
                                        e.frame[k].ScrWidth - bkTrail + 1,
                                    e.frame[k].ScrY);
                                // The colour is set before TerTextOut is called with the rectangle
                                // and no text. BkPictId marks the output as transparent.
                                if (HilightCellFrame(k))
                                    SetColor(gr, 'H', 0);
                                else
                                    SetColor(gr, 'T', 0);
                                if (True(e.BkPictId))
                                    e.transparent = true;
                                TerTextOut(gr, rc.left, rc.top, rc, null, 0, null, 0);
                            }

                            // Starts from the frame's page line range. Partial paints keep the
                            // stored ScrLastLine.
                            e.frame[k].ScrFirstLine = e.frame[k].PageFirstLine;
                            if (e.PaintFlag != 2 && e.PaintFlag != 3)
                                e.frame[k].ScrLastLine = e.frame[k].PageLastLine;

                            // beginning
                            origin = e.frame[k].ScrX;
                            dest = e.frame[k].ScrX + e.frame[k].ScrWidth;
                            srcy = e.frame[k].y;
                            endy = srcy + e.frame[k].height;
                            bool bLeft = true;
                            // For an empty last cell with flag 1048576, one edge moves in by a
                            // pixel: the left edge when flag 131072 is set, otherwise the right
                            // edge.
                            if (e.frame[k].empty && e.frame[k].CellId > 0 &&
                                e.cell[e.frame[k].CellId].NextCell == -1 &&
                                (e.frame[k].flags & 1048576) != 0)
                            {
                                bLeft = (e.frame[k].flags & 131072) != 0;
                                if (bLeft)
                                    origin++;
                                else
                                    dest--;
                            }
                            // Lines lying wholly above the origin are dropped from the top.
                            // Example: ScrY 70, origin 100, 15-pixel lines: 85 and 100 are not >
                            // 100, so y reaches 100, ScrHeight shrinks by 30 and ScrFirstLine
                            // advances two lines. The loop also stops at ScrLastLine.
                            if (!e.frame[k].empty && e.frame[k].ScrY < e.TerWinOrgY && !bAngle) // happens with large top spaces
                            {
                                y = e.frame[k].ScrY;
                                j = e.frame[k].ScrFirstLine;
                                while (true)
                                {
                                    if (TableLevel(j) != e.frame[k].level)
                                        height = 0;
                                    else
                                        height = ScrLineHeight(j, true);
                                    if ((y + height) > e.TerWinOrgY)
                                        break;
                                    if (j == e.frame[k].ScrLastLine)
                                        break;
                                    y += height;
                                    j++;
                                }
                                e.frame[k].ScrHeight -= y - e.frame[k].ScrY;
                                e.frame[k].ScrY = y;
                                e.frame[k].ScrFirstLine = j;
                                if (e.BeginLine < 0)
                                    e.BeginLine = j;
                                e.frame[k].border &= ~1; // Topless Border for portions not in window
                            }
                            // A frame running past the window bottom is cut at the bottom edge and
                            // drawn without a bottom border.
                            if (e.frame[k].ScrY + e.frame[k].ScrHeight >
                                e.TerWinOrgY + e.TerWinHeight && !bAngle)
                            {
                                e.frame[k].ScrHeight =
                                    e.TerWinOrgY +
                                    e.TerWinHeight - e.frame[k].ScrY;
                                e.frame[k].border &= ~2; // Bottomless Border for portions not in window
                            }
                            // A frame with flag 1 that is neither the last frame nor a paragraph
                            // frame is widened to the window's right edge.
                            if ((k < e.TotalFrames - 1 && (e.frame[k].flags & 1) != 0) && !bAngle && e.frame[k].ParaFrameId == 0)
                            {
                                e.frame[k].ScrWidth = e.TerWinOrgX + e.TerWinWidth - e.frame[k].ScrX;
                            }
                            // The last frame, or a flag 256 frame on the last page, is stretched
                            // to the window's right and bottom edges. Its stored height is
                            // overwritten as well.
                            if ((k == e.TotalFrames - 1 || (e.frame[k].flags & 256) != 0 &&
                                e.frame[k].PageNo == e.TotalPages - 1) && !bAngle)
                            {
                                e.frame[k].ScrWidth = e.TerWinOrgX + e.TerWinWidth - e.frame[k].ScrX;
                                e.frame[k].height = e.frame[k].ScrHeight = e.TerWinOrgY + e.TerWinHeight - e.frame[k].ScrY;
                            }

                            e.SectLine = GetSectDisplayLine(e.CurFrame);

                            // Rows are indexed from ScrFirstLine, so PaintLine 57 in a frame
                            // starting at 50 repaints row 7. The break then ends the scan of
                            // frames for this pass.
                            if (e.PaintFlag == 2)
                            {
                                if (!e.frame[k].empty &&
                                    TableLevel(PaintLine) == e.frame[k].level &&
                                    PaintLine >= e.frame[k].ScrFirstLine &&
                                    PaintLine <= e.frame[k].ScrLastLine)
                                {
                                    PaintRows(gr, PaintLine - e.frame[k].ScrFirstLine,
                                        PaintLine - e.frame[k].ScrFirstLine);
                                    break;
                                }
                            }
                            else if (e.PaintFlag == 3)
                            {
                                // Paint all rows containing dirty lines
                                for (PaintLine = e.PaintBegLine; PaintLine <= e.PaintEndLine; PaintLine++)
                                {
                                    if (!e.frame[k].empty &&
                                        TableLevel(PaintLine) == e.frame[k].level &&
                                         PaintLine >= e.frame[k].ScrFirstLine &&
                                         PaintLine <= e.frame[k].ScrLastLine)
                                    {
                                        PaintRows(gr, PaintLine - e.frame[k].ScrFirstLine,
                                              PaintLine - e.frame[k].ScrFirstLine);
                                    }
                                }
                                if (!e.frame[k].empty &&
                                    e.PaintEndLine >= e.frame[k].ScrFirstLine &&
                                    e.PaintEndLine <= e.frame[k].ScrLastLine)
                                    break;
                            }
                            else if (e.PaintFlag != 2 && e.PaintFlag != 3)
                            {
                                // Full paints give the frame its slice of the row arrays starting
                                // at FirstRow. All rows are painted unless the frame has flag
                                // 65536.
                                e.frame[e.CurFrame].RowOffset = FirstRow;
                                if ((e.frame[k].flags & 65536) == 0)
                                    PaintRows(gr, 0, 9999);

                                // Build Column Drag Object
                                if (e.frame[e.CurFrame].CellId > 0 &&
                                    (e.HilightType == 0 || !e.StretchHilight) &&
                                    (e.frame[e.CurFrame].flags & 528384) == 0 &&
                                    (e.TerFlags3 & 2) == 0)
                                {
                                    int RowId = e.frame[e.CurFrame].RowId;
                                    bool bLeftRow = (e.frame[e.CurFrame].flags & 131072) != 0;
                                    if ((e.TerFlags5 & 1048576) == 0)
                                    {
                                        // Column Drag
                                        if (e.TableRow[RowId].FirstCell == e.frame[e.CurFrame].CellId)
                                            CreateCellDragObj(11, e.frame[k].RowId, bLeftRow ? dest : origin, srcy, endy);
                                        if (!e.frame[k].empty)
                                            CreateCellDragObj(10, e.frame[k].CellId,
                                                bLeftRow ? origin : dest, srcy, endy);
                                    }
                                    // Row Drag
                                    if ((e.TerFlags5 & 131072) == 0 && !e.frame[k].empty)
                                    {
                                        CreateRowDragObj(12, e.frame[k].CellId, bLeftRow ? dest : origin, bLeftRow ? origin : dest, endy);
                                    }
                                }

                                if (!e.frame[k].empty)
                                {
                                    height = e.frame[k].ScrLastLine - e.frame[k].ScrFirstLine + 1;
                                    FirstRow += height + 1;
                                    if (FirstRow >= e.MaxLinesPerWin)
                                        ExpandRowArrays(FirstRow);
                                }

                                // Dotted Page Break Line
                                if ((e.frame[k].flags & 2) != 0 &&
                                    !e.TerArg.FittedView && (e.TerFlags2 & 8192) == 0)
                                {
                                    int LineY = e.frame[k].y + e.frame[k].height - 2;
                                    if (LineY >= e.TerWinOrgY && LineY < e.TerWinOrgY + e.TerWinHeight)
                                        if (k == e.TotalFrames - 1 &&
                                            e.LastFramePage + 1 < e.TotalPages)
                                        {
                                            if (!e.BorderShowing)
                                                WriteBreakLine(gr, e.MsgString[145],
                                                    e.TerWinOrgX, LineY, e.TerWinWidth, null);
                                        }
                                        else if (k == e.FirstPage2Frame - 1)
                                        {
                                            if (e.frame[k].height > 0 && !e.BorderShowing)
                                                DrawDottedLine(gr, e.frame[k].x, LineY,
                                                    e.frame[k].x + e.frame[k].width, LineY, Color.Black);
                                        }
                                        else if (e.EditPageHdrFtr)
                                            DrawLightDottedLine(gr, e.frame[k].x, LineY, e.frame[k].x + e.frame[k].width, LineY);
                                }

                                if ((e.frame[k].flags & FRAME_BORDER) != 0)
                                    DrawPageBorder(gr, k);
                            }

                            // Draw Rectangle behind Shaped Text inside regular frames
                            if (IsShapedTextBox(TextBoxFid))
                            {
                                // Any DC state saved for clipping is restored first, and the
                                // shaped-text rectangle is drawn after that.
                                if (bkSaved)
                                {
                                    OurRestoreDC(gr, -1);
                                    bkSaved = false;
                                }
                                DrawRectObject(gr, k, 0, 0, 0, 0, 0, 1);
                            }

                            if ((e.frame[k].flags & 65536) != 0)
                                DrawPageBorderBox(gr, k);
                            // Restores the border bits that the window clipping may have cleared,
                            // so they don't carry into the next paint.
                            e.frame[k].border = bk_border;

                            // WinHeight adds up the visible lines of every non-empty frame drawn
                            // in this branch.
                            if (!e.frame[k].empty)
                                e.WinHeight += e.frame[k].ScrLastLine - e.frame[k].ScrFirstLine + 1;
                        }
                    }
                }
                // Borders still queued at the end of a pass are drawn before the next pass starts.
                if (e.TotalScrFrameBorders > 0)
                {
                    bkSaved = DrawAllScrFrameBorders(gr, bkSaved);
                    e.ScrFrameBorder = null;
                    e.MaxScrFrameBorders = e.TotalScrFrameBorders = 0;
                }
            }

            e.ScrFrameBorder = null;
            e.MaxScrFrameBorders = e.TotalScrFrameBorders = 0;
            // CommentsFound was cleared before the passes, so comments are drawn only on full
            // paints where it was set again during frame drawing.
            if (e.PaintFlag != 2 && e.PaintFlag != 3 && e.CommentsFound)
                FormatAndDrawComments(gr);
            // Closes any DC state still saved by frame clipping. CurFrame is then restored, and
            // BeginLine falls back to CurLine if no frame set it.
            if (bkSaved)
                OurRestoreDC(gr, -1);
            e.CurFrame = FrameSaved;
            if (e.BeginLine < 0)
                e.BeginLine = e.CurLine;
            e.EnableTransparent = false;
        }
    }
}
