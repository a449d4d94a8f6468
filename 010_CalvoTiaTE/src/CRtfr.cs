/*
 * Inserts RTF text into the editor's line array and keeps undo, wrapping and caret state
 * consistent around it. InsertRtfBuf settles the insert position, records undo (a table-row undo
 * from CheckForRowUndo when the caret sits in a cell and the buffer holds cells, otherwise a plain
 * delete/insert pair), splits the line, and then calls RtfRead. RtfRead builds a ClsRtf parser
 * with a stack of formatting groups, checks the header, and loops over tokens. It sends control
 * words to ProcessRtfControl and text to CopyToOutBuf, which batches it for SendRtfText. After
 * reading, InsertRtfBuf either word-wraps the new lines or joins them with MergeRtfLinePieces. All
 * of these methods share state through the Tern object e: the caret, the line array, the flags and
 * the undo list.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.AccessControl;
using System.Windows.Forms;

namespace CalvoTia.TE
{
	internal partial class CRtfr : COp
	{
		/// <summary>
		/// Keeps the Tern instance in e as well as passing it to the base class; every method here
		/// reads and writes through e.
		/// </summary>
		internal CRtfr(Tern Tern)
			: base(Tern)
		{
			e = Tern;
		}

		/// <summary>
		/// Only tests equality: it returns 0 for an exact, case-sensitive match and 1 otherwise,
		/// never a negative value, so it cannot be used for ordering.
		/// </summary>
		internal int RtfCmp(string x, string y)
		{
			return x.Equals(y) ? 0 : 1;
		}

		/// <summary>
		/// Returns false if the caret line cannot be split; otherwise it returns RtfRead's result.
		/// A line of -2 appends at the end of the document in read mode 5, and any other negative
		/// line uses the caret. A negative col treats line as an absolute text position.
		/// </summary>
		public bool InsertRtfBuf(string buf, int BufLen, int line, int col, bool repaint)
		{
			bool paraCreated, bRet = false;
			bool undosaved = false;
			int of = 0, begLine, begCol, endLine, endCol, rePaintPos;
			int RtfReadMode = 2;
			bool IsNewCell = false, UndoSaved = false;
			int UndoRef = 0, UndoBegPos, UndoBegRow = 0, UndoEndCell = 0;
			int UndoBegCol = 0;

			if (!e.IsHandleCreated)
				e.TerCreateControl();

			if (line < 0) {
				// Appending puts the caret one before the last line's length, or at 0 when that
				// line is empty.
				if (line == -2) {
					RtfReadMode = 5;
					e.CurLine = line = e.TotalLines - 1;
					e.CurCol = col = e.text [e.CurLine].len - 1;
					if (e.CurCol < 0)
						e.CurCol = col = 0;
				} else {
					line = e.CurLine;
					col = e.CurCol;
				}
			} else {
				if (col < 0)
					AbsToRowCol(line, out line, out col);
				if (line >= e.TotalLines) {
					line = e.TotalLines - 1;
					col = e.text [line].len;
					if (e.TerArg.WordWrap)
						col--;
					if (col < 0)
						col = 0;
				}
				if (line < 0) line = 0;
				if (col > e.text [line].len) col = e.text [line].len;
				if (col < 0) col = 0;
			}

			// Only applies while pasting inside a table level: if the character's font has FieldId
			// 7, the position moves to the field character 7 and then 6 and steps one past it.
			if (True(e.TerOpFlags2 & 64) && e.ClipTblLevel > 0) {
				int cfmt = GetCurCfmt(line, col);
				if (e.TerFont [cfmt].FieldId == 7) {
					if (e.TerLocateFieldChar(7, null, false, ref line, ref col, false)) {
						if (e.TerLocateFieldChar(6, null, false, ref line, ref col, false)) {
							NextTextPos(ref line, ref col);
						}
					}
				}
			}

			e.CurLine = line;
			e.CurCol = col;

			// True only in mode 2 when the insert line belongs to a cell. It is used later to pull
			// the repaint position back across a cell boundary.
			bool IsNewRow = (RtfReadMode == 2 && True(e.text [e.CurLine].cid));

			UndoRef = e.UndoRef;

			if (RtfReadMode == 5)
				UndoBegPos = RowColToAbs(e.TotalLines - 1, e.text [e.TotalLines - 1].len - 1);
			else {
				UndoSaved = CheckForRowUndo(RtfReadMode, out UndoBegPos, out UndoEndCell, buf);
				if (!UndoSaved) {
					bool doit = false;
					if (RtfReadMode == 2 && !e.InUndo) {
						for (of = e.CurLine; of > 0; of--)
							if (True(e.text [of].flags & 4)) {
								break;
							}

						if (e.CurLine > of || e.CurCol > 0)
							doit = true;

						if (doit) {
							endLine = e.CurLine;
							endCol = e.CurCol - 1;
							if (endCol < 0 && endLine > 0) {
								endLine--;
								endCol = e.text [endLine].len - 1;
							}

							SaveUndo(of, 0, endLine, endCol, 'D');
							UndoBegPos = RowColToAbs(of, 0);
						}
					}
					if (!doit)
						UndoBegPos = RowColToAbs(e.CurLine, e.CurCol);
				}
			}

			// A caret in mid-line is split first, with painting off so no partial state is drawn.
			// A failed split returns before anything is read. undosaved marks that the split added
			// a line, so the wrap range below starts one line earlier.
			if (e.CurCol > 0 && RtfReadMode != 5) {
				bool isPaintOn = e.PaintEnabled;
				e.PaintEnabled = false;
				paraCreated = TerSplitLine(0, e.TabAlign, true);
				e.PaintEnabled = isPaintOn;
				undosaved = true;
				if (!paraCreated)
					return false;
				if (e.CurLine > 0)
					tc.ResetUintFlag(ref e.text [e.CurLine - 1].flags, 3);
			}

			// While undoing with flag 262144, cell ids are cleared from the nearest flag-4 line up
			// to the line above the caret.
			if (e.InUndo && True(e.TerOpFlags2 & 262144)) {
				of = e.CurLine - 1;
				for (; of >= 0; of--)
					if (True(e.text [of].flags & 4)) {
						break;
					}
				if (of < 0)
					of = 0;
				for (; of < e.CurLine; of++)
					e.text [of].cid = 0;
			}

			// Outside a table paste and outside undo, the clip table settings are reset, with
			// ClipEmbTable taken from bit 8192 of TerFlags3.
			if (False(e.TerOpFlags2 & 64) && !e.InUndo) {
				e.ClipEmbTable = True(e.TerFlags3 & 8192);
				e.ClipTblLevel = 0;
			}

			// of records the first line the read touches, and it is the start of the re-wrap or
			// merge below.
			of = e.CurLine;
			bRet = RtfRead(RtfReadMode, null, buf, BufLen);
			if (of > 0 && undosaved)
				of--;

			if (e.TerArg.WordWrap) {
				if (RtfReadMode >= 2)
					e.InRtfRead = true;
				WordWrap(of, e.CurLine - of + 1);
				e.InRtfRead = false;
			}

			if (!e.TerArg.WordWrap && e.CurLine > of) {
				MergeRtfLinePieces(of, e.CurLine);
			}

			// If the caret after reading equals the undo start, nothing measurable was inserted
			// and no 'I' undo is saved.
			AbsToRowCol(UndoBegPos, out UndoBegRow, out UndoBegCol);
			rePaintPos = RowColToAbs(e.CurLine, e.CurCol);
			IsNewCell = UndoBegPos == rePaintPos;

			// In a new row, when the caret lands at the start of a line whose cell differs from
			// the cell above, the repaint position steps back one character.
			if (
				IsNewRow && e.CurCol == 0 && e.CurLine > 0 &&
				e.text [e.CurLine].cid != e.text [e.CurLine - 1].cid &&
				e.text [e.CurLine - 1].cid > 0 && LineInfo(e.CurLine - 1, 48)
				)
				rePaintPos--;

			// begLine/begCol is the character just before rePaintPos, which is the last inserted
			// character, and it closes the 'I' undo range.
			AbsToRowCol(rePaintPos - 1, out begLine, out begCol);

			if (bRet) {
				if (UndoSaved)
					SaveUndoRows(UndoBegRow, UndoBegCol, UndoEndCell, UndoRef);
				else if (!IsNewCell)
					SaveUndo(UndoBegRow, UndoBegCol, begLine, begCol, 'I');
			}

			if (repaint)
				PaintTer();

			return bRet;
		}

		/// <summary>
		/// Returns true only in mode 2, outside undo, with the caret in a cell and a buffer
		/// containing "\cell". In that case it saves a 'T' undo covering the whole group of table
		/// lines that the paste may replace and sets UndoBegPos and UndoEndCell for SaveUndoRows.
		/// </summary>
		internal bool CheckForRowUndo(int RtfReadMode, out int UndoBegPos, out int UndoEndCell, string buf)
		{
			int cfm, tr, i, j, row, save_level, fl;
			bool IsHdrFtrRow;
			int level, UndoBegRow, UndoEndRow;
			bool css = false;
			int ItemCell;

			UndoBegPos = UndoEndCell = 0;

			if (e.InUndo || RtfReadMode != 2)
				return false;

			ItemCell = e.text [e.CurLine].cid;
			if (ItemCell == 0)
				return false;

			if ((buf == null || buf.Length == 0))
				return false;

			css = buf.IndexOf("\\cell") >= 0;

			if (!css) {
				return false;
			}

			ItemCell = LevelCell(0, -ItemCell);
			row = e.cell [ItemCell].row;
			// Walks up from the caret's top-level row while a previous row exists, the row lacks
			// flag 32768, and some cell in it has flag 16.
			for (; row >= 0; row = e.TableRow [row].PrevRow) {
				j = e.TableRow [row].PrevRow;
				if (j <= 0 || True(e.TableRow [row].flags & 32768)) {
					break;
				}
				fl = e.TableRow [row].FirstCell;
				for (; fl > 0; fl = e.cell [fl].NextCell)
					if (True(e.cell [fl].flags & 16)) {
						break;
					}

				if (!(fl > 0)) {
					break;
				}
			}
			css = false;
			tr = e.TableRow [row].FirstCell;
			level = e.cell [tr].level;
			row = e.CurLine;
			// Scans up from the caret through lines of cells at the same level, stepping over
			// deeper nested lines. Once the first cell of the found row is seen, the first line in
			// another cell ends the scan, so UndoBegRow is the first line of that row.
			for (; row >= 0; row--) {
				j = e.text [row].cid;
				if (j == 0)
					break;
				if (e.cell [j].level > level)
					continue;
				if (e.cell [j].level < level)
					break;
				if (j == tr)
					css = true;
				if (css && j != tr)
					break;
			}

			UndoBegRow = row + 1;
			UndoBegPos = RowColToAbs(UndoBegRow, 0);

			cfm = 0;
			if (e.ClipTblLevel >= 0 && True(e.TerOpFlags2 & 64))
				cfm = e.ClipNumRowsInCol;

			// With cfm at zero, the forward walk stops at the first following row that
			// IsSpannedRow rejects. A nonzero cfm lets it run to the last row in the chain or a
			// row flagged 32768.
			i = 1;
			row = e.cell [ItemCell].row;
			for (; row >= 0; row = e.TableRow [row].NextRow, i++) {
				tr = e.TableRow [row].NextRow;
				if (tr <= 0 || True(e.TableRow [tr].flags & 32768)) {
					break;
				}

				if (!IsSpannedRow(tr) && !(cfm != 0 || i < cfm)) {
					break;
				}
			}

			css = false;
			tr = e.TableRow [row].LastCell;
			level = e.cell [tr].level;
			row = e.CurLine;
			// Nested lines are stepped over until the last cell is reached, and after that only
			// while they belong to that cell. UndoEndRow is the first line past the last cell, and
			// its cell id becomes UndoEndCell.
			while (row < e.TotalLines) {
				j = e.text [row].cid;
				if (e.cell [j].level > level) {
					if (!css)
						goto neck;
					if (LevelCell(level, row) == tr)
						goto neck;
				}
				if (e.cell [j].level < level)
					break;
				if (j == tr)
					css = true;
				if (css && j != tr)
					break;
				neck:
				row++;
			}

			UndoEndRow = row;
			UndoEndCell = e.text [UndoEndRow].cid;

			// Clip table state is zeroed while the rows are reset and the undo is saved, then
			// restored afterwards.
			save_level = e.ClipTblLevel;
			IsHdrFtrRow = e.ClipEmbTable;
			e.ClipTblLevel = 0;
			e.ClipEmbTable = false;

			// Every row of the table holding UndoEndCell, from its first row to its last, loses
			// its header/footer flag and fixed width.
			if (UndoEndCell > 0) {
				row = e.cell [UndoEndCell].row;
				while (true) {
					if (IsFirstTableRow(row))
						break;
					row = e.TableRow [row].PrevRow;
				}
				while (true) {
					e.TableRow [row].flags = tc.ResetFlag(e.TableRow [row].flags, LFLAG_HDR_FTR);
					e.TableRow [row].FixWidth = 0;
					if (IsLastTableRow(row))
						break;
					row = e.TableRow [row].NextRow;
				}
			}

			SetCellLines();

			// Comparing UndoCount detects whether SaveUndo added an entry, and only then is that
			// entry retyped 'T'.
			j = e.UndoCount;
			SaveUndo(UndoBegRow, 0, UndoEndRow - 1, e.text [UndoEndRow - 1].len - 1, 'D');
			if (e.UndoCount > j)
				e.undo [e.UndoCount - 1].type = 'T';

			e.ClipTblLevel = save_level;
			e.ClipEmbTable = IsHdrFtrRow;
			return true;
		}

		/// <summary>
		/// After the read, the first line from UndoBegRow whose cell is UndoEndCell marks where the
		/// old following content now begins. The inserted span up to the line before it is saved as
		/// an 'S' undo under GrpUndoRef so it groups with the earlier 'T' entry. If that line is 0,
		/// the pending undo is released instead.
		/// </summary>
		internal bool SaveUndoRows(int UndoBegRow, int UndoBegCol, int UndoEndCell, int GrpUndoRef)
		{
			int UndoEndRow = UndoBegRow;
			// locate row cell
			for (; UndoEndRow < e.TotalLines; UndoEndRow++)
				if (e.text [UndoEndRow].cid == UndoEndCell)
					break;

			int save = UndoEndRow - 1;
			if (save >= 0) {
				e.UndoRef = GrpUndoRef;
				SaveUndo(UndoBegRow, UndoBegCol, save, e.text [save].len - 1, 'S');
			}
			else
				ReleaseUndo();

			return true;
		}

		/// <summary>
		/// input 0 reads from the file InFile, and any other value reads the first BufLen
		/// characters of StrBuf. A blank file name returns false, and a file that cannot be opened
		/// reports error 28.
		/// </summary>
		internal bool RtfRead(int input, string InFile, string StrBuf, int BufLen)
		{
			bool bret;
			int i, h;
			bool isPaintOn;
			Cursor save_Cursor = null;
			FileStream inStream = null;
			tc.ClsRtf rtf = null;
			tc.StrRtfGroup[] group = null;
			tc.StrRtfPict pict = new tc.StrRtfPict();
			tc.StrRtfObject obj = new tc.StrRtfObject();

			dm("RtfRead");

			e.RtfInput = input;
			e.FootnoteRest = "";
			e.FootnoteRestFont = 0;
			e.RtfDefFont = "";
			if (e.RtfInput < 2)
				e.ExpandJustification = false;

			if (input == 0) {
				InFile = InFile.Trim();
				if (InFile.Length == 0)
					return false;
				try {
					inStream = new FileStream(InFile, FileMode.Open, FileSystemRights.Read, FileShare.ReadWrite, 4096, FileOptions.None);
				} catch (IOException) {
					return PrintError(28, "RtfRead");
				}
			}

			// Every in-use row and cell is tagged (row flag 16384, cell flag 1024) and some
			// auxiliary flags are cleared before parsing begins.
			for (i = 0; i < e.TotalTableRows; i++) {
				if (e.TableRow [i].InUse) {
					e.TableRow [i].flags |= 16384;
				}

				tc.ResetUintFlag(ref e.TableAux [i].flags, 55);
			}

			for (i = 0; i < e.TotalCells; i++) {
				if (e.cell [i].InUse) {
					e.cell [i].flags |= 1024;
					tc.ResetUintFlag(ref e.CellAux [i].flags, 8);
				}
			}

			e.TerOpFlags2 = tc.ResetFlag(e.TerOpFlags2, 33554432);
			
			for (i = 0; i < e.TotalReviewers; i++)
				e.reviewer [i].RtfId = i;

			for (i = 0; i < e.TotalLists; i++) {
				e.list [i].RtfId = 0;
				tc.ResetUintFlag(ref e.list [i].flags, 2);
			}

			rtf = new tc.ClsRtf();
			rtf.InitArray();

			i = GetSection(e.CurLine);
			// Page size comes from the caret's section, converted from inches to twips.
			rtf.PaperWidth = InchesToTwips(e.TerSect1 [i].PgWidth);
			rtf.PaperHeight = InchesToTwips(e.TerSect1 [i].PgHeight);
			rtf.InitTblCol = -1;
			rtf.CurTabType = 0;
			rtf.lang = e.DefLang;

			if (e.TotalLines == 1 && e.text [0].len <= 1)
				rtf.EmptyDoc = true;

			rtf.TopColorGroup = 1;
			rtf.StoryIds = "";
			if (input == 0)
				rtf.iFile = inStream;
			else {
				rtf.buf = StrBuf.ToCharArray();
				rtf.BufLen = BufLen;
				rtf.iFile = null;
			}

			// The group stack has 50 entries. Group 0 holds the defaults that the document's
			// opening group inherits, for example a point size of 12 stored as 24 in PointSize2.
			e.MaxRtfGroups = 50;
			group = rtf.group = new tc.StrRtfGroup [e.MaxRtfGroups];
			for (i = 0; i < e.MaxRtfGroups; i++) {
				group [i] = new tc.StrRtfGroup();
				group [i].init();
			}
			group [0].rtf = rtf;
			group [0].CharStyId = 1;
			group [0].CharSet = 1;

			group [0].CellPatBC = tc.CLR_WHITE;
			group [0].CharBkPat = 0; // no fill
			group [0].CellBorderType = 8;
			group [0].ParaBkColor = tc.CLR_WHITE;
			group [0].CharPatBC = tc.CLR_WHITE;
			group [0].shape.WrapType = 1;
			group [0].shape.WrapSide = 0;
			group [0].shape.type = -1;
			group [0].UcIgnoreCount = 1;
			group [0].TextBoxMargin = -1; // not set
			group [0].OutlineLevel = -1;
			group [0].RowBand = -2;
			group [0].ParaBorderColor = tc.CLR_AUTO;
			group [0].RowColStyle = -1;

			group [0].TypeFace = e.TerArg.FontTypeFace;
			group [0].TypeFaceDB = e.TerArg.FontTypeFace;
			group [0].TypeFaceHi = e.TerArg.FontTypeFace;
			group [0].TypeFaceCs = e.TerArg.FontTypeFace;
			group [0].FontFamily = "nil";
			group [0].PointSize2 = (rtf.InXml ? 20 : 2 * e.TerArg.PointSize);
			group [0].TextColor = e.TerFont [0].TextColor;
			group [0].TextBkColor = tc.CLR_WHITE;
			group [0].UlineColor = tc.CLR_AUTO;
			group [0].HilightColor = tc.CLR_WHITE;

			for (i = 0; i < 21; i++)
				group [0].BorderColor [i] = tc.CLR_AUTO;

			group [0].blt = e.TerBlt [0];

			e.RtfParaFID = e.RtfCurCellId = e.RtfLastCellX = e.RtfCurRowId = 0;
			e.RtfInEquation = false;
			e.RtfParaFrameInfo = new tc.StrRtfParaFrameInfo();
			e.FirstFreeCellId = 0;

			isPaintOn = e.PaintEnabled;
			e.PaintEnabled = false;
			bret = false;

			// The input must start with a group open followed by the control word RTF, in any
			// case. Otherwise the method jumps to cleanup with bret false, so nothing is imported.
			if (!GetRtfWord(rtf) || !True(rtf.GroupBegin))
				goto RFNormal;
			if (!GetRtfWord(rtf) || !True(rtf.IsControlWord))
				goto RFNormal;
			rtf.CurWord = rtf.CurWord.ToUpper();
			if (strcmpi("RTF", rtf.CurWord) != 0)
				goto RFNormal;

			InitRtfGroup(rtf, rtf.GroupLevel);

			if (!True(e.TerFlags & 512)) {
				save_Cursor = e.Cursor;
				e.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			}

			if (!ImportRtfData(1, ref group [rtf.GroupLevel], null, pict, obj)) {
				goto RFNormal;
			}

			rtf.sect = e.TerSect [rtf.InitSect].Copy();
			if (True (e.TerFlags3 & 32768))
				rtf.sect.IsPortrait = true;
			// Groups below the current level take its paragraph and frame flags. Each group also
			// gets its own copy of the section unless bit 131072 of TerFlags10 is set.
			for (i = 0; i < rtf.GroupLevel; i++) {
				group [i].flags = group [rtf.GroupLevel].flags;
				group [i].FrmFlags = group [rtf.GroupLevel].FrmFlags;
				group [i].level = group [rtf.GroupLevel].level;
				group [i].ParaFrameInfo = group [rtf.GroupLevel].ParaFrameInfo;
			}
			if (!True (e.TerFlags10 & 131072)) {
				for (i = 0; i <= rtf.GroupLevel; i++) {
					group [i].sect = rtf.sect.Copy();
				}
			}

			rtf.InitialCell = e.RtfCurCellId;
			rtf.InitialParaFID = e.RtfParaFID;
			rtf.SectGroup = rtf.GroupLevel;
			bret = true;
			// Flag 2048 in flags2 is held only while GetRtfWord fetches a token. End of input ends
			// reading normally. A ProcessRtfControl result of 1 reports error 39, 2 reports error
			// 124, and 3 or a suspended read ends quietly.
			while (true) {
				rtf.flags2 |= 2048;
				if (!GetRtfWord(rtf))
					goto RFNormal;

				group = rtf.group;
				tc.ResetUintFlag(ref rtf.flags2, 2048);
				if (rtf.IsControlWord) {
					h = ProcessRtfControl(rtf);
					if (h == 1) {
						break;
					}
					else if (h == 2) {
						goto RFNormalWithErr;
					}
					else if (h == 3) {
						goto RFNormal;
					}
					if (rtf.SuspendReading)
						goto RFNormal;
				}
				else
					if (rtf.WordLen > 0 && !CopyToOutBuf(rtf))
						goto RFNormal;
			} // while (true)

			string msg = String.Format("pos: {0}, control: {1}, beg group: {2}, end group: {3}, word: {4}, word len: {5}, param: {6}", rtf.FilePos, rtf.IsControlWord, 
				rtf.GroupBegin, rtf.GroupEnd, rtf.CurWord, rtf.WordLen, rtf.IntParam);
			PrintError(39, msg);
			goto RFNormal;

		RFNormalWithErr:
			msg = String.Format("pos: {0}, control: {1}, beg group: {2}, end group: {3}, word: {4}, word len: {5}, param: {6}", rtf.FilePos, rtf.IsControlWord,
				rtf.GroupBegin, rtf.GroupEnd, rtf.CurWord, rtf.WordLen, rtf.IntParam);
			PrintError(124, msg);

		// Cleanup runs on every exit after the header check: pending text is flushed, an open row
		// is deleted, and the cursor, stream and paint state are restored.
		RFNormal:
			SendRtfText(rtf);

			if (rtf.TagId > 0) {
				if (e.CurLine < e.TotalLines)
					ApplyRtfTagId(rtf, e.CurLine);
			}
			if (rtf.OpenRowId > 0)
				DeleteRtfRow(rtf, rtf.OpenRowId);

			// If the last line's paragraph is a header/footer paragraph, a line with the default
			// paragraph is appended after it.
			if (rtf.InputType < 2 && e.TotalLines > 0) {
				i = e.text [e.TotalLines - 1].pfmt;
				if (True (e.PfmtId [i].flags & PAGE_HDR_FTR)) {
					e.TotalLines++;
					e.CurLine = e.TotalLines - 1;
					InitLine(e.CurLine);
					e.text [e.CurLine].pfmt = DefParaId();
				}
			}
			if (bret) {
				ImportRtfData(2, ref group [0], rtf, pict, obj);
			}
			else {
				e.InRtfRead = false;
			}
			if (True(save_Cursor))
				e.Cursor = save_Cursor;
			if (inStream != null)
				inStream.Close();
			if (e.RtfInput == 0 && True(e.TerFlags5 & 2) && e.Parent != null)
				e.Parent.Text = InFile;

			e.PaintEnabled = isPaintOn;
			return bret;
		}

		/// <summary>
		/// Returns false only when flushing fails. An all-space word is dropped while SkipSpaces is
		/// on, except inside a table.
		/// </summary>
		internal bool CopyToOutBuf(tc.ClsRtf rtf)
		{
			tc.StrRtfGroup[] group = rtf.group;

			if (rtf.SkipSpaces && group [rtf.GroupLevel].InTable)
				rtf.SkipSpaces = false;

			if (rtf.SkipSpaces) {
				int i;
				for (i = 0; i < rtf.WordLen; i++)
					if (!(rtf.CurWord [i] == ' '))
						break;
				if (i == rtf.WordLen)
					return true;
			}

			// Up to IgnoreCount leading characters are removed from the word. Example: a count of
			// 1 turns "abc" into "bc" and the count into 0.
			if (group [rtf.GroupLevel].IgnoreCount > 0) {
				int cnt = (group [rtf.GroupLevel].IgnoreCount > rtf.WordLen) ? rtf.WordLen : group [rtf.GroupLevel].IgnoreCount;
				rtf.CurWord = rtf.CurWord.Substring(cnt);
				rtf.WordLen = rtf.CurWord.Length;
				group [rtf.GroupLevel].IgnoreCount -= cnt;
			}
			if (rtf.WordLen > 0) {
				// The buffer is flushed first when it already holds Unicode or when adding the
				// word would pass 80 characters. Example: 75 buffered characters plus a
				// 10-character word gives 85, so the buffer is flushed and the word starts a new
				// batch.
				if (rtf.OutBufLen + rtf.WordLen > 80 || rtf.OutBufHasUnicode)
					if (!SendRtfText(rtf))
						return false;

				rtf.OutBuf += rtf.CurWord;
				rtf.OutBufLen += rtf.WordLen;
			}

			rtf.SkipSpaces = false;

			return true;
		}

		/// <summary>
		/// Used when word wrap is off. It joins consecutive lines into one until a paragraph or
		/// break character ends them, and the ending character is removed from each line. Example:
		/// lines "ab", "cd" and "ef¶" become one line "abcdef", and two lines are deleted.
		/// </summary>
		internal bool MergeRtfLinePieces(int FirstLine, int LastLine)
		{
			int i, j, temp, endline_lf;
			int endline_0 = 0, rgn, edit_line;
			char[] txt;
			char[] txt1 = new char [1];
			char c0;
			bool isBreak;
			ushort[] cfmtp;
			ushort[] cfmt1 = new ushort [1];

			edit_line = 0;
			// edit_line is the caret's absolute offset, less one for each counted line from
			// FirstLine that ends in ParaChar, so the caret can be found again after the lines
			// change.
			for (i = 0; i <= e.CurLine; i++) {
				if (i < e.CurLine)
					temp = e.text [i].len;
				else
					temp = e.CurCol;
				edit_line += temp;
				if (temp > 0 && i >= FirstLine) {
					txt = e.text [i].txt;
					if (txt [temp - 1] == e.ParaChar)
						edit_line--;
				}
			}

			temp = 0;
			for (i = FirstLine; i <= LastLine; i++) {
				if (temp == 0)
					endline_0 = i;

				rgn = e.text [i].len;
				txt = e.text [i].txt;
				c0 = (rgn > 0) ? txt [rgn - 1] : '\0';
				isBreak = c0 == e.ParaChar || lstrchr(e.BreakChars, c0);
				if (isBreak) {
					LineAlloc(i, rgn, rgn - 1);
					rgn = e.text [i].len;
				}

				// A line of 1000 or more characters is left alone. If adding a line would reach
				// 1000, the group closes on the line before it and i steps back so that line
				// starts the next group.
				if (temp == 0 && rgn >= 1000) {
					continue;
				}


				endline_lf = -1;
				if (temp > 0 && temp + rgn >= 1000)
					endline_lf = --i;

				if (endline_lf == -1) {
					txt = e.text [i].txt;
					cfmtp = OpenCfmt(i);
					txt1 = ReAlloc(txt1, temp + rgn);
					cfmt1 = ReAlloc(cfmt1, temp + rgn);
					for (j = 0; j < rgn; j++) {
						txt1 [temp + j] = txt [j];
						cfmt1 [temp + j] = cfmtp [j];
					}
					CloseCfmt(i);
					temp += rgn;
					if (isBreak || i == LastLine)
						endline_lf = i;
				}

				if (endline_lf == -1)
					goto Lnext;
				if (endline_lf < endline_0)
					endline_lf = endline_0;
				// Only a group spanning several lines is rewritten into its first line with the
				// lines after it deleted. i and LastLine shrink by the deleted count so the loop
				// continues on the right line.
				if (endline_lf > endline_0) {
					LineAlloc(endline_0, e.text [endline_0].len, temp);
					txt = e.text [endline_0].txt;
					cfmtp = OpenCfmt(endline_0);
					for (j = 0; j < temp; j++) {
						txt [j] = txt1 [j];
						cfmtp [j] = cfmt1 [j];
					}
					CloseCfmt(endline_0);
					rgn = endline_lf - endline_0;
					MoveLineArrays(endline_0 + 1, rgn, 'D');
					i -= rgn;
					LastLine -= rgn;
				}

				temp = 0;

			Lnext:
				;
			} // for (i = FirstLine; i <= LastLine; i++)

			// reset para styles

			for (i = FirstLine; i <= LastLine; i++) {
				e.text [i].pfmt = 0;
				e.TotalPfmts = 1;
				if (True(e.text[i].tabw)) FreeTabw(i);
			}

			e.CurLine = e.CurCol = 0;
			// The caret is placed again by subtracting line lengths from edit_line. Past the end,
			// it goes to the end of the last line.
			while (edit_line >= 0) {
				if (!(edit_line < e.text [e.CurLine].len))
					edit_line -= e.text [e.CurLine].len;
				else {
					e.CurCol = edit_line;
					break;
				}

				if (!(e.CurLine < e.TotalLines - 1)) {
					e.CurCol = e.text [e.TotalLines - 1].len;
					break;
				}
				e.CurLine++;
			}
			if (e.CurCol < 0)
				e.CurCol = 0;

			return true;
		}

		internal bool HideHiddenParaMarkers()
		{
			bool PrevLineHidden = true, rgn;
			int PrevLine_len, pfmt, cfmt, line;
			char[] txt;
			for (line = 0; line < e.TotalLines - 1; line++) {
				PrevLine_len = e.text [line].len;
				if (PrevLine_len == 0)
					continue;

				txt = e.text [line].txt;
				// Because PrevLineHidden is set to true again after every non-empty line, at this
				// point it simply tells whether the current line is wholly hidden.
				if (PrevLineHidden && !IsHiddenLine(line))
					PrevLineHidden = false;
				if (!(txt [PrevLine_len - 1] == e.ParaChar)) {
					if (IsBreakChar(txt [PrevLine_len - 1]))
						PrevLineHidden = true;
				}
				else {
					cfmt = GetCurCfmt(line, PrevLine_len - 1);
					if (PrevLineHidden || !True(e.TerFont [cfmt].style & 64) ||
						e.text [line].cid != e.text [line + 1].cid ||
						e.text[line].fid != e.text[line + 1].fid) 
					{
						PrevLineHidden = true;
						continue;
					}

					
					rgn = true;
					if (e.text [line + 1].len > 0) {
						txt = e.text [line + 1].txt;	
						if (IsHdrFtrChar(txt [0]))
							rgn = false;
						if (txt [e.text [line + 1].len - 1] == '\u0014')
							rgn = false;
					}

					if (!rgn) {
						PrevLineHidden = true;
						continue;
					}

					// found hidden ending para mark
					e.text [line].txt [PrevLine_len - 1] = '\u0005';
					SetTag(line, PrevLine_len - 1, 5, "HPARA", null, e.text [line + 1].pfmt);

					pfmt = e.text [line].pfmt;
					tc.ResetUintFlag(ref e.text [line].flags, 1);
					tc.ResetUintFlag(ref e.text [line + 1].flags, 4);
					line++;
					// The format and style spread to the following non-empty lines, stopping at
					// the first line that ends in a break character, and scanning resumes after
					// that line.
					while (line < e.TotalLines) {
						PrevLine_len = e.text [line].len;
						if (PrevLine_len <= 0) {
							line++;
							continue;
						}

						e.text [line].pfmt = pfmt;
						ChangeLineTextStyle(line, e.PfmtId [pfmt].StyId);
						char ch = e.text [line].txt [PrevLine_len - 1];
						if (IsBreakChar(ch))
							break;

						line++;
					}
				}
				PrevLineHidden = true;
			}
		
			return true;
		}
	}
}
