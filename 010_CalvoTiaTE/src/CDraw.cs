/*
 * Lays out and paints the editor window, usually off screen. RepaintTer swaps in a fresh Graphics
 * for the window handle, then calls TerRepaint. TerRepaint recomputes the layout rectangles with
 * GetWinDimension, clips the paint area and calls PaintTer. PaintTer wraps text, picks rows or
 * frames to render, draws into the buffer made by ResetBufBM when it exists, blits it to the
 * screen, then updates the ruler, scroll bars and caret. Many fields of the shared editor object
 * `e` carry state between these calls, notably PaintFlag, WrapFlag, BeginLine, CurRow, ClipRect
 * and the InPainting guard.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Imaging;

namespace CalvoTia.TE {
partial class CDraw : COp
  {
  public CDraw(Tern Tern) : base(Tern) {}
  //--------------------------------------------------------------
  internal bool RepaintTer(PaintEventArgs ev)
  {
  dm("RepaintTer");
  // A repaint request that arrives while PaintTer is running is dropped but reported as handled,
  // so painting never re-enters itself through this path.
  if (e.InPainting)
    return true;
  if (ev != null)
    e.ClipRect = ToRect(ev.ClipRectangle);
  e.OnWmPaint = true;
  // A new Graphics is taken for every paint. ApplyNewGr must run while e.TerGr still holds the old
  // object, because it finds stale references by comparing against e.TerGr. Only after that is the
  // old object disposed and replaced.
  Graphics newGr = Graphics.FromHwnd(e.hTerWnd);
  if (e.TerGr != null)
    {
    ApplyNewGr(newGr);
    e.TerGr.Dispose();
    }
  e.TerGr = newGr;
  e.RepaintRuler = true;
  return TerRepaint(false);
  }//RepaintTer
//--------------------------------------------------------------
// The method parameter "gr" should not be null, but this method 
// is nevertheless written for the possibility that it can be null.
//
internal bool ApplyNewGr(Graphics gr)
  {
  int i;
  for (i=0; i < e.TotalFonts; i++)
    {
    if (! e.TerFont[i].InUse || e.TerFont[i].gr != e.TerGr)
      continue;
    e.TerFont[i].gr = gr;
    if (e.TerArg.PrintView)
      e.PrtFont[i].gr = gr;
    }
  for (i=0; i < e.TotalOpGrs; i++)
    {
    if (e.OpGr[i].gr == e.TerGr)
      {
      if (True(e.OpGr[i].hDC))
        {
        e.OpGr[i].gr.ReleaseHdc(e.OpGr[i].hDC);
        e.OpGr[i].hDC = (IntPtr) 0;
        }
      e.OpGr[i].gr = null;
      }
    }
  return true;
  }//ApplyNewGr
//---------------------------------------------------------------------------
internal bool GetWinDimension()
  {
  int RulerHeight, VRulerWidth;
  int TextHeight = 0;
  int vRulerFontWidth;
  int PrevTextWidth = e.TerWinWidth;
  dm("GetWinDimension");
  e.TerRect = ToRect(e.ClientRectangle);
  TextHeight = e.TerTextMet.tmHeight + e.TerTextMet.tmExternalLeading;
  // Clamping the text height and average width to at least 1 keeps the divisions below from
  // dividing by zero when font metrics are not yet known.
  if (TextHeight <= 0)
    TextHeight = 1;
  vRulerFontWidth = e.TerTextMet.tmAveCharWidth;
  if (vRulerFontWidth <= 0)
    vRulerFontWidth = 1;
  if (e.TerArg.ruler)
    {
    e.RulerRect.top = e.TerRect.top + e.ToolBarHeight;
    e.RulerRect.bottom = e.RulerRect.top + 2 * e.RulerFontHeight;
    RulerHeight = e.RulerRect.bottom - e.RulerRect.top;
    }
  else
    RulerHeight = 0;
  if (e.ShowVRuler)
    {
    e.VRulerRect.left = e.TerRect.left;
    e.VRulerRect.right = e.VRulerRect.left + 2 * e.RulerFontHeight;
    VRulerWidth = e.VRulerRect.right - e.VRulerRect.left;
    }
  else
    VRulerWidth = 0;
  if (e.TerTextMet.tmAveCharWidth > 0)
    e.WinWidth = (e.TerRect.right - e.TerRect.left) / vRulerFontWidth - 1;
  // Row capacity is the height left after the ruler, divided by the row height. For example, (600
  // - 32) / 16 = 35 rows.
  e.WinHeight = (e.TerRect.bottom - e.TerRect.top - RulerHeight) / TextHeight;
  if (e.WinHeight == 0)
    e.WinHeight = 1;
  if (e.WinWidth <= 0)
    e.WinWidth = 1;
  // With a border margin, 75 twips is taken from each side of the text area after conversion to
  // pixels. The flag is skipped when the screen resolution is not yet known.
  if (e.TerArg.BorderMargin && e.ScrResX > 0)
    {
    e.BorderMarg = 75;
    e.TerWinRect.left = e.TerRect.left + VRulerWidth + TwipsToOrigScrX(75);
    e.TerWinRect.right = e.TerRect.right - TwipsToOrigScrX(75); // right margin
    e.TerWinRect.top = e.TerRect.top + RulerHeight + e.ToolBarHeight + TwipsToOrigScrY(75);
    e.TerWinRect.bottom = e.TerRect.bottom - TwipsToOrigScrY(75);
    }
  else
    {
    e.TerWinRect = e.TerRect;
    e.TerWinRect.left += VRulerWidth;
    e.TerWinRect.top += RulerHeight + e.ToolBarHeight;
    e.BorderMarg = 0;
    }
  // The status bar height is the status font height plus six line widths, and the text area's
  // bottom is raised by that amount.
  e.StatusBarHeight = e.TerArg.ShowStatus ? e.StatusFontHeight + 6 * e.StatusLineWidth : 0;
  e.TerWinRect.bottom -= e.StatusBarHeight;
  e.RulerRect.left = e.TerRect.left;
  e.RulerRect.right = e.TerRect.right;
  e.VRulerRect.top = e.TerRect.top + e.ToolBarHeight + RulerHeight;
  e.VRulerRect.bottom = e.TerRect.bottom - e.StatusBarHeight;
  e.TerWinWidth = e.TerWinRect.right - e.TerWinRect.left;
  e.TerWinHeight = e.TerWinRect.bottom - e.TerWinRect.top;
  int thumbht = System.Windows.Forms.SystemInformation.VerticalScrollBarThumbHeight;
  int arrowht = System.Windows.Forms.SystemInformation.VerticalScrollBarArrowHeight;
  // barht is the scroll track length between the two arrows. The thumb is capped at half of it,
  // and MinThumbHt stores the thumb as thousandths of the track. For example, a thumb of 20 on a
  // 400-pixel track gives 50, and the cap limits the value to 500.
  int barht = e.TerRect.bottom - e.TerRect.top - (2 * arrowht);
  if (thumbht > barht / 2)
    thumbht = barht / 2;
  e.MinThumbHt = MulDiv(thumbht, 1000, barht);
  // now resize tool bar now, if any
  if (True(e.TerTlb))
    {
    e.TerTlb.Location = new System.Drawing.Point(e.TerRect.left, 0);
    e.TerTlb.Size = new System.Drawing.Size(e.TerRect.right - e.TerRect.left, e.ToolBarHeight);
    }
  if (True(e.PvTlb))
    {
    e.PvTlb.Location = new System.Drawing.Point(e.TerRect.left, 0);
    e.PvTlb.Size = new System.Drawing.Size(e.TerRect.right - e.TerRect.left, e.ToolBarHeight);
    }
  // Frame 0 is the single frame used outside page mode. It gets a fixed wide width and the current
  // text height.
  e.frame[0].width = e.frame[0].ScrWidth = 29999;
  e.frame[0].height = e.frame[0].ScrHeight = e.TerWinHeight;
  ResetBufBM();
  if (e.UseWin)
    {
    e.TerGr.ResetTransform();
    // For the next operation we need a translation of the terminal
    // window origin *relative* to TerRect, not the screen origin.
    e.TerGr.TranslateTransform(-e.TerWinOrgX + e.TerWinRect.left, -e.TerWinOrgY + e.TerWinRect.top);
    }
  if (True(e.BufGr))
    {
    e.BufGr.ResetTransform();
    // The buffer bitmap spans TerRect from its origin, so only the scroll offset is applied here
    // and TerWinRect's position is not.
    e.BufGr.TranslateTransform(-e.TerWinOrgX, -e.TerWinOrgY);
    }
  if (True(e.BkPictId) && e.BkPictFlag == 1) // Scale to Fit Window?
    SetPictSize(e.BkPictId, e.TerWinHeight, e.TerWinWidth, true);
  // In fitted view, a change of text width reflows the pages. The first sizing, when the previous
  // width is 0, does not trigger this.
  if (e.TerArg.FittedView && e.TerWinWidth != PrevTextWidth && PrevTextWidth > 0)
    RequestPagination(true);
  return true;
  }//GetWinDimension
//-------------------------------------------------------------
public bool TerQuickRepaint() // PUBLIC
  {
  dm("TerQuickRepaint");
  if (! e.IsHandleCreated)
    e.TerCreateControl();
  PaintTer();
  return true;
  }
//-------------------------------------------------------------
public bool TerRepaint(bool ClearBackground)
  {
  dm("TerRepaint");
  if (! e.IsHandleCreated)
    e.TerCreateControl();
  // Bit 128 marks a repaint in progress. The final ResetTerOpFlag(2176) covers it, since 2176 is
  // 2048 + 128.
  e.TerOpFlags |= 128;
  int PrevTextWidth, PrevTextHeight;
  int TempLine;
  bool SavOnWmPaint = e.OnWmPaint;
  if (True(e.BkPictBM))
    DisposeBkPictBM();
  if (e.FontsReleased)
    RecreateFonts(e.TerGr);
  PrevTextWidth = e.TerWinWidth;
  PrevTextHeight = e.TerWinHeight;
  // The clip rectangle from WM_PAINT is shifted by the same offset that GetWinDimension applies to
  // TerGr, so it lines up with the text area before it is clamped below.
  if (e.OnWmPaint)
    {
    int dx = -e.TerWinOrgX + e.TerWinRect.left;
    int dy = -e.TerWinOrgY + e.TerWinRect.top;
    e.ClipRect.left += dx; e.ClipRect.right += dx;
    e.ClipRect.top += dy; e.ClipRect.bottom += dy;
    }
  GetWinDimension();
  if (ClearBackground || e.RedrawBorder)
    TerDrawBorder();
  if (e.HtmlMode || True(e.TerFlags8 & 1) )
    {
    // In HTML mode a width change refits tables, the ruler width and pictures, and repaginates
    // when tables exist. TotalCells and TotalFonts above 1 are treated as "some present".
    if (e.TerWinWidth != PrevTextWidth)
      {
      if (e.TotalCells > 1)
        e.TerAdjustHtmlTable();
      AdjustHtmlRulerWidth();
      if (e.TotalFonts > 1)
        AdjustHtmlPictWidth();
      if (e.TotalCells > 1)
        RequestPagination(true);
      }
    }
  // If the window got shorter, the cursor row is pulled onto the last visible row and the top line
  // follows. For example, with WinHeight 20 and CurRow 25, CurRow becomes 19 and BeginLine becomes
  // CurLine - 19.
  if (e.CurRow >= e.WinHeight) // window height changed?
    {
    e.CurRow = e.WinHeight -1;
    e.BeginLine = e.CurLine - e.CurRow;
    }
  if (e.OnWmPaint)
    {
    // ClipRect is initiallized to PAINTSTRUCT rectangle in WM_PAINT
    // that are relative to TerRect. It is limited here to the
    // TerWinRect rectangle.
    if (e.ClipRect.left < e.TerWinRect.left)
      e.ClipRect.left = e.TerWinRect.left;
    if (e.ClipRect.right > e.TerWinRect.right)
      e.ClipRect.right = e.TerWinRect.right;
    // Each edge is clamped into TerWinRect. If a clamp crosses the opposite edge, the rectangle
    // collapses to zero width or height instead of becoming inverted.
    if (e.ClipRect.left > e.ClipRect.right)
      e.ClipRect.left = e.ClipRect.right;
    if (e.ClipRect.top < e.TerWinRect.top)
      e.ClipRect.top = e.TerWinRect.top;
    if (e.ClipRect.bottom > e.TerWinRect.bottom)
      e.ClipRect.bottom = e.TerWinRect.bottom;
    if (e.ClipRect.top > e.ClipRect.bottom)
      e.ClipRect.top = e.ClipRect.bottom;
    if (False(e.InPrintPreview))
      e.CurClipRgn = new Region(FromRect(e.ClipRect));  
    }
  DeleteTextMap(true);
  // In HTML mode with tables, PaintTer may change RepageBeginLine. The value saved here is
  // restored afterwards.
  TempLine = e.RepageBeginLine;
  if (ClearBackground)
    {
    e.RepaintRuler = true;
    e.RulerPending = true;
    }
  PaintTer();
  if (e.HtmlMode && e.TotalCells > 1)
    e.RepageBeginLine = TempLine;
  if (e.TerArg.ShowStatus)
    DisplayStatus();
  if (ClearBackground || e.TerWinWidth != PrevTextWidth || SavOnWmPaint)
    {
    if (True(e.TerTlb))
      e.TerTlb.Invalidate();
    if (True(e.PvTlb))
      e.PvTlb.Invalidate();
    }
  if (e.HtmlMode && (e.TerWinWidth != PrevTextWidth || e.TerWinHeight != PrevTextHeight))
    e.SendMessageToParent(TER_HTML_SIZE, (int) e.hTerWnd, 0, false);
  if (e.TerArg.FittedView && e.TerWinWidth != PrevTextWidth && PrevTextWidth > 0)
    RequestPagination(true);
  ResetTerOpFlag(2176);
  return true;
  }//TerRepaint
//-------------------------------------------------------------
// Create or recreate a background buffer bitmap of the same
// size as the terminal display rectangle
internal bool ResetBufBM()
  {
  dm("ResetBufBM");
  Color SavBkColor;
  int i;
  if (True(e.BufGr))
    {
    for (i=0; i < e.TotalOpGrs; i++)
      {
      // The "Hdc" property on the Graphics object queries the hdc
      // and stores it in the field e.OpGr[i].hDC
      if (e.OpGr[i].gr == e.BufGr)
        {
        if (True(e.OpGr[i].hDC))
          e.OpGr[i].hDC = (IntPtr) 0;
        e.OpGr[i].gr = null;
        }
      }
    e.BufGr.Dispose();
    e.BufBM.Dispose();
    e.BufGr = null;
    e.OrigBufBM = null;
    e.BufBM = null;
    }
  Win32.SelectObject(e.hBufDC, e.hOldBufBM);
  Win32.DeleteObject(e.hBufBM);
  e.hBufBM = (IntPtr) 0;
  if (e.hBufDC != (IntPtr) 0 && False(e.TerFlags & (int) TF.DISABLE_BACKLEVEL_TWEAKS))
    {
    Win32.DeleteDC(e.hBufDC);
    e.hBufDC = (IntPtr) 0;
    }
  if (False(e.TerFlags & (int) TF.DISABLE_BACKLEVEL_TWEAKS))
    return true;
  e.BufBM = new Bitmap(e.TerRect.right-e.TerRect.left+1, e.TerRect.bottom-e.TerRect.top+1, e.TerGr);
  if (null == (e.BufGr = Graphics.FromImage(e.BufBM)))
    return false;
  // Outside .NET Core, a GDI handle to the bitmap is also selected into hBufDC, so Win32 BitBlt
  // calls (such as in DrawScrPicts) can draw into the same buffer.
  if (tc.InNetCore == false) // ! InNetCore
    {
    e.hBufBM = e.BufBM.GetHbitmap();
    e.hOldBufBM = Win32.SelectObject(e.hBufDC, e.hBufBM);
    }
  // The new buffer is filled with the page colour by an opaque text-out over TerRect, and the
  // background colour is restored afterwards.
  SavBkColor = SetBkColor(e.BufGr, PageColor());
  OurExtTextOut(e.BufGr, 0, 0, ETO_OPAQUE, e.TerRect, null, 0, null);
  SetBkColor(e.BufGr, SavBkColor);
  return true;
  }//ResetBufBM
//-------------------------------------------------------------
internal bool OldResetBufBM()
  {
  dm("ResetBufBM");
  Color SavBkColor;
  int i;
  if (True(e.BufGr))
    {
    for (i=0; i < e.TotalOpGrs; i++)
      {
      // The "Hdc" property on the Graphics object queries the hdc
      // and stores it in the field e.OpGr[i].hDC
      if (e.OpGr[i].gr == e.BufGr)
        {
        if (True(e.OpGr[i].hDC))
          {
          e.OpGr[i].gr.ReleaseHdc(e.OpGr[i].hDC);
          e.OpGr[i].hDC = (IntPtr) 0;
          }
        e.OpGr[i].gr = null;
        }
      }
    e.BufGr.Dispose();
    e.BufBM.Dispose();
    e.BufGr = null;
    e.OrigBufBM = null;
    e.BufBM = null;
    }
  if (False(e.TerFlags & (int) TF.DISABLE_BACKLEVEL_TWEAKS))
    return true;
  e.BufBM = new Bitmap(e.TerRect.right-e.TerRect.left+1, e.TerRect.bottom-e.TerRect.top+1, e.TerGr);
  if (null == (e.BufGr = Graphics.FromImage(e.BufBM)))
    return false;
  SavBkColor = SetBkColor(e.BufGr, PageColor());
  OurExtTextOut(e.BufGr, 0, 0, ETO_OPAQUE, e.TerRect, null, 0, null);
  SetBkColor(e.BufGr, SavBkColor);
  return true;
  }//OldResetBufBM
//---------------------------------------------------------------------------
internal bool PaintTer()
  {
  int i, j, last;
  MSG msg;
  int X, Y;
  int res;
  Graphics gr;
  long [] time = new long [100];
  int time_ix = 0;
  int SavBeginLine = e.BeginLine;
  dm("PaintTer");
  if (! e.UseWin) // this is true for e.g. protocol viewer
    return true;
  if (! e.PaintEnabled || True(e.TerFlags4 & 16))
    return true;
  // Drawing goes to the off-screen buffer when one exists, otherwise directly to the window.
  gr = True(e.BufGr) ? e.BufGr : e.TerGr;
  if (True(e.BufGr))
    GetOpDC(e.BufGr);
  e.InPainting = true;
  if (e.InPrintPreview)
    {
    PaintPrintPreview();
    e.InPainting = false;
    return true;
    }
  if (e.HilightBegRow >= e.TotalLines || e.HilightEndRow >= e.TotalLines)
    e.HilightType = 0;
  if (e.FontsReleased)
    RecreateFonts(e.TerGr);
  if (True(e.InitBkBM))
    {
    // A pending initial background bitmap is pasted once as a picture and set as the background.
    // The text map is then discarded so the next paint redraws under it.
    res = e.TerPastePicture("", e.InitBkBM, 0, 0, false);
    e.InitBkBM = null;
    if (True(res))
      e.TerSetBkPictId(res, 1, false);
    DeleteTextMap(true);
    }
  // If the cursor line's page-break state (LineInfo type 4) no longer matches what is showing, the
  // request is widened to a full repaint.
  if (True(e.PaintFlag & 1))
    {
    if (e.PageBreakShowing && ! LineInfo(e.CurLine, 4))
      e.PaintFlag = 4;
    if (! e.PageBreakShowing && LineInfo(e.CurLine, 4))
      e.PaintFlag = 4;
    }
  if (e.PaintFlag == 6)
    DeleteTextMap(true);
  else
    if (True(e.BkPictId) && e.PaintFlag == 4 && False(e.UseTextMap))
      DeleteTextMap(false);  // to allow transparent pictures
  // Convert PAINT_ALL_RULERS to PAINT_WRAP after
  // bacground bitmap stuff handled above.
  if (e.PaintFlag == 6)
    e.PaintFlag = 4;
  // if positioning page headers or footers then do it with redraw off
  if (e.PosPageHdrFtr)
    {
    e.PaintEnabled = false;
    ReposPageHdrFtr(false);
    e.PaintEnabled = true;
    }
  AdjustHiddenPos();
  while (true)
    {
    Y = e.PaintFlag;
    last = e.WinHeight + 10;
    // In page mode the top line comes from the current frame and the scroll origin. The wrap range
    // grows to WinHeight + 20 lines, against + 10 otherwise.
    if (e.TerArg.PageMode && (e.CurFrame = GetFrame(e.CurLine)) >= 0)
      {
      last = e.WinHeight + 20;
      }
    if (e.TerArg.PageMode && e.CurFrame >= 0)
      {
      e.BeginLine = UnitsToLine(e.frame[e.CurFrame].x, e.TerWinOrgY);
      if (e.CurLine < e.BeginLine)
        {
        // Advance to begin of page.
        e.BeginLine = e.PageInfo[e.CurPage].FirstLine;
        if (e.CurLine < e.BeginLine)
          e.BeginLine = e.CurLine;
        }
      // If the frame being displayed was scrolled by some amount and 
      // ScrFirstLine < e.BeginLine, then set e.BeginLine = ScrFirstLine.
      if (True(e.frame[e.CurFrame].flags & 4) &&
                e.frame[e.CurFrame].ScrFirstLine < e.BeginLine && e.frame[e.CurFrame].ScrFirstLine >= 0)
        e.BeginLine = e.frame[e.CurFrame].ScrFirstLine;
      // Ensure that page headers/footers only appear at begin or end of page
      if (True(e.PfmtId[e.text[e.BeginLine].pfmt].flags & PAGE_HDR_FTR) !=
                          True(e.PfmtId[e.text[e.CurLine].pfmt].flags & PAGE_HDR_FTR))
        {
        e.BeginLine = e.CurLine;
        if (False(e.PfmtId[e.text[e.CurLine].pfmt].flags & PAGE_HDR_FTR) && 
              e.BeginLine >= e.PageInfo[e.CurPage].FirstLine && e.BeginLine <= e.PageInfo[e.CurPage].FirstLine)
          e.BeginLine = e.PageInfo[e.CurPage].FirstLine;
        }
      if (e.WrapFlag == 4)
        {
        e.BeginLine = e.PageInfo[e.CurPage].FirstLine;
        if (e.CurPage == e.TotalPages-1)
          last = e.TotalLines - e.BeginLine;
        else last = e.PageInfo[e.CurPage+1].FirstLine - e.BeginLine;
        }
      }
    time[time_ix++] = DateTime.Now.Ticks;
    if (e.TerArg.WordWrap && e.WrapFlag != 0 && False(e.TerOpFlags2 & 1))
      {
      // With flag 2, PeekMessage only checks for a pending WM_CHAR and leaves it queued. If typing
      // is waiting and no command is running, wrapping is deferred through WrapPending.
      if (e.CommandId > 0 || ! PeekMessage(out msg, e.hTerWnd, WM_CHAR, WM_CHAR, 2))
        WordWrap(e.BeginLine, last);
      else
        e.WrapPending = true;
      }
    time[time_ix++] = DateTime.Now.Ticks;
    if (True(e.ScrollBM)) /* when scrolling by small amounts */
      e.PaintFlag = 4;
    if (True(e.ScrollBM))
      e.ScrollBM.Dispose();
    e.ScrollBM = null;
    if (e.CurLine >= e.TotalLines)
      e.CurLine = e.TotalLines -1;
    // In word-wrap mode the column is kept inside the line. A zero-length line would give -1,
    // which the next check raises to 0.
    if (e.TerArg.WordWrap && e.CurCol >= e.text[e.CurLine].len)
      e.CurCol = e.text[e.CurLine].len -1;
    if (e.CurCol < 0)
      e.CurCol = 0;
    HorScrollCheck();
    i = e.CurPage;
    // Crossing to another page forces a full rewrap and repaint.
    e.CurPage = GetCurPage(e.CurLine); 
    if (e.CurPage != i)
      {
      e.WrapFlag = 3;
      e.PaintFlag = 4;
      }
    if (e.CurCol < 0)
      e.CurCol = 0;
    if (! e.TerArg.PageMode)
      {
      // Outside page mode the view scrolls so the cursor stays two rows above the bottom. For
      // example, with WinHeight 30 and CurLine 50, BeginLine becomes 23 and CurRow 27.
      if (e.CurRow+2 >= e.WinHeight && ! DocFitsInWindow())
        {
        e.BeginLine = e.CurLine + 2 - (e.WinHeight -1);
        if (e.BeginLine < 0)
          e.BeginLine = 0;
        e.PaintFlag = 4;
        }
      if (e.BeginLine < 0)
        e.BeginLine = 0;
      // Convert AbsLine to WinRow; if Row not within visible rows, scroll so that it is.
      e.CurRow = e.CurLine - e.BeginLine;
      if (e.CurRow < 0)
        {
        e.BeginLine = e.CurLine;
        e.CurRow = 0;
        e.PaintFlag = 4;
        }
      }
    // The vertical pixel offset is valid only for the top line it was set for. Any other top line
    // drops it to 0.
    if (e.BeginLine != e.WinYOffsetLine)
      e.WinYOffsetLine = -1;
    if (e.WinYOffsetLine == -1)
      e.WinYOffset = 0;
    if (e.HilightType != 0 && e.StretchHilight)
      {
      if (! e.TblSelCursShowing || ! InSameTable(e.text[e.HilightBegRow].cid, e.text[e.HilightEndRow].cid))
        {
        SyncHilight();  // see note with definition of SyncHilight()
        }
      if (e.PaintFlag != 4)
        e.PaintFlag = 4;
      }
    // A non-stretching highlight whose start and end coincide selects nothing, so it is switched
    // off.
    if (e.HilightType != 0 && ! e.StretchHilight &&
          e.HilightBegRow == e.HilightEndRow && e.HilightBegCol == e.HilightEndCol)
      e.HilightType = 0;
    if (! e.TerArg.PageMode)
      {
      e.CurFrame = 0;
      e.frame[e.CurFrame].ScrFirstLine = e.BeginLine;
      e.frame[e.CurFrame].PageFirstLine = 0;
      e.frame[e.CurFrame].PageLastLine = e.TotalLines -1;
      e.frame[e.CurFrame].level = 0;
      }
    // handle any pictures being dragged in pagegridview
    if (e.PictureHilighted)
      {
      e.PaintFlag = 4;
      DrawDragPictRect();
      }
    if (e.FrameTabsHilighted)
      {
      e.PaintFlag = 4;
      DrawDragFrameTabs();
      }
    DeleteDragObjects(1, 3);
    // A deferred spell check upgrades the paint to a full repaint once no word is being edited.
    if (e.PaintFlag < 4 && e.SpellPending && ! WordBeingEdited())
      e.PaintFlag = 4;
    if (e.PaintFlag >= 4)
      e.SpellPending = false;
    if (e.PaintFlag >= 4)
      {
      for (i=0; i < e.TotalFonts; i++)
        if (e.TerFont[i].InUse && True(e.TerFont[i].style & (int) Capability.CC_CONTROL))
          tc.ResetUintFlag(ref e.TerFont[i].flags, 88);
      }
    e.RepaintNo++;  // can use this var for debugging, etc
    e.DirtyRect.left = -1;
    if (e.PaintFlag >= 4)
      e.PageBreakShowing = false;
    e.DrawBknd = true;
    // A full repaint to the buffer with no background picture just floods the text area with the
    // page colour. DrawBknd is then cleared so rows skip their own background fill.
    if (e.PaintFlag == 4 && e.BkPictId == 0 && gr == e.BufGr)
      {
      RECT r;
      SetRect(out r, e.TerWinOrgX, e.TerWinOrgY, e.TerWinOrgX + e.TerWinWidth, e.TerWinOrgY + e.TerWinHeight);
      Color SavBkColor = SetBkColor(gr, PageColor());
      OurExtTextOut(gr, 0, 0, ETO_OPAQUE, r, null, 0, null);
      SetBkColor(gr, SavBkColor);
      e.DrawBknd = false;
      }
    else
      ClearScrForXparentWrite(gr);
    e.TotalHlSegs = 0;
    e.TotalPendPicts = 0;
    if (! e.TerArg.WordWrap && e.BeginLine != SavBeginLine && e.CurClipRgn != null)
      {
      e.CurClipRgn.Dispose();
      e.CurClipRgn = null;
      }
    e.CloseDC = false;
    time[time_ix++] = DateTime.Now.Ticks;
    // Rendering starts here...
    if (e.TerArg.PageMode)
      {
      // In page mode, PaintFlag 2 or 3 repaints only the cursor line. If its stored screen height
      // no longer equals row height plus spacing, or TerFlags2 bit 1048576 is set, the frame
      // layout is rebuilt with a full repaint.
      if (e.PaintFlag == 2 || e.PaintFlag == 3)
        {
        bool ReallocFrame = True(e.TerFlags2 & 1048576);
        int curScrHt;
        if (! ReallocFrame)
          {
          int lsup, lsdown;
          curScrHt = GetRowHeight(e.CurLine);
          GetLineSpacing(e.CurLine, curScrHt, out lsup, out lsdown, true);
          curScrHt += lsup + lsdown;
          if (! (ScrLineHeight(e.CurLine, false) == curScrHt))
            ReallocFrame = true;
          }
        if (ReallocFrame)
          {
          e.PaintFlag = 4;
          e.WrapFlag = 3;
          ClearScrForXparentWrite(gr);
          PaintFrames(gr, -1);
          }
        else
          PaintFrames(gr, e.CurLine);
        }
      else if (e.PaintFlag == 5 || e.PaintFlag == 4)
        PaintFrames(gr, -1);
      }
    else
      {
      if (e.CaretEnabled && ! e.CaretHidden)
        HideCaret(e.hTerWnd);
      TerSetClipRgn();
      // Outside page mode, PaintFlag 2 repaints the current row if its height is unchanged, 5
      // repaints from the row above the cursor to the end, and 4 repaints all rows. A height
      // change turns 2 into 5.
      if (e.PaintFlag == 2)
        {
        if (! (GetLineHeight(e.CurLine, out i, out j) == GetRowHeight(e.CurLine)))
          e.PaintFlag = 5;
        else
          PaintRows(gr, e.CurRow, e.CurRow);
        }
      if (e.PaintFlag == 5)
        PaintRows(gr, e.CurRow-1, 9999);
      else if (e.PaintFlag == 4)
        PaintRows(gr, 0, 9999);
      }
    time[time_ix++] = DateTime.Now.Ticks;
    e.CloseDC = true;
    ReleaseOpDC(e.TerGr);
    ReleaseOpDC(e.BufGr);
    time[time_ix++] = DateTime.Now.Ticks;
    HideCtls();
    e.DrawBknd = true;
    if (e.TotalHlSegs > 0)
      DrawHlSegs(e.BufGr);
    if (e.PaintFlag >= 4)
      {
      bool InvChildWin = false;
      // After a full repaint, embedded controls that are in use, marked by flag 4 and not excluded
      // by flags 24 are checked with HideControl. If any reports a change, the window is validated
      // and the clip region rebuilt.
      for (X=0; X < e.TotalFonts; X++)
        {
        if (! e.TerFont[X].InUse || False(e.TerFont[X].style & (int) Capability.CC_CONTROL) ||
                  True(e.TerFont[X].flags & 24))
          continue;
        if (False(e.TerFont[X].flags & 4))
          continue;
        if (HideControl(X))
          InvChildWin = true;
        }
      if (InvChildWin)
        {
        e.Validate();
        TerSetClipRgn();
        }
      }
    if (e.PopupBoxShowing)
      DrawPopupBox(e.BufGr);
    if (e.WheelShowing)
      DrawWheel(gr);

    time[time_ix++] = DateTime.Now.Ticks;
    if (True(e.BufGr) && e.UseWin)
      {
      if (! tc.disable || e.InDesignMode())
        {
        BlastToScreen();
        CopyControls();
        }
      else if (tc.disable)
        {
        // When the license check fails outside design mode, the buffer is not shown. A notice is
        // drawn on the window instead, and LicenseYYMM is split as 2000 + value/100 for the year
        // and value % 100 for the month.
        string s = "EVALUATION EXPIRED!  TO PURCHASE, PLEASE VISIT:  WWW.EDITOR-VENDOR.EXAMPLE";
        if (tc.LicenseYYMM > 0)
          s = "License Expired on year: " + (2000 + (int) tc.LicenseYYMM / 100) + 
                  ", month: " + (tc.LicenseYYMM % 100) + ", Please visit:  WWW.EDITOR-VENDOR.EXAMPLE";
        e.TerGr.FillRectangle(Brushes.White, new Rectangle(e.TerWinOrgX, e.TerWinOrgY, e.TerWinWidth, e.TerWinHeight));
        e.TerGr.DrawString(s, e.TerFont[0].font, Brushes.Black, new PointF((float)e.TerWinOrgX,
            (float) (e.TerWinOrgY + e.TerWinHeight/2)));
        }
      }
    time[time_ix++] = DateTime.Now.Ticks;
    DisplayStatusInfo();
    TerResetClipRgn();
    if (e.CaretEnabled && ! e.CaretHidden && e.UseWin)
      ShowCaret(e.hTerWnd);
    // The ruler is redrawn when one is pending, or when the page, section or cursor line's x
    // position differs from what it shows, or when this pass started as a full repaint.
    if (e.RulerPending || e.VRulerPending || e.CurPage != e.VRulerPage || e.RulerSection != GetSection(e.CurLine) || e.RulerLineX != e.text[e.CurLine].x || Y == 4)
      {
      DrawRuler(true);
      }
    if (e.TerArg.ShowHorBar || e.TerArg.ShowVerBar)
      SetScrollBars();
    OurSetCaretPos();
    if (e.BorderSpill != 0)
      RedrawNonText(e.BorderSpill);
    e.PaintFlag = 4;
    e.WrapFlag = 3;
    e.UseTextMap = true;
    e.PrevCursLine = e.CurLine;
    e.PrevCursCol = e.CurCol;
    e.PrevCursLineY = e.CurLineY + e.TerWinOrgY;
    e.PrevCursPage = e.CurPage;
    e.CursDirection = 0;
    if (e.CurClipRgn != null) 
      e.CurClipRgn.Dispose();
    e.CurClipRgn = null;
    e.BorderSpill = 0;
    // UndoRef advances once per paint unless TerFlags5 bit 4096 is set.
    e.UndoRef += False(e.TerFlags5 & 4096) ? 1 : 0;
    e.FirstPalette = true;
    e.PageBoxShowing = false;
    e.OnWmPaint = false;
    e.PaintId++;
    if (e.HilightType != 2 || ! e.StretchHilight)
      e.HilightAtCurPos = false;
    // If the cursor line is still past the last line drawn, the top line moves down one and the
    // pass repeats. The loop stops once BeginLine reaches CurLine.
    if (e.TerArg.PageMode == false && e.CurLine > e.frame[0].ScrLastLine)
      {
      if (e.BeginLine < e.CurLine)
        {
        e.BeginLine++;
        }
      else
        break;
      }
    else
      break;
    }
  if (True(e.TerFlags & 32768) || True(e.TerFlags10 & 256))
    {
    bool newHsb = false;
    bool newVsb = false;
    bool resetScrollbars = false;
    bool cop_HorScroll = e.TerArg.ShowHorBar;
    bool cop_VertScroll = e.TerArg.ShowVerBar;
    // Automatic horizontal bar: the content width is the wrap or page width when wrapping limits
    // it, otherwise the widest visible line. The bar is shown when that exceeds the window by more
    // than a pixel or the view is scrolled right.
    if (True(e.TerFlags10 & 256))
      {
      int w;
      if (e.TerArg.WordWrap && (e.TerArg.PageMode || ! HScrollAllowed()))
        {
        if (e.TerArg.PageMode)
          w = PageTextWidth2(true);
        else
          w = TerWrapWidth(e.CurLine, -1);
        }
      else
        {
        w = 0;
        for (int line = e.BeginLine; line <= e.frame[0].ScrLastLine; line++)
          {
          int linewidth = GetLineWidth(line, true, true);
          if (linewidth > w)
            w = linewidth;
          }
        }
      if (w > e.TerWinWidth + 1 || e.TerWinOrgX > 0)
        newHsb = true;
      if (newHsb != cop_HorScroll)
        EnableHScrollBar(newHsb);
      }
    if (True(e.TerFlags & 32768) && e.TerWinWidth > TwipsToScrX(60))
      {
      if (! e.TerArg.WordWrap || ! e.TerArg.PageMode)
        {
        if (e.BeginLine > 0 && DocFitsInWindow())
          {
          e.BeginLine = 0;
          PaintTer();
          }
        newVsb = e.BeginLine != 0 || !(e.frame[0].ScrLastLine + 1 == e.TotalLines);
        }
      if (e.TerArg.PageMode)
        {
        newVsb = ! (e.TerWinOrgY <= 0 && e.TotalPages <= 1) || SumPageScrHeight(0, e.TotalPages) > e.TerWinHeight;
        }
      else if (e.TerArg.FittedView)
        {
        newVsb = ! (e.TerWinOrgY <= 0 && e.TotalPages <= 1) || e.CurTextHeight > e.TerWinHeight;
        }
      if (newVsb != cop_VertScroll)
        EnableVScrollBar(newVsb);
      }
    // A scroll bar that has just been turned on needs its range and position set again.
    if (newVsb && ! cop_VertScroll && e.TerArg.ShowVerBar)
      resetScrollbars = true;
    else if (newHsb && ! cop_HorScroll && e.TerArg.ShowHorBar)
      resetScrollbars = true;
    if (resetScrollbars)
      SetScrollBars();
    }
  e.InPainting = false;

  // This is an optionally supplied event handler to which the application
  // itself can attach its own OnPaint routine. This allow the application
  // to draw on top of our own drawing.
  e.FirePostPaint(e.ThisControl, e.TerGr);
  return true;
  }//PaintTer
