/*
 * Turns the reading state of the current RTF group into editor paragraph formats, page size
 * settings and table row and cell structures. SetRtfParaId packs a group's paragraph fields into a
 * StrPfmt, registers it through NewParaId2 and, for a real line, stores the id on e.text.
 * SetRtfFontDefault and SetRtfParaDefault reset the character and paragraph fields of the group at
 * rtf.GroupLevel, and IsRtfPlainFont tests whether character fields still hold default-like
 * values. The paper size helpers classify twip dimensions as a PaperKind. The table routines edit
 * the linked lists in e.TableRow and e.cell and keep the cell ids in e.text in step: CopyRtfRow
 * clones the current row, MergeRtfColCells folds a cell into its left neighbour, SetRowPrefWidth
 * fits cell widths to a preferred width, and DelExistingCells removes a run of cells with their
 * lines.
 */
using System;
using System.Linq;
using tc=CalvoTia.TCS;

namespace CalvoTia.TE {
    partial class CRtfr : COp{
        //--------------------------------------------------------------------------
        internal int SetRtfParaId(int line, ref tc.StrRtfGroup group){
            // Builds one paragraph format from the group and returns its id from NewParaId2. With
            // line >= 0 it also writes the frame id, clears tabw and stores the format id on
            // e.text[line]. A negative line only computes the id, and the cell bit then comes from
            // e.RtfCurCellId instead of the line.
            int TabId, BltId, ls;
            int LvlTableFlags=0;
            int flow;
            int PFlags = 0;

            // ParaMask and ParaFlow are local copies, so the style check below can add the mask
            // bit and force flow 1 in the result without changing the group.
            int ParaMask = group.ParaMask;
            int ParaSty = group.ParaStyId;
            int ParaFlow = group.flow;
            tc.ClsRtf rtf = group.rtf;
            // Outside a table cell the table style is cleared, so a style from an earlier table
            // does not carry into plain paragraphs.
            if (e.RtfCurCellId <= 0)
                rtf.CurTblStyle = 0;

            tc.StrPfmt pf;
            // The group's tab list becomes a tab id here; pf keeps only the id.
            TabId = NewTabId(0, group.tab);
            // A list reference sets group flag 8 and replaces the bullet with a fresh one of
            // NumberType 5. If the RTF list number does not resolve yet (ls == 0), a hidden list
            // is made and registered with SetXlateLs before the lookup below.
            if (group.RtfLs > 0){
                group.flags |= 8;
                group.blt = new tc.StrBlt().init();
                group.blt.NumberType = 5;
                ls = RtfLsToLsOr(rtf, group.RtfLs);
                if (ls == 0)
                    SetXlateLs(rtf, group.RtfLs, MakeRtfHiddenList(rtf));
                }
            // The lookup runs even when RtfLs is 0. A bullet id is made when a list resolves or
            // flag 8 is set; otherwise BltId stays 0 and flag 8 is cleared, so a stale bit does
            // not mark a non-list paragraph.
            group.blt.ls = RtfLsToLsOr(rtf, group.RtfLs);
            if (group.blt.ls > 0 || (0 != (group.flags & 8))){
                group.blt.lvl = group.ListLvl;
                BltId = NewBltId(0, group.blt);
                }
            else{
                BltId = 0;
                tc.ResetUintFlag(ref group.flags, 8);
                }

            // An unchanged paragraph has its revision number, time and original para cleared, so
            // pf carries no format-revision data.
            if (!group.ParaChanged){
                group.ParaFmtRev = 0;
                group.ParaFmtTime = null;
                group.FmtOrigPara = 0;
                }

            // Set fid
            if (line >= 0){
                e.text[line].tabw = null;
                e.text[line].fid = e.RtfParaFID;
                }

            // The table-in-frame state is dropped only when the paragraph has no frame id and
            // gflags bit 33554432 is clear.
            if (e.RtfParaFID == 0 &&
                0 == (group.gflags & 33554432))
                rtf.TableInFrame = false;

            // Set bitflags
            PFlags = group.pflags;
            // pflags bit 1 is set for a paragraph in a frame or in an XML shape of type 202. Bit 2
            // is set when the line belongs to a cell or, with no line given, when a current RTF
            // cell exists.
            if (0 != e.RtfParaFID)
                PFlags |= 1;
            if (rtf.InXml && group.XmlShape.ShapeType == 202)
                PFlags |= 1;
            if (line >= 0 && e.text[line].cid != 0)
                PFlags |= 2;
            if (line < 0 && e.RtfCurCellId > 0)
                PFlags |= 2;

            int xbs, ybs, xbt, ybt;
            // Spacing slots map as [2] left, [3] right, [0] top and [1] bottom, matching the pf
            // assignments below. A zero slot falls back to 20; for example {0, 40, 0, 0} gives top
            // 20, bottom 40, left 20, right 20.
            xbs = group.BorderSpace[2];
            xbt = group.BorderSpace[3];
            ybs = group.BorderSpace[0];
            ybt = group.BorderSpace[1];
            if (xbs == 0) xbs = 20;
            if (xbt == 0) xbt = 20;
            if (ybs == 0) ybs = 20;
            if (ybt == 0) ybt = 20;
            int BorderWidth = 0;
            // One width is taken from the first set flag in the order 64, 16, 128, 32, 65536,
            // reading slot 2, 0, 3, 1 or 18. For flags 16|32 the width comes from slot 0. No flag
            // leaves it at 0.
            if ((0 != (group.flags & 64)))
                BorderWidth = group.BorderWidth[2];
            else
                if ((0 != (group.flags & 16)))
                    BorderWidth = group.BorderWidth[0];
                else
                    if ((0 != (group.flags & 128)))
                        BorderWidth = group.BorderWidth[3];
                    else
                        if ((0 != (group.flags & 32)))
                            BorderWidth = group.BorderWidth[1];
                        else
                            if ((0 != (group.flags & 65536)))
                                BorderWidth = group.BorderWidth[18];
            // Without the PARA_BOX bit the chosen width is discarded, so single-side borders do
            // not produce a box width.
            if (0==(group.flags & PARA_BOX))
                BorderWidth = 0;

            // Check if paragraph style has paragraph mask bit
            if (!rtf.InXml &&
                ParaSty >= 0 &&
                (0==(group.ParaMask & 65536))){
                // LvlTableFlags is reused here as a style index. Outside XML, if the group lacks
                // mask bit 65536 but its paragraph style has it, the local mask gains the bit and
                // the flow becomes 1.
                LvlTableFlags = ParaSty;
                if ((e.StyleId[LvlTableFlags].ParaMask & 65536) != 0){
                    ParaMask |= 65536;
                    ParaFlow = 1;
                    }
                }

            pf = new tc.StrPfmt();
            pf.LeftIndentTwips = group.LeftIndent;
            pf.RightIndentTwips = group.RightIndent;
            // This tests group.flow, not the ParaFlow the style check may have changed. Flow 2
            // outside XML takes the flow-specific indents instead of the plain ones.
            if ((group.flow == 2)&&(!rtf.InXml)) {
                pf.LeftIndentTwips = group.LeftIndentFlow;
                pf.RightIndentTwips = group.RightIndentFlow;
            }
            pf.FirstIndentTwips = group.FirstIndent;
            pf.TabId = TabId;
            pf.BltId = BltId;
            pf.StyId = group.ParaStyId;
            pf.shading = group.ParShading;
            pf.pflags = PFlags;
            pf.SpaceBefore = group.SpaceBefore;
            pf.SpaceAfter = group.SpaceAfter;
            pf.SpaceBetween = group.SpaceBetween;
            pf.LineSpacing = group.LineSpacing;
            pf.BkColor = group.ParaBkColor;
            pf.BorderColor = group.ParaBorderColor;
            pf.BorderSpaceLeft = xbs;
            pf.BorderSpaceRight = xbt;
            pf.BorderSpaceTop = ybs;
            pf.BorderSpaceBot = ybt;
            pf.BorderWidth = BorderWidth;
            pf.flow = ParaFlow;
            pf.flags = group.flags;
            pf.AuxId = group.ParaAuxId;
            pf.TextVAlign = group.TextVAlign;
            pf.FmtRev = group.ParaFmtRev;
            // The time is stored through Copy(), so pf does not hold the group's own reference.
            pf.FmtTime = (group.ParaFmtTime==null)?null:group.ParaFmtTime.Copy();
            pf.FmtOrigPara = group.FmtOrigPara;
            pf.OutlineLevel = group.OutlineLevel;
            pf.mask = ParaMask;
            pf.mask2 = group.ParaMask2;
            // NewParaId2 returns the format id that is both stored on the line and returned.
            flow = NewParaId2(0, pf);
            if (line >= 0)
                e.text[line].pfmt = flow;
            return flow;
            }

