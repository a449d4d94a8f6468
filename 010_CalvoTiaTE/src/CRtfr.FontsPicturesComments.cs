/*
 * Turns the character formatting collected in an RTF parser group into an index in the shared font
 * table e.TerFont. It reuses an entry whose attributes all match, or else fills a free or newly
 * added slot and creates its font object. Pictures are placed as a one-character text line whose
 * format slot holds the picture's table index, and the picture may get a frame and a separating
 * paragraph line. The other helpers remove earlier header/footer or picture lines, snap highlight
 * colours to a fixed palette, and open and close commented-text stories from the annotation index
 * read out of RTF words. All of them change the editor state e and the parser state rtf, and move
 * e.CurLine when lines are inserted or removed.
 */
using System;
using dm = System.Drawing;

namespace CalvoTia.TE
{
	using static tc;

	internal partial class CRtfr : COp
	{
		// find font with specified point size (*2), typeface, char set, styles, background and text
		// colour. Paragraph style ID, character style ID, subscript and first char effect (caps,
		// hiddent etc). Returns font ID, creating a new font entry if one is not found.
		internal int GetRtfFontId2 (ClsRtf rtf, ref StrRtfGroup group, int FirstChar)
		{
			int l, size;
			int ret = 0;
			int FieldType, FontType;
			string face = "";
			string FontFam = "";
			byte FontFamByte;
			int styleFull, angle, angle2;
			int rfg = 0;
      dm.Color CharPatBC;
			int CharSet;
			bool IsDbcs = false;
			bool IsDbcsWithHiIsoChars = false;
			bool IsHanDbcs = false;
			bool IsThai = false;
			bool IsArabic = false;

			// In XML input the field id comes from the parser, not the group, so that value is the
			// one compared when matching fonts below.
			if (rtf.InXml) group.FieldId = rtf.FieldId;

			// If using font from footnote reference
			if (True (group.style & (int) Htmtt.Footnote) && False (group.style & (int) Htmtt.FootnoteReference)
				&& e.FootnoteRestFont > 0 && e.FootnoteRestFont < e.TotalFonts)
			{
				// Footnote text borrows the saved footnote rest font. Footnote style bits stay
				// from the group, and all other style bits, colours, face and size come from that
				// entry. TwipsSize/10 turns 240 twips back into 24, the group's size unit. The
				// saved index is cleared so the font is borrowed only once.
				group.style = (group.style & FNOTEALL) | (e.TerFont[e.FootnoteRestFont].style & FNOTENONE);
				group.TextColor = e.TerFont[e.FootnoteRestFont].TextColor;
				group.TextBkColor = e.TerFont[e.FootnoteRestFont].TextBkColor;
				group.UlineColor = e.TerFont[e.FootnoteRestFont].UlineColor;
				group.HilightColor = e.TerFont[e.FootnoteRestFont].HilightColor;
				group.PointSize2 = e.TerFont[e.FootnoteRestFont].TwipsSize / 10;
				group.TypeFace = e.TerFont[e.FootnoteRestFont].TypeFace;
				e.FootnoteRestFont = 0;
			}

			// When field id is 9 or TerFlags9 bit 16384 is set, blue single-underlined text loses
			// its underline and becomes black.
			if (((group.FieldId == 9) || (True (e.TerFlags9 & 16384)))
			  && True (group.style & (int) Htmtt.UnderlineSingle)
				&& IsSameColor (group.TextColor, ToColor (COLOR_BLUE)))
			{
				ResetUintFlag (ref group.style, (int) Htmtt.UnderlineSingle);
				group.TextColor = CLR_BLACK;
			}
			// If white on white background, change to a different colour
			if (e.RtfInput == (int) IE.Word)
			{
        // For Word input, theme-coloured text equal to its background would not show. A white
        // background is first replaced by the current cell's or paragraph frame's colour. If the
        // colour still equals the text, white or black gives grey, and any other colour gives
        // white text; for example, red text on a red cell becomes white.
        if (IsSameColor (group.TextColor, group.TextBkColor) && group.TextColorUsesThemeColor)
        {
          dm.Color clr = group.TextBkColor;
          if (IsSameColor(group.TextBkColor, CLR_WHITE))
          {
            if (group.InTable && e.RtfCurCellId > 0)
              clr = e.cell[e.RtfCurCellId].BackColor;
            else if (group.ParaFID > 0)
              clr = e.ParaFrame[group.ParaFID].BackColor;
          }
          if (IsSameColor(clr, group.TextColor))
          {
            if (IsSameColor(clr, CLR_WHITE) || IsSameColor(clr, CLR_BLACK))
              group.TextColor = ToColor(COLOR_GREY);
            else if (!IsSameColor(clr, CLR_WHITE))
              group.TextColor = CLR_WHITE;
            else if (!IsSameColor(clr, CLR_BLACK))
              group.TextColor = CLR_BLACK;
            else
              group.TextColor = ToColor(~ToColorRef (clr));
          }
        }
      }

			///////////////////////////////////////////
			// Attributes that affect font selection //
			///////////////////////////////////////////

			// Angle is taken from last cell.
			angle = group.TextAngle;
			// A nonzero text angle of the current cell replaces the group's angle.
			if (e.RtfCurCellId > 0)
			{
				angle2 = e.cell[e.RtfCurCellId].TextAngle;
				if ((e.RtfCurCellId != 0) && (angle2 != 0))
					angle = angle2;
			}

			face = group.TypeFace;
			if (face.Length == 0)
				face = e.TerArg.FontTypeFace;
			// PointSize2 is in half points, so times 10 gives twips: 24 gives 240 twips (12 pt). A
			// zero size means unset and becomes 240, and the result is clamped to MinTwipsSize
			// and, when positive, to MaxTwipsSize.
			size = group.PointSize2 * 10;
			if (size == 0)
				size = 240;
			if (size < e.MinTwipsSize)
				size = e.MinTwipsSize;
			if ((e.MaxTwipsSize > 0) && (size > e.MaxTwipsSize))
				size = e.MaxTwipsSize;
			CharSet = group.CharSet;
			FontType = group.CharType;

			// Char type 3 drops to type 1 when gflags2 bit 16 is clear and the first buffered
			// character is below 256.
			if ((FontType == 3) && False (group.gflags2 & 16) && rtf.OutBufLen > 0)
			{
				if (rtf.OutBuf[0] < 256)
					FontType = 1;
			}

			// Records that the buffer holds Unicode; this later keeps type 3 text from switching
			// to the double-byte face.
			if ((rtf.InXml) && (rtf.OutBufLen > 0) && (rtf.OutBuf[0] > 255))
				rtf.OutBufHasUnicode = true;

      bool DbcsCharRequested = false;
      bool HiIsoCharRequested = false;
			char RequestedChar = '\0';
				ushort RequestedUChar;
      // The first character's code decides the face. Codes in the listed ranges (except 12539)
      // count as Han and select the double-byte face; for example, 19968 sets IsDbcs. Any other
      // code above 255 asks for the high face. Codes 44032–55215 mark IsDbcsWithHiIsoChars. Codes
      // 1536–1791, 64336–65023 and 65136–65279 set HiIsoCharRequested; for example, 1600 sets both
      // DbcsCharRequested and HiIsoCharRequested.
      if (FirstChar > 255)
			{
				RequestedChar = (char)FirstChar;
				IsThai = IsThaiChar(RequestedChar);
				IsArabic = IsArabicChar(RequestedChar);
				if (RequestedChar > 11776)
				{
					RequestedUChar = RequestedChar;
					// CJK ideographs, compatibility ideographs and forms, full width forms
					IsHanDbcs = ((RequestedUChar >= 11776) && (RequestedUChar <= 40879)) ||
						((RequestedUChar >= 63744) && (RequestedUChar < 64255)) ||
						((RequestedUChar >= 65072) && (RequestedUChar < 65103)) ||
						((RequestedUChar >= 65280) && (RequestedUChar < 65519));
					if (RequestedUChar == 12539)
						IsHanDbcs = false;
					if (!IsHanDbcs)
						IsHanDbcs = (RequestedUChar >= 19968) && (RequestedUChar <= 43007);
				}
				if (IsHanDbcs)
				{
					IsDbcs = true;
				}
				else
				{
					DbcsCharRequested = true;
				}
				if ((RequestedChar >= 44032) && (RequestedChar <= 55215))
					IsDbcsWithHiIsoChars = true;
				if ((RequestedChar >= 1536) && (RequestedChar <= 1791))
					HiIsoCharRequested = true;
				if (!HiIsoCharRequested)
				{
					if ((RequestedChar >= 64336) && (RequestedChar <= 65023))
						HiIsoCharRequested = true;
				}
				if (!HiIsoCharRequested)
				{
					if ((RequestedChar >= 65136) && (RequestedChar <= 65279))
						HiIsoCharRequested = true;
				}
			}
			else if ((FontType == 2) || ((rtf.OutBuf != null) && (rtf.OutBuf.Length > 0) && (rtf.OutBuf[0] >= 256)))
				DbcsCharRequested = true;

			if (group.UseAsianTextFont)
				IsDbcs = true;

			// A high-face request is dropped when the group names no high face, so the plain face
			// stays.
			if (DbcsCharRequested && ((group.TypeFaceHi == null) || (group.TypeFaceHi.Length == 0)))
				DbcsCharRequested = false;
			if ((FontType == 3) && (group.TypeFaceDB != null) && (group.TypeFaceDB.Length > 0) && !rtf.OutBufHasUnicode)
			{
				IsDbcs = true;
				DbcsCharRequested = false;
			}

			// The high face takes precedence over the double-byte face. A double-byte charset of 0
			// defaults to 134, and an empty double-byte face name keeps the current face.
			if (DbcsCharRequested)
			{
				face = group.TypeFaceHi;
				CharSet = group.CharSetHi;
			}
			else if (IsDbcs)
			{
				if (group.TypeFaceDB != "")
					face = group.TypeFaceDB;
				CharSet = group.CharSetDB;
				if (CharSet == 0)
					CharSet = 134;
			}

			// Right-to-left text uses the complex-script face only when that face's charset is 178
			// or 177.
			if (group.rtlch && (group.TypeFaceCs.Length > 0))
			{
				if ((group.CharSetCs == 178) || (group.CharSetCs == 177))
				{
					face = group.TypeFaceCs;
					CharSet = group.CharSetCs;
				}
			}

			// Right-to-left text must end with charset 178 or 177. The previous, high and
			// double-byte charsets are tried in turn, and then 178 is chosen if a character from
			// the high ranges was requested, else 177. For example, with all three at 0 and first
			// char 1600, the result is 178.
			if (group.rtlch && ((CharSet != 178) && (CharSet != 177)))
			{
				CharSet = group.PrevCharSet;
				if ((CharSet != 178) && (CharSet != 177))
					CharSet = group.CharSetHi;
				if ((CharSet != 178) && (CharSet != 177))
					CharSet = group.CharSetDB;
				if ((CharSet != 178) && (CharSet != 177))
				{
					if (HiIsoCharRequested)
						CharSet = 178;
					else
						CharSet = 177;
				}
			}
			else
			{
				// Characters in the 44032–55215 range turn charset 0 or 1 into 129.
				if (IsDbcsWithHiIsoChars && ((CharSet == 0) || (CharSet == 1)))
					CharSet = 129;
			}
			if (IsArabic)
				CharSet = 178;
			// Charset 128 falls back to 0 unless the character was Han or in the 44032–55215
			// range.
			if ((CharSet == 128) && (!IsHanDbcs) && (!IsDbcsWithHiIsoChars))
			{
				CharSet = 0;
			}
			// Charset 1 becomes 0 for plain type-1 text that is not double-byte and not
			// right-to-left.
			if ((CharSet == 1) && (group.CharType == 1) && (!DbcsCharRequested) && (!IsDbcs) && (!group.rtlch))
			{
				CharSet = 0;
			}

			// Charset 128 or 134 on plain type-1 text becomes 0 when no buffered character is 128
			// or above; an empty buffer also gives 0 because the loop ends at OutBufLen.
			if (((CharSet == 128) || (CharSet == 134)) && (group.CharType == 1) && (!DbcsCharRequested) && (!IsDbcs) && (!group.rtlch))
			{
				int i = 0;
				for (; i < rtf.OutBufLen; i++)
					if (rtf.OutBuf[i] >= 128) break;
				if (i == rtf.OutBufLen)
					CharSet = 0;
			}

			if (face == null)
				face = "Arial";
			// Greek typeface name doesn't specify char set correctly.
			if (face.EndsWith ("Greek"))
				CharSet = GREEK_CHARSET;

			// Characters in the symbol range use the symbol char set and typeface.
			if ((rtf.OutBuf != null) && (rtf.OutBuf.Length > 0) &&
					(rtf.OutBuf[0] >= PS_JOIN_MASK) && (rtf.OutBuf[0] <= 0xf7ff) && (CharSet != SYMBOL_CHARSET))
			{
				CharSet = SYMBOL_CHARSET;
				face = "Wingdings";
			}
			group.PrevCharSet = CharSet;  // Save to possibly reuse char types that don't specify charset

			/////////////////////////////////////////////
			// Attributes that do not affect selection //
			/////////////////////////////////////////////

			styleFull = group.style;
			// This holds all style codes even ones not enabled in demo
			ResetUintFlag (ref styleFull, e.RestrictStyles);
			// A row/column table style in the current cell whose mask and style both have bit 2
			// toggles bit 2 of the result: a set bit is cleared and a clear bit is set.
			if (group.RowColStyle >= 0 && group.RowColStyle < e.MaxSID && e.RtfCurCellId > 0)
			{
				int x = group.RowColStyle;
				if (True (e.StyleId[x].StyleMask & 2) && True (e.StyleId[x].style & 2))
				{
					if (True (styleFull & 2))
					{
						ResetUintFlag (ref styleFull, 2);
					}
					else
					{
						styleFull |= 2;
					}
				}
			}
			// Style bit 8192 stays only with a nonzero character border width. An initial field id
			// of 2 can restore it from InitStyle, and it also supplies the aux id.
			if (group.CharBorderWidth == 0)
				ResetUintFlag (ref styleFull, 8192);
			if (rtf.InitFieldId == 2)
			{
				if (True (rtf.InitStyle & 8192))
					styleFull |= 8192;
				group.AuxId = rtf.InitAuxId;
			}
			// The initial field id, when positive, takes precedence over the group's field id.
			if (rtf.InitFieldId > 0)
				FieldType = rtf.InitFieldId;
			else
				FieldType = group.FieldId;
      // Ignore background colour if white
      if (!IsSameColor(group.CharPatBC, CLR_WHITE))
          CharPatBC = group.CharPatBC;
      else
          CharPatBC = group.TextBkColor;

      // If no revisions or no attributes affected
      if (!group.revised)
			{
				group.InsRev = 0;
				group.InsTime = null;
			}
			if (!group.deleted)
			{
				group.DelRev = 0;
				group.DelTime = null;
			}
			if (!group.FontChanged)
			{
				group.FmtRev = 0;
				group.FmtTime = null;
				group.FmtOrigFont = 0;
			}

			// If not revised or tracking in use and reviewer defined
			if (((!group.revised) || (group.InsRev != 0))
			 && ((!group.deleted) || (group.DelRev != 0))
			 && ((!group.FontChanged) || (group.FmtRev != 0)))
			{
			}
			else
			{
				// When a revision kind is on but has no reviewer, the reviewer named "Unknown"
				// (matched case-insensitively, from index 1) is used. If there is none, a slot is
				// created for it with red insert and delete colours. Its index then fills each
				// missing reviewer number.
				for (l = 1; l < e.TotalReviewers; l++)
					if (String.Compare (e.reviewer[l].name, "Unknown", true) == 0)
						break;
				if (l == e.TotalReviewers)
				{
					l = trk.GetReviewerSlot("");
					e.reviewer[l].name = "Unknown";
          e.reviewer[l].InsColor = e.reviewer[l].DelColor = System.Drawing.Color.Red;
				}

				if (group.revised && group.InsRev == 0)
					group.InsRev = l;
				if (group.deleted && group.DelRev == 0)
					group.DelRev = l;
				if (group.FontChanged && group.FmtRev == 0)
					group.FmtRev = l;
			}


			// For Thai text, "Cordia New (Thai)" and "Arial" both become "Cordia New".
			if (IsThai || CharSet == 222)
			{
				if (strcmpi (face, "Cordia New (Thai)") == 0)
					face = "Cordia New";
				if (strcmpi (face, "Arial") == 0)
					face = "Cordia New";
			}

			// Fonts of locked fields carry flag 32768, compared under FFLAG_MASK in the search.
			rfg = 0;
			if ((FieldType != 0) && (rtf.FieldLocked))
				rfg = 32768;

			// In XML, field 2 takes its aux id from the parser.
			int AuxId = group.AuxId;
			if (rtf.InXml && (rtf.FieldId == 2))
				AuxId = rtf.FieldAuxId;

			bool CharRequestedIsIndian = false;
			if (FirstChar > 255)
			{
				RequestedChar = (char) FirstChar;
				if (IsIndianChar (RequestedChar))
					CharRequestedIsIndian = true;
			}

			// For Thai or Indian first characters, a face that lacks the glyph is swapped for one
			// that has it.
			if (IsThai || CharRequestedIsIndian)
			{
				if (!FontHasGlyph (face, (ushort) FirstChar))
					face = FontForGlyph ((ushort) FirstChar);
			}
			// Linear search over in-use entries; every listed attribute must match, including
			// revision times and story ids. Entries with a nonzero TempStyle are never reused.
			// Field codes are compared only inside a field. Charset 1 matches any entry charset.
			// Faces are compared case-insensitively.
			for (l = 0; l < e.TotalFonts; l++)
			{
				if (False (e.TerFont[l].InUse))
					continue;
				if (e.TerFont[l].TwipsSize != size) continue;
				if (e.TerFont[l].style != styleFull) continue;
				if (!dm.Color.Equals(e.TerFont[l].TextColor, group.TextColor)) continue;
        if (!dm.Color.Equals(e.TerFont[l].TextBkColor, CharPatBC)) continue;
				if (!dm.Color.Equals(e.TerFont[l].UlineColor, group.UlineColor)) continue;
        if (!dm.Color.Equals(e.TerFont[l].HilightColor, group.HilightColor)) continue;
				if (e.TerFont[l].CharStyId != group.CharStyId) continue;
				if (e.TerFont[l].ParaStyId != group.ParaStyId) continue;
				if (e.TerFont[l].expand != group.expand) continue;
				if (e.TerFont[l].ScaleX != group.CharScaleX) continue;
				if (e.TerFont[l].rtlch != group.rtlch) continue;
				if (e.TerFont[l].flow != group.CharFlow) continue;
				if (e.TerFont[l].lang != group.lang) continue;
				if (e.TerFont[l].FieldId != FieldType) continue;
				if (e.TerFont[l].ProtExId != rtf.ProtExId) continue;
				if (e.TerFont[l].AuxId != AuxId) continue;
				if (e.TerFont[l].CharId != group.CharId) continue;
				if (e.TerFont[l].offset != group.offset) continue;
				if (e.TerFont[l].TextAngle != group.TextAngle) continue;
				if ((e.TerFont[l].flags & FFLAG_MASK) != rfg) continue;
				if (e.TerFont[l].TempStyle != 0) continue;
				if ((FieldType > 0) && !IsSameFieldCode (e.TerFont[l].FieldCode, rtf.FieldCode)) continue;
				if (e.TerFont[l].CharSet != CharSet && CharSet != 1) continue;
				if (strcmpi (e.TerFont[l].TypeFace, face) != 0) continue;
				if (e.TerFont[l].InsRev != group.InsRev) continue;
				if (!ClsDateTime.Same (e.TerFont[l].InsTime, group.InsTime)) continue;
				if (e.TerFont[l].DelRev != group.DelRev) continue;
				if (!ClsDateTime.Same (e.TerFont[l].DelTime, group.DelTime)) continue;
				if (e.TerFont[l].FmtRev != group.FmtRev) continue;
				if (!ClsDateTime.Same (e.TerFont[l].FmtTime, group.FmtTime)) continue;
				if (e.TerFont[l].FmtOrigFont != group.FmtOrigFont) continue;
				if (!IsSameStoryIds (e.TerFont[l].StoryIds, rtf.StoryIds)) continue;
				// Finally we found one
				break;
			}
			// A finished loop leaves l equal to TotalFonts, which means no entry matched.
			ret = l;
			if (ret == e.TotalFonts)
			{
				// Try to use old unused entries
				for (l = 0; l < e.TotalFonts; l++)
					if (False (e.TerFont[l].InUse))
						break;
				ret = l;
				if (ret == e.TotalFonts)
				{
					// The table grows by about a third: MaxFonts 30 gives 30 + 10 + 1 = 41. It
					// always grows to at least TotalFonts + 1.
					if (e.TotalFonts >= e.MaxFonts)
					{
						int NewSize = e.MaxFonts + (e.MaxFonts / 3) + 1;
						if (NewSize <= e.TotalFonts)
							NewSize = e.TotalFonts + 1;
						ExpandFontTable (NewSize);
					}
					ret = e.TotalFonts;
					e.TotalFonts++;
				}
				if (ret != 0)
				{
					// Set all object attributes to zero and vars to false
					InitTerObject (ret);
					e.TerFont[ret].InUse = true;
					e.TerFont[ret].TypeFace = face;
					e.TerFont[ret].TwipsSize = size;
					e.TerFont[ret].TextColor = group.TextColor;
					e.TerFont[ret].TextBkColor = CharPatBC;
					e.TerFont[ret].UlineColor = group.UlineColor;
					e.TerFont[ret].HilightColor = group.HilightColor;
					e.TerFont[ret].style = styleFull;
					e.TerFont[ret].FieldId = FieldType;
					e.TerFont[ret].ProtExId = rtf.ProtExId;
					e.TerFont[ret].AuxId = AuxId;
					e.TerFont[ret].CharId = group.CharId;
					e.TerFont[ret].lang = group.lang;
					e.TerFont[ret].offset = group.offset;                    // Super/subscript
					e.TerFont[ret].TextAngle = group.TextAngle;              // Text angle
					e.TerFont[ret].CharStyId = group.CharStyId;
					e.TerFont[ret].ParaStyId = group.ParaStyId;
					e.TerFont[ret].expand = group.expand;
					e.TerFont[ret].ScaleX = group.CharScaleX;
					e.TerFont[ret].rtlch = group.rtlch;
					e.TerFont[ret].flow = group.CharFlow;
					e.TerFont[ret].CharSet = (byte)CharSet;
					e.TerFont[ret].flags = rfg;
					// The field code is stored only inside a field with a non-empty code;
					// otherwise it is cleared so that no earlier value stays.
					if (True (FieldType) && (rtf.FieldCode != null) && (rtf.FieldCode.Length > 0))
					{
						e.TerFont[ret].FieldCode = rtf.FieldCode;
					}
					else
						e.TerFont[ret].FieldCode = null;
					if (rtf.StoryIds != null)
					{
						e.TerFont[ret].StoryIds = rtf.StoryIds;
					}
					else
						e.TerFont[ret].StoryIds = null;
					// The family name maps case-insensitively to a family constant, using the high
					// family when the high face was requested. An unknown name gives 0.
					FontFam = group.FontFamily;
					if (DbcsCharRequested && (group.FontFamilyHi != null) && (group.FontFamilyHi.Length > 0))
						FontFam = group.FontFamilyHi;
					if (strcmpi (FontFam, "Roman") == 0)
						FontFamByte = ROMAN;
					else if (strcmpi (FontFam, "swiss") == 0)
						FontFamByte = SWISS;
					else if (strcmpi (FontFam, "modern") == 0)
						FontFamByte = MODERN;
					else if (strcmpi (FontFam, "script") == 0)
						FontFamByte = SCRIPT;
					else if (strcmpi (FontFam, "decor") == 0)
						FontFamByte = DECORATIVE;
					else
						FontFamByte = 0;
					e.TerFont[ret].FontFamily = FontFamByte;
					e.TerFont[ret].InsRev = group.InsRev;
					e.TerFont[ret].InsTime = (group.InsTime == null? null: group.InsTime.Copy ());
					e.TerFont[ret].DelRev = group.DelRev;
					e.TerFont[ret].DelTime = (group.DelTime == null? null: group.DelTime.Copy ());
					e.TerFont[ret].FmtRev = group.FmtRev;
					e.TerFont[ret].FmtTime = (group.FmtTime == null? null: group.FmtTime.Copy ());
					e.TerFont[ret].FmtOrigFont = group.FmtOrigFont;
					// Save charset as it may get changed by symbol creation
					FontType = e.TerFont[ret].CharSet;
					// If font creation fails, the caller receives 0.
					if (!CreateOneFont (e.TerGr, ret, true))
						ret = 0;
					e.TerFont[ret].CharSet = (byte)FontType;
				}
			}

			return ret;
		}

