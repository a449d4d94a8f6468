/********************************************
*
*   TE.CDraw.cs
*   TE View Class: Drawing Methods 
*   Called both for Screen Display and Printing
*
 * **********************************************/
 
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
namespace CalvoTia.TE
{
internal partial class  CDraw:COp
{
//***********************************************
//
//   DrawUserDrawing
//      Draws a paragraph frame drawing from its segment list and points.
//
//***********************************************
  internal bool DrawUserDrawing(Graphics gr, Point[] pt, int PointCount, int ParaFID, 
  bool fill, System.Drawing.Color BackColor, bool UsePen, System.Drawing.Pen pen,
  bool draw)
	{
 // Each pSegment entry packs a segment type in its high byte and a repeat count in its low byte;
 // for example 0x4001 is one move, 0x0003 is three line segments that use three points, and 0x2002
 // is two Bezier segments that use six points.
 const int SEG_LINETO = 0, SEG_BEZIERTO = 0x2000, SEG_MOVETO = 0x4000, SEG_END = 0x8000;
 bool RC = false;  
 bool OpDCIsCreated = false;
 bool ok = true;
 nint opdc = (nint)0;
 int i, j, MwIdx = 0;
 
 int[] pSegment;
 int SegmentCount, CurPt = 0;
 Point pt0;
 GraphicsPath br=null;
 pSegment = e.ParaFrame[ParaFID].pSegment;
SegmentCount = e.ParaFrame[ParaFID].SegmentCount;
// A segment list shorter than the frame's SegmentCount is rejected with false, while an empty
// point list counts as success with nothing drawn.
if(pSegment == null || pSegment.Length < SegmentCount) return false;
 else if(PointCount == 0) return true; 
	  
 // The native path is used only when drawing to an open OpDC; in every other case, including
 // measure-only calls with draw false, a GDI+ GraphicsPath collects the figure.
 if(draw && OpDCIsOpen(gr))
 { 
  opdc = GetOpDC(gr); OpDCIsCreated = true;
 } 
 if(OpDCIsCreated)Win32.BeginPath(opdc);
 else br = new GraphicsPath();
 // pt0 holds the last point used, because GraphicsPath.AddLine and AddBezier need an explicit
 // start point, unlike the native LineTo and PolyBezierTo calls.
 pt0 = pt[0]; CurPt = 0;
 for(j = 0; ok && j < SegmentCount; j++)
 {
  // m1 selects the segment type and m2 says how many times it repeats, so the inner while loop
  // runs m2 times for the same segment type.
  int m1 = (pSegment[j]&0xff00);
  int m2 = (pSegment[j]&0x00ff);
  // A repeat count of zero is treated as one, so an entry such as 0x0000 still draws one line
  // segment.
  if(m2 == 0) m2 = 1;
  MwIdx = 0; while(MwIdx < m2){
  if( m1 == SEG_MOVETO)
  { if(CurPt >= PointCount){ ok = false; break;}
    if(OpDCIsCreated) Win32.MoveToEx(opdc, pt[CurPt].X, pt[CurPt].Y, (nint)0);
    else br.StartFigure();
    CurPt++;
  } 
  else if (m1 == SEG_LINETO)
  { if(CurPt >= PointCount){ ok = false; break;}
    if(OpDCIsCreated) Win32.LineTo(opdc, pt[CurPt].X, pt[CurPt].Y);
    else br.AddLine(pt0, pt[CurPt]);
    CurPt++;
  }
  else if(m1 == SEG_BEZIERTO)
  { if(CurPt+2 >= PointCount){ ok = false; break;}
    if(OpDCIsCreated)
    { OP_POINT[] op = new OP_POINT[3];
   // OP_POINT is the point layout that the native PolyBezierTo call takes, so the three points are
   // copied into it one by one.
   for(i = 0; i < 3; i++) { op[i].x = pt[CurPt+i].X; op[i].y =pt[CurPt+i].Y;}
   Win32.PolyBezierTo(opdc, op, 3);
    }
    else br.AddBezier(pt0, pt[CurPt], pt[CurPt+1], pt[CurPt+2]);
    CurPt += 3;
  }
  else if(m1 == DSEG_CLOSE)
  {
   if(OpDCIsCreated)Win32.CloseFigure(opdc);
    else br.CloseFigure();
  }
  else if(m1 == SEG_END) break;
  else if(pSegment[j] > SEG_END)
  { MwIdx++; continue;
  }
  else { ok = false; break;}
  // After each point-consuming segment, pt0 moves to the last consumed point so the next
  // GraphicsPath segment joins the figure; a close segment leaves pt0 where it was.
  if(CurPt > 0) pt0 = pt[CurPt-1];
  MwIdx++;}
 }
 if(ok)
 {
  if(draw)
  {
   if(OpDCIsCreated)
   { Win32.EndPath(opdc); 
    // EndPath must come before the stroke and fill, because the native path can only be painted
    // after it is ended; the pen is passed only when UsePen is set.
    StrokeAndFillPath(opdc, fill, BackColor, UsePen ? pen : null);
   }
   else
   { if(fill)
    {
     // The fill brush is created for each call and disposed right after FillPath, and the outline
     // is drawn afterwards so it sits on top of the fill.
     SolidBrush backbr = new SolidBrush(BackColor);
     gr.FillPath(backbr, br);
     backbr.Dispose();
    }
    if(UsePen && pen != null) gr.DrawPath(pen, br);
   } 
  }
  RC = true;
 }
 // Whichever drawing surface was chosen above is released here on every path, including when ok is
 // false and nothing was painted.
 if(OpDCIsCreated) ReleaseOpDC(gr); else br.Dispose();
 return RC;
}

//**********************************************************************
//
//	DrawFootnote()
//	Draws footnote to screen / printer
//
//**********************************************************************
  internal bool DrawFootnote(Graphics gr, int FrameNo, bool screen)
	{
 	const int LF_FOOTNOTE = 0x10000;
 	dm("DrawFootnote");
	e.CurFrame = FrameNo;

	// Setting the right spacing equal to the left spacing centres the footnote text and the rule
	// inside the frame.
	e.frame[FrameNo].SpaceRight = e.frame[FrameNo].SpaceLeft;
	int i, t;
  RECT r=default;
	int x = e.frame[FrameNo].x + e.frame[FrameNo].SpaceLeft;
	int y, RuleSpacing;
	// RuleWidth is the frame width less both side spacings; it sets the width of the separator and
	// the right edge of the erased area when borders show.
	int RuleWidth = e.frame[FrameNo].width - e.frame[FrameNo].SpaceLeft-e.frame[FrameNo].SpaceRight;
	
	if(!screen) x += e.PrtLeftMarg;
	y = e.frame[FrameNo].y;
	Color oldcolor;
	if(screen)
	{

		// On screen the frame area is first painted in the page colour by a text-out call with no
		// text; the current background colour is saved and restored around this call.
		r.left = x; 
		if(e.BorderShowing) r.right = r.left + RuleWidth;
		else r.right = e.TerWinOrgX+e.TerWinWidth;
		r.top = e.frame[FrameNo].y;
		r.bottom = r.top + e.frame[FrameNo].height;
		oldcolor = e.CurBackColor; e.CurBackColor = PageColor();
	 SetBkColor(gr, e.CurBackColor);
		TerTextOut(gr, r.left, r.top, r,null, 0, null, 0);
		e.CurBackColor = oldcolor; SetBkColor(gr, e.CurBackColor);
		// The gap above the first footnote is 50 twips, converted to screen pixels for display or
		// to printer units for printing.
		RuleSpacing = TwipsToScrY(50);
	}
	else RuleSpacing = TwipsToUnitY(50);
	y += RuleSpacing;
	
	Pen pen;
	// OldLine actually holds the page number of the frame's first line, so footnote lines that
	// fall on any other page are skipped by the loop below.
	int OldLine = e.text[e.frame[FrameNo].PageFirstLine].page;
	for(i = e.frame[FrameNo].PageFirstLine; i <= e.frame[FrameNo].PageLastLine; i++)
 { 
 	if(i >= e.TotalLines) break;
		if(e.text[i].page != OldLine) continue;
		if(True(e.text[i].flags & LF_FOOTNOTE))
 	y += ExtractFootnote(gr, x, y, i, GetSection(i), screen, true);
 }
if((pen = new Pen(ToColor(0xC0C0C0))) == null) return true;
		// The separator rule sits halfway into the top gap and spans one third of RuleWidth; with
		// a right-to-left default language it is drawn from the right edge, between x+RuleWidth
		// and x+RuleWidth*2/3.
		t = e.frame[e.CurFrame].y+RuleSpacing/2;
		if(IsDefLangRtl()) DrawShadowLine(gr, x+RuleWidth, t, x+RuleWidth*2/3,t, pen, null); 
		else DrawShadowLine(gr, x, t, x+RuleWidth/3,t, pen, null); 
		pen.Dispose();
	t = e.frame[e.CurFrame].y+(e.frame[e.CurFrame].height)-RuleSpacing/2;
// Only on screen without page borders is a dotted line drawn across the frame bottom, to mark
// where the footnote area ends.
if(screen && !e.BorderShowing)
 DrawDottedLine(gr, x, t, e.frame[e.CurFrame].x+e.frame[e.CurFrame].width, t, System.Drawing.Color.Black);
return true;
}

//***********************************************************************
//
//	DrawOneFootnote()
//
//***********************************************************************
	  internal int DrawOneFootnote( Graphics gr, int x, int y, int line, int BufLen,
	int WrapWidth,  bool screen, bool DrawIt)
	{
 		const int WRAP_MAX_CHARS = 1000, CELL_MARK = 15;
 		const int USE_PARAFRAME_MARGINS = 8, IN_DISPLAY_TEXT = 1024, HAS_REVERSE_SCRIPT = 32;
 		int result = 0,  i, j = 0;
		int k, s, z, cp =0, len, wlen;
		int segcount = 0;
		int segwidth = 0;
		int BaseHeight, ExtHeight;
		bool unusual = false;
		// CharWidth holds the raw widths of the current output line only, indexed from the line
		// start j, so each line is limited to WRAP_MAX_CHARS characters.
		ushort[] CharWidth = new ushort[WRAP_MAX_CHARS+1]; 
		e.TerOpFlags2 |= USE_PARAFRAME_MARGINS; 
		while(j < BufLen)
		{
			cp = j; s = -1; wlen =0;
			// From the second line on, wlen starts at segwidth, so wrapped lines are measured as
			// if they began after the first segment; this gives a hanging indent.
			if(segcount > 0) wlen = segwidth;

    		while(true)
    		{
				z = e.WrapCharWidth[cp];
				len = screen ? ScrToUnitX(z) : z;

				CharWidth[cp-j] = (ushort)z;
    	// segwidth adds up the widths of the first line's characters up to and including its first
    	// space, such as a footnote number followed by a space; after that, unusual stops the sum.
    	if(segcount == 0 && !unusual) segwidth += len;
	 		if(e.wrap[cp] == ' ') unusual = true;
	 		// A line continues until a paragraph or cell mark, a width overflow, WRAP_MAX_CHARS
	 		// characters or the last buffer character; reaching any of these ends the line at cp.
	 		if(e.wrap[cp] != e.ParaChar && e.wrap[cp] != CELL_MARK && (wlen+len) < WrapWidth
	 		&& (cp-j) < WRAP_MAX_CHARS && (cp+1) < BufLen)
    		 { 
    			if(e.wrap[cp] == ' ') s = cp;
    			wlen += len; cp++;
    		 }
    		 else
    		 {
    			segcount++;
				// When a space has been seen and the next character would overflow, the line is
				// cut back to end at that space; for example, with widths of 100 and a WrapWidth
				// of 1000, a word crossing the edge goes to the next line.
				if(s >= 0 && (wlen+len) > WrapWidth) cp = s;
				// i counts the characters from j through cp inclusive, so the break character
				// itself belongs to this line.
				i = (cp-j+1);

				// The line height from GetTextHeight, in logical units, is added to the result,
				// after conversion to screen pixels when drawing for display.
				int lm = GetTextHeight(CopyArray(e.wrap, j, i), CopyArray(e.WrapCfmt, j, i), i,false, out BaseHeight, out ExtHeight);
				if(screen) result += UnitToScrY(lm);
	 			else result += lm; 
	 		// With DrawIt false the method only measures: each line adds its height, and nothing
	 		// is drawn or changed apart from the margin flag.
	 		if(!DrawIt) break;
				e.TerOpFlags |= IN_DISPLAY_TEXT;
  				e.TempCfmt = CopyArray(e.WrapCfmt, j);
  			    e.NextX = x;
				// Lines that mix reading directions get screen segments built before output; the
				// RTL state is cleared again after the line is drawn so later text is not
				// affected.
				if(True(e.text[line].flags2 & HAS_REVERSE_SCRIPT))
				{	e.ScrRtl = true; int nsegs;
				 e.pScrSeg = GetLineSeg2(-1, CharWidth, out nsegs, i, e.frame[e.CurFrame].SpaceLeft, 
				 CopyArray(e.wrap, j, i), CopyArray(e.WrapCfmt, j, i), -1);
					e.TotalScrSeg = nsegs;
					e.CurScrSeg = 0;
				}
				if(screen)
				{
					// DisplayText reads its per-character widths from pLineCharWidth, so a copy of
					// this line's widths is set only for the call and cleared afterwards.
					e.pLineCharWidth = new ushort[i+1];
					if(e.pLineCharWidth != null)
					 for(k = 0; k < i; k++){ e.pLineCharWidth[k] = CharWidth[k];}
					GetTextHeight(CopyArray(e.wrap, j, i), CopyArray(e.WrapCfmt, j, i), i,true,out BaseHeight, out ExtHeight);
					// Continuation lines start segwidth further right, which matches the reduced
					// width they were wrapped to.
					if(segcount > 1) e.NextX += UnitToScrX(segwidth);
					DisplayText(gr, 0, y, UnitToScrY(lm), BaseHeight,
	 				CopyArray(e.wrap, j, i), i,
					line, false, 'T');
 					y += UnitToScrY(lm);
					e.pLineCharWidth = null;	
				}
				else
				{	var cs = 0;
					if(segcount > 1) e.NextX += segwidth;
					PrintOneLine(line, gr, e.NextX, y, CopyArray(e.wrap, j, i), CopyArray(e.WrapCfmt, j, i), i, lm, BaseHeight, null,
	e.text[line].pfmt, 0, 0, ExtHeight, e.CurFrame, e.PrtLeftMarg, e.PageX, CharWidth,false,0,0,
	y, ref cs);
					y += lm;
				}
				if(True(e.text[line].flags2 & HAS_REVERSE_SCRIPT))
				{	e.ScrRtl = false; e.pScrSeg = null; e.TotalScrSeg = e.CurScrSeg = 0;}
				ResetTerOpFlag(IN_DISPLAY_TEXT);
				break;
				}
    		} 	    	
    		// The next line starts just after the break character, so the space or mark that ended
    		// a line is not carried over.
    		j = cp+1;
   		}
		ResetTerOpFlag2(USE_PARAFRAME_MARGINS); 
			// The USE_PARAFRAME_MARGINS flag set at the start is cleared before returning the
			// total height of all wrapped lines.
			return result;
	}

//***********************************************************************
  internal bool DrawLineSymbols(Graphics gr, int FrameNo, int line, 
int x, int y, int BaseHeight)
	{ 
 	const int LF_PARA = 4, PD_PARA_BEGIN = 0x8000;
 	int para = e.text[line].pfmt;
	RECT r = default;
 	// Marks are drawn only for the first line of a paragraph, and only for body text outside table
 	// cells and frames.
 	if(e.ShowParaMark && ((e.text[line].flags & LF_PARA) > 0) && ((e.PfmtId[para].flags & PD_PARA_BEGIN) > 0)
 		&& e.text[line].cid == 0 && e.text[line].fid == 0)
		{ 
  		// Each mark is a small 4 by 5 black block, vertically centred on the baseline height,
  		// placed 10 units left of the text.
  		r.left = x - 10; r.top = y + BaseHeight/2; r.right = r.left+4; r.bottom = r.top+5;
  		OurFillRectangle(gr, tc.CLR_BLACK, r);
  		// The second mark sits 10 units past the frame's right edge; with page borders showing it
  		// is pulled back by the section's left and right margins scaled by ScrResX.
  		r.left = x + e.frame[FrameNo].width + 10;
 		if(e.BorderShowing)
 		{ 	int sect = e.frame[FrameNo].sect;
 			r.left = r.left -(int)((e.TerSect[sect].LeftMargin+e.TerSect[sect].RightMargin)*e.ScrResX);
 		}
 		r.right  = r.left + 4;
 		OurFillRectangle(gr, tc.CLR_BLACK, r);
		}
		return true;
 }

 	   
//******************************************************************
//
//	DrawSectLineNbr()
//
//******************************************************************
  internal bool DrawSectLineNbr(Graphics gr, int row, int x, int y,
 int BaseHeight, bool OnLeftMargin)
	{
		const int SECT_LINE_WIDTH_IN_TWIPS = 360, ETO_RTLREADING = 128, TRANSPARENT = 1;
		string root = "";
		int font = 0;
		int sect = 0, flow = 0, step = 0, nbr = 0;
		int len = 0, i, bkmode = 0, SectOffset = 0;
		dm("DrawSectLineNbr");
		sect = e.frame[e.CurFrame].sect;
		flow = e.TerSect[sect].flow;
	 	// The section's text flow falls back to the document flow, and then to 1, which puts
	 	// numbers in the left margin; flow 2 puts them in the right margin.
	 	if(flow == 0) flow = e.DocTextFlow; 
	 	if(flow == 0) flow = 1;
		if(flow == 2 && OnLeftMargin) return true; //exit, nothing to see here
		else if(flow == 1 && !OnLeftMargin) return true; // exit, nothing to see here

		// Line numbers are counted from the section's start; for example, with SectLine 3, row 1
		// and LineStep 5, nbr is 5 and is drawn, while nbr 6 is skipped.
		nbr = e.SectLine + row + 1;
		step = e.TerSect[sect].LineStep;
		// A missing or non-positive step disables numbering, so no division by zero can happen in
		// the modulus.
		if(step <= 0 || (nbr%step > 0)) return true; // exit, nothing to see here
		root = nbr.ToString();
			bool rtl;
        int flags;
        if (rtl = IsDefLangRtl())
			flags = ETO_RTLREADING;
			else flags = 0;
		SetFont(gr, (ushort)font, 'T');
		len = root.Length;
		// SectOffset is the pixel width of the number text, used to right-align left-margin
		// numbers against the gap.
		for(i = 0; i < len ; i++) SectOffset += LwrCharWidth(font, !e.InPrinting, root[i]);
		if(flow == 1)
		{	
			// Left-margin numbers end 360 twips before the text, so both the gap and the number's
			// own width are subtracted.
			x -= e.InPrinting ? TwipsToUnitX(SECT_LINE_WIDTH_IN_TWIPS) : TwipsToScrX(SECT_LINE_WIDTH_IN_TWIPS);
			x -= SectOffset;
		}	
		else
		{ x += e.InPrinting ? TwipsToUnitX(SECT_LINE_WIDTH_IN_TWIPS) : TwipsToScrX(SECT_LINE_WIDTH_IN_TWIPS);
			// On screen with borders showing, right-margin numbers are shifted back by the
			// section's right margin, the same adjustment DrawLineSymbols applies.
			if(!e.InPrinting && flow == 2 && e.BorderShowing) x -= (int)(e.TerSect[sect].RightMargin * e.ScrResX);
		}	

    	// The number's font baseline is lined up with the text line's BaseHeight, using the
    	// printer or screen font table to match the output device.
    	if(e.InPrinting)
			y = y + BaseHeight - e.PrtFont[font].BaseHeight +  e.PrtFont[font].BaseHeightAdj;
	 	else y = y + BaseHeight - e.TerFont[font].BaseHeight + e.TerFont[font].BaseHeightAdj;
		y += e.ScrYOffset ;
	 	// When printing, the background mode is made transparent for the text-out call and then
	 	// restored.
	 	if(e.InPrinting) bkmode = SetBkMode(gr, TRANSPARENT);
  		ExtTextOut(gr, x, y, flags, 
		root.ToCharArray(), len, null);
		if(e.InPrinting) SetBkMode(gr, bkmode);
		return true;
  	}

//******************************************************************
//
//	GetSectDisplayLine()
//
//******************************************************************
  internal int GetSectDisplayLine(int FrameNo)
	{
		const int FR_CONT_STY = 0x1000, SECT_NBR_LINES = 512;
		int i, j; int TopLine, PageFirstLine;
		int SectRootLine = -1, sect, sect1, page;
		// Frames that hold no numbered body text return -1: empty, continued, paragraph-frame,
		// cell, header or footer frames, and sections without line numbering.
		if(e.frame[FrameNo].empty) return -1;
		if((e.frame[FrameNo].flags & FR_CONT_STY) > 0) return -1;
		if((e.frame[FrameNo].ParaFrameId > 0)) return -1;
		if(e.frame[FrameNo].CellId > 0)  return -1;
		TopLine = e.frame[FrameNo].PageFirstLine;
		if((e.PfmtId[e.text[TopLine].pfmt].flags & PAGE_HDR_FTR) > 0) return -1;
		sect = e.frame[FrameNo].sect;
		if((e.TerSect[sect].flags & SECT_NBR_LINES) == 0) return -1;
		page = e.text[TopLine].page;
		PageFirstLine = e.PageInfo[page].FirstLine;
		sect1 = GetSection(PageFirstLine);
		// The scan walks the page's body lines in order and counts those up to and including
		// TopLine, skipping cell, frame and header or footer lines.
		for(i = PageFirstLine; i <= e.PageInfo[page].LastLine;i++)
    	{
     if(e.text[i].page != page) continue;
    		if(e.text[i].cid > 0) continue;
    		if(e.text[i].fid > 0) continue;
    		if((e.PfmtId[e.text[i].pfmt].flags & PAGE_HDR_FTR) > 0) continue;
    		// The loop stops at the first counted line past the frame's top line, so the count
    		// covers only lines above and at TopLine.
    		if(i > TopLine) break;
    		// Section checks are needed only when the page begins in another section; a line from
    		// an unnumbered section resets the count, so numbering restarts after it.
    		if(sect1 != sect)
    		{ j = GetSection(i);
    	 if(((e.TerSect[j].flags & SECT_NBR_LINES) == 0)){ SectRootLine = -1; continue;}
    		}
    		// The counter starts at -1, so when TopLine is the first body line on the page the
    		// result is 0, a zero-based line index.
    		SectRootLine++;
    }
    return SectRootLine;
  }
	
//***********************************************************************
//
//	DrawTrackingLine()
//
//***********************************************************************
  internal bool DrawTrackingLine(Graphics gr, int x, int y, int height)
	{
   const int COMMENT_TEXT_ONLY = 1024;
   int adjuster = 45;
    dm( "DrawTrackingLine");
 // No change bar is drawn when only comment text is shown or when tracked changes are hidden; true
 // is still returned.
 if(True(e.TerFlags7&COMMENT_TEXT_ONLY)) return true;
 if(e.HideChanges) return true;
 // The bar sits 45 twips left of x when printing or when page borders show, and exactly at x
 // otherwise.
 if(!e.InPrinting && !e.BorderShowing) adjuster = 0;
 x -= e.InPrinting ? TwipsToUnitX(adjuster) : TwipsToScrX(adjuster);
 DrawShadowLine(gr, x, y, x, y+height, System.Drawing.Pens.Black, null);
 return true;
}

