/*
 * Applies table styles from e.TblStyle to the current RTF group and table row, and spreads a
 * table's outer and inside borders onto its cells. ApplyXmlTableStyle calls ApplyXmlTableStyle2
 * with a scratch row. ApplyXmlTableStyle2 follows the BasedOn chain up from the current style,
 * then applies each style from the top of the chain down to the current one through
 * ApplyXmlTableStyleId. ApplyXmlTableStyleId chooses items by a bit string, in a fixed order, and
 * passes each to ApplyXmlTableStyleItem, which copies row fields and calls the cell, paragraph and
 * character setters according to StyType bits. Each Set… method copies into the group when ToGroup
 * is true and from the group into the style item otherwise.
 */
namespace CalvoTia.TE
{
	partial class CXml  : COp
	{

		//******************************************************
		
		internal bool ApplyXmlTableOutlineBorders(tc.ClsRtf rtf,bool DoAlsoLastRow)
		{

			// Every group value is read at the current nesting level rtf.GroupLevel.
			tc.StrRtfGroup[] group = rtf.group;
			int lev = rtf.GroupLevel;
			int  row_id,cell_id,first_row_id;
			int border;
			int[] BorderWidth;
			System.Drawing.Color[] BorderColor;

			// RowId 0 means there is no current row, so no cell is changed and the result is still
			// true.
			row_id = group[lev].RowId;
			if(row_id == 0)
				return true;
			// Follows PrevRow links back until PrevRow is not positive, which gives the table's
			// first row; the top border is then chosen by comparing each row with first_row_id.
			for(; e.TableRow[row_id].PrevRow > 0;
						row_id = e.TableRow[row_id].PrevRow)
				;
			first_row_id = row_id;
			cell_id = e.TableRow[first_row_id].FirstCell;
			// Bits in border: 1 top, 2 bottom, 4 left, 8 right, 16 inside vertical, 32 inside
			// horizontal. BorderWidth and BorderColor use the same order, with index 4 for inside
			// vertical and index 5 for inside horizontal.
			border = group[lev].table.border;
			BorderWidth = group[lev].table.BorderWidth;
			BorderColor = group[lev].table.BorderColor;

/*
	e.g.
			<w:tblBorders>
				<w:top w:val="single" w:sz="8" wx:bdrwidth="40"
					w:space="0" w:color="333333"/>
				<w:left w:val="single" w:sz="8" wx:bdrwidth="40"
					w:space="0" w:color="333333"/>
				<w:bottom w:val="single" w:sz="8" wx:bdrwidth="40"
					w:space="0" w:color="333333"/>
				<w:right w:val="single" w:sz="8" wx:bdrwidth="40"
					w:space="0" w:color="333333"/>
				<w:insideH w:val="single" w:sz="8" wx:bdrwidth="40"
                                     w:space="0" w:color="333333"/>
				<w:insideV w:val="single" w:sz="8" wx:bdrwidth="40"
                                     w:space="0" w:color="333333"/>
			</w:tblBorders>
*/
			row_id = first_row_id;
			// Walks each row through NextRow and each of its cells through NextCell; a chain ends
			// when an id is zero or negative.
			while(row_id > 0)
			{
				cell_id = e.TableRow[row_id].FirstCell;
				while(cell_id > 0)
				{

					//		**** border[0]    top
					if(True(border&1) && row_id == first_row_id)
					{
						// A side the cell already has keeps its own width and colour; a table
						// border only fills a side whose bit is clear.
						if(False(e.cell[cell_id].border&1))
						{
							e.cell[cell_id].border |= 1;
							e.cell[cell_id].BorderWidth[0] = BorderWidth[0];
							e.cell[cell_id].BorderColor[0] = BorderColor[0];
						}
					}
					// Rows after the first take the inside horizontal border (index 5) as their
					// top border.
					if(True(border&32) && row_id != first_row_id)
					{
					//					w:tblBorders/w:insideH	top border for next rows
						if(False(e.cell[cell_id].border&1))
						{
							e.cell[cell_id].border |= 1;
							e.cell[cell_id].BorderWidth[0] = BorderWidth[5];
							e.cell[cell_id].BorderColor[0] =BorderColor[5];
						}
					}

		//		**** border[1]    bottom
					if(True(border&2) && DoAlsoLastRow &&
							e.TableRow[row_id].NextRow <= 0)
					{
									// must be on the last row,if apply on
									// all next row
									// it will cause existing table's last row
									// and ALL next rows to be applied followed by
									// other rows become table !

						if(False(e.cell[cell_id].border&2) )
						{
							e.cell[cell_id].border |= 2;
							e.cell[cell_id].BorderWidth[1] = BorderWidth[1];
							e.cell[cell_id].BorderColor[1] = BorderColor[1];
						}
					}

					// Each row that has a next row takes the inside horizontal border as its
					// bottom. With three rows, rows 1 and 2 get it, and row 3 gets the table
					// bottom only when DoAlsoLastRow is true.
					if(True(border&32) && e.TableRow[row_id].NextRow > 0)
					{
					//					w:tblBorders/w:insideH	bottom border for rows followed by another row
						if(False(e.cell[cell_id].border&2))
						{
							e.cell[cell_id].border |= 2;
							e.cell[cell_id].BorderWidth[1] = BorderWidth[5];
							e.cell[cell_id].BorderColor[1] = BorderColor[5];
						}
					}

		//		**** border[2]    left

					if(True(border&4) && e.cell[cell_id].PrevCell <= 0)
					{
						// Only the first cell of a row (PrevCell not positive) takes the table's
						// left border.
						if(False(e.cell[cell_id].border&4))
						{
							e.cell[cell_id].border |= 4;
							e.cell[cell_id].BorderWidth[2] = BorderWidth[2];
							e.cell[cell_id].BorderColor[2] = BorderColor[2];
						}
					}
					// Cells after the first take the inside vertical border (index 4) on their
					// left side.
					if(True(border&16) && e.cell[cell_id].PrevCell > 0)
					{
					//					w:tblBorders/w:insideV	left border for next cells
						if(False(e.cell[cell_id].border&4))
						{
							e.cell[cell_id].border |= 4;
							e.cell[cell_id].BorderWidth[2] = BorderWidth[4];
							e.cell[cell_id].BorderColor[2] = BorderColor[4];
						}
					}

		//		**** border[3]    right

					if(True(border&8) && e.cell[cell_id].NextCell <= 0)
					{
						// Only the last cell of a row (NextCell not positive) takes the table's
						// right border; the other cells take the inside vertical border below.
						if(False(e.cell[cell_id].border&8))
						{
							e.cell[cell_id].border |= 8;
							e.cell[cell_id].BorderWidth[3] = BorderWidth[3];
							e.cell[cell_id].BorderColor[3] = BorderColor[3];
						}
					}
					if(True(border&16) && e.cell[cell_id].NextCell > 0)
					{
					//					w:tblBorders/w:insideV right border for next cells
						if(False(e.cell[cell_id].border&8))
						{
							e.cell[cell_id].border |= 8;
							e.cell[cell_id].BorderWidth[3] = BorderWidth[4];
							e.cell[cell_id].BorderColor[3] = BorderColor[4];
						}
					}

			//	existing borders's width can not be 0 !
					if(True(e.cell[cell_id].border & 1) &&
							e.cell[cell_id].BorderWidth[0] == 0)
						tc.ResetUintFlag(ref e.cell[cell_id].border,1);
					// After these two passes, a side bit is set exactly when that side's width is
					// positive. A cell with bit 1 set and top width 0 loses bit 1, and a cell with
					// bottom width 20 and no bit 2 gains bit 2.
					if(True(e.cell[cell_id].border & 2) &&
							e.cell[cell_id].BorderWidth[1] == 0)
						tc.ResetUintFlag(ref e.cell[cell_id].border,2);
					if(True(e.cell[cell_id].border & 4) &&
							e.cell[cell_id].BorderWidth[2] == 0)
						tc.ResetUintFlag(ref e.cell[cell_id].border,4);
					if(True(e.cell[cell_id].border & 8) &&
							e.cell[cell_id].BorderWidth[3] == 0)
						tc.ResetUintFlag(ref e.cell[cell_id].border,8);
			//	and the existing border with non-zero width
			//	The zero width means no border but the object exists..
					if(e.cell[cell_id].BorderWidth[0] > 0)
						e.cell[cell_id].border |= 1;
					if(e.cell[cell_id].BorderWidth[1] > 0)
						e.cell[cell_id].border |= 2;
					if(e.cell[cell_id].BorderWidth[2] > 0)
						e.cell[cell_id].border |= 4;
					if(e.cell[cell_id].BorderWidth[3] > 0)
						e.cell[cell_id].border |= 8;

					// Moves to the next cell only after all four sides of this cell are settled.
					cell_id = e.cell[cell_id].NextCell;
				}
				row_id = e.TableRow[row_id].NextRow;
			}

			// The result is true on every path, so callers cannot detect failure from it.
			return true;
		}
		

