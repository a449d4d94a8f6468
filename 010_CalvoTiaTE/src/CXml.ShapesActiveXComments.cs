using System;
using System.Windows.Forms;
using static tc;

namespace CalvoTia.TE
{
internal partial class CXml : COp
{
internal bool DoXmlTextBoxContent( ClsRtf rtf, bool begin )
	{
	StrRtfGroup[] group = rtf.group;
	int lev = rtf.GroupLevel;
	
	int i;

	if ( begin )
		{
		group[lev].XmgFlags |= 0x40000000; // text box first para
		group[lev].ShapeGroup = lev;
		group[lev].XmlShape.LastLine = group[lev].XmlShape.FirstLine = -1;
		group[lev].gflags |= 0x4000; // group done
		if ( e.RtfCurCellId > 0 )
			{
			// Walks back from the insertion point to the last line outside any cell; the line
			// after it is the first cell line ahead of the text box.
			for ( i = rtf.InsLine - 1 ; i >= 0 ; i-- )
				if ( e.text[i].cid == 0 ) break;
			if ( i + 1 < e.TotalLines ) rtf.TextBoxBefCell = e.text[i + 1].cid;
			// Falls back to the current cell when no cell line precedes the insertion point, so a
			// nonzero value still marks that table state was saved.
			if ( rtf.TextBoxBefCell == 0 ) rtf.TextBoxBefCell = e.RtfCurCellId;
			// Clears the group-done flag set above, but only when the text box sits in a table.
			ResetUintFlag( ref group[lev].gflags, 0x4000 );
			group[lev].SaveCellId = e.RtfCurCellId;
			group[lev].SaveRowId = e.RtfCurRowId;
			group[lev].SaveLastCellX = e.RtfLastCellX;
			group[lev].SaveTblLevel = rtf.CurTblLevel;
			group[lev].SaveInTable = group[lev].InTable;
			// Text box content must not join the enclosing table, so the cell, row and table state
			// are zeroed until the end tag restores them.
			e.RtfCurCellId = e.RtfCurRowId = e.RtfLastCellX = 0;
			group[lev].InTable = false;
			}
		else
			{
			group[lev].SaveCellId = 0;
			group[lev].SaveRowId = 0;
			group[lev].SaveLastCellX = 0;
			group[lev].SaveTblLevel = 0;
			group[lev].SaveInTable = false;
			}
		}
	else
		{
		i = GetRtfInsertionLine( rtf );
		// If the text box ended on a cell line, a paragraph mark is sent first so later text does
		// not run on in that cell.
		if ( i > 0 && e.text[i-1].cid > 0 )
			{
			rtf.OutBuf += new String( e.ParaChar, 1 );
			rtf.OutBufLen++;
			SendRtfText( rtf );
			}
		// Restores the table state only when the begin tag saved it, as TextBoxBefCell shows.
		if ( rtf.TextBoxBefCell > 0 )
			{
			rtf.TextBoxBefCell = 0;
			e.RtfCurCellId = group[lev].SaveCellId;
			e.RtfCurRowId = group[lev].SaveRowId;
			e.RtfLastCellX = group[lev].SaveLastCellX;
			rtf.CurTblLevel = group[lev].SaveTblLevel;
			group[lev].InTable = group[lev].SaveInTable;
			}
		group[lev].SaveCellId = 0;
		group[lev].SaveRowId = 0;
		group[lev].SaveLastCellX = 0;
		group[lev].SaveTblLevel = 0;
		group[lev].SaveInTable = false;
		ResetUintFlag( ref group[lev].XmgFlags, 0x40000000 );
		ResetUintFlag( ref group[lev].gflags, 0x4000 );
		}

	return true;
	}

internal bool DoXmlShapeEnd( ClsRtf rtf )
	{
	int i;
	StrRtfGroup[] group = rtf.group;
	int lev = rtf.GroupLevel;

	// A rectangle inside a group that has drawn nothing yet takes the group's position and is
	// flagged to be ignored, so the empty group still gets a shape.
	if ( True( group[lev].XmgFlags2 & 0x40000 ) && group[lev].XmlShape.ShapeType == 0 ) // rectangle
		{
		i = group[lev].XmlShape.parent;
		if ( group[i].XmlShape.count == 0 ) // empty group, draw as rect
			{
			group[lev].XmlShape.ShapeType = 1;
			group[lev].XmlShape.flags2 |= 0x40; // ignore shape
			group[lev].XmlShape.FillPattern = 0;
			group[lev].XmlShape.x = group[i].XmlShape.x;
			group[lev].XmlShape.y = group[i].XmlShape.y;
			// Counting the parent keeps later rectangles in the same group from taking this path.
			group[i].XmlShape.count++;
			}
		}
	// Shape type 0 creates nothing.
	if ( group[lev].XmlShape.ShapeType > 0 ) CreateXmlShape( rtf );
	return true;
	}

internal bool DoXmlActiveX( ClsRtf rtf, bool begin, string ele, int EleLen )
	{
	string s;
	string classid = "";
	string persistence = "";
	string valstr;
	StrRtfGroup[] group = rtf.group;
	int lev = rtf.GroupLevel;

	bool pdata1 = true;

	if ( XmlCmp( ele, EleLen, "ax:ocx" ) )
		{
		if ( begin )
			{
			if ( rtf.OcxPictId > 0 )
				{
				int CurPict = rtf.OcxPictId;
				int fid = e.TerFont[CurPict].ParaFID;
				if ( XmlAttribQ( rtf, "ax:classid", out s ) )
					{
					classid = s;
					// Only this one class id becomes a checkbox form field; any other control
					// keeps its picture.
					if ( pdata1 && strcmpi( classid, "{8BD21D40-EC42-11CE-9E0D-00AA006002F3}" ) == 0 )
						{
						string DllName = "";
						int CtlX = 0, CtlY = 0;
						int CtlStatus = 0;
						bool FilledOk = false;
						if ( e.TerFont[CurPict].PictData != null )
							{
							// Fixed-size buffers for the native call; the caption and DLL name
							// come back null-terminated, so their lengths are found by scanning
							// for the first '\0'.
							char[] Caption = new char[101];
							char[] PictDllName = new char[33];
							int j;
							try
								{
								if ( COp.Win32.SsmGetWmfText( e.TerFont[CurPict].PictData, e.TerFont[CurPict].PictData.Length, Caption, PictDllName, out CtlX, out CtlY, out CtlStatus ) != 0 )
									{
									for ( j = 0 ; j < Caption.Length ; j++ )
										if ( Caption[j] == '\0' ) break;
									// The caption is padded with two spaces on each side.
									if ( j > 0 ) rtf.OcxCaption = "  " + new String( Caption, 0, j ) + "  ";
									for ( j = 0 ; j < PictDllName.Length ; j++ )
										if ( PictDllName[j] == '\0' ) break;
									if ( j > 0 ) DllName = new String( PictDllName, 0, j );
									FilledOk = true;
									}
								}
							catch ( Exception ) {}
							}
						if ( FilledOk ) // WMF data has been retrieved from OCX
							{
							rtf.RtfPict = new StrRtfPict().init();
							rtf.RtfPict.type = 6;
							rtf.RtfPict.FormId = -1;
							// Checkbox width and height follow the group's point size, ten units
							// per point size unit.
							rtf.RtfPict.width = group[lev].PointSize2 * 10;
							rtf.RtfPict.height = group[lev].PointSize2 * 10;
							ClsForm bc;
							bc = rtf.RtfPict.form = new ClsForm();
							bc.FontId = -1;
							bc.style |= 0x40000000 | 0x04000000;
							bc.ListItems = "";
							rtf.RtfPict.FormId = 3; // control
							bc.CtlClass = "CheckBox";
							bc.InitNum = CtlStatus;
							bc.name = rtf.OcxName;
							// Marks the picture as a form so the end tag and ax:ocxPr handle it.
							group[lev].XmgFlags2 |= 0x20000000; // WMF form
							}
						}
					else rtf.RtfPict.form = null;
					}
				if ( XmlAttribQ( rtf, "ax:persistence", out s ) ) persistence = s;
// https://msdn.microsoft.com/en-us/library/cfbefax1.aspx Persistence values:
// file		Load or save this object using a local file.
// stream	Load or save this object using a stream object.
// storage	Load or save this object using a nested structured storage object.
// PropertyBag	Load or save this object using the IPropertyBag interface.
// StorageBlob	Load or save this object using the new binary storage format.
				}
			}
		else
			{
			ClsForm form = rtf.RtfPict.form;
			if ( form != null && True( group[lev].XmgFlags2 & 0x20000000 ) )
				{
				// At the end tag the placeholder picture is deleted and a form field is read in
				// its place; clearing OcxPictId and the flag keeps it from being done twice.
				DeletePrevPict( rtf );
				rtf.OcxPictId = 0;
				group[lev].FieldGroup = lev;
				ReadRtfFormField2( rtf, ref rtf.RtfPict );
				ResetUintFlag( ref group[lev].XmgFlags2, 0x20000000 );
				}
			}
		}
	else if ( XmlCmp( ele, EleLen, "ax:ocxPr" ) ) // initial button status
		{
		if ( begin )
			{
			ClsForm form = rtf.RtfPict.form;
			if ( rtf.OcxPictId > 0 && form != null && True( group[lev].XmgFlags2 & 0x20000000 ) )
				{
				if ( XmlAttribQ( rtf, "ax:name", out s ) )
					{
					}
				if ( XmlAttribQ( rtf, "ax:value", out valstr ) )
					{
					// The ax:value attribute overrides the checked state taken from the picture
					// data.
					form.InitNum = ToInt( valstr );
					}
				}
			}
		}
	return true;
	}

internal bool DoXmlComment( ClsRtf rtf, bool begin, string ele, int EleLen )
	{
	string attrib;
	StrRtfGroup[] group = rtf.group;
	int lev = rtf.GroupLevel;
	int id;
	int sid;

	if ( XmlCmp( ele, EleLen, "w:comment" ) && rtf.StoryId > 0 ) // comment or annotation text
		{
		if ( begin )
			{
			if ( XmlAttrib( rtf, "id", out attrib ) )
				{
				id = ToInt( attrib );
				sid = rtf.StoryId;
				// Author and initials are stored only when the comment id matches the id of the
				// current story; other comments are skipped.
				if ( id == e.story[sid].RtfId ) // find correct story or annotation
					{
					if ( XmlAttrib( rtf, "author", out attrib ) ) e.story[sid].author = attrib;
					if ( XmlAttrib( rtf, "initials", out attrib ) ) e.story[sid].AuthorInit = attrib;
					group[lev].XmgFlags2 |= 0x2000000; // in comment
					}
				}
			}
		else ResetUintFlag( ref group[lev].XmgFlags2, 0x2000000 );
		}
	else if ( True( group[lev].XmgFlags2 & 0x2000000 ) )
		{
		if ( begin && XmlCmp( ele, EleLen, "w:p" ) && rtf.StoryId > 0 ) // new comment para
			{
			sid = rtf.StoryId;
			// A null text starts out empty, so every paragraph's text is kept; every
			// paragraph adds a CR LF first.
			if ( e.story[sid].text == null ) e.story[sid].text = ""; // fresh
			e.story[sid].text += new string( new [] { '\r', '\n' } );
			}
		}

	return true;
	}

