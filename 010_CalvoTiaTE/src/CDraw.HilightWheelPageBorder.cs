/*
 * Implements mouse and keyboard selection (the hilight), the auto-scroll wheel, hover messages and
 * page and section border drawing, all reading and writing the shared editor state held in e.
 * TerSetHilight runs on mouse movement or timer-driven scrolling: it anchors a new hilight at the
 * previous mouse position, stretches its end towards the new one, repaints and may arm a hilight
 * timer that KillHilightTimer stops on the next call. SyncHilight, TerSetCharHilight and
 * AdjustHilight keep the hilight in line with caret moves and header/footer limits. ActivateWheel,
 * DrawWheel, SetWheelTimer and ResetWheel manage the wheel centre and its up/down timers, while
 * SetMouseStopTimer and MouseStopAction schedule and show hover text through DrawMouseStopMsg. The
 * border methods build pens through OurCreatePen and draw with DrawShadowLine.
 */
using System;
using System.Drawing;

namespace CalvoTia.TE
{
	internal partial class CDraw : COp
	{
		/// <summary>
		/// Returns true on every path. The button decides whether auto-scroll is allowed and
		/// whether an existing finished hilight is cleared and a new one anchored; with no button
		/// held, only a timer-driven call (scrolling true) scrolls.
		/// </summary>
		internal bool TerSetHilight(System.Windows.Forms.MouseButtons button, int lParam, bool scrolling)
		{
			int xDif, yDif, col, begRowCid, prevEndPos;
			int EndCid = 0, yText, xText, lno, ar, aor;
			MSG msg;
			bool scrolled, mustBigMove, oldSel, tryChangeRow, skipStretch, endBeyondLine, noAutoScroll;
			bool t;
			// Captured before any state changes, so later steps can tell a hilight started during
			// this call from one that already existed.
			bool startedWithoutHilight = e.HilightType == 0;

			// When bit 1073741824 of TerFlags3 is set, the call returns before touching any state,
			// including the hilight timer.
			if (True(e.TerFlags3 & 1073741824)) return (true);

			// These locals keep the mouse position from the previous call; TerMousePos below
			// refreshes the e.Mouse fields, and the comparisons of e.MouseX with xText and
			// e.MouseY with yText treat the fields as new and the locals as old.
			ar = e.MouseLine;
			col = e.MouseCol;
			xText = e.MouseX;
			yText = e.MouseY;
			endBeyondLine = True(e.TerOpFlags & 524288) ? true : false;
			// Holds the hilight end row as it stood before this call; the page-mode repaint
			// compares it with the new end row to pick the lighter paint flag.
			begRowCid = e.HilightEndRow;
			
			// Any pending hilight timer is stopped here and re-armed at the end only when this
			// call scrolled and no mouse message is waiting.
			KillHilightTimer();
			scrolled = false;

			if (scrolling) scrolled = true;
			else
			{
				// LOWORD and HIWORD are cast to short so coordinates left of or above the window
				// stay negative. A big move exceeds a quarter of the average character width
				// horizontally or an eighth of the line height vertically; with tmAveCharWidth 8,
				// xDif must exceed 2 pixels.
				xDif = Math.Abs((short)LOWORD(lParam) - e.MouseX);
				yDif = Math.Abs((short)HIWORD(lParam) - e.MouseY);
				mustBigMove = (xDif > (e.TerTextMet.tmAveCharWidth/4) ||
					yDif > ((e.TerTextMet.tmHeight + e.TerTextMet.tmExternalLeading)/8));

				// VerySmallMovement is set when a hilight is started and stays set until the first
				// big move.
				if (e.VerySmallMovement && mustBigMove) e.VerySmallMovement = false;

				TerMousePos(lParam, true);
				//If table cell select cursors are showing and the mouse stays within the same table, hilight table columns.
				if (e.TblSelCursShowing && e.MouseOverShoot == ' ' &&
                    e.HilightType == 2 && InSameTable(e.text[e.HilightBegRow].cid, e.text[e.MouseLine].cid))
				{
					return (HilightTableCol(e.MouseLine, false, true));
				}
				//The rest
				if (mustBigMove) e.FrameClicked = false;
			}

			// Left, middle and right buttons always allow auto-scroll; otherwise it is allowed
			// only for timer-driven calls.
			switch (button)
			{
				case System.Windows.Forms.MouseButtons.Left:
				case System.Windows.Forms.MouseButtons.Middle:
				case System.Windows.Forms.MouseButtons.Right:
				{
					noAutoScroll = false;
					break;
				}
				default:
				{
					noAutoScroll = !scrolling;
					break;
				}
			}

			if (!noAutoScroll)	// scroll the text when the mouse is outside the text area
			{
				// A MouseOverShoot of ' ' means the mouse is inside the text area. Painting is
				// switched off around ScrollText, then the caret line becomes the mouse line; the
				// caret column is taken only when bit 32 of the line's flags2 is clear.
				if (!(e.MouseOverShoot == ' '))
				{
					e.PaintEnabled = false;
					ScrollText();
					e.PaintEnabled = true;
					e.MouseLine = e.CurLine;
					if (False(e.text[e.CurLine].flags2 & 32))
						e.MouseCol = e.CurCol;
					scrolled = true;
				}
			}

			//A button press over an existing, finished hilight removes it.
			if (e.HilightType != 0 && !e.StretchHilight)
			{
				switch (button)
				{
					case System.Windows.Forms.MouseButtons.Left:
					case System.Windows.Forms.MouseButtons.Middle:
					case System.Windows.Forms.MouseButtons.Right:
					{
						e.HilightType = 0;
						e.WrapFlag = 0;
						PaintTer();
						break;
					}
					default:
					{
						break;
					}
				}
			}

            // Only the left button starts a hilight (type 2). Its beginning is the previous mouse
            // position, and the end is set to -1 so the first stretch always counts as a change.
            if (e.HilightType == 0)
            {
                if (button == System.Windows.Forms.MouseButtons.Left) e.HilightType = 2;

                if (e.HilightType != 0)
                {
                    e.HilightBegRow = ar;
                    e.HilightBegCol = col;
                    e.HilightEndRow = e.HilightEndCol = -1;
                    e.HilightBegBeyondLine = endBeyondLine;
                    e.StretchHilight = true;
                    e.HilightWithColCursor = false;
                    e.Capture = true;
                }

                e.VerySmallMovement = true;
            }

			// prevEndPos becomes the new end column. When the current hilight runs forward it is
			// moved one past the mouse column so the character under the mouse is included; under
			// word wrap it is pulled back below the line length. Example: begin (3,2), end (3,4),
			// mouse column 5 on a line of length 6 gives 6, then 5 with word wrap. A following
			// step moves an end on the last character (len - 1) to len when bit 524288 of
			// TerOpFlags is set, unless the hilight started in this call beyond the line end.
			prevEndPos = e.MouseCol;
			if (!scrolled && e.MouseLine < e.TotalLines - 1 &&	// include the next character as well
				e.MouseCol < e.text[e.MouseLine].len)
			{
				if (e.HilightEndRow > e.HilightBegRow || (e.HilightEndRow == e.HilightBegRow 
					&& (e.HilightEndCol > e.HilightBegCol || (e.HilightEndCol == e.HilightBegCol
					&& e.MouseX > xText && False(e.text[e.MouseLine].flags2 & 32)))))
				{
					prevEndPos++; 
					if (e.TerArg.WordWrap && prevEndPos >= e.text[e.MouseLine].len) 
						prevEndPos--;
				}
			}

			//Hilight last character of paragraph if EndBeyondLine is to be set on
			if (!scrolled && prevEndPos == e.text[e.MouseLine].len - 1 && 
				True(e.TerOpFlags & 524288) && !(startedWithoutHilight && endBeyondLine))
				prevEndPos++;

			// A double-click hilight keeps its whole word: leaving the double-click end row drops
			// the mode, otherwise an end inside the word snaps to DblClickEndCol.
			if (e.DblClickHilight && e.MouseLine != e.DblClickEndRow) e.DblClickHilight = false;
			if (e.DblClickHilight && prevEndPos >= e.HilightBegCol && prevEndPos < e.DblClickEndCol)
				prevEndPos = e.DblClickEndCol;

			//Calculate tryChangeRow
			tryChangeRow = false;
			// The row may change only when the begin row is out of range, has fid 0, or shares its
			// fid with the mouse line.
			if (e.HilightBegRow < 0 || e.HilightBegRow >= e.TotalLines) tryChangeRow = true;
			else if (e.text[e.HilightBegRow].fid == 0 || e.text[e.HilightBegRow].fid == e.text[e.MouseLine].fid)
				tryChangeRow = true;

			//Calculate skipStretch
			if (e.StretchHilight && (e.HilightEndRow != e.MouseLine || e.HilightEndCol != prevEndPos) && tryChangeRow)
				skipStretch = e.HilightEndRow >= 0 && e.HilightEndRow < e.TotalLines &&
                    !((e.PfmtId[e.text[e.HilightBegRow].pfmt].flags & PAGE_HDR_FTR) == (e.PfmtId[e.text[e.MouseLine].pfmt].flags & PAGE_HDR_FTR));
			else skipStretch = true;
						
			// The hilight is stretched only when StretchHilight is on, the end actually moves and
			// tryChangeRow holds. With a valid end row it is also refused when the begin and mouse
			// paragraphs differ in the PAGE_HDR_FTR flag; a fresh end of -1 skips that check.
			if (!skipStretch)	//Stretch the hilight to the mouse position
			{		
				bool tryChangeEnd = true;
				// EndCid keeps the old end cell id so the page-mode repaint can detect that the
				// end moved into another cell.
				if (e.HilightEndRow >= 0 && e.HilightEndRow < e.TotalLines) EndCid = e.text[e.HilightEndRow].cid;

				// With bit 524288 set, t records whether the hilight runs forward; ties are broken
				// by comparing the mouse with its old position in the order line, column, y, x.
				if (True(e.TerOpFlags & 524288))
				{
					if (e.HilightEndRow >= 0 && e.HilightEndRow < e.TotalLines &&
						e.HilightBegRow >= 0 && e.HilightBegRow < e.TotalLines) 
					{
						t = false; //set t to true if the hilight runs forward
						if (e.HilightEndRow > e.HilightBegRow) t = true;
						else if (e.HilightEndRow == e.HilightBegRow) 
						{
							if (e.HilightEndCol > e.HilightBegCol) t = true;
							else if (e.HilightEndCol == e.HilightBegCol)
							{
								if (e.MouseLine > e.HilightBegRow) t = true;
								else if (e.MouseLine == e.HilightBegRow)
								{
									if (e.MouseCol > e.HilightBegCol) t = true;
									else if (e.MouseCol == e.HilightBegCol)
									{
										if (e.MouseY > yText) t = true;
										else if (e.MouseY == yText && e.MouseX >= xText) t = true;
									}
								}
							}
						}
						// A forward hilight whose begin row lies in a cell (cid > 0) counts as
						// backward once the mouse moves above that row.
						if (t && e.MouseLine < e.HilightBegRow && e.text[e.HilightBegRow].cid > 0)
							t = false;
						//Change forward beginning backward; keep end point.
						if (t && e.MouseLine < e.HilightBegRow)
						{
							// When the mouse crosses to the other side of the begin row, the end
							// row stays and only its column is pinned: to the last character
							// (never below 0) for a forward hilight, to 0 for a backward one.
							e.HilightEndCol = e.text[e.HilightEndRow].len - 1;
							if (e.HilightEndCol < 0) e.HilightEndCol = 0;
							tryChangeEnd = false;
						}
						//Change backward beginning forward; keep end point.
						if (!t && e.MouseLine > e.HilightBegRow)
						{
							e.HilightEndCol = 0;
							tryChangeEnd = false;
						}
						// If the begin row is in a cell and the end row is in a different cell,
						// the end follows the mouse after all.
						if (!tryChangeEnd && e.text[e.HilightBegRow].cid > 0 &&
							e.text[e.HilightEndRow].cid != e.text[e.HilightBegRow].cid) 
							tryChangeEnd = true;
					}
				}

				if (tryChangeEnd)
				{
					//Change the end point of the hilight-selection (2009)
					e.HilightEndRow = e.MouseLine;
					e.HilightEndCol = prevEndPos;
				}

				// Rows past the last line are clamped to it; a clamped begin gets column 0 and a
				// clamped end gets the full line length.
				if (!(e.HilightBegRow < e.TotalLines)) { e.HilightBegRow = e.TotalLines - 1; e.HilightBegCol = 0; }
				if (!(e.HilightEndRow < e.TotalLines)) { e.HilightEndRow = e.TotalLines - 1; e.HilightEndCol = e.text[e.HilightEndRow].len; }

				// After a scroll the whole view is repainted and the caret moves to the new end;
				// otherwise only the lines between the old caret line and the mouse line are
				// painted.
				if (scrolled)
				{
					e.CurLine = e.MouseLine;
					e.CurCol = prevEndPos;
					e.CurRow = e.CurLine - e.BeginLine;
					PaintTer();
				}
				else
				{
					//Calculate paintbeg and end from the current line and the mouse line

					lno = e.CurLine;
					ar = e.MouseLine;

					// The range is swapped so lno is the smaller line and ar the larger.
					if (e.CurLine > e.MouseLine)
					{
						lno = e.MouseLine;
						ar = e.CurLine;
					}

					//Keep the hilight from being stretched while painting
					t = e.StretchHilight;
					// StretchHilight and FrameRefreshEnabled are turned off for PaintTer and, like
					// HilightType, restored to their earlier values afterwards.
					e.StretchHilight = false;
					oldSel = e.FrameRefreshEnabled;
					e.FrameRefreshEnabled = false;	// let PaintTer do all the selecting

					aor = e.HilightType;
					if (e.TerArg.PageMode)
					{
						e.CurLine = e.MouseLine;
						if (e.CurCol >= e.text[e.MouseLine].len && e.text[e.MouseLine].len > 0)
							e.CurCol = e.text[e.MouseLine].len - 1;
						// Page mode paints one extra line on each side of the range. PaintFlag
						// starts at 3, becomes 4 when bit 32 of TerFlags2 is set, and 2 when only
						// one line is involved and the end row is unchanged.
						e.PaintBegLine = lno - 1;
						e.PaintEndLine = ar + 1;
						e.PaintFlag = 3;
						if (True(e.TerFlags2 & 32)) e.PaintFlag = 4;
						if (lno == ar && begRowCid == e.HilightEndRow) e.PaintFlag = 2;
						// The chain below forces flag 4, overriding 2 or 3, when the hilight spans
						// two cells, the end cell changed, the begin line has flag 16384, frames
						// overlay, LineInfo 1024 holds, or the line text is angled.
						if (e.text[e.HilightBegRow].cid != e.text[e.HilightEndRow].cid) e.PaintFlag = 4;
						else if (e.text[e.HilightEndRow].cid != EndCid) e.PaintFlag = 4;
						else if (True(e.text[e.HilightBegRow].flags & 16384)) e.PaintFlag = 4;
						else if (e.HasOverlayingFrames) e.PaintFlag = 4;
						else if (LineInfo(e.HilightBegRow, 1024)) e.PaintFlag = 4;
						else if (LineTextAngle(e.HilightBegRow) > 0) e.PaintFlag = 4;
                        e.WrapFlag = 0;
                        PaintTer();
					}
					else
					{
						e.CurLine = e.MouseLine;
						e.CurRow = e.CurLine - e.BeginLine;
						e.PaintFlag = 4;
						e.WrapFlag = 0;
						PaintTer();
					}

					e.HilightType = aor;
					e.StretchHilight = t;
					e.FrameRefreshEnabled = oldSel;
					e.CurLine = e.MouseLine;
					e.CurCol = prevEndPos;
					// On the last line the caret may not stay at or past the line length, so it
					// steps back one column unless it is already at 0.
					if (e.CurLine + 1 == e.TotalLines && e.CurCol >= e.text[e.CurLine].len && e.CurCol > 0) e.CurCol--;
					e.CurRow = e.CurLine - e.BeginLine;
					OurSetCaretPos();
				}
			}

			// Any active hilight ends with both rows in 0 to TotalLines - 1; an end row of -1 left
			// by a freshly started hilight becomes 0 here.
			if (e.HilightType != 0) //2013.02.17
			{
				if (!(e.HilightBegRow < e.TotalLines)) e.HilightBegRow = e.TotalLines - 1;
				if (!(e.HilightEndRow < e.TotalLines)) e.HilightEndRow = e.TotalLines - 1;
				if (e.HilightBegRow < 0) e.HilightBegRow = 0;
				if (e.HilightEndRow < 0) e.HilightEndRow = 0;
			}

			// If PeekMessage finds no queued message in the range 512 to 522, a 40 ms
			// TIMER_HILIGHT timer is armed, once only, while HilightTimerOn is clear.
			if (scrolled)	// generate a timer message to check if mouse is up
			{
				if (!PeekMessage(out msg, (IntPtr)0, 512, 522, 2))
				{
                    if (!e.HilightTimerOn)
						e.HilightTimerOn = True(SetTimer(e.hTerWnd, TIMER_HILIGHT, 40));
				}
			}
			return (true);
		}

