/*
 * Converts the editor's text lines, table cells and sections into WordprocessingML parts, gathered
 * in in-memory XML buffers and then compressed and zipped. XmlWrite sets up the buffers, has each
 * part written, closes every still-open block in the buffer that owns it, then compresses and
 * zips. WriteXmlRange walks a line range and sends each stretch to header/footer, table, paragraph
 * or run writers. WriteXmlTable calls WriteXmlRange back for each cell's lines, so tables nest to
 * any depth. SetXmlColSpan builds the shared column grid that WriteXmlTable and WriteXmlRowProps
 * use for spans and row offsets.
 */
#define NOLOGPIXELS
#define PIC_BMPS_ONLY
#define NOENUMFONTS
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using i32 = System.Int32;
using u32 = System.UInt32;
using u8 = System.Byte;
using i8 = System.SByte;
using tern;
using tcc = tern.ssfunc;
using tc = tern.ternc;
using ste = tern.sted;
using tr = tern.treg;

namespace CalvoTia.TE {
  ///<summary>Tern XMO class</summary>
  internal partial class CXmo:COp {

    /// <summary>
    /// Buffer type codes; XmlWrite matches XMLBUF_RELS against XmlBuf[i].type to find relationship
    /// buffers still open at the end.
    /// </summary>
    internal const int XMLBUF_DOC = 0;
    internal const int XMLBUF_CONTENT_TYPE = 1;
    internal const int XMLBUF_RELS = 2;
    internal const int XMLBUF_BINARY = 3;
    internal const int XMLBUF_HDR = 4;
    internal const int XMLBUF_FTR = 5;
    internal const int XMLBUF_FNOTE = 6;
    internal const int XMLBUF_ENOTE = 7;
    internal const int XMLBUF_OTHER = 8;

    /// <summary>
    /// Each flag is a separate bit, so several can be OR-ed into one int and tested on their own.
    /// </summary>
    internal const int XMOFLAG_IN_DELTEXT = 0x0001;
    internal const int XMOFLAG_IN_RUN_SMARTTAG = 0x0002;
    internal const int XMOFLAG_IN_PARA_SMARTTAG = 0x0004;
    internal const int XMOFLAG_IN_NOTETEXT = 0x0008;

    internal const int XMOFLD_INST = 1;
    internal const int XMOFLD_RESULT = 2;

    internal CXmo(Tern Tern):base(Tern) {

    } //end method CXmo()

    /// <summary>
    /// Returns true on every path shown; the row/column arguments bound the body text passed to
    /// WriteXmlRange.
    /// </summary>
    internal bool XmlWrite(tc.ClsRtfOut rtf, i32 WriteBegRow, i32 WriteBegCol, 
                           i32 WriteEndRow, i32 WriteEndCol) {
      BinaryWriter OldBinFile;
      i32 i;
      i32 OldType, OldBufLen, OldBufIndex;
      i32 CurBuf;
      i32 z;
      byte[] OldByteBuf;

      // The caller's output state is saved because the XML is gathered with output mode 1 and no
      // file or byte buffer; all five values are put back before DoZip runs.
      OldBinFile = rtf.bFile;
      OldType = rtf.output;
      OldByteBuf = rtf.ByteBuf;
      OldBufLen = rtf.BufLen;
      OldBufIndex = rtf.BufIndex;
      rtf.output = 1;
      rtf.bFile = null;
      rtf.ByteBuf = null;
      rtf.BufLen = rtf.BufIndex = 0;
      rtf.TextLen = 0;
      rtf.ByteText = new byte[1001];

      // Clears the saved mark on all four header and four footer variants of every section before
      // any part is written.
      for (i = 0; i < e.TotalSects; i++) {
        e.TerSect1[i].hdr.saved = e.TerSect1[i].fhdr.saved = e.TerSect1[i].lhdr.saved = 
          e.TerSect1[i].rhdr.saved = false;
        e.TerSect1[i].ftr.saved = e.TerSect1[i].fftr.saved = e.TerSect1[i].lftr.saved = 
          e.TerSect1[i].rftr.saved = false;
      } //end for (i = 0; i < e.TotalSects; i++)

      // Every story's RtfId starts at zero for this export.
      for (i = 0; i < e.TotalStories; i++)
        e.story[i].RtfId = 0;

      // Allocates MaxXmlBufs + 1 slots, six in all; TotalXmlBufs 0 and CurXmlBuf -1 mean no buffer
      // is in use yet.
      rtf.MaxXmlBufs = 5;
      rtf.XmlBuf = new tc.ClsXmlBuf[rtf.MaxXmlBufs + 1];
      for (i = 0; i < rtf.MaxXmlBufs + 1; i++) {
        rtf.XmlBuf[i] = new tc.ClsXmlBuf();
      } //end for (i = 0; i < rtf.MaxXmlBufs + 1; i++)
      rtf.TotalXmlBufs = 0;
      rtf.CurXmlBuf = -1;
      // -1 means no frame-object line seen yet; WriteXmlRange records the first one it meets.
      rtf.DrawObjectBeginLine = -1;

      // The main document and content-types buffers are set up before the other parts, which write
      // using rtf.DocumentIdx.
      CurBuf = InitXmlMainDoc(rtf);
      InitXmlContentTypes(rtf);
      WriteXmlAppProps(rtf);
      WriteXmlCoreProps(rtf);
      WriteXmlTopRels(rtf);
      WriteXmlSettings(rtf, rtf.DocumentIdx);
      WriteXmlWebSettings(rtf, rtf.DocumentIdx);
      WriteXmlFontTable(rtf, rtf.DocumentIdx);
      WriteXmlStylesheet(rtf, rtf.DocumentIdx);
      WriteXmlNumbering(rtf, rtf.DocumentIdx);

      WriteXmlRange(rtf, rtf.DocumentIdx, WriteBegRow, WriteBegCol, WriteEndRow, 
                    WriteEndCol, 0, 0);

      // A field still open after the last body line is closed here, before the section properties
      // follow it.
      if (rtf.FieldStatus != 0)
        CheckXmlFieldEnd(rtf, -1, 0);

      // The final section properties come from the section of the last line; an empty document
      // writes none.
      if (e.TotalLines > 0) {
        z = GetSection(e.TotalLines - 1);
        WriteXmlSectProps(rtf, z);
      } //end if (e.TotalLines > 0)

      if (rtf.HasComments)
        WriteXmlCommentData(rtf, rtf.DocumentIdx);

      // Each block must be closed in the buffer that opened it, so SwitchXmlBuf comes before every
      // CloseXmlBlock, and IsOpen is cleared so the buffer counts as finished. Only relationship
      // buffers still open are closed.
      for (i = 0; i < rtf.TotalXmlBufs; i++) {
        if (rtf.XmlBuf[i].type == XMLBUF_RELS && rtf.XmlBuf[i].IsOpen) {
          SwitchXmlBuf(rtf, i);
          CloseXmlBlock(rtf, "Relationships");
          rtf.XmlBuf[i].IsOpen = false;
        } //end if (...)
      } //end for (...)

      // Footnote and endnote buffers are closed only when their index is positive.
      if (rtf.FNoteIdx > 0) {
        SwitchXmlBuf(rtf, rtf.FNoteIdx);
        CloseXmlBlock(rtf, "w:footnotes");
        rtf.XmlBuf[rtf.FNoteIdx].IsOpen = false;
      } //end if (rtf.FNoteIdx > 0)
      if (rtf.ENoteIdx > 0) {
        SwitchXmlBuf(rtf, rtf.ENoteIdx);
        CloseXmlBlock(rtf, "w:endnotes");
        rtf.XmlBuf[rtf.ENoteIdx].IsOpen = false;
      } //end if (rtf.ENoteIdx > 0)

      SwitchXmlBuf(rtf, rtf.ContentIdx);
      CloseXmlBlock(rtf, "Types");
      rtf.XmlBuf[rtf.ContentIdx].IsOpen = false;

      // w:body is closed before w:document to keep the nesting.
      SwitchXmlBuf(rtf, rtf.DocumentIdx);
      CloseXmlBlock(rtf, "w:body");
      CloseXmlBlock(rtf, "w:document");
      rtf.XmlBuf[rtf.DocumentIdx].IsOpen = false;

      // Compression runs only after every buffer has been closed.
      CompressXmlBufs(rtf);

      rtf.output = OldType;
      rtf.bFile = OldBinFile;
      rtf.ByteBuf = OldByteBuf;
      rtf.BufLen = OldBufLen;
      rtf.BufIndex = OldBufIndex;

      DoZip(rtf);
      return (true);
    } //end function XmlWrite

