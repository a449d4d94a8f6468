/*
 * Applies the cell and row properties of WordprocessingML tables to the parser's current group on
 * rtf.group, one element event at a time. Each call gets an element name, its length and a begin
 * or end flag. DoXmlCellProp writes cell fields and CellMask bits straight into the group.
 * DoXmlRowProp copies a row record from the group, the current table style item or e.TableRow,
 * edits the copy, and writes it back to where it came from. End events for w:tcPr, w:tblPr, w:trPr
 * and w:tblPrEx finish the pending work, and BreakXmlTable tells DoXmlRowProp whether a row's
 * borders differ from the table it follows.
 */
namespace CalvoTia.TE
{
	using System.Drawing;

	internal partial class CXml : COp
	{
		#region DoXmlCellProp
		/// <summary>
		/// Always returns true. Cell state lives in the group at rtf.GroupLevel, so the begin and
		/// end events of one property block must reach the same group level.
		/// </summary>
		internal bool DoXmlCellProp(tc.ClsRtf rtf, bool begin, string ele, int EleLen)
		{
			string tstr;
			tc.StrRtfGroup[] rgrpStack = rtf.group;
			int cgrp = rtf.GroupLevel;
			// Ending w:tcPr finishes the cell. For each side, a padding below that side's border
			// width is raised to the width, but only when the side has both a border bit and an
			// explicit dxa margin bit. Example: ClTopPad 0 with BorderWidth[4] 30 becomes 30.
			if (!begin && XmlCmp(ele, EleLen, "w:tcPr"))
			{
				if (True(rgrpStack[cgrp].CellBorder & 1) && True(rgrpStack[cgrp].ClPadFlags & 1) && rgrpStack[cgrp].ClTopPad < rgrpStack[cgrp].BorderWidth[4])
					rgrpStack[cgrp].ClTopPad = rgrpStack[cgrp].BorderWidth[4];
				if (True(rgrpStack[cgrp].CellBorder & 2) && True(rgrpStack[cgrp].ClPadFlags & 2) && rgrpStack[cgrp].ClBotPad < rgrpStack[cgrp].BorderWidth[5])
					rgrpStack[cgrp].ClBotPad = rgrpStack[cgrp].BorderWidth[5];
				if (True(rgrpStack[cgrp].CellBorder & 4) && True(rgrpStack[cgrp].ClPadFlags & 4) && rgrpStack[cgrp].ClLeftPad < rgrpStack[cgrp].BorderWidth[6])
					rgrpStack[cgrp].ClLeftPad = rgrpStack[cgrp].BorderWidth[6];
				if (True(rgrpStack[cgrp].CellBorder & 8) && True(rgrpStack[cgrp].ClPadFlags & 8) && rgrpStack[cgrp].ClRightPad < rgrpStack[cgrp].BorderWidth[7])
					rgrpStack[cgrp].ClRightPad = rgrpStack[cgrp].BorderWidth[7];
				// While bit 32768 of XmgFlags2 is set, the finished cell properties are also
				// passed on to the current table style item.
				if (True(rgrpStack[cgrp].XmgFlags2 & 32768))
					SetXmlTableStyleCellProp(rtf, ref e.TblStyle[rtf.CurTblStyle].item[rtf.CurTblStyleItem], false);
				tc.ResetUintFlag(ref rgrpStack[cgrp].XmgFlags2, 8192);
				return true;
			}
			else if (True(rgrpStack[cgrp].XmgFlags & 2048))
				return true;
			// Reached on begin events and on end events of elements other than w:tcPr. All of
			// these are skipped while bit 2048 of XmgFlags is set.
			int n;
			if (XmlCmp(ele, EleLen, "w:tcW"))
			{
				if (begin)
				{
					n = 0;
					int CurGrp = rgrpStack[cgrp].RowGroup;
					// Only a pct width is always taken. Re-reading type below then always gives
					// clftsWidth 2 in this branch, while a missing type attribute falls back to 3.
					if (XmlAttrib(rtf, "type", out tstr) && strcmpi(tstr, "pct") == 0)
					{
						if (XmlAttrib(rtf, "w", out tstr))
							rgrpStack[cgrp].clwWidth = n = ToInt(tstr);
						if (XmlAttrib(rtf, "type", out tstr))
						{
							if (strcmpi(tstr, "dxa") == 0)
								rgrpStack[cgrp].clftsWidth = 3;
							else if (strcmpi(tstr, "auto") == 0)
								rgrpStack[cgrp].clftsWidth = 1;
							else if (strcmpi(tstr, "pct") == 0)
								rgrpStack[cgrp].clftsWidth = 2;
							else
								rgrpStack[cgrp].clftsWidth = 0;
						}
						else
							rgrpStack[cgrp].clftsWidth = 3;
						rgrpStack[cgrp].CellMask |= 1;
					}
					else if (rgrpStack[CurGrp].CurGridCol > rgrpStack[CurGrp].TotalGridColWidth)
					{
						// Reached when type is not pct and the row group's CurGridCol is already
						// past TotalGridColWidth. In every other case the element leaves clwWidth
						// unset.
						if (XmlAttrib(rtf, "w", out tstr))
							rgrpStack[cgrp].clwWidth = n = ToInt(tstr);
						if (XmlAttrib(rtf, "type", out tstr))
						{
							if (strcmpi(tstr, "dxa") == 0)
								rgrpStack[cgrp].clftsWidth = 3;
							else if (strcmpi(tstr, "auto") == 0)
								rgrpStack[cgrp].clftsWidth = 1;
							else if (strcmpi(tstr, "pct") == 0)
								rgrpStack[cgrp].clftsWidth = 2;
							else
								rgrpStack[cgrp].clftsWidth = 0;
						}
						else
							rgrpStack[cgrp].clftsWidth = 3;
						rgrpStack[cgrp].CellMask |= 1;
					}
				}
			}
			else if (XmlCmp(ele, EleLen, "w:cnfStyle"))
			{
				if (begin)
				{
					if (XmlAttrib(rtf, "val", out tstr))
						ApplyXmlTableStyle(rtf, tstr, 7);
				}
			}
			else if (XmlCmp(ele, EleLen, "w:gridSpan"))
			{
				if (begin)
				{
					// Grid state lives in the row group, found through RowGroup, not in the cell's
					// own group.
					int CurGrp = rgrpStack[cgrp].RowGroup;
					int span = 0;
					int CurGrid = rgrpStack[CurGrp].CurGridCol;
					if (XmlAttrib(rtf, "val", out tstr))
						span = ToInt(tstr);
					// A span of s adds the widths of the next s-1 grid columns to rtf.IntParam,
					// skipping any column past TotalGridColWidth. Example: span 3 from column 2
					// adds the widths of columns 2 and 3 and leaves CurGridCol at 4. A span of 0
					// or 1, or a missing val, adds nothing.
					for (n = 1; n < span; n++, CurGrid++)
					{
						if (CurGrid < rgrpStack[CurGrp].TotalGridColWidth)
							rtf.IntParam += rgrpStack[CurGrp].GridColWidth[CurGrid];
					}
					rgrpStack[cgrp].ColSpan = span;
					rgrpStack[CurGrp].CurGridCol = CurGrid;
					rgrpStack[cgrp].CellMask |= 4;
				}
			}
			else if (XmlCmp(ele, EleLen, "w:tcMar"))
			{
				if (begin)
				{
					rgrpStack[cgrp].XmgFlags2 |= 2048;
					rgrpStack[cgrp].CellMask |= 512;
					// All pads start at -1. Unless bit 32768 of XmgFlags2 is set, they are then
					// seeded from the row's pads, so sides the element leaves out keep the row
					// value.
					rgrpStack[cgrp].ClTopPad = rgrpStack[cgrp].ClBotPad = rgrpStack[cgrp].ClLeftPad = rgrpStack[cgrp].ClRightPad = -1;
					if (False(rgrpStack[cgrp].XmgFlags2 & 32768))
					{
						n = rgrpStack[cgrp].RowId;
						rgrpStack[cgrp].ClTopPad = e.TableRow[n].TopPad;
						rgrpStack[cgrp].ClBotPad = e.TableRow[n].BotPad;
						rgrpStack[cgrp].ClLeftPad = e.TableRow[n].LeftPad;
						rgrpStack[cgrp].ClRightPad = e.TableRow[n].RightPad;
					}
					// Cleared so that at the end of w:tcPr only sides given here can be raised to
					// their border width.
					rgrpStack[cgrp].ClPadFlags = 0;
				}
				else
					tc.ResetUintFlag(ref rgrpStack[cgrp].XmgFlags2, 2048);
			}
			else if (True(rgrpStack[cgrp].XmgFlags2 & 2048) && (XmlCmp(ele, EleLen, "w:top") || XmlCmp(ele, EleLen, "w:bottom") || XmlCmp(ele, EleLen, "w:left") || XmlCmp(ele, EleLen, "w:right")))
			{
				if (begin)
				{
					// A side is stored only when its type is dxa. A dxa side without w is stored
					// as -1.
					n = -1;
					bool OkDxa = false;
					if (XmlAttrib(rtf, "w", out tstr))
						n = ToInt(tstr);
					if (XmlAttrib(rtf, "type", out tstr) && strcmpi(tstr, "dxa") == 0)
						OkDxa = true;
					if (OkDxa)
					{
						if (XmlCmp(ele, EleLen, "w:top"))
						{
							rgrpStack[cgrp].ClTopPad = n;
							rgrpStack[cgrp].ClPadFlags |= 1;
						}
						else if (XmlCmp(ele, EleLen, "w:bottom"))
						{
							rgrpStack[cgrp].ClBotPad = n;
							rgrpStack[cgrp].ClPadFlags |= 2;
						}
						else if (XmlCmp(ele, EleLen, "w:left"))
						{
							rgrpStack[cgrp].ClLeftPad = n;
							rgrpStack[cgrp].ClPadFlags |= 4;
						}
						else
						{
							rgrpStack[cgrp].ClRightPad = n;
							rgrpStack[cgrp].ClPadFlags |= 8;
						}
					}
				}
			}
			else if (XmlCmp(ele, EleLen, "w:tcBorders"))
			{
				if (begin)
				{
					// Starting the block discards the border sides recorded so far. Bit 16384 then
					// routes the w:top..w:right children to the border branch below instead of the
					// margin branch.
					rgrpStack[cgrp].CellBorder = 0;
					rgrpStack[cgrp].XmgFlags2 |= 16384;
				}
				else
					tc.ResetUintFlag(ref rgrpStack[cgrp].XmgFlags2, 16384);
				rgrpStack[cgrp].CellMask |= 8;
			}
			else if (True(rgrpStack[cgrp].XmgFlags2 & 16384) && (XmlCmp(ele, EleLen, "w:top") || XmlCmp(ele, EleLen, "w:bottom") || XmlCmp(ele, EleLen, "w:left") || XmlCmp(ele, EleLen, "w:right")))
			{
				if (begin)
				{
					// Cell sides use slots 4 to 7 of BorderWidth and BorderColor (top, bottom,
					// left, right), with matching CellBorder bits 1, 2, 4 and 8.
					int BordCode = 0;
					if (XmlCmp(ele, EleLen, "w:top"))
					{
						BordCode = 1;
						rgrpStack[cgrp].CellBorder |= 1;
						n = 4;
					}
					else if (XmlCmp(ele, EleLen, "w:bottom"))
					{
						BordCode = 2;
						rgrpStack[cgrp].CellBorder |= 2;
						n = 5;
					}
					else if (XmlCmp(ele, EleLen, "w:left"))
					{
						BordCode = 4;
						rgrpStack[cgrp].CellBorder |= 4;
						n = 6;
					}
					else
					{
						BordCode = 8;
						rgrpStack[cgrp].CellBorder |= 8;
						n = 7;
					}
					// sz is scaled by 20/8 with integer division. Example: sz 4 gives 10 and sz 12
					// gives 30.
					if (XmlAttrib(rtf, "sz", out tstr))
						rgrpStack[cgrp].BorderWidth[n] = ToInt(tstr) * 20 / 8;
					if (XmlAttrib(rtf, "val", out tstr) && (strcmpi(tstr, "nil") == 0 || strcmpi(tstr, "none") == 0))
					{
						rgrpStack[cgrp].BorderWidth[n] = 0;
						// A nil or none border always gets width 0. Its CellBorder bit is cleared
						// only when bit 512 of XmgFlags is set or the row has none of border bits
						// 1 to 8; otherwise the bit stays on with zero width.
						if (True(rgrpStack[cgrp].XmgFlags & 512) || False(rgrpStack[cgrp].row.border & 15))
							tc.ResetUintFlag(ref rgrpStack[cgrp].CellBorder, BordCode);
					}
					if (XmlAttrib(rtf, "color", out tstr))
						rgrpStack[cgrp].BorderColor[n] = GetXmlHexColor(rtf, tstr, tc.CLR_AUTO);
				}
			}
			else if (XmlCmp(ele, EleLen, "w:shd"))
			{
				if (begin)
				{
					if (XmlAttrib(rtf, "fill", out tstr))
					{
						// A recorded fill sets CellMask bit 32, which the shading step below uses
						// to pick its base colour.
						rgrpStack[cgrp].CellPatBC = GetXmlHexColor(rtf, tstr, tc.CLR_WHITE);
						rgrpStack[cgrp].CellMask |= 32;
					}
					if (XmlAttrib(rtf, "val", out tstr))
					{
						// clear gives 0 and solid gives 100. Any other value outside the pct forms
						// leaves CellShading unchanged, but it still sets CellMask bit 16.
						if (strcmpi(tstr, "clear") == 0)
							rgrpStack[cgrp].CellShading = 0;
						else if (strcmpi(tstr, "solid") == 0)
							rgrpStack[cgrp].CellShading = 100;
						else if (tstr.StartsWith("pct-"))
						{
							// The pct- prefix must be tested before pct, because every pct- value
							// also starts with pct. Example: pct25 yields 25 through Substring(3).
							rgrpStack[cgrp].CellShading = ToInt(tstr.Substring(4));
						}
						else if (tstr.StartsWith("pct"))
						{
							rgrpStack[cgrp].CellShading = ToInt(tstr.Substring(3));
						}
						rgrpStack[cgrp].CellMask |= 16;
						// A patterned shade with a real colour is folded into a solid background.
						// This happens only when there is no fill or the fill is white. The blend
						// starts from white or from the recorded fill, then shading is reset to 0
						// and bit 16 cleared.
						if (rgrpStack[cgrp].CellShading > 0 && XmlAttrib(rtf, "color", out tstr) && strcmpi(tstr, "auto") != 0)
						{
							if (IsSameColor(rgrpStack[cgrp].CellPatBC, tc.CLR_WHITE) || False(rgrpStack[cgrp].CellMask & 32))
							{
								Color bc = tc.CLR_WHITE;
								if (True(rgrpStack[cgrp].CellMask & 32))
									bc = rgrpStack[cgrp].CellPatBC;
								rgrpStack[cgrp].CellPatBC = GetXmlHexColorShading(rtf, tstr, tc.CLR_AUTO, rgrpStack[cgrp].CellShading, bc);
								rgrpStack[cgrp].CellMask |= 32;
								rgrpStack[cgrp].CellShading = 0;
								tc.ResetUintFlag(ref rgrpStack[cgrp].CellMask, 16);
							}
						}
					}
					if (XmlAttrib(rtf, "themeFill", out tstr))
					{
						// A theme fill replaces any fill colour set above. A theme entry equal to
						// CLR_AUTO maps to CLR_WHITE_AUTO, and a negative index leaves the cell
						// untouched.
						n = GetXmlThemeColorIdx(rtf, tstr);
						if (n >= 0)
						{
							if (n >= 0 && IsSameColor(e.ThemeColor[n], tc.CLR_AUTO))
								rgrpStack[cgrp].CellPatBC = tc.CLR_WHITE_AUTO;
							else
							{
								rgrpStack[cgrp].CellPatBC = e.ThemeColor[n];
							}
							if (XmlAttrib(rtf, "themeFillShade", out tstr))
							{
								// The shade is read with HexStrToDec over two digits and applied
								// to the theme colour just chosen.
								int shade = HexStrToDec(tstr, 2);
								rgrpStack[cgrp].CellPatBC = ApplyShadingToColor(rtf, shade, rgrpStack[cgrp].CellPatBC);
							}
							rgrpStack[cgrp].CellMask |= 32;
						}
					}
				}
			}
			else if (XmlCmp(ele, EleLen, "w:textDirection"))
			{
				if (begin)
				{
					if (XmlAttrib(rtf, "val", out tstr))
					{
						// Both bottom-to-top directions map to 90 and both top-to-bottom
						// directions to 270. Any other value, such as lrTb, gives 0.
						if (strcmpi(tstr, "btLr") == 0)
							rgrpStack[cgrp].TextAngle = 90;
						else if (strcmpi(tstr, "btRl") == 0)
							rgrpStack[cgrp].TextAngle = 90;
						else if (strcmpi(tstr, "tbLr") == 0)
							rgrpStack[cgrp].TextAngle = 270;
						else if (strcmpi(tstr, "tbRl") == 0)
							rgrpStack[cgrp].TextAngle = 270;
						else
							rgrpStack[cgrp].TextAngle = 0;
						rgrpStack[cgrp].CellMask |= 64;
					}
				}
			}
			else if (XmlCmp(ele, EleLen, "w:vAlign"))
			{
				if (begin)
				{
					if (XmlAttrib(rtf, "val", out tstr))
					{
						if (strcmpi(tstr, "center") == 0)
							rgrpStack[cgrp].CellFlags |= 4096;
						else if (strcmpi(tstr, "bottom") == 0)
							rgrpStack[cgrp].CellFlags |= 8192;
						else
							tc.ResetUintFlag(ref rgrpStack[cgrp].CellFlags, PAGE_HDR_FTR);
					}
				}
			}
			else if (XmlCmp(ele, EleLen, "w:vMerge"))
			{
				if (begin)
				{
					// tstr is reset to empty when val is missing. An element without val, or with
					// any val other than restart, sets CellFlags bit 16 and CellMask bit 128;
					// restart leaves them clear.
					tstr = "";
					if (!XmlAttrib(rtf, "val", out tstr))
						tstr = "";
					if (strcmpi(tstr, "restart") != 0)
					{
						rgrpStack[cgrp].CellFlags |= 16;
						rgrpStack[cgrp].CellMask |= 128;
					}
				}
			}
			else if (XmlCmp(ele, EleLen, "w:hMerge"))
			{
				if (begin)
				{
					// Same rule as w:vMerge, using CellFlags bit 4 and CellMask bit 256.
					tstr = "";
					if (!XmlAttrib(rtf, "val", out tstr))
						tstr = "";
					if (strcmpi(tstr, "restart") != 0)
					{
						rgrpStack[cgrp].CellFlags |= 4;
						rgrpStack[cgrp].CellMask |= 256;
					}
				}
			}

			return true;
		}
		#endregion

