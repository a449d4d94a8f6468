/*
 * Turns parsed RTF group state into the editor's document tables for one import pass: picture
 * entries in e.TerFont, floating frames in e.ParaFrame, styles in e.StyleId and list definitions
 * in e.list. BuildRtfPicture fills a picture entry and sizes it, and BuildRtfPictFrame then places
 * that entry in a frame built from the group's shape data. UpdateRtfStylesheet runs as each
 * stylesheet entry closes and records an RTF style number to editor style mapping in the group's
 * RtfSID array. ReadRtfList consumes the whole list table group by reading words itself. When list
 * references cannot be resolved yet, the style keeps its RTF list number and FixStyleList resolves
 * it at the end of the file.
 */
using System;

namespace CalvoTia.TE
{
	internal partial class CRtfr : COp
	{
		#region BuildRtfPictFrame
		// Build Rtf Picture Frame

		internal bool BuildRtfPictFrame( ref tc.StrRtfGroup group, int pict )
		{
			// Builds or reuses the frame for picture entry pict and copies position, wrap, fill,
			// border and shape-link values from group.shape into it; returns false only when no
			// free frame slot is left.
			int pfid, flags;
            tc.ClsRtf rtf = group.rtf;

            // A text box already owns a frame, recorded in rtf.TextBoxParaFID, so the picture
            // shares it instead of getting a frame of its own.
            if ( group.shape.type == tc.SHAPE_textbox )
            {
                // Picture goes in existing TextBox Frame
                pfid = rtf.TextBoxParaFID;

                e.ParaFrame[pfid].OrigShapeType = group.shape.OrigType;
            }

            else
            {
                // Picture in a new frame which will contain just the picture
			    if ( ( pfid = GetParaFrameSlot( ) ) < 0 )
				    return false;

                // A fresh frame gets a 180 twip gap to the text on the left and right and none
                // above or below; the border block below can replace these with the shape's own
                // distances.
                e.ParaFrame[pfid] = new tc.StrParaFrame();
                e.ParaFrame[pfid].InUse = true;

                e.ParaFrame[pfid].DistFromTextLeft = 180;
                e.ParaFrame[pfid].DistFromTextRight = 180;
                e.ParaFrame[pfid].DistFromTextTop = 0;
                e.ParaFrame[pfid].DistFromTextBot = 0;

                e.ParaFrame[pfid].margin = 0;
            }

			// The picture entry points at its frame here and the frame points back through its
			// pict field a few lines below, so the two stay linked both ways.
			e.TerFont[pict].ParaFID = pfid;

            // Any align value other than 1024 or 2 makes the picture an anchored frame (type 3).
            if ( group.shape.align == 1024 )
                e.TerFont[pict].FrameType = 1;  // align to top
            else if ( group.shape.align == 2 )
                e.TerFont[pict].FrameType = 2; // align to center
            else
                e.TerFont[pict].FrameType = 3; // anchor

                // This test runs whatever the align value was, so any of these FrmFlags bits
                // forces type 3 even after a top or center choice.
                if ( True( group.shape.FrmFlags & 97 ) )
                    e.TerFont[pict].FrameType = 3;

			pfid = e.TerFont[pict].ParaFID;

			e.ParaFrame[pfid].pict = pict;

			// For embedded objects the shape's size replaces the picture's own size, and only a
			// text box object keeps the group's text box margin.
			if ( e.TerFont[pict].PictType == tc.PICT_object )
			{
				e.TerFont[pict].PictWidth = group.shape.width;
				e.TerFont[pict].PictHeight = group.shape.height;

                if ( group.shape.type == tc.SHAPE_textbox )
				    e.ParaFrame[pfid].margin = group.TextBoxMargin;
                else
                    e.ParaFrame[pfid].margin = 0;

                e.ParaFrame[pfid].ShapeType = group.shape.type;
			}
			
            // Every branch above sets FrameType to 1, 2 or 3, so the shape type is copied to the
            // frame for every picture.
            if ( e.TerFont[pict].FrameType != 0 )
                e.ParaFrame[pfid].ShapeType = group.shape.type;

            // Set what should be initial width and height for textbox but will be
            // resized to fit contents when read

            if ( group.shape.type != tc.SHAPE_textbox )
			    e.ParaFrame[pfid].width = e.TerFont[pict].PictWidth + ( 2 * e.ParaFrame[pfid].margin );

            if ( group.shape.type != tc.SHAPE_textbox )
			    e.ParaFrame[pfid].height = e.TerFont[pict].PictHeight + ( 2 * e.ParaFrame[pfid].margin );

            // The minimum height is the height just set, or for a text box whatever height the
            // frame already had.
            e.ParaFrame[pfid].MinHeight = e.ParaFrame[pfid].height;
							

			// Wrap modes become frame flag bits: wrap-around sets TFF_WRAP, opaque and none set
			// TFF_WRAPOPAQUE, and tight and through go into flags2 further down.
			flags = group.shape.FrmFlags;

			if ( group.shape.WrapType == tc.WRAP_around )
				flags |= tc.TFF_WRAP;
            else if ( group.shape.WrapType == tc.WRAP_opaque || group.shape.WrapType == tc.WRAP_none )
                flags |= tc.TFF_WRAPOPAQUE;

			// The position goes into the current, original and group copies at once, so later
			// moves can still be measured from the value read from the file.
			e.ParaFrame[pfid].ParaY = group.shape.y;
			e.ParaFrame[pfid].OrgY = group.shape.y;
            e.ParaFrame[pfid].GroupY = group.shape.y;

			e.ParaFrame[pfid].x = group.shape.x;
			e.ParaFrame[pfid].OrgX = group.shape.x;
            e.ParaFrame[pfid].GroupX = group.shape.x;

            // For window-relative x, the section's left margin is taken off, e.g. x 2160 with a
            // 1.0 inch left margin gives 2160 - 1440 = 720.
            if ( True( flags & tc.TFF_XRELTOWIN ) )
                e.ParaFrame[pfid].x -= InchesToTwips( rtf.sect.LeftMargin );

			e.ParaFrame[pfid].ZOrder = group.shape.ZOrder;

			e.ParaFrame[pfid].BackColor = group.shape.BackColor;
			e.ParaFrame[pfid].FillPattern = group.shape.FillPattern;
			e.ParaFrame[pfid].FillOpacity = group.shape.FillOpacity;
			e.ParaFrame[pfid].LineOpacity = group.shape.LineOpacity;

			// The flags built above replace whatever the frame held, so a reused text box frame
			// loses its earlier flags before the text box margin bit is added back.
			e.ParaFrame[pfid].flags = flags;

            if ( group.shape.type == tc.SHAPE_textbox )
                e.ParaFrame[pfid].flags |= tc.TFF_USETEXTBOXMARGIN;

			e.ParaFrame[pfid].flags2 = group.shape.FrmFlags2;

            if ( True( group.shape.WrapType == tc.WRAP_tight ) ) 
                e.ParaFrame[pfid].flags2 |= tc.TFF_WRAPTIGHT;

            if ( True( group.shape.WrapType == tc.WRAP_through ) ) 
                e.ParaFrame[pfid].flags2 |= tc.TFF_WRAPTHROUGH;

            // Border 

            if ( True( group.FrmFlags2 & tc.TFF2_BORDER ) )
            {
                e.ParaFrame[pfid].LineWdth = group.shape.LineWdth;
                e.ParaFrame[pfid].LineColor = group.shape.LineColor;

			    e.ParaFrame[pfid].BackColor = group.shape.BackColor;
			    e.ParaFrame[pfid].FillOpacity = group.shape.FillOpacity;
			    e.ParaFrame[pfid].LineOpacity = group.shape.LineOpacity;

                e.ParaFrame[pfid].ZOrder = group.shape.ZOrder;

                e.ParaFrame[pfid].DistFromTextLeft = group.shape.DistFromTextLeft;
                e.ParaFrame[pfid].DistFromTextRight = group.shape.DistFromTextRight;
                e.ParaFrame[pfid].DistFromTextTop = group.shape.DistFromTextTop;
                e.ParaFrame[pfid].DistFromTextBot = group.shape.DistFromTextBot;
            }

            e.ParaFrame[pfid].ShapeId = group.shape.ShapeId;
            e.ParaFrame[pfid].NextShapeId = group.shape.NextShapeId;

            // The picture's size is converted from twips to screen units for display, and
            // XlateSizeForPrt then works out the printer-side size.
            SetPictSize( pict, TwipsToScrY( e.TerFont[pict].PictHeight ), 
                TwipsToScrX( e.TerFont[pict].PictWidth ), true );

            XlateSizeForPrt( pict );
              
            // These rtf flags and PictFID tell later reading that a picture frame was built and
            // which frame it is.
            rtf.flags |= tc.RTF_PICTURE;

			// Only embedded objects are recorded as the editor's current RTF frame.
			if ( e.TerFont[pict].PictType == tc.PICT_object )
				e.RtfParaFID = pfid;

            rtf.flags2 |= tc.RTF_BUILD_PFID;
            rtf.PictFID = pfid;

			return true;
		}
		#endregion BuildRtfPictFrame
		#region BuildRtfPicture
		//	Build a picture.

