/*
 * Writes the WordprocessingML markup for a document export: section properties with header and
 * footer references, page size, margins, columns and page borders; run properties for fonts,
 * styles and tracked changes; and the package parts [Content_Types].xml and _rels/.rels. All
 * output goes through rtf's current XML buffer. Elements are built piecewise: a call that names a
 * tag begins it, calls with an empty or null tag name add attributes, and a final true argument
 * ends the tag. InitXmlContentTypes must run before AddContentType, because it records the
 * content-types buffer index that AddContentType switches to. Lengths kept in inches are
 * multiplied by 1440 to give twips.
 */
using System;
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;
using tc = Tsunami.Common;
using ts = Tsunami.Calvotia;
using SpecialPurpose;


namespace CalvoTia.TE {
	internal partial class CXmo:COp {

/// <summary>
/// Emits one w:sectPr for section sect, reading layout values from e.TerSect and header/footer
/// saved flags from e.TerSect1.
/// </summary>
internal bool WriteXmlSectProps(tc.ClsRtfOut rtf,int sect)
{
int i;
OpenXmlBlock(rtf,"w:sectPr",true);
if(e.WmParaFID>0)
	{
//check if no body header/footer from section
	i=0;
	// The scan stops at the first buffer of type 4. Only when it runs off the end of the table,
	// meaning no such buffer exists yet, is WriteXmlHdrFtr called with -1 arguments.
	while(i<rtf.TotalXmlBufs)
		{
		if(rtf.XmlBuf[i].type==4)break;
		i++;
		}
	if(i==rtf.TotalXmlBufs)
		{
		WriteXmlHdrFtr(rtf,-1,-1);
		}
	}

// When both rhdr and hdr are saved, a single default reference with suffix "r" is written and hdr
// gets no reference of its own. Otherwise hdr becomes the default and rhdr the odd reference. For
// example, section 2 with both saved yields r:id "header2r".
if(e.TerSect1[sect].rhdr.saved && e.TerSect1[sect].hdr.saved)WriteXmlHdrFtrRef(rtf,"default","header",sect,"r");
else
	{
	if(e.TerSect1[sect].hdr.saved)WriteXmlHdrFtrRef(rtf,"default","header",sect,"");
	if(e.TerSect1[sect].rhdr.saved)WriteXmlHdrFtrRef(rtf,"odd","header",sect,"r");
	}
// First-page and even references do not depend on the default/odd choice above, and use the
// suffixes "f" and "l".
if(e.TerSect1[sect].fhdr.saved)WriteXmlHdrFtrRef(rtf,"first","header",sect,"f");
if(e.TerSect1[sect].lhdr.saved)WriteXmlHdrFtrRef(rtf,"even","header",sect,"l");

if(e.TerSect1[sect].rftr.saved && e.TerSect1[sect].ftr.saved)WriteXmlHdrFtrRef(rtf,"default","footer",sect,"r");
else
	{
	if(e.TerSect1[sect].ftr.saved)WriteXmlHdrFtrRef(rtf,"default","footer",sect,"");
	if(e.TerSect1[sect].rftr.saved)WriteXmlHdrFtrRef(rtf,"odd","footer",sect,"r");
	}
if(e.TerSect1[sect].fftr.saved)WriteXmlHdrFtrRef(rtf,"first","footer",sect,"f");
if(e.TerSect1[sect].lftr.saved)WriteXmlHdrFtrRef(rtf,"even","footer",sect,"l");

//page size
if(e.TerSect[sect].IsPortrait)
	{
	// Example: a portrait 8.5 x 11 page gives w:w 12240 and w:h 15840. The int cast truncates any
	// fraction of a twip.
	WriteXmlTagInt(rtf,"w:pgSz","w:w",(int)(e.TerSect[sect].PprWidth*1440d),false);
	WriteXmlTagInt(rtf,"","w:h",(int)(e.TerSect[sect].PprHeight*1440d),true);
	}
else
	{
	// Landscape swaps the stored width and height. The height attribute passes false here because
	// the orient attribute that follows ends the tag.
	WriteXmlTagInt(rtf,"w:pgSz","w:w",(int)(e.TerSect[sect].PprHeight*1440d),false);
	WriteXmlTagInt(rtf,"","w:h",(int)(e.TerSect[sect].PprWidth*1440d),false);
	WriteXmlTagStr(rtf,"","w:orient","landscape",true);
	}

//margins
i=True(e.TerSect[sect].flags&8)?-1:1;
WriteXmlTagInt(rtf,"w:pgMar","w:top",(int)(e.TerSect[sect].TopMargin*i*1440d),false);
i=True(e.TerSect[sect].flags&16)?-1:1;
WriteXmlTagInt(rtf,"","w:bottom",(int)(e.TerSect[sect].BotMargin*i*1440d),false);
double temp=e.TerSect[sect].LeftMargin;
// With flag 65536 the gutter is taken out of the left margin, because it is written separately as
// w:gutter. For example, left 1.5 and gutter 0.5 give w:left 1440 and w:gutter 720.
if(True(e.TerSect[sect].flags&65536))temp-=e.TerSect[sect].gutter;
WriteXmlTagInt(rtf,"","w:left",(int)(temp*1440d),false);
WriteXmlTagInt(rtf,"","w:right",(int)(e.TerSect[sect].RightMargin*1440d),false);
WriteXmlTagInt(rtf,"","w:header",(int)(e.TerSect[sect].HdrMargin*1440d),false);
WriteXmlTagInt(rtf,"","w:footer",(int)(e.TerSect[sect].FtrMargin*1440d),false);
WriteXmlTagInt(rtf,"","w:gutter",(int)(e.TerSect[sect].gutter*1440d),true);

//columns
if(OpenXmlBlock(rtf,"w:cols",false))
	{
	// w:num is omitted for a single column. ColumnSpace is in inches, but ColWidth and ColSpace
	// below are written as they are, so they are already in twips.
	if(e.TerSect[sect].columns>1)WriteXmlTagInt(rtf,"","w:num",e.TerSect[sect].columns,false);
	WriteXmlTagInt(rtf,"","w:space",(int)(e.TerSect[sect].ColumnSpace*1440d),false);
	if(True(e.TerSect[sect].flags&2048))WriteXmlTagBool(rtf,"","w:sep",true,false);
	if(True(e.TerSect[sect].flags&8192))WriteXmlTagBool(rtf,"","w:equalWidth",false,false);
	//write columns widths
	WriteXmlText(rtf,">");
	// Per-column widths are written only when flag 8192 is set, which is also the case that wrote
	// equalWidth false. The loop reuses i, which is free by this point.
	if(True(e.TerSect[sect].flags&8192))
		{
		for(i=0;i<e.TerSect[sect].columns;i++)
			{
			WriteXmlTagInt(rtf,"w:col","w:w",e.TerSect[sect].ColWidth[i],false);
			WriteXmlTagInt(rtf,"","w:space",e.TerSect[sect].ColSpace[i],true);
			}
		}
	CloseXmlBlock(rtf,"w:cols");
	}

//section type
if(False(e.TerSect[sect].flags&1))WriteXmlTagStr(rtf,"w:type","w:val","continuous",true);
else
	{
	if(True(e.TerSect[sect].flags&32768))WriteXmlTagStr(rtf,"w:type","w:val","oddPage",true);
	else if(True(e.TerSect[sect].flags&16384))WriteXmlTagStr(rtf,"w:type","w:val","evenPage",true);
	}

//paper source
WriteXmlTagInt(rtf,"w:paperSrc","w:first",e.TerSect[sect].FirstPageBin,false);
// Both bin numbers are written every time, whatever their values.
WriteXmlTagInt(rtf,"","w:other",e.TerSect[sect].bin,true);

//linepitch
if(True(e.TerSect[sect].flags&1024))
	{
	WriteXmlTagStr(rtf,"w:docGrid","w:type","lines",false);
	WriteXmlTagInt(rtf,"","w:linePitch",e.TerSect[sect].LineSpace,true);
	}

//linenumbers
if(True(e.TerSect[sect].flags&512))WriteXmlTagInt(rtf,"w:lnNumType","w:countBy",e.TerSect[sect].LineStep,true);
// Form protection is written only when form protection is on and the control is read-only.
if(e.ProtectForm && e.TerArg.ReadOnly)WriteXmlTagBool(rtf,"w:formProt","w:val",true,true);

//numbering
WriteXmlTagStr(rtf,"w:pgNumType","","",false);
if(True(e.TerSect[sect].flags&2))WriteXmlTagInt(rtf,"","w:start",e.TerSect[sect].FirstPageNo,false);
// The PageNumFmt values map as 1 upperLetter, 2 lowerLetter, 3 upperRoman and 4 lowerRoman. Any
// other nonzero value writes no fmt.
if(e.TerSect[sect].PageNumFmt!=0)
	{
	if(e.TerSect[sect].PageNumFmt==2)WriteXmlTagStr(rtf,"","w:fmt","lowerLetter",false);
	else if(e.TerSect[sect].PageNumFmt==1)WriteXmlTagStr(rtf,"","w:fmt","upperLetter",false);
	else if(e.TerSect[sect].PageNumFmt==4)WriteXmlTagStr(rtf,"","w:fmt","lowerRoman",false);
	else if(e.TerSect[sect].PageNumFmt==3)WriteXmlTagStr(rtf,"","w:fmt","upperRoman",false);
	}
WriteXmlTagStr(rtf,"","","",true);

//text flow
if(e.TerSect[sect].flow==2)
	{
	// Flow value 2 writes both a top-to-bottom, right-to-left text flow and w:bidi.
	WriteXmlTagStr(rtf,"w:textFlow","w:val","tbRl",true);
	WriteXmlTagBool(rtf,"w:bidi","w:val",true,true);
	}

//page vert align
if(True(e.TerSect[sect].flags&128))WriteXmlTagStr(rtf,"w:vAlign","w:val","center",true);
else if(True(e.TerSect[sect].flags&256))WriteXmlTagStr(rtf,"w:vAlign","w:val","bottom",true);

//endnotes
if(!e.EndnoteAtSect)WriteXmlTagBool(rtf,"w:noEndnote","w:val",true,true);
//title page
if(True(e.TerSect[sect].flags&4))WriteXmlTagBool(rtf,"w:titlePg","w:val",true,true);

//borders
if(True(e.TerSect[sect].border&0xF))
	{
	OpenXmlBlock(rtf,"w:pgBorders",false);
	WriteXmlTagStr(rtf,"","w:offsetFrom","page",false);
	WriteXmlText(rtf,">");
	if(True(e.TerSect[sect].border&4))WriteXmlSectBorder(rtf,"w:left",sect,2);
	if(True(e.TerSect[sect].border&1))WriteXmlSectBorder(rtf,"w:top",sect,0);
	if(True(e.TerSect[sect].border&8))WriteXmlSectBorder(rtf,"w:right",sect,3);
	if(True(e.TerSect[sect].border&2))WriteXmlSectBorder(rtf,"w:bottom",sect,1);
	CloseXmlBlock(rtf,"w:pgBorders");
	}
CloseXmlBlock(rtf,"w:sectPr");
return true;	
}

/// <summary>
/// All sides share BorderType and BorderColor. Only the width and spacing are per side. A
/// BorderType outside 0 to 8 leaves ParamForm empty, so nothing is written, yet the method still
/// returns true.
/// </summary>
internal bool WriteXmlSectBorder(tc.ClsRtfOut rtf,string tag,int sect,int idx)
{
string ParamForm="";
if(e.TerSect[sect].BorderType==0)ParamForm="single";
else if(e.TerSect[sect].BorderType==1)ParamForm="double";
else if(e.TerSect[sect].BorderType==3)ParamForm="shadowedSquares";
else if(e.TerSect[sect].BorderType==2)ParamForm="triple";
else if(e.TerSect[sect].BorderType==4)ParamForm="thickThinMediumGap";
else if(e.TerSect[sect].BorderType==5)ParamForm="thickThinThickMediumGap";
else if(e.TerSect[sect].BorderType==6)ParamForm="thinThickMediumGap";
else if(e.TerSect[sect].BorderType==7)ParamForm="thinThickThinMediumGap";
else if(e.TerSect[sect].BorderType==8)ParamForm="none";
if(ParamForm.Length>0)
	{
	WriteXmlTagStr(rtf,tag,"w:val",ParamForm,false);
	string ColorStr=GetXmlHexColorStr(rtf,e.TerSect[sect].BorderColor,tc.CLR_AUTO);
	WriteXmlTagStr(rtf,"","w:color",ColorStr,false);
	// Width goes from twips to eighths of a point: 30 twips times 8 divided by 20 gives w:sz 12.
	WriteXmlTagInt(rtf,null,"w:sz",MulDiv(e.TerSect[sect].BorderWidth[idx],8,20),false);
	WriteXmlTagStr(rtf,null,"w:space",TwipsToPointsDec(e.TerSect[sect].BorderSpace[idx]),true);
	}
return true;
}

/// <summary>
/// The prefix is compared without regard to case. Any prefix other than "header" produces
/// w:footerReference. The r:id joins prefix, section number and suffix, so the first-page footer of
/// section 0 becomes "footer0f".
/// </summary>
internal bool WriteXmlHdrFtrRef(tc.ClsRtfOut rtf,string type,string prefix,int sect,string suffix)
{
string TagName;
if(strcmpi(prefix,"header")==0)TagName="w:headerReference";
else TagName="w:footerReference";
WriteXmlTagStr(rtf,TagName,"w:type",type,false);

string IdStr=string.Format("{0}{1}{2}",prefix,sect,suffix);
WriteXmlTagStr(rtf,"","r:id",IdStr,true);
return true;
}

/// <summary>
/// Copies the style's character fields into a temporary font. FontId -1 makes WriteXmlRunProps skip
/// its comparisons against the flattened style, so only the style's own CharMask and StyleMask
/// choose what is written.
/// </summary>
internal bool WriteXmlStyleRunProps(tc.ClsRtfOut rtf,int sty)
{
tc.StrFont font=new tc.StrFont();
int mask=e.StyleId[sty].CharMask;
font.TypeFace=e.StyleId[sty].TypeFace;
font.TwipsSize=e.StyleId[sty].TwipsSize;
font.style=e.StyleId[sty].style;
font.TextColor=e.StyleId[sty].TextColor;
font.TextBkColor=e.StyleId[sty].TextBkColor;
// A white background clears mask bit 16, so white shading is not written for the style.
if(IsSameColor(font.TextBkColor,tc.CLR_WHITE))tc.ResetUintFlag(ref mask,16);
font.expand=e.StyleId[sty].expand;
font.offset=e.StyleId[sty].offset;
font.ScaleX=e.StyleId[sty].CharScaleX;

return WriteXmlRunProps(rtf,-1,font,mask,e.StyleId[sty].StyleMask,false);
}

/// <summary>
/// Returns true when the font matches default style 0 closely enough that no w:rPr is needed. Font
/// 0 is always skipped, and any font carrying a paragraph style never is. Each later test runs only
/// while skip is still true.
/// </summary>
internal bool SkipXmlRunProps(tc.ClsRtfOut rtf,int FontId)
{
if(FontId==0)return true;
if(e.TerFont[FontId].ParaStyId!=0)return false;  //paragraph style can't be skipped
int StyleMask;
bool skip=true;
StyleMask=e.StyleId[0].CharMask;
// Typeface is compared only when style 0 has the font bit and a non-empty name. Size is compared
// only when both sizes are nonzero.
if(skip && True(StyleMask&CMASK_FONT)
	&& e.StyleId[0].TypeFace.Length>0
	&& strcmpi(e.StyleId[0].TypeFace,e.TerFont[FontId].TypeFace)!=0)skip=false;
if(skip && True(StyleMask&2)
	&& e.StyleId[0].TwipsSize>0 && e.TerFont[FontId].TwipsSize>0
	&& e.StyleId[0].TwipsSize!=e.TerFont[FontId].TwipsSize)skip=false;
// The masked style bits of style 0 are compared with the font's full style. For example, a bold
// font (2) against a style 0 whose StyleMask lacks bit 2 gives x = 0, which is not equal to 2, so
// the run is not skipped.
int x=e.StyleId[0].style&e.StyleId[0].StyleMask;
if(skip && x!=e.TerFont[FontId].style)skip=false;
if(skip && True(StyleMask&8) && e.StyleId[0].TextColor!=e.TerFont[FontId].TextColor)skip=false;
if(skip && True(StyleMask&16) && e.StyleId[0].TextBkColor!=e.TerFont[FontId].TextBkColor)skip=false;
// Any nonzero or non-default extra attribute (language, direction, stories, offsets, scaling, line
// colors, revisions) forces the run properties to be written.
if(skip && e.TerFont[FontId].lang!=e.TerFont[0].lang)skip=false;
if(skip && e.TerFont[FontId].flow!=0)skip=false;
if(skip && e.TerFont[FontId].rtlch)skip=false;
if(skip && e.TerFont[FontId].rtlch)skip=false;
if(skip && e.TerFont[FontId].StoryIds!=null)skip=false;
if(skip && e.TerFont[FontId].AuxId!=0)skip=false;
if(skip && e.TerFont[FontId].Aux1Id!=0)skip=false;
if(skip && e.TerFont[FontId].offset!=0)skip=false;
if(skip && e.TerFont[FontId].TextAngle!=0)skip=false;
if(skip && e.TerFont[FontId].ScaleX!=0)skip=false;
if(skip && e.TerFont[FontId].expand!=0)skip=false;
if(skip && e.TerFont[FontId].UlineColor!=tc.CLR_AUTO)skip=false;
if(skip && e.TerFont[FontId].HilightColor!=tc.CLR_WHITE)skip=false;
if(skip && e.TerFont[FontId].WlineColor!=tc.CLR_AUTO)skip=false;
if(skip && e.TerFont[FontId].InsRev>0)skip=false;
if(skip && e.TerFont[FontId].DelRev>0)skip=false;
if(skip && e.TerFont[FontId].FmtRev>0)skip=false;
return skip;
}

internal bool WriteXmlRunProps(tc.ClsRtfOut rtf,int FontId,tc.StrFont font,int mask,int StyleMask,bool TrackChangeFont)
{
return WriteXmlRunProps2(rtf,FontId,font,mask,StyleMask,TrackChangeFont,false);
}

internal bool WriteXmlRunProps2(tc.ClsRtfOut rtf,int FontId,tc.StrFont font,int mask,int StyleMask,bool TrackChangeFont,bool IsListFont)
{
return WriteXmlRunProps3(rtf,FontId,font,mask,StyleMask,TrackChangeFont,IsListFont,false);
}

/// <summary>
/// mask selects character properties (CMASK_FONT, 2 size, 4 expand, 8 color, 16 background, 16384
/// highlight, 32 offset, 512 scale, 256 rtl, 32768 hint) and StyleMask selects style flags. With
/// FontId &gt;= 0, some properties are also written when they differ from the flattened paragraph
/// and character style, even if their mask bit is clear.
/// </summary>
internal bool WriteXmlRunProps3(tc.ClsRtfOut rtf,int FontId,tc.StrFont font,int mask,int StyleMask,
	bool TrackChangeFont,bool IsListFont,bool IsRunPropForPara)
{
// When both masks are zero nothing is written, not even an empty w:rPr.
if(mask==0 && StyleMask==0)return true;
string NameForm;
bool IsUserStyle=false;
tc.StrStyleId FlatSty=new tc.StrStyleId();
// FlatSty keeps its default values when FontId is negative. Every comparison against it is also
// guarded by FontId >= 0.
if(FontId>=0)FlattenXmlOneStyle(rtf,ref FlatSty,font.ParaStyId,font.CharStyId);
OpenXmlBlock(rtf,"w:rPr",true);
// The rStyle element is skipped when the character style name is "Default Paragraph Font",
// compared without regard to case.
if(FontId>=0 && font.CharStyId>=0 && strcmpi(e.StyleId[font.CharStyId].name,"Default Paragraph Font")!=0)
	{
	string CharStyName=MakeXmlStyleId(rtf,font.CharStyId);
	WriteXmlTagStr(rtf,"w:rStyle","w:val",CharStyName,true);
	}
//Asian text
NameForm=(font.TypeFace==null?"":font.TypeFace.ToLower());
bool same;
// Bit 32768 writes only a default hint in place of the typeface. Symbol and Wingding faces are
// excluded from this and fall through to the typeface branch.
if(True(mask&32768) && !NameForm.StartsWith("symbol") && !NameForm.StartsWith("wingding"))
	{
	WriteXmlTagStr(rtf,"w:rFonts","w:hint","default",true);
	}
else if(True(mask&CMASK_FONT))
	{
	same=false;
	// The typeface is left out for a font without a paragraph style whose name equals style 0's
	// typeface. If style 0 lacks the font bit, its name counts as empty.
	if(FontId>=0 && e.TerFont[FontId].ParaStyId==0)
		{
		string name="";
		if(True(e.StyleId[0].CharMask&CMASK_FONT))name=e.StyleId[0].TypeFace;
		if(strcmpi(name,font.TypeFace)==0)same=true;
		}
	if(!same)WriteXmlTypeFace(rtf,font.TypeFace);
	}

//size
if(True(mask&2))
	{
	same=false;
	if(FontId>=0 && (e.TerFont[FontId].ParaStyId==0) && !IsListFont)
		{
		int sz=0;
		if(True(e.StyleId[0].CharMask&2))sz=e.StyleId[0].TwipsSize;
		if(sz == font.TwipsSize)same=true;
		if(font.TwipsSize==0)same=true;
		}
	if(!same && FontId<=0 && font.TwipsSize/10==0)same=true;
	if(!same)
		{
		// Twips divided by 10 gives half-points: 240 twips (12 pt) becomes 24. A zero size counts
		// as "same" for fonts without a paragraph style, and for FontId <= 0 a size that rounds
		// down to 0 is never written.
		WriteXmlTagInt(rtf,"w:sz","w:val",font.TwipsSize/10,true);
		WriteXmlTagInt(rtf,"w:szCs","w:val",font.TwipsSize/10,true);
		}
	}

//style
WriteXmlFontStyles(rtf,font,StyleMask);

//expand
bool value;
value=True(mask&4);
if(!value && FontId>=0 && True(FlatSty.CharMask&4) && font.expand!=FlatSty.expand)value=true;
if(value)WriteXmlTagInt(rtf,"w:spacing","w:val",font.expand,true);

//foreground
value=True(mask&8);
// Colour differences from the flattened style are ignored for list fonts. Only the mask bit can
// force w:color for them.
if(!value && !IsListFont && FontId>=0 && True(FlatSty.CharMask&8)
	&& !IsSameColor(font.TextColor,FlatSty.TextColor))value=true;
if(value)
	{
	NameForm=GetXmlHexColorStr(rtf,font.TextColor,tc.CLR_AUTO);
	WriteXmlTagStr(rtf,"w:color","w:val",NameForm,true);
	}

//background
value=True(mask&16);
if(!value && FontId>=0 && True(FlatSty.CharMask&16)
	&& !IsSameColor(font.TextBkColor,FlatSty.TextBkColor))value=true;
if(value)
	{
	NameForm=GetXmlHexColorStr(rtf,font.TextBkColor,tc.CLR_AUTO);
	WriteXmlTagStr(rtf,"w:shd","w:fill",NameForm,true);
	}

//highlight
value=True(mask&16384);
// Highlight is written only from the mask. It is never compared with the flattened style.
if(value)
	{
	NameForm=GetXmlHilightColorStr(rtf,font.HilightColor);
	WriteXmlTagStr(rtf,"w:highlight","w:val",NameForm,true);
	}

//offset
value=True(mask&32);
if(!value && FontId>=0 && True(FlatSty.CharMask&32) && font.offset!=FlatSty.offset)value=true;
// The offset is in twips and is written in half-points, so 60 twips becomes w:position 6.
if(value)WriteXmlTagInt(rtf,"w:position","w:val",font.offset/10,true);

//charscale
value=True(mask&512);
// ScaleX is kept relative to 100 percent: 0 writes 100 and -20 writes 80.
if(value)WriteXmlTagInt(rtf,"w:w","w:val",font.ScaleX+100,true);

//rtl
if(True(mask&256) && font.rtlch)WriteXmlTagBool(rtf,"w:rtl","w:val",font.rtlch,true);

if(IsRunPropForPara)
	{
	//track change
	if(font.DelRev>0 && OpenXmlBlock(rtf,"w:del",false))
		{
		// Each deletion or insertion mark takes the next rtf.TrackId, so ids keep increasing
		// across the whole output. The author comes from e.reviewer, indexed by the revision
		// number.
		rtf.TrackId++;
		WriteXmlTagInt(rtf,"","w:id",rtf.TrackId,false);
		WriteXmlTagStr(rtf,"","w:author",e.reviewer[font.DelRev].name,false);
		NameForm=FormatXmlDateTime(rtf,font.DelTime);
		WriteXmlTagStr(rtf,"","w:date",NameForm,false);
		WriteXmlText(rtf,"/>");
		}
	if(font.InsRev>0 && OpenXmlBlock(rtf,"w:ins",false))
		{
		rtf.TrackId++;
		WriteXmlTagInt(rtf,"","w:id",rtf.TrackId,false);
		WriteXmlTagStr(rtf,"","w:author",e.reviewer[font.InsRev].name,false);
		NameForm=FormatXmlDateTime(rtf,font.InsTime);
		WriteXmlTagStr(rtf,"","w:date",NameForm,false);
		WriteXmlText(rtf,"/>");
		}
	if(font.FmtRev>0 && OpenXmlBlock(rtf,"w:rPrChange",false))
		{
		int self=font.FmtRev;  //this reviewer
		// Here the format change's id is the reviewer number itself, not a new TrackId.
		WriteXmlTagInt(rtf,null,"w:id",font.FmtRev,false);
		WriteXmlTagStr(rtf,null,"w:author",e.reviewer[self].name,false);
		NameForm=FormatXmlDateTime(rtf,font.FmtTime);
		WriteXmlTagStr(rtf,null,"w:date",NameForm,false);
		WriteXmlText(rtf,">");
		if(FontId>=0)
			{
			// When the pre-change font matches the current one, an empty w:rPr records the change.
			// Otherwise the original properties are written as the old formatting.
			if(rtfw.IsRtfSameFont(rtf,FontId,font.FmtOrigFont))
				WriteXmlTag(rtf,"w:rPr",true);  //empty prop, else write old format flags
			else
				WriteXmlOldTrackFmt(rtf,FontId);
			}
		CloseXmlBlock(rtf,"w:rPrChange");
		}
	}

CloseXmlBlock(rtf,"w:rPr");
return true;
}

/// <summary>
/// Each StyleMask bit decides whether a flag is emitted, and the matching style bit gives its
/// on/off value. For example, StyleMask 2 with a non-bold style writes bold as false.
/// </summary>
internal bool WriteXmlFontStyles(tc.ClsRtfOut rtf,tc.StrFont font,int StyleMask)
{
int style=font.style;
if(True(StyleMask&2))WriteXmlTagBool(rtf,"w:b","w:val",True(style&2),true);
if(True(StyleMask&4))WriteXmlTagBool(rtf,"w:i","w:val",True(style&4),true);
string temp;
// Double underline (256) is checked before single (1), so only one w:u is written. An underline
// colour other than auto is added before the tag is closed.
if(True(StyleMask&256))
	{
	WriteXmlTagStr(rtf,"w:u","w:val",True(style&256)?"double":"none",false);
	if(!IsSameColor(font.UlineColor,tc.CLR_AUTO))
		{
		temp=GetXmlHexColorStr(rtf,font.UlineColor,tc.CLR_AUTO);
		WriteXmlTagStr(rtf,null,"w:color",temp,false);
		}
	WriteXmlTagStr(rtf,null,null,"",true);
	}
else if(True(StyleMask&1))
	{
	WriteXmlTagStr(rtf,"w:u","w:val",True(style&1)?"single":"none",false);
	if(!IsSameColor(font.UlineColor,tc.CLR_AUTO))
		{
		temp=GetXmlHexColorStr(rtf,font.UlineColor,tc.CLR_AUTO);
		WriteXmlTagStr(rtf,null,"w:color",temp,false);
		}
	WriteXmlTagStr(rtf,null,null,"",true);
	}
if(True(StyleMask&8))WriteXmlTagBool(rtf,"w:strike","w:val",True(style&8),true);
if(True(StyleMask&524288))WriteXmlTagBool(rtf,"w:dstrike","w:val",True(style&524288),true);
if(True(StyleMask&65536))WriteXmlTagBool(rtf,"w:caps","w:val",True(style&65536),true);
if(True(StyleMask&131072))WriteXmlTagBool(rtf,"w:smallCaps","w:val",True(style&131072),true);
if(True(StyleMask&64))WriteXmlTagBool(rtf,"w:vanish","w:val",True(style&64),true);
if(True(StyleMask&8192))WriteXmlTagStr(rtf,"w:bdr","w:val",True(style&8192)?"single":"none",true);
// When the mask covers superscript or subscript but the style has neither, "none" is written
// explicitly.
if(True(StyleMask&(16|32)) && False(style&(16|32)))
	WriteXmlTagStr(rtf,"w:vertAlign","w:val","none",true);  //reset Word's default superscript style
else
	{
	{
	bool TestFlag=false;
	if(True(StyleMask&16) && False(style&16))TestFlag=true;
	else if(True(StyleMask&32) && False(style&32))TestFlag=true;
	if(TestFlag)WriteXmlTagStr(rtf,"w:vertAlign","w:val","none",true);
	}
	// Superscript and subscript are emitted only when both the mask bit and the style bit are set.
	if(True(StyleMask&16) && True(style&16))
		WriteXmlTagStr(rtf,"w:vertAlign","w:val","superscript",true);
	if(True(StyleMask&32) && True(style&32))
		WriteXmlTagStr(rtf,"w:vertAlign","w:val","subscript",true);
	}
return true;
}

/// <summary>
/// Builds a mask of every property that differs between the current font and its FmtOrigFont, then
/// writes the original font's properties under that mask.
/// </summary>
internal bool WriteXmlOldTrackFmt(tc.ClsRtfOut rtf,int FontId)
{
int orig=e.TerFont[FontId].FmtOrigFont;
tc.StrFont new_=e.TerFont[FontId];
tc.StrFont old=e.TerFont[orig];
int mask,style=0;
mask=0;
if(strcmpi(old.TypeFace,new_.TypeFace)!=0)mask|=CMASK_FONT;
if(old.TwipsSize!=new_.TwipsSize)mask|=2;
if(old.expand!=new_.expand)mask|=4;
if(!IsSameColor(old.TextColor,new_.TextColor))mask|=8;
if(!IsSameColor(old.TextBkColor,new_.TextBkColor))mask|=16;
if(!IsSameColor(old.HilightColor,new_.HilightColor))mask|=16384;
if(old.offset!=new_.offset)mask|=32;
if(old.ScaleX!=new_.ScaleX)mask|=512;
if(old.AuxId!=new_.AuxId)mask|=64;
if(old.rtlch!=new_.rtlch)mask|=256;
// The old style is passed as StyleMask, so only the style flags set on the original font are
// emitted, each as on. Because orig is >= 0, differences from the original font's flattened style
// are written too.
style=old.style;
return WriteXmlRunProps(rtf,orig,e.TerFont[orig],mask,style,true);
}

/// <summary>
/// The same face name fills all four rFonts slots. A null or empty name writes nothing and still
/// returns true.
/// </summary>
internal bool WriteXmlTypeFace(tc.ClsRtfOut rtf,string typeface)
{
if(typeface==null || typeface.Length==0)return true;
WriteXmlTagStr(rtf,"w:rFonts","w:ascii",typeface,false);
WriteXmlTagStr(rtf,"","w:eastAsia",typeface,false);
WriteXmlTagStr(rtf,"","w:hAnsi",typeface,false);
WriteXmlTagStr(rtf,"","w:cs",typeface,true);
return true;
}

internal bool InitXmlContentTypes(tc.ClsRtfOut rtf)
{
// If the buffer table is full it is grown, and then a new buffer is appended. Its index is stored
// in rtf.ContentIdx, which AddContentType relies on. The current buffer is restored at the end.
int oldXmlBuf=rtf.CurXmlBuf;
if(rtf.TotalXmlBufs>=rtf.MaxXmlBufs)ExpandXmlBufTable(rtf);
int idx=rtf.ContentIdx=rtf.TotalXmlBufs;
rtf.TotalXmlBufs++;
rtf.XmlBuf[idx]=new tc.ClsXmlBuf();
rtf.XmlBuf[idx].IsOpen=true;
rtf.XmlBuf[idx].type=1;
rtf.XmlBuf[idx].HiComp=true;
rtf.XmlBuf[idx].compress=true;
rtf.XmlBuf[idx].name="[Content_Types].xml";
// On allocation failure the method returns false before switching buffers, so output stays on the
// previous buffer.
if(!AllocXmlBuf(rtf,idx,5000))return false;
SwitchXmlBuf(rtf,idx);
WriteXmlText(rtf,"<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>");
// The Types element is left unclosed so that later Override entries can be appended to this
// buffer.
OpenXmlBlock(rtf,"Types",false);
WriteXmlText(rtf,"xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\" ");
WriteXmlText(rtf,">");
WriteXmlText(rtf,"<Default Extension=\"jpg\" ContentType=\"image/jpeg\"/> ");
WriteXmlText(rtf,"<Default Extension=\"jpeg\" ContentType=\"image/jpeg\"/> ");
WriteXmlText(rtf,"<Default Extension=\"png\" ContentType=\"image/png\"/> ");
WriteXmlText(rtf,"<Default Extension=\"tif\" ContentType=\"image/tiff\"/> ");
WriteXmlText(rtf,"<Default Extension=\"bmp\" ContentType=\"image/bmp\"/> ");
WriteXmlText(rtf,"<Default Extension=\"gif\" ContentType=\"image/gif\"/> ");
WriteXmlText(rtf,"<Default Extension=\"wmf\" ContentType=\"image/metafile\"/> ");
WriteXmlText(rtf,"<Default Extension=\"emf\" ContentType=\"image/x-emf\"/> ");
WriteXmlText(rtf,"<Default Extension=\"bin\" ContentType=\"application/vnd.openxmlformats-officedocument.oleObject\"/>");
WriteXmlText(rtf,"<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/> ");
WriteXmlText(rtf,"<Default Extension=\"xml\" ContentType=\"application/xml\"/> ");
AddContentType(rtf,"/word/document.xml","application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml");
SwitchXmlBuf(rtf,oldXmlBuf);
return true;
}

/// <summary>
/// Appends one Override entry to the content-types buffer and then switches back. PartName and
/// ContentType are inserted exactly as given.
/// </summary>
internal bool AddContentType(tc.ClsRtfOut rtf,string PartName,string ContentType)
{
int oldXmlBuf=rtf.CurXmlBuf;
SwitchXmlBuf(rtf,rtf.ContentIdx);
string TagStr=string.Format("<Override PartName=\"{0}\" ContentType=\"{1}\"/>",PartName,ContentType);
WriteXmlText(rtf,TagStr);
SwitchXmlBuf(rtf,oldXmlBuf);
return true;
}

/// <summary>
/// Creates the package-root relationships buffer in the same way as the content-types buffer, with
/// the relationship ids rId1 to rId3 fixed here. Relationships is left open for further entries.
/// </summary>
internal bool WriteXmlTopRels(tc.ClsRtfOut rtf)
{
int oldXmlBuf=rtf.CurXmlBuf;
if(rtf.TotalXmlBufs>=rtf.MaxXmlBufs)ExpandXmlBufTable(rtf);
int idx=rtf.TotalXmlBufs;
rtf.TotalXmlBufs++;
rtf.XmlBuf[idx]=new tc.ClsXmlBuf();
rtf.XmlBuf[idx].IsOpen=true;
rtf.XmlBuf[idx].type=2;
rtf.XmlBuf[idx].HiComp=true;
rtf.XmlBuf[idx].compress=true;
rtf.XmlBuf[idx].name="_rels/.rels";
if(!AllocXmlBuf(rtf,idx,5000))return false;
SwitchXmlBuf(rtf,idx);
WriteXmlText(rtf,"<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>");
OpenXmlBlock(rtf,"Relationships",false);
WriteXmlText(rtf,"xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\" ");
WriteXmlText(rtf,">");
AddRelationship(rtf,"rId3","http://schemas.openxmlformats.org/officeDocument/2006/relationships/extended-properties",
			"docProps/app.xml");
AddRelationship(rtf,"rId2","http://schemas.openxmlformats.org/package/2006/relationships/metadata/core-properties",
			"docProps/core.xml");
AddRelationship(rtf,"rId1","http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument",
			"word/document.xml");
SwitchXmlBuf(rtf,oldXmlBuf);
return true;
}

/// <summary>
/// Writes one self-closing Relationship element, with the arguments inserted exactly as given.
/// </summary>
internal bool AddRelationship(tc.ClsRtfOut rtf,string RelId,string RelType,string RelTarget)
{
string TagStr=string.Format("<Relationship Id=\"{0}\" Type=\"{1}\" Target=\"{2}\"/>",RelId,RelType,RelTarget);
WriteXmlText(rtf,TagStr);
return true;
}

internal bool AddRelationship(tc.ClsRtfOut rtf,string RelId,string RelType,string RelTarget,string TargetMode)
{
string TagStr=string.Format("<Relationship Id=\"{0}\" Type=\"{1}\" Target=\"",RelId,RelType);
WriteXmlText(rtf,TagStr);
WriteXmlText(rtf,RelTarget);
WriteXmlText(rtf,"\" ");
// The TargetMode attribute is added only for a non-null, non-empty mode.
if(TargetMode!=null && TargetMode.Length>0)
	{
	TagStr=string.Format("TargetMode=\"{0}\" ",TargetMode);
	WriteXmlText(rtf,TagStr);
	}
WriteXmlText(rtf,"/>");
return true;
}

	}
}
