/*
 * Paints the window's background picture, chooses the text colors and transparency used for
 * drawing, and draws window margins, frame borders, HTML-style cell borders and lines between
 * columns. DeleteTextMap either copies a cached window-sized background bitmap to the screen or
 * builds that cache with PaintBkPict. PaintBkPict fills a buffer when needed and hands placement
 * to BkPictOut, which draws the picture once, tiles it, or draws it once and fills the rest with
 * the page color. SetFont records the current format and calls SetColor, which layers text,
 * highlight, paragraph, frame, page, shading, revision and protection colors before setting the
 * GDI colors and background mode. All methods share state through the fields of e.
 */
using System;
using System.Runtime.InteropServices;
using tc = CalvoTia.TE.GUIUtilities;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Imaging;
using CalvoTia.TE;

namespace CalvoTia.TE
{
	internal partial class CDraw: COp
	{
		/// <summary>
		/// Only acts when RedrawBackground is set and a background picture exists. If the cache
		/// bitmap BkPictBM exists, it is copied to the window, but only when there is no buffer
		/// graphics. Otherwise the picture is painted and then captured from BufBM into a new
		/// BkPictBM. PaintFlag is set to 4 on every path.
		/// </summary>
		internal bool DeleteTextMap(bool RedrawBackground)
		{
			dm("DeleteTextMap");
			if (RedrawBackground && e.BkPictId > 0)
			{
				if (True(e.BkPictBM))
				{
					if (e.BufGr == null)
					{
						// The cached bitmap is window-sized, so the source starts at 0,0 and the
						// destination is shifted by the window origin.
						e.TerGr.DrawImage(e.BkPictBM, new Rectangle(e.TerWinOrgX, e.TerWinOrgY, e.TerWinWidth, e.TerWinHeight), new Rectangle(0, 0, e.TerWinWidth, e.TerWinHeight), GraphicsUnit.Pixel);
						if (e.CaretEnabled && !e.CaretHidden)
							ShowCaret(e.hTerWnd);
					}
				}
				else
				{
					// A zero-sized window skips caching, because a Bitmap with zero width or
					// height cannot be created.
					if (e.TerWinWidth > 0 && e.TerWinHeight > 0)
					{
						Graphics gr = (True(e.BufGr)) ? e.BufGr : e.TerGr;
						Graphics gr1;
						PaintBkPict(gr);
						if ((e.BkPictBM = new Bitmap(e.TerWinWidth, e.TerWinHeight, e.TerGr)) != null)
						{
							// gr1 is kept in BkPictGr and is not disposed. Its HDC stays acquired
							// through GetHdc, a new GDI bitmap from GetHbitmap is selected into
							// it, and the object it replaces is kept in hPrevBkPictBM.
							gr1 = Graphics.FromImage(e.BkPictBM);
							gr1.DrawImage(e.BufBM, new Rectangle(0, 0, e.TerWinWidth, e.TerWinHeight), new Rectangle(0, 0, e.TerWinWidth, e.TerWinHeight), GraphicsUnit.Pixel);
							e.BkPictGr = gr1;
							e.hBkPictDC = e.BkPictGr.GetHdc();
							e.hBkPictBM = e.BkPictBM.GetHbitmap();
							e.hPrevBkPictBM = SelectObject(e.hBkPictDC, e.hBkPictBM);
							if (e.CaretEnabled && !e.CaretHidden)
								ShowCaret(e.hTerWnd);
						}
					}
				}
			}
			e.PaintFlag = 4;
			return true;
		}