		//******************************************************
		
		internal bool ApplyXmlTableStyle(tc.ClsRtf rtf,string BitStr,int StyType)
		{

			// temp_row is not used after the call, so row values written into it are not kept;
			// only the group changes remain.
			tc.StrTableRow temp_row = new tc.StrTableRow().init();
			return ApplyXmlTableStyle2(rtf,BitStr,ref temp_row,StyType);
		}
		

		//******************************************************
		
		internal bool  ApplyXmlTableStyle2(tc.ClsRtf rtf,string BitStr,
								ref tc.StrTableRow row,int StyType)
		{

			tc.StrRtfGroup[] group = rtf.group;
			int lev = rtf.GroupLevel;
			// A negative CurTblStyle means no table style is active, and nothing is applied.
			if(group[lev].CurTblStyle < 0)
				return(true);
			int iRslt,id,based_on,start_id;
			start_id = id = group[lev].CurTblStyle;
			if(id < 0 || id >= e.TotalTblStyles || e.TblStyle == null)
				return true;
			int i;
			// NextId is cleared on every style first. This call uses it both as a link from a base
			// style to the style derived from it and as a visited marker.
			for(i = 0; i < e.TotalTblStyles;i++)
				e.TblStyle[i].NextId = -1;
			// Climbs BasedOn links, storing in each base the id of the style derived from it. The
			// climb stops at a negative base, an out-of-range base, a base that is already linked,
			// or a base equal to the start style, so loops end.
			while(true)
			{
				based_on = e.TblStyle[id].BasedOn;
				if(based_on < 0)
					break;
				if(based_on >= e.TotalTblStyles ||
					   e.TblStyle[based_on].NextId >= 0 ||
					   based_on == start_id )
				{
					break;
				}
				e.TblStyle[based_on].NextId = id;
				id = based_on;
			}
			// id now holds the top of the chain. For example, if style 5 is based on 2, 2 on 0,
			// and 0 has BasedOn -1, then NextId[2]=5, NextId[0]=2 and id is 0.
			iRslt = id;
			id = iRslt ;
			// Applies styles from the top of the chain down to the start style, so settings in
			// derived styles overwrite those from their bases. The start style's NextId stays -1,
			// which ends the loop.
			while(id >= 0)
			{
				ApplyXmlTableStyleId(rtf,BitStr,ref  row,id,StyType);
				id = e.TblStyle[id].NextId ;
			}
			return true;
		}
		
