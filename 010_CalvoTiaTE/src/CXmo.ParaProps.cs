/*
 * Writes one paragraph's formatting as a WordprocessingML w:pPr block: frame position, style
 * reference, numbering, outline level, justification, keep and widow flags, borders, shading,
 * spacing, indents, text alignment, bidi, tabs, paragraph-mark run properties and section
 * properties. Most blocks are gated by bits in mask. FlattenXmlOneStyle builds a merged style
 * record by walking the BasedOn chain through ApplyXmlStyles. WriteXmlParaProps compares the
 * paragraph against that record to decide which values must be written explicitly. ApplyXmlStyles
 * marks visited styles with bit 16 in the shared e.StyleId table, so that bit is cleared across
 * all styles before each walk.
 */
using System;

namespace CalvoTia.TE
{
	internal partial class CXmo : COp
	{
		/// <summary>
		/// Always returns true. Elements appear in the order of the blocks below. A ParaId of -1
		/// takes the style-definition paths (outline level taken from the style), while ParaId
		/// &gt;= 0 takes the paragraph paths that compare against the flattened style. WriteDefault
		/// forces values to be written even when they equal their defaults.
		/// </summary>
		internal bool WriteXmlParaProps(tc.ClsRtfOut rtf, int ParaId,
			tc.StrPfmt para, uint mask, uint mask2, bool TrackChangePara, bool WriteDefault,
			int ParaFID, int ParaFont, int EndLine, int sect)
		{
			string s, t, v;

			// Stays -1 unless the paragraph has a style; the spacing and indent blocks compare
			// against sty only when sid >= 0.
			int sid = -1;
			// Set when the numbering branch has already written w:outlineLvl, so the later style
			// outline block does not write it a second time.
			bool NeedLvl = false;

			tc.StrStyleId sty;
			sty = new tc.StrStyleId();
			bool HasStyleRTL = false;

			// With nothing masked, it returns before w:pPr is opened, so no empty element is
			// produced.
			if (mask == 0)
				return true;

			// sty becomes the style merged with its ancestors. HasStyleRTL is true when that
			// merged style sets the flow bit 65536 with flow 2, and it drives the w:bidi override
			// near the end.
			if (ParaId >= 0 && para.StyId >= 0)
			{
				FlattenXmlOneStyle(rtf, ref sty, para.StyId, -1);
				if (True(sty.ParaMask & 65536) && sty.ParaFlow == 2)
					HasStyleRTL = true;
			}

			// Opened here and closed by the final CloseXmlBlock; everything below is nested inside
			// it.
			OpenXmlBlock(rtf, "w:pPr", true);
			if (ParaFID > 0 && (e.ParaFrame[ParaFID].ShapeType == 0) &&
					False(e.ParaFrame[ParaFID].flags & PARA_FRAME_OBJECT))
			{
				// Starts w:framePr; the following calls add attributes with a final false
				// argument, and the empty call with true ends the tag.
				WriteXmlTagStr(rtf, "w:framePr", "", "", false);
				WriteXmlTagInt(rtf, "", "w:w",
					e.ParaFrame[ParaFID].width, false);
				WriteXmlTagInt(rtf, "", "w:h",
					e.ParaFrame[ParaFID].height, false);

				v = "margin";
				WriteXmlTagStr(rtf, "", "w:hAnchor", v, false);

				// Flag 32 wins over 64 when both are set; neither gives "text".
				v = "text";
				if (True(e.ParaFrame[ParaFID].flags & 32))
					v = "page";
				else if (True(e.ParaFrame[ParaFID].flags & 64))
					v = "margin";
				WriteXmlTagStr(rtf, "", "w:vAnchor", v, false);

				// The center flag (8) wins over right (4), and either goes to w:xAlign; only when
				// neither is set is the absolute w:x written, so x and xAlign never both appear.
				v = "";
				if (True(e.ParaFrame[ParaFID].flags & 8))
					v = "center";
				else if (True(e.ParaFrame[ParaFID].flags & 4))
					v = "right";
				else
					WriteXmlTagInt(rtf, "", "w:x",
						e.ParaFrame[ParaFID].x, false);
				if (v.Length > 0)
					WriteXmlTagStr(rtf, "", "w:xAlign", v, false);

				// Same scheme vertically: 33554432 gives center, flags2 bit 16 gives bottom, and
				// otherwise ParaY is written as w:y.
				v = "";
				if (True(e.ParaFrame[ParaFID].flags & 33554432))
					v = "center";
				else if (True(e.ParaFrame[ParaFID].flags2 & 16))
					v = "bottom";
				else
                    WriteXmlTagInt(rtf, "", "w:y",
                        e.ParaFrame[ParaFID].ParaY, false);
				if (v.Length > 0)
					WriteXmlTagStr(rtf, "", "w:yAlign", v, false);

				// The single w:hSpace value is the average of both side distances, truncated: 181
				// and 120 give 301 / 2 = 150.
				WriteXmlTagInt(rtf, "", "w:hSpace",
					(e.ParaFrame[ParaFID].DistFromTextLeft +
					e.ParaFrame[ParaFID].DistFromTextRight) / 2, false);

				// Checked in order, so notBeside beats through, which beats tight; with no flag
				// set the wrap is "around".
				v = "around";
				if (True(e.ParaFrame[ParaFID].flags & 8192))
					v = "notBeside";
				else if (True(e.ParaFrame[ParaFID].flags & 16384))
					v = "through";
				else if (True(e.ParaFrame[ParaFID].flags2 & 16777216))
					v = "tight";
				WriteXmlTagStr(rtf, "", "w:wrap", v, false);

				WriteXmlTagStr(rtf, "", "", "", true);
			}

			// sid is set here, enabling the style comparisons in the spacing and indent blocks.
			if (ParaId >= 0 && para.StyId >= 0)
			{
				sid = para.StyId;
				t = MakeXmlStyleId(rtf, para.StyId);
				WriteXmlTagStr(rtf, "w:pStyle", "w:val", t, true);
			}
			// 16387 is bits 1, 2 and 16384; in ApplyXmlStyles bits 1 and 2 carry the list (RtfLs)
			// and level (lvl).
			if (True(mask & 16387u))
			{
				int BltId = para.BltId;
				if (BltId > 0)
				{
					// numPr is skipped when the paragraph's style already sets numbering with the
					// same BltId, because the style supplies it.
					bool Write = true;
					if (ParaId >= 0)
					{
						sid = para.StyId;
						if (sid > 0 && sid < e.TotalSID &&
							True(e.StyleId[sid].ParaMask & 16387) &&
							e.StyleId[sid].BltId == BltId)
						{
							Write = false;
						}
					}

					if (Write && OpenXmlBlock(rtf, "w:numPr", true))
					{
						// Bullets with a list override use its numId and level. Otherwise a numId
						// is made as TotalListOr + BltId at level 0, e.g. 5 + 3 = 8.
						if (e.TerBlt[BltId].ls > 0)
						{
							WriteXmlTagInt(rtf, "w:ilvl", "w:val", e.TerBlt[BltId].lvl, true);
							WriteXmlTagInt(rtf, "w:numId", "w:val", e.TerBlt[BltId].ls, true);
						}
						else
						{
							WriteXmlTagInt(rtf, "w:ilvl", "w:val", 0, true);
							WriteXmlTagInt(rtf, "w:numId", "w:val", e.TotalListOr + BltId, true);
						}
						CloseXmlBlock(rtf, "w:numPr");
					}
					// In a style definition, the style's outline level is written next to its
					// numbering, and NeedLvl blocks the later duplicate.
					if (ParaId == -1)
					{
						int LvlSid = para.StyId;
						if (LvlSid >= 0 &&
								True(e.StyleId[LvlSid].ParaMask & 4) &&
								e.StyleId[LvlSid].OutlineLevel >= 0)
						{
							WriteXmlTagInt(rtf, "w:outlineLvl", "w:val", e.StyleId[LvlSid].OutlineLevel, true);
							NeedLvl = true;
						}
					}
				}
				else
				{
					if (True(mask & 1u) && e.TerBlt[BltId].ls == 0)
						WriteXmlTagInt(rtf, "w:numId", "w:val", e.TerBlt[BltId].ls, true);
					if (True(mask & 2u) && e.TerBlt[BltId].lvl == 0)
						WriteXmlTagInt(rtf, "w:ilvl", "w:val", e.TerBlt[BltId].lvl, true);
				}
			}

			// Style definitions without numbering still get their outline level here.
			if (ParaId == -1 && !NeedLvl)
			{
				int LvlSid = para.StyId;
				if (LvlSid >= 0 &&
						True(e.StyleId[LvlSid].ParaMask & 4) &&
						e.StyleId[LvlSid].OutlineLevel >= 0)
				{
					WriteXmlTagInt(rtf, "w:outlineLvl", "w:val", e.StyleId[LvlSid].OutlineLevel, true);
				}
			}

			// A negative outline level is written as 9, so -1 becomes w:outlineLvl 9.
			if (ParaId >= 0 && True(mask & 4u))
			{
				WriteXmlTagInt(rtf, "w:outlineLvl", "w:val",
					(para.OutlineLevel < 0) ? 9 : para.OutlineLevel,
					true);
			}

			// A paragraph with no bullet whose style carries one gets numId 0, which in
			// WordprocessingML removes the numbering inherited from the style.
			if (para.BltId == 0 && ParaId >= 0 && para.StyId >= 0)
			{
				int BltId = e.StyleId[para.StyId].BltId;
				if (BltId > 0)
				{
					if (OpenXmlBlock(rtf, "w:numPr", true))
					{
						WriteXmlTagInt(rtf, "w:ilvl", "w:val", 0, true);
						WriteXmlTagInt(rtf, "w:numId", "w:val", 0, true);
						CloseXmlBlock(rtf, "w:numPr");
					}
				}
			}

			if (True(mask & 8u) || True(mask & 65536u))
			{
				// For right-to-left paragraphs (flow 2) the left/right meaning swaps: flag 2
				// yields "left" there and "right" in left-to-right text.
				bool IsRight = false;
				if (True(mask & 65536u) && para.flow == 2)
					IsRight = true;

				s = "";
				if (IsRight)
					s = "right";
				// Center (1) wins over justify (2048); justify becomes "distribute" when 2097152
				// is also set, otherwise "both".
				if (True(para.flags & 1))
					s = "center";
				else if (True(para.flags & 2048))
				{
					if (True(para.flags & 2097152))
						s = "distribute";
					else
						s = "both";
				}
				else
				{
					if (IsRight)
					{
						if (True(para.flags & 2))
							s = "left";
						else if (WriteDefault)
							s = "right";
					}
					else
					{
						if (True(para.flags & 2))
							s = "right";
						else
						{
							// Without WriteDefault, "left" is written only when the style sets
							// alignment bits (2051 = 2048|2|1), so it overrides the style's
							// alignment.
							if (WriteDefault)
								s = "left";
							else if (ParaId >= 0 && para.StyId >= 0)
							{
								if (True(sty.ParaFlags & 2051))
									s = "left";
							}
						}
					}
				}
				if (s.Length > 0)
					WriteXmlTagStr(rtf, "w:jc", "w:val", s, true);
			}
			// With WriteDefault the boolean is written even when false; otherwise only a set flag
			// is written. The next blocks follow the same rule.
			if (True(mask & 16u))
			{
				if (WriteDefault || True(para.flags & 16384))
					WriteXmlTagBool(rtf, "w:keepLines", "w:val",
						True(para.flags & 16384), true);
			}
			if (True(mask & 32u))
			{
				if (WriteDefault || True(para.flags & 32768))
					WriteXmlTagBool(rtf, "w:keepNext", "w:val",
						True(para.flags & 32768), true);
			}
			if (True(mask & 64u))
			{
				if (WriteDefault || True(para.pflags & 32))
					WriteXmlTagBool(rtf, "w:widowControl", "w:val",
						True(para.pflags & 32), true);
			}
			if (True(mask & 131072u))
			{
				if (WriteDefault || True(para.flags & 1048576))
					WriteXmlTagBool(rtf, "w:contextualSpacing", "w:val",
						True(para.flags & 1048576), true);
			}
			if (True(mask & 128u))
			{
				// The second branch writes pageBreakBefore even when false, if the paragraph's own
				// mask has bit 128, so it can override a style.
				if (WriteDefault || True(para.pflags & 64))
					WriteXmlTagBool(rtf, "w:pageBreakBefore", "w:val",
						True(para.pflags & 64), true);
				else if (ParaId >= 0 && True(para.mask & 128))
					WriteXmlTagBool(rtf, "w:pageBreakBefore", "w:val",
						True(para.pflags & 64), true); //force
			}
			if (True(mask & 256u))
			{
				if (WriteDefault || True(para.flags & PARA_BOX))
				{
					// Line type: 256 gives double, and 512 without 256 gives thick. Size: 512
					// gives 12, both bits give 18, and otherwise no w:sz is written. Example:
					// flags 256|512 give "double" with sz 18.
					s = "single";
					if (True(para.flags & 256))
						s = "double";

					int n = -1;
					if (True(para.flags & 512) &&
							False(para.flags & 256))
						s = "thick";

					t = GetXmlHexColorStr(rtf, para.BorderColor, tc.CLR_AUTO);
					if (True(para.flags & 512))
						n = 12;
					if (True(para.flags & 256) &&
							True(para.flags & 512))
						n = 18;

					if (OpenXmlBlock(rtf, "w:pBdr", true))
					{
						// A side is emitted only when its flags bit is set (left 64, right 128,
						// top 16, bottom 32, between 65536). The matching mask2 bit (1, 2, 4, 8,
						// 16) chooses the line type or "none".
						if (True(para.flags & 64))
						{
							if (True(mask2 & 1u))
								WriteXmlTagStr(rtf, "w:left", "w:val", s, false);
							else
								WriteXmlTagStr(rtf, "w:left", "w:val", "none", false);
							if (n >= 0)
								WriteXmlTagInt(rtf, null, "w:sz",
									n, false);
							WriteXmlTagStr(rtf, null, "w:space",
								TwipsToPointsDec(para.BorderSpaceLeft), false);
							WriteXmlTagStr(rtf, null, "w:color", t, true);
						}
						if (True(para.flags & 128))
						{
							if (True(mask2 & 2u))
								WriteXmlTagStr(rtf, "w:right", "w:val", s, false);
							else
								WriteXmlTagStr(rtf, "w:right", "w:val", "none", false);
							if (n >= 0)
								WriteXmlTagInt(rtf, null, "w:sz",
									n, false);
							WriteXmlTagStr(rtf, null, "w:space",
								TwipsToPointsDec(para.BorderSpaceRight), false);
							WriteXmlTagStr(rtf, null, "w:color", t, true);
						}
						if (True(para.flags & 16))
						{
							if (True(mask2 & 4u))
								WriteXmlTagStr(rtf, "w:top", "w:val", s, false);
							else
								WriteXmlTagStr(rtf, "w:top", "w:val", "none", false);
							if (n >= 0)
								WriteXmlTagInt(rtf, null, "w:sz",
									n, false);
							WriteXmlTagStr(rtf, null, "w:space",
								TwipsToPointsDec(para.BorderSpaceTop), false);
							WriteXmlTagStr(rtf, null, "w:color", t, true);
						}
						if (True(para.flags & 32))
						{
							if (True(mask2 & 8u))
								WriteXmlTagStr(rtf, "w:bottom", "w:val", s, false);
							else
								WriteXmlTagStr(rtf, "w:bottom", "w:val", "none", false);
							if (n >= 0)
								WriteXmlTagInt(rtf, null, "w:sz",
									n, false);
							WriteXmlTagStr(rtf, null, "w:space",
								TwipsToPointsDec(para.BorderSpaceBot), false);
							WriteXmlTagStr(rtf, null, "w:color", t, true);
						}
						// The between border has no w:space attribute.
						if (True(para.flags & 65536))
						{
							if (True(mask2 & 16u))
								WriteXmlTagStr(rtf, "w:between", "w:val", s, false);
							else
								WriteXmlTagStr(rtf, "w:between", "w:val", "none", false);
							if (n >= 0)
								WriteXmlTagInt(rtf, null, "w:sz",
									n, false);
							WriteXmlTagStr(rtf, null, "w:color", t, true);
						}
						CloseXmlBlock(rtf, "w:pBdr");
					}
				}
			}
			// 1536 is bits 512 (shading) and 1024 (background colour), matching the bits
			// ApplyXmlStyles uses for those fields.
			if (True(mask & 1536u))
			{
				bool Write =
					WriteDefault ||
					para.shading > 0 ||
					para.BkColor != tc.CLR_WHITE;

				if (Write)
				{
					// A shading equal to MAX_RTF_GROUPS gives "solid"; other positive values give
					// pct of shading / 100, e.g. 2500 gives "pct25". Zero shading writes no w:val.
					int BkPercent = para.shading;
					WriteXmlTagStr(rtf, "w:shd", "", "", false);
					if (BkPercent > 0)
					{
						s = "clear";
						if (BkPercent == MAX_RTF_GROUPS)
						{
							s = "solid";
						}
						else if (BkPercent > 0)
						{
							s = String.Format("pct{0}", BkPercent / 100);
						}

						WriteXmlTagStr(rtf, "", "w:val", s, false);
					}
					// w:fill is omitted for the auto colour.
					if (!IsSameColor(para.BkColor, tc.CLR_AUTO))
					{
						t = GetXmlHexColorStr(rtf, para.BkColor, tc.CLR_AUTO);
						WriteXmlTagStr(rtf, null, "w:fill", t, false);
					}
					// Ends the w:shd tag opened above.
					WriteXmlTagStr(rtf, null, null, "", true);
				}
			}
			if (True(mask & 4096u))
			{
				bool Write =
					(WriteDefault ||
					para.SpaceBefore > 0 ||
					para.SpaceAfter > 0 ||
					para.SpaceBetween != 0 ||
					para.LineSpacing != 0) ||
					True(para.flags & 4);

				// A paragraph whose spacing is all zero is still written when it differs from its
				// style, so zeros override inherited spacing.
				if (!Write && sid >= 0)
				{
					if (!Write && para.SpaceBefore != sty.SpaceBefore)
						Write = true;
					if (!Write && para.SpaceAfter != sty.SpaceAfter)
						Write = true;
					if (!Write && para.SpaceBetween != sty.SpaceBetween)
						Write = true;
					if (!Write && para.LineSpacing != sty.LineSpacing)
						Write = true;
				}

				if (Write)
				{
					int n = 0;
					WriteXmlTagInt(rtf, "w:spacing", null, 0, false);
					// Before and after are written when positive, explicitly masked (2097152,
					// 4194304), or different from the style.
					if (para.SpaceBefore > 0 ||
							True(mask & 2097152u) ||
							(sid >= 0 && para.SpaceBefore != sty.SpaceBefore))
						WriteXmlTagInt(rtf, null, "w:before",
							para.SpaceBefore, false);
					if (para.SpaceAfter > 0 ||
							True(mask & 4194304u) ||
							(sid >= 0 && para.SpaceAfter != sty.SpaceAfter))
						WriteXmlTagInt(rtf, null, "w:after",
							para.SpaceAfter, false);
					// The line value comes from SpaceBetween, then FRAME_BORDER when flag 4 is
					// set, then LineSpacing as a percentage above single: (50 + 100) * 240 / 100 =
					// 360.
					if (para.SpaceBetween != 0 ||
							True(mask & 8388608u) ||
							(sid >= 0 && para.SpaceBetween != sty.SpaceBetween))
						n = para.SpaceBetween;
					else if (True(para.flags & 4))
						n = FRAME_BORDER;
					if (n == 0 && para.LineSpacing > 0)
						n = (para.LineSpacing + 100) * 240 / 100;
					if (n != 0)
					{
						WriteXmlTagInt(rtf, null, "w:line",
							(int)Math.Abs(n), false);
						WriteXmlTagStr(rtf, null, "w:lineRule",
							(n < 0) ? "exact" : "auto", false);
					}
					else if (n == 0 && True(para.flags & 4))
					{
						WriteXmlTagInt(rtf, null, "w:line", FRAME_BORDER, false);
					}
					else if (n == 0 && True(mask & 8388608u))
					{
						// A masked but zero SpaceBetween writes 240, single spacing.
						WriteXmlTagInt(rtf, null, "w:line", 240, false);
					}

					WriteXmlTagStr(rtf, null, null, "", true);
				}
			}

			// 794624 is the sum of the left (8192), right (262144) and first-line (524288) indent
			// bits tested below.
			if (True(mask & 794624u))
			{
				bool Write =
					(WriteDefault ||
					para.LeftIndentTwips != 0 ||
					para.RightIndentTwips != 0) ||
					para.FirstIndentTwips != 0;

				if (!Write && sid >= 0)
				{
					if (para.LeftIndentTwips != sty.LeftIndentTwips ||
						para.RightIndentTwips != sty.RightIndentTwips ||
						para.FirstIndentTwips != sty.FirstIndentTwips)
						Write = true;
				}

				if (Write)
				{
					WriteXmlTagInt(rtf, "w:ind", null, 0, false);

					Write = True(mask & 8192u) &&
						(WriteDefault || para.LeftIndentTwips != 0);
					if (!Write && sid >= 0 && para.LeftIndentTwips != sty.LeftIndentTwips)
						Write = true;
					if (Write)
						WriteXmlTagInt(rtf, null, "w:left",
							para.LeftIndentTwips, false);

					// For right-to-left paragraphs the right indent is written even when zero.
					Write = True(mask & 262144u) &&
						((WriteDefault || para.RightIndentTwips != 0) ||
						para.flow == 2);
					if (!Write && sid >= 0 && para.RightIndentTwips != sty.RightIndentTwips)
						Write = true;
					if (Write)
						WriteXmlTagInt(rtf, null, "w:right",
							para.RightIndentTwips, false);

					Write = True(mask & 524288u) &&
						(WriteDefault || para.FirstIndentTwips != 0);
					if (!Write && sid >= 0 && para.FirstIndentTwips != sty.FirstIndentTwips)
						Write = true;
					if (Write)
					{
						// A negative first-line indent becomes a positive hanging value: -360
						// gives w:hanging 360.
						if (para.FirstIndentTwips >= 0)
							WriteXmlTagInt(rtf, null, "w:firstLine",
								para.FirstIndentTwips, false);
						else
							WriteXmlTagInt(rtf, null, "w:hanging",
								-para.FirstIndentTwips, false);
					}
					// Ends the w:ind tag.
					WriteXmlTagInt(rtf, null, null, 0, true);
				}
			}

			if (True(mask & 67108864u))
			{
				// Only paragraphs write text alignment. Codes 1, 2 and 3 map to top, bottom and
				// center; other codes write nothing.
				bool Write = ParaId >= 0;
				if (Write)
				{
					if (para.TextVAlign == 1)
						WriteXmlTagStr(rtf, "w:textAlignment", "w:val", "top", true);
					else if (para.TextVAlign == 2)
						WriteXmlTagStr(rtf, "w:textAlignment", "w:val", "bottom", true);
					else if (para.TextVAlign == 3)
						WriteXmlTagStr(rtf, "w:textAlignment", "w:val", "center", true);
					else if (para.TextVAlign == 3)
						WriteXmlTagStr(rtf, "w:textAlignment", "w:val", "baseline", true);
				}
			}

			if (True(mask & 65536u))
			{
				// When the style is right-to-left, the bidi value is written even if false, so a
				// left-to-right paragraph overrides it. Both branches test ParaId > 0 rather than
				// >= 0.
				bool Write = WriteDefault || para.flow == 2;
				if (ParaId > 0 && para.StyId >= 0 && HasStyleRTL)
					Write = true;
				if (Write)
					WriteXmlTagBool(rtf, "w:bidi", "w:val", para.flow == 2, true);
			}
			else if (ParaId > 0 && para.StyId >= 0 && HasStyleRTL)
			{
				WriteXmlTagBool(rtf, "w:bidi", "w:val", false, true);
			}


			// Each tab stop writes its type (codes 1 to 4, else left), position and optional
			// leader. The leader is checked dot, then hyphen, then underscore.
			if (True(mask & 2048u) && para.TabId > 0 && ParaId > 0)
			{
				if (OpenXmlBlock(rtf, "w:tabs", true))
				{
					int TabId = para.TabId;
					int k = 0;
					for (; k < e.TerTab[TabId].count; k++)
					{
						s = "left";
						if (e.TerTab[TabId].type[k] == 1)
							s = "right";
						else if (e.TerTab[TabId].type[k] == 2)
							s = "center";
						else if (e.TerTab[TabId].type[k] == 3)
							s = "decimal";
						else if (e.TerTab[TabId].type[k] == 4)
							s = "clear";
						WriteXmlTagStr(rtf, "w:tab", "w:val", s, false);
						WriteXmlTagInt(rtf, null, "w:pos", e.TerTab[TabId].pos[k], false);

						s = "";
						if (True(e.TerTab[TabId].flags[k] & 1))
							s = "dot";
						else if (True(e.TerTab[TabId].flags[k] & 2))
							s = "hyphen";
						else if (True(e.TerTab[TabId].flags[k] & 4))
							s = "underscore";
						if (s.Length > 0)
							WriteXmlTagStr(rtf, null, "w:leader", s, false);

						WriteXmlTagStr(rtf, null, null, "", true);
					}
					CloseXmlBlock(rtf, "w:tabs");
				}
			}
			if (ParaFont >= 0)
			{
				// Starts with every bit set. Bit 32768 is always cleared, and bits whose font
				// values are defaults (auto colour, white backgrounds, zero expand, offset or
				// scale) are cleared, so only non-default run properties go to the paragraph mark.
				int pmask = -1;
				tc.ResetUintFlag(ref pmask, 32768);
				if (e.TerFont[ParaFont].TextColor == tc.CLR_AUTO)
					tc.ResetUintFlag(ref pmask, 8);
				if (e.TerFont[ParaFont].TextBkColor == tc.CLR_WHITE)
					tc.ResetUintFlag(ref pmask, 16);
				if (e.TerFont[ParaFont].HilightColor == tc.CLR_WHITE)
					tc.ResetUintFlag(ref pmask, 16384);
				if (e.TerFont[ParaFont].expand == 0)
					tc.ResetUintFlag(ref pmask, 4);
				if (e.TerFont[ParaFont].offset == 0)
					tc.ResetUintFlag(ref pmask, 32);
				if (e.TerFont[ParaFont].ScaleX == 0)
					tc.ResetUintFlag(ref pmask, 512);

				if (!SkipXmlRunProps(rtf, ParaFont))
					WriteXmlRunProps3(rtf, ParaFont, e.TerFont[ParaFont], pmask,
						e.TerFont[ParaFont].style, false, false, true);
			}
			// Section properties go inside w:pPr before it is closed.
			if (sect >= 0)
				WriteXmlSectProps(rtf, sect);

			CloseXmlBlock(rtf, "w:pPr");

			return true;
		}

