/*
 * Flattens style inheritance into each style and tracks table, row and cell structure while XML
 * elements are read into a stack of RTF groups. FlattenXmlStyles walks each style's BasedOn chain
 * in three passes, so every style ends up holding the values it would otherwise inherit.
 * BeginXmlTable, DoXmlTable, DoXmlRow, BeginXmlCell and DoXmlCell each handle the begin and end of
 * their own elements. Beginning a table, row, cell or paragraph pushes a copy of the current group
 * onto rtf.group, and the matching end pops it. Row and cell positions are shared through
 * _TE.RtfCurRowId, _TE.RtfCurCellId, _TE.RtfLastCellX and rtf.PrevCellX; outer groups save these
 * values and they are restored on the way back out.
 */
using System.Drawing;
using tc = TalAgent.TalCols;
using td = TalAgent.TalDate;


namespace CalvoTia.TE
{
	using COLORREF = System.Drawing.Color;


	partial class CXml : COp
	{
		/// <summary>
		/// Pass 1 copies list, level and outline settings down the chain. Pass 2 fills list indents
		/// from the list definitions. Pass 3 merges character and paragraph properties. A value is
		/// copied only when the child lacks its mask bit and the ancestor has it. The mask bit is
		/// then set, so the nearest ancestor that defines a value wins. The rtf argument is used
		/// only in pass 2, and the method always returns true.
		/// </summary>
		internal bool FlattenXmlStyles (tc.ClsRtf rtf)
		{
			// i is the style being filled, j walks its ancestors, and c and a hold the child's and
			// the ancestor's masks.
			int i = 0, j, k, a, c;

			//pass 1: go through based on hierarchy
			while (i < _TE.TotalSID)
			{
				// A negative BasedOn means the style has no parent, so nothing is inherited.
				if (_TE.StyleId[i].BasedOn < 0)
				{ }
				else
				{
					// A style based on itself is redirected to style 0, so that style 3 with
					// BasedOn 3 inherits from style 0 instead of looping.
					if (_TE.StyleId[i].BasedOn == i) _TE.StyleId[i].BasedOn = 0;
					// STF_USED is cleared on every style before each walk and set on each visited
					// one, so a cycle such as 2 to 5 to 2 stops when it reaches a marked style;
					// this makes the pass quadratic in TotalSID.
					for (j = 0; j < _TE.TotalSID; j++) tc.ResetUintFlag (ref _TE.StyleId[j].flags, tc.STF_USED);
					_TE.StyleId[i].flags |= tc.STF_USED;
					for (j = _TE.StyleId[i].BasedOn; j >= 0; j = _TE.StyleId[j].BasedOn)
					{
						if (_TE.StyleId[j].BasedOn == j) _TE.StyleId[j].BasedOn = 0;
						if (True (_TE.StyleId[j].flags & tc.STF_USED))   break;
						_TE.StyleId[j].flags |= tc.STF_USED;

						// add list info in order to base styles
						if (_TE.StyleId[i].type == (int)StrStyleId.STYLE_PARA && _TE.StyleId[j].type == (int)StrStyleId.STYLE_PARA)
						{
							c = _TE.StyleId[i].ParaMask;
							a = _TE.StyleId[j].ParaMask;
							if (False (c & SPROP_PL_RTFLS) && True (a & SPROP_PL_RTFLS))
							{
								_TE.StyleId[i].RtfLs = _TE.StyleId[j].RtfLs;
								_TE.StyleId[i].ParaMask |= SPROP_PL_RTFLS;
							}
							if (False (c & SPROP_PL_RTFLVL) && True (a & SPROP_PL_RTFLVL))
							{
								_TE.StyleId[i].lvl = _TE.StyleId[j].lvl;
								_TE.StyleId[i].ParaMask |= SPROP_PL_RTFLVL;
							}
							if (False (c & SPROP_PL_OUTLINE) && True (a & SPROP_PL_OUTLINE))
							{
								_TE.StyleId[i].OutlineLevel = _TE.StyleId[j].OutlineLevel;
								_TE.StyleId[i].ParaMask |= SPROP_PL_OUTLINE;
							}
						}

						// An ancestor without STF_FL_BASEDON still contributes its own values, but
						// the walk stops there, so its parents add nothing.
						if (False (_TE.StyleId[j].flags & tc.STF_FL_BASEDON)) break;
					}
				}
				++i;
			}

			// pass 2: get list indents
			i = 0;
			// This pass runs after pass 1 so that list references inherited there are already in
			// place.
			while (i < _TE.TotalSID)
			{
				if (_TE.StyleId[i].type == (int)StrStyleId.STYLE_PARA)
				{
					if (True (_TE.StyleId[i].ParaMask & SPROP_PL_RTFLS))
					{
						int ls, lvl, or, li;
						tc.StrListLevel level = new tc.StrListLevel ().init ();
						ls = _TE.StyleId[i].RtfLs; lvl = _TE.StyleId[i].lvl;
						// A list reference of 0, or one that maps to override 0, leaves the
						// style's indents unchanged.
						if (ls != 0 && (or = RtfLsToLsOr (rtf, ls)) != 0)
						{
							// The override index must lie in 1..TotalListOr-1 and the level in
							// 0..MAX_LIST_LEVELS-1; otherwise the style is skipped, and the
							// continue needs its own ++i because the loop's increment sits at the
							// bottom.
							if (or > 0 && or < _TE.TotalListOr && lvl >= 0 && lvl < MAX_LIST_LEVELS)
							{
								// The level comes from the override when the override defines that
								// many levels, otherwise from the underlying list at ListIdx; if
								// neither has it, the freshly initialized level is used.
								if (lvl < _TE.ListOr[or].LevelCount) level = _TE.ListOr[or].level[lvl].Copy ();
								else
								{
									li = _TE.ListOr[or].ListIdx;
									if (lvl < _TE.list[li].LevelCount) level = _TE.list[li].level[lvl].Copy ();
								}
							}
							else { ++i; continue; }
							// List indents fill only indents the style does not set itself, so a
							// style without a left indent whose level has LeftIndent 720 gets
							// LeftIndentTwips 720 and the mask bit.
							if (False (_TE.StyleId[i].ParaMask & SPROP_PL_LEFTIND) && True (level.ParaMask & SPROP_PL_LEFTIND))
							{
								_TE.StyleId[i].LeftIndentTwips = level.LeftIndent;
								_TE.StyleId[i].ParaMask |= SPROP_PL_LEFTIND;
							}
							if (False (_TE.StyleId[i].ParaMask & SPROP_PL_FIRSTIND) && True (level.ParaMask & SPROP_PL_FIRSTIND))
							{
								_TE.StyleId[i].FirstIndentTwips = level.FirstIndent;
								_TE.StyleId[i].ParaMask |= SPROP_PL_FIRSTIND;
							}
						}
					}
				}
				++i;
			}

			// pass 3
			i = 0;
			// Same chain walk and cycle guard as pass 1, here merging every character and
			// paragraph property.
			while (i < _TE.TotalSID)
			{
				if (_TE.StyleId[i].BasedOn < 0)
				{ }
				else
				{
					if (_TE.StyleId[i].BasedOn == i) _TE.StyleId[i].BasedOn = 0;

					for (j = 0; j < _TE.TotalSID; j++) tc.ResetUintFlag (ref _TE.StyleId[j].flags, tc.STF_USED);

					_TE.StyleId[i].flags |= tc.STF_USED;
					for (j = _TE.StyleId[i].BasedOn; j >= 0; j = _TE.StyleId[j].BasedOn)
					{
						if (_TE.StyleId[j].BasedOn == j) _TE.StyleId[j].BasedOn = 0;
						if (True (_TE.StyleId[j].flags & tc.STF_USED))   break;
						_TE.StyleId[j].flags |= tc.STF_USED;

						// Parent style bits are taken only where the parent's mask defines them
						// and the child's does not. Example: child style 0 with mask 1, parent
						// style 3 with mask 3. k = 3 & 3 = 3, then 3 & ~1 = 2, so the child's
						// style becomes 2 and its mask 3. Bit 0 stays off as the child defined it,
						// and bit 1 is inherited.
						k = _TE.StyleId[j].style & _TE.StyleId[j].StyleMask;
						k &= ~_TE.StyleId[i].StyleMask;
						_TE.StyleId[i].style |= k;
						_TE.StyleId[i].StyleMask |= _TE.StyleId[j].StyleMask;

						// note: do not add standard carry-through values

						c = _TE.StyleId[i].CharMask;
						// Each character field below is copied only if the child's CharMask lacks
						// the bit and the ancestor's has it.
						a = _TE.StyleId[j].CharMask;

						if (False (c & CMASK_FONT) && True (a & CMASK_FONT))       _TE.StyleId[i].TypeFace = _TE.StyleId[j].TypeFace;
						if (False (c & CMASK_FONTDB) && True (a & CMASK_FONTDB))   _TE.StyleId[i].TypeFaceDB = _TE.StyleId[j].TypeFaceDB;
						if (False (c & CMASK_FONTHI) && True (a & CMASK_FONTHI))   _TE.StyleId[i].TypeFaceHi = _TE.StyleId[j].TypeFaceHi;
						if (False (c & CMASK_FONTCS) && True (a & CMASK_FONTCS))   _TE.StyleId[i].TypeFaceCs = _TE.StyleId[j].TypeFaceCs;
						if (False (c & CMASK_SIZE) && True (a & CMASK_SIZE))       _TE.StyleId[i].TwipsSize = _TE.StyleId[j].TwipsSize;
						if (False (c & CMASK_FORECLR) && True (a & CMASK_FORECLR)) _TE.StyleId[i].TextColor = _TE.StyleId[j].TextColor;
						if (False (c & CMASK_BACKCLR) && True (a & CMASK_BACKCLR)) _TE.StyleId[i].TextBkColor = _TE.StyleId[j].TextBkColor;
						if (False (c & CMASK_ULINCLR) && True (a & CMASK_ULINCLR)) _TE.StyleId[i].UlineColor = _TE.StyleId[j].UlineColor;
						if (False (c & CMASK_EXPAND) && True (a & CMASK_EXPAND))   _TE.StyleId[i].expand = _TE.StyleId[j].expand;
						if (False (c & CMASK_OFFSET) && True (a & CMASK_OFFSET))   _TE.StyleId[i].offset = _TE.StyleId[j].offset;
						if (False (c & CMASK_SCALE) && True (a & CMASK_SCALE))     _TE.StyleId[i].CharScaleX = _TE.StyleId[j].CharScaleX;
						if (False (c & CMASK_LCID) && True (a & CMASK_LCID))       _TE.StyleId[i].lang = _TE.StyleId[j].lang;
						// Merging the whole ancestor mask stops ancestors further up from
						// overriding anything just inherited.
						_TE.StyleId[i].CharMask |= a;

						// Paragraph properties merge only when both styles are paragraph styles.
						if (_TE.StyleId[i].type == (int)StrStyleId.STYLE_PARA && _TE.StyleId[j].type == (int)StrStyleId.STYLE_PARA)
						{
							c = _TE.StyleId[i].ParaMask;
							a = _TE.StyleId[j].ParaMask;
							int ifi, ifb;
							bool by;

							ifi = _TE.StyleId[i].ParaMask2;
							ifb = _TE.StyleId[j].ParaMask2;
							if (False (c & PMASK_LEFTIND) && True (a & PMASK_LEFTIND)) _TE.StyleId[i].LeftIndentTwips = _TE.StyleId[j].LeftIndentTwips;
							if (False (c & PMASK_RGHTIND) && True (a & PMASK_RGHTIND)) _TE.StyleId[i].RightIndentTwips = _TE.StyleId[j].RightIndentTwips;
							if (False (c & PMASK_FRSTIND) && True (a & PMASK_FRSTIND))
							{
								// open/create and header styles use list to control indents
								// prevent copy from list style since needs to use new bullet
								by = true;
								// The first indent is held back when the ancestor's ParaMask
								// carries _PMASK_PARA_FL_LI and the child has a list bit but RtfLs
								// 0.
								if (True (a & _PMASK_PARA_FL_LI) && True (c & SPROP_PL_RTFLS) && _TE.StyleId[i].RtfLs == 0) by = false;
								if (by) _TE.StyleId[i].FirstIndentTwips = _TE.StyleId[j].FirstIndentTwips;
							}
							if (False (c & PMASK_LEFTINDL) && True (a & PMASK_LEFTINDL)) _TE.StyleId[i].LeftIndentNoList = _TE.StyleId[j].LeftIndentNoList;
							if (False (c & PMASK_FRSTINDL) && True (a & PMASK_FRSTINDL)) _TE.StyleId[i].FirstIndentNoList = _TE.StyleId[j].FirstIndentNoList;
							// The justify bits are cleared and then copied as a group, so the
							// child never ends up with a mix of its own and the ancestor's
							// alignment bits.
							if (False (c & PMASK_ALIGN) && True (a & PMASK_ALIGN))
							{
								tc.ResetUintFlag (ref _TE.StyleId[i].ParaFlags, _PMASK_PARA_FL_JUSTIFY);
								_TE.StyleId[i].ParaFlags |= (_TE.StyleId[j].ParaFlags & _PMASK_PARA_FL_JUSTIFY);
							}
							if (False (c & PMASK_KEEP) && True (a & PMASK_KEEP))
							{
								// The keep flags are only ORed in and never cleared, so a bit the
								// child already has stays set.
								_TE.StyleId[i].ParaFlags |= (_TE.StyleId[j].ParaFlags & _PMASK_PARA_FL_KEEP);
							}
							if (False (c & PMASK_KEEPNXT) && True (a & PMASK_KEEPNXT))
							{
								_TE.StyleId[i].ParaFlags |= (_TE.StyleId[j].ParaFlags & _PMASK_PARA_FL_KEEPNXT);
							}
							if (False (c & PMASK_KEEPLINES) && True (a & PMASK_KEEPLINES))
							{
								_TE.StyleId[i].ParaFlags |= (_TE.StyleId[j].ParaFlags & _PMASK_PARA_FL_KEEPLINES);
							}
							if (False (c & PMASK_BORDCLR) && True (a & PMASK_BORDCLR))
							{
								_TE.StyleId[i].ParaBorderColor = _TE.StyleId[j].ParaBorderColor;
							}
							// These checks use ParaMask2 as the defined-mask; it is not merged
							// afterwards, so ancestors further up can still add these bits.
							if (False (ifi & _PMASK_IMP_KEEP) && True (ifb & _PMASK_IMP_KEEP))
							{
								_TE.StyleId[i].ParaFlags |= (_TE.StyleId[j].ParaFlags & 16);
							}
							if (False (ifi & _PMASK_IMP_KEEPNXT) && True (ifb & _PMASK_IMP_KEEPNXT))
							{
								_TE.StyleId[i].ParaFlags |= (_TE.StyleId[j].ParaFlags & 32);
							}
							if (False (ifi & _PMASK_IMP_PAGEBREAK) && True (ifb & _PMASK_IMP_PAGEBREAK))
							{
								_TE.StyleId[i].ParaFlags |= (_TE.StyleId[j].ParaFlags & 64);
							}
							if (False (ifi & 2) && True (ifb & 2))
							{
								_TE.StyleId[i].ParaFlags |= (_TE.StyleId[j].ParaFlags & 128);
							}
							if (False (ifi & 16) && True (ifb & 16))
							{
								_TE.StyleId[i].ParaFlags |= (_TE.StyleId[j].ParaFlags & 65536);
							}
							if (False (c & 64) && True (a & 64))
							{
								// The right-to-left flag lives in pflags and is reset, then
								// copied, in the same way as alignment.
								tc.ResetUintFlag (ref _TE.StyleId[i].pflags, _PMASK_PARA_FL_RTLPRGPH);
								_TE.StyleId[i].pflags |= (_TE.StyleId[j].pflags & _PMASK_PARA_FL_RTLPRGPH);
							}
							if (False (c & PMASK_SHADING) && True (a & PMASK_SHADING))       _TE.StyleId[i].shading = _TE.StyleId[j].shading;
							if (False (c & PMASK_FRAME) && True (a & PMASK_FRAME))           _TE.StyleId[i].ParaFlow = _TE.StyleId[j].ParaFlow;
							if (False (c & PMASK_SPACEB) && True (a & PMASK_SPACEB))         _TE.StyleId[i].SpaceBefore = _TE.StyleId[j].SpaceBefore;
							if (False (c & PMASK_SPACEA) && True (a & PMASK_SPACEA))         _TE.StyleId[i].SpaceAfter = _TE.StyleId[j].SpaceAfter;
							if (False (c & PMASK_SPACEBA) && True (a & PMASK_SPACEBA))       _TE.StyleId[i].SpaceBetween = _TE.StyleId[j].SpaceBetween;
							if (False (c & PMASK_SPACEL) && True (a & PMASK_SPACEL))         _TE.StyleId[i].LineSpacing = _TE.StyleId[j].LineSpacing;
							if (False (c & PMASK_BACKCLR) && True (a & PMASK_BACKCLR))       _TE.StyleId[i].ParaBkColor = _TE.StyleId[j].ParaBkColor;
							if (False (c & PMASK_OUTLINE) && True (a & PMASK_OUTLINE))       _TE.StyleId[i].OutlineLevel = _TE.StyleId[j].OutlineLevel;
							if (False (c & PMASK_LS) && True (a & PMASK_LS))                 _TE.StyleId[i].RtfLs = _TE.StyleId[j].RtfLs;
							if (False (c & PMASK_LVL) && True (a & PMASK_LVL))               _TE.StyleId[i].lvl = _TE.StyleId[j].lvl;
							if (False (c & PMASK_TABS) && True (a & PMASK_TABS))             _TE.StyleId[i].TabId = _TE.StyleId[j].TabId;
							_TE.StyleId[i].ParaMask |= a;
						}
						if (False (_TE.StyleId[j].flags & tc.STF_FL_BASEDON)) break;
					}
				}
				++i;
			}

			return true;
		}