		//******************************************************
		
		internal bool  ApplyXmlTableStyleId(tc.ClsRtf rtf,
							string BitStr,ref tc.StrTableRow row,int id,int StyType)
		{

			tc.StrRtfGroup[] group = rtf.group;
			int lev = rtf.GroupLevel;
			int  item_id;
			int i;
			// Items are applied in the order 0, 5–8, 1–4, 10, 9, 12, 11. An item applied later
			// overwrites any field that an earlier item also set.
			int[] order = new int[13];

			i = -1;
			order[++i] = 0;
			order[++i] = 5;
			order[++i] = 6;
			order[++i] = 7;
			order[++i] = 8;
			order[++i] = 1;
			order[++i] = 2;
			order[++i] = 3;
			order[++i] = 4;
			order[++i] = 10;
			order[++i] = 9;
			order[++i] = 12;
			order[++i] = 11;
			for(i = 0; i < 13; i++)
			{
				item_id = order[i];
		//	Item 0 (whole table) is applied only when BitStr is empty
		//	The other items are applied when BitStr[item_id-1] is '1'

				if((item_id == 0 && BitStr.Length == 0) ||
					(BitStr.Length >= item_id && item_id > 0 &&
						BitStr[item_id-1] == '1'))
				{
					ApplyXmlTableStyleItem(rtf,id,ref row,item_id,StyType);
				}
			}
			return true;
			
		}
		