		/// <summary>
		/// Acts only on a type 2 hilight when no picture was clicked, and returns true on every
		/// path.
		/// </summary>
		internal bool AdjustHilight()
		{
			if (e.HilightType != 2 || e.PictureClicked) return (true);
			
			// A true result from AdjustBlockForTable means the block was adjusted and needs
			// repainting.
			if (AdjustBlockForTable(true)) PaintTer();
			
			if (!(e.HilightBegRow < e.TotalLines)) return (true);
			int ar = e.text[e.HilightBegRow].pfmt;
			
			// Only a hilight that begins in a PAGE_HDR_FTR paragraph is trimmed, and never when
			// everything is selected.
			if (!True(e.PfmtId[ar].flags & PAGE_HDR_FTR) || AllSelected()) return (true);
			int j = e.HilightBegRow + 1;
			for (; j < e.TotalLines && j <= e.HilightEndRow; j++)
			{
				if (True(e.text[j].flags & LFLAG_HDRS_FTRS)) break;
			}
			if (j - 1 < e.HilightEndRow)
			{
				e.HilightEndRow = j - 1;
				e.HilightEndCol = e.text[e.HilightEndRow].len;
				PaintTer();
			}

			return (true);
		}

		/// <summary>
		/// Handles a caret key move. The picture-click reset and the timer kill happen before the
		/// early return on bit 16 of TerFlags5.
		/// </summary>
		internal bool TerSetCharHilight()
		{
			KillHilightTimer();
			if (e.PictureClicked) e.HilightType = 0;

			if (True(e.TerFlags5 & 16)) return (true);

			// Tests the key-down bit (0x8000) of virtual key 16. When it is down and no type 2
			// hilight exists, an empty hilight is anchored at the caret and marked for stretching;
			// when it is up, an existing type 2 hilight is cleared and repainted.
			bool shiftDown = True(GetKeyState(16) & 0x8000) ? true : false;
			if (shiftDown)
			{
				if (e.HilightType != 2)
				{
					// If header/footer editing is on but the caret paragraph lacks PAGE_HDR_FTR,
					// that mode is toggled before the anchor is set.
					if (e.EditPageHdrFtr && False(e.PfmtId[e.text[e.CurLine].pfmt].flags & PAGE_HDR_FTR)) ToggleEditHdrFtr();
					e.HilightType = 2;
					e.HilightEndRow = e.HilightBegRow = e.CurLine;
					e.HilightEndCol = e.HilightBegCol = e.CurCol;
				}
				e.StretchHilight = true;
			}
			else if (e.HilightType == 2)
			{
				e.HilightType = 0;
				PaintTer();
			}
			// Clears the input font and click states after either branch.
			e.InputFontId = -1;
			e.PictureClicked = e.FrameClicked = false;
			e.HilightWithColCursor = false;

			return (true);
		}

