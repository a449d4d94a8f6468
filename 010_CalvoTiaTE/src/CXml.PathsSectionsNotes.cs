/*
 * Turns WordprocessingML import data into editor state. A shape path string becomes point and
 * segment arrays on a paragraph frame, and an imported picture gets the current shape's size, crop
 * and alignment. Section elements fill rtf.sect, with header and footer references pulled in from
 * their related part files. Footnote and endnote elements open a separate group level. Each
 * element handler is called once with begin true for the start tag and once with begin false for
 * the end tag, and reads and writes the group stack at rtf.GroupLevel.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace CalvoTia.TE
{
	internal partial class CXml : COp
	{
		/// <summary>
		/// Makes two passes over the path with the same scan: pass 0 only counts points (p) and
		/// segment commands (n), and pass 1 allocates arrays one slot larger and fills them.
		/// Example "m10,20l30,40e": m, l and e give three segments; 10,20 and 30,40 are two points,
		/// and the flush at the end of the string counts a third. Both counts then go to the frame.
		/// </summary>
		internal bool ParseXmlPath(tc.ClsRtf rtf, int ParaFID, String path)
		{
			int i, cnt = path.Length;
			int l=0, m=0, n=0, p=0, val;
			int offx=0, offy=0;
			int pass=0;
			char ch, dir='\0', last='\0';
			String num="";
			bool commax, commay;
			Point[] points=null;
			int[] types = null;

			// detect numbers with leading signs

			for (pass=0; pass < 2; pass++)
			{
				if(pass == 1)
				{
					// Keep the pass-0 totals before the counters are reused as write indexes.
					m = n; l = p;
					n = p = 0;
					points = new Point[l+1];
					types = new int[m+1];
				}
				// Restart the scan state so pass 1 sees the same sequence of commands and numbers
				// as pass 0.
				cnt = path.Length;

				commax = commay = false;
				offx = offy = 0;
				num = "";

				// first parse down all the subpaths and of literal form
				// char line [] =  "m 152400,138113 l 152400,837883 862781,1558623 e";
				// into an array of ponts

				for (i=0; i <= cnt; i++)
				{
					// Set for any letter after lowercasing; a letter ends the previous coordinate
					// and starts a new command.
					bool digit=false;

					// One extra step with '\0' at i == cnt flushes the last pending number.
					if (i < cnt)
						ch = char.ToLower(path[i]);
					else ch = '\0';

					if (ch >= 'a' && (ch <= 'z'))
						digit = true;

					// A coordinate ends at a comma, at the end of the string, or at a letter once
					// X has been read, so "20" in "10,20l" becomes Y when 'l' arrives.
					if (i == cnt || ch == ',' || (digit && commax))
					{
						// The first value of a pair is X and the second is Y; the arrays are
						// written only in pass 1, so pass 0 just advances the counters.
						val = ToInt(num);

						if (!commax)
						{
							if (pass == 1) points[p].X = offx + val;
							commax = true;
						}
						else
						{
							if (pass == 1) points[p].Y = offy + val;
							commay = true;
						}

						// A point is complete after Y, or at the end of the string even when only
						// X, or nothing, was pending.
						if(commay || i == cnt)
						{
							p++;  // go to next point
							commax = commay = false;
						}
						if (i == cnt)
						{
							break;
						}
						num = "";
					}

					if (digit)
					{
						last = dir;
						dir = ch;
						// 'v' makes the following coordinates relative to the last stored point.
						// Points exist only in pass 1, so pass 0 leaves the offsets at zero.
						if(dir == 'v' && p > 0 && pass == 1)
						{
							offx = points[p-1].X;
							offy = points[p-1].Y;
						}
						else offx = offy = 0;

						// 'v' takes the segment type of the command before it, so it does not
						// start a new kind of segment.
						if (dir == 'v') dir = last;
						if (pass == 1)
						{

							// Segment type codes: m 0x4001, l 0x0001, c 0x2001, e 0x8001; any
							// other letter gets 0xAA00.
							if(dir == 'm') types[n] = 0x4001;
							else if (dir == 'l') types[n] = 0x0001;
							else if (dir == 'c') types[n] = 0x2001;
							else if (dir == 'v') types[n] = 0x2001;
							else if (dir == 'e') types[n] = 0x8001;
							else types[n] = 0xAA00;
						}
						n++;

						commax = commay = false;
						num = "";
					}
					else if (ch >= '0' && ch <= '9')  // get number
					{
						num += ch;
					}
					else if (ch >= '-')  // get signed number
					{
						num += ch;
					}

				} // end of parse
			}

			// The frame keeps the counts from pass 0, which are one less than the allocated array
			// lengths.
			e.ParaFrame[ParaFID].SegmentCount = m;
			e.ParaFrame[ParaFID].pSegment = types;

			e.ParaFrame[ParaFID].PointCount = l;
			e.ParaFrame[ParaFID].pPoint = points;

			return true;
		}

		//=============================================================

		internal bool SendXmlPicture(tc.ClsRtf rtf, ref tc.StrRtfPict pic)
		{
			tc.StrRtfGroup[] group = rtf.group;
			int level = rtf.GroupLevel;
			int PictId;
			int width, height, OldWidth, OldHeight;
			tc.StrRtfObject dummy = new tc.StrRtfObject();

			PictId = pic.PictId;
			if(PictId <= 0) return true;

			e.TerFont[PictId].offset = group[level].offset;
			// Bit 128 is always added to the group style for pictures.
			e.TerFont[PictId].style = 128 | group[level].style;
			e.TerFont[PictId].AuxId = group[level].AuxId;
			e.TerFont[PictId].PictAlign = pic.align;
			e.TerFont[PictId].offset = group[level].offset;

			// A picture with no alignment of its own becomes alignment 1 when group style bit 32
			// is set.
			if(e.TerFont[PictId].PictAlign == 0 && True(group[level].style & 32))
			{
				e.TerFont[PictId].PictAlign = 1;
			}

			if(True(group[level].FieldId))
			{
				e.TerFont[PictId].FieldId = group[level].FieldId;
				e.TerFont[PictId].FieldCode = rtf.FieldCode;
			}

			width = group[level].XmlShape.width;
			height = group[level].XmlShape.height;

			// The first size seen is kept as the original size; a slot that already has one keeps
			// it.
			if(e.TerFont[PictId].OrigPictWidth == 0)
				e.TerFont[PictId].OrigPictWidth = e.TerFont[PictId].PictWidth;

			if(e.TerFont[PictId].OrigPictHeight == 0)
				e.TerFont[PictId].OrigPictHeight = e.TerFont[PictId].PictHeight;

			OldWidth = e.TerFont[PictId].OrigPictWidth;
			OldHeight = e.TerFont[PictId].OrigPictHeight;

			// Crop in bitmap pixels: bmWidth 800 with CropLeft 5000 gives MulDiv(800,5000,100) =
			// 40000, then / 1000 = 40.
			e.TerFont[PictId].CropLeft = MulDiv(e.TerFont[PictId].bmWidth, group[level].XmlShape.pic.CropLeft, 100) / 1000;
			e.TerFont[PictId].CropRight = MulDiv(e.TerFont[PictId].bmWidth, group[level].XmlShape.pic.CropRight, 100) / 1000;
			e.TerFont[PictId].CropTop = MulDiv(e.TerFont[PictId].bmHeight, group[level].XmlShape.pic.CropTop, 100) / 1000;
			e.TerFont[PictId].CropBot = MulDiv(e.TerFont[PictId].bmHeight, group[level].XmlShape.pic.CropBot, 100) / 1000;

			e.TerFont[PictId].CropLeftFixed = MulDiv(group[level].XmlShape.pic.CropLeft, UNIFORM, MAX_PAGES);
			e.TerFont[PictId].CropRightFixed = MulDiv(group[level].XmlShape.pic.CropRight, UNIFORM, MAX_PAGES);
			e.TerFont[PictId].CropTopFixed = MulDiv(group[level].XmlShape.pic.CropTop, UNIFORM, MAX_PAGES);
			e.TerFont[PictId].CropBotFixed = MulDiv(group[level].XmlShape.pic.CropBot, UNIFORM, MAX_PAGES);

			// The shape size replaces the displayed size and the original size alike.
			pic.width = e.TerFont[PictId].OrigPictWidth = e.TerFont[PictId].PictWidth = width;
			pic.height = e.TerFont[PictId].OrigPictHeight = e.TerFont[PictId].PictHeight = height;

			// SetPictSize takes the height before the width, both converted from twips to screen
			// units; the printer size is derived afterwards from the result.
			SetPictSize(PictId, this.TwipsToScrY(e.TerFont[PictId].PictHeight), this.TwipsToScrX(e.TerFont[PictId].PictWidth), true);

			XlateSizeForPrt(PictId);

			// Watermarks are not imported as inline picture data.
			if(!group[level].XmlShape.IsWatermark)
			{
				ImportRtfData((int)tc.RtfImportType.RTF_IMPORT_PICTURE, ref rtf.group[rtf.GroupLevel], null, pic, dummy);
			}

			// Shapes of type 202 keep their line range; all others are anchored to the current
			// text line.
			if(!(group[level].XmlShape.ShapeType == 202))
			{
				group[level].XmlShape.LastLine = group[level].XmlShape.FirstLine = rtf.TextLine;
			}

			if(group[level].XmlShape.ShapeId.Length > 0)
			{
				// The id table grows by a quarter plus 10 when full: 40 used of 40 gives a new
				// maximum of 60 and 61 slots.
				if(rtf.TotalXmlShapeIds + 1 > rtf.MaxXmlShapeIds)
				{
					rtf.MaxXmlShapeIds = rtf.TotalXmlShapeIds + rtf.TotalXmlShapeIds / 4	 +10;
					if (rtf.shape == null)
						rtf.shape = new tc.StrXmlShapeId [rtf.MaxXmlShapeIds + 1];
					else
						rtf.shape = ReAlloc(rtf.shape, rtf.MaxXmlShapeIds + 1);
				}
				rtf.shape[rtf.TotalXmlShapeIds].ShapeId = group[level].XmlShape.ShapeId;
				rtf.shape[rtf.TotalXmlShapeIds].PictId = PictId;
				rtf.TotalXmlShapeIds++;
			}
			return true;
		}

		//=============================================================

		internal bool DoXmlSectFmt(tc.ClsRtf rtf, bool begin, String ele, int EleLen)
		{
			String str;
			tc.StrRtfGroup[] group = rtf.group;
			int ParaFID;
			int level = rtf.GroupLevel;
			String Path = "";

			// Only the end tag of w:sectPr is acted on; its start tag matches none of the
			// branches.
			if(!begin && XmlCmp(ele, EleLen, "w:sectPr"))
			{
				//==============================
				tc.ResetUintFlag(ref group[level].XmgFlags, 0x400000);

				if(True(rtf.flags1 & 0x10000))
				{
					// Section flag 0x1000 is set only when rtf.flags1 bit 0x10000 is on and either
					// RtfInput is below 2 or TerFlags3 bit 0x8000 is set. w:titlePg uses the same
					// input test.
					if(e.RtfInput < 2 || True(e.TerFlags3 & 0x8000))
					{
						rtf.sect.flags |= 0x1000;
					}
				}
				return true;
			}
			else if(XmlCmp(ele, EleLen, "w:headerReference") || XmlCmp(ele, EleLen, "w:footerReference"))
			{
				if (begin)
				{
					// Field state, the line count and the frame count are saved here because
					// importing the header or footer part changes them.
					int SaveFieldCount = rtf.FieldCount;
					bool SaveInFieldResult = rtf.InFieldResult;

					int oldLines = e.TotalLines;
					int oldParaFrames = e.TotalParaFrames;

					// A copy of the current group is pushed so the header or footer formatting
					// stays out of the body's group. At the group limit the current level is used
					// as it is.
					if(rtf.GroupLevel + 1 < MAX_RTF_GROUPS)
					{
						rtf.GroupLevel++;
						rtf.group[rtf.GroupLevel] = rtf.group[rtf.GroupLevel - 1].Copy();
						level = rtf.GroupLevel;
					}
					group[level].XmgFlags	|= 0x1000000;
					rtf.FieldId = 0;
					rtf.FieldCode = null;

					rtf.FieldCount = 0;
					rtf.InFieldResult = false;


					tc.ResetUintFlag(ref group[level].XmgFlags, 0x40000);

					SetRtfParaDefault(rtf, rtf.group);
					SetRtfFontDefault(rtf, group);
					group[rtf.GroupLevel].PointSize2 = 20;	// use a standard point size

					// now use document default style sheet

					InitGroupFromStyle(rtf, 0, 2, true);

					// The type attribute picks the control name: even gives the l form, odd the r
					// form, first the f form, and anything else the plain name. Without a type
					// attribute the name stays empty.
					if(XmlAttrib(rtf, "type", out str))
					{
						if(XmlCmp(ele, EleLen, "w:headerReference"))
						{
							if(strcmpi(str, "even")==0) Path = "headerl";
							else if(strcmpi(str, "odd")==0) Path = "headerr";
							else if(strcmpi(str, "first")==0) Path = "headerf";
							else Path = "header";
						}
						else
						{
							if(strcmpi(str, "even")==0) Path = "footerl";
							else if(strcmpi(str, "odd")==0) Path = "footerr";
							else if(strcmpi(str, "first")==0) Path = "footerf";
							else Path = "footer";
						}
					}
					ToRtfControl(rtf, Path, 0);  // establish group type

					// now use document default style sheet

					InitGroupFromStyle(rtf, 0, 2, true);

					// Nothing is imported when RtfInHdrFtr is 0.
					if(e.RtfInHdrFtr == 0)
					{
						// don't import header or footer
					}
					else
					{
						if(XmlAttribQ(rtf, "r:id", out str))
						{
							// ok, go find hdr xml file
							int cnt = 0;

							// The relationship list is refreshed first, then searched for the r:id
							// without regard to case. If no entry matches, no part file is read.
							UpdateXmlRels(rtf);

							for(cnt=0; cnt < rtf.TotalXmlRels;cnt++)
								if(strcmpi(rtf.rels[cnt].ResId, str)==0) break;
							if(cnt < rtf.TotalXmlRels)
							{
								String target = rtf.rels[cnt].target;

								// now inherit settings from the body

								tc.ResetUintFlag(ref group[level].XmgFlags, 0x400008);
								InitGroupFromDocDefault(rtf);

								ProcessXmlInnerFile(rtf, rtf.InputType, rtf.XmlInFile, rtf.XmlBuf, target, true);
							}
						}

						// Unless rtf.flags bit 32 is set, a space and a paragraph mark are sent
						// after the part's content.
						if(False(rtf.flags & 32))
						{
							rtf.OutBuf = new String(' ', 1);
							rtf.OutBuf += new String(e.ParaChar, 1);
							rtf.OutBufLen = 2;
							SendRtfText(rtf);
						}

						// reset group attributes, to that they look default
						// in later import process

						SetRtfParaDefault(rtf, rtf.group);
						InitGroupFromStyle(rtf, 0, 2, true);

						// end section with a text mark

						rtf.OutBuf = new String(rtf.HdrFtrChar, 1);
						rtf.OutBufLen = 1;
						SendRtfText(rtf);
					}

					// RtfInHdrFtr is reset to 0 whether or not anything was imported.
					e.RtfInHdrFtr = 0;
					rtf.FieldCount = SaveFieldCount;
					rtf.InFieldResult = SaveInFieldResult;

					if(e.TotalLines > oldLines)
					{
						// compute text lines for paragraph frames

						for(ParaFID=1;ParaFID<oldParaFrames;ParaFID++)
						{
							e.ParaFrame[ParaFID].TextLine += (e.TotalLines - oldLines);
						}
					}

					// Pops the level pushed above. It also runs when the push was skipped at the
					// limit.
					if (rtf.GroupLevel > 0)
					{
						rtf.GroupLevel--;	// end group
						level = rtf.GroupLevel;
					}

				} // end if begin
			}

			else if(XmlCmp(ele, EleLen, "w:pgSz"))
			{
				if(begin == true)
				{
					if(XmlAttrib(rtf, "w", out str))
					{
						int val = ToInt(str);
						// Page width and height arrive in twips and are stored in inches.
						rtf.sect.PprWidth = TwipsToInches(val);
					}
					if(XmlAttrib(rtf, "h", out str))
					{
						int val = ToInt(str);
						rtf.sect.PprHeight = TwipsToInches(val);
					}
					if(XmlAttrib(rtf, "orient", out str))
					{
						// The swap happens after both sizes are read, so w and h are taken as
						// written and then exchanged.
						if(strcmpi(str, "landscape")==0)
						{
							rtf.sect.IsPortrait = false;
							double tmp = rtf.sect.PprWidth;
							rtf.sect.PprWidth = rtf.sect.PprHeight;
							rtf.sect.PprHeight = tmp;
						}
					}

					SetRtfSectPaperSize(rtf);

					// A known paper code replaces the size just set with the table values, in
					// inches for the section and in twips (× 1440) for rtf. A matching landscape
					// code therefore ends up with the table's width and height.
					if(XmlAttrib(rtf, "code", out str))
					{
						int val = ToInt(str);
						int i;

						for(i=0; i < tc.DefPaperCount; i++)
							if(tc.DefPaperSize[i] == val) break;
						if(i < tc.DefPaperCount)
						{
							rtf.PaperWidth = (int)(tc.DefPaperWidth[i] * 1440.0);
							rtf.PaperHeight = (int)(tc.DefPaperHeight[i] * 1440.0);
							e.PprKind = tc.DefPaperKind[i];

							rtf.sect.PprWidth = tc.DefPaperWidth[i];
							rtf.sect.PprHeight = tc.DefPaperHeight[i];
							rtf.sect.PprKind = tc.DefPaperKind[i];
						}
					}
				}
			}
			else if(XmlCmp(ele, EleLen, "w:pgMar"))
			{
				// remember that inches are in floatingpoint

				if(begin)
				{
					if(XmlAttrib(rtf, "top", out str))
					{
						int val = ToInt(str);
						// The margin keeps the absolute value and the sign becomes a flag: top
						// "-1440" gives 1 inch and flag 0x0008, and a negative bottom sets 0x0010.
						rtf.sect.TopMargin = TwipsToInches(Math.Abs(val));

						if(val < 0)
						{
							rtf.sect.flags |= 0x0008;
						}
					}
					if(XmlAttrib(rtf, "bottom", out str))
					{
						int val = ToInt(str);
						rtf.sect.BotMargin = TwipsToInches(Math.Abs(val));

						if(val < 0)
						{
							rtf.sect.flags |= 0x0010;
						}
					}
					if(XmlAttrib(rtf, "left", out str))
					{
						int val = ToInt(str);
						rtf.sect.LeftMargin = TwipsToInches(Math.Abs(val));
						// rtf.flags2 bit 1 records that a left margin was given.
						rtf.flags2 |= 1;
					}
					if(XmlAttrib(rtf, "right", out str))
					{
						int val = ToInt(str);
						rtf.sect.RightMargin = TwipsToInches(Math.Abs(val));
					}
					if(XmlAttrib(rtf, "header", out str))
					{
						int val = ToInt(str);
						rtf.sect.HdrMargin = TwipsToInches(val);
					}
					if(XmlAttrib(rtf, "footer", out str))
					{
						int val = ToInt(str);
						rtf.sect.FtrMargin = TwipsToInches(val);
					}
					if(XmlAttrib(rtf, "gutter", out str))
					{
						int val = ToInt(str);
						rtf.sect.gutter = TwipsToInches(val);
					}
				}
			}
			else if(XmlCmp(ele, EleLen, "w:type"))
			{
				// continuous | evenPage | nextColumn | nextPage | oddPage | default

				if(begin)
				{
					if(XmlAttrib(rtf, "val", out str))
					{

						// continuous clears the page-break bit 0x0001; oddPage and evenPage set it
						// together with 0x8000 or 0x4000. Other values leave the flags as they
						// are.
						if(strcmpi(str, "continuous")==0)	// no page break
							rtf.sect.flags = tc.ResetUintFlag(ref rtf.sect.flags, 0x0001);
						else if(strcmpi(str, "oddPage")==0) rtf.sect.flags |= 0x8001;
						else if(strcmpi(str, "evenPage")==0) rtf.sect.flags |= 0x4001;
					}
				}
			}
			else if(XmlCmp(ele, EleLen, "w:paperSrc"))
			{
				if(begin)
				{
					if(XmlAttrib(rtf, "first", out str))
					{
						int bin = ToInt(str);
						rtf.sect.FirstPageBin = bin;
					}
					if(XmlAttrib(rtf, "other", out str))
					{
						int bin = ToInt(str);
						rtf.sect.bin = bin;

					}

				}
			}
			else if(XmlCmp(ele, EleLen, "w:cols"))
			{
				if(begin)
				{
					if(XmlAttrib(rtf, "num", out str))
					{
						int num = ToInt(str);
						rtf.sect.columns = num;
					}
					if(XmlAttrib(rtf, "space", out str))
					{
						int sp = ToInt(str);
						rtf.sect.ColumnSpace = TwipsToInches(sp);
					}
					if(XmlAttrib(rtf, "sep", out str))
					{
						int val = ToInt(str);
						if(True(val))
						{
							rtf.sect.flags |= 0x0800;
						}
					}
					// Resets the index so the following w:col elements fill ColWidth and ColSpace
					// from slot 0.
					rtf.SectColNo = 0; // reset
				}
			}
			else if(XmlCmp(ele, EleLen, "w:col") && rtf.SectColNo < 20)
			{
				if(begin)
				{
					if(XmlAttrib(rtf, "w", out str))
					{
						int width = ToInt(str);
						rtf.sect.ColWidth[rtf.SectColNo] = width;
					}
					if(XmlAttrib(rtf, "space", out str))
					{
						int sp = ToInt(str);
						rtf.sect.ColSpace[rtf.SectColNo] = sp;
					}

					rtf.sect.flags |= 0x2000;

					rtf.SectColNo++;
				}
			}
			else if(XmlCmp(ele, EleLen, "w:bidi"))
			{
				if (begin)
				{
					rtf.sect.flow = 2;
				}
			}
			else if(XmlCmp(ele, EleLen, "w:lnNumType"))
			{
				if (begin)
				{
					// ignore restart attribute because we don't know where the section breaks are

					rtf.sect.flags |= 0x0200;
					if(XmlAttrib(rtf, "countBy", out str))
					{
						rtf.sect.LineStep = ToInt(str);
					}
				}
			}
			else if(XmlCmp(ele, EleLen, "w:pgBorders"))
			{
				if (begin)
				{
					rtf.sect.BorderOpts = 32;
					// Group bit 2 of XmgFlags2 is on between the start and end of w:pgBorders.
					// Outside it, w:top, w:bottom, w:left and w:right are ignored here.
					group[level].XmgFlags2 |= 2;
				}
				else tc.ResetUintFlag(ref group[level].XmgFlags2, 2);
			}
			else if(XmlCmp(ele, EleLen, "w:top"))
			{
				if(begin  && True(group[level].XmgFlags2 & 2))
				{
					SetXmlSectBorder(rtf, (int)tc.BorderIndex.TOP_BORDER);
				}
			}
			else if(XmlCmp(ele, EleLen, "w:bottom"))
			{
				if(begin && True(group[level].XmgFlags2 & 2))
				{
					SetXmlSectBorder(rtf, (int)tc.BorderIndex.BOT_BORDER);
				}
			}
			else if(XmlCmp(ele, EleLen, "w:left"))
			{
				if(begin && True(group[level].XmgFlags2 & 2))
				{
					SetXmlSectBorder(rtf, (int)tc.BorderIndex.LEFT_BORDER);
				}
			}
			else if(XmlCmp(ele, EleLen, "w:right"))
			{
				if(begin && True(group[level].XmgFlags2 & 2))
				{
					SetXmlSectBorder(rtf, (int)tc.BorderIndex.RIGHT_BORDER);
				}
			}
			else if(XmlCmp(ele, EleLen, "w:docGrid"))
			{
				if(begin)
				{
					if(XmlAttrib(rtf, "type", out str))
					{
						// lines and linesAndChars both set flag 0x0400; linePitch is stored as
						// read.
						if(strcmpi(str, "linesAndChars")==0) // use doc grid lines
						{
							rtf.sect.flags |= 0x0400;
						}
						else if(strcmpi(str, "lines")==0) // use doc grid lines
						{
							rtf.sect.flags |= 0x0400;
						}
					}
					if(XmlAttrib(rtf, "linePitch", out str))
					{
						rtf.sect.LineSpace = ToInt(str);
					}
				}
			}
			else if(XmlCmp(ele, EleLen, "w:formProt"))
			{
				if(begin)
				{
					if(XmlAttribVal(rtf))
					{
						// Form protection makes the editor read-only only when RtfInput is below
						// 2.
						if(e.RtfInput < 2)
						{
							e.ProtectForm = true;
							e.TerArg.ReadOnly = true;
						}
					}
				}
			}
			else if(XmlCmp(ele, EleLen, "w:pgNumType"))
			{
				if(begin)
				{
					if(XmlAttrib(rtf, "start", out str))
					{
						rtf.sect.FirstPageNo = (short)ToInt(str);
						rtf.sect.flags |= 0x0002;
					}
					if(XmlAttrib(rtf, "fmt", out str))
					{
						// Page number formats: 0 decimal, 1 upperLetter, 2 lowerLetter, 3
						// upperRoman, 4 lowerRoman; unknown names fall back to 0.
						if(strcmpi(str, "lowerLetter")==0) rtf.sect.PageNumFmt = 2;
						else if(strcmpi(str, "upperLetter")==0) rtf.sect.PageNumFmt = 1;
						else if(strcmpi(str, "lowerRoman")==0) rtf.sect.PageNumFmt = 4;
						else if(strcmpi(str, "upperRoman")==0) rtf.sect.PageNumFmt = 3;
						else rtf.sect.PageNumFmt = 0;
					}
				}
			}
			else if(XmlCmp(ele, EleLen, "w:textFlow"))
			{
				if(begin)
				{
					if(XmlAttrib(rtf, "val", out str))
					{
						// This sets rtf.SectFlow, not rtf.sect.flow, which w:bidi sets. Any value
						// other than the two tbRl forms gives 1.
						if(strcmpi(str, "tbRl")==0) rtf.SectFlow = 2;
						else if(strcmpi(str, "tbRlV")==0) rtf.SectFlow = 2;
						else rtf.SectFlow = 1;
					}
				}
			}
			else if(XmlCmp(ele, EleLen, "w:vAlign"))
			{
				if(begin)
				{
					if(XmlAttrib(rtf, "val", out str))
					{
						// center sets 0x0080 and bottom sets 0x0100 without clearing the other
						// bit; any other value clears both.
						if(strcmpi(str, "center")==0)
						{
							rtf.sect.flags |= 0x0080;
						}
						else if(strcmpi(str, "bottom")==0)
						{
							rtf.sect.flags |= 0x0100;
						}
						else tc.ResetUintFlag(ref rtf.sect.flags, 0x0180);
					}
				}
			}
			else if(XmlCmp(ele, EleLen, "w:noEndnote"))
			{
				if(begin)
				{
				}
			}
			else if(XmlCmp(ele, EleLen, "w:titlePg"))
			{
				if(begin)
				{
					if(e.RtfInput < 2 || True(e.TerFlags3 & 0x8000))
					{
						rtf.sect.flags |= 0x0004;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Marks one side in sect.border (top 1, bottom 2, left 4, right 8), then reads style,
		/// color, width and space. BorderType and BorderColor are single section values, so the
		/// last side read sets them for all sides.
		/// </summary>
		internal bool SetXmlSectBorder(tc.ClsRtf rtf, int BorderIndex)
		{
			String str;
			tc.StrRtfGroup[]	group = rtf.group;
			int					level = rtf.GroupLevel;

			if(BorderIndex == (int)tc.BorderIndex.TOP_BORDER) rtf.sect.border |= 1;
			else if(BorderIndex == (int)tc.BorderIndex.BOT_BORDER) rtf.sect.border |= 2;
			else if(BorderIndex == (int)tc.BorderIndex.LEFT_BORDER) rtf.sect.border |= 4;
			else if(BorderIndex == (int)tc.BorderIndex.RIGHT_BORDER) rtf.sect.border |= 8;

			if(XmlAttrib(rtf, "val", out str))
			{
				if(strcmpi(str, "single")==0) rtf.sect.BorderType = 0;	// solid
				else if(strcmpi(str, "double")==0) rtf.sect.BorderType = 1;
				else if(strcmpi(str, "thinThickSmallGap")==0) rtf.sect.BorderType = 1;
				else if(strcmpi(str, "thinThickMediumGap")==0) rtf.sect.BorderType = 1;
				else if(strcmpi(str, "thinThickLargeGap")==0) rtf.sect.BorderType = 1;
				else if(strcmpi(str, "thickThinSmallGap")==0) rtf.sect.BorderType = 1;
				else if(strcmpi(str, "thickThinMediumGap")==0) rtf.sect.BorderType = 1;
				else if(strcmpi(str, "thickThinLargeGap")==0) rtf.sect.BorderType = 1;
				else if(strcmpi(str, "shadowedSquares")==0) rtf.sect.BorderType = 3;
				else if(strcmpi(str, "triple")==0) rtf.sect.BorderType = 2;

				else if(strcmpi(str, "thickThinThickSmallGap")==0) rtf.sect.BorderType = 5;
				else if(strcmpi(str, "thickThinThickMediumGap")==0) rtf.sect.BorderType = 5;
				else if(strcmpi(str, "thickThinThickLargeGap")==0) rtf.sect.BorderType = 5;

				else if(strcmpi(str, "thinThickThinSmallGap")==0) rtf.sect.BorderType = 7;
				else if(strcmpi(str, "thinThickThinMediumGap")==0) rtf.sect.BorderType = 7;
				else if(strcmpi(str, "thinThickThinLargeGap")==0) rtf.sect.BorderType = 7;

				else if(strcmpi(str, "none")==0) rtf.sect.BorderType = 8;
				else if(strcmpi(str, "nil")==0) rtf.sect.BorderType = 8;

				else rtf.sect.BorderType = 0;
			}
			if(XmlAttrib(rtf, "color", out str)) rtf.sect.BorderColor = GetXmlHexColor(rtf, str, tc.CLR_AUTO);

			if(XmlAttrib(rtf, "sz", out str))
			{
				// sz is in eighths of a point and is stored in twips: sz 12 gives 12 * 20 / 8 =
				// 30, and sz 3 gives 7 after integer division.
				rtf.sect.BorderWidth[BorderIndex] = ToInt(str) * 20 / 8;
			}
			if(XmlAttrib(rtf, "space", out str))
			{
				// space is in points; 4 gives 80 twips.
				rtf.sect.BorderSpace[BorderIndex] = ToInt(str) * 20;
			}

			return true;
		}

		/// <summary>
		/// Inside the footnote or endnote whose id matches the group's NoteId, run and paragraph
		/// properties go to the regular character and paragraph handlers. Everything is skipped
		/// while XmgFlags bit 0x0800 is set.
		/// </summary>
		internal bool DoXmlFNote(tc.ClsRtf rtf, bool begin, String ele, int EleLen)
		{
			String str;
			tc.StrRtfGroup[] group = rtf.group;
			int level = rtf.GroupLevel;

			if(True(group[level].XmgFlags & 0x0800)) return true;

			if(True(group[level].InFNoteId))
			{
				// Once a w:rPr or w:pPr inside the note has set its bit, every element goes to
				// that handler until the bit is cleared.
				if(True(group[level].XmgFlags & 0x0004)) return DoXmlCharFmt(rtf, begin, ele, EleLen);
				if(True(group[level].XmgFlags & 0x0008)) return DoXmlParaFmt(rtf, begin, ele,	EleLen);

				if(XmlCmp(ele, EleLen, "w:rPr"))
				{
					// import rPr font properties of footnote or endnote

					if(begin)
					{
						InitXmlRunProps(rtf);
						group[level].XmgFlags |= 0x0004;
					}
				}
				else if(XmlCmp(ele, EleLen, "w:pPr"))
				{
					if(begin)
					{
						group[level].XmgFlags |= 0x0008;
						group[level].XmgFlags3 |= 0x0001;
					}
				}
			}

			if(XmlCmp(ele, EleLen, "w:footnote")
			|| XmlCmp(ele, EleLen, "w:endnote"))
			{
				if(begin)
				{
					if(XmlAttrib(rtf, "id", out str))
					{
						// Only the note whose id matches NoteId (ignoring case) opens a level;
						// other notes are passed over.
						if(strcmpi(group[level].NoteId, str)==0)
						{
							if(rtf.GroupLevel + 1 < MAX_RTF_GROUPS)
							{
								rtf.GroupLevel++;
								rtf.group[rtf.GroupLevel] = rtf.group[rtf.GroupLevel - 1].Copy();
								level = rtf.GroupLevel;
							}
							group[level].InFNoteId = true;
						}
					}
				}
				else if(group[level].InFNoteId)
				{
					if(rtf.GroupLevel > 0) rtf.GroupLevel--;
				}
			}
			return true;
		}

		internal bool DoXmlFieldInst(tc.ClsRtf rtf, String str)
		{
			// Forwards to DoXmlFieldInst2 with its flag argument false.
			return DoXmlFieldInst2(rtf, str, false);
		}
	}
}
