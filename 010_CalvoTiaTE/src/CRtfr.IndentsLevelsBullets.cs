/*
 * Adjusts tables, bullets and styles while RTF is read, working on the shared editor state reached
 * through e and the reader state in rtf. FixNegativeIndents scans the parsed document. When
 * content would start left of the section margin, it moves that overhang out of the section left
 * margins and into paragraph indents, frames, table rows and tab stops. SetRtfTblLevel moves
 * between nested table levels, using SaveRtfLevelInfo and GetRtfLevelInfo as a paired snapshot and
 * restore of the row, cell and column state kept for each level. ReadRtfBullet and
 * InitGroupFromStyle fill entries of rtf.group from a numbering group or a style, and write the
 * changed entry back at the end. RtfHdrFtrExists tests whether a section has a header or footer
 * with content, and BuildRtfAnimSeq builds a picture only when a marked font entry allows it.
 */
using tc = CalvoTia.TE_Consts;

namespace CalvoTia.TE 
{
	internal partial class CRtfr : COp
	{
		/// <summary>
		/// Returns true on every path, and e.RtfNegIndent is written only when a shift is applied.
		/// </summary>
		internal bool FixNegativeIndents (tc.ClsRtf rtf)
		{
		int 	i, j, k = 0;
		int 	lp;
		double	x;
		bool	y = true;
	
		// When TerFlags8 bit 0x20 is clear, TerFlags4 bit 0x10000000 or HTML mode skips the whole
		// adjustment.
		if (False(e.TerFlags8 & 0x20))
		{
		if (True(e.TerFlags4 & 0x10000000) || e.HtmlMode)
			return true;
		}
		// The adjustment needs fitted view on and rtf.flags2 bit 0x40 clear, and a single
		// paragraph format with both pflags bits 1 and 2 set also cancels it.
		if (!e.TerArg.FittedView)
			y = false;
		else if (True(rtf.flags2 & 0x40))
			y = false;
		if (y)
		{
		for (i = 0; i < e.TotalPfmts; i++)
			{
			if (True(e.PfmtId[i].pflags & 1) && True(e.PfmtId[i].pflags & 2))
				{
				y = false;
				break;
				}
			}
		}
		if (!y)
			return true;
		if (e.TerArg.PageMode && !e.TerArg.FittedView)
			{
			i = 0;
			while (i < e.TotalTableRows)
				{
				if (!e.TableRow[i].InUse)				{}
				else if (e.TableRow[i].AddedIndent < 108)
					break;
				i++;
				}
			if (i == e.TotalTableRows)
				return true;
			}
		// Raises each in-use cell's margin so it covers its borders: beside another cell half the
		// shared border counts, while at a row end the full width counts. For example, a border of
		// 20 toward the previous cell (bit 4, BorderWidth[2]) with margin 10 gives lp 10; a
		// previous cell whose border of 30 faces it (bit 8, BorderWidth[3]) raises lp to 15, so
		// the margin becomes 15.
		i = 0;
		while (i < e.TotalCells)
			{
			if (!e.cell[i].InUse)			{}
			else
				{
				lp = 0;
				if (e.cell[i].PrevCell > 0)
					{
					if (True(e.cell[i].border & 4) && e.cell[i].margin < e.cell[i].BorderWidth[2])
						lp = e.cell[i].BorderWidth[2] / 2;
					j = e.cell[i].PrevCell;
					if (True(e.cell[j].border & 8) && lp < e.cell[j].BorderWidth[3] / 2)
						lp = e.cell[j].BorderWidth[3] / 2;
					}
				else if (True(e.cell[i].border & 4))
					lp = e.cell[i].BorderWidth[2];
				if (e.cell[i].NextCell > 0)
					{
					if (True(e.cell[i].border & 8) && e.cell[i].margin < e.cell[i].BorderWidth[3])
						lp = e.cell[i].BorderWidth[3] / 2;
					j = e.cell[i].NextCell;
					if (True(e.cell[j].border & 4) && lp < e.cell[j].BorderWidth[2] / 2)
						lp = e.cell[j].BorderWidth[2] / 2;
					}
				else if (True(e.cell[i].border & 8))
					lp = e.cell[i].BorderWidth[3];
				if (e.cell[i].margin < lp)
					e.cell[i].margin = lp;
				}
			i++;
			}
		// k collects the lowest left position below zero; it starts at 0, so positive positions
		// never count. A paragraph's position is its left indent plus a negative first-line
		// indent, so left 360 with first -720 gives -360. Formats with pflags bit 1 or 2 are
		// skipped.
		i = 0;
		while (i < e.TotalPfmts)
			{
			if (True(e.PfmtId[i].pflags & 3))			{}
			else
				{
				lp = e.PfmtId[i].LeftIndentTwips;
				if (e.PfmtId[i].FirstIndentTwips < 0)
					{
					// For a bulleted format, the first-line indent is left out when its list level
					// has NumType 0xFF, looked up in the list override's own levels or else in the
					// list that override points to.
					if (e.PfmtId[i].BltId == 0)
						lp += e.PfmtId[i].FirstIndentTwips;
					else
						{
						int li = e.PfmtId[i].BltId;
						int ls = e.TerBlt[li].ls;
						int llvl = e.TerBlt[li].lvl;
						bool lx = false;
						if (ls > 0 && ls < e.TotalListOr)
							{
							if (llvl < e.ListOr[ls].LevelCount)
								{if (e.ListOr[ls].level[llvl].NumType == 0xFF) lx = true;}
							else
								{int lidx = e.ListOr[ls].ListIdx;
								if (lidx < e.TotalLists && llvl < e.list[lidx].LevelCount
								 && e.list[lidx].level[llvl].NumType == 0xFF)
									lx = true;}
							}
						if (!lx) lp += e.PfmtId[i].FirstIndentTwips;
						}
					}
				if (lp < k)
					k = lp;
				}
			i++;
			}
		// A top-level row (no previous row, first cell at level 0, flags bits 1 and 2 clear) with
		// a nonzero AddedIndent contributes minus that amount.
		i = 0;
		while (i < e.TotalTableRows)
			{
			if (!e.TableRow[i].InUse)			{}
			else if (e.TableRow[i].AddedIndent == 0)				{}
			else if (True(e.TableRow[i].flags & 3))				{}
			else if (e.TableRow[i].PrevRow > 0)				{}
			else
				{
				j = e.TableRow[i].FirstCell;
				if (e.cell[j].level > 0)				{}
				else
					{
					lp = -e.TableRow[i].AddedIndent;
					if (lp < k)
						k = lp;
					}
				}
			i++;
			}
		// Paragraph frames count only when rtf.flags2 bit 1 is clear and the frame's flags bits 4
		// and 8 are clear.
		if (False(rtf.flags2 & 1))
			{
			i = 0;
			while (i < e.TotalParaFrames)
				{
				if (True(e.ParaFrame[i].flags & 12))				{}
				else if (e.ParaFrame[i].x < k)
					k = e.ParaFrame[i].x;
				i++;
				}
			}
		if (k >= 0)
			return true;
		// k becomes the positive shift in twips, capped at the narrowest section left margin less
		// a quarter inch (1440 twips per inch, never below 0). Example: a narrowest margin of 1.0
		// inch leaves 0.75 inch, so a needed shift of 1440 is cut to 1080.
		k = -k;
		x = e.TerSect[0].LeftMargin;
		for (i = 1; i < e.TotalSects; i++)
			{
			if (e.TerSect[i].LeftMargin < x)
				x = e.TerSect[i].LeftMargin;
			}
		x -= .25;
		if (x < 0.0) x = 0.0;
		if (k > (int)(x * 1440.0))
			k = (int)(x * 1440.0);
		// Adding k to the indents and taking the same amount off each section margin keeps margin
		// plus indent unchanged while the indents stop being negative. LeftIndent is recomputed in
		// screen units from the new twips value.
		i = 0;
		while (i < e.TotalPfmts)
			{
			if (True(e.PfmtId[i].pflags & 3))			{}
			else
				{
				e.PfmtId[i].LeftIndentTwips += k;
				e.PfmtId[i].LeftIndent = TwipsToScrX(e.PfmtId[i].LeftIndentTwips);
				}
			i++;
			}
		for (i = 0; i < e.TotalSects; i++)
			{
			e.TerSect[i].LeftMargin -= TwipsToInches(k);
			if (e.TerSect[i].LeftMargin < 0.0)
				e.TerSect[i].LeftMargin = 0.0;
			}
		// Frames with flags bit 8 move by half the shift. Other frames move by the full shift
		// unless flags bit 1 is set, or both flags bit 0x1000000 and flags2 bit 0x200 are set.
		// OrgX is reset to x whenever that test passes, half-shift frames included.
		for (i = 0; i < e.TotalParaFrames; i++)
			{
			bool fix = False(e.ParaFrame[i].flags & 1);
			if (fix && True(e.ParaFrame[i].flags & 0x1000000) && True(e.ParaFrame[i].flags2 & 0x200))
				fix = false;
			if (True(e.ParaFrame[i].flags & 8))
				e.ParaFrame[i].x += k / 2;
			else if (fix)
				e.ParaFrame[i].x += k;
			if (fix)
				e.ParaFrame[i].OrgX = e.ParaFrame[i].x;
			}
		// Top-level rows take the shift into their indent and drop the AddedIndent counted
		// earlier: with k 1080 and AddedIndent 360, the indent grows by 720.
		for (i = 1; i < e.TotalTableRows; i++)
			{
			j = e.TableRow[i].FirstCell;
			if (e.TableRow[i].InUse && e.cell[j].InUse && e.cell[j].level == 0)
				{
				if (!(e.TableRow[i].PrevRow > 0))
					{
					e.TableRow[i].indent += k - e.TableRow[i].AddedIndent;
					e.TableRow[i].AddedIndent = 0;
					}
				}
			}
		// When RtfInput is below 2, each text line without cid or fid that has a tab set gets a
		// copy with every position moved by k. That copy is registered through NewTabId, and the
		// line receives a new paragraph id from NewParaId2 that points at it.
		if (e.RtfInput < 2)
		{
		int p, s;
		for (j = 0; j < e.TotalLines; j++)
			{
			if (True(e.text[j].cid) || True(e.text[j].fid))			{}
			else
				{
				p = e.text[j].pfmt;
				s = e.PfmtId[p].TabId;
				if (s == 0)					{}
				else
					{
					tc.StrTab tbh = e.TerTab[s].Copy();
					for (i = 0; i < tbh.count; i++)
						tbh.pos[i] += k;
					s = (int)NewTabId(s, tbh);
					tc.StrPfmt ptm = e.PfmtId[e.text[j].pfmt].Copy();
					ptm.TabId = s;
					e.text[j].pfmt = (int)NewParaId2(e.text[j].pfmt, ptm);
					}
				}
			}
		}
		// Records the applied shift in twips.
		e.RtfNegIndent = k;
		return true;
		}
	