    /// <summary>
    /// Returns true on every path shown.
    /// </summary>
    internal bool WriteXmlRange(tc.ClsRtfOut rtf, i32 CurBuf, i32 BegLine, i32 BegCol, 
                                i32 EndLine, i32 EndCol, i32 ParaFID, i32 ParentCell) {
      // (BegCol, EndCol): Begin and end cp within lines BegLine and EndLine
      i32 line, XmlOldBuf;
      i32 NextLine, TableLine, ParaLine;
      i32 ExcessChar= 0;

      // The caller's buffer is saved and reselected at the end, so a nested call from
      // WriteXmlTable leaves the caller writing where it was.
      XmlOldBuf = rtf.CurXmlBuf;
      SwitchXmlBuf(rtf, CurBuf);

      line = BegLine;
      while (line <= EndLine) {
        // EndLine may lie past the text; the walk stops at the last line.
        if (!(line < e.TotalLines)) {
          break; //end of text
        }
        // Lines whose paragraph format has pflags bit 128 are skipped.
        if (True(e.PfmtId[e.text[line].pfmt].pflags & 128)) {
          line++;
          continue; //this is a snipped line
        }
        // Lines in a paragraph frame other than the one being written are skipped when the frame
        // holds a shape or picture, or is a frame object.
        if (e.text[line].fid > 0 && e.text[line].fid != ParaFID) {
          i32 PFID = e.text[line].fid; //paraframe
          if (e.ParaFrame[PFID].ShapeType > 0 || e.ParaFrame[PFID].pict > 0) {
            line++; //we do nothing here
            continue;
          } //end if (...)
          if (True(e.ParaFrame[PFID].flags & PARA_FRAME_OBJECT)) {
            // Only the first frame-object line is kept, since the field is set only while it is
            // still negative.
            if (rtf.DrawObjectBeginLine < 0)
              rtf.DrawObjectBeginLine = line;
            line++;
            continue;
          } //end if (True(e.ParaFrame[PFID].flags & PARA_FRAME_OBJECT))
        } //end if (e.text[line].fid > 0 && e.text[line].fid != ParaFID)
        // Header/footer text lies between two lines carrying the same header/footer flag bits; the
        // search finds the closing one.
        if (True(e.text[line].flags & LFLAG_HDRS_FTRS)) {
          i32 flags = e.text[line].flags & LFLAG_HDRS_FTRS;
          for (NextLine = line + 1; NextLine <= EndLine; NextLine++) {
            if ((e.text[NextLine].flags & LFLAG_HDRS_FTRS) == flags)
              break;
          } //end for (...)
          // Adjacent markers write nothing. With no closing marker NextLine becomes EndLine + 1,
          // and the increment below ends the loop.
          if (NextLine > line + 1)
            WriteXmlHdrFtr(rtf, line, NextLine);
          line = NextLine;
        } else { //end if (True(e.text[line].flags & LFLAG_HDRS_FTRS))
          i32 aTableLine;
          aTableLine = XmlTableBegins(rtf, line, ParentCell, e.text[line].fid);
          TableLine = aTableLine;
          // A table is written only if it ends within EndLine; otherwise the line is tried as a
          // paragraph or as runs.
          if (aTableLine >= 0 && TableLine <= EndLine) {
            WriteXmlTable(rtf, line, TableLine, ParentCell, e.text[line].fid);
            line = TableLine;
          } else if ((ParaLine = XmlParaBegins(rtf, line, out ExcessChar)) >= 0) {
            WriteXmlPara(rtf, line, ParaLine, ExcessChar);
            line = ParaLine;
          } else {
            // The start column applies only to the first line of the range; WriteXmlRuns returns
            // the last line it consumed.
            line = WriteXmlRuns(rtf, line, (line == BegLine ? BegCol : 0), 
                                EndLine, EndCol);
          } //end if (TableLine >= 0 && TableLine <= EndLine) else
        } //end block
        // Every branch leaves line on the last line it used, so this step moves to the next
        // unhandled line.
        line++;
      } //end while (line <= EndLine)

      SwitchXmlBuf(rtf, XmlOldBuf);
      return (true);
    } // end method WriteXmlRange

