/*
 * Converts the editor's in-memory document model into WordprocessingML output: run and paragraph
 * wrappers, field instructions, text elements, special characters, and VML shapes and pictures. It
 * reads the font table E.TerFont, the frame table E.ParaFrame and the line array E.text, and
 * writes through the XML buffer helpers on rtf. Open and close methods work in pairs and must be
 * called in matching order with the same index, because the close side often re-reads the same
 * table entry to decide what to close. State kept on rtf links calls together: XmoFlags bits 1 and
 * 2, FieldStatus, TrackId, HlinkId, ParaSmartTagDepth and DrawObjectBeginLine. For framed objects,
 * WriteXmlObject finds a frame's first text line and hands it to WriteXmlShape, which uses
 * GetXmlShapeStyle and may call WriteXmlRange to write text box content.
 */
using System;

using ssln.Common;
using tc = ssln.Types.Common;

namespace CalvoTia.TE
{
    internal partial class CXmo : COp
    {
        /// <summary>
        /// Writes the instruction-text element for a field run: a keyword chosen from FieldId,
        /// optionally followed by the run's FieldCode. For every id except 6 it then writes a
        /// "separate" fldChar and sets rtf.FieldStatus to 2, so later text goes into w:t rather
        /// than w:instrText. Runs with FieldId 0 or below, and runs with FieldId 14, return at once
        /// and write nothing.
        /// </summary>
        internal bool WriteXmlFieldName(tc.ClsRtfOut rtf, int RunFont)
        {
            int FieldId = E.TerFont[RunFont].FieldId;
            string fName = "";
            string fCode;
            string lCode = "";

            // Id 14 runs are emitted as w:hyperlink wrappers by OpenXmlRunBlock, so no instruction
            // text is written for them here.
            if (FieldId <= 0 || FieldId == 14) return true;

            if (E.TerFont[RunFont].DelRev > 0) lCode = "w:delInstrText";
            else lCode = "w:instrText";
            // The tag is left unterminated so the xml:space attribute can be appended; the ">" is
            // then written by hand.
            OpenXmlBlock(rtf, lCode, false);
            // "preserve" keeps the trailing spaces that the keywords below carry, such as
            // "MERGEFIELD ".
            WriteXmlTagStr(rtf, "", "xml:space", "preserve", false);
            WriteXmlText(rtf, ">");

            // Ids not listed here leave fName empty. Such fields still get the empty instruction
            // element and, unless the id is 6, the separator.
            if (FieldId == 6) // STId.SS_MERGEFIELD
                fName = "MERGEFIELD ";
            else if (FieldId == 9) // STId.SS_TOC
                fName = "TOC";
            else if (FieldId == 11) // STId.SS_LISTNUM
                fName = "LISTNUM";
            else if (FieldId == 12) // STId.SS_AUTONUMLGL
                fName = "AUTONUMLGL";
            else if (FieldId == 14) // STId.SS_HYPERLINK
                fName = "HYPERLINK";
            else if (FieldId == 16) // STId.SS_PAGEREF
                fName = "PAGEREF";
            else if (FieldId == 19) // STId.SS_REF
                fName = "REF";
            else if (FieldId == 21) // STId.SS_SEQ
                fName = "SEQ";
            else if (FieldId == 8) // STId.SS_DATE
                fName = "DATE";
            else if (FieldId == 25) // STId.SS_TIME
                fName = "TIME";
            else if (FieldId == 10) // STId.SS_PRINTDATE
                fName = "PRINTDATE";
            else if (FieldId == 1) // STId.SS_PAGE
                fName = "PAGE";
            else if (FieldId == 5) // STId.SS_NUMPAGES
                fName = "NUMPAGES";
            else if (FieldId == 17) // STId.SS_SECTIONPAGES
                fName = "SECTIONPAGES";
            else if (FieldId == 13) // STId.SS_TC
                fName = "TC";
            else if (FieldId == 15) // STId.SS_XE
                fName = "XE";
            else if (FieldId == 2) // STId.SS_FORMTEXT
				fName = "FORMTEXT";
			else if (FieldId == 3) // STId.SS_FORMCHECKBOX
				fName = "FORMCHECKBOX";
			else if (FieldId == 4) // STId.SS_FORMDROPDOWN
				fName = "FORMDROPDOWN";
			else if (FieldId == 22) // STId.SS_FILENAME
				fName = "FILENAME";
			else if (FieldId == 24) // STId.SS_DOCPROPERTY
				fName = "DOCPROPERTY";
			else if (FieldId == 23) // STId.SS_REVNUM
				fName = "";

			// Id 23 maps to an empty keyword but still enters this block, so only its FieldCode is
			// written, with no leading keyword or space.
			if (fName.Length > 0 || FieldId == 23)
			{
				// if we have a number format then we need to output the "@ format space" also
				bool bWrite= false;
				// For ids 2 and 6 only the keyword is written and FieldCode is not appended.
				// "MERGEFIELD " already ends in a space.
				if (FieldId == 2 || FieldId == 6) // STId.SS_FORMTEXT or STId.SS_MERGEFIELD
					bWrite = false;
				else
				{
					// For date and time ids, the code is wrapped as a format switch. Example:
					// FieldId 8 with FieldCode dd.MM.yyyy gives "DATE " then "\@ " then a quote,
					// then the code, then a closing quote, producing DATE \@ "dd.MM.yyyy". A code
					// that already contains \@ and quotes is appended unchanged.
					if (FieldId == 8 || FieldId == 25 || FieldId == 10)  // STId.SS_DATE, STId.SS_TIME or STId.SS_PRINTDATE
						bWrite = true;
					if (FieldId != 23)
						fName += " ";
					// With a null or empty FieldCode only the keyword and its trailing space
					// remain, for example "PAGE ".
					fCode = E.TerFont[RunFont].FieldCode;
					if (fCode != null && fCode.Length > 0)
					{
						if (bWrite)
						{
							if (fCode.IndexOf("\\@") < 0)
								fName += "\\@ ";
							if (fCode.IndexOf("\"") < 0)
								fName += "\"";
						}
						fName += fCode;
						if (bWrite && fCode.IndexOf("\"") < 0)
							fName += "\"";
					}
				}
				WriteXmlText(rtf, fName);

			}
            // The element is closed whether or not any text was written into it.
            CloseXmlBlock(rtf, lCode);

            // Merge fields get no separator here, so FieldStatus is left as it was for them.
            if (FieldId != 6) // STId.SS_MERGEFIELD
            {
				WriteXmlTagStr(rtf, "w:fldChar", "w:fldCharType", "separate", true);
                rtf.FieldStatus = 2;
            }
            return true;
        }

