/*
 * Writes the parts of a WordprocessingML package into a growable table of XML buffers held in rtf:
 * the main document, relationship files, footnote and endnote parts, and the style sheet. Each
 * builder takes the next free slot, expanding the table when it is full. It allocates the slot,
 * switches to it to write the prologue and root tag, then records the part through AddRelationship
 * in a parent's relationship buffer and through AddContentType. Most methods save rtf.CurXmlBuf
 * and switch back before returning, so the caller keeps writing where it was; InitXmlMainDoc
 * instead leaves the document buffer current. WriteXmlNote copies note-styled text to scratch
 * lines past e.TotalLines, renders them into the note part, and then hands that range to
 * MoveLineArrays.
 */
namespace CalvoTia.TE
{
	internal partial class CXmo : COp
	{
		/// <summary>
		/// Returns the slot index of the new footnotes or endnotes part, or -1 if its buffer cannot
		/// be allocated.
		/// </summary>
		internal int InitXmlNote(tc.ClsRtfOut rtf, bool footnote)
		{
			// The buffer that is current on entry is restored at the end, and its relationship
			// buffer is the one that receives the link to this part.
			int OldCurBuf = rtf.CurXmlBuf;
			int XmlBufIdx = 0;
			string NoteName = "";
			NoteName = footnote ? "footnotes" : "endnotes";
			string name;
			string NoteTag = footnote ? "w:footnotes" : "w:endnotes";
			// Like the other Init/New methods, this one expands the table before taking the next
			// slot when it is full.
			if (!(rtf.TotalXmlBufs < rtf.MaxXmlBufs))
				ExpandXmlBufTable(rtf);
			XmlBufIdx = rtf.TotalXmlBufs;
			rtf.TotalXmlBufs++;
			rtf.XmlBuf[XmlBufIdx] = new tc.ClsXmlBuf();
			rtf.XmlBuf[XmlBufIdx].IsOpen = true;
			rtf.XmlBuf[XmlBufIdx].type = footnote ? 6 : 7;
			rtf.XmlBuf[XmlBufIdx].HiComp = true;
			rtf.XmlBuf[XmlBufIdx].compress = true;
			name = string.Format("word/{0}.xml", NoteName);
			rtf.XmlBuf[XmlBufIdx].name = name;
			if (AllocXmlBuf(rtf, XmlBufIdx, 5000) == false)
				return -1;
			SwitchXmlBuf(rtf, XmlBufIdx);
			WriteXmlText(rtf, "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>");
			// The root element is left open so that each later WriteXmlNote call can append one
			// w:footnote or w:endnote entry to it.
			OpenXmlBlock(rtf, NoteTag, false);
			WriteCommonXmlns(rtf);
			WriteXmlText(rtf, ">");
			name = string.Format("word/_rels/{0}.xml.rels", NoteName);
			// The note part gets its own relationship file, so links created inside notes have a
			// place to go.
			rtf.XmlBuf[XmlBufIdx].RelBuf = NewXmlRelBuf(rtf, name);
			SwitchXmlBuf(rtf, XmlBufIdx);
			// A RelBuf of 0 or below is treated as "no relationship buffer", so the link is
			// skipped. The relationship Id is the bare part name, "footnotes" or "endnotes", and
			// the target is relative, for example "footnotes.xml".
			if (rtf.XmlBuf[OldCurBuf].RelBuf > 0)
			{
				string DocName = string.Format("{0}.xml", NoteName);
				SwitchXmlBuf(rtf, rtf.XmlBuf[OldCurBuf].RelBuf);
				if (footnote == true)
				AddRelationship(rtf, NoteName, "http://schemas.openxmlformats.org/officeDocument/2006/relationships/footnotes", DocName);
					else
				AddRelationship(rtf, NoteName, "http://schemas.openxmlformats.org/officeDocument/2006/relationships/endnotes", DocName);
			}
			// The content-type key carries a leading slash, unlike the buffer name
			// "word/footnotes.xml".
			name = string.Format("/word/{0}.xml", NoteName);
			if (footnote)
			AddContentType(rtf, name, "application/vnd.openxmlformats-officedocument.wordprocessingml.footnotes+xml");
				 else
			AddContentType(rtf, name, "application/vnd.openxmlformats-officedocument.wordprocessingml.endnotes+xml");
			SwitchXmlBuf(rtf, OldCurBuf);
			return XmlBufIdx;
		}

