/*
 * Writes the WordprocessingML for a document's body content and comments part: table cell
 * properties, paragraphs, runs of like-formatted text, bookmarks, form and other fields, and the
 * comment ranges and texts. WriteXmlPara writes a paragraph's properties and hands its text to
 * WriteXmlRuns, which cuts each line into runs at every format change or tag and passes each run
 * to WriteXmlOneRun. WriteXmlOneRun escapes special characters, starts and ends fields through
 * WriteXmlField, BeginXmlField and CheckXmlFieldEnd, and places comment anchors through
 * WriteXmlCommentRef. Field state lives on rtf between runs: FieldStatus is 0 with no open field,
 * 1 after a begin mark and 2 after a separate mark, beside FieldId, FieldCode and AuxId.
 * WriteXmlCommentRef sets RtfId on each comment story it opens, and WriteXmlCommentData later
 * writes only the stories with a nonzero RtfId.
 */
using System.Windows.Forms;
using System.Drawing;
using System;

namespace CalvoTia.TE
{
internal partial class CXmo : COp
{

/// <summary>
/// Writes the w:tcPr block for cell cl: width, margins, borders, shading, text direction, vertical
/// alignment and horizontal and vertical merging. ColSpan comes from the caller and gives
/// w:gridSpan only when above 1. The method always returns true.
/// </summary>
internal bool WriteXmlCellProps (tc.ClsRtfOut rtf, int cl, int ColSpan)
{
int		width, FixWidth;
string	str;
int		flags, FittedWidth;
flags = e.cell [cl].flags;

OpenXmlBlock (rtf, "w:tcPr", true);
width	 = e.cell [cl].width;
FixWidth = e.cell [cl].FixWidth;
// In a row flagged LFLAG_HDR_FTR, a fixed width that differs from the cell's current width is
// replaced by that current width.
if (FixWidth > 0 && width > 0 && FixWidth != width) {
    int		row;
    row = e.cell [cl].row;   /* row of current line */
    if (True (e.TableRow [row].flags & LFLAG_HDR_FTR))	FixWidth = width;
    }

// A negative FixWidth is a percent. For example, -30 gives FittedWidth 30 and w:w 1500 with type
// pct.
if (FixWidth < 0)   /* % */
    {
    FittedWidth = -FixWidth;
    WriteXmlTagInt (rtf, "w:tcW", "w:w", FittedWidth * 50, false);		// Word expects % as fiftieths
    WriteXmlTagStr (rtf, "", "w:type", "pct", true);
    }
else if (FixWidth > 0)  /* Fixed	*/
    {
    WriteXmlTagInt (rtf, "w:tcW", "w:w", FixWidth, false);
    WriteXmlTagStr (rtf, "", "w:type", "dxa", true);
    }
else	/* Auto	*/
    {
    // With no fixed width, the current width is written with type auto.
    WriteXmlTagInt (rtf, "w:tcW", "w:w", width, false);
    WriteXmlTagStr (rtf, "", "w:type", "auto", true);
    }

int		margin, val;

if (OpenXmlBlock (rtf, "w:tcMar", true)) {

	margin	= e.cell [cl].margin;
	int		PaddingFlags	= e.cell [cl].ClPadFlags;

	// Left
	val	= e.cell [cl].LeftPad;
	// A negative left or right pad means unset, so the cell's margin is used; top and bottom below
	// are left out of the block when unset.
	WriteXmlTagInt (rtf, "w:left", "w:w", val >= 0 ? val : margin, false);
	WriteXmlTagStr (rtf, "", "w:type", "dxa", true);

	// Right
	val	= e.cell [cl].RightPad;
	WriteXmlTagInt (rtf, "w:right", "w:w", val >= 0 ? val : margin, false);
	WriteXmlTagStr (rtf, "", "w:type", "dxa", true);

	// Top
	val	= e.cell [cl].TopPad;
	if (val >= 0) {
		WriteXmlTagInt (rtf, "w:top", "w:w", val, false);
		WriteXmlTagStr (rtf, "", "w:type", "dxa", true);
		}

	// Bottom
	val	= e.cell [cl].BotPad;
	if (val >= 0) {
		WriteXmlTagInt (rtf, "w:bottom", "w:w", val, false);
		WriteXmlTagStr (rtf, "", "w:type", "dxa", true);
		}

    CloseXmlBlock (rtf, "w:tcMar");
    }

string		LastColorStr = "";


if (OpenXmlBlock (rtf, "w:tcBorders", true))
    {
    LastColorStr = "";
    // Border bits 4, 8, 1 and 2 select left, right, top and bottom, which use BorderWidth and
    // BorderColor slots 2, 3, 0 and 1. A side whose bit is clear is written as nil.
    if (True (e.cell [cl].border & 4))
        {
        WriteXmlTagStr (rtf, "w:left", "w:val", "single", false);
        if (e.cell [cl].BorderWidth [2] >= 0)
            {
            // The width is scaled by 8/20, so 20 gives 8 and 40 gives 16. A nonzero width under 3
            // scales to 0 and is raised to 1, so a thin border still gets a size.
            width = MulDiv (e.cell [cl].BorderWidth [2], 8, 20);
            if (width == 0)	width = 1;
            WriteXmlTagInt (rtf, null, "w:sz", width, false);
            }
        LastColorStr = GetXmlHexColorStr (rtf, e.cell [cl].BorderColor [2], tc.CLR_AUTO);
        WriteXmlTagStr (rtf, null, "w:color", LastColorStr, true);
        }
    else WriteXmlTagStr (rtf, "w:left", "w:val", "nil", true);

    if (True (e.cell [cl].border & 8))
        {
        WriteXmlTagStr (rtf, "w:right", "w:val", "single", false);
        if (e.cell [cl].BorderWidth [3] >= 0)
            {
            width = MulDiv (e.cell [cl].BorderWidth [3], 8, 20);
            if (width == 0)	width = 1;
            WriteXmlTagInt (rtf, null, "w:sz", width, false);
            }
        LastColorStr = GetXmlHexColorStr (rtf, e.cell [cl].BorderColor [3], tc.CLR_AUTO);
        WriteXmlTagStr (rtf, null, "w:color", LastColorStr, true);
        }
    else WriteXmlTagStr (rtf, "w:right", "w:val", "nil", true);

    if (True (e.cell [cl].border & 1))
        {
        WriteXmlTagStr (rtf, "w:top", "w:val", "single", false);
        if (e.cell [cl].BorderWidth [0] >= 0)
            {
            width = MulDiv (e.cell [cl].BorderWidth [0], 8, 20);
            if (width == 0)	width = 1;
            WriteXmlTagInt (rtf, null, "w:sz", width, false);
            }
        LastColorStr = GetXmlHexColorStr (rtf, e.cell [cl].BorderColor [0], tc.CLR_AUTO);
        WriteXmlTagStr (rtf, null, "w:color", LastColorStr, true);
        }
    else WriteXmlTagStr (rtf, "w:top", "w:val", "nil", true);

    if (True (e.cell [cl].border & 2))
        {
        WriteXmlTagStr (rtf, "w:bottom", "w:val", "single", false);
        if (e.cell [cl].BorderWidth [1] >= 0)
            {
            width = MulDiv (e.cell [cl].BorderWidth [1], 8, 20);
            if (width == 0)	width = 1;
            WriteXmlTagInt (rtf, null, "w:sz", width, false);
            }
        LastColorStr = GetXmlHexColorStr (rtf, e.cell [cl].BorderColor [1], tc.CLR_AUTO);
        WriteXmlTagStr (rtf, null, "w:color", LastColorStr, true);
        }
    else WriteXmlTagStr (rtf, "w:bottom", "w:val", "nil", true);

    CloseXmlBlock (rtf, "w:tcBorders");
    }

	// Shading is written only when the back color is not white or the shading value is nonzero.
	if (e.cell [cl].BackColor	!= tc.CLR_WHITE ||
		e.cell [cl].shading		!= 0) {
        int shading			= e.cell [cl].shading;
        Color BackColor	= e.cell [cl].BackColor;
		WriteXmlTagStr (rtf, "w:shd", "", "", false);
		if (shading > 0) {
			str	= "clear";
			// After the multiply and the divide by 100 below, a shading of 25 becomes "pct25".
			shading	*= 100;
			if (shading == 0 && BackColor != tc.CLR_AUTO && BackColor != tc.CLR_WHITE)	shading = MAX_RTF_GROUPS;
			if (shading == MAX_RTF_GROUPS)	str	= "solid";
			else if (shading > 0)	str	= String.Format ("pct{0}", shading / 100);
			WriteXmlTagStr (rtf, "", "w:val", str, false);
			}
		// The fill attribute is left out for the automatic color.
		if (!IsSameColor (BackColor, tc.CLR_AUTO)) {
			str	= GetXmlHexColorStr (rtf, BackColor, tc.CLR_AUTO);
			WriteXmlTagStr (rtf, null, "w:fill", str, false);
			}

		// Ends the w:shd tag once all its attributes have been added.
		WriteXmlTagStr (rtf, null, null, "", true);
		}

	if (e.cell [cl].TextAngle != 0) {
		// An angle of 90 gives btLr, and any other nonzero angle gives tbRl.
		WriteXmlTagStr (rtf, "w:textDirection", "w:val", e.cell [cl].TextAngle == 90 ? "btLr" : "tbRl", true);
		}

// Vertical alignment is written only for cells with the PAGE_HDR_FTR flag. Bit 4096 picks center,
// and bottom is used otherwise.
if (True (flags & PAGE_HDR_FTR))
    {
    WriteXmlTagStr (rtf, "w:vAlign", "w:val", True (flags & 4096) ? "center" : "bottom", true);
    }

if (ColSpan > 1)
    {
    WriteXmlTagInt (rtf, "w:gridSpan", "w:val", ColSpan, true);
    }

// A RowSpan above 1 starts a vertical merge. A cell carrying flag 16 continues a merge instead.
if (e.cell [cl].RowSpan > 1)
    WriteXmlTagStr (rtf, "w:vMerge", "w:val", "restart", true);
else if (True (flags & 16))
    {
    WriteXmlTagStr (rtf, "w:vMerge", "w:val", "continue", true);
    }



CloseXmlBlock (rtf, "w:tcPr");

return true;
}




internal int XmlParaBegins (tc.ClsRtfOut rtf, int BegLine, out int ParaFont)
{
bool	ParaStart = false;
int		line, col, len;
int		LastRun = -1;
char [] prt;
ushort []	cfmt;

ParaFont = 0;
if (BegLine == 0)															ParaStart = true;
else if (True (e.text [BegLine - 1].flags & 3))	ParaStart = true;
else if (True (e.text [BegLine].flags & 4))							ParaStart = true;
if (!ParaStart)	return LastRun;

line	= BegLine;
// Finds the first line from BegLine with a flag 3 bit. If none is found, the document's last line
// is used.
while (line < e.TotalLines) {
	if (True (e.text [line].flags & 3)) {
		break;
	}
	line++;
	}

if (line >= e.TotalLines)	line	= e.TotalLines - 1;
LastRun	= line;

prt		= e.text [LastRun].txt;
cfmt	= OpenCfmt (LastRun);
len		= e.text [LastRun].len;

col		= len - 1;
// Searches backward for the last ParaChar or CellChar. If neither occurs, the last character 20 is
// used instead. ParaFont stays 0 when none of them is found.
while (col >= 0) {
	if (prt [col] == e.ParaChar || prt [col] == e.CellChar)	break;
	col--;
	}
if (col < 0) {
	col		= len - 1;
	while (col >= 0) {
		if (prt [col] == 20)	break;
		col--;
		}
	}
if (col >= 0)	ParaFont = cfmt	[col];
return LastRun;
}




/// <summary>
/// Writes one w:p for lines BegLine through EndLine. Its properties come from EndLine's pfmt, and
/// ParaFont is passed through for the paragraph mark.
/// </summary>
internal bool WriteXmlPara (tc.ClsRtfOut rtf, int BegLine, int EndLine, int ParaFont)
{
int		ci		= rtf.CurXmlBuf;
uint	TabMask	= uint.MaxValue;
uint	TabDecMask = uint.MaxValue;
int		pfmt	= 0;
int		ColBreakFont	= -1;
bool	FinalPara		= false;
bool	NeedNextPara	= false;

pfmt	= e.text [EndLine].pfmt;
OpenXmlParaBlock (rtf, pfmt);

char [] prt	= e.text [EndLine].txt;
int		len	= e.text [EndLine].len;
// FinalPara marks a last line that ends in character 20 with fid and cid both zero. NeedNextPara
// is set when the line ends in ParaChar, or when ParaChar comes just before that final 20.
if (len > 0 && prt [len - 1] == 20 && e.text [EndLine].fid == 0 && e.text [EndLine].cid == 0)	FinalPara = true;
if (len > 0 && prt [len - 1] == e.ParaChar)	NeedNextPara	= true;
if (FinalPara && len > 1 && prt [len - 2] == e.ParaChar)	NeedNextPara	= true;
if (FinalPara)	ColBreakFont	= GetSection (EndLine);
// The GetSection value is given only to the last paragraph written. When an extra empty paragraph
// follows, this one gets -1 and the extra one carries the value.
WriteXmlParaProps (rtf, pfmt, e.PfmtId [pfmt],
                    TabMask, TabDecMask, false, false,
                    e.text [EndLine].fid, ParaFont, EndLine, FinalPara && !NeedNextPara ? ColBreakFont : -1);

// The watermark goes out only while the current buffer is of type 4 and its WatermarkWritten flag
// is clear.
if (e.WmParaFID > 0 && rtf.XmlBuf [ci].type == 4 && !rtf.XmlBuf [ci].WatermarkWritten)
    WriteXmlWatermark (rtf);

if (rtf.DrawObjectBeginLine >= 0)
    WriteXmlPrevDrawObjects (rtf, BegLine);

WriteXmlRuns (rtf, BegLine, 0, EndLine, e.text [EndLine].len);

CloseXmlParaBlock (rtf, pfmt);

// Writes an empty paragraph with the same properties for the paragraph mark that comes before the
// final character.
if (FinalPara && NeedNextPara)
    {
    OpenXmlParaBlock (rtf, pfmt);

    WriteXmlParaProps (rtf, pfmt, e.PfmtId [pfmt], TabMask, TabDecMask, false, false,
                        e.text [EndLine].fid, ParaFont, EndLine, ColBreakFont);
    CloseXmlParaBlock (rtf, pfmt);
    }

return true;
}




/// <summary>
/// Cuts the text from (BegLine, BegCol) to (EndLine, EndCol) into runs and writes each with
/// WriteXmlOneRun. It returns the line where it stopped, which is earlier than EndLine if a line
/// with flag bit 1 comes first.
/// </summary>
internal int WriteXmlRuns (tc.ClsRtfOut rtf, int BegLine, int BegCol, int EndLine, int EndCol)
{
int		col, prevcol, prevcfmt, len, i;
int		line		= BegLine;
ushort [] fmt;
int		CurStyleMask	= 0;
int		StyleId;
int		PrevRunBegLine	= -1;
int		prevline, endcol, LineTag;
bool	differs			= false;

line	= BegLine;
while (line <= EndLine) {
	col		= line == BegLine ? BegCol : 0;
	// The scan runs to len inclusive, so i == len closes the last run of the line. A run therefore
	// never spans two lines.
	len		= line == EndLine ? EndCol : e.text [line].len;
	fmt		= OpenCfmt (line);
	prevcfmt	= fmt [col];
	PrevRunBegLine	= line;
	prevcol	= col;
	i		= col;
	while (i <= len) {
		// Positions at or past len have no tag, so a tag is read only inside the text.
		LineTag	= e.text [line].tag != null && i < len ? e.text [line].tag [i] : 0;
		if (True (LineTag)) {
			// A tag at the start of a run is written before that run's text.
			if (i == prevcol)
				WriteXmlBkmTag (rtf, LineTag);
			}

		differs	= i == len;

		// A run ends where the format id changes or where a tagged character starts. For example,
		// "abCD" with formats 1,1,2,2 gives the run 0 to 2 in font 1, then the run 2 to 4 in font
		// 2.
		if (!differs && i > prevcol)	differs	= (fmt [i] != prevcfmt || LineTag != 0);
		if (differs) {
			prevline	= line;			/* end of run so far */
			endcol		= i;
			// CurStyleMask is OR-ed with each run's font style and its paragraph and character
			// style masks, and is not reset between runs.
			CurStyleMask	|= e.TerFont [prevcfmt].style;
			StyleId	= e.TerFont [prevcfmt].ParaStyId;
			if (StyleId >= 0)	CurStyleMask	|= e.StyleId [StyleId].style;
			StyleId	= e.TerFont [prevcfmt].CharStyId;
			if (StyleId >= 0)	CurStyleMask	|= e.StyleId [StyleId].style;
			WriteXmlOneRun (rtf, PrevRunBegLine, prevcol, prevline, endcol, prevcfmt, CurStyleMask);
			if (i < len) {
				PrevRunBegLine	= prevline;
				prevcol	= endcol;
				prevcfmt	= fmt [i];
				}
			if (True (LineTag))
				WriteXmlBkmTag (rtf, LineTag);	// the one at next char
			}
		i++;
		}

	if (True (e.text [line].flags & 1))	break;
	line++;
	}

return line;
}




/// <summary>
/// Writes one w:r for the given span in font RunFont. Special characters go out separately, and the
/// run may be preceded by a note reference, a field mark or a comment range start.
/// </summary>
internal bool WriteXmlOneRun (tc.ClsRtfOut rtf, int BegLine, int BegCol, int EndLine, int EndCol, int RunFont, int StyleMask)
{
int			StartStyle	= -1;
int			col, colend;
int			line;
int			LastCh			= 0;
int			FormFieldId		= -1;
int			CommentId		= -1;
string		str				= "";
char [] prt;
char [] Buf	= new char [1001];
bool		TextInit		= false;
ushort []	cfmt;
// When bit 8 of XmoFlags is set, the graphic and note handling below is skipped.
bool		InhibitGraphics	= True (rtf.XmoFlags & 8);

// StartStyle starts with all bits set. Bit 32768 is cleared here, and the lines below clear one
// bit for each property that holds its default value.
tc.ResetUintFlag (ref StartStyle, 32768);
if (!InhibitGraphics)
    {
    // A font with any bit of 34816 set writes nothing for its run.
    if (True (e.TerFont [RunFont].style & 34816))
	    return (true);
    if (True (e.TerFont [RunFont].style & 1024))	WriteXmlNote (rtf, BegLine, BegCol, out FormFieldId, out CommentId);
    }

int		ComInd	= e.text [BegLine].pfmt;
// Comment anchors are placed only for fonts with story ids in paragraphs without the PAGE_HDR_FTR
// flag, and only where CheckForCommentChange reports a start.
if (e.TerFont [RunFont].StoryIds != null && e.TerFont[RunFont].StoryIds.Length > 0 &&
    False (e.PfmtId [ComInd].flags & PAGE_HDR_FTR) &&
    CheckForCommentChange (true, BegLine, BegCol, false, 0, 0, true))
    WriteXmlCommentRef (rtf, true);

if (e.TerFont [RunFont].TextColor       == tc.CLR_AUTO)	tc.ResetUintFlag (ref StartStyle, 8);
if (e.TerFont [RunFont].TextBkColor     == tc.CLR_WHITE)	tc.ResetUintFlag (ref StartStyle, 16);
if (e.TerFont[RunFont].HilightColor     == tc.CLR_WHITE)	tc.ResetUintFlag (ref StartStyle, 16384);
if (e.TerFont [RunFont].expand    == 0)			tc.ResetUintFlag (ref StartStyle, 4);
if (e.TerFont [RunFont].offset == 0 ||
    e.TerFont [RunFont].FieldId == 4)

                                                            tc.ResetUintFlag (ref StartStyle, 32);
if (e.TerFont [RunFont].ScaleX   == 0)			tc.ResetUintFlag (ref StartStyle, 512);
OpenXmlRunBlock (rtf, RunFont);

bool	ne	= SkipXmlRunProps (rtf, RunFont);
if (!ne)
    WriteXmlRunProps (rtf, RunFont, e.TerFont [RunFont], StartStyle, StyleMask, false);

// The note ids from WriteXmlNote become a footnote or endnote reference with a custom mark.
if (FormFieldId >= 0) {
	WriteXmlTagInt (rtf, "w:footnoteReference", "w:customMarkFollows", 1, false);
	WriteXmlTagInt (rtf, "", "w:id", FormFieldId, true);
	}
else if (CommentId >= 0) {
	WriteXmlTagInt (rtf, "w:endnoteReference", "w:customMarkFollows", 1, false);
	WriteXmlTagInt (rtf, "", "w:id", CommentId, true);
	}

WriteXmlField (rtf, BegLine, BegCol, RunFont);

// A field 21 whose code contains "\h" keeps its field marks but writes no text or special
// characters.
bool	SkipMergeFld	= (e.TerFont [RunFont].FieldId == 21 && e.TerFont [RunFont].FieldCode != null &&
                        e.TerFont [RunFont].FieldCode.IndexOf ("\\h") >= 0);

int		i	= 0;
for (line=BegLine; line<=EndLine; line++) {
    col		= line == BegLine ? BegCol : 0;
    colend	= line == EndLine ? EndCol : e.text [line].len;
    prt		= e.text [line].txt;
    cfmt	= OpenCfmt (line);
    for (int j=col; j<=colend; j++) {
        bool	spec	= false;
        int		temp	= cfmt [j];
        if (j < colend) {
            // Characters below a space, except tab and 14, are special, as are '<', '>' and '&'.
            // They bypass the text buffer and go through WriteXmlSpecChar.
            if ((prt [j] >= ' ' || prt [j] == '\t' || prt [j] == 14) && prt [j] != '<' && prt [j] != '>')
                spec	= false;
            else spec	= true;
            if (prt [j] == '&')	spec	= true;

            // For fonts with style bit 128 every character is special, and the flush below writes
            // no plain text for them.
            if (True (e.TerFont [temp].style & 128))	spec	= true;
            if (spec && prt [j] == 24 && e.TerFont [temp].FieldId == 3)	spec	= false;
            if (spec && prt [j] == 24 && e.TerFont [temp].FieldId == 4)	spec	= false;
            // Inside the code part of a field 6, a brace in a style 512 run is special.
            if (rtf.FieldStatus == 1 && rtf.FieldId == 6 &&
                True (e.TerFont [RunFont].style & 512) && (prt [j] == '{' || prt [j] == '}'))

                spec	= true;
            }

        // The buffer is flushed before a special character, at the end of the span, or once 251
        // characters are held; the next character is then stored. The counter i carries across
        // lines within the same run.
        if (i > 250 || spec || (line == EndLine && j == colend)) {		// flush
            str	= new string (Buf, 0, i);
            if (i > 0) {
                if (!TextInit) {
                    // The w:t element is opened once and stays open across flushes until a special
                    // character or the end of the run.
                    if (OpenXmlTextBlock (rtf, false ) ) {
                        WriteXmlTagStr (rtf, "", "xml:space", "preserve", false);
                        WriteXmlText (rtf, ">");
                        TextInit = true;
                        }
				    }

                // In the code part of a field 6, every "MERGEFIELD " is removed from the text.
                if (rtf.FieldStatus == 1 && rtf.FieldId == 6 && str.IndexOf ("MERGEFIELD ") >= 0)
					      str	= OmitXmlText (rtf, str, "MERGEFIELD ");

                if (False (e.TerFont [RunFont].style & 128) && !SkipMergeFld)
                    WriteXmlText (rtf, str);
                i	= 0;
                }

            if (spec) {
                if (TextInit) {
                    CloseXmlTextBlock (rtf);
                    TextInit	= false;
				    }
                if (!SkipMergeFld)
                    WriteXmlSpecChar (rtf, prt [j], cfmt [j], line);
                continue;
                }
            }

        if (j == colend)	break;

        Buf [i]	= prt	[j];
        // Character 14 is written as a no-break space.
        if (Buf [i] == 14)	Buf [i]	= '\u00A0';

        i++;
        }

    if (i > 0)	LastCh	= prt [i - 1];

    }

if (TextInit)	CloseXmlTextBlock (rtf);
CloseXmlRunBlock (rtf, RunFont);

int		com = e.text [EndLine].pfmt;
if (e.TerFont [RunFont].StoryIds != null && e.TerFont [RunFont].StoryIds.Length > 0 &&
    False (e.PfmtId [com].flags & PAGE_HDR_FTR) && CheckForCommentChange (false, EndLine, EndCol - 1, false, 0, 0, true))
    WriteXmlCommentRef (rtf, false);

// Ends an open field when the character after the run does not belong to a field.
if (rtf.FieldStatus != 0)	CheckXmlFieldEnd (rtf, EndLine, EndCol);

return true;
}



/// <summary>
/// With begin set, writes w:commentRangeStart for each comment story from index 1 whose flag bit 1
/// is set, and stores its index in RtfId for WriteXmlCommentData. Otherwise, for each comment story
/// with flag bit 2 and a nonzero RtfId, it writes w:commentRangeEnd and a run holding the
/// w:commentReference.
/// </summary>
internal bool WriteXmlCommentRef (tc.ClsRtfOut rtf, bool begin)
{
int		i;
if (begin) {
    for (i=1; i<e.TotalStories; i++)	{
	    if (!e.story [i].InUse || e.story [i].type != (int) StoryType.STORY_COMMENT || False (e.story [i].flags & 1))
		    continue;
	    WriteXmlTagInt (rtf, "w:commentRangeStart", "w:id", i, true);
        e.story [i].RtfId	= i;
        rtf.HasComments     = true;
        }
    }
else {
    for (i=1; i<e.TotalStories; i++)	{
	    if (!e.story [i].InUse || e.story [i].type != (int) StoryType.STORY_COMMENT || False (e.story [i].flags & 2))
		    continue;
        if (e.story[i].RtfId == 0)	continue;
	    WriteXmlTagInt (rtf, "w:commentRangeEnd", "w:id", i, true);

	    OpenXmlBlock (rtf, "w:r", true);
	    WriteXmlTagInt (rtf, "w:commentReference", "w:id", i, true);
	    CloseXmlBlock (rtf, "w:r");
        }
    }
return true;
}




/// <summary>
/// Builds word/comments.xml in a new compressed XML buffer with one w:comment per story whose RtfId
/// is nonzero. It adds the relationship and content type for the part, then switches back to the
/// buffer that was current on entry.
/// </summary>
internal bool WriteXmlCommentData (tc.ClsRtfOut rtf, int ParentBuf)
{
int		i, j, BegCol, s;
int		CurXmlBuf	= rtf.CurXmlBuf;
char [] prt;
bool	output	= false;

if (rtf.TotalXmlBufs >= rtf.MaxXmlBufs)
    ExpandXmlBufTable (rtf);
// The new buffer's index s is also used to form the relationship id, as in "rId" followed by s.
s	= rtf.TotalXmlBufs;
rtf.TotalXmlBufs++;

rtf.XmlBuf [s]	= new tc.ClsXmlBuf ();
rtf.XmlBuf [s].IsOpen	= false;
rtf.XmlBuf [s].type		= 8;
rtf.XmlBuf [s].HiComp	= true;
rtf.XmlBuf [s].compress	= true;
rtf.XmlBuf [s].name		= "word/comments.xml";

if (!AllocXmlBuf(rtf, s, 5000))	return false;

SwitchXmlBuf (rtf, s);

WriteXmlText (rtf, "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>");
OpenXmlBlock (rtf, "w:comments", false);
WriteCommonXmlns (rtf);
WriteXmlText (rtf, ">");

for (i=1; i<e.TotalStories; i++)	{
	if (e.story [i].RtfId == 0)	continue;
	if (!OpenXmlBlock (rtf, "w:comment", false))	continue;
	WriteXmlTagInt (rtf, "", "w:id", i, false);
	WriteXmlTagStr (rtf, "", "w:author", e.story [i].author, false);
	WriteXmlTagStr (rtf, "", "w:initials", e.story [i].AuthorInit, false);
	WriteXmlText (rtf, ">");

	OpenXmlBlock (rtf, "w:p", true);
	OpenXmlBlock (rtf, "w:r", true);
	OpenXmlBlock (rtf, "w:t", true);
    int		len;
    // A null comment text is written as an empty text.
    if (e.story[i].text == null)		len = 0;
    else	len = e.story [i].text.Length;
    if (e.story[i].text == null)		prt	= new char[1];
    else    prt = e.story [i].text.ToCharArray();

    BegCol	= 0;
    j	= 0;
    // Each CR or LF ends a paragraph of the comment text. A new w:p is opened only when text was
    // written and more characters follow, so the last paragraph is closed after the loop.
    while (j <= len) {
	    if (j == len || prt [j] == '\r' || prt [j] == '\n') {	/* End of paragraph */
            output	= j > BegCol;
            if (output)
		        WriteXmlText (rtf, new string (prt, BegCol, j - BegCol));
		    if (j ==  len)	break;
		    j++;
		    if (j + 1 < len) {
			    if (prt [j + 1] == '\r' || prt [j + 1] == '\n')	j++;	/* skip CR-LF */
			    }
		    BegCol	= j;
            if (output && BegCol < len) {
                CloseXmlBlock (rtf, "w:t");
                CloseXmlBlock (rtf, "w:r");
                CloseXmlBlock (rtf, "w:p");

		        OpenXmlBlock (rtf, "w:p", true);
		        OpenXmlBlock (rtf, "w:r", true);
		        OpenXmlBlock (rtf, "w:t", true);
                }
            }
        j++;
        }

	CloseXmlBlock (rtf, "w:t");
	CloseXmlBlock (rtf, "w:r");
	CloseXmlBlock (rtf, "w:p");

	CloseXmlBlock (rtf, "w:comment");
	}

CloseXmlBlock (rtf, "w:comments");

// The relationship is added only when the parent buffer has a relationship buffer. The content
// type is added in every case.
if (rtf.XmlBuf [ParentBuf].RelBuf > 0)	{
	string rId	= String.Format ("rId{0}", s);
	SwitchXmlBuf (rtf, rtf.XmlBuf [ParentBuf].RelBuf);
	AddRelationship (rtf, rId, "http://schemas.openxmlformats.org/officeDocument/2006/relationships/comments", "comments.xml");
	}

AddContentType (rtf, "/word/comments.xml", "application/vnd.openxmlformats-officedocument.wordprocessingml.comments+xml");

SwitchXmlBuf (rtf, CurXmlBuf);

return true;
}




/// <summary>
/// Follows the chain of character tags from CurTag through next and writes a w:bookmarkStart and a
/// w:bookmarkEnd with the same id, side by side, for each type 1 tag. It stops at 0, at an index
/// out of range, or at a tag not in use.
/// </summary>
internal bool WriteXmlBkmTag (tc.ClsRtfOut rtf, int CurTag)
{
if (CurTag <= 0 || CurTag >= e.TotalCharTags || !e.CharTag [CurTag].InUse)
    return true;

while (CurTag != 0) {
    if (CurTag <= 0 || CurTag >= e.TotalCharTags || !e.CharTag [CurTag].InUse)
        return true;

    if (e.CharTag [CurTag].type == 1) {
        WriteXmlTagInt (rtf, "w:bookmarkStart", "w:id", CurTag, false);
        WriteXmlTagStr (rtf, "", "w:name", e.CharTag [CurTag].name, true);
        WriteXmlTagInt (rtf, "w:bookmarkEnd", "w:id", CurTag, true);
        }
    CurTag	= e.CharTag [CurTag].next;
    }
return true;
}




/// <summary>
/// Compares the run's field with the one on rtf and writes the begin, separate and end marks needed
/// to move from one to the other. It then stores the run's field id, code and AuxId as the current
/// field.
/// </summary>
internal bool WriteXmlField (tc.ClsRtfOut rtf, int BegLine, int BegCol, int RunFont)
{
char [] prt	= e.text [BegLine].txt;
int		FieldId		= e.TerFont [RunFont].FieldId;
bool	NewMergeFld	= FieldId == 2 &&
                        (FieldId != rtf.FieldId || rtf.AuxId != e.TerFont [RunFont].AuxId ||
                        !IsSameFieldCode (e.TerFont [RunFont].FieldCode, rtf.FieldCode));

// A run with the same field id and code continues the open field. For field 2 it continues only
// when AuxId is also the same, and a new AuxId starts a new field.
if (FieldId == rtf.FieldId && IsSameFieldCode (rtf.FieldCode, e.TerFont [RunFont].FieldCode)) {
    if (FieldId != 2 || rtf.FieldId != 2)	return true;
    if (!NewMergeFld)	return true;
    }

if (FieldId == 14)	return true;

// Outside field code, a field run starts a new field. A field left in its result part (status 2)
// is ended first.
if (rtf.FieldStatus != 1 && FieldId > 0) {
    if (rtf.FieldStatus == 2) {
        WriteXmlTagStr (rtf, "w:fldChar", "w:fldCharType", "end", true);
        rtf.FieldStatus	= 0;
        }
    BeginXmlField (rtf, RunFont);
    }
else if (rtf.FieldStatus == 1 && rtf.FieldId == 6 && FieldId == 7) {
    WriteXmlTagStr (rtf, "w:fldChar", "w:fldCharType", "separate", true);
    rtf.FieldStatus	= 2;
    }
else if (rtf.FieldStatus == 1 && FieldId > 0) {
    bool	FieldsDiffer = FieldId != rtf.FieldId;
    // A field 6 run that starts with '{' in style 512 is treated as a new field even though the id
    // matches.
    if (!FieldsDiffer && FieldId == 6 && rtf.FieldId == 6 &&
        prt [BegCol] == '{' && True (e.TerFont [RunFont].style & 512))

        FieldsDiffer = true;
    if (FieldsDiffer) {
        WriteXmlTagStr (rtf, "w:fldChar", "w:fldCharType", "separate", true);
        WriteXmlTagStr (rtf, "w:fldChar", "w:fldCharType", "end", true);
        BeginXmlField (rtf, RunFont);
        }
    }
else if (rtf.FieldId > 0 && FieldId == 0) {
    if (rtf.FieldStatus == 1)
        WriteXmlTagStr (rtf, "w:fldChar", "w:fldCharType", "separate", true);
    WriteXmlTagStr (rtf, "w:fldChar", "w:fldCharType", "end", true);
    rtf.FieldStatus	= 0;
    }

rtf.FieldId	    = FieldId;
rtf.FieldCode	= e.TerFont [RunFont].FieldCode;
rtf.AuxId       = e.TerFont [RunFont].AuxId;

return true;
}




/// <summary>
/// Writes the begin mark for RunFont's field and sets FieldStatus to 1. Fields 2, 3 and 4 get form
/// field data with text input, check box and drop down settings. Any other field gets a plain begin
/// mark, with fldLock set for field 6.
/// </summary>
internal bool BeginXmlField (tc.ClsRtfOut rtf, int RunFont)
{
bool    FldWritten  = false;
bool    FldLock     = false;
int		i, j, k;
string	str;
string	code        = e.TerFont [RunFont].FieldCode;
tc.ClsForm	XmlForm1    = e.TerFont [RunFont].form;
int		FieldId		= e.TerFont [RunFont].FieldId;


switch (FieldId) {
	case 2:
	case 3:
	case 4:
		OpenXmlBlock (rtf, "w:fldChar", false);
		WriteXmlTagStr (rtf, "", "w:fldCharType", "begin", false);
		WriteXmlText (rtf, ">");
		if (OpenXmlBlock (rtf, "w:ffData", true)) {
			if (code != null) {
                // The code is split at '|'. The second part is the field name and the first part
                // is the text input's maximum length.
                str = GetStringField (code, 1, '|');	// name
				WriteXmlTagStr (rtf, "w:name", "w:val", str, true);
				}
			else if (XmlForm1 != null && XmlForm1.name != null)
				WriteXmlTagStr (rtf, "w:name", "w:val", XmlForm1.name, true);

			WriteXmlTagBool (rtf, "w:enabled", "", true, true);
			WriteXmlTagInt (rtf, "w:calcOnExit", "w:val", 0, true);

			// Text input
			if (FieldId == 2 && OpenXmlBlock (rtf, "w:textInput", true)) {
				str = GetStringField (code, 0, '|');	// maxlen
				WriteXmlTagInt (rtf, "w:maxLength", "w:val", ToInt (str), true);
				CloseXmlBlock (rtf, "w:textInput");
				}

			// Check box
			if (FieldId == 3 && OpenXmlBlock (rtf, "w:checkBox", true)) {
				CheckBox	chk;
				// The field's control is cast to CheckBox here and to ComboBox for the drop down,
				// and its current value is written.
				chk		= (CheckBox) e.TerFont [RunFont].ctl;
				WriteXmlTagBool (rtf, "w:checked", "w:val", chk.Checked, true);
				WriteXmlTagBool (rtf, "w:sizeAuto", "w:val", true, true);
				CloseXmlBlock (rtf, "w:checkBox");
				}

			// Drop down
			if (FieldId == 4 && OpenXmlBlock (rtf, "w:ddList", true)) {
				if (XmlForm1 != null) {
                    ComboBox cbox = (ComboBox)e.TerFont[RunFont].ctl;
                    j = cbox.SelectedIndex;
					WriteXmlTagInt (rtf, "w:result", "w:val", j, true);
					k = cbox.Items.Count;
					for (i=0; i<k; i++) {
                        str = (string) cbox.Items[i];
                        // An empty list entry becomes one space, and control characters in entries
                        // are replaced with spaces.
                        if (str == "")	str = " ";
						char [] prt	= str.ToCharArray ();
						for (int l = 0; l < str.Length; l++) {
							if (prt [l] < ' ')	prt [l]	= ' ';
							}
						str	= new string (prt);
						WriteXmlTagStr (rtf, "w:listEntry", "w:val", str, true);
						}
					}
                CloseXmlBlock(rtf, "w:ddList");
                }

            CloseXmlBlock(rtf, "w:ffData");
            }

		CloseXmlBlock(rtf, "w:fldChar");
        FldWritten	= true;
        break;

    default:
        FldLock	= FieldId == 6;
        WriteXmlTagStr (rtf, "w:fldChar", "w:fldCharType", "begin", !FldLock);
        if (FldLock)	WriteXmlTagInt (rtf, "", "w:fldLock", 1, true);
        FldWritten	= true;
        break;
        }

if (FldWritten) {
    rtf.FieldStatus	= 1;
    WriteXmlFieldName (rtf, RunFont);
    }

return true;
}




/// <summary>
/// Removes every occurrence of SkipWord from str. For example, "MERGEFIELD Name" with "MERGEFIELD "
/// gives "Name".
/// </summary>
internal string OmitXmlText (tc.ClsRtfOut rtf, string str, string SkipWord)
{
int pos;
int len = SkipWord.Length;
while ((pos = str.IndexOf (SkipWord)) >= 0)
    {
    str = str.Substring (0, pos) + str.Substring (pos + len);
    }
return str;
}




/// <summary>
/// Ends the open field in its own w:r when the character at (line, col) has no field id. A column
/// at or past the line's length checks the start of the next line. A negative line ends the field
/// without any check, and a position past the last line leaves it open.
/// </summary>
internal bool CheckXmlFieldEnd (tc.ClsRtfOut rtf, int line, int col)
{
bool    IsValidXlatCol  = line < 0;

if (rtf.FieldStatus == 0)	return true;

if (!IsValidXlatCol && line >= 0) {
    if (col >= e.text [line].len) {
	    line++;
	    col		= 0;
	    }

    if (line >= e.TotalLines)	return true;

    int fid = GetCurCfmt (line, col);
    if (e.TerFont [fid].FieldId == 0)
	    IsValidXlatCol = true;
    }

if (!IsValidXlatCol)	return true;

// Moves field 1 through separate to end, then clears the field state so the next field run starts
// again.
if (OpenXmlBlock (rtf, "w:r", true)) {
	if (rtf.FieldStatus == 1)
		WriteXmlTagStr (rtf, "w:fldChar", "w:fldCharType", "separate", true);
	WriteXmlTagStr (rtf, "w:fldChar", "w:fldCharType", "end", true);
	rtf.FieldStatus	= 0;
	rtf.FieldId	    = 0;
    rtf.FieldCode	= null;
	CloseXmlBlock(rtf, "w:r");
	}
return true;
}




}
}