	/// <summary>
	/// Returns false only when SetRtfRowDefault or CreateRtfCell fails inside the nesting loop, and
	/// does nothing in XML input or when the level is unchanged. Each level keeps its own row and
	/// cell state in rtf.TblLevel, so that state is saved before a switch and restored after it.
	/// </summary>
	internal bool SetRtfTblLevel (tc.ClsRtf rtf, int CurGroup, int NewLevel, int PrevLevel)
		{
		int	j;
		int	rlevel;
		tc.StrRtfGroup[]	group = rtf.group;
		if (rtf.InXml)
			return true;
		if (NewLevel == PrevLevel)
			return true;
		// Leaving nested levels: the open and current rows get TableAux flag 4, the deeper level's
		// state is saved, and the outer level's state is restored.
		if (NewLevel < PrevLevel)
			{
			if (rtf.OpenRowId > 0)
				e.TableAux[rtf.OpenRowId].flags |= 4;
			if (e.RtfCurRowId > 0)
				e.TableAux[e.RtfCurRowId].flags |= 4;
			SaveRtfLevelInfo (rtf, PrevLevel);
			GetRtfLevelInfo (rtf, NewLevel);
			group[CurGroup].level = rtf.CurTblLevel = NewLevel;
			return true;
			}
		// Entering deeper levels: the starting level is raised to at least RtfInitLevel, or one
		// more for an embedded table, and each pass then opens one level. Example: PrevLevel 1 and
		// NewLevel 3 with a base of 0 run passes for levels 2 and 3.
		SaveRtfLevelInfo (rtf, rtf.CurTblLevel);
		j = e.RtfInitLevel;
		if (rtf.EmbedTable)
			j++;
		if (PrevLevel < j)
			PrevLevel = j;
		GetRtfLevelInfo (rtf, PrevLevel);
		rlevel = PrevLevel + 1;
		while (rlevel <= NewLevel)
			{
			// A group in a table with no current row takes up the open row, cell and last x again
			// as current.
			if (group[CurGroup].InTable && e.RtfCurRowId <= 0 && rtf.OpenRowId > 0)
				{
				e.RtfCurRowId = rtf.OpenRowId;
				e.RtfCurCellId = rtf.OpenCellId;
				e.RtfLastCellX = rtf.OpenLastCellX;
				}
			// With no current row, or a current row whose TableAux flags have neither bit 1 nor
			// bit 0x20, a row default and a cell are set up at the outer level first.
			if (e.RtfCurRowId <= 0 || False(e.TableAux[e.RtfCurRowId].flags & 0x21))
				{
				rtf.CurTblLevel = rlevel - 1;
				SetRtfRowDefault (rtf, group, CurGroup);
				CreateRtfCell (rtf, group, CurGroup);
				}
			// A current cell with CellAux flag 8 is passed over: the next cell is used, and it is
			// created first if there is none.
			if (e.RtfCurCellId > 0 && True(e.CellAux[e.RtfCurCellId].flags & 8))
				{
				if (e.cell[e.RtfCurCellId].NextCell <= 0)
					{
					if (!CreateRtfCell (rtf, rtf.group, rtf.GroupLevel)) return false;
					}
				e.RtfCurCellId = e.cell[e.RtfCurCellId].NextCell;
				}
			// The outer level is saved with this cell as its current one. All current and open ids
			// are then cleared so the new level starts empty, and its first row is set up, along
			// with its first cell unless gflags2 bit 0x40 is set.
			SaveRtfLevelInfo (rtf, rlevel - 1);
			group[CurGroup].level = rtf.CurTblLevel = rlevel;
			e.RtfLastCellX = e.RtfCurCellId = e.RtfCurRowId = 0;
			rtf.OpenLastCellX = rtf.OpenCellId = rtf.OpenRowId = 0;
			rtf.InitTblCol = -1;
			rtf.PastingColumn = false;
			if (!SetRtfRowDefault (rtf, group, CurGroup)) return false;
			if (False(group[CurGroup].gflags2 & 0x40))
				{if (!CreateRtfCell (rtf, group, CurGroup)) return false;}
			rtf.group[CurGroup].InTable = true;
			rlevel++;
			}
		return true;
		}
	