		internal bool BuildRtfPicture(
            ref tc.StrRtfGroup group,
			tc.StrRtfPict pic,
			int pict )
		{
			// Fills picture entry pict from the parsed picture data and group state, applies
			// scaling and cropping, and sizes the picture or realizes the control; always returns
			// true.
			int type, x, y;
            tc.ClsRtf rtf = group.rtf;

			e.TerFont[pict].InUse = true;
			e.TerFont[pict].PictType = pic.type;
			e.TerFont[pict].MetaType = pic.MetaType;
			e.TerFont[pict].ImageType = pic.ImageType;

            e.TerFont[pict].ObjectType = 0;

            e.TerFont[pict].style = tc.FNT_PIC | group.style;
			e.TerFont[pict].AuxId = group.AuxId;
			e.TerFont[pict].PictAlign = pic.align;
			e.TerFont[pict].PictData = pic.data;
			e.TerFont[pict].offset = group.offset;

			// The crop and original size values are stored as read, before the scaling below is
			// applied to the local pic values.
			e.TerFont[pict].CropLeft = pic.CropLeft;
			e.TerFont[pict].CropRight = pic.CropRight;
			e.TerFont[pict].CropTop = pic.CropTop;
			e.TerFont[pict].CropBot = pic.CropBot;

			e.TerFont[pict].OrigPictWidth = pic.width;
			e.TerFont[pict].OrigPictHeight = pic.height;

			e.TerFont[pict].image = pic.image;
			e.TerFont[pict].hMeta = pic.hMeta;
			e.TerFont[pict].pMem = pic.pMem;

            e.TerFont[pict].rtlch = false;
            e.TerFont[pict].flow = tc.FLOW_normal;

			// If in text box

			if ( True( group.style & tc.FNT_TEXTBOX ) )
			{
				// Inside a text box a picture without alignment gets alignment 1.
				if ( e.TerFont[pict].PictAlign == 0 ) 
					e.TerFont[pict].PictAlign = 1;   
			}

			// A picture inside a field takes the group's field id and, when one is set, the
			// current field code.
			if ( True( group.FieldId ) )
			{
				e.TerFont[pict].FieldId = group.FieldId;

				if ( True( rtf.FieldCode ) )
					e.TerFont[pict].FieldCode = rtf.FieldCode;
			}

			type = e.TerFont[pict].PictType;

			// Apply scaling

			if ( True( pic.ScaleY ) )
			{
				// Scale factors are percentages and the crops scale with the picture, e.g. height
				// 2000 at ScaleY 50 gives 1000, and a top crop of 200 becomes 100.
				pic.height = MulDiv( pic.height, pic.ScaleY, 100 );
				pic.CropTop = MulDiv( pic.CropTop, pic.ScaleY, 100 );
				pic.CropBot = MulDiv( pic.CropBot, pic.ScaleY, 100 );
			}

			if ( True( pic.ScaleX ) )
			{
				pic.width = MulDiv( pic.width, pic.ScaleX, 100 );
				pic.CropLeft = MulDiv( pic.CropLeft, pic.ScaleX, 100 );
				pic.CropRight = MulDiv( pic.CropRight, pic.ScaleX, 100 );
			}

			// Apply cropping

			if ( pic.CropTop != 0 )
				pic.height -= pic.CropTop;
			if ( pic.CropBot != 0 )
				pic.height -= pic.CropBot;

			if ( pic.CropLeft != 0 )
				pic.width -= pic.CropLeft;
			if ( pic.CropRight != 0 )
				pic.width -= pic.CropRight;

			e.TerFont[pict].PictHeight = pic.height;
			e.TerFont[pict].PictWidth = pic.width;

			// If hrule picture

			if ( pic.IsHRule )
			{
				// A horizontal rule spans the usable width of one column: paper width, or the
				// longer paper side in landscape, minus both margins, then shared among columns
				// after the gaps.
				double w = rtf.sect.PprWidth;

				if ( !rtf.sect.IsPortrait )
					w = System.Math.Max( rtf.sect.PprWidth, rtf.sect.PprHeight );

				w -= rtf.sect.LeftMargin + rtf.sect.RightMargin;

				if ( rtf.sect.columns > 1 )
					w = ( w - ( ( rtf.sect.columns - 1 ) * rtf.sect.ColumnSpace ) ) / rtf.sect.columns;

				e.TerFont[pict].PictWidth = InchesToTwips( w );
			}

			if ( type == tc.PICT_ctlobj )
			{
				// A control object with no form data still gets an empty ClsForm, so
				// RealizeControl always has a form to work with.
				if ( pic.form == null )
					e.TerFont[pict].form = new tc.ClsForm();
				else
					e.TerFont[pict].form = pic.form;

				RealizeControl( pict, null );
				XlateSizeForPrt( pict );
			}

			else if ( type == tc.PICT_formfield )
			{
				// The form field type is kept in FieldId; FieldId may already hold the group's
				// field id from above, and this value replaces it.
				e.TerFont[pict].form = pic.form; // Save for later realization or update
				e.TerFont[pict].FieldId = pic.FormId;

				// Help form fields are not realized yet; rtf.pict remembers which entry still
				// needs it.
				if ( e.TerFont[pict].FieldId == tc.FFT_HELP ) // realization is deferred
					rtf.pict = pict;
				else
				{
					RealizeControl( pict, null );
					XlateSizeForPrt( pict );
				}
			}

			else
			{
				// Ordinary pictures keep their original pixel size in bmWidth and bmHeight before
				// being sized to the cropped twip size.
				e.TerFont[pict].bmWidth = pic.OrigWidth; // save original size for jpeg and png
				e.TerFont[pict].bmHeight = pic.OrigHeight;

				SetPictSize( pict, TwipsToScrY( e.TerFont[pict].PictHeight ),
						TwipsToScrX( e.TerFont[pict].PictWidth ), true );

				XlateSizeForPrt( pict );
			}

			pic.PictId = pict;
			return true;
		} // BuildRtfPicture
		#endregion BuildRtfPicture
		#region UpdateRtfStyleSheet
		//	Update Rtf Stylesheet.
		//	Currently, the command line contains a stylesheet name.