  /// <summary>
  /// Draws the same vertical bar as DrawTrackingLine, 45 twips left when printing or with borders,
  /// but without the comment-only and hidden-change checks.
  /// </summary>
  internal bool DrawLeftLine(Graphics gr, int x, int y, int height)
{
 int adjuster = 45;
 dm( "DrawLeftLine");
 if(!e.InPrinting && !e.BorderShowing) adjuster = 0;
 x -= e.InPrinting ? TwipsToUnitX(adjuster) : TwipsToScrX(adjuster);
 DrawShadowLine(gr, x, y, x, y+height, System.Drawing.Pens.Black, null);
 return true;
}


//***********************************************************************
//
//	DrawAnimPict()
//
//***********************************************************************
  internal bool DrawAnimPict(int TimerId)
{
 	const int PICT_STYLE = 128, FG_PLAY = 64;
 	int next;
    // Animation timers use ids offset by TIMER_ANIM, so subtracting it gives the index of the
    // picture font that owns the timer.
    int id = TimerId-TIMER_ANIM;
	if(e.InDialogBox || e.InPrinting) return true;
	// The timer is killed before any checks, so each tick fires once; the next frame is scheduled
	// only by SetAnimTimer at the end.
	KillTimer(e.hTerWnd, TimerId);
	if(id < 0 || id >= e.TotalFonts) return false;
	if(!e.TerFont[id].InUse) return false;
	if(False(e.TerFont[id].style & PICT_STYLE)) return false;
	if(False(e.TerFont[id].anim)) return false;
	// TimerId is cleared because the timer is gone; when playing has stopped the method returns
	// here and no new timer is set.
	e.TerFont[id].anim.TimerId = 0;
	if(False(e.TerFont[id].flags & FG_PLAY)) return true;
	next = e.TerFont[id].anim.NextAnim;
	if(!e.TerFont[next].InUse) return false;
	if(False(e.TerFont[next].style & PICT_STYLE)) return false;

	TerSetClipRgn();
	// The next frame takes on the current picture's stored width entry and height, so it is drawn
	// in the same space as the frame it replaces.
	e.TerFont[next].CharWidth[24] = e.TerFont[id].CharWidth[24];
	e.TerFont[next].height = e.TerFont[id].height;
  if(e.TerFont[id].FrameType != 0)
    SetPictSize(next, TwipsToScrY(e.TerFont[next].PictHeight), TwipsToScrX(e.TerFont[next].PictWidth), false);
 	// The next frame is drawn at the current picture's saved position, offset by the window
 	// origin, inside the editor's clip region.
 	PictOut(e.TerGr, e.TerFont[id].PictX+e.TerWinOrgX, e.TerFont[id].PictY+e.TerWinOrgY, -1, -1, 
		next, 1, -1, true);
  if(e.TerFont[id].FrameType != 0)SetPictSize(next, 0, 0, true);
 	TerResetClipRgn();
 	e.TerFont[id].anim.CurAnim = next;
 	// CurAnim records the frame now showing, and the timer is set again on the original id, so the
 	// font at id keeps driving the animation.
 	SetAnimTimer(id);
 	return true;
}