		//******************************************************
		
		internal bool  ApplyXmlTableStyleItem(tc.ClsRtf rtf,
					int id,ref tc.StrTableRow DestRow,int ItemIdx,int StyType)
		{

			tc.StrRtfGroup[] group = rtf.group;
			int lev = rtf.GroupLevel;
			tc.StrTableRow TblRow = new tc.StrTableRow();
			int i;

		// StyType bits select what is applied: 8 row fields, 4 cell properties, 2 paragraph
		// properties, 1 character format. Several bits may be set together.
		if(True(StyType & 8))
		{

			int CurMask;
			// RowMask selects which row fields are copied; DestRow fields that are not selected
			// keep their values.
			CurMask = e.TblStyle[id].item[ItemIdx].RowMask;

			TblRow = e.TblStyle[id].item[ItemIdx].TblRow.Copy();

			if(True(CurMask & 1))
				DestRow.FixWidth = TblRow.FixWidth ;
			if(True(CurMask & 2))
			{
				DestRow.CellMargin = TblRow.CellMargin ;
				DestRow.TopPad = TblRow.TopPad ;
				DestRow.BotPad = TblRow.BotPad ;
				DestRow.LeftPad = TblRow.LeftPad ;
				DestRow.RightPad = TblRow.RightPad ;
			}

	//	bit 0x80000 = NOT Allow Row BreaK Across Page
			if(True(CurMask & 4))
			{
				// Each single flag is handled by clearing it in DestRow and then OR-ing in the
				// style's bit, so the style can turn the flag off as well as on.
				tc.ResetUintFlag(ref DestRow.flags,524288);
				DestRow.flags |= (TblRow.flags & 524288 );
			}
	//	bit 0x0004,0x2000
			if(True(CurMask & 64))
			{
				tc.ResetUintFlag(ref DestRow.flags,4);
				DestRow.flags |= (TblRow.flags & 4);
			}
			if(True(CurMask & 128))
			{
				tc.ResetUintFlag(ref DestRow.flags,8192);
				DestRow.flags |= (TblRow.flags & 8192);
			}
			if(True(CurMask & 256))
			{
				DestRow.flow = TblRow.flow ;
			}
	//	bit 1,2,0x800
			if(True(CurMask & 8))
			{
				// 2051 is 1 + 2 + 2048, the three bits named in the comment above, and they are
				// replaced together.
				int CurRowFlags = 2051;
				tc.ResetUintFlag(ref DestRow.flags,CurRowFlags);
				DestRow.flags |= (TblRow.flags & CurRowFlags);
			}
			if(True(CurMask & 16))
				DestRow.indent = TblRow.indent ;
			if(True(CurMask & 512))
				DestRow.MinHeight = TblRow.MinHeight ;

			if(True(CurMask & 32))
			{
				DestRow.border = TblRow.border ;
				// All six border entries are copied, including the two inside borders.
				for(i = 0; i < 6; i++)
				{
					DestRow.BorderWidth[i] = TblRow.BorderWidth[i];
					DestRow.BorderColor[i] = TblRow.BorderColor[i];
				}
			}

		}

		// Each setter is called with ToGroup true, so it writes into the group at the current
		// level.
		if(True(StyType & 4))
			SetXmlTableStyleCellProp(rtf, ref e.TblStyle[id].item[ItemIdx],true);
		if(True(StyType & 2))
			SetXmlTableStyleParaProp(rtf, ref e.TblStyle[id].item[ItemIdx],true);
		if(True(StyType & 1))
			SetXmlTableStyleCharFmt(rtf, ref e.TblStyle[id].item[ItemIdx],true);

			return true;
		}
		//******************************************************
		