//-------------------------------------------------------------
internal void DrawScrPicts(Graphics gr)
  {
  int x, y;
  int w;
  for (int p = 0; p < e.TotalPendPicts; p++)
    {
    int d_pict = e.PendPict[p].pict;
    w = e.PendPict[p].width * e.PendPict[p].count;
    Bitmap bm = new Bitmap(w, e.PendPict[p].height, e.TerGr);
    Graphics bgr = Graphics.FromImage(bm);
    x = y = 0;
    if (IsControl(e.PendPict[p].pict))
      {
      // These x and y are for the clipping operation later on.
      // It works for controls, but not for pictures.
      x = e.PendPict[p].x;
      y = e.PendPict[p].y;
      }
    if (e.TerFont[e.PendPict[p].pict].ImageType == ImageFormat.Wmf.Guid ||
        e.TerFont[e.PendPict[p].pict].ImageType == ImageFormat.Emf.Guid)
      {
      bgr.FillRectangle(new SolidBrush(PageColor()), new Rectangle(0, 0, w, e.PendPict[p].height));
      }
    PictOut(bgr, x, y, e.PendPict[p].width, e.PendPict[p].height,
      e.PendPict[p].pict, e.PendPict[p].count, e.PendPict[p].LineNo, true);
    if (! IsControl(e.PendPict[p].pict))
      {
      IntPtr hbm = bm.GetHbitmap();
      IntPtr savhBM = Win32.SelectObject(e.hMemDC, hbm);
      Win32.BitBlt(e.hBufDC, e.PendPict[p].x, e.PendPict[p].y, w, e.PendPict[p].height,
                 e.hMemDC, 0, 0, SRCCOPY);
      Win32.SelectObject(e.hMemDC, savhBM);
      Win32.DeleteObject(hbm);
      }
    bgr.Dispose();
    bm.Dispose();
    }//for p
  }//DrawScrPicts
    //-------------------------------------------------------------
    }// class CDraw
    }//namespace CalvoTia.TE