		/// <summary>
		/// Opens a table, nested or top level, by saving the enclosing cell position, pushing a
		/// group and resetting all table, row and cell state in it. When the group stack is full,
		/// the current group is reset in place instead. The "TableNormal" table style is applied if
		/// one exists.
		/// </summary>
		internal bool BeginXmlTable (tc.ClsRtf rtf)
		{
			tc.StrRtfGroup[] group = rtf.group;
			int level = rtf.GroupLevel;
			// These are saved in the outer group so that the end of w:tbl in DoXmlTable can
			// restore them after popping.
			group[level].PrevCell = _TE.RtfLastCellX;
			group[level].PrevCellX = rtf.PrevCellX;
			if (rtf.GroupLevel + 1 < MAX_RTF_GROUPS)
			{
				++rtf.GroupLevel;
				rtf.group[rtf.GroupLevel] = rtf.group[rtf.GroupLevel - 1].Copy ();
				level = rtf.GroupLevel;
			}
			group[level].XmgFlags2 |= XMG2_TABLE;
			// Clears the text box, row and cell flags copied from the outer group, so a nested
			// table starts outside any row or cell.
			tc.ResetUintFlag (ref group[level].XmgFlags2, XMG2_TEXTBOXCONTENT + XMG2_ROW + XMG2_CELL + 32);
			// CellLevel counts table nesting, and ParentCell keeps the enclosing cell id, which is
			// 0 outside any cell.
			++group[level].CellLevel;
			group[level].ParentCell = _TE.RtfCurCellId;

			group[level].InTable = true;
			group[level].GridColWidth = null;
			group[level].TotalGridColWidth = 0;
			group[level].MaxGridColWidth = 0;
			group[level].PrevCell = group[level].CellId = 0;
			group[level].PrevRow = group[level].RowId = 0;
			group[level].RowMask = 0;
			group[level].CellMask = 0;
			group[level].CurTblStyle = -1;
			group[level].TblGroup = level;
			// group[level].row is the template each w:tr copies into a new TableRow slot, so
			// properties set before the first row reach every row.
			group[level].table = new tc.StrTableRow ().init ();

			group[level].row = new tc.StrTableRow ().init ();

			group[level].row.InUse = true;
			// -1 padding means no value has been set.
			group[level].row.LeftPad = group[level].row.RightPad = -1;
			group[level].row.TopPad = group[level].row.BotPad = -1;
			group[level].row.FirstCell = -1;
			group[level].row.LastCell = -1;
			group[level].row.NextRow = -1;
			group[level].row.CellMargin = _TE.DefCellMargin;
			group[level].CellShading = 0;
			group[level].CellPatBC = tc.CLR_WHITE;
			group[level].CellPatFC = tc.CLR_BLACK;
			group[level].CellColSpan = 1;
			group[level].TextAngle = 0;

			group[level].ClLeftPad = group[level].ClRightPad = group[level].ClTopPad = group[level].ClBotPad = -1;
			group[level].ClPadFlags = 0;
			group[level].clftsWidth = 0; group[level].clwWidth = 0;
			group[level].RowSpan = 1;
			group[level].ColSpan = 1;
			group[level].CellBorderType = tc.XBRD_FULL;
			group[level].CellBorder = 0;
			// Sets the four border colour slots starting at BORD_TOP to automatic.
			for (int i = 0; i < 4; i++) group[level].BorderColor[BORD_TOP + i] = tc.CLR_AUTO;
			int j, k;
			// A case-insensitive linear search; if no style matches, CurTblStyle stays -1 and no
			// default style is applied.
			for (k = 0; k < _TE.TotalTblStyles; k++)
				if (strcmpi (_TE.TblStyle[k].id, "TableNormal") == 0)
					break;
			if (k < _TE.TotalTblStyles)
			{
				// XmgFlags2 is saved here and restored after the style is applied, so neither bit
				// 512 nor any flag changed by ApplyXmlTableStyle survives.
				j = group[level].XmgFlags2;
				group[level].CurTblStyle = k;
				// note: doing rtf init here vs our code along with other begin sections
				InitGroupFromStyle (rtf, 0, (int)StrStyleId.STYLE_PARA, true);
				// prevent writing of it before first row since may contain vals that change only for a row
				// so if set a reset, reset flag as soon as hit first row data
				group[level].XmgFlags2 |= 512;
				ApplyXmlTableStyle (rtf, "", TBLA_ALL);
				group[level].XmgFlags2 = j;	// set back to keep TBLPR inside 
			}
			_TE.RtfCurCellId = 0;
			return true;
		}

