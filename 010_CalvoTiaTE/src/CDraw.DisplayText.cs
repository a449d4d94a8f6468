/*
 * Draws one screen line, or part of it, into the text window. The width of each character advances
 * the shared pen position e.NextX, and drawing is clipped at a right limit. A line without
 * per-character formats is drawn as one run in a single font. Otherwise the code walks local
 * copies of the format and width arrays and flushes each run of same-format characters through
 * TerTextOut or TerPictOut. Tabs, visible spaces, control characters, frame positions, RTL
 * segments, comment markers and character-box flags interrupt a run. With ToEOL the rest of the
 * line is then filled with background. IsFontBreak compares two font entries field by field.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Windows.Forms;
using SizeTT = System.Int32;
using ssln;
using COp = CalvoTia.TE.CEdit;

namespace CalvoTia.TE
{
	internal partial class CDraw : COp
	{
		/****************************************************************************
		*	
		* FUNCTION NAME:
		*	DisplayText	(gr, col, RowUnits, height, BaseHeight, ptr, count, line)
		*	
		* DESCRIPTION:
		*	Display text on the terrain window.
		*	A single line is displayed in the terrain window.
		*	All the characters in the same font and with the same width are displayed
		*	together in a single TextOut call.
		*	
		* RETURNS:
		*	Nothing interesting.
		*/
		internal bool DisplayText(Graphics gr, int col, int RowUnits, int height, int BaseHeight,
						char[] ptr, int count, int line, bool ToEOL, char area)
		{
			// cg is the clip rectangle: its top and bottom are fixed for the row, and its left and
			// right are set again for each run drawn.
			RECT cg = new COp.RECT();
			int i, m, n, p, s, x, y, z, ar;
			int pln;
			int bm = 0;
			ushort[] br;
			ushort by = 0;
			ushort cb;
			int cf;
			int cs, cv, cw;
			bool ct;
			char cu;
			bool ch, ci, cl, cm;
			// When bit 1024 of TerOpFlags is set, cj skips every frame-space and per-character
			// flag check below.
			bool cj = True(e.TerOpFlags & 1024);
			bool cm2, cn2, cn3;
			ushort[] ck2;
			int co;
			// cp keeps the starting X, so that RTL date segments can be placed relative to it.
			int cp = e.NextX;
			// The final fill adds one 'W' width of padding if OverhangFont holds a font index by
			// then.
			e.OverhangFont = -1;
			// m is the right limit. Rotated frames use ScrX plus height, RTL uses x plus width,
			// and otherwise the frame edge is clamped to the window: ScrX 100, ScrWidth 900,
			// window 0..800 gives m = 800.
			if (e.ScrFrameAngle > 0)
				m = e.frame[e.CurFrame].ScrX + e.frame[e.CurFrame].height;
			else if (e.ScrRtl)
				m = e.frame[e.CurFrame].x + e.frame[e.CurFrame].width;
			else
			{
				m = e.frame[e.CurFrame].ScrX + e.frame[e.CurFrame].ScrWidth;
				if (m > e.TerWinOrgX + e.TerWinWidth)
					m = e.TerWinOrgX + e.TerWinWidth;
			}
			cl = e.ScrFrameAngle > 0;

			// In RTL the segment holding col is found, and co, the first column past it, ends runs
			// at the segment boundary; otherwise 9999 acts as no boundary.
			if (e.ScrRtl && True(e.pScrSeg))
			{
				e.CurScrSeg = GetCharSeg(line, col, e.TotalScrSeg, e.pScrSeg);
				co = e.pScrSeg[e.CurScrSeg].col + e.pScrSeg[e.CurScrSeg].count;
				cm = e.pScrSeg[e.CurScrSeg].rtl;
				if (e.pScrSeg[e.CurScrSeg].IsDate)
					e.NextX = cp + e.pScrSeg[e.CurScrSeg].x;
			}
			else
			{
				e.CurScrSeg = 0;
				cm = false;
				co = 9999;
			}
			cg.top = RowUnits;
			// The row height includes the space before and after; z is that full height, used for
			// frame spaces, tabs and vertical alignment.
			cg.bottom = cg.top + height + e.SpaceBef + e.SpaceAft;
			if (e.PaintFlag == 2)
				cg.bottom = cg.bottom + 1;
			z = cg.bottom - cg.top;
			// Glyphs start below the space before, while cg.top stays at the row top.
			RowUnits += e.SpaceBef;

			/*
			*  Take care of empty lines separately.
			*/
			if (count <= 0)
			{
				// An empty line draws only a frame space, and only when the frame character sits
				// at column 0.
				if (!cj)
					if (True(e.text[line].tabw))
						if (True(e.text[line].tabw.type & 1024))
							if (e.text[line].tabw.FrameCharPos == col)
								if (col == 0)
									WriteFrameSpace(gr, line, cg.top, z);
			}
			else
			{
				// Once NextX is past m on an unrotated line, nothing is drawn and NextX is left as
				// it is.
				if (e.NextX > m && !cl)		// if we're off the screen, don't draw it!
					return (true);
				// Fast path: with no format array and no expansion, the whole span uses the line's
				// UniFmt font.
				if (!cj && e.text[line].fmt == null && !e.ExpandLineFmt)
				{
					cb = e.text[line].UniFmt;
					cf = e.TerFont[cb].style;
					SetFont(gr, cb, area);

					ar = e.TerFont[cb].BaseHeightAdj + UnitToScrY (e.text[line].BaseHeightAdj);
					if (e.NextX < m || cl)
					{
						cg.left = s = e.NextX;
						// Widths are read from col onward: widths 7, 8, 7 move NextX by 22.
						for (n = 0; n < count; n++)
							e.NextX += e.pLineCharWidth[col + n];
						// Style bit 4 on the last span pads by a 'W' width unless font flag 1 is
						// set.
						if (ToEOL && True(cf & 4)
							&& False(e.TerFont[cb].flags & 1))
							e.NextX += LwrCharWidth (cb, true, 'W');
								/* Pad end of italic columns with a little extra space. */
						cg.right = (e.NextX <= m) ? e.NextX : m;
						// Style bit 128 draws a picture in place of text.
						if (True(cf & 128))
							TerPictOut (gr, s, RowUnits, cg, cb, count, line);
						else
							TerTextOut(gr, s, RowUnits + ar, cg, ptr, count, CopyArray(e.pLineCharWidth, col), BaseHeight);
					}
					by = cb;
				}
				else
				{
					pln = e.text[line].pfmt;
					// Runs split at hidden text only when tabw type bit 32768 is set and CharFlags
					// exists; TerOpFlags2 bit 8 turns this off.
					bool checkForHiddenText = e.text[line].tabw != null && True(e.text[line].tabw.type & 32768) && e.text[line].tabw.CharFlags != null;
					if (checkForHiddenText && True(e.TerOpFlags2 & 8))
					{
						checkForHiddenText = false;
					}
					// by is the format before col and feeds ch; at col 0 it stays 0.
					if (col > 0)
						by = e.TempCfmt[col-1];
					// br and ck2 are indexed from 0 at col, so p and i below are relative to col.
					br = CopyArray(e.TempCfmt, col);			
									/* Make local copy of font format array */
					ck2 = CopyArray(e.pLineCharWidth, col);		
									/* Make local copy of character widths */
					cb = br[0];
					cf = e.TerFont[cb].style;
					ci = True(e.TerFont[cb].flags & 1);
					ch = True(e.TerFont[by].flags & 1);
					p = 0;

					/*  Write the blank area before the frame */
					if (!cj)
						if (True(e.text[line].tabw))
							if (True(e.text[line].tabw.type & 1024))
								if (e.text[line].tabw.FrameCharPos == col)
									if (col == 0)
										WriteFrameSpace(gr, line, cg.top, z);
					/*
					*  Do leading space of RTL composites before the loop.
					*/
					i = 1;
					// A leading space after a flag-1 font, where the current font lacks flag 1,
					// only advances NextX and is never drawn.
					if (ch && !ci && i < count && ptr[0] == ' ')
					{
						e.NextX += LwrCharWidth (cb, true, ' ');
						i++;
						p++;
						cb = br[p];
						cf = e.TerFont[cb].style;
					}
					// The current run spans [p, i); i reaches count so that the last run is
					// flushed.
					while (i <= count)
					{
						cs = 0;
						ct = false;			// do we need to interrupt the text now?
						if (!cj)
							if (True(e.text[line].tabw))
								if (True(e.text[line].tabw.type & 1024))
									y = e.text[line].tabw.FrameCharPos;
								else
									y = -1;
							else
								y = -1;
						else
							y = -1;

						cn3 = !cj && True(e.text[line].tabw) 
							&& (e.text[line].tabw.CharFlagsLen > 0);
						// cu is '\0' at the end of the span, so no character test matches there.
						cu = i < count ? ptr[i] : '\0';
						// Rotated text with TerFlags10 bit 268435456 draws one character per run;
						// at 270 degrees cs raises it by the font height.
						if (e.TerFont[cb].TextAngle != 0 && True(e.TerFlags10 & 268435456))
						{
							ct = true;
							if (e.TerFont[cb].TextAngle == 270)
								cs = -e.TerFont[cb].height;
						}
						// For CharSet 129 with style bit 2, a run breaks where characters cross
						// the 255 code boundary.
						if (!ct && e.TerFont[cb].CharSet == 129 
							&& i > p+1 && True(e.TerFont[cb].style & 2))
						{
							cm2 = cu > 255;
							cn2 = ptr[i-1] > 255;
							if (cm2 != cn2)
								ct = true;
						}
						// The run goes on while every test holds; any failure (end, format change,
						// tab, control character, shown space, frame column, segment end, RTL
						// space, hidden or box flag on the previous character) flushes [p, i).
						if (!(i != count && !ct && br[i] == cb
							&& cu != '\t' && cu != '\x06' && cu != '\x1C' && ptr[i] != '\x04'
							&& (cu != ' ' || !e.ShowParaMark || True(e.TerFlags5 & 32768))
							&& (e.TerArg.PageMode || cu != '\x14')
							&& y != col+i && i+col < co && (!e.ScrRtl || !cm || (ptr[i-1] != ' ' && cu != ' '))
							&& ( !checkForHiddenText || col+i <= 0 || False(e.text[line].tabw.CharFlags[col+i-1] & 4))
							&& ( !cn3 || col+i-1 <= 0 || False(e.text[line].tabw.CharFlags[col+i-1] & 2))
							))
						{
							SetFont(gr, cb, area);

							// The font baseline is aligned to the row's BaseHeight plus both
							// baseline adjustments.
							x = RowUnits + BaseHeight - e.TerFont[cb].BaseHeight
								+ e.TerFont[cb].BaseHeightAdj + UnitToScrY (e.text[line].BaseHeightAdj);

							// A tab at the run start is drawn by WriteTab and consumed by moving
							// p, and the font is selected again.
							if (ptr[p] == '\t' && !HiddenText(br[p]))
							{
								WriteTab(gr, line, x, cg.top, z, BaseHeight+e.SpaceBef, ck2[p]);
								p++;
								SetFont(gr, cb, area);
							}
							else
							{
								// A shown space mark is consumed only for fonts without StoryIds;
								// 0x06 and 0x1C are skipped when marks are hidden, and 0x04 is
								// always skipped.
								if ( e.ShowParaMark && ptr[p] == ' ' && !HiddenText(br[p])
									&& False(e.TerFlags5 & 32768))
								{
									cw = br[p];
									if ((e.TerFont[cw].StoryIds == null) || (e.TerFont[cw].StoryIds.Length == 0))
									{
										WriteSpace(gr, line, x, cg.top, z, BaseHeight+e.SpaceBef, ck2[p]);
										p +=1;
										SetFont(gr, cb, area);
									}
								}
								else if ((ptr[p]== '\x6' || ptr[p]== '\x1C') && !e.ShowParaMark)
									p++;
								else if (ptr[p]== '\x4')
									p++;
							}
							// ShowPageBreak is set only when a form feed starts the run on the
							// current line.
							e.ShowPageBreak = (p < count && ptr[p] == '\xC'
									&& e.CurLine == line);
							// i > p ensures that characters remain after the consumed ones.
							if ((e.NextX < m || cl) && i > p)
							{
								cv = e.TerOpFlags2;
								cg.left = s = e.NextX;
								for (n = 0; n < (i-p); n++)
									e.NextX += ck2[p+n];
								// CharFlags bit 1 on the first character moves the start by
								// ExtraSpaceScrX; bit 2 on the last sets CharBoxRight; both flags
								// are cleared after drawing.
								if (!cj && True(e.text[line].tabw)
									&& col+p < e.text[line].tabw.CharFlagsLen
									&& True(e.text[line].tabw.CharFlags[col+p] & 1))
								{
									s += e.ExtraSpaceScrX;
									e.CharBoxLeft = true;
								}
								if (!cj && True(e.text[line].tabw)
									&& col+i-1 < e.text[line].tabw.CharFlagsLen
									&& True(e.text[line].tabw.CharFlags[col+i-1] & 2))
									e.CharBoxRight = true;
								// bm is a Y near the font bottom less 20 twips, passed with NextX
								// when closing a comment.
								e.CommentBegin = CheckForCommentChange(true,line,p,false,0,0,false);
								bm = RowUnits+BaseHeight-e.TerFont[cb].BaseHeight +
									e.TerFont[cb].height + e.TerFont[cb].BaseHeightAdj - TwipsToScrY(20) + UnitToScrY (e.text[line].BaseHeightAdj);
								e.CommentEnd = CheckForCommentChange(false,line,i-1,true,e.NextX,bm,false);
								// A run ending in CellChar without a comment end checks the first
								// character of the next line.
								if( !e.CommentEnd && ptr[i-1] == e.CellChar )
								{
									if( line+1 < e.TotalLines && LineInfo(line+1,32) )
										e.CommentEnd = CheckForCommentChange(false,line+1,0,true,e.NextX,bm,false);
								}

								// Italic padding goes only on the final run.
								if (ToEOL && i == count && True(cf & 4) && !ci)
									e.NextX += LwrCharWidth (cb, true, 'W');	/* Pad end of italic columns */
								cg.right = (e.NextX <= m || cl) ? e.NextX : m;
								// An italic font with a non-white background sets a TerOpFlags2
								// bit for this draw only; cv restores the flags afterward.
								if (True(e.TerFont[cb].style & 4) && 
									!IsSameColor( e.TerFont[cb].TextBkColor, tc.CLR_WHITE ))
										e.TerOpFlags2 |= 8388608;
								// TextVAlign 0 aligns baselines; otherwise the row top is used, 3
								// centres and 2 bottom-aligns: z 30, height 20, centre gives +5.
								if (e.PfmtId[pln].TextVAlign == 0)
									x = RowUnits+BaseHeight-e.TerFont[cb].BaseHeight +
										e.TerFont[cb].BaseHeightAdj + UnitToScrY (e.text[line].BaseHeightAdj);
								else
								{
									x = RowUnits + (e.TerFont[cb].BaseHeightAdj + UnitToScrY (e.text[line].BaseHeightAdj));
									if (e.PfmtId[pln].TextVAlign == 3) /* Center */
										x += (z - e.TerFont[cb].height)/2;
									else if (e.PfmtId[pln].TextVAlign == 2) /* Bottom */
										x += (z - e.TerFont[cb].height);
								}
								if (True(cf & 128))
									TerPictOut(gr, s, x + e.ScrYOffset, cg, cb, i-p, line);
								else
									TerTextOut(gr, s, x-cs,
									cg, CopyArray(ptr, p), i - p, CopyArray(ck2,p),
									BaseHeight);
								e.TerOpFlags2 = cv;
								e.CharBoxLeft = e.CharBoxRight = false;
								// With line flag 131072, a hyphen is drawn at NextX where the
								// frame position equals i.
								if ( i < count && True(e.text[line].flags2 & 131072)
									&& True(e.text[line].tabw) && e.text[line].tabw.FrameCharPos == i )
								{
									TextOut(gr,e.NextX,x,"-",1);
								}

								// A trailing space after a flag-1 run, in a font without flag 1,
								// only advances NextX, and i skips it.
								if (ci)					/* trailing space of RTL composites */
									if (i < count && ptr[i] == ' ')
										if (False(e.TerFont[br[i]].flags & 1))
										{
											e.NextX += LwrCharWidth (br[i], true, ' ');
											i += 1;
										}

							}
							if (y == col+i)
								WriteFrameSpace(gr, line, cg.top, z);
							if (i == count)
								break;
							// The next run starts at i; cb changes only while p < count.
							p = i;
							by = cb;
							if (p < count)
								cb = br[i];
							cf = e.TerFont[cb].style;
							ci = True(e.TerFont[cb].flags & 1);
							ch = True(e.TerFont[by].flags & 1);
							// Crossing co moves to the next RTL segment, repositions date segments
							// from cp, and updates cm.
							if (e.ScrRtl && True(e.pScrSeg) && (i+col) >= co)
							{
								e.CurScrSeg++;
								co = e.pScrSeg[e.CurScrSeg].col + e.pScrSeg[e.CurScrSeg].count;
								if (e.pScrSeg[e.CurScrSeg].IsDate)
									e.NextX = (cp + e.pScrSeg[e.CurScrSeg].x);
								cm = e.pScrSeg[e.CurScrSeg].rtl;
							}
						}
						i++;
					}
				}
			}
			if (ToEOL && e.NextX <= m && e.ScrFrameAngle == 0)
			{
				// During the fill an RTL flag is forced on the current segment and restored
				// afterward.
				bool forceRightToLeftForQueryReplaceComposite = e.ScrRtl && True(e.pScrSeg) && e.CurScrSeg < e.TotalScrSeg && line >= 0 && True(e.text[line].flags2 & 256);

				/* Fill the rest of the line with the background color. */
				bool save_pScrSegFlag_rtl = false;
				if (!(e.OverhangFont < 0))
					e.NextX += LwrCharWidth (e.OverhangFont, true, 'W');
				SetFont(gr, 0, area);
				cg.left = e.NextX;
				cg.right = m;
				// One extra pixel is added when the fill reaches the window's right edge.
				if (cg.right == e.TerWinOrgX + e.TerWinWidth)
					cg.right++;
				if (forceRightToLeftForQueryReplaceComposite)
				{
					save_pScrSegFlag_rtl = e.pScrSeg[e.CurScrSeg].rtl;
					e.pScrSeg[e.CurScrSeg].rtl = true;
					e.ScrSegNonText = true;
				}
				if (cg.right > cg.left)
				{
					// The fill is drawn only for segmented lines or when the background, border,
					// picture or frame differs from a plain page.
					if (True(e.pScrSeg)
						 || (e.CurBackColor != PageColor()
							 || True(e.TextBorder) || e.BkPictId > 0 || e.CurFrame > 0))
						WriteSpaceRect(gr, cg);
				}
				if (forceRightToLeftForQueryReplaceComposite)
				{
					e.pScrSeg[e.CurScrSeg].rtl = save_pScrSegFlag_rtl;
					e.ScrSegNonText = false;
				}
				// NextX ends at m, so following output starts past this line.
				e.NextX = m;
			}
			return (true);
		}
		
		/****************************************************************************
		*	
		* FUNCTION NAME:
		*	IsFontBreak (fmt1, fmt2)
		*	
		* DESCRIPTION:
		*	Look to see if the fonts are different enough to require a TextOut.
		*	
		* RETURNS:
		*	True if the fonts are different enough to need a draw break.
		*/
		internal bool IsFontBreak(int fmt1, int fmt2)
		{
			// Fields are compared in order and the first difference returns true; typefaces
			// compare case-insensitively, and only bit 1 of TempStyle counts.
			if (e.TerFont[fmt1].TwipsSize != e.TerFont[fmt2].TwipsSize)
				return (true);
			else if (strcmpi(e.TerFont[fmt1].TypeFace, e.TerFont[fmt2].TypeFace) != 0)
				return (true);
			else if (e.TerFont[fmt1].offset != e.TerFont[fmt2].offset)
				return (true);
			else if (e.TerFont[fmt1].style != e.TerFont[fmt2].style)
				return (true);
			else if (e.TerFont[fmt1].TextColor != e.TerFont[fmt2].TextColor)
				return (true);
			else if (e.TerFont[fmt1].TextBkColor != e.TerFont[fmt2].TextBkColor)
				return (true);
			else if ((e.TerFont[fmt1].TempStyle & 1) !=
				(e.TerFont[fmt2].TempStyle & 1))
				return (true);
			else if (e.TerFont[fmt1].expand != e.TerFont[fmt2].expand)
				return (true);
			else if (e.TerFont[fmt1].ScaleX != e.TerFont[fmt2].ScaleX)
				return (true);
			else if (e.TerFont[fmt1].InsRev != e.TerFont[fmt2].InsRev)
				return (true);
			else if (e.TerFont[fmt1].DelRev != e.TerFont[fmt2].DelRev)
				return (true);
			else if (e.TerFont[fmt1].FmtRev != e.TerFont[fmt2].FmtRev)
				return (true);
			else
				return (false);
		}
		
	}
}