  //*********************************************
  //
  //  FormatAndDrawComments 
  //
  //*********************************************
  internal bool FormatAndDrawComments(Graphics gr)
   {	
    // Comments are laid out only in page mode, not in fitted view, and only when page borders show
    // or the document is being printed.
    if(!e.TerArg.PageMode || e.TerArg.FittedView) return true; 
    if(!e.BorderShowing && !e.InPrinting) return true;
    if(e.FirstComment < 0 || e.LastComment < 0) return true;
    int i, j, count, pass, line;
    int[] CmtY = null;
    int[] CmtX = null;
    int[] CmtId = null;
    
    count = 0;
    j = 0;
    // Pass 0 counts the comments whose anchor line lies on a displayed page, and pass 1 repeats
    // the same tests to fill the arrays, so both passes select the same stories.
    for(pass = 0; pass < 2; pass++)
    {
      for(i = 0; i < e.TotalStories; i++)
        {
          // The drawn flag 128 is cleared on every story on both passes, so only comments drawn by
          // this call end up marked.
          tc.ResetUintFlag(ref e.story[i].flags, 128);
        if(e.story[i].text == null) continue;
        if((line = e.story[i].line) < 0 || line >= e.TotalLines) continue;
        //does the comment's anchored text get displayed?
        if(e.text[line].page < e.FirstFramePage || e.text[line].page > e.LastFramePage) continue;
      if(pass == 0) count++;
      else
        {
          CmtY[j] = e.story[i].y1; CmtX[j] = e.story[i].x1; CmtId[j] = i; j++;
          // Flag 16 marks a comment as already numbered; clearing it lets FormatComments number
          // comments with the same anchor in sorted order.
          tc.ResetUintFlag(ref e.story[i].flags, 16);
         }
       }
    if(pass == 0)
    {
      if(count == 0) break;
      // The arrays get count+1 slots, and the loop stops early when no comment is visible, so the
      // arrays are never created in that case.
      CmtY = new int[count+1]; CmtX = new int[count+1]; 
      CmtId = new int[count+1]; 
      j = 0; 
     }
    else
    { 
      // An exchange sort puts comments in order of anchor y, then anchor x; for example, anchors
      // at (50,200), (10,100) and (30,100) sort as (10,100), (30,100), (50,200).
      for(i = 0; i < count; i++) 
      for(j = i+1; j < count; j++)
        if((CmtY[j] < CmtY[i]) || (CmtY[j] == CmtY[i] && CmtX[j] < CmtX[i]))
        {
          int tx = CmtX[i], ty = CmtY[i], tid = CmtId[i];
          CmtX[i] = CmtX[j]; CmtY[i] = CmtY[j]; CmtId[i] = CmtId[j];
          CmtX[j] = tx; CmtY[j] = ty; CmtId[j] = tid;
         }
     }
   }                 
   if(count == 0) return true;
   {
    // Formatting must come first because it sets each comment's number, size, position and callout
    // x that DrawComments reads.
    FormatComments(gr, CmtId, count);
    DrawComments(gr, CmtId, count);
   }
   return true; 
  }

//*******************************************************************
//
//  DrawComments
//
//*******************************************************************
  internal  bool DrawComments(Graphics gr, int[] CmtId, int count)
  {
   const int COMMENT_CALLOUT_LEN = 60;
   int i, i2, id, CmtLvlLen;
   RECT rc;
   Color oldtextcolor;
   Pen pen = null;


   // CmtLvlLen is 60 twips in device units; it spaces the callout lines and the text inside
   // comment boxes.
   CmtLvlLen = e.InPrinting ? TwipsToUnitX(COMMENT_CALLOUT_LEN) : TwipsToScrX(COMMENT_CALLOUT_LEN);
   pen = new Pen(e.CommentBorderColor);
   oldtextcolor = SetTextColor(gr,tc.CLR_BLACK);
   for(i = 0; i < count; i++)
   {
    id = CmtId[i];
    // Comments with flag 8 set are skipped and keep their earlier drawn state.
    if(True(e.story[id].flags & 8)) continue;
    SetRect(out rc, e.story[id].x, e.story[id].y, e.story[id].x+e.story[id].width,
    e.story[id].y+e.story[id].height);

   //fill backcolor of comment box
    OurFillRectangle(gr, e.CommentBkColor, rc);

    // recalculate the anchor position of the comment on the screen
    if(False(e.story[id].flags & 64) && !e.InPrinting)
    { 
     // On screen, unless flag 64 is set, the anchor is recomputed from the comment's line and
     // column so the callout follows the text after scrolling.
     int xval, yval;
     e.TerTextPosToPix(2, e.story[id].line, e.story[id].col, out xval, out yval);
     e.story[id].x1 = xval+e.TerWinOrgX;
     e.story[id].y1 = yval+e.TerWinOrgY;
    }

    //draw the callout line
    DrawDottedLine(gr, e.story[id].x1, e.story[id].y1, e.story[id].RightMargX,
     e.story[id].y1, e.CommentBorderColor);
    int y1p,y2p ,y2m;
    y1p = e.story[id].y; 
    y2p = e.story[id].y+e.story[id].height+CmtLvlLen; 
    y2m = e.story[id].y1;
    // i2 is where the slanted callout meets the box; for example, with CmtLvlLen 4, box top 100
    // and height 50, an anchor at 130 gives 122, an anchor at 200 gives 146, and an anchor at 80
    // gives 108.
    if(y2m >= y1p && y2m <= y2p)
     {
      if(y2m >= y1p +2*CmtLvlLen) i2 = y2m - 2*CmtLvlLen; else i2 = y2m;
      }
    else if(y2m > y2p) i2 = y2p - 2*CmtLvlLen;
    else i2 = y1p + 2*CmtLvlLen;
    // draw from the y-position to the comment.
    DrawShadowLine(gr, e.story[id].RightMargX, y2m, e.story[id].x, i2, pen, null);
    // draw the comment, which is title and text
    if(True(e.story[id].flags&4)) DrawVertComment(gr, id);
    else DrawHorzComment(gr, id);

    //(redraw border to get border of entire comment visible)
    OurDrawRectangle(gr, pen, rc.left, rc.top, rc.right+2-rc.left, rc.bottom+1-rc.top);
    // Flag 128 marks the comment as drawn on this call, after its fill, callouts, text and border
    // are all painted.
    e.story[id].flags |= 128;
   }
    SetTextColor(gr, oldtextcolor);
    pen.Dispose();
   return true;
  }