		/// <summary>
		/// Safe to call repeatedly: KillTimer is called only while HilightTimerOn is set, and the
		/// flag is then cleared.
		/// </summary>
		internal bool KillHilightTimer()
		{
			if (e.HilightTimerOn)
			{
				KillTimer(e.hTerWnd, TIMER_HILIGHT);
				e.HilightTimerOn = false;
			}
			return (true);
		}

		/// <summary>
		/// Moves the hilight end to the caret and returns true in all cases.
		/// </summary>
		internal bool SyncHilight()
		{
			// When the begin paragraph and the caret paragraph differ in the PAGE_HDR_FTR flag,
			// the hilight is dropped instead of stretched.
			if (e.HilightType != 0 && (e.PfmtId[e.text[e.HilightBegRow].pfmt].flags & PAGE_HDR_FTR) !=
				(e.PfmtId[e.text[e.CurLine].pfmt].flags & PAGE_HDR_FTR))
			{
				e.HilightType = 0;
				e.StretchHilight = false;
				return (true);
			}
			e.HilightEndRow = e.CurLine;
			e.HilightEndCol = e.CurCol;
			// For the ID_LINE_END command with the caret on the last character, the end moves one
			// past it so that character is included.
			if (e.CommandId == ID_LINE_END && e.HilightEndCol == e.text[e.HilightEndRow].len - 1) e.HilightEndCol++;
			if (e.HilightEndRow > e.HilightBegRow || (e.HilightEndRow == e.HilightBegRow && e.HilightEndCol > e.HilightBegCol))
			{
				if (e.TerArg.WordWrap && !e.HilightAtCurPos && e.HilightEndCol == 0 && e.HilightEndRow > 0 && LineEndsInBreak(e.HilightEndRow - 1))
				{
					e.HilightEndRow--;
					e.HilightEndCol = e.text[e.HilightEndRow].len;
					if (LineInfo(e.HilightEndRow, 32) && e.HilightEndRow > 0)
					{
						e.HilightEndRow--;
						e.HilightEndCol = e.text[e.HilightEndRow].len;
					}
				}
			}
			
			return (true);
		}

