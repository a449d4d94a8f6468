/*
 * Imports Rich Text Format data into the editor's shared line, table, frame, list and section
 * arrays held in e. ImportRtfData takes one action code per call. RTF_BEGIN sets up state in the
 * ClsRtf object and the current group, and RTF_WORK, RTF_PICTURE and RTF_HEADERLESS_START pass
 * text, pictures and section data on to ImportRtfTextLine and ImportRtfPicture. RTF_END tidies the
 * result: it trims and relinks content, repairs section sizes, fixes table indents, repaginates
 * and clears InRtfRead. DeleteRtfRow is called from RTF_END to drop table rows that were marked
 * for deletion during the import.
 */
using System;
using Tern = CalvoTia.TE.Ter29;
using System.Drawing;
using ssln;
using static tc.tscore;
using static tc.tedt;

namespace CalvoTia.TE
{
	/// <summary>
	/// This class holds all I/O routines for Rich Text Format.
	/// </summary>
	internal partial class CRtfr : COp
	{
    /// <summary>
    /// Runs one import step chosen by action. RTF_BEGIN takes its ClsRtf from CurGroup.rtf, while
    /// RTF_END and RTF_HEADERLESS_START cast it from data, and RTF_WORK expects data to be the text
    /// string. RTF_HEADERLESS_START returns PrintError's result when no section slot can be had.
    /// RTF_WORK, RTF_PICTURE and RTF_HEADERLESS_START otherwise return what their helper returns.
    /// Every other path returns true.
    /// </summary>
    internal bool ImportRtfData(int action, ref tc.StrRtfGroup CurGroup, object data, tc.StrRtfPict pic,
         tc.StrRtfObject obj)
    {
        char  chr;
        tc.ClsRtf    rtf;
        int  pfm, row;
        int  line, css, xco, sect;
        int  recal;
        bool  CurGroupTextColorAuto;
        bool  LoopEnd;

        // recal stays 0 unless the page-mode frame check in RTF_END sets it to 2, which later
        // triggers TerRepaginate(true) for a full load.
        recal = 0;

        // Each action other than RTF_BEGIN and RTF_END first refreshes the group's table state, so
        // text, pictures and sections see the current table position.
        if (action != tc.RTF_BEGIN && action != tc.RTF_END)
            SetRtfTableInfo(ref CurGroup);

        switch (action)
        {
            case tc.RTF_BEGIN:
                e.InRtfRead = true;
                e.RtfUsesCharFlow = false;
                rtf = CurGroup.rtf;
                // The first line and its paragraph format are saved so RTF_END can give the first
                // inserted paragraph back its original format when copying style.
                rtf.FirstLine = e.CurLine;
                rtf.FirstLineParaId = e.text[e.CurLine].pfmt;
                CurGroup.TypeFace = e.TerArg.FontTypeFace;
                CurGroup.FontFamily = "nil";
                CurGroup.TypeFaceDB = e.TerArg.FontTypeFace;
                CurGroup.TypeFaceHi = e.TerArg.FontTypeFace;
                CurGroup.TypeFaceCs = e.TerArg.FontTypeFace;
                // PointSize2 is twice the point size, so XML input starts at 20, that is 10
                // points, and other input starts at double the default size.
                CurGroup.PointSize2 = rtf.InXml ? 20 : 2*e.TerArg.PointSize;
                CurGroup.TextColor = e.TerFont[0].TextColor;
                CurGroup.TextBkColor = tc.CLR_WHITE;
                CurGroup.UlineColor = tc.CLR_AUTO;
                CurGroup.HilightColor = tc.CLR_WHITE;
                // All row and cell trackers start at zero, which means outside a table; an
                // insertion inside a cell overwrites them below from the cursor's cell.
                e.RtfLastCellX = e.RtfCurRowId = e.RtfCurCellId = e.RtfInitCellId = 0;
                rtf.OpenLastCellX = rtf.OpenRowId = rtf.OpenCellId = 0;
                e.RtfInitLevel = 0;
                // EmbedTable defaults to true; only an insertion into a cell can turn it off, and
                // its final value sets USE_INTERNAL_TABLE at the end of this case.
                rtf.EmbedTable = true;

                // File and memory input replace the whole document, so every existing line is
                // freed and the count reset; any other input inserts at the cursor and inherits
                // its context in the else branch.
                if (e.RtfInput == ARG_FILE || e.RtfInput == ARG_MEMORY)
                {
                    for (line=0; line < e.TotalLines; ++line)
                        init.FreeLine(line);

                    e.TotalLines = 0;
                    e.FileFormat = FF_RTF;

                    // For a full load, default text colour of plain black is stored as CLR_AUTO.
                    if (CurGroup.TextColor == Color.Black)
                        CurGroup.TextColor = tc.CLR_AUTO;

                    e.RtfInHdrFtr = 0;
                    rtf.InitSect = 0;
                    e.UseW2007Features = false;
                    e.UseLastTabAlignment = false;
                    e.DontBalanceFarEastText = false;

                    if (rtf.InXml)
                        e.DontBalanceFarEastText = true;
                }
                else
                {
                    // Inserted text takes the header/footer flags of the cursor paragraph, so it
                    // lands in the same area of the page.
                    e.RtfInHdrFtr = e.PfmtId[e.text[e.CurLine].pfmt].flags & PAGE_HDR_FTR;
                    rtf.flags1 |= LFLAG_RTF_POSTED;
                    CurGroup.flags |= e.RtfInHdrFtr;
                    e.RtfCurCellId = e.RtfInitCellId = e.text[e.CurLine].cid;

                    // During undo, type 'T' clears only the current cell id and keeps
                    // RtfInitCellId, while the op flag test clears both, so the text is not
                    // treated as being inside a table.
                    if (e.InUndo && e.CurUndoType == 'T') /*4.55t4*/
                        e.RtfCurCellId = 0;
                    else if (e.InUndo && True(e.TerOpFlags2 & 262144)) /* 4.0in11 */
                        e.RtfCurCellId = e.RtfInitCellId = 0;

                    // With the cursor in a cell, the import starts inside that table: row, column
                    // and nesting level all come from that cell.
                    if (e.RtfCurCellId > 0)
                    {
                        e.RtfCurRowId = e.cell[e.RtfCurCellId].row;
                        CurGroup.InTable = true;
                        rtf.flags |= LFLAG_TABLE;
                        rtf.InitTblCol = GetCellColumn(e.RtfCurCellId, true);

                        // Checks whether the incoming table should stay nested or merge into the
                        // current one. That only happens when the clipboard table is not an
                        // embedded one and its level fits the cell. When the Alt key is down (high
                        // bit 0x8000 of GetKeyState) or the alternate entry flag is set during
                        // edit input, embedding is kept. Otherwise the table is merged, and it is
                        // pasted as a column when the cell is not first in its row or LOCATE_OK is
                        // clear.
                        if (!e.ClipEmbTable && (e.ClipTblLevel <= 0 ||
                            e.cell[e.RtfCurCellId].level == e.ClipTblLevel-1))
                        {
                            bool DoEmbed = false;
                            bool AltKeyPressed = True(GetKeyState(tc.VK_MENU)&0x8000);

                            if ((AltKeyPressed || True(e.TerFlags9 & USE_ALT_ENTRY_METHOD)) && e.RtfInput == ARG_EDIT)
                                DoEmbed = true;

                            if (!DoEmbed)
                            {
                                rtf.EmbedTable = false;

                                if (e.cell[e.RtfCurCellId].PrevCell > 0 || False(e.TerFlags & LOCATE_OK))
                                    rtf.PastingColumn = true;
                            }
                        }
                        // A negative clipboard level counts as unset and becomes 1, with the
                        // external table flag forcing embedding. With a known clipboard row count,
                        // that flag only cancels column pasting.
                        if (e.ClipTblLevel < 0)
                        {
                            if (True(e.TerOpFlags2 & USE_EXTERNAL_TABLE))
                            {
                                rtf.PastingColumn = false;
                                rtf.EmbedTable = true;
                            }
                            e.ClipTblLevel = 1;
                        }
                        else if (e.ClipNumTblRows > 0 && True(e.TerOpFlags2 & USE_EXTERNAL_TABLE))
                            rtf.PastingColumn = false;

                        // When the cursor line does not end a row, incoming rows are inserted
                        // before the current cell.
                        if (!LineInfo(e.CurLine, ROW_END))
                            rtf.InsertBefCell = e.RtfCurCellId;

                        // The level is one above the cell's level. For example, a cell at level 0
                        // gives CurTblLevel 1, so TblLevel slot 0 records the cell's parent cell.
                        e.RtfInitLevel = e.cell[e.RtfCurCellId].level + 1;
                        CurGroup.level = rtf.CurTblLevel = e.RtfInitLevel;
                        SaveRtfLevelInfo(rtf, rtf.CurTblLevel);

                        if (rtf.CurTblLevel > 0)
                            rtf.TblLevel[rtf.CurTblLevel-1].CurCellId = e.cell[e.RtfCurCellId].ParentCell;

                        // IgnoreFrames is set for an insertion into a cell, and again below for an
                        // insertion into a paragraph frame.
                        rtf.IgnoreFrames = true;
                    }
                    e.RtfParaFID = e.text[e.CurLine].fid;

                    // When the cursor paragraph sits in a frame, its position, size, text
                    // distances and z-order are copied into the group. The frame flags are also
                    // set so the inserted text keeps that frame.
                    if (e.RtfParaFID > 0)
                    {
                        e.RtfParaFrameInfo.x               = e.ParaFrame[e.RtfParaFID].x;
                        e.RtfParaFrameInfo.y               = e.ParaFrame[e.RtfParaFID].ParaY;
                        e.RtfParaFrameInfo.width           = e.ParaFrame[e.RtfParaFID].width;
                        e.RtfParaFrameInfo.height          = e.ParaFrame[e.RtfParaFID].MinHeight;
                        e.RtfParaFrameInfo.DistFromTextLeft = e.ParaFrame[e.RtfParaFID].DistFromTextLeft;
                        e.RtfParaFrameInfo.DistFromTextRight = e.ParaFrame[e.RtfParaFID].DistFromTextRight;
                        e.RtfParaFrameInfo.DistFromTextTop = e.ParaFrame[e.RtfParaFID].DistFromTextTop;
                        e.RtfParaFrameInfo.DistFromTextBot = e.ParaFrame[e.RtfParaFID].DistFromTextBot;
                        e.RtfParaFrameInfo.ZOrder           = e.ParaFrame[e.RtfParaFID].ZOrder;
                        CurGroup.ParaFrameInfo              = e.RtfParaFrameInfo;

                        CurGroup.FrmFlags |= FRM_RTF_PARA_FRAME;
                        rtf.flags1 |= LFLAG_RTF_HAS_FRM;
                        rtf.IgnoreFrames = true;
                    }
                    // Work starts from the cursor's section. With headers and footers disabled,
                    // bit 4 of that section's flags is cleared and portrait orientation is forced.
                    rtf.InitSect = GetSection(e.CurLine);
                    if (True(e.TerFlags3 & DISABLE_HDRS_FTRS))
                        tc.ResetUintFlag(ref e.TerSect[rtf.InitSect].flags, 4);
                    e.IsPortrait = e.TerSect[rtf.InitSect].IsPortrait;

                    if (True(e.TerFlags3 & DISABLE_HDRS_FTRS))
                        e.IsPortrait = true;

                    // Header/footer flags are set on the import unless headers and footers are
                    // disabled and the section has none of its own.
                    if (False(e.TerFlags3 & DISABLE_HDRS_FTRS) || RtfHdrFtrExists(rtf.InitSect))
                    {
                        rtf.flags |= FLAG_HDR_FTR;
                        rtf.flags1 |= LFLAG_HAS_HDR_FTR;
                        rtf.flags1 |= LFLAG_FHDR_FFTR;
                        rtf.flags1 |= LFLAG_HDR_FTR;
                        rtf.ExistingHdrFtr = true;
                    }
                    // css is the character format at the cursor. A date form field, unless the
                    // cursor is on '{', or a text form field becomes the initial field id, so
                    // inserted text continues that field.
                    css = GetCurCfmt(e.CurLine, e.CurCol);
                    char c = GetCurChar(e.CurLine, e.CurCol);

                    if ((e.TerFont[css].FieldId == DATE_FORM_FIELD && c != '{') ||
                         e.TerFont[css].FieldId == FORM_TEXT_FIELD)
                        rtf.InitFieldId = e.TerFont[css].FieldId;

                    // In a protected form, when the format at the cursor is not a form field but
                    // the one before it is, the previous format is used instead.
                    if (e.TerFont[css].FieldId != FORM_FIELD && e.ProtectForm && rtf.InitFieldId == 0)
                    {
                        int  prev = GetPrevCfmt(e.CurLine, e.CurCol);

                        if (e.TerFont[prev].FieldId == FORM_FIELD)
                            css = prev;
                    }
                    // A form field is continued when the form is protected, or otherwise only when
                    // both the current and previous formats are form fields. Its field code, style
                    // and aux id are carried into the import.
                    if (rtf.InitFieldId == 0 && e.TerFont[css].FieldId == FORM_FIELD)
                    {
                        bool SetInit = false;

                        if (e.ProtectForm)
                            SetInit = true;
                        else
                        {
                            int  prev = GetPrevCfmt(e.CurLine, e.CurCol);

                            if (e.TerFont[css].FieldId == FORM_FIELD &&
                                e.TerFont[prev].FieldId == FORM_FIELD)
                                    SetInit = true;
                        }
                        if (SetInit)
                        {
                            rtf.InitFieldId = FORM_FIELD;

                            if (e.TerFont[css].FieldCode != null)
                            {
                                rtf.FieldCode = e.TerFont[css].FieldCode;
                                rtf.InitStyle = e.TerFont[css].style;
                                rtf.InitAuxId = e.TerFont[css].AuxId;
                            }
                        }
                    }
                    // Field id 14 is continued only when the previous format has the same id and
                    // an equal field code; both FieldId and InitFieldId are then set.
                    if (e.TerFont[css].FieldId == 14)
                    {
                        int  prev = GetPrevCfmt(e.CurLine, e.CurCol);

                        if (e.TerFont[css].FieldId == e.TerFont[prev].FieldId &&
                            IsSameFieldCode(e.TerFont[css].FieldCode, e.TerFont[prev].FieldCode))
                        {
                            rtf.FieldId = rtf.InitFieldId = e.TerFont[css].FieldId;

                            if (e.TerFont[css].FieldCode != null)
                            {
                                rtf.FieldCode = e.TerFont[css].FieldCode;
                            }
                        }
                    }
                    // With change tracking on, inserted text is marked as a revision by the
                    // current reviser at the current time.
                    if (e.TrackChanges)
                    {
                        CurGroup.revised = true;
                        CurGroup.InsRev = e.TrackRev;
                        CurGroup.InsTime = e.TrackTime;
                    }

                    // An undo into a document holding just one newline with paragraph format 0 is
                    // flagged, so RTF_END can drop the surplus blank line.
                    if (e.InUndo && e.TotalLines == 1 && e.text[0].len == 1 &&
                         e.text[0].txt[0] == NEWLN_CHAR && e.text[0].pfmt == 0)
                        rtf.flags2 |= RTF_CHECK_FOR_BLANK;
                }
                // USE_INTERNAL_TABLE is cleared and then set from EmbedTable, so it reflects only
                // this import.
                e.TerOpFlags2 = tc.ResetFlag(e.TerOpFlags2, USE_INTERNAL_TABLE);

                if (rtf.EmbedTable)
                    e.TerOpFlags2 |= USE_INTERNAL_TABLE;

                // Repagination later starts at the cursor line; a full load resets this to 0 in
                // RTF_END.
                e.RepageBeginLine = e.CurLine;
                break;
		//****************************************************************
            case tc.RTF_END:
            dm("RTF_END");
                // RTF_END receives its ClsRtf through data rather than through the group.
                rtf = (tc.ClsRtf)data;

                if (e.TotalLines > 0)
                {
                    pfm = e.text[e.TotalLines-1].pfmt;

                    if (True(e.PfmtId[pfm].flags & PAGE_HDR_FTR))
                    {
                        for (line=e.TotalLines-1; line>=0; --line)
                        {
                            pfm = e.text[line].pfmt;

                            if (False(e.PfmtId[pfm].flags & PAGE_HDR_FTR))
                                break;
                        }
                        MoveLineArrays(line+1, e.TotalLines-(line+1), LINE_DELETE);
                    }
                }
                // For edit input with style copying on, the hard newline ending the line before
                // the cursor is removed. Its paragraph's lines are then reformatted as one
                // paragraph.
                if (e.RtfInput >= ARG_EDIT && True(e.TerFlags10 & RTF_COPY_STYLE_TO_NEW_TEXT)
                     && e.CurLine > 0)
                {
                    int  prev, len, curcf, pid;
                    ushort[] cf;

                    prev = e.CurLine - 1;
                    len = e.text[prev].len;

                    if (len > 0 && e.text[prev].txt[len-1] == NEWLN_CHAR)
                    {
                        // The newline's character format is kept in curcf and its tags are moved
                        // before the character is deleted. The soft break flags are cleared so
                        // that line now runs on.
                        curcf = GetCurCfmt(prev, len-1);
                        TransferTags(prev, len-1);
                        MoveLineData(prev, len-1, 1, LINE_DELETE);
                        e.text[prev].flags = tc.ResetFlag(e.text[prev].flags, SOFT_NEWLN | SOFT_HYPHEN);

                        for (line=prev; line>=0; line--)
                            if (True(e.text[line].flags & (SOFT_NEWLN | SOFT_HYPHEN)))
                                break;

                        ++line;

                        // RTF_CONTINUE_PARA keeps the previous line's paragraph format. Otherwise
                        // the start line's format is used, or the saved FirstLineParaId when the
                        // paragraph begins at or before the first inserted line.
                        if (True(e.TerFlags10 & RTF_CONTINUE_PARA))
                            pid = e.text[prev].pfmt;
                        else
                        {
                            if (line <= rtf.FirstLine)
                                pid = rtf.FirstLineParaId;
                            else
                                pid = e.text[line].pfmt;
                        }
                        // The chosen format and its style are applied to each line until the
                        // paragraph ends. The end is a line with a soft break, a line reported as
                        // LINE_END, or a line whose last character is the paragraph or cell mark.
                        for (; line < e.TotalLines; line++)
                        {
                            bool  LineEnd = (True(e.text[line].flags & (SOFT_NEWLN | SOFT_HYPHEN)) ||
                                                      LineInfo(line, LINE_END));
                            e.text[line].pfmt = pid;
                            ChangeLineTextStyle(line, e.PfmtId[pid].StyId);

                            if (!LineEnd && e.text[line].len > 0)
                            {
                                chr = GetCurChar(line, e.text[line].len-1);
                                LineEnd = (chr == e.ParaChar || chr == e.CellChar);
                            }
                            if (LineEnd)
                            {
                                // With RTF_CONTINUE_PARA, the ending line's last character gets
                                // the format of the deleted newline.
                                if (e.text[line].len > 0 &&
                                     True(e.TerFlags10 & RTF_CONTINUE_PARA))
                                {
                                    cf = OpenCfmt(line);
                                    cf[e.text[line].len-1] = (ushort)curcf;
                                }
                                break;
                            }
                        }
                    }
                    else if (e.CurLine+1 == e.TotalLines && e.text[e.CurLine].len == 1 &&
                         False(e.text[prev].flags & SOFT_NEWLN))
                        e.text[e.CurLine].pfmt = e.text[prev].pfmt;
                }
                // Rows flagged DELETE_ROW during the import are unlinked and marked unused.
                for (row=0; row < e.TotalTableRows; row++)
                {
                    if (e.TableRow[row].InUse && True(e.TableAux[row].flags & DELETE_ROW))
                        DeleteRtfRow(rtf, row);
                }
                // NextShapeId holds a shape id and is turned into the array index NextId of the
                // frame with that ShapeId, with PrevId set on the target. For example, frame 3
                // naming shape 7, held by frame 5, gets NextId 5, and frame 5 gets PrevId 3. A
                // self-link, a missing target or no next shape gives NextId 0.
                for (line=0; line < e.TotalParaFrames; line++)
                {
                    if (e.ParaFrame[line].NextShapeId > 0)
                    {
                        css = e.ParaFrame[line].NextShapeId;

                        if (css == e.ParaFrame[line].ShapeId)
                            e.ParaFrame[line].NextId = 0;
                        else
                        {
                            for (xco=0; xco < e.TotalParaFrames; xco++)
                                if (e.ParaFrame[xco].ShapeId == css)
                                    break;

                            if (xco < e.TotalParaFrames)
                            {
                                e.ParaFrame[line].NextId = xco;
                                e.ParaFrame[xco].PrevId = line;
                            }
                            else
                                e.ParaFrame[line].NextId = 0;
                        }
                    }
                    else
                        e.ParaFrame[line].NextId = 0;
                }
                // For the blank-document undo case, the cursor line is deleted when it is the last
                // line and the line before it has text. The cursor is then moved to the last
                // character of the new last line if needed.
                if (True(rtf.flags2 & RTF_CHECK_FOR_BLANK) && e.CurLine+1 == e.TotalLines &&
                     e.CurLine > 0 && e.text[e.CurLine-1].len > 0)
                {
                    MoveLineArrays(e.CurLine, 1, LINE_DELETE);	// Delete newline at end

                    if (e.CurLine >= e.TotalLines)
                    {
                        e.CurLine = e.TotalLines-1;
                        e.CurCol = e.text[e.CurLine].len-1;
                    }
                }
                // Makes list ids from index 1 up unique by raising a clashing id until no other
                // list has it. For example, ids 5, 5, 6 make list 1 go to 6, clash with list 3,
                // then settle on 7.
                for (line=1; line < e.TotalLists; line++)	// May conflict because 4.37g can
                {					// paste rtf from clipboard with lists,
                    for (xco=1; xco < e.TotalLists; xco++)	// then paste from a file with lists.
                        if (line != xco && e.list[line].id == e.list[xco].id)
                            break;

                    if (xco < e.TotalLists)
                    {
                        for (;;)
                        {
                            e.list[line].id++;

                            for (xco=1; xco < e.TotalLists; xco++)
                                if (line != xco && e.list[line].id == e.list[xco].id)
                                    break;

                            if (xco == e.TotalLists)
                                break;
                        }
                    }
                }
                // For a full load, a trailing LINE_CHAR is deleted and its SECT_NEWLN flag
                // cleared, so no empty section follows. With several sections, rtf.sect takes a
                // copy of the last one and has width and height swapped if portrait was requested
                // but the section is not portrait.
                if ((e.RtfInput == ARG_FILE || e.RtfInput == ARG_MEMORY) && e.TotalLines > 0)
                {
                    line = e.TotalLines-1;

                    if (e.text[line].len > 0)
                    {
                        xco = e.text[line].len-1;

                        if (e.text[line].txt[xco] == LINE_CHAR)      /* Delete last line */
                        {
                            MoveLineData(line, xco, 1, LINE_DELETE);
                            tc.ResetUintFlag(ref e.text[line].flags, SECT_NEWLN);
                            if (e.TotalSects > 1)
                                rtf.sect = e.TerSect[e.TotalSects-1].Copy();

                            if (True(rtf.flags2 & LFLAG_ORIENT_PORTRAIT) &&
                                 !rtf.sect.IsPortrait)
                            {
                                double swap = rtf.sect.PprWidth;
                                rtf.sect.PprWidth = rtf.sect.PprHeight;
                                rtf.sect.PprHeight = swap;
                            }
                        }
                    }
                }
                // The document is never left empty; one initialised line is created.
                if (e.TotalLines == 0)
                {
                    e.TotalLines = 1;
                    InitLine(0);
                }
                // Without word wrap, line pieces of a file or memory load are merged across the
                // whole document.
                if (!e.TerArg.WordWrap && e.RtfInput < ARG_EDIT)
                    MergeRtfLinePieces(0, e.TotalLines-1);

                if (True(e.TerFlags4 & SHOW_HIDDEN_PARA_MARKS) && e.RtfInput < ARG_EDIT)
                    HideHiddenParaMarkers();

                // On an insertion, a one-character soft-ended cursor line takes the paragraph
                // format of the previous line. This only applies when that line ends in a hard
                // break, shares its cell and frame, and no external table is in use.
                if (e.RtfInput >= ARG_EDIT && e.CurLine < e.TotalLines &&
                     e.CurLine > 0 &&
                     False(e.text[e.CurLine-1].flags & SOFT_NEWLN) &&
                     e.text[e.CurLine-1].cid == e.text[e.CurLine].cid &&
                     e.text[e.CurLine-1].fid == e.text[e.CurLine].fid)
                {
                    if (e.text[e.CurLine].len == 1 && True(e.text[e.CurLine].flags & SOFT_NEWLN) &&
                         False(e.TerOpFlags2 & USE_EXTERNAL_TABLE))
                        e.text[e.CurLine].pfmt = e.text[e.CurLine - 1].pfmt;
                }

                // Because && binds tighter than ||, this runs for any non-edit input, or for edit
                // input only when headers and footers are disabled and RTF section properties are
                // not.
                if (e.RtfInput < ARG_EDIT || True(e.TerFlags3 & DISABLE_HDRS_FTRS) && False(e.TerFlags11 & DISABLE_RTF_SECT_PROPS))
                {
                    // The imported section replaces the initial one. Paper width or height outside
                    // 0 to 50 and margins outside 0 to 22 are replaced by the twips defaults
                    // shown.
                    e.TerSect[rtf.InitSect] = rtf.sect.Copy();

                    if (e.TerSect[rtf.InitSect].PprWidth < 0 || e.TerSect[rtf.InitSect].PprWidth > 50)
                        e.TerSect[rtf.InitSect].PprWidth = TwipsToInches(12240);

                    if (e.TerSect[rtf.InitSect].PprHeight < 0 || e.TerSect[rtf.InitSect].PprHeight > 50)
                        e.TerSect[rtf.InitSect].PprHeight = TwipsToInches(15840);

                    if (e.TerSect[rtf.InitSect].TopMargin<0 || e.TerSect[rtf.InitSect].TopMargin > 22)
                        e.TerSect[rtf.InitSect].TopMargin = TwipsToInches(360);

                    if (e.TerSect[rtf.InitSect].BotMargin < 0 || e.TerSect[rtf.InitSect].BotMargin > 22)
                        e.TerSect[rtf.InitSect].BotMargin = TwipsToInches(360);

                    if (e.TerSect[rtf.InitSect].LeftMargin < 0 || e.TerSect[rtf.InitSect].LeftMargin > 22)
                        e.TerSect[rtf.InitSect].LeftMargin = TwipsToInches(360);

                    if (e.TerSect[rtf.InitSect].RightMargin < 0 || e.TerSect[rtf.InitSect].RightMargin > 22)
                        e.TerSect[rtf.InitSect].RightMargin = TwipsToInches(360);

                    // Margins that add up to more than the paper size are both reset. For example,
                    // top 8 plus bottom 5 against a height of 11 gives 13, which is more than 11,
                    // so both become the default.
                    if (e.TerSect[rtf.InitSect].TopMargin+e.TerSect[rtf.InitSect].BotMargin >
                        e.TerSect[rtf.InitSect].PprHeight)
                    {
                        e.TerSect[rtf.InitSect].BotMargin = e.TerSect[rtf.InitSect].TopMargin = TwipsToInches(360);
                    }
                    if (e.TerSect[rtf.InitSect].LeftMargin+e.TerSect[rtf.InitSect].RightMargin >
                        e.TerSect[rtf.InitSect].PprWidth)
                    {
                        e.TerSect[rtf.InitSect].RightMargin = e.TerSect[rtf.InitSect].LeftMargin = TwipsToInches(360);
                    }
                    if (True(rtf.flags2 & LFLAG_ORIENT_PORTRAIT) &&
                         !e.TerSect[rtf.InitSect].IsPortrait)
                    {
                        double swap = e.TerSect[rtf.InitSect].PprWidth;
                        e.TerSect[rtf.InitSect].PprWidth = e.TerSect[rtf.InitSect].PprHeight;
                        e.TerSect[rtf.InitSect].PprHeight = swap;
                    }
                }
                // SECTION_RTF_IMPORTED is cleared from every section when at least one section
                // lacks it. It stays only when all of them carry it.
                if (e.TotalSects > 1)   // Reset SECTION_RTF_IMPORTED
                {
                    for (sect=0; sect < e.TotalSects; sect++)
                        if (False(e.TerSect[sect].flags & SECTION_RTF_IMPORTED))
                            break;

                    if (sect < e.TotalSects)
                    {
                        for (sect=0; sect < e.TotalSects; sect++)
                            e.TerSect[sect].flags = tc.ResetFlag(e.TerSect[sect].flags, SECTION_RTF_IMPORTED);
                    }
                }
                // Each section's gutter is added to its left margin once. RTF_GUTTER_ADDED stops a
                // later import from adding it again.
                for (sect=0; sect < e.TotalSects; sect++)
                {
                    if (False(e.TerSect[sect].flags & RTF_GUTTER_ADDED))
                    {
                        e.TerSect[sect].LeftMargin += e.TerSect[sect].gutter;
                        e.TerSect[sect].flags |= RTF_GUTTER_ADDED;
                    }
                }
                // After z-order, sections and page size are settled, tables are repaired in print
                // view and XML percent table widths are applied in page mode.
                if (!UseZOrder(true))
                    e.TerFixZOrder();

                if (e.TotalSects > 1)
                    RecreateSections();

                SetSectPageSize();

                if (e.TerArg.PrintView)
                    RepairTable(true);

                if (e.TerArg.PageMode && rtf.InXml)
                    ApplyXmlTablePctWidth();

                // Table indents are skipped while undo runs or is being saved. Every row's
                // finished flag is cleared first, so each table is handled once in this pass.
                if (!e.InUndo && !e.InSaveUndo)  	// finish with this when saving undo
                {
                    for (row=0; row < e.TotalTableRows; row++)
                        tc.ResetUintFlag(ref e.TableAux[row].flags, RTF_INDENT_FINISHED);

                    row = 0;

                    while (row < e.TotalTableRows)
                    {
                        // Rows flagged 0x4000 during edit input are left untouched.
                        if (e.RtfInput >= ARG_EDIT &&
                             True(e.TableRow[row].flags & 0x4000))
                        {
                        }
                        else if (e.TableRow[row].InUse && e.TableRow[row].PrevRow < 0 &&
                            e.TableRow[row].TblIndType == RTF_TBL_INDENT_TWIPS)
                        {
                            // The indent excludes AddedIndent. For example, a TblInd of 720 with
                            // AddedIndent 180 gives 540 on each row, or 640 for a row adding a
                            // RowSpaceBef of 100 of type RTF_INDENT.
                            int  indent = e.TableRow[row].TblInd-e.TableRow[row].AddedIndent;

                            // The walk stops at a row index of 0 or less, at a row already flagged
                            // finished, or where TableInFrame changes between a row and its
                            // previous row. In that last case the chain is split in two.
                            for (line=row; line > 0; line = e.TableRow[line].NextRow)
                            {
                                css = e.TableRow[line].PrevRow;

                                if (css > 0 && e.TableAux[line].TableInFrame !=
                                    e.TableAux[css].TableInFrame)
                                {
                                    e.TableRow[css].NextRow = -1;
                                    e.TableRow[line].PrevRow = -1;
                                    break;
                                }
                                if (True(e.TableAux[line].flags & RTF_INDENT_FINISHED))
                                    break;

                                e.TableRow[line].indent = indent;

                                if (e.TableRow[line].RowSpaceBefType == RTF_INDENT)
                                    e.TableRow[line].indent += e.TableRow[line].RowSpaceBef;

                                // Fitted view clamps negative indents to 0.
                                if (e.TerArg.FittedView && e.TableRow[line].indent < 0)
                                    e.TableRow[line].indent = 0;

                                e.TableAux[row].flags |= RTF_INDENT_FINISHED;
                            }
                        }
                        row++;
                    }
                }

                // AddedIndent is cleared afterwards so a later pass does not subtract it again.
                for (row=0; row < e.TotalTableRows; row++)
                    e.TableRow[row].AddedIndent = 0;

                FixNegativeIndents(rtf);

                // For a full load, far east layout is off unless the input is XML. It is turned on
                // by any font with charset 136 or 134 or typeface PMingLiU or SimSun. The far east
                // disable flag or DontBalanceFarEastText turns it back off.
                if (e.RtfInput == ARG_FILE || e.RtfInput == ARG_MEMORY)
                {
                    if (!rtf.InXml)
                        e.UseFarEastLayout = false;

                    for (line=0; line < e.TotalFonts; line++)
                    {
                        if (e.TerFont[line].CharSet == 136 || e.TerFont[line].CharSet == 134 ||
                            strcmpi(e.TerFont[line].TypeFace, "PMingLiU") == 0 ||
                            strcmpi(e.TerFont[line].TypeFace, "SimSun") == 0)
                        {
                            e.UseFarEastLayout = true;
                            break;
                        }
                    }
                    if (True(e.TerFlags11 & DISABLE_FAR_EAST_ADJ))
                        e.DontBalanceFarEastText = true;

                    if (e.DontBalanceFarEastText)
                        e.UseFarEastLayout = false;

                    // The cursor goes to the document start. Exactly one paragraph frame sets
                    // WrapAddLines to 50.
                    e.IsPortrait = e.TerSect[0].IsPortrait;
                    e.CurLine = e.CurRow = e.CurCol = 0;
                    e.RepageBeginLine = 0;

                    if (e.TotalParaFrames == 1)
                        e.WrapAddLines = 50;

                    // A LoopEnd of true repaginates with 0 as the third argument, otherwise with
                    // AddLines. For example, 8000 lines outside batch mode with 10 frames and no
                    // page-count field, bullets or forcing flags give AddLines 30. More than 500
                    // frames gives 2 and clears LoopEnd, though fields, bullets or the flags can
                    // still set it again.
                    if (e.TerArg.PageMode)
                    {
                        int  AddLines;

                        AddLines = e.TotalParaFrames > 500 ? 2 : 30;
                        LoopEnd = e.BatchMode || e.TotalLines < 5000;

                        if (e.TotalParaFrames > 500)
                            LoopEnd = false;

                        // if there are fields, we need to repaginate so setting the
                        // page numbers work

                        if (!LoopEnd)
                        {
                            for (css=0; css < e.TotalFonts; css++)
                            {
                                if (e.TerFont[css].InUse && e.TerFont[css].FieldId == NUM_PAGES_FIELD)
                                    LoopEnd = true;
                            }
                        }
                        if (!LoopEnd)
                        {
                            for (css=0; css < e.TotalPfmts; css++)
                                if (e.TerBlt[e.PfmtId[css].BltId].ls > 0)
                                    LoopEnd = true;
                        }
                        if (True(e.TerFlags5 & PAGINATE_TABLES_FIRST) || e.InWebServer)
                            LoopEnd = true;

                        if (LoopEnd)
                            Repaginate(false, false, 0, true);
                        else
                            Repaginate(false, false, AddLines, true);

                        if (True(e.TerOpFlags3 & USE_OPTIMAL_MODE))
                            Repaginate(false, false, 0, true);

                        // A style with an outline level or a name starting with "heading" triggers
                        // a dynamic field update.
                        for (line=0; line < e.TotalSID; line++)
                        {
                            if (e.StyleId[line].OutlineLevel > 0 ||
                                e.StyleId[line].name.ToLower().StartsWith("heading"))
                                break;
                        }
                        if (line < e.TotalSID)
                            e.TerUpdateDynField(false);
                    }
                    else if (e.TerArg.WordWrap)
                        WordWrap(0, e.TotalLines);

                    // Any frame from index 1 that is in use and is not a callout line sets recal
                    // to 2, forcing a later full repagination.
                    if (e.TerArg.PageMode)
                    {
                        for (line=1; line < e.TotalParaFrames; line++)
                        {
                            if (e.ParaFrame[line].InUse && False(e.ParaFrame[line].flags & PARA_FRAME_CALLOUT_LINE))
                            {
                                recal = 2;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // For an insertion, the cursor line is clamped into 0 to TotalLines-1 and the
                    // column reset to 0.
                    if (e.CurLine >= e.TotalLines)
                        e.CurLine = e.TotalLines-1;

                    if (e.CurLine < 0)
                        e.CurLine = 0;

                    e.CurCol = 0;

                    if (e.ReformatTable && !e.InUndo)
                        e.TerAdjustHtmlTable();
                }
                // When fields are ignored or dirty in normal page mode outside undo, the
                // header/footer view is toggled with painting off. CurGroupTextColorAuto only
                // holds the previous PaintEnabled value until it is restored.
                if ((True(rtf.flags & LFLAG_IGNORE_FIELDS) ||
                     True(rtf.flags1 & LFLAG_DIRTY_FIELD)) &&
                    (!e.ViewPageHdrFtr && e.TerArg.PageMode && !e.TerArg.FittedView &&
                     False(e.TerFlags2 & SHOW_ALL_FIELDS)) && !e.InUndo)    // 4.55x19
                {
                    CurGroupTextColorAuto = e.PaintEnabled;
                    e.PaintEnabled = false;
                    ToggleViewHdrFtr();
                    e.PaintEnabled = CurGroupTextColorAuto;
                }
                if (e.RtfInput == ARG_FILE || e.RtfInput == ARG_MEMORY)
                {
                    if (recal == 2)
                    {
                        e.TerRepaginate(true);
                    }
                    // While showing headers and footers, the cursor goes to the first unflagged
                    // header line. It moves instead to such a line that directly follows a page
                    // end. The scan stops at the first line that is not header/footer.
                    if (e.ViewPageHdrFtr && e.TerArg.PageMode)
                    {
                        bool  PageLast = false;

                        for (line=0; line < e.TotalLines; line++)
                        {
                            if (True(e.PfmtId[e.text[line].pfmt].flags & PAGE_HEADER) &&
                                False(e.text[line].flags & LFLAG_HDRS))
                            {
                                if (!PageLast)
                                    e.CurLine = line;

                                PageLast = true;

                                if (line > 0 && True(e.text[line-1].flags & LFLAG_PAGE_END))
                                {
                                    e.CurLine = line;
                                    break;
                                }
                            }
                            if (False(e.PfmtId[e.text[line].pfmt].flags & PAGE_HDR_FTR))
                                break;
                        }
                    }
                    // A freshly loaded document is marked unmodified; shrinking pictures
                    // afterwards clears the flag again.
                    e.TerArg.modified = 0;
                }
                if (e.RtfInput < ARG_EDIT && True(e.TerFlags10 & DISABLE_PICT_SHRINK))
                {
                    e.TerShrinkAllPictures(true);
                    e.TerArg.modified = 0;
                }
                // Tracking recorded in the RTF is switched on for non-edit input.
                if (e.RtfInput < ARG_EDIT && rtf.EnableTracking)
                    e.TerEnableTracking(true, "", true, 0, tc.CLR_AUTO, 0, tc.CLR_AUTO);

                e.ToolBarFillStyles = true;
                UpdateToolBar(true);
                RequestPagination(true);
                // InRtfRead, set at RTF_BEGIN, is cleared only after the toolbar update and
                // pagination request.
                e.InRtfRead = false;
                dm("RTF_END - exit");
                break;
		//****************************************************************
            case tc.RTF_HEADERLESS_START:
                rtf = (tc.ClsRtf)data;

                // A free section slot is reused. Otherwise one is appended after the array is
                // grown if it is full, and failure returns PrintError's result.
                for (sect=0; sect < e.TotalSects; sect++)
                    if (!e.TerSect[sect].InUse)
                        break;

                if (sect == e.TotalSects)
                {
                    if (e.TotalSects >= e.MaxSects)
                    {
                        ExpandSectArray(-1);
                        if (e.TotalSects >= e.MaxSects)
                            return PrintError(ER_TOO_MANY_SECTS, null);
                    }
                    ++e.TotalSects;
                }
                e.TerSect[sect] = rtf.sect.Copy();

                // Paper height and margins above 22, and any negative value, get the twips
                // defaults; paper width is only checked for being negative.
                if (e.TerSect[sect].PprWidth < 0)
                    e.TerSect[sect].PprWidth = TwipsToInches(12240);

                if (e.TerSect[sect].PprHeight < 0 || e.TerSect[sect].PprHeight > 22)
                    e.TerSect[sect].PprHeight = TwipsToInches(15840);

                if (e.TerSect[sect].TopMargin < 0 || e.TerSect[sect].TopMargin > 22)
                    e.TerSect[sect].TopMargin = TwipsToInches(360);

                if (e.TerSect[sect].BotMargin < 0 || e.TerSect[sect].BotMargin > 22)
                    e.TerSect[sect].BotMargin = TwipsToInches(360);

                if (e.TerSect[sect].LeftMargin < 0 || e.TerSect[sect].LeftMargin > 22)
                    e.TerSect[sect].LeftMargin = TwipsToInches(360);

                if (e.TerSect[sect].RightMargin < 0 || e.TerSect[sect].RightMargin > 22)
                    e.TerSect[sect].RightMargin = TwipsToInches(360);

                if (e.TerSect[sect].TopMargin+e.TerSect[sect].BotMargin > e.TerSect[sect].PprHeight)
                {
                    e.TerSect[sect].BotMargin = e.TerSect[sect].TopMargin = TwipsToInches(360);
                }
                if (e.TerSect[sect].LeftMargin+e.TerSect[sect].RightMargin > e.TerSect[sect].PprWidth)
                {
                    e.TerSect[sect].RightMargin = e.TerSect[sect].LeftMargin = TwipsToInches(360);
                }
                if (True(rtf.flags2 & LFLAG_ORIENT_PORTRAIT) && !e.TerSect[sect].IsPortrait)
                {
                    double swap = e.TerSect[sect].PprWidth;
                    e.TerSect[sect].PprWidth = e.TerSect[sect].PprHeight;
                    e.TerSect[sect].PprHeight = swap;
                }
                // Sections not already imported have their header and footer first lines set to
                // -1.
                if (False(e.TerSect[sect].flags & SECTION_RTF_IMPORTED))
                {
                    e.TerSect1[sect].lhdr.FirstLine = e.TerSect1[sect].lftr.FirstLine = -1;
                }
                // WrapSect is set to the new section before the pending output buffer is imported
                // at the current group level.
                e.WrapSect = sect;
                return ImportRtfTextLine(ref rtf.group[rtf.GroupLevel], rtf.OutBuf);
		//****************************************************************
            case tc.RTF_WORK:
            {
                string  ln = (string)data;
                return ImportRtfTextLine(ref CurGroup, ln);
            }
		//****************************************************************
            case tc.RTF_PICTURE:
                return ImportRtfPicture(ref CurGroup, pic);
		//****************************************************************
            case tc.RTF_OBJECT:
                break;
		//****************************************************************
            case tc.RTF_DOC_START:
            case tc.RTF_DOC_END:
            default:
                break;
        }
        return true;
    }

    /// <summary>
    /// Marks a table row and its cells unused and always returns true. A previous row index above 0
    /// has its NextRow cleared to -1. Cells are followed through NextCell until an index of 0 or
    /// less.
    /// </summary>
    internal bool DeleteRtfRow(tc.ClsRtf rtf, int row)
    {
        int prev = e.TableRow[row].PrevRow;
        int cell = e.TableRow[row].FirstCell;

        if (prev > 0)
            e.TableRow[prev].NextRow = -1;

        e.TableRow[row].InUse = false;

        while (cell > 0)
        {
            e.cell[cell].InUse = false;
            cell = e.cell[cell].NextCell;
        }
        return true;
    }

    }
}