		/// <summary>
		/// Two frames match only when these nine position, size, z-order and text-distance fields
		/// are all equal; it returns false at the first difference.
		/// </summary>
		private bool IsSameRtfParaFrame(tc.StrRtfParaFrameInfo frame1, tc.StrRtfParaFrameInfo frame2){
			if (frame1.x!=frame2.x) return false;
			else if (frame1.y!=frame2.y) return false;
			else if (frame1.width!=frame2.width) return false;
			else if (frame1.height!=frame2.height) return false;
			else if (frame1.ZOrder!=frame2.ZOrder) return false;
			else if (frame1.DistFromTextLeft!=frame2.DistFromTextLeft) return false;
			else if (frame1.DistFromTextRight!=frame2.DistFromTextRight) return false;
			else if (frame1.DistFromTextTop!=frame2.DistFromTextTop) return false;
			else if (frame1.DistFromTextBot!=frame2.DistFromTextBot) return false;
			else return true;
		}

        //--------------------------------------------------------------------------
        internal bool SetRtfSectPaperSize(tc.ClsRtf rtf){
	        // Section paper dimensions are held in inches and converted to twips here; the
	        // detected kind is written back to rtf.sect.PprKind.
	        return SetRtfPaperSize(rtf ,
		        InchesToTwips(rtf.sect.PprWidth),
		        InchesToTwips(rtf.sect.PprHeight),
		        out rtf.sect.PprKind);
	        }

        //--------------------------------------------------------------------------
        internal bool SetRtfDocPaperSize(tc.ClsRtf rtf){
	        // Document paper dimensions are passed without conversion, and the detected kind goes
	        // to e.PprKind.
	        System.Drawing.Printing.PaperKind PprKind;
	        bool res = SetRtfPaperSize(rtf , 
		        rtf.PaperWidth,
		        rtf.PaperHeight,
		        out PprKind);
	        e.PprKind = PprKind;
	        return res;
	        }