		internal bool UpdateRtfStylesheet( tc.ClsRtf rtf )
		{
			// Creates or updates the editor style named by the text in rtf.OutBuf, maps the
			// group's RTF style number to it and copies all character, paragraph, frame and list
			// settings from the group; returns false only when memory or a style slot cannot be
			// had.
			int i, sty;
			int type, RtfSId;
			tc.StrRtfGroup group;
            tc.StrRtfGroup rtfg;
            int gi;
			string name;

            // rtfg is the group that owns the RTF-to-editor style map and gi is its index, so
            // after growing the map it can be written back to rtf.group.
            rtfg = GetRtfGroup( rtf, out gi );

            if ( True( rtf.group[rtf.GroupLevel].gflags2 & tc.RGF2_STYLE_IGNORE ) )
            {
                return true; // This has been marked as unusable
            }

            else if ( rtf.OutBuf == null )
				return true; // null outbuf

            // The name is trimmed and one trailing semicolon dropped, e.g. " Heading 1;" becomes
            // "Heading 1".
            name = rtf.OutBuf.Trim();

            i = name.Length;

            if ( i > 0 && name[i - 1] == ';' )
                i--;

            name = name.Substring( 0, i );
			// The output buffer is cleared so the style name is not later taken as document text.
			rtf.OutBufLen = 0;

			rtf.OutBuf = "";

			group = rtf.group[rtf.GroupLevel];

			type = tc.RST_PARASTYLE;  // assume paragraph style

			// Bit 8 of gflags marks a character style; every other entry is treated as a paragraph
			// style.
			if ( True( group.gflags & 8 ) )
				type = tc.RST_CHARSTYLE; // this is a character style

			if ( type == tc.RST_PARASTYLE )
				RtfSId = group.ParaStyId;
			else
				RtfSId = group.CharStyId;

            // A negative or int.MaxValue style number cannot index the map, so the entry is
            // skipped.
            if ( RtfSId < 0 || RtfSId == int.MaxValue )
                return true; // style id can't be mapped

            if (RtfSId >= rtfg.MaxRtfSID)
            {
                // The map grows to hold the new number, and new slots get -1 for "not mapped",
                // e.g. size 3 and number 5 gives size 6 with slots 3 to 5 set to -1.
                if ((rtfg.RtfSID = ReAlloc(rtfg.RtfSID, RtfSId + 1)) == null) // allocate the array
                {
                    PrintError(108, "UpdateRtfStyleSheet"); // no room for memory type %s
                    return false;
                }

                for (i = rtfg.MaxRtfSID; i <= RtfSId; i++)
                    rtfg.RtfSID[i] = -1;

                rtfg.MaxRtfSID = RtfSId + 1;
                rtf.group[gi] = rtfg;
            }

			// See if style already exists

			for ( sty = 0; sty < e.TotalSID; sty++ )
			{
				// Styles match by type and name, ignoring case, so a paragraph style and a
				// character style may share a name.
				if ( e.StyleId[sty].InUse && e.StyleId[sty].type == type
					&& strcmpi( name, e.StyleId[sty].name ) == 0 )
				{
					break;
				}
			}

			// It exists, so associate Rtf Style with our style.

			if ( sty < e.TotalSID )
			{
				rtfg.RtfSID[RtfSId] = sty;

				// An existing style is only mapped and left as it is, except that styles 0 and 1
				// are overwritten from the file when the input mode is below INPUT_cmd_line.
				if ( sty > 1 || e.RtfInput >= tc.INPUT_cmd_line ) // don't change std out command line defaults
					return true;
			}

			// Doesnt exist, create a new Style.

			else
			{
				if ( ( sty = GetStyleIdSlot() ) < 0 )
					return false;

				e.StyleId[sty] = NewStyleId();
			}

			e.StyleId[sty].InUse = true;
			e.StyleId[sty].type = type;
			e.StyleId[sty].RtfIndex = RtfSId;

            rtfg.RtfSID[RtfSId] = sty;

			e.StyleId[sty].name = name;

			e.StyleId[sty].next = group.NextStyId;

			e.StyleId[sty].TypeFace = group.TypeFace;
			e.StyleId[sty].TypeFaceDB = group.TypeFaceDB;
			e.StyleId[sty].TypeFaceHi = group.TypeFaceHi;
			e.StyleId[sty].TypeFaceCs = group.TypeFaceCs;
			e.StyleId[sty].FontFamily = 0;

			// TwipsSize is ten times PointSize2, e.g. 24 gives 240; the list reader turns it back
			// by dividing by 10.
			e.StyleId[sty].TwipsSize = group.PointSize2 * 10;
			e.StyleId[sty].style = group.style;

			e.StyleId[sty].TextColor = group.TextColor;
            e.StyleId[sty].TextBkColor = group.TextBkColor;
            e.StyleId[sty].UlineColor = group.UlineColor;

			e.StyleId[sty].expand = group.expand;
			e.StyleId[sty].CharScaleX = group.CharScaleX;
			e.StyleId[sty].offset = group.offset;
			e.StyleId[sty].lang = group.lang;

			e.StyleId[sty].LeftIndentTwips = group.LeftIndent;
			e.StyleId[sty].RightIndentTwips = group.RightIndent;
			e.StyleId[sty].FirstIndentTwips = group.FirstIndent;

			e.StyleId[sty].ParaFlags = group.flags;
			// Only the pflags bits in PFLAG_STYLES belong to a style; the rest of the group's
			// pflags are dropped.
			e.StyleId[sty].pflags = group.pflags & PFLAG_STYLES;
			e.StyleId[sty].shading = group.ParShading;
			e.StyleId[sty].ParaFlow = group.flow;

			e.StyleId[sty].SpaceBefore = group.SpaceBefore;
			e.StyleId[sty].SpaceAfter = group.SpaceAfter;
			e.StyleId[sty].SpaceBetween = group.SpaceBetween;
			e.StyleId[sty].LineSpacing = group.LineSpacing;

			e.StyleId[sty].ParaBkColor = group.ParaBkColor;
			e.StyleId[sty].ParaBorderColor = group.ParaBorderColor;

			e.StyleId[sty].OutlineLevel = group.OutlineLevel;

			e.StyleId[sty].LeftIndentNoList = group.LeftIndentNoList;
			e.StyleId[sty].FirstIndentNoList = group.FirstIndentNoList;

            // Frame position, size and wrap settings are kept on paragraph styles only when the
            // input comes from XML.
            if ( rtf.InXml && type == tc.RST_PARASTYLE )
            {
                e.StyleId[sty].x = group.ParaFrameInfo.x;
                e.StyleId[sty].y = group.ParaFrameInfo.y;
                e.StyleId[sty].width = group.ParaFrameInfo.width;
                e.StyleId[sty].height = group.ParaFrameInfo.height;

                e.StyleId[sty].DistFromTextLeft = group.ParaFrameInfo.DistFromTextLeft;
                e.StyleId[sty].DistFromTextRight = group.ParaFrameInfo.DistFromTextRight;
                e.StyleId[sty].DistFromTextTop = group.ParaFrameInfo.DistFromTextTop;
                e.StyleId[sty].DistFromTextBot = group.ParaFrameInfo.DistFromTextBot;

                e.StyleId[sty].ZOrder = group.ParaFrameInfo.ZOrder;

                e.StyleId[sty].FrmFlags = group.FrmFlags;
                e.StyleId[sty].FrmFlags2 = group.FrmFlags2;
            }

			if ( type == tc.RST_CHARSTYLE )
				e.StyleId[sty].flags = tc.SFLG_CHAR_STYLE;

			// The keep-lines and keep-with-next group flags become style flags.
			if ( True( group.gflags2 & tc.RGF2_KEEP_LINES ) )
				e.StyleId[sty].flags |= tc.SFLG_KEEP;

			if ( True( group.gflags2 & tc.RGF2_KEEP_NEXT ) )
				e.StyleId[sty].flags |= tc.SFLG_KEEP_N;

            // List ID

            if (group.RtfLs > 0 ) 
            {            
                group.flags |= tc.PFLG_LIST_NUM;

                tc.StrBlt blt = new tc.StrBlt();

                group.blt = blt.init();
                group.blt.NumberType = tc.BLT_BUL;
            }

            // When the list table has been read, the RTF list number is mapped now; otherwise ls
            // stays 0 and FixStyleList fills it in later.
            if ( rtf.ListRead )
                group.blt.ls = RtfLsToLsOr( rtf, group.RtfLs );
            else
                group.blt.ls = 0; // set by Style

            group.blt.lvl = group.ListLvl;

            // A bullet id is made only when the group is marked as a numbered list.
            if ( True( group.flags & tc.PFLG_LIST_NUM ) )
				e.StyleId[sty].BltId = NewBltId( 0, group.blt );
                // Create a list def for later association to list def for this style

            if ( rtf.ListRead )
                e.StyleId[sty].RtfLs = tc.I16_NONE;   // don't adjust for paragraph since it probably wasnt processed yet
            else
				e.StyleId[sty].RtfLs = (short)group.RtfLs;  // this is a bullet or number

             // Keep info for after control words are processed

            if ( rtf.InXml )
            {
                // For XML input the RTF list number and level are always kept, whichever branch
                // ran above.
                e.StyleId[sty].RtfLs = (short)group.RtfLs;   // this is a bullet or number
                e.StyleId[sty].lvl = group.ListLvl;
            }

            e.StyleId[sty].ParaMask = group.ParaMask;
            e.StyleId[sty].ParaMask2 = group.ParaMask2;
            e.StyleId[sty].StyleMask = group.StyleMask;
            e.StyleId[sty].CharMask = group.CharMask;

            // Each style gets a tab id built from the group's tab settings.
            e.StyleId[sty].TabId = NewTabId(0, group.tab);

            // First creation of style and doc appears "dirty" because it has styles from
            // templates and these should be ignored if doc default font is not part
            // of current stylesheet.

            if (sty == tc.DEFAULT_SID && True(group.CharMask & tc.RTFMASK_FONTSIZEFS) && group.PointSize2 != e.TerFont[0].TwipsSize)
            {
                e.SetTerDefaultFont(e.TerFont[0].TypeFace,
                   -group.PointSize2 * 10, e.TerFont[0].style,
                   e.TerFont[0].TextColor, false); // set TER default font to doc default font
            }

            // The group is written back because its flags and blt were changed while building the
            // list data.
            rtf.group[rtf.GroupLevel] = group;

			return true;
		} // UpdateRtfStylesheet
		#endregion UpdateRtfStylesheet
		#region FixStyleList
		//	Called at end of RTF file to fixup paragraph style from rtf list id to list id.

