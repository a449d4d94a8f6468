/*
 * Reads the shape, shape-group, picture and hyperlink parts of an RTF stream into the per-level
 * group array of the shared tc.ClsRtf state. Each reader records rtf.GroupLevel on entry, then
 * pulls words with GetRtfWord until a group end drops below that level, so it consumes exactly the
 * group it was called inside. ReadRtfShpGrp collects sp/sn/sv property pairs and absolute-position
 * control words into g[fShapeGroup].shape and ShpGrp, calling ReadRtfShapeParam for values. When
 * the first nested shp or shpgrp appears, it calls OnShapeGroupEnd to scale child coordinates into
 * the parent's space. The two shape-text readers reset paragraph and font defaults, stream the
 * text out, and may hand it to ImportRtfData as a text box.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CalvoTia.TE {
    internal partial class CRtfr : COp {
//+++
internal byte[] ReadRtfObjBytes(tc.ClsRtf rtf, out int size)
{
	byte[] buff;
	int pos, new_size;
	const int init_buff_size = 16384;

	pos = size = 0;
	// The buffer grows in 16384-byte steps, so 20000 bytes end in a 32768-byte buffer with size
	// 20000.
	new_size = init_buff_size;
	buff = new byte[new_size];

	while(true) {
		if(GetRtfHexChar(rtf) == false)
		{
			// The closing brace is pushed back so the caller still sees this group end and its
			// level bookkeeping stays balanced.
			if(rtf.CurChar == '}') {
				PushRtfChar(rtf);
				break;
			}
			// A nested group inside the hex data is pushed back, re-read as a group start and
			// skipped whole, so its contents never enter the buffer.
			if(rtf.CurChar == '{') {
				PushRtfChar(rtf);
				if(GetRtfWord(rtf) == false) return null;
				if(SkipRtfGroup(rtf) != 0) return null;
				continue;
			}
			// Any other non-hex character aborts the read.
			return null;
		}

		if(pos >= new_size) {
			new_size += init_buff_size;
			buff = ReAlloc(buff, new_size);
		}

		buff[pos] = (byte)rtf.CurChar;
		pos++;
	}

	size = pos;
	return buff;
}
//+++
internal int ReadRtfShapeProp(tc.ClsRtf rtf, string prop)
{
	int priorGroupLevel = 0;

	priorGroupLevel = rtf.GroupLevel;

	while(true) {

		if(GetRtfWord(rtf) == false) return 1;

		if(rtf.GroupBegin) {
		}
		else if (rtf.GroupEnd) {
			if(rtf.GroupLevel < priorGroupLevel) break;
		}
		else if (rtf.IsControlWord) {
			if(strcmpi(rtf.CurWord, prop) == 0) {
				int r;
				r = ReadRtfPicture(rtf, 0, 0);
				if(True(r)) return r;
			}
		}
	}

	return 0;
}
//+++
internal int ReadShptxtAsNonShape(tc.ClsRtf rtf)
{
	int l, r, i;
	bool ParEndFound = false;
	tc.StrRtfGroup[] g;
	int level;

	//==
	l = rtf.GroupLevel;
	if(rtf.GroupLevel > 0) rtf.GroupLevel--;

	SetRtfParaDefault(rtf, rtf.group);
	SetRtfFontDefault(rtf, rtf.group);

	rtf.GroupLevel = l;
	SetRtfParaDefault(rtf, rtf.group);
	SetRtfFontDefault(rtf, rtf.group);
	//==

	g = rtf.group;
	level = rtf.GroupLevel;
	// Clearing the text-box flag and, on this level and the one above, the shape type, frame flags
	// and ShapeText flag makes the shape text flow as ordinary paragraphs.
	tc.ResetUintFlag(ref rtf.flags, RtfFlags.TextBox);

	for(i = level - 1; i <= level; i++) {
		g[i].shape.type = 0;
		tc.ResetUintFlag(ref g[i].FrmFlags, FrmFlags.CS + FrmFlags.FrameType);
		tc.ResetUintFlag(ref g[i].shape.FrmFlags, FrmFlags.CS + FrmFlags.FrameType);
		tc.ResetUintFlag(ref g[i].gflags, GrpFlags.ShapeText);
	}

	while(true) {
		if(GetRtfWord(rtf) == false) return 1;
		// Stops at the group end that drops below the level held on entry, which closes the
		// shape-text group.
		if(rtf.GroupEnd && rtf.GroupLevel < l) break;

		if(rtf.IsControlWord) {
			if(strcmpi(rtf.CurWord, "par") == 0) ParEndFound = true;
			r = ProcessRtfControl(rtf);
			if(r != 0) return r;
		}
		else if(rtf.WordLen > 0) {
			// ParEndFound tracks whether the last output ended a paragraph: a par control word
			// sets it, and a text run sets it only if its last character is ParaChar.
			ParEndFound = rtf.CurWord[rtf.WordLen-1] == e.ParaChar;
			CopyToOutBuf(rtf);
		}
	}

	if(rtf.OutBufLen > 0) SendRtfText(rtf);

	// When the text did not end a paragraph, one ParaChar is appended and sent, so the shape text
	// always finishes with a paragraph end.
	if(!ParEndFound) {
		rtf.OutBuf += (new string(e.ParaChar, 1));
		rtf.OutBufLen++;
		SendRtfText(rtf);
	}

	SkipRtfGroup(rtf);
	SkipRtfGroup(rtf);

	return 0;
}
//+++
internal int ReadRtfShapeText(tc.ClsRtf rtf)
{
	int r;
	bool ParEndFound = false;
	bool InSameShape = false;
	bool NextShapeOnlyAppProc = false;
	tc.StrRtfObject RtfObj = new tc.StrRtfObject();
	int level;

	level = rtf.GroupLevel;
	// Marks this level as holding shape text before the defaults are reset below.
	rtf.group[level].gflags |= GrpFlags.ShapeText;

	//==
	if(rtf.GroupLevel > 0) rtf.GroupLevel--;

	SetRtfParaDefault(rtf, rtf.group);
	SetRtfFontDefault(rtf, rtf.group);

	rtf.GroupLevel = level;
	SetRtfParaDefault(rtf, rtf.group);
	SetRtfFontDefault(rtf, rtf.group);
	//==

	while(true) {
		if(GetRtfWord(rtf) == false) return 1;
		if(rtf.GroupEnd && rtf.GroupLevel < level) break;

		if(rtf.IsControlWord) {
			if(strcmpi(rtf.CurWord, "par") == 0) ParEndFound = true;
			r = ProcessRtfControl(rtf);
			if(r != 0) return r;
		}
		else if (rtf.WordLen > 0) {
			ParEndFound = rtf.CurWord[rtf.WordLen-1] == e.ParaChar;
			CopyToOutBuf(rtf);
		}
	}

	if(rtf.OutBufLen > 0) SendRtfText(rtf);

	if(!ParEndFound) {
		rtf.OutBuf += (new string(e.ParaChar, 1));
		rtf.OutBufLen++;
		SendRtfText(rtf);
	}

	// InSameShape is true when the group just below InstGroup carries the Shape option;
	// NextShapeOnlyAppProc is true when the instance group's shape is AppProc and points to a next
	// shape.
	InSameShape = rtf.InstGroup > 0 && True(rtf.group[rtf.InstGroup-1].pflags & RtfOpt.Shape);
	NextShapeOnlyAppProc = rtf.group[rtf.InstGroup].shape.type == SType.AppProc && rtf.group[rtf.InstGroup].shape.NextShapeId > 0;

	// The text becomes a text box only while the TextBox flag is still set and one of these holds:
	// several columns, the text has run past the line after InsLine (InsLine 5 and CurLine 7 gives
	// 6 < 7), the same-shape case, or the AppProc case.
	if((rtf.sect.columns > 1 || rtf.InsLine + 1 < e.CurLine || InSameShape || NextShapeOnlyAppProc) && True(rtf.flags & RtfFlags.TextBox)) {

		int LevSaved = rtf.GroupLevel;
		int InstGroup = rtf.InstGroup;
		tc.StrRtfPict RtfPict = new tc.StrRtfPict();

		tc.ResetUintFlag(ref rtf.flags, RtfFlags.TextBox);
		tc.ResetUintFlag(ref rtf.flags2, RtfFlags.shptxt);

		//to pass RtfOpt.TextBox paras
		RtfPict.type = SType.TextBox;
		rtf.group[InstGroup].gflags2 |= GrpFlags2.TextBox;

		// The text's paragraph FID is kept in TextBoxParaFID, and the parent's FID, cell and row
		// are restored so the box is anchored in the surrounding text.
		rtf.TextBoxParaFID = e.RtfParaFID;
		e.RtfParaFID = rtf.TextBoxParentFID;

		e.RtfCurCellId = rtf.TextBoxParentCellId;
		e.RtfCurRowId = rtf.TextBoxParentRowId;

		// If the previous line ends with CellChar and the saved itap level minus one is below the
		// current cell's level, the anchor climbs to the parent cell and its row.
		if(e.RtfCurCellId > 0 && e.CurLine > 0 && e.text[e.CurLine-1].len > 0) {
			if(e.text[e.CurLine-1].txt[e.text[e.CurLine-1].len-1] == e.CellChar) {
				if(rtf.TextBoxParentItapLevel-1 < e.cell[e.RtfCurCellId].level && e.cell[e.RtfCurCellId].ParentCell > 0) {
					e.RtfCurCellId = e.cell[e.RtfCurCellId].ParentCell;
					e.RtfCurRowId = e.cell[e.RtfCurCellId].row;
				}
			}
		}

		//For InTable for the TextBox
		int i;
		// Every level from InstGroup to the current one takes the parent's table state.
		for(i = InstGroup; i <= rtf.GroupLevel; i++)
			rtf.group[i].InTable = rtf.TextBoxParentInTable;

		// ImportRtfData reads the group at InstGroup, so GroupLevel is moved there for the call
		// and restored afterwards.
		rtf.GroupLevel = InstGroup;
		ImportRtfData(ObjType.TextBox, ref rtf.group[rtf.GroupLevel], null, RtfPict, RtfObj);
		rtf.GroupLevel = LevSaved;
	}

	return 0;
}
//+++
internal int ExtractRtfPict(tc.ClsRtf rtf)
{
	int l, r;

	l = rtf.GroupLevel;

	while(true) {

		if(GetRtfWord(rtf) == false) return 1;

		if(rtf.GroupBegin) {
		}
		else if (rtf.GroupEnd) {
			if(rtf.GroupLevel < l) break;
		}
		else if (rtf.IsControlWord) {
			if(strcmpi(rtf.CurWord, "pict") == 0) {
				r = ReadRtfPicture(rtf, 0, 0);
				if(True(r)) return r;
			}
		}
	}

	return 0;
}
//+++
internal int ReadRtfShapeHyperlinkInfo(tc.ClsRtf rtf, out string LinkText, out string LinkSrc)
{
	int l;
	LinkText = null;
	LinkSrc = null;

	l = rtf.GroupLevel;

	while(true) {

		if(GetRtfWord(rtf) == false) return 1;

		if(rtf.GroupBegin) {
		}
		else if (rtf.GroupEnd) {
			if(rtf.GroupLevel < l) break;
		}
		else if (rtf.IsControlWord) {
			if(strcmpi(rtf.CurWord, "hlfr") == 0) {
				ReadRtfShapeParam(rtf, out LinkText);
			}
			else if(strcmpi(rtf.CurWord, "hlsrc") == 0) {
				ReadRtfShapeParam(rtf, out LinkSrc);
			}
		}
	}

	return 0;
}
//+++
internal int ReadRtfShapeParam(tc.ClsRtf rtf, out string str)
{
	int level;
	int len, len2;
	bool fgOutBuf = true;
	str = "";

	len = 0;

	level = rtf.GroupLevel;

	while(true) {

		if(GetRtfWord(rtf) == false) return 1;

		if(rtf.GroupBegin) {
		}
		else if (rtf.GroupEnd) {
			if(rtf.GroupLevel < level) break;
		}
		else if(fgOutBuf){
			len2 = rtf.CurWord.Length;
			str += rtf.CurWord;
			len += len2;
		}
	}

	return 0;
}
//+++
internal int ReadRtfShpGrp(tc.ClsRtf rtf)
{
	// Reads one shape or shape group. fShapeGroup is fixed to the entry level and receives all
	// properties; Level follows the current nesting depth.
	int priorGroupLevel, fShapeGroup, Level=0;
	int width, wdth;
	int i, r, tmp;
	tc.StrRtfGroup[] g;

	string prop="";
	string vl;
	bool fLine = true;
	bool InNestedGroup;
	bool IsAppend = false;
	const int DEFAULT_FILL_PATTERN = 1;
	int FillPattern = DEFAULT_FILL_PATTERN; // fill with a color

	priorGroupLevel = rtf.GroupLevel;
	Level = fShapeGroup = rtf.GroupLevel;

	g = rtf.group;

	// Line width 0, black line and white background are the defaults until the properties override
	// them.
	g[Level].shape.LineWdth = 0;
	g[Level].shape.LineColor = Color.Black;
	g[Level].shape.BackColor = Color.White;
	g[Level].shape.FrmFlags |= FrmFlags.bSimpleDefault;
	// The enclosing ShpGrp is saved as ParentShpGrp before this level gets a fresh one, so
	// OnShapeGroupEnd can scale into the parent.
	tc.StrShpGrp ParentShpGrp = g[Level].ShpGrp;
	g[Level].ShpGrp = new tc.StrShpGrp();
	// A shape counts as nested when the group two levels up has the Char flag; nested shapes skip
	// the behind, overlap and relative-position properties.
	InNestedGroup = fShapeGroup > 1 && True(g[fShapeGroup-2].gflags & GrpFlags.Char);

	while(true) {

		if(GetRtfWord(rtf) == false) return 1;

		if(rtf.GroupBegin) {
			continue;
		}
		else if (rtf.GroupEnd) {
			if(rtf.GroupLevel < priorGroupLevel) break;
			continue;
		}

		Level = rtf.GroupLevel;

		if(rtf.IsControlWord) {

			//=====
			if(strcmpi(rtf.CurWord, "shpleft") == 0) {
				g[fShapeGroup].ShpGrp.left = rtf.IntParam;
			}
			else if(strcmpi(rtf.CurWord, "shpright") == 0) {
				// Width is right minus whatever left holds at that moment, so shpleft 100 then
				// shpright 600 gives 500.
				g[fShapeGroup].ShpGrp.width = rtf.IntParam - g[fShapeGroup].ShpGrp.left;
			}
			else if(strcmpi(rtf.CurWord, "shptop") == 0) {
				g[fShapeGroup].ShpGrp.top = rtf.IntParam;
			}
			else if(strcmpi(rtf.CurWord, "shpbottom") == 0) {
				g[fShapeGroup].ShpGrp.height = rtf.IntParam - g[fShapeGroup].ShpGrp.top;
			}
			else if(strcmpi(rtf.CurWord, "shpbxpage") == 0) {
				g[fShapeGroup].shape.FrmFlags |= FrmFlags.abs_PosHRef_page;
			}
			else if(strcmpi(rtf.CurWord, "shpbxcolumn") == 0) {
				g[fShapeGroup].shape.FrmFlags |= FrmFlags.abs_PosHRef_column;
			}
			else if(strcmpi(rtf.CurWord, "shpbypage") == 0) {
				g[fShapeGroup].shape.FrmFlags |= FrmFlags.abs_PosVRef_page;
			}
			else if(strcmpi(rtf.CurWord, "shpbymargin") == 0) {
				g[fShapeGroup].shape.FrmFlags |= FrmFlags.abs_PosVRef_margin;
			}
			else if(strcmpi(rtf.CurWord, "shpbxignore") == 0) {
				tc.ResetUintFlag(ref g[fShapeGroup].shape.FrmFlags, FrmFlags.abs_PosHRef_page);
				// shpbxignore switches the horizontal reference from page to column and marks the
				// shape absolute; shpbyignore, below, switches it to paragraph.
				g[fShapeGroup].shape.FrmFlags |= FrmFlags.abs_PosHRef_column + FrmFlags.shp0Absolute;
			}
			else if(strcmpi(rtf.CurWord, "shpbyignore") == 0) {
				tc.ResetUintFlag(ref g[fShapeGroup].shape.FrmFlags, FrmFlags.abs_PosVRef_page + FrmFlags.abs_PosVRef_margin + FrmFlags.abs_PosVRef_wnd);
				g[fShapeGroup].shape.FrmFlags |= FrmFlags.abs_PosVRef_paragraph;
			}
			else if(strcmpi(rtf.CurWord, "shpwr") == 0) {
				g[fShapeGroup].shape.WrapType = rtf.IntParam;
			}
			else if(strcmpi(rtf.CurWord, "shpwrk") == 0) {
				g[fShapeGroup].shape.WrapSide = rtf.IntParam;
			}
			else if(strcmpi(rtf.CurWord, "shpz") == 0) {
				g[fShapeGroup].shape.ZOrder = rtf.IntParam;
			}
			else if(strcmpi(rtf.CurWord, "ssshpalignleft") == 0) {
				g[fShapeGroup].shape.align = 1024;
			}
			else if(strcmpi(rtf.CurWord, "ssshpalignright") == 0) {
				g[fShapeGroup].shape.align = 2;
			}
			//=======================
			else if(strcmpi(rtf.CurWord, "sp") == 0) {
				// sp starts a property, sn reads its name into prop, and sv dispatches on that
				// name to read the value.
				prop = "";
			}
			else if(strcmpi(rtf.CurWord, "sn") == 0) {
				ReadRtfShapeParam(rtf, out prop);
			}
			else if (strcmpi(rtf.CurWord, "sv") == 0) {

				if(strcmpi(prop, "groupLeft") == 0) {
					if((r = ReadRtfShapeParam(rtf, out vl)) > 0) return r;
					g[fShapeGroup].ShpGrp.GroupLeft = ToInt(vl);
				}
				else if(strcmpi(prop, "groupRight") == 0) {
					if((r = ReadRtfShapeParam(rtf, out vl)) > 0) return r;
					g[fShapeGroup].ShpGrp.GroupRight = ToInt(vl);
					// Each mask bit is set by the Right or Bottom value, so OnShapeGroupEnd uses
					// that pair only once both ends have been read in order.
					g[fShapeGroup].ShpGrp.mask |= GrpMask.left;
				}
				else if(strcmpi(prop, "groupTop") == 0) {
					if((r = ReadRtfShapeParam(rtf, out vl)) > 0) return r;
					g[fShapeGroup].ShpGrp.GroupTop = ToInt(vl);
				}
				else if(strcmpi(prop, "groupBottom") == 0) {
					if((r = ReadRtfShapeParam(rtf, out vl)) > 0) return r;
					g[fShapeGroup].ShpGrp.GroupBot = ToInt(vl);
					g[fShapeGroup].ShpGrp.mask |= GrpMask.top;
				}
				else if(strcmpi(prop, "relLeft") == 0) {
					if((r = ReadRtfShapeParam(rtf, out vl)) > 0) return r;
					g[fShapeGroup].ShpGrp.left = ToInt(vl);
				}
				else if(strcmpi(prop, "relRight") == 0) {
					if((r = ReadRtfShapeParam(rtf, out vl)) > 0) return r;
					g[fShapeGroup].ShpGrp.right = ToInt(vl);
					g[fShapeGroup].ShpGrp.mask |= GrpMask.right;
				}
				else if(strcmpi(prop, "relTop") == 0) {
					if((r = ReadRtfShapeParam(rtf, out vl)) > 0) return r;
					g[fShapeGroup].ShpGrp.top = ToInt(vl);
				}
				else if(strcmpi(prop, "relBottom") == 0) {
					if((r = ReadRtfShapeParam(rtf, out vl)) > 0) return r;
					g[fShapeGroup].ShpGrp.bot = ToInt(vl);
					g[fShapeGroup].ShpGrp.mask |= GrpMask.bottom;
				}
				else if(strcmpi(prop, "lineWidth") == 0) {	// Stroke weight
					if((r = ReadRtfShapeParam(rtf, out vl)) > 0) return r;
					width = ToInt(vl);
					wdth = EmuToTwips(width);
					g[fShapeGroup].shape.LineWdth = wdth;
					g[fShapeGroup].shape.FrmFlags |= FrmFlags.LineWdth;
				}
				else if(strcmpi(prop, "fLine") == 0) { // Outline
					if((r = ReadRtfShapeParam(rtf, out vl)) > 0) return r;
					fLine = True(ToInt(vl));
					if(fLine) g[fShapeGroup].shape.FrmFlags |= FrmFlags.LineWdth;
				}
				else if(strcmpi(prop, "lineDashing") == 0) { // Stroke style
					if((r = ReadRtfShapeParam(rtf, out vl)) > 0) return r;
					tmp = ToInt(vl);
					if(tmp == 6) g[fShapeGroup].shape.FrmFlags |= FrmFlags.pointSize;
				}
				else if(strcmpi(prop, "fillOpacity") == 0) { // Opacity
					if((r = ReadRtfShapeParam(rtf, out vl)) > 0) return r;
					tmp = ToInt(vl);
					// Opacity is divided by 256 and incremented: 32768 becomes 129.
					tmp = tmp/256;
					tmp++;
					g[fShapeGroup].shape.FillOpacity = tmp;
				}
				else if(strcmpi(prop, "lineOpacity") == 0) { // Stroke opacity
					if((r = ReadRtfShapeParam(rtf, out vl)) > 0) return r;
					tmp = ToInt(vl);
					tmp = tmp/256;
					tmp++;
					g[fShapeGroup].shape.LineOpacity = tmp;
				}
				else if(strcmpi(prop, "fillColor") == 0) {	// Fill color
					if((r = ReadRtfShapeParam(rtf, out vl)) > 0) return r;
					Color Col = ToColor(ToInt(vl));
					g[fShapeGroup].shape.BackColor = Col;
					g[fShapeGroup].shape.FillPattern = FillPattern;
				}
				else if(strcmpi(prop, "fFilled") == 0) { // Use fill color
					if((r = ReadRtfShapeParam(rtf, out vl)) > 0) return r;
					tmp = ToInt(vl);
					if(tmp == 0) {
						g[fShapeGroup].shape.BackColor = tc.CLR_WHITE;
						// FillPattern is zeroed here too, so a later fillColor keeps the shape
						// unfilled.
						FillPattern = g[fShapeGroup].shape.FillPattern = 0;
					}
				}
				else if(strcmpi(prop, "lineColor") == 0) {	// StrokeColor
					if((r = ReadRtfShapeParam(rtf, out vl)) > 0) return r;
					Color Col = ToColor(ToInt(vl));
					g[fShapeGroup].shape.LineColor = Col;
				}
				else if(strcmpi(prop, "fBehindDocument") == 0 && !InNestedGroup) {
					if((r = ReadRtfShapeParam(rtf, out vl)) > 0) return r;
					tmp = ToInt(vl);
					tc.ResetUintFlag(ref g[fShapeGroup].shape.FrmFlags2, FrmFlags2.Behind);
					if(True(tmp)) g[fShapeGroup].shape.FrmFlags2 |= FrmFlags2.Behind;
				}
				else if(strcmpi(prop, "fAllowOverlap") == 0 && !InNestedGroup) {
					if((r = ReadRtfShapeParam(rtf, out vl)) > 0) return r;
					tmp = ToInt(vl);
					tc.ResetUintFlag(ref g[fShapeGroup].shape.FrmFlags2, FrmFlags2.DontOverlap);
					if(tmp == 0) g[fShapeGroup].shape.FrmFlags2 |= FrmFlags2.DontOverlap;
				}
				else if(strcmpi(prop, "posrelv") == 0 && !InNestedGroup) {
					// posrelv is read only when the vertical reference is paragraph; otherwise its
					// value is not consumed here.
					if(True(g[fShapeGroup].shape.FrmFlags & FrmFlags.abs_PosVRef_paragraph)) {
						if((r = ReadRtfShapeParam(rtf, out vl)) > 0) return r;
						tmp = ToInt(vl);
						// A value of 4 is handled the same as 1.
						if(tmp == 4) tmp = 1;	//'page vs margin'
						tc.ResetUintFlag(ref g[fShapeGroup].shape.FrmFlags, FrmFlags.abs_PosVRef_page + FrmFlags.abs_PosVRef_margin + FrmFlags.abs_PosVRef_wnd);
						if(tmp == 0) g[fShapeGroup].shape.FrmFlags |= FrmFlags.abs_PosVRef_margin;
						else if(tmp == 1) g[fShapeGroup].shape.FrmFlags |= FrmFlags.abs_PosVRef_page;
						else if (tmp == 3) g[fShapeGroup].shape.FrmFlags |= FrmFlags.abs_PosVRef_wnd;
					}
				}
				else if(strcmpi(prop, "posrelh") == 0 && !InNestedGroup) {
					if((r = ReadRtfShapeParam(rtf, out vl)) > 0) return r;
					tmp = ToInt(vl);
					if(tmp == 4) tmp = 1;	//'page vs margin'
					tc.ResetUintFlag(ref g[fShapeGroup].shape.FrmFlags, FrmFlags.abs_PosHRef_page + FrmFlags.abs_PosHRef_column + FrmFlags.abs_PosHRef_inner_margin);
					tc.ResetUintFlag(ref g[fShapeGroup].shape.FrmFlags2, FrmFlags2.abs_PosHRef_outer_margin);
					if(tmp == 1) g[fShapeGroup].shape.FrmFlags |= FrmFlags.abs_PosHRef_page;
					if(tmp == 2) g[fShapeGroup].shape.FrmFlags |= FrmFlags.abs_PosHRef_column;
					else if(tmp == 3) g[fShapeGroup].shape.FrmFlags |= FrmFlags.abs_PosHRef_inner_margin;
					else if(tmp == 5) g[fShapeGroup].shape.FrmFlags2 |= FrmFlags2.abs_PosHRef_outer_margin;
				}
			}
			else {
				r = ProcessRtfControl(rtf);
				// The first nested shp or shpgrp ends property collection: coordinates are scaled
				// once, copied into every deeper level and, for a non-nested shape, tagged with
				// the current TotalParaFrames as the group id. IsAppend stops this from running
				// again.
				if((strcmpi(rtf.CurWord, "shpgrp") == 0 || strcmpi(rtf.CurWord, "shp") == 0) && !IsAppend) {
					OnShapeGroupEnd(rtf, fShapeGroup, ref ParentShpGrp, InNestedGroup);
					for(i = fShapeGroup +1;i <= Level; i++) g[i].ShpGrp = g[fShapeGroup].ShpGrp.Copy();
					if(!InNestedGroup) for(i = fShapeGroup; i <= Level; i++) g[i].ShpgrpId = e.TotalParaFrames;
					IsAppend = true;
				}
				if(r != 0) return r;
			}
		}
		else {
		}
	}

	return 0;
}
//+++
internal bool OnShapeGroupEnd(tc.ClsRtf rtf, int InstGroup, ref tc.StrShpGrp ParentShpGrp, bool InNestedGroup)
{
	tc.StrRtfGroup[] g;
	int m;

	g = rtf.group;
	m = g[InstGroup].ShpGrp.mask;

	if(True(m & GrpMask.left)) g[InstGroup].ShpGrp.GroupWidth = g[InstGroup].ShpGrp.GroupRight - g[InstGroup].ShpGrp.GroupLeft;
	if(True(m & GrpMask.top)) g[InstGroup].ShpGrp.GroupHeight = g[InstGroup].ShpGrp.GroupBot - g[InstGroup].ShpGrp.GroupTop;

	int left = g[InstGroup].ShpGrp.left;
	int wdth = g[InstGroup].ShpGrp.right - left;
	int GroupWidth = ParentShpGrp.GroupWidth;
	int width = ParentShpGrp.width;

	// Without the right mask, left and width stay as read.
	if(True(m & GrpMask.right)) {
		g[InstGroup].ShpGrp.left = ParentShpGrp.left + MulDiv(left-ParentShpGrp.GroupLeft, width, GroupWidth);
		g[InstGroup].ShpGrp.width = MulDiv(wdth, width, GroupWidth);
	}

	int top = g[InstGroup].ShpGrp.top;
	int hght = g[InstGroup].ShpGrp.bot - top;
	int GroupHeight = ParentShpGrp.GroupHeight;
	int height = ParentShpGrp.height;

	if(True(m & GrpMask.bottom)) {
		g[InstGroup].ShpGrp.top = ParentShpGrp.top + MulDiv(top-ParentShpGrp.GroupTop, height, GroupHeight);
		g[InstGroup].ShpGrp.height = MulDiv(hght, height, GroupHeight);
	}

	return true;
}
//+++
	}
}