		/// <summary>
		/// Returns false when no note-styled character is found, and true otherwise. pFNoteId or
		/// pENoteId receives the new note id, and both stay -1 if nothing was written.
		/// </summary>
		internal bool WriteXmlNote(tc.ClsRtfOut rtf, int BegLine, int BegCol, out int pFNoteId, out int pENoteId)
		{
			// EndLine is captured before any scratch lines are appended, so the scan never reaches
			// the copies it adds at the end of the line table.
			int EndLine = e.TotalLines;
			int OldCurXmlBuf = rtf.CurXmlBuf;
			int i, j;
			int NoteId = 0;
			int StartCol;
			int BegNote = -1;
			ushort[] cfmt;
			char[] cptr;
			ushort CurChar;
			bool footnote = false, endnote = false;
			bool NoteDone = false;
			pFNoteId = pENoteId = -1;
			StartCol = BegCol;
			i = BegLine;
			for (; i < EndLine; i++)
			{
            cptr = e.text[i].txt;
            cfmt = OpenCfmt(i);
            BegNote = -1;
            if (i > BegLine) StartCol = 0;
            j = StartCol;
            for (; j < e.text[i].len; j++)
            {
               CurChar = cfmt[j];
               // The first character carrying any bit of 34816 fixes the note kind for the whole
               // scan: bit 32768 means endnote, anything else means footnote.
               if (footnote == false && endnote == false && ((e.TerFont[CurChar].style) & 34816) > 0)
               {
                  if (((e.TerFont[CurChar].style) & 32768) > 0) endnote = true; else footnote = true;
               }
               if (BegNote == -1 && ((e.TerFont[CurChar].style) & 34816) > 0)
                  BegNote = j;
               // Once a note has started, the first character without those bits ends the scan on
               // this line and stops the outer loop as well.
               if ((footnote == true || endnote == true) && (e.TerFont[CurChar].style & 34816) == 0)
               {
                  NoteDone = true;
                  break;
               }
               // A character 5 inside a note closes the current segment inclusively. The copied
               // line is flagged with 1, and BegNote is reset so that any later note characters
               // start a new segment.
               if (BegNote >= 0 && cptr[j] == 5)
               {
                  CopyXmlNoteText(rtf, i, BegNote, j);
                  e.text[e.TotalLines - 1].flags |= 1;
                  BegNote = -1;
               }
            }
            // j is the line length or the index that ended the scan, so j-1 is the last note
            // character. For example, a note running from column 3 to a break at j=6 copies
            // columns 3 to 5.
            if (BegNote >= 0) CopyXmlNoteText(rtf, i, BegNote, j - 1);
            if (NoteDone == true)
               break;
			}
			if (footnote == false && endnote == false)
				return false;
			// The note style was present, but no text was copied, so no entry is written and both
			// ids stay -1.
			if (e.TotalLines == EndLine)
				return true;
			if (footnote == true)
			{
				// Ids are counted separately for each kind. The first footnote gets the previous
				// rtf.FNoteId plus one.
				rtf.FNoteId++;
				NoteId = rtf.FNoteId;
				pFNoteId = NoteId;
				// The part is created lazily on the first note of its kind. A failed creation
				// stores -1, which fails the <=0 test again on the next note.
				if (rtf.FNoteIdx <= 0)
					rtf.FNoteIdx = InitXmlNote(rtf, true);
				SwitchXmlBuf(rtf, rtf.FNoteIdx);
				OpenXmlBlock(rtf, "w:footnote", false);
				WriteXmlTagInt(rtf, "", "w:id", NoteId, false);
				WriteXmlText(rtf, ">");
			}
			else
			{
				rtf.ENoteId++;
				NoteId = rtf.ENoteId;
				pENoteId = NoteId;
				if (rtf.ENoteIdx <= 0)
					rtf.ENoteIdx = InitXmlNote(rtf, false);
				SwitchXmlBuf(rtf, rtf.ENoteIdx);
				OpenXmlBlock(rtf, "w:endnote", false);
				WriteXmlTagInt(rtf, "", "w:id", NoteId, false);
				WriteXmlText(rtf, ">");
			}
			// Bit 8 of XmoFlags is set only for the duration of this WriteXmlRange call and is
			// cleared right after.
			rtf.XmoFlags |= 8;
			// The range covers exactly the scratch lines: from EndLine, column 0, to the last
			// column of the last appended line.
			WriteXmlRange(rtf, rtf.CurXmlBuf, EndLine, 0, e.TotalLines - 1, e.text[e.TotalLines - 1].len - 1, 0, 0);
			tc.ResetUintFlag(ref rtf.XmoFlags, 8);
			CloseXmlBlock(rtf, footnote == true ? "w:footnote" : "w:endnote");
			SwitchXmlBuf(rtf, OldCurXmlBuf);
			// Once its text has been written, the scratch range, starting at the old end and
			// covering every appended line, is passed to MoveLineArrays with mode 'D'.
			MoveLineArrays(EndLine, e.TotalLines - EndLine, 'D');
			return true;
		}