	/// <summary>
	/// Copies the current and open row, cell and column state into rtf.TblLevel[level];
	/// GetRtfLevelInfo restores the same fields. Always returns true.
	/// </summary>
	internal bool SaveRtfLevelInfo (tc.ClsRtf rtf, int level)
		{
		rtf.TblLevel[level].CurRowId = e.RtfCurRowId;
		rtf.TblLevel[level].CurCellId = e.RtfCurCellId;
		rtf.TblLevel[level].LastCellX = e.RtfLastCellX;
		rtf.TblLevel[level].OpenRowId = rtf.OpenRowId;
		rtf.TblLevel[level].OpenCellId = rtf.OpenCellId;
		rtf.TblLevel[level].OpenLastCellX = rtf.OpenLastCellX;
		rtf.TblLevel[level].InitTblCol = rtf.InitTblCol;
		rtf.TblLevel[level].PastingColumn = rtf.PastingColumn;
		return true;
		}
	
	/// <summary>
	/// Restores the snapshot that SaveRtfLevelInfo made for level and makes it the current table
	/// level.
	/// </summary>
	internal bool GetRtfLevelInfo (tc.ClsRtf rtf, int level)
		{
		e.RtfCurRowId = rtf.TblLevel[level].CurRowId;
		e.RtfCurCellId = rtf.TblLevel[level].CurCellId;
		e.RtfLastCellX = rtf.TblLevel[level].LastCellX;
		rtf.OpenRowId = rtf.TblLevel[level].OpenRowId;
		rtf.OpenCellId = rtf.TblLevel[level].OpenCellId;
		rtf.OpenLastCellX = rtf.TblLevel[level].OpenLastCellX;
		rtf.InitTblCol = rtf.TblLevel[level].InitTblCol;
		rtf.PastingColumn = rtf.TblLevel[level].PastingColumn;
		rtf.CurTblLevel = level;
		return true;
		}
	