		/// <summary>
		/// Cancels the caret and any picture selection, stores the wheel centre from lParam as
		/// signed coordinates, shows the full wheel cursor and repaints so DrawWheel can draw it.
		/// </summary>
		internal bool ActivateWheel(int lParam)
		{
			if (e.CaretEngaged) DisengageCaret();
			if (e.PictureClicked)
			{
				e.HilightType = 0;
				e.PictureClicked = false;
			}
			e.WheelShowing = true;
			e.WheelX = (short)LOWORD(lParam);
			e.WheelY = (short)HIWORD(lParam);
			e.WheelCur = e.WheelFullCur;
			TerSetCursorShape(lParam, false);
			PaintTer();
			return (true);
		}

		/// <summary>
		/// Converts the stored centre to window drawing coordinates by removing the window
		/// rectangle origin and adding the window origin offset. Draws a disc of radius 14 in the
		/// page colour with an outline, a 5 pixel centre dot and two arrows.
		/// </summary>
		internal bool DrawWheel(Graphics gr)
		{
			int x, y, r = 14;
			Color wheelColor;
			Pen wheelPen;
			Point[] points = new Point[3];
						
			x = e.WheelX - e.TerWinRect.left + e.TerWinOrgX;
			y = e.WheelY - e.TerWinRect.top + e.TerWinOrgY;
			wheelColor = ToColor(8355711);
			// If the wheel colour equals the page colour, white is used so the wheel stays
			// visible.
			if (wheelColor == PageColor()) wheelColor = Color.White;
			var backColor = PageColor();
			wheelPen = new Pen(wheelColor);
			gr.FillEllipse(new SolidBrush(backColor), x - r, y - r, 2 * r, 2 * r);

			gr.DrawEllipse(wheelPen, x - r, y - r, 2 * r, 2 * r);
			wheelPen.Dispose();
			Brush wheelPencil = new SolidBrush(wheelColor);
			gr.FillEllipse(wheelPencil, x - 2, y - 2, 5, 5);
			points[0].X = x;
			// Up arrow: apex at y - 12, base at y - 4 and 16 pixels wide. The down arrow has its
			// apex at y + 11, base at y + 4 and is 14 pixels wide.
			points[0].Y = y - (r - 2);
			points[1].X = x - (r - 6);
			points[1].Y = y - 4;
			points[2].X = x + (r - 6);
			points[2].Y = y - 4;
			gr.FillPolygon(wheelPencil, points);
			points[0].X = x;
			points[0].Y = y + (r - 3);
			points[1].X = x - (r - 7);
			points[1].Y = y + 4;
			points[2].X = x + (r - 7);
			points[2].Y = y + 4;
			gr.FillPolygon(wheelPencil, points);
			return (true);
		}