  //*********************************************
  //
  //  DrawHorzComment 
  //
  //  Inputs: id: comment id
  //
  //*********************************************
  internal  bool DrawHorzComment(Graphics gr, int id)
   {
    const int COMMENT_CALLOUT_LEN = 60;
    int xp, yp, len, cpos;
   int yinc = 0, CmtLvlLen;
    int cx=0;
    int width2, adv = 0, adv2 = 0;
    int fontid = e.story[id].FontId;
    string str0, n;
    nint oldfont;

    //calculate some constants
    CmtLvlLen = e.InPrinting ? TwipsToUnitX(COMMENT_CALLOUT_LEN) : TwipsToScrX(COMMENT_CALLOUT_LEN);

   // The line step yinc is taken from the comment's text font before fontid is replaced by the
   // author font for the label.
   if(e.InPrinting) yinc = e.PrtFont[fontid].height; else yinc = e.TerFont[fontid].height;
    yp = e.story[id].y;
	width2 = e.story[id].TextWidth;
    Color oldbkcolor = SetBkColor(gr, e.CommentBkColor);
    //get the font
    fontid = CreateCommentFont(gr, id, true);

    // The label "[initials number]:" is written in the author font, and the text font is then
    // selected for the body.
    oldfont = OurSetFont(gr, e.InPrinting ? e.PrtFont[fontid].hFont : e.TerFont[fontid].hFont);


    //create the author initials + index
    str0 = String.Format("[{0}{1}]:  ", 
 e.story[id].AuthorInit, e.story[id].num);
 			char[] aclosey = str0.ToCharArray();
			ExtTextOut(gr, e.story[id].x + CmtLvlLen, yp, 0
				, aclosey, str0.Length, null);
 
    // The first text line starts after the label's measured width, so body text continues on the
    // same line as the label.
    cx = e.story[id].NumPixLen; //width of [AS#]: number
    cpos = 0; 
    fontid = e.story[id].FontId;
    OurSetFont(gr, e.InPrinting ? e.PrtFont[fontid].hFont : e.TerFont[fontid].hFont);
    while((len = GetCommentWordLen(gr, e.story[id].text, cpos,
    fontid, width2, out adv, out adv2)) > 0)
    {
     n = e.story[id].text.Substring(cpos, len);
     // A word moves to a new line when it would pass TextWidth, except at line start, so a word
     // wider than the box is still written on its own line.
     if((cx+adv) > width2 && cx > 0)
      { yp += yinc; cx = 0;}
     xp = e.story[id].x+CmtLvlLen+cx;
     char[] hokey = n.ToCharArray();
     ExtTextOut(gr, xp, yp, 0, hokey, len, null);
     cx += adv2; cpos += len; 
     // A word ending in a carriage return, line feed or paragraph character forces the following
     // text onto a new line.
     if(len > 0 && (e.story[id].text[cpos-1] == '\r' || e.story[id].text[cpos-1]=='\n' ||
     e.story[id].text[cpos-1]==e.ParaChar))
     {
      yp += yinc; cx = 0;
     }
    }
    SetBkColor(gr, oldbkcolor);
    OurSetFont(gr, oldfont);
    return true;
   }