        /// <summary>
        /// Opens, in this order, the optional wrappers customXml, w:ins, w:del and w:hyperlink,
        /// then w:r. CloseXmlRunBlock closes them in reverse and must be called with the same
        /// RunFont, because it re-reads the font to decide which ones to close. Always returns
        /// true.
        /// </summary>
        internal bool OpenXmlRunBlock(tc.ClsRtfOut rtf, int RunFont)
        {
            string szTemp;
            // The starting buffer is kept for two reasons: its RelBuf names the relationship
            // buffer, and output must return to it after the relationship entry is written.
            int start_buf = rtf.CurXmlBuf;

            // The customXml wrapper is only written when bit 8192 of E.TerFlags10 is set and the
            // font has a nonzero AuxId or Aux1Id. Both values are stored as w:attr entries of an
            // SSRunPr element.
            if (True(E.TerFlags10 & 8192) &&
                (E.TerFont[RunFont].AuxId != 0 || E.TerFont[RunFont].Aux1Id != 0))
            {
                OpenXmlBlock(rtf, "w:customXml", false);
                WriteXmlTagStr(rtf, "", "w:element", "SSRunPr", false);
                WriteXmlText(rtf, ">");
                // If the properties block cannot be opened, the attributes are skipped, but the
                // wrapper stays open and bit 2 is still set.
                if (OpenXmlBlock(rtf, "w:customxmlPr", true) == true)
                {
                    WriteXmlTagStr(rtf, "w:attr", "w:name", "AuxId", false);
                    WriteXmlTagInt(rtf, "", "w:val", E.TerFont[RunFont].AuxId, true);
                    WriteXmlTagStr(rtf, "w:attr", "w:name", "Aux1Id", false);
                    WriteXmlTagInt(rtf, "", "w:val", E.TerFont[RunFont].Aux1Id, true);
                    CloseXmlBlock(rtf, "w:customxmlPr");
                }
                // CloseXmlRunBlock closes the customXml wrapper based on this bit, not by
                // re-checking the font.
                rtf.XmoFlags |= 2;
            }

            // Each w:ins or w:del gets a new id from rtf.TrackId, so ids increase across the whole
            // output of this rtf. The author is found in E.reviewer using the revision index, and
            // the date is formatted from the stored time.
            if (E.TerFont[RunFont].InsRev > 0)
            {
                OpenXmlBlock(rtf, "w:ins", false);
                rtf.TrackId++;
                WriteXmlTagInt(rtf, "", "w:id", rtf.TrackId, false);
                WriteXmlTagStr(rtf, "", "w:author", E.reviewer[E.TerFont[RunFont].InsRev].name, false);
                szTemp = FormatXmlDateTime(rtf, E.TerFont[RunFont].InsTime);
                WriteXmlTagStr(rtf, "", "w:date", szTemp, false);
                WriteXmlText(rtf, ">");
            }

            if (E.TerFont[RunFont].DelRev > 0)
            {
                OpenXmlBlock(rtf, "w:del", false);
                rtf.TrackId++;
                WriteXmlTagInt(rtf, "", "w:id", rtf.TrackId, false);
                WriteXmlTagStr(rtf, "", "w:author", E.reviewer[E.TerFont[RunFont].DelRev].name, false);
                szTemp = FormatXmlDateTime(rtf, E.TerFont[RunFont].DelTime);
                WriteXmlTagStr(rtf, "", "w:date", szTemp, false);
                WriteXmlText(rtf, ">");
                // Bit 1 makes OpenXmlTextBlock and CloseXmlTextBlock use w:delText until
                // CloseXmlRunBlock clears it.
                rtf.XmoFlags |= 1;
            }

            // A hyperlink field becomes a w:hyperlink wrapper. If the \l switch is present it
            // links to a bookmark; otherwise it links to an external target through a relationship
            // entry.
            if (E.TerFont[RunFont].FieldId == 14 && // STId.SS_HYPERLINK 
                E.TerFont[RunFont].FieldCode != null)
            {
                int buf2;
                string s0 = "", s1 = "";

                OpenXmlBlock(rtf, "w:hyperlink", false);

                // When GetFieldSwitchText reports the \l switch, the text it returns in szTemp
                // becomes the w:anchor value.
                if (GetFieldSwitchText(E.TerFont[RunFont].FieldCode, "\\l", out szTemp))
                {
                    // is a link to a bookmark
                    WriteXmlTagInt(rtf, "", "w:history", 1, false);
                    WriteXmlTagStr(rtf, "", "w:anchor", szTemp, false);
                    WriteXmlText(rtf, ">");
                }
                else
                {
                    // Incrementing HlinkId before formatting gives relationship ids HLink1, HLink2
                    // and so on, one per external link in this output.
                    rtf.HlinkId++;
                    s1 = string.Format(
                        "HLink{0}",
                        rtf.HlinkId);

                    WriteXmlTagStr(rtf, "", "r:id", s1, false);
                    WriteXmlTagInt(rtf, "", "w:history", 1, false);
                    WriteXmlText(rtf, ">");

                    // create the relationship entry
                    // add the relationShip buffer
                    buf2 = rtf.XmlBuf[start_buf].RelBuf;
                    // The relationship entry is written into the relationship buffer. Without the
                    // switch back below, the rest of the run would go into that buffer too.
                    SwitchXmlBuf(rtf, buf2);
                    szTemp = E.TerFont[RunFont].FieldCode;
                    szTemp = szTemp.Trim();
                    if (szTemp.IndexOf("file:///") < 0 &&
                        szTemp.IndexOf("http://") < 0 &&
                        szTemp.IndexOf("https://") < 0 &&
                        szTemp.IndexOf("ftp://") < 0 &&
                        szTemp.IndexOf("@") < 0) // check for an e-mail address
                        s0 = "file:///";
                    int L0 = szTemp.Length;
                    int Index;
                    for (Index = 0; Index < L0; Index++)
                    {
                        if (szTemp[Index] == ',' ||
                            szTemp[Index] == '\"' ||
                            szTemp[Index] == '\'')
                            continue;
                        else if (szTemp[Index] == '{' ||
                                 szTemp[Index] == '}')
                            break;
                        else if (szTemp[Index] == '&')
                            s0 += "&amp;";
                        else if (szTemp[Index] == '<')
                            s0 += "&lt;";
                        else if (szTemp[Index] == '>')
                            s0 += "&gt;";
                        else if (szTemp[Index] == '"')
                            s0 += "&quot;";
                        else if (szTemp[Index] == ' ')
                            s0 += "%20";
                        else
                            s0 += szTemp[Index];
                    }
                    // The relationship id s1 matches the r:id already written on the w:hyperlink
                    // element, and the target mode is External.
                    AddRelationship(
                        rtf,
                        s1,
                        "http://schemas.openxmlformats.org/officeDocument/2006/relationships/hyperlink",
                        s0,
                        "External");
                    SwitchXmlBuf(rtf, start_buf);
                }
            }

            // Passing true ends the w:r start tag, since no attributes follow it.
            OpenXmlBlock(rtf, "w:r", true);

            return true;
        }