	/*
	OOXML Style attributes
	http://www.w3.org/TR/html4/struct/global.html#adef-style
	http://en.wikipedia.org/wiki/HTML_element#Frames

	Height CSS: <length>
	Width CSS: <length>
	Left CSS: <auto> or <length> or <percentage>
	Top CSS: <auto> or <length> or <percentage>

	Display
	none | block | shape-modifier | none-collapse

	Position
	static | relative | absolute | fixed

	margin-left | margin-top | margin-right | margin-bottom | margin-inline-start |  
	margin-inline-end | margin-block-start | margin-block-end   | <length>-<length>???
	will be: margin-left:.25in;margin-top:1in
	both? margin-left:64.15pt;margin-top:8.5pt

	Other possible attributes from VML docs:	
	HorzPosRel character column height left line right margin	page	top
	VertPosRel bottom	line bottom center inside left inside right inline margin	outside outside left outside right page	top
	WrapDistBottom
	WrapDistLeft
	WrapDistRight
	WrapDistTop
	z-index

mso-wrap-edited:f | t | true | false
Default value: f 
Indicates whether an object has been edited by the word processing application.

mso-path-editable:false default is true

mso-position-horizontal:center | left | right
mso-position-horizontal-relative:char | margin | page | text
mso-position-vertical:center | inside | outside | top
mso-position-vertical-relative:line | margin | page | text
mso-wrap-distance-left | mso-wrap-distance-right
	*/

internal bool GetXmlStyleProps( ClsRtf rtf, string style )
	{
	string value;
	int n, k;
	bool unk;
	StrRtfGroup[] group = rtf.group;
	int lev = rtf.GroupLevel;

	// Only "absolute" changes IsInline; other position values keep the current setting.
	if ( ExtractStyleAttrib( style, "position", out value ) )
		{
		if ( strcmpi( value, "absolute" ) == 0 ) group[lev].XmlShape.IsInline = false;
		}
	if ( ExtractStyleAttrib( style, "width", out value ) )
		{
		group[lev].XmlShape.GroupWidth = SizeToTwips2( value, true, true, out unk, false );
		if ( True( group[lev].XmgFlags2 & 0x40000 ) && group[lev].XmlShape.parent < lev )
			{
			// Inside a group the width is a raw count in the parent's coordinate units, not a
			// length, so it is scaled by the parent's width over its coordinate width instead of
			// being converted to twips.
			k = ToInt( value );
			n = group[lev].XmlShape.parent;
			// MulDiv takes the parent's CordWidth as divisor; a parent that set no coordinate size
			// makes that divisor zero.
			group[lev].XmlShape.width = MulDiv( k, group[n].XmlShape.width, group[n].XmlShape.CordWidth );
			}
		else group[lev].XmlShape.width = SizeToTwips2( value, true, true, out unk, false );
		}
	if ( ExtractStyleAttrib( style, "height", out value ) )
		{
		group[lev].XmlShape.GroupHeight = SizeToTwips2( value, true, true, out unk, false );
		if ( True( group[lev].XmgFlags2 & 0x40000 ) && group[lev].XmlShape.parent < lev ) // group
			{
			k = ToInt( value );
			n = group[lev].XmlShape.parent;
			group[lev].XmlShape.height = MulDiv( k, group[n].XmlShape.height, group[n].XmlShape.CordHeight );
			}
		else group[lev].XmlShape.height = SizeToTwips2( value, false, true, out unk, false );
		}
	int kk;
	if ( ExtractStyleAttrib( style, "left", out value ) )
		{
		group[lev].XmlShape.GroupLeft = SizeToTwips2( value, true, true, out unk, false );
		if ( True( group[lev].XmgFlags2 & 0x40000 ) && group[lev].XmlShape.parent < lev ) // group
			{
			k = ToInt( value );
			n = group[lev].XmlShape.parent;
			// Maps a child coordinate into the parent's space: offset from the parent's coordinate
			// origin, scaled by group width over coordinate width, then shifted by the group's
			// left. With CordX 0, CordWidth 1000, GroupWidth 2000 and GroupLeft 500, a child left
			// of 250 becomes 250*2000/1000+500 = 1000.
			k = MulDiv( k - group[n].XmlShape.CordX, group[n].XmlShape.GroupWidth, group[n].XmlShape.CordWidth ) + group[n].XmlShape.GroupLeft;
			if ( True( group[n].XmgFlags3 & 0x10000 ) && n > 0 )
				{
				// For nested groups the mapping repeats for each enclosing group, down to
				// TopGroup, so the final x is in the outermost group's space.
				for ( kk = n - 1 ; kk >= group[n].XmlShape.TopGroup ; kk-- )
					{
					k = MulDiv( k - group[kk].XmlShape.CordX, group[kk].XmlShape.GroupWidth, group[kk].XmlShape.CordWidth ) + group[kk].XmlShape.GroupLeft;
					n = kk;
					}
				}
			group[lev].XmlShape.x = k;
			}
		else group[lev].XmlShape.x = SizeToTwips2( value, true, true, out unk, false );
		}
	if ( ExtractStyleAttrib( style, "top", out value ) )
		{
		group[lev].XmlShape.GroupTop = SizeToTwips2( value, true, true, out unk, false );
		if ( True( group[lev].XmgFlags2 & 0x40000 ) && group[lev].XmlShape.parent < lev ) // group
			{
			k = ToInt( value );
			n = group[lev].XmlShape.parent;
			// Same mapping as for left, along the vertical axis with CordY, GroupHeight and
			// CordHeight.
			k = MulDiv( k - group[n].XmlShape.CordY, group[n].XmlShape.GroupHeight, group[n].XmlShape.CordHeight ) + group[n].XmlShape.GroupTop;
			if ( True( group[n].XmgFlags3 & 0x10000 ) && n > 0 )
				{
				for ( kk = n - 1 ; kk >= group[n].XmlShape.TopGroup ; kk-- )
					{
					k = MulDiv( k - group[kk].XmlShape.CordY, group[kk].XmlShape.GroupHeight, group[kk].XmlShape.CordHeight ) + group[kk].XmlShape.GroupTop;
					n = kk;
					}
				}
			group[lev].XmlShape.y = k;
			}
		else group[lev].XmlShape.y = SizeToTwips2( value, true, true, out unk, false );
		}
	// Margin offsets are applied after left and top, so they replace any x or y set there.
	if ( ExtractStyleAttrib( style, "margin-left", out value ) )
		{
		group[lev].XmlShape.x = SizeToTwips2( value, true, true, out unk, false );
		}
	if ( ExtractStyleAttrib( style, "margin-top", out value ) )
		{
		group[lev].XmlShape.y = SizeToTwips2( value, true, true, out unk, false );
		}

	if ( ExtractStyleAttrib( style, "z-index", out value ) )
		{
		group[lev].XmlShape.ZOrder = ToInt( value );
		}
		
	if ( ExtractStyleAttrib( style, "mso-position-horizontal", out value ) )
		{
		if ( strcmpi( value, "center" ) == 0 )
			{
			group[lev].XmlShape.flags |= 0x8; // horizontal center
			}
		else if ( strcmpi( value, "right" ) == 0 )
			{
			group[lev].XmlShape.flags |= 0x4; // horizontal right
			}
		}
	if ( ExtractStyleAttrib( style, "mso-position-vertical", out value ) )
		{
		// Clears the vertical-relative bits as well, so mso-position-vertical-relative must come
		// after it to keep its setting.
		ResetUintFlag( ref group[lev].XmlShape.flags, 0x10000060 );
		if ( strcmpi( value, "center" ) == 0 )
			{
			group[lev].XmlShape.flags |= 0x2000000; // vertical center
			}
		else if ( strcmpi( value, "bottom" ) == 0 )
			{
			group[lev].XmlShape.flags2 |= 0x10; // top line
			}
		}
	if ( ExtractStyleAttrib( style, "mso-position-horizontal-relative", out value ) )
		{
		// Clears page, text and character before setting one; an unrecognised value leaves none
		// set.
		ResetUintFlag( ref group[lev].XmlShape.flags, 0x60000001 );
		if ( strcmpi( value, "text" ) == 0 )
			{
			group[lev].XmlShape.flags |= 0x40000000; // relative to text
			}
		else if ( strcmpi( value, "character" ) == 0 )
			{
			group[lev].XmlShape.flags |= 0x20000000; // relative to character
			}
		else if ( strcmpi( value, "char" ) == 0 )
			{
			group[lev].XmlShape.flags |= 0x20000000; // relative to character
			}
		else if ( strcmpi( value, "page" ) == 0 )
			{
			group[lev].XmlShape.flags |= 0x1; // relative to page
			}
		}
	if ( ExtractStyleAttrib( style, "mso-position-vertical-relative", out value ) )
		{
		ResetUintFlag( ref group[lev].XmlShape.flags, 0x10000060 );
		if ( strcmpi( value, "margin" ) == 0 )
			{
			group[lev].XmlShape.flags |= 0x40; // relative to margin
			}
		else if ( strcmpi( value, "page" ) == 0 )
			{
			group[lev].XmlShape.flags |= 0x20; // relative to page
			}
		else if ( strcmpi( value, "line" ) == 0 )
			{
			group[lev].XmlShape.flags |= 0x10000000; // relative to line
			}
		}
	if ( ExtractStyleAttrib( style, "flip", out value ) )
		{
		// Flip flags are only added, never cleared; "xy" sets both.
		if ( value.IndexOf('x') >= 0 ) group[lev].XmlShape.flags2 |= 0x4; // flip x
		if ( value.IndexOf('y') >= 0 ) group[lev].XmlShape.flags2 |= 0x8; // flip y
		}
		
	if ( ExtractStyleAttrib( style, "mso-wrap-distance-left", out value ) )
		{
		group[lev].XmlShape.DistFromTextLeft = SizeToTwips2( value, true, false, out unk, false );
		}
	if ( ExtractStyleAttrib( style, "mso-wrap-distance-right", out value ) )
		{
		group[lev].XmlShape.DistFromTextRight = SizeToTwips2( value, true, false, out unk, false );
		}

	if ( ExtractStyleAttrib( style, "strokeweight", out value ) )
		{
		group[lev].XmlShape.LineWdth = SizeToTwips2( value, true, false, out unk, false );
		// The line width flag is set only for a positive width; "stroked" below can set or clear
		// it again.
		if ( group[lev].XmlShape.LineWdth > 0 )
			{
			group[lev].XmlShape.flags |= 0x400; // line width set
			}
		}

	if ( ExtractStyleAttrib( style, "fillcolor", out value ) )
		{
		// http://www.w3.org/TR/html4/types.html#h-6.5
		if ( strcmpi( value, "auto" ) == 0 ) group[lev].XmlShape.BackColor = CLR_WHITE;
		else group[lev].XmlShape.BackColor = ExtractHtmlColor( value ); // values like #000080
		group[lev].XmlShape.FillPattern = 1;
		}
	if ( ExtractStyleAttrib( style, "strokecolor", out value ) )
		{
		// http://www.w3.org/TR/html4/types.html#h-6.5
		if ( strcmpi( value, "auto" ) == 0 ) group[lev].XmlShape.LineColor = CLR_BLACK;
		else group[lev].XmlShape.LineColor = ExtractHtmlColor( value ); // values like #000080
		}

	if ( ExtractStyleAttrib( style, "stroked", out value ) )
		{
		// Only the first character is checked, so "f" and "false" both hide the outline; an empty
		// value throws.
		if ( value[0] == 'f' ) ResetUintFlag( ref group[lev].XmlShape.flags, 0x400 );
		else group[lev].XmlShape.flags |= 0x400; // show outline
		}

	if ( ExtractStyleAttrib( style, "filled", out value ) )
		{
		// Filled overrides the FillPattern set by fillcolor, since it is applied later.
		group[lev].XmlShape.FillPattern = value[0] == 'f' ? 0 : 1;
		}

	// v:textbox
	if ( ExtractStyleAttrib( style, "layout-flow", out value ) )
		{
		// Later text-direction keys replace earlier ones, so mso-layout-flow-alt has the last
		// word.
		if ( strcmpi( value, "vertical" ) == 0 ) group[lev].TextAngle = 270;
		else if ( strcmpi( value, "vertical-ideographic" ) == 0 ) group[lev].TextAngle = 270;
		}
	if ( ExtractStyleAttrib( style, "mso-rotate", out value ) )
		{
		if ( strcmpi( value, "90" ) == 0 ) group[lev].TextAngle = 90;
		else if ( strcmpi( value, "-90" ) == 0 ) group[lev].TextAngle = 270;
		}
	if ( ExtractStyleAttrib( style, "mso-layout-flow-alt", out value ) )
		{
		if ( strcmpi( value, "bottom-to-top" ) == 0 ) group[lev].TextAngle = 90;
		else if ( strcmpi( value, "top-to-bottom" ) == 0 ) group[lev].TextAngle = 270;
		}
	if ( ExtractStyleAttrib( style, "mso-fit-shape-to-text", out value ) )
		{
		if ( value[0] == 't' ) group[lev].XmlShape.flags2 |= 0x100000; // fit shape to text
		}

	if ( ExtractStyleAttrib( style, "arcsize", out value ) )
		{
		// may be n%, f-suffixed fraction or n
		// arcsize="50%": round rectangle is as curved as it can get and remain rectangular, making it an unbroken, symmetrical curve
		// Microsoft Word and WordPerfect shapes have this extra element in their VML
		int j = value.Length;
		float f = 0.0f;
		if ( j > 0 )
			{
			// A trailing 'f' means a 16.16 fixed fraction, so 32768f gives 0.5, and "50%" gives
			// the same.
			if ( value[j-1] == '%' )
				{
				value = value.Substring( 0, j-1 );
				f = (float)UsaStrToDouble( value ) / 100.0f;
				}
			else if ( value[j-1] == 'f' )
				{
				value = value.Substring( 0, j-1 );
				f = (float)UsaStrToDouble( value ) / 65536.0f;
				}
			else f = (float)UsaStrToDouble( value );
			// The corner radius is the fraction times half the shorter side: with width 2000,
			// height 1000 and 0.5, AdjVal1 = 500*0.5 = 250.
			int half = group[lev].XmlShape.width / 2;
			if ( group[lev].XmlShape.height < group[lev].XmlShape.width ) half = group[lev].XmlShape.height / 2;
			group[lev].XmlShape.AdjVal1 = (int)( half * f );
			}
		}

	return true;
	}
} // CXml
} // CalvoTia.TE
