/*
 * Paints one run of text, or one picture, onto a GDI+ surface for the editor's screen view, and
 * queues pictures whose drawing is put off. TerTextOut trims or swaps trailing paragraph, cell and
 * section characters and fills the space-before and space-after bands. It then overlays dotted,
 * underline, strikeout, revision, box and comment-bracket lines, all taken from the run's font
 * record e.TerFont[e.CurFmtId]. TerPictOut stores a picture's window-relative position, may clear
 * strips around it, and either calls PictOut or leaves the picture to be drawn later with framed
 * text. AddPendPict appends a position and size to the growable e.PendPict list; all three methods
 * return true on every path.
 */
namespace CalvoTia.TE {
using System;
using System.Configuration.Assemblies;
using System.ComponentModel;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Diagnostics.SymbolStore;
using System.Resources;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

using COLORREF = System.UInt32;

	internal partial class CDraw : COp
	{
		/// <summary>
		/// Draws count characters of ptr at (x, y) inside rect with format e.CurFmtId, or a marker
		/// line when the run is one break character. pWidth holds optional per-character widths,
		/// and a nonzero BaseHeight replaces the font baseline when underlines are placed.
		/// </summary>
		internal bool TerTextOut(System.Drawing.Graphics gr, int x, int y, RECT rect, char[] ptr, int count, ushort[] pWidth, int BaseHeight)
		{
			int l, m;
			int extOptions = 0;
			// pdxHajust is OR'ed into the ExtTextOut options on every text draw below; the flag
			// tests that follow set it to 0.
			int pdxHajust = 4;
			int z;
			int lfHeight;			/* Logical height of font */
			System.Drawing.Pen bm;
			RECT rc, RectU, RectD;
			bool HdrFtrMark = false;  /* true when a break character marker is drawn */
			bool WriteMark;
			// count is later cut by the TerOpFlags3 test and by trailing-mark removal, so the
			// caller's value is kept here for the underline and box length loops.
			int count_save = count;
			int last_star_count = 0;
			int CurYSave = 0;

			// rc keeps the caller's rectangle before rect.left and rect.right are widened or
			// narrowed below, so underline, border and bracket positions use the original extents.
			rc = RectU = RectD = rect;			/* Current paint rectangle */
			// Gives a zero-length run a non-null empty array, so the copy made later has something
			// to work on.
			if (count == 0) ptr = new char[0];

			if (!e.transparent) extOptions = ETO_OPAQUE;
			if (True(e.TerFlags2 & 32)
				&& (e.transparent || e.ScrFrameAngle > 0 || e.ScrRtl)) pdxHajust = 0;
			if (True(e.TerOpFlags2 & 8388608)) pdxHajust = 0;

			// TerOpFlags3 bit 1 drops every character, leaving only the background fill; bit 2
			// keeps the text but turns off opaque fill and the pdx adjustment.
			if (True(e.TerOpFlags3 & 1))
				count = 0;
			else if (True(e.TerOpFlags3 & 2))
			{
				extOptions = 0; pdxHajust = 0;
			}

			// When WriteMark is set, the first underline pass draws a wavy line under the run
			// instead of a plain one.
			WriteMark = ((True(e.TerFlags4 & 256) ||
				True(e.TerOpFlags & 268435456)) &&
				True(e.TerFont[e.CurFmtId].flags & 1024));
			// Default top edge for the character box and comment brackets; the shading path and
			// the plain path both overwrite it.
			CurYSave = y + e.ScrYOffset;
			/* A single break character is drawn as a marker across the line */
			if (count == 1
				&& (ptr[0] == 12 || ptr[0] == 20 || ptr[0] == 22 || ptr[0] == 18
				|| IsHdrFtrChar(ptr[0])))
			{
				int n;
				// In page mode the marker runs to 10 units short of the current frame's right
				// edge; otherwise it spans the window width from rect.left. NextX gets the same
				// right edge.
				if (e.TerArg.PageMode)
					e.NextX = n = (rect.right = e.frame[e.CurFrame].x +
						e.frame[e.CurFrame].width - 10);
				else
					e.NextX = n = (rect.right = rect.left + e.TerWinWidth);
				HdrFtrMark = true;
			}

			// TerWinOrgX, TerWinOrgY = upper-left corner of the screen window, in global coordinates
			// rect.right < TerWinOrgX = off-screen, to the left; skip if not in RTL display mode

			if (rect.right < e.TerWinOrgX && e.ScrFrameAngle == 0 && !e.ScrRtl)
				return true;
	
			// l and m hold the style and temporary-style bits; l later gains reviewer styles and
			// drives the underline passes.
			l = e.TerFont[e.CurFmtId].style;
			m = e.TerFont[e.CurFmtId].TempStyle;

			// For a font with flag bit 1 outside RTL display, the paint rectangle is widened by
			// one 'W' width.
			if (True(e.TerFont[e.CurFmtId].flags & 1) && !e.ScrRtl)
			{
				rect.right += LwrCharWidth(e.CurFmtId, true, 'W');
			}
			if (!HiddenText(e.CurFmtId) || count == 0)
			{
				int overhangFont;
				// The previous OverhangFont is saved before being replaced, so the step below can
				// tell whether the run before this one also had flag bit 1.
				overhangFont = e.OverhangFont;
				if (True(e.TerFont[e.CurFmtId].flags & 1) && count > 0)
					e.OverhangFont = e.CurFmtId;
				else
					e.OverhangFont = -1;

				// SkipOpacityFrame can end the call here before anything is painted.
				if (SkipOpacityFrame(rect, count)) return true;

				TextSegmentExists(x, y, rect);

				if (True(e.TerOpFlags & 32)
					&& True(e.BkPictId)) extOptions = 0;

				if (True(e.TerFont[e.CurFmtId].flags & 1) && !e.ScrRtl)
				{
					if (overhangFont >= 0)
					{
						// The previous run's overhang is skipped by moving the left edge right by
						// its 'W' width, clamped so left never passes right.
						rect.left += LwrCharWidth(overhangFont, true, 'W');
						if (rect.left > rect.right)
							rect.left = rect.right;
					}
					else
					{
						int save_right;
						save_right = rect.right;
						// With no overhang before it, a strip one space wide at the left edge is
						// filled opaque, and then the right edge is put back.
						rect.right = rect.left + LwrCharWidth(e.CurFmtId, true, ' ');
						OurExtTextOut(gr, x, y, ETO_OPAQUE, rect, null, 0, null);
						rect.right = save_right;
					}
				}
			}

			if (HdrFtrMark)
			{
				// The marker row's background is filled first; the labelled line is drawn across
				// the vertical middle of the row.
				OurExtTextOut(gr, x, y, extOptions, rect, null, 0, null);
				/* Draw vertical symbol in the middle of row height */
				y = rect.top + ((rect.bottom - rect.top) / 2);
				int xw = rect.right - rect.left;
				// The lines in this group are drawn only when editing is allowed or TerFlags bit
				// 33554432 is set. They also need draft view, shown paragraph marks, or code 12
				// with page breaks shown.
				if (e.TerArg.ReadOnly == false || True(e.TerFlags & 33554432))
				{
					if (e.TerArg.PageMode == false || e.ShowParaMark || ((e.ShowPageBreak || True(e.TerFlags5 & 262144))
						&& ptr[0] == 12))
					{
						// Only code 12 sets PageBreakShowing, and TerFlags2 bit 8192 suppresses
						// its line.
						if (ptr[0] == 12 && False(e.TerFlags2 & 8192))
						{
							WriteBreakLine(gr, e.MsgString[147], rect.left, y, xw,
								System.Drawing.Pens.Black);
							e.PageBreakShowing = true;
						}
						// Lines for codes 22 and 18 are shortened by TwipsToScrX(360) from the
						// right.
						if (ptr[0] == 22)
							WriteBreakLine(gr, e.MsgString[148], rect.left, y, xw - TwipsToScrX(360),
								System.Drawing.Pens.Black);
						if (ptr[0] == 20)
							WriteBreakLine(gr, e.MsgString[146], rect.left, y, xw,
								System.Drawing.Pens.Black);
					}
				}
				// These codes draw with a null pen, and their lines are not gated by read-only
				// state or view mode.
				if (ptr[0] == 17)
					WriteBreakLine(gr, e.MsgString[149], rect.left, y, xw, null);
				if (ptr[0] == 16)
					WriteBreakLine(gr, e.MsgString[150], rect.left, y, xw, null);
				if (ptr[0] == 7)
					WriteBreakLine(gr, e.MsgString[230], rect.left, y, xw, null);
				if (ptr[0] == 8)
					WriteBreakLine(gr, e.MsgString[231], rect.left, y, xw, null);
				if (ptr[0] == 2)
					WriteBreakLine(gr, e.MsgString[232], rect.left, y, xw, null);
				if (ptr[0] == 3)
					WriteBreakLine(gr, e.MsgString[233], rect.left, y, xw, null);
				if (ptr[0] == 25)
					WriteBreakLine(gr, e.MsgString[156], rect.left, y, xw, null);
				if (ptr[0] == 26)
					WriteBreakLine(gr, e.MsgString[157], rect.left, y, xw, null);
				if (ptr[0] == 18 && !e.TerArg.PageMode)
					WriteBreakLine(gr, e.MsgString[151], rect.left, y,
						xw - TwipsToScrX(360), System.Drawing.Pens.Black);
				if (True(e.TextBorder & PARA_BOX)) DrawParaBorder(gr, rect, true);
			}
			else
			if (count == 0 || !HiddenText(e.CurFmtId))
			{
				char paraChar = (char)0;
				{
					// Trailing characters are replaced by mark glyphs below and restored after
					// drawing, so the caller's array stays unchanged.
					ptr = CopyArray(ptr, 0);	/* Must work on a copy of ptr to alter end significance */
				}
				/* Truncate ending paragraph, cell and section characters when marks are not shown */
				if (e.TerArg.WordWrap && !e.ShowParaMark)
				{
					// Example: a run "ab" followed by ParaChar has count 3; the loop drops it to 2
					// and sets last_star_count to 1.
					while (count > 0
						&& ((ptr[count - 1] == e.ParaChar
						|| ptr[count - 1] == e.CellChar || ptr[count - 1] == 15)
						|| ptr[count - 1] == 20))
					{
						count--;
						last_star_count++;
					}
				}
				if (count == 0) e.CharBoxLeft = e.CharBoxRight = false;

				// Style bits 196608 uppercase the copy only; widths are measured after the
				// conversion.
				if (True(e.TerFont[e.CurFmtId].style & 196608))
				{
					for (int i = 0; i < count; i++)
						if (char.IsLower(ptr[i])) ptr[i] = char.ToUpper(ptr[i]);
				}

				int[] pWidth2 = GetTextCharWidth(e.CurFmtId, ptr, count, pWidth);
			
				// At the ends of a character box the first and last widths shrink by
				// ExtraSpaceScrX, giving room for the box sides.
				if (e.CharBoxLeft) pWidth2[0] -= e.ExtraSpaceScrX;
				if (e.CharBoxRight && count > 0) pWidth2[count -1] -= e.ExtraSpaceScrX;

			/* Convert ending paragraph, cell and section characters to mark symbols */
				if (e.ShowParaMark && count > 0)
				{
					// paraChar remembers the swapped character for the restore after drawing;
					// while it stays zero, nothing was swapped.
					if (ptr[count - 1] == e.ParaChar || ptr[count - 1] == e.CellChar
						|| ptr[count - 1] == 15)
					{
						/* Save old para ch so we can convert back */
						paraChar = ptr[count - 1];
						if (ptr[count - 1] == e.ParaChar)
							ptr[count - 1] = True(e.TerFlags2 & 4194304) ? '¿' : '¶';
						if (ptr[count - 1] == 15)
						/* Get sect ch out of special char range so it can be drawn */
							ptr[count - 1] = True(e.TerFlags2 & 8388608) ? '¯' : '«';
						if (ptr[count - 1] == e.CellChar)
							ptr[count - 1] = '¤';
					}
				}
				// With paragraph spacing, the text is drawn in rect shrunk by SpaceBef at the top
				// and SpaceAft at the bottom.
				if (e.SpaceBef > 0 || e.SpaceAft > 0)
				{
					RectD = rect;

					RectU = RectD;
					RectU.top += e.SpaceBef;
					RectU.bottom -= e.SpaceAft;
					OurExtTextOut(gr, x, y + e.ScrYOffset, extOptions | pdxHajust,
						RectU, ptr, count, pWidth2);

					// Unless TerFlags9 bit 1048576 is set or a background picture exists, the two
					// spacing bands are filled separately with color 'T'. The saved colors and
					// background mode are restored afterwards, so the next run starts in the same
					// GDI state.
					if (False(e.TerFlags9 & 1048576) && e.BkPictId == 0)
					{
				/* Draw segments for shading */
						int save_Shading;
						Color save_ParaBackColor = e.ParaBackColor;
						int old_bk_mode;
						Color save_CurForeColor;
						Color save_CurBackColor;

						save_Shading = e.ParaShading;
						old_bk_mode = GetBkMode(gr);
						save_CurForeColor = e.CurForeColor;
						save_CurBackColor = e.CurBackColor;

						SetColor(gr, 'T', 0);
						RectU = RectD;
						// Example: RectD.top 100, SpaceBef 20, ParaSpcBef 5 and no box spacing
						// give a band from 105 to 120.
						if (e.ParaBoxSpaceTop > 0)
							RectU.top = RectD.top + e.SpaceBef - TwipsToScrY(e.ParaBoxSpaceTop);
						else
							RectU.top = RectD.top + e.ParaSpcBef;
						RectU.bottom = RectD.top + e.SpaceBef;
						// CurYSave becomes the top of the text area, which the box and bracket
						// lines start from.
						CurYSave = RectU.bottom;
						SetBkMode(gr, OPAQUE);
						OurExtTextOut(gr, x, y + e.ScrYOffset, extOptions | pdxHajust,
							RectU, null, 0, null);
				/* Draw segment for shading after para and before the next space before */
						RectU = RectD;
						// The lower band starts at the text bottom and ends ParaSpcAft above
						// rect.bottom, or ParaBoxSpaceBot below the text when box spacing is set.
						RectU.top = RectD.bottom - e.SpaceAft;
						if (e.ParaBoxSpaceBot > 0)
							RectU.bottom = RectD.bottom - e.SpaceAft + TwipsToScrY(e.ParaBoxSpaceBot);
						else
							RectU.bottom = RectD.bottom - e.ParaSpcAft;
						SetColor(gr, 'T', 0);

						SetBkMode(gr, OPAQUE);
						OurExtTextOut(gr, x, y + e.ScrYOffset, extOptions | pdxHajust,
							RectU, null, 0, null);

						if (save_CurForeColor != e.CurForeColor)
						{
							SetTextColor(gr, save_CurForeColor);
							e.CurForeColor = save_CurForeColor;
						}
						if (e.CurBackColor != save_CurBackColor)
						{
							SetBkColor(gr, save_CurBackColor);
							e.CurBackColor = save_CurBackColor;
						}
						SetBkMode(gr, old_bk_mode);
					}
				}
				else
				{
					RectU = rect;
					OurExtTextOut(gr, x, y + e.ScrYOffset, extOptions | pdxHajust,
						RectU, ptr, count, pWidth2);
					CurYSave = RectU.top;
				}
			/* Convert back to original */
				if (True((int)paraChar)) ptr[count - 1] = paraChar;
				{
					if (True(e.TextBorder & 1)) DrawShadowLine(gr,
						rect.left, y + 1 + e.SpaceBef,
						rect.right, y + 1 + e.SpaceBef, e.PagePen, null);
					if (True(e.TextBorder & 2)) DrawShadowLine(gr,
						rect.left, rect.bottom - 1 - e.SpaceAft,
						rect.right, rect.bottom - 1 - e.SpaceAft, e.PagePen, null);
				}
				// A dotted line is drawn 2 units below the baseline for style bit 64, or for bit
				// 2048 unless TerOpFlags bit 1024 is set.
				if (count > 0 && (True(l & 64) || (True(l & 2048) && False(e.TerOpFlags & 1024))))
				{
					if ((bm = new System.Drawing.Pen(GetTextColor(gr))) != null)
					{
						// The baseline is y plus the font's BaseHeight, or the caller's BaseHeight
						// measured from rc.top past the space-before band.
						if (BaseHeight == 0)
							z = y + e.TerFont[e.CurFmtId].BaseHeight + e.ScrYOffset;
						else
							z = BaseHeight + (int)rc.top + e.SpaceBef + e.ScrYOffset;
						bm.DashStyle = DashStyle.Dot;

						lfHeight = e.TerFont[e.CurFmtId].BaseHeight;

						DrawShadowLine(gr, rc.left, z + 2, rc.right, z + 2, bm, null);

						bm.Dispose();
					}
				}
				if (!e.HideChanges)
				{
					// When changes are shown, each reviewer's insert, delete and format styles are
					// OR'ed into l, so the passes below pick them up.
					if (True(e.TerFont[e.CurFmtId].InsRev))
					{
						l |= e.reviewer[e.TerFont[e.CurFmtId].InsRev].InsStyle;
					}
					if (True(e.TerFont[e.CurFmtId].DelRev))
					{
						l |= e.reviewer[e.TerFont[e.CurFmtId].DelRev].DelStyle;
					}
					if (True(e.TerFont[e.CurFmtId].FmtRev))
					{
						l |= e.reviewer[e.TerFont[e.CurFmtId].FmtRev].FmtStyle;
					}
				}
				Color ulineColor;
				// first, try to determine the underline color and style
				if (True(l & 1573121)
					|| True(m & 1) || WriteMark)
				{
					if (count > 0)
					{
						DashStyle dash_style = DashStyle.Solid;
						int strikeout = 0;
						// Pass 0 handles single, double, spelling and wavy lines, pass 1
						// strikeout, and pass 2 format revision. A pass whose bits are clear is
						// skipped, and each pass makes its own pen.
						for (int underlineTst = 0; underlineTst < 3; underlineTst++)
						{
							int test_mask;
							if (underlineTst == 0)	// test for normal or double underline
							{
								test_mask = (l & 257);
								if ((True(m & 1)) && (True(test_mask & 257)))
									dash_style = DashStyle.Dot;
								else dash_style = DashStyle.Solid;  // dotted line for spelling marks, solid line otherwise
								// we will use the user-specified underline color
								ulineColor = GetTextColor(gr);
								// An explicit font underline color wins over the text color; for
								// WriteMark the line color then wins unless it matches the
								// background.
								if (e.TerFont[e.CurFmtId].UlineColor != tc.CLR_AUTO)
									ulineColor = e.TerFont[e.CurFmtId].UlineColor;
								if (WriteMark)
								{
									// the change line color is used unless it matches the background
									Color nextLineColor = IsSameColor(e.TerFont[e.CurFmtId].WlineColor, tc.CLR_AUTO)
										? System.Drawing.Color.Red : e.TerFont[e.CurFmtId].WlineColor;
									if (!IsSameColor(e.CurBackColor, nextLineColor))
										ulineColor = nextLineColor;
								}
								if ((False(test_mask) && False(m & 1) && !WriteMark)) continue;
							}
							else if (underlineTst == 1)  // test for strikeout
							{
								test_mask = (l & 524288);
								if (False(test_mask)) continue;
								dash_style = DashStyle.Solid;
								ulineColor = GetTextColor(gr);
								// The pen width is TwipsSize/240, so 240 gives 1 and 480 gives 2.
								// Pass 0 runs first while strikeout is still 0.
								strikeout = e.TerFont[e.CurFmtId].TwipsSize / 240;
							}
							else	//  underlineTst == 2, test for format revision style
							{
								test_mask = (l & 1048576);
								if (False(test_mask)) continue;
								dash_style = DashStyle.Solid;
								if (True(e.TerFont[e.CurFmtId].FmtRev))
								{
									int fmt_rev = e.TerFont[e.CurFmtId].FmtRev;
									ulineColor = e.reviewer[fmt_rev].FmtColor;
								}
								else ulineColor = e.TerFont[e.CurFmtId].UlineColor;
								
								strikeout = e.TerFont[e.CurFmtId].TwipsSize / 240;
							}
					/* create the underline pen */

							Pen ulinePen;
							if ((ulinePen = new System.Drawing.Pen(ulineColor, strikeout)) != null)
							{
								int gpzn;
								if (!True(test_mask & 1) && !WriteMark)
									gpzn = 0;
								else
									gpzn = 1;
								int zoff;
								int dd = 0;
								ulinePen.DashStyle = dash_style;
							/* --- calculate the length of the line --- */
								if (count_save == 0)
									dd = (int) (rc.right - rc.left);		/* Calculate length */
								else
								{
									// The line length adds widths for the caller's count minus the
									// trimmed trailing characters, taking pWidth when given and
									// LwrCharWidth otherwise. For an empty run it is the full rc
									// width.
									for (int ctr = 0; ctr < count_save - last_star_count; ctr += 1)
										dd += True(pWidth) ? pWidth[ctr] :
											LwrCharWidth(e.CurFmtId, true, ptr[ctr]);
								}
							/* ------------------------------------------------------------ */
								if (BaseHeight == 0)
									zoff = y + e.TerFont[e.CurFmtId].BaseHeight + e.ScrYOffset;
								else
									zoff = BaseHeight + (int)rc.top + e.SpaceBef + e.ScrYOffset;
							/* Now draw the underline */
								if (WriteMark && underlineTst == 0)
									DrawWigglyLine(gr,
										rc.left, zoff + 1,
										rc.left + dd, zoff + 1, ulineColor);
								else if (True(test_mask & 256))
								/* double underlines */
								{
									DrawShadowLine(gr, rc.left, zoff,
										rc.left + dd, zoff, ulinePen, null);
									DrawShadowLine(gr, rc.left, zoff + 2,
										rc.left + dd, zoff + 2, ulinePen, null);
								}
								else if (True(test_mask & 524288))
								{ /* strikeout */
									// Example: BaseHeight 15 gives 15/2*2 = 14 and 14/3 = 4, so
									// the first line sits 4 above the baseline. With TwipsSize 240
									// the second line sits 3 higher still.
									z = (e.TerFont[e.CurFmtId].BaseHeight / 2 * 2) / 3;
									if (z < 1) z = 1;
									zoff -= z;
									z = (2 + e.TerFont[e.CurFmtId].TwipsSize / 240);
									DrawShadowLine(gr, rc.left, zoff, rc.left + dd, zoff, ulinePen, null);
									DrawShadowLine(gr, rc.left, zoff - z, rc.left + dd, zoff - z, ulinePen, null);
								}
								else if (True(test_mask & 1048576) || True(m & 1))
								{
									/* Special case - format revision and spelling */
									if (True(e.TerFont[e.CurFmtId].FmtRev))
										gpzn = 2;
									// Format revision lines sit 2 below the baseline; spelling
									// lines sit 1 below.
									if (True(e.TerFont[e.CurFmtId].FmtRev))
										DrawDottedLine(gr, rc.left, zoff + gpzn,
											rc.left + dd, zoff + gpzn, ulineColor);
									else
										DrawDottedLine(gr, rc.left, zoff + 1,
											rc.left + dd, zoff + 1, ulineColor);
								}
								else if (True(test_mask & 1))
								/* underlines */
									DrawShadowLine(gr, rc.left, zoff + 1,
										rc.left + dd, zoff + 1, ulinePen, null);
								ulinePen.Dispose();
							}
						}	//end for (int underlineTst = 0; underlineTst < 3; underlineTst++)
					}	// end check for count > 0, we have something to write
				}	// end "if any underline attrs, underline the text"

				if (True(e.TextBorder & PARA_BOX)) DrawParaBorder(gr, rc, true);

				// The character box spans from CurYSave down DispTextHt-2, clamped to
				// rect.bottom-2 so it cannot reach the next line. Side lines are drawn only at the
				// box's left and right ends.
				if ((True(e.TerFont[e.CurFmtId].style & 8192)) && (count > 0))
				{
					Pen ps;
					if ((ps = new System.Drawing.Pen(GetTextColor(gr))) != null)
					{
						int leftx = rc.left;
						int charwidz = 0;
						int topy = CurYSave;
						int boty = topy + e.DispTextHt - 2;
						if (count_save == 0)
							charwidz = rc.right - rc.left;		/* Calculate length */
						else
							for (int my = 0; my < count; my++)
							{
								charwidz += True(pWidth) ? pWidth[my] : LwrCharWidth(e.CurFmtId, true, ptr[my]);
							}
						int riteX = leftx + charwidz;
						if (e.CharBoxLeft) ++leftx;
						if (e.CharBoxRight) --riteX;
						if (boty > (rect.bottom - 2))	// get rid of possible cutoff to next line
							boty = rect.bottom - 2;					

						lfHeight = e.TerFont[e.CurFmtId].BaseHeight;
						DrawShadowLine(gr, leftx, topy, riteX, topy, ps, null);
						DrawShadowLine(gr, leftx, boty, riteX + 1, boty, ps, null);
						if (e.CharBoxLeft)
							DrawShadowLine(gr, leftx, topy, leftx, boty, ps, null);
						if (e.CharBoxRight)
							DrawShadowLine(gr, riteX, topy, riteX, boty, ps, null);
						ps.Dispose();
					}
				}
			/* Draw comment brackets */
				if (e.CommentBegin && False(e.TerFlags9 & 32))
				{
					// The opening bracket is a vertical line at rc.left with 3-unit diagonal
					// corners pointing right. Clearing CommentBegin afterwards limits it to the
					// first segment.
					if ((bm = new System.Drawing.Pen(e.CommentBorderColor)) != null)
					{
						int sh = 3;
						int leftx = rc.left;
						int topy = CurYSave;
						int boty = topy + e.DispTextHt - 2;
						DrawShadowLine(gr, leftx + sh, topy, leftx, topy + sh, bm, null);
						DrawShadowLine(gr, leftx, topy + sh, leftx, boty - sh, bm, null);
						DrawShadowLine(gr, leftx, boty - sh, leftx + sh, boty, bm, null);
						bm.Dispose();
					}
					e.CommentBegin = false;	// reset
				}
				if (e.CommentEnd && False(e.TerFlags9 & 32))
				{
					// The closing bracket mirrors the opening one at rc.right-1 and marks that
					// comments were found.
					if ((bm = new System.Drawing.Pen(e.CommentBorderColor)) != null)
					{
						int sh = 3;
						int leftx = rc.right - 1;
						int topy = CurYSave;
						int boty = topy + e.DispTextHt - 2;
						DrawShadowLine(gr, leftx - sh, topy, leftx, topy + sh, bm, null);
						DrawShadowLine(gr, leftx, topy + sh, leftx, boty - sh, bm, null);
						DrawShadowLine(gr, leftx, boty - sh, leftx - sh, boty, bm, null);
						bm.Dispose();
					}
					e.CommentEnd = false;	// reset
					e.CommentsFound = true;
				}
			}
			return true;
		}