        /// <summary>
        /// Closes what OpenXmlRunBlock opened, in reverse order: w:r, then hyperlink, del, ins, and
        /// finally customXml. Hyperlink, del and ins are decided from the font again; customXml is
        /// decided by XmoFlags bit 2.
        /// </summary>
        internal bool CloseXmlRunBlock(tc.ClsRtfOut rtf, int RunFont)
        {
            CloseXmlBlock(rtf, "w:r");

            if (E.TerFont[RunFont].FieldId == 14 && // STId.SS_HYPERLINK
                E.TerFont[RunFont].FieldCode != null)
                CloseXmlBlock(rtf, "w:hyperlink");

            if (E.TerFont[RunFont].DelRev > 0)
            {
                CloseXmlBlock(rtf, "w:del");
                // Clearing bit 1 makes text in later runs use w:t again instead of w:delText.
                tc.ResetUintFlag(ref rtf.XmoFlags, 1);
            }

            if (E.TerFont[RunFont].InsRev > 0)
                CloseXmlBlock(rtf, "w:ins");

            if (True(rtf.XmoFlags & 2))
            {
                CloseXmlBlock(rtf, "w:customXml");
                // Clearing bit 2 means the next run only reopens customXml if its own font
                // qualifies.
                tc.ResetUintFlag(ref rtf.XmoFlags, 2);
            }

            return true;
        }

        /// <summary>
        /// Writes an optional customXml wrapper of element SSParaPr carrying the paragraph's AuxId
        /// and Aux1Id, then opens w:p. It uses the same condition as for runs: a nonzero aux id and
        /// bit 8192 of E.TerFlags10.
        /// </summary>
        internal bool OpenXmlParaBlock(tc.ClsRtfOut rtf, int ParaId)
        {
            if ((E.PfmtId[ParaId].AuxId != 0 ||
                E.PfmtId[ParaId].Aux1Id != 0) &&
                True(E.TerFlags10 & 8192))
            {
                OpenXmlBlock(rtf, "w:customXml", false);
				WriteXmlTagStr(rtf, "", "w:element", "SSParaPr", false);
                WriteXmlText(rtf, ">");
                if (OpenXmlBlock(rtf, "w:customxmlPr", true) == true)
                {
                    WriteXmlTagStr(rtf, "w:attr", "w:name", "AuxId", false);
                    WriteXmlTagInt(rtf, "", "w:val", E.PfmtId[ParaId].AuxId, true);
                    WriteXmlTagStr(rtf, "w:attr", "w:name", "Aux1Id", false);
                    WriteXmlTagInt(rtf, "", "w:val", E.PfmtId[ParaId].Aux1Id, true);
                    CloseXmlBlock(rtf, "w:customxmlPr");
                }
                // The counter records the open wrapper, so CloseXmlParaBlock knows to close it
                // after w:p.
                rtf.ParaSmartTagDepth++;
            }

            OpenXmlBlock(rtf, "w:p", true);

            return true;
        }

        internal bool CloseXmlParaBlock(tc.ClsRtfOut rtf, int ParaId)
        {
            CloseXmlBlock(rtf, "w:p");
            // Whether a wrapper is closed depends only on this counter, which is decremented once
            // per paragraph close.
            if (rtf.ParaSmartTagDepth > 0)
            {
                CloseXmlBlock(rtf, "w:customXml");
                rtf.ParaSmartTagDepth--;
            }

            return true;
        }
        
