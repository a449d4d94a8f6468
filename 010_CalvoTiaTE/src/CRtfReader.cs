/*
 * Reads one RTF field group token by token from the shared rtf reader. It sorts the words of the
 * fldinst instruction, tags group levels with FieldId values, and sends placeholder or computed
 * text through SendRtfText. At fldrslt it decides whether the result group is skipped or left
 * unread. An instruction word it does not recognize goes to StartRtfDataField, which sends an
 * invisible "{" marker, flags the groups for end of field and copies the word as data-field text.
 * INCLUDEPICTURE goes through ReadRtfLinkedPicture and ResolveLinkFileName, and HYPERLINK codes
 * through FixRtfSlashes. All of these share state through rtf.group, OutBuf/OutBufLen, FieldCode
 * and FieldName, so pending output is flushed before a level's FieldId or style is changed.
 */
using System;

using System.Drawing;

namespace CalvoTia.TE
{
	internal partial class CRtfr:COp
	{
		/// <summary>
		/// Returns 1 when GetRtfWord or SendRtfText fails and passes on any nonzero
		/// ProcessRtfControl result. Otherwise it returns 0, either after the entry group closes or
		/// at an early exit: a data field started, the fldrslt group left unread, or an equation.
		/// </summary>
		internal int ReadRtfField(tc.ClsRtf rtf)
		{
			int GroupLevel;
			int GroupLevel2;
			int FieldGroupLevel;
			int FontIdx;
			String CurWord;
			String FieldCodeStr="";
			String SwitchStr="";
			char FieldChar='"';
			char Char = '\0';
			bool IsFormField=false;
			bool SkipWord=false;
			// Set once SYMBOL is followed by a code word; later instruction words then feed the
			// font and size switches, and the symbol run is sent after the instruction group.
			bool PictAtt=false;
			// f_FontAtt and f_SizeAtt are set by an "f" or "s" word and cleared by a lone
			// backslash word, so the words between them collect into FieldCodeStr (font name) or
			// SwitchStr (size).
			bool f_FontAtt=false;
			bool f_SizeAtt=false;
			// True when this field lies in a group that already had a field result, or when
			// TerOpFlags3 forces it; most instruction keywords are then ignored.
			bool FieldResultGroupFlag;
			// Set once a keyword was handled or the instruction was skipped; if the field then
			// closes with no output and no fldrslt, a "1" placeholder is sent for it.
			bool PageFirst=false;
			bool HtmlfieldAtt=false;
			bool DataFieldIsMergeField=false;
			// Set when the instruction itself produced the field's output, which in most cases
			// makes the fldrslt group be skipped.
			bool FoundDataFieldResult=false;
			bool SeenFieldResult=false;
			bool IsIfField=false;
			bool OneInclPictureFldResult;
			bool FoundRefField;
			bool FoundTocField=false;
			int Symbol_style = 0;
			System.Drawing.Color Symbol_ColorFg=System.Drawing.Color.Black;
			System.Drawing.Color Symbol_ColorBk=System.Drawing.Color.White;
			// Set by MERGEFIELD; it turns off INDEX, SET, ASK, include and shape handling for
			// later words and keeps an \fs size from being spread over the field's levels.
			bool MulPictsInField=false;
			int FoundPointSize2=-1;

			GroupLevel=rtf.GroupLevel;

			// Counts the fields opened at this level; 1 marks the outermost, the only one for
			// which fldlock sets FieldLocked.
			rtf.group[GroupLevel].FieldLevel++;

			FieldResultGroupFlag=(rtf.group[GroupLevel].gflags & (int) ssStrRtfGroup.ssfRtfSeenFieldResultGroup) != 0;

			if((e.TerOpFlags3 & (int) ssTerOpFlag3.ssf_TerOpFlag3v29GroupRead) != 0) FieldResultGroupFlag=true;

			// Marking this group lets a field nested in it start with FieldResultGroupFlag set.
			rtf.group[GroupLevel].gflags |= (int) ssStrRtfGroup.ssfRtfSeenFieldResultGroup;
			rtf.group[GroupLevel].FieldGroup=GroupLevel;

			// For hyperlinks, FieldCode and FieldName carry over. Otherwise they are cleared
			// unless the field is inside a prior result, and FieldCode is also kept for an initial
			// merge field.
			if (rtf.InitFieldId != (int) ssEditFieldCodes.ssHyperLink)
			{
				if((rtf.FieldCode != null) && (!FieldResultGroupFlag) && (rtf.InitFieldId != (int) ssEditFieldCodes.ssMergeField)) rtf.FieldCode=null;

				if((rtf.FieldName != null) && (!FieldResultGroupFlag)) rtf.FieldName=null;
			}
			
			if (rtf.group[GroupLevel].FieldLevel == 1) rtf.FieldLocked=false;

			while (true)
			{
				if(GetRtfWord(rtf) == false) return 1;

				if (rtf.GroupBegin)
				{
				}
				else if (rtf.GroupEnd)
				{
					if (rtf.GroupLevel < GroupLevel)
					{
						// Example: {\field{\*\fldinst PAGE}} with no fldrslt sets PageFirst and a
						// FieldId on the field group but sends nothing, so at the closing brace
						// one "1" is sent carrying that FieldId.
						if((PageFirst == true) && (FoundDataFieldResult==false) && (SeenFieldResult==false) && (rtf.group[GroupLevel].FieldId > 0))
						{
							int SavedFieldId;

							// The enclosing level's FieldId is swapped for the field's only for
							// this send and then restored; pending text is flushed first so it is
							// not sent under the swapped id.
							SavedFieldId=rtf.group[rtf.GroupLevel].FieldId;

							if (rtf.OutBufLen > 0)
								if (SendRtfText(rtf) == false) return 1;

							rtf.OutBuf="1";
							rtf.OutBufLen=1;

							rtf.group[rtf.GroupLevel].FieldId=rtf.group[GroupLevel].FieldId;

							if (SendRtfText(rtf) == false) return 1;

							rtf.group[rtf.GroupLevel].FieldId=SavedFieldId;

						}
						break;
					}
				}
				else
				{
					int Val;
					string FixedHyperlink;
					bool ArgLib;
					bool ArgCode;
					bool ArgAutonumlgl;
					bool ArgHyperlink;
					bool ArgPageRef;
					bool ArgRef;
					bool ArgSeq;
					bool ArgTc;
					bool ArgPage;
					bool ArgFilename;
					bool ArgDocProperty;
					string FieldVal1;
					bool IsFormula;
					string FieldVal3;
					int SavedFieldStyle;
					tc.StrRtfGroup PictGroup;

					if( (strcmpi(rtf.CurWord,"fldinst")==0) && (rtf.IsControlWord))
					{
						// When the field id was set before reading (InitFieldId), the instruction
						// is not parsed; PageFirst still lets the closing brace send a
						// placeholder.
						if (rtf.InitFieldId > 0 )
						{
							SkipRtfGroup(rtf);
							PageFirst=true;
							continue;
						}
						FieldGroupLevel=rtf.GroupLevel;
						// A nonzero FieldInstLevel at the level current during fldrslt makes that
						// result group be skipped.
						rtf.group[FieldGroupLevel].FieldInstLevel++;

						while (true)
						{
							// Inner reads (the date format loop and ReadRtfGroupText2) may leave
							// the reader past the instruction's closing brace, so their state is
							// tested before reading on.
							if (rtf.GroupEnd && rtf.GroupLevel < FieldGroupLevel)
							{
								break;
							}

							if(GetRtfWord(rtf) == false) return 1;

							if (rtf.GroupBegin)
							{
							}
							else if (rtf.GroupEnd)
							{
								if (rtf.GroupLevel < FieldGroupLevel)
								{
									break;
								}
							}
							else
							{
								// After IF, INDEX, SET, ASK, include or shape, every remaining
								// word of the instruction, control words included, is dropped
								// until the group closes.
								if (SkipWord)
								{
									continue;
								}

								CurWord=rtf.CurWord;

								if (rtf.IsControlWord)
								{
									if ((HtmlfieldAtt)&&(CurWord == "u"))
									{
										Char = (char) rtf.IntParam;

										rtf.FieldCode += String.Concat(Char);

										rtf.group[rtf.GroupLevel].IgnoreCount=rtf.group[rtf.GroupLevel].UcIgnoreCount;

									}
									else if (CurWord == "u")
									{
										if (FoundDataFieldResult == false &&(e.HtmlMode == false))
										{
											StartRtfDataField(rtf,FieldGroupLevel,GroupLevel,DataFieldIsMergeField,rtf.IntParam);

											return 0;
										}
									}
									else if (CurWord == "fs")
									{
										// The size is set on the current level now and remembered,
										// so it can be spread over the field's levels after the
										// instruction.
										GroupLevel2=rtf.GroupLevel;
										FoundPointSize2=rtf.IntParam;
										rtf.group[GroupLevel2].PointSize2=rtf.IntParam;
									}
									else 
									{
										// A nonzero result ends the field read with that value;
										// formfield marks the output as found.
										Val=ProcessRtfControl(rtf);
										if (Val != 0)
											return Val;

										if (strcmpi(CurWord,"formfield")==0)
											FoundDataFieldResult=true;

									}
								}
								else
								{
									CurWord=CurWord.Trim();
									if (CurWord.Length == 0)
									{
									}
									else
									{
										// IF drops the rest of its instruction, and at fldrslt
										// IsIfField keeps its result instead of skipping it.
										if (strcmpi(CurWord,"IF")==0)
										{
											IsIfField=true;
											SkipWord=true;
										}
										else if((FieldResultGroupFlag)
											&&(strcmpi(CurWord,"INCLUDEPICTURE")!=0)
											&&(strcmpi(CurWord,"INCLUDEPICT")!=0)
											&&(strcmpi(CurWord,"SYMBOL")!=0)
											&&(!PictAtt))
										{
											// Within an earlier field result, only picture and
											// symbol instructions and the words after SYMBOL are
											// still processed.
											SkipWord=true;
										}
										else if (HtmlfieldAtt)
										{
											if (rtf.group[rtf.GroupLevel].IgnoreCount > 0)
											{
												rtf.group[rtf.GroupLevel].IgnoreCount--;
											}
											else rtf.FieldCode += CurWord;
										}
										else
										{
											PageFirst=true;

											// SYMBOL takes the next word as its code; when that
											// word is a lone backslash, the word after it is read
											// and a leading 'u' is removed.
											if(strcmpi(CurWord, "SYMBOL")==0 && (f_FontAtt==false))
											{
												if(GetRtfWord(rtf) == false) return 1;

												CurWord=rtf.CurWord.Trim();
												if (strcmpi(CurWord,"\\")==0)
												{
													if(GetRtfWord(rtf) == false) return 1;
													if ((rtf.CurWord.Length > 0)&&(rtf.CurWord[0] == 'u'))
													{
														CurWord=rtf.CurWord.Substring(1);
														CurWord=CurWord.Trim();
													}
												}
												if (rtf.IsControlWord == false)
												{
													if ((CurWord == "183") && (rtf.group[rtf.GroupLevel].CharSet < 128))
													{
														rtf.OutBuf += String.Concat('\u0095');
														rtf.OutBufLen ++;
														FoundDataFieldResult=true;
													}
													else
													{
														// Any other code starts switch collection even when
														// it is not a number; the font and size text are
														// cleared for a fresh start.
														PictAtt=true;
														f_FontAtt=f_SizeAtt=false;
														FieldCodeStr=SwitchStr="";

														// The loop stops at the first non-digit, so
														// GroupLevel2 equals the length only for an
														// all-digit code: "61" passes, "6a" stops at 1.
														Val=CurWord.Length;
														for(GroupLevel2=0; GroupLevel2 < Val; GroupLevel2++)
															if(CurWord[GroupLevel2] < '0' || CurWord[GroupLevel2] > '9') break;

														if(GroupLevel2 == Val)
														{
															// GroupLevel2 now holds the current level, which is
															// switched to the Symbol typeface; its style and
															// colours are saved to be put back on the symbol
															// run.
															GroupLevel2=rtf.GroupLevel;
															if (rtf.OutBufLen > 0)
																if (SendRtfText(rtf) == false) return 1;

															e.TempString = CurWord;
															Char = (char) ToInt(e.TempString);

															rtf.group[GroupLevel2].TypeFace = "Symbol";
															rtf.group[GroupLevel2].FontFamily = "";
															rtf.group[GroupLevel2].CharType=0;

															Symbol_style=rtf.group[GroupLevel2].style;

															Symbol_ColorFg=rtf.group[GroupLevel2].TextColor;
															Symbol_ColorBk=rtf.group[GroupLevel2].TextBkColor;

															FoundDataFieldResult=true;
														}
													}
												}
											}
											else if (PictAtt)
											{
												// The f or s word itself is not stored, because its
												// flag is set only after the appends; a lone
												// backslash ends the switch being collected.
												if (CurWord == "\\") f_FontAtt=f_SizeAtt=false;

												if (f_FontAtt)
													FieldCodeStr += rtf.CurWord;

												if (f_SizeAtt)
													SwitchStr += rtf.CurWord;

												if (strcmpi(CurWord,"f")==0)
													f_FontAtt=true;

												if (strcmpi(CurWord,"s")==0)
													f_SizeAtt=true;
											}
											else if((strcmpi(CurWord,"s")==0 && (PictAtt==true)))
											{
												f_FontAtt=false;
												f_SizeAtt=true;
											}
											else
											{
												// These keywords are sent at once as a "1"
												// placeholder whose FieldId depends on the keyword.
												if (strcmpi(CurWord, "NUMPAGES") == 0 
													|| strcmpi(CurWord, "SSUSER1") == 0 
													|| strcmpi(CurWord, "SECTIONPAGES") == 0)
												{
													GroupLevel2 = rtf.GroupLevel;

													if(rtf.OutBufLen > 0)
													if (SendRtfText(rtf) == false) return 1;

													// If the first character of the last line already
													// written (TextLine before CurLine, non-empty) is a
													// page-count field, a space with FieldId 0 and
													// PointSize2 2 is sent first. The level's PointSize2
													// is then restored.
													if ((rtf.TextLine >= 0) && (rtf.TextLine < e.CurLine) && (e.text[rtf.TextLine].len > 0))
													{
														int Cfmt = GetCurCfmt(rtf.TextLine, 0);

														if (e.TerFont[Cfmt].FieldId == (int) ssEditFieldCodes.ssPageCount)
														{
															Val = rtf.group[GroupLevel2].PointSize2;

															rtf.OutBuf = " ";
															rtf.OutBufLen = 1;
															rtf.group[GroupLevel2].FieldId = 0;
															rtf.group[GroupLevel2].PointSize2 = 2;

															this.SendRtfText(rtf);

															rtf.group[GroupLevel2].PointSize2 = Val;
														}
													}

													// Unlike the space above, the FieldId set here stays
													// on the current level after the send.
													rtf.OutBuf="1";
													rtf.OutBufLen=1;

													if (strcmpi(CurWord, "NUMPAGES") == 0 )
														rtf.group[GroupLevel2].FieldId=(int) ssEditFieldCodes.ssPageCount;
													else if (strcmpi(CurWord, "SSUSER1") == 0 )
														rtf.group[GroupLevel2].FieldId=(int) ssEditFieldCodes.ssInternalField;
													else // SECTIONPAGES
														rtf.group[GroupLevel2].FieldId=(int) ssEditFieldCodes.ssSectionPages;

													if (SendRtfText(rtf) == false) return 1;

													FoundDataFieldResult = true;
												}
												else if((strcmpi(CurWord,"TIME")==0)
													|| (strcmpi(CurWord,"DATE")==0)
													|| (strcmpi(CurWord,"PRINTDATE")==0))
												{
													// Collects the remaining text words of the current
													// group as a format string for FieldCode; Val
													// becomes ssTime, ssPrintDate or ssDate.
													FieldVal1="";
													GroupLevel2=rtf.GroupLevel;
													Val=(strcmpi(CurWord,"PRINTDATE")==0)?(int) ssEditFieldCodes.ssPrintDate:(int) ssEditFieldCodes.ssDate;
													if (strcmpi(CurWord,"TIME")==0)
														Val=(int) ssEditFieldCodes.ssTime;

													// The loop consumes the current group's closing
													// brace, which is why the instruction level is
													// checked again afterwards.
													while(GetRtfWord(rtf) == true)
													{
														if (rtf.GroupBegin)
														{
														}
														else if (rtf.GroupEnd)
														{
															if (rtf.GroupLevel < GroupLevel2)
															{
																break;
															}
														}
														else if (rtf.IsControlWord == false)
															FieldVal1 += rtf.CurWord;
													}

													FieldVal1=FieldVal1.Trim();
													rtf.FieldCode=FieldVal1;

													// DATE and TIME are formatted now unless TerFlags4
													// asks for internal field codes; PRINTDATE, or
													// internal mode, only tags the field's levels so the
													// result text carries the id.
													if (((Val==(int) ssEditFieldCodes.ssDate)||(Val==(int) ssEditFieldCodes.ssTime)) && ((e.TerFlags4 & (int) ssTerFlag4.ssTfFieldCodeInternalMode) == 0))
													{
														GetDateString(FieldVal1,ref FieldVal1,-1);

														if (rtf.OutBufLen > 0)
															if (SendRtfText(rtf) == false) return 1;

														rtf.OutBuf=FieldVal1;
														rtf.OutBufLen=rtf.OutBuf.Length;

														// The formatted text is sent from the level above
														// the current one, so the current level's FieldId
														// stays unchanged.
														rtf.GroupLevel++;
														rtf.group[rtf.GroupLevel].FieldId=Val;

														if (SendRtfText(rtf) == false) return 1;

														rtf.GroupLevel--;

														FoundDataFieldResult=true;
													}
													else
													{
														for(GroupLevel2=GroupLevel; GroupLevel2 <= rtf.GroupLevel; GroupLevel2++)
															rtf.group[GroupLevel2].FieldId=Val;
													}

													if (rtf.GroupLevel < FieldGroupLevel)
													{
														break;
													}
												}
												else
												{
													// When TerFlags9 disables TOC fields the instruction
													// is abandoned, and FoundTocField later clears the
													// seen-result flag on the field's levels at fldrslt.
													if(strcmpi(CurWord, "TOC")==0 && ((e.TerFlags9 & (int) ssTerFlag9.ssTfDisableTocInFields) != 0))
													{
														FoundTocField=true;
														break;

													}
													// These keywords, and formulas starting with '='
													// unless TerFlags10 turns their refresh off, have
													// the rest of the instruction read into
													// FieldCodeStr. CurWord is non-empty here, so
													// CurWord[0] is valid.
													if(((strcmpi(CurWord,"TOC")==0) && (e.HtmlMode == false))
														|| (strcmpi(CurWord,"LISTNUM")==0)
														|| (strcmpi(CurWord,"AUTONUMLGL")==0)
														|| (strcmpi(CurWord,"PAGEREF")==0)
														|| (strcmpi(CurWord,"REF")==0)
														|| (strcmpi(CurWord,"SEQ")==0)
														|| (strcmpi(CurWord,"TC")==0)
														|| (strcmpi(CurWord,"PAGE")==0)
														|| (strcmpi(CurWord,"HYPERLINK")==0)
														|| (strcmpi(CurWord,"FILENAME")==0)
														|| (strcmpi(CurWord,"DOCPROPERTY")==0)
														||
														((CurWord[0] == '=')
														&& ((e.TerFlags10 & (int) ssTerFlag10.ssTfFormulaFieldsRefreshOnOpenOff) == 0)
														))
													{
														ArgLib=strcmpi(CurWord,"TOC")==0;
														ArgCode=strcmpi(CurWord,"LISTNUM")==0;
														ArgTc=strcmpi(CurWord,"TC")==0;
														ArgPage=strcmpi(CurWord,"PAGE")==0;
														ArgSeq=strcmpi(CurWord, "SEQ") == 0;

														ArgAutonumlgl = strcmpi(CurWord, "AUTONUMLGL") == 0;
														ArgHyperlink = strcmpi(CurWord, "HYPERLINK") == 0;
														ArgPageRef = strcmpi(CurWord, "PAGEREF") == 0;
														ArgRef=strcmpi(CurWord,"REF")==0;

														ArgFilename = strcmpi(CurWord, "FILENAME") == 0;
														ArgDocProperty = strcmpi(CurWord, "DOCPROPERTY") == 0;

														FoundRefField = false;
														IsFormula = CurWord[0] == '=';
														for(GroupLevel2=GroupLevel; GroupLevel2 < rtf.GroupLevel; GroupLevel2++)
														{
															rtf.group[GroupLevel2].TypeFace = rtf.group[rtf.GroupLevel].TypeFace;
														}

														// The style is saved before ReadRtfGroupText2 reads
														// on, and it is OR'd back into every field level
														// below.
														SavedFieldStyle=rtf.group[rtf.GroupLevel].style;
														ReadRtfGroupText2(rtf,out FieldCodeStr,rtf.GroupLevel,true);

														// fix Ref fields
														if(ArgRef && (FieldCodeStr != null) && (FieldCodeStr.IndexOf("SSUSER1") >= 0))
														{
															ArgRef=false;
															FoundRefField=true;

															if (rtf.OutBufLen > 0)
																if (SendRtfText(rtf) == false) return 1;

															rtf.group[rtf.GroupLevel].FieldId=(int) ssEditFieldCodes.ssInternalField;
															rtf.OutBuf="1";
															rtf.OutBufLen=1;

															if (SendRtfText(rtf) == false) return 1;
															FoundDataFieldResult=true;
														}

														// TC sends the text before the first backslash,
														// unquoted, as hidden text tagged ssTocString. For
														// "Intro" with an \l switch whose text is 2, Intro
														// is sent and FieldCode becomes \tcl2.
														if(ArgTc == true)
														{
															if (rtf.OutBufLen > 0)
																if (SendRtfText(rtf) == false) return 1;

															rtf.group[rtf.GroupLevel].FieldId=(int) ssEditFieldCodes.ssTocString;

															GroupLevel2=FieldCodeStr.IndexOf('\\');
															if (GroupLevel2 < 0)
															{
																FieldVal1 = FieldCodeStr;
															}
															else FieldVal1 = FieldCodeStr.Substring(0,GroupLevel2);

															FieldVal1 = FieldVal1.Trim();
															if (FieldVal1.Length > 0 && FieldVal1[0] == '"') FieldVal1 = ExtractQuotedText(FieldVal1);

															if (GetFieldSwitchText (FieldCodeStr, "\\l", out FieldVal3))
															{
																GroupLevel2 = ToInt (FieldVal3);
																rtf.FieldCode = "\\tcl" + GroupLevel2.ToString();
															}

															rtf.OutBuf=FieldVal1;
															rtf.OutBufLen=FieldVal1.Length;
															
															rtf.group[rtf.GroupLevel].style |= (int) ssStrRtfGroup.ssfRtfHiddenText;

															if (SendRtfText(rtf) == false) return 1;

															FoundDataFieldResult=true;

														}

														if((FoundRefField == false)
															&& (ArgTc == false))
														{
															// FixRtfSlashes returns through its out parameter,
															// so FieldCodeStr is replaced by the normalized
															// code.
															if(ArgHyperlink)
															{
																FixedHyperlink = FieldCodeStr;
																FixRtfSlashes(FixedHyperlink, out FieldCodeStr);
															}

															// A formula keeps its leading word: "=" followed by
															// A1+B1 gives the FieldCode "= A1+B1".
															if (!IsFormula) rtf.FieldCode = FieldCodeStr;
															else rtf.FieldCode = CurWord + " " + FieldCodeStr;
															
															
															HtmlfieldAtt = true;

															// A word matches at most one keyword, and one
															// starting with '=' matches none, so each level gets
															// a single FieldId.
															for(GroupLevel2=GroupLevel; GroupLevel2 <= rtf.GroupLevel; GroupLevel2++)
															{
																if(ArgLib)  rtf.group[GroupLevel2].FieldId=(int) ssEditFieldCodes.ssTocField;
																if(ArgCode) rtf.group[GroupLevel2].FieldId=(int) ssEditFieldCodes.ssListNumField;
																if(ArgAutonumlgl) rtf.group[GroupLevel2].FieldId = (int)ssEditFieldCodes.ssAutoNumLglField;
																if(ArgHyperlink) rtf.group[GroupLevel2].FieldId=(int) ssEditFieldCodes.ssHyperLink;
																if(ArgPageRef)  rtf.group[GroupLevel2].FieldId=(int) ssEditFieldCodes.ssPageRef;
																if(ArgRef)  rtf.group[GroupLevel2].FieldId=(int) ssEditFieldCodes.ssRefField;
																if(ArgSeq)  rtf.group[GroupLevel2].FieldId=(int) ssEditFieldCodes.ssSeqField;
																
																if(ArgPage) rtf.group[GroupLevel2].FieldId=(int) ssEditFieldCodes.ssCurPage;
																if (ArgFilename) rtf.group[GroupLevel2].FieldId = (int)ssEditFieldCodes.ssFileName;
																if (ArgDocProperty) rtf.group[GroupLevel2].FieldId = (int)ssEditFieldCodes.ssDocProperty;

																if (IsFormula) rtf.group[GroupLevel2].FieldId = (int)ssEditFieldCodes.ssFormula;

																rtf.group[GroupLevel2].style |= (int) SavedFieldStyle;
															}

															if (rtf.GroupLevel < FieldGroupLevel)
															{
																break;
															}

														}
													}
													else if (strcmpi(CurWord, "EQ") == 0)
													{
														// Equation Editor3 field
														e.RtfInEquation=true;
														// EQ sets RtfInEquation, which ends the field read
														// after the instruction group and lets an X( word
														// apply box style.
														FoundDataFieldResult=true;
													}
													else if ((strcmpi(CurWord, "INCLUDEPICTURE") == 0)
														||(strcmpi(CurWord, "INCLUDEPICT") == 0))
													{
														// The rest of the instruction is read as the path;
														// when it held no quote, only the text before the
														// first space is kept, which drops any switches.
														ReadRtfGroupText2(rtf,out CurWord,FieldGroupLevel,true);

														OneInclPictureFldResult=CurWord.IndexOf('"')>=0;

														var nIdSet = 0;
														var strCur = ExtractQuotedText(CurWord);

														StripSlashes(strCur, out CurWord);
														var Idx = CurWord.IndexOf(" ");
														if (!OneInclPictureFldResult && Idx >= 0)
															CurWord = CurWord.Substring(0, Idx);
														nIdSet = ReadRtfLinkedPicture(rtf, CurWord);

														// On success the field group is flagged as a linked
														// picture, which stops the last skip rule at fldrslt
														// from skipping the result.
														if (nIdSet > 0)
														{
															FoundDataFieldResult = true;
															rtf.group[GroupLevel].gflags2 |= (int) ssStrRtfGroup2.ssfRtfPictureIsLinked;
															rtf.group[GroupLevel].IncludePictId = nIdSet;
														}
													}
													else if((strcmpi(CurWord,"INDEX")==0) && (MulPictsInField==false))
													{
														// Index field
														SkipWord=true;

													}
													else if((strcmpi(CurWord,"SET")==0) && (MulPictsInField==false))
													{
														// Set field
														SkipWord=true;
														// Unlike INDEX, SET and ASK also mark output as
														// found, so their fldrslt group is skipped when the
														// field is not inside another result.
														FoundDataFieldResult=true;
													}
													else if((strcmpi(CurWord,"ASK")==0) && (MulPictsInField==false))
													{
														// Ask field
														SkipWord=true;
														FoundDataFieldResult=true;
													}
													else if((strcmpi(CurWord,"include")==0) && (MulPictsInField==false))
													{
														// should skip include field
														SkipWord=true;
													}
													else if((strcmpi(CurWord,"shape")==0) && (MulPictsInField==false))
													{
														// should skip shape field
														SkipWord=true;
													}
													else 
													{
														// Inside an equation, X( flushes pending text, gives
														// the current level box style and leaves the
														// instruction loop.
														if((e.RtfInEquation==true) && (strcmpi(CurWord,"X(")==0))
														{
															GroupLevel2=rtf.GroupLevel;
															if (rtf.OutBufLen > 0)
																if (SendRtfText(rtf) == false) return 1;

															rtf.group[GroupLevel2].style |= (int) ssStrRtfGroup.ssfRtfBoxText;

															break;
														}
														else if(strcmpi(CurWord, "FORMTEXT") == 0)
														{
															// ms word form text field
															IsFormField=true;

														}
														else if((strcmpi(CurWord, "FORMCHECKBOX") == 0)
															|| (strcmpi(CurWord, "FORMDROPDOWN") == 0))
														{
															// we don't support these ms word form fields, so just dig in and get the simple text

														}
														else if(strcmpi(CurWord, "MERGEFIELD") == 0)
														{
															// The next word, the field's name, reaches the final
															// branch and starts a data field with FirstWord
															// true. For MERGEFIELD Name, FieldName is
															// "MERGEFIELD " and "Name" becomes the data field.
															MulPictsInField = true;
															DataFieldIsMergeField = true;
															rtf.FieldName = CurWord + " ";
														}
														else
														{
															// Any other word starts a data field and returns 0
															// without reading further.
															if ((strcmpi(CurWord, "MERGEFIELD") != 0) && (FoundDataFieldResult==false))
															{
																StartRtfDataField(rtf,FieldGroupLevel,GroupLevel,DataFieldIsMergeField,0);

																DataFieldIsMergeField=false;
																return 0;
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}

						if( (!MulPictsInField) && (FoundPointSize2 >= 0))
						{
							for(GroupLevel2=GroupLevel; GroupLevel2 <= rtf.GroupLevel; GroupLevel2++)
								rtf.group[GroupLevel2].PointSize2=FoundPointSize2;
						}

						// The SYMBOL switches are applied before the symbol is sent: a font text
						// of "Wingdings" with quotes becomes Wingdings, and a size of 10 sets
						// PointSize2 to 20.
						if (PictAtt)
						{
							GroupLevel2=rtf.GroupLevel;

							FieldCodeStr=FieldCodeStr.Trim();
							SwitchStr=SwitchStr.Trim();

							if(FieldCodeStr.Length > 0)
							{
								PictGroup=GetRtfGroup(rtf);

								if (FieldCodeStr[0] == FieldChar)
								{
									FieldCodeStr=FieldCodeStr.Substring(1,FieldCodeStr.Length-2);
									FieldCodeStr=FieldCodeStr.Trim();
								}

								Val=FieldCodeStr.Length;
								if((Val > 0) && FieldCodeStr[Val-1] == FieldChar)
									FieldCodeStr=FieldCodeStr.Substring(0,Val-1);

								// A match on name2 replaces the text with the table's name.
								// FontIdx reaches MaxRtfFonts only when no in-use font matched,
								// and then CharSet is left as it was.
								for(FontIdx=0; FontIdx < PictGroup.MaxRtfFonts; FontIdx++)
								{
									if (PictGroup.font[FontIdx].InUse)
									{
										if(strcmpi(PictGroup.font[FontIdx].name,FieldCodeStr) == 0)
											break;
										else if (strcmpi(PictGroup.font[FontIdx].name2, FieldCodeStr) == 0)
										{
											FieldCodeStr=PictGroup.font[FontIdx].name;
											break;
										}
									}
								}
								rtf.group[GroupLevel2].TypeFace=FieldCodeStr;
								rtf.group[GroupLevel2].TypeFaceHi=FieldCodeStr;

								if(FontIdx < PictGroup.MaxRtfFonts)
									rtf.group[GroupLevel2].CharSet=PictGroup.font[FontIdx].CharSet;

								// These two names force CharSet 2 whether or not they are in the
								// font table.
								if(strcmpi(FieldCodeStr,"Wingdings")==0) rtf.group[GroupLevel2].CharSet=2;
								if(strcmpi(FieldCodeStr,"Monotype Sorts")==0) rtf.group[GroupLevel2].CharSet=2;

								if (rtf.group[GroupLevel2].CharSet == 2) rtf.group[GroupLevel2].CharType=0;
							}
							if(SwitchStr.Length > 0)
							{
								Val=ToInt(SwitchStr);
								if(Val > 0) 
									rtf.group[GroupLevel2].PointSize2=Val*2;
							}

							// The style and colours saved when the code was read are reapplied,
							// undoing any change made by control words in between.
							rtf.group[GroupLevel2].style=Symbol_style;
							rtf.group[GroupLevel2].TextColor=Symbol_ColorFg;
							rtf.group[GroupLevel2].TextBkColor=Symbol_ColorBk;

							rtf.OutBuf=new string(Char,1);
							rtf.OutBufLen=rtf.OutBuf.Length;

							if (SendRtfText(rtf) == false) return 1;
							
						}
						if(e.RtfInEquation == true)
						{
							break;
						}
					}
					else if((strcmpi(rtf.CurWord,"fldlock")==0) && (rtf.IsControlWord))
					{
						if (rtf.group[GroupLevel].FieldLevel == 1)
							rtf.FieldLocked=true;

					}
					else if((strcmpi(rtf.CurWord,"fldrslt")==0) && (rtf.IsControlWord))
					{
						// At fldrslt the result group is either left unread (break) or skipped,
						// depending on what the instruction produced.
						SeenFieldResult=true;
						if (FoundTocField == true)
						{
							for(GroupLevel2=GroupLevel; GroupLevel2 <= rtf.GroupLevel; GroupLevel2++)
								tc.ResetUintFlag(ref rtf.group[GroupLevel2].gflags, ((uint) ssStrRtfGroup.ssfRtfSeenFieldResultGroup));

						}
						if(rtf.group[rtf.GroupLevel].FieldId == (int) ssEditFieldCodes.ssCurPage)
						{
							rtf.OutBuf="1";
							rtf.OutBufLen=1;
							SendRtfText(rtf);
						}

						if (!FoundDataFieldResult)
							IsFormField=false;

						// For a LISTNUM field whose current level is outside any instruction, the
						// ssfRtfPointSize2 reader flag is cleared.
						if(rtf.group[rtf.GroupLevel].FieldInstLevel == 0
							&&(rtf.group[rtf.GroupLevel].FieldId == (int) ssEditFieldCodes.ssListNumField))
						{
							tc.ResetUintFlag(ref rtf.flags2, ((uint) ReadStrRtfFlags2.ssfRtfPointSize2));
						}


						// A form field whose instruction produced output flags the level with
						// ssfRtfPictAsChar and leaves its result unread.
						if(IsFormField==true)
						{
							rtf.group[rtf.GroupLevel].gflags |= (int) ssStrRtfGroup.ssfRtfPictAsChar;
							tc.ResetUintFlag(ref rtf.flags2, ((uint) ReadStrRtfFlags2.ssfRtfPointSize2));
							break;
						}
						else if(rtf.group[rtf.GroupLevel].FieldInstLevel > 0)
							SkipRtfGroup(rtf);
						else if(((FoundDataFieldResult==true)||(PageFirst==false))
							&& (FieldResultGroupFlag==false)
							&& ((rtf.group[GroupLevel].gflags2 & (int) ssStrRtfGroup2.ssfRtfPictureIsLinked) == 0))
						{
							// Reached when the instruction produced output or handled no keyword,
							// the field is not inside another result and no linked picture was
							// inserted. The result is then skipped, except for IF fields.
							if (IsIfField) break;
							
							SkipRtfGroup(rtf);
						}
						else
						{
							break;
						}
					}
				}
			}

			return 0;
		}

		internal bool StartRtfDataField(tc.ClsRtf rtf, int InstGroupLevel,int ControlGroupLevel,bool FirstWord,int UChar)
		{
			string SavedOutBuf = "";
			// While fallback characters are being ignored, the pending buffer and count are set
			// aside so the marker goes out alone; they are restored only on the word path.
			int SavedIgnoreCount = rtf.group[rtf.GroupLevel].IgnoreCount;

			if (SavedIgnoreCount > 0)
			{
				SavedOutBuf = rtf.OutBuf;
				rtf.OutBuf = "";
				rtf.OutBufLen = 0;
				rtf.group[rtf.GroupLevel].IgnoreCount = 0;
			}

			if (rtf.OutBufLen > 0)
				if (SendRtfText(rtf) == false) return false;

			int OutStyle;
			for(var GroupLevel2=InstGroupLevel; GroupLevel2 <= rtf.GroupLevel; GroupLevel2++)
				rtf.group[GroupLevel2].FieldId=(int) ssEditFieldCodes.ssDataField;
			OutStyle=rtf.group[rtf.GroupLevel].style;
			// The invisible style applies to the marker only; the saved style is restored right
			// after it is sent.
			rtf.group[rtf.GroupLevel].style |= (int) ssStrRtfGroup.ssfRtfInvisible;

			rtf.OutBuf="{";
			rtf.OutBufLen=rtf.OutBuf.Length;

			if (SendRtfText(rtf) == false) return false;

			rtf.group[rtf.GroupLevel].style=OutStyle;

			for (var GroupLevel2 = ControlGroupLevel; GroupLevel2 <= rtf.GroupLevel; GroupLevel2++)
				rtf.group[GroupLevel2].gflags |= (int) ssStrRtfGroup.ssfRtfEndOfFieldFlag;

			if (UChar != 0)
				DoRtfUnicodeChar(rtf, rtf.GroupLevel);
			else
			{
				if (SavedIgnoreCount > 0)
				{
					rtf.OutBuf = SavedOutBuf;
					rtf.OutBufLen = SavedOutBuf.Length;
					rtf.group[rtf.GroupLevel].IgnoreCount = SavedIgnoreCount;
				}

				// Leading spaces are removed from a merge field's name or a one-character word, so
				// " Name" becomes "Name" and a single space becomes empty.
				if (FirstWord || rtf.CurWord.Length == 1)
				{
					char[] chars = { ' ' };
					rtf.CurWord = rtf.CurWord.TrimStart(chars);
				}
				rtf.WordLen = rtf.CurWord.Length;

				CopyToOutBuf(rtf);
			}

			return true;
		}
		/// <summary>
		/// Null names, and names containing MERGEFIELD, MERGEFORMAT, COMMENT, FILLIN, ADDIN, DDE or
		/// '=' in any letter case, pass at once. Otherwise a name fails when a SpecialStr character
		/// has no special character just before or after it: "A-B" fails, "A--B" passes.
		/// </summary>
		internal bool IsValidDataFieldName(tc.ClsRtf rtf)
		{
			int Count;
			String SpecialStr = "-+/*!#%&*():";

			if (rtf.FieldName == null) return true;

			var s = rtf.FieldName.ToUpper();

			var s1 = "MERGEFIELD";
			if ((s.Length >= s1.Length) && (s.IndexOf(s1) >= 0))
				return true;

			s1 = "MERGEFORMAT";
			if ((s.Length >= s1.Length) && (s.IndexOf(s1) >= 0))
				return true;

			s1 = "COMMENT";
			if ((s.Length >= s1.Length) && (s.IndexOf(s1) >= 0))
				return true;

			s1 = "FILLIN";
			if ((s.Length >= s1.Length) && (s.IndexOf(s1) >= 0))
				return true;

			s1 = "ADDIN";
			if ((s.Length >= s1.Length) && (s.IndexOf(s1) >= 0))
				return true;

			s1 = "=";
			if ((s.Length >= s1.Length) && (s.IndexOf(s1) >= 0))
				return true;

			s1 = "DDE";
			if ((s.Length >= s1.Length) && (s.IndexOf(s1) >= 0))
				return true;

			Count = s.Length;

			// check for illegal data field name

			for (int i = 0; i < Count; i++)
			{
				// check for special character

				char c1 = s[i];
				int j = SpecialStr.IndexOf(c1);
				if (j >= 0)
				{
					// make sure it's not the inverse of the preceding special character

					if ((i > 0) && (SpecialStr.IndexOf(s[i - 1]) >= 0))
					{
						continue;
					}
					// make sure it's not the inverse of the following special character

					if (((i + 1) < Count) && (SpecialStr.IndexOf(s[i + 1]) >= 0))
					{
						continue;
					}
					// check for * MERGEFORMAT directive

					if (s[i] == '*')
					{
						// A lone '*' passes only after a backslash, as in A\*B; any other lone
						// special character makes the name fail.
						var s2 = s.Substring(i);
						if (s2.IndexOf("* MERGEFORMAT") == 0)
							continue;

						// check for leading backslash

						if ((i > 0) && (s[i - 1] == '\\'))
							continue;

						return false;
					}

					return false;		// special character is not supported
				}

			}

			return true;
		}
		/// <summary>
		/// Each backslash run is counted in BackslashCount2 (BackslashCount is the output length)
		/// and written when the next other character arrives. It is written as two backslashes
		/// while UnixFileName holds and the run has two or more, else as one. So a, two
		/// backslashes, b becomes a\b, while a leading \\srv keeps its doubled start.
		/// </summary>
		private String FixRtfSlashes(string strW, out string outW)
		{
			int i1;

			int BackslashCount=0;
			int Count;
			int BackslashCount2=0;
			bool UnixFileName=true;
			bool UncFileName=true;
			bool IsQuotedText = false;

			Count=strW.Length;

			char[] ach=strW.ToCharArray();
			char[] ach2=new char[Count*2+10];

			// The loop runs one step past the end with ch '\0', so a trailing backslash run is
			// still written; the '\0' itself is never copied.
			for (i1=0; i1 <= Count; i1++)
			{
				char ch='\0';
				if(i1 < Count) ch=ach[i1];

				if (ch == '"') IsQuotedText = !IsQuotedText;

				// An unquoted " \o " switch writes one backslash and turns off all rewriting, so
				// the rest is copied verbatim; the backslash before the o was counted, not
				// written.
				if((!IsQuotedText)&&(i1 > 1) && (ach[i1-2] == ' ') && (ach[i1-1] == '\\') && (ch == 'o'))
				{
					if( ((i1+1) < Count) && (ach[i1+1] == ' '))
					{
						ach2[BackslashCount]='\\';
						BackslashCount ++;

						UncFileName=false;
					}
				}

				if (UncFileName==false)
				{
					if(i1 == Count)
						break;

					ach2[BackslashCount] = ch;
					BackslashCount ++;
				}
				else if (ch == '\\')
					BackslashCount2 ++;
				else
				{
					if((UnixFileName==true) 
						&&(BackslashCount2 >= 2))
					{
						ach2[BackslashCount]='\\';
						BackslashCount ++;
						ach2[BackslashCount]='\\';
						BackslashCount ++;
					}
					else if(BackslashCount2 >= 1)
					{
						ach2[BackslashCount]='\\';
						BackslashCount ++;
					}

					BackslashCount2=0;

					// UnixFileName stays true only until the first character other than a quote,
					// so apart from the cases below, only a leading run stays doubled.
					if (ch != '"')
						UnixFileName=false;

					if (i1 < Count)
					{
						ach2[BackslashCount]=ch;
						BackslashCount ++;
					}

					if(BackslashCount > 0)
					if(ach2[BackslashCount-1] == '/')
					{
						int nIdx = 0;
						if (ach2[0] == '"') nIdx++;

						if (BackslashCount - nIdx == "file://".Length)
						{
							if (ach2[nIdx] == 'f' && ach2[nIdx + 1] == 'i' && ach2[nIdx + 2] == 'l' && ach2[nIdx + 3] == 'e' && ach2[nIdx + 4] == ':' && ach2[nIdx + 5] == '/' && ach2[nIdx + 6] == '/')
								UnixFileName = true;
						}
					}

					// A colon whose third-last output character is neither a backslash nor a
					// quote, and which is followed by a backslash, presets BackslashCount2 to 2,
					// so even a single backslash is written twice: x C:\d becomes x C:\\d.
					if(BackslashCount > 0)
					if(ach2[BackslashCount-1] == ':')
					{
						if (BackslashCount > 2)
						{
							if (ach2[BackslashCount - 3] != '\\' && ach2[BackslashCount - 3] != '"')
							{
								if ((i1 + 1) < Count)
								{
									if (ach[i1 + 1] == '\\')
									{
										UnixFileName = true;
										BackslashCount2 = 2;
									}
								}
							}
						}
					}
				}
			}
			outW = new string(ach2, 0, BackslashCount);

			return outW;
		}
		/// <summary>
		/// Returns the inserted picture's id, or -1 when the path starts with cid:, the file is
		/// missing and no placeholder exists, or the insert gives an id of 0 or less. The picture's
		/// entry takes the current group's style and, inside a field, its FieldId and FieldCode.
		/// </summary>
		internal int ReadRtfLinkedPicture(tc.ClsRtf rtf, String PictFile)
		{
			int PictId;
			tc.StrRtfPict ImportRtf;
			// SavedGroup refers to the same array as rtf.group, not a copy; the level is captured
			// on entry so later reads use the group that was current at the call.
			tc.StrRtfGroup[] SavedGroup = rtf.group;
			int SavedCurRtfGroupLevel = rtf.GroupLevel;
			tc.StrRtfObject Object;

			Object = new tc.StrRtfObject();

			bool UsePlaceHolder = false;
			string OrigPictFile = PictFile;

			if (PictFile.IndexOf("cid:") == 0)
				return -1;

			PictFile = ResolveLinkFileName(PictFile);

			// use the placeholder picture when it is enabled and the file exists
			if ((e.TerFlags10 & (int) ssTerFlag10.ssTfLinkPictPlaceHolder) != 0
				&& (e.LinkPictPlaceHolder.Length > 0 && System.IO.File.Exists (e.LinkPictPlaceHolder)))
			{
				UsePlaceHolder = true;
			}
			else if (PictFile.IndexOf("http:") != 0 && PictFile.IndexOf("https:") != 0 && PictFile.IndexOf("file:") != 0 && !System.IO.File.Exists(PictFile))
			{
				// Without the option, a missing local file still falls back to an existing
				// placeholder; http:, https: and file: targets are not checked for existence.
				if (e.LinkPictPlaceHolder.Length > 0 && System.IO.File.Exists(e.LinkPictPlaceHolder))
				{
					UsePlaceHolder = true;
				}
				else return -1;
			}

			if (UsePlaceHolder)
			{
				// The placeholder records the unresolved path as its LinkFile.
				PictId = e.TerInsertPictureFile(e.LinkPictPlaceHolder, false, 0, false);
				if(PictId >= 0)
					e.TerFont[PictId].LinkFile = OrigPictFile;
			}
			else
				PictId = e.TerInsertPictureFile(PictFile, false, 0, false);

			if (PictId <= 0)
				return -1;

			e.TerFont[PictId].style |= SavedGroup[SavedCurRtfGroupLevel].style;
			if ((SavedGroup[SavedCurRtfGroupLevel].FieldId != 0))
			{
				e.TerFont[PictId].FieldId=SavedGroup[SavedCurRtfGroupLevel].FieldId;
				if (rtf.FieldCode != null)
				{
					e.TerFont[PictId].FieldCode=rtf.FieldCode;
				}
			}

			ImportRtf=new tc.StrRtfPict();

			ImportRtf.PictId=PictId;
			ImportRtfData((int) ssImportRtfDataTypes.ssRtfSpid, ref rtf.group[rtf.GroupLevel],null,ImportRtf,Object);

			// A set width or height resizes the picture; both values go through TwipsToOrigScrX
			// and TwipsToOrigScrY even when one of them is zero.
			if ((SavedGroup[SavedCurRtfGroupLevel].LinkPictWidth > 0 )
				|| (SavedGroup[SavedCurRtfGroupLevel].LinkPictHeight > 0 ))
				e.TerSetPictSize(PictId, TwipsToOrigScrX(SavedGroup[SavedCurRtfGroupLevel].LinkPictWidth), TwipsToOrigScrY(SavedGroup[SavedCurRtfGroupLevel].LinkPictHeight));

			return PictId;
		}
		/// <summary>
		/// A non-null path from FireResolveImagePath wins. Paths with a drive, leading backslash,
		/// .\ or ..\ prefix, or a file:, http: or https: start are kept; other names get
		/// LinkPictDir, else UserDir, else the folder of a path-like DocName, as a prefix.
		/// </summary>
		internal string ResolveLinkFileName(String PictFile)
		{
			string newPath = e.FireResolveImagePath(e, PictFile);
			if (newPath != null)
				return newPath;

			bool FileAbsolutePath=(((PictFile.Length > 1) && (PictFile[1] == ':'))
				|| ((PictFile.Length > 0) && (PictFile[0] == '\\'))
				|| ((PictFile.IndexOf("..\\") == 0))
				|| ((PictFile.IndexOf(".\\") == 0))
				|| ((PictFile.IndexOf("file:") == 0))
				|| ((PictFile.IndexOf("http:") == 0))
				|| ((PictFile.IndexOf("https:") == 0)));

			if(!FileAbsolutePath)
			{
				if (e.LinkPictDir.Length > 0)
					PictFile=e.LinkPictDir+"\\"+PictFile;
				else
				{
					String DirStr="";
					char LastChar;
					int i1;

					if(e.UserDir.Length > 0)
						DirStr=e.UserDir;
					else if(((e.DocName.Length > 0) && (e.DocName[0] == '\\'))
						|| ((e.DocName.Length > 1) && (e.DocName[1] == ':'))
						|| ((e.DocName.IndexOf("..\\") == 0))
						|| ((e.DocName.IndexOf(".\\") == 0)))
					{
						// Scans back for the last backslash after the first character. For DocName
						// C:\docs\a.rtf and img.png it finds index 7, giving C:\docs\img.png. For
						// \a.rtf none is found, DirStr becomes empty and PictFile is returned
						// unchanged.
						i1=e.DocName.Length;
						DirStr=e.DocName;
						int nIdx;
						for(nIdx=i1-1; nIdx > 0; nIdx--)
							if(DirStr[nIdx] == '\\')
								break;

						DirStr=DirStr.Substring(0,nIdx);
					}
					if(DirStr.Length > 0)
					{
						i1=DirStr.Length;
						LastChar=DirStr[i1-1];
						if(LastChar != '\\')
							DirStr += "\\";

						DirStr += PictFile;

						PictFile = DirStr;
					}
				}
			}

			return PictFile;
		}
	}
}