		/// <summary>
		/// Returns true at once when there is no background picture. A WMF picture is first laid on
		/// a page-color fill. When the target is the window or the buffer, that work is done in a
		/// temporary bitmap, which is then copied to the target. Other pictures drawn to the window
		/// or buffer go straight to BkPictOut at the window origin.
		/// </summary>
		internal bool PaintBkPict(Graphics gr)
		{
			RECT rc = new RECT();
			Graphics autog = null;
			Graphics gg = gr;
			Bitmap BufBM = null;
			dm("PaintBkPict");

			if (e.BkPictId == 0)
				return true;
			// The picture format is told apart by comparing its GUID with the WMF format GUID.
			if (e.TerFont[e.BkPictId].ImageType == ImageFormat.Wmf.Guid)
			{
				if (gr == e.TerGr || gr == e.BufGr)
				{
					if ((BufBM = new Bitmap(e.TerWinWidth, e.TerWinHeight, e.TerGr)) == null)
						return false;
					if ((autog = Graphics.FromImage(BufBM)) == null)
						return false;
					gg = autog;
				}
				// rc covers the whole window from 0,0. With an empty string, ExtTextOut with
				// ETO_OPAQUE only fills rc with the background color, which here is the page
				// color.
				rc.top = rc.left = 0;
				rc.right = rc.left + e.TerWinWidth;
				rc.bottom = rc.top + e.TerWinHeight;
				SetBkColor(gg, PageColor());
				ExtTextOut(gg, 0, 0, ETO_OPAQUE, rc, null, 0, null);
			}
			// The caret is hidden while drawing straight onto the window or buffer, and shown
			// again afterwards.
			if (gg == e.TerGr || gg == e.BufGr)
			{
				if (e.CaretEnabled && !e.CaretHidden)
					HideCaret(e.hTerWnd);
				BkPictOut(gg, e.TerWinOrgX, e.TerWinOrgY);
				if (e.CaretEnabled && !e.CaretHidden)
					ShowCaret(e.hTerWnd);
			}
			else
			{
				// While drawing into a bitmap or another target, TerWinRect and the origin are
				// swapped for rc and 0,0, so BkPictOut and the clip helpers work in target
				// coordinates. They are restored right after.
				RECT save = e.TerWinRect;
				int savex = e.TerWinOrgX;
				int savey = e.TerWinOrgY;
				e.TerWinRect = rc;
				e.TerWinOrgY = e.TerWinOrgX = 0;
				BkPictOut(gg, 0, 0);
				e.TerWinRect = save;
				e.TerWinOrgX = savex;
				e.TerWinOrgY = savey;
				// The composed temporary bitmap is copied back only when one was created for a
				// window or buffer target.
				if (True(autog) && True(BufBM) && (gr == e.TerGr || gr == e.BufGr))
				{
					if (e.CaretEnabled && !e.CaretHidden)
						HideCaret(e.hTerWnd);
					gr.DrawImage(BufBM, new Rectangle(e.TerWinOrgX, e.TerWinOrgY, e.TerWinWidth, e.TerWinHeight),
						new Rectangle(0, 0, e.TerWinWidth, e.TerWinHeight), GraphicsUnit.Pixel);
					if (e.CaretEnabled && !e.CaretHidden)
						ShowCaret(e.hTerWnd);
				}
			}
			// Only the temporary objects are disposed. The caller's gr stays alive.
			if (True(autog))
			{
				autog.Dispose();
			}
			if (BufBM != null)
				BufBM.Dispose();
			return true;
		}

		/// <summary>
		/// The picture size comes from the TerFont entry: the width from CharWidth[24] and the
		/// height from height. A zero size draws nothing. BkPictFlag 1 draws one copy at x,y, and 2
		/// tiles the window. Any other value draws one copy and fills the uncovered area with the
		/// page color.
		/// </summary>
		internal bool BkPictOut(Graphics gr, int x, int y)
		{
			int PictWidth = e.TerFont[e.BkPictId].CharWidth[24];
			int PictHeight = e.TerFont[e.BkPictId].height;
			dm("BkPictOut");

			if (PictWidth == 0 || PictHeight == 0)
				return true;
			if (e.BkPictFlag == 1)
				PictOut(gr, x, y, PictWidth, PictHeight, e.BkPictId, 1, -1, false);
			else if (e.BkPictFlag == 2)
			{
				// Tiles step by the size minus one, so neighbours overlap by a pixel. Example:
				// width 100, x 0 and window width 250 give tiles at 0, 99 and 198; the next would
				// be at 297, which is past the end.
				int endx = x + e.TerWinWidth;
				int endy = y + e.TerWinHeight;
				int ix, iy;
				// ClipAll notes whether bit 65536 was already set. The loop sets it after each
				// tile, and it is cleared afterwards only if it was clear before, so the caller's
				// setting survives.
				bool ClipAll = True(e.TerFlags & 65536);
				// Clipping to the window cuts off tiles that run past its edges.
				TerSetClipRgn();
				for (iy = y; (iy < endy); )
				{
					for (ix = x; (ix < endx); )
					{
						PictOut(gr, ix, iy, PictWidth, PictHeight, e.BkPictId, 1, -1, false);
						ix += PictWidth;
						if (PictWidth > 1)
							ix--;
						e.TerFlags |= 65536;
					}
					iy += PictHeight;
					if (PictHeight > 1)
						iy--;
				}
				if (!ClipAll)
					e.TerSetFlags(false, 65536);
				TerResetClipRgn();
			}
			else
			{
				PictOut(gr, x, y, PictWidth, PictHeight, e.BkPictId, 1, -1, false);
				if (gr == e.TerGr || gr == e.BufGr)
				{
					RECT rc;
					// The right strip spans only the picture's height, and the bottom strip spans
					// the full width below it, so together they cover the rest without overlap.
					// Example: an 800x600 window with a 300x200 picture gives 300..800 by 0..200
					// and 0..800 by 200..600.
					if (PictWidth < e.TerWinWidth)
					{
						rc.left = x + PictWidth;
						rc.right = x + e.TerWinWidth;
						rc.top = y;
						rc.bottom = y + PictHeight;
						SetBkColor(gr, PageColor());
						ExtTextOut(gr, 0, 0, ETO_OPAQUE, rc, null, 0, null);
					}
					if (PictHeight < e.TerWinHeight)
					{
						rc.left = x;
						rc.right = x + e.TerWinWidth;
						rc.top = y + PictHeight;
						rc.bottom = y + e.TerWinHeight;
						SetBkColor(gr, PageColor());
						ExtTextOut(gr, 0, 0, ETO_OPAQUE, rc, null, 0, null);
					}
				}
			}
			return true;
		}