		/*****************************************************************************************/
		/*
				TerPictOut() - Draw a picture or object on the screen.

			Returns: TRUE
		*/
		internal bool TerPictOut(System.Drawing.Graphics gr, int CurX, int CurY, RECT rect, int pict, int count, int LineNo)
		{
			bool drawPict = true;
			bool useUserBmRatio = false;
			int old_pict;
			int frameId;
			bool forceDraw, delayDraw;
			Control ctl;
			RECT RectU;
			int width, height;
			
			// Hidden pictures draw nothing and record no position.
			if (HiddenText(pict)) return true;

			frameId = e.TerFont[pict].ParaFID;

			// Unframed pictures, TerOpFlags bit 512, or frame flags2 bit 128 make the picture
			// record its position. RTL display first mirrors X using the width in CharWidth[24].
			forceDraw = (e.TerFont[pict].FrameType == 0
				|| True(e.TerOpFlags & 512));

			if (!forceDraw && frameId > 0
				&& True(e.ParaFrame[frameId].flags2 & 128))
				forceDraw = true;

			if (forceDraw)
			{
				e.TerFont[pict].PictX = CurX;
				if (e.ScrRtl) e.TerFont[pict].PictX = RtlX(e.TerFont[pict].PictX,
					e.TerFont[pict].CharWidth[24], e.CurFrame, e.pScrSeg[e.CurScrSeg]);
				e.TerFont[pict].PictX -= e.TerWinOrgX;
				e.TerFont[pict].PictY = CurY - e.TerWinOrgY;
			}
			// The current frame is recorded even when the position is not.
			e.TerFont[pict].InFrame = e.CurFrame;
				
			// A picture left of the window returns early unless it carries a visible control.
			if (rect.right < e.TerWinOrgX && !e.ScrRtl)
			{
				ctl = e.TerFont[pict].ctl;
				if (ctl == null || !ctl.Visible) return true;
			}
			/*
					Delay drawing of pictures in framed paragraphs; they are drawn
					later with their surrounding text.
			*/
			delayDraw = (e.TerArg.PageMode && e.TerFont[pict].FrameType != 0
				&& False(e.ParaFrame[frameId].flags2 & 128)
				&& False(e.TerOpFlags & 512)
				&& !e.ShowParaMark);

			// Example: a delayed picture whose rect is 1 unit wide returns here without clearing
			// anything.
			if (delayDraw && System.Math.Abs(rect.right - rect.left) <= 1)
				return true;			// hardly enough for a little bitmap

			TextSegmentExists(CurX, CurY, rect);

			bool useXorMode = e.BkPictId == 0 && !(e.WmParaFID > 0);
			if (useXorMode && True(e.frame[e.CurFrame].flags & 16))
				useXorMode = false;

			// In this mode some picture types and formats are not drawn here. Instead, only the
			// strips above CurY and below CurY plus the picture height are cleared, leaving the
			// picture area untouched.
			if (useXorMode)
			{
				if ((e.TerFont[pict].PictType == 0
					|| e.TerFont[pict].PictType == 2
					|| e.TerFont[pict].PictType == 6)
						 && !delayDraw)
					drawPict = false;

				if (e.TerFont[pict].ImageType == ImageFormat.Emf.Guid
					|| e.TerFont[pict].ImageType == ImageFormat.Wmf.Guid
					|| e.TerFont[pict].ImageType == ImageFormat.Png.Guid
					|| e.TerFont[pict].ImageType == ImageFormat.Gif.Guid)
				{
					if (!delayDraw) drawPict = false;
				}
				if (e.TerFont[pict].ObjectType == 5
					&& False(e.TerFont[pict].flags & 2) && False(e.ScrollBM))
					drawPict = false;

				if (!drawPict)
				{		/* clear above and below the picture */
					RectU = rect;
					if (CurY > rect.top)
					{
						RectU.bottom = CurY;
						OurExtTextOut(gr, CurX, CurY, ETO_OPAQUE | ETO_CLIPPED,
							RectU, null, 0, null);
					}
					if (CurY + e.TerFont[pict].height < rect.bottom)
					{
						RectU = rect;
						RectU.top = CurY + e.TerFont[pict].height;
						OurExtTextOut(gr, CurX, CurY, ETO_OPAQUE | ETO_CLIPPED,
							RectU, null, 0, null);
					}
				}
				else if (delayDraw || e.TerFont[pict].ImageType == ImageFormat.Emf.Guid
							|| e.TerFont[pict].ImageType == ImageFormat.Wmf.Guid
							|| e.TerFont[pict].FrameType != 0)
				{
						// Delayed, metafile and framed pictures get the whole rect cleared before
						// drawing.
						OurExtTextOut(gr, CurX, CurY, ETO_OPAQUE | ETO_CLIPPED,
							rect, null, 0, null);
				}
			}	// end if useXorMode

			if (delayDraw) return true;			// Will be drawn with the surrounding text later

			// For ObjectType 5 without flag 2, painting into a buffer other than TerGr while not
			// scrolling only sets flag 16, and PictOut is not called.
			if (True(e.BufGr) && gr != e.TerGr
				&& False(e.ScrollBM) && !delayDraw)
			{
				if (e.TerFont[pict].ObjectType == 5
					&& False(e.TerFont[pict].flags & 2))
					useUserBmRatio = true;
			}
			if (useUserBmRatio)
				e.TerFont[pict].flags |= 16;
			else
			{
				old_pict = pict;
				// For an animation, the current frame's entry is drawn instead if it is in use and
				// has style bit 128; it is first given the base picture's width and height.
				if (True(e.TerFont[pict].anim) && True(e.TerFont[pict].anim.CurAnim))
				{
					old_pict = e.TerFont[pict].anim.CurAnim;
					if (e.TerFont[old_pict].InUse && True(e.TerFont[old_pict].style & 128))
					{
						e.TerFont[old_pict].CharWidth[24] = e.TerFont[pict].CharWidth[24];
						e.TerFont[old_pict].height = e.TerFont[pict].height;
					}
					else old_pict = pict;
				}

				width = e.TerFont[old_pict].CharWidth[24];
				height = e.TerFont[old_pict].height;

				PictOut(gr, CurX, CurY, width, height, old_pict, count, LineNo, true);
			}
			// Flag 64 is set on both paths; animated pictures then rearm their timer.
			e.TerFont[pict].flags |= 64;
			if (True(e.TextBorder & PARA_BOX)) DrawParaBorder(gr, rect, true);
			if (True(e.TerFont[pict].anim)) SetAnimTimer(pict);
			return true;
		}