		internal bool  SetXmlTableStyleCellProp(tc.ClsRtf rtf,ref tc.StrTableStyleItem pItem,bool ToGroup)
		{
		//	pItem = table style item
		//  ToGroup == FALSE : copy from group ( parsing )
		//  ToGroup == TRUE :  copy to group      ( writing )
		
			tc.StrRtfGroup[] group = rtf.group;
			int lev = rtf.GroupLevel;

			// When reading from the group, the item's CellMask is taken from the group. When
			// writing, the item's own mask decides which fields are copied.
			if(!ToGroup)
			{
				pItem.InUse = true ;
				pItem.CellMask = group[lev].CellMask ;
			}

			if(True(pItem.CellMask & 1))
			{
				if(ToGroup)
				{
					group[lev].clwWidth = pItem.clwWidth ;
					group[lev].clftsWidth = pItem.clftsWidth ;
				}
				else
				{
					pItem.clwWidth = group[lev].clwWidth ;
					pItem.clftsWidth = group[lev].clftsWidth ;
				}
			}	//	ClWidth

			if(True(pItem.CellMask & 4))
			{
				if(ToGroup)
					group[lev].ColSpan = pItem.TblCell.ColSpan ;
				else
					pItem.TblCell.ColSpan = group[lev].ColSpan ;
			}	//	ClSpan

			if(True(pItem.CellMask & 512))
			{
				if(ToGroup)
				{
					group[lev].ClTopPad = pItem.TblCell.TopPad ;
					group[lev].ClBotPad = pItem.TblCell.BotPad ;
					group[lev].ClLeftPad = pItem.TblCell.LeftPad ;
					group[lev].ClRightPad = pItem.TblCell.RightPad ;
					group[lev].ClPadFlags = pItem.TblCell.ClPadFlags ;
				}
				else
				{
					pItem.TblCell.TopPad = group[lev].ClTopPad ;
					pItem.TblCell.BotPad = group[lev].ClBotPad ;
					pItem.TblCell.LeftPad = group[lev].ClLeftPad ;
					pItem.TblCell.RightPad = group[lev].ClRightPad ;
					pItem.TblCell.ClPadFlags = group[lev].ClPadFlags ;
				}
			}	//	ClPad

			if(True(pItem.CellMask & 8))
			{
				int border;
				int _t = 0;
				// _t turns the side index 0..3 into the bits 1, 2, 4 and 8.
				for(border = 0; border < 4; border++)
				{
					if(border == 0 ) _t = 1;
					else if(border == 1 ) _t = 2;
					else if(border == 2 ) _t = 4;
					else _t = 8;
					if(ToGroup)
					{
						// When writing, all of the item's border bits are OR-ed into CellBorder.
						// Width and colour are copied only for sides whose bit is set, into group
						// slots 4 to 7.
						group[lev].CellBorder |= pItem.TblCell.border ;
						if(True(pItem.TblCell.border & _t))
						{
							group[lev].BorderWidth[4 + border] =
											pItem.TblCell.BorderWidth[border];
							group[lev].BorderColor[4 + border] =
											pItem.TblCell.BorderColor[border];
						}
					}
					else
					{
						// When reading, CellBorder and all four widths and colours are copied
						// whatever the side bits are.
						pItem.TblCell.border = group[lev].CellBorder ;
						pItem.TblCell.BorderWidth[border] =
										group[lev].BorderWidth[4 + border];
						pItem.TblCell.BorderColor[border] =
										group[lev].BorderColor[4 + border];
					}
				}
			}	//	Border

			if(True(pItem.CellMask & 16))
			{
				if(ToGroup)
					group[lev].CellShading = pItem.TblCell.shading ;
				else
					pItem.TblCell.shading = group[lev].CellShading ;
			}	//	ClShading
			if(True(pItem.CellMask & 32))
			{
				if(ToGroup)
				{
				// Auto and white-auto background colours are not copied, so the group keeps its
				// current CellPatBC.
				if(pItem.TblCell.BackColor != tc.CLR_AUTO &&
				   pItem.TblCell.BackColor != tc.CLR_WHITE_AUTO)
					group[lev].CellPatBC = pItem.TblCell.BackColor ;
				}
				else
					pItem.TblCell.BackColor = group[lev].CellPatBC ;
			}	//	ClPattern
			if(True(pItem.CellMask & 64))
			{
				if(ToGroup)
					group[lev].TextAngle = pItem.TblCell.TextAngle ;
				else
					pItem.TblCell.TextAngle = group[lev].TextAngle ;
			}	//	ClAngle
			if(True(pItem.CellMask & 128))
			{
				if(ToGroup)
				{
					// Only bit 16 of CellFlags is replaced; all other cell flags are left as they
					// are.
					tc.ResetUintFlag(ref group[lev].CellFlags,16);
					group[lev].CellFlags |=
									(pItem.TblCell.flags & 16);
				}
				else
				{
					tc.ResetUintFlag(ref pItem.TblCell.flags,16);
					pItem.TblCell.flags |=
									(group[lev].CellFlags & 16);
				}
			}	//	ClVertAlign

			if(True(pItem.CellMask & 256))
			{
				if(ToGroup)
				{
					// Only bit 4 is replaced, in the same clear-then-OR way.
					tc.ResetUintFlag(ref group[lev].CellFlags,4);
					group[lev].CellFlags |=
									(pItem.TblCell.flags & 4);
				}
				else
				{
					tc.ResetUintFlag(ref pItem.TblCell.flags,4);
					pItem.TblCell.flags |=
									(group[lev].CellFlags & 4);
				}
			}	//	ClWordWrap
			return true;
		}	//	SetXmlTableStyleCellProp