	/// <summary>
	/// Parses a paragraph numbering group into the blt of the enclosing group entry, reading words
	/// until a group end drops below the starting level. Returns 1 if GetRtfWord fails and 0
	/// otherwise. NumberType starts at 5, and the numbering words change it only while the entry is
	/// not a bullet.
	/// </summary>
	internal int ReadRtfBullet (tc.ClsRtf rtf)
		{
		int 		level = 0;
		int			i, n, k;
		tc.StrRtfGroup	group;
		tc.StrRtfGroup[]	g;
		bool		befText = false;
		bool		aftText = false;
		level = rtf.GroupLevel;
		group = rtf.group[level - 1];
		g = rtf.group;
		group.blt = new tc.StrBlt().init();
		group.blt.NumberType = 5;
	
		while (true)
			{
			if (!GetRtfWord (rtf))
				return 1;
			if (rtf.GroupBegin)			{}
			else if (rtf.GroupEnd)
				{
				if (rtf.GroupLevel < level)
					break;
				}
			else if (rtf.IsControlWord)
				{
				// Each control word clears the before and after text flags, so text counts only
				// when no control word stands between it and pntxtb or pntxta.
				group.flags |= 8;
				befText = aftText = false;
				// pnlvl with parameter 11 marks a bullet just as pnlvlblt does, while other pnlvl
				// values set the level.
				if (strcmpi (rtf.CurWord, "pnlvlblt") == 0 || (strcmpi (rtf.CurWord, "pnlvl") == 0 && rtf.IntParam == 11))
					group.blt.IsBullet = true;
				else if (strcmpi (rtf.CurWord, "pnlvl") == 0)
					group.blt.level = rtf.IntParam;
				else if (strcmpi (rtf.CurWord, "pnlvlcont") == 0)
					group.blt.flags |= 1;
				else if (strcmpi (rtf.CurWord, "pnstart") == 0)
					group.blt.start = rtf.IntParam;
				else if (strcmpi (rtf.CurWord, "pnindent") == 0)
					{}
				else if (strcmpi (rtf.CurWord, "pnf") == 0)
					{
					tc.StrRtfGroup pt = GetRtfGroup (rtf);
					// Font numbers 0 to 499 index the font table directly. Other numbers are
					// searched by FontId from slot 500, and an unmatched number skips this word.
					i = rtf.IntParam;
					if (i >= 0 && i < 500)
						n = i;
					else
						{
						for (n = 500; n < pt.MaxRtfFonts; n++)
							if (pt.font[n].InUse && pt.font[n].FontId == i)
							break;
						if (n >= pt.MaxRtfFonts)
							continue;
						}
					// Bullets record the font as 1 for symbol, 2 for wingdings and 0 for anything
					// else.
					if (group.blt.IsBullet)
						{
						if (strcmpi (pt.font[n].name, "symbol") == 0)
							group.blt.font = 1;
						else if (strcmpi (pt.font[n].name, "wingdings") == 0)
							group.blt.font = 2;
						else
							group.blt.font = 0;
						}
					// Font, size, bold and italic go to the group at the current level, not to the
					// numbering group at level - 1.
					k = rtf.GroupLevel;
					g[k].TypeFace = pt.font[n].name;
					g[k].FontFamily = pt.font[n].family;
					g[k].CharSet = pt.font[n].CharSet;
					}
				else if (strcmpi (rtf.CurWord, "pnfs") == 0)
					{
					k = rtf.GroupLevel;
					g[k].PointSize2 = rtf.IntParam;
					}
				else if (strcmpi (rtf.CurWord, "pnb") == 0)
					{
					k = rtf.GroupLevel;
					if (True(rtf.IntParam))
						g[k].style |= 2;
					else
						g[k].style &= ~2;
					}
				else if (strcmpi (rtf.CurWord, "pni") == 0)
					{
					k = rtf.GroupLevel;
					if (True(rtf.IntParam))
						g[k].style |= 4;
					else
						g[k].style &= ~4;
					}
				else if (strcmpi (rtf.CurWord, "pndec") == 0 && !group.blt.IsBullet)
					group.blt.NumberType = 0;
				else if (strcmpi (rtf.CurWord, "pnucltr") == 0 && !group.blt.IsBullet)
					group.blt.NumberType = 1;
				else if (strcmpi (rtf.CurWord, "pnlcltr") == 0 && !group.blt.IsBullet)
					group.blt.NumberType = 2;
				else if (strcmpi (rtf.CurWord, "pnucrm") == 0 && !group.blt.IsBullet)
					group.blt.NumberType = 3;
				else if (strcmpi (rtf.CurWord, "pnlcrm") == 0 && !group.blt.IsBullet)
					group.blt.NumberType = 4;
				else if (strcmpi (rtf.CurWord, "pntxtb") == 0)
					befText = true;
				else if (strcmpi (rtf.CurWord, "pntxta") == 0)
					aftText = true;
				}
			else	// Text
				{
				// A bullet keeps only the first text character. Before-text is cut to 13
				// characters, and after-text keeps one character for numbered entries only.
				if (befText)
					{
					if (group.blt.IsBullet)
						group.blt.BulletChar = rtf.CurWord[0];
					else
						{
						group.blt.BefText = rtf.CurWord;
						if (group.blt.BefText.Length > 13)
							group.blt.BefText = group.blt.BefText.Substring(0, 13);
						}
					}
				else if (aftText)
					{if (!group.blt.IsBullet)
						group.blt.AftChar = rtf.CurWord[0];}
				}
			}
		// Character 149 with font 0 is replaced by U+00B7 with font 1, the symbol choice made
		// above.
		if (group.blt.BulletChar == 149 && group.blt.font == 0)
			{
			group.blt.BulletChar = '\u00B7';
			group.blt.font = 1;
			}
		rtf.group[level - 1] = group;
		return 0;
		}
	