		/// <summary>
		/// Both wheel timers are always stopped first; with reset true nothing else happens.
		/// </summary>
		internal bool SetWheelTimer(int lParam, bool reset)
		{
			int yText;
			int interval = 100;
			
			if (e.WheelTimerUpOn) {
				KillTimer(e.hTerWnd, TIMER_WHEEL_UP);
				e.WheelTimerUpOn = false;
			}
			if (e.WheelTimerDownOn) {
				KillTimer(e.hTerWnd, TIMER_WHEEL_DOWN);
				e.WheelTimerDownOn = false;
			}
			if (reset) return (true);
			e.WheelCur = e.WheelFullCur;
			yText = (short)HIWORD(lParam);
		
			// The mouse must be at least 14 pixels above or below the centre; within that band
			// only the full cursor is shown and no timer runs.
			if (yText <= e.WheelY - 14) 
			{
				e.WheelCur = e.WheelUpCur;
				// The interval shrinks with distance in 14 pixel steps; the step count is at least
				// 1 here. Example: WheelY 200 and yText 158 give 42 / 14 = 3 steps and 100 / 3 =
				// 33 ms.
				var intervalx = interval / ((e.WheelY - yText) / 14);

				e.WheelTimerUpOn = True(SetTimer(e.hTerWnd, TIMER_WHEEL_UP, intervalx));
			}
			else if (yText >= e.WheelY + 14) 
			{
				e.WheelCur = e.WheelDownCur;
				var intervalx = interval / ((yText - e.WheelY) / 14);
				e.WheelTimerDownOn = True(SetTimer(e.hTerWnd, TIMER_WHEEL_DOWN, intervalx));
				
			}
			
			return (true);
		}

		/// <summary>
		/// Does nothing unless the wheel is showing. Otherwise it stops both timers, clears the
		/// wheel cursor if one is set, and repaints to remove the wheel.
		/// </summary>
		internal bool ResetWheel()
		{
			if (!e.WheelShowing) return (true);

			SetWheelTimer(0, true);
			e.WheelShowing = false;
			if (True(e.WheelCur)) 
			{
				e.WheelCur = null;
				TerSetCursorShape(0, false);
			}
			PaintTer();
			
			return (true);
		}