		//******************************************************
		internal bool  SetXmlTableStyleCharFmt(tc.ClsRtf rtf,ref tc.StrTableStyleItem pItem,bool ToGroup)
		{
			//	pItem = table style item
			//  ToGroup == FALSE : copy from group ( parsing )
			//  ToGroup == TRUE :  copy to group      ( writing )
			tc.StrRtfGroup[] group = rtf.group;
			int lev = rtf.GroupLevel;
			if(ToGroup)
			{
				// When writing, only the text colour and the style bits reach the group; the other
				// font fields are only recorded when reading.
				if(True(pItem.CharMask & 8))
					group[lev].TextColor = pItem.TblFont.TextColor ;
				if(True(pItem.StyleMask))
				{
					// Style bits are OR-ed in, limited to StyleMask. Bits already set in the group
					// stay set even when the style's font has them clear.
					group[lev].style |= (pItem.TblFont.style & pItem.StyleMask);
					group[lev].StyleMask |= pItem.StyleMask;
				}
				return true;
			}
			/*
			For writing back to the outer table style ( pItem.*) from group ( parsing )
			*/
			pItem.InUse = true ;
			pItem.CharMask = group[lev].CharMask ;
			pItem.TblFont.TypeFace = group[lev].TypeFace ;
			// The formula multiplies PointSize2 by 10; for example, 24 gives (24*20)/2 = 240.
			pItem.TblFont.TwipsSize = (group[lev].PointSize2 * 20)/2 ;
			pItem.TblFont.TextColor = group[lev].TextColor ;
			pItem.TblFont.TextBkColor = group[lev].TextBkColor ;
			pItem.TblFont.UlineColor = group[lev].UlineColor ;
			// style is ANDed with FNOTENONE before it is stored in the item.
			pItem.TblFont.style = (group[lev].style & FNOTENONE) ;
			pItem.TblFont.CharStyId = group[lev].CharStyId ;
			pItem.TblFont.CharSet = (byte)group[lev].CharSet ;
			pItem.TblFont.AuxId = group[lev].AuxId;
			pItem.TblFont.lang = group[lev].lang ;
			pItem.TblFont.offset = group[lev].offset ;
			pItem.StyleMask = group[lev].StyleMask;
			return true;
		}	//	SetXmlTableStyleCharFmt