        //--------------------------------------------------------------------------
        internal bool SetRtfPaperSize(tc.ClsRtf rtf,
	        int width,
	        int height,
	        out System.Drawing.Printing.PaperKind PprKind){
	        // Each dimension must lie within 9 twips of a standard size, and both orientations are
	        // accepted. For example, 11905 x 16838 differs by 4 in each dimension from 11909 x
	        // 16834, so it is A4. Orientation separates two kinds: 24480 wide is Ledger, while
	        // 15840 wide by 24480 high is Tabloid.
	        PprKind = System.Drawing.Printing.PaperKind.Custom;
	        if (Math.Abs(width - 12240) < 10 &&
		        Math.Abs(height - 15840) < 10)
		        PprKind = System.Drawing.Printing.PaperKind.Letter;
	        else if (Math.Abs(width - 15840) < 10 &&
		        Math.Abs(height - 12240) < 10)
		        PprKind = System.Drawing.Printing.PaperKind.Letter;
	        else if (Math.Abs(width - 12240) < 10 &&
		        Math.Abs(height - 20160) < 10)
		        PprKind = System.Drawing.Printing.PaperKind.Legal;
	        else if (Math.Abs(width - 20160) < 10 &&
		        Math.Abs(height - 12240) < 10)
		        PprKind = System.Drawing.Printing.PaperKind.Legal;
	        else if (Math.Abs(width - 11909) < 10 &&
		        Math.Abs(height - 16834) < 10)
		        PprKind = System.Drawing.Printing.PaperKind.A4;
	        else if (Math.Abs(width - 16834) < 10 &&
		        Math.Abs(height - 11909) < 10)
		        PprKind = System.Drawing.Printing.PaperKind.A4;
	        else if (Math.Abs(width - 24480) < 10 &&
		        Math.Abs(height - 15840) < 10)
		        PprKind = System.Drawing.Printing.PaperKind.Ledger;
	        else if (Math.Abs(width - 15840) < 10 &&
		        Math.Abs(height - 24480) < 10)
		        PprKind = System.Drawing.Printing.PaperKind.Tabloid;
	        else if (Math.Abs(width - 5940) < 10 &&
		        Math.Abs(height - 13680) < 10)
		        PprKind = System.Drawing.Printing.PaperKind.Number10Envelope;
	        else if (Math.Abs(width - 13680) < 10 &&
		        Math.Abs(height - 5940) < 10)
		        PprKind = System.Drawing.Printing.PaperKind.Number10Envelope;
	        else if (width > 0 && height > 0) {
		        // Only an unmatched size with both dimensions positive sets ApplyPaperSize. A zero
		        // or negative dimension stays Custom without that flag.
		        PprKind = System.Drawing.Printing.PaperKind.Custom;
		        rtf.ApplyPaperSize = true;
		        }

	        // The result is true on every path, so callers cannot detect an unrecognised size from
	        // it.
	        return true;
	        }

        //--------------------------------------------------------------------------
        internal bool SetRtfFontDefault(tc.ClsRtf rtf, tc.StrRtfGroup[] group){
            // Resets the character fields of the group at rtf.GroupLevel. Both masks are zeroed
            // first and set to int.MaxValue at the end, marking every character attribute as
            // specified.
            int i= rtf.GroupLevel;
            group[i].CharMask = 0;
            group[i].StyleMask = 0;

	        group[i].TypeFace = "";
	        group[i].TypeFaceDB = "";
	        group[i].TypeFaceHi = "";
	        group[i].TypeFaceCs = "";

	        group[i].PointSize2 = 0;
            // The default text colour comes from font 0. For RtfInput below 2, black is replaced
            // by CLR_AUTO. IsRtfPlainFont accepts either value.
            group[i].TextColor = e.TerFont[0].TextColor;
            group[i].TextColorUsesThemeColor = false;
            if (e.RtfInput < 2 && group[i].TextColor == System.Drawing.Color.Black)
                group[i].TextColor = tc.CLR_AUTO;
            group[i].TextBkColor = tc.CLR_WHITE;
	        group[i].UlineColor =  tc.CLR_AUTO;
            group[i].HilightColor = tc.CLR_WHITE;

	        // Only the FNOTEALL style bits survive the reset; all other style bits are cleared.
	        group[i].style &=  FNOTEALL;
	        group[i].StyleOff =  0;
	        group[i].LtrchStyle =  0;
	        group[i].LtrchStyleOff =  0;
	        group[i].LtrchStyleMask = 0;
	        group[i].CharStyId =  1;
	        group[i].CharSet =  1;
	        group[i].CharType = 0;
	        group[i].TypeFaceDB =  "";
	        group[i].FontFamilyDB =  "";
	        group[i].CharSetDB =  0;
	        group[i].TypeFaceHi =  "";
	        group[i].FontFamilyHi =  "";
	        group[i].CharSetHi =  0;
            group[i].UseAsianTextFont = false;
            // AuxId is kept while FieldId is 2, so a field's auxiliary id survives a plain-font
            // reset inside it.
            if (group[i].FieldId != 2)
                group[i].AuxId = 0;
            group[i].lang = rtf.lang;
            group[i].offset = 0;
            group[i].expand = 0;
            group[i].CharScaleX = 0;
            group[i].CharBorderWidth = 0;

            group[i].rtlch = false;
            group[i].CharFlow = 0;
            // RtfUsesCharFlow is a document-wide field on e, not a group field, so every font
            // reset clears it.
            e.RtfUsesCharFlow = false;
            group[i].caps = false;
            tc.ResetUintFlag(ref group[i].gflags, 4096);
            group[i].CharBkPat = 0;
            // Pattern colours are set equal to the text and background colours, which is the
            // pairing IsRtfPlainFont requires.
            group[i].CharPatFC = group[i].TextColor;
            group[i].CharPatBC = group[i].TextBkColor;
            // Revision and deletion marks are kept only when RtfInput is 2 or more, change
            // tracking is on, and TerFlags8 bit 67108864 is clear.
            if (e.RtfInput < 2 ||
                !e.TrackChanges ||
                (0 != (e.TerFlags8 & 67108864))){
                group[i].revised = false;
                group[i].deleted = false;
                group[i].FontChanged = false;
                }

	        group[i].StyleMask = int.MaxValue;
	        group[i].CharMask = int.MaxValue;

	        return true;
	        }

        //--------------------------------------------------------------------------
        internal bool IsRtfPlainFont(tc.ClsRtf rtf, ref tc.StrRtfGroup group){
            // Returns false at the first field that differs from the default-like values. It does
            // not examine the DB, Hi or Cs typefaces, expand, scaling or flow fields.
            if (group.TypeFace.Length>0) return false;
            else if (group.PointSize2!=0) return false;
            else if (group.TextColor!=e.TerFont[0].TextColor && group.TextColor!=tc.CLR_AUTO) return false;
            else if (group.TextBkColor!=tc.CLR_WHITE) return false;
            else if (group.UlineColor!=tc.CLR_AUTO) return false;
            else if (group.HilightColor!=tc.CLR_WHITE) return false;
            else if (0!=(group.style & FNOTENONE)) return false;
            else if (group.CharStyId!=1) return false;
            else if (group.CharSet!=1) return false;
            else if (group.AuxId!=0) return false;
            else if (group.lang!=rtf.lang) return false;
            else if (group.offset!=0) return false;
            else if (group.CharBkPat!=0) return false;
            else if (group.CharPatFC!=group.TextColor) return false;
            else if (group.CharPatBC!=group.TextBkColor) return false;
            else return true;
            }

