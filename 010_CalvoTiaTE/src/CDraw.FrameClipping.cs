/*
 * Sets up clipping for each frame while the editor paints to screen or prints, and decides which
 * frames a partial repaint must redraw. SetFrameBoxClipping first undoes the clip left by its
 * previous call, then decides whether the frame's text should be clipped to its box frame and
 * selects a rectangular clip if the frame reaches the box's right or bottom edge. When printing,
 * the saved state and region live in e.PrtState, e.PrtRgn and e.PrtStateLevel, so each set must be
 * followed by a call that resets it.
 */
#pragma warning disable RECS0017
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalvoTia.TE {
	internal partial class CDraw : COp // Write data in memory (paint) to screen 
	{
		/// <summary>
		/// Returns whether a clip is now active; callers pass that value back as BoxClipSet on the
		/// next call so the old clip is removed first.
		/// </summary>
		internal bool SetFrameBoxClipping(System.Drawing.Graphics gr, int FrameNo, bool BoxClipSet, int LeftMargin, int TopMargin) { // clipping for each table
			int BoxFrame = e.frame[FrameNo].BoxFrame;
			bool ClipOut = false, GBroder = false, SingleCell = false;

			// Reset any existing Clipping.
			if(BoxClipSet) {
				if(e.InPrinting) {
					// Restores only when a print clip was recorded, then deletes the stored region
					// and decrements the level so set and reset stay paired.
					if(e.PrtStateLevel > 0) {
						if(OpDCIsOpen(gr)) RestoreDC(gr, -1);
						else gr.Restore(e.PrtState);

						DeleteObject(e.PrtRgn);
						e.PrtRgn = IntPtr.Zero;
						e.PrtStateLevel--;
						SelectClipRgn(gr, IntPtr.Zero);
					}
				}
				else OurRestoreDC(gr, -1);
				BoxClipSet = false;
			}

			// For SingleCel TABLE
			if(e.InPrinting && e.frame[FrameNo].CellId > 0 && !e.frame[FrameNo].empty && e.frame[FrameNo].width < e.UnitResX / 2) {
				for(int pgLine = e.frame[FrameNo].PageFirstLine; pgLine <= e.frame[FrameNo].PageLastLine; pgLine++) {
					int LineWidth = GetLineWidth2(pgLine, false, false, false);
					SingleCell = (LineWidth > e.frame[FrameNo].width - e.frame[FrameNo].SpaceLeft - e.frame[FrameNo].SpaceRight);
					if(SingleCell) { // set clipping for TABLE
						break;
					}
				}
			}

			// determine the frame with the GridTableBorder Flag Set if any.
			if((e.TerFlags7 & 2097152) != 0 ||
				(e.frame[FrameNo].CellId > 0 && (e.CellAux[e.frame[FrameNo].CellId].flags & 512) != 0) ||
				SingleCell ||
				(e.frame[FrameNo].flags1 & 8) != 0) {
				// Clipping now uses the frame itself; GBroder is set when that differs from the
				// frame's recorded BoxFrame.
				if(e.frame[FrameNo].CellId > 0 || (e.frame[BoxFrame].ParaFrameId > 0)) {
					BoxFrame = FrameNo;
					if(BoxFrame != e.frame[FrameNo].BoxFrame && e.frame[BoxFrame].ParaFrameId > 0) GBroder = true;
					ClipOut = true;
				}
			}
			// in Paint Test Display No Clippind for GridTableBorder
			else if(e.frame[FrameNo].CellId > 0 &&
				e.frame[FrameNo].ParaFrameId > 0 &&
				FrameNo != BoxFrame &&
				BoxFrame >= 0 &&
				BoxFrame < e.TotalFrames &&
				e.frame[BoxFrame].ParaFrameId > 0) ClipOut = true;
			// This flag overrides every earlier decision and disables clipping.
			if((e.TerFlags8 & 512) != 0) ClipOut = false;

			// A single line whose paragraph format has flag 8 cancels clipping for the whole
			// frame.
			if(ClipOut && ((e.frame[FrameNo].flags1 & 8) == 0)) {// check for borders in text
				for(int pgLine = e.frame[FrameNo].PageFirstLine; pgLine <= e.frame[FrameNo].PageLastLine; pgLine++) {
					int CurPfmt = e.text[pgLine].pfmt;
					if((e.PfmtId[CurPfmt].flags & 8) != 0) {
						ClipOut = false;
						break;
					}
				}
			}

			if(ClipOut) {
				int px1 = e.frame[BoxFrame].x;
				int py1 = e.frame[BoxFrame].y;
				int px2 = e.frame[BoxFrame].x + e.frame[BoxFrame].width;
				int py2 = e.frame[BoxFrame].y + e.frame[BoxFrame].height;

				int SaveFrameWidth = e.frame[BoxFrame].width;
				int SaveFrameHeight = e.frame[BoxFrame].height;

				if(e.frame[FrameNo].ParaFrameId > 0) {
					int ParaFrameId = e.frame[FrameNo].ParaFrameId;
					if(e.ParaFrame[ParaFrameId].TextAngle != 0) {
						// Rotated text swaps width and height to compute the corners; the shared
						// frame values are put back below before anything else reads them.
						e.frame[BoxFrame].height = SaveFrameWidth;
						e.frame[BoxFrame].width = SaveFrameHeight;

						px2 = e.frame[BoxFrame].x + e.frame[BoxFrame].width;
						py2 = e.frame[BoxFrame].y + e.frame[BoxFrame].height;
					}
				}

				if(GBroder) {
					int BFId = e.frame[FrameNo].BoxFrame;
					// Limits the bottom edge to the recorded box frame's bottom minus its border
					// width, converted from twips to print or screen units.
					int B2 = ((e.frame[BFId].border & 2) != 0) ? e.frame[BFId].BorderWidth[1] : 0;
					B2 = e.InPrinting ? TwipsToUnitY(B2) : TwipsToScrY(B2);
					if(py2 > e.frame[BFId].y + e.frame[BFId].height - B2) py2 = e.frame[BFId].y + e.frame[BFId].height - B2;
				}

				// A clip is needed only when the frame starts at or extends to the box's right or
				// bottom edge.
				if(e.frame[FrameNo].x >= px2 || e.frame[FrameNo].y >= py2) BoxClipSet = true;
				if(e.frame[FrameNo].y + e.frame[FrameNo].height >= py2 ||
				e.frame[FrameNo].x + e.frame[FrameNo].width >= px2) BoxClipSet = true;

				if((!e.InPrinting) && e.ShowParaMark) BoxClipSet = false;

				e.frame[BoxFrame].height = SaveFrameHeight;
				e.frame[BoxFrame].width = SaveFrameWidth;

				if(BoxClipSet) {
					// Widens the left edge by 108 twips in the current units.
					px1 -= e.InPrinting ? TwipsToUnitX(108) : TwipsToScrX(108); // border + 1 pixel

					if(e.InPrinting) {
						Point[] p;
						p = new Point[2];
						// Print rectangle is widened 1.5 points left and 1 point right; the region
						// is kept in e.PrtRgn so the next reset can delete it.
						p[0].X = px1 + LeftMargin - PointsToUnitX(1) * 3 / 2;
						p[1].X = px2 + LeftMargin + PointsToUnitX(1);
						p[0].Y = py1 + TopMargin;
						p[1].Y = py2 + TopMargin;
						if(OpDCIsOpen(gr)) {
							SaveDC(gr);
							LPtoDP(gr, p);
							e.PrtRgn = Win32.CreateRectRgn(p[0].X, p[0].Y, p[1].X, p[1].Y);
							SelectClipRgn(gr, e.PrtRgn);
						} else {
							e.PrtState = gr.Save();
							gr.Clip = new Region(new Rectangle(p[0].X, p[0].Y, p[1].X - p[0].X, p[1].Y - p[0].Y));
						}
						e.PrtStateLevel++;
					} else {
						int save1;
						OurSaveDC(gr, out save1);

						// Screen coordinates are shifted by the window origin, and +1 includes the
						// right and bottom edges.
						IntPtr clip = Win32.CreateRectRgn(px1 - e.TerWinOrgX, py1 - e.TerWinOrgY, px2 + 1 - e.TerWinOrgX, py2 + 1 - e.TerWinOrgY);
						SelectClipRgn(gr, clip);
						DeleteObject(clip);
					}
				}
			}
			return BoxClipSet;
		}

		/// <summary>
		/// Mode 2 tests the given line; mode 3 ignores it and scans PaintBegLine..PaintEndLine; any
		/// other mode draws every frame.
		/// </summary>
		internal bool FrameToDraw(int FrameNo, int PaintLine) { // check for partical repaint for each box in PaintFlag2 case
			dm("FrameToDraw");
			if(e.PaintFlag == 2) {
				if(!e.frame[FrameNo].empty && TableLevel(PaintLine) == e.frame[FrameNo].level && PaintLine >= e.frame[FrameNo].ScrFirstLine && PaintLine <= e.frame[FrameNo].ScrLastLine) {
					return true;
				}
			} else if(e.PaintFlag == 3) {
				for(PaintLine = e.PaintBegLine; PaintLine <= e.PaintEndLine; PaintLine++) {
					if(!e.frame[FrameNo].empty && TableLevel(PaintLine) == e.frame[FrameNo].level && PaintLine >= e.frame[FrameNo].ScrFirstLine && PaintLine <= e.frame[FrameNo].ScrLastLine) {
						return true;
					}
				}
			} else return true;
			return false;
		}

		/// <summary>
		/// Clears the whole window only for flag 32 with PaintFlag 4 or 6; it always returns true.
		/// </summary>
		internal bool ClearScrForXparentWrite(Graphics gr) {
			// Xparent Draw.
			if((e.TerFlags2 & 32) != 0 && (e.PaintFlag == 4 || e.PaintFlag == 6)) {
				e.CurFrame = 0;
				ClearEOL(gr, e.TerWinOrgX, e.TerWinOrgY, e.TerWinOrgX + e.TerWinWidth, e.TerWinOrgY + e.TerWinHeight, true); // to clear screen for collapse expand
			}
			return true;
		}
	}
}