        /// <summary>
        /// Picks the text element name: w:delText inside a deleted run (bit 1), else w:instrText
        /// while FieldStatus is 1, else w:t. The deleted state takes precedence over field status.
        /// The close argument is passed straight through to OpenXmlBlock.
        /// </summary>
        internal bool OpenXmlTextBlock(tc.ClsRtfOut rtf, bool close)
        {
            string szTemp = "w:t";

            if (True(rtf.XmoFlags & 1))
                szTemp = "w:delText";
            else if (rtf.FieldStatus == 1)
                szTemp = "w:instrText";

            OpenXmlBlock(rtf, szTemp, close);

            return true;
        }
        /// <summary>
        /// Uses the same selection as OpenXmlTextBlock, so the tags match only if XmoFlags and
        /// FieldStatus do not change between the two calls.
        /// </summary>
        internal bool CloseXmlTextBlock(tc.ClsRtfOut rtf)
        {
            string szTemp = "w:t";

            if (True(rtf.XmoFlags & 1))
                szTemp = "w:delText";
            else if (rtf.FieldStatus == 1)
                szTemp = "w:instrText";
            CloseXmlBlock(rtf, szTemp);

            return true;
        }

        /// <summary>
        /// Writes, inside one w:r, shapes anchored on lines from rtf.DrawObjectBeginLine up to but
        /// not including ParaBegLine. A negative start means there is no backlog.
        /// </summary>
        internal bool WriteXmlPrevDrawObjects(tc.ClsRtfOut rtf, int ParaBegLine)
        {
            int begLine = rtf.DrawObjectBeginLine;
            // onlt write out a backlog of unwritten drawn objects
            // which had no text lines behind it
            if (begLine < 0) return true;
            // The marker is reset before writing, so the same backlog is never written twice.
            rtf.DrawObjectBeginLine = -1;
            OpenXmlBlock(rtf, "w:r", true);
            for (int cnt1 = begLine; cnt1 < ParaBegLine; cnt1++)
            {
                // Only write out objects which do not belong to a frame
                var fid = E.text[cnt1].fid;
                if (fid > 0)
                {
                    int ParaFID = fid;
                    // Frames that hold a picture are skipped here.
                    if (E.ParaFrame[ParaFID].pict > 0) continue;
                }
                cnt1 = WriteXmlShape(rtf, cnt1, 0);
            }
            CloseXmlBlock(rtf, "w:r");

            return true;
        }