        //--------------------------------------------------------------------------
        internal bool SetRtfParaDefault(tc.ClsRtf rtf, tc.StrRtfGroup[] group){
            // Resets the paragraph fields of the group at rtf.GroupLevel. Groups with FNOTEALL
            // style bits count as forced: they keep their style id, table level and frame data.
            int i = rtf.GroupLevel;
            int j;
            int PflagClear;
            bool forced = 0!=(group[i].style & FNOTEALL);
            bool in_table;
            // When reading did not start in a cell, the group is not forced and gflags bit 524288
            // is clear, table state is kept only if the previous line is in a cell. That line must
            // also fail LineInfo(..., 32) and have one of line flags 1 or 2 set.
            if (rtf.InitialCell == 0 &&
                !forced &&
                0 == (group[i].gflags & 524288)){

                in_table = e.CurLine > 0 &&
                    e.text[e.CurLine - 1].cid > 0 &&
                    !this.LineInfo(e.CurLine - 1, 32);
                if (in_table && e.CurLine > 0 && 0 == (e.text[e.CurLine-1].flags & 3))
                    in_table = false;
                if (!in_table)
                    group[i].InTable = false;
                }

            // Cell flow is cleared only once the group is known to be outside a table.
            if (!group[i].InTable)
                rtf.CellFlow = 0;
            group[i].ParaMask = 0;
            group[i].ParaMask2 = 0;
            group[i].LeftIndent = 0;
            group[i].RightIndent = 0;
            group[i].LeftIndentFlow = 0;
            group[i].RightIndentFlow = 0;
            group[i].FirstIndent = 0;
            // Paragraph flags start from e.RtfInHdrFtr rather than 0, so the header/footer state
            // survives each reset.
            group[i].flags = e.RtfInHdrFtr;
            group[i].ParaBorderColor = tc.CLR_AUTO;
            group[i].flow = 0;
            group[i].tab.count = 0;
            group[i].BorderMargin = 0;
            group[i].ParShading = 0;
            group[i].CellShading = 0;
            group[i].CellPatBC = tc.CLR_WHITE;
            group[i].CellPatFC = System.Drawing.Color.Black;
            group[i].CellBorderType = 8;
            group[i].CellColSpan = 1;
            group[i].SpaceBefore = 0;
            group[i].SpaceAfter = 0;
            group[i].SpaceBetween = 0;
            group[i].LineSpacing = 0;
            group[i].ParaBkColor = tc.CLR_WHITE;
            group[i].RtfLs = 0;
            group[i].ListLvl = 0;
            // Outline level -1 is the reset value; every other numeric paragraph field here resets
            // to 0 or to a fixed colour or count.
            group[i].OutlineLevel = -1;
            if (!forced)
                group[i].ParaStyId = 0;

            // The table level returns to e.RtfInitLevel only when rtf.flags1 bit 128 is clear, the
            // group is not forced, and it is outside a table or reading began in a cell.
            if (0 == (rtf.flags1 & 128) && !forced && (!group[i].InTable || rtf.InitialCell > 0))
                group[i].level = e.RtfInitLevel;

            // Only the PFLAG_STYLES bits are cleared from pflags; the widow/orphan bit 32 is then
            // set if the document asks for it.
            PflagClear = PFLAG_STYLES;
            group[i].pflags &= ~PflagClear;

            if (rtf.SetWidowOrphan)
                group[i].pflags |= 32;

            // Frame data is cleared only when no initial frame id exists, the listed gflags bits
            // are clear, the group is not forced, and the previous line is not a cell line. This
            // keeps frame settings alive across paragraphs inside framed tables.
            if (rtf.InitialParaFID == 0 &&
                0 == (group[i].gflags & 33554436) &&
                (!forced)) {
                in_table = e.CurLine > 0 &&
                    e.text[e.CurLine - 1].cid > 0 &&
                    !this.LineInfo(e.CurLine - 1, 32);
                if (!in_table) {
                        group[i].ParaFrameInfo = new tc.StrRtfParaFrameInfo();
                        group[i].FrmFlags = 0;
                        group[i].TextBoxMargin = 0;
                        group[i].TextBoxTopMarg = 0;
                        group[i].TextBoxBotMarg = 0;
                        group[i].ParaFID = 0;
                        group[i].TextAngle = 0;
                        tc.ResetUintFlag(ref group[i].gflags, 192);
                    }
            }

            // All 21 border slots are reset; SetRtfParaId reads slots 0 to 3 and 18 of this array.
            for (j = 0; j < 21; j++) {
                group[i].BorderWidth[j] = 0;
                group[i].BorderColor[j] = tc.CLR_AUTO;
                }

            // ParaChanged survives only while tracking changes on RtfInput 2 or later, so tracked
            // paragraph revisions are not lost at a reset.
            if (e.RtfInput < 2 || !e.TrackChanges){
                group[i].ParaChanged = false;
                }
            return true;
            }