		/// <summary>
		/// Handles elements inside a table group. At the end of w:tbl it finishes the table, pops
		/// the group and restores the outer row and cell position. Otherwise, groups flagged as
		/// pictures ignore elements, bit 512 of XmgFlags2 sends elements to DoXmlRowProp, and w:tr,
		/// w:tblPr, w:tblGrid, w:gridCol and w:br are handled here. The method always returns true.
		/// </summary>
		internal bool DoXmlTable (tc.ClsRtf rtf, bool begin, string ele, int EleLen)
		{

			tc.StrRtfGroup[] group = rtf.group;
			string str;
			int i, j;
			int level = rtf.GroupLevel;


			if (!begin && XmlCmp (ele, EleLen, "w:tbl"))
			{
				// Outline borders are applied only when any of the low six bits of the table
				// border are set.
				if (True (group[level].table.border & 63))        ApplyXmlTableOutlineBorders (rtf, true);

				// only way for end of table to break page is for last to break?
				if (rtf.XmlLastRow > 0)
				{
					// The last row recorded by DoXmlRow is flagged with REX_KEEP_END.
					_TE.TableRow[rtf.XmlLastRow].flags |= tc.REX_KEEP_END;
				}

				if (True (group[level].XmgFlags2 & XMG2_TEXTBOXCONTENT))
				{
					// Text box content is closed by zeroing the positions, emitting and flushing a
					// paragraph, and ending the text box and shape. A second paragraph is then
					// emitted with PointSize2 set to 1 for that paragraph only.
					_TE.RtfCurRowId = _TE.RtfCurCellId = _TE.RtfLastCellX = 0;
					rtf.OutBuf += new string (_TE.ParaChar, 1); rtf.OutBufLen++;
					SendRtfText (rtf);
					DoXmlTextBoxContent (rtf, false);
					DoXmlShapeEnd (rtf);
					// this was nested in more of shape to hide last marker
					int HoldSize = group[level].PointSize2;
					group[level].PointSize2 = 1;
					rtf.OutBuf += new string (_TE.ParaChar, 1); ++rtf.OutBufLen;
					SendRtfText (rtf);
					group[level].PointSize2 = HoldSize;
				}

				// After the pop, level is the outer group, whose TblGroup names the group holding
				// the enclosing row id.
				if (rtf.GroupLevel > 0) rtf.GroupLevel--;
				level = rtf.GroupLevel;
				int tbl = group[level].TblGroup;
				_TE.RtfCurRowId = group[tbl].RowId;
				_TE.RtfCurCellId = group[level].CellId;
				_TE.RtfLastCellX = group[level].PrevCell;
				rtf.PrevCellX = group[level].PrevCellX;
				// When the outer group has no cell, the current cell falls back to
				// rtf.InitialCell.
				if (_TE.RtfCurCellId == 0) _TE.RtfCurCellId = rtf.InitialCell;
				CheckXmlGroupEnd (rtf, 0, XMG2_TABLE, "table");
				return true;
			}
			else if (True (group[level].XmgFlags & XMGF_PICT)) return true;
			else if (True (group[level].XmgFlags2 & 512)) return DoXmlRowProp (rtf, begin, ele, EleLen);
			else
			{
				int rw = 0, gp;
				if (XmlCmp (ele, EleLen, "w:tr"))
				{
					if (begin)
					{
						// gp keeps the table group so the new row ids are written there too and
						// outlive this row group's pop.
						gp = level;
						if (rtf.GroupLevel + 1 < MAX_RTF_GROUPS)
						{
							++rtf.GroupLevel;
							rtf.group[rtf.GroupLevel] = rtf.group[rtf.GroupLevel - 1].Copy ();
							level = rtf.GroupLevel;
						}
						// A non-positive slot means no row was allocated, and the row keeps no
						// TableRow entry.
						if ((rw = GetTableRowSlot ()) > 0)
						{
							_TE.TableRow[rw] = group[level].row.Copy ();
							if (!_TE.UseW2016Features)
							{
								// Without UseW2016Features the indent is shifted left by the cell
								// margin, so an indent of 108 with a margin of 108 becomes 0.
								_TE.TableRow[rw].indent -= _TE.TableRow[rw].CellMargin;
							}
							// Links the new row after the previous one; j is 0 for the first row,
							// so no forward link is written.
							j = group[level].RowId;
							if (j > 0) _TE.TableRow[(int)j].NextRow = rw;
							_TE.TableRow[rw].PrevRow = j;
							group[gp].PrevRow = group[level].PrevRow = j;
							group[gp].RowId = group[level].RowId = rw;
							_TE.RtfCurRowId = rw;
						}
						group[level].RowGroup = level;
						group[level].PrevCell = group[level].CellId = 0;
						_TE.RtfLastCellX = _TE.RtfCurCellId = 0;
						group[level].CurGridCol = 0;
						// Cells measure from the row indent, so the first cell's right edge is
						// this indent plus the first grid width.
						rtf.PrevCellX = _TE.TableRow[_TE.RtfCurRowId].indent;
						group[level].XmgFlags2 |= XMG2_ROW;
					}
					else
					{
						if (rtf.GroupLevel > 0) rtf.GroupLevel--;
						_TE.RtfCurRowId = 0;
					}
				}
				else if (XmlCmp (ele, EleLen, "w:tblPr"))
				{
					if (begin)
					{
						// While bit 512 is set, later elements in this group go to DoXmlRowProp
						// through the check above.
						group[level].XmgFlags2 |= 512;
					}
				}
				else if (XmlCmp (ele, EleLen, "w:tblGrid"))
				{
					if (begin)
					{
						group[level].XmgFlags2 |= XMG2_TABLEGRID;
					}
					else tc.ResetUintFlag (ref group[level].XmgFlags2, XMG2_TABLEGRID);
				}
				else if (XmlCmp (ele, EleLen, "w:gridCol") && True (group[level].XmgFlags2 & XMG2_TABLEGRID))
				{
					if (begin)
					{
						i = group[level].TotalGridColWidth;
						// The grid array grows by five whenever i + 1 reaches the capacity: at i 0
						// the capacity becomes 5 with length 6, and at i 4 it becomes 9 with
						// length 10. A w:gridCol without "w" leaves its slot unchanged.
						if (!(i + 1 < group[level].MaxGridColWidth))
						{
							group[level].MaxGridColWidth = i + 5;
							if (group[level].GridColWidth == null) group[level].GridColWidth = new int[group[level].MaxGridColWidth + 1];
							else group[level].GridColWidth = ReAlloc (group[level].GridColWidth, group[level].MaxGridColWidth + 1);
						}
						if (XmlAttrib (rtf, "w", out str)) group[level].GridColWidth[i] = ToInt (str);
						++group[level].TotalGridColWidth;
					}
				}
				else if (XmlCmp (ele, EleLen, "w:br"))
				{
					if (begin)
					{
						if (XmlAttrib (rtf, "type", out str))
						{
							if (strcmpi (str, "page") == 0)
							{
								// A page break marks the current row only outside headers and
								// footers, when gflags bit 0x2000000 is clear and the row id is in
								// range.
								if (False (_TE.RtfInHdrFtr) && False (group[level].gflags & 0x2000000))
								{
									rw = group[level].RowId;
									if (rw > 0 && rw < _TE.TotalTableRows)
									{
										_TE.TableAux[rw].flags |= 65536;
									}
								}
							}
						}
					}
				}
				return true;
			}
		}