        /// <summary>
        /// Writes a w:pict element containing a VML v:shape or v:image for frame ParaFID. It
        /// returns BegLine, or the last line of the text box content when that content is written.
        /// If ParaFID is 0 it is taken from BegLine's line; if it is still 0, nothing is written.
        /// </summary>
        internal int WriteXmlShape(
            tc.ClsRtfOut rtf,
            int BegLine,
            int ParaFID)
        {
            string sz1;
            bool bOut;
            int TopInset, BotInset;
            int cnt, EndLine;
            int ShapeType = 0;
            int retValue = BegLine;

            // A negative BegLine with ParaFID 0 skips the lookup and returns right away.
            // WriteXmlObject passes -1 together with a real ParaFID for shapes without text.
            if (ParaFID == 0 && BegLine >= 0) ParaFID = E.text[BegLine].fid;
            if (ParaFID == 0) return retValue;

            if (OpenXmlBlock(rtf, "w:pict", true))
            {
                string shape_str;
                bool bCrop = false;
                shape_str = "v:shape";
                // A ShapeType 75 frame whose picture font has any nonzero crop side is written as
                // v:image, and bCrop later enables the crop attributes.
                if (True(E.ParaFrame[ParaFID].ShapeType == 75))
                {
                    int pict = E.ParaFrame[ParaFID].pict;
                    if (pict > 0)
                    {
                        bCrop = E.TerFont[pict].CropLeft != 0 ||
                                E.TerFont[pict].CropRight != 0 ||
                                E.TerFont[pict].CropTop != 0 ||
                                E.TerFont[pict].CropBot != 0;
                        if (bCrop) shape_str = "v:image";
                    }
                }

                if (OpenXmlBlock(rtf, shape_str, false) == true)
                {
                    int pictVal = E.ParaFrame[ParaFID].pict;

                    if (pictVal == 0 || E.ParaFrame[ParaFID].NextId > 0 || E.ParaFrame[ParaFID].PrevId > 0)
                        pictVal = E.TotalFonts + ParaFID;

                    sz1 = string.Format(
                        "_x0000_i{0}",
                        pictVal);
                    WriteXmlTagStr(rtf, "", "id", sz1, false);

                    ShapeType = E.ParaFrame[ParaFID].ShapeType;

                    // For frames with neither a shape type nor a picture, the type comes from
                    // flags. Later checks override earlier ones, so if bits 128 and 256 are both
                    // set the result is 20.
                    if (ShapeType == 0 && E.ParaFrame[ParaFID].pict == 0)
                    {
                        if (True(E.ParaFrame[ParaFID].flags & 128))
                            ShapeType = 202;
                        if (True(E.ParaFrame[ParaFID].flags & 512))
                            ShapeType = 1;
                        if (True(E.ParaFrame[ParaFID].flags & 256))
                            ShapeType = 20;
                    }

                    int pict, L1, L2, cropLeft, cropTop, cropRight, cropBottom;
                    string sztemp;
                    int Percentage;

                    // The type attribute is written only for shapes without a point list;
                    // polylines are described by v:path instead. Example: ShapeType 1 gives
                    // #_x0000_t1. For type 202, a nonzero OrigShapeType replaces it.
                    if (E.ParaFrame[ParaFID].PointCount == 0 || E.ParaFrame[ParaFID].pPoint == null)
                    {
                        sz1 = string.Format(
                            "#_x0000_t{0}",
                            ShapeType);
                        if (ShapeType == 202 && E.ParaFrame[ParaFID].OrigShapeType != 0)
                        {
                            sz1 = string.Format(
                                "#_x0000_t{0}",
                                E.ParaFrame[ParaFID].OrigShapeType);
                        }
                        WriteXmlTagStr(rtf, "", "type", sz1, false);
                    }

                    if (bCrop)
                    {
                        // need bCrop var to match the earlier if-statement
                        pict = E.ParaFrame[ParaFID].pict;
                        if (E.TerFont[pict].CropLeft != 0)
                        {
                            // calculate percentage
                            cropLeft = E.TerFont[pict].CropLeftFixed;
                            // Example: a CropLeftFixed of 16384 gives MulDiv(16384, 100, 65536) =
                            // 25, written as cropleft="25%".
                            Percentage = MulDiv(cropLeft, 100, 65536);
                            sz1 = string.Format("{0}%", Percentage);
                            WriteXmlTagStr(rtf, "", "cropleft", sz1, false);
                        }
                        if (E.TerFont[pict].CropRight != 0)
                        {
                            // calculate percentage
                            cropRight = E.TerFont[pict].CropRightFixed;
                            Percentage = MulDiv(cropRight, 100, 65536);
                            sz1 = string.Format("{0}%", Percentage);
                            WriteXmlTagStr(rtf, "", "cropright", sz1, false);
                        }
                        if (E.TerFont[pict].CropTop != 0)
                        {
                            // calculate percentage
                            cropTop = E.TerFont[pict].CropTopFixed;
                            Percentage = MulDiv(cropTop, 100, 65536);
                            sz1 = string.Format("{0}%", Percentage);
                            WriteXmlTagStr(rtf, "", "croptop", sz1, false);
                        }
                        if (E.TerFont[pict].CropBot != 0)
                        {
                            // calculate percentage
                            cropBottom = E.TerFont[pict].CropBotFixed;
                            Percentage = MulDiv(cropBottom, 100, 65536);
                            sz1 = string.Format("{0}%", Percentage);
                            WriteXmlTagStr(rtf, "", "cropbottom", sz1, false);
                        }
                    }

                    sztemp = GetXmlShapeStyle(rtf, ParaFID);
                    WriteXmlTagStr(rtf, "", "style", sztemp, false);

                    // For shapes with points, coordsize is set to the frame's width and height,
                    // which is the space the v:path coordinates are read in.
                    if (E.ParaFrame[ParaFID].PointCount > 0)
                    {
                        sz1 = string.Format(
                            "{0},{1}",
                            E.ParaFrame[ParaFID].width,
                            E.ParaFrame[ParaFID].height);
                        WriteXmlTagStr(rtf, "", "coordsize", sz1, false);
                    }

                    // The sense of the two flags differs: bit 16777216 set gives allowincell "t",
                    // while flags2 bit 524288 set gives allowoverlap "f".
                    WriteXmlTagStr(rtf, "", "o:allowincell", True(E.ParaFrame[ParaFID].flags & 16777216) ? "t" : "f", false);
                    WriteXmlTagStr(rtf, "", "o:allowoverlap", True(E.ParaFrame[ParaFID].flags2 & 524288) ? "f" : "t", false);
                    // Only FillPattern 1 counts as filled, and only then is a fillcolor written,
                    // from BackColor.
                    WriteXmlTagStr(rtf, "", "filled", True(E.ParaFrame[ParaFID].FillPattern == 1) ? "t" : "f", false);

                    if (True(E.ParaFrame[ParaFID].FillPattern == 1))
                    {
                        // if filled
                        sztemp = GetXmlHexColorStr(rtf, E.ParaFrame[ParaFID].BackColor, tc.CLR_BLACK);
                        WriteXmlTagStr(rtf, "", "fillcolor", "#" + sztemp, false);
                    }

                    // A stroke is written only when flags bit 1024 is set, and not when flags2 bit
                    // 64 is set or the frame is a picture on a canvas. Otherwise stroked="f" is
                    // written.
                    bOut = True(E.ParaFrame[ParaFID].flags & 1024);
                    if (True(E.ParaFrame[ParaFID].flags2 & 64))
                        bOut = false;

                    if (E.ParaFrame[ParaFID].canvas > 0 && E.ParaFrame[ParaFID].ShapeType == 75)
                        bOut = false;

                    if (bOut)
                    {
                        sz1 = string.Format(
                            "{0}pt",
                            TwipsToPointsDec(E.ParaFrame[ParaFID].LineWdth));
                        WriteXmlTagStr(rtf, "", "strokeweight", sz1, false);
                        sztemp = GetXmlHexColorStr(rtf, E.ParaFrame[ParaFID].LineColor, tc.CLR_BLACK);
                        WriteXmlTagStr(rtf, "", "strokecolor", "#" + sztemp, false);
                    }
                    else
                        WriteXmlTagStr(rtf, "", "stroked", "f", false);

                    // The start tag ends here; everything below is a child element of the shape.
                    WriteXmlText(rtf, ">");

                    if (E.ParaFrame[ParaFID].FillOpacity > 0)
                    {
                        // FillOpacity is stored plus one, so 0 means none. Example: 129 gives (129
                        // - 1) * 256 = 32768, written as "32768f", the VML fraction notation in
                        // units of 1/65536.
                        sz1 = string.Format("{0}f", ((E.ParaFrame[ParaFID].FillOpacity - 1) * 256));
                        WriteXmlTagStr(rtf, "v:fill", "opacity", sz1, true);
                    }

                    // Text box content is written for bit 128 or ShapeType 202, unless ParaFID
                    // equals E.WmParaFID.
                    if ((True(E.ParaFrame[ParaFID].flags & 128) ||
                        E.ParaFrame[ParaFID].ShapeType == 202)
                        && ParaFID != E.WmParaFID)
                    {
                        // textbox, write the content
                        if (OpenXmlBlock(rtf, "v:textbox", false) == true)
                        {
                            TopInset = BotInset = 0;
                            // Left and right insets both come from margin. Top and bottom are used
                            // only when positive, otherwise 0. The order is left, top, right,
                            // bottom.
                            L2 = L1 = E.ParaFrame[ParaFID].margin;
                            if (E.ParaFrame[ParaFID].TopMarg > 0) TopInset = E.ParaFrame[ParaFID].TopMarg;
                            if (E.ParaFrame[ParaFID].BotMarg > 0) BotInset = E.ParaFrame[ParaFID].BotMarg;
							sz1 = string.Format(
                                "{0}pt, {1}pt, {2}pt, {3}pt",
                                TwipsToPointsDec(L1),
                                TwipsToPointsDec(TopInset),
                                TwipsToPointsDec(L2),
                                TwipsToPointsDec(BotInset));
                            WriteXmlTagStr(rtf, "", "inset", sz1, false);
                            sz1 = "";
                            if (E.ParaFrame[ParaFID].TextAngle != 0)
                                sz1 = "layout-flow:vertical; ";
                            if (E.ParaFrame[ParaFID].TextAngle == 90)
                                sz1 += "mso-layout-flow-alt:bottom-to-top; ";
                            if (E.ParaFrame[ParaFID].NextId > 0)
                            {
                                sz1 += "mso-next-textbox:";
                                pictVal = E.TotalFonts + E.ParaFrame[ParaFID].NextId;
                                sztemp = string.Format("_x0000_i{0}", pictVal);
                                sz1 += sztemp + "; ";
                            }
                            if (sz1.Length > 0) WriteXmlTagStr(rtf, "", "style", sz1, false);
                            WriteXmlText(rtf, ">");

                            if (OpenXmlBlock(rtf, "w:txbxContent", true) == true)
                            {
                                for (cnt = BegLine; cnt < E.TotalLines - 1; cnt++)
                                {
                                    if (cnt + 1 < E.TotalLines && E.text[cnt + 1].fid != ParaFID)
                                        break;
                                }
                                EndLine = retValue = cnt;
                                WriteXmlRange(rtf, rtf.CurXmlBuf, BegLine, 0, EndLine, E.text[EndLine].len, ParaFID, 0);
                                CloseXmlBlock(rtf, "w:txbxContent");
                            }
                            CloseXmlBlock(rtf, "v:textbox");
                        }
                    }
                    else if (True(E.ParaFrame[ParaFID].ShapeType == 75))
                    {
                        // just write out the picture object data
                        pict = E.ParaFrame[ParaFID].pict;
                        // When PictType is 11 or WriteXmlPictData fails, no imagedata element is
                        // written and the shape stays empty. Otherwise the returned relationship
                        // id is used, with an empty title and both namespaces declared on the
                        // element.
                        if (
                            E.TerFont[pict].PictType != 11 && // but don't include the unsupported data
                            WriteXmlPictData(rtf, pict, out sztemp))
                        {
                            WriteXmlTagStr(rtf, "v:imagedata", "r:id", sztemp, false);
                            WriteXmlTagStr(rtf, "", "o:title", "", false); // the title is mandatory
                            WriteXmlTagStr(rtf, "", "xmlns:o", "urn:schemas-microsoft-com:office:office", false);
                            WriteXmlTagStr(rtf, "", "xmlns:r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships", true);
                        }
                    }
                    else if (E.ParaFrame[ParaFID].PointCount > 0 && E.ParaFrame[ParaFID].pPoint != null)
                    {
                        // The path attribute is written as raw text: a move to the first point, a
                        // line through the rest, then end. Example: points (0,0), (100,50),
                        // (200,0) give m 0,0 l 100,50 200,0 followed by e. A single point gives
                        // only m 0,0 e.
                        if (OpenXmlBlock(rtf, "v:path", false) == true)
                        {
                            sz1 = string.Format(
                                "v=\"m {0},{1} ",
                                E.ParaFrame[ParaFID].pPoint[0].X,
                                E.ParaFrame[ParaFID].pPoint[0].Y);
                            WriteXmlText(rtf, sz1);
                            for (cnt = 1; cnt < E.ParaFrame[ParaFID].PointCount; cnt++)
                            {
                                if (cnt == 1)
                                    WriteXmlText(rtf, "l ");
                                sz1 = string.Format(
                                    "{0},{1} ",
                                    E.ParaFrame[ParaFID].pPoint[cnt].X,
                                    E.ParaFrame[ParaFID].pPoint[cnt].Y);
                                WriteXmlText(rtf, sz1);
                            }
                            WriteXmlText(rtf, " e\">");
                            CloseXmlBlock(rtf, "v:path");
                        }
                    }

                    // flags2 bit 2 adds a block arrow at the start and bit 1 adds one at the end.
                    if (True(E.ParaFrame[ParaFID].flags2 & 2))
                    {
                        WriteXmlTagStr(rtf, "v:stroke", "startarrow", "block", true);
                    }
                    if (True(E.ParaFrame[ParaFID].flags2 & 1))
                    {
                        WriteXmlTagStr(rtf, "v:stroke", "endarrow", "block", true);
                    }

                    // flags2 bit 128, the same bit that leaves out position:absolute in
                    // GetXmlShapeStyle, suppresses the wrap element. The wrap type is checked in
                    // this order: topAndBottom, none, tight, then square by default. anchorx uses
                    // the same bits as mso-position-horizontal-relative.
                    if (False(E.ParaFrame[ParaFID].flags2 & 128))
                    {
                        WriteXmlTagStr(rtf, "w10:wrap", "", "", false);
                        if (True(E.ParaFrame[ParaFID].flags & 8192))
                            sz1 = "topAndBottom";
                        else if (True(E.ParaFrame[ParaFID].flags & 16384))
                            sz1 = "none";
                        else if (True(E.ParaFrame[ParaFID].flags2 & 16777216))
                            sz1 = "tight";
                        else
                            sz1 = "square";
                        WriteXmlTagStr(rtf, "", "type", sz1, false);
                        if (True(E.ParaFrame[ParaFID].flags & 1073741824))
                            sz1 = "text";
                        else if (True(E.ParaFrame[ParaFID].flags & 536870912))
                            sz1 = "char";
                        else
                            sz1 = "margin";
                        WriteXmlTagStr(rtf, "", "anchorx", sz1, true);
                    }

                    // Closing with shape_str keeps the end tag matched to whichever element was
                    // opened, v:image or v:shape.
                    CloseXmlBlock(rtf, shape_str);
                }
                CloseXmlBlock(rtf, "w:pict");
            }
            return retValue;
        }