        //--------------------------------------------------------------------------
        internal bool DelExistingCells(int row){
            // Counts the leading cells of the row whose flag 1024 is clear, then marks as many
            // cells for deletion starting at the first cell with the flag. For example, cells A
            // and B clear followed by C, D and E flagged give srcCell C and destCell D.
            int i, l;
            int numCells = 0;
            int srcCell = -1;
            int firstDestLine = -1;
            int destCell = -1;
            int lastDestLine = -1;
            int prevRow, nextRow;
            bool deleted = false;
            bool first_deleted = true;

            // Tracing A, B, C, D, E: A and B raise numCells to 2. C sets srcCell and then destCell
            // with numCells 1. D moves destCell to D with numCells 0. E changes nothing.
            for (l = e.TableRow[row].FirstCell; l > 0; l = e.cell[l].NextCell) {
                if (!deleted && 0 == (e.cell[l].flags & 1024))
                    deleted = true;

                if (deleted && 0 != (e.cell[l].flags & 1024)) {
                    first_deleted = true;
                    srcCell = l;
                    deleted = false;
                    }

                if (deleted)
                    numCells++;
                else
                    if (first_deleted) {
                        if (numCells > 0) {
                            destCell = l;
                            numCells--;
                            }
                        }
                }

            // Lines are removed only when the current line belongs to srcCell. The scan stops at a
            // line with no cell or one where LineInfo(..., 32) holds. It also stops after, and
            // includes, the destCell line that passes LineInfo(..., 16).
            if (e.CurLine >= 0 && e.CurLine < e.TotalLines && e.text[e.CurLine].cid == srcCell) {
                for (i = e.CurLine; i < e.TotalLines; i++) {
                    l = e.text[i].cid;
                    if (l == 0 || this.LineInfo(i, 32)) {
                        break;
                        }
                    if (firstDestLine < 0)
                        firstDestLine = i;
                    lastDestLine = i;
                    if (l == destCell && this.LineInfo(i, 16)) {
                        break;
                        }
                    }
                }

            if (firstDestLine > 0) {
                this.MoveLineArrays(firstDestLine, lastDestLine - firstDestLine + 1, 'D');
                // Cells from srcCell through destCell are released, then their neighbours are
                // joined. prevRow and nextRow hold cell ids, not row ids.
                for (l = srcCell; l > 0; l = e.cell[l].NextCell) {
                    e.cell[l].InUse = false;
                    if (l == destCell) {
                        break;
                        }
                    }
                prevRow = e.cell[srcCell].PrevCell;
                nextRow = e.cell[destCell].NextCell;
                if (prevRow > 0)
                    e.cell[prevRow].NextCell = nextRow;
                if (nextRow > 0)
                    e.cell[nextRow].PrevCell = prevRow;
                // The cursor moves to the first removed position, clamped to the last line. If it
                // lands on a line where LineInfo(..., 32) holds, that line takes the previous
                // line's cell id and the cursor steps past it.
                e.CurLine = firstDestLine;

                if (e.CurLine >= e.TotalLines)
                    e.CurLine = e.TotalLines - 1;

                if (this.LineInfo(e.CurLine, 32)) {
                    e.text[e.CurLine].cid = e.text[e.CurLine - 1].cid;
                    e.CurLine++;
                    }
                }
            return true;
            }