		/// <summary>
		/// The clip rectangle starts at the window origin and takes TerWinRect's size. It is left
		/// unchanged when OpDCIsOpen reports TerGr open, and TerResetClipRgn uses the same test.
		/// </summary>
		internal bool TerSetClipRgn()
		{
			Rectangle rc;
			bool retval = true;
			rc = new Rectangle(e.TerWinOrgX, e.TerWinOrgY, e.TerWinRect.right - e.TerWinRect.left,
				e.TerWinRect.bottom - e.TerWinRect.top);
			if (!OpDCIsOpen(e.TerGr))
				e.TerGr.Clip = new Region(rc);
			return retval;
		}

		internal bool TerResetClipRgn()
		{
			if (OpDCIsOpen(e.TerGr))
				return true;
			e.TerGr.ResetClip();
			return true;
		}

		/// <summary>
		/// Area 'N' skips color selection. CurFmtId is recorded before the style-bit-128 test, so
		/// such formats become current without selecting a font. While printing, the font comes
		/// from PrtFont at the same index.
		/// </summary>
		internal bool SetFont(Graphics gr, ushort fmt, char area)
		{
			if (area != 'N')
				SetColor(gr, area, fmt);
			e.CurFmtId = fmt;
			if (True(e.TerFont[fmt].style & 128))
				return true;
			if (e.InPrinting)
			{
				e.TerCurFont = e.PrtFont[fmt].font;
				e.hTerCurFont = e.PrtFont[fmt].hFont;
			}
			else
			{
				e.TerCurFont = e.TerFont[fmt].font;
				e.hTerCurFont = e.TerFont[fmt].hFont;
			}
			OurSetFont(gr, e.hTerCurFont);
			return true;
		}