		/// <summary>
		/// Appends one new line at the end of the line table holding columns StartCol to EndCol
		/// inclusive; StartCol 3 and EndCol 9 give a count of 7.
		/// </summary>
		internal bool CopyXmlNoteText(tc.ClsRtfOut rtf, int line, int StartCol, int EndCol)
		{
			int count = EndCol - StartCol + 1;
         e.TotalLines++;
         int ptr2 = e.TotalLines - 1;
			InitLine(ptr2);
         e.text[ptr2].fid = 0;
         e.text[ptr2].cid = 0;
         // The source paragraph id is kept only when its format has flow 2; otherwise the copy
         // uses paragraph format 0.
         e.text[ptr2].pfmt = e.PfmtId[e.text[line].pfmt].flow == 2 ? e.text[line].pfmt : 0;
			LineAlloc(ptr2, 0, count);
			MoveCharInfo(line, StartCol, ptr2, 0, count);
			return true;
		}

		/// <summary>
		/// Stores the document slot in rtf.DocumentIdx and returns the index of the document's
		/// relationship buffer, not the document's own slot.
		/// </summary>
		internal int InitXmlMainDoc(tc.ClsRtfOut rtf)
		{
			if (!(rtf.TotalXmlBufs < rtf.MaxXmlBufs))
				ExpandXmlBufTable(rtf);
			int idx = rtf.DocumentIdx = rtf.TotalXmlBufs;
			rtf.TotalXmlBufs++;
			rtf.XmlBuf[idx] = new tc.ClsXmlBuf();
			rtf.XmlBuf[idx].IsOpen = true;
			rtf.XmlBuf[idx].type = 0;
			rtf.XmlBuf[idx].HiComp = true;
			rtf.XmlBuf[idx].compress = true;
			rtf.XmlBuf[idx].name = "word/document.xml";
			if (AllocXmlBuf(rtf, idx, 5000) == false)
				return -1;
			SwitchXmlBuf(rtf, idx);
			WriteXmlText(rtf, "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>");
			OpenXmlBlock(rtf, "w:document", false);
			WriteCommonXmlns(rtf);
			WriteXmlText(rtf, ">"); // <w:document>
			// w:body is left open and the document buffer stays current, so body content can
			// follow directly after this call.
			OpenXmlBlock(rtf, "w:body", true);
			rtf.XmlBuf[idx].RelBuf = NewXmlRelBuf(rtf, "word/_rels/document.xml.rels");
			return rtf.XmlBuf[idx].RelBuf;
		}