    /// <summary>
    /// Returns the last line of a table starting at BegLine at one level below ParentCell, or -1
    /// when BegLine does not start such a table.
    /// </summary>
    internal i32 XmlTableBegins(tc.ClsRtfOut rtf, i32 BegLine, i32 ParentCell, i32 ParaFID) {
      i32 line;
      i32 cell0, row0, BegRow;
      i32 RowWidth;
      i32 ReturnLine;
      i32 level, tablelevel= 0;
      i32 row = -1;

      cell0 = e.text[BegLine].cid;
      // Not a table start if the line is outside any cell or still in the parent's own cell.
      if (cell0 == 0 || cell0 == ParentCell)
        return (-1);

      // Top-level tables are level 0; a nested table is one level below its parent cell.
      if (ParentCell == 0)
        level = 0;
      else
        level = e.cell[ParentCell].level + 1;
      if (e.cell[cell0].level < level)
        return (-1);

      BegRow = e.cell[cell0].row;
      RowWidth = GetXmlRowWidth(rtf, BegRow);
      // tablelevel is read only when ParentCell > 0, to find lines that return to the parent's
      // level.
      tablelevel = e.cell[ParentCell].level;
      for (line = BegLine + 1; line < e.TotalLines; line++) {
        if (e.text[line].fid != ParaFID)
          break;
        cell0 = e.text[line].cid;
        // The table ends at the first line outside its frame, outside any cell at top level, or
        // back at the parent's level when nested.
        if (ParentCell == 0 && cell0 == 0)
          break;
        if (ParentCell > 0 && e.cell[cell0].level == tablelevel)
          break;
        // The row is taken from the line's own cell when it sits at the target level and passes
        // LineInfo(line, 32); otherwise LevelCell supplies the enclosing cell at that level.
        if (e.cell[cell0].level == level && LineInfo(line, 32)) {
          row0 = e.cell[cell0].row;
        } else {
          cell0 = LevelCell(level, line);
          row0 = e.cell[cell0].row;
        } //end if (...) else
        // row starts at -1, so the first line only records its row; when a later line moves to
        // another row and the row just left has no NextRow, that row was the last one.
        if (row0 != BegRow && row0 != row && row > 0) { //row > 0: row already set
          if (e.TableRow[row].NextRow <= 0)
            break; //last row of the table
        } //end if (row0 != BegRow && row0 != row && row > 0)
        row = row0;
      } // line for loop
      ReturnLine = line - 1;
      return (ReturnLine);
    } //end function XmlTableBegins