		internal bool SetColor(Graphics gr, char area, int font)
		{
			Color FgColor, BkColor, FrameBkColor;
			int Shade;
			byte r, g, b;
			bool NoShadeValue = true;
			bool WatermarkSet = false;
			// CurFrame is clamped to 0 so the frame lookups below use a valid index.
			if (e.CurFrame < 0)
				e.CurFrame = 0;
			if (e.CurFrame >= 0)
			{
				// A watermark needs any of the bits 0x20080 together with a nonzero FillPattern.
				// Any positive FillOpacity turns off NoShadeValue, which disables the automatic
				// white text below.
				int ii = e.frame[e.CurFrame].ParaFrameId;
				if (ii > 0 && ii < e.TotalParaFrames
					&& True((e.ParaFrame[ii].flags & 0x20080)))
					WatermarkSet = (e.ParaFrame[ii].FillPattern != 0);
				if (ii > 0 && e.ParaFrame[ii].FillOpacity > 0)
					NoShadeValue = false;
			}
			// The background falls back from the text background to the highlight, then the
			// paragraph color, then the page color. Each step is taken only while the color so far
			// is white.
			BkColor = e.TerFont[font].TextBkColor;
			if (IsSameColor(BkColor, tc.CLR_WHITE))
				BkColor = e.TerFont[font].HilightColor;
			if (IsSameColor(BkColor, tc.CLR_WHITE))
				BkColor = e.ParaBackColor;
			if (IsSameColor(BkColor, tc.CLR_WHITE))
				BkColor = PageColor();
			// Area 'P' uses the paragraph color or the page color, and is then handled as 'T'.
			if (area == 'P')
			{
				if (e.ParaBackColor != tc.CLR_WHITE)
					BkColor = e.ParaBackColor;
				else
					BkColor = PageColor();
				area = 'T';
			}
			FrameBkColor = e.FrameBkColor;
			if (FrameBkColor == tc.CLR_WHITE)
				FrameBkColor = PageColor();
			// The frame background replaces the text background only when it resolved to the page
			// color, the area is T or H, and the paragraph has no shading or color.
			if ((e.FrameShading != 0 || FrameBkColor != PageColor() || True(e.PaintFrameFlags & 0x400))
				&& BkColor == PageColor()
				&& (area == 'T' || area == 'H')
				&& e.ParaShading == 0
				&& e.ParaBackColor == tc.CLR_WHITE)
			{
				if (e.FrameShading == -1)
					BkColor = FrameBkColor;
				else if (FrameBkColor != PageColor() || True(e.PaintFrameFlags & 0x400))
				{
					// Darkens by the shade percent. Example: frame color (200,100,50) at shade 25
					// becomes (150,75,37), since 50*75/100 truncates to 37.
					int NewShade = e.FrameShading >= 0 ? e.FrameShading : 0;
					r = (byte)(FrameBkColor.R * (100 - NewShade) / 100);
					g = (byte)(FrameBkColor.G * (100 - NewShade) / 100);
					b = (byte)(FrameBkColor.B * (100 - NewShade) / 100);
					BkColor = ToColor(r, g, b);
				}
				else
				{
					// The gray level is inverted, so more shading gives a darker gray. Example:
					// shade 20 gives 51, and ~51&0xff gives 204, so the color is (204,204,204).
					Shade = (e.FrameShading) * 255 / 100;
					if (Shade > 255)
						Shade = 255;
					Shade = ~Shade & 0xff;
					BkColor = ToColor(Shade, Shade, Shade);
					if (e.FrameShading < 80) // for readability of small text
						NoShadeValue = false;
				}
			}
			if (e.FullCellHilight)
				area = 'H';
			FgColor = e.TerFont[font].TextColor;
			if (!e.HideChanges)
			{
				if (True(e.TerFont[font].InsRev))
					FgColor = e.reviewer[e.TerFont[font].InsRev].InsColor;
				if (True(e.TerFont[font].DelRev))
					FgColor = e.reviewer[e.TerFont[font].DelRev].DelColor;
			}
			if (e.PageBkColor != tc.CLR_WHITE)
				NoShadeValue = false;
			// Auto-colored text turns white when the background's R+G+B is at most 192. Example:
			// (64,64,64) sums to 192, so the text becomes white.
			if (FgColor == tc.CLR_AUTO && False(e.TerFlags3 & 0x20000000)
				&& NoShadeValue)
			{
				// to make hilight text readable
				Shade = BkColor.R + BkColor.G + BkColor.B;
				if (!(Shade > 192))
					FgColor = tc.CLR_WHITE;
			}
			if (FgColor == tc.CLR_BLACK || FgColor == tc.CLR_AUTO)
				FgColor = e.TextDefColor;
			// Read-only mode with TerFlags3 bit 16 turns black text gray 128 and XORs other colors
			// with PROTECT_COLOR. The other listed states lighten the text by 40 percent instead.
			if (area == 'T')
			{
				if (e.TerArg.ReadOnly && True(e.TerFlags3 & 16))
				{
					if (FgColor == Color.Black)
						FgColor = ToColor(128, 128, 128);
					else
						FgColor = XOrColor(FgColor, tc.PROTECT_COLOR);
				}
				else if ((True(e.TerFont[font].style & 512) && e.ModifyProtectColor)
					|| (e.TerArg.ReadOnly && True(e.TerFlags3 & 16))
					|| True(e.TerOpFlags & 1024)
					|| (True(e.frame[e.CurFrame].flags & 16384) && e.ModifyProtectColor && False(e.TerFlags3 & 0x20000000))
					|| (e.ViewPageHdrFtr && !e.EditPageHdrFtr && True(e.PfmtId[e.CurPfmt].flags & PAGE_HDR_FTR) && False(e.TerFlags3 & 0x20000000))
					|| e.CurSID >= 0
					)
				{
					FgColor = GetLighterColor(FgColor, 40);
				}
			}
			else if (area == 'H')
			{
				// In highlight areas both colors are reversed. Protected text is XORed with
				// PROTECT_COLOR first.
				if ((True(e.TerFont[font].style & 512) && e.ModifyProtectColor))
					FgColor = ReverseColor(XOrColor(FgColor, tc.PROTECT_COLOR));
				else
					FgColor = ReverseColor(FgColor);
				BkColor = ReverseColor(BkColor);
			}
			else if (area == 'S')
			{
				FgColor = e.StatusColor;
				BkColor = e.StatusBkColor;
			}
			if (True(e.TerFont[font].style & 0x400000))
				FgColor = EmbossColor(FgColor, BkColor);
			// With shading and a white paragraph color, the gray level is
			// ParaShading*255/MAX_RTF_GROUPS, capped at 255. Levels from 104 to 152 snap to 104.
			// That gray is XORed into the background, with the page color treated as white. Text
			// in font 0's color is XORed too at shading 80 or more, except HTML links.
			if (True(e.ParaShading) && e.ParaBackColor == tc.CLR_WHITE)
			{
				Shade = e.ParaShading * 255 / MAX_RTF_GROUPS;

				if (Shade > 255)
					Shade = 255;
				if (Shade >= 104 && Shade <= 152) // 1/4 and 1/2 gray
					Shade = 104;

				Color ShadeColor = ToColor(Shade, Shade, Shade);
				if ((!e.HtmlMode || False(e.TerFont[font].style & e.LinkStyle))
					&& FgColor == e.TerFont[0].TextColor && e.ParaShading >= 80)
					FgColor = XOrColor(FgColor, ShadeColor);
				if (BkColor == PageColor())
					BkColor = XOrColor(Color.White, ShadeColor);
				else
					BkColor = XOrColor(BkColor, ShadeColor);
			}
			else if (e.ParaShading != 0)
			{
				// With shading and a paragraph color, the level is subtracted from each background
				// channel, with a floor of 0.
				byte cb = (byte)(255 * e.ParaShading / MAX_RTF_GROUPS);
				r = BkColor.R;
				g = BkColor.G;
				b = BkColor.B;
				r = (byte)(r < cb ? 0 : r - cb);
				g = (byte)(g < cb ? 0 : g - cb);
				b = (byte)(b < cb ? 0 : b - cb);
				BkColor = ToColor(r, g, b);
			}
			if (True(e.ParaShading) || e.ParaBackColor != tc.CLR_WHITE)
			{
				// Auto counts as black here. Text that matches the background is reversed so that
				// it stays visible.
				Color FFgColor = (FgColor == tc.CLR_AUTO) ? tc.CLR_BLACK : FgColor;
				if (FFgColor == BkColor)
					FgColor = ReverseColor(BkColor);
			}

			// Dynamic and some fixed field ids get a gray 176 background, but only when the font's
			// highlight is white.
			if ((e.TerFont[font].FieldId > 0 && False(e.TerFlags9 & 512)
				&& IsDynField(e.TerFont[font].FieldId))
				|| e.TerFont[font].FieldId == 6
				|| ((e.TerFont[font].FieldId == 7 || e.TerFont[font].FieldId == 2) && False(e.TerFlags2 & 0x10000)))
			{
				if (IsSameColor(e.TerFont[font].HilightColor, tc.CLR_WHITE))
				{
					BkColor = ToColor(176, 176, 176);
				}
			}
			if (False(e.TerFlags9 & 32)
				&& HasComments(font))
				BkColor = e.CommentBkColor;

			// to make hilight text readable
			if (SameColorApprox(FgColor, BkColor) && !SameColorApprox(e.TerFont[font].TextColor, e.TerFont[font].TextBkColor))
			{
				FgColor = e.TerFont[font].TextColor;
			}

			SetTextColor(gr, FgColor);
			SetBkColor(gr, BkColor);
			e.CurForeColor = FgColor;
			e.CurBackColor = BkColor;
			// Transparency starts from EnableTransparent and goes opaque for a non-page background
			// or a watermark. TerOpFlags3 bit 2, a paragraph frame with flag 0x800000 and a fill
			// picture, or an opacity text box can each make it transparent again. The order
			// matters, because later rules override earlier ones.
			e.transparent = e.EnableTransparent;
			if (BkColor != PageColor())
				e.transparent = false;
			if (WatermarkSet) // do not make it transparent
				e.transparent = false;
			if (True(e.TerOpFlags3 & 2))
				e.transparent = true;

			if (e.frame[e.CurFrame].ParaFrameId > 0)
			{
				int pf = e.frame[e.CurFrame].ParaFrameId;
				if (True(e.ParaFrame[pf].flags & 0x800000)
					&& e.ParaFrame[pf].FillPict > 0)
					e.transparent = true;
			}
			if (!e.transparent && False(e.TerOpFlags3 & 1)
				&& IsOpacityTextBox(-e.CurFrame))
				e.transparent = true;


			SetBkMode(gr, (e.transparent) ? TRANSPARENT : OPAQUE);

			return true;

		}
		/// <summary>
		/// Adds the given percent of 255 to each channel and clamps at 255. Example: 40 percent
		/// adds 102, so (200,50,0) becomes (255,152,102).
		/// </summary>
		private Color GetLighterColor(Color color, int percent)
		{
			int r = color.R;
			int g = color.G;
			int b = color.B;
			r += 255 * percent / 100;
			g += 255 * percent / 100;
			b += 255 * percent / 100;
			if (r > 255) r = 255;
			if (g > 255) g = 255;
			if (b > 255) b = 255;
			return ToColor(r, g, b);
		}