		/// <summary>
		/// Returns the new slot index, or -1 if allocation fails. The Relationships root is left
		/// open for later AddRelationship calls.
		/// </summary>
		internal int NewXmlRelBuf(tc.ClsRtfOut rtf, string RelFileName)
		{
			int idx;
			int OldCurBuf = rtf.CurXmlBuf;
			if (!(rtf.TotalXmlBufs < rtf.MaxXmlBufs))
				ExpandXmlBufTable(rtf);
			idx = rtf.TotalXmlBufs;
			rtf.TotalXmlBufs++;
			rtf.XmlBuf[idx] = new tc.ClsXmlBuf();
			rtf.XmlBuf[idx].IsOpen = true;
			rtf.XmlBuf[idx].type = 2;
			rtf.XmlBuf[idx].HiComp = true;
			rtf.XmlBuf[idx].compress = true;
			rtf.XmlBuf[idx].name = RelFileName;
			if (AllocXmlBuf(rtf, idx, 5000) == false)
				return -1;
			SwitchXmlBuf(rtf, idx);
			WriteXmlText(rtf, "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>");
			OpenXmlBlock(rtf, "Relationships", false);
			WriteXmlText(rtf, "xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\" ");
			WriteXmlText(rtf, ">"); // <Relationships>
			SwitchXmlBuf(rtf, OldCurBuf);
			return idx;
		}