		//Stores most recent x and y position.
		internal bool SetMouseStopTimer(int lParam)
		{	    
			// Restarts the 500 ms hover timer only when the mouse reaches a new text position; the
			// same pixel, or the same line and column while the timer runs or after the message
			// was shown, returns early.
			int x, y;

			e.MouseX = x = (short)LOWORD(lParam);
			e.MouseY = y = (short)HIWORD(lParam);
			if (e.MouseStopTimerOn && x == e.MouseStopX && y == e.MouseStopY) return (true);

			e.MouseStopX = x;
			e.MouseStopY = y;
			TerMousePos(lParam, true);
			if (e.MouseStopTimerOn && e.MouseLine == e.MouseStopLine && e.MouseCol == e.MouseStopCol) return (true);
			if (e.MouseStopDone && e.MouseLine == e.MouseStopLine && e.MouseCol == e.MouseStopCol) return (true);
			e.MouseStopLine = e.MouseLine;
			// MouseStopLine -1 marks "no hover target": off a text line, any of bits 134742016 of
			// TerOpFlags set, or past the last line.
			if (!e.MouseOnTextLine || True(e.TerOpFlags & 134742016)) e.MouseStopLine = -1;
			if (!(e.MouseStopLine < e.TotalLines)) e.MouseStopLine = -1;
			e.MouseStopCol = e.MouseCol;
			if (e.MouseStopTimerOn) return (true);
			SetTimer(e.hTerWnd, TIMER_MOUSE_STOP, 500);
			e.MouseStopTimerOn = true;
			e.MouseStopDone = false;

			return (true);
		}

		internal bool MouseStopAction()
		{
			// Runs when the hover timer fires. A message still on screen is erased by repainting
			// first.
			string tocText = "";
			KillTimer(e.hTerWnd, TIMER_MOUSE_STOP);
			e.MouseStopTimerOn = false;
			if (e.MouseStopMsgOn) PaintTer();
			
			if (e.MouseStopLine >= 0 && e.MouseStopLine < e.TotalLines) 
			{
				// Tried in order: tracking comment text, a TOC link, then a text link; the first
				// match shows its text, where both links show MsgString[221].
				if (TrackingComment(e.MouseStopLine, e.MouseStopCol, out tocText)) {
					DrawMouseStopMsg(e.TerGr, tocText);
                }
                else if (InvokeTocLink(false, e.MouseStopLine, e.MouseStopCol))
                {
                    DrawMouseStopMsg(e.TerGr, e.MsgString[221]);
                }
                else if (InvokeTextLink(false, e.MouseStopLine, e.MouseStopCol))
				{
					DrawMouseStopMsg(e.TerGr, e.MsgString[221]);
				}
			}
			
			e.MouseStopDone = true;
			return (true);
		}

        /// <summary>
        /// Shows a message box with the given text near the mouse stop position.
        /// </summary>
        /// <param name="gr">Our Graphics device context</param>
        /// <param name="text">The text to show.</param>
		internal bool DrawMouseStopMsg(Graphics gr, string text)
		{
			// Nothing is drawn in print preview, and MouseStopMsgOn stays unchanged there.
			RECT rect = new RECT();
			int y, recWidth;
			Pen whitePen = Pens.White;
			Pen blackPen = Pens.Black;
			bool madeGrayPen = false;
			bool excluded = false;
			Brush msgBrush;
			int padding = 5;
			SIZE size;
			int length;
			int left = 0;
			int rows = 0;
			var strings = new string[10];

			
			if (e.InPrintPreview) 
				return (true);

			
			//Screen.
			length = text.Length;
			left = 0;
			//Calculate the number of rows.
			for (int i = 0; i <= length; i++)
			{
				// Splits the text at '\n' into at most 10 rows; anything after the tenth row is
				// dropped. "A\nB" gives 2 rows.
				if (i == length || text[i] == '\n')
				{
					strings[rows] = text.Substring(left, i-left);
					rows++;
					left = i + 1;
					if (!(rows < 10)) {  break; }
				}
			}

			// Box height is half a font line more than the rows need: with RulerFontHeight 16 and
			// 2 rows it is 40. The box is drawn only if it fits the window height and its padded
			// width fits the window width.
			y = e.RulerFontHeight * rows + e.RulerFontHeight / 2;
			if (y < e.TerWinHeight) 
			{
				//Calculate the width.
				recWidth = 0;
				for (int i = 0; i < rows; i++) 
				{ 
					var lengthx = strings[i].Length;
					GetTextExtentPoint(gr, e.RulerFontBold, strings[i], lengthx, out size);
					if (size.cx > recWidth) recWidth = size.cx;
				}

				recWidth += padding * 2;
				if (recWidth < e.TerWinWidth) 
				{
					// The box sits 10 pixels above the hover point, centred on it horizontally,
					// and is clamped inside the window vertically.
					rect.top = e.TerWinOrgY + (e.MouseStopY - e.TerWinRect.top - y - 10);
					if (rect.top <= e.TerWinOrgY) {
						rect.top = e.TerWinOrgY + 1;
						excluded = true;
					}

					rect.bottom = rect.top + y;
					if (rect.bottom >= e.TerWinOrgY + e.TerWinHeight) {
						rect.bottom = e.TerWinOrgY + e.TerWinHeight - 1;
						rect.top = rect.bottom - y;
						excluded = true;
					}

					rect.left = e.TerWinOrgX + (e.MouseStopX - e.TerWinRect.left - recWidth / 2);
					// If vertical clamping happened, the box is moved sideways by half its width
					// plus twice the padding, towards the window's far half. Example: hover in the
					// left half puts the box's left edge 10 pixels right of the mouse.
					if (excluded) 
					{
						if (e.MouseStopX - e.TerWinRect.left < e.TerWinWidth / 2) rect.left += ((recWidth / 2) + (2 * padding));
						else rect.left -= ((recWidth / 2) + (2 * padding));
					}
					if (rect.left < e.TerWinOrgX) rect.left = e.TerWinOrgX;
					rect.right = rect.left + recWidth;
					if (rect.right >= e.TerWinOrgX + e.TerWinWidth) 
					{
						rect.right = e.TerWinOrgX + e.TerWinWidth - 1;
						rect.left = rect.right - recWidth;
					}

					if (PageColor() == Color.White)
					{
						whitePen = new Pen(ToColor(175, 175, 175));
						madeGrayPen = true;
					}
					msgBrush = new SolidBrush(ToColor(255, 255, 225));
					gr.FillRectangle(msgBrush, ToRectangle(rect));
					msgBrush.Dispose();
					DrawShadowBox(gr, rect.left, rect.top, rect.right, rect.bottom, whitePen, blackPen);
					y = rect.top + e.RulerFontHeight / 4;
					for (int i = 0; i < rows; i++)
					{ 
						// Rows alternate fonts: even rows use the bold ruler font and odd rows the
						// regular one.
						Font fontWord = (i % 2 == 1) ? e.RulerFont : e.RulerFontBold;
						gr.DrawString(strings[i], fontWord, Brushes.Black, new PointF(rect.left + padding, y));
						y += e.RulerFontHeight;
					}
				}
			}

			if (madeGrayPen) whitePen.Dispose();
			// Set whenever this point is reached, even if the box did not fit, so the next hover
			// action repaints first.
			e.MouseStopMsgOn = true;
			return (true);
		}