		//******************************************************
		
		internal bool  SetXmlTableStyleParaProp(tc.ClsRtf rtf,
							ref tc.StrTableStyleItem pItem,bool ToGroup)
		{
		//	pItem = table style item
		//  ToGroup == FALSE : copy from group ( parsing )
		//  ToGroup == TRUE :  copy to group      ( writing )
			tc.StrRtfGroup[] group = rtf.group;
			int lev = rtf.GroupLevel;
		if(ToGroup)
		{
			// Each ParaMask bit controls one field. Single flags are set or cleared to match the
			// style, so the style's value replaces the group's.
			if(True(pItem.ParaMask & 8192))
				group[lev].LeftIndent = pItem.TblPara.LeftIndentTwips ;
			if(True(pItem.ParaMask & 262144))
				group[lev].RightIndent = pItem.TblPara.RightIndentTwips ;
			if(True(pItem.ParaMask & 524288))
				group[lev].FirstIndent = pItem.TblPara.FirstIndentTwips ;

			if(True(pItem.ParaMask & 8))
			{
				// 3075 is 2048 + 1024 + 2 + 1, and these bits are replaced together from the
				// style's flags.
				int dwMask = 3075;
				tc.ResetUintFlag(ref group[lev].flags,dwMask);
				group[lev].flags |=
							(pItem.TblPara.flags & dwMask);
			}
			if(True(pItem.ParaMask & 131072))
			{
					//	w:bidi="on|off"
				if(True(pItem.TblPara.flags & 1048576))
					group[lev].flags |= 1048576;
				else
					tc.ResetUintFlag(ref group[lev].flags,1048576);
			}
			if(True(pItem.ParaMask & 16))
			{
				if(True(pItem.TblPara.flags & 16384))
					group[lev].flags |= 16384;
				else
					tc.ResetUintFlag(ref group[lev].flags,16384);
			}
			if(True(pItem.ParaMask & 32))
			{
				if(True(pItem.TblPara.flags & 32768))
					group[lev].flags |= 32768;
				else
					tc.ResetUintFlag(ref group[lev].flags,32768);
			}
			if(True(pItem.ParaMask & 64))
			{
				if(True(pItem.TblPara.pflags & 32))
					group[lev].pflags |= 32;
				else
					tc.ResetUintFlag(ref group[lev].pflags,32);
			}
			if(True(pItem.ParaMask & 128))
			{
				if(True(pItem.TblPara.pflags & 64))
					group[lev].pflags |= 64;
				else
					tc.ResetUintFlag(ref group[lev].pflags,64);
			}

			if(True(pItem.ParaMask & 512))
			{
				group[lev].ParShading = pItem.TblPara.shading ;
			}
			if(True(pItem.ParaMask & 65536))
			{
				group[lev].flow = pItem.TblPara.flow ;
			}
			// Spacing is applied only when bit 4096 is set, and each spacing value also needs its
			// own bit. Flag 4 is copied whenever 4096 is set.
			if(True(pItem.ParaMask & 4096))
			{
				if(True(pItem.ParaMask & 2097152))
					group[lev].SpaceBefore = pItem.TblPara.SpaceBefore ;
				if(True(pItem.ParaMask & 4194304))
					group[lev].SpaceAfter = pItem.TblPara.SpaceAfter ;
				if(True(pItem.ParaMask & 8388608))
					group[lev].SpaceBetween = pItem.TblPara.SpaceBetween ;
				if(True(pItem.ParaMask & 16777216))
					group[lev].LineSpacing = pItem.TblPara.LineSpacing ;
				tc.ResetUintFlag(ref group[lev].flags,4);
				group[lev].flags |=
						(pItem.TblPara.flags & 4);
			}

			if(True(pItem.ParaMask & 1024))
			{
				group[lev].ParaBkColor = pItem.TblPara.BkColor ;
			}
			if(True(pItem.ParaMask & 256))
			{
				// PARA_BOX bits are replaced as a group, and the border colour is copied under the
				// same mask bit.
				tc.ResetUintFlag(ref group[lev].flags,PARA_BOX);
				group[lev].flags |=
						(pItem.TblPara.flags & PARA_BOX);
				group[lev].ParaBorderColor = pItem.TblPara.BorderColor ;
			}
			if(True(pItem.ParaMask & 2048))
			{
				int TabId;
				TabId = pItem.TblPara.TabId;
				// TabId must be a valid index into e.TerTab; the tab entry is copied into the
				// group.
				group[lev].tab = e.TerTab[TabId].Copy();
			}


			if(True(pItem.ParaMask & 1))
			{
				group[lev].RtfLs = pItem.RtfLs ;
			}
			if(True(pItem.ParaMask & 2))
			{
				group[lev].ListLvl= pItem.lvl ;
			}
			return true;
		}
		// When reading, every paragraph field is copied whatever the mask is. ParaMask is taken
		// from the group and decides what a later write applies.
		pItem.InUse = true ;
		pItem.ParaMask = group[lev].ParaMask ;
		pItem.TblPara.LeftIndentTwips = group[lev].LeftIndent ;
		pItem.TblPara.RightIndentTwips = group[lev].RightIndent ;
		pItem.TblPara.FirstIndentTwips = group[lev].FirstIndent ;
			//	w:bidi="on|off"
		pItem.TblPara.flags = group[lev].flags ;
		pItem.TblPara.pflags = group[lev].pflags ;
		pItem.TblPara.shading =  group[lev].ParShading ;
		pItem.TblPara.SpaceBefore = group[lev].SpaceBefore ;
		pItem.TblPara.SpaceAfter = group[lev].SpaceAfter ;
		pItem.TblPara.SpaceBetween = group[lev].SpaceBetween ;
		pItem.TblPara.LineSpacing = group[lev].LineSpacing ;
		pItem.TblPara.BkColor = group[lev].ParaBkColor ;
		pItem.TblPara.BorderColor = group[lev].ParaBorderColor ;
		// The group's tab settings are stored as the id returned by NewTabId, and a write later
		// looks that id up in e.TerTab.
		pItem.TblPara.TabId = NewTabId(0,group[lev].tab) ;
		pItem.RtfLs = group[lev].RtfLs ;
		pItem.lvl = group[lev].ListLvl ;

		return true;

		}	//	SetXmlTableStyleParaProp

	}	//	partial class CXml  : COp
}	//	namespace