    /// <summary>
    /// Writes w:tbl with its properties and grid, then one w:tr per row and one w:tc per cell; cell
    /// content goes through WriteXmlRange.
    /// </summary>
    internal bool WriteXmlTable(tc.ClsRtfOut rtf, i32 BegLine, i32 EndLine, 
                         i32 ParentCell, i32 ParaFID) {
      i32 line, row, row1, level= 0, tablelevel= 0;
      i32 ColCount, TblIndent= 0;
      i32 TblWidth;
      i32 PrevRow = -1;
      i32 PrevCell = -1;
      i32 cell0;
      int RowFirstCell;
      i32 CellStartLine = BegLine;
      i32[] ColWidths = new i32[1000];
      i32 ColWidthsIndex = 0;

      cell0 = e.text[BegLine].cid;
      if (ParentCell == 0) {
        if (e.cell[cell0].level == 0)
          RowFirstCell = cell0;
        else
          RowFirstCell = LevelCell(0, BegLine);
      } else {
        tablelevel = e.cell[ParentCell].level;
        level = tablelevel + 1;
        RowFirstCell = LevelCell(level, BegLine);
      } //end if (ParentCell == 0)
      // With no cell at the target level nothing is written, yet true is returned.
      if (RowFirstCell == 0)
        return (true);
      row = e.cell[RowFirstCell].row;

      OpenXmlBlock(rtf, "w:tbl", true);
      // TblWidth is the sum of the grid column widths, not of any single row.
      SetXmlColSpan(row, out ColCount, ColWidths, out TblIndent);
      TblWidth = 0;
      for (i32 i = 0; i < ColCount; i++)
        TblWidth += ColWidths[i];

      // Table-level properties use the first row as both the row and the base for comparison.
      WriteXmlRowProps(rtf, row, row, TblWidth, ColCount, ColWidths, TblIndent, 
                       true, false, false);
      if (OpenXmlBlock(rtf, "w:tblGrid", true)) {
        for (i32 i = 0; i < ColCount; i++) {
          WriteXmlTagInt(rtf, "w:gridCol", "w:w", ColWidths[i], true);
        } //end for
        CloseXmlBlock(rtf, "w:tblGrid");          
      } //end if (...)

      // The content of a cell is written only when a later line moves to another cell, or after
      // the loop, because its last line is not known earlier.
      for (line = BegLine; line <= EndLine; line++) {
        cell0 = e.text[line].cid;
        if (e.cell[cell0].level != level)
          cell0 = LevelCell(level, line);
        if (cell0 == 0) {
          break;
        }
        row1 = e.cell[cell0].row;
        // if EOR
        if (line > BegLine) {
          if (PrevCell != cell0) {
            i32 RangeEndLine = line - 1;
            // A final line that passes LineInfo(…, 32) is not written as cell content.
            if (LineInfo(RangeEndLine, 32))
              RangeEndLine--;
            // Passing the cell at this level as ParentCell lets XmlTableBegins find tables nested
            // inside the cell.
            WriteXmlRange(rtf, rtf.CurXmlBuf, CellStartLine, 0, 
                          RangeEndLine, e.text[RangeEndLine].len, ParaFID, 
                          LevelCell(level, CellStartLine));
            // The cell gets an empty paragraph holding an empty run when its content does not end
            // on a line passing LineInfo(…, 16), or ends at another level.
            if ((!LineInfo(RangeEndLine, 16)) ||
                e.cell[e.text[RangeEndLine].cid].level != level) {
              if (OpenXmlBlock(rtf, "w:p", true)) {
                // hmmm... sometimes we need a run (even empty) for the cell to be correct
                if (OpenXmlBlock(rtf, "w:r", true))
                  CloseXmlBlock(rtf, "w:r");
                CloseXmlBlock(rtf, "w:p");          
              } // end if (OpenXmlBlock(...
            } //end if ()
            CloseXmlBlock(rtf, "w:tc");
            PrevCell = -1;
          } //end if (PrevCell != cell0)
          // The row is closed after its last cell, so w:tc always closes inside w:tr.
          if (PrevRow != row1) {
            CloseXmlBlock(rtf, "w:tr");
            PrevRow = -1;
          } //end if (PrevRow != row1)
        } //end if (line > BegLine)
        // EndLine can only close open blocks; no row or cell is opened on it.
        if (line < EndLine) {
          if (PrevRow == -1) {
            OpenXmlBlock(rtf, "w:tr", true);
            // Row-level table overrides are compared against the table's first row, then the row's
            // own properties follow.
            WriteXmlRowProps(rtf, row1, row, TblWidth, ColCount, ColWidths, TblIndent, 
                             false, true, false);
            WriteXmlRowProps(rtf, row1, row, TblWidth, ColCount, ColWidths, TblIndent, 
                             false, false, true);
            PrevRow = row1;
            ColWidthsIndex = 0;
          } //end if (PrevRow == -1)
          if (PrevCell == -1) {
            // Span: grid widths from ColWidthsIndex are taken off the cell width until 15 or less
            // is left. Example: grid [1000, 2000, 1500], cell 3000 → 2000 → 0, so it spans 2 and
            // the next cell starts at column 2.
            i32 MinWidth= 15, i;
            i32 width = e.cell[cell0].width;
            for (i = 0; ColCount - ColWidthsIndex > 0; ) {
              if (width <= MinWidth)
                break;
              width -= ColWidths[ColWidthsIndex + i];
              i++;
              if (i >= ColCount - ColWidthsIndex)
                break;
            } //end for (...)
            // The span is kept between 1 and ColCount.
            if (i > ColCount)
              i = ColCount;
            if (i < 1)
              i = 1;
            OpenXmlBlock(rtf, "w:tc", true);
            WriteXmlCellProps(rtf, cell0, i);
            PrevCell = cell0;
            CellStartLine = line;
            ColWidthsIndex += i;
          } //end if (PrevCell == -1)
        } //end if (line < EndLine)
      } //end for (line = BegLine; line <= EndLine; line++)
      // The last open cell holds lines up to the one where the loop stopped.
      if (PrevCell != -1) {
        i32 RangeEndLine = line - 1;
        if (LineInfo(RangeEndLine, 32))
          RangeEndLine--;
        WriteXmlRange(rtf, rtf.CurXmlBuf, CellStartLine, 0, 
                      RangeEndLine, e.text[RangeEndLine].len, ParaFID, 
                      LevelCell(level, CellStartLine));
        CloseXmlBlock(rtf, "w:tc");
      } //end if (PrevCell != -1)
      if (PrevRow != -1)
        CloseXmlBlock(rtf, "w:tr");
      CloseXmlBlock(rtf, "w:tbl");
      return (true);
    } //end function WriteXmlTable