		/// <summary>
		/// Draws the frame borders selected by the FRAME_BORDER flags: bit 128 bottom, 256 top, 32
		/// right and 64 left. Horizontal lines are inset at both ends by the left border width. A 3
		/// pixel coloured pen replaces the stock black pen when the border colour is not black, and
		/// only that created pen is disposed, because the stock pen must not be.
		/// </summary>
		internal bool DrawPageBorder(Graphics gr, int FrameNo)
		{
			Pen dkPen = Pens.Black;
			Pen lightPen = null;
			int bor = e.frame[FrameNo].flags & FRAME_BORDER;
			if (True(bor & MAX_FONTS)) lightPen = new Pen(e.PageBorderLineColor, 3);
			if (!IsSameColor(e.PageBorderLineColor, tc.CLR_BLACK)) dkPen = new Pen(e.PageBorderLineColor, 3);
			int x = e.frame[FrameNo].x;
			int y = e.frame[FrameNo].y;
			int width = e.frame[FrameNo].width;
			int height = e.frame[FrameNo].height;
			int l = UnitToScrX(e.frame[FrameNo].LeftBorderWdth);
			if (True(bor & 128))
			{
				DrawShadowLine(gr, x + l, y + height - 1, x + width - l, y + height - 1, dkPen, null);
			}
			if (True(bor & 256))
			{
				DrawShadowLine(gr, x + l, y, x + width - l, y, dkPen, lightPen);
			}
			if (True(bor & 32))
			{
				DrawShadowLine(gr, x + width - 1, y, x + width - 1, y + height, dkPen, null);
			}
			if (True(bor & 64))
			{
				DrawShadowLine(gr, x, y, x, y + height, dkPen, lightPen);
			}
			if (True(lightPen)) lightPen.Dispose();
			if (!IsSameColor(e.PageBorderLineColor, tc.CLR_BLACK)) dkPen.Dispose();
			return (true);
		}