		internal bool WriteXmlStylesheet(tc.ClsRtfOut rtf, int ParentBuf)
		{
			int i, StylesIdx;
			int OldCurBuf = rtf.CurXmlBuf;
			if (!(rtf.TotalXmlBufs < rtf.MaxXmlBufs))
				ExpandXmlBufTable(rtf);
			StylesIdx = rtf.TotalXmlBufs;
			rtf.TotalXmlBufs++;
			rtf.XmlBuf[StylesIdx] = new tc.ClsXmlBuf();
			// Unlike the other parts, this buffer starts with IsOpen set to false.
			rtf.XmlBuf[StylesIdx].IsOpen = false;
			rtf.XmlBuf[StylesIdx].type = 8;
			rtf.XmlBuf[StylesIdx].HiComp = true;
			rtf.XmlBuf[StylesIdx].compress = true;
			rtf.XmlBuf[StylesIdx].name = "word/styles.xml";
			if (AllocXmlBuf(rtf, StylesIdx, 5000) == false)
				return false;
			SwitchXmlBuf(rtf, StylesIdx);
			WriteXmlText(rtf, "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>");
			OpenXmlBlock(rtf, "w:styles", false);
			WriteXmlText(rtf, "xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" ");
			WriteXmlText(rtf, "xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\" ");
			WriteXmlText(rtf, ">"); // <w:styles>
			if (OpenXmlBlock(rtf, "w:docDefaults", true)) // defaults
			{
				if (OpenXmlBlock(rtf, "w:rPrDefault", true)) // <w:rPrDefault>
				{
					if (OpenXmlBlock(rtf, "w:rPr", true)) // <w:rPr>
					{
                  WriteXmlTypeFace(rtf, e.TerFont[0].TypeFace);
                  // w:sz is measured in half-points, which equals twips divided by 10: 240 twips
                  // (12 pt) gives 24. A size below 10 twips gives 0 and is left out.
                  if (e.TerFont[0].TwipsSize / 10 > 0)
						{
                     WriteXmlTagInt(rtf, "w:sz", "w:val", e.TerFont[0].TwipsSize / 10, true);
                     WriteXmlTagInt(rtf, "w:szCs", "w:val", e.TerFont[0].TwipsSize / 10, true);
						}
						CloseXmlBlock(rtf, "w:rPr"); // </w:rPr>
					}
					CloseXmlBlock(rtf, "w:rPrDefault"); // </w:rPrDefault>
				}
				if (OpenXmlBlock(rtf, "w:pPrDefault", true)) // <w:pPrDefault>
				{
					// An empty w:pPr is written, so the paragraph defaults carry no properties.
					if (OpenXmlBlock(rtf, "w:pPr", true)) // <w:pPr>
					{
						CloseXmlBlock(rtf, "w:pPr"); // </w:pPr>
					}
					CloseXmlBlock(rtf, "w:pPrDefault"); // </w:pPrDefault>
				}
				CloseXmlBlock(rtf, "w:docDefaults"); // </w:docDefaults>
			}
			for (i = 0; i < e.TotalSID; i++)
			{
				if (OpenXmlBlock(rtf, "w:style", false)) // <w:style>
				{
					// Style type 2 becomes a paragraph style, or a numbering style when flag 32 is
					// set; every other type is written as a character style.
					if (e.StyleId[i].type == 2)
					{
						if (((e.StyleId[i].flags) & 32) > 0)
							WriteXmlTagStr(rtf, "", "w:type", "numbering", false);
						else
							WriteXmlTagStr(rtf, "", "w:type", "paragraph", false);
					}
					else
						WriteXmlTagStr(rtf, "", "w:type", "character", false);
					if (strcmpi(e.StyleId[i].name, "normal") == 0 || strcmpi(e.StyleId[i].name, "Default Paragraph Font") == 0)
					{
						WriteXmlTagInt(rtf, "", "w:default", 1, false);
					}
					string name = MakeXmlStyleId(rtf, i);
					WriteXmlTagStr(rtf, "", "w:styleId", name, false);
					WriteXmlText(rtf, ">"); // end <w:style>
					string style = MakeXmlStyleName(rtf, i);
					WriteXmlTagStr(rtf, "w:name", "w:val", style, true); // <w:name w:val="Normal"/>
					// basedOn is omitted for style 0, for self-references, for negative values and
					// for "Default Paragraph Font".
					if (i > 0 && e.StyleId[i].BasedOn != i && e.StyleId[i].BasedOn >= 0 && strcmpi(e.StyleId[i].name, "Default Paragraph Font") != 0)
					{
						name = MakeXmlStyleId(rtf, e.StyleId[i].BasedOn);
						WriteXmlTagStr(rtf, "w:basedOn", "w:val", name, true); // <w:basedOn w:val="Normal"/>
					}
					// w:next is written only when its target lies inside the style table and is a
					// paragraph style (type 2); otherwise it is dropped silently.
					if (i > 0 && e.StyleId[i].type != 1 && e.StyleId[i].next != i)
					{
						int next = e.StyleId[i].next;
						if (next >= 0 && next < e.TotalSID && e.StyleId[next].type == 2)
						{
							name = MakeXmlStyleId(rtf, e.StyleId[i].next);
							WriteXmlTagStr(rtf, "w:next", "w:val", name, true); // <w:next w:val="Normal"/>
						}
					}
					if (e.StyleId[i].type == 2)
						WriteXmlStyleParaProps(rtf, i);
					WriteXmlStyleRunProps(rtf, i);
					CloseXmlBlock(rtf, "w:style");
				}
			}
			// A fixed default table style follows the document's styles. Its top and bottom cell
			// margins are 0, and its left and right margins are 108 dxa (twentieths of a point,
			// 5.4 pt).
			if (OpenXmlBlock(rtf, "w:style", false)) // <w:style>
			{
				WriteXmlTagStr(rtf, "", "w:type", "table", false);
				WriteXmlTagStr(rtf, "", "w:default", "1", false);
				WriteXmlTagStr(rtf, "", "w:styleId", "TableNormal", false);
				WriteXmlText(rtf, ">"); // end <w:style>
				WriteXmlTagStr(rtf, "w:name", "w:val", "Normal Table", true);
				if (OpenXmlBlock(rtf, "w:tblPr", true)) // <w:tblPr>
				{
					WriteXmlTagInt(rtf, "w:tblInd", "w:w", 0, false);
					WriteXmlTagStr(rtf, null, "w:type", "dxa", true);
					if (OpenXmlBlock(rtf, "w:tblCellMar", true)) // <w:tblCellMar>
					{
						WriteXmlTagInt(rtf, "w:top", "w:w", 0, false);
						WriteXmlTagStr(rtf, null, "w:type", "dxa", true);
						WriteXmlTagInt(rtf, "w:left", "w:w", 108, false);
						WriteXmlTagStr(rtf, null, "w:type", "dxa", true);
						WriteXmlTagInt(rtf, "w:bottom", "w:w", 0, false);
						WriteXmlTagStr(rtf, null, "w:type", "dxa", true);
						WriteXmlTagInt(rtf, "w:right", "w:w", 108, false);
						WriteXmlTagStr(rtf, null, "w:type", "dxa", true);
						CloseXmlBlock(rtf, "w:tblCellMar"); // </w:tblCellMar>
					}
					CloseXmlBlock(rtf, "w:tblPr"); // </w:tblPr>
				}
				CloseXmlBlock(rtf, "w:style"); // </w:style>
			}
			CloseXmlBlock(rtf, "w:styles"); // </w:styles>
			// The relationship Id comes from the styles slot index, so slot 5 gives "rId5". The
			// content type on the next lines is registered even when the parent has no
			// relationship buffer.
			if (rtf.XmlBuf[ParentBuf].RelBuf > 0)
			{
				string ID = string.Format("rId{0}", StylesIdx);
				SwitchXmlBuf(rtf, rtf.XmlBuf[ParentBuf].RelBuf);
				AddRelationship(rtf, ID, "http://schemas.openxmlformats.org/officeDocument/2006/relationships/styles", "styles.xml");
			}
			AddContentType(rtf, "/word/styles.xml", "application/vnd.openxmlformats-officedocument.wordprocessingml.styles+xml");
			SwitchXmlBuf(rtf, OldCurBuf);
			return true;
		}

		/// <summary>
		/// Copies the style's paragraph fields into a fresh StrPfmt and hands it, with the style's
		/// masks, to the shared paragraph-property writer.
		/// </summary>
		internal bool WriteXmlStyleParaProps(tc.ClsRtfOut rtf, int sty)
		{
			tc.StrPfmt Pfmt;
			Pfmt = new tc.StrPfmt();
			int mask = e.StyleId[sty].ParaMask;
			int mask2 = e.StyleId[sty].ParaMask2;
			Pfmt.LeftIndentTwips = e.StyleId[sty].LeftIndentTwips;
			Pfmt.RightIndentTwips = e.StyleId[sty].RightIndentTwips;
			Pfmt.FirstIndentTwips = e.StyleId[sty].FirstIndentTwips;
			Pfmt.flags = e.StyleId[sty].ParaFlags;
			Pfmt.shading = e.StyleId[sty].shading;
			Pfmt.SpaceBefore = e.StyleId[sty].SpaceBefore;
			Pfmt.SpaceAfter = e.StyleId[sty].SpaceAfter;
			Pfmt.SpaceBetween = e.StyleId[sty].SpaceBetween;
			Pfmt.TabId = e.StyleId[sty].TabId;
			Pfmt.LineSpacing = e.StyleId[sty].LineSpacing;
			Pfmt.pflags = e.StyleId[sty].pflags;
			Pfmt.BltId = e.StyleId[sty].BltId;
			Pfmt.BkColor = e.StyleId[sty].ParaBkColor;
			// When the background is white and there is no shading, bits 1536 are cleared from the
			// mask before the writer receives it.
			if (Pfmt.BkColor == tc.CLR_WHITE && Pfmt.shading == 0)
				tc.ResetUintFlag(ref mask, 1536);
			Pfmt.OutlineLevel = e.StyleId[sty].OutlineLevel;
			Pfmt.BorderColor = e.StyleId[sty].ParaBorderColor;
			Pfmt.flow = e.StyleId[sty].ParaFlow;
			Pfmt.StyId = sty;
			return WriteXmlParaProps(rtf, -1, Pfmt, (uint)mask, (uint)mask2, false, true, -1, -1, -1, -1);
		}
	}
}
