/*
 * Reads RTF destination groups into the editor state held in e. Annotation initials, author and
 * text go into a comment story, and math groups become an expression tree in TerExp. Document
 * info, user properties and the reviewer table are also read, and helpers convert 8-bit text to
 * Unicode, stamp a tag id on a line and pick a paragraph frame for a line. Each reader saves
 * rtf.GroupLevel on entry and calls GetRtfWord until a group end drops below that level, so it
 * must be called right after the control word that opens its group. The readers share rtf.StoryId,
 * rtf.exp and e.RtfParaFID with the rest of the parser.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

using tc = TERNlib;

namespace CalvoTia.TE
{
	internal partial class CRtfr : COp
	{
		#region Internal Methods

		/// <summary>
		/// Reads one comment group: type 1 fills AuthorInit, type 2 fills author and type 3 fills
		/// text. When no story is current, it takes a new story slot and sends a single space as
		/// text first. Plain text after \atnref is an id that either tags a new story or switches
		/// to an existing story with that RtfId. Returns false only when reading or sending fails.
		/// </summary>
		internal bool GetRtfCommentInfo(tc.ClsRtf rtf, int type)
		{
			int i, j, k, n, p, story;
			int iAuthorGroup, iDateGroup;
			bool bInAuthorGroup, bInDateGroup, bNewComment, bFirstChar;
			int iGroup;
			tc.StrRtfGroup[] group;
			char[] achar;
			string zWord, zTemp;

			story = rtf.StoryId;
			n = 0;
			p = 0;
			bInAuthorGroup = false;
			bInDateGroup = false;
			bFirstChar = true;
			bNewComment = false;
			group = rtf.group;
			iAuthorGroup = 0;
			iDateGroup = 0;
			// p is the level on entry; the loop ends when a group end drops below it.
			p = rtf.GroupLevel;

			// if I am not in a story, create a new one
			if (story == 0)
			{
				// Pending output is flushed first, so it goes to the previous target and not to
				// the new comment story.
				if (rtf.OutBufLen > 0) SendRtfText(rtf);
				story = GetStorySlot();
				if (story > 0)
				{
					// create a dummy text line
					e.story[story].InUse = true;
					e.story[story].type = 1;
					e.story[story].RtfId = (-1);
					rtf.StoryIds = AddStoryId(story, rtf.StoryIds);	// so I don't do this part twice
					rtf.StoryId = 0;								// so I don't add the dummy char to any story
					rtf.OutBuf = new string(' ', 1);
					rtf.OutBufLen = 1;

					// The space is sent with StoryId 0 and the new story held in StoryIds, so it
					// lands as a dummy text line and not inside the comment itself.
					if (!SendRtfText(rtf)) return false;
					rtf.StoryId = story;							// now send chars to the comment story
					rtf.StoryIds = RemoveStoryId(story, rtf.StoryIds);
					bNewComment = true;
				}
			}

			// clear the author or text if the comment story already exists
			if (story > 0 && story < e.TotalStories && e.story[story].InUse)
			{
				// Only the field being read again is cleared, so a repeated group replaces its
				// value instead of appending to it.
				if (type == 1)
					e.story[story].AuthorInit = "";
				else if (type == 2)
					e.story[story].author = "";
				else if (type == 3)
					e.story[story].text = null;
			}

			for (; ; )
			{
				if (!GetRtfWord(rtf)) return false;
				if (rtf.GroupBegin)
				{
				}
				else if (rtf.GroupEnd)
				{
					if (bInAuthorGroup && rtf.GroupLevel < iAuthorGroup)
						bInAuthorGroup = false;
					if (bInDateGroup && rtf.GroupLevel < iDateGroup)
						bInDateGroup = false;
					if (rtf.GroupLevel < p)
					{
						break;
					}
				}
				else
				{
					if (rtf.IsControlWord)
					{
						// Any control word ends author or date capture, so only plain text that
						// follows \atnref or \atndate directly is read as the id or date.
						bInAuthorGroup = bInDateGroup = false;
						if (strcmpi(rtf.CurWord, "atnref") == 0)
						{
							iAuthorGroup = rtf.GroupLevel;
							bInAuthorGroup = true;
						}
						else if (strcmpi(rtf.CurWord, "atndate") == 0)
						{
							iDateGroup = rtf.GroupLevel;
							bInDateGroup = true;
						}
						// skip the unicode fallback char count
						else if (strcmpi(rtf.CurWord, "uc") == 0)
							rtf.group[rtf.GroupLevel].UcIgnoreCount = rtf.IntParam;
						else if (strcmpi(rtf.CurWord, "u") == 0)
						{
							if (story > 0 && story < e.TotalStories && e.story[story].InUse)
							{
								if (type == 1)
								{
									e.story[story].AuthorInit += new string((char)rtf.IntParam, 1);
								}
								else if (type == 2)
								{
									e.story[story].author += new string((char)rtf.IntParam, 1);
								}
								else if (type == 3)
								{
									zTemp = "";
									zTemp += (char)rtf.IntParam;
									// On the first text character, OutBuf briefly holds that
									// character so GetRtfFontId can pick the comment's font. It is
									// then emptied so the character is not sent to the document.
									if (bFirstChar)
									{
										iGroup = rtf.GroupLevel;
										rtf.OutBuf = zTemp;
										rtf.OutBufLen = zTemp.Length;
										e.story[story].FontId = GetRtfFontId(rtf, ref rtf.group[rtf.GroupLevel]);
										rtf.OutBuf = "";
										rtf.OutBufLen = 0;
										bFirstChar = false;
									}
									if (e.story[story].text == null) e.story[story].text = "";
									e.story[story].text += zTemp;
								}
								n = rtf.group[rtf.GroupLevel].UcIgnoreCount;
							}
						}
						else if (strcmpi(rtf.CurWord, "par") == 0)
						{
							if (type == 3)
							{
								achar = new char[2];
								achar[0] = '\r';
								achar[1] = '\n';

								if (e.story[story].text == null) e.story[story].text = "";
								e.story[story].text += new string(achar);
							}
						}
						else if (strcmpi(rtf.CurWord, "field") == 0)
							SkipRtfGroup(rtf);
						else if (strcmpi(rtf.CurWord, "bkmkstart") == 0)
							SkipRtfGroup(rtf);
						else if (strcmpi(rtf.CurWord, "bkmkend") == 0)
							SkipRtfGroup(rtf);
						else if (strcmpi(rtf.CurWord, "emdash") == 0)
						{
							achar = new char[1];
							achar[0] = '—';
							if (False(group[rtf.GroupLevel].style & 8)) AppendRtfCommentChar(story, type, new string(achar));
						}
						else if (strcmpi(rtf.CurWord, "endash") == 0)
						{
							achar = new char[1];
							achar[0] = '–';
							if (False(group[rtf.GroupLevel].style & 8)) AppendRtfCommentChar(story, type, new string(achar));
						}
						else if (strcmpi(rtf.CurWord, "lquote") == 0)
						{
							achar = new char[1];
							achar[0] = '‘';
							if (False(group[rtf.GroupLevel].style & 8)) AppendRtfCommentChar(story, type, new string(achar));
						}
						else if (strcmpi(rtf.CurWord, "rquote") == 0)
						{
							achar = new char[1];
							achar[0] = '’';
							if (False(group[rtf.GroupLevel].style & 8)) AppendRtfCommentChar(story, type, new string(achar));
						}
						else if (strcmpi(rtf.CurWord, "ldblquote") == 0)
						{
							achar = new char[1];
							achar[0] = '“';
							if (False(group[rtf.GroupLevel].style & 8)) AppendRtfCommentChar(story, type, new string(achar));
						}
						else if (strcmpi(rtf.CurWord, "rdblquote") == 0)
						{
							achar = new char[1];
							achar[0] = '”';
							if (False(group[rtf.GroupLevel].style & 8)) AppendRtfCommentChar(story, type, new string(achar));
						}
						else if (strcmpi(rtf.CurWord, "strike") == 0)
						{
							// A nonzero parameter sets strike bit 8. Zero clears it and also
							// records it in StyleOff, and StyleMask marks the bit as specified
							// either way.
							iGroup = rtf.GroupLevel;
							if (True(rtf.IntParam))
								group[iGroup].style |= 8;
							else
							{
								group[iGroup].style &= ~8;
								group[iGroup].StyleOff |= 8;
							}
							group[iGroup].StyleMask |= 8;
						}
					}
					else
					{
						if (bInAuthorGroup)
						{
							// For a new comment, the parsed id becomes the story's RtfId.
							// Otherwise the first in-use story with that RtfId becomes current,
							// both locally and in rtf.StoryId. If none matches, the story stays
							// unchanged.
							k = ToInt(rtf.CurWord);
							if (bNewComment)
								e.story[story].RtfId = k;
							else
							{
								for (i = 1; i < e.TotalStories; i++)
									if (e.story[i].InUse && e.story[i].RtfId == k) break;
								if (i < e.TotalStories) rtf.StoryId = story = i;
							}
							bInAuthorGroup = false;
						}
						else if (story > 0 && story < e.TotalStories && e.story[story].InUse)
						{
							if (bInDateGroup)
							{
								uint udt;
								int minutes, hours, mday, month, year;
								tc.ClsDateTime dt;

								// The integer is unpacked with GetBitVal into minute, hour, day,
								// month and year fields, with 1900 added to the year; seconds are
								// always 0.
								udt = (uint)ToInt(rtf.CurWord);
								minutes = (int)GetBitVal(udt, 5, 6);
								hours = (int)GetBitVal(udt, 10, 5);
								mday = (int)GetBitVal(udt, 15, 5);
								month = (int)GetBitVal(udt, 19, 4);
								year = (int)GetBitVal(udt, 28, 9) + 1900;
								dt = new tc.ClsDateTime();
								try
								{
									// The DateTime constructor throws for out-of-range fields,
									// such as month 0, and the catch then uses today's date.
									dt.dt = new System.DateTime(year, month, mday, hours, minutes, 0);
								}
								catch
								{
									dt.dt = System.DateTime.Today;
								}
								e.story[story].time = dt;
							}
							else
							{
								zWord = "";
								// Fallback skipping across words: with n = 1 and word "?abc" only
								// "abc" is kept, while a word no longer than n is wholly consumed
								// and n is reduced by its length.
								if (n == 0)
									zWord = rtf.CurWord;
								else
								{
									j = rtf.CurWord.Length;
									if (j <= n)
									{
										n -= j;
										continue;
									}
									else
									{
										zWord = rtf.CurWord.Substring(n);
										n = 0;
									}
								}

								if (type == 1)
									e.story[story].AuthorInit += zWord;
								else if (type == 2)
									e.story[story].author += zWord;
								else if (type == 3)
								{
									if (bFirstChar)
									{
										iGroup = rtf.GroupLevel;
										rtf.OutBuf = zWord;
										rtf.OutBufLen = rtf.OutBuf.Length;
										e.story[story].FontId = GetRtfFontId(rtf, ref rtf.group[rtf.GroupLevel]);
										rtf.OutBuf = "";
										rtf.OutBufLen = 0;
										bFirstChar = false;
									}

									if (e.story[story].text == null) e.story[story].text = "";
									if (False(group[rtf.GroupLevel].style & 8))
										e.story[story].text += zWord;
								}
							}
						}
					}
				}
			}

			// Empty or null comment text becomes one space, so a text group never leaves the story
			// empty.
			if (type == 3 && story > 0 && (e.story[story].text == null || e.story[story].text == ""))
				e.story[story].text = " ";
			// The text group ends the comment, so later text goes back to the main flow and not to
			// this story.
			if (type == 3) rtf.StoryId = 0;
			return true;
		}

		/// <summary>
		/// Any type other than 1 or 2 appends to text; C# string concatenation treats a null text
		/// as empty.
		/// </summary>
		private void AppendRtfCommentChar(int story, int type, string s)
		{
			if (type == 1)
				e.story[story].AuthorInit += s;
			else if (type == 2)
				e.story[story].author += s;
			else
				e.story[story].text += s;
		}

		/// <summary>
		/// Builds one equation. A new top-level ClsExp goes into e.TerExp, and every group from
		/// rtf.MathGroup to the current level gets its index as ExpId. Each structure control word
		/// then pushes a child through AddMathExp, which becomes rtf.exp. A group end below a
		/// node's RtfGroup pops back to its parent. Returns 0 at the end of the equation group, 1
		/// if reading fails, or a nonzero ProcessRtfControl result.
		/// </summary>
		internal int ReadRtfEquation(tc.ClsRtf rtf)
		{
			int i, j;
			int iRtfGroup;
			string zText;
			tc.StrRtfGroup[] group;

			iRtfGroup = 0;
			group = rtf.group;

			iRtfGroup = rtf.GroupLevel;

			// make room for inline eqn
			if (e.TotalExp == 0) e.TotalExp = 1;
			// Slot 0 of TerExp is never used. When full, the array grows to four more than needed
			// with length MaxExp+1, so index MaxExp is valid; for example, TotalExp 1 with MaxExp
			// 0 gives MaxExp 5 and 6 entries.
			if (e.TotalExp + 1 > e.MaxExp)
			{
				e.MaxExp = e.TotalExp + 4;
				if (e.TerExp == null)
					e.TerExp = new tc.ClsExp[e.MaxExp + 1];
				else
					e.TerExp = ReAlloc(e.TerExp, e.MaxExp + 1);
			}
			e.TerExp[e.TotalExp] = new tc.ClsExp();
			e.TerExp[e.TotalExp].type = 0;
			rtf.exp = e.TerExp[e.TotalExp];
			for (i = rtf.MathGroup; i <= iRtfGroup; i++)
			{
				group[i].ExpId = e.TotalExp;
			}
			e.TotalExp++;

			j = iRtfGroup;
			for (; ; )
			{
				if (!GetRtfWord(rtf)) return 1;
				if (rtf.GroupBegin)
				{
				}
				else if (rtf.GroupEnd)
				{
					// j is the equation's own group level; dropping below it ends the equation.
					if (rtf.GroupLevel < j)
					{
						break;
					}
					else if (rtf.GroupLevel < rtf.exp.RtfGroup && rtf.exp.parent != null)
						rtf.exp = rtf.exp.parent;
				}
				else if (rtf.IsControlWord)
				{
					iRtfGroup = rtf.GroupLevel;
					if (strcmpi(rtf.CurWord, "mr") == 0)
					{
						// A \mr run is a leaf: its node is added, filled with the group text and
						// popped at once, so later words attach to the enclosing node.
						AddMathExp(rtf, 1);
						zText = "";
						ReadRtfGroupText(rtf, out zText);
						rtf.exp.text = zText;
						// For a Greek font, each character from 128 to 255 is read as a byte in
						// that charset's code page. It is replaced only when MultiByteToWideChar
						// yields exactly one character. achar comes from the same string, so
						// indexes match zText.
						if (e.TerFont[rtf.exp.FontId].CharSet == GREEK_CHARSET)
						{
							int codepage;
							byte[] pb;
							string s;
							int charset, len;
							char[] achar;

							len = zText.Length;
							charset = e.TerFont[rtf.exp.FontId].CharSet;
							IsMbcsCharSet(charset, out codepage);

							if (charset == MAC_CHARSET) codepage = MAX_RTF_GROUPS;
							achar = rtf.exp.text.ToCharArray();
							for (i = 0; i < len; i++)
							{
								pb = new byte[1];
								pb[0] = (byte)zText[i];
								if (zText[i] >= 128 && zText[i] < 256 && MultiByteToWideChar(codepage, pb, out s) == 1)
								{
									achar[i] = s[0];
								}
							}
							rtf.exp.text = new string(achar);
						}
						rtf.exp = rtf.exp.parent;	// pop this op off the stack
					}
					else if (strcmpi(rtf.CurWord, "mf") == 0)
						AddMathExp(rtf, 2);
					else if (strcmpi(rtf.CurWord, "mnum") == 0)
						AddMathExp(rtf, 3);
					else if (strcmpi(rtf.CurWord, "mden") == 0)
						AddMathExp(rtf, 4);
					else if (strcmpi(rtf.CurWord, "mrad") == 0)
						AddMathExp(rtf, 5);
					else if (strcmpi(rtf.CurWord, "mdeg") == 0)
						AddMathExp(rtf, 6);
					else if (strcmpi(rtf.CurWord, "me") == 0)
						AddMathExp(rtf, 7);
					else if (strcmpi(rtf.CurWord, "mfunc") == 0)
						AddMathExp(rtf, 10);
					else if (strcmpi(rtf.CurWord, "mfname") == 0)
						AddMathExp(rtf, 11);
					else if (strcmpi(rtf.CurWord, "md") == 0)
						AddMathExp(rtf, 12);
					else if (strcmpi(rtf.CurWord, "mssup") == 0)
						AddMathExp(rtf, 8);
					else if (strcmpi(rtf.CurWord, "msup") == 0)
						AddMathExp(rtf, 9);
					else if (strcmpi(rtf.CurWord, "mssub") == 0)
						AddMathExp(rtf, 13);
					else if (strcmpi(rtf.CurWord, "msub") == 0)
						AddMathExp(rtf, 14);
					else if (strcmpi(rtf.CurWord, "mnary") == 0)
						AddMathExp(rtf, 15);
					else if (strcmpi(rtf.CurWord, "mdeghide") == 0)
					{
						zText = "";
						ReadRtfGroupText(rtf, out zText);
						// These property groups only set flag bits on the current node: bit 1 for
						// \mdeghide "on", bit 2 for \mgrow "on" and bit 4 for \mtype "noBar".
						if (strcmpi(zText, "on") == 0) rtf.exp.flags |= 1;
					}
					else if (strcmpi(rtf.CurWord, "mgrow") == 0)
					{
						zText = "";
						ReadRtfGroupText(rtf, out zText);
						if (strcmpi(zText, "on") == 0) rtf.exp.flags |= 2;
					}
					else if (strcmpi(rtf.CurWord, "mtype") == 0)
					{
						zText = "";
						ReadRtfGroupText(rtf, out zText);
						if (strcmpi(zText, "noBar") == 0) rtf.exp.flags |= 4;
					}
					else if (strcmpi(rtf.CurWord, "mchr") == 0)
					{
						zText = "";
						ReadRtfGroupText(rtf, out zText);
						// One specific two-character value is mapped to the summation sign; any
						// other non-empty value uses its first character as the mark.
						if (zText.Length == 2 && zText[0] == 162 && zText[1] == 178)
							rtf.exp.mark = '∑';
						else if (zText.Length > 0)
							rtf.exp.mark = zText[0];
					}
					else
					{
						int iRet;
						// Other control words go to the general control handler; a nonzero result
						// stops the equation and is passed up.
						iRet = ProcessRtfControl(rtf);
						if (iRet != 0)
							return iRet;
					}
				}
				else
				{
					// Plain text outside \mr becomes a one-word leaf of type 1 under the current
					// node.
					AddMathExp(rtf, 1);
					rtf.exp.text = rtf.CurWord;
					rtf.exp = rtf.exp.parent;	// pop this on the stack
				}
			}
			return 0;
		}

		/// <summary>
		/// Appends a child to the current rtf.exp, which must not be null. The child takes its font
		/// from the current group and records the group level, which ReadRtfEquation uses to pop
		/// it. It then becomes the current node. The child array grows by four with length
		/// MaxExpCount+1, and null is returned only if that array is still null.
		/// </summary>
		internal tc.ClsExp AddMathExp(tc.ClsRtf rtf, int type)
		{
			tc.ClsExp exp = null;
			tc.ClsExp pexp;
			tc.StrRtfGroup[] group;
			int iRtfGroup;

			pexp = rtf.exp;
			group = rtf.group;
			iRtfGroup = rtf.GroupLevel;
			if (pexp.ExpCount + 1 > pexp.MaxExpCount)
			{
				pexp.MaxExpCount = pexp.ExpCount + 4;
				if (pexp.exp == null)
					pexp.exp = new tc.ClsExp[pexp.MaxExpCount + 1];
				else
					pexp.exp = ReAlloc(pexp.exp, pexp.MaxExpCount + 1);
			}
			if (pexp.exp == null) // memory failure
				return null;
			else
			{
				exp = pexp.exp[pexp.ExpCount] = new tc.ClsExp();
				exp.type = type;
				exp.parent = pexp;
				exp.FontId = GetRtfFontId(rtf, ref group[iRtfGroup]);
				exp.RtfGroup = iRtfGroup;
				pexp.ExpCount++;
				rtf.exp = exp;
				return exp;
			}
		}

		/// <summary>
		/// Matches each control word case-insensitively against the first 12 names in e.RtfInfo.
		/// The group text goes into the same index of e.pRtfInfo, and a later repeat overwrites it.
		/// Other control words and plain text are ignored.
		/// </summary>
		internal int ReadRtfInfo(tc.ClsRtf rtf)
		{
			int i, j;
			int group;

			i = -1;
			group = 0;

			group = rtf.GroupLevel;
			for (; ; )
			{
				if (!GetRtfWord(rtf)) return 1;
				if (rtf.GroupBegin)
				{
				}
				else if (rtf.GroupEnd)
				{
					if (rtf.GroupLevel < group)
					{
						break;
					}
				}
				else if (rtf.IsControlWord)
				{
					for (j = 0; j < 12; j++)
						if (strcmpi(e.RtfInfo[j], rtf.CurWord) == 0) break;
					if (j == 12)
						continue;
					i = j;
					e.pRtfInfo[i] = null;
					string str;
					ReadRtfGroupText(rtf, out str);
					e.pRtfInfo[i] = str;
				}
			}
			return 0;
		}

		/// <summary>
		/// Each \propname allocates a new user property. The following \proptype, \staticval and
		/// \linkval fill that latest entry. Before the first \propname, i is -1, so those words are
		/// ignored.
		/// </summary>
		internal int ReadRtfUserProps(tc.ClsRtf rtf)
		{
			int i;
			int group;
			string str;

			i = -1;
			group = 0;
			str = "";

			group = rtf.GroupLevel;
			for (; ; )
			{
				if (!GetRtfWord(rtf)) return 1;
				if (rtf.GroupBegin)
				{
				}
				else if (rtf.GroupEnd)
				{
					if (rtf.GroupLevel < group)
					{
						break;
					}
				}
				else if (rtf.IsControlWord)
				{
					if (strcmpi(rtf.CurWord, "propname") == 0)
					{
						i = AllocUserProp();
						ReadRtfGroupText(rtf, out str);
						e.UserProp[i].name = str;
					}
					else if (strcmpi(rtf.CurWord, "proptype") == 0 && i >= 0)
						e.UserProp[i].type = rtf.IntParam;
					else if (strcmpi(rtf.CurWord, "staticval") == 0 && i >= 0)
					{
						ReadRtfGroupText(rtf, out str);
						e.UserProp[i].StaticVal = str;
					}
					else if (strcmpi(rtf.CurWord, "linkval") == 0 && i >= 0)
					{
						ReadRtfGroupText(rtf, out str);
						e.UserProp[i].LinkVal = str;
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// Maps the RTF reviewer table to reviewer slots. Each subgroup is one entry, and k counts
		/// them from 0, so an entry's position becomes its reviewer's RtfId. For example,
		/// {Unknown;}{Editor;} matches or creates a reviewer with name "" and id 0, and then
		/// "Editor" with id 1.
		/// </summary>
		internal bool ReadRtfReviewers(tc.ClsRtf rtf)
		{
			int i, j, k;
			int group;
			int curGroup;
			string name;
			group = 0;
			curGroup = 0;
			name = "";

			curGroup = group = rtf.GroupLevel;
			for (i = 0; i < e.TotalReviewers; i++)
			{
				// Existing reviewers first get an RtfId: -1 when both the RtfInput and TerFlags8
				// conditions hold, otherwise their own index.
				if (e.RtfInput >= 2 && True(e.TerFlags8 & 0x4000000))
					// doc history changes are not related to this file
					e.reviewer[i].RtfId = -1;
				else
					e.reviewer[i].RtfId = i;
			}
			k = -1;
			for (; ; )
			{
				if (!GetRtfWord(rtf)) return false;
				if (rtf.GroupBegin)
				{
					curGroup = rtf.GroupLevel;
					k++;
					name = "";
				}
				else if (rtf.GroupEnd)
				{
					if (rtf.GroupLevel < group)
					{
						break;
					}
					else if (rtf.GroupLevel < curGroup)
					{
						// On closing an entry, one trailing ';' is removed and "unknown" becomes
						// an empty name. The name is matched case-insensitively to an existing
						// reviewer, or a new slot is taken from trk.
						if (k < 0) continue;
						j = name.Length;
						if (j > 0 && name[j - 1] == ';')
							name = name.Substring(0, j - 1);
						if (string.Compare(name, "unknown", true) == 0)
							name = "";
						for (i = 0; i < e.TotalReviewers; i++)
							if (string.Compare(e.reviewer[i].name, name, true) == 0) break;
						if (i == e.TotalReviewers)
						{
							i = trk.GetReviewerSlot(name);
							e.reviewer[i].name = name;
						}
						e.reviewer[i].RtfId = k;
						continue;
					}
				}
				// Only plain words build the name; control words inside an entry add nothing.
				if (!rtf.GroupBegin && !rtf.IsControlWord)
					name += rtf.CurWord;
			}
			return true;
		}

		// this function takes a string of 8-bit mbcs characters and returns their 16-bit unicode
		// representation, using the code page of the group's character set. It returns false for
		// a symbol font or when the text contains characters above 255.
		internal bool RtfTextToUnicode(tc.ClsRtf rtf, string text, out string UniText, ref tc.StrRtfGroup pGroup)
		{
			int i, j, k, codepage;
			bool bdbcs, bval;
			byte[] pb;
			ushort sval;
			int achar, schar;

			rtf.HasIncompleteAsianChar = false;

			// The double-byte charset is used only when a double-byte typeface is named and
			// CharType is 3.
			if (pGroup.TypeFaceDB != null && pGroup.TypeFaceDB.Length > 0 && pGroup.CharType == 3)
				k = pGroup.CharSetDB;
			else
				k = pGroup.CharSet;

			UniText = "";
			if (k == SYMBOL_CHARSET)
			{
				UniText = text;
				return false;
			}

			bdbcs = IsMbcsCharSet(k, out codepage);

			if (k == MAC_CHARSET)
				codepage = MAX_RTF_GROUPS;
			j = text.Length;
			pb = new byte[j];
			for (i = 0; i < j; i++)
			{
				sval = text[i];
				// Any character above 255 stops the conversion with a false result and an empty
				// UniText.
				if (sval > 255) return false;
				pb[i] = (byte)sval;
			}

			// schar keeps the last input character, so a '?' at the end of the output can be told
			// apart from a real '?' in the input.
			if (j > 0)
				schar = text[j - 1];
			else
				schar = 0;

			bval = True(MultiByteToWideChar(codepage, pb, out UniText));

			// double check for Asian lead trail bytes
			if ((k == GB2312_CHARSET
				|| k == CHINESEBIG5_CHARSET
				|| k == SHIFTJIS_CHARSET
				|| k == HANGUL_CHARSET)
				&& UniText.Length > 0)
			{
				j = UniText.Length;
				achar = UniText[j - 1];
				if (achar == 0)
				{
					UniText = UniText.Substring(0, j - 1);
					rtf.HasIncompleteAsianChar = true;
				}
				else if (UniText[j - 1] == '?' && achar != schar)
				{
					UniText = UniText.Substring(0, j - 1);
					rtf.HasIncompleteAsianChar = true;
				}
			}

			return bval;
		}

		/// <summary>
		/// Writes rtf.TagId into the first ctid entry of the line, between OpenCtid and CloseCtid,
		/// and then clears it so it applies once. An empty line returns early and keeps TagId for a
		/// later line.
		/// </summary>
		internal bool ApplyRtfTagId(tc.ClsRtf rtf, int InsLine)
		{
			ushort[] pCtid;

			if (e.text[InsLine].len == 0) return true;
			pCtid = OpenCtid(InsLine);
			pCtid[0] = (ushort)rtf.TagId;
			CloseCtid(InsLine);
			rtf.TagId = 0;
			return true;
		}

		/// <summary>
		/// Picks the paragraph frame for a line and stores the result in group.ParaFID and
		/// e.RtfParaFID. Shape groups get frame flags from their wrap type and a frame rectangle
		/// copied from the shape. A new ParaFrame slot is taken only when no frame is current.
		/// rtf.flags2 bit 128 is cleared on entry and set again only when a slot is filled.
		/// </summary>
		internal bool SetRtfParaFID(int line, ref tc.StrRtfGroup group)
		{
			int i, k;
			int orgx;
			bool bXPositioned;
			int RtfParaFID;
			tc.StrRtfParaFrameInfo info;
			bool bNewFrame;
			char[] achar;
			double PprWidth;
			int Wdth;

			orgx = 0;
			bXPositioned = false;
			RtfParaFID = e.RtfParaFID;

			tc.ClsRtf rtf = group.rtf;
			tc.ResetUintFlag(ref rtf.flags2, 128);

			// ignore BROKEN TEXT BOXES
			if (False(group.gflags2 & 1))
			{
				// Groups with gflags bit 256 or 0x800000 carry a shape, and its WrapType decides
				// which frame flag bits are set or reset.
				if (True(group.gflags & 256) || True(group.gflags & 0x800000))
				{
					switch (group.shape.WrapType)
					{
						case 1:
							group.FrmFlags |= 8192;
							break;
						case 3:
							group.FrmFlags |= 16384;
							break;
						case 5:
							if (group.shape.type != 202)
								group.FrmFlags |= 16384;
							else
								tc.ResetUintFlag(ref group.FrmFlags, DSEG_CLOSE);
							break;
						default:
							tc.ResetUintFlag(ref group.FrmFlags, DSEG_CLOSE);
							break;
					}

					if ((group.shape.WrapType == 3 || group.shape.WrapType == 5)
						&& False(group.FrmFlags & PARA_FRAME_OBJECT))
					{
						group.gflags |= 1;
						group.FrmFlags |= 128;
						group.FrmFlags |= 131072;
						if ((group.shape.WrapType == 3 || group.shape.WrapType == 5)
							&& group.shape.ZOrder == 0)
						{
							group.ParaFrameInfo.ZOrder = group.shape.ZOrder = (-1);
						}
					}

					group.FrmFlags |= 2;

					if (True(group.gflags & 0x800000))
					{
						group.ParaFrameInfo = new tc.StrRtfParaFrameInfo();
						group.ParaFrameInfo.x = group.shape.x;

						// set the xpos of the page in case some methid wants to shift the xpos for col 2
						// this is a total hack, but it works
						k = group.HPageGroup;
						rtf.group[k].ParaFrameInfo.x = group.shape.x;

						group.ParaFrameInfo.y = group.shape.y;
						group.ParaFrameInfo.width = group.shape.width;
						group.ParaFrameInfo.height = group.shape.height;
						group.ParaFrameInfo.ZOrder = group.shape.ZOrder;
						group.ParaFrameInfo.DistFromTextLeft = group.shape.DistFromTextLeft;
						group.ParaFrameInfo.DistFromTextRight = group.shape.DistFromTextRight;
						group.ParaFrameInfo.DistFromTextTop = group.shape.DistFromTextTop;
						group.ParaFrameInfo.DistFromTextBot = group.shape.DistFromTextBot;
					}
				}
				else if (True(group.FrmFlags & PARA_FRAME_OBJECT))
					group.FrmFlags |= 16384;

				if (True(group.FrmFlags & 2) && RtfParaFID == 0)
					rtf.flags |= 4096;

				info = group.ParaFrameInfo;

				if (True(group.FrmFlags & 2) && False(group.gflags & 1))
				{
					// extend para frame paper to right margin
					PprWidth = rtf.sect.PprWidth;
					if (!rtf.sect.IsPortrait) PprWidth = System.Math.Max(rtf.sect.PprWidth, rtf.sect.PprHeight);
					PprWidth = PprWidth - rtf.sect.LeftMargin - rtf.sect.RightMargin;
					Wdth = InchesToTwips(PprWidth);

					// use hpos of horizontal page
					if (True(group.FrmFlags & 1)
						|| True(group.shape.FrmFlags & 1))
					{
						if (True(group.shape.FrmFlags & 1))
							group.FrmFlags |= 1;

						k = rtf.GroupLevel;
						i = rtf.group[k].HPageGroup;
						orgx = rtf.group[i].ParaFrameInfo.x;
						bXPositioned = true;
						info.x = rtf.group[i].ParaFrameInfo.x - InchesToTwips(rtf.sect.LeftMargin);
					}
					// A frame with no width gets the full usable width when bit 4 or 8 is set.
					// Otherwise it reaches from x to the right margin edge. It is never narrower
					// than 360, and bit 16 marks the width as computed.
					if (info.width == 0 && False(group.FrmFlags & 256))
					{
						if (True(group.FrmFlags & 12))
							info.width = Wdth;
						else
							info.width = Wdth + InchesToTwips(rtf.sect.RightMargin) - info.x;

						if (info.width < 360)
							info.width = 360;
						group.FrmFlags |= 16;
					}
					if (True(group.FrmFlags & 12))
					{
						// The frame is placed against the right side of the usable width and
						// halved for center. For example, Wdth 9360 and width 3000 give x 6360, or
						// 3180 when centered.
						info.x = Wdth - info.width;
						if (info.width <= 0)
							info.x = Wdth;

						// adjust for center alignment
						if (True(group.FrmFlags & 8))
							info.x /= 2;
					}
				}

				// New frame geometry is taken only when it differs or rtf.flags bit 64 forces it,
				// and only if no initial frame is set or this is the first line.
				if ((!IsSameRtfParaFrame(info, e.RtfParaFrameInfo) || True(rtf.flags & 64))
					&& (rtf.InitialParaFID == 0 || line == rtf.FirstLine))
				{
					e.RtfParaFID = 0;
					rtf.InitialParaFID = 0;
					e.PrevRtfParaFrameInfo = e.RtfParaFrameInfo;
					e.RtfParaFrameInfo = info;
					rtf.flags = tc.ResetUintFlag(ref rtf.flags, 64);
				}

				// apply to next line only
				if (False(group.FrmFlags & 2)) e.RtfParaFID = 0;

				// A slot is taken only when no frame is current, so following lines with the same
				// geometry share one ParaFrame.
				if (False(e.RtfParaFID) && True(group.FrmFlags & 2))
				{
					e.RtfParaFID = GetParaFrameSlot();
					if (e.RtfParaFID > 0)
					{
						e.ParaFrame[e.RtfParaFID].InUse = true;
						e.ParaFrame[e.RtfParaFID].x = e.RtfParaFrameInfo.x;
						e.ParaFrame[e.RtfParaFID].OrgX = bXPositioned ? orgx : e.RtfParaFrameInfo.x;
						e.ParaFrame[e.RtfParaFID].GroupX = e.RtfParaFrameInfo.x;
						e.ParaFrame[e.RtfParaFID].ParaY = e.RtfParaFrameInfo.y;
						e.ParaFrame[e.RtfParaFID].GroupY = e.RtfParaFrameInfo.y;
						e.ParaFrame[e.RtfParaFID].OrgY = e.RtfParaFrameInfo.y;
						e.ParaFrame[e.RtfParaFID].width = e.RtfParaFrameInfo.width;
						e.ParaFrame[e.RtfParaFID].height = e.RtfParaFrameInfo.height;
						e.ParaFrame[e.RtfParaFID].MinHeight = e.RtfParaFrameInfo.height;
						e.ParaFrame[e.RtfParaFID].ZOrder = e.RtfParaFrameInfo.ZOrder;
						e.ParaFrame[e.RtfParaFID].DistFromTextLeft = e.RtfParaFrameInfo.DistFromTextLeft;
						e.ParaFrame[e.RtfParaFID].DistFromTextRight = e.RtfParaFrameInfo.DistFromTextRight;
						e.ParaFrame[e.RtfParaFID].DistFromTextTop = e.RtfParaFrameInfo.DistFromTextTop;
						e.ParaFrame[e.RtfParaFID].DistFromTextBot = e.RtfParaFrameInfo.DistFromTextBot;

						e.ParaFrame[e.RtfParaFID].BackColor = Color.White;

						e.ParaFrame[e.RtfParaFID].flags = group.FrmFlags;
						e.ParaFrame[e.RtfParaFID].flags2 = group.FrmFlags2;
						e.ParaFrame[e.RtfParaFID].TextLine = line;

						e.ParaFrame[e.RtfParaFID].LineColor = Color.Black;
						e.ParaFrame[e.RtfParaFID].TextAngle = group.TextAngle;

						if (True(group.gflags & 0x800001))
						{
							// Text box margins use -1 for unset, which becomes 0; frames without
							// bit 128 get zero margins.
							if ( True(e.ParaFrame[e.RtfParaFID].flags & 128) )
							{
								e.ParaFrame[e.RtfParaFID].margin = (group.TextBoxMargin == -1) ? 0 : group.TextBoxMargin;
								e.ParaFrame[e.RtfParaFID].TopMarg = (group.TextBoxTopMarg == -1) ? 0 : group.TextBoxTopMarg;
								e.ParaFrame[e.RtfParaFID].BotMarg = (group.TextBoxBotMarg == -1) ? 0 : group.TextBoxBotMarg;
							}
							else
							{
								e.ParaFrame[e.RtfParaFID].margin = 0;
								e.ParaFrame[e.RtfParaFID].TopMarg = 0;
								e.ParaFrame[e.RtfParaFID].BotMarg = 0;
							}
						}
						else
						{
							e.ParaFrame[e.RtfParaFID].margin = group.BorderMargin;
						}

						if (True(group.gflags & 0x800000))
						{
							e.ParaFrame[e.RtfParaFID].flags |= group.shape.FrmFlags;
							e.ParaFrame[e.RtfParaFID].flags2 |= group.shape.FrmFlags2;
							e.ParaFrame[e.RtfParaFID].LineWdth = group.shape.LineWdth;
							e.ParaFrame[e.RtfParaFID].LineColor = group.shape.LineColor;
							e.ParaFrame[e.RtfParaFID].BackColor = group.shape.BackColor;
							e.ParaFrame[e.RtfParaFID].FillOpacity = group.shape.FillOpacity;
							e.ParaFrame[e.RtfParaFID].LineOpacity = group.shape.LineOpacity;
							e.ParaFrame[e.RtfParaFID].FillPattern = group.shape.FillPattern;
						}

						rtf.flags2 |= 128;
					}
				}
			}

			// move out of the para frame
			group.ParaFID = e.RtfParaFID;

			// if this is a paradoc that is not the first para in a cell
			// and this is not a text box where the cell is specified
			if (e.RtfCurCellId > 0)
			{
				// Inside a table cell, the frame is dropped when the previous line is a non-empty
				// cell line outside any frame whose first character is not 18, unless the frame
				// holds a picture.
				bNewFrame = false;
				if (line > 0 && e.text[line - 1].cid > 0
					&& e.text[line - 1].fid == 0 && e.text[line - 1].len > 0)
				{
					achar = e.text[line - 1].txt;
					if (achar[0] != 18)
						bNewFrame = true;
				}
				if (bNewFrame && e.ParaFrame[e.RtfParaFID].pict == 0)
				{
					group.ParaFID = e.RtfParaFID = 0;
				}
			}

			// Paragraph flag bit 64 also drops any current frame for this line.
			if (e.RtfParaFID > 0 && True(group.pflags & 64))
			{
				group.ParaFID = e.RtfParaFID = 0;
			}

			return true;
		}
		#endregion
	}

}