    /// <summary>
    /// Builds one column grid for all rows in the NextRow chain from FirstRow and sets each cell's
    /// ColSpan. Edges within 15 of each other count as the same edge.
    /// </summary>
    internal bool SetXmlColSpan(i32 FirstRow, out i32 pColCount, i32[] pColWidths, out i32 TblIndent) {
      // ColCount < 1000 is due to precaution
      i32 cell0, row, i, j, n, ri, wi;
      i32[] LeftOffsets = new int[1001];
      i32[] FirstWidths = new i32[1001];
      i32 LeftOffset, ColCount, MinWidth;
      const i32 MAX_MINWIDTH= 15;

      MinWidth = MAX_MINWIDTH;
      TblIndent = 0;

      // first we look for smallest first col indent
      TblIndent = Int32.MaxValue;
      // The table indent is the smallest row indent; all grid offsets are measured from it.
      for (row = FirstRow; row > 0; row = e.TableRow[row].NextRow) {
        if (e.TableRow[row].indent < TblIndent)
          TblIndent = e.TableRow[row].indent;
      }
      LeftOffsets[0] = TblIndent;
      ColCount = 1;
      // get all col left edges
      n = FirstRow;
      // Each cell's left edge is its row indent plus the widths of the cells before it.
      for (row = FirstRow; row > 0; row = e.TableRow[row].NextRow) {
        LeftOffset = e.TableRow[row].indent;
        for (cell0 = e.TableRow[row].FirstCell; cell0 > 0;  
          cell0 = e.cell[cell0].NextCell) {
          // An edge within ±15 of an existing one is merged into it; new edges are added only
          // while the count stays under 1000.
          for (i = 0; i < ColCount; i++)
            if (LeftOffset - LeftOffsets[i] <= MinWidth &&
                LeftOffset - LeftOffsets[i] >= -MinWidth)
              break;
          if (i == ColCount && ColCount + 1 < 1000) {
            LeftOffsets[ColCount] = LeftOffset; // new col
            ColCount++;
          } //end if (i == ColCount && ColCount + 1 < 1000)
          LeftOffset += e.cell[cell0].width;
        } //for cells
        // for old RTF: LeftOffset may not be the full width
        for (i = 0; i < ColCount; i++) 
          if (LeftOffset - LeftOffsets[i] <= MinWidth &&
              LeftOffset - LeftOffsets[i] >= -MinWidth)
            break;
        if (i == ColCount && ColCount + 1 < 1000) {
          LeftOffsets[ColCount] = LeftOffset; // new col
          ColCount++;
        } //end if (i == ColCount && ColCount + 1 < 1000)
        n = row;
      } //for rows

      // sort the col left edges
      for (i = 0; i < ColCount; i++) {
        for (j = i + 1; j < ColCount; j++) {
          if (LeftOffsets[j] < LeftOffsets[i])
            SwapInts(ref LeftOffsets[j], ref LeftOffsets[i]);
        }
      }
      // N edges give N − 1 widths. Example: rows 2000|2000 and 1000|3000 give edges 0, 1000, 2000,
      // 4000 and widths 1000, 1000, 2000.
      ColCount--; // make width = next left - this left
      for (i = 0; i < ColCount; i++) 
        FirstWidths[i] = LeftOffsets[i + 1] - LeftOffsets[i];

      // now we know offset and width from first column,
      //   find out where each cell starts and with how many columns it spans
      for (row = FirstRow; row > 0; row = e.TableRow[row].NextRow) {
        // In an indented row, grid columns are skipped until the indent offset is covered, giving
        // the row's first column.
        if (e.TableRow[row].indent > TblIndent) {
          wi = e.TableRow[row].indent - TblIndent;
          for (ri = 0; wi > 0; ri++)
            wi -= FirstWidths[ri];
        } else {
          ri = 0;
        } //end if () else
        for (cell0 = e.TableRow[row].FirstCell; cell0 > 0; cell0 = e.cell[cell0].NextCell, ri++) {
          // A cell matching the current grid column within 15 spans 1. Otherwise widths add up
          // until they match, so 3000 over [1000, 2000] spans 2. The loop's ri++ then moves past
          // the last column used.
          if (e.cell[cell0].width - FirstWidths[ri] <= MinWidth &&
              e.cell[cell0].width - FirstWidths[ri] >= -MinWidth) {
            e.cell[cell0].ColSpan = 1; //or 0 in RTF
            continue;
          }
          wi = 0;
          e.cell[cell0].ColSpan = 0;
          for (; ri < ColCount; ri++) {
            wi += FirstWidths[ri];
            e.cell[cell0].ColSpan++;
            if (wi - e.cell[cell0].width <= MinWidth &&
                wi - e.cell[cell0].width >= -MinWidth)
              break;
          } //end for (...)
        } //end for (cell0...)
        // The pass stops after row n, the last row reached by the edge pass.
        if (row == n)
          break;
      } // rows
      pColCount = ColCount;
      for (i = 0; i < ColCount; i++)
        pColWidths[i] = FirstWidths[i];
      return (true);
    } // method SetXmlColSpan

    /// <summary>
    /// Returns the index of the last grid column the row reaches. Example: widths [1000, 1000,
    /// 2000] and a 2000-wide row at the table indent leave tw at 0 after two columns, giving 1.
    /// </summary>
    internal i32 GetXmlLastGridCol(tc.ClsRtfOut rtf, i32 row, i32 ColCount, i32[] ColWidth, 
      i32 TblIndent) {
      i32 i, tw;
      i32 LastGridCol = 0;

      tw = e.TableRow[row].indent - TblIndent;
      for (i = e.TableRow[row].FirstCell; i > 0; i = e.cell[i].NextCell)
        tw += e.cell[i].width;
      for (i = 0; i < ColCount && tw > 0; i++)
        tw -= ColWidth[i];
      LastGridCol = i - 1;
      return (LastGridCol);
    } // method GetXmlLastGridCol