		/// <summary>
		/// Changes the text color only when every channel is within 32 of the background. Each
		/// channel becomes half the background's, or half the text's when halving leaves it
		/// unchanged (a zero channel). Example: text (100,100,100) on (120,120,120) becomes
		/// (60,60,60).
		/// </summary>
		internal Color EmbossColor(Color ForeColor, Color BackColor)
		{
			// if forecolor & backcolor are similar - lighten up / darken down the forecolor
			int r = Math.Abs(BackColor.R - ForeColor.R);
			int g = Math.Abs(BackColor.G - ForeColor.G);
			int b = Math.Abs(BackColor.B - ForeColor.B);
			if (r <= 32 && g <= 32 && b <= 32)
			{
				r = BackColor.R / 2;
				if (r == BackColor.R) r = ForeColor.R / 2;
				g = BackColor.G / 2;
				if (g == BackColor.G) g = ForeColor.G / 2;
				b = BackColor.B / 2;
				if (b == BackColor.B) b = ForeColor.B / 2;
				ForeColor = ToColor(r, g, b);
			}
			return ForeColor;
		}

		/// <summary>
		/// Does nothing unless BorderMargin is on or print preview is active. The graphics state is
		/// saved and the transform reset, so the fills use raw device coordinates, and the state is
		/// restored at the end. Fills use TextBorderColor, and RedrawBorder is cleared afterwards.
		/// </summary>
		internal bool TerDrawBorder()
		{
			if (!e.TerArg.BorderMargin && !e.InPrintPreview)
				return true;
			RECT rc, term;
			GraphicsState gs = e.TerGr.Save();
			e.TerGr.ResetTransform();
			SetBkMode(e.TerGr, OPAQUE);
			SetBkColor(e.TerGr, e.TextBorderColor);
			TerResetClipRgn();

			term = e.TerRect;
			if (e.ShowVRuler)
				term.left = e.VRulerRect.right + 1;

			if (e.InPrintPreview)
			{
				// In preview the whole area below the toolbar is filled, after HideControl(-1).
				HideControl(-1);
				term.top = term.top + e.ToolBarHeight;
				ExtTextOut(e.TerGr, 0, 0, ETO_OPAQUE, term, null, 0, null);
			}
			else
			{
				// The usable area starts below the toolbar, or at the ruler's bottom when a ruler
				// is shown, and ends above the status bar.
				if (True(e.StatusBarHeight) || True(e.ToolBarHeight) || e.TerArg.ruler)
				{
					term.top = term.top + e.ToolBarHeight;
					if (e.TerArg.ruler)
						term.top = e.RulerRect.bottom;
					term.bottom = term.bottom - e.StatusBarHeight;
				}

				// Each strip is filled only where the area extends past TerWinRect on that side.
				// The top and bottom strips span the full width and the side strips the full
				// height, so corners can be filled twice.
				if (term.top < e.TerWinRect.top && term.left < term.right)
				{
					rc = term;
					rc.bottom = e.TerWinRect.top;
					ExtTextOut(e.TerGr, 0, 0, ETO_OPAQUE, rc, null, 0, null);
				}
				if (term.bottom > e.TerWinRect.bottom && term.left < term.right)
				{
					rc = term;
					rc.top = e.TerWinRect.bottom;
					ExtTextOut(e.TerGr, 0, 0, ETO_OPAQUE, rc, null, 0, null);
				}
				if (term.left < e.TerWinRect.left && term.top < term.bottom)
				{
					rc = term;
					rc.right = e.TerWinRect.left;
					ExtTextOut(e.TerGr, 0, 0, ETO_OPAQUE, rc, null, 0, null);
				}
				if (term.right > e.TerWinRect.right && term.top < term.bottom)
				{
					rc = term;
					rc.left = e.TerWinRect.right;
					ExtTextOut(e.TerGr, 0, 0, ETO_OPAQUE, rc, null, 0, null);
				}
			}
			e.TerGr.Restore(gs);
			e.RedrawBorder = false;
			return true;
		}