		/// <summary>
		/// Fills sty with the paragraph style, or with the character style when CharStyId is above
		/// 1, and then merges ancestors. The starting style is pre-marked with bit 16 so the walk
		/// does not merge it again. For a character style, its own chain is merged first, then the
		/// paragraph style chain. A style based on nothing or on itself returns unmerged. Always
		/// returns true.
		/// </summary>
		internal bool FlattenXmlOneStyle(tc.ClsRtfOut rtf, ref tc.StrStyleId sty, int ParaStyId, int CharStyId)
		{
			int k;
			if (CharStyId > 0 && CharStyId != 1)
			{
				sty = e.StyleId[CharStyId];
				if (sty.BasedOn >= 0 && sty.BasedOn != CharStyId)
				{
					for (k = 0; k < e.TotalSID; k++)
						tc.ResetUintFlag(ref e.StyleId[k].flags, 16);
					e.StyleId[CharStyId].flags |= 16;
					e.StyleId[1].flags |= 16;
					ApplyXmlStyles(rtf, ref sty, sty.BasedOn);
				}
				for (k = 0; k < e.TotalSID; k++)
					tc.ResetUintFlag(ref e.StyleId[k].flags, 16);
				ApplyXmlStyles(rtf, ref sty, ParaStyId);
			}
			else
			{
				sty = e.StyleId[ParaStyId];
				if (sty.BasedOn < 0 || sty.BasedOn == ParaStyId)
					return true;

				for (k = 0; k < e.TotalSID; k++)
					tc.ResetUintFlag(ref e.StyleId[k].flags, 16);
				e.StyleId[ParaStyId].flags |= 16;
				ApplyXmlStyles(rtf, ref sty, sty.BasedOn);
			}
			return true;
		}
		/// <summary>
		/// Walks from StyId along BasedOn. Each style fills only the fields whose mask bits sty
		/// does not yet have, so nearer styles win. Bit 16 marks visited styles and stops the walk
		/// at a repeat, and a self-based style is rewritten to BasedOn 0 in the shared table.
		/// Paragraph fields merge only when both are type 2. The walk ends after a non-type-1 style
		/// lacking flag 4.
		/// </summary>
		internal bool ApplyXmlStyles(tc.ClsRtfOut rtf, ref tc.StrStyleId sty, int StyId)
		{
			int k;
			int m;
			int l = StyId;
			while (l >= 0)
			{
				if (e.StyleId[l].BasedOn == l)
					e.StyleId[l].BasedOn = 0;

				if (True(e.StyleId[l].flags & 16))
					break;
				e.StyleId[l].flags |= 16;

				// Adds only the style bits this style defines and sty lacks. With sty.StyleMask 1
				// and this style's style and mask both 3, only bit 2 is added.
				m = e.StyleId[l].style & e.StyleId[l].StyleMask;
				m &= ~sty.StyleMask;
				sty.style |= m;
				sty.StyleMask |= e.StyleId[l].StyleMask;

				k = sty.CharMask; m = e.StyleId[l].CharMask;
				if (False(k & CMASK_FONT) && True(m & CMASK_FONT)) sty.TypeFace = e.StyleId[l].TypeFace;
				if (False(k & 2) && True(m & 2)) sty.TwipsSize = e.StyleId[l].TwipsSize;
				if (False(k & 8) && True(m & 8)) sty.TextColor = e.StyleId[l].TextColor;
				if (False(k & 16) && True(m & 16)) sty.TextBkColor = e.StyleId[l].TextBkColor;
				if (False(k & 128) && True(m & 128)) sty.UlineColor = e.StyleId[l].UlineColor;
				if (False(k & 4) && True(m & 4)) sty.expand = e.StyleId[l].expand;
				if (False(k & 32) && True(m & 32)) sty.offset = e.StyleId[l].offset;
				if (False(k & 512) && True(m & 512)) sty.CharScaleX = e.StyleId[l].CharScaleX;
				sty.CharMask |= m;
				if (e.StyleId[l].type == 1)
				{
				}
				else
				{
					if (sty.type == 2 && e.StyleId[l].type == 2)
					{
						k = sty.ParaMask; m = e.StyleId[l].ParaMask;
						if (False(k & 8192) && True(m & 8192))
							sty.LeftIndentTwips = e.StyleId[l].LeftIndentTwips;
						if (False(k & 262144) && True(m & 262144))
							sty.RightIndentTwips = e.StyleId[l].RightIndentTwips;
						if (False(k & 524288) && True(m & 524288))
							sty.FirstIndentTwips = e.StyleId[l].FirstIndentTwips;
						if (False(k & 8) && True(m & 8))
						{
							tc.ResetUintFlag(ref sty.ParaFlags, 3075);
							sty.ParaFlags |= e.StyleId[l].ParaFlags & 3075;
						}
						if (False(k & 131072) && True(m & 131072))
							sty.ParaFlags |= e.StyleId[l].ParaFlags & 1048576;
						if (False(k & 16) && True(m & 16))
							sty.ParaFlags |= e.StyleId[l].ParaFlags & 16384;
						if (False(k & 32) && True(m & 32))
							sty.ParaFlags |= e.StyleId[l].ParaFlags & 32768;
						if (False(k & 256) && True(m & 256))
						{
							sty.ParaFlags |= e.StyleId[l].ParaFlags & PARA_BOX;
							sty.ParaBorderColor = e.StyleId[l].ParaBorderColor;
						}
						if (False(k & 64) && True(m & 64))
						{
							tc.ResetUintFlag(ref sty.pflags, 32);
							sty.pflags |= e.StyleId[l].pflags & 32;
						}
						if (False(k & 512) && True(m & 512))
							sty.shading = e.StyleId[l].shading;
						if (False(k & 65536) && True(m & 65536))
							sty.ParaFlow = e.StyleId[l].ParaFlow;

						// The four individual spacing bits (31457280 is their sum) take
						// precedence; only when neither side uses them does group bit 4096 copy
						// all four values together.
						if (True(k & 31457280) || True(m & 31457280))
						{
							if (False(k & 2097152) && True(m & 2097152))
								sty.SpaceBefore = e.StyleId[l].SpaceBefore;
							if (False(k & 4194304) && True(m & 4194304))
								sty.SpaceAfter = e.StyleId[l].SpaceAfter;
							if (False(k & 8388608) && True(m & 8388608))
								sty.SpaceBetween = e.StyleId[l].SpaceBetween;
							if (False(k & 16777216) && True(m & 16777216))
								sty.LineSpacing = e.StyleId[l].LineSpacing;
						}
						else if (False(k & 4096) && True(m & 4096))
						{
							sty.SpaceBefore = e.StyleId[l].SpaceBefore;
							sty.SpaceAfter = e.StyleId[l].SpaceAfter;
							sty.SpaceBetween = e.StyleId[l].SpaceBetween;
							sty.LineSpacing = e.StyleId[l].LineSpacing;
						}

						if (False(k & 1024) && True(m & 1024))
							sty.ParaBkColor = e.StyleId[l].ParaBkColor;
						if (False(k & 4) && True(m & 4))
							sty.OutlineLevel = e.StyleId[l].OutlineLevel;
						if (False(k & 1) && True(m & 1))
							sty.RtfLs = e.StyleId[l].RtfLs;
						if (False(k & 2) && True(m & 2))
							sty.lvl = e.StyleId[l].lvl;
						if (False(k & 2048) && True(m & 2048))
							sty.TabId = e.StyleId[l].TabId;

						// The accumulated mask then blocks later ancestors from replacing these
						// fields.
						sty.ParaMask |= m;
					}
					if (False(e.StyleId[l].flags & 4))
						break;
				}
				l = e.StyleId[l].BasedOn;
			}
			return true;
		}
	}
}
