/*
 * Translates one WordprocessingML element event (open or close tag) into output for the RTF-style
 * converter. Each call first routes the tag to a specialised handler, chosen by which package part
 * is being parsed and by context flags on the current group. Otherwise it handles the element
 * itself. Formatting state lives on a stack of groups in rtf.group indexed by rtf.GroupLevel. A
 * scoped element pushes a copy of its parent on begin and pops it on end, so begin and end events
 * must arrive in matched pairs. Text builds up in rtf.OutBuf and OutBufLen and is flushed by
 * SendRtfText, and nested fields are tracked by rtf.FieldCount.
 */
using System.Windows.Forms;

namespace CalvoTia.TE
{
	internal partial class CXml : COp
	{
		/// <summary>
		/// Called with begin true for an opening tag and false for its closing tag; ele and EleLen
		/// are passed unchanged to XmlCmp. Returns false only when a SendRtfText call in a branch
		/// fails; unmatched or skipped tags return true.
		/// </summary>
		internal bool ProcessXmlTag(ClsRtf rtf, bool begin, string ele, int EleLen)
		{
			// l is the same array object as rtf.group, so a group copied into rtf.group[...] by a
			// push below is visible through l at once.
			StrRtfGroup[] l = rtf.group;
			// j starts at the current level. Branches that push a group reassign j so later writes
			// hit the new group. The w:r begin branch does not, and writes through rtf.GroupLevel
			// instead.
			int i, j = rtf.GroupLevel;
			string s = "";
			bool ignore_text = true;
			bool inside_tag_cell, inside_fnote, inside_docvar;
			// Bit 16777216 is set by the drawing branch below when a picture or shape opens inside
			// a textbox group; it lets such content still reach DoXmlPict.
			bool shape_inline = ((l[j].XmgFlags2 & 16777216) != 0);

			// A tag that IgnoreXmlNode consumes gets no further handling at all.
			if (IgnoreXmlNode(rtf, begin, ele)) return true;

			// ignore_text is false only inside a textbox group for elements other than
			// w:txbxContent. In that case the picture and shape dispatches below are skipped
			// unless shape_inline is set.
			ignore_text = true;
			if (((l[j].XmgFlags & RFLAG_TEXTBOX_XML) != 0) &&
				(!(XmlCmp(ele, EleLen, "w:txbxContent")))) ignore_text = false;

			// RFLAG2_TAGXML_CELL is set when a paragraph opens inside a cell group. While it is
			// set, every element except w:tc bypasses the cell, row and table handlers and reaches
			// the generic branches.
			inside_tag_cell = (((l[j].XmgFlags2 & RFLAG2_TAGXML_CELL) != 0) && (!(XmlCmp(ele, EleLen, "w:tc"))));

			// When parsing the notes part for a note that has already been matched, runs and text
			// fall through to the generic w:r and w:t handling instead of DoXmlFNote.
			inside_fnote = ((rtf.XmFile == XML_FNOTE_FILE) && (l[j].InFNoteId) &&
				(XmlCmp(ele, EleLen, "w:r") || XmlCmp(ele, EleLen, "w:t")));

			// True for sdt elements themselves, or while bit 2097152 (set by the w:sdtpr branch)
			// is on. This keeps content-control properties away from the cell, row, table and
			// form-field handlers.
			inside_docvar = ((XmlCmp(ele, EleLen, "w:sdt") || XmlCmp(ele, EleLen, "w:sdtPr")) ||
				((l[j].XmgFlags2 & 2097152) != 0));

			if (ignore_text) s = "";

			// Order matters: the part being parsed is checked first, then the context flags on the
			// current group, and the first match returns. For example, inside w:rPr the
			// RFLAG_CFMT_XML flag sends every child to DoXmlCharFmt before any element branch
			// further down is tried.
			if (rtf.XmFile == XML_RELS_FILE) return DoXmlRels(rtf, begin, ele, EleLen);
			else if (rtf.XmFile == XML_THEMES_FILE) return DoXmlTheme(rtf, begin, ele, EleLen);
			else if (rtf.XmFile == XML_SETTINGS_FILE) return DoXmlSettings(rtf, begin, ele, EleLen);
			else if (rtf.XmFile == XML_WEBSETTINGS_FILE) return DoXmlWebSettings(rtf, begin, ele, EleLen);
			else if (rtf.XmFile == XML_CORE_FILE) return DoXmlCore(rtf, begin, ele, EleLen);
			else if (rtf.XmFile == XML_APP_FILE) return DoXmlApp(rtf, begin, ele, EleLen);
			else if (rtf.XmFile == XML_ACTIVEX_FILE) return DoXmlActiveX(rtf, begin, ele, EleLen);
			else if (rtf.XmFile == XML_COMMENT_FILE) return DoXmlComment(rtf, begin, ele, EleLen);
			else if (rtf.XmFile == XML_LISTTABLE_FILE) return DoXmlListTable(rtf, begin, ele, EleLen);
			else if ((rtf.XmFile == XML_FNOTE_FILE) && (!(inside_fnote))) return DoXmlFNote(rtf, begin, ele, EleLen);
			else if (((l[j].XmgFlags & RFLAG_CFMT_XML) != 0)) return DoXmlCharFmt(rtf, begin, ele, EleLen);
			else if (((l[j].XmgFlags & RFLAG_PFMT_XML) != 0)) return DoXmlParaFmt(rtf, begin, ele, EleLen);
			else if (((l[j].XmgFlags & RFLAG_STYLESHEET_XML) != 0)) return DoXmlStyleSheet(rtf, begin, ele, EleLen);
			else if (((l[j].XmgFlags & RFLAG_DRAW_XML) != 0)) return DoXmlDrawing(rtf, begin, ele, EleLen);
			else if (((l[j].XmgFlags & RFLAG_PICT_XML) != 0) && (ignore_text || shape_inline)) return DoXmlPict(rtf, begin, ele, EleLen);
			else if (((l[j].XmgFlags2 & RFLAG2_SHAPE_XML) != 0) && (ignore_text || shape_inline)) return DoXmlPict(rtf, begin, ele, EleLen);
			else if (((l[j].XmgFlags & RFLAG_SECT_XML) != 0)) return DoXmlSectFmt(rtf, begin, ele, EleLen);
			else if (((l[j].XmgFlags2 & RFLAG2_CELL_XML) != 0) && (!(inside_tag_cell)) && (!(inside_docvar))) return DoXmlCell(rtf, begin, ele, EleLen);
			else if (((l[j].XmgFlags2 & RFLAG2_ROW_XML) != 0) && (!(inside_tag_cell)) && (!(inside_docvar))) return DoXmlRow(rtf, begin, ele, EleLen);
			else if (((l[j].XmgFlags2 & RFLAG2_TABLE_XML) != 0) && (!(inside_tag_cell)) && (!(inside_docvar))) return DoXmlTable(rtf, begin, ele, EleLen);
			else if (((l[j].XmgFlags2 & RFLAG2_FORMFIELD_XML) != 0) && (!(inside_docvar))) return DoXmlFormField(rtf, begin, ele, EleLen);

			else if (XmlCmp(ele, EleLen, "w:t") || XmlCmp(ele, EleLen, "w:delText"))
			{
				// w:t and w:delText open text collection. Any text captured by a data binding is
				// sent first. It is then cleared on every group from SdtLevel up to j so it is
				// emitted only once.
				if (begin)
				{
					if ((l[j].XmgFlags2 & RFLAG2_SDT_TEXT) != 0 && l[j].pSdtText != null)
					{
						SendXmlWideText(rtf, l[j].pSdtText);
						for (i = l[j].SdtLevel; i <= j; i++)
						{
							l[i].pSdtText = null;
							l[i].SdtTextLen = 0;
						}
					}
					// XML_TEXT stays set until the matching end tag clears it.
					rtf.XmFlags |= XML_TEXT;

					// For legacy DOC revisions ...
					if (l[j].DelRev > 0 && XmlCmp(ele, EleLen, "w:delText")) l[j].deleted = true;

					// Tells the run's end handler that the run carried text, so it does not record
					// a no-text paragraph font.
					l[l[j].RunGroup].RunTextFound = true;
				}
				else
				{
					// Buffered text is flushed before XML_TEXT is cleared, so it goes out with the
					// formatting of the group that held it.
					if (rtf.OutBufLen > 0) SendRtfText(rtf);
					ResetUintFlag(ref rtf.XmFlags, XML_TEXT);
				}
			}

			else if (XmlCmp(ele, EleLen, "w:r"))
			{
				if (begin)
				{
					// When bit 0x01 of XmgFlags3 is set, the paragraph style font is applied once
					// at the first run, unless a table style is active. The bit is then cleared.
					if ((l[j].XmgFlags3 & 0x01) != 0)
					{
						if (((l[j].XmgFlags2 & RFLAG2_TABLE_XML) == 0) || l[j].CurTblStyle < 0)
							InitGroupFromStyle(rtf, STYLE_PARA, ASSIGN_FONT, true);

						ResetUintFlag(ref l[j].XmgFlags3, 0x01);
					}

					// Reset here; the run's end handler sets it again if this run turns out to
					// have no text.
					l[l[j].ParaGroup].NoTextFontId = -1;

					// Each run gets its own copy of the parent group so run properties do not leak
					// to siblings. When the stack is full, the run shares its parent's group.
					if ((rtf.GroupLevel + 1) < MAX_RTF_GROUPS)
					{
						rtf.GroupLevel++;
						rtf.group[rtf.GroupLevel] = rtf.group[rtf.GroupLevel - 1].Copy();
					}

					l[rtf.GroupLevel].RunGroup = rtf.GroupLevel;
					l[rtf.GroupLevel].RunTextFound = false;
					l[rtf.GroupLevel].XmgFlags |= RFLAG_RUN_DATA;
				}
				else
				{
					// PASS IN STORY TEXT ...
					bool br_ok = (((l[j].NoteTextStyle & (IFLAG_FNOTE | IFLAG_ENOTE)) != 0) && l[j].NoteId.Length > 0);
					int br_note_text_style = 0;
					string br_note_id = "";
					bool br_in_fnote = false;

					if (br_ok)
					{
						br_note_id = l[j].NoteId;
						br_note_text_style = l[j].NoteTextStyle;
						br_in_fnote = l[j].InFNoteId;
					}

					// For a run without text, revision flags are turned on just long enough to
					// compute the font id it would have had. That id is kept as the paragraph's
					// NoTextFontId and used by the w:p end handler for empty paragraphs.
					if (!l[l[j].RunGroup].RunTextFound)
					{
						bool sav_deleted = l[j].deleted, sav_revised = l[j].revised, sav_font_changed = l[j].FontChanged;

						if (l[j].DelRev > 0) l[j].deleted = true;
						if (l[j].InsRev > 0) l[j].revised = true;
						if (l[j].FmtRev > 0) l[j].FontChanged = true;

						l[l[j].ParaGroup].NoTextFontId = GetRtfFontId(rtf, ref l[j]);
						l[j].deleted = sav_deleted;
						l[j].revised = sav_revised;
						l[j].FontChanged = sav_font_changed;
					}

					if (rtf.GroupLevel > 0) rtf.GroupLevel--;

					if (br_ok)
					{
						// IFLAG_FNOTE alone means a footnote, and IFLAG_FNOTE together with
						// IFLAG_ENOTE means an endnote, as set in the reference branch below.
						bool in_fnote = ((br_note_text_style & IFLAG_FNOTE) != 0) && ((br_note_text_style & IFLAG_ENOTE) == 0);
						string note_file;
						int sav_rtf_file;

						note_file = in_fnote ? "word/footnotes.xml" : "word/endnotes.xml";

						// ADD IN THE STORY TEXT HERE - USE PASSED IN DATA ...
						sav_rtf_file = rtf.XmFile;
						if (rtf.GroupLevel + 1 < MAX_RTF_GROUPS)
						{
							rtf.GroupLevel++;
							rtf.group[rtf.GroupLevel] = rtf.group[rtf.GroupLevel - 1].Copy();
							j = rtf.GroupLevel;
						}

						l[j].style |= br_note_text_style;
						l[j].InFNoteId = br_in_fnote;
						l[j].NoteId = br_note_id;

						// XmlNote keeps footnotes first, then endnotes. With 3 footnotes and 5
						// notes in all, a footnote searches indices 0 to 2 and an endnote searches
						// 3 to 4. A match needs both the numeric key and a case-insensitive id
						// match.
						int ini = 0, fni = rtf.TotalXmlNotes - 1, key = ToInt(br_note_id);

						if (in_fnote) fni = rtf.TotalXmlFootNotes - 1;
						else ini = rtf.TotalXmlFootNotes;

						for (i = ini; i <= fni; i++)
							if (rtf.XmlNote[i].NumId == key && strcmpi(rtf.XmlNote[i].id, br_note_id) == 0)
								break;

						// Cached note XML is parsed directly; otherwise the whole notes part is
						// read from the package. XmFile is switched to the notes kind for the
						// call, so the dispatch at the top sends elements to DoXmlFNote, and it is
						// restored afterwards.
						if (i <= fni)
						{
							string note_data = rtf.XmlNote[i].pXml;

							rtf.XmFile = XML_FNOTE_FILE;
							ParseXmlData(rtf, note_file, note_data);
							rtf.XmFile = sav_rtf_file;
						}
						else
						{
							rtf.XmFile = XML_FNOTE_FILE;
							ProcessXmlInnerFile(rtf, rtf.InputType, rtf.XmlInFile, rtf.XmlBuf,
								note_file, true);
							rtf.XmFile = sav_rtf_file;
						}

						if (rtf.GroupLevel > 0) rtf.GroupLevel--;
					}
				}
			}

			else if (XmlCmp(ele, EleLen, "w:sdt"))
			{
				if (begin)
				{
					// A content control directly inside a cell that has no cell yet creates the
					// cell now. It copies span, border and flag settings so the control's content
					// lands inside a cell.
					if ((l[j].XmgFlags2 & RFLAG2_CELL_XML) != 0 && e.RtfCurRowId > 0 && l[j].CellId == 0)
					{
						CreateRtfCell(rtf, l, j);
						l[j].CellId = e.RtfCurCellId;

						e.cell[e.RtfCurCellId].ColSpan = l[j].ColSpan;
						e.cell[e.RtfCurCellId].RowSpan = l[j].RowSpan;
						e.cell[e.RtfCurCellId].border = l[j].CellBorder;

						if ((l[j].CellFlags & TBRW_NO_BORDER) != 0) e.cell[e.RtfCurCellId].flags |= TBRW_NO_BORDER;
						if ((l[j].CellFlags & TBRW_MERGE) != 0) e.cell[e.RtfCurCellId].flags |= TBRW_MERGE;
					}

					// SdtLevel records the control's own level. Groups pushed beneath it inherit
					// that value through Copy, which lets data binding and w:t fill or clear text
					// on the whole range SdtLevel to j.
					if ((rtf.GroupLevel + 1) < MAX_RTF_GROUPS)
					{
						rtf.GroupLevel++;
						rtf.group[rtf.GroupLevel] = rtf.group[rtf.GroupLevel - 1].Copy();
						j = rtf.GroupLevel;
					}

					l[j].SdtLevel = j;
					l[j].pSdtText = null;
					l[j].SdtTextLen = 0;

					// RFLAG2_DOC_VAR enables the w:dataBinding and w14:checkbox branches. Bits
					// 7340032 and 268435456 are cleared so state from an enclosing control is not
					// inherited.
					l[j].XmgFlags2 |= RFLAG2_DOC_VAR;
					ResetUintFlag(ref l[j].XmgFlags2, 7340032);
					ResetUintFlag(ref l[j].XmgFlags2, 268435456);
				}
				else
				{
					// Text and flags are cleared on the control's group before it is popped.
					l[j].pSdtText = null;
					l[j].SdtTextLen = 0;
					ResetUintFlag(ref l[j].XmgFlags2, RFLAG2_DOC_VAR | 7340032);
					ResetUintFlag(ref l[j].XmgFlags2, 268435456);

					if (rtf.GroupLevel > 0) rtf.GroupLevel--;
				}
			}

			else if (XmlCmp(ele, EleLen, "w:sdtpr"))
			{
				// Bit 2097152 makes inside_docvar true for the children of the properties element.
				if (begin) l[j].XmgFlags2 |= 2097152;
				else ResetUintFlag(ref l[j].XmgFlags2, 2097152);
			}

			else if (XmlCmp(ele, EleLen, "w:sdtEndPr"))
			{
				if (begin) l[j].XmgFlags3 |= RFLAG3_DOC_VAR_END;
				else ResetUintFlag(ref l[j].XmgFlags3, RFLAG3_DOC_VAR_END);
			}

			else if (XmlCmp(ele, EleLen, "w:dataBinding"))
			{
				// Only acts inside a content control. Up to three lookups run in turn, and the
				// first one that yields data stores it on every group from SdtLevel to j with
				// RFLAG2_SDT_TEXT set. The next w:t then emits it.
				if (begin && ((l[j].XmgFlags2 & RFLAG2_DOC_VAR) != 0))
				{
					string xp_path = "", stiid = "", data = null;

					if (XmlAttrib(rtf, "xpath", out xp_path) && xp_path.Length > 0)
					{
						XmlAttrib(rtf, "storeItemID", out stiid);
						if (stiid == null) stiid = "";

						UpdateXmlRels(rtf);
						for (i = 0; i < rtf.TotalXmlRels; i++)
						{
							if (!rtf.rels[i].CustomXML) continue;

							// An empty storeItemID matches any custom XML relationship. With a
							// non-empty id, the first matching relationship whose lookup fails
							// ends this pass.
							if (stiid.Length == 0 || strcmpi(rtf.rels[i].StoreItemId, stiid) == 0)
							{
								if (GetXmlFileItemAttrib(rtf, rtf.InputType, rtf.XmlInFile, rtf.XmlBuf,
										rtf.rels[i].target, "", "", xp_path, "", out data) && data != null)
								{
									if (data != null)
									{
										for (i = l[j].SdtLevel; i <= j; i++)
										{
											l[i].pSdtText = data;
											l[i].SdtTextLen = data.Length;
											l[i].XmgFlags2 |= RFLAG2_SDT_TEXT;
										}
									}
									break;
								}
								else if (stiid.Length > 0) break;
							}
						}

						// Second pass: try the xpath against every custom XML relationship,
						// ignoring the store item id.
						if ((l[j].XmgFlags2 & RFLAG2_SDT_TEXT) == 0)
						{
							for (i = 0; i < rtf.TotalXmlRels; i++)
							{
								if (!rtf.rels[i].CustomXML) continue;

								if (GetXmlFileItemAttrib(rtf, rtf.InputType, rtf.XmlInFile, rtf.XmlBuf,
										rtf.rels[i].target, "", "", xp_path, "", out data) && data != null)
								{
									if (data != null)
									{
										for (i = l[j].SdtLevel; i <= j; i++)
										{
											l[i].pSdtText = data;
											l[i].SdtTextLen = data.Length;
											l[i].XmgFlags2 |= RFLAG2_SDT_TEXT;
										}
									}
									break;
								}
							}
						}

						// Last resort: a fixed custom XML item path inside the package.
						if ((l[j].XmgFlags2 & RFLAG2_SDT_TEXT) == 0)
						{
							if (GetXmlFileItemAttrib(rtf, rtf.InputType, rtf.XmlInFile, rtf.XmlBuf,
									"customXML/item.xml", "", "", xp_path, "", out data) && data != null)
							{
								if (data != null)
								{
									for (i = l[j].SdtLevel; i <= j; i++)
									{
										l[i].pSdtText = data;
										l[i].SdtTextLen = data.Length;
										l[i].XmgFlags2 |= RFLAG2_SDT_TEXT;
									}
								}
							}
						}
					}
				}
			}

			#region // --- X M L   F O R M F I E L D S ---

			else if (XmlCmp(ele, EleLen, "w14:checkbox"))
			{
				// Builds a checkbox form field inside a content control. The begin tag creates the
				// picture and form records; the end tag reads them with ReadRtfFormField2.
				if ((l[j].XmgFlags2 & RFLAG2_DOC_VAR) != 0)
				{
					if (begin)
					{
						rtf.RtfPict = new StrRtfPict().init();
						rtf.RtfPict.type = PICT_FORMFIELD;
						rtf.RtfPict.FormId = -1;
						// Size is ten times PointSize2; for example, PointSize2 of 24 gives 240
						// for both width and height.
						rtf.RtfPict.width = l[j].PointSize2 * 10;
						rtf.RtfPict.height = l[j].PointSize2 * 10;

						ClsForm form = rtf.RtfPict.form = new ClsForm();
						form.FontId = -1;
						form.style |= FLD1_OWNHELP | FLD1_OWNSTAT | FLD1_OWNSTAT;
						form.ListItems = "";
						rtf.RtfPict.FormId = FFID_CHECKBOX;
						form.CtlClass = "CheckBox";

						// Bound text is dropped so it is not also emitted as plain text at the
						// next w:t.
						if ((l[j].XmgFlags2 & RFLAG2_SDT_TEXT) != 0)
						{
							ResetUintFlag(ref l[j].XmgFlags2, RFLAG2_SDT_TEXT);
							l[j].pSdtText = null;
						}
					}
					else
					{
						ClsForm curr_form = rtf.RtfPict.form;

						if (curr_form != null)
						{
							l[j].FieldGroup = j;
							ReadRtfFormField2(rtf, ref rtf.RtfPict);
							// Bit 268435456 is inherited by run groups copied from this one, and
							// it makes the w:sym branch skip the checkbox glyph.
							l[j].XmgFlags2 |= 268435456;
						}
					}
				}
			}

			else if (XmlCmp(ele, EleLen, "w14:checked"))
			{
				if (begin && ((l[j].XmgFlags2 & RFLAG2_DOC_VAR) != 0))
				{
					ClsForm curr_form = rtf.RtfPict.form;

					if (curr_form != null)
					{
						// The checked state becomes InitNum 1 or 0.
						curr_form.InitNum = (XmlAttribVal(rtf)) ? 1 : 0;
					}
				}
			}

			#endregion

			#region // --- C O M M E N T S ---

			else if (XmlCmp(ele, EleLen, "w:commentRangeStart"))
			{
				// Opens a comment story keyed by the comment id and adds it to the active story
				// list; the current StoryId is reset to 0. Nothing happens when GetStorySlot
				// returns 0 or less.
				if (begin)
				{
					if (XmlAttrib(rtf, "id", out s))
					{
						int key = ToInt(s);

						int n_stid = GetStorySlot();
						if (n_stid > 0)
						{
							e.story[n_stid] = new ClsStory();
							e.story[n_stid].InUse = true;
							e.story[n_stid].type = STORY_COMMENT;
							e.story[n_stid].RtfId = key;

							rtf.StoryIds = AddStoryId(n_stid, rtf.StoryIds);
							rtf.StoryId = 0;
						}
					}
				}
			}

			else if (XmlCmp(ele, EleLen, "w:commentRangeEnd"))
			{
				if (begin)
				{
					if (XmlAttrib(rtf, "id", out s))
					{
						int key = ToInt(s);

						// The search starts at STID_FOOTNOTE and takes the first story with this
						// id; the story is then removed from the active list.
						for (i = STID_FOOTNOTE; i < e.TotalStories; i++)
							if (e.story[i].RtfId == key) break;

						if (i < e.TotalStories)
						{
							rtf.StoryId = i;
							rtf.StoryIds = RemoveStoryId(i, rtf.StoryIds);
						}
					}
				}
			}

			else if (XmlCmp(ele, EleLen, "w:commentReference"))
			{
				// Only inside a run. The comments part is parsed with StoryId set to the matching
				// story, and then the body story is restored.
				if (begin && ((l[rtf.GroupLevel].XmgFlags & RFLAG_RUN_DATA) != 0))
				{
					if (XmlAttrib(rtf, "id", out s))
					{
						int sav_file = rtf.XmFile;

						int key = ToInt(s);

						for (i = STID_FOOTNOTE; i < e.TotalStories; i++)
							if (e.story[i].RtfId == key) break;

						if (i < e.TotalStories) rtf.StoryId = i;

						rtf.XmFile = XML_COMMENT_FILE;
						ProcessXmlInnerFile(rtf, rtf.InputType, rtf.XmlInFile, rtf.XmlBuf,
							"word/comments.xml", true);

						rtf.XmFile = sav_file;

						// NEED TO UPDATE FONT AFTER READING COMMENT DATA ...
						int para_group = l[j].ParaGroup;
						// If the paragraph font carries story ids, it is remapped for the current
						// story after the comment data has been read.
						if (para_group >= 0 && para_group <= j)
						{
							int para_font_id = l[para_group].ParaFontId;

							if (para_font_id > 0 && para_font_id < e.TotalFonts &&
									e.TerFont[para_font_id].StoryIds != null && e.TerFont[para_font_id].StoryIds != "")
							{
								l[para_group].ParaFontId = GetNewStoryFont((ushort)para_font_id, rtf.StoryId, 0, null, 0, 0);
							}
						}

						rtf.StoryId = STID_BODY;
					}
				}
			}

			#endregion

			else if (XmlCmp(ele, EleLen, "w:sym"))
			{
				if (begin)
				{
					// The symbol gets its own group so its font does not carry over to later text;
					// the end tag pops it.
					if (rtf.GroupLevel + 1 < MAX_RTF_GROUPS)
					{
						rtf.GroupLevel++;
						rtf.group[rtf.GroupLevel] = rtf.group[rtf.GroupLevel - 1].Copy();
						j = rtf.GroupLevel;
					}

					if ((rtf.group[j].XmgFlags2 & 268435456) == 0)
					{
						if (XmlAttrib(rtf, "font", out s))
						{
							l[j].TypeFace = l[j].TypeFaceDB = l[j].TypeFaceHi = l[j].TypeFaceCs = s;
							SetXmlGroupFontProps(rtf);
						}
						if (XmlAttrib(rtf, "char", out s))
						{
							// Pending text is flushed first so the symbol is sent as a single
							// character.
							SendRtfText(rtf);
							// The char attribute is hex; for example "F0FE" gives 0xF0FE. A code
							// above PS_JOIN_MASK has PS_JOIN_MASK subtracted.
							char ch = (char)HexToDec(s);
							if (ch > PS_JOIN_MASK) ch = (char)(ch - PS_JOIN_MASK);
							rtf.OutBuf = ch.ToString();
							rtf.OutBufLen = 1;
							SendRtfText(rtf);
						}
					}
				}
				else if (rtf.GroupLevel > 0) rtf.GroupLevel--;
			}

			else if (XmlCmp(ele, EleLen, "w:del") || XmlCmp(ele, EleLen, "w:ins"))
			{
				if (begin)
				{
					// Revision marks are scoped to a pushed group. The author becomes a reviewer
					// id and the date becomes a time, stored as deletion or insertion data; an
					// insertion also sets revised.
					int reviewer_id = 0;
					ClsDateTime rev_date = new ClsDateTime(), rev_time = new ClsDateTime();

					if (rtf.GroupLevel + 1 < MAX_RTF_GROUPS)
					{
						rtf.GroupLevel++;
						rtf.group[rtf.GroupLevel] = rtf.group[rtf.GroupLevel - 1].Copy();
						j = rtf.GroupLevel;
					}

					if (XmlAttrib(rtf, "author", out s)) reviewer_id = GetXmlReviewerId(rtf, s);
					if (XmlAttrib(rtf, "date", out s)) rev_date = GetXmlReviewTime(rtf, s);

					if (XmlCmp(ele, EleLen, "w:del")) { l[j].DelRev = reviewer_id; l[j].DelTime = rev_date; }
					else { l[j].InsRev = reviewer_id; l[j].InsTime = rev_date; l[j].revised = true; }
				}
				else if (rtf.GroupLevel > 0) rtf.GroupLevel--;
			}

			else if (XmlCmp(ele, EleLen, "w:footnoteReference") ||
				XmlCmp(ele, EleLen, "w:endnoteReference"))
			{
				if (begin && ((l[rtf.GroupLevel].XmgFlags & RFLAG_RUN_DATA) != 0))
				{
					bool in_fnote = XmlCmp(ele, EleLen, "w:footnoteReference");
					string note_id = "", file_id = "";
					bool id_inserted = false;

					// Ids of 8 characters or more leave note_id empty, and no customised note id
					// is then recorded.
					if (XmlAttrib(rtf, "id", out file_id)) { if (file_id.Length < 8) note_id = file_id; } // prevent < 0 crash

					// ADD IN THE CUSTOMIZED NOTE ID ...
					if (note_id.Length > 0 && XmlAttrib(rtf, "customMarkFollows", out file_id))
					{
						if (strcmpi(file_id, "1") == 0)
						{
							l[j].NoteId = note_id;
							l[j].NoteTextStyle = (in_fnote) ? IFLAG_FNOTE : (IFLAG_FNOTE | IFLAG_ENOTE);

							// FOR SPECIAL CASE OF EITHER INCLUDING ONLY THE STORY REFERENCE ...
							l[j].style |= IFLAG_CUSTOM_STORY_ID;
							id_inserted = true;
						}
					}

					if (!id_inserted) // insert a standard note ID and existence of note data ...
					{
						int curr = 0;
						string note_file = in_fnote ? "word/footnotes.xml" : "word/endnotes.xml";
						int sav_rtf_file = rtf.XmFile;

						// Auto-numbered notes count separately. The third footnote sends "3"
						// twice: first with the custom note and story flags, then with the note
						// style flags.
						if (in_fnote) { rtf.FootnoteNo++; curr = rtf.FootnoteNo; }
						else { rtf.EndnoteNo++; curr = rtf.EndnoteNo; }

						l[j].style |= IFLAG_CUSTOM_NOTE_ID | IFLAG_CUSTOM_STORY_ID;
						rtf.OutBuf = curr.ToString();
						rtf.OutBufLen = rtf.OutBuf.Length;
						if (!SendRtfText(rtf)) return false;

						ResetUintFlag(ref l[j].style, IFLAG_CUSTOM_STORY_ID);
						l[j].style |= (in_fnote) ? IFLAG_FNOTE : (IFLAG_FNOTE | IFLAG_ENOTE);
						rtf.OutBuf = curr.ToString();
						rtf.OutBufLen = rtf.OutBuf.Length;
						if (!SendRtfText(rtf)) return false;

						ResetUintFlag(ref l[j].style, IFLAG_FNOTE | IFLAG_ENOTE | IFLAG_CUSTOM_NOTE_ID);

						// ADD IN THE STORY TEXT HERE ...
						if (rtf.GroupLevel + 1 < MAX_RTF_GROUPS)
						{
							rtf.GroupLevel++;
							rtf.group[rtf.GroupLevel] = rtf.group[rtf.GroupLevel - 1].Copy();
							j = rtf.GroupLevel;
						}

						SetRtfFontDefault(rtf, l);

						l[j].style |= (in_fnote) ? IFLAG_FNOTE : (IFLAG_FNOTE | IFLAG_ENOTE);
						l[j].NoteId = note_id;

						// The same footnote-then-endnote index split is used as in the run end
						// handler.
						int ini = 0, fni = rtf.TotalXmlNotes - 1, key = ToInt(note_id);

						if (in_fnote) fni = rtf.TotalXmlFootNotes - 1;
						else ini = rtf.TotalXmlFootNotes;

						for (i = ini; i <= fni; i++)
							if (rtf.XmlNote[i].NumId == key && strcmpi(rtf.XmlNote[i].id, note_id) == 0)
								break;

						if (i <= fni)
						{
							string note_data = rtf.XmlNote[i].pXml;

							rtf.XmFile = XML_FNOTE_FILE;
							ParseXmlData(rtf, note_file, note_data);
							rtf.XmFile = sav_rtf_file;
						}
						else
						{
							rtf.XmFile = XML_FNOTE_FILE;
							ProcessXmlInnerFile(rtf, rtf.InputType, rtf.XmlInFile, rtf.XmlBuf,
								note_file, true);
							rtf.XmFile = sav_rtf_file;
						}

						if (rtf.GroupLevel > 0) rtf.GroupLevel--;
					}
				}
			}

			else if (XmlCmp(ele, EleLen, "w:rPr"))
			{
				if (begin)
				{
					// RFLAG_CFMT_XML routes every following element in this group, including the
					// closing w:rPr, to DoXmlCharFmt.
					InitXmlRunProps(rtf);
					l[j].XmgFlags |= RFLAG_CFMT_XML;

					// FORMATTING IN SECTION CODED ON RUN ...
					if (((l[j].XmgFlags & RFLAG_RUN_DATA) != 0) && (l[j].XmgFlags2 & RFLAG2_INSTR_TEXT) != 0)
					{
						ResetUintFlag(ref l[j].XmgFlags2, RFLAG2_INSTR_TEXT);
					}
				}
			}

			else if (XmlCmp(ele, EleLen, "w:tab"))
			{
				if (begin)
				{
					// A tab is appended and flushed at once.
					rtf.OutBuf += new string('\t', 1);
					rtf.OutBufLen++;
					if (!SendRtfText(rtf)) return false;
				}
			}

			else if (XmlCmp(ele, EleLen, "w:p"))
			{
				// ParaGroup is set only when the push succeeds. RFLAG3_DOC_IN_CELL asks the end
				// handler to reapply the paragraph style font. Inside a cell, RFLAG2_TAGXML_CELL
				// makes the cell handlers step aside for the paragraph's content.
				if (begin)
				{
					if (rtf.GroupLevel + 1 < MAX_RTF_GROUPS)
					{
						rtf.GroupLevel++;
						rtf.group[rtf.GroupLevel] = rtf.group[rtf.GroupLevel - 1].Copy();
						j = rtf.GroupLevel;
						l[j].ParaGroup = j;
					}

					l[j].NoTextFontId = -1;

					l[rtf.GroupLevel].XmgFlags |= RFLAG_PARA_DATA;
					l[rtf.GroupLevel].XmgFlags3 |= RFLAG3_DOC_IN_CELL;

					if ((l[rtf.GroupLevel].XmgFlags2 & RFLAG2_CELL_XML) != 0)
					{
						l[rtf.GroupLevel].XmgFlags2 |= RFLAG2_TAGXML_CELL;
					}
				}
				else
				{
					// The flag is still set here whether it came from the w:p begin or from w:pPr.
					// The style font is applied unless a table style is in effect.
					if ((l[j].XmgFlags3 & RFLAG3_DOC_IN_CELL) != 0)
					{
						if (((l[j].XmgFlags2 & RFLAG2_TABLE_XML) == 0) || l[j].CurTblStyle < 0)
							InitGroupFromStyle(rtf, STYLE_PARA, ASSIGN_FONT, true);

						ResetUintFlag(ref l[j].XmgFlags3, RFLAG3_DOC_IN_CELL);
					}

					// A section-break paragraph flushes pending text and ends with character 0x14;
					// other paragraphs end with e.ParaChar.
					if ((l[j].XmgFlags & RFLAG_SECT_BREAK) != 0 && (l[j].XmgFlags & 16777216) == 0)
					{
						if (rtf.OutBufLen > 0) SendRtfText(rtf);
						rtf.OutBuf += new string('\u0014', 1);
					}
					else rtf.OutBuf += new string(e.ParaChar, 1);

					rtf.OutBufLen++;

					if ((l[j].XmgFlags & RFLAG_LFO_XML) != 0)
					{
						l[j].XmgFlags |= RFLAG_LFO_PARA;
					}

					// A font recorded for a run without text becomes the paragraph mark's font.
					if (l[j].NoTextFontId >= 0)
						l[j].ParaFontId = l[j].NoTextFontId;

					// FOR STORY WITH NO PARAGRAPH MARK TO GO OFF INTO LEFT FIELD ...
					int para_font_id = l[j].ParaFontId;
					// When stories are active and the font belongs to a different story list, a
					// story-specific font id is substituted.
					if (para_font_id >= 0 && para_font_id < e.TotalFonts && rtf.StoryIds != null && rtf.StoryIds.Length > 0)
					{
						if (strcmpi(e.TerFont[para_font_id].StoryIds, rtf.StoryIds) != 0)
							l[j].ParaFontId = GetStoryFont(para_font_id, rtf.StoryIds);
					}

					// Inside a field's instruction part the paragraph mark is discarded, unless it
					// is the 0x14 section-break character. OutBuf cannot be empty at this point
					// because a character was just appended.
					bool skip_para_mark = ((rtf.FieldCount != 0 && !rtf.InFieldResult && (l[j].XmgFlags & RFLAG_INSTR_TEXT) != 0) &&
						(rtf.OutBuf[0] != '\u0014'));

					if (!skip_para_mark)
					{
						if (!SendRtfText(rtf)) return false;
					}
					else
					{
						rtf.OutBuf = "";
						rtf.OutBufLen = 0;
					}

					// Per-paragraph font state is reset; PrevParaFontId keeps the last paragraph's
					// font.
					l[j].CharId = 0;
					l[j].PrevParaFontId = l[j].ParaFontId;
					l[j].ParaFontId = 0;

					ResetUintFlag(ref l[j].XmgFlags, RFLAG_LFO_PARA);

					// After a section break, the header and footer flags and bits 0xc00 of
					// rtf.flags are cleared for the new section.
					if ((l[j].XmgFlags & RFLAG_SECT_BREAK) != 0)
					{
						rtf.flags = ResetUintFlag(ref rtf.flags, 0xc00);
						rtf.flags1 = ResetUintFlag(ref rtf.flags1, LFLAG_HEADER | LFLAG_FOOTER);
						rtf.flags1 = ResetUintFlag(ref rtf.flags1, LFLAG_FHDR_FFTR);
						rtf.flags1 = ResetUintFlag(ref rtf.flags1, LFLAG_HDR_FTR);
					}

					if (rtf.GroupLevel > 0) rtf.GroupLevel--;
				}
			}

			else if (XmlCmp(ele, EleLen, "w:pPr"))
			{
				if (begin)
				{
					// Paragraph properties route their children to DoXmlParaFmt through
					// RFLAG_PFMT_XML.
					l[j].XmgFlags |= RFLAG_PFMT_XML;
					l[j].XmgFlags3 |= RFLAG3_DOC_IN_CELL;
					ResetUintFlag(ref l[j].XmgFlags2, RFLAG2_INSTR_TEXT);
				}
			}

			else if (XmlCmp(ele, EleLen, "w:sectPr"))
			{
				if (begin)
				{
					// sectd resets section formatting and the border values are cleared;
					// RFLAG_SECT_XML then sends the children to DoXmlSectFmt.
					ToRtfControl(rtf, "sectd", 0);
					rtf.sect.BorderType = 0;

					for (i = 0; i < 4; i++)
					{
						rtf.sect.BorderWidth[i] = rtf.sect.BorderSpace[i] = 0;
						rtf.sect.BorderColor = CLR_AUTO;
					}

					l[j].XmgFlags |= RFLAG_SECT_XML;
				}
			}

			else if (XmlCmp(ele, EleLen, "w:body"))
			{
				if (begin)
				{
					// The body gets its own group initialised from the document defaults.
					if (rtf.GroupLevel + 1 < MAX_RTF_GROUPS)
					{
						rtf.GroupLevel++;
						rtf.group[rtf.GroupLevel] = rtf.group[rtf.GroupLevel - 1].Copy();
					}

					rtf.group[rtf.GroupLevel].XmgFlags |= RFLAG_DOC_BODY;
					InitGroupFromDocDefault(rtf);
				}
				else if (rtf.GroupLevel > 0) rtf.GroupLevel--;
			}

			else if (XmlCmp(ele, EleLen, "wx:sect"))
			{
				if (begin)
				{
					// Same section reset as w:sectPr, but in a pushed group that the end tag pops.
					if (rtf.GroupLevel + 1 < MAX_RTF_GROUPS)
					{
						rtf.GroupLevel++;
						rtf.group[rtf.GroupLevel] = rtf.group[rtf.GroupLevel - 1].Copy();
						j = rtf.GroupLevel;
					}

					ToRtfControl(rtf, "sectd", 0);
					rtf.sect.BorderType = 0;

					for (i = 0; i < 4; i++)
					{
						rtf.sect.BorderWidth[i] = rtf.sect.BorderSpace[i] = 0;
						rtf.sect.BorderColor = CLR_AUTO;
					}
				}
				else if (rtf.GroupLevel > 0) rtf.GroupLevel--;
			}

			else if (XmlCmp(ele, EleLen, "w:fonts"))
			{
				if (begin)
				{
					// The flag sends the font table children to the branch further down.
					l[j].XmgFlags |= RFLAG_FONTTABLE_XML;
				}
				else ResetUintFlag(ref l[j].XmgFlags, RFLAG_FONTTABLE_XML);
			}

			else if (XmlCmp(ele, EleLen, "w:drawing") ||
				XmlCmp(ele, EleLen, "drawing") ||
				XmlCmp(ele, EleLen, "w:pict") ||
				XmlCmp(ele, EleLen, "w:object"))
			{
				if (begin)
				{
					// The drawing kind flag routes the children to DoXmlDrawing or DoXmlPict. All
					// of this setup happens only if the push succeeds.
					if (rtf.GroupLevel + 1 < MAX_RTF_GROUPS)
					{
						rtf.GroupLevel++;
						rtf.group[rtf.GroupLevel] = rtf.group[rtf.GroupLevel - 1].Copy();
						j = rtf.GroupLevel;

						if (XmlCmp(ele, EleLen, "w:drawing")) l[j].XmgFlags |= RFLAG_DRAW_XML;
						else if (XmlCmp(ele, EleLen, "drawing")) l[j].XmgFlags |= RFLAG_DRAW_XML;
						else if (XmlCmp(ele, EleLen, "w:pict")) l[j].XmgFlags |= RFLAG_PICT_XML;
						else l[j].XmgFlags2 |= RFLAG2_SHAPE_XML;

						// TEXTBOX INSIDE ENCODED OBJECT ...
						if ((l[j].XmgFlags & RFLAG_TEXTBOX_XML) != 0)
						{
							if ((l[j].XmgFlags & RFLAG_PICT_XML) != 0) l[j].XmgFlags2 |= 16777216;
							if ((l[j].XmgFlags2 & RFLAG2_SHAPE_XML) != 0) l[j].XmgFlags2 |= 16777216;
						}

						l[j].XmlShape = new StrXmlShape().init();
						l[j].XmlShape.ShapeId = "";
						l[j].XmlShape.LineColor = CLR_BLACK;
						l[j].XmlShape.BackColor = CLR_WHITE;
						l[j].XmlShape.IsInline = true;
						l[j].XmlShape.flags |= SHAPE_INLINE;

						// IN DRAWINGML THE SHAPE TAG COORDS USE HEIGHT, WIDTH, ETC ...
						l[j].XmlShape.flags |= SHAPE_XML_SIZE;

						// A drawing counts as run content, so the run is not treated as empty.
						l[l[j].RunGroup].RunTextFound = true;
					}
				}
				else if (rtf.GroupLevel > 0) rtf.GroupLevel--;
			}

			else if ((l[j].XmgFlags & RFLAG_FONTTABLE_XML) != 0)
			{
				if (XmlCmp(ele, EleLen, "w:defaultFonts"))
				{
					if (begin)
					{
						// Default faces are stored both as document-wide values and on the current
						// group.
						if (XmlAttrib(rtf, "ascii", out s)) rtf.TypeFace = s;
						if (XmlAttrib(rtf, "fareast", out s)) rtf.TypeFaceDB = s;
						if (XmlAttrib(rtf, "h-ansi", out s)) rtf.TypeFaceHi = s;
						if (XmlAttrib(rtf, "cs", out s)) rtf.TypeFaceCs = s;

						if (XmlAttrib(rtf, "ascii", out s)) l[j].TypeFace = s;
						if (XmlAttrib(rtf, "fareast", out s)) l[j].TypeFaceDB = s;
						if (XmlAttrib(rtf, "h-ansi", out s)) l[j].TypeFaceHi = s;
						if (XmlAttrib(rtf, "cs", out s)) l[j].TypeFaceCs = s;
					}
				}

				else if (XmlCmp(ele, EleLen, "w:font") || (l[j].XmgFlags & RFLAG_FONT_XML) != 0)
				{
					ReadXmlFontTable(rtf, begin, ele, EleLen);
				}
			}

			else if (XmlCmp(ele, EleLen, "w:styles"))
			{
				if (begin)
				{
					// Later elements in this group are routed to DoXmlStyleSheet.
					l[j].XmgFlags |= RFLAG_STYLESHEET_XML;
					l[j].gflags |= GFLAG_STYLESHEET;
				}
			}

			else if (XmlCmp(ele, EleLen, "w:lists"))
			{
				if (begin)
				{
					if (rtf.GroupLevel + 1 < MAX_RTF_GROUPS)
					{
						rtf.GroupLevel++;
						rtf.group[rtf.GroupLevel] = rtf.group[rtf.GroupLevel - 1].Copy();
						j = rtf.GroupLevel;
					}

					l[j].XmgFlags |= RFLAG_LIST_XML;
				}
				else
				{
					if (rtf.GroupLevel > 0) rtf.GroupLevel--;
				}
			}

			else if (XmlCmp(ele, EleLen, "w:fldChar"))
			{
				// FieldCount is the nesting depth of complex fields. A begin increments it and
				// resets result tracking only for the outermost field. A separate at depth 1
				// switches to the result part.
				if (begin && ((l[j].XmgFlags & RFLAG_RUN_DATA) != 0))
				{
					if (XmlAttrib(rtf, "fldCharType", out s))
					{
						if (strcmpi(s, "begin") == 0)
						{
							if (rtf.OutBuf.Length > 0 && !SendRtfText(rtf)) return false;

							rtf.FieldCount++;

							if (rtf.FieldCount == 1)
							{
								rtf.InFieldResult = false;
								rtf.FieldResultTextFound = false;
								rtf.FieldInstTextFound = false;
							}
						}
						else if (strcmpi(s, "end") == 0)
						{
							if (rtf.FieldCount > 0) rtf.FieldCount--;

							// RESET DEPTH WHEN FIELD IS REALLY OVER ...
							if (rtf.FieldCount == 0)
							{
								// An outermost field that produced no result text gets a
								// placeholder: a space for date, author and edit-time fields, and
								// "?" for the others.
								if (!rtf.FieldResultTextFound && rtf.FieldId > 0)
								{
									if (rtf.FieldId == FIELD_PRINTDATE || rtf.FieldId == FIELD_SAVEDATE || rtf.FieldId == FIELD_LASTSAVEDBY ||
										rtf.FieldId == FIELD_EDITTIME || rtf.FieldId == FIELD_AUTHOR)
										rtf.OutBuf += new string(' ', 1);
									else rtf.OutBuf += new string('?', 1);

									rtf.OutBufLen++;
									if (!SendRtfText(rtf)) return false;
								}

								rtf.FieldId = 0;
								rtf.FieldAuxId = 0;
							}
						}
						else if (strcmpi(s, "separate") == 0)
						{
							if (rtf.FieldCount == 1)
							{
								if (rtf.FieldId == FIELD_PAGE) InsertXmlFieldName(rtf);
								rtf.InFieldResult = true;
							}
						}
					}
				}
			}

			else if (XmlCmp(ele, EleLen, "w:instrText") || XmlCmp(ele, EleLen, "w:delInstrText"))
			{
				// Inside a field, the text becomes instruction text and FixXmlFieldInst processes
				// it at the end tag. Outside a field, it is handled like w:t.
				if (rtf.FieldCount > 0)
				{
					if (begin) l[j].XmgFlags |= RFLAG_INSTR_TEXT;
					else
					{
						FixXmlFieldInst(rtf);
						ResetUintFlag(ref l[j].XmgFlags, RFLAG_INSTR_TEXT);
					}
				}
				else
				{
					if (begin) rtf.XmFlags |= XML_TEXT;
					else
					{
						if (rtf.OutBufLen > 0) SendRtfText(rtf);
						ResetUintFlag(ref rtf.XmFlags, XML_TEXT);
					}
				}
			}

			else if (XmlCmp(ele, EleLen, "w:fldSimple"))
			{
				// The instruction comes from the instr attribute. A result is expected only if
				// DoXmlFieldInst2 accepts it.
				if (begin)
				{
					rtf.FieldCount++;

					if (rtf.FieldCount == 1)
					{
						if (XmlAttrib(rtf, "instr", out s))
						{
							rtf.InFieldResult = false;
							if (DoXmlFieldInst2(rtf, s, true))
							{
								if (rtf.FieldCount == 1 && rtf.FieldId == FIELD_PAGE) InsertXmlFieldName(rtf);
								rtf.FieldResultTextFound = false;
								rtf.InFieldResult = true;
							}
						}
					}
				}
				else
				{
					if (rtf.FieldCount > 0) rtf.FieldCount--;

					// RESET DEPTH WHEN FIELD IS REALLY OVER ...
					if (rtf.FieldCount == 0)
					{
						if (!rtf.FieldResultTextFound && rtf.FieldId > 0)
						{
							// Here only print-date and save-date fields get a space placeholder;
							// every other field gets "?".
							if (rtf.FieldId == FIELD_PRINTDATE || rtf.FieldId == FIELD_SAVEDATE)
								rtf.OutBuf += new string(' ', 1);
							else rtf.OutBuf += new string('?', 1);

							rtf.OutBufLen++;
							if (!SendRtfText(rtf)) return false;
						}

						rtf.FieldId = 0;
						rtf.InFieldResult = false;
					}
				}
			}

			else if (XmlCmp(ele, EleLen, "w:ffData"))
			{
				// Only in the instruction part of an outermost field. RFLAG2_FORMFIELD_XML sends
				// the children to DoXmlFormField.
				if (begin && rtf.FieldCount == 1 && !rtf.InFieldResult)
				{
					rtf.RtfPict = new StrRtfPict().init();
					rtf.RtfPict.type = PICT_FORMFIELD;
					rtf.RtfPict.FormId = -1;
					rtf.RtfPict.width = l[j].PointSize2 * 10;
					rtf.RtfPict.height = l[j].PointSize2 * 10;

					ClsForm form = new ClsForm();
					form.FontId = -1;
					form.style |= FLD1_OWNHELP | FLD1_OWNSTAT | FLD1_OWNSTAT;
					form.ListItems = "";

					l[j].XmgFlags2 |= RFLAG2_FORMFIELD_XML;
				}
			}

			else if (XmlCmp(ele, EleLen, "w:hyperlink"))
			{
				if (begin)
				{
					// A hyperlink is treated as a field. An r:id is resolved through the
					// relationships to give "HYPERLINK target".
					rtf.FieldCount++;

					if (rtf.FieldCount == 1)
					{
						if (XmlAttribQ(rtf, "r:id", out s))
						{
							UpdateXmlRels(rtf);

							for (i = 0; i < rtf.TotalXmlRels; i++)
								if (strcmpi(rtf.rels[i].ResId, s) == 0) break;

							if (i < rtf.TotalXmlRels)
							{
								s = "HYPERLINK ";
								s += rtf.rels[i].target;
								rtf.InFieldResult = false;
								if (DoXmlFieldInst2(rtf, s, true))
								{
									rtf.FieldResultTextFound = false;
									rtf.InFieldResult = true;
								}
							}
						}
						else if (XmlAttribQ(rtf, "w:anchor", out s))
						{
							// An anchor named _Toc1 gives HYPERLINK \l "_Toc1".
							s = "HYPERLINK \\l \"" + s + "\""; // unquoted name might have leading digits
							rtf.InFieldResult = false;
							if (DoXmlFieldInst2(rtf, s, true))
							{
								rtf.FieldResultTextFound = false;
								rtf.InFieldResult = true;
							}
						}
					}
				}
				else
				{
					if (rtf.FieldCount > 0) rtf.FieldCount--;

					// RESET DEPTH WHEN FIELD IS REALLY OVER ...
					if (rtf.FieldCount == 0)
					{
						rtf.FieldId = 0;
						rtf.InFieldResult = false;
					}
				}
			}

			else if (XmlCmp(ele, EleLen, "w:altChunk"))
			{
				// A referenced part is stored as an alternate chunk, and a marker like
				// "[altChunk:rId5]" is left in OutBuf to go out with the next flush.
				if (begin)
				{
					if (XmlAttribQ(rtf, "r:id", out s))
					{
						UpdateXmlRels(rtf);

						for (i = 0; i < rtf.TotalXmlRels; i++)
							if (strcmpi(rtf.rels[i].ResId, s) == 0) break;

						if (i < rtf.TotalXmlRels)
						{
							// ADD IN ID TO ALTCHUNK DATA ARRAY ...
							int ni = rtf.TotalAltChunks;
							// The array holds MaxAltChunks + 1 entries and grows by 10 whenever
							// the count reaches MaxAltChunks.
							if (rtf.AltChunk == null) rtf.AltChunk = new StrAltChunk[rtf.MaxAltChunks + 1];
							else if (rtf.TotalAltChunks >= rtf.MaxAltChunks) // grow allocated memory
							{
								rtf.MaxAltChunks += 10;
								rtf.AltChunk = ReAlloc(rtf.AltChunk, rtf.MaxAltChunks + 1);
							}

							rtf.AltChunk[ni].id = "[altChunk:" + s + "]";
							rtf.AltChunk[ni].FileName = rtf.rels[i].target;
							rtf.AltChunk[ni].data = GetXmlFileData(rtf.InputType, rtf.file, rtf.XmlBuf, rtf.BufLen,
								rtf.rels[i].target, out ignore_text);
							rtf.TotalAltChunks++;

							if (rtf.OutBufLen > 0) SendRtfText(rtf);
							rtf.OutBuf = rtf.AltChunk[ni].id;
							rtf.OutBufLen = rtf.OutBuf.Length;
						}
					}
				}
			}

			else if (XmlCmp(ele, EleLen, "w:bookmarkStart"))
			{
				if (begin)
				{
					if (XmlAttrib(rtf, "name", out s)) MakeRtfBookmark(rtf, s);
				}
			}

			else if (XmlCmp(ele, EleLen, "w:pict"))
			{
				if (begin)
				{
					if (rtf.GroupLevel + 1 < MAX_RTF_GROUPS)
					{
						rtf.GroupLevel++;
						rtf.group[rtf.GroupLevel] = rtf.group[rtf.GroupLevel - 1].Copy();
						j = rtf.GroupLevel;
					}
					rtf.RtfPict = new StrRtfPict().init();
					l[j].XmgFlags |= RFLAG_PICT_XML;
				}
				else
				{
					if (rtf.GroupLevel > 0) rtf.GroupLevel--;
				}
			}

			else if (XmlCmp(ele, EleLen, "w:br"))
			{
				// Breaks count only inside a run, and not while bound content-control text is
				// pending.
				bool data_shape = ((l[j].XmgFlags2 & RFLAG2_SDT_TEXT) != 0);

				if (begin && ((l[j].XmgFlags & RFLAG_RUN_DATA) != 0) && !data_shape)
				{
					if (XmlAttrib(rtf, "type", out s))
					{
						if (strcmpi(s, "page") == 0)
						{
							// A page break writes a form feed and flushes it, except inside a
							// table or a header or footer.
							if (!l[j].InTable && !e.RtfInHdrFtr)
							{
								rtf.OutBuf += new string('\f', 1);
								rtf.OutBufLen++;
								SendRtfText(rtf);
							}
						}
						else if (strcmpi(s, "column") == 0)
						{
							if (!l[j].InTable)
							{
								// A column break is ignored inside a table.
								rtf.OutBuf += new string('\u0016', 1);
								rtf.OutBufLen++;
							}
						}
						else
						{
							// A break of any other type, or with no type attribute, appends
							// character 0x0F.
							rtf.OutBuf += new string('\u000F', 1);
							rtf.OutBufLen++;
						}
					}
					else
					{
						rtf.OutBuf += new string('\u000F', 1);
						rtf.OutBufLen++;
					}
				}
			}

			else if (XmlCmp(ele, EleLen, "w:softHyphen"))
			{
				if (begin)
				{
					// Soft hyphen appends 0x06; the non-breaking hyphen below appends 0x17.
					rtf.OutBuf += new string('\u0006', 1);
					rtf.OutBufLen++;
				}
			}

			else if (XmlCmp(ele, EleLen, "w:noBreakHyphen"))
			{
				if (begin)
				{
					rtf.OutBuf += new string('\u0017', 1);
					rtf.OutBufLen++;
				}
			}

			else if (XmlCmp(ele, EleLen, "w:tbl"))
			{
				// The end tag pops one group level.
				if (begin) BeginXmlTable(rtf);
				else
				{
					if (rtf.GroupLevel > 0) rtf.GroupLevel--;
				}
			}

			else if (XmlCmpSuffix(ele, ":Choice"))
			{
				// Any element whose name ends in ":Choice" is skipped together with its content.
				SkipXmlNode(rtf, ele);
			}

			return true;
		}
	}
}