		/// <summary>
		/// Cells with flag 16 are skipped. On screen the lines are 1 pixel wide and use the stock
		/// pens. For print they are 15 twips wide and new pens are made; free1 and free2 mark which
		/// pens this method owns. Top and left inner lines use blackpen, bottom and right use
		/// whitepen.
		/// </summary>
		internal bool DrawHtmlCellBorder(Graphics gr, int CellId, int x1, int y1, int x2, int y2, int[] BorderWidth, bool screen)
		{
			Pen blackpen = Pens.Black;
			Pen whitepen = Pens.White;
			Color backcolor = Color.White;
			bool free1 = false, free2 = false;
			bool draw = true;
			int spacing;
			int row, Left, Right, Top, Bottom;
			bool topedge = false, botedge = false, lefthtml = false, righthtml = false;
			// The frame passed to IsPartRow depends on whether CurFrame lies before or after
			// FirstPage2Frame.
			int frame = (e.CurFrame >= e.FirstPage2Frame) ? e.FirstFramePage + 1 : e.FirstFramePage;
			bool HasPartTop, HasPartBot;
			int NewThickness;
			int CellSpace = 0;
			if (True(e.cell[CellId].flags & 16))
				return true;
			row = e.cell[CellId].row;
			if (screen)
			{
				NewThickness = 1;
			}
			else
			{
				NewThickness = TwipsToUnitX(15);
				blackpen = new Pen(Color.Black);
				whitepen = new Pen(ToColor(0x3f3f3f), (float)NewThickness);
				free1 = free2 = true;
			}
			HasPartTop = IsPartRow(true, e.cell[CellId].row, frame);
			HasPartBot = IsPartRow(false, e.cell[CellId].row, frame);
			// On a read-only page whose first line has tabw type bit 16 and length 1, inner lines
			// are drawn only if HasPartTop is set.
			if (e.TerArg.ReadOnly)
			{
				int pp = e.frame[e.CurFrame].PageFirstLine;
				if (True(e.text[pp].tabw) && True(e.text[pp].tabw.type & 16) && e.text[pp].len == 1)
					if (!HasPartTop)
						draw = false;
			}
			if (True(e.cell[CellId].flags & 0x400000))
				draw = false;
			if (screen)
			{
				// BorderWidth is indexed 0 top, 1 bottom, 2 left, 3 right. The row's arrays below
				// use the same order for the outer edges.
				Left = TwipsToScrX(BorderWidth[2]);
				Right = TwipsToScrX(BorderWidth[3]);
				Top = TwipsToScrY(BorderWidth[0]);
				Bottom = TwipsToScrY(BorderWidth[1]);
			}
			else
			{
				Left = TwipsToUnitX(BorderWidth[2]);
				Right = TwipsToUnitX(BorderWidth[3]);
				Top = TwipsToUnitY(BorderWidth[0]);
				Bottom = TwipsToUnitY(BorderWidth[1]);
			}

			CellSpace = GetCellSpacing(CellId);
			int hSpace = (screen) ? TwipsToScrX(CellSpace) : TwipsToUnitX(CellSpace);
			int vSpace = (screen) ? TwipsToScrY(CellSpace) : TwipsToUnitY(CellSpace);
			int LeftColor = e.TableRow[row].BorderWidth[2];
			int RightColor = e.TableRow[row].BorderWidth[3];
			int TopColor = e.TableRow[row].BorderWidth[0];
			int BottomColor = e.TableRow[row].BorderWidth[1];
			Color LeftHotColor = e.TableRow[row].BorderColor[2];
			Color RightHotColor = e.TableRow[row].BorderColor[3];
			Color TopHotColor = e.TableRow[row].BorderColor[0];
			Color BottomHotColor = e.TableRow[row].BorderColor[1];

			row = e.cell[CellId].row;
			if (IsFirstTableRow(row))
				topedge = true;
			// Follows NextRow RowSpan-1 times to reach the last row the cell spans. A row index of
			// 0 or less also counts as the bottom edge.
			spacing = e.cell[CellId].RowSpan;
			for (; spacing > 1; spacing--)
				if (row > 0)
					row = e.TableRow[row].NextRow;
			if (row <= 0 || IsLastTableRow(row))
				botedge = true;
			if (!(e.cell[CellId].PrevCell > 0))
				lefthtml = true;
			if (!(e.cell[CellId].NextCell > 0))
				righthtml = true;
			// A set cell border color replaces both pens. Otherwise, on screen with a white page,
			// the white pen becomes light gray 0xAFAFAF.
			if (e.cell[CellId].BorderColor[0] != tc.CLR_AUTO
				&& !IsSameColor(e.cell[CellId].BorderColor[0], Color.Empty))
			{
				if (free1) whitepen.Dispose();
				if (free2) blackpen.Dispose();
				free1 = free2 = false;
				whitepen = new Pen(e.cell[CellId].BorderColor[0]);
				blackpen = new Pen(e.cell[CellId].BorderColor[0]);
				free1 = free2 = true;
			}
			// for systems where some colors are disabled
			else if (screen && PageColor() == Color.White)
			{
				if (free1) whitepen.Dispose();
				if (free2) blackpen.Dispose();
				free1 = free2 = false;
				whitepen = new Pen(ToColor(0xaFAFAF));
				free1 = true;
			}
			// Outer edges are drawn only with cell spacing, as thick round-capped lines pushed out
			// by the spacing plus half the thickness. Top and left are lighter, bottom and right
			// darker. Example: thickness 4 and hSpace 3 put the left line at x1-5.
			if (topedge && vSpace > 0)
			{
				NewThickness = (screen) ? TwipsToScrY(TopColor) : TwipsToUnitY(TopColor);
				spacing = NewThickness / 2;
				Pen shadowpen = new Pen(ShadeColor(TopHotColor, true), (float)NewThickness);
				shadowpen.StartCap = LineCap.Round;
				shadowpen.EndCap = LineCap.Round;
				DrawShadowLine(gr, x1 - hSpace - spacing, y1 - vSpace - spacing, x2 + hSpace + spacing, y1 - vSpace - spacing, shadowpen, null);
				shadowpen.Dispose();
			}
			if (botedge && vSpace > 0)
			{
				NewThickness = (screen) ? TwipsToScrY(BottomColor) : TwipsToUnitY(BottomColor);
				spacing = NewThickness / 2;
				Pen shadowpen = new Pen(ShadeColor(BottomHotColor, false), (float)NewThickness);
				shadowpen.StartCap = LineCap.Round;
				shadowpen.EndCap = LineCap.Round;
				DrawShadowLine(gr, x1 - hSpace - spacing, y2 + vSpace + spacing, x2 + hSpace + spacing, y2 + vSpace + spacing, shadowpen, null);
				shadowpen.Dispose();
			}
			if (lefthtml && hSpace > 0)
			{
				NewThickness = (screen) ? TwipsToScrX(LeftColor) : TwipsToUnitX(LeftColor);
				spacing = NewThickness / 2;
				Pen shadowpen = new Pen(ShadeColor(LeftHotColor, true), (float)NewThickness);
				shadowpen.StartCap = LineCap.Round;
				shadowpen.EndCap = LineCap.Round;
				DrawShadowLine(gr, x1 - hSpace - spacing, y1 - vSpace - spacing, x1 - hSpace - spacing, y2 + vSpace + spacing, shadowpen, null);
				shadowpen.Dispose();
			}
			if (righthtml && hSpace > 0)
			{
				NewThickness = (screen) ? TwipsToScrX(RightColor) : TwipsToUnitX(RightColor);
				spacing = NewThickness / 2;
				Pen shadowpen = new Pen(ShadeColor(RightHotColor, false), (float)NewThickness);
				shadowpen.StartCap = LineCap.Round;
				shadowpen.EndCap = LineCap.Round;
				DrawShadowLine(gr, x2 + hSpace + spacing, y1 - vSpace - spacing, x2 + hSpace + spacing, y2 + vSpace + spacing, shadowpen, null);
				shadowpen.Dispose();
			}
			if (draw)
			{
				// A top or bottom inner line is left out when IsPartRow reports that part of the
				// row.
				if (!HasPartTop)
					DrawShadowLine(gr, x1, y1, x2, y1, blackpen, null);
				DrawShadowLine(gr, x1, y1, x1, y2, blackpen, null);

				if (!HasPartBot)
					DrawShadowLine(gr, x1, y2, x2, y2, whitepen, null);
				DrawShadowLine(gr, x2, y1, x2, y2, whitepen, null);
			}
			if (free1) whitepen.Dispose();
			if (free2) blackpen.Dispose();
			if (!screen)
			{
				blackpen.Dispose();
				whitepen.Dispose();
			}

			return true;
		}