		/* AddPendPict() - Store a picture for later drawing by TerPictOut() */
		internal bool AddPendPict(int CurX, int CurY,
			int pict, int count, int LineNo)
		{
			// The list grows by 10 slots when full; for example, 10 of 10 used grows it to 20
			// before the new entry is written.
			if (!(e.TotalPendPicts < e.MaxPendPicts))
			{
				e.MaxPendPicts += 10;
				e.PendPict = ReAlloc(e.PendPict, e.MaxPendPicts);
			}

			int ind = e.TotalPendPicts;
			int width = e.TerFont[pict].CharWidth[24];
			int height = e.TerFont[pict].height;

		/* Rotate the picture rectangle with the frame */
			if (e.ScrFrameAngle != 0)
			{
				RECT tmpRect = new RECT();
				// A rotated frame turns the rectangle, and the smaller corner coordinates are
				// kept, so x and y are the top-left corner in any orientation. Width and height
				// stay unrotated.
				SetRect(out tmpRect, CurX, CurY, CurX + width, CurY + height);
				FrameRotateRect(ref tmpRect, e.CurFrame);
				CurX = (tmpRect.left < tmpRect.right) ? tmpRect.left : tmpRect.right;
				CurY = (tmpRect.top < tmpRect.bottom) ? tmpRect.top : tmpRect.bottom;
			}
			e.PendPict[ind].x = CurX;
			e.PendPict[ind].y = CurY;
			e.PendPict[ind].width = width;
			e.PendPict[ind].height = height;
			e.PendPict[ind].pict = pict;
			e.PendPict[ind].count = count;
			e.PendPict[ind].LineNo = LineNo;
			// The count goes up only after the slot at the old count is filled, so TotalPendPicts
			// always equals the number of filled entries.
			e.TotalPendPicts += 1;
			return true;
		}

	}
}