        //--------------------------------------------------------------------------
        internal bool SetRowPrefWidth(tc.ClsRtf rtf, int row){
            // Fits the widths of a row's cells to the row's preferred width. PrefWidth and
            // clwWidth values in fiftieths of a percent use 5000 as 100%. It returns true on every
            // path.
            int prevCell, prevX, prevCellX;
            int numCells = 0, pctX = 0, remaining = 0;
            int cell, i;
            bool auto = true;
            bool isFixed = false;
            bool pct = false;
            int curTotCellX = 0;

            // TerFlags11 bit 4096 turns off all width adjustment.
            if (0 != (e.TerFlags11 & 4096))
                return true;

            // This sums widths until it meets a cell with a width type. If the loop runs off the
            // end, no cell in the row has a width type.
            for (cell = e.TableRow[row].FirstCell; cell > 0; cell = e.cell[cell].NextCell) {
                curTotCellX += e.cell[cell].width;
                if (e.CellAux[cell].clftsWidth != 0) {
                    break;
                    }
                }
            if (cell <= 0) {
                // With no width types, a percentage row (flag 33554432) whose current RTF row has
                // flag 524288 drops its preferred width. FixWidth becomes -FixWidth/50, so 5000
                // becomes -100.
                if (0 != (e.TableRow[row].flags & 33554432) &&
                    0 != (e.TableRow[e.RtfCurRowId].flags & 524288)) {
                    e.TableRow[row].PrefWidth = 0;
                    e.TableRow[row].FixWidth = -e.TableRow[row].FixWidth/50;
                    }
                else if (0 != (e.TableRow[row].flags & 2097152) && e.TableRow[row].PrefWidth > 0 && e.TableRow[row].PrefWidth != curTotCellX){
                    int ScaleToTwips = e.TableRow[row].PrefWidth;
                    for (cell = e.TableRow[row].FirstCell; cell > 0; cell = e.cell[cell].NextCell) {
                        e.cell[cell].width = MulDiv(e.cell[cell].width, ScaleToTwips, curTotCellX);
                        if (0 != (e.TableRow[row].flags & 524288))
                            e.cell[cell].FixWidth = e.cell[cell].width;
                        }
                    }
                // Without a width type, only a percentage row continues to the conversion below.
                if (0 == (e.TableRow[row].flags & 33554432)) {
                    return true;
                    }
                }

            // When every cell has width type 3 and their XWidth values add up to the preferred
            // width while their clwWidth values do not, each width is taken straight from XWidth.
            if (0 != (e.TableRow[row].flags & 2097152) &&  e.TableRow[row].PrefWidth > 0) {
                int ft_total = 0; // twips sum of fixed-type ws
                int pt_total = 0; //pct-type ws
                for (cell = e.TableRow[row].FirstCell; cell > 0; cell = e.cell[cell].NextCell) {
                    if (e.CellAux[cell].clftsWidth != 3)
                        break;
                    pt_total += e.CellAux[cell].clwWidth;
                    ft_total += e.CellAux[cell].XWidth;
                    }
                if (cell <= 0 && ft_total == e.TableRow[row].PrefWidth && pt_total != e.TableRow[row].PrefWidth) {
                    for (cell = e.TableRow[row].FirstCell; cell > 0; cell = e.cell[cell].NextCell) {
                        e.cell[cell].width = e.CellAux[cell].XWidth;
                        }
                    return true;
                    }
                }

            double ColPW;
            int TableSizeValue;
            // A percentage row width is converted to twips. For a top-level table, the available
            // width is the width of a type 202 shape, or else the page width minus margins. In
            // landscape the page width is the larger paper dimension. With several columns, the
            // column gaps are subtracted and the rest is split among the columns.
            if (0 != (e.TableRow[row].flags & 33554432)) {
                cell = e.TableRow[row].FirstCell;
                if (e.cell[cell].level == 0) {
                    int rtfpgw=0;
                    if (rtf.group[rtf.GroupLevel].shape.type==202) {
                        rtfpgw=rtf.group[rtf.GroupLevel].shape.width;
                    } else {
                        ColPW = rtf.sect.PprWidth;
                        if (!rtf.sect.IsPortrait)
                            ColPW = Math.Max(rtf.sect.PprWidth, rtf.sect.PprHeight);
                        ColPW = ColPW - rtf.sect.LeftMargin - rtf.sect.RightMargin;
                        if (rtf.sect.columns > 1)
                            ColPW = (ColPW -
                                (rtf.sect.columns - 1) * rtf.sect.ColumnSpace) / rtf.sect.columns;
                        rtfpgw = InchesToTwips(ColPW);
                    }
                    // MulDiv(avail, pct, 5000): for 9360 available, 5000 gives 9360 and 2500 gives
                    // 4680. The row is then flagged as a twips preferred width, so later passes do
                    // not convert it again.
                    TableSizeValue = MulDiv(rtfpgw, e.TableRow[row].PrefWidth, 5000);
                    e.TableRow[row].PrefWidth = TableSizeValue;
                    e.TableRow[row].FixWidth = TableSizeValue;
                    tc.ResetUintFlag(ref e.TableRow[row].flags, 33554432);
                    e.TableRow[row].flags |= 2097152;
                    }
                else {
                    // A nested table gets no twips width here. It keeps -FixWidth/50, is flagged
                    // 1048576 and asks for a table reformat.
                    e.TableRow[row].PrefWidth = 0;
                    e.TableRow[row].FixWidth = -e.TableRow[row].FixWidth/50;
                    e.TableRow[row].flags |= 1048576;
                    e.ReformatTable = true;
                    return true;
                    }
                pct = true;
                }
            // Without a twips preferred width, both PrefWidth and FixWidth are zeroed before the
            // early exit below.
            if ((0 == (e.TableRow[row].flags & 2097152))) {
                e.TableRow[row].PrefWidth = e.TableRow[row].FixWidth = 0;
                }
            cell = i = e.TableRow[row].FirstCell;
            if ((0 == (e.TableRow[row].flags & 2097152)) ||
                e.TableRow[row].PrefWidth == 0){
                // With row flag 134217728, each cell is widened to at least twice its margin plus
                // 60; a margin of 108 gives a minimum of 276.
                if ((0 != (e.TableRow[row].flags & 134217728))) {
                    for (prevCell = cell; prevCell > 0; prevCell = e.cell[prevCell].NextCell) {
                        if (e.cell[prevCell].width < 2 * e.cell[prevCell].margin + 60)
                            e.cell[prevCell].width = 2 * e.cell[prevCell].margin + 60;
                        }
                    }
                return true;
                }
            // Otherwise set widths from percents or from values
            else {
                remaining = 0;
                curTotCellX = 0;
                auto = true;
                isFixed = true;
                // auto stays true only if every cell has width type 3, and isFixed only if every
                // cell has type 2. Type 2 cells with a positive clwWidth are sized as a share of
                // FixWidth, and their percentages are summed in pctX.
                for (prevCell = cell; prevCell > 0; prevCell = e.cell[prevCell].NextCell) {
                    if (e.CellAux[prevCell].clftsWidth != 3)
                        auto = false;
                    if (e.CellAux[prevCell].clftsWidth != 2)
                        isFixed = false;
                    if ((e.CellAux[prevCell].clftsWidth == 2)&&(e.CellAux[prevCell].clwWidth > 0)) {
                        e.cell[prevCell].width = MulDiv(e.TableRow[row].FixWidth,
                            e.CellAux[prevCell].clwWidth, 5000);
                        curTotCellX += e.cell[prevCell].width;
                        pctX += e.CellAux[prevCell].clwWidth; // for 100% test
                    } else {
                        // Other cells keep their width, which adds to remaining. i tracks the last
                        // such cell, which absorbs rounding later.
                        remaining += e.cell[prevCell].width;
                        i = prevCell;
                        numCells++;
                        }
                    // The walk ends at e.RtfLastCellX, and any cells linked after it are cut off.
                    if (prevCell == e.RtfLastCellX) {
                        // Kill cells past RtfLastCell
                        e.cell[prevCell].NextCell = -1;
                        break;
                        }
                    }

                // Percentage cells are rescaled by 5000/pctX when pctX exceeds 5000 or when every
                // cell is a percentage cell totalling under 5000. For example, two 3000 cells on
                // FixWidth 9000 go from 5400 each to 4500 each. Negative results become 0.
                if (!(pctX <= 5000 && (pctX == 5000 || !isFixed))) {
                    curTotCellX = 0;
                    for (prevCell = cell; prevCell > 0; prevCell = e.cell[prevCell].NextCell) {
                        if (e.CellAux[prevCell].clftsWidth == 2 && e.CellAux[prevCell].clwWidth > 0) {
                            e.cell[prevCell].width = MulDiv(e.cell[prevCell].width,
                                5000, pctX);
                            if (e.cell[prevCell].width < 0)
                                e.cell[prevCell].width = 0;
                            curTotCellX += e.cell[prevCell].width;
                            }
                        }
                    }

                // When the other cells have no width, each gets an equal share PrefWidth/numCells.
                // Otherwise, if they fit within PrefWidth, every cell is type 3 and the row was
                // not a percentage row, widths stay as they are.
                if (remaining <= 0) {
                    if (numCells > 0) {
                        for (prevCell = cell; prevCell > 0; prevCell = e.cell[prevCell].NextCell) {
                            if (e.CellAux[prevCell].clftsWidth == 2 &&
                                e.CellAux[prevCell].clwWidth > 0) {
                                continue;
                                }
                            e.cell[prevCell].width = e.TableRow[row].PrefWidth / numCells;
                            if (i == prevCell)
                                break;
                            }
                        }
                    return true;
                    }
                else if (remaining >= 0 &&
                         remaining <= e.TableRow[row].PrefWidth &&
                         auto != false && !pct) {
                    // Do nothing - don't resize cells
                    return true;
                    }
                else {
                    // How much space remains from previous calculations
                    int pw = e.TableRow[row].PrefWidth;
                    // prevX is the space left after percentage cells and the other cells' widths;
                    // zero means nothing to spread, and a negative value shrinks cells.
                    prevX = pw - curTotCellX - remaining;
                    if (prevX == 0)
                        return true;

                    // prevX is spread over non-percentage cells in proportion to their width. The
                    // cell i, or the last cell, takes prevX minus what was already added, so
                    // rounding leaves nothing over. For example, PrefWidth 9000, percentage total
                    // 3000 and two 2000 cells give prevX 2000, split 1000 and 1000.
                    int addedToCell = 0;
                    for (prevCell = cell; prevCell > 0; prevCell = e.cell[prevCell].NextCell) {
                        if (e.CellAux[prevCell].clftsWidth == 2 &&
                            e.CellAux[prevCell].clwWidth > 0) {
                            // Skip specifically sized Cells
                            }
                        else if (prevCell == i || e.cell[prevCell].NextCell <= 0) {
                            e.cell[prevCell].width += prevX - addedToCell;
                            }
                        else {
                            prevCellX = MulDiv(prevX, e.cell[prevCell].width, remaining);
                            e.cell[prevCell].width += prevCellX;
                            addedToCell += prevCellX;
                            }
                        }

                    return true;
                    }
                }
            }