        /// <summary>
        /// Places one RTF picture as its own text line and returns false when no slot or insertion
        /// line is available. An existing PictId reuses that entry without rebuilding it. Otherwise
        /// a slot is allocated, and Macintosh animations are handed to BuildRtfAnimSeq. The line
        /// holds one marker character whose format entry is the picture index, and the line takes
        /// its height from that entry. Revision data is stored as for fonts. The line may get a
        /// frame, and a paragraph line is inserted before it when the previous frame line is
        /// unfinished. CurLine moves past the picture.
        /// </summary>
        internal bool ImportRtfPicture(ref StrRtfGroup group, StrRtfPict pic)
        {
            int l;
            char[] txt;
            ushort[] fmt;
            ClsRtf rtf = group.rtf;
            if (True(group.gflags2 & 8192))
            {
                DeletePrevPict(rtf);    // Delete previous equal sized pict
                ResetUintFlag(ref group.gflags2, 8192);
            }
            if (pic.PictId > 0)
            {
                e.CurObject = l = pic.PictId;
            }
            else
            {
                // Allocate picture slot
                if ((l = FindOpenSlot()) == -1)
                    return false;
                e.CurObject = l;
                if (True(group.gflags & 1024)) // Macintosh animation
                    return BuildRtfAnimSeq(ref group, pic, l);
            }

            int TextLine;
            // No insertion line means the picture cannot be placed.
            if (-1 == (TextLine = GetRtfInsertionLine(rtf)))
                return false;
            e.TerFont[e.CurObject].AuxId = group.AuxId;
            SetRtfParaFID(TextLine, ref group);
            LineAlloc(TextLine, 0, 1);
            txt = e.text[TextLine].txt;
            // The line's single character is the picture marker 0x18; its format slot points at
            // the picture's table entry.
            txt[0] = '\u0018';
            fmt = OpenCfmt(TextLine);
            fmt[0] = (ushort)e.CurObject;
            CloseCfmt(TextLine);
            e.text[TextLine].y = 0;
            e.text[TextLine].x = 0;
            // A negative cell id is treated as 0 before it is stored on the line.
            if (e.RtfCurCellId < 0)
                e.RtfCurCellId = 0;
            e.text[TextLine].cid = e.RtfCurCellId;
            SetRtfParaId(TextLine, ref group);
            // A new picture is built only after its line is set up, and its height is read
            // afterwards.
            if (!(pic.PictId > 0))
                BuildRtfPicture(ref group, pic, l);
            e.text[TextLine].height = e.TerFont[l].height;

            // If no revisions or no attributes affected
            if (!group.revised)
            {
                group.InsRev = 0;
                group.InsTime = null;
            }
            if (!group.deleted)
            {
                group.DelRev = 0;
                group.DelTime = null;
            }
            if (!group.FontChanged)
            {
                group.FmtRev = 0;
                group.FmtTime = null;
                group.FmtOrigFont = 0;
            }
            e.TerFont[l].InsRev = group.InsRev;
            e.TerFont[l].InsTime = (group.InsTime == null ? null : group.InsTime.Copy());
            e.TerFont[l].DelRev = group.DelRev;
            e.TerFont[l].DelTime = (group.DelTime == null ? null : group.DelTime.Copy());
            e.TerFont[l].FmtRev = group.FmtRev;
            e.TerFont[l].FmtTime = (group.FmtTime == null ? null : group.FmtTime.Copy());
            if (True(group.gflags2 & 32768))
                e.TerFont[l].ExpId = group.ExpId;

            //Create a frame for this picture if required

            bool CreateFrame = false;
            // A frame is built when gflags bit 256 is clear and the shape type is 75 or 201, or
            // for picture type 11 outside XML. The line and column are recorded for the frame.
            if (False(group.gflags & 256) && (group.shape.type == 75 || group.shape.type == 201))
                CreateFrame = true;
            else if (e.TerFont[l].PictType == 11 && !rtf.InXml)
                CreateFrame = true;

            if (CreateFrame)
            {
                BuildRtfPictFrame(ref group, l);
                rtf.PictFrameLine = TextLine;
                rtf.PictFrameCol = 0;
            }
            if (True(rtf.TagId))
            {
                ApplyRtfTagId(rtf, TextLine);
            }
            // Ensure a graphic is another line
            if (TextLine > 0 && e.text[TextLine - 1].fid > 0 && e.text[TextLine - 1].fid != e.text[TextLine].fid && e.text[TextLine - 1].len > 0)
            {
                int len = e.text[TextLine - 1].len;
                txt = e.text[TextLine - 1].txt;
                char c = txt[len - 1];
                if (c != e.ParaChar)
                {
                    // When the previous line is in another frame and does not end with ParaChar, a
                    // frame paragraph line holding only ParaChar is inserted before the picture.
                    // TextLine, InsLine and CurLine then shift down by one.
                    MoveLineArrays(TextLine, 1, 'B');
                    e.text[TextLine].cid = 0;
                    e.text[TextLine].flags = (int)(Htm.Frame | Htm.New);
                    LineAlloc(TextLine, 0, 1);
                    txt = e.text[TextLine].txt;
                    txt[0] = e.ParaChar;
                    TextLine++;
                    rtf.InsLine = TextLine;
                    e.CurLine++;
                }
            }
            rtf.SomeTextRead = true;
            rtf.FirstTbLine = false;

            // Text found inside a cell other than the starting cell marks table text as found.
            if (e.RtfCurCellId > 0 && e.RtfCurCellId != e.RtfInitCellId)
                rtf.TableTextFound = true;
            rtf.flags2 |= 1024;
            ResetUintFlag(ref rtf.flags1, 32);
            if (rtf.FieldId > 0)
                rtf.FieldResultTextFound = true;
            rtf.TextLine = TextLine;

            // For XML shapes, the picture line extends the shape group's line range; a FirstLine
            // of -1 means the range is still empty.
            if (True(group.XmgFlags & 1073741824))
            {
                if (rtf.group[group.ShapeGroup].XmlShape.FirstLine == -1)
                    rtf.group[group.ShapeGroup].XmlShape.FirstLine = rtf.group[group.ShapeGroup].XmlShape.LastLine =
                        TextLine;
                else
                    rtf.group[group.ShapeGroup].XmlShape.LastLine = TextLine;
            }
            e.CurLine++;
            return true;
        }