		internal bool FixStyleList( tc.ClsRtf rtf )
		{
			// Runs after the whole RTF file is read: each in-use style that still has a positive
			// RTF list number gets it mapped to an editor list and a new bullet id; always returns
			// true.
			tc.StrBlt blt = new tc.StrBlt();

			int sty;
			int RtfLs;
			int BltId;

			blt = blt.init();

			for ( sty = 0; sty < e.TotalSID; sty++ )
			{
				if ( !e.StyleId[sty].InUse || e.StyleId[sty].RtfLs <= 0 )
					continue;

				// The bullet record is read from the style's current bullet id so its number type
				// and level carry over into the new record.
				BltId = e.StyleId[sty].BltId;
				blt = e.TerBlt[BltId];
				RtfLs = e.StyleId[sty].RtfLs;

				blt.ls = RtfLsToLsOr( rtf, RtfLs );

                // A list number that maps to 0 leaves the style unchanged.
                if ( blt.ls == 0 )
                    continue;

				// A new bullet id is made for the updated record, the style is marked as a list
				// paragraph, and RtfLs is set to I16_NONE.
				e.StyleId[sty].BltId = NewBltId( 0, blt );
				e.StyleId[sty].ParaFlags |= tc.PFLG_LIST_NUM;
				e.StyleId[sty].RtfLs = tc.I16_NONE;
			}

			return true;
		} // FixStyleList
		#endregion FixStyleList
		#region ReadRtfList