        //--------------------------------------------------------------------------
        internal bool CopyRtfRow(tc.ClsRtf rtf, tc.StrRtfGroup[] group, int CurGroup) {
            // Starts the next table row as a copy of the current RTF row. It reuses an existing
            // next row when one is linked, or takes a new row slot. The copied cells become the
            // current cell and last cell for the following RTF cell data.
            int i, cell, c2, NextRow, PrevRow;
            bool hold;
            int curCellXSlot;
            bool PastingIntoMergedCells = true;

            // Flags 8 and 16 are the error bits set below when a row or cell slot runs out, so
            // reading of rows stops after either failure.
            if (0 != (rtf.flags & 24))
                return true;

            // With no current row, the row is built from defaults instead of copied.
            if (e.RtfCurRowId <= 0)
                return SetRtfRowDefault(rtf, group, CurGroup);

            NextRow = e.TableRow[e.RtfCurRowId].NextRow;
            // When a pasted column reaches the end of the existing rows, reading is suspended
            // rather than a new row being added.
            if (rtf.PastingColumn && NextRow <= 0 && rtf.InitTblCol >= 0) {
                rtf.SuspendReading = true;
                return true;
                }
            if (NextRow <= 0 && (NextRow = GetTableRowSlot()) < 0){
                PrintError(112, "CopyRtfRow");
                rtf.flags |= 8;
                return true;
                }

            PrevRow = e.RtfCurRowId;
            e.RtfCurRowId = NextRow;
            e.TableAux[e.RtfCurRowId].TableInFrame = false;
            // Pasting a column into an existing row with flag 16384 keeps that row's own data and
            // cells. In every other case the new row starts as a copy of the previous row.
            PastingIntoMergedCells = rtf.PastingColumn && rtf.InitTblCol >= 0 && 0 != (e.TableRow[e.RtfCurRowId].flags & 16384);

            if (!PastingIntoMergedCells) {
                // The copy is linked after the previous row and ends the chain. Selected flag bits
                // are cleared, and aux flag 16 is swapped for 36. The previous row's bit 4194304
                // reappears as bit 32768 on the new row.
                hold = 0 != (e.TableRow[PrevRow].flags & 4194304);
                e.TableRow[NextRow] = e.TableRow[PrevRow].Copy();
                e.TableAux[NextRow] = e.TableAux[PrevRow];
                e.TableRow[PrevRow].NextRow = NextRow;
                e.TableRow[NextRow].PrevRow = PrevRow;
                e.TableRow[NextRow].NextRow = -1;
                e.TableRow[NextRow].flags = tc.ResetUintFlag(ref e.TableRow[NextRow].flags, 4243456);
                e.TableRow[NextRow].flags = tc.ResetUintFlag(ref e.TableRow[NextRow].flags, 4);
                tc.ResetUintFlag(ref e.TableAux[NextRow].flags, 16);
                e.TableAux[NextRow].flags |= 36;
                if (hold) {
                    e.TableRow[NextRow].flags |= 32768;
                    }
                }

            // The source is the first cell of the previous row without flag 1024; if every cell
            // has that flag the first cell is used, and the copy loop below then copies nothing.
            cell = e.TableRow[PrevRow].FirstCell;
            for (; cell > 0 && 0 != (e.cell[cell].flags & 1024); cell = e.cell[cell].NextCell) {
                }
            if (cell <= 0)
                cell = e.TableRow[PrevRow].FirstCell;
            c2 = -1;

            // c2 is found by walking the target row and subtracting column spans from InitTblCol.
            // For InitTblCol 3 with spans 1 and 1 it stops at the third cell. InitTblCol 0 uses c2
            // = -1.
            if (PastingIntoMergedCells) {
                if (rtf.InitTblCol == 0) {
                    c2 = -1;
                    }
                else {
                    curCellXSlot = rtf.InitTblCol;
                    c2 = e.TableRow[NextRow].FirstCell;
                    for (; curCellXSlot > 1 && e.cell[c2].NextCell > 0; c2 = e.cell[c2].NextCell) {
                        curCellXSlot -= e.cell[c2].ColSpan;
                        }
                    }
                }
            else {
                // A fresh row starts with an empty cell list, which the inserts below fill.
                e.TableRow[NextRow].LastCell = e.TableRow[NextRow].FirstCell = -1;
                }

            // The current cell becomes the first copy and the last-cell marker becomes the last
            // copy. SetRowPrefWidth later stops its walk at that last cell.
            e.RtfLastCellX = e.RtfCurCellId = 0;
            while (cell > 0 && 0 == (e.cell[cell].flags & 1024)) {
                // Running out of cell slots sets error bit 16 and leaves the row partly built.
                if ((i = this.GetCellSlot(false)) <= 0){
                    PrintError(101, "CopyRtfRow");
                    rtf.flags |= 16;
                    return true;
                    }

                // Each copy restarts with single row and column span, and aux flag 8 is cleared.
                // Nested cells also lose flag 4, so the merge step does not apply to them.
                this.CopyCell(cell, i);
                e.cell[i].row = NextRow;
                e.cell[i].ColSpan = e.cell[i].RowSpan = 1;
                tc.ResetUintFlag(ref e.CellAux[i].flags, 8);
                if (e.cell[i].level > 0)
                    tc.ResetUintFlag(ref e.cell[i].flags, 4);

                // Each copy is inserted next to c2 and then becomes c2, keeping the source order.
                InsertCell(i, c2, NextRow, 'A');
                c2 = i;

                if (e.RtfCurCellId == 0)
                    e.RtfCurCellId = i;

                e.RtfLastCellX = i;

                // A source cell with flag 4 has already been copied. It is then folded into its
                // left neighbour in the previous row, and the walk goes on from the cell
                // MergeRtfColCells returns.
                if (0 != (e.cell[cell].flags & 4)) {
                    cell = MergeRtfColCells(rtf , cell);
                    }
                else {
                    cell = e.cell[cell].NextCell;
                    }
                }

            // When a column is pasted into merged cells, later inserts go after the cell before
            // the first copy, or after the previous row's last cell. Otherwise InitTblCol -1 ends
            // column pasting.
            if (rtf.PastingColumn && rtf.InitTblCol >= 0 && 0 != (e.TableRow[PrevRow].flags & 16384)) {
                if (e.RtfCurCellId > 0 && e.cell[e.RtfCurCellId].PrevCell > 0)
                    rtf.InsertAftCell = e.cell[e.RtfCurCellId].PrevCell;
                else
                    rtf.InsertAftCell = e.TableRow[PrevRow].LastCell;
                }
            else {
                rtf.InitTblCol = -1;
                }
            rtf.PrevCellX = 0; // reinitialized in SetRtfRowDefault
            return true;
            }