		/// <summary>
		/// Draws the section page border as one to three concentric rectangles inside the frame;
		/// BorderType 8 draws nothing.
		/// </summary>
		internal bool DrawPageBorderBox(Graphics gr, int FrameNo)
		{
			Pen dkPen, lightPen;
			int bor, x, y, width, height, sect, d;
			int bw = 20;
			int delta;
			bool gap;
			bool[] two = new bool[5];
			int cBorders;
			int[] bWidths = new int[5];

			x = e.frame[FrameNo].x;
			y = e.frame[FrameNo].y;
			width = e.frame[FrameNo].width;
			height = e.frame[FrameNo].height;
			sect = e.frame[FrameNo].sect;
			if (e.TerSect[sect].BorderType == 8) return (true);
			bor = e.TerSect[sect].border;
			cBorders = 1;
			two[0] = two[1] = two[2] = false;
			gap = false;
			// Maps BorderType to a line count and to which lines are thin: 1 gives two lines, 2
			// gives three, 3 gives one line with a gap pen, 4 two lines with the second thin, 5
			// three with the middle thin, 6 two with the first thin, 7 three with the outer and
			// inner thin. Any other value gives one full line.
			switch (e.TerSect[sect].BorderType)
			{
				case 1:
				{ 
					cBorders = 2;
					break;
				}
				case 2:
				{ 
					cBorders = 3;
					break;
				}
				case 3:
				{ 
					gap = true;
					break; 
				}
				case 4:
				{ 
					cBorders = 2;
					two[1] = true;
					break;
				}
				case 6:
				{ 
					cBorders = 2;
					two[0] = true;
					break;
				}
				case 5:
				{ 
					cBorders = 3;
					two[1] = true;
					break;
				}
				case 7:
				{ 
					cBorders = 3;
					two[0] = two[2] = true;
					break;
				}
			}
			// A full line gets BorderWidth[0] and a thin one half of it; a width of 30 twips gives
			// 30 and 15.
			float t = e.TerSect[sect].BorderWidth[0] / 2.0f;
			for (d = 0; d < cBorders; d++) 
				bWidths[d] = (int)(t * (two[d] ? 1 : 2));

			// With BorderOpts 32 and a non-white page on screen, the padding around the frame
			// (BorderSpace top, bottom, left, right, in twips) is filled white in four strips.
			if (e.TerSect[sect].BorderOpts == 32)
			{
				if (e.PageBkColor != tc.CLR_WHITE && !e.InPrinting)
				{
					int padTop = e.TerSect[sect].BorderSpace[0];
					padTop = e.InPrinting ? TwipsToUnitY(padTop) : TwipsToScrY(padTop);
					// In print preview without bit 16384 of TerOpFlags2, the top and left padding
					// shrink by 2 screen pixels converted to units.
					if (e.InPrintPreview && False(e.TerOpFlags2 & 16384))
						padTop -= ScrToUnitY(2);

					int padBottom = e.TerSect[sect].BorderSpace[1];
					padBottom = e.InPrinting ? TwipsToUnitY(padBottom) : TwipsToScrY(padBottom);

					int padLeft = e.TerSect[sect].BorderSpace[2];
					padLeft = e.InPrinting ? TwipsToUnitX(padLeft) : TwipsToScrX(padLeft);
					if (e.InPrintPreview && False(e.TerOpFlags2 & 16384))
						padLeft -= ScrToUnitY(2);

					int padRight = e.TerSect[sect].BorderSpace[3];
					padRight = e.InPrinting ? TwipsToUnitX(padRight) : TwipsToScrX(padRight);

					RECT rect;
					SetRect(out rect, x - padLeft, y - padTop, x + width + padRight, y);
					OurFillRectangle(gr, tc.CLR_WHITE, rect);
					SetRect(out rect, x - padLeft, y + height, x + width + padRight, y + height + padBottom);
					OurFillRectangle(gr, tc.CLR_WHITE, rect);
					SetRect(out rect, x - padLeft, y - padTop, x, y + height + padBottom);
					OurFillRectangle(gr, tc.CLR_WHITE, rect);
					SetRect(out rect, x + width, y - padTop, x + width + padRight, y + height + padBottom);
					OurFillRectangle(gr, tc.CLR_WHITE, rect);
				}
			}
			lightPen = null;
			// Each pass draws the sides selected by bits 1 top, 2 bottom, 4 left and 8 right, then
			// disposes its pens.
			for (d = 0; d < cBorders; d++) 
			{
				int pPenSize;
				dkPen = OurCreatePen(bWidths[d], e.TerSect[sect].BorderColor, out pPenSize);
				if (gap) 
					lightPen = OurCreatePen(e.TerSect[sect].BorderWidth[0] * (two[d] ? 2 : 1), ToColor((ToColorRef(e.TerSect[sect].BorderColor) | 8421504)), out pPenSize);
				if (True(bor & 1))
				{
					DrawShadowLine(gr, x, y, x + width, y, dkPen, lightPen);
				}
				if (True(bor & 2))
				{
					DrawShadowLine(gr, x, y + height, x + width, y + height, dkPen, lightPen);
				}
				if (True(bor & 4))
				{
					DrawShadowLine(gr, x, y, x, y + height, dkPen, lightPen);
				}
				if (True(bor & 8))
				{
					DrawShadowLine(gr, x + width, y, x + width, y + height, dkPen, lightPen);
				}
				if ((d+1) < cBorders)
				{
					// The next rectangle is inset by 20 twips plus the average of the two line
					// widths. Example: widths 30 and 15 give 20 + 22 = 42 twips, converted to
					// device units.
					delta = bw + (bWidths[d] + bWidths[d + 1]) / 2;
					delta = e.InPrinting ? TwipsToUnitX(delta) : TwipsToScrX(delta);
					x += delta;
					y += delta;
					width -= 2 * delta;
					height -= 2 * delta;
				}
				dkPen.Dispose();
				if (True(lightPen)) lightPen.Dispose();
				lightPen = null;
			}

			return (true);
		}

		/// <summary>
		/// Converts the thickness in twips to printer units while printing and to screen pixels
		/// otherwise. The caller owns the returned pen and must dispose it.
		/// </summary>
		internal Pen OurCreatePen(int TwipsThick, Color color, out int pDeviceThick)
		{
			int DeviceThick;
			if (e.InPrinting) DeviceThick = TwipsToUnitX(TwipsThick);
			else DeviceThick = TwipsToScrX(TwipsThick);
			// A thickness that converts to 0 still draws 1 device unit wide.
			if (DeviceThick < 1) DeviceThick = 1;
			pDeviceThick = DeviceThick;
			// Color.Empty is treated as black.
			if (color == Color.Empty) color = Color.Black;
			return new Pen(color, DeviceThick);
		}
	}
}