  //*********************************************
  //
  //  DrawVertComment 
  //
  //  Inputs: id: comment id
  //
  //*********************************************
  internal  bool DrawVertComment(Graphics  gr, int id)
  {
   const int COMMENT_CALLOUT_LEN = 60;
   int cpos, xp, yp, len;
   int yinc = 0, CmtLvlLen;
   int cy = 0, width;
   int adv = 0, adv2 = 0;
   int fontid = e.story[id].FontId;
   nint oldfont;
   string o, n;

   CmtLvlLen = e.InPrinting ? TwipsToUnitX(COMMENT_CALLOUT_LEN) : TwipsToScrX(COMMENT_CALLOUT_LEN);

   if(e.InPrinting) yinc = e.PrtFont[fontid].height; else yinc = e.TerFont[fontid].height;
   // Vertical comments start at the box's right edge, and each new text line moves left by one
   // font height instead of down.
   xp = e.story[id].x + e.story[id].width;
   width = e.story[id].TextWidth;
   Color oldbkcolor = SetBkColor(gr, e.CommentBkColor);
    //get the font
  fontid = CreateCommentFont(gr, id, true);
    oldfont = OurSetFont(gr, e.InPrinting ? e.PrtFont[fontid].hFont : e.TerFont[fontid].hFont);
   o = String.Format("[{0}{1}]:  ", 
 e.story[id].AuthorInit,e.story[id].num);

 char[] aclose = o.ToCharArray();
			ExtTextOut(gr, xp, e.story[id].y+CmtLvlLen, 0, aclose, o.Length, null);
 
    // cy runs down the column; the label width is skipped first, just as cx is in the horizontal
    // layout.
    cy = e.story[id].NumPixLen; //width of [AS#]: number
    cpos = 0; 
    fontid = e.story[id].FontId;
    OurSetFont(gr, e.InPrinting ? e.PrtFont[fontid].hFont : e.TerFont[fontid].hFont);
 
    while((len = GetCommentWordLen(gr, e.story[id].text, cpos,
    fontid, width, out adv, out adv2)) > 0)
    {
     n = e.story[id].text.Substring(cpos, len);
     // A column break happens when a word would pass TextWidth down the column, unless the column
     // is still empty.
     if((cy+adv) > width && cy > 0)
      {xp -= yinc; cy = 0;}
     yp = e.story[id].y+CmtLvlLen+cy;
 char[] gg=n.ToCharArray();
 ExtTextOut(gr, xp, yp, 0, gg, len, null);
     cy += adv2;
     cpos += len;
     if(len > 0 && (e.story[id].text[cpos-1] == '\r' || e.story[id].text[cpos-1]=='\n' ||
     e.story[id].text[cpos-1]==e.ParaChar))
      {xp -= yinc; cy = 0;}
    }
    SetBkColor(gr, oldbkcolor);
    OurSetFont(gr, oldfont);
    return true;
   }