        //--------------------------------------------------------------------------
        internal int MergeRtfColCells(tc.ClsRtf rtf, int CurCell) {
            // Merges CurCell into the cell before it and returns the cell that followed CurCell,
            // or 0 at the row's end. Negative links are treated as 0.
            int line;
            int PrevCell = e.cell[CurCell].PrevCell;
            int NextCell = e.cell[CurCell].NextCell;
            int row = e.cell[CurCell].row;
            if (PrevCell < 0)
                PrevCell = 0;
            if (NextCell < 0)
                NextCell = 0;
            // A first cell has nothing to merge into and stays linked; its successor is returned
            // so the caller can continue walking.
            if (PrevCell <= 0) {
                return NextCell;
                }

            if (PrevCell > 0){
                // Change cell link
                e.cell[PrevCell].NextCell = NextCell;

                // Add widths
                e.cell[PrevCell].width += e.cell[CurCell].width;
                if (!rtf.InXml)
                    e.CellAux[PrevCell].XWidth += e.CellAux[CurCell].XWidth;

                // The widths add, XWidth adds only outside XML, and ColSpan grows by one. For
                // example, 1500 and 1000 become one 2500 cell of span 2.
                e.cell[PrevCell].ColSpan++;  // Set cspan

                // Copy right border to prev
                tc.ResetUintFlag(ref e.cell[PrevCell].border, 8);
                // The merged cell's right edge becomes the left cell's right edge, so border bit 8
                // and slot 3 are taken from CurCell.
                e.cell[PrevCell].border |= (e.cell[CurCell].border & 8);
                e.cell[PrevCell].BorderWidth[3] = e.cell[CurCell].BorderWidth[3];
                e.cell[PrevCell].BorderColor[3] = e.cell[CurCell].BorderColor[3];

                }
            if (NextCell > 0)
                e.cell[NextCell].PrevCell = PrevCell;
            // Row end pointers are moved if CurCell was the first or last cell.
            if (e.TableRow[row].FirstCell == CurCell)
                e.TableRow[row].FirstCell = NextCell;
            if (e.TableRow[row].LastCell == CurCell)
                e.TableRow[row].LastCell = PrevCell;

            // Change lines
            for (line = 0; line < e.TotalLines; line++) {
                // Every line of PrevCell that ends with e.CellChar loses that marker through
                // TransferTags and LineAlloc from len to len-1, so one marker remains for the
                // merged cell.
                int len;
                // Skip end of prev cell char
                if (e.text[line].cid == PrevCell) {
                    len = e.text[line].len;
                    if (len > 0 && e.text[line].txt[len - 1]==e.CellChar) {  // CELL_CHAR
                        if (line + 1 < e.TotalLines &&
                            e.text[line + 1].cid == CurCell &&
                            this.LineInfo(line + 1, 16)) {
                            // Before removal, when the next line belongs to CurCell and passes
                            // LineInfo(..., 16), the marker's character format is copied to that
                            // line's last character, so the merged cell's end keeps PrevCell's
                            // format.
                            ushort[] cfmt = OpenCfmt(line);
                            ushort p = cfmt[len - 1]; // Get CELL_CHAR cfmt
                            int len2 = e.text[line + 1].len;
                            cfmt = OpenCfmt(line + 1);
                            cfmt[len2 - 1] = p;  //Set CELL_CHAR cfmt
                            }
                        TransferTags(line, len - 1);
                        this.LineAlloc(line, len, len - 1);
                        }
                    }
                // Change cell id for lines
                if (e.text[line].cid == CurCell) {
                    // CurCell's lines join PrevCell. Each takes the paragraph format of the line
                    // before it, so merged content continues PrevCell's formatting. A CurCell line
                    // is relabelled only after the marker check, so its own marker stays.
                    e.text[line].cid = PrevCell;
                    if (line > 0)
                        e.text[line].pfmt = e.text[line - 1].pfmt;
                    }
                }

            // CurCell is freed only after no line refers to it.
            this.DelCell(CurCell);
            return NextCell;
            }

        }
}