		// Read rtf definitions of lists.
        // Only called when control words are scanned for the list group.

		internal int ReadRtfList( tc.ClsRtf rtf )
		{
			// Reads control words until the group that was open on entry closes, building each
			// list's levels and storing every list in e.list; returns 0, ERROR_eof at end of
			// input, ERROR_mem when no list slot is free, or any non-zero result from
			// ProcessRtfControl.
			int i, l;  // vars
			int p = 0;   // place, can be nested
			// RedLevel is the e.list slot for the current list, or -1 when there is none; the list
			// is stored there when its group closes.
			int RedLevel = -1;
			int CurLevel = 0;
			int ListID = 0;
			int LevelCount = 0;
			bool IsLevelText = false;
			bool IsLevel = false;
			bool IsParaLevel = false;  // flag set if reading \listpara
			int TextLvl = 0;
			int ChpStart = 0;
			int ParaLevel = 0; // paragraph level we need to stop at
			int ChpLevel = 0; // paragraph level we need to stop at
			tc.StrList list = new tc.StrList();
			tc.StrListLevel lvl = new tc.StrListLevel();
            string cs;

            lvl = lvl.init(); // clean structure

			// p is the group level on entry; the loop ends once the group level falls below it.
			p = rtf.GroupLevel;

			while ( true ) 
			{
				if ( !GetRtfWord( rtf ) )
					return tc.ERROR_eof;

				if ( rtf.GroupBegin )
				{
                    // Nothing
				}

				else if ( rtf.GroupEnd )
				{    
         			// Closing \leveltext: lvl.text[0] is the length from the file and is cut to
         			// the number of characters actually collected after it.
         			if ( rtf.GroupLevel < ChpLevel )   // are we closing up a \chp
					{
                        // For symbol bullets a trailing 0 is not counted, e.g. ChpStart 4 with
                        // text[3] == 0 becomes 3.
                        if (lvl.NumType == tc.BLTMARK_CHAR_MSSYMBOL && ChpStart > 2 &&
                            lvl.text[ChpStart - 1] == 0)
                        {
                            ChpStart--;
                        }

                        // With ChpStart 3, a length of 5 in text[0] becomes 2, the two characters
                        // collected after the length.
                        if (ChpStart > 0 && ChpStart - 1 < lvl.text[0])
                            lvl.text[0] = (char)(ChpStart - 1); // set length here

						IsLevelText = false;
					}
					
					// When the \list group itself closes, the finished list is copied to its slot,
					// if one was set by \listid.
					if ( IsParaLevel && rtf.GroupLevel < ParaLevel )
					{
						if ( RedLevel >= 0 )
							e.list[RedLevel] = list;

						IsParaLevel = false;
						RedLevel = -1;
					}

					// When a \listlevel group closes, the level's font is taken from that closed
					// group, which is still held at GroupLevel + 1.
					if ( IsLevel && rtf.GroupLevel < TextLvl )
					{
						IsLevel = false;

						// use Symbol font for bullet lists

                        if (rtf.group[rtf.GroupLevel + 1].TypeFace == "" &&
                             lvl.NumType == tc.BLTMARK_CHAR_MSSYMBOL )
						{
							// A symbol bullet with code 183 and no typeface gets the Symbol font
							// and charset 2.
							i = lvl.text[1];

							if ( i == 183 )
							{
								rtf.group[rtf.GroupLevel + 1].TypeFace = "Symbol";
                                rtf.group[rtf.GroupLevel + 1].CharSet = 2;
								rtf.group[rtf.GroupLevel + 1].CharMask |= tc.XRTFMASK_TYPEFACE;
							}
						}

						// A plain font is recorded as font 0; otherwise the group's font is looked
						// up or added.
						if ( IsRtfPlainFont( rtf, ref rtf.group[rtf.GroupLevel + 1] ) )
							lvl.FontId = 0;

						else
						{
							if ( lvl.NumType == tc.BLTMARK_CHAR_MSSYMBOL && lvl.text.Length >= 2 )
							{
								i = lvl.text[1];  // get the char

								// For a Wingdings bullet at or above PS_JOIN_MASK, the other
								// typeface slots are also set to Wingdings before the font is
								// looked up.
								if ( i >= PS_JOIN_MASK && 
									strcmpi( rtf.group[rtf.GroupLevel + 1].TypeFace, "Wingdings" ) == 0 )
								{
									rtf.group[rtf.GroupLevel + 1].TypeFaceDB = "Wingdings";
									rtf.group[rtf.GroupLevel + 1].TypeFaceHi = "Wingdings";
									rtf.group[rtf.GroupLevel + 1].TypeFaceCs = "Wingdings";
									rtf.group[rtf.GroupLevel + 1].CharMask |= tc.XRTFMASK_TYPEFACE;
								}
							}

							lvl.FontId = GetRtfFontId( rtf, ref rtf.group[rtf.GroupLevel + 1] );
						}

						lvl.FontStylesOff = rtf.group[rtf.GroupLevel + 1].StyleOff;
						lvl.StyleMask = rtf.group[rtf.GroupLevel + 1].StyleMask;
						lvl.CharMask = rtf.group[rtf.GroupLevel + 1].CharMask;

						// The finished level is written back into the list at its index.
						list.level[CurLevel] = lvl;
					}

					if ( rtf.GroupLevel < p ) // done with the \list
                    {
                        break;
                    }
				}

				else if ( rtf.IsControlWord )
				{
					if ( strcmpi( rtf.CurWord, "list" ) == 0 )
					{
						// A new list always starts with the full number of levels; CurLevel is -1
						// so the first \listlevel fills level 0.
						list = new tc.StrList();

						IsParaLevel = true; // while in the list, save list paragraph defaults
						ParaLevel = rtf.GroupLevel;

						list.InUse = true;

						list.LevelCount = LevelCount = tc.TOTAL_RTF_LIST_LEVEL;

						list.level = new tc.StrListLevel[LevelCount];

						for ( l = 0; l < LevelCount; ++l )
						{
							list.level[l] = new tc.StrListLevel();
							list.level[l] = list.level[l].init();
						}

						CurLevel = -1;
					}

					else if ( strcmpi( rtf.CurWord, "listtemplateid" ) == 0 )
					{
						list.TmplId = rtf.IntParam;
					}

					else if ( strcmpi( rtf.CurWord, "listrestarthdn" ) == 0 ) // restart on higher level number
					{
						if ( True( rtf.IntParam ) )
							list.flags |= tc.LSF_RESTART;
					}

					else if ( strcmpi( rtf.CurWord, "listsimple" ) == 0
						|| strcmpi( rtf.CurWord, "listhybrid" ) == 0 )
					{
						// \listhybrid and \listsimple0 keep all levels; any other \listsimple
						// value keeps one.
						if ( strcmpi( rtf.CurWord, "listhybrid" ) == 0 )
							LevelCount = tc.TOTAL_RTF_LIST_LEVEL;
						else if ( rtf.param == "0" )  // simple
							LevelCount = tc.TOTAL_RTF_LIST_LEVEL;
						else
							LevelCount = 1;

						// A changed level count replaces the level array, dropping any levels
						// already read.
						if ( list.LevelCount != LevelCount )
						{
							list.level = new tc.StrListLevel[LevelCount];

							for ( l = 0; l < LevelCount; ++l )
							{
								list.level[l] = new tc.StrListLevel();
								list.level[l] = list.level[l].init();
							}
						}

						list.LevelCount = LevelCount;
					}

					else if ( strcmpi( rtf.CurWord, "listname" ) == 0 )
					{
						ReadRtfGroupText( rtf, out cs );

                        i = cs.Length;

                        // A trailing semicolon is dropped from the list name.
                        if ( i > 0 && cs[i - 1] == ';' )
                            cs = cs.Substring( 0, i - 1 );

                        list.name = cs;
					}

					else if ( strcmpi( rtf.CurWord, "listid" ) == 0 )
					{
						// The file's list id is kept in RtfId and may change in id below; lists
						// made here are marked LSF_USER.
						list.id = list.RtfId = rtf.IntParam;
                        list.flags |= tc.LSF_USER;

                        // Avoid conflicting Id's from one doc to the next

                        if ( ( e.RtfInput >= tc.INPUT_cmd_line 
                            && True( e.TerFlags9 & tc.TFLAG9_APPEND_DOC ) )
                            || rtf.InContainer )
                        {
                            // When appending or reading a container, id is raised by one until no
                            // in-use list has the same id with a different template id, e.g. 5
                            // becomes 6 if list 5 belongs to another template.
                            for ( ; ; )
                            {
                                for ( i = 1; i < e.TotalLists; ++i )
                                {
                                    if ( e.list[i].InUse && e.list[i].id == list.id 
                                        && e.list[i].TmplId != list.TmplId )
                                    {
                                        break;
                                    }
                                }

                                if ( i >= e.TotalLists )
                                    break;

                                ++list.id;
                            }
                        }

                        else  // doing a replace
                        {
                            // For command line input a list is reused only if it is not user-made,
                            // has the same template id and IsSameList accepts it; otherwise lists
                            // are matched by id alone.
                            if ( e.RtfInput >= tc.INPUT_cmd_line ) // list from template can't match a list added by user
                            {
                                for ( i = 1; i < e.TotalLists; ++i )
                                {
                                    if ( e.list[i].InUse && False( e.list[i].flags & tc.LSF_USER )
                                        && e.list[i].TmplId == list.TmplId && IsSameList( e.list[i], list ) )
                                    {
                                        break;
                                    }
                                }
                            }

                            else
                            {
                                for ( i = 1; i < e.TotalLists; ++i )
                                {
                                    if ( e.list[i].InUse && e.list[i].id == list.id )
                                        break;
                                }
                            }
                        }

						// A matched list is freed and rebuilt in its own slot; otherwise a new
						// slot is taken. The searches start at 1, so slot 0 is never reused this
						// way.
						if ( i < e.TotalLists )
						{
							RedLevel = i; // redefining an existing id
							FreeList( RedLevel );
						}
						else
						{
							if ( ( RedLevel = GetListSlot() ) < 0 )
								return tc.ERROR_mem;
						}
					}

					else if ( strcmpi( rtf.CurWord, "listlevel" ) == 0 )
					{
						// CurLevel goes up on every \listlevel, and levels past LevelCount are
						// skipped by the range checks in each level keyword below.
						CurLevel++;

						if ( CurLevel >= 0 && CurLevel < LevelCount )
						{
							lvl = list.level[CurLevel];

							lvl.start = 1;
							IsLevelText = false;
							IsLevel = true;

							TextLvl = rtf.GroupLevel;

							// Each level starts from the default font, using the default style's
							// size when it has one, and clears both masks so they show only what
							// the level sets itself.
							SetRtfFontDefault( rtf, rtf.group ); // set stdin defaults back

							if ( e.TotalSID > 0 && e.StyleId[0].TwipsSize != 0 ) // adjust default size if default style is set up
								rtf.group[rtf.GroupLevel].PointSize2 = e.StyleId[0].TwipsSize / 10;

							rtf.group[rtf.GroupLevel].StyleMask = 0; // this is what will be set from Style if this cleared
							rtf.group[rtf.GroupLevel].CharMask = 0;
						}
					}

					else if ( strcmpi( rtf.CurWord, "levelstartat" ) == 0 )
					{
						if ( CurLevel >= 0 && CurLevel < LevelCount )
							lvl.start = rtf.IntParam;
					}

					else if ( strcmpi( rtf.CurWord, "levelnfc" ) == 0 )   // deprecated, so is \levelnfcn
					{
						if ( CurLevel >= 0 && CurLevel < LevelCount )
							lvl.NumType = rtf.IntParam;
					}

					else if ( strcmpi( rtf.CurWord, "levelnfcn" ) == 0 )
					{
						if ( CurLevel >= 0 && CurLevel < LevelCount )
							lvl.NumType = rtf.IntParam;
					}

					else if ( strcmpi( rtf.CurWord, "leveljc" ) == 0 )
					{
						if ( CurLevel >= 0 && CurLevel < LevelCount )
						{
                            // The align bits are cleared first, so 0 leaves left alignment and 1
                            // or 2 set center or right.
                            tc.ResetUintFlag( ref lvl.flags, tc.ALIGN_MASK );

							if ( rtf.IntParam == 1 )
								lvl.flags |= tc.ALIGN_center;
							else if ( rtf.IntParam == 2 )
								lvl.flags |= tc.ALIGN_right;
						}
					}

					else if ( strcmpi( rtf.CurWord, "levelfollow" ) == 0 )  // after text in number - 0 = tab, 1 = <space>, 2 = nothing
					{
						if ( CurLevel >= 0 && CurLevel < LevelCount )
                            lvl.CharAft = rtf.IntParam;
					}

					else if ( strcmpi( rtf.CurWord, "levelindent" ) == 0 ) // index from left margin to bullet
					{
						if ( CurLevel >= 0 && CurLevel < LevelCount )
							lvl.MinIndent = rtf.IntParam;
					}

					else if ( strcmpi( rtf.CurWord, "levelold" ) == 0 )
					{
						if ( CurLevel >= 0 && CurLevel < LevelCount && rtf.IntParam > 0 )
							lvl.flags |= tc.BLT_OLD;
					}

					else if ( strcmpi( rtf.CurWord, "levellegal" ) == 0 )
					{
						if ( CurLevel >= 0 && CurLevel < LevelCount && rtf.IntParam > 0)
							lvl.flags |= tc.BLT_LEGAL;
					}

					else if ( strcmpi( rtf.CurWord, "levelnorestart" ) == 0 )
					{
						if ( CurLevel >= 0 && CurLevel < LevelCount )
							lvl.flags |= tc.BLT_RESTARTOFF;
					}

					else if ( strcmpi( rtf.CurWord, "s" ) == 0 ) // associated paragraph style id
					{
						if ( CurLevel >= 0 && CurLevel < LevelCount )
							lvl.ParaStyId = rtf.IntParam;
					}

					else if ( strcmpi( rtf.CurWord, "leveltext" ) == 0  ) // text for level number
					{
						// The \leveltext group is marked ignored so its text does not reach the
						// document; its characters are collected into lvl.text from index 0.
						rtf.group[rtf.GroupLevel].gflags |= tc.RGF_IGNORE; // make sure we ignore this group

						if ( CurLevel >= 0 && CurLevel < LevelCount )
						{
							IsLevelText = true;
							ChpLevel = rtf.GroupLevel;
							ChpStart = 0;
						}
					}

					else if ( strcmpi( rtf.CurWord, "levelnumbers" ) == 0  ) // use only if not plain text
					{
						rtf.group[rtf.GroupLevel].gflags |= tc.RGF_NO_TEXT;
					}

					else 
					{
						// \plain is skipped here; every other word goes to the normal RTF control
						// handler, and a non-zero result stops the read and is returned.
						if ( strcmpi( rtf.CurWord, "plain" ) != 0 )  // rtf.pc does some funny things with \plain
						{
							if ( 0 != ( l = ProcessRtfControl( rtf ) ) )
								return l;
						}
					}
				}

				else // raw text
				{
					if ( IsLevelText )
					{
						// Buffered text is copied first, then the rest of the current word from
						// IgnoreCount on, with at most TOTAL_RTF_LIST_LEVEL_TEXT - 1 characters
						// stored.
						if ( rtf.OutBufLen > 0 )
						{
							for ( i = 0; i < rtf.OutBufLen; ++i, ++ChpStart )
							{
								if ( ChpStart < tc.TOTAL_RTF_LIST_LEVEL_TEXT - 1 )
									lvl.text[ChpStart] = rtf.OutBuf[i];
							}
						}

                        i = rtf.group[rtf.GroupLevel].IgnoreCount;
                        for ( ; i < rtf.WordLen; ++i, ++ChpStart )
						{
							if ( ChpStart < tc.TOTAL_RTF_LIST_LEVEL_TEXT - 1 )
								lvl.text[ChpStart] = rtf.CurWord[i];
						}

						rtf.OutBuf = "";
						rtf.OutBufLen = 0;
                        rtf.group[rtf.GroupLevel].IgnoreCount = 0; // for unicode ignore
                        
                        // The index is capped to the last slot so the terminator write below
                        // always lands inside the array.
                        if ( ChpStart >= tc.TOTAL_RTF_LIST_LEVEL_TEXT )
                            ChpStart = tc.TOTAL_RTF_LIST_LEVEL_TEXT - 1;

						lvl.text[ChpStart] = (char)0; // null terminate it
					}

                    else
                    {
                        // Text outside \leveltext is thrown away, together with the unicode skip
                        // count and flag.
                        rtf.OutBuf = "";
                        rtf.OutBufLen = 0;

                        rtf.group[rtf.GroupLevel].IgnoreCount = 0;
                        rtf.OutBufHasUnicode = false;
                    }
				}
			}

			// Update where lists have the same template id.

			for ( l = 0; l < e.TotalLists; l++ )
			{
				// Every list gets a template id no other list has: a clash adds 10 and checks
				// again, e.g. two lists with id 5 make the first 15, if 15 is free.
				for ( ; ; )
				{
					for ( i = 0; i < e.TotalLists; ++i )
					{
						if ( i != l && e.list[l].TmplId == e.list[i].TmplId )
							break;
					}
				
					if ( i == e.TotalLists )
						break;

					e.list[l].TmplId += 10;
				}
			}

			return 0;
		} // ReadRtfList

		#endregion ReadRtfList
	} // end of partial class CRtfr
} // namespace CalvoTia.TE