    /// <summary>
    /// Sums the cell widths along the row's NextCell chain; the sum is 0 when FirstCell is not
    /// positive.
    /// </summary>
    internal i32 GetXmlRowWidth(tc.ClsRtfOut rtf, i32 row) {
      i32 i;
      i32 RowWidth = 0;

      for (i = e.TableRow[row].FirstCell; i > 0; i = e.cell[i].NextCell)
        RowWidth += e.cell[i].width;
      return (RowWidth);
    } // method GetXmlRowWidth

    /// <summary>
    /// Writes one of w:tblPr, w:tblPrEx or w:trPr. When more than one flag is set the first wins,
    /// in that order; with none set, nothing is written.
    /// </summary>
    internal bool WriteXmlRowProps(tc.ClsRtfOut rtf, i32 row, i32 FirstRow, 
                                   i32 TblWidth, i32 ColCount, i32[] ColWidth, 
                                   i32 TblIndent, bool TableProps, bool TableExProps, 
                                   bool RowProps) {
      i32 i, j, RowWidth;
      i32 flags = e.TableRow[row].flags;

      if (TableProps)
        RowWidth = TblWidth;
      else
        RowWidth = GetXmlRowWidth(rtf, row);
      if (!TableProps && !TableExProps && !RowProps)
        return (true);
      if (TableProps)
        OpenXmlBlock(rtf, "w:tblPr", true);
      else if (TableExProps)
        OpenXmlBlock(rtf, "w:tblPrEx", true);
      else
        OpenXmlBlock(rtf, "w:trPr", true);
      if (TableProps) {
        i32 FixWidth;
        i32 TLIndent;
        FixWidth = e.TableRow[row].FixWidth;
        // w:tblW is one element: the call with false leaves it open, and the call with an empty
        // tag name adds w:type and closes it.
        if (True(flags & LFLAG_HDR_FTR)) {
          WriteXmlTagInt(rtf, "w:tblW", "w:w", RowWidth, false);
          WriteXmlTagStr(rtf, "", "w:type", "auto", true);
        } else if (FixWidth > 0) {
          WriteXmlTagInt(rtf, "w:tblW", "w:w", FixWidth, false);
          WriteXmlTagStr(rtf, "", "w:type", "dxa", true);
          WriteXmlTagStr(rtf, "w:tblLayout", "w:type", "fixed", true);
        } else if (FixWidth < 0) {
          // A negative FixWidth is a percentage; w:tblW pct is in fiftieths of a percent, so -80
          // becomes 4000.
          i32 FixWidth1 = -FixWidth;
          WriteXmlTagInt(rtf, "w:tblW", "w:w", FixWidth1 * 50, false);
          WriteXmlTagStr(rtf, "", "w:type", "pct", true);
        } else {
          WriteXmlTagInt(rtf, "w:tblW", "w:w", RowWidth, false);
          WriteXmlTagStr(rtf, "", "w:type", "dxa", true);
          WriteXmlTagStr(rtf, "w:tblLayout", "w:type", "fixed", true);
        } //end if (...) else
        // A top-level table's indent adds the first cell's margin.
        j = e.TableRow[row].FirstCell;
        TLIndent = TblIndent;
        if (e.cell[j].level == 0)
          TLIndent += e.cell[j].margin;
        WriteXmlTagInt(rtf, "w:tblInd", "w:w", TLIndent, false);
        WriteXmlTagStr(rtf, "", "w:type", "dxa", true);
      } //end if (TableProps)
      if (TableProps || TableExProps) {
        bool Changed = true;
        i32 FirstFlags = e.TableRow[FirstRow].flags;
        i32 flags1 = e.TableRow[row].flags;

          Changed = true;
          // Alignment comes from the low two flag bits (1 center, 2 right, else left). w:tblPrEx
          // writes it only when it differs from the first row. w:tblPr leaves out plain left,
          // except in right-to-left tables (flow 2), which write left and leave out right.
          if (TableExProps && (FirstFlags & 3) == (flags1 & 3))
            Changed = false;
          if (TableProps && False(FirstFlags & 3))
            Changed = false;
          if (TableProps && e.TableRow[row].flow == 2) {
            if (True(FirstFlags & 2))
              Changed = false;
            if (False(FirstFlags & 3))
              Changed = true;
          } //end if ()
        if (Changed) {
          string s;
          s = "";
          if (True(flags1 & 1))
            s = "center";
          else if (True(flags1 & 2))
            s = "right";
          else
            s = "left";
          if (s.Length > 0)
            WriteXmlTagStr(rtf, "w:jc", "w:val", s, true);
        } //end if (Changed)

        // Left and right margins both use CellMargin; w:tblPrEx writes them only when they differ
        // from the first row.
        Changed = true;
        if (TableExProps && e.TableRow[row].CellMargin == e.TableRow[FirstRow].CellMargin)
          Changed = false;
        if (Changed) {
          if (OpenXmlBlock(rtf, "w:tblCellMar", true)) {
            WriteXmlTagInt(rtf, "w:left", "w:w", e.TableRow[row].CellMargin, false);
            WriteXmlTagStr(rtf, null, "w:type", "dxa", true);
            WriteXmlTagInt(rtf, "w:right", "w:w", e.TableRow[row].CellMargin, false);
            WriteXmlTagStr(rtf, null, "w:type", "dxa", true);
            CloseXmlBlock(rtf, "w:tblCellMar");   
          } //end if (OpenXmlBlock()
        } //end if (changed)

        Changed = false;
        // w:tblPr writes borders when any of the low four border bits is set and any of the six
        // widths is positive.
        if (TableProps && True(e.TableRow[row].border & 15)) {
          for (i = 0; i < 6; i++) {
            if (e.TableRow[row].BorderWidth[i] > 0) {
              Changed = true;
              break;
            } //end if ()
          } //end for (...)
        } //end if (...)

        // w:tblPrEx writes borders when the border mask differs from the first row, or when a side
        // that is set differs in width or color.
        if (TableExProps && e.TableRow[row].border != e.TableRow[FirstRow].border)
          Changed = true;
        if (TableExProps && e.TableRow[row].border == e.TableRow[FirstRow].border) {
          if (!Changed && True(e.TableRow[row].border & 4) && 
              (e.TableRow[row].BorderWidth[2] != 
               e.TableRow[FirstRow].BorderWidth[2] || 
               e.TableRow[row].BorderColor[2] != e.TableRow[FirstRow].BorderColor[2]))
            Changed = true;
          if (!Changed && True(e.TableRow[row].border & 8) && 
              (e.TableRow[row].BorderWidth[3] != 
               e.TableRow[FirstRow].BorderWidth[3] ||
               e.TableRow[row].BorderColor[3] != e.TableRow[FirstRow].BorderColor[3]))
            Changed = true;
          if (!Changed && True(e.TableRow[row].border & 1) && 
              (e.TableRow[row].BorderWidth[0] != e.TableRow[FirstRow].BorderWidth[0] ||
               e.TableRow[row].BorderColor[0] != e.TableRow[FirstRow].BorderColor[0]))
            Changed = true;
          if (!Changed && True(e.TableRow[row].border & 2) && 
              (e.TableRow[row].BorderWidth[1] != e.TableRow[FirstRow].BorderWidth[1] ||
               e.TableRow[row].BorderColor[1] != e.TableRow[FirstRow].BorderColor[1]))
            Changed = true;
          if (!Changed && True(e.TableRow[row].border & 32) && 
              (e.TableRow[row].BorderWidth[5] != e.TableRow[FirstRow].BorderWidth[5] ||
               e.TableRow[row].BorderColor[5] != e.TableRow[FirstRow].BorderColor[5]))
            Changed = true;
          if (!Changed && True(e.TableRow[row].border & 16) && 
              (e.TableRow[row].BorderWidth[4] != e.TableRow[FirstRow].BorderWidth[4] ||
               e.TableRow[row].BorderColor[4] != e.TableRow[FirstRow].BorderColor[4]))
            Changed = true;
        } //end if ()

        if (Changed) {
          // Bits 1, 2, 4, 8, 32, 16 map to indices 0–5 as top, bottom, left, right, insideV (index
          // 4), insideH (index 5). A side that is not set or has zero width is written as none.
          // The size is width × 8 / 20, so 20 becomes 8.
          if (OpenXmlBlock(rtf, "w:tblBorders", true)) {
            string BorderColor;
            BorderColor = "";
            if (True(e.TableRow[row].border & 4) && 
                e.TableRow[row].BorderWidth[2] > 0) {
              WriteXmlTagStr(rtf, "w:left", "w:val", "single", false);
              if (e.TableRow[row].BorderWidth[2] > 0)
                WriteXmlTagInt(rtf, null, "w:sz", 
                  MulDiv(e.TableRow[row].BorderWidth[2], 8, 20), false);
              BorderColor = GetXmlHexColorStr(rtf, e.TableRow[row].BorderColor[2],
                                              tc.CLR_AUTO);
              WriteXmlTagStr(rtf, null, "w:color", BorderColor, true);
            } else {
              WriteXmlTagStr(rtf, "w:left", "w:val", "none", true);
            } //end if () else
            if (True(e.TableRow[row].border & 8) && 
                e.TableRow[row].BorderWidth[3] > 0) {
              WriteXmlTagStr(rtf, "w:right", "w:val", "single", false);
              if (e.TableRow[row].BorderWidth[3] > 0)
                WriteXmlTagInt(rtf, null, "w:sz", 
                  MulDiv(e.TableRow[row].BorderWidth[3], 8, 20), false);
              BorderColor = GetXmlHexColorStr(rtf, e.TableRow[row].BorderColor[3],
                                              tc.CLR_AUTO);
              WriteXmlTagStr(rtf, null, "w:color", BorderColor, true);
            } else {
              WriteXmlTagStr(rtf, "w:right", "w:val", "none", true);
            } //end if () else
            if (True(e.TableRow[row].border & 1) && 
                e.TableRow[row].BorderWidth[0] > 0) {
              WriteXmlTagStr(rtf, "w:top", "w:val", "single", false);
              if (e.TableRow[row].BorderWidth[0] > 0)
                WriteXmlTagInt(rtf, null, "w:sz", 
                  MulDiv(e.TableRow[row].BorderWidth[0], 8, 20), false);
              BorderColor = GetXmlHexColorStr(rtf, e.TableRow[row].BorderColor[0],
                                              tc.CLR_AUTO);
              WriteXmlTagStr(rtf, null, "w:color", BorderColor, true);
            } else {
              WriteXmlTagStr(rtf, "w:top", "w:val", "none", true);
            } //end if () else
            if (True(e.TableRow[row].border & 2) && 
                e.TableRow[row].BorderWidth[1] > 0) {
              WriteXmlTagStr(rtf, "w:bottom", "w:val", "single", false);
              if (e.TableRow[row].BorderWidth[1] > 0)
                WriteXmlTagInt(rtf, null, "w:sz", 
                  MulDiv(e.TableRow[row].BorderWidth[1], 8, 20), false);
              BorderColor = GetXmlHexColorStr(rtf, e.TableRow[row].BorderColor[1],
                                              tc.CLR_AUTO);
              WriteXmlTagStr(rtf, null, "w:color", BorderColor, true);
            } else {
              WriteXmlTagStr(rtf, "w:bottom", "w:val", "none", true);
            } //end if () else
            if (True(e.TableRow[row].border & 32) && 
                e.TableRow[row].BorderWidth[5] > 0) {
              WriteXmlTagStr(rtf, "w:insideH", "w:val", "single", false);
              if (e.TableRow[row].BorderWidth[5] > 0)
                WriteXmlTagInt(rtf, null, "w:sz", 
                  MulDiv(e.TableRow[row].BorderWidth[5], 8, 20), false);
              BorderColor = GetXmlHexColorStr(rtf, e.TableRow[row].BorderColor[5],
                                              tc.CLR_AUTO);
              WriteXmlTagStr(rtf, null, "w:color", BorderColor, true);
            } else {
              WriteXmlTagStr(rtf, "w:insideH", "w:val", "none", true);
            } //end if () else
            if (True(e.TableRow[row].border & 16) && 
                e.TableRow[row].BorderWidth[4] > 0) {
              WriteXmlTagStr(rtf, "w:insideV", "w:val", "single", false);
              if (e.TableRow[row].BorderWidth[4] > 0)
                WriteXmlTagInt(rtf, null, "w:sz", 
                  MulDiv(e.TableRow[row].BorderWidth[4], 8, 20), false);
              BorderColor = GetXmlHexColorStr(rtf, e.TableRow[row].BorderColor[4],
                                              tc.CLR_AUTO);
              WriteXmlTagStr(rtf, null, "w:color", BorderColor, true);
            } else {
              WriteXmlTagStr(rtf, "w:insideV", "w:val", "none", true);
            } //end if () else
            CloseXmlBlock(rtf, "w:tblBorders");   
          } //end if (OpenXmlBlock())
        } //end if (Changed)        
      } //end block if (TableProps || TableExProps)

      // Grid columns before an indented row are counted with a 15 tolerance. Example: offset 1000
      // over [1000, …] gives gridBefore 1 and wBefore 1000.
      if (RowProps && e.TableRow[row].indent > TblIndent) {
        i32 ri, RowWidth1 = e.TableRow[row].indent - TblIndent;
        i32 WidthBefore = 0;
        i32 WidthTol = 15;
        for (ri = 0; ri < ColCount &&
                     RowWidth1 > ColWidth[ri] - WidthTol; ri++) {
          RowWidth1 -= ColWidth[ri];
          WidthBefore += ColWidth[ri];
        } //end for
        WriteXmlTagInt(rtf, "w:gridBefore", "w:val", ri, true);
        WriteXmlTagInt(rtf, "w:wBefore", "w:w", WidthBefore, false);
        WriteXmlTagStr(rtf, null, "w:type", "dxa", true);
      } //end if (...)
      if (RowProps) {
        i32 WidthAfter= 0;
        // Columns after the row's last reached column become gridAfter, with their widths summed
        // into wAfter.
        i32 LastGridCol = GetXmlLastGridCol(rtf, row, ColCount, ColWidth, TblIndent);
        if (LastGridCol < ColCount - 1) {
          WriteXmlTagInt(rtf, "w:gridAfter", "w:val", ColCount - 1 - LastGridCol, 
            true);
          for (i = LastGridCol + 1; i < ColCount; i++) 
            WidthAfter += ColWidth[i];
          WriteXmlTagInt(rtf, "w:wAfter", "w:w", WidthAfter, false);
          WriteXmlTagStr(rtf, null, "w:type", "dxa", true);
        } //end if (...)
      } //end if (RowProps)

      // A negative MinHeight means an exact height, a positive one a minimum; the absolute value
      // is written.
      if (RowProps && e.TableRow[row].MinHeight != 0) {
        WriteXmlTagInt(rtf, "w:trHeight", "w:val", Math.Abs(e.TableRow[row].MinHeight), 
          false);
        WriteXmlTagStr(rtf, "", "w:hRule", e.TableRow[row].MinHeight < 0 ? 
          "exact" : "atLeast", true);
      } //end if (RowProps && e.TableRow[row].MinHeight != 0)

      if (RowProps) {
        // Row flag 4 marks a header row, flag 8192 a row that cannot split, and flow 2 a
        // right-to-left table.
        if (True(e.TableRow[row].flags & 4))
          WriteXmlTagBool(rtf, "w:tblHeader", "w:val", true, true);
        if (True(e.TableRow[row].flags & 8192))
          WriteXmlTagBool(rtf, "w:cantSplit", "w:val", true, true);
        if (e.TableRow[row].flow == 2)
          WriteXmlTagBool(rtf, "w:bidiVisual", "w:val", true, true);
      } else if (TableProps) {
        if (e.TableRow[row].flow == 2)
          WriteXmlTagBool(rtf, "w:bidiVisual", "w:val", true, true);
      } //end if (...)

      // The block is closed by the same precedence that chose which one to open.
      if (TableProps)
        CloseXmlBlock(rtf, "w:tblPr");
      else if (TableExProps)
        CloseXmlBlock(rtf, "w:tblPrEx"); 
      else
        CloseXmlBlock(rtf, "w:trPr");
      return (true);
    } // method WriteXmlRowProps
  } // end class CXmo
} //end namespace
