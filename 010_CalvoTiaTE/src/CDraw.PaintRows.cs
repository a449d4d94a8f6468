/*
 * Paints a range of display rows of the current frame (ter.CurFrame) onto a Graphics surface. It
 * first reads the frame's screen rectangle and clamps its bottom. It then puts the highlight block
 * into begin/end order and may clear the frame background. Next it walks the rows, chaining each
 * row's top from the previous one through RowY[rowOffset+row+1], placing it horizontally by indent
 * and alignment, and building substituted text and per-character format copies when needed before
 * calling DisplayText and the shading, highlight and decoration helpers. Per-row state travels
 * through many shared ter fields, which are reset to defaults at the end, with HilightType
 * restored.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;

namespace CalvoTia.TE
{
/// <summary>
/// Contains routines to draw the text.
/// </summary>
internal partial class CDraw : COp
{

/// <summary>
/// Paints rows from the specified first row to the specified last row.
/// </summary>
internal void PaintRows(Graphics gr, int FirstRow, int LastRow)
{
// begRow, endRow, begCol and endCol hold the highlight block after it is put in order; they are
// read only when HilightType is nonzero, so they start at 0.
int tempLine, row, idx, pos, scanLine, len, rowTop, tempCol, rowOffset, baseLine, pfmt, hlBeg, hlEnd,
    begCol = 0, endCol = 0, frameLeft, frameTop, frameRight, frameBottom, paraLeft, frameLevel, bulletIndent,
    lastLine, bulletOffset, begRow = 0, endRow = 0, line, extLine;
char[] chars;
RECT rect = new RECT();
int paraFlags, border, objSpaceBef, saveHilightType, saveWinHeight, begCell = -1, endCell = -1;
bool partialRowShown = false;
int shading;
Color bkColor, saveBkColor;
char colorType, lastChar;
bool tableHilighted = false, paraShaded = false, sameCell = false;
bool complexScript, rtl, alignRight, clearFrame = false, firstSelected = false, useBorderColor, hasBullet, adjust;
bool drawRows = true;
int cfmt, cellId, cellFirstLine, boxGap, bottomExtra, dropCapWidth, spaceBef, spaceAft, paraSpcBef, paraSpcAft;


DStr("PaintRows");
// WinHeight is saved because the loop may set it to the number of rows painted outside page mode.
// HilightType is saved because the next steps may zero it for this paint; it is restored at the
// end.
saveWinHeight = ter.WinHeight;
saveHilightType = ter.HilightType;

// A block covering exactly one character on one row (end column equals begin column plus one)
// after a picture click is not drawn as a highlight.
if (ter.HilightType==2 && ter.PictureClicked
  && ter.HilightBegRow == ter.HilightEndRow && ter.HilightBegCol == ter.HilightEndCol-1)
  ter.HilightType = 0;

// Same one-character test, using the character's font: if style bit 128 is set, highlighting is
// suppressed too. For example, HilightBegCol 5 and HilightEndCol 6 on one row checks the format at
// column 5.
if (ter.HilightType==2 && ter.HilightBegRow == ter.HilightEndRow && ter.HilightBegCol == ter.HilightEndCol-1)
   {
   cfmt=GetCurCfmt(ter.HilightBegRow, ter.HilightBegCol);
   if (True(ter.TerFont[cfmt].style & 128))
      ter.HilightType = 0;
   }

if (FirstRow < 0) FirstRow = 0;

// TsFrameY keeps the frame top for other drawing code until it is zeroed at the end.
frameLeft = ter.frame[ter.CurFrame].ScrX;
ter.TsFrameY = frameTop = ter.frame[ter.CurFrame].ScrY;

frameRight = frameLeft + ter.frame[ter.CurFrame].ScrWidth;

frameBottom = frameTop + ter.frame[ter.CurFrame].ScrHeight;

// Rows never paint below the frame's own y+height, even if ScrHeight reaches further.
if (frameBottom > ter.frame[ter.CurFrame].y + ter.frame[ter.CurFrame].height)
    frameBottom = ter.frame[ter.CurFrame].y + ter.frame[ter.CurFrame].height;

// A paragraph frame on the first page (index below FirstPage2Frame) that runs past
// FirstPageHeight, unrotated and not in fitted view, is cut at the page height minus the bottom
// border height when borders show. LimitY and height in the frame record are rewritten, so the cut
// persists after this call.
if (ter.CurFrame < ter.FirstPage2Frame && ter.frame[ter.CurFrame].ParaFrameId > 0 && frameBottom > ter.FirstPageHeight && ter.ScrFrameAngle == 0 && !ter.TerArg.FittedView)
   {
   ter.frame[ter.CurFrame].LimitY = frameBottom = ter.FirstPageHeight - (ter.BorderShowing ? UnitToScrY(ter.BotBorderHeight) : 0);
   ter.frame[ter.CurFrame].height = frameBottom - ter.frame[ter.CurFrame].y;
   }

// If the page's last line has LineInfo bit 32 and is not also the page's first line, painting
// stops one line earlier.
lastLine = ter.frame[ter.CurFrame].PageLastLine;
if (lastLine < ter.TotalLines && LineInfo(lastLine, 32) && lastLine > ter.frame[ter.CurFrame].PageFirstLine) lastLine--;

// Frame ids and height are copied into shared fields for the drawing helpers and cleared after the
// rows are painted.
ter.FrameCellId = ter.frame[ter.CurFrame].CellId;
ter.FrameRowId = ter.frame[ter.CurFrame].RowId;
ter.FrameHeight = ter.frame[ter.CurFrame].height;
// The angle starts at zero and is set from the cell or paragraph frame only when rows are actually
// drawn.
ter.ScrFrameAngle = 0;
frameLevel = ter.frame[ter.CurFrame].level;
paraLeft = frameLeft;

// Transparency comes from frame flag 16, a background picture id or TerFlags2 bit 32. ClearEOL
// receives its negation, so clears fill only when not transparent.
ter.EnableTransparent = True(ter.frame[ter.CurFrame].flags & 16);
if (True(ter.BkPictId)) ter.EnableTransparent = true;
if (True(ter.TerFlags2 & 32)) ter.EnableTransparent = true;
ter.FullCellHilight = false;
// rowOffset is where this frame's rows start in the shared RowY/RowX/RowHeight arrays; every row
// index below is rowOffset+row.
rowOffset = ter.frame[ter.CurFrame].RowOffset;
// Except when PaintFlag is 2, the first row's top is reset to the frame top, moved up by
// WinYOffset outside page mode; with PaintFlag 2 the stored RowY is kept.
if (ter.PaintFlag != 2)
   {
   ter.RowY[rowOffset] = frameTop;
   if (!ter.TerArg.PageMode) ter.RowY[rowOffset]-=ter.WinYOffset;
   }

// A frame with zero width or height draws no rows, unless its only line is a paragraph flagged
// PAGE_HDR_FTR.
if (ter.frame[ter.CurFrame].ScrWidth == 0 || ter.frame[ter.CurFrame].ScrHeight == 0)
   {
   drawRows = false;
   if (ter.frame[ter.CurFrame].PageFirstLine == lastLine && lastLine >= 0 && lastLine < ter.TotalLines
      && True(ter.PfmtId[ter.text[lastLine].pfmt].flags & PAGE_HDR_FTR))
      drawRows = true;
   }

// A table cell with flag bit 4194304 suppresses row drawing for its frame.
if (drawRows && ter.frame[ter.CurFrame].CellId > 0)
   {
   cellId = ter.frame[ter.CurFrame].CellId;
   if (True(ter.cell[cellId].flags & 4194304))
      drawRows = false;
   }

if (drawRows)
   {
   if (ter.HilightType != 0)
      {
      begRow = ter.HilightBegRow;
      endRow = ter.HilightEndRow;
      begCol = ter.HilightBegCol;
      endCol = ter.HilightEndCol;
      // The raw highlight endpoints are adjusted for tables before being put in order.
      AdjustBlockForTable(ref begRow, ref begCol, ref endRow, ref endCol, false);
      // For type 2 the endpoints swap as (row, column) pairs. For example, begin (7,3) and end
      // (5,10) become begin (5,10) and end (7,3). With HilightBegBeyondLine, an end column one
      // short of the line length is extended to the full length. For example, with line length 12,
      // endCol 11 becomes 12.
      if (ter.HilightType == 2)
         {
         if (begRow > endRow)
            {
            tempLine = endRow;
            endRow = begRow;
            begRow = tempLine;
            tempCol = endCol;
            endCol = begCol;
            begCol = tempCol;

            if (ter.HilightBegBeyondLine && endCol + 1 == ter.text[endRow].len)
               endCol = ter.text[endRow].len;
            }
         if (begRow == endRow && begCol > endCol)
            {
            tempCol = endCol;
            endCol = begCol;
            begCol = tempCol;
            if (ter.HilightBegBeyondLine && endCol + 1 == ter.text[endRow].len)
               endCol = ter.text[endRow].len;
            }
         }
      else
         {
         // For other nonzero types, rows and columns are put in order independently, so the block
         // is treated as a row range plus a column range.
         if (begRow > endRow)
            {
            tempLine = endRow;
            endRow = begRow;
            begRow = tempLine;
            }
         if (begCol > endCol)
            {
            tempCol = endCol;
            endCol = begCol;
            begCol = tempCol;
            }
         }

      // Cells at both ends are taken at the shallowest table level the block spans. An equal,
      // positive pair means the whole selection lies in one cell, which later blocks full-cell
      // highlighting.
      int minLevel = MinTableLevel(begRow, endRow);
      begCell = endCell = LevelCell(minLevel, begRow);
      endCell = LevelCell(minLevel, endRow);

      tableHilighted = TableHilighted();

      if (begCell == endCell && begCell > 0)
         sameCell = true;

      // Looks from lastLine up to endRow for the first line with LineInfo bit 16 and records
      // whether it is selected. If lastLine is not below endRow, nothing is scanned and
      // firstSelected stays false.
      firstSelected = false;
      for (scanLine = lastLine; scanLine < endRow; scanLine++)
         {
         if (LineInfo(scanLine, 16))
            {
            if (LineSelected(scanLine))
               firstSelected = true;
            break;
            }
         }
      }

   // The frame background is cleared for an empty frame, or when PaintFlag is 4 or more and the
   // frame has rotated cell text or a non-white background.
   if (ter.frame[ter.CurFrame].empty)
      clearFrame = true;

   if (ter.PaintFlag >= 4 && ter.frame[ter.CurFrame].CellId > 0 && LineTextAngle(-ter.CurFrame) != 0)
      clearFrame = true; // text angle in header/footer

   if (ter.PaintFlag >= 4 && ter.frame[ter.CurFrame].CellId > 0 && !IsSameColor(ter.FrameBkColor, TerConst.CLR_WHITE))
      clearFrame = true;

   if (ter.PaintFlag >= 4 && !IsSameColor(ter.FrameBkColor, TerConst.CLR_WHITE))
      clearFrame = true;

   // The fill uses PageBorderColor when the frame has FRAME_BORDER and either no background
   // picture or TerFlags2 bit 16 clear; FrameBkColor is restored afterwards. FullCellHilight is
   // set only for this clear when the cell's first line lies inside the selected rows and is
   // selected.
   if (clearFrame)
      {
      saveBkColor = ter.FrameBkColor;
      useBorderColor = false;
      cellId = ter.frame[ter.CurFrame].CellId;
      cellFirstLine = ter.cell[cellId].FirstLine;

      if (True(ter.frame[ter.CurFrame].flags & FRAME_BORDER) && (False(ter.BkPictId) || False(ter.TerFlags2 & 16)))
         useBorderColor = true;

      if (cellId > 0 && True(ter.frame[ter.CurFrame].flags1 & 1) && ter.HilightType != 0 && !sameCell
         && cellFirstLine >= ter.HilightBegRow && cellFirstLine <= ter.HilightEndRow && LineSelected(cellFirstLine))
         ter.FullCellHilight = true;

      if (useBorderColor)
         ter.FrameBkColor = ter.PageBorderColor;
      else
         SetColor(gr, 'T', 0);

      // Rotated cell text clears the whole frame rectangle; otherwise clearing starts at the first
      // row's top and runs to frameBottom.
      if (cellId > 0 && ter.cell[cellId].TextAngle > 0) ClearEOL(gr, ter.frame[ter.CurFrame].x, ter.frame[ter.CurFrame].y, ter.frame[ter.CurFrame].x+ter.frame[ter.CurFrame].width,
         ter.frame[ter.CurFrame].height, !ter.EnableTransparent);
      else ClearEOL(gr, frameLeft, ter.RowY[rowOffset], frameRight, frameBottom-ter.RowY[rowOffset], !ter.EnableTransparent);

      if (useBorderColor)
         ter.FrameBkColor = saveBkColor;

      ter.FullCellHilight = false;

      // An empty frame needs only the clear, so no rows are drawn.
      if (ter.frame[ter.CurFrame].empty)
         drawRows = false;
      }
   }

if (drawRows)
   {
   if (ter.frame[ter.CurFrame].CellId > 0)
      ter.ScrFrameAngle = ter.cell[ter.frame[ter.CurFrame].CellId].TextAngle;
   else if (ter.frame[ter.CurFrame].ParaFrameId > 0)
      ter.ScrFrameAngle = ter.ParaFrame[ter.frame[ter.CurFrame].ParaFrameId].TextAngle;
   // For rotated text the device context is rotated when the OS allows it. Right and bottom are
   // swapped so the row limits follow the rotated axes.
   if (ter.ScrFrameAngle > 0)
      {
      if (TerConst.OSCanRotate)
         FrameRotateDC(gr, ter.CurFrame);
      SwapInts(ref frameRight, ref frameBottom);
      }

   for (row = FirstRow; row <= LastRow; row++)
      {
      boxGap = 0;

      // Each display row maps to text line ScrFirstLine+row; CurDrawLine exposes it to the
      // helpers.
      ter.CurDrawLine = line = ter.frame[ter.CurFrame].ScrFirstLine + row;
      // In page mode, a line at another table level than the frame gets zero height, and the next
      // row's top is copied from this one so later rows stay in place. The arrays are grown first
      // because index rowOffset+row+1 is written.
      if (ter.TerArg.PageMode && line < ter.TotalLines && TableLevel(line) != frameLevel)
         {
         if (rowOffset + row + 1 >= ter.MaxLinesPerWin)
            ExpandRowArrays(rowOffset + row + 1);
         ter.RowY[rowOffset + row + 1] = ter.RowY[rowOffset + row];
         ter.RowHeight[rowOffset + row] = 0;
         continue;
         }

      // Per-row shared fields are reset so values from the previous line do not leak into this
      // one.
      ter.TextBorder = 0;

      ter.ParaBoxColor = TerConst.CLR_AUTO;
      ter.BoxLeft = ter.BoxRight = 0;
      ter.ParaShading = shading = 0;
      ter.SpaceBef = ter.SpaceAft = ter.ScrYOffset = 0;
      ter.ParaSpcBef = ter.ParaSpcAft = 0;

      ter.CharBoxLeft = ter.CharBoxRight = ter.bullet = ter.ShadeBegin = ter.ShadeEnd = false;
      ter.CommentBegin = ter.CommentEnd = false;
      ter.ExpandLineFmt = false;
      ter.TempCfmt = null;

      // Right-to-left comes from flags2 bit 32, and only for a line inside the text.
      ter.ScrRtl = line >= 0 && line < ter.TotalLines && True(ter.text[line].flags2 & 32);

      ter.TotalScrSeg = ter.CurScrSeg = 0;
      bulletOffset = 0;
      rtl = ter.ScrRtl || ter.ScrFrameAngle > 0;

      if (line < ter.TotalLines)
         ter.CurPfmt = ter.text[line].pfmt;
      else
         ter.CurPfmt = 0;

      ter.TabFlags = 0;
      lastChar = (char)0;
      bulletIndent = 0;
      ter.ParaBackColor = bkColor = TerConst.CLR_WHITE;

      // Box spacing defaults to 20 left and right; word-wrap mode replaces it from the paragraph
      // format.
      ter.ParaBoxSpaceLeft = ter.ParaBoxSpaceRight = 20;
      ter.ParaBoxSpaceTop = ter.ParaBoxSpaceBot = 0;

      // Once past the page's last line or the end of text, the rest of the frame below this row is
      // cleared and the loop ends. bottomExtra adds one pixel when the frame bottom is the window
      // bottom. Outside page mode, WinHeight becomes the row count, then goes back to the saved
      // value if it shrank.
      if (line > lastLine || line >= ter.TotalLines)
         {
         if (!ter.TerArg.PageMode)
            ter.WinHeight = row;
         if (ter.RowY[rowOffset + row] < frameBottom && ter.ScrFrameAngle == 0)
            {
            bottomExtra = 0;
            if (frameBottom == ter.TerWinOrgY + ter.TerWinHeight)
               bottomExtra = 1;
            ClearEOL(gr, frameLeft, ter.RowY[rowOffset + row], frameRight, frameBottom-ter.RowY[rowOffset + row]+bottomExtra, !ter.EnableTransparent);
            if (!ter.TerArg.PageMode && ter.WinHeight < saveWinHeight)
               ter.WinHeight = saveWinHeight;
            }
         break;
         }

      if (line < ter.TotalLines)
         pfmt = ter.text[line].pfmt;
      else
         pfmt = 0;

      // Outside print view, lines with LineInfo bit 16384 have their dynamic fields updated before
      // being measured.
      if (!ter.TerArg.PrintView && LineInfo(line, 16384)) UpdateDynField(line, 0);

      if (line < ter.TotalLines)
         CompressCfmt(line);

      if (rowOffset + row + 1 >= ter.MaxLinesPerWin)
         ExpandRowArrays(rowOffset + row + 1);

      // GetLineHeight also returns the baseline, which is later passed to DisplayText and the
      // bullet and symbol helpers.
      ter.RowHeight[rowOffset+row] = GetLineHeight(line, out baseLine, out extLine);

      // In a frame with flag 8388608, the frame's last line (end of text, or next line has another
      // fid) in a boxed, shaded or coloured paragraph gets boxGap. This stretches its background
      // to the frame bottom. For example, top 280, height 20 and bottom spacing of 5 pixels give
      // endY 305; with frameBottom 340, boxGap is 35.
      if (True(ter.frame[ter.CurFrame].flags & 8388608) && (line + 1 >= ter.TotalLines || ter.text[line].fid != ter.text[line+1].fid))
         {
         if (True(ter.PfmtId[pfmt].flags & PARA_BOX) || ter.PfmtId[pfmt].shading > 0 || !IsSameColor(ter.PfmtId[pfmt].BkColor, TerConst.CLR_WHITE))
            {
            int endY;
            endY = ter.RowY[rowOffset + row] + ter.RowHeight[rowOffset + row]+TwipsToScrY(ter.PfmtId[pfmt].BorderSpaceBot);
            if (endY < frameBottom) boxGap = frameBottom - endY;
            }
         }
      if (ter.TerArg.PageMode && ter.text[line].height == 0)
         ter.RowHeight[rowOffset+row] = 0;

      ter.DispTextHt = ter.RowHeight[rowOffset+row];

      // RowX is relative to the frame: SpaceLeft plus the left indent, plus GetFirstIndent on a
      // paragraph's first visible line, which also returns the bullet data. paraLeft is the
      // paragraph's leftmost edge, including a negative first indent, converted to absolute x by
      // adding frameLeft.
      if (ter.TerArg.WordWrap)
         {
         ter.RowX[rowOffset+row] = paraLeft = ter.frame[ter.CurFrame].SpaceLeft+ter.PfmtId[pfmt].LeftIndent;

         if (IsFirstVisibleParaLine(line))
            {
            ter.RowX[rowOffset + row] += GetFirstIndent(line, out bulletIndent, out hasBullet, out bulletOffset, true);
            ter.bullet = hasBullet;
            }

         if (ter.PfmtId[pfmt].FirstIndent < 0)
            paraLeft += ter.PfmtId[pfmt].FirstIndent;

         paraLeft += frameLeft;
         paraFlags = ter.PfmtId[pfmt].flags;
         if (True(paraFlags & PARA_BOX))
            SetParaBorder(line);

         // BoxLeft and BoxRight are absolute paragraph box edges placed 50 twips outside the
         // indents; BoxRight also bounds the shading fill after the text.
         ter.BoxLeft = frameLeft+ter.frame[ter.CurFrame].SpaceLeft+ter.PfmtId[pfmt].LeftIndent-TwipsToScrX(50);
         if (ter.PfmtId[pfmt].FirstIndent < 0)
            ter.BoxLeft += ter.PfmtId[pfmt].FirstIndent;

         ter.BoxRight = frameLeft+ter.frame[ter.CurFrame].SpaceLeft+TerWrapWidth(line, -1)-ter.PfmtId[pfmt].RightIndent+TwipsToScrX(50);

         if (True(ter.text[line].flags2 & 8192))
            ter.ShadeBegin = true;
         if (True(ter.text[line].flags2 & 16384))
            ter.ShadeEnd = true;

         ter.ParaBoxSpaceLeft = ter.PfmtId[pfmt].BorderSpaceLeft;
         ter.ParaBoxSpaceRight = ter.PfmtId[pfmt].BorderSpaceRight;
         // Top and bottom box spacing apply only on lines flagged 512 and 1024; other lines keep
         // 0.
         if (True(ter.text[line].flags & 512))
         ter.ParaBoxSpaceTop = ter.PfmtId[pfmt].BorderSpaceTop;
         if (True(ter.text[line].flags & 1024))
         ter.ParaBoxSpaceBot = ter.PfmtId[pfmt].BorderSpaceBot;
         ter.ParaBoxColor = ter.PfmtId[pfmt].BorderColor;

         if (!ter.TerArg.PageMode && True(ter.text[line].tabw) && True(ter.text[line].tabw.type & 16))
            ter.TextBorder |= 2;

         shading = ter.PfmtId[pfmt].shading;
         bkColor = ter.PfmtId[pfmt].BkColor;
         paraShaded = shading > 0 || bkColor != TerConst.CLR_WHITE;

         // A right-to-left line with flags2 bit 256 is right-aligned unless paraFlags has a bit of
         // 2050 or TerFlags6 bit 1073741824 is set. Other lines use paragraph flag bit 2, while
         // bit 1 centres.
         alignRight = false;
         if (ter.ScrRtl && True(ter.text[line].flags2 & 256))
            {
            alignRight = true;
            if (True(paraFlags & 2050))
               alignRight = false;
            if (True(ter.TerFlags6 & 1073741824))
               alignRight = false;
            }
         else if (True(paraFlags & 2))
            alignRight = true;

         if (True(paraFlags & 1) || alignRight)
            {
            // The row is shifted unless LineInfo bit 1024 or line flag 536870912 is set. A drop
            // cap frame at character 0 forces the shift and reserves its width.
            adjust = !LineInfo(line, 1024) && False(ter.text[line].flags & 536870912);
            dropCapWidth = 0;
            if (False(adjust) && True(ter.text[line].tabw) && ter.text[line].tabw.FrameCharPos == 0)
               {
               adjust = true;
               dropCapWidth = ter.text[line].tabw.FrameScrWidth;
               }

            // With LineInfo bit 1024, the row is still shifted when the drop cap sits past the
            // text or past the right margin. When it lies left of the margin, the gap between its
            // x and the margin is reserved.
            if (False(adjust) && LineInfo(line, 1024))
               {
               int scrWrapWidth = TerWrapWidth(line, -1);
               int rightIndent = ter.PfmtId[pfmt].RightIndent;
               int dropCapX = UnitToScrX(ter.text[line].tabw.FrameX);

               if (ter.text[line].tabw.FrameCharPos >= ter.text[line].len || dropCapX > scrWrapWidth-rightIndent)
                  {
                  if (dropCapX < scrWrapWidth-rightIndent)
                     dropCapWidth = scrWrapWidth-rightIndent-dropCapX;
                  adjust = true;
                  }
               }

            if (True(adjust))
               {
               bool lastLineTabs = ter.PfmtId[ter.text[line].pfmt].flow == 2 && False(paraFlags & 1);

               // extraSpace is the wrap width minus the row's indent from SpaceLeft, the right
               // indent, the line width and the drop cap width. For example, 600 - 20 - 10 - 370 -
               // 0 = 200: centring adds 100 to RowX, right alignment adds 200. A result of zero or
               // less leaves RowX unchanged.
               int extraSpace = TerWrapWidth(line, -1)-(ter.RowX[rowOffset+row]-ter.frame[ter.CurFrame].SpaceLeft)-ter.PfmtId[pfmt].RightIndent-GetLineWidth2(line, true, lastLineTabs, true) - dropCapWidth;
               if (extraSpace > 0)
                  {
                  if (True(ter.PfmtId[pfmt].flags & 1))
                     ter.RowX[rowOffset+row] = ter.RowX[rowOffset+row] + extraSpace / 2;
                  else ter.RowX[rowOffset+row] = ter.RowX[rowOffset+row] + extraSpace;
                  }
               }
            }

         // In page mode, lines flagged 536870912 that carry tab widths start after their first tab
         // width.
         if (ter.TerArg.PageMode && True(ter.text[line].flags & 536870912) && True(ter.text[line].tabw) && ter.text[line].tabw.count > 0)
            ter.RowX[rowOffset + row] += TwipsToScrX(ter.text[line].tabw.width[0]);
         }
      else ter.RowX[rowOffset + row] = 0;

      // Space reserved above an object is cleared with TextBorder off. The row top then moves down
      // by it, except with PaintFlag 2, and TextBorder is restored.
      objSpaceBef = GetObjSpcBef(line, true);
      if (objSpaceBef > 0)
         {
         int tmpBorder = ter.TextBorder;
         ter.TextBorder = 0;
         SetColor(gr, 'T', 0);
         ClearEOL(gr, frameLeft, ter.RowY[rowOffset + row], frameRight, objSpaceBef, !ter.EnableTransparent);
         if (ter.PaintFlag != 2) ter.RowY[rowOffset + row] += objSpaceBef;
         ter.TextBorder = tmpBorder;
         }

      GetLineSpacing2(line, UnitToScrY(ter.text[line].TextHt), out spaceBef, out spaceAft, out paraSpcBef, out paraSpcAft, true);

      ter.SpaceBef = spaceBef;
      ter.SpaceAft = spaceAft;
      ter.ParaSpcBef = paraSpcBef;
      ter.ParaSpcAft = paraSpcAft;

      // The next row's top is this row's top plus its height and the space before and after.
      ter.RowY[rowOffset + row + 1] = ter.RowY[rowOffset + row] + ter.RowHeight[rowOffset + row];
      ter.RowY[rowOffset + row + 1]+=ter.SpaceBef+ter.SpaceAft;


      // In paging mode, the next top comes from ScrLineHeight, and RowHeight becomes what remains
      // after the spacing. Otherwise ScrLineHeight is only cached in the line's ScrHt.
      if (InPagingMode())
         {
         ter.RowY[rowOffset + row + 1] = ter.RowY[rowOffset + row] + ScrLineHeight(line, false);
         ter.ScrYOffset = 0;
         ter.RowHeight[rowOffset+row] = ter.RowY[rowOffset+row+1] - ter.RowY[rowOffset+row] - ter.SpaceBef - ter.SpaceAft;
         }
      else ter.text[line].ScrHt = ScrLineHeight(line, false);
      if (boxGap > 0)
         ter.RowY[rowOffset+row+1]+=boxGap;

      // A page-mode row running past a limited frame bottom loses that overflow from its space
      // after, down to zero. For example, next top 510, frameBottom 500 and SpaceAft 6 give 6 -
      // 10, so 0. RowY itself is not changed.
      if (ter.TerArg.PageMode && ter.frame[ter.CurFrame].LimitY != -1 && ter.RowY[rowOffset + row + 1] > frameBottom && ter.SpaceAft > 0 && ter.ScrFrameAngle == 0)
         {
         int overflow = ter.RowY[rowOffset+row+1]-frameBottom;
         ter.SpaceAft-=overflow;
         if (ter.SpaceAft < 0)
            ter.SpaceAft = 0;
         }

      // Past the window bottom, one partly visible row that starts above frameBottom is still
      // drawn. The next such row clears the rest of the frame and ends the loop, setting WinHeight
      // outside page mode.
      if (ter.RowY[rowOffset + row + 1] > ter.TerWinOrgY + ter.TerWinHeight && row != 0 && ter.ScrFrameAngle == 0)
         {
         if (frameBottom-ter.RowY[rowOffset+row] > 0 && !partialRowShown)
            partialRowShown = true;
         else
            {
            if (!ter.TerArg.PageMode)
               ter.WinHeight = row + 1;
            if (ter.RowY[rowOffset+row] < frameBottom)
               {
               ter.TextBorder = 0;
               ter.SpaceAft = ter.SpaceBef = 0;
               ClearEOL(gr, frameLeft, ter.RowY[rowOffset+row], frameRight, frameBottom-ter.RowY[rowOffset+row]+boxGap, !ter.EnableTransparent);
               }
            break;
            }
         }

      // In page mode, a row whose bottom, less its space after and a quarter of its height, is
      // still below frameBottom is not drawn. For example, 520 - 4 - 40/4 = 506 > 500 stops
      // painting after the remaining area is cleared.
      if (ter.TerArg.PageMode && ter.frame[ter.CurFrame].LimitY != -1 && ter.RowY[rowOffset + row + 1] - ter.SpaceAft-ter.RowHeight[rowOffset+row]/4 > frameBottom
            && ter.ScrFrameAngle == 0 && row > 0)
         {
         if (ter.RowY[rowOffset+row] < frameBottom)
            {
            ter.TextBorder = ter.SpaceBef = ter.SpaceAft = 0;
            ClearEOL(gr, frameLeft, ter.RowY[rowOffset+row], frameRight, frameBottom-ter.RowY[rowOffset+row]+boxGap, !ter.EnableTransparent);
            }
         break;
         }

      // With TerFlags2 bit 32 and PaintFlag other than 4, the whole row band is cleared in
      // transparent mode first; PaintFlag 2 adds one pixel.
      if (True(ter.TerFlags2 & 32) && ter.PaintFlag != 4)
         {
         int extra = ter.PaintFlag == 2 ? 1 : 0;
         ClearEOL(gr, frameLeft, ter.RowY[rowOffset+row], frameRight, ter.RowY[rowOffset+row+1]-ter.RowY[rowOffset+row]+boxGap+extra, true);
         }

      rowTop = ter.RowY[rowOffset + row];
      // ScrLastLine is not updated for PaintFlag 2 or 3. CurLineY records the caret line's top
      // relative to the window origin.
      if (ter.PaintFlag != 2 && ter.PaintFlag != 3)
         ter.frame[ter.CurFrame].ScrLastLine = line;
      if (ter.CurLine == line)
         ter.CurLineY = rowTop - ter.TerWinOrgY;

      // In print view without page mode, the line just before a page's first line (page flag bit 1
      // clear) gets TextBorder 2, unless its tabw type has a bit of 6.
      if (ter.TerArg.WordWrap && ter.TerArg.PrintView && !ter.TerArg.PageMode)
         {
         idx = 0;
         for (; idx < ter.TotalPages; idx++)
            {
            if (ter.PageInfo[idx].FirstLine-1 == line && False(ter.PageInfo[idx].flags & 1))
               break;
            }

         if (idx < ter.TotalPages)
            {
            if (True(ter.text[line].tabw))
               {
               if (False(ter.text[line].tabw.type & 6))
                  ter.TextBorder = 2;
               }
            else ter.TextBorder = 2;
            }
         }

      // Dynamic fields flagged in tabw type bit 16384 get the frame's page number, plus one for
      // frames from FirstPage2Frame on.
      if (True(ter.text[line].tabw) && True(ter.text[line].tabw.type & 16384))
         UpdateDynField(line, ter.CurFrame >= ter.FirstPage2Frame ? ter.FirstFramePage + 1 : ter.FirstFramePage);

      if (DoAutoSpellCheck() && False(ter.text[line].flags2 & 1))
         AutoSpellCheck(line);

      chars = ter.text[line].txt;
      len = ter.text[line].len;

      // With paragraph marks shown, a line flagged 2048 sets its last character aside in lastChar
      // and leaves it out of len. After the text, the row remainder is cleared, and character 20
      // draws a break line with MsgString[146].
      if (ter.TerArg.WordWrap && len > 0 && ter.ShowParaMark && True(ter.text[line].flags & 2048))
         {
         len--;
         lastChar = chars[len];
         }

      // With marks hidden on a left-to-right line, trailing characters are trimmed until one does
      // not qualify. Spaces qualify unless their format has FieldId 2 or story ids. ParaChar,
      // CellChar and 15 qualify only with TerFlags7 bit 16384 clear, TerOpFlags2 bit 33554432 set
      // and no story ids. For example, "ab  " followed by ParaChar goes from len 5 to 2.
      while (len > 0 && !ter.ShowParaMark && !ter.ScrRtl)
         {
         if (chars[len-1] != ' ')
            {
            if (True(ter.TerFlags7 & 16384))
               break;
            if (False(ter.TerOpFlags2 & 33554432))
               break;

            if (chars[len - 1] != ter.ParaChar && chars[len - 1] != ter.CellChar && chars[len - 1] != 15)
               break;

            if (ter.text[line].fmt == null)
               cfmt = ter.text[line].UniFmt;
            else cfmt = ter.text[line].fmt[len-1];

            if (ter.TerFont[cfmt].StoryIds != null && ter.TerFont[cfmt].StoryIds.Length > 0)
               break;
            }
         else if (ter.text[line].fmt != null)
            {
            ushort[] lineFmt = ter.text[line].fmt;
            if (ter.TerFont[lineFmt[len-1]].FieldId == 2)
               break;

            cfmt = ter.text[line].fmt[len-1];
            if (ter.TerFont[cfmt].StoryIds != null && ter.TerFont[cfmt].StoryIds.Length > 0)
               break;
            }

         len--;
         }

      // Without word wrap, a single-format line containing a tab has ExpandCfmt called on it.
      if (!ter.TerArg.WordWrap && ter.text[line].fmt == null)
         {
         for (pos = 0; pos < len; pos++)
            if (chars[pos] == '\t')
               break;
         if (pos != len)
            ExpandCfmt(line);
         }

      // TempCfmt is the per-character format array used for drawing. It points at the line's own
      // array unless a copy replaces it below.
      if (ter.text[line].fmt != null)
         ter.TempCfmt = ter.text[line].fmt;

      if (ter.TerArg.WordWrap && len > 0 && !ter.ShowParaMark
            && True(ter.text[line].flags & 536873089))
         {
         ter.ExpandLineFmt = true;
         }

      // Complex script comes from TerFlags2 bits 12582912 or mbcs. With marks shown and line flags
      // 2177, the formats are copied into LineCfmt, one entry longer than len.
      complexScript = True(ter.TerFlags2 & 12582912) || ter.mbcs;
      if (complexScript && ter.TerArg.WordWrap && len > 0 && ter.ShowParaMark && True(ter.text[line].flags & 2177))
         {
         if (ter.text[line].fmt != null)
            {
            ter.LineCfmt = new ushort[len+1];
            for (pos = 0; pos < len; pos++)
               ter.LineCfmt[pos] = ter.text[line].fmt[pos];
            ter.TempCfmt = ter.LineCfmt;
            }
         ter.ExpandLineFmt = true;
         }
      if (ter.ScrRtl)
         {
         ter.ExpandLineFmt = true;
         }

      if (!ter.ExpandLineFmt && len > 0 && ter.ShowParaMark
            && (chars[len-1] == ter.ParaChar || chars[len-1] == ter.CellChar || chars[len-1] == 15))
         {
         if (ter.text[line].fmt == null)
            cfmt = ter.text[line].UniFmt;
         else cfmt = ter.text[line].fmt[len-1];

         if (ter.TerFont[cfmt].CharSet > 1)
            ter.ExpandLineFmt = true;
         }

      // For a single-format line, LineCfmt repeats UniFmt for every character, so later code can
      // index formats per position.
      if (ter.ExpandLineFmt && ter.text[line].fmt == null)
         {
         ter.LineCfmt = new ushort[len+1];
         for (pos = 0; pos < len; pos++)
            ter.LineCfmt[pos] = ter.text[line].UniFmt;
         ter.TempCfmt = ter.LineCfmt;
         }

      if (ter.ExpandLineFmt || ter.text[line].fmt != null)
         {
         ter.LineText = new char[len+1];
         for (pos = 0; pos < len; pos++)
            {
            if (chars[pos] == 23)
               ter.LineText[pos] = '-';
            else if (chars[pos] == 14)
               ter.LineText[pos] = ' ';
            else if (chars[pos] == 6)
               {
               if (ter.ShowParaMark)
                  ter.LineText[pos] = '¬';
               else if (pos == len-1)
                  ter.LineText[pos] = '-';
               else ter.LineText[pos] = chars[pos];
               ter.HasOptionalHyph = true;
               }
            else if (chars[pos] == 28)
               {
               if (ter.ShowParaMark)
                  ter.LineText[pos] = '\u0095';
               else ter.LineText[pos] = chars[pos];
               }
            else ter.LineText[pos] = chars[pos];
            }

         chars = ter.LineText;

         // A shown mark at the end of a complex-script line is given its own font: Arial, or
         // Symbol under the TerFlags2 bits. For character 15 with Symbol, the size drops by 3
         // points when above 3. For example, 240 twips is 12 pt, and 9 pt is passed back as 180
         // twips.
         if (complexScript && ter.ShowParaMark && len > 0 && (chars[len - 1] == ter.ParaChar || chars[len - 1] == ter.CellChar || chars[len - 1] == 15))
            {
            cfmt = ter.TempCfmt[len-1];
            string fontName = "Arial";
            int itemSize = ter.TerFont[cfmt].TwipsSize/20;
            bool needFontChange = false;

            if (complexScript)
               {
               if (chars[len - 1] == ter.ParaChar && True(ter.TerFlags2 & 4194304))
                  fontName = "Symbol";

               if (chars[len - 1] == 15 && True(ter.TerFlags2 & 8388608))
                  {
                  fontName = "Symbol";
                  if (itemSize > 3)
                     itemSize = itemSize - 3;
                  }
               needFontChange = true;
               }

            if (needFontChange)
               {
               // If TempCfmt still refers to the line's own array, it is cloned first so replacing
               // the last entry does not alter the stored formatting.
               if (ter.TempCfmt == ter.text[line].fmt)
                  ter.TempCfmt = ter.LineCfmt = (ushort[])ter.text[line].fmt.Clone();
               ter.TempCfmt[len-1] = (ushort)GetNewFont(gr, cfmt, fontName, itemSize*20, 0, ter.TerFont[cfmt].TextColor, ter.TerFont[cfmt].TextBkColor,
                     ter.TerFont[cfmt].UlineColor, 0, 0, 0, 1, 0, 0, 0, 0, null, 0, 0, 0, ter.TerFont[cfmt].TextAngle);
               }
            }
         }

      // Character widths are computed for the line; right-to-left lines also get screen segments
      // from GetLineSeg, whose count goes into TotalScrSeg.
      ter.pLineCharWidth = GetLineCharWidth(line);
      ter.pScrSeg = null;

      int curScrSeg = 0;
      if (ter.ScrRtl)
         ter.pScrSeg = GetLineSeg(line, ter.pLineCharWidth, out curScrSeg, ter.RowX[rowOffset + row]);
      ter.TotalScrSeg = curScrSeg;
      hlBeg = hlEnd = -1;
      ter.FullCellHilight = false;

      // Type 1 highlights the whole line (0 to 9999). Type 2 highlights middle lines fully, the
      // first line from begCol and the last up to endCol. hlEnd is raised to hlBeg if smaller.
      // Table lines switch to full-cell highlight when the table is highlighted, the block spans
      // cells, or firstSelected is set.
      if (ter.HilightType != 0 && line >= begRow && line <= endRow && LineSelected(line))
         {
         if (ter.HilightType == 1)
            {
            hlBeg = 0;
            hlEnd = 9999;
            }
         else if (ter.HilightType == 2)
            {
            if (line > begRow && line < endRow)
               { hlBeg = 0; hlEnd = len; }
            else if (line == begRow && line == endRow)
               { hlBeg = begCol; hlEnd = endCol; }
            else if (line == begRow)
               { hlBeg = begCol; hlEnd = len; }
            else { hlBeg = 0; hlEnd = endCol; }

            if (ter.text[line].cid > 0 && tableHilighted)
               ter.FullCellHilight = true;
            if (line <= endRow && ter.text[line].cid > 0 && !sameCell)
               ter.FullCellHilight = true;
            if (firstSelected && ter.text[line].cid > 0)
               ter.FullCellHilight = true;
            }
         if (hlEnd < hlBeg)
            hlEnd = hlBeg;
         }

      // With marks hidden and no characters trimmed, a line flagged 129 drops its last character
      // when that character has a non-white background. This is skipped when TerFlags7 bit 16384
      // is set.
      if (len > 0 && !ter.ShowParaMark && len == ter.text[line].len
         && True(ter.text[line].flags & 129) && False(ter.TerFlags7 & 16384)
         && ter.TempCfmt != null && !IsSameColor(ter.TerFont[ter.TempCfmt[len-1]].TextBkColor, TerConst.CLR_WHITE))
         len--;

      // NextX starts at the row's absolute text x. The code after DisplayText compares it with
      // frameRight and BoxRight to fill the rest of the row.
      ter.NextX = frameLeft+ter.RowX[rowOffset + row];

      // An indented row has its left margin blanked, in highlight colour for a highlighted type 1
      // line. A shaded paragraph is blanked only to its box edge, and the span up to the text is
      // then filled with the paragraph shading, which is reset afterwards.
      if (ter.RowX[rowOffset + row] > 0)
         {
         rect.left = frameLeft;
         rect.top = ter.RowY[rowOffset + row];
         if (paraShaded)
            rect.right = paraLeft-TwipsToScrX(50+ter.ParaBoxSpaceRight);
         else rect.right = ter.NextX;
         rect.bottom = ter.RowY[rowOffset + row+1];

         if (ter.HilightType == 1 && hlBeg >= 0)
            colorType = 'H';
         else colorType = 'T';
         SetColor(gr, colorType, 0);
         ter.CurFmtId = 0;

         WriteSpaceRect(gr, rect);

         if (paraShaded && ter.NextX > rect.right)
            {
            rect.left = rect.right;
            rect.right = ter.NextX;
            ter.ParaShading = shading;
            ter.ParaBackColor = bkColor;
            SetColor(gr, colorType, 0);
            WriteSpaceRect(gr, rect);
            ter.ParaShading = 0;
            ter.ParaBackColor = TerConst.CLR_WHITE;
            }
         }

      // TerOpFlags2 bit 256 is set only while the bullet is drawn, placed at NextX minus
      // bulletIndent plus bulletOffset, below the space before.
      ter.TerOpFlags2 |= 256;
      if (ter.bullet)
         DrawBullet(gr, line, pfmt, ter.NextX-bulletIndent+bulletOffset, rowTop+ter.SpaceBef, baseLine, true);
      ResetTerOpFlag2(256);

      ter.NextTab = 0;
      ter.NextSpace = 0;
      ter.ParaShading = shading;
      ter.ParaBackColor = bkColor;

      if (ter.SectLine >= 0)
         DrawSectLineNbr(gr, line-ter.frame[ter.CurFrame].PageFirstLine, frameLeft+ter.frame[ter.CurFrame].SpaceLeft, rowTop+ter.SpaceBef, baseLine, true);

      // If any drawn character has a non-white background, DisplayText runs twice, with
      // TerOpFlags3 bit 1 and then bit 2. NextX, NextTab and NextSpace are restored between passes
      // so both start at the same position.
      bool drawCharsTwice = false;
      if (ter.TempCfmt != null)
         {
         for (idx = 0; idx < len; idx++)
            {
            if (!IsSameColor(ter.TerFont[ter.TempCfmt[idx]].TextBkColor, TerConst.CLR_WHITE))
               {
               drawCharsTwice = true;
               break;
               }
            }
         }

      ResetTerOpFlag3(3);
      if (drawCharsTwice)
         {
         int tmpNextX = ter.NextX;
         int tmpNextTab = ter.NextTab;
         int tmpNextSpace = ter.NextSpace;

         ter.TerOpFlags3 |= 1;
         // The boolean argument is true only when no trailing mark was set aside and the paragraph
         // is not shaded.
         DisplayText(gr, 0, rowTop, ter.RowHeight[rowOffset + row] + boxGap, baseLine, chars, len, line, lastChar == (char)0 && !paraShaded, 'T');
         ResetTerOpFlag3(1);

         ter.NextX = tmpNextX;
         ter.NextTab = tmpNextTab;
         ter.NextSpace = tmpNextSpace;

         ter.TerOpFlags3 |= 2;
         DisplayText(gr, 0, rowTop, ter.RowHeight[rowOffset + row] + boxGap, baseLine, chars, len, line, lastChar == (char)0 && !paraShaded, 'T');
         ResetTerOpFlag3(2);
         }
      else
         DisplayText(gr, 0, rowTop, ter.RowHeight[rowOffset + row] + boxGap, baseLine, chars, len, line, lastChar == (char)0 && !paraShaded, 'T');

      if (True(ter.text[line].flags2 & 192) || IsTrackChangePara(ter.text[line].pfmt))
         DrawTrackingLine(gr, frameLeft+ter.frame[ter.CurFrame].SpaceLeft, rowTop+ter.SpaceBef, ter.RowHeight[rowOffset+row]);

      if (True(ter.text[line].flags2 & 2048))
         DrawLeftLine(gr, frameLeft+ter.frame[ter.CurFrame].SpaceLeft, rowTop+ter.SpaceBef, ter.RowHeight[rowOffset+row]);

      // The highlight span is saved for the line unless the whole cell is highlighted instead.
      if (hlBeg >= 0 && hlEnd > 0 && !ter.FullCellHilight)
         SaveHlLine(gr, line, hlBeg, hlEnd, rowTop, (ter.RowHeight[rowOffset + row] + ter.SpaceBef + ter.SpaceAft));

      // For a shaded paragraph, the space from NextX to BoxRight plus right box spacing is filled
      // with shading still active; BoxRight is capped at frameRight in page mode. The rest of the
      // row up to frameRight is then cleared without shading.
      if ((ter.NextX < frameRight || rtl) && paraShaded)
         {
         int extra =TwipsToScrX(ter.ParaBoxSpaceRight);
         if (ter.TerArg.PageMode && ter.BoxRight > frameRight)
            ter.BoxRight = frameRight;
         if (ter.NextX < ter.BoxRight+extra)
            {
            SetColor(gr, 'T', 0);
            ClearEOL(gr, ter.NextX, rowTop, ter.BoxRight+extra, ter.RowHeight[rowOffset+row]+ter.SpaceBef+ter.SpaceAft+boxGap, false);
            ter.NextX = ter.BoxRight+extra;
            }
         ter.ParaShading = 0;
         ter.ParaBackColor = TerConst.CLR_WHITE;
         SetColor(gr, 'T', 0);
         ClearEOL(gr, ter.NextX, rowTop, frameRight, ter.RowHeight[rowOffset+row]+ter.SpaceBef+ter.SpaceAft, false);
         }

      else if ((ter.NextX < frameRight || rtl) && lastChar > (char)0)
         {
         int ycenter = rowTop+(ter.RowHeight[rowOffset+row]+ter.SpaceBef+ter.SpaceAft)/2;
         ClearEOL(gr, ter.NextX, rowTop, frameRight, ter.RowHeight[rowOffset+row]+ter.SpaceBef+ter.SpaceAft+boxGap, false);
         if (lastChar == (char)20)
            WriteBreakLine(gr, ter.MsgString[146], ter.NextX, ycenter,
               ter.TerArg.PageMode ? frameRight-ter.NextX : ter.TerWinWidth-ter.NextX, null);
         ter.NextX = frameRight;
         }

      if (ter.SectLine >= 0)
         DrawSectLineNbr(gr, line-ter.frame[ter.CurFrame].PageFirstLine, frameLeft+ter.frame[ter.CurFrame].width, rowTop+ter.SpaceBef, baseLine, false);
      DrawLineSymbols(gr, ter.CurFrame, line, frameLeft+ter.frame[ter.CurFrame].SpaceLeft, rowTop+ter.SpaceBef, baseLine);
      }

   // Rotation is undone before the frame borders are drawn unrotated.
   if (ter.ScrFrameAngle > 0 && TerConst.OSCanRotate)
      FrameNoRotateDC(gr);
   ter.ScrFrameAngle = 0;
   }

ter.ScrRtl = false;
border = ter.frame[ter.CurFrame].border;

// Frame borders are drawn when border bits 15 are set and frame flag 8 is clear. A separate box
// frame is drawn under flag 8388608, and column lines under flag 4194304.
if (True(border & 15) && False(ter.frame[ter.CurFrame].flags & 8))
   DrawAllFrameBorder(gr, ter.CurFrame);

if (ter.frame[ter.CurFrame].BoxFrame != ter.CurFrame && True(ter.frame[ter.CurFrame].flags & 8388608))
   DrawAllFrameBorder(gr, ter.frame[ter.CurFrame].BoxFrame);

if (True(ter.frame[ter.CurFrame].flags & 4194304))
   DrawLineBetCol(gr, ter.CurFrame, 0, 0);

// All shared drawing state is returned to defaults so later drawing starts clean. SectLine is set
// to -1, and the per-line buffers and segment data are released.
ter.TextBorder = 0;
ter.ParaBoxColor = TerConst.CLR_AUTO;
ter.BoxLeft = ter.BoxRight = ter.FrameCellId = ter.FrameRowId = ter.FrameHeight = ter.FrameShading = 0;
ter.ParaShading = 0;
ter.SpaceBef = ter.SpaceAft = ter.TsFrameY = ter.ScrYOffset = 0;
ter.CharBoxLeft = ter.CharBoxRight = ter.bullet = ter.FullCellHilight = ter.EnableTransparent = ter.transparent = ter.ShadeBegin = ter.ShadeEnd = false;
ter.CommentBegin = ter.CommentEnd = false;

ter.HilightType = saveHilightType;
ter.CurPfmt = 0;
ter.TabFlags = 0;
ter.FrameBkColor = ter.ParaBackColor = TerConst.CLR_WHITE;
ter.ParaBoxSpaceLeft = ter.ParaBoxSpaceRight = 20;
ter.ParaBoxSpaceTop = ter.ParaBoxSpaceBot = 0;
ter.PaintFrameFlags = 0;
ter.ExpandLineFmt = false;

ter.ScrRtl = false;
ter.pLineCharWidth = null;
ter.pScrSeg = null;
ter.TotalScrSeg = ter.CurScrSeg = 0;
ter.LineText = null;
ter.LineCfmt = null;
ter.SectLine = -1;
}  /* PaintRows */

}
}  // namespace CalvoTia.TE