		/// <summary>
		/// Handles row elements. At the end of w:tr it appends U+0012, flushes the text, fills in
		/// zero cell widths and pops the row group. Row-property groups go to DoXmlRowProp, w:tc
		/// begins or ends a cell, and w:tblPrEx and w:trPr switch into property mode.
		/// </summary>
		internal bool DoXmlRow (tc.ClsRtf rtf, bool begin, string ele, int EleLen)
		{
			tc.StrRtfGroup[] group = rtf.group;
			int i, j;
			int level = rtf.GroupLevel;


			if (!begin && XmlCmp (ele, EleLen, "w:tr"))
			{
				rtf.OutBuf += new string ('\u0012', 1); ++rtf.OutBufLen;
				group[level].ParaFontId = group[level].PrevParaFontId;
				i = group[level].ParaFontId;
				// The font is remapped only when a story id list is active and the font belongs to
				// a different story.
				if (i >= 0 && i < _TE.TotalFonts && rtf.StoryIds != null && rtf.StoryIds.Length > 0)
				{
					// we have an issue initing to a different story with marker so check this here
					if (strcmpi (_TE.TerFont[i].StoryIds, rtf.StoryIds) != 0)
						group[level].ParaFontId = GetStoryFont (i, rtf.StoryIds);
				}
				group[level].XmgFlags |= XMGF_TEXT_SENT;
				if (!SendRtfText (rtf)) return false;
				if (_TE.RtfCurRowId > 0)
				{
					int cl;
					int cnt = 0;
					bool set = false;
					cl = _TE.TableRow[(int)_TE.RtfCurRowId].FirstCell;
					// Cells are counted by following NextCell from FirstCell until a non-positive
					// id.
					while (cl > 0)
					{
						if (_TE.cell[(int)cl].width == 0) set = true;
						++cnt;
						cl = _TE.cell[(int)cl].NextCell;
					}
					if (set)
					{
						cl = _TE.TableRow[(int)_TE.RtfCurRowId].FirstCell;
						while (cl > 0)
						{
							// With a fixed row width, every cell gets an equal share, even those
							// that already had widths: 9000 over three cells gives 3000 each.
							// Without it, only zero-width cells get 720 twips. That row and each
							// previous row through PrevRow are then flagged, and the table is
							// marked for reformatting.
							if (_TE.TableRow[_TE.RtfCurRowId].FixWidth > 0) _TE.cell[cl].width = _TE.TableRow[_TE.RtfCurRowId].FixWidth / cnt;
							else if (_TE.cell[cl].width == 0)
							{
								_TE.cell[(int)cl].width = 720;
								_TE.cell[(int)cl].flags |= 262152;
								_TE.TableRow[_TE.RtfCurRowId].flags |= 524288;

								j = _TE.RtfCurRowId;
								while (j > 0)
								{
									_TE.TableRow[j].flags |= 67633152;
									j = _TE.TableRow[j].PrevRow;
								}
								_TE.ReformatTable = true;
							}
							cl = _TE.cell[(int)cl].NextCell;
						}
					}
				}
				group[level].CharId = 0; group[level].ParaFontId = 0;
				// if section break / last row can fight over n1 setting need to pass to next row after table ends
				// so if no table start using...
				rtf.XmlLastRow = _TE.RtfCurRowId;
				_TE.RtfCurRowId = 0;
				tc.ResetUintFlag (ref group[level].XmgFlags, XMGF_TEXT_SENT);
				if (rtf.GroupLevel > 0) rtf.GroupLevel--;
				CheckXmlGroupEnd (rtf, 0, XMG2_ROW, "TableRow");
				return true;
			}
			else if (True (group[level].XmgFlags & XMGF_PICT)) return true;
			else if (True (group[level].XmgFlags2 & XMG2_TABLEROW)) return DoXmlRowProp (rtf, begin, ele, EleLen);
			else if (True (group[level].XmgFlags3 & XMG3_ROWPROP_EX)) return DoXmlRowProp (rtf, begin, ele, EleLen);
			else
			{
				if (XmlCmp (ele, EleLen, "w:tc"))
				{
					if (begin) BeginXmlCell (rtf);
					else { if (rtf.GroupLevel > 0) rtf.GroupLevel--; } // close on group that set flag

				}
				else if (XmlCmp (ele, EleLen, "w:tblPrEx"))
				{
					if (begin)
					{
						// Row exceptions start by clearing the RMASK_TA_MASK bits of RowMask.
						tc.ResetUintFlag (ref group[level].RowMask, RMASK_TA_MASK);
						group[level].XmgFlags3 |= XMG3_ROWPROP_EX;
					}
				}
				else if (XmlCmp (ele, EleLen, "w:trPr"))
				{
					if (begin)
					{
						group[level].XmgFlags2 |= XMG2_TABLEROW;
					}
				}
				return true;
			}
		}



