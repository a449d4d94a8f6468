/*
 * Renders embedded pictures and hosted controls for the editor's screen paint, and keeps the
 * vertical scroll origin and the background buffer in step. PictOut is the main entry: it sizes
 * the picture, applies rotation and cropping, and draws it either straight to the target graphics
 * or through a temporary bitmap blitted into the back-buffer DC. For a hosted control it instead
 * positions the control and records it in the ScrCtl list, stamped with the current PaintId.
 * HideCtls later reads those stamps to hide controls that the latest paint did not touch, and
 * CopyControls and CopyCtlImage copy control images into the buffer. SetYOrigin and
 * SetTerWindowOrg move the window origin and rebuild the graphics transforms, while
 * SkipOpacityFrame, TextSegmentExists and DrawBkPictRect fill backgrounds and grow the dirty
 * rectangle during text output.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace CalvoTia.TE
{
    internal partial class CDraw : COp
    {
        /// <summary>
        /// Draws picture or control entry pict at (CurX, CurY) and returns true on every path. A
        /// negative width or height means "use the entry's stored cell size". With ToBufDC set,
        /// bitmap pictures are first rendered into a temporary bitmap and then copied into
        /// e.hBufDC. Otherwise they are drawn directly on gr at the current position. LineNo is
        /// stored only for controls, so HideCtls can later test whether that line is still visible.
        /// </summary>
        internal bool PictOut(System.Drawing.Graphics gr, int CurX, int CurY, int width, int height, int pict, int count, int LineNo, bool ToBufDC)
        {
            // DestX/DestY start at the caller's position and are moved by cropping, rotation and
            // FixImageDest. w/h keep the displayed size, while width/height can grow to the full
            // uncropped image size.
            int
                w, h, i,
                SrcX = 0, SrcY = 0,
                DestX = CurX, DestY = CurY,
                nImgWidth, nImgHeight,
                nImgSrcX, nImgSrcY,
                OldWidth, OldHeight,
                CellWidth = 0, CellHeight = 0,
                ParaFID;
            IntPtr hDC;
            Color BlendColor;
            int DrawX, DrawY, SaveDC;
            Rectangle ScrSrcRect;
            Bitmap bitmap = null;
            Graphics ImgGr = null;
            Pen RectPen;
            bool DoWmf = true;
            COp.XFORM xform;

            // Everything below draws on the live window, so when the window is not in use nothing
            // is done.
            if (!e.UseWin) return true;

            if (width < 0)
                width = e.TerFont[pict].CharWidth[24];
            if (height < 0)
                height = e.TerFont[pict].height;

            // A percentage height pins the picture to the top of the current frame. Example: frame
            // height 600 and PctHeight 50 give height 300.
            if (e.TerFont[pict].PctHeight > 0)
            {
                CurY = DestY = e.frame[e.CurFrame].y;
                height = MulDiv(e.frame[e.CurFrame].height, e.TerFont[pict].PctHeight, 100);
            }

            // Sizes are clamped to at least 1 here, before w/h copy them, so the bitmap and the
            // blits below always get a positive size.
            if (width <= 0) width = 1;
            if (height <= 0) height = 1;

            w = width;
            h = height;

            // A rotated picture inside a paragraph frame is placed in a width-by-width square at
            // the bottom of the frame. Outside a frame, the cell size is kept in
            // CellWidth/CellHeight for centering, and the drawn size becomes the picture's own
            // twip size converted to screen units.
            if(e.TerFont[pict].rotation != 0)
            {
                if (e.frame[e.CurFrame].ParaFrameId > 0)
                {
                    DestX = e.frame[e.CurFrame].x;
                    DestY = CurY = e.frame[e.CurFrame].y + e.frame[e.CurFrame].height - e.frame[e.CurFrame].width;
                }
                else
                {
                    CellWidth = width;
                    CellHeight = height;
                    w = width = TwipsToScrX(e.TerFont[pict].PictWidth);
                    h = height = TwipsToScrY(e.TerFont[pict].PictHeight);
                }
            }

            // Object type 5 with flag bit 2 clear is checked only while no scroll bitmap is
            // active. When flag bit 4 is set, bit 8 is added and the method returns before
            // anything is drawn.
            if (e.TerFont[pict].ObjectType == 5 && (e.TerFont[pict].flags & 2) == 0 && False(e.ScrollBM))
            {
                if ((e.TerFont[pict].flags & 4) != 0)
                {
                    e.MovingControl = true;
                    e.MovingControl = false;
                    e.Validate();
                    TerSetClipRgn();
                }
                if ((e.TerFont[pict].flags & 4) != 0)
                {
                    e.TerFont[pict].flags |= 8;
                    return true;
                }
            }

            // A frame with flags2 bit 128 and the checkbox flag also draws its own rectangle (flag
            // 512) and line (flag 256) objects behind the picture.
            if ((e.ParaFrame[ParaFID = e.TerFont[pict].ParaFID].flags2 & 128) != 0 &&
                (e.ParaFrame[ParaFID].flags & ID_INSERT_CHECKBOX) != 0)
            {
                if ((e.ParaFrame[ParaFID].flags & 512) != 0)
                    DrawRectObject(gr, -1, ParaFID, DestX, DestY, width, height, 3);
                if ((e.ParaFrame[ParaFID].flags & 256) != 0)
                    DrawLineObject(gr, -1, ParaFID, DestX, DestY, width, height);
            }


            // Horizontal crop outside a frame, or a negative left crop, is drawn by shifting the
            // whole scaled image left so that only the visible part lands at the original spot.
            // Example: OrigPictWidth 2000, crops 200 and 300, PictWidth 3000 give gRatio 2. SrcX
            // becomes the screen size of 400 twips, and width becomes the screen size of 4000
            // twips.
            if ((e.TerFont[pict].CropLeft != 0 || e.TerFont[pict].CropRight != 0 || e.TerFont[pict].CropTop != 0 || e.TerFont[pict].CropBot != 0) &&
                e.TerFont[pict].PictWidth != 0)
            {
                if (e.TerFont[pict].ParaFID == 0 || e.TerFont[pict].CropLeft < 0)
                {
                    float gRatio = (float)e.TerFont[pict].PictWidth / (e.TerFont[pict].OrigPictWidth - e.TerFont[pict].CropLeft - e.TerFont[pict].CropRight);
                    SrcX = TwipsToScrX((int)(e.TerFont[pict].CropLeft * gRatio));
                    DestX -= SrcX;
                    width = (int)(e.TerFont[pict].OrigPictWidth * gRatio);
                    width = TwipsToScrX(width);
                }
            }

            // Same as the horizontal case, applied to the top and bottom crop. DestY moves up by
            // SrcY, and height becomes the full uncropped height at the displayed scale.
            if ((e.TerFont[pict].CropLeft != 0 || e.TerFont[pict].CropRight != 0 || e.TerFont[pict].CropTop != 0 || e.TerFont[pict].CropBot != 0) &&
                    e.TerFont[pict].PictHeight != 0)
            {
                if (e.TerFont[pict].ParaFID == 0 || e.TerFont[pict].CropTop < 0)
                {
                    float gRatio = (float)e.TerFont[pict].PictHeight / (e.TerFont[pict].OrigPictHeight - e.TerFont[pict].CropTop - e.TerFont[pict].CropBot);
                    SrcY = TwipsToScrY((int)(e.TerFont[pict].CropTop * gRatio));
                    DestY -= SrcY;
                    height = (int)(e.TerFont[pict].OrigPictHeight * gRatio);
                    height = TwipsToScrY(height);
                }
            }

            // The cropped-but-unswapped size is kept, because FixImageDest must rotate the
            // rectangle as laid out, before the frame-angle swap.
            OldWidth = width;
            OldHeight = height;

            // swap width and height to handle 90 and 270 frame angles
            if (e.ScrFrameAngle > 0) SwapInts(ref width, ref height);
            if (e.ScrFrameAngle > 0) SwapInts(ref w, ref h);

            // Paired with FrameRotateDC near the end, which restores the DC orientation saved
            // here.
            if (e.ScrFrameAngle > 0 && tc.OSCanRotate)
                FrameNoRotateDC(gr);            // save DC, initialize rotation

            if (width <= 0 || height <= 0)
                return true;

            // Only bitmap-type pictures take this branch. Entries that carry a control go to the
            // next branch instead.
            if (e.TerFont[pict].PictType == (int)PictType.Bitmap)
            {
                // With ToBufDC, drawing goes into a width-by-height bitmap at (0,0). Otherwise it
                // goes straight onto gr at the caller's position.
                if (ToBufDC)
                {
                    bitmap = new Bitmap(width, height);
                    ImgGr = Graphics.FromImage(bitmap);
                    DrawX = DrawY = 0;
                }
                else
                {
                    ImgGr = gr;
                    DrawX = CurX;
                    DrawY = CurY;
                }

                nImgWidth = e.TerFont[pict].image.Size.Width;
                nImgHeight = e.TerFont[pict].image.Size.Height;
                nImgSrcX = 0;
                nImgSrcY = 0;
                // In a frame, crop comes from the *Fixed values, which are fractions of 65536 of
                // the image's pixel size. Example: CropLeftFixed 16384 on a 400-pixel image gives
                // nImgSrcX 100. With CropRightFixed 16384 too, the source width is 200.
                if ((e.TerFont[pict].CropLeft != 0 || e.TerFont[pict].CropRight != 0 || e.TerFont[pict].CropTop != 0 || e.TerFont[pict].CropBot != 0) &&
                    e.TerFont[pict].ParaFID > 0)            // must be cropped image in frame
                {
                    const int nTweenMagicScaleFactorDontTouch = 65536;
                    nImgSrcX = MulDiv(e.TerFont[pict].CropLeftFixed, nImgWidth, nTweenMagicScaleFactorDontTouch);
                    nImgWidth -= MulDiv(e.TerFont[pict].CropLeftFixed + e.TerFont[pict].CropRightFixed, nImgWidth, nTweenMagicScaleFactorDontTouch);
                    nImgSrcY = MulDiv(e.TerFont[pict].CropTopFixed, nImgHeight, nTweenMagicScaleFactorDontTouch);
                    nImgHeight -= MulDiv(e.TerFont[pict].CropTopFixed + e.TerFont[pict].CropBotFixed, nImgHeight, nTweenMagicScaleFactorDontTouch);
                }
                ScrSrcRect = new Rectangle(nImgSrcX, nImgSrcY, nImgWidth, nImgHeight);
                // Metafiles may leave parts of their rectangle unpainted, so the area is first
                // filled with a blend color. That color is the page color, or the frame's back
                // color when the frame has a fill pattern and is not white.
                if (e.TerFont[pict].ImageType == ImageFormat.Wmf.Guid ||
                    e.TerFont[pict].ImageType == ImageFormat.Emf.Guid)
                {
                    BlendColor = PageColor();
                    ParaFID = e.TerFont[pict].ParaFID;
                    if (ParaFID > 0 && e.ParaFrame[ParaFID].FillPattern != 0 &&
                        !IsSameColor(e.ParaFrame[ParaFID].BackColor, tc.CLR_WHITE))
                        BlendColor = e.ParaFrame[ParaFID].BackColor;

                    ImgGr.FillRectangle(new SolidBrush(BlendColor),
                        new Rectangle(DrawX, DrawY, width, height));
                    // With ToBufDC, the destination on gr is filled as well, since the bitmap is
                    // placed into the buffer later.
                    if (ToBufDC)
                        OurFillRectangle(gr, BlendColor, ToRect(new Rectangle(DestX, DestY, width, height)));
                }

                // A picture in the e.WmParaFID frame is drawn from its whole image through
                // e.WmImageAttr, ignoring the crop source rectangle.
                if (e.WmParaFID > 0 && e.TerFont[pict].ParaFID == e.WmParaFID && e.WmImageAttr != null)
                {
                    Image img = e.TerFont[pict].image;
                    ImgGr.DrawImage(img,
                                    new System.Drawing.Rectangle(DrawX, DrawY, width, height), // Destination rectangle  
                                    0, 0,			// Upper-left corner of source rectangle  
                                    img.Size.Width, img.Size.Height, // Width/Height of source rect
                                    GraphicsUnit.Pixel,     // unit of measurement  
                                    e.WmImageAttr);
                }
                else
                {
                    // GIF, PNG and JPEG images are drawn with a Graphics built on the operation
                    // DC, at DestX+SrcX/DestY+SrcY. There SrcX/SrcY cancel the crop shift, so the
                    // w-by-h visible size is used.
                    if (e.TerFont[pict].ImageType == ImageFormat.Gif.Guid ||
                        e.TerFont[pict].ImageType == ImageFormat.Png.Guid ||
                        e.TerFont[pict].ImageType == ImageFormat.Jpeg.Guid)
                    {
                        hDC = GetOpDC(gr);
                        Graphics origGr = Graphics.FromHdc(hDC);

                        Image img = e.TerFont[pict].image;
                        int OrigPictWidth = e.TerFont[pict].OrigPictWidth;
                        int OrigPictHeight = e.TerFont[pict].OrigPictHeight;
                        int nLeft = e.TerFont[pict].CropLeft;
                        int nRight = e.TerFont[pict].CropRight;
                        int nTop = e.TerFont[pict].CropTop;
                        int nBot = e.TerFont[pict].CropBot;
                        // Negative crops were already applied through the shift above, so only
                        // positive crop amounts trim the source rectangle here.
                        if (nLeft < 0) nLeft = 0;
                        if (nRight < 0) nRight = 0;
                        if (nTop < 0) nTop = 0;
                        if (nBot < 0) nBot = 0;

                        FixImageDest(ref DestX, ref DestY, OldWidth, OldHeight);

                        if (e.TerFont[pict].rotation != 0)
                        {
                            // Frame rotation turns around the center of the width-by-width square
                            // set up earlier. The transform is built as translate to origin,
                            // rotate, translate back, with each step appended.
                            bool FrameRotation = (e.CurFrame >= 0 && e.frame[e.CurFrame].ParaFrameId > 0);
                            if (FrameRotation)
                            {
                                int CenterX = e.frame[e.CurFrame].x + e.frame[e.CurFrame].width / 2;
                                int CenterY = e.frame[e.CurFrame].y + e.frame[e.CurFrame].height - e.frame[e.CurFrame].width / 2;
                                origGr.TranslateTransform(-CenterX, -CenterY);
                                origGr.RotateTransform(e.TerFont[pict].rotation, MatrixOrder.Append);
                                origGr.TranslateTransform(CenterX, CenterY, MatrixOrder.Append);
                            }
                            else
                            {
                                int CenterX = DestX + width / 2;
                                int CenterY = DestY + height / 2;
                                // For quarter turns, the center is shifted by half the difference
                                // between the cell sides, so the rotated image fits the cell.
                                // Example: CellWidth 100 and CellHeight 300 move CenterX left by
                                // 100 and CenterY down by 100.
                                if (e.TerFont[pict].rotation == 90 || e.TerFont[pict].rotation == 270)
                                {
                                    if (CellHeight > CellWidth)
                                    {
                                        CenterX -= (CellHeight - CellWidth) / 2;
                                        CenterY += (CellHeight - CellWidth) / 2;
                                    }
                                    else if (CellWidth > CellHeight)
                                    {
                                        CenterX += (CellWidth - CellHeight) / 2;
                                        CenterY -= (CellWidth - CellHeight) / 2;
                                    }
                                }
                                origGr.TranslateTransform(CenterX, CenterY);
                                origGr.RotateTransform(e.TerFont[pict].rotation);
                                origGr.TranslateTransform(-(DestX + width / 2), -(DestY + height / 2));
                            }
                            origGr.DrawImage(img,
                                           new System.Drawing.Rectangle(DestX + SrcX, DestY + SrcY, w, h), // Destination rectangle  
                                           ScrSrcRect,
                                           GraphicsUnit.Pixel);
                        }
                        else
                        {
                            // In a frame, the pixel crop rectangle from the *Fixed values is used.
                            // Otherwise the twip crops are scaled to pixels. Example:
                            // OrigPictWidth 2000, image 400 pixels wide, crops 200 and 300 give a
                            // source x of 40 and a width of 300.
                            if (e.TerFont[pict].ParaFID > 0)
                                origGr.DrawImage(img,
                                               new System.Drawing.Rectangle(DestX + SrcX, DestY + SrcY, w, h), // Destination rectangle  
                                               ScrSrcRect,
                                               GraphicsUnit.Pixel);
                            else origGr.DrawImage(img,
                                           new System.Drawing.Rectangle(DestX + SrcX, DestY + SrcY, w, h), // Destination rectangle  
                                        MulDiv(nLeft, img.Size.Width, OrigPictWidth),
                                        MulDiv(nTop, img.Size.Height, OrigPictHeight),
                                        MulDiv(OrigPictWidth - nLeft - nRight, img.Size.Width, OrigPictWidth),		// Width/Height of source rect
                                        MulDiv(OrigPictHeight - nTop - nBot, img.Size.Height, OrigPictHeight),
                                        GraphicsUnit.Pixel);		// unit of measurement 
                        }

                        // TerFlags10 bit 1048576 adds a one-pixel black outline around the drawn
                        // picture.
                        if ((e.TerFlags10 & 1048576) != 0)
                        {
                            RectPen = new Pen(System.Drawing.Color.Black, 1);
                            origGr.DrawRectangle(RectPen, DestX + SrcX, DestY + SrcY, w, h);
                            RectPen.Dispose();
                        }

                        // The DC is released only when e.CloseDC is set.
                        origGr.Dispose();
                        if (e.CloseDC)
                            ReleaseOpDC(gr);

                        DoWmf = false;                     // skip WMF drawing, already did it here

                        // This path has already drawn onto the DC, so the temporary bitmap is not
                        // needed and is freed here. DoWmf keeps the blit below from using it.
                        if (ToBufDC)
                        {
                            ImgGr.Dispose();
                            bitmap.Dispose();
                        }
                    }
                    else
                    {
                        // Any other format is scaled into the full width-by-height rectangle. An
                        // image attribute set also selects the cropped source rectangle.
                        if(e.TerFont[pict].ImageAttr == null)
                            ImgGr.DrawImage(e.TerFont[pict].image,
                            new System.Drawing.Rectangle(DrawX, DrawY, width, height));
                        else
                        {
                            ImgGr.DrawImage(e.TerFont[pict].image,
                                            new System.Drawing.Rectangle(DrawX, DrawY, width, height), // Destination rectangle  
                                            nImgSrcX, nImgSrcY,			// Upper-left corner of source rectangle  
                                            nImgWidth, // Width/Height of source rect
                                            nImgHeight, // Width/Height of source rect
                                            GraphicsUnit.Pixel,     // unit of measurement  
                                            e.TerFont[pict].ImageAttr);
                        }
                    }
                }

                // The rendered bitmap becomes a GDI bitmap selected into e.hMemDC, so it can be
                // copied into e.hBufDC with BitBlt.
                if (ToBufDC && DoWmf)
                {
                    IntPtr img = bitmap.GetHbitmap();
                    IntPtr saveBm = COp.Win32.SelectObject(e.hMemDC, img);

                    FixImageDest(ref DestX, ref DestY, OldWidth, OldHeight);

                    if (e.TerFont[pict].ImageType == ImageFormat.Wmf.Guid && e.TerFont[pict].hMeta != (IntPtr)0)
                    {
                        // A WMF with a handle is replayed straight into the buffer instead of the
                        // blit. SaveDC/RestoreDC bracket the changes, so the map mode, extents and
                        // origins set here do not leak into later drawing.
                        SaveDC = COp.Win32.SaveDC(e.hBufDC);
                        // 8 is MM_ANISOTROPIC
                        COp.Win32.SetMapMode(e.hBufDC, (int)MapMode.Anisotropic);
                        if (e.TerFont[pict].MetaType == 6) // APM Metafile
                            COp.Win32.SetWindowExtEx(e.hBufDC, MulDiv(e.TerFont[pict].bmWidth, e.OrigScrResX, 1440),
                                MulDiv(e.TerFont[pict].bmHeight, e.OrigScrResY, 1440), (IntPtr)0);
                        else COp.Win32.SetWindowExtEx(e.hBufDC, e.TerFont[pict].bmWidth, e.TerFont[pict].bmHeight, (IntPtr)0);
                        // The viewport extent is the on-screen size, so the metafile's window
                        // extent is stretched to width by height. The viewport origin is the
                        // destination minus the window origin.
                        COp.Win32.SetViewportExtEx(e.hBufDC, width, height, (IntPtr)0);
                        int ox = e.TerWinOrgX;
                        int oy = e.TerWinOrgY;
                        COp.Win32.SetViewportOrgEx(e.hBufDC, DestX - ox, DestY - oy, (IntPtr)0);
                        COp.Win32.SetWindowOrgEx(e.hBufDC, 0, 0, (IntPtr)0);
                        COp.Win32.PlayMetaFile(e.hBufDC, e.TerFont[pict].hMeta);
                        COp.Win32.RestoreDC(e.hBufDC, SaveDC);
                    }

                    else
                    {
                        // The world transform is saved before DoPictRotation and restored after
                        // the single rotated blit, so later drawing on e.hBufDC is not rotated.
                        if (e.TerFont[pict].rotation != 0)
                        {
                            COp.Win32.GetWorldTransform(e.hBufDC, out xform);
                            DoPictRotation(e.hBufDC, e.TerFont[pict].rotation, DestX + SrcX, DestY + SrcY, CellWidth, CellHeight, w, h);
                            COp.Win32.BitBlt(e.hBufDC, DestX + SrcX, DestY + SrcY, w, h, e.hMemDC, SrcX, SrcY, SRCCOPY);
                            COp.Win32.SetWorldTransform(e.hBufDC, ref xform);
                        }
                        else COp.Win32.BitBlt(e.hBufDC, DestX + SrcX, DestY + SrcY, w, h, e.hMemDC, SrcX, SrcY, SRCCOPY);
                    }

                    if ((e.TerFlags10 & 1048576) != 0)
                    {
                        RectPen = new Pen(System.Drawing.Color.Black, 1);
                        OurDrawRectangle(e.BufGr, RectPen, DestX + SrcX, DestY + SrcY, w, h);
                        RectPen.Dispose();
                    }

                    // The previous bitmap is selected back before DeleteObject, because GDI does
                    // not delete a bitmap that is still selected into a DC.
                    COp.Win32.SelectObject(e.hMemDC, saveBm);
                    COp.Win32.DeleteObject(img);
                    ImgGr.Dispose();
                    bitmap.Dispose();
                }
            }
            else if (e.TerFont[pict].ctl != null)
            {
                // The control is moved to the client point that matches the document position. It
                // is refreshed only if its location, size or visibility changed.
                Control ctl = e.TerFont[pict].ctl;
                Point pt = new Point(DestX, DestY);
                pt = OurPointToClient(pt);

                // Records which window edges the control's rectangle crosses, so the border can be
                // repainted later.
                CalcBorderSpill(DestX, DestY, DestX + width, DestY + height);

                bool LocChange, RedrawPending = false;
                RedrawPending = ((ctl.Location.Y < e.TerWinRect.top && (e.TerArg.ruler || e.TerArg.ToolBar |
                    e.TerArg.BorderMargin)) || (ctl.Location.Y + ctl.Height > e.TerWinRect.bottom &&
                    e.TerArg.ShowStatus || e.TerArg.BorderMargin));
                LocChange = false;
                if (ctl.Location.X != pt.X || ctl.Location.Y != pt.Y)
                {
                    ctl.Location = pt;
                    LocChange = true;
                }
                // set pos and size
                if (width != ctl.Width)
                {
                    ctl.Width = width;
                    LocChange = true;
                }
                if (height != ctl.Height)
                {
                    ctl.Height = height;
                    LocChange = true;
                }
                if (!ctl.Visible)
                {
                    ctl.Visible = true;
                    LocChange = true;
                }
                // draw itself with correct size and pos
                if (LocChange)
                {
                    // When the control crosses the top or bottom edge, it is hidden and shown
                    // again and then updated. Otherwise a plain Refresh is used.
                    if (RedrawPending)
                    {
                        if (LocChange) ctl.Visible = false;
                        if (LocChange) ctl.Visible = true;
                        if (LocChange) ctl.Update();
                    }
                    else ctl.Refresh();
                }

                // insert the ctl on the ctl list
                for (i = 0; i < e.TotalScrCtls; i++)
                    if (e.ScrCtl[i].InUse && e.ScrCtl[i].pict == pict && e.ScrCtl[i].ctl == e.TerFont[pict].ctl) break;
                if (i == e.TotalScrCtls)         // was not found on the list
                {
                    for (i = 0; i < e.TotalScrCtls; i++)			// search inactive portion
                        if (!e.ScrCtl[i].InUse) break;
                }
                if (i == e.TotalScrCtls)           // inactive portion not found, extend list
                {
                    if (e.TotalScrCtls >= e.MaxScrCtls)
                    {
                        e.MaxScrCtls += 10;
                        e.ScrCtl = ReAlloc(e.ScrCtl, e.MaxScrCtls);
                    }
                    i = e.TotalScrCtls++;
                }
                // The slot is rebuilt from scratch. PaintId marks it as drawn in this paint, so
                // HideCtls skips it.
                e.ScrCtl[i] = new tc.StrScrCtl();
                e.ScrCtl[i].InUse = true;
                e.ScrCtl[i].x = pt.X;
                e.ScrCtl[i].y = pt.Y;
                e.ScrCtl[i].width = width;
                e.ScrCtl[i].height = height;
                e.ScrCtl[i].DrawX = DestX;
                e.ScrCtl[i].pict = pict;
                e.ScrCtl[i].ctl = ctl;
                e.ScrCtl[i].LineNo = LineNo;
                e.ScrCtl[i].PaintId = e.PaintId;
                // The text area below any toolbar is marked valid and the clip region is rebuilt,
                // so a pending window paint does not draw over the control.
                RECT rlW;
                rlW = e.TerRect;
                if (e.TerTlb != null)
                    rlW.top = e.ToolBarHeight;
                COp.Win32.ValidateRect(e.hTerWnd, ref rlW);
                TerSetClipRgn(); // want window painting not to cover drawn object

                // Block and row top-border fields do not show drag objects for the control.
                if (e.TerFont[pict].FieldId != (int)TableId.BlockBorderTop &&
                    e.TerFont[pict].FieldId != (int)TableId.RowBorderTop)
                {
                    this.ShowControlDragObjects(pict);
                }
            }

            // The border pen width is the border's twip width in screen units, drawn around the
            // full (possibly uncropped) destination rectangle.
            if (e.TerFont[pict].HasBorder)
            {
                Pen BlackPen; // border

                BlackPen = new Pen(e.TerFont[pict].BorderColor, (float)TwipsToScrX(e.TerFont[pict].BorderWidth));
                DrawShadowBox(gr, DestX, DestY, DestX + width, DestY + height, BlackPen, BlackPen);
                BlackPen.Dispose();
            }

            // Clears flag bit 16 on the entry after every drawn picture or control.
            e.TerFont[pict].flags = tc.ResetUintFlag(ref e.TerFont[pict].flags, 16);

            if (e.ScrFrameAngle > 0 && tc.OSCanRotate)
                FrameRotateDC(gr, e.CurFrame);    // restore orientation and DC

            return true;

        }

        /// <summary>
        /// Sets a world transform on hDC that rotates a DrawWidth by DrawHeight drawing by angle
        /// degrees and centers it in the AreaWidth by AreaHeight area. It leaves the advanced
        /// graphics mode and the transform in place, and PictOut restores the transform after its
        /// blit.
        /// </summary>
        internal bool DoPictRotation(IntPtr hDC, int angle, int DrawX, int DrawY, int AreaWidth, int AreaHeight,
            int DrawWidth, int DrawHeight)
        {
            COp.XFORM xForm0 = new COp.XFORM();
            COp.XFORM xForm1 = new COp.XFORM();
            COp.XFORM xForm2 = new COp.XFORM();

            float
                Rad = (float)(angle * PI / 180.0),
                Sin = (float)Math.Sin(Rad), Cos = (float)Math.Cos(Rad);

            // World transforms take effect only in the advanced graphics mode, so it is set before
            // any SetWorldTransform call.
            COp.Win32.SetGraphicsMode(hDC, (int)GraphicsMode.Advanced);

            // move the center of the drawing to (0, 0)
            xForm0.init();
            xForm0.eDx = -(DrawX + DrawWidth / 2);
            xForm0.eDy = -(DrawY + DrawHeight / 2);
            COp.Win32.SetWorldTransform(hDC, ref xForm0);

            // rotate by angle degrees around (0, 0)
            xForm1.init();
            xForm1.eM11 = Cos;
            xForm1.eM12 = Sin;
            xForm1.eM21 = -Sin;
            xForm1.eM22 = Cos;
            // Right-multiplying makes the rotation apply after the move to the origin. Example: at
            // 90 degrees Cos is 0 and Sin is 1, so the point (x, y) becomes (-y, x).
            COp.Win32.ModifyWorldTransform(hDC, ref xForm1, (int)ModifyWorldTransform.Right);

            // put the new (0,0) in the middle of the area
            xForm2.init();
            xForm2.eDx = DrawX + AreaWidth / 2;
            // At 270 degrees the center is pulled left by half the gap between the area width and
            // the rotated drawing's width.
            if (angle == 270) xForm2.eDx -= (AreaWidth - DrawHeight) / 2;
            xForm2.eDy = DrawY + AreaHeight / 2;
            COp.Win32.ModifyWorldTransform(hDC, ref xForm2, (int)ModifyWorldTransform.Right);

            return true;
        }

        /// <summary>
        /// Changes DestX/DestY in place to where the picture actually lands when the screen is
        /// right-to-left or the frame is rotated. It returns true on every path.
        /// </summary>
        internal bool FixImageDest(ref int DestX, ref int DestY, int DestWidth, int DestHeight)
        {
            RECT rectPict;
            if (e.ScrRtl && e.pScrSeg != null && e.CurScrSeg < e.TotalScrSeg)
            {
                // Mirroring reverses the left and right edges, so both are mapped and the smaller
                // one becomes the new left. Example: edges 100 and 150 mapped to 400 and 350 give
                // DestX 350.
                int x1 = RtlX(DestX, 0, e.CurFrame, e.pScrSeg[e.CurScrSeg]);
                int x2 = RtlX(DestX + DestWidth, 0, e.CurFrame, e.pScrSeg[e.CurScrSeg]);
                if (x2 < x1) SwapInts(ref x1, ref x2);

                DestX = x1;
            }
            if (e.ScrFrameAngle != 0)
            {
                // The rotated rectangle may have any corner order, so the smaller x and y are
                // taken as the new top-left.
                rectPict.left = DestX;
                rectPict.right = DestX + DestWidth;
                rectPict.top = DestY;
                rectPict.bottom = DestY + DestHeight;
                this.FrameRotateRect(ref rectPict, e.CurFrame);
                DestX = rectPict.left < rectPict.right ? rectPict.left : rectPict.right;
                DestY = rectPict.top < rectPict.bottom ? rectPict.top : rectPict.bottom;
            }
            return true;
        }

        /// <summary>
        /// ORs edge bits into e.BorderSpill for a rectangle that crosses the window: 1 left, 2
        /// right, 4 top, 8 bottom. Bits are only added here, never cleared.
        /// </summary>
        internal bool CalcBorderSpill(int x1, int y1, int x2, int y2)
        {
            // extend border test to character cells overlapping outer edges
            if (x1 <= e.TerWinOrgX && x2 >= 0) e.BorderSpill |= 1;
            if (x1 <= e.TerWinOrgX + e.TerWinWidth && x2 >= e.TerWinOrgX + e.TerWinWidth) e.BorderSpill |= 2;
            if (y1 <= e.TerWinOrgY && y2 >= e.TerWinOrgY - e.TerWinRect.top) e.BorderSpill |= 4;
            if (y2 >= e.TerWinOrgY + e.TerWinHeight && y1 < e.TerWinOrgY + e.TerRect.bottom - e.TerWinRect.top) e.BorderSpill |= 8;
            // Any spill at all also sets the left and right bits.
            if (e.BorderSpill != 0) e.BorderSpill |= 3;
            return true;
        }

        /// <summary>
        /// For each in-use, visible control in ScrCtl, validates the text area, rebuilds the clip
        /// region and copies the control's image.
        /// </summary>
        internal bool CopyControls()
        {
            int i;
            RECT rl;

            for (i = 0; i < e.TotalScrCtls; i++)
            {
                if (!e.ScrCtl[i].InUse) continue;
                if (!e.ScrCtl[i].ctl.Visible) continue;
                rl = e.TerRect;
                if (e.TerTlb != null)
                    rl.top = e.ToolBarHeight;
                COp.Win32.ValidateRect(e.hTerWnd, ref rl);
                TerSetClipRgn();
                CopyCtlImage(e.ScrCtl[i].pict);
            }
            return true;
        }

        /// <summary>
        /// Each control entry not drawn in the current paint is hidden and its slot freed when its
        /// line is out of range or not visible, no longer holds the picture, or lies entirely left
        /// or right of the window.
        /// </summary>
        internal bool HideCtls()		// checks all ctls, and hides if neccesary
        {
            int i, j;
            int LineNo;
            int pict;
            bool hide = false, border = false;
            int nLeft, nRight;

            for (i = 0; i < e.TotalScrCtls; i++)
            {
                if (!e.ScrCtl[i].InUse) continue;		// not assigned
                if (e.ScrCtl[i].PaintId == e.PaintId) continue;	// took place in this paint op

                LineNo = e.ScrCtl[i].LineNo;
                pict = e.ScrCtl[i].pict;

                hide = false;
                // check LineNo
                if (LineNo < 0 || LineNo >= e.TotalLines) hide = true;
                else hide = !IsLineVisible(LineNo);

                if (!hide)
                {
                    // Scans the line's character format codes for pict. OpenCfmt is always paired
                    // with CloseCfmt, even when the code is found early.
                    ushort[] fmt = OpenCfmt(LineNo);
                    for (j = 0; j < e.text[LineNo].len; j++)
                        if (fmt[j] == pict) break;
                    if (j == e.text[LineNo].len) hide = true;  // not found in text
                    CloseCfmt(LineNo);
                }

                if (!hide)
                {
                    nLeft = e.ScrCtl[i].DrawX;
                    nRight = nLeft + e.ScrCtl[i].width;
                    // Only the horizontal extent is checked here. Vertical visibility was already
                    // decided by IsLineVisible.
                    if (nLeft > e.TerWinOrgX + e.TerWinWidth) hide = true;
                    if (nRight < e.TerWinOrgX) hide = true;
                }

                if (hide)
                {
                    // TerDrawBorder is called once after the loop, and only if at least one
                    // control was actually visible when hidden.
                    if (e.ScrCtl[i].ctl.Visible) border = true;
                    e.ScrCtl[i].ctl.Visible = false;	// hide the ctl
                    // Freeing the slot lets PictOut reuse it for the next control it registers.
                    e.ScrCtl[i].InUse = false;		// remove from the list
                    RECT rl3;
                    rl3 = e.TerRect;
                    if (e.TerTlb != null)
                        rl3.top = e.ToolBarHeight;
                    COp.Win32.ValidateRect(e.hTerWnd, ref rl3);
                    TerSetClipRgn();
                }
            }
            if (border) TerDrawBorder();
            return true;
        }

        /// <summary>
        /// Copies control pictures from the operation DC into e.hBufDC at their
        /// window-origin-adjusted positions. A non-negative pict limits this to that single entry.
        /// A negative pict scans every entry from 0 to TotalFonts-1.
        /// </summary>
        internal bool CopyCtlImage(int pict)	// copies the ScrCtl image into the DrawBuffer
        {
            int i, first, last;
            nint hDC;
            int CtlX, CtlY, width, height;

            first = 0;
            last = e.TotalFonts - 1;
            // Without a buffer graphics object there is nothing to copy into.
            if (e.BufGr == null) return true;

            if (pict >= 0)
            {
                first = last = pict;
            }
            for (i = first; i <= last; i++)		// check all pictures
            {
                // An entry qualifies only if it is in use, has style bit 128, is a Ctl or IText
                // picture, and has a visible control.
                if (e.TerFont[i].InUse == false) continue;
                if ((e.TerFont[i].style & 128) == 0) continue;

                if ((e.TerFont[i].PictType != (int)PictType.Ctl && e.TerFont[i].PictType != (int)PictType.IText) ||
                    e.TerFont[i].ctl == null || e.TerFont[i].ctl.Visible == false) continue;
                CtlX = e.TerFont[i].PictX + e.TerWinOrgX;
                CtlY = e.TerFont[i].PictY + e.TerWinOrgY;
                width = e.TerFont[i].CharWidth[24];
                height = e.TerFont[i].height;

                // The blit happens only when e.UseWin is false.
                if (!e.UseWin)
                {
                    hDC = GetOpDC(e.TerGr);
                    COp.Win32.BitBlt(e.hBufDC, CtlX, CtlY, width, height,
                        hDC, CtlX, CtlY, SRCCOPY);
                    ReleaseOpDC(e.TerGr);
                }
            }
            return true;
        }

        /// <summary>
        /// Scrolls vertically so the given line stays on screen, and returns false when the line
        /// has no frame. The row is the frame's top plus its top space plus the heights of earlier
        /// lines at the same table level, so lines in table cells of one row do not add up.
        /// </summary>
        internal bool SetYOrigin(int line)		// adjust YOrg to make sure line is visible
        {
            int row, y, height, DescH, frame;
            bool warp = false;

            frame = GetFrame(line);
            if (frame < 0) return false;

            row = e.frame[frame].y + e.frame[frame].SpaceTop;		// keep lines on same row in a table
            for (int i = e.frame[frame].PageFirstLine; i < line; i++)
            {
                if (TableLevel(i) != e.frame[frame].level) continue;
                row += ScrLineHeight(i, true);
            }


            height = ScrLineHeight(line, true);
            DescH = ScrLineHeight(line, false);
            // Adding height minus DescH moves row from the line's top down to its baseline.
            row += (height - DescH);				// guarantee only baseline showing at bottom


            // e.CurLineY is the line's distance from the window top. It is pulled back to the last
            // position that still shows the baseline, then clamped to at least 0, and then to no
            // more than row, so the origin never goes negative.
            if (e.CurLineY > e.TerWinHeight - DescH) warp = true;

            if (row > e.TerWinOrgY + e.TerWinHeight - DescH) warp = true;	// line is out of bounds

            if (warp) e.CurLineY = e.TerWinHeight - DescH;
            if (e.CurLineY < 0) e.CurLineY = 0;
            if (row < e.CurLineY) e.CurLineY = row;		// move line to just visible again

            // Example: row 1000 and CurLineY 200 give a new TerWinOrgY of 800. When the origin
            // does not change, the transforms are left alone.
            y = row - e.CurLineY;				// set YOrg with specified line visible
            if (e.TerWinOrgY != y)
            {
                e.TerWinOrgY = y;
                SetTerWindowOrg();
            }

            return true;
        }

        /// <summary>
        /// Applies a changed window origin. Highlighted pictures and frame tabs are redrawn with
        /// the background paint flag and drag objects are deleted before the transforms change, and
        /// the caret is rebuilt afterwards.
        /// </summary>
        internal void SetTerWindowOrg()
        {
            if (e.PictureHilighted)
            {
                e.PaintFlag = (int)PaintFlag_GR.BACKGROUND;
                DrawDragPictRect();
            }

            if (e.FrameTabsHilighted)
            {
                e.PaintFlag = (int)PaintFlag_GR.BACKGROUND;
                DrawDragFrameTabs();
            }

            DeleteDragObjects((int)PaintFlag_GR.TEXT, (int)PaintFlag_GR.PICTURE);

            TerDestroyCaret();
            if (e.UseWin)
            {
                // The window graphics also shifts by the text rectangle's offset inside the
                // window. The buffer graphics uses the origin alone.
                e.TerGr.ResetTransform();
                e.TerGr.TranslateTransform(-e.TerWinOrgX + e.TerWinRect.left,
                    -e.TerWinOrgY + e.TerWinRect.top);
            }
            if (e.BufGr != null)
            {
                e.BufGr.ResetTransform();
                e.BufGr.TranslateTransform(-e.TerWinOrgX, -e.TerWinOrgY);
            }
            InitCaret();

            // The text map is deleted and the ruler is flagged for repaint, since both depend on
            // the old origin.
            DeleteTextMap(false);
            e.RulerPending = true;
        }

        // skip voiding the bitmap if going through a frame with opacity defined 
        internal bool SkipOpacityFrame(RECT rect, int len)
        {
            // Acts only for an empty segment in a paragraph frame that has opacity. Every other
            // case returns false.
            int ParaFrameId;
            if (len == 0 && e.CurFrame >= 0 && e.CurFrame < e.TotalFrames && e.frame[e.CurFrame].ParaFrameId > 0)
            {
                ParaFrameId = e.frame[e.CurFrame].ParaFrameId;
                if (IsOpacityTextBox(ParaFrameId))
                {
                    // In the frame's own box, the rectangle is filled with the frame color at
                    // FillOpacity minus 1, capped at 255, and true is returned. Example:
                    // FillOpacity 300 gives 255.
                    if (e.frame[e.CurFrame].BoxFrame == e.CurFrame)
                    { // fill effect opacity when applied in a text box
                        int Opac = e.ParaFrame[ParaFrameId].FillOpacity - 1;
                        if (Opac > 255) Opac = 255;
                        OurFillRectangleOpacity(e.BufGr, rect, e.ParaFrame[ParaFrameId].BackColor, Opac);
                        return true;
                    }
                    // Elsewhere in the frame, true is returned only when the current background
                    // color already matches the frame's back color.
                    return IsSameColor(e.CurBackColor, e.ParaFrame[ParaFrameId].BackColor);
                }
            }

            return false;
        }

        /// <summary>
        /// Repaints the background under a text rectangle and grows e.DirtyRect to include it. It
        /// returns false on every path, and does nothing while a scroll bitmap is active.
        /// </summary>
        internal bool TextSegmentExists(int x, int y, RECT rect)
        {
            if (True(e.ScrollBM)) return false;			// scrolling does it by itself...

            // With TerFlags2 bit 32, TerOpFlags bit 32 and transparency, the rectangle is filled
            // from the background picture if there is one, or else painted opaquely in the page
            // color. With only a background picture, that picture is copied.
            if ((e.TerFlags2 & 32) != 0 && (e.TerOpFlags & 32) != 0 && e.transparent)
            {
                if (True(e.BkPictBM)) DrawBkPictRect(rect, e.BufGr);
                else
                {
                    System.Drawing.Color oldColor = SetBkColor(e.BufGr, this.PageColor());
                    ExtTextOut(e.BufGr, 0, 0, ETO_FLAGS.OPAQUE, rect, null, 0, null);
                    SetBkColor(e.BufGr, oldColor);
                }
            }
            else if (True(e.BkPictBM)) DrawBkPictRect(rect, e.BufGr);

            // A DirtyRect.left of -1 marks an empty dirty area, which the first rectangle
            // replaces. Later ones widen it edge by edge.
            if (e.DirtyRect.left == -1) e.DirtyRect = rect;
            else
            {
                if (rect.left < e.DirtyRect.left) e.DirtyRect.left = rect.left;
                if (rect.top < e.DirtyRect.top) e.DirtyRect.top = rect.top;
                if (rect.right > e.DirtyRect.right) e.DirtyRect.right = rect.right;
                if (rect.bottom > e.DirtyRect.bottom) e.DirtyRect.bottom = rect.bottom;
            }

            return false;
        }
        /// <summary>
        /// Copies the matching part of the background picture DC into gr. The caret is hidden
        /// during the blit and shown again afterwards, when it is enabled and not hidden.
        /// </summary>
        internal bool DrawBkPictRect(COp.RECT rect, System.Drawing.Graphics gr)
        {
            bool RTFlag;
            if (e.CaretEnabled && !e.CaretHidden)
                HideCaret(e.hTerWnd);

            if (True(e.BkPictBM))
            {
                // On a right-to-left screen segment, the rectangle is mirrored before the copy.
                RTFlag = e.ScrRtl && e.pScrSeg != null && e.CurScrSeg < e.TotalScrSeg;
                if (RTFlag)
                    RtlRect(ref rect, e.CurFrame, e.pScrSeg[e.CurScrSeg]);

                // The background DC is addressed in window-relative coordinates, so the window
                // origin is subtracted from the source position.
                BitBlt(gr, rect.left, rect.top, rect.right - rect.left, rect.bottom - rect.top,
                    e.hBkPictDC, rect.left - e.TerWinOrgX, rect.top - e.TerWinOrgY, SRCCOPY);
            }

            if (e.CaretEnabled && !e.CaretHidden)
                ShowCaret(e.hTerWnd);

            return true;
        }
    }
}