		/// <summary>
		/// White gives 192 when lightening and 128 otherwise; black gives 128 or 64. Other colors
		/// move each channel by 32 and are clamped. Example: (240,20,100) lightened becomes
		/// (255,52,132).
		/// </summary>
		internal Color ShadeColor(Color color, bool lighten)
		{
			int r = color.R;
			int g = color.G;
			int b = color.B;
			int diff = 32;
			if (IsSameColor(color, tc.CLR_WHITE))
				if (lighten)
					return ToColor(192, 192, 192);
				else
					return ToColor(128, 128, 128);
			if (IsSameColor(color, tc.CLR_BLACK))
				if (lighten)
					return ToColor(128, 128, 128);
				else
					return ToColor(64,64, 64);
			if (lighten)
			{
				r += diff;
				if (r > 255) r = 255;
				g += diff;
				if (g > 255) g = 255;
				b += diff;
				if (b > 255) b = 255;
			}
			else
			{
				r -= diff;
				if (r < 0) r = 0;
				g -= diff;
				if (g < 0) g = 0;
				b -= diff;
				if (b < 0) b = 0;
			}
			return ToColor(r, g, b);
		}
		/// <summary>
		/// Needs frame flag 0x400000 and section flag 2048. ColumnSpace is scaled by 1440 when
		/// printing and by ScrResX on screen. The line sits half that gap past the frame's right
		/// edge and spans the frame's height.
		/// </summary>
		internal bool DrawLineBetCol(Graphics gr, int FrameNo, int BeginX, int BeginY)
		{
			if (False(e.frame[FrameNo].flags & 0x400000))
				return true;
			int sect = e.frame[FrameNo].sect;
			if (False(e.TerSect[sect].flags & 2048))
				return true;
			int sp;
			if (e.InPrinting)
				sp = (int)(1440d * e.TerSect[sect].ColumnSpace);
			else
				sp = (int)(e.ScrResX * e.TerSect[sect].ColumnSpace);
			int x = BeginX + e.frame[FrameNo].x + e.frame[FrameNo].width
				+ (sp / 2);
			int y = BeginY + e.frame[FrameNo].y;
			Pen bkpen = Pens.Black;
			DrawShadowLine(gr, x, y, x, y + e.frame[FrameNo].height, bkpen, null);
			return true;
		}

