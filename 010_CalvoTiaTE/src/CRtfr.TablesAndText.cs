/*
 * Reads RTF table definitions and text runs into the editor's row, cell and line arrays.
 * BeginRtfTable starts a row: it may first emit a paragraph character, adjusts the table nesting
 * level, then calls SetRtfRowDefault. SetRtfRowDefault either cleans and reuses the current row in
 * e.RtfCurRowId or allocates and links a new one. CreateRtfCell then defines one cell per call
 * from the right edge in rtf.IntParam and the formatting gathered in the current group entry,
 * which it consumes and resets. Text reaches the document by being appended to rtf.OutBuf
 * (SendRtfSpecChar, DoRtfUnicodeChar) and flushed by SendRtfText through ImportRtfData, with
 * GetRtfDefaultFont supplying a typeface when the group has none. e.RtfCurRowId, e.RtfCurCellId,
 * e.RtfLastCellX and rtf.PrevCellX are the shared cursor that all table steps advance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace CalvoTia.TE
{
    internal partial class CRtfr : COp
    {
        /// <summary>
        /// Prepares the current row for a new row definition and resets the group's pending cell
        /// formatting. Every path shown returns true. It takes one of three paths: a row already
        /// prepared keeps its cells, an existing row is cleaned for reuse, or a new row slot is
        /// taken and linked.
        /// </summary>
        internal bool SetRtfRowDefault(tc.ClsRtf rtf, tc.StrRtfGroup[] group, int CurGroup)
        {
            // While a row or group is being pasted, row defaults are left as they are.
            if ((rtf.flags & (tc.TF_PASTING_ROW + tc.TF_PASTING_GROUP)) != 0) return true;

            int r, i, NextRow, NewRow;
            bool pasting;

            // When the paste began inside a cell and is not a column paste, reaching the initial
            // cell's nesting level again detaches the reader from the current row, so the code
            // below takes a new row slot instead of reusing this one.
            if (rtf.InitialCell > 0 && !rtf.PastingColumn)
            {
                int LevelA = e.cell[rtf.InitialCell].level;
                int LevelB = (e.RtfCurCellId > 0) ? e.cell[e.RtfCurCellId].level : 0;
                if (LevelA == LevelB)
                {
                    e.RtfCurRowId = e.RtfCurCellId = 0;
                    group[CurGroup].InTable = false;
                }
            }
            // A row still held open in rtf.OpenRowId is deleted here. CreateRtfCell would
            // otherwise resume that row when no current row exists.
            if (rtf.OpenRowId > 0) DeleteRtfRow(rtf, rtf.OpenRowId);
            rtf.OpenRowId = 0;

            // TA_HEADING_ROW is set at the end of this method, so finding it means this row was
            // prepared by an earlier call. Its existing cells are kept, and only the cursor and
            // the group formatting are reset.
            if ((e.TableAux[e.RtfCurRowId].flags & tc.TA_HEADING_ROW) != 0)
            {
                // The cursor goes to the cell before the first cell not flagged TF_NEWCELL. For
                // cells A(new), B(new), C(old), c ends at C and RtfLastCellX becomes B. With no
                // such cell, or when it is the first cell, RtfLastCellX becomes 0.
                int c = e.TableRow[e.RtfCurRowId].FirstCell;
                while (c > 0 && (e.cell[c].flags & tc.TF_NEWCELL) != 0) c = e.cell[c].NextCell;
                e.RtfLastCellX = (c < 1 || e.cell[c].PrevCell < 1) ? 0 : e.cell[c].PrevCell;

                for (r = 0; r < tc.MAX_DIRECTIONS; ++r)
                {
                    group[CurGroup].BorderWidth[r] = 0;
                    group[CurGroup].BorderColor[r] = tc.CLR_AUTO;
                }
                group[CurGroup].CellShading = 0;
                group[CurGroup].CellPatBC = tc.CLR_WHITE;
                group[CurGroup].CellPatFC = Color.Black;
                group[CurGroup].CellColSpan = 1;
                group[CurGroup].TextAngle = 0;
                group[CurGroup].CellBorderType = tc.BO_CELL;

                // -1 in a padding field means no padding was given, so CreateRtfCell falls back to
                // the row's pad, and to -1 when that is negative too.
                group[CurGroup].ClLeftPad = group[CurGroup].ClTopPad = group[CurGroup].ClRightPad = group[CurGroup].ClBotPad = -1;
                group[CurGroup].ClPadFlags = 0;

                // TA_AUTOFIT makes CreateRtfCell reuse the row's existing cells in order instead
                // of allocating new ones.
                e.TableAux[e.RtfCurRowId].flags |= tc.TA_AUTOFIT;
                e.TableRow[e.RtfCurRowId].CellMargin = e.TableRow[e.RtfCurRowId].AddedIndent = 0;
                e.TableRow[e.RtfCurRowId].LeftPad = e.TableRow[e.RtfCurRowId].TopPad = e.TableRow[e.RtfCurRowId].RightPad = e.TableRow[e.RtfCurRowId].BotPad = -1;
                return true;
            }

            if (e.RtfCurRowId > 0)
            {
                // A quarantined row keeps all its cells and is marked for reuse. Otherwise each
                // cell not flagged TF_NEWCELL is removed while walking the NextCell chain.
                if ((e.TableAux[e.RtfCurRowId].flags & tc.TA_QUARANTINE) != 0)
                {
                    e.TableAux[e.RtfCurRowId].flags |= tc.TA_AUTOFIT;
                }
                else
                {
                    i = e.TableRow[e.RtfCurRowId].FirstCell;
                    while (i > 0)
                    {
                        if ((e.cell[i].flags & tc.TF_NEWCELL) == 0)
                            RemoveCell(i);
                        i = e.cell[i].NextCell;
                    }
                }
                // When no cells remain, the row record is rebuilt from scratch, and only its
                // PrevRow/NextRow links are carried over.
                if (e.TableRow[e.RtfCurRowId].FirstCell <= 0)
                {
                    int PrevRow = e.TableRow[e.RtfCurRowId].PrevRow;
                    NextRow = e.TableRow[e.RtfCurRowId].NextRow;
                    // changer la ligne courant a celle clean
                    e.TableRow[e.RtfCurRowId] = new tc.StrTableRow(); //Initialize
                    e.TableRow[e.RtfCurRowId].init();
                    e.TableAux[e.RtfCurRowId] = new tc.StrTableAux();
                    e.TableRow[e.RtfCurRowId].InUse = true;
                    e.TableRow[e.RtfCurRowId].PrevRow = PrevRow;
                    e.TableRow[e.RtfCurRowId].NextRow = NextRow;
                    e.TableRow[e.RtfCurRowId].flags = tc.ResetUintFlag(ref e.TableRow[e.RtfCurRowId].flags, tc.RF_EQUALCELLX);
                    e.TableRow[e.RtfCurRowId].CellMargin = e.TableRow[e.RtfCurRowId].AddedIndent = 0;
                    e.TableRow[e.RtfCurRowId].LeftPad = e.TableRow[e.RtfCurRowId].TopPad = e.TableRow[e.RtfCurRowId].RightPad = e.TableRow[e.RtfCurRowId].BotPad = -1;
                    e.TableAux[e.RtfCurRowId].RowBand = -2;
                }
                // A column paste that started in an existing cell keeps the row's minimum height;
                // every other case resets it to 0.
                pasting = (rtf.InitialCell > 0 && rtf.PastingColumn);
                if (!pasting)
                    e.TableRow[e.RtfCurRowId].MinHeight = 0;
            }
            else if ((NewRow = GetTableRowSlot()) > 0)
            {
                e.TableRow[NewRow].InUse = true;
                int PrevRow = e.RtfCurRowId;
                e.RtfCurRowId = NewRow;
                if (PrevRow > 0)
                {
                    e.TableRow[PrevRow].NextRow = e.RtfCurRowId;
                    e.TableRow[e.RtfCurRowId].PrevRow = PrevRow;
                }
                else e.TableRow[e.RtfCurRowId].PrevRow = -1;
                e.TableRow[e.RtfCurRowId].FirstCell = -1;
                e.TableRow[e.RtfCurRowId].NextRow = -1;
                e.TableRow[e.RtfCurRowId].CellMargin = e.TableRow[e.RtfCurRowId].AddedIndent = 0;
                e.TableRow[e.RtfCurRowId].LeftPad = e.TableRow[e.RtfCurRowId].TopPad = e.TableRow[e.RtfCurRowId].RightPad = e.TableRow[e.RtfCurRowId].BotPad = -1;
                e.TableAux[e.RtfCurRowId].RowBand = -2;
                group[CurGroup].RowBand = -2;
                // Only the first row of a new table can carry RF_TABLE_CREATOR, because the
                // TF_NEW_TABLE flag is cleared right after. The row gets it only outside undo and
                // big-cell mode, and only when there is no initial cell or the table is embedded.
                if ((rtf.flags1 & tc.TF_NEW_TABLE) != 0)
                {
                    bool CreateUndo = ((rtf.InitialCell == 0 || rtf.EmbedTable) && (e.TerFlags8 & tc.TFS_BIGCELLMODE) == 0);
                    if (!e.InUndo && CreateUndo) // creer que UNDO on aura besoin si on est ds l'edition normal
                        e.TableRow[e.RtfCurRowId].flags |= tc.RF_TABLE_CREATOR;
                    rtf.flags1 =  tc.ResetUintFlag(ref rtf.flags1, tc.TF_NEW_TABLE);
                }
            }

            // With the table page-break-by-cell option on, each row's flow is set to TFLOW_CELL.
            if ((e.TerFlags7 & tc.T7FLAG_TABLEPAGEBREAKBYCELL) != 0)
                e.TableRow[e.RtfCurRowId].flow = (int)tc.TFLOW_CELL;

            // A column paste into a row with RF_EQUALCELLX starts after column InitTblCol. With
            // InitTblCol 3 and single-span cells, the walk stops on the third cell; a first cell
            // spanning 2 drops r to 1 and stops on the second cell. InitTblCol 0 leaves
            // RtfLastCellX 0, so cells are inserted at the row start.
            bool Embed2 = (rtf.PastingColumn && rtf.InitTblCol >= 0 && ((e.TableRow[e.RtfCurRowId].flags & tc.RF_EQUALCELLX) != 0));
            // A quarantined row keeps its current cell id, because its cells are being reused.
            if ((e.TableAux[e.RtfCurRowId].flags & tc.TA_QUARANTINE) == 0)
                e.RtfCurCellId = 0;
            e.RtfLastCellX = 0;
            if (Embed2)
            {
                r = rtf.InitTblCol;
                if (r > 0)
                {
                    e.RtfLastCellX = e.TableRow[e.RtfCurRowId].FirstCell;
                    while (r > 1 && e.cell[e.RtfLastCellX].NextCell > 0)
                    {
                        r -= e.cell[e.RtfLastCellX].ColSpan;
                        e.RtfLastCellX = e.cell[e.RtfLastCellX].NextCell;
                    }
                }
            }

            // The group's border, shading, span, angle, padding, table indent and space-before
            // values return to defaults, with units in twips, so the next cell definition starts
            // clean.
            for (r = 0; r < tc.MAX_DIRECTIONS; ++r)
            {
                group[CurGroup].BorderWidth[r] = 0;
                group[CurGroup].BorderColor[r] = tc.CLR_AUTO;
            }
            group[CurGroup].CellShading = 0;
            group[CurGroup].CellPatBC = tc.CLR_WHITE;
            group[CurGroup].CellPatFC = Color.Black;
            group[CurGroup].CellColSpan = 1;
            group[CurGroup].TextAngle = 0;
            group[CurGroup].CellBorderType = tc.BO_CELL;
            group[CurGroup].ClLeftPad = group[CurGroup].ClTopPad = group[CurGroup].ClRightPad = group[CurGroup].ClBotPad = -1;
            group[CurGroup].ClPadFlags = 0;
            group[CurGroup].TblInd = 0;
            group[CurGroup].TblIndType = (int)tc.NFU_TWIPS;
            group[CurGroup].RowSpaceBef = 0;
            group[CurGroup].RowSpaceBefType = (int)tc.NFU_TWIPS;
            // This marks the row as prepared, which the test at the top of this method checks.
            // TableRead is what lets a column paste continue in BeginRtfTable.
            e.TableAux[e.RtfCurRowId].flags |= tc.TA_HEADING_ROW;
            rtf.TableRead = true;
            return true;
        }
        /// <summary>
        /// Starts a table row. It returns false with a system error code when the paragraph flush
        /// fails, and false with ResultCode 0 when a column paste meets text before any table. On
        /// success it sets SkipSpaces.
        /// </summary>
        internal bool BeginRtfTable(tc.ClsRtf rtf, tc.StrRtfGroup[] group, int CurGroup, out int ResultCode)
        {
            ResultCode = 0;

            if ((group[CurGroup].FrmFlags & tc.FF_TYPE) != 0)
                rtf.TableInFrame = true;
            group[CurGroup].RowColStyle = -1;

            // When loading RTF rather than pasting, with no text sent yet for this paste and
            // outside a cell, a paragraph character is emitted. This happens only if the previous
            // line has text, lies outside any cell and is not a new-cell line, so the table begins
            // on its own line.
            if (e.RtfInput >= tc.RS_LCRTF && e.RtfInput != tc.RS_PASTE && (rtf.flags1 & tc.RF_PASTE_TEXT) == 0 && e.RtfCurCellId == 0 && e.CurLine > 0
                && e.text[e.CurLine - 1].len > 0 && e.text[e.CurLine - 1].cid == 0
                && (e.text[e.CurLine - 1].flags & PARAGRAPH.PLF_NEWCELL) == 0)
            {
                rtf.OutBuf += new string(e.ParaChar, 1);
                rtf.OutBufLen++;
                e.TerOpFlags3 |= tc.OF3_PAGEBREAK_CHR;
                if (!SendRtfText(rtf))
                {
                    ResultCode = tc.MSG1_SYSTEM_ERROR;
                    return false;
                }
            }
            // A column paste that has already read text before any table suspends reading and
            // beeps instead of building a row.
            if (rtf.PastingColumn && rtf.SomeTextRead && (rtf.TableRead == false))
            {
                rtf.SuspendReading = true;
                MessageBeep(0);
                return false;
            }

            // The level is RtfInitLevel + 1, less one unless the table is embedded. With
            // RtfInitLevel 1, an embedded table gets level 2 and a plain one gets level 1.
            // SetRtfTblLevel runs only when that differs from rtf.CurTblLevel.
            if ((group[CurGroup].gflags & 0x00080000) == 0 && (rtf.flags1 & tc.RF_NOROW) == 0)
            {
                group[CurGroup].level = e.RtfInitLevel + 1;
                if (rtf.EmbedTable == false)
                    group[CurGroup].level--;
                if (rtf.CurTblLevel != group[CurGroup].level)
                    SetRtfTblLevel(rtf, CurGroup, group[CurGroup].level, rtf.CurTblLevel);
            }

            // When this gflags2 bit is set, the level already stored in the group is applied,
            // again only if it differs from the current table level.
            if ((group[CurGroup].gflags2 & 0x00000040) != 0 && (rtf.flags1 & tc.RF_NOROW) == 0)
            {
                if (rtf.CurTblLevel != group[CurGroup].level)
                    SetRtfTblLevel(rtf, CurGroup, group[CurGroup].level, rtf.CurTblLevel);
            }
            if (!SetRtfRowDefault(rtf, group, CurGroup))
            {
                ResultCode = tc.MSG1_MEMORY_ERROR;
                return false;
            }
            rtf.SkipSpaces = true;
            return true;
        }
        /// <summary>
        /// Defines one cell of the current row, whose right edge is in rtf.IntParam. It reuses or
        /// allocates a cell, copies and then clears the group's pending cell attributes, and
        /// computes x, width and FixWidth. It returns true even when allocation fails, after
        /// reporting the error.
        /// </summary>
        internal bool CreateRtfCell(tc.ClsRtf rtf, tc.StrRtfGroup[] group, int CurGroup)
        {
            int r;

            int clwWidth = 0;
            int clftsWidth = 0;
            int ClwWidth2 = 0;
            int ClftsWidth2 = 0;
            int s, PrevCell, prev, y, ParentCell, TableRow, cint;
            bool NewCell = false;

            // A width type of 1 is kept only for an existing row flagged RF_AUTOFIT; otherwise the
            // pending width and type are both dropped.
            if (group[CurGroup].clftsWidth == 1)
            {
                if (e.RtfCurRowId <= 0 || (e.TableRow[e.RtfCurRowId].flags & tc.RF_AUTOFIT) == 0)
                {
                    group[CurGroup].clftsWidth = group[CurGroup].clwWidth = 0;
                }
            }
            // The pending width is taken and zeroed in the group before the paste test, so it
            // never carries over to the next cell, even while pasting.
            ClwWidth2 = clwWidth = group[CurGroup].clwWidth;
            ClftsWidth2 = clftsWidth = group[CurGroup].clftsWidth;
            group[CurGroup].clwWidth = group[CurGroup].clftsWidth = 0;

            if ((rtf.flags & (tc.TF_PASTING_ROW + tc.TF_PASTING_GROUP)) != 0) return true;

            // With no current row, the reader resumes the row saved in rtf.OpenRowId together with
            // its cell cursor, or else starts a new row through BeginRtfTable.
            if (e.RtfCurRowId == 0)
            {
                if (rtf.OpenRowId > 0)
                {
                    e.RtfCurRowId = rtf.OpenRowId;
                    e.RtfCurCellId = rtf.OpenCellId;
                    e.RtfLastCellX = rtf.OpenLastCellX;
                }
                else  //there is a table in RTF but at least text in table
                {
                    if (BeginRtfTable(rtf, group, CurGroup, out cint) == false)
                        return PrintError(tk.SYSTEM_ERROR);
                }
            }
            // y = -1 asks for a new cell. In a TA_AUTOFIT row, the cell after RtfLastCellX (or the
            // first cell) is reused unless it is flagged TF_NEWCELL.
            y = -1;
            if ((e.TableAux[e.RtfCurRowId].flags & tc.TA_AUTOFIT) != 0)
            {
                if (e.RtfLastCellX == 0)
                    y = e.TableRow[e.RtfCurRowId].FirstCell;
                else
                {
                    y = e.cell[e.RtfLastCellX].NextCell;
                    if (y > 0 && (e.cell[y].flags & tc.TF_NEWCELL) != 0)
                        y = -1;
                }
            }
            if (y <= 0)
            {
                // When no cell slot is free, the error is printed and TF_SUSPEND_ERROR is set. The
                // method still returns true.
                if ((y = GetCellSlot(false)) <= 0)
                {
                    PrintError(tk.USER_MEMORY);
                    rtf.flags |= tc.TF_SUSPEND_ERROR;
                    return true;
                }

                NewCell = true;
                e.cell[y].InUse = true;
                e.cell[y].row = e.RtfCurRowId;
                e.cell[y].LastLine = e.cell[y].FirstLine = -1;
                // A new cell sits one level below rtf.CurTblLevel. In XML, parent and level come
                // from the group. Otherwise the parent is the current cell of the enclosing level,
                // and that parent's row is marked RF_EMBEDDED.
                e.cell[y].level = rtf.CurTblLevel - 1;
                ParentCell = 0;
                if (rtf.InXml)
                {
                    ParentCell = e.cell[y].ParentCell = group[CurGroup].ParentCell;
                    e.cell[y].level = group[CurGroup].CellLevel;
                }
                else if (rtf.CurTblLevel > 0)
                {
                    ParentCell = e.cell[y].ParentCell = rtf.TblLevel[rtf.CurTblLevel - 1].CurCellId;
                }
                if (e.HtmlMode)
                    e.cell[y].flags |= tc.TF_HTML_NEWCELL;
                if (ParentCell > 0)
                {
                    TableRow = e.cell[ParentCell].row;
                    e.TableRow[TableRow].flags |= tc.RF_EMBEDDED;
                }
                e.cell[y].NextCell = e.cell[y].PrevCell = -1;
            }
            // The margin is the largest of the row's cell margin and the group's top and bottom
            // border widths. For example, 108, 15 and 200 give 200.
            r = e.TableRow[e.RtfCurRowId].CellMargin;
            r = Math.Max(r, group[CurGroup].BorderWidth[tc.RO_TOP]);
            r = Math.Max(r, group[CurGroup].BorderWidth[tc.RO_BOT]);
            e.cell[y].margin = r;

            // Each side's padding comes from the cell's own padding when its CL_*_PADFMT bit is
            // set, else from the row's padding when that is 0 or more, else -1.
            if ((group[CurGroup].ClPadFlags & tc.CL_LEFT_PADFMT) != 0)
                e.cell[y].LeftPad = group[CurGroup].ClLeftPad;
            else if (e.TableRow[e.RtfCurRowId].LeftPad >= 0)
                e.cell[y].LeftPad = e.TableRow[e.RtfCurRowId].LeftPad;
            else
                e.cell[y].LeftPad = -1;

            if ((group[CurGroup].ClPadFlags & tc.CL_RIGHT_PADFMT) != 0)
                e.cell[y].RightPad = group[CurGroup].ClRightPad;
            else if (e.TableRow[e.RtfCurRowId].RightPad >= 0)
                e.cell[y].RightPad = e.TableRow[e.RtfCurRowId].RightPad;
            else
                e.cell[y].RightPad = -1;

            if ((group[CurGroup].ClPadFlags & tc.CL_TOP_PADFMT) != 0)
                e.cell[y].TopPad = group[CurGroup].ClTopPad;
            else if (e.TableRow[e.RtfCurRowId].TopPad >= 0)
                e.cell[y].TopPad = e.TableRow[e.RtfCurRowId].TopPad;
            else
                e.cell[y].TopPad = -1;

            if ((group[CurGroup].ClPadFlags & tc.CL_BOT_PADFMT) != 0)
                e.cell[y].BotPad = group[CurGroup].ClBotPad;
            else if (e.TableRow[e.RtfCurRowId].BotPad >= 0)
                e.cell[y].BotPad = e.TableRow[e.RtfCurRowId].BotPad;
            else
                e.cell[y].BotPad = -1;

            // Each nonzero group border width sets one bit in border. A BorderWidth slot 0..3 is
            // written only when its bit is set, so a reused cell keeps its old width in any slot
            // whose group width is zero.
            e.cell[y].border = 0;
            if (group[CurGroup].BorderWidth[tc.RO_LEFT] != 0)
                e.cell[y].border |= tc.CO_LEFTBORDERW;

            if (group[CurGroup].BorderWidth[tc.RO_RIGHT] != 0)
                e.cell[y].border |= tc.CO_TOPBORDERW;

            if (group[CurGroup].BorderWidth[tc.RO_TOP] != 0)
                e.cell[y].border  |= tc.CO_RIGHTBORDERW;

            if (group[CurGroup].BorderWidth[tc.RO_BOT] != 0)
                e.cell[y].border |= tc.CO_BOTTOMBORDERW;

            if ((e.cell[y].border & tc.CO_LEFTBORDERW)!= 0)
                e.cell[y].BorderWidth[0] = group[CurGroup].BorderWidth[tc.RO_LEFT];
            if ((e.cell[y].border & tc.CO_TOPBORDERW) != 0)
                e.cell[y].BorderWidth[1] = group[CurGroup].BorderWidth[tc.RO_RIGHT];
            if ((e.cell[y].border & tc.CO_RIGHTBORDERW) != 0)
                e.cell[y].BorderWidth[2] = group[CurGroup].BorderWidth[tc.RO_TOP];
            if ((e.cell[y].border & tc.CO_BOTTOMBORDERW) != 0)
                e.cell[y].BorderWidth[3] = group[CurGroup].BorderWidth[tc.RO_BOT];

            // Colors are copied for all four sides without a test. The group's four border entries
            // from RO_LEFT are then reset.
            e.cell[y].BorderColor[0] = group[CurGroup].BorderColor[tc.RO_LEFT];
            e.cell[y].BorderColor[1] = group[CurGroup].BorderColor[tc.RO_RIGHT];
            e.cell[y].BorderColor[2] = group[CurGroup].BorderColor[tc.RO_TOP];
            e.cell[y].BorderColor[3] = group[CurGroup].BorderColor[tc.RO_BOT];

            for (r = 0; r < 4; ++r)
            {
                group[CurGroup].BorderWidth[tc.RO_LEFT + r] = 0;
                group[CurGroup].BorderColor[tc.RO_LEFT + r] = tc.CLR_AUTO;
            }
            e.cell[y].shading = group[CurGroup].CellShading;
            e.cell[y].BackColor = group[CurGroup].CellPatBC;
            // A shading percentage with a non-black pattern color is blended into BackColor by
            // GetShadedColor, and the cell's shading is then cleared, so the tint is not applied
            // twice.
            if (group[CurGroup].CellShading > 0 && group[CurGroup].CellPatFC != Color.Black)
            {
                int x1 = group[CurGroup].CellShading;
                Color FC = group[CurGroup].CellPatFC;
                Color BC = group[CurGroup].CellPatBC;
                e.cell[y].BackColor = GetShadedColor(FC, BC, x1);
                e.cell[y].shading = 0;
            }
            if (group[CurGroup].CellColSpan > 0)
                e.cell[y].ColSpan = group[CurGroup].CellColSpan;

            e.cell[y].TextAngle = group[CurGroup].TextAngle;
            group[CurGroup].CellShading = 0;
            group[CurGroup].CellPatBC = tc.CLR_WHITE;
            group[CurGroup].CellPatFC = Color.Black;
            group[CurGroup].CellColSpan = 1;
            group[CurGroup].TextAngle = 0;
            group[CurGroup].CellBorderType = tc.BO_CELL;
            group[CurGroup].CellMargin = 0;
            group[CurGroup].ClLeftPad = group[CurGroup].ClTopPad = group[CurGroup].ClRightPad = group[CurGroup].ClBotPad = -1;
            group[CurGroup].ClPadFlags = 0;

            // Only CF_SUPPRESS_RIGHTBORDER and CF_MERGEABOVE are replaced from the group; the
            // cell's other flags stay as they were.
            int s1 = tc.CF_SUPPRESS_RIGHTBORDER + tc.CF_MERGEABOVE;
            e.cell[y].flags = tc.ResetUintFlag(ref e.cell[y].flags, s1);
            e.cell[y].flags |= (group[CurGroup].CellFlags & s1);
            group[CurGroup].CellFlags = tc.ResetUintFlag(ref group[CurGroup].CellFlags, s1);

            // The first cell defined for the row becomes the current cell, which text is read
            // into.
            if (e.RtfCurCellId == 0)
                e.RtfCurCellId = y;

            // Only newly allocated cells are linked into the row, after RtfLastCellX; reused cells
            // are already in place.
            if (NewCell)
                InsertCell(y, e.RtfLastCellX, e.RtfCurRowId, 'A');

            // x is the previous cell's right edge (x + width), or the row indent for the first
            // cell.
            if (e.RtfLastCellX > 0)
                s = e.cell[e.RtfLastCellX].x + e.cell[e.RtfLastCellX].width;
            else
                s = e.TableRow[e.RtfCurRowId].indent;
            e.cell[y].x = s;
            // A right edge of 0 turns the whole row into an autofit row.
            PrevCell = rtf.IntParam;
            if (rtf.IntParam == 0)
            {
                e.TableRow[e.RtfCurRowId].flags |= tc.RF_AUTOFIT;
            }
            // With RF_EQUALCELLX, width is measured from the previous right edge in rtf.PrevCellX,
            // otherwise from x. A previous edge of 2880 and IntParam 5760 give 2880.
            if ((e.TableRow[e.RtfCurRowId].flags & tc.RF_EQUALCELLX) != 0)
                e.cell[y].width = PrevCell - rtf.PrevCellX;
            else
                e.cell[y].width = PrevCell - s;
            // initial width is not enough
            if (!rtf.InXml)
            {
                // XWidth holds the width the RTF edges imply. Later cells measure it from
                // OrigPrevCellX, the unadjusted previous edge, which differs from PrevCellX once
                // an explicit width has moved PrevCell.
                if (e.cell[y].PrevCell <= 0)
                    e.CellAux[y].XWidth = e.cell[y].width;
                else
                    e.CellAux[y].XWidth = PrevCell - rtf.OrigPrevCellX;

                // A cell with no width type that is no wider than its margins plus TWIP_COL takes
                // XWidth instead. If that is still at most 2*margin + 60, and the cell is not an
                // embedded vertically merged cell, width becomes 2*margin + 61; margin 108 gives
                // 277.
                if (e.cell[y].width <= e.cell[y].margin * 2 + tc.TWIP_COL && clftsWidth == 0)
                {
                    e.cell[y].width = e.CellAux[y].XWidth;
                    if (e.cell[y].width <= e.cell[y].margin * 2 + 60 && (rtf.flags & tc.TF_EMBED_VMERGED_CELL) == 0)
                    {
                        e.cell[y].width = e.cell[y].margin * 2 + 60 + 1;  // force table WYSIWYG
                    }
                }
            }
            rtf.OrigPrevCellX = PrevCell;

            // On a reformatted, non-autofit row, a width of type 3 on a cell with positive width
            // is dropped, so the edge-derived width is used.
            if ((e.TableRow[e.RtfCurRowId].flags & tc.RF_REFORMATED) != 0 && (e.TableRow[e.RtfCurRowId].flags & tc.RF_AUTOFIT) == 0 && clftsWidth == 3 && e.cell[y].width > 0)
            {
                clwWidth = 0;   // no fix width in Word when the table is splitted
                clftsWidth = 0;
            }

            // The raw width and type from the group are stored before any of the adjustments
            // above.
            e.CellAux[y].clwWidth = ClwWidth2;
            e.CellAux[y].clftsWidth = ClftsWidth2;
            // Autofit cells get TF_AUTOFIT and TF_GOODFIT and a floor of 2*margin + TWIP_COL. An
            // explicit width replaces the edge width and shifts PrevCell by clwWidth - IntParam,
            // so PrevCell ends equal to clwWidth.
            if (clftsWidth == 1 || (((e.TableRow[e.RtfCurRowId].flags & tc.RF_AUTOFIT) != 0) && (e.TableRow[e.RtfCurRowId].FixWidth == 0)))
            {
                e.cell[y].flags |= (tc.TF_AUTOFIT + tc.TF_GOODFIT);
                if (e.cell[y].width <= (e.cell[y].margin * 2 + tc.TWIP_COL))
                    e.cell[y].width = (int)(e.cell[y].margin * 2 + tc.TWIP_COL);
            }
            else if (clwWidth > 0 && (clftsWidth == 3 || (clftsWidth == 2 && rtf.InXml)))
            {
                e.cell[y].width = clwWidth;
                // When the explicit width does not exceed both margins, the margin becomes
                // (clwWidth - 40) / 2, floored at 0. clwWidth 100 with margin 108 gives a margin
                // of 30.
                if (clwWidth <= e.cell[y].margin * 2) // table bigger than page makes zero paragraph, like import by WORD
                {
                    e.cell[y].margin = (clwWidth - 40) / 2; // default 20 to both margin
                    if (e.cell[y].margin < 0) e.cell[y].margin = 0;
                }
                PrevCell += clwWidth - rtf.IntParam;
            }
            // check 0 width or less than margin
            if (e.cell[y].width <= (e.cell[y].margin * 2) && clwWidth > 0 && clftsWidth == 3 && clwWidth > e.cell[y].width)
            {
                e.cell[y].width = clwWidth;
            }
            // FixWidth is 0 for width type 1. For XML width type 2 it is negative clwWidth / 50,
            // so 2500 gives -50, and the row gets extra flag bits. Otherwise it is the final
            // width.
            if (clftsWidth == 1)
                e.cell[y].FixWidth = 0;
            else if (rtf.InXml && clftsWidth == 2)
            {
                e.cell[y].FixWidth = -(clwWidth / 50);
                e.TableRow[e.RtfCurRowId].flags |= 0x00880000;
                e.cell[y].flags = tc.ResetUintFlag(ref e.cell[y].flags, tc.TF_AUTOFIT + tc.TF_GOODFIT);
            }
            else
            {
                e.cell[y].FixWidth = e.cell[y].width;
                e.cell[y].flags = tc.ResetUintFlag(ref e.cell[y].flags, tc.TF_AUTOFIT + tc.TF_GOODFIT);
            }
            if ((e.TableRow[e.RtfCurRowId].flags & tc.RF_AUTOFIT) != 0)
                e.ReformatTable = true;

            // The cursor advances so the next cell is measured from this one and inserted after
            // it.
            rtf.PrevCellX = PrevCell;
            e.RtfLastCellX = y;
            // The embedded-vertical-merge state on rtf is one-shot: it is moved onto this cell and
            // cleared, and any other cell loses TF_VMERGED.
            if ((rtf.flags & tc.TF_EMBED_VMERGED_CELL) != 0)
            {
                e.cell[y].flags |= tc.TF_VMERGED;
                rtf.flags = tc.ResetUintFlag(ref rtf.flags, tc.TF_EMBED_VMERGED_CELL);
            }
            else
                e.cell[y].flags = tc.ResetUintFlag(ref e.cell[y].flags, tc.TF_VMERGED);
            // The first cell of a vertical merge clears RF_TABLE_CREATOR on the current row and
            // RF_SPLIT_LAST_ROW on the previous row, if there is one.
            if ((rtf.flags1 & tc.RF_VMERGED_CELL) != 0)
            {
                e.cell[y].flags |= tc.TF_VMERGED_FIRST;
                rtf.flags1 =  tc.ResetUintFlag(ref rtf.flags1, tc.RF_VMERGED_CELL);

                if (e.RtfCurRowId > 0)
                {
                    prev = e.TableRow[e.RtfCurRowId].PrevRow;
                    e.TableRow[e.RtfCurRowId].flags = tc.ResetUintFlag(ref e.TableRow[e.RtfCurRowId].flags, tc.RF_TABLE_CREATOR);
                    if (prev > 0)
                        e.TableRow[prev].flags = tc.ResetUintFlag(ref e.TableRow[prev].flags, tc.RF_SPLIT_LAST_ROW);
                }
            }
            else
                e.cell[y].flags = tc.ResetUintFlag(ref e.cell[y].flags, tc.TF_VMERGED_FIRST);
            return true;
        }
        /// <summary>
        /// Sends one character under a given character set. It flushes pending text first so that
        /// text keeps the old set, sets all three charset fields to CharSet, sends the character
        /// alone, and restores the saved values.
        /// </summary>
        internal bool SendRtfSpecChar(tc.ClsRtf rtf, char chr, int CharSet)
        {
            tc.StrRtfGroup[] group = rtf.group;
            int cid = rtf.GroupLevel;
            int tmp, codepage, charsethi;

            if (rtf.OutBufLen > 0) SendRtfText(rtf);
            tmp = group[cid].CharSet;
            codepage = group[cid].CharSetDB;
            charsethi = group[cid].CharSetHi;
            group[cid].CharSet = group[cid].CharSetDB = group[cid].CharSetHi = CharSet;

            rtf.OutBuf += new string(chr, 1);
            rtf.OutBufLen++;
            SendRtfText(rtf);

            group[cid].CharSet = tmp;
            group[cid].CharSetDB = codepage;
            group[cid].CharSetHi = charsethi;
            return true;
        }
        /// <summary>
        /// Adds the character whose code is in rtf.IntParam, truncated to 16 bits by the char cast.
        /// A buffer holding only non-Unicode text is flushed first, so consecutive Unicode
        /// characters gather in one buffer of their own.
        /// </summary>
        internal bool DoRtfUnicodeChar(tc.ClsRtf rtf, int CurGroup)
        {
            tc.StrRtfGroup[] group = rtf.group;

            char CurChar = (char)rtf.IntParam;
            bool hasGlyph = false;
            int charsethi = 0;
            int chartype = 2;
            string typeface = "";

            if (!rtf.OutBufHasUnicode)
                SendRtfText(rtf);

            if (CurChar == '\u2002') CurChar = '\u0020';            // &ensp in HTML -> space
            // Zero-width space and non-breaking hyphen become the control codes used here, and
            // full-width parentheses become ASCII ones.
            if (CurChar == '\u200B') CurChar = '\u0004';
            if (CurChar == '\u2011') CurChar = '\u0017';
            if (CurChar == '\uFF08') CurChar = '(';
            if (CurChar == '\uFF09') CurChar = ')';

            // Under Windows charsets 128, 129, 134 and 136 (Shift-JIS, Hangul, GB2312, Big5),
            // general punctuation U+2000..U+206F and U+30FB are isolated: pending text is flushed
            // so the character is sent by itself.
            if (group[CurGroup].CharSet == 136 || group[CurGroup].CharSet == 134
                || group[CurGroup].CharSet == 129 || group[CurGroup].CharSet == 128)
            {
                if ((CurChar >= '\u2000' && CurChar <= '\u206F') || CurChar == '\u30FB')
                {
                    if (rtf.OutBufLen > 0) SendRtfText(rtf);
                    hasGlyph = true;
                }
            }

            rtf.OutBuf += new string(CurChar, 1);
            rtf.OutBufLen++;
            rtf.OutBufHasUnicode = true;

            // For an isolated character, the group's high typeface, charset and char type are
            // saved. The group then uses the current high typeface if it has the glyph, else
            // Cambria Math, else whatever FontForGlyph returns. After the flush, the saved values
            // are restored.
            if (hasGlyph)
            {
                charsethi = group[CurGroup].CharSetHi;
                typeface = group[CurGroup].TypeFaceHi;
                chartype = group[CurGroup].CharType;
                group[CurGroup].TypeFaceHi = "";
                if (FontHasGlyph(typeface, CurChar))
                    group[CurGroup].TypeFaceHi = typeface;
                else
                {
                    if (FontHasGlyph("Cambria Math", CurChar))
                        group[CurGroup].TypeFaceHi = "Cambria Math";
                    else
                        group[CurGroup].TypeFaceHi = FontForGlyph(CurChar);
                }
                group[CurGroup].CharSetHi = 0;
                group[CurGroup].CharType = tc.RCF_CHARTYPE_RIGHT;
                SendRtfText(rtf);
                group[CurGroup].TypeFaceHi = typeface;
                group[CurGroup].CharSetHi = charsethi;
                group[CurGroup].CharType = chartype;
            }
            group[CurGroup].IgnoreCount = group[CurGroup].UcIgnoreCount;
            return true;
        }
        /// <summary>
        /// Tells whether a typeface has a glyph for uchr. It returns false at once unless
        /// GetCharSet reports IsFIXED. Otherwise it builds a font from font 0's size, style and
        /// colors with the given typeface, selects it into the op DC, asks for the glyph index,
        /// then restores the old font and releases the DC.
        /// </summary>
        bool HasGlyph(string typeface, char uchr)
        {
            bool IsFIXED = false;
            int Ctl = 0;
            byte charset = 0;

            GetCharSet(e.TerGr, typeface, ref IsFIXED);
            if (!IsFIXED) return false;

            Ctl = GetNewFont(e.TerGr, Ctl, typeface, e.TerFont[Ctl].TwipsSize, e.TerFont[Ctl].style, e.TerFont[Ctl].TextColor,
                            tc.CLR_WHITE, e.TerFont[Ctl].UlineColor, 0, 0, 0, 1, 0, 0, 0, 0, (object)null, 0, charset, 0, e.TerFont[Ctl].TextAngle);

            IntPtr dc = GetOpDC(e.TerGr);
            IntPtr PrevFont = Win32.SelectObject(dc, e.TerFont[Ctl].hFont);
            ushort glyph = GetGlyphIndex(dc, uchr);
            Win32.SelectObject(dc, PrevFont);
            ReleaseOpDC(e.TerGr);
            return (glyph != UNIFORM);
        }
        /// <summary>
        /// GetGlyphIndices takes arrays, so one-element arrays are used. The result is preset to
        /// UNIFORM, so a failed or throwing call returns UNIFORM, which HasGlyph reads as no glyph.
        /// </summary>
        ushort GetGlyphIndex(IntPtr hDC, ushort chr)
        {
            ushort[] result = new ushort[1];
            ushort[] chr2 = new ushort[1];

            chr2[0] = chr;
            result[0] = UNIFORM;
            try
            {
                COp.Win32.GetGlyphIndices(hDC, chr2, 1, result, (uint)1);
            }
            catch (Exception)
            {
                return result[0];
            }
            return result[0];
        }

        /// <summary>
        /// Flushes rtf.OutBuf into the document. It returns true when the text is dropped or
        /// diverted; otherwise it returns the result of ImportRtfData.
        /// </summary>
        internal bool SendRtfText(tc.ClsRtf rtf)
        {
            bool retcode;
            tc.StrRtfGroup Rtfgr = rtf.group[rtf.GroupLevel];
            tc.StrRtfPict Rtfpict = new tc.StrRtfPict();
            tc.StrRtfObject Rtfobject = new tc.StrRtfObject();

            if (rtf.OutBufLen == 0) return true;

            // Text at group level 0, outside any RTF group, is discarded.
            if (rtf.GroupLevel == 0)
            {
                rtf.OutBufLen = 0; rtf.OutBuf = "";
                return true;
            }
            // A buffer holding exactly one space, read right after one of these table control
            // words, is dropped. The surrounding commas make the match whole-word: "cellx" matches
            // ",cellx," but "cell" matches nothing.
            if (rtf.OutBufLen == 1 && rtf.OutBuf.Length > 0 && rtf.OutBuf[0] == ' ' && rtf.IsControlWord)
            {
                string n1 = ",clvertalb,clbrdrt,clbrdrl,clbrdrb,clbrdrr,cltxlrtb,clftsWidth2,clwWidth,clshdrawnil,cellx,row,";
                string n2 = "," + rtf.CurWord + ",";
                if (n1.IndexOf(n2) >= 0)
                {
                    rtf.OutBufLen = 0; rtf.OutBuf = "";
                    return true;
                }
            }
            // While InitFieldId is positive, text in field ids 6 and 2 is discarded. When it is
            // not, field 6 text is collected into rtf.FieldName and still imported below.
            if (rtf.InXml) rtf.group[rtf.GroupLevel].FieldId = rtf.FieldId;
            if (rtf.InitFieldId > 0 && (rtf.group[rtf.GroupLevel].FieldId == 6 || rtf.group[rtf.GroupLevel].FieldId == 2))
            {
                rtf.OutBufLen = 0; rtf.OutBuf = "";
                return true;
            }
            tc.ClsForm currentForm;
            if (rtf.group[rtf.GroupLevel].FieldId == 6)
            {
                if (rtf.FieldName == null) rtf.FieldName = rtf.OutBuf;
                else rtf.FieldName += rtf.OutBuf;
            }
            // A saved group returns here with the buffer left unchanged.
            if ((rtf.group[rtf.GroupLevel].gflags & tc.GF_GROUP_SAVED) != 0)return true;
            // EDITABLE_FIELD
            if ((Rtfgr.gflags & tc.GF_IN_FIELD_FORM) != 0 && rtf.pict >= 0 && rtf.pict < e.TotalFonts && e.TerFont[rtf.pict].InUse && (e.TerFont[rtf.pict].style & tc.TFF_FORM) != 0)
            {
                currentForm = e.TerFont[rtf.pict].form;
                currentForm.InitText += rtf.OutBuf;
                rtf.OutBufLen = 0; rtf.OutBuf = "";
                return true;
            }
            if (rtf.group[rtf.GroupLevel].TypeFace == null || rtf.group[rtf.GroupLevel].TypeFace.Length == 0)
                GetRtfDefaultFont(rtf);
            // A lone FIELD_MARKER is imported as a field with the whole reader state; anything
            // else is imported as text.
            if (rtf.OutBufLen == 1 && rtf.OutBuf[0] == tc.FIELD_MARKER)
                retcode = ImportRtfData(tc.RMEM_FIELD, ref rtf.group[rtf.GroupLevel], rtf, Rtfpict, Rtfobject);
            else
                retcode = ImportRtfData(tc.RMEM_TEXT, ref rtf.group[rtf.GroupLevel], rtf.OutBuf, Rtfpict, Rtfobject);
            if (rtf.OutBufLen > 0) rtf.PrevChar = rtf.OutBuf[rtf.OutBufLen - 1];
            // With an incomplete Asian character pending, only the buffer's last character is kept
            // for the next flush; otherwise the buffer is emptied.
            if (rtf.HasIncompleteAsianChar && rtf.OutBufLen > 0)
            {
                rtf.OutBuf = rtf.OutBuf.Substring(rtf.OutBufLen - 1);
                rtf.OutBufLen = rtf.OutBuf.Length;
                rtf.HasIncompleteAsianChar = false;
            }
            else { rtf.OutBuf = ""; rtf.OutBufLen = 0; }
            // Each import marks text as read. RF_PASTE_TEXT is what stops BeginRtfTable from
            // inserting a paragraph character.
            rtf.OutBufHasUnicode = false;
            rtf.flags |= tc.TF_DUMP_PRINT;
            rtf.flags1 |= tc.RF_PASTE_TEXT;
            rtf.flags2 |= tc.TF2_RTF_TEXT;
            return retcode;
        }
        /// <summary>
        /// Fills the current group's typeface, family and charset from its default font. If
        /// GF2_HTML is clear, a DefFont below 500 is used directly as the index. Otherwise in-use
        /// fonts from index 500 are searched for a matching FontId, and index 0 is used when none
        /// is found; DefFont 620 stored at index 503 gives 503.
        /// </summary>
        internal bool GetRtfDefaultFont(tc.ClsRtf rtf)
        {
            tc.StrRtfGroup gr = GetRtfGroup(rtf);
            int c, i;

            if ((gr.gflags2 & tc.GF2_HTML) == 0)
            {
                int FontId = rtf.group[rtf.GroupLevel].DefFont;
                if (FontId >= 0 && FontId < 500)
                    i = FontId;
                else
                {
                    i = 500;
                    while (i < gr.MaxRtfFonts)
                    {
                        if (gr.font[i].InUse && gr.font[i].FontId == FontId)
                            break;
                        ++i;
                    }
                }
                if (i >= gr.MaxRtfFonts) i = 0;
                // The resolved index is written to every group from the current group's RtfGroup
                // up to GroupLevel, and GF2_HTML is set on them so the lookup is not repeated.
                c = rtf.group[rtf.GroupLevel].RtfGroup;
                for (; c <= rtf.GroupLevel; c++)
                {
                    rtf.group[c].DefFont = i;
                    rtf.group[c].gflags2 |= tc.GF2_HTML;
                }
            }
            i = rtf.group[rtf.GroupLevel].DefFont;
            rtf.group[rtf.GroupLevel].TypeFace = gr.font[i].name;
            rtf.group[rtf.GroupLevel].FontFamily = gr.font[i].family;
            rtf.group[rtf.GroupLevel].CharSet = gr.font[i].CharSet;
            return true;
        }
    }
}