        /// <summary>
        /// Builds the VML style string for a frame: position, margins, size, z-index, wrap
        /// distances, relative anchors, alignment and flips. Each part ends with "; ".
        /// </summary>
        internal string GetXmlShapeStyle(tc.ClsRtfOut rtf, int ParaFID)
        {
            string sz0, shape_style;
            int Xpos, Ypos;
            int canvas_fid, canvas;
            bool posOverride = false;
            shape_style = "";

            if (False(E.ParaFrame[ParaFID].flags2 & 128))
                shape_style += "position:absolute; ";

            // The defaults are the frame's own x and ParaY. Example of the canvas case: a canvas
            // at x 1440 with flags2 bit 128, holding a child at x 2000, gives Xpos 560.
            Xpos = E.ParaFrame[ParaFID].x;
            Ypos = E.ParaFrame[ParaFID].ParaY;
            canvas_fid = canvas = E.ParaFrame[ParaFID].canvas;

            if (canvas > 0 && True(E.ParaFrame[canvas_fid].flags2 & 64))
            {
                if (True(E.ParaFrame[canvas_fid].flags2 & 128))
                {
                    Xpos -= E.ParaFrame[canvas_fid].x;
                    posOverride = true;
                }
                else
                {
                    // On other canvases, x becomes the canvas x plus OrgX unless the child has bit
                    // 536870912. y always becomes the canvas ParaY plus the child's ParaY.
                    if (False(E.ParaFrame[ParaFID].flags & 536870912))
                    {
                        Xpos = E.ParaFrame[canvas_fid].x +
                            E.ParaFrame[ParaFID].OrgX;
                        posOverride = true;
                    }
                    Ypos = E.ParaFrame[canvas_fid].ParaY +
                          E.ParaFrame[ParaFID].ParaY;
                }
            }

            // Without a canvas override, the two bits that select char and text horizontal
            // anchoring below use OrgX instead of x.
            if (!posOverride &&
                True(E.ParaFrame[ParaFID].flags & 536870912))
                Xpos = E.ParaFrame[ParaFID].OrgX;
            if (!posOverride &&
                True(E.ParaFrame[ParaFID].flags & 1073741824))
                Xpos = E.ParaFrame[ParaFID].OrgX;

            sz0 = string.Format(
                    "margin-left:{0}pt;margin-top:{1}pt; ",
                    TwipsToPointsDec(Xpos),
                    TwipsToPointsDec(Ypos));
            shape_style += sz0;

            sz0 = string.Format(
                "width:{0}pt;height:{1}pt; ",
                TwipsToPointsDec(E.ParaFrame[ParaFID].width),
                TwipsToPointsDec(E.ParaFrame[ParaFID].height));
            shape_style += sz0;

            int ZOrder = E.ParaFrame[ParaFID].ZOrder;
            // Word will move the image behind the text layer if it has ZOrder 0
            // so we set it to -1
            if (ZOrder == 0 && (True(E.ParaFrame[ParaFID].flags & 134217728) ||
                True(E.ParaFrame[ParaFID].flags2 & 33554432)))
                ZOrder = -1;
            sz0 = string.Format(
                "z-index:{0};mso-wrap-distance-left:{1}pt;mso-wrap-distance-right:{2}pt; ",
                ZOrder,
                TwipsToPointsDec(E.ParaFrame[ParaFID].DistFromTextLeft),
                TwipsToPointsDec(E.ParaFrame[ParaFID].DistFromTextRight));
            shape_style += sz0;

            // Horizontal anchor checks text (bit 1073741824) before char (bit 536870912), with
            // margin as the default. Vertical anchor checks margin (bit 64), then page (bit 32),
            // with line as the default.
            shape_style += "mso-position-horizontal-relative:";
            if (True(E.ParaFrame[ParaFID].flags & 1073741824))
                shape_style += "text; ";
            else if (True(E.ParaFrame[ParaFID].flags & 536870912))
                shape_style += "char; ";
            else
                shape_style += "margin; ";
            shape_style += "mso-position-vertical-relative:";
            if (True(E.ParaFrame[ParaFID].flags & 64))
                shape_style += "margin; ";
            else if (True(E.ParaFrame[ParaFID].flags & 32))
                shape_style += "page; ";
            else
                shape_style += "line; ";

            // Center takes precedence over right. With neither bit set, no horizontal alignment is
            // written.
            if (True(E.ParaFrame[ParaFID].flags & 8))
                shape_style += "mso-position-horizontal: center; ";
            else if (True(E.ParaFrame[ParaFID].flags & 4))
                shape_style += "mso-position-horizontal: right; ";

            if (True(E.ParaFrame[ParaFID].flags & 33554432))
                shape_style += "mso-position-vertical: center; ";
            else if (True(E.ParaFrame[ParaFID].flags2 & 16))
                shape_style += "mso-position-vertical: bottom; ";

            if (True(E.ParaFrame[ParaFID].flags2 & 4))
            {
                shape_style += "flip:x; ";
            }
            if (True(E.ParaFrame[ParaFID].flags2 & 8))
            {
                shape_style += "flip:y; ";
            }

            return shape_style;
        }