		/// <summary>
		/// Draws only if any of the low four border bits is set, frame flag 8 is clear and the
		/// frame is not a shaped text box. Left and right come from ScrX, and top and bottom from
		/// y. A cell with spacing gets HTML-style borders. Otherwise each side is drawn with masks
		/// 1, 2, 4 and 8 and widths 0 to 3.
		/// </summary>
		internal bool DrawAllFrameBorder(Graphics gr, int FrameNo)
		{
			int border;
			border = e.frame[FrameNo].border;
			if (True(border & 15) && False(e.frame[FrameNo].flags & 8)
				&& !IsShapedTextBox(e.frame[FrameNo].ParaFrameId))
			{
				int left, right, top, bottom;
				int Row = 0;
				left = e.frame[FrameNo].ScrX;
				top = e.frame[FrameNo].y;
				right = e.frame[FrameNo].ScrX + e.frame[FrameNo].width;
				bottom = e.frame[FrameNo].y + e.frame[FrameNo].height;
				if (e.frame[FrameNo].CellId > 0)
				{
					int col = e.frame[FrameNo].CellId;
					Row = e.cell[col].row;
				}
				if (e.frame[FrameNo].CellId > 0
					&& GetCellSpacing(e.frame[FrameNo].CellId) > 0)
					DrawHtmlCellBorder(gr, e.frame[FrameNo].CellId, left, top, right,
					bottom, e.frame[FrameNo].BorderWidth, true);
				else
				{
					// Right-to-left cells swap left and right before the sides are drawn.
					bool CellRTL = (e.frame[FrameNo].CellId > 0)
						? True(e.frame[FrameNo].flags & 131072) : false;
					if (CellRTL)
						SwapInts(ref left, ref right);
					DrawFrameBorder(gr, left, top, right, top, e.frame[FrameNo].BorderWidth[0], 1);
					// Cell frames draw their bottom one unit up. Non-cell frames and right-to-left
					// cells draw the right side one unit left.
					int endi = (e.frame[FrameNo].CellId > 0) ? (bottom - 1) : bottom;
					DrawFrameBorder(gr, left, endi, right, endi, e.frame[FrameNo].BorderWidth[1], 2);
					DrawFrameBorder(gr, left, top, left, bottom, e.frame[FrameNo].BorderWidth[2], 4);
					int endj = ((CellRTL == false) && (e.frame[FrameNo].CellId != 0))
						? (right) : (right - 1);
					DrawFrameBorder(gr, endj, top, endj, bottom, e.frame[FrameNo].BorderWidth[3], 8);
				}
			}
			return true;
		}
	}
}
