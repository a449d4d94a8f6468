/*
 * Renders the editor's horizontal and vertical rulers. Each ruler is drawn off-screen into a
 * bitmap and then copied onto the editor surface `e.TerGr`. `DrawHRuler` draws the numbered scale,
 * tick marks, the paragraph's tab stops and default tabs, and the left, first-line and right
 * indent markers. It also registers each marker it draws as a drag object in `e.DragObj` so mouse
 * code can hit-test it. `DrawVRuler` shades the areas above and below the page and the top/bottom
 * margin bands, then draws the vertical scale through `DrawVRulerMarkers`. Both methods read and
 * update shared state on `e`, such as the pending flags, `ScrRtl` and the current frame.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using tc = CalvoTia.TE.TerConst;

namespace CalvoTia.TE
{
	internal partial class CDraw : COp
	{
		/// <summary>
		/// Draws the horizontal ruler for the line returned by `GetRulerLine`. When `CanPostpone`
		/// is true and the ruler line has not moved, the redraw is skipped while keyboard-type
		/// messages are already queued; `RulerPending` is then left set so a later call repaints
		/// it.
		/// </summary>
		internal void DrawHRuler(bool CanPostpone)
		{
			int FrameNo, sect, n, pos, DefTabX, MarkerY, y, number, ResX, RulerEnd, BmWidth, TabId, LeftX, RulerOrgY, TickX;
			float CurX, step;
			string label;
			RECT rect, rect2;
			Pen BlackPen, WhitePen;
			Brush brush;
			MSG msg;
			tc.StrTab tab;
			int slot, TextX, HalfHeight;
			int DefTabSlot = -1;
			int line, TabLen, HotX;
			Bitmap bmp;
			Graphics gfx;
			// Ruler markers are registered as draggable objects only while bit 0x8000 of
			// `TerFlags7` is clear.
			bool DragTab = ((e.TerFlags7 & 0x8000) == 0);

			// When this flag bit is set, the whole job is handed to `OldDrawRuler` and none of the
			// code below runs.
			if ((e.TerFlags5 & 0x4000000) != 0)
			{
				OldDrawRuler(CanPostpone);
				return;
			}

			if (!e.TerArg.ruler)
				return;

			// Outside of caret activity, an explicit repaint request, horizontal scrolling or
			// highlighting, the ruler is only marked pending and is not drawn.
			if (!e.CaretEngaged && !e.RepaintRuler && e.MessageId != WM_HSCROLL && e.HilightType == 0)
			{
				e.RulerPending = true;
				return;
			}

			line = GetRulerLine();
			// Postponing is considered only when the ruler line's x is unchanged since the last
			// draw, so a move to another position still repaints at once.
			if (CanPostpone && e.RulerLineX == e.text[line].x)
			{
				// The `PeekMessage` calls test for queued messages 258 and 256 in the window's
				// queue; if either is waiting, drawing is deferred to keep typing responsive.
				if (PeekMessage(out msg, e.hTerWnd, 258, 258, 2) || PeekMessage(out msg, e.hTerWnd, 256, 256, 2))
				{
					e.RulerPending = true;
					return;
				}
			}

			// From here the ruler is drawn, so both the pending flag and the repaint request are
			// cleared.
			e.RulerPending = e.RepaintRuler = false;

			e.RulerSection = GetSection(line);
			e.RulerLineX = e.text[line].x;
			e.CurPfmt = e.text[line].pfmt;

			// Drag objects of types 5 to 9 (the ruler markers) are cleared before they are
			// re-registered below, so stale hot rectangles from the previous draw do not survive.
			DeleteDragObjects(5, 9);

			ResX = e.ScrResX;
			sect = GetSection(line);
			// `RulerEnd` is the right limit for the scale loops: the full page width plus both
			// borders when borders show, otherwise the text width between the section margins.
			// Either value is screen `PgWidth` scaled by `ScrResX`.
			if (e.BorderShowing)
				RulerEnd = (int) (ResX * e.TerSect1[sect].PgWidth) + 2 * UnitToScrX(e.LeftBorderWidth);
			else
				RulerEnd = (int) (ResX * (e.TerSect1[sect].PgWidth - e.TerSect[sect].LeftMargin - e.TerSect[sect].RightMargin));
			// The scale always reaches at least the right edge of the visible window, even when
			// the page is narrower.
			if (RulerEnd < e.TerWinOrgX + e.TerWinWidth)
				RulerEnd = e.TerWinOrgX + e.TerWinWidth;

			// A negative frame number falls back to frame 0, which keeps the `e.frame` indexing
			// below in range.
			FrameNo = GetFrame(line);
			if (FrameNo < 0)
				FrameNo = 0;
			e.CurFrame = FrameNo;

			// `LeftX` is the screen x of the frame's text start; every tab and indent position
			// below is measured from it.
			LeftX = e.frame[FrameNo].x + e.frame[FrameNo].SpaceLeft;

			TerResetClipRgn();

			// `rect` spans the ruler in document x coordinates: the window origin widened by the
			// ruler's overhang past the text window on each side. Its y runs from 0 to the ruler
			// height.
			rect = new RECT();
			rect.left = e.TerWinOrgX + (e.RulerRect.left - e.TerWinRect.left);
			rect.right = e.TerWinOrgX + e.TerWinWidth + (e.RulerRect.right - e.TerWinRect.right);
			BmWidth = rect.right - rect.left;
			rect.top = 0;
			rect.bottom = e.RulerRect.bottom - e.RulerRect.top;

			// `RulerOrgY` converts bitmap y values to window y values; it is added to every
			// hot-rectangle y so hit tests match where the bitmap is finally drawn.
			RulerOrgY = e.TerWinOrgY + e.RulerRect.top - e.TerWinRect.top;

			// The translate by `-rect.left` lets all drawing use document x values while landing
			// at bitmap x 0 and beyond.
			bmp = new Bitmap(rect.right - rect.left + 1, rect.bottom - rect.top + 1, e.TerGr);
			gfx = Graphics.FromImage(bmp);
			gfx.ResetTransform();
			gfx.TranslateTransform(-rect.left, 0);

			SetTextColor(gfx, Color.Black);
			SetBkMode(gfx, tc.TRANSPARENT);

			BlackPen = Pens.Black;
			WhitePen = Pens.White;

			OurSetFont(gfx, e.hRulerFont);

			// The background brush is created only for non-white colors, and only that created
			// brush is disposed; the stock white brush is left alone.
			if (IsSameColor(e.TextDefBkColor, tc.CLR_WHITE))
				brush = Brushes.White;
			else
				brush = new SolidBrush(e.TextDefBkColor);

			gfx.FillRectangle(brush, new Rectangle(rect.left, 0, rect.right + 2 - rect.left, rect.bottom + 1 - rect.top));

			if (!IsSameColor(e.TextDefBkColor, tc.CLR_WHITE))
				brush.Dispose();

			brush = e.ToolbarBrush != null ? e.ToolbarBrush : Brushes.LightGray;

			// The top and bottom half-font-height bands get the toolbar color, leaving a middle
			// strip where the ticks and markers sit.
			HalfHeight = e.RulerFontHeight / 2;
			rect2 = rect;
			rect2.bottom = rect2.top + HalfHeight;
			gfx.FillRectangle(brush, new Rectangle(rect2.left, rect2.top, rect2.right - rect2.left + 2, rect2.bottom - rect2.top + 1));

			rect2 = rect;
			rect2.top = rect2.bottom - HalfHeight;
			gfx.FillRectangle(brush, new Rectangle(rect2.left, rect2.top, rect2.right - rect2.left + 2, rect2.bottom - rect2.top + 1));

			brush = Brushes.Gray;

			// Inside the middle strip, the regions left of the text start and right of the wrap
			// width (`LeftX` + `TerWrapWidth`) are shaded gray to show the margins.
			rect2 = rect;
			rect2.top = rect2.top + HalfHeight;
			rect2.bottom = rect2.bottom - HalfHeight;
			rect2.right = LeftX;
			gfx.FillRectangle(brush, new Rectangle(rect2.left, rect2.top, rect2.right - rect2.left + 2, rect2.bottom - rect2.top + 1));

			rect2.right = rect.right;
			rect2.left = LeftX + TerWrapWidth(line, -1);
			gfx.FillRectangle(brush, new Rectangle(rect2.left, rect2.top, rect2.right - rect2.left + 2, rect2.bottom - rect2.top + 1));

			DrawShadowLine(gfx, rect.left, rect.top, rect.right, rect.top, BlackPen, null);

			// `ScrRtl` is shared state read by `RtlX`; it is set from bit 0x100 of the line's
			// `flags2` here and reset to false at the end of the method.
			e.ScrRtl = (e.text[line].flags2 & 0x100) != 0;
			e.pScrSeg = null;

			MarkerY = rect.top + e.RulerFontHeight;
			// The default-tab drag slot is reserved now, before the marker slots are taken, but it
			// is filled in only when the vertical ruler corner box is drawn near the end.
			if (DragTab && e.ShowVRuler && (slot = GetDragObjectSlot()) >= 0)
			{
				DefTabSlot = slot;
				e.DragObj[slot].InUse = true;
			}

			// The labels start five pixels left of `LeftX` and the number counts from 0. Label "0"
			// is never drawn because only positions past `LeftX` print; "1" lands at `LeftX` - 5 +
			// step.
			CurX = LeftX - 5;
			step = ResX;
			// With bit 0x2 of `TerFlags` set, the unit becomes a centimeter. For example, with
			// `ResX` = 96 and `InchesToMm(1)` giving 25, step = 96 * 10 / 25 = 38.4 pixels.
			if ((e.TerFlags & 0x2) != 0)
				step = step * (float) 10 / (float) InchesToMm(1);

			y = rect.top + HalfHeight;
			number = 0;

			while (CurX <= RulerEnd)
			{
				// `CurX` is scaled by ten before `RoundInt` and divided back afterward, so the
				// fractional float position still shapes the integer tick x.
				TickX = RoundInt((int)(CurX * 10), 10) / 10;
				label = number.ToString();
				TextX = TickX;

				if (e.ScrRtl)
					TextX = RtlX(TextX - 5, 0, FrameNo);

				if (CurX > LeftX)
					gfx.DrawString(label, e.RulerFont, Brushes.Black, TextX, y);

				CurX += step;
				number++;
			}

			// Half-unit ticks: the counter is odd only at odd multiples of the half step, so no
			// tick is drawn on whole units, where the labels sit.
			step = ResX / 2f;

			if ((e.TerFlags & 0x2) != 0)
				step = step * (float) 10 / (float) InchesToMm(1);
			CurX = LeftX + step;

			y = MarkerY - e.RulerFontHeight / 3;
			number = 0;
			while (CurX < RulerEnd)
			{
				number++;
				if (number % 2 != 0)
				{
					TickX = RoundInt((int)(CurX * 10), 10) / 10;
					DrawShadowLine(gfx, TickX, y + 2, TickX, y + 6, BlackPen, WhitePen);
				}
				CurX += step;
			}

			// Eighth-unit ticks, or half-centimeter ticks in metric mode, where the step is
			// rescaled by 20 rather than 10. Counts that are multiples of four are skipped, which
			// leaves out the half and whole positions already covered.
			step = ResX / 8f;

			if ((e.TerFlags & 0x2) != 0)
				step = step * (float) 20 / (float) InchesToMm(1);
			CurX = LeftX + step;

			y = MarkerY - e.RulerFontHeight / 3;
			number = 0;
			while (CurX < RulerEnd)
			{
				number++;
				if (number % 4 != 0)
				{
					TickX = RoundInt((int)(CurX * 10), 10) / 10;
					DrawShadowLine(gfx, TickX, y + 3, TickX, y + 5, BlackPen, WhitePen);
				}
				CurX += step;
			}

			// While a paragraph style is being edited, the tab table comes from the current style;
			// otherwise it comes from the paragraph format of the ruler line.
			if (e.EditingParaStyle)
				TabId = e.StyleId[e.CurSID].TabId;
			else
				TabId = e.PfmtId[e.CurPfmt].TabId;

			tab = e.TerTab[TabId];

			// Each explicit tab stop gets a vertical stem from the marker row down to the lower
			// band, plus a foot whose shape depends on `tab.type`.
			for (n = 0; n < tab.count; n++)
			{
				TabLen = HalfHeight - 2;
				pos = tab.pos[n];

				// Tab positions are stored in twips and are converted to screen pixels relative to
				// `LeftX`.
				pos = TwipsToScrX(pos);
				pos += LeftX;

				y = rect.bottom - HalfHeight;

				DrawShadowLine(gfx, pos, MarkerY + 1, pos, y, BlackPen, BlackPen);

				// Tab stops are draggable only when no style is applied (`CurSID` < 0) or the
				// style itself is being edited. The hot rectangle is 60 twips either side of the
				// stem, mirrored first under RTL.
				if (DragTab && (e.CurSID < 0 || e.EditingParaStyle) && (slot = GetDragObjectSlot()) >= 0)
				{
					HotX = e.ScrRtl ? RtlX(pos, 0, FrameNo) : pos;

					e.DragObj[slot].InUse = true;
					e.DragObj[slot].type = 8;
					e.DragObj[slot].id1 = n;
					e.DragObj[slot].HotRectCount = 1;
					e.DragObj[slot].HotRect[0].left = HotX - TwipsToScrX(60);
					e.DragObj[slot].HotRect[0].top = RulerOrgY + MarkerY;
					e.DragObj[slot].HotRect[0].right = HotX + TwipsToScrX(60);
					e.DragObj[slot].HotRect[0].bottom = RulerOrgY + MarkerY + e.RulerFontHeight + 1;
					e.DragObj[slot].ObjPointCount = 2;
					e.DragObj[slot].ObjPoint[0].X = HotX;
					e.DragObj[slot].ObjPoint[0].Y = RulerOrgY + MarkerY;
					e.DragObj[slot].ObjPoint[1].X = HotX;
					e.DragObj[slot].ObjPoint[1].Y = RulerOrgY + MarkerY + e.RulerFontHeight;
				}

				// Type 0 gets a foot to the right of the stem and type 1 a foot to the left; every
				// other type, including 3, gets a centered foot.
				pos++;
				if (tab.type[n] == 0)
					DrawShadowLine(gfx, pos - 1, y, pos + TabLen + 1, y, BlackPen, BlackPen);
				else if (tab.type[n] == 1)
					DrawShadowLine(gfx, pos, y, pos - TabLen - 1, y, BlackPen, BlackPen);
				else
					DrawShadowLine(gfx, pos - TabLen, y, pos + TabLen, y, BlackPen, BlackPen);

				// Type 3 also gets a short dash halfway between the marker row and the foot, to
				// the right of the stem.
				if (tab.type[n] == 3)
				{
					y = ((MarkerY + y) / 2) + 1;
					DrawShadowLine(gfx, pos + TabLen / 2, y, pos + TabLen / 2 + 2, y, BlackPen, BlackPen);
				}
			}

			// Default tab marks start after the last explicit tab, or after position 0 when the
			// table is empty.
			if (tab.count == 0)
				pos = 0;
			else
				pos = tab.pos[tab.count - 1];

			if (e.DefTabWidth > 0)
			{
				// This picks the next multiple of `DefTabWidth` beyond pos + 60 twips. With pos
				// 660 and width 720: (720 / 720 + 1) * 720 = 1440, so the mark at 720 is skipped
				// because it lies within 60 twips of the tab. With pos 1440 the result is 2160.
				pos = ((pos + 60) / e.DefTabWidth + 1) * e.DefTabWidth;
				while (true)
				{
					DefTabX = TwipsToScrX(pos);
					DefTabX += LeftX;
					if (DefTabX >= RulerEnd)
						break;

					y = rect.bottom - HalfHeight;

					DrawShadowLine(gfx, DefTabX, y + 2, DefTabX, y + 5, WhitePen, null);

					pos += e.DefTabWidth;
					// A negative `pos` means the addition overflowed, so the loop stops rather
					// than wrapping around.
					if (pos < 0)
						break;
				}
			}

			// Without border margins, and when no page border shows or the view is fitted, the
			// indents are drawn as small triangles. Otherwise the else branch uses five-point tabs
			// that reach into the bands.
			if (!e.TerArg.BorderMargin && (!e.ShowPageBorder || e.TerArg.FittedView))
			{
				Point[] pa;

				// left margin
				pa = new Point[3];
				// A style's left indent is in twips and needs conversion. The paragraph format's
				// `LeftIndent` is added to `LeftX` directly, so it is already in screen units.
				if (e.EditingParaStyle)
					pa[0].X = TwipsToScrX(e.StyleId[e.CurSID].LeftIndentTwips);
				else
					pa[0].X = e.PfmtId[e.CurPfmt].LeftIndent;

				pa[0].X += LeftX;

				pa[0].Y = MarkerY;
				pa[1].X = pa[0].X;
				pa[1].Y = MarkerY + e.RulerFontHeight;
				pa[2].X = pa[0].X + e.RulerFontHeight / 2;
				pa[2].Y = MarkerY + e.RulerFontHeight / 2;

				// Points are mirrored by `RtlX` only after the shape is built in left-to-right
				// terms, so the same geometry serves both directions.
				if (e.ScrRtl)
				{
					for (n = 0; n < 3; n++)
						pa[n].X = RtlX(pa[n].X, 0, FrameNo);
				}

				gfx.FillPolygon(Brushes.LightGray, pa);
				gfx.DrawPolygon(Pens.Black, pa);

				// The hot rectangle spans from the triangle's base x to its tip x. Vertically it
				// runs the marker's full height, shifted into window coordinates by `RulerOrgY`.
				if (DragTab && (e.CurSID < 0 || e.EditingParaStyle) && (slot = GetDragObjectSlot()) >= 0)
				{
					e.DragObj[slot].InUse = true;
					e.DragObj[slot].type = 5;
					e.DragObj[slot].id1 = e.CurPfmt;
					e.DragObj[slot].HotRectCount = 1;
					e.DragObj[slot].HotRect[0].left = pa[0].X;
					e.DragObj[slot].HotRect[0].top = RulerOrgY + pa[0].Y;
					e.DragObj[slot].HotRect[0].right = pa[2].X;
					// After RTL mirroring the tip lies left of the base, so left and right are
					// swapped to keep the rectangle's left below its right.
					if (e.ScrRtl)
						SwapInts(ref e.DragObj[slot].HotRect[0].left, ref e.DragObj[slot].HotRect[0].right);

					e.DragObj[slot].HotRect[0].bottom = RulerOrgY + pa[1].Y;
					e.DragObj[slot].ObjPointCount = 3;
					for (n = 0; n < 3; n++)
						e.DragObj[slot].ObjPoint[n] = pa[n];
				}

				// first line indent
				if (e.EditingParaStyle)
					pa[0].X = TwipsToScrX(e.StyleId[e.CurSID].LeftIndentTwips + e.StyleId[e.CurSID].FirstIndentTwips);
				else
					pa[0].X = e.PfmtId[e.CurPfmt].LeftIndent + e.PfmtId[e.CurPfmt].FirstIndent;

				pa[0].X += LeftX;

				// The first-line indent triangle sits in the row just above `MarkerY`, while the
				// left indent triangle sits below it, so both can share an x without overlapping.
				pa[0].Y = MarkerY - e.RulerFontHeight;
				pa[1].X = pa[0].X;
				pa[1].Y = MarkerY;
				pa[2].X = pa[0].X + e.RulerFontHeight / 2;
				pa[2].Y = MarkerY - e.RulerFontHeight / 2;

				if (e.ScrRtl)
				{
					for (n = 0; n < 3; n++)
						pa[n].X = RtlX(pa[n].X, 0, FrameNo);
				}

				gfx.FillPolygon(Brushes.LightGray, pa);
				gfx.DrawPolygon(Pens.Black, pa);

				if (DragTab && (e.CurSID < 0 || e.EditingParaStyle) && (slot = GetDragObjectSlot()) >= 0)
				{
					e.DragObj[slot].InUse = true;
					e.DragObj[slot].type = 7;
					e.DragObj[slot].id1 = e.CurPfmt;
					e.DragObj[slot].HotRectCount = 1;
					e.DragObj[slot].HotRect[0].left = pa[0].X;
					e.DragObj[slot].HotRect[0].top = RulerOrgY + pa[0].Y;
					e.DragObj[slot].HotRect[0].right = pa[2].X;
					if (e.ScrRtl)
						SwapInts(ref e.DragObj[slot].HotRect[0].left, ref e.DragObj[slot].HotRect[0].right);

					e.DragObj[slot].HotRect[0].bottom = RulerOrgY + pa[1].Y;
					e.DragObj[slot].ObjPointCount = 3;
					for (n = 0; n < 3; n++)
						e.DragObj[slot].ObjPoint[n] = pa[n];
				}

				// right margin
				if (e.EditingParaStyle)
					pa[0].X = TerWrapWidth(line, -1) - TwipsToScrX(e.StyleId[e.CurSID].RightIndentTwips);
				else
					pa[0].X = TerWrapWidth(line, -1) - e.PfmtId[e.CurPfmt].RightIndent;

				// The right indent is measured back from the wrap width rather than from the left,
				// and its triangle tip points left into the text.
				pa[0].X += LeftX;

				pa[0].Y = MarkerY;
				pa[1].X = pa[0].X;
				pa[1].Y = MarkerY + e.RulerFontHeight;
				pa[2].X = pa[0].X - e.RulerFontHeight / 2;
				pa[2].Y = MarkerY + e.RulerFontHeight / 2;

				if (e.ScrRtl)
				{
					for (n = 0; n < 3; n++)
						pa[n].X = RtlX(pa[n].X, 0, FrameNo);
				}

				gfx.FillPolygon(Brushes.LightGray, pa);
				gfx.DrawPolygon(Pens.Black, pa);

				if (DragTab && (e.CurSID < 0 || e.EditingParaStyle) && (slot = GetDragObjectSlot()) >= 0)
				{
					e.DragObj[slot].InUse = true;
					e.DragObj[slot].type = 6;
					e.DragObj[slot].id1 = e.CurPfmt;
					e.DragObj[slot].HotRectCount = 1;
					// For the right indent the tip (`pa[2]`) is the left edge of the hot rectangle
					// and the base is its right.
					e.DragObj[slot].HotRect[0].left = pa[2].X;
					e.DragObj[slot].HotRect[0].top = RulerOrgY + pa[0].Y;
					e.DragObj[slot].HotRect[0].right = pa[0].X;
					if (e.ScrRtl)
						SwapInts(ref e.DragObj[slot].HotRect[0].left, ref e.DragObj[slot].HotRect[0].right);

					e.DragObj[slot].HotRect[0].bottom = RulerOrgY + pa[1].Y;
					e.DragObj[slot].ObjPointCount = 3;
					for (n = 0; n < 3; n++)
						e.DragObj[slot].ObjPoint[n] = pa[n];
				}

			}
			else
			{
				// Each marker here is a pentagon: a point at `MarkerY` with a body `delta` pixels
				// wide on each side, reaching down to the lower band, or up to the upper band for
				// the first-line indent.
				Point[] pa = new Point[5];
				// For example, a ruler font height of 16 gives `HalfHeight` 8 and `delta` 8 / 2 +
				// 1 = 5, so each pentagon is 10 pixels wide.
				int delta = HalfHeight / 2 + 1;

				// left margin
				if (e.EditingParaStyle)
					pa[0].X = TwipsToScrX(e.StyleId[e.CurSID].LeftIndentTwips);
				else
					pa[0].X = e.PfmtId[e.CurPfmt].LeftIndent;
				pa[0].X += LeftX;
				pa[0].Y = MarkerY;
				pa[1].X = pa[0].X - delta;
				pa[1].Y = pa[0].Y + delta;
				pa[2].X = pa[1].X;
				pa[2].Y = rect.bottom - HalfHeight;
				pa[3].X = pa[0].X + delta;
				pa[3].Y = pa[2].Y;
				pa[4].X = pa[3].X;
				pa[4].Y = pa[1].Y;

				if (e.ScrRtl)
				{
					for (n = 0; n < 5; n++)
						pa[n].X = RtlX(pa[n].X, 0, FrameNo);
				}

				gfx.FillPolygon(Brushes.LightGray, pa);
				gfx.DrawPolygon(Pens.Black, pa);

				if (DragTab && (e.CurSID < 0 || e.EditingParaStyle) && (slot = GetDragObjectSlot()) >= 0)
				{
					e.DragObj[slot].InUse = true;
					e.DragObj[slot].type = 5;
					e.DragObj[slot].id1 = e.CurPfmt;
					e.DragObj[slot].HotRectCount = 1;
					// The pentagon is symmetric about `pa[0].X`, so its hot rectangle stays
					// ordered after RTL mirroring and no swap is needed.
					e.DragObj[slot].HotRect[0].left = pa[0].X - delta;
					e.DragObj[slot].HotRect[0].top = RulerOrgY + pa[0].Y;
					e.DragObj[slot].HotRect[0].right = pa[0].X + delta;
					e.DragObj[slot].HotRect[0].bottom = RulerOrgY + pa[2].Y;
					e.DragObj[slot].ObjPointCount = 5;
					for (n = 0; n < 5; n++)
						e.DragObj[slot].ObjPoint[n] = pa[n];
				}

				// first line indent
				if (e.EditingParaStyle)
					pa[0].X = TwipsToScrX(e.StyleId[e.CurSID].LeftIndentTwips + e.StyleId[e.CurSID].FirstIndentTwips);
				else
					pa[0].X = e.PfmtId[e.CurPfmt].LeftIndent + e.PfmtId[e.CurPfmt].FirstIndent;
				pa[0].X += LeftX;
				pa[0].Y = MarkerY;
				// The first-line indent pentagon points downward at `MarkerY`, with its body in
				// the upper half of the ruler.
				pa[1].X = pa[0].X - delta;
				pa[1].Y = pa[0].Y - delta;
				pa[2].X = pa[1].X;
				pa[2].Y = rect.top + HalfHeight;
				pa[3].X = pa[0].X + delta;
				pa[3].Y = pa[2].Y;
				pa[4].X = pa[3].X;
				pa[4].Y = pa[1].Y;

				if (e.ScrRtl)
				{
					for (n = 0; n < 5; n++)
						pa[n].X = RtlX(pa[n].X, 0, FrameNo);
				}

				gfx.FillPolygon(Brushes.LightGray, pa);
				gfx.DrawPolygon(Pens.Black, pa);

				if (DragTab && (e.CurSID < 0 || e.EditingParaStyle) && (slot = GetDragObjectSlot()) >= 0)
				{
					e.DragObj[slot].InUse = true;
					e.DragObj[slot].type = 7;
					e.DragObj[slot].id1 = e.CurPfmt;
					e.DragObj[slot].HotRectCount = 1;
					e.DragObj[slot].HotRect[0].left = pa[0].X - delta;
					// Because this shape extends upward, the top of the hot rectangle comes from
					// `pa[2]` and the bottom from the point at `MarkerY`.
					e.DragObj[slot].HotRect[0].top = RulerOrgY + pa[2].Y;
					e.DragObj[slot].HotRect[0].right = pa[0].X + delta;
					e.DragObj[slot].HotRect[0].bottom = RulerOrgY + pa[0].Y;
					e.DragObj[slot].ObjPointCount = 5;
					for (n = 0; n < 5; n++)
						e.DragObj[slot].ObjPoint[n] = pa[n];
				}

				// right margin
				if (e.EditingParaStyle)
					pa[0].X = TerWrapWidth(line, -1) - TwipsToScrX(e.StyleId[e.CurSID].RightIndentTwips);
				else
					pa[0].X = TerWrapWidth(line, -1) - e.PfmtId[e.CurPfmt].RightIndent;
				pa[0].X += LeftX;
				pa[0].Y = MarkerY;
				pa[1].X = pa[0].X - delta;
				pa[1].Y = pa[0].Y + delta;
				pa[2].X = pa[1].X;
				pa[2].Y = rect.bottom - HalfHeight;
				pa[3].X = pa[0].X + delta;
				pa[3].Y = pa[2].Y;
				pa[4].X = pa[3].X;
				pa[4].Y = pa[1].Y;

				if (e.ScrRtl)
				{
					for (n = 0; n < 5; n++)
						pa[n].X = RtlX(pa[n].X, 0, FrameNo);
				}

				gfx.FillPolygon(Brushes.LightGray, pa);
				gfx.DrawPolygon(Pens.Black, pa);

				if (DragTab && (e.CurSID < 0 || e.EditingParaStyle) && (slot = GetDragObjectSlot()) >= 0)
				{
					e.DragObj[slot].InUse = true;
					e.DragObj[slot].type = 6;
					e.DragObj[slot].id1 = e.CurPfmt;
					e.DragObj[slot].HotRectCount = 1;
					e.DragObj[slot].HotRect[0].left = pa[0].X - delta;
					e.DragObj[slot].HotRect[0].top = RulerOrgY + pa[0].Y;
					e.DragObj[slot].HotRect[0].right = pa[0].X + delta;
					e.DragObj[slot].HotRect[0].bottom = RulerOrgY + pa[2].Y;
					e.DragObj[slot].ObjPointCount = 5;
					for (n = 0; n < 5; n++)
						e.DragObj[slot].ObjPoint[n] = pa[n];
				}
			}

			// Where the horizontal and vertical rulers meet, a corner box is drawn at the vertical
			// ruler's x position; it shows and lets the user change the default tab type.
			if (e.ShowVRuler)
			{
				Pen TabPen = null;

				brush = e.ToolbarBrush != null ? e.ToolbarBrush : Brushes.LightGray;

				rect2 = rect;
				rect2.top = rect2.top + 1;

				rect2.left = e.TerWinOrgX - (e.TerWinRect.left - e.VRulerRect.left);
				rect2.right = rect2.left + (e.VRulerRect.right - e.VRulerRect.left);

				gfx.FillRectangle(brush, new Rectangle(rect2.left, rect2.top, rect2.right - rect2.left, rect2.bottom + 1 - rect2.top));

				// The box outline is inset by half a font height on every side from the corner
				// area.
				rect2.left = rect2.left + HalfHeight;
				rect2.right = rect2.right - HalfHeight;
				rect2.top = rect2.top + HalfHeight;
				rect2.bottom = rect2.bottom - HalfHeight;
				DrawShadowLine(gfx, rect2.left, rect2.top, rect2.right, rect2.top, BlackPen, WhitePen);
				DrawShadowLine(gfx, rect2.left, rect2.bottom, rect2.right, rect2.bottom, BlackPen, WhitePen);
				DrawShadowLine(gfx, rect2.left, rect2.top, rect2.left, rect2.bottom, BlackPen, WhitePen);
				DrawShadowLine(gfx, rect2.right, rect2.top, rect2.right, rect2.bottom, BlackPen, WhitePen);

				// draw default tab char
				int width, height, ds, ofs;
				float fx;

				width = rect2.right - rect2.left;
				// The glyph is scaled to the inset box in thirteenths: a 26-pixel-wide box gives
				// `ds` = 10, and a 13-pixel-high box gives `ofs` = 5.
				ds = 5 * width / 13;
				height = rect2.bottom - rect2.top;
				ds = 5 * width / 13;
				ofs = 5 * height / 13;

				TabPen = new Pen(Color.Black, 2);

				// `DefTabType` values 0 to 3 draw the same foot shapes as tab types 0 to 3 above;
				// any other value leaves the box empty.
				if (e.DefTabType == 0)
				{
					fx = rect2.left + ds;
					y = rect2.top + 2 * ofs;
					DrawShadowLine(gfx, (int)fx, y, (int)fx + ds, y, TabPen, null);
					DrawShadowLine(gfx, (int)fx, y, (int)fx, y - ofs, TabPen, null);
				}
				else if (e.DefTabType == 1)
				{
					fx = rect2.left + 2 * ds;
					y = rect2.top + 2 * ofs;
					DrawShadowLine(gfx, (int)fx, y, (int)fx - ds, y, TabPen, null);
					DrawShadowLine(gfx, (int)fx, y, (int)fx, y - ofs, TabPen, null);
				}
				else if (e.DefTabType == 2)
				{
					fx = rect2.left + 7 * ds / 5;
					y = rect2.top + 2 * ofs;
					DrawShadowLine(gfx, (int)fx - 3 * ds / 5, y, (int)fx + 4 * ds / 5, y, TabPen, null);
					DrawShadowLine(gfx, (int)(fx), y, (int)(fx), y - ofs, TabPen, null);
				}
				else if (e.DefTabType == 3)
				{
					fx = rect2.left + 7 * ds / 5;
					y = rect2.top + 2 * ofs;
					DrawShadowLine(gfx, (int)fx - 3 * ds / 5, y, (int)fx + 4 * ds / 5, y, TabPen, null);
					DrawShadowLine(gfx, (int)(fx), y, (int)(fx), y - ofs, TabPen, null);
					DrawShadowLine(gfx, (int)fx + 2 * ds / 5, y - 3 * ofs / 5, (int)fx + 4 * ds / 5, y - 4 * ofs / 5, TabPen, null);
				}

				if (TabPen != null)
					TabPen.Dispose();

				// The slot reserved at the start is registered only here, with the box's bounds as
				// its hot rectangle.
				if ((slot = DefTabSlot) >= 0)
				{
					e.DragObj[slot].InUse = true;
					e.DragObj[slot].type = 9;
					e.DragObj[slot].HotRectCount = 1;
					e.DragObj[slot].HotRect[0].left = rect2.left;
					e.DragObj[slot].HotRect[0].top = RulerOrgY + rect2.top;
					e.DragObj[slot].HotRect[0].right = rect2.right;
					e.DragObj[slot].HotRect[0].bottom = RulerOrgY + rect2.bottom;
				}
			}

			SetBkMode(gfx, tc.OPAQUE);

			// Only the ruler band is copied: the bitmap's used area is placed at the ruler's
			// position in window coordinates, mapped back through the window origin.
			e.TerGr.DrawImage(bmp, new Rectangle(rect.left, e.TerWinOrgY + rect.top - (e.TerWinRect.top - e.RulerRect.top), BmWidth, rect.bottom - rect.top), new Rectangle(0, rect.top, BmWidth, rect.bottom - rect.top), GraphicsUnit.Pixel);

			gfx.Dispose();
			bmp.Dispose();

			TerResetClipRgn();

			// `ScrRtl` is reset so later drawing code that reads it does not inherit this line's
			// direction.
			e.ScrRtl = false;
		}

		/// <summary>
		/// Draws the vertical ruler beside the text window. It returns early when the vertical
		/// ruler is hidden, when `OpDCIsOpen` reports the surface busy, or when the ruler has no
		/// height. `CanPostpone` is not read.
		/// </summary>
		internal void DrawVRuler(bool CanPostpone)
		{
			int BodyTop, PageTop, BodyHeight, PageHeight;
			RECT rct, rct2;
			Pen pen, pen2;
			Brush brush;
			int sect;
			Bitmap bmp;
			Graphics gfx;
			int height;

			if (!e.ShowVRuler)
				return;

			if (OpDCIsOpen(e.TerGr))
				return;

			// `ScrResY` scales section page heights and margins into screen pixels, just as
			// `ScrResX` scales widths in `DrawHRuler`.
			int mheight = e.ScrResY;
			int vheight = e.VRulerRect.bottom - e.VRulerRect.top;
			if (!(vheight > 0))
				return;

			TerResetClipRgn();

			rct = new RECT();
			rct.left = 0;
			rct.right = rct.left + (e.VRulerRect.right - e.VRulerRect.left);
			// `rct` is in document y coordinates, so the page positions computed below can be
			// compared with it directly. The translate by `-rct.top` maps it to bitmap row 0.
			rct.top = e.TerWinOrgY - (e.TerWinRect.top - e.VRulerRect.top);
			rct.bottom = rct.top + vheight;

			bmp = new Bitmap(rct.right - rct.left + 1, rct.bottom - rct.top + 1, e.TerGr);
			gfx = Graphics.FromImage(bmp);
			gfx.ResetTransform();
			gfx.TranslateTransform(-rct.left, -rct.top);

			SetTextColor(gfx, Color.Black);
			SetBkMode(gfx, tc.TRANSPARENT);

			pen = Pens.Black;
			pen2 = Pens.White;

			if (IsSameColor(e.TextDefBkColor, tc.CLR_WHITE))
				brush = Brushes.White;
			else
				brush = new SolidBrush(e.TextDefBkColor);

			gfx.FillRectangle(brush, new Rectangle(rct.left, rct.top, rct.right + 2 - rct.left, rct.bottom + 1 - rct.top));

			if (!IsSameColor(e.TextDefBkColor, tc.CLR_WHITE))
				brush.Dispose();

			// Page layout is used only for wrapped, page-mode, non-fitted views; otherwise the
			// whole visible window is treated as one page with no margins.
			if (e.TerArg.WordWrap && e.TerArg.PageMode && !e.TerArg.FittedView)
			{
				// On the first page of the frame list the page starts at 0; later pages start at
				// the y of the frame recorded in `FirstPage2Frame`.
				PageTop = (e.CurPage == e.FirstFramePage ? 0 : e.frame[e.FirstPage2Frame].y);
				if (e.BorderShowing)
					PageTop += UnitToScrY(e.TopBorderHeight);

				sect = e.PageInfo[e.CurPage].TopSect;

				PageHeight = (int)(e.TerSect1[sect].PgHeight * mheight);

				// When headers and footers or borders show, the page keeps its full height and the
				// body is inset by the margins. Otherwise the margins are removed from the page
				// height, and the body and page coincide.
				if (e.ViewPageHdrFtr || e.BorderShowing)
				{
					BodyTop = PageTop + (int)(e.TerSect[sect].TopMargin * mheight);
					BodyHeight = PageHeight - (int)(mheight * (e.TerSect[sect].TopMargin + e.TerSect[sect].BotMargin));
				}
				else
				{
					PageHeight -= (int)(mheight * (e.TerSect[sect].TopMargin + e.TerSect[sect].BotMargin));
					BodyTop = PageTop;
					BodyHeight = PageHeight;
				}
			}
			else
			{
				BodyTop = PageTop = e.TerWinOrgY;
				BodyHeight = PageHeight = e.TerWinHeight;
			}

			// `height` is half the ruler font height; it sets the width of the side strips and the
			// x at which markers start.
			height = e.RulerFontHeight / 2;

			brush = (e.ToolbarBrush != null ? e.ToolbarBrush : Brushes.LightGray);

			// Paint above page
			if (PageTop > rct.top)
			{
				// The area above the page is filled with the toolbar color, clipped to the bitmap
				// when the page top falls below the ruler's bottom.
				rct2 = rct;
				if (PageTop < rct2.bottom)
					rct2.bottom = PageTop;

				gfx.FillRectangle(brush, new Rectangle(rct2.left, rct2.top, rct2.right - rct2.left + 2, rct2.bottom - rct2.top + 1));
			}

			// Paint below page
			if (PageTop + PageHeight < rct.bottom)
			{
				rct2 = rct;
				if (PageTop + PageHeight > rct2.top)
					rct2.top = PageTop + PageHeight;

				gfx.FillRectangle(brush, new Rectangle(rct2.left, rct2.top, rct2.right - rct2.left + 2, rct2.bottom - rct2.top + 1));
			}

			// Paint above body
			if (BodyTop > PageTop)
			{
				// The top margin band between the page top and the body top is shaded gray.
				rct2 = rct;
				rct2.top = PageTop;
				rct2.bottom = BodyTop;
				gfx.FillRectangle(Brushes.Gray, new Rectangle(rct2.left, rct2.top, rct2.right - rct2.left + 2, rct2.bottom - rct2.top + 1));

				// Paint below body
				if (BodyTop > PageTop)
				{
					// The bottom margin band runs from the end of the body to the end of the page.
					rct2 = rct;
					rct2.top = BodyTop + BodyHeight;
					rct2.bottom = PageTop + PageHeight;
					gfx.FillRectangle(Brushes.Gray, new Rectangle(rct2.left, rct2.top, rct2.right - rct2.left + 2, rct2.bottom - rct2.top + 1));
				}
			}

			// Paint the side strips along the page
			rct2 = rct;
			// Thin strips along both sides of the page use the toolbar brush, framing the scale
			// area between them.
			rct2.top = PageTop;
			rct2.bottom = rct2.top + PageHeight;
			rct2.right = height;
			gfx.FillRectangle(brush, new Rectangle(rct2.left, rct2.top, rct2.right - rct2.left + 2, rct2.bottom - rct2.top + 1));

			rct2.right = rct.right;
			rct2.left = rct2.right - height - 1;
			gfx.FillRectangle(brush, new Rectangle(rct2.left, rct2.top, rct2.right - rct2.left + 2, rct2.bottom - rct2.top + 1));

			// `DrawVRulerMarkers` is called twice from the same x and body top: once toward the
			// page bottom with the regular ruler font, and once toward the page top with the bold
			// font.
			DrawVRulerMarkers(gfx, rct.left + height, BodyTop, PageTop + PageHeight, e.RulerFont, pen, pen2);
			DrawVRulerMarkers(gfx, rct.left + height, BodyTop, PageTop, e.RulerFontBold, pen, pen2);

			SetBkMode(gfx, tc.OPAQUE);

			int width = rct.right - rct.left + 1;
			int rctheight = rct.bottom - rct.top + 1;

			e.TerGr.DrawImage(bmp,
				new Rectangle(e.TerWinOrgX - (e.TerWinRect.left - e.VRulerRect.left), e.TerWinOrgY - (e.TerWinRect.top - e.VRulerRect.top), width, rctheight),
				new Rectangle(0, 0, width, rctheight), GraphicsUnit.Pixel);

			gfx.Dispose();
			bmp.Dispose();

			TerResetClipRgn();

			// After drawing, the pending flag is cleared and the page just drawn is recorded in
			// `VRulerPage`.
			e.VRulerPending = false;
			e.VRulerPage = e.CurPage;
		}
	}
}