  //*********************************************
  //
  //  FormatComments 
  //
  //*********************************************
  internal  bool FormatComments(Graphics gr, int[] CmtId, int count)
   {
    const int COMMENT_CALLOUT_LEN = 60, COMMENT_MARGIN = 360;
    const int FR_LEFT_LINE = 64, FR_TOP_LINE = 128, FR_BOTTOM_LINE = 256;
    int i, j, k, l, p, o, id, page, line;
    int sect,  TopMarg;
    string n;

    for(i = 0; i < count; i++)
    {
      id = CmtId[i];
      // Flag 8 is cleared on every comment being formatted, so DrawComments does not skip it.
      tc.ResetUintFlag(ref e.story[id].flags, 8);
      //set page
      line = e.story[id].line; 
      page = e.story[id].page = e.text[line].page;
      sect = e.story[id].sect = e.PageInfo[page].TopSect;
      // The section's right margin is stored in inches, so multiplying by 1440 gives twips;
      // despite its name, TopMarg is the right-margin width.
      TopMarg = (int)(e.TerSect[sect].RightMargin * 1440.0);
      tc.ResetUintFlag(ref e.story[id].flags, 4); //always display horizontally
      // Margins narrower than HorzCommentMinRightMarg set flag 4, so the comment is drawn
      // vertically; flag 4 is cleared first so a wider margin switches it back.
      if(TopMarg < e.HorzCommentMinRightMarg) e.story[id].flags |= 4; //display vertically
      e.story[id].FontId = CreateCommentFont(gr, id, false); // get the comment font, loading the default if needed
      if(e.story[id].FontId < 0) e.story[id].FontId = 0; //nothing set
      //set numeral for display
      j = 1;
      // The number is one plus the count of other stories anchored earlier by line then column;
      // stories at the same position count only when already formatted, that is, earlier in sort
      // order; story 0 is never counted.
      for(p = 1; p < e.TotalStories; p++)
        {
        if(e.story[p].line < e.story[id].line) j++;
        else if(e.story[p].line == e.story[id].line && e.story[p].col < e.story[id].col)j++;
        else if(e.story[p].line == e.story[id].line && e.story[p].col == e.story[id].col && True(e.story[p].flags & 16))j++;
        }
      e.story[id].num = j;
      // get pixel length of the author initials + index
      n = String.Format("{0}{1}]:  ", e.story[id].AuthorInit, j);
      // The label width is measured with the author font, the same font DrawHorzComment and
      // DrawVertComment use to write it.
      j = CreateCommentFont(gr, id, true); // get the author font, loading the default if needed
      nint afont = e.InPrinting ? e.PrtFont[j].hFont : e.TerFont[j].hFont;
      nint oldafont = OurSetFont(gr, afont);
      GetTextExtentPoint(gr, afont,n,n.Length, out SIZE aj);
      e.story[id].NumPixLen =aj.cx;
      if(True(e.story[id].flags & 4)) FormatVertComment(gr, id);
      else FormatHorzComment(gr, id);
      // Flag 16 is set after numbering so later comments at the same anchor position count this
      // one.
      e.story[id].flags |= 16; // flag as formatted
    }
    // do not allow overlapping comments, relocate them to fit on the page


    for(l = e.FirstFramePage; l <= e.LastFramePage; l++)
    {
     int xmarg, x2marg, ymarg, y2marg;
     int ypos2a = 0;
     sect = e.PageInfo[l].TopSect;
     int CmtLvlLen = e.InPrinting ? TwipsToUnitX(COMMENT_CALLOUT_LEN) : TwipsToScrX(COMMENT_CALLOUT_LEN);

     // When printing, the comment column starts one callout length past the printable page width,
     // measured from the printer's left margin, and spans the right margin less 360 twips.
     if(e.InPrinting)
     {
       xmarg = e.PrtLeftMargin;
       // Page width less both margins, in inches times 1440, gives the text width in twips before
       // conversion to printer units.
       int PgWidth = (int)((e.TerSect1[sect].PgWidth-e.TerSect[sect].LeftMargin-e.TerSect[sect].RightMargin)*1440.0);
       PgWidth = TwipsToUnitX(PgWidth);
       xmarg += PgWidth+CmtLvlLen;
       ymarg = e.PrtTopMargin+CmtLvlLen;
       j= TwipsToUnitX((int)(e.TerSect[sect].RightMargin*1440.0));
       x2marg = xmarg+j-TwipsToUnitX(COMMENT_MARGIN);

       // The usable height is the page height less 720 twips, measured from the top margin plus
       // one callout length.
       j = TwipsToUnitY((int)(e.TerSect1[sect].PgHeight*1440.0)-1440/2);
       y2marg = ymarg+j - CmtLvlLen;
     }
     else
     {
      xmarg = x2marg = ymarg = y2marg = -1;

      // On screen the bounds come from border frames: the first page uses frames before
      // FirstPage2Frame, later pages start at FirstPage2Frame.
      for(j = l == e.FirstFramePage ? 0 : e.FirstPage2Frame; j < e.TotalFrames; j++)
      {
      if(l == e.FirstFramePage && j >= e.FirstPage2Frame) break;
      // Top and bottom border lines limit the vertical range, and the left-line frame, which marks
      // the right margin's edge, gives the horizontal range.
      if(True(e.frame[j].flags&FR_TOP_LINE)) ymarg = e.frame[j].y + e.frame[j].height + CmtLvlLen;
      else if(True(e.frame[j].flags&FR_BOTTOM_LINE)) y2marg = e.frame[j].y - CmtLvlLen;
      else if(True(e.frame[j].flags&FR_LEFT_LINE))
      {
        x2marg = e.frame[j].x - CmtLvlLen-TwipsToScrX(COMMENT_MARGIN);
        k= TwipsToScrX((int)(e.TerSect[sect].RightMargin*1440.0));
        xmarg = e.frame[j].x - k + CmtLvlLen;
      }
     }
     // When no border frames set all four bounds, they are derived from the section's page size,
     // with the column starting one right margin in from the page edge.
     if(xmarg < 0 || x2marg < 0 || ymarg < 0 || y2marg < 0)
     {
      ymarg=0;y2marg = TwipsToScrY((int)(e.TerSect1[sect].PgHeight*1440.0)-1440/2);
      x2marg = TwipsToScrX((int)(e.TerSect1[sect].PgWidth*1440.0)-COMMENT_MARGIN);
      j = TwipsToScrX((int)(e.TerSect[sect].RightMargin*1440.0));
      xmarg = TwipsToScrX((int)(e.TerSect1[sect].PgWidth*1440.0));
      xmarg -= j;
      xmarg += CmtLvlLen;
     }
	}
    int FirstCmt, y1, yy1, height2;
    int adjust2fit;
    // Comments are placed one page at a time in sorted order, each ending at its anchor's y;
    // FirstCmt is the first on this page.
    FirstCmt = -1; 
    for(i = 0; i < count; i++)
    {
     id = CmtId[i];
     if(e.story[id].page != l) continue;
     if(FirstCmt < 0) FirstCmt = i;
	 tc.ResetUintFlag(ref e.story[id].flags, 32);
     e.story[id].x = xmarg;

     e.story[id].RightMargX = xmarg-CmtLvlLen; //place to draw the attached line
     
     yy1 = e.story[id].y1;
     height2 = e.story[id].height2;
     // The first comment on a page is clamped to the top bound when its anchor is too high;
     // AvailSpace records the free gap above it for later comments to use.
     if(i == FirstCmt) //relocate it to fit in the page space
      {
	    
	    // y1 is the room between the top bound and the anchor; for example, with ymarg 0, anchor
	    // 300 and height 100, the box goes at 200 and AvailSpace is 200.
	    y1 = yy1 - ymarg;
       if( y1 < height2) e.story[id].y = ymarg;
       else e.story[id].y = yy1 - e.story[id].height2;
       ypos2a = e.story[id].y + e.story[id].height2;
       e.story[id].AvailSpace = e.story[id].y - ymarg;
      }
     else if(yy1 - ypos2a > height2) //no overlaps and no need to move all others if the height and space fit
     {
      // A comment that fits below the previous one is placed against its anchor, and the gap left
      // between the two boxes becomes its AvailSpace.
      e.story[id].y = yy1 - height2;
      e.story[id].AvailSpace = yy1 - ypos2a - height2;
      ypos2a = e.story[id].y + e.story[id].height2;
     }
     else
     {
      // "push it" up to the next available space above the last cmt
      height2 -= (yy1- ypos2a);
      // Starting with the nearest earlier comment, free gaps are used up by moving comments upward
      // until the overlap is gone or the page's earlier comments are used.
      for(j = i-1; j >= FirstCmt; j--)
      {

       o = CmtId[j];
       // Worked case: previous box ends at 300 with AvailSpace 200, new anchor 350 and height 100;
       // the overlap is 100-50=50, so the previous box moves up 50 and keeps 150 free.
       if(e.story[o].AvailSpace >= height2)
       {
        adjust2fit = height2;
        e.story[o].y -= height2;
        e.story[o].AvailSpace -= height2;
        height2 = 0;
       }
       else
       {
        adjust2fit = e.story[o].AvailSpace;
        height2 -= e.story[o].AvailSpace;
        e.story[o].y -= e.story[o].AvailSpace;
        e.story[o].AvailSpace = 0;
       }
       // Comments between the one being moved and the current one shift up by the same amount, so
       // their gaps and order stay unchanged.
       for(k = j+1; k < i; k++)
       { //move the following ones up too
        int next = CmtId[k];
        e.story[next].y -= adjust2fit;
       }
       if(height2 == 0) break; // nothing else to resolve    
      }
      // When the overlap is fully resolved, the comment sits right against its anchor, with its
      // bottom at yy1 and no spare gap.
      if(height2 <= 0) {
       e.story[id].y = yy1 - e.story[id].height2;
       e.story[id].AvailSpace = 0;
       ypos2a = yy1;
       }
      else
      {
       // Any overlap that could not be absorbed pushes the comment down by that remainder; a top
       // below the bottom bound sets flag 32.
       e.story[id].y = yy1 - e.story[id].height2+height2;
       e.story[id].AvailSpace = 0;
       ypos2a = e.story[id].y + e.story[id].height2;
       if(e.story[id].y > y2marg) e.story[id].flags |= 32;
      }
    }
    } // next i
   } // next l
  return true;
  }


	}
}