		internal bool DeletedPrevHdrFtr (ClsRtf rtf, int lflag)
		{
			int i, pfmt;
			int pstart = -1;
			int pend = -1;

			if (rtf.ExistingHdrFtr)
				return false;
			if (e.CurLine == 0)
				return false;
			i = e.CurLine - 1;
			for (; i >= 0; i--)
			{
				pfmt = e.text[i].pfmt;
				if (False (e.PfmtId[pfmt].flags & PAGE_HDR_FTR))
					return false;
				pend = i;
				if (pstart >= 0 && True (e.text[i].flags & lflag))
				{
					break;
				}
				if (pstart < 0 && True (e.text[i].flags & lflag))
					pstart = i;
			}
			if ((i < 0) || (pstart < 0))
				return false;
			int LineCount = pstart - pend + 1;
			MoveLineArrays (pend, LineCount, 'D');
			e.CurLine -= LineCount;
			return true;
		}

		/// <summary>
		/// Searches back from CurLine for the nearest one-character line whose format entry has
		/// style bit 128, then deletes that character and the table entry. It stops after the first
		/// one and returns true even when none is found.
		/// </summary>
		internal bool DeletePrevPict (ClsRtf rtf)
		{
			int line = e.CurLine - 1;
			for (; line >= 0; line--)
			{
				if (e.text[line].len == 1)
				{
					ushort[] fmt = OpenCfmt (line);
					int font = fmt[0];
					CloseCfmt (line);
					if (True (e.TerFont[font].style & 128))
					{
						MoveLineData (line, 0, 1, 'D');
						DeleteTerObject (font);
						break;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Snaps a highlight colour to a fixed palette. Colours already in the 16-entry table are
		/// returned unchanged. Greys map to 0, 128, 192 or 255 at thresholds 5, 176 and 216, so
		/// (150,150,150) gives 128.
		/// </summary>
		private dm.Color FixRtfHilightColor (ClsRtf rtf, dm.Color clr)
		{
			int red, blue, green;
			int[] edit9_colors = new int[16] {	UNIFORM, 65280, 16776960, 16711935,
																					255, 16711680, 8388608, 8421376,
																					32768, 8388736, 128, 32896, 8421504,
																					12632256, 0, 16777215
											  };
			int edit9_count = 16;
			int index = 0;

			for (; index < edit9_count; index++)
				if (IsSameColor (clr, edit9_colors[index])) return clr;

			red = clr.R;
			green = clr.G;
			blue = clr.B;
			int avg = (red + green + blue) / 3;
			if ((red == green) && (red == blue))
			{
				if (red < 5)
					red = green = blue = 0;
				else if (red < 176)
					red = green = blue = 128;
				else if (red < 216)
					red = green = blue = 192;
				else
					red = green = blue = 255;
			}
			else
			{
				// With any channel above 128, the average is lowered by a scaled difference, and
				// each channel above it becomes 255, else 0. For (200,100,50) the average is 116
				// and diff is 139*75/255 = 40. The threshold is 76, giving (255,255,0). Darker
				// colours map to 128 or 0 in the same way.
				if ((red > 128) || (green > 128) || (blue > 128))
				{
					int mult;
					int diff;
					if (avg > 128)
					{
						mult = 50;
						diff = ((255 - avg) * mult) / 128;
					}
					else
					{
						mult = 75;
						diff = ((255 - avg) * mult) / 255;
					}
					avg -= diff;
					if (red > avg)
						red = 255;
					else
						red = 0;
					if (green > avg)
						green = 255;
					else
						green = 0;
					if (blue > avg)
						blue = 255;
					else
						blue = 0;
				}
				else
				{
					int mult = 3;
					int diff = ((128 - avg) * mult) / 128;
					avg -= diff;
					if (red > avg)
						red = 128;
					else
						red = 0;
					if (green > avg)
						green = 128;
					else
						green = 0;
					if (blue > avg)
						blue = 128;
					else
						blue = 0;
				}
			}

			return ToColor (red, green, blue);
		}

		/// <summary>
		/// Reads RTF words until the group closes below the starting level, and keeps the first
		/// non-control word as the annotation index. It returns false if reading fails. During
		/// undo, the existing type-1 story with that id has its text cleared, and an unknown id is
		/// ignored. Otherwise a new story slot is taken; if the id is already used, OvrStoryRtfId
		/// becomes the highest type-1 id (at least SID_NORMAL) plus one, skipping 0. The story is
		/// marked in use and added to StoryIds, so later fonts record it.
		/// </summary>
		internal bool BeginRtfCommentedText (ClsRtf rtf)
		{
			int level = 0;
			string index = "";


			level = rtf.GroupLevel;
			for (; ; )
			{
				if (!GetRtfWord (rtf))
					return false;
				if (rtf.GroupBegin)
				{
				}
				else if (rtf.GroupEnd)
				{
					if (rtf.GroupLevel < level)
					{
						break;
					}
				}
				else if (!rtf.IsControlWord && index.Length == 0)
					index = rtf.CurWord;
			}

			rtf.OvrStoryRtfId = 0;
			if (index.Length > 0)
			{
				int i;
				int sid = -1;
				int RtfId = ToInt (index);
				if (e.InUndo)
				{
					for (i = 1; i < e.TotalStories; i++)
					if (e.story[i].InUse && e.story[i].type == 1 && e.story[i].RtfId == RtfId)
						break;
					if (i < e.TotalStories)
					{
						sid = i;
						e.story[sid].text = null;
					}
					else
						return true; // ignore
				}
				else if (sid < 0)
				{
					sid = GetStorySlot ();
					for (i = 1; i < e.TotalStories; i++)
					if (e.story[i].InUse && e.story[i].type == 1 && e.story[i].RtfId == RtfId)
						break;
					// RtfId exists - get new highest number
					if (i < e.TotalStories)
					{
						int ExRtfId = SID_NORMAL;
						for (i = 1; i < e.TotalStories; i++)
							if (e.story[i].InUse && e.story[i].type == 1 && e.story[i].RtfId > ExRtfId)
								ExRtfId = e.story[i].RtfId;
						rtf.OvrStoryRtfId = ExRtfId + 1;
						if (rtf.OvrStoryRtfId == 0)
							rtf.OvrStoryRtfId++;
					}
				}
				if (sid > 0)
				{
					e.story[sid].InUse = true;
					e.story[sid].type = 1;
					e.story[sid].RtfId = ToInt (index);
					if (rtf.OvrStoryRtfId > 0)
						e.story[sid].RtfId = rtf.OvrStoryRtfId;
					rtf.StoryIds = AddStoryId (sid, rtf.StoryIds);
					rtf.StoryId = 0;
				}
			}

			return true;
		}

		/// <summary>
		/// Reads words the same way and ends the story opened by BeginRtfCommentedText. A pending
		/// OvrStoryRtfId replaces the read index and is cleared. The first story with that RtfId,
		/// of any type, is set as StoryId and removed from StoryIds. An unknown id leaves both
		/// unchanged.
		/// </summary>
		internal bool EndRtfCommentedText (ClsRtf rtf)
		{
			int i;
			int level = 0;
			string index = "";

			level = rtf.GroupLevel;
			for (; ; )
			{
				if (!GetRtfWord (rtf))
					return false;
				if (rtf.GroupBegin)
				{
				}
				else if (rtf.GroupEnd)
				{
					if (rtf.GroupLevel < level)
					{
						break;
					}
				}
				else if (!rtf.IsControlWord && index.Length == 0)
					index = rtf.CurWord;
			}

			if (index.Length > 0)
			{
				int ExRtfId = ToInt (index);
				if (rtf.OvrStoryRtfId > 0)
					ExRtfId = rtf.OvrStoryRtfId;
				rtf.OvrStoryRtfId = 0;
				for (i = 1; i < e.TotalStories; i++)
					if (e.story[i].RtfId == ExRtfId)
						break;
				if (i < e.TotalStories)
				{
					rtf.StoryId = i;
					rtf.StoryIds = RemoveStoryId (i, rtf.StoryIds);
				}
			}

			return true;
		}
	}
}