		#region DoXmlRowProp
		/// <summary>
		/// Always returns true. Edits go to the local copy row and are stored only by the
		/// write-back at the end, so a new branch must not return before it.
		/// </summary>
		internal bool DoXmlRowProp(tc.ClsRtf rtf, bool begin, string ele, int EleLen)
		{
			string tstr;
			tc.StrRtfGroup[] rgrpStack = rtf.group;
			int cgrp = rtf.GroupLevel;
			// Ending any of the three row or table property blocks runs the finishing steps below.
			// It then clears bits 512 and 1024 of XmgFlags2 and bit 4096 of XmgFlags3.
			if (!begin && (XmlCmp(ele, EleLen, "w:tblPr") || XmlCmp(ele, EleLen, "w:tblPrEx") || XmlCmp(ele, EleLen, "w:trPr")))
			{
				if (True(rgrpStack[cgrp].XmgFlags2 & 32768))
					e.TblStyle[rtf.CurTblStyle].item[rtf.CurTblStyleItem].RowMask = rgrpStack[cgrp].RowMask;
				// The table snapshot taken here is what w:tblPrEx later compares the row against.
				if (XmlCmp(ele, EleLen, "w:tblPr"))
				{
					// Backup the current row.
					rgrpStack[cgrp].table = rgrpStack[cgrp].row.Copy();
				}
				if (XmlCmp(ele, EleLen, "w:trPr"))
				{
					int RowId = rgrpStack[cgrp].RowId;
					// A row with no fixed width gets the sum of its grid column widths. Example:
					// columns 2000 and 3000 give 5000.
					if (e.TableRow[RowId].FixWidth == 0)
					{
						for (int i = 0; i < rgrpStack[cgrp].TotalGridColWidth; i++)
							e.TableRow[RowId].FixWidth += rgrpStack[cgrp].GridColWidth[i];
					}
				}
				if (XmlCmp(ele, EleLen, "w:tblPrEx"))
				{
					int RowId = rgrpStack[cgrp].RowId;
					int PrevRow = e.TableRow[RowId].PrevRow;
					// RowMask bit 1024 is set only by a w:tblInd read while XmgFlags3 bit 4096 was
					// set. Without UseW2016Features, the indent is reduced by the left cell margin
					// taken from w:tblCellMar.
					if (True(rgrpStack[cgrp].RowMask & 1024))
					{
						if (!e.UseW2016Features)
						{
							rgrpStack[cgrp].row.indent -= rgrpStack[cgrp].row.CellMargin;
						}
					}
					// Only a row linked to a previous row (PrevRow > 0) whose borders differ from
					// the table snapshot splits off. The two rows are unlinked in both directions.
					if (PrevRow > 0 && BreakXmlTable(rtf, ref rgrpStack[cgrp].row, ref rgrpStack[cgrp].table))
					{
						e.TableRow[PrevRow].NextRow = 0;
						e.TableRow[RowId].PrevRow = 0;
						if (True(rgrpStack[cgrp].table.border & 15))
						{
							// RowId is pointed at the previous row just for the outline border
							// call, then restored.
							rgrpStack[cgrp].RowId = PrevRow;
							ApplyXmlTableOutlineBorders(rtf, false);
							rgrpStack[cgrp].RowId = RowId;
						}
						// The snapshot is reset to this row so later rows are compared with the
						// new table, in this group and in the parent group.
						rgrpStack[cgrp].table = rgrpStack[cgrp].row.Copy();
						if (cgrp > 0)
							rgrpStack[cgrp - 1].table = rgrpStack[cgrp].row.Copy();
					}
				}
				// Columns skipped with w:gridBefore become row indent. Example: CurGridCol 2 over
				// widths 1000 and 1500 adds 2500 and sets PrevCellX to the new indent.
				if (False(rgrpStack[cgrp].XmgFlags2 & 32768) && XmlCmp(ele, EleLen, "w:trPr") && rgrpStack[cgrp].CurGridCol > 0)
				{
					int i = 0;
					int RowId = rgrpStack[cgrp].RowId;
					for (i = 0; i < rgrpStack[cgrp].CurGridCol && i < rgrpStack[cgrp].TotalGridColWidth; i++)
						e.TableRow[RowId].indent += rgrpStack[cgrp].GridColWidth[i];
					rtf.PrevCellX = e.TableRow[RowId].indent;
				}
				tc.ResetUintFlag(ref rgrpStack[cgrp].XmgFlags2, 1536);
				tc.ResetUintFlag(ref rgrpStack[cgrp].XmgFlags3, 4096);
				return true;
			}
			else if (True(rgrpStack[cgrp].XmgFlags & 2048))
				return true;
			tc.StrTableRow row;
			// The row to edit is copied from the group when bit 512 of XmgFlags2 or bit 4096 of
			// XmgFlags3 is set, from the current table style item when bit 32768 of XmgFlags2 is
			// set, and otherwise from e.TableRow. The write-back uses the same order.
			if (True(rgrpStack[cgrp].XmgFlags2 & 512))
				row = rgrpStack[cgrp].row.Copy();
			else if (True(rgrpStack[cgrp].XmgFlags3 & 4096))
				row = rgrpStack[cgrp].row.Copy();
			else if (True(rgrpStack[cgrp].XmgFlags2 & 32768))
			{
				row = e.TblStyle[rtf.CurTblStyle].item[rtf.CurTblStyleItem].TblRow.Copy();
			}
			else
			{
				int RowId = rgrpStack[cgrp].RowId;
				row = e.TableRow[RowId].Copy();
			}
			int n = 0;
			// Style ids are matched case-insensitively by linear search. An unknown id leaves n
			// equal to TotalTblStyles and applies nothing.
			if (XmlCmp(ele, EleLen, "w:tblStyle"))
			{
				if (begin)
				{
					if (XmlAttrib(rtf, "val", out tstr))
					{
						for (n = 0; n < e.TotalTblStyles; n++)
							if (strcmpi(e.TblStyle[n].id, tstr) == 0)
								break;
						if (n < e.TotalTblStyles)
						{
							rgrpStack[cgrp].CurTblStyle = n;
							ApplyXmlTableStyle2(rtf, "", ref row, 15);
							rgrpStack[cgrp].XmgFlags3 |= 131072;
						}
					}
				}
			}
			else if (XmlCmp(ele, EleLen, "w:cnfStyle"))
			{
				if (begin)
				{
					if (XmlAttrib(rtf, "val", out tstr))
						ApplyXmlTableStyle2(rtf, tstr, ref row, 15);
				}
			}
			else if (XmlCmp(ele, EleLen, "w:gridBefore"))
			{
				if (begin)
				{
					// Stored on the group and used when w:trPr ends to turn the skipped columns
					// into indent.
					if (XmlAttrib(rtf, "val", out tstr))
						rgrpStack[cgrp].CurGridCol = ToInt(tstr);
				}
			}
			else if (XmlCmp(ele, EleLen, "w:tblW"))
			{
				if (begin)
				{
					// pct widths are stored negative in fiftieths, so w 5000 becomes -100. dxa and
					// a missing type keep w as is.
					n = 0;
					if (XmlAttrib(rtf, "w", out tstr))
						n = ToInt(tstr);
					if (XmlAttrib(rtf, "type", out tstr))
					{
						if (strcmpi(tstr, "dxa") == 0)
							row.FixWidth = n;
						else if (strcmpi(tstr, "pct") == 0)
							row.FixWidth = -(n / 50);
						else if (strcmpi(tstr, "auto") == 0)
						{
							// An auto width is ignored if a w:tblLayout has already set RowMask
							// bit 4, so an explicit layout is not overridden.
							if (False(rgrpStack[cgrp].RowMask & 4))
							{
								row.FixWidth = 0;
								row.flags |= 524288;
							}
						}
						else
							row.FixWidth = 0;
					}
					else
						row.FixWidth = n;
					rgrpStack[cgrp].RowMask |= 1;
					// Inside a floating table (bit 8388608, set by w:tblpPr) a positive fixed
					// width also sizes the shape.
					if (True(rgrpStack[cgrp].XmgFlags2 & 8388608) && row.FixWidth > 0)
						rgrpStack[cgrp].XmlShape.width = row.FixWidth;
				}
			}
			else if (XmlCmp(ele, EleLen, "w:tblInd"))
			{
				if (begin)
				{
					// An auto indent gives 0, and any other type leaves row.indent unchanged.
					n = 0;
					if (XmlAttrib(rtf, "w", out tstr))
						n = ToInt(tstr);
					if (XmlAttrib(rtf, "type", out tstr))
					{
						if (strcmpi(tstr, "dxa") == 0)
							row.indent = n;
						else if (strcmpi(tstr, "auto") == 0)
							row.indent = 0;
					}
					else
						row.indent = n;
					rgrpStack[cgrp].RowMask |= 16;
					if (True(rgrpStack[cgrp].XmgFlags3 & 4096))
					{
						rgrpStack[cgrp].RowMask |= 1024;
					}
				}
			}
			else if (XmlCmp(ele, EleLen, "w:trHeight"))
			{
				if (begin)
				{
					// exact heights are stored negative and auto heights as 0. Example: val 400
					// with hRule exact gives -400.
					if (XmlAttrib(rtf, "val", out tstr))
						row.MinHeight = ToInt(tstr);
					if (XmlAttrib(rtf, "hRule", out tstr))
					{
						if (strcmpi(tstr, "exact") == 0)
							row.MinHeight = -row.MinHeight;
						else if (strcmpi(tstr, "auto") == 0)
							row.MinHeight = 0;
					}
					rgrpStack[cgrp].RowMask |= 512;
				}
			}
			else if (XmlCmp(ele, EleLen, "w:jc"))
			{
				if (begin)
				{
					if (XmlAttrib(rtf, "val", out tstr))
					{
						// Bits 1, 2 and 2048 are cleared first, so left or an unknown value leaves
						// all three clear.
						tc.ResetUintFlag(ref row.flags, 2051);
						if (strcmpi(tstr, "center") == 0)
							row.flags |= 1;
						else if (strcmpi(tstr, "right") == 0)
							row.flags |= 2;
					}
					else
						tc.ResetUintFlag(ref row.flags, 2051);
					rgrpStack[cgrp].RowMask |= 8;
				}
			}
			else if (XmlCmp(ele, EleLen, "w:tblLayout"))
			{
				if (begin)
				{
					// RowMask bit 4 is set only when type is present, and it is what blocks a
					// later auto w:tblW.
					if (XmlAttrib(rtf, "type", out tstr))
					{
						if (strcmpi(tstr, "auto") == 0)
							row.flags |= 524288;
						else if (strcmpi(tstr, "fixed") == 0)
							tc.ResetUintFlag(ref row.flags, 524288);
						rgrpStack[cgrp].RowMask |= 4;
					}
				}
			}
			else if (XmlCmp(ele, EleLen, "w:tblHeader"))
			{
				if (begin)
				{
					// The RowMask bit is set whether or not XmlAttribVal reports the flag as on.
					if (XmlAttribVal(rtf))
						row.flags |= 4;
					rgrpStack[cgrp].RowMask |= 64;
				}
			}
			else if (XmlCmp(ele, EleLen, "w:cantSplit"))
			{
				if (begin)
				{
					if (XmlAttribVal(rtf))
						row.flags |= 8192;
					rgrpStack[cgrp].RowMask |= 128;
				}
			}
			else if (XmlCmp(ele, EleLen, "w:bidiVisual"))
			{
				if (begin)
				{
					// Sets flow 2 whenever the element appears, without reading val.
					row.flow = 2;
					rgrpStack[cgrp].RowMask |= 256;
				}
			}
			else if (XmlCmp(ele, EleLen, "w:tblCellMar"))
			{
				// Bit 2048 of XmgFlags2 sends the margin children to the next branch until the
				// block ends.
				if (begin)
					rgrpStack[cgrp].XmgFlags2 |= 2048;
				else
					tc.ResetUintFlag(ref rgrpStack[cgrp].XmgFlags2, 2048);
				rgrpStack[cgrp].RowMask |= 2;
			}
			else if (True(rgrpStack[cgrp].XmgFlags2 & 2048))
			{
				if (begin)
				{
					n = 0;
					if (XmlAttrib(rtf, "w", out tstr))
						n = ToInt(tstr);
					if (XmlCmp(ele, EleLen, "w:top"))
						row.TopPad = n;
					else if (XmlCmp(ele, EleLen, "w:bottom"))
						row.BotPad = n;
					else if (XmlCmp(ele, EleLen, "w:left"))
					{
						// The left margin is also kept as CellMargin, which w:tblPrEx subtracts
						// from the indent.
						row.LeftPad = n;
						row.CellMargin = n;
					}
					else if (XmlCmp(ele, EleLen, "w:right"))
						row.RightPad = n;
				}
			}
			else if (XmlCmp(ele, EleLen, "w:tblBorders"))
			{
				if (begin)
				{
					// Existing borders are cleared only when XmgFlags2 bit 1024 is set; otherwise
					// the sides given here add to the inherited ones.
					if (True(rgrpStack[cgrp].XmgFlags2 & 1024))
					{
						row.border = 0;
						for (n = 0; n < 6; n++)
							row.BorderWidth[n] = 0;
					}
					rgrpStack[cgrp].XmgFlags2 |= 16384;
				}
				else
					tc.ResetUintFlag(ref rgrpStack[cgrp].XmgFlags2, 16384);
				rgrpStack[cgrp].RowMask |= 32;
			}
			else if (True(rgrpStack[cgrp].XmgFlags2 & 16384) && (XmlCmp(ele, EleLen, "w:left") || XmlCmp(ele, EleLen, "w:right") || XmlCmp(ele, EleLen, "w:top") || XmlCmp(ele, EleLen, "w:bottom") || XmlCmp(ele, EleLen, "w:insideH") || XmlCmp(ele, EleLen, "w:insideV")))
			{
				if (begin)
				{
					// Row slots are top 0, bottom 1, left 2, right 3, insideV 4 and insideH 5.
					// insideV sets border bit 16 and insideH sets bit 32.
					int idx = 0;
					if (XmlCmp(ele, EleLen, "w:top"))
					{
						row.border |= 1;
						idx = 0;
					}
					else if (XmlCmp(ele, EleLen, "w:bottom"))
					{
						row.border |= 2;
						idx = 1;
					}
					else if (XmlCmp(ele, EleLen, "w:left"))
					{
						row.border |= 4;
						idx = 2;
					}
					else if (XmlCmp(ele, EleLen, "w:right"))
					{
						row.border |= 8;
						idx = 3;
					}
					else if (XmlCmp(ele, EleLen, "w:insideH"))
					{
						row.border |= 32;
						idx = 5;
					}
					else
					{
						// w:insideV
						row.border |= 16;
						idx = 4;
					}
					// The same 20/8 integer scaling as cells. Unlike cells, nil or none only
					// zeroes the width and keeps the border bit.
					if (XmlAttrib(rtf, "sz", out tstr))
						row.BorderWidth[idx] = ToInt(tstr) * 20 / 8;
					if (XmlAttrib(rtf, "val", out tstr) && (strcmpi(tstr, "nil") == 0 || strcmpi(tstr, "none") == 0))
						row.BorderWidth[idx] = 0;
					if (XmlAttrib(rtf, "color", out tstr))
						row.BorderColor[idx] = GetXmlHexColor(rtf, tstr, tc.CLR_AUTO);
				}
			}
			else if (XmlCmp(ele, EleLen, "w:tblpPr") && (False(rgrpStack[cgrp].XmgFlags2 & 128)) && rgrpStack[cgrp].CellLevel == 0)
			{
				if (begin)
				{
					rgrpStack[cgrp].XmgFlags2 |= 8388608;
					rgrpStack[cgrp].XmlShape.ShapeType = 202;
					rgrpStack[cgrp].XmlShape.flags = 0xC0;
					rgrpStack[cgrp].XmlShape.flags |= 16;
					rgrpStack[cgrp].XmlShape.flags2 |= 1024;
					rgrpStack[cgrp].XmlShape.flags2 |= 0x40000;
					rgrpStack[cgrp].XmlShape.FillPattern = 0;
					rgrpStack[cgrp].XmlShape.BorderMargin = 0;
					rgrpStack[cgrp].HPageGroup = cgrp;
					if (XmlAttrib(rtf, "leftFromText", out tstr))
					{
						rgrpStack[cgrp].XmlShape.DistFromTextLeft = ToInt(tstr);
					}
					if (XmlAttrib(rtf, "rightFromText", out tstr))
					{
						rgrpStack[cgrp].XmlShape.DistFromTextRight = ToInt(tstr);
					}
					if (XmlAttrib(rtf, "vertAnchor", out tstr))
					{
						// The three anchor bits are cleared before one is set, so an unrecognised
						// value leaves none of them.
						tc.ResetUintFlag(ref rgrpStack[cgrp].XmlShape.flags, 0x10000000 | 0x00000040 | 0x00000020);
						if (strcmpi(tstr, "page") == 0)
						{
							rgrpStack[cgrp].XmlShape.flags |= 32;
						}
						else if (strcmpi(tstr, "margin") == 0)
						{
							rgrpStack[cgrp].XmlShape.flags |= 64;
						}
						else if (strcmpi(tstr, "text") == 0)
						{
							rgrpStack[cgrp].XmlShape.flags |= 0x10000000;
						}
					}
					if (XmlAttrib(rtf, "horzAnchor", out tstr))
					{
						// Again cleared first. margin is not matched here, so it leaves all three
						// bits clear.
						tc.ResetUintFlag(ref rgrpStack[cgrp].XmlShape.flags, 0x40000000 | 0x20000000 | 0x00000001);
						if (strcmpi(tstr, "page") == 0)
						{
							rgrpStack[cgrp].XmlShape.flags |= 1;
						}
						else if (strcmpi(tstr, "text") == 0)
						{
							rgrpStack[cgrp].XmlShape.flags |= 0x40000000;
						}
					}
					if (XmlAttrib(rtf, "tblpX", out tstr))
						rgrpStack[cgrp].XmlShape.x = ToInt(tstr);
					if (XmlAttrib(rtf, "tblpY", out tstr))
						rgrpStack[cgrp].XmlShape.y = ToInt(tstr);
					if (XmlAttrib(rtf, "tblpXSpec", out tstr))
					{
						if (strcmpi(tstr, "center") == 0)
						{
							rgrpStack[cgrp].XmlShape.flags |= 8;
						}
						else if (strcmpi(tstr, "right") == 0)
						{
							rgrpStack[cgrp].XmlShape.flags |= 4;
						}
					}
					if (XmlAttrib(rtf, "tblpYSpec", out tstr))
					{
						// top also zeroes the frame y, and sets FrmFlags bit 64 only if bit 32 is
						// not already set.
						if (strcmpi(tstr, "top") == 0)
						{
							rgrpStack[cgrp].ParaFrameInfo.y = 0;
							if (False(rgrpStack[cgrp].FrmFlags & 32))
								rgrpStack[cgrp].FrmFlags |= 64;
						}
						else if (strcmpi(tstr, "center") == 0)
						{
							rgrpStack[cgrp].FrmFlags |= 33554432;
						}
						else if (strcmpi(tstr, "bottom") == 0)
						{
							rgrpStack[cgrp].FrmFlags2 |= 16;
						}
					}
					// Called only after all shape fields above are filled in.
					DoXmlTextBoxContent(rtf, true);
				}
			}
			// Writes the edited copy back to the same place it was copied from.
			if (True(rgrpStack[cgrp].XmgFlags2 & 512) || True(rgrpStack[cgrp].XmgFlags3 & 4096))
			{
				rgrpStack[cgrp].row = row.Copy();
			}
			else if (True(rgrpStack[cgrp].XmgFlags2 & 32768))
			{
				e.TblStyle[rtf.CurTblStyle].item[rtf.CurTblStyleItem].TblRow = row.Copy();
			}
			else
			{
				int RowId = rgrpStack[cgrp].RowId;
				e.TableRow[RowId] = row.Copy();
			}
			return true;
		}
		#endregion

		#region BreakXmlTable
		/// <summary>
		/// Returns true when the two rows differ in border bits or in the width or colour of any of
		/// the six border slots. Equal borders return false.
		/// </summary>
		internal bool BreakXmlTable(tc.ClsRtf rtf, ref tc.StrTableRow row1, ref tc.StrTableRow row2)
		{
			if (row1.border != row2.border)
				return true;
			for (int i = 0; i < 6; i++)
			{
				if (row1.BorderWidth[i] != row2.BorderWidth[i])
					return true;
				if (row1.BorderColor[i] != row2.BorderColor[i])
					return true;
			}
			return false;
		}
		#endregion
	}
}