        /// <summary>
        /// Writes output for one special character. A font with style bit 128 marks an object,
        /// which is passed to WriteXmlObject. Control characters map to breaks and hyphens. The
        /// characters &lt;, &gt; and &amp; are escaped, each inside its own text element. Page (12)
        /// and column (22) breaks are written only for lines outside frames and cells and when
        /// XmoFlags bit 8 is clear; otherwise, as for any other character, nothing is written.
        /// </summary>
        internal bool WriteXmlSpecChar(tc.ClsRtfOut rtf, char chr, int font, int line)
        {
            bool iw_border = True(rtf.XmoFlags & 8);

            if (True(E.TerFont[font].style & 128))
                WriteXmlObject(rtf, font);
            else if (chr == 12 && E.text[line].fid == 0 && E.text[line].cid == 0 && !iw_border)
                WriteXmlTagStr(rtf, "w:br", "w:type", "page", true);
            else if (chr == 22 && E.text[line].fid == 0 && E.text[line].cid == 0 && !iw_border)
                WriteXmlTagStr(rtf, "w:br", "w:type", "column", true);
            else if (chr == 15) // SWmr
                WriteXmlTagStr(rtf, "w:br", "w:type", "textWrapping", true);
            else if (chr == 6) // SWopthyph
                WriteXmlTagStr(rtf, "w:softHyphen", "", "", true);
            else if (chr == 23) // SWnbkhyph
                WriteXmlTagStr(rtf, "w:noBreakHyphen", "", "", true);
            // text chars
            else if (chr == '<')
            {
                OpenXmlTextBlock(rtf, true);
                WriteXmlText(rtf, "&lt;");
                CloseXmlTextBlock(rtf);
            }
            else if (chr == '>')
            {
                OpenXmlTextBlock(rtf, true);
                WriteXmlText(rtf, "&gt;");
                CloseXmlTextBlock(rtf);
            }
            else if (chr == '&')
            {
                OpenXmlTextBlock(rtf, true);
                WriteXmlText(rtf, "&amp;");
                CloseXmlTextBlock(rtf);
            }
            return true;
        }