		/// <summary>
		/// Computes the new cell's right edge in rtf.IntParam as rtf.PrevCellX plus the width of
		/// the row's current grid column. Example: PrevCellX 0 with grid widths 2000 and 3000 gives
		/// 2000 for the first cell. A column past the grid adds nothing. It then advances
		/// CurGridCol and pushes a cell group whose CellId of 0 means the cell record is not
		/// created yet.
		/// </summary>
		internal bool BeginXmlCell (tc.ClsRtf rtf)
		{
			tc.StrRtfGroup[] group = rtf.group;
			int level = rtf.GroupLevel;
			int tbl = group[level].RowGroup, col = group[tbl].CurGridCol;
			rtf.IntParam = rtf.PrevCellX;
			if (col < group[tbl].TotalGridColWidth) rtf.IntParam += group[tbl].GridColWidth[col];
			++group[tbl].CurGridCol;
			if (rtf.GroupLevel + 1 < MAX_RTF_GROUPS)
			{
				++rtf.GroupLevel;
				rtf.group[rtf.GroupLevel] = rtf.group[rtf.GroupLevel - 1].Copy ();
				level = rtf.GroupLevel;
			}
			group[level].XmgFlags2 |= XMG2_CELL;
			group[level].CellId = 0;
			_TE.RtfCurCellId = 0;
			return true;
		}