	internal bool RtfHdrFtrExists (int sect)
		{
		int	f, lst, k;
		int[]	first = { e.TerSect1[sect].hdr.FirstLine, e.TerSect1[sect].ftr.FirstLine,
		 e.TerSect1[sect].fhdr.FirstLine, e.TerSect1[sect].fftr.FirstLine,
		 e.TerSect1[sect].rhdr.FirstLine, e.TerSect1[sect].rftr.FirstLine,
		 e.TerSect1[sect].lhdr.FirstLine, e.TerSect1[sect].lftr.FirstLine };
		int[]	last = { e.TerSect1[sect].hdr.LastLine, e.TerSect1[sect].ftr.LastLine,
		 e.TerSect1[sect].fhdr.LastLine, e.TerSect1[sect].fftr.LastLine,
		 e.TerSect1[sect].rhdr.LastLine, e.TerSect1[sect].rftr.LastLine,
		 e.TerSect1[sect].lhdr.LastLine, e.TerSect1[sect].lftr.LastLine };
		for (k = 0; k < first.Length; k++)
			{
			f = first[k];
			lst = last[k];
			if (f >= 0 && f < e.TotalLines && lst >= 0 && lst < e.TotalLines && f >= e.TerSect[sect].FirstLine)
				{
				if (lst > f + 2)
					return true;
				else if (lst == f + 2 && (e.text[f + 1].len > 1))
					return true;
				}
			}
		return false;
		}
	