        /// <summary>
        /// Routes an object font. ObjectType 1 and 2 go to WriteXmlOleObject, fonts without a frame
        /// go to WriteXmlPict, and framed ones go to WriteXmlShape together with the first line of
        /// the frame's text. The line count returned by WriteXmlShape is discarded here.
        /// </summary>
        internal bool WriteXmlObject(tc.ClsRtfOut rtf, int pict)
        {
            int ParaFID, FirstLine;
            if (E.TerFont[pict].ObjectType == 1 ||
                E.TerFont[pict].ObjectType == 2) // word cannot read these objects
                return WriteXmlOleObject(rtf, pict);

            if (E.TerFont[pict].ParaFID == 0)
                WriteXmlPict(rtf, pict);
            else
            {
                ParaFID = E.TerFont[pict].ParaFID;
                FirstLine = E.ParaFrame[ParaFID].FirstLine;

                if (E.ParaFrame[ParaFID].ShapeType == 202 ||
                        True(E.ParaFrame[ParaFID].flags & 128))
                {
                    if (FirstLine >= 0 && FirstLine < E.TotalLines && E.text[FirstLine].fid == ParaFID)
                    {
                        // shift FirstLine left until the preceding ParaFID is unequal ParaFID
                        while (FirstLine > 0 && E.text[FirstLine - 1].fid == ParaFID)
                            FirstLine--;
                    }
                    else
                    {
                        // search the first line with a matching ParaFID
                        FirstLine = 0;
                        while (FirstLine < E.TotalLines)
                        {
                            if (E.text[FirstLine].fid == ParaFID)
                                break;
                            FirstLine++;
                        }
                    }
                }
                else
                    FirstLine = -1; // don't write any text in shape

                WriteXmlShape(rtf, FirstLine, ParaFID);
            }
            return true;
        }

        /// <summary>
        /// Writes a minimal w:pict with a v:shape sized from PictWidth and PictHeight and an
        /// imagedata reference. It returns false before any pict element is opened when
        /// WriteXmlPictData fails.
        /// </summary>
        internal bool ShortWriteXmlPict(tc.ClsRtfOut rtf, int pict)
        {
            string sztemp;
            if (!WriteXmlPictData(rtf, pict, out sztemp)) return false;
            if (OpenXmlBlock(rtf, "w:pict", true) == true)
            {
                if (OpenXmlBlock(rtf, "v:shape", false) == true)
                {
                    string szStyle = string.Format(
                        "width:{0}pt;height:{1}pt",
                        TwipsToPointsDec(E.TerFont[pict].PictWidth),
                        TwipsToPointsDec(E.TerFont[pict].PictHeight));
                    WriteXmlTagStr(rtf, "", "style", szStyle, false);
                    WriteXmlText(rtf, ">");
                    WriteXmlTagStr(rtf, "v:imagedata", "r:id", sztemp, false);
                    WriteXmlTagStr(rtf, "", "o:title", "", false); // mandatory
                    WriteXmlTagStr(rtf, "", "xmlns:o", "urn:schemas-microsoft-com:office:office", false);
                    WriteXmlTagStr(rtf, "", "xmlns:r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships", true);
                    CloseXmlBlock(rtf, "v:shape");
                }
                CloseXmlBlock(rtf, "w:pict");
            }
            return true;
        }

        internal bool WriteXmlOleObject(tc.ClsRtfOut rtf, int pict)
        {
            return true;
        }
    }
}