		/// <summary>
		/// Handles cell elements. At the end of w:tc it closes the cell with U+0013, either by
		/// overwriting a trailing paragraph character or by appending one. It reruns column merging
		/// when cell flag 4 is set, then pops the group. The cell record is created on its first
		/// w:p or nested w:tbl, and once w:tcPr begins, elements go to DoXmlCellProp.
		/// </summary>
		internal bool DoXmlCell (tc.ClsRtf rtf, bool begin, string ele, int EleLen)
		{
			tc.StrRtfGroup[] group = rtf.group;
			int j;
			int k = rtf.GroupLevel;


			if (!begin && XmlCmp (ele, EleLen, "w:tc"))
			{
				int VenTxt = rtf.TextLine;
				if (_TE.RtfCurCellId > 0)
				{
					char[] paraChar;
					bool paraSent = false;
					// see if we can back up and replace ParMark with cell marker
					// when we have para mark at end of cell (in case where it breaks/continues so 
					// e.g., header that follows cell content otherwise doesn't render properly)
					if (VenTxt >= 0 && _TE.text[VenTxt].cid == _TE.RtfCurCellId)
					{
						if (_TE.text[VenTxt].len > 0)
						{
							int LastChar = _TE.text[VenTxt].len - 1;
							paraChar = _TE.text[VenTxt].txt;
							if (paraChar[LastChar] == _TE.ParaChar)
							{
								paraChar[LastChar] = '\u0013';
								_TE.text[VenTxt].flags |= 1;
								// A tab-width record is allocated if missing, so that bit 16 can
								// be set on its type.
								if (False (_TE.text[VenTxt].tabw)) AllocTabw (VenTxt);
								if (True (_TE.text[VenTxt].tabw))
								{
									_TE.text[VenTxt].tabw.type |= 16;
								}

								paraSent = true;
							}
						}
					}
					if (!paraSent)
					{
						rtf.OutBuf += new string ('\u0013', 1); ++rtf.OutBufLen;
						group[k].ParaFontId = group[k].PrevParaFontId;
						group[k].XmgFlags |= XMGF_TEXT_SENT;
						if (!SendRtfText (rtf)) return false;
					}

					// with stream VML textok can change merge status so try again
					if (True (_TE.cell[_TE.RtfCurCellId].flags & 4))
					{
						// The previous cell id is kept before merging, and both the current and
						// last cell then move back to it.
						j = _TE.cell[_TE.RtfCurCellId].PrevCell;
						MergeRtfColCells (rtf, _TE.RtfCurCellId);
						_TE.RtfLastCellX = _TE.RtfCurCellId = j;
					}
				}

				if (rtf.GroupLevel > 0) rtf.GroupLevel--;
				CheckXmlGroupEnd (rtf, 0, XMG2_CELL, "TableCell");
				return true;
			}
			else if (True (group[k].XmgFlags & XMGF_PICT)) return true;
			else
			{
				if (XmlCmp (ele, EleLen, "w:p") || XmlCmp (ele, EleLen, "w:tbl"))
				{
					if (begin)
					{
						// The cell record is created once per cell, copying the spans, border and
						// flags 16 and 4 gathered from the cell properties.
						if (group[k].CellId == 0)
						{
							CreateRtfCell (rtf, group, k);
							group[k].CellId = _TE.RtfCurCellId;
							_TE.cell[(int)_TE.RtfCurCellId].ColSpan = group[k].ColSpan;
							_TE.cell[(int)_TE.RtfCurCellId].RowSpan = group[k].RowSpan;
							_TE.cell[(int)_TE.RtfCurCellId].border = group[k].CellBorder;
							if (True (group[k].CellFlags & 16)) _TE.cell[(int)_TE.RtfCurCellId].flags |= 16;
							if (True (group[k].CellFlags & 4)) _TE.cell[(int)_TE.RtfCurCellId].flags |= 4;
						}
						// A paragraph pushes its own group marked as the first paragraph. A nested
						// table calls BeginXmlTable, which stores this cell as its ParentCell.
						if (XmlCmp (ele, EleLen, "w:p"))
						{
							if (rtf.GroupLevel + 1 < MAX_RTF_GROUPS)
							{
								++rtf.GroupLevel;
								rtf.group[rtf.GroupLevel] = rtf.group[rtf.GroupLevel - 1].Copy ();
								k = rtf.GroupLevel;
								group[k].ParaGroup = k;
							}
							group[k].NoTextFontId = -1;
							group[k].XmgFlags |= XMGF_PARA;
							group[k].XmgFlags2 |= 32;
							group[k].XmgFlags3 |= XMG3_FIRST_PARA;
						}
						else BeginXmlTable (rtf);
					}
				}
				else if (XmlCmp (ele, EleLen, "w:tcPr"))
				{
					if (begin)
					{
						group[k].XmgFlags2 |= XMG2_CELLPROP;
					}
				}
				// Once XMG2_CELLPROP is set, every element of this group, the w:tcPr begin
				// included, also goes to DoXmlCellProp.
				if (True (group[k].XmgFlags2 & XMG2_CELLPROP)) return DoXmlCellProp (rtf, begin, ele, EleLen);
				else return true;
			}
		}
	}
}