	/// <summary>
	/// Applies a style to the current group entry and returns true on every path. The RTF style
	/// number is mapped through RtfSID, and numbers that are out of range or map to a negative or
	/// unknown style leave the group unchanged. Outside XML, a group whose style has FNOTEALL bits
	/// is also left unchanged.
	/// </summary>
	internal bool InitGroupFromStyle (tc.ClsRtf rtf, int id, int type, bool initialize)
		{
		int lsid;
		tc.StrRtfGroup	group;
		tc.StrRtfGroup	g = GetRtfGroup (rtf);
		int	j;
		int	i, mask, cmask;
		int	m = 0, cm = 0;
		int	xml_mask, xml_cmask;
		int	z;
		xml_mask = xml_cmask = 0;
		group = rtf.group[rtf.GroupLevel];
		if (!rtf.InXml && True(group.style & TE_Consts.FNOTEALL))
			return true;
		if (rtf.InXml)
			{
			xml_mask = group.ParaMask;
			xml_cmask = group.ParaMask2;
			}
		if (id >= g.RtfSID.Length) return true;
		id = g.RtfSID[id];
		if (id < 0) return true;
		if (id >= e.TotalSID) return true;
		// Type 2 sets the paragraph style and any other type sets the character style; with
		// initialize false, only this id is stored.
		if (type == 2)		// Paragraph Style
			group.ParaStyId = id;
		else
			group.CharStyId = id;
		if (!initialize)
			{
			rtf.group[rtf.GroupLevel] = group;
			return true;
			}
		i = e.StyleId[id].ParaMask;
		j = e.StyleId[id].ParaMask2;
		mask = e.StyleId[id].StyleMask;
		cmask = e.StyleId[id].CharMask;
		tc.ResetUintFlag (ref mask, m);
		tc.ResetUintFlag (ref cmask, cm);
		// In XML, the group's ParaMask and ParaMask2 go through ResetUintFlag with the style's
		// paragraph masks before any property is copied.
		tc.ResetUintFlag (ref i, xml_mask);
		tc.ResetUintFlag (ref j, xml_cmask);
		// Typefaces are copied only when their mask bit is set and the name is non-empty, so a
		// style never blanks an existing face.
		if (True(cmask & CMASK_FONT) && e.StyleId[id].TypeFace != null && e.StyleId[id].TypeFace.Length > 0)
			{
			group.TypeFace = e.StyleId[id].TypeFace;
			}
		if (True(cmask & 0x400) && e.StyleId[id].TypeFaceDB != null && e.StyleId[id].TypeFaceDB.Length > 0)
			{
			group.TypeFaceDB = e.StyleId[id].TypeFaceDB;
			}
		if (True(cmask & 0x1000) && e.StyleId[id].TypeFaceHi != null && e.StyleId[id].TypeFaceHi.Length > 0)
			{
			group.TypeFaceHi = e.StyleId[id].TypeFaceHi;
			}
		if (True(cmask & 0x800) && e.StyleId[id].TypeFaceCs != null && e.StyleId[id].TypeFaceCs.Length > 0)
			{
			group.TypeFaceCs = e.StyleId[id].TypeFaceCs;
			}
		// PointSize2 is TwipsSize / 10 with integer division, so 240 gives 24.
		if (True(cmask & 0x2) && e.StyleId[id].TwipsSize > 0)
			group.PointSize2 = e.StyleId[id].TwipsSize / 10;
		// Style bits are only added, filtered by StyleMask; none are cleared here.
		if (True (mask))
			{group.style |= e.StyleId[id].style & mask;
			}
		if (True(cmask & 0x8))
			group.TextColor = e.StyleId[id].TextColor;
		if (True(cmask & 0x10))
			group.TextBkColor = e.StyleId[id].TextBkColor;
		if (True(cmask & 0x80))
			group.UlineColor = e.StyleId[id].UlineColor;
		if (True(cmask & 0x4))
			group.expand = e.StyleId[id].expand;
		if (True(cmask & 0x20))
			group.offset = e.StyleId[id].offset;
		if (True(cmask & 0x200))
			group.CharScaleX = e.StyleId[id].CharScaleX;
		if (True(cmask & 0x2000))
			group.lang = e.StyleId[id].lang;
		if (type == 2)	// paragraph
			{
			if (True(i & 0x2000))
				group.LeftIndent = e.StyleId[id].LeftIndentTwips;
			if (True(i & 0x40000))
				group.RightIndent = e.StyleId[id].RightIndentTwips;
			if (True(i & 0x80000))
				group.FirstIndent = e.StyleId[id].FirstIndentTwips;
			// Paragraph flag bits 0xC03 are replaced by the style's, while the flag bits in the
			// following steps are only added.
			if (True(i & 0x8))
				{
				tc.ResetUintFlag (ref group.flags, 0xC03);
				group.flags |= e.StyleId[id].ParaFlags & 0xC03;
				}
			if (True(i & 0x20000))
				group.flags |= e.StyleId[id].ParaFlags & 0x100000;
			if (True(i & 0x10))
				group.flags |= e.StyleId[id].ParaFlags & 0x4000;
			if (True(i & 0x20))
				group.flags |= e.StyleId[id].ParaFlags & 0x8000;
			if (True(i & 0x100))
				{
				group.flags |= e.StyleId[id].ParaFlags & PARA_BOX;
				group.ParaBorderColor = e.StyleId[id].ParaBorderColor;
				}
			// pflags bits 0x20 and 0x40 are replaced in the same way as the 0xC03 flags.
			if (True(i & 0x40))
				{
				tc.ResetUintFlag (ref group.pflags, 0x20);
				group.pflags |= e.StyleId[id].pflags &
				 (0x20);
				}
			if (True(i & 0x80))
				{
				tc.ResetUintFlag (ref group.pflags, 0x40);
				group.pflags |= e.StyleId[id].pflags &
				 (0x40);
				}
			if (True(i & 0x200))
				group.ParShading = e.StyleId[id].shading;
			if (True(i & 0x10000))
				group.flow = e.StyleId[id].ParaFlow;
			if (True(i & 0x200000))
				{
				group.SpaceBefore = e.StyleId[id].SpaceBefore;
				}
			if (True(i & 0x400000))
				{
				group.SpaceAfter = e.StyleId[id].SpaceAfter;
				}
			if (True(i & 0x800000))
				{
				group.SpaceBetween = e.StyleId[id].SpaceBetween;
				}
			if (True(i & 0x1000000))
				{
				group.LineSpacing = e.StyleId[id].LineSpacing;
				}
			// ParaFlags bit 4 is added whatever the masks say.
			if (True (e.StyleId[id].ParaFlags & 0x4))
				group.flags |= 0x4;
			if (True(i & 0x400))
				group.ParaBkColor = e.StyleId[id].ParaBkColor;
			if (True(i & 0x4))
				group.OutlineLevel = e.StyleId[id].OutlineLevel;
			if (True(i & 0x1))
				group.RtfLs = e.StyleId[id].RtfLs;
			if (True(i & 0x2))
				group.ListLvl = e.StyleId[id].lvl;
			if (True(i & 0x800))
				{	/* Make a deep copy of tabs */
				lsid = e.StyleId[id].TabId;
				group.tab = e.TerTab[lsid].Copy();
				}
			// AddXmlListParaPropsToGroup works on rtf.group, so the local copy is stored before
			// the call and read back after it. ParaMask is widened by i only during the call and
			// restored afterwards.
			if (rtf.InXml && True(i & 0x1))
				{
				z = group.ParaMask;
				group.ParaMask |= i;
				rtf.group[rtf.GroupLevel] = group;
				AddXmlListParaPropsToGroup (rtf, group.RtfLs, group.ListLvl);
				group = rtf.group[rtf.GroupLevel];
				group.ParaMask = z;
				}
			// In XML, frame position, size, text distances and z-order come from the style when
			// mask bit 0x100000 is set; otherwise the frame flags are cleared unless FrmFlags bit
			// 2 is set.
			if (rtf.InXml)
				{
				if (True(i & 0x100000))
					{
					group.ParaFrameInfo.x = e.StyleId[id].x;
					group.ParaFrameInfo.y = e.StyleId[id].y;
					group.ParaFrameInfo.width = e.StyleId[id].width;
					group.ParaFrameInfo.height = e.StyleId[id].height;
					group.ParaFrameInfo.DistFromTextLeft = e.StyleId[id].DistFromTextLeft;
					group.ParaFrameInfo.DistFromTextRight = e.StyleId[id].DistFromTextRight;
					group.ParaFrameInfo.DistFromTextTop = e.StyleId[id].DistFromTextTop;
					group.ParaFrameInfo.DistFromTextBot = e.StyleId[id].DistFromTextBot;
					group.ParaFrameInfo.ZOrder= e.StyleId[id].ZOrder;
					group.FrmFlags = e.StyleId[id].FrmFlags;
					group.FrmFlags2 = e.StyleId[id].FrmFlags2;
					}
				else
					if (False(group.FrmFlags & 0x02))
						{
						group.FrmFlags = 0;
						group.FrmFlags2 = 0;
						}
				}
			}
		rtf.group[rtf.GroupLevel] = group;
		return true;
		}
	
	/// <summary>
	/// Builds the picture only when the font entry at rtf.FirstAnimPict is in use and has style bit
	/// 0x80; otherwise it returns true without doing anything. A failed BuildRtfPicture returns
	/// false.
	/// </summary>
	internal bool BuildRtfAnimSeq (ref tc.StrRtfGroup group, tc.StrRtfPict pic, int pict)
		{
		tc.ClsRtf rtf = group.rtf;
		int	pid = rtf.FirstAnimPict;
		if (False(e.TerFont[pid].InUse) || False(e.TerFont[pid].style & 0x80))
			return true;
		if (!BuildRtfPicture (ref group, pic, pict))
			return false;
		return true;
		}
	}
}
