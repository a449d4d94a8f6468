/*
 * Reads one RTF shape group, from its opening words until the group closes, and turns its control
 * words and property name/value pairs into shape settings on the group entries, paragraph frames,
 * pictures and text box content. ReadRtfShape loops on GetRtfWord and handles position words
 * directly. Each sp/sn/sv triple goes through ReadRtfShapeParam and is dispatched by the last
 * property name read. The shape type then decides the path: ImportRtfData builds a drawing frame,
 * ReadRtfPicture2 reads an embedded picture, or ReadRtfShapeText reads the shape text as a text
 * box, with table state saved before and restored after. Once the group ends, a text box whose
 * text was never read may be rebuilt as a drawing frame. Object data, alt text and transparency
 * are then attached, and the frame id and parse flag saved at entry are put back.
 */
using System;
using System.Drawing;

namespace CalvoTia.TE
{
    internal partial class CRtfr : COp
    {
      
        // **************************************************************
        // *                       RDShp (Read Shape)                   *
        // **************************************************************
        internal int ReadRtfShape(tc.ClsRtf rtf)
        {
        // t and p both take the group level at entry. t chooses the group entry that collects this
        // shape's properties for the whole call, and the loop stops at the first group close that
        // takes the level below p. l starts at the entry level and is refreshed to the current
        // level on each non-group word.
        int i, p, rc, l, t;
        // x holds the shape type for the whole call. It starts at 0, shapeType (after remapping)
        // or pVerticies set it, the type dispatch may zero it, and the shptxt and pict paths
        // switch it to 202 or 75. Most property branches test it, so a property that comes before
        // shapeType sees x equal to 0.
        int x = 0; 
        // y is the line width copied into a frame when the shapeType branch builds one. It starts
        // at 20 and is changed by lineWidth or fLine, so those reach the new frame through this
        // copy only when they come before shapeType.
        int y = 20;
        int ShpGroup;
        tc.StrRtfGroup [] group;
        // The object class, type, link type, update flag and data bytes are only gathered during
        // the loop. MakeRtfObject receives them after the group ends, and only when data was read,
        // a type and class were found and a picture object exists.
        byte [] objbin = null;
        int objclass = 0;
        int objtype = 0;
        int objlinktype = 0;
        bool objupdate = false;
        // Name from the last sn word. sp clears it, so an sv with no name in front of it matches
        // none of the property branches.
        string PropertyName = "";
        string PropertyValue, RawValue;
        bool OrphanGroup, TextBoxPara;
        bool FlipH = false, FlipV = false, BoxType = false;
        // PrevParaFID is the frame id put back into e.RtfParaFID at the end. OrigParaFID keeps the
        // entry value unchanged, so fBehindDocument and pihlShape skip writing to the frame that
        // was active before this shape began.
        int PrevParaFID = e.RtfParaFID;
        int OrigParaFID = e.RtfParaFID;
        // Fill pattern that fillColor stores along with the colour. fFilled sets it to 0 or 1, so
        // a fillColor read later carries that pattern.
        int FillPat = 1;
        bool HasLine = true;
        bool FrameEntered = false;
        // Picture adjustments read by pictureBrightness and pictureContrast. They are only used
        // when wzName is handled, so they must come before wzName to have any effect.
        int wmContrast = 65536, wmBrightness = 0;
        // FillIsPicture, set by fillType 3, stops the frame id from being restored at the end.
        // ReadingPicture, set by fillBlip, lets the next pict group be read even when an object
        // already exists, and is cleared once that picture is read.
        bool FillIsPicture = false, ReadingPicture = false;
        // Bit 32768 of rtf.flags as found on entry. Several branches set or clear that bit while
        // the shape is read, and the end of the method sets it back to this value.
        bool SavedParFlag = (rtf.flags & 32768) != 0;
        // FrameCreated turns on once ImportRtfData has built the frame; after that the shp
        // position words also move the frame itself. HasTextMargin keeps a dxTextLeft margin when
        // a text shape becomes a text box. FilledRead and HasBkColor decide whether that
        // conversion forces a white fill.
        bool FrameCreated = false, HasTextMargin = false, FilledRead = false, HasBkColor = false;
        string AltText = "";
        tc.StrRtfObject ro = new tc.StrRtfObject();
        // Text line at entry. At the end, if exactly one line was added and the shape is not a
        // text box, that line's fid is set back to PrevParaFID.
        int PrevLine = rtf.TextLine; 
        bool shapeTransparent = false;
        Color PictTransparentColorValue = Color.White;
        // Crop values as read, in units of 1/65536 of the shape size. They are only scaled to the
        // shape size when a pict group is read.
        int PaddingLeft = 0, PaddingRight = 0, PaddingTop = 0, PaddingBot = 0;
        int rotation = 0;
        // Becomes true at the first shapeType or pVerticies value. A second one with a different
        // type removes the frame line the first one created. fLine, fillColor and shptxt also test
        // this flag.
        bool TypeRead = false;
        string LinkText = null, LinkSrc = null;
        // Each sv resets these, so points given to a frame only come from the same pVerticies
        // value that led to its creation.
        int PointCount = 0, SegCount = 0;
        Point [] points = null;
        int NewParaFID;
        int SaveLevel;
        tc.StrRtfPict pict;

        // A frame id inherited from the caller is kept for restoring only if the current group has
        // gflags bit 128, the frame's ShapeType is 0 and it lacks PARA_FRAME_OBJECT. Otherwise it
        // becomes 0 and is not reinstated at the end.
        if (PrevParaFID > 0) 
          {
          if ((rtf.group[rtf.GroupLevel].gflags & 128) == 0 || e.ParaFrame[PrevParaFID].ShapeType != 0 || 
              (e.ParaFrame[PrevParaFID].flags & PARA_FRAME_OBJECT) != 0) PrevParaFID = 0;
          }

        p = rtf.GroupLevel;
        l = t = rtf.GroupLevel;
        group = rtf.group;
        // Orphan groups skip several steps: they do not set bit 16384 here, shapeType and
        // pVerticies are ignored for them, and fillColor may set the page or default text
        // background instead.
        OrphanGroup = (group[l].gflags & 65536) != 0;
	    // InTable of the entry group. When set, a later shapeType tags the shape with FrmFlags2
	    // bit 512.
	    TextBoxPara = group[l].InTable; 
        // Bit 16384 of rtf.flags gates the rest of the shape: a pict group is skipped while it is
        // clear, and the text box rebuild after the loop runs only while it is set.
        if (!OrphanGroup) rtf.flags |= 16384;
    
        // Clearing flags2 bit 8 makes the frame-directed properties below write to e.RtfParaFID
        // rather than rtf.PictFID until the bit is set again. flags1 bit 4 is tested at the end
        // before the shape is copied to the outer shape entry.
        tc.ResetUintFlag(ref rtf.flags1, 4);
        tc.ResetUintFlag(ref rtf.flags2, 8);

        rtf.TextBoxParaFID = 0;
        ShpGroup = rtf.ShpGroup;

        // Resets every entry from the outer shape group down to the current level. The mask and
        // the rel/geo bounds are always cleared. The skip test reads group[l], the entry level, so
        // it decides the same way for every i; when that flag is set, the line, fill, wrap
        // distance and margin values already on the entries are kept.
        for (i = rtf.ShpGroup; i <= rtf.GroupLevel; i++)
          {
          group[i].shape.mask = 0;

          group[i].shape.RelLeft = 0;
          group[i].shape.RelRight = 0;
          group[i].shape.RelTop = 0;
          group[i].shape.RelBot = 0;
          group[i].shape.GeoLeft = 0;
          group[i].shape.GeoRight = 0;
          group[i].shape.GeoTop = 0;
          group[i].shape.GeoBot = 0;

          if ((group[l].gflags & 536870912) != 0)
              continue;

          group[i].shape.LineWdth = 0; 
          group[i].shape.LineColor = Color.Black;
          group[i].shape.BackColor = Color.White;                    
          group[i].shape.FillOpacity = 0;                    
          group[i].shape.LineOpacity = 0;                    
       
          // Defaults before any property is read: 180 wrap distance left and right, none above or
          // below. The 144 and 72 text box margins are applied again by the shapeType 202 branch,
          // and the left margin again by the text box conversion unless dxTextLeft was read.
          group[i].shape.DistFromTextLeft = 180;
          group[i].shape.DistFromTextRight = 180;
          group[i].shape.DistFromTextTop = 0;
          group[i].shape.DistFromTextBot = 0;        

          group[i].TextBoxMargin = 144; 
          group[i].TextBoxTopMarg = 72;
          group[i].TextBoxBotMarg = 72;
          }

        // No picture object yet. pibName, pibFlags and the pict branch test this value, and alt
        // text and transparency are attached at the end only if it ends up non-negative.
        e.CurObject = -1;

        for ( ; ; )
          { 
          // When the input runs out, the method returns 1 at once and skips all of the
          // end-of-shape steps below.
          if (!GetRtfWord(rtf)) return(1);      

          // Group opens need no action because nesting is tracked through rtf.GroupLevel. Closes
          // of inner groups leave the level at or above p and simply continue the loop.
          if (rtf.GroupBegin) { }
          else if (rtf.GroupEnd)
            {
            // Only the close that takes the level below the entry level ends the shape. If the
            // parent entry has gflags bit 33554432, it first takes the shape's frame flags and
            // OnShapeEnd runs. A frame with points then gets its flips applied by
            // SetRtfPointsOrient.
            if (rtf.GroupLevel < p)
              { 
              if ((group[rtf.GroupLevel].gflags & 33554432) != 0)
                {
                group[rtf.GroupLevel].FrmFlags |= group[t].shape.FrmFlags; 

                OnShapeEnd(rtf, t, false);
                 
                if (e.RtfParaFID > 0 && e.ParaFrame[e.RtfParaFID].PointCount > 0) 
                    SetRtfPointsOrient(rtf, FlipH, FlipV, t);
                }
              break;
              }
            }
          else
            {
            // Keeps l at the level of the word being handled; the wrap-distance defaults above and
            // fAllowOverlap read group[l].
            l = rtf.GroupLevel; 
            
            if (rtf.IsControlWord)
              {     
              if (strcmpi(rtf.CurWord, "shpleft") == 0)
                   {
                   // After the frame exists, the new left edge is also written to the frame's OrgX
                   // and x, because the frame was built from the position known at that time.
                   group[t].shape.x = rtf.IntParam;

                   if (FrameCreated && e.RtfParaFID > 0)
                     {
                     e.ParaFrame[e.RtfParaFID].OrgX = group[t].shape.x;
                     e.ParaFrame[e.RtfParaFID].x = group[t].shape.x;
                     }
                   }

              else if (strcmpi(rtf.CurWord, "shpright") == 0)
                   {
                   // Width is the right edge minus the shape x stored earlier, so it relies on
                   // shpleft coming first: shpleft 1000 and shpright 3000 give width 2000.
                   group[t].shape.width = rtf.IntParam - group[t].shape.x;

                   if (FrameCreated && e.RtfParaFID > 0) e.ParaFrame[e.RtfParaFID].width = group[t].shape.width;
                   }

              else if (strcmpi(rtf.CurWord, "shptop") == 0)
                   {
                   group[t].shape.y = rtf.IntParam;

                   if (FrameCreated && e.RtfParaFID > 0)
                     {
                     // The vertical position goes to the frame's OrgY and ParaY, matching OrgX and
                     // x for shpleft.
                     e.ParaFrame[e.RtfParaFID].OrgY = group[t].shape.y;
                     e.ParaFrame[e.RtfParaFID].ParaY = group[t].shape.y;
                     }
                   }

              else if (strcmpi(rtf.CurWord, "shpbottom") == 0)
                   {
                   // Height comes from shptop in the same way as width: shptop 500 and shpbottom
                   // 2500 give height 2000.
                   group[t].shape.height = rtf.IntParam - group[t].shape.y;

                   if (FrameCreated && e.RtfParaFID > 0) e.ParaFrame[e.RtfParaFID].height = group[t].shape.height;
                   }

              else if (strcmpi(rtf.CurWord, "shpbxpage") == 0)
                   group[t].shape.FrmFlags |= 1;

              else if (strcmpi(rtf.CurWord, "shpbxcolumn") == 0)
                   group[t].shape.FrmFlags |= 1073741824;

              else if (strcmpi(rtf.CurWord, "shpbypage") == 0)
                   group[t].shape.FrmFlags |= 32;

              else if (strcmpi(rtf.CurWord, "shpbymargin") == 0)
                   group[t].shape.FrmFlags |= 64;

              else if (strcmpi(rtf.CurWord, "shpbxignore") == 0)
                   {
                   // shpbxignore clears bit 1, which shpbxpage sets, and sets bits 1073741824 (the
                   // shpbxcolumn bit) and 524288 together.
                   tc.ResetUintFlag(ref group[t].shape.FrmFlags, 1);
                   group[t].shape.FrmFlags |= 1074266112;
                   }

              else if (strcmpi(rtf.CurWord, "shpbyignore") == 0)
                   {
                   // The mask 268435552 is 268435456 + 64 + 32, so it clears the shpbypage and
                   // shpbymargin bits. Bit 1048576, set here, is the one posrelv requires before
                   // it reads its value.
                   tc.ResetUintFlag(ref group[t].shape.FrmFlags, 268435552);
                   group[t].shape.FrmFlags |= 1048576;
                   }

              else if (strcmpi(rtf.CurWord, "shpwr") == 0) group[t].shape.WrapType = group[ShpGroup].shape.WrapType = rtf.IntParam;
              else if (strcmpi(rtf.CurWord, "shpwrk") == 0) group[t].shape.WrapSide = group[ShpGroup].shape.WrapSide = rtf.IntParam;
              else if (strcmpi(rtf.CurWord, "shpz") == 0) group[t].shape.ZOrder = group[ShpGroup].shape.ZOrder = rtf.IntParam;
              else if (strcmpi(rtf.CurWord, "ssshpalignleft") == 0) group[t].shape.align = group[ShpGroup].shape.align = 1024;
              else if (strcmpi(rtf.CurWord, "ssshpalignright") == 0) group[t].shape.align = group[ShpGroup].shape.align = 2;
              else if (strcmpi(rtf.CurWord, "shplid") == 0) group[t].ShapeId = group[t].shape.ShapeId = rtf.IntParam;

              else if (strcmpi(rtf.CurWord, "shpfblwtxt") == 0)
                   {
                   // Unlike shpwr, shpwrk, shpz and the alignment words, which also write the
                   // outer ShpGroup entry, this flag is only set on entry t. It is cleared first,
                   // so the last shpfblwtxt decides the bit.
                   int ShowBehindText = rtf.IntParam;

                   tc.ResetUintFlag(ref group[t].shape.FrmFlags, 134217728);
                   if (ShowBehindText != 0) group[t].shape.FrmFlags |= 134217728;
                   }

              else if (strcmpi(rtf.CurWord, "sp") == 0) PropertyName = "";
              else if (strcmpi(rtf.CurWord, "sn") == 0) ReadRtfShapeParam(rtf, out PropertyName);

              else if (strcmpi(rtf.CurWord, "sv") == 0)
                   {
                   // Clears any points from an earlier value so a frame built during this sv never
                   // takes a stale array.
                   PointCount = 0;
                   SegCount = 0;
                   points = null;

                   // For orphan groups these two names fall through the whole chain, so their
                   // value is not read through ReadRtfShapeParam.
                   if ((strcmpi(PropertyName, "shapeType") == 0 ||
                        strcmpi(PropertyName, "pVerticies") == 0) && !OrphanGroup)
                     {
                     // WasTypeRead tells whether an earlier type value may already have created a
                     // frame that now has to be undone.
                     bool WasTypeRead = TypeRead;
                     TypeRead = true;

                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);

                     x = 0;

                     if (strcmpi(PropertyName, "pVerticies") == 0)
                       {
                       // Example: "8;3;(0,0);(100,0);(100,100)" splits into 8,3,0,0,100,0,100,100.
                       // That gives PointCount 8 and SegCount 3, so x becomes 1.
                       var seps = new char[] { ';', ',', '(', ')', ' ', '\r', '\n' };
                       var tokens = PropertyValue.Split(seps, StringSplitOptions.RemoveEmptyEntries);

                       if (tokens.Length >= 2)
                         {
                         PointCount = ToInt(tokens[0]);
                         SegCount = ToInt(tokens[1]);

                         if (SegCount > 1) x = 1;

                         // Points are only kept when PointCount is 8 and enough pairs follow. In
                         // the example (8-2)/2 = 3 pairs cover SegCount 3, giving an array of 4
                         // points whose last entry stays (0,0). With fewer pairs, points stays
                         // null.
                         if (x == 1 && PointCount == 8 && SegCount <= (tokens.Length - 2) / 2)
                           {
                           points = new Point[SegCount + 1];

                           for (i = 0; i < SegCount; i++)
                             {
                             points[i].X = ToInt(tokens[2+(i*2)]);
                             points[i].Y = ToInt(tokens[2+(i*2)+1]);
                             }
                           }
                         }
                       }

                     else
                       {
                       // Five values are remapped before use and all others pass through
                       // unchanged. For example "109" becomes 202, which enters the text box setup
                       // branch below, and "32" becomes 20, which builds a box frame.
                       x = ToInt(PropertyValue);
                                 
                       if (x == 32) x = 20;            
                       else if (x == 132) x = 1;
                       else if (x == 120) x = 3; 
                       else if (x == 109) x = 202;
                       else if (x == 4) x = 110;
                       }
			      
                     e.CurShapeType = x;

                     // A second type value that differs from the first, with a frame active and
                     // the current line inside the text, undoes the earlier frame. This happens
                     // only when that line holds a single character whose format belongs to the
                     // frame.
                     if (WasTypeRead && group[t].shape.type != x && e.RtfParaFID > 0 && rtf.TextLine >= 0 &&
                                                                                    rtf.TextLine < e.CurLine)
                       {
                       if (e.text[rtf.TextLine].len == 1)
                         {
                         int cfid = GetCurCfmt(rtf.TextLine, 0);

                         if (e.TerFont[cfid].ParaFID == e.RtfParaFID)
                           {                             
                           // The character and its object are deleted and the frame is released.
                           // The creation flags are then reset so the new type can build its own
                           // frame.
                           MoveLineData(rtf.TextLine, 0, 1, 'D');
                           DeleteTerObject(cfid);
                           e.ParaFrame[e.RtfParaFID].InUse = false;
                           e.RtfParaFID = 0;
                           
                           FrameCreated = false;
                           FrameEntered = false;
                           e.CurObject = -1;

                           if (!OrphanGroup) rtf.flags |= 16384;
                           }
                         }
                       }

                     group[t].shape.type = x;

                     // Shapes that started inside a table mark both the group and the shape with
                     // FrmFlags2 bit 512.
                     if (TextBoxPara)
                       {
                       group[t].FrmFlags2 |= 512; 
                       group[t].shape.FrmFlags2 |= 512;
                       }

                     // Types 75 and 201 clear bit 32768 of rtf.flags; the end of the method puts
                     // back the value saved at entry.
                     if (x == 75 || x == 201) tc.ResetUintFlag(ref rtf.flags, 32768);

                     // Type 20 and text types get a frame built now. Type 20 sets BoxType, which
                     // later lets flips reorient the line at once.
                     if (x == 20 || IsRtfTextTypeShape(rtf, x))
                       {
                       SaveLevel = rtf.GroupLevel;
                       BoxType = x == 20;  

                       // Bit 256 marks a box shape and 512 a text-type shape. The frame flags
                       // copied to the group entry include that bit.
                       if (BoxType) group[t].shape.FrmFlags |= 256;
                       else group[t].shape.FrmFlags |= 512;

                       group[t].FrmFlags |= group[t].shape.FrmFlags;
                       group[t].gflags |= 8388608;
                       group[t].HPageGroup = t;		

                       // Mask bit 32 comes from fLine. Without it the shape gets a default line
                       // width of 15 and line bit 1024.
                       if ((group[t].shape.mask & 32) == 0)
                         {
                         group[t].shape.LineWdth = 15;
                         group[t].shape.FrmFlags |= 1024;
                         }

                       // Picture type 11 is handed to ImportRtfData together with the object ro.
                       pict = new tc.StrRtfPict();
                       pict.PictType = pict.type = 11;

                       FrameEntered = true;

                       group[t].gflags2 |= 1;
                       e.RtfParaFID = group[t].ParaFID;
                       // ImportRtfData takes rtf.group[rtf.GroupLevel] by ref, so the level is
                       // moved to t to pass the shape's own entry. It is restored right after,
                       // because the loop still tracks group closes by that level.
                       rtf.GroupLevel = t;

                       ImportRtfData(6, ref rtf.group[rtf.GroupLevel], null, pict, ro);
                       rtf.GroupLevel = SaveLevel;

                       // From here on, the position words also update the frame and a later
                       // shapeType change can delete it.
                       FrameCreated = true; 

                       // The frame at e.RtfParaFID takes the colours and opacities gathered so
                       // far. y is 20 unless lineWidth or fLine came first.
                       e.ParaFrame[e.RtfParaFID].LineColor = group[t].shape.LineColor;
                       e.ParaFrame[e.RtfParaFID].BackColor = group[t].shape.BackColor;
                       e.ParaFrame[e.RtfParaFID].FillOpacity = group[t].shape.FillOpacity;
                       e.ParaFrame[e.RtfParaFID].LineOpacity = group[t].shape.LineOpacity;

                       e.ParaFrame[e.RtfParaFID].LineWdth = y;
                       e.ParaFrame[e.RtfParaFID].flags |= 1024;
                       // Points parsed from this same pVerticies value, or none when shapeType
                       // triggered the build.
                       e.ParaFrame[e.RtfParaFID].PointCount = PointCount;
                       e.ParaFrame[e.RtfParaFID].pPoint = points;

                       // Flips read before the type are applied to a box right after it is built;
                       // flips read later call SetRtfLineOrient themselves.
                       if (BoxType) SetRtfLineOrient(rtf, FlipH, FlipV);

                       // 49152 is 32768 + 16384, so both bits are cleared and a later pict group
                       // is skipped unless fillBlip or fillType 3 sets 16384 again.
                       tc.ResetUintFlag(ref rtf.flags, 49152);
                       }       
       
                     else if (x == 202 && (group[t].gflags & 128) == 0)
                       {        
                       // Type 202 without gflags bit 128 is only prepared here. The entry gets
                       // FrmFlags 130, line width 15, the default margins and a white fill with
                       // pattern 1; its content is read when shptxt arrives.
                       group[t].FrmFlags |= 130;   
                       group[t].FrmFlags |= group[t].shape.FrmFlags;

                       group[t].gflags |= 8388608;
                       group[t].HPageGroup = t;
                       group[t].shape.FrmFlags |= 1024;

                       group[t].shape.LineWdth = 15;

                       group[t].TextBoxMargin = 144; 
                       group[t].TextBoxTopMarg = 72;
                       group[t].TextBoxBotMarg = 72;

                       group[t].shape.BackColor = tc.CLR_WHITE;                    
                       group[t].shape.FillOpacity = 0;                    
                       group[t].shape.LineOpacity = 0;                      
                       group[t].shape.FillPattern = 1;

                       // Bit 16384 stays as it was. If no shptxt clears it before the group ends,
                       // the block after the loop rebuilds this shape as a drawing frame.
                       rtf.flags |= 32768; 
                       rtf.flags |= 64;
                       }
            
                     else if (x != 75 && x != 201) x = 0;
    
                     // Any type not taken by the two branches above, other than 75 or 201, has
                     // just become 0, including type 202 with gflags bit 128, although shape.type
                     // keeps the mapped value. HasLine is reset so a following lineWidth is read.
                     HasLine = true;
                     }

                   else if (strcmpi(PropertyName, "pSegmentInfo") == 0)
                     {                            
                     // Example: "2;3;10;20;30" yields PointCount 2 and SegCount 3. Three values
                     // follow, so segments [10,20,30,0] are stored; with "2;4;10;20;30" there are
                     // too few values and nothing is stored.
                     var seps = new char[] { ';', ',', '(', ')', ' ', '\r', '\n' };

                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);

                     var tokens = PropertyValue.Split(seps, StringSplitOptions.RemoveEmptyEntries);

                     if (tokens.Length >= 2)                     
                       {
                       PointCount = ToInt(tokens[0]);
                       SegCount = ToInt(tokens[1]);

                       if (PointCount == 2 && SegCount >= 0 && SegCount <= tokens.Length - 2)
                         {
                         int [] PSegment = new int[SegCount + 1];

                         for (i = 0; i < SegCount; i++)
                           {
                           PSegment[i] = ToInt(tokens[2+i]);
                           }

                         e.ParaFrame[e.RtfParaFID].SegmentCount = SegCount;
                         e.ParaFrame[e.RtfParaFID].pSegment = PSegment;
                         }
                       }
                     }

                   else if (strcmpi(PropertyName, "relLeft") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);
                     group[t].shape.RelLeft = ToInt(PropertyValue);
                     }

                   else if (strcmpi(PropertyName, "relRight") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);
                     group[t].shape.RelRight = ToInt(PropertyValue);
                     // Only right and bottom edges record mask bits: 1 and 2 here, 4 and 8 for
                     // geoRight and geoBottom. Left and top edges are stored without a mask bit.
                     group[t].shape.mask |= 1;
                     }

                   else if (strcmpi(PropertyName, "relTop") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);
                     group[t].shape.RelTop = ToInt(PropertyValue);
                     }

                   else if (strcmpi(PropertyName, "relBottom") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);
                     group[t].shape.RelBot = ToInt(PropertyValue);
                     group[t].shape.mask |= 2;
                     }

                   else if (strcmpi(PropertyName, "geoLeft") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);
                     group[t].shape.GeoLeft = ToInt(PropertyValue);
                     }

                   else if (strcmpi(PropertyName, "geoTop") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);
                     group[t].shape.GeoTop = ToInt(PropertyValue);
                     }

                   else if (strcmpi(PropertyName, "geoRight") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);
                     group[t].shape.GeoRight = ToInt(PropertyValue);
                     group[t].shape.mask |= 4;
                     }

                   else if (strcmpi(PropertyName, "geoBottom") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);
                     group[t].shape.GeoBot = ToInt(PropertyValue);
                     group[t].shape.mask |= 8;
                     }

                   else if (strcmpi(PropertyName, "posv") == 0)
                     {
                     // The target frame is rtf.PictFID when flags2 bit 8 is set and a picture
                     // frame exists, otherwise e.RtfParaFID. Most frame-directed properties below
                     // use the same choice.
                     NewParaFID = ((rtf.flags2 & 8) != 0 && rtf.PictFID > 0) ? rtf.PictFID : e.RtfParaFID;

                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);

                     i = ToInt(PropertyValue);

                     if (NewParaFID > 0)
                       {
                       // The cleared masks cover exactly the bits that values 1, 2 and 3 set
                       // (8388624 is 8388608 + 16). Any other value leaves vertical alignment
                       // unset.
                       tc.ResetUintFlag(ref e.ParaFrame[NewParaFID].flags, 33554432);
                       tc.ResetUintFlag(ref e.ParaFrame[NewParaFID].flags2, 8388624);

                       if (i == 1)
                         e.ParaFrame[NewParaFID].flags2 |= 8388608;
                       else if (i == 2)
                         e.ParaFrame[NewParaFID].flags |= 33554432;
                       else if (i == 3)
                         e.ParaFrame[NewParaFID].flags2 |= 16;
                       }

                     tc.ResetUintFlag(ref group[t].shape.FrmFlags, 33554432);
                     tc.ResetUintFlag(ref group[t].shape.FrmFlags2, 8388624);

                     if (i == 1)
                       group[t].shape.FrmFlags2 |= 8388608;
                     else if (i == 2)
                       group[t].shape.FrmFlags |= 33554432;
                     else if (i == 3)
                       group[t].shape.FrmFlags2 |= 16;

                     // Value 2 also marks the parent entry, t-1, with FrmFlags2 bit 8388608.
                     if (i == 2 && t > 0)
                       group[t-1].FrmFlags2 |= 8388608;  
                     }  

                   else if (strcmpi(PropertyName, "posh") == 0)
                     {
                     NewParaFID = ((rtf.flags2 & 8) != 0 && rtf.PictFID > 0) ? rtf.PictFID : e.RtfParaFID;
 
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);
           
                     i = ToInt(PropertyValue);

                     if (NewParaFID > 0)
                       {           
                       // Value 1 moves the frame to x 0. Values 2 and 3 set flag bits 8 and 4
                       // without clearing earlier ones, so a second posh can leave both set.
                       if (i == 1)
                         e.ParaFrame[NewParaFID].x = e.ParaFrame[NewParaFID].OrgX = 0;
                       else if (i == 2)
                         e.ParaFrame[NewParaFID].flags |= 8; 
                       else if (i == 3)
                         e.ParaFrame[NewParaFID].flags |= 4; 
                       }

                     if (i == 1) group[t].shape.x = 0;
                     else if (i == 2) group[t].shape.FrmFlags |= 8;
                     else if (i == 3) group[t].shape.FrmFlags |= 4;
                     }

                   else if (strcmpi(PropertyName, "posrelv") == 0 && (group[t].gflags & 536870912) == 0)
                     {
                     // Read only after shpbyignore has set bit 1048576; otherwise the value is not
                     // consumed here.
                     if ((group[t].shape.FrmFlags & 1048576) != 0)
                       {
                       if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);
                       i = ToInt(PropertyValue);

                       // Value 4 is treated like 1 for both the frame and the shape.
                       if (i == 4) i = 1;

                       NewParaFID = ((rtf.flags2 & 8) != 0 && rtf.PictFID > 0) ? rtf.PictFID : e.RtfParaFID;

                       if (NewParaFID > 0)
                         {
                         // The mask clears bits 64, 32 and 268435456, which values 0, 1 and 3 set.
                         // Value 5 sets a flags2 bit instead.
                         tc.ResetUintFlag(ref e.ParaFrame[NewParaFID].flags, 268435552);

                         if (i == 0)
                           e.ParaFrame[NewParaFID].flags |= 64;
                         else if (i == 1)
                           e.ParaFrame[NewParaFID].flags |= 32;
                         else if (i == 3)
                           e.ParaFrame[NewParaFID].flags |= 268435456;

                         if (i == 5) 
                             e.ParaFrame[NewParaFID].flags2 |= 536870912;
                         }

                       tc.ResetUintFlag(ref group[t].shape.FrmFlags, 268435552);

                       if (i == 0)
                         group[t].shape.FrmFlags |= 64;
                       else if (i == 1)
                         group[t].shape.FrmFlags |= 32;
                       else if (i == 3)
                         group[t].shape.FrmFlags |= 268435456;

                       if (i == 5)
                         group[t].shape.FrmFlags2 |= 536870912;
                       }
                     }

                   else if (strcmpi(PropertyName, "posrelh") == 0 && (group[t].gflags & 536870912) == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);
                     i = ToInt(PropertyValue);
  
                     // As with posrelv, value 4 is handled as 1.
                     if (i == 4) i = 1;

                     NewParaFID = ((rtf.flags2 & 8) != 0 && rtf.PictFID > 0) ? rtf.PictFID : e.RtfParaFID;

                     if (NewParaFID > 0)
                       {
                       // 1610612737 is 1073741824 + 536870912 + 1, the three bits set by values 2,
                       // 3 and 1.
                       tc.ResetUintFlag(ref e.ParaFrame[NewParaFID].flags, 1610612737);
                       tc.ResetUintFlag(ref e.ParaFrame[NewParaFID].flags2, 134217728);

                       if (i == 1)
                         {
                         // Value 1 shifts the frame x by the section left margin, converted by
                         // InchesToTwips, from its original OrgX.
                         e.ParaFrame[NewParaFID].x = e.ParaFrame[NewParaFID].OrgX - 
                                                     InchesToTwips(rtf.sect.LeftMargin);
                         e.ParaFrame[NewParaFID].flags |= 1;
                         }
                       else if (i == 2)
                           e.ParaFrame[NewParaFID].flags |= 1073741824;
                       else if (i == 3)
                           e.ParaFrame[NewParaFID].flags |= 536870912;
                       else if (i == 5) 
                           e.ParaFrame[NewParaFID].flags2 |= 134217728;
                       }     

                     // The group entry only has its bits cleared; the new bit is set on the shape
                     // flags alone.
                     tc.ResetUintFlag(ref group[t].FrmFlags, 1610612737);
                     tc.ResetUintFlag(ref group[t].shape.FrmFlags, 1610612737);
                     tc.ResetUintFlag(ref group[t].shape.FrmFlags2, 134217728);

                     if (i == 1)
                         group[t].shape.FrmFlags |= 1; 
                     else if (i == 2)
                         group[t].shape.FrmFlags |= 1073741824;
                     else if (i == 3)
                         group[t].shape.FrmFlags |= 536870912;
                     else if (i == 5) 
                         group[t].shape.FrmFlags2 |= 134217728;
                     }

                   else if (strcmpi(PropertyName, "pctHorz") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);

                     NewParaFID = ((rtf.flags2 & 8) != 0 && rtf.PictFID > 0) ? rtf.PictFID : e.RtfParaFID;

                     // The percentage values are stored as read, without conversion.
                     if (NewParaFID > 0) e.ParaFrame[NewParaFID].WidthFactor = ToInt(PropertyValue);

                     group[t].shape.WidthFactor = ToInt(PropertyValue);
                     }

                   else if (strcmpi(PropertyName, "pctVert") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);

                     NewParaFID = ((rtf.flags2 & 8) != 0 && rtf.PictFID > 0) ? rtf.PictFID : e.RtfParaFID;

                     if (NewParaFID > 0) e.ParaFrame[NewParaFID].HeightFactor = ToInt(PropertyValue);

                     group[t].shape.HeightFactor = ToInt(PropertyValue);
                     }

                   else if (strcmpi(PropertyName, "hspNext") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);
                            
                     i = ToInt(PropertyValue);
                     
                     // Unlike the other properties, the fallback target here is the group's own
                     // ParaFID rather than e.RtfParaFID.
                     NewParaFID = ((rtf.flags2 & 8) != 0 && rtf.PictFID > 0) ? rtf.PictFID : group[t].ParaFID;

                     if (NewParaFID > 0) e.ParaFrame[NewParaFID].NextShapeId = i;

                     group[t].shape.NextShapeId = i;
                     }

                   else if (strcmpi(PropertyName, "fHidden") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);
                     i = ToInt(PropertyValue);

                     NewParaFID = ((rtf.flags2 & 8) != 0 && rtf.PictFID > 0) ? rtf.PictFID : e.RtfParaFID;

                     // fHidden, fAllowOverlap and fFitShapeToText only ever set their bit. A value
                     // that does not match leaves an existing bit in place.
                     if (i == 1)
                       {
                       if (NewParaFID > 0) e.ParaFrame[NewParaFID].flags2 |= 2048;
                       group[t].shape.FrmFlags2 |= 2048;
                       }
                     }

                   else if (strcmpi(PropertyName, "fAllowOverlap") == 0 && 
                            (group[l].gflags & 536870912) == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);
                     i = ToInt(PropertyValue);

                     NewParaFID = ((rtf.flags2 & 8) != 0 && rtf.PictFID > 0) ? rtf.PictFID : e.RtfParaFID;

                     // Here the bit is set for value 0, not 1.
                     if (i == 0)
                       {
                       if (NewParaFID > 0) e.ParaFrame[NewParaFID].flags2 |= 524288;
                       group[t].shape.FrmFlags2 |= 524288;
                       }
                     }

                   else if (strcmpi(PropertyName, "fFitShapeToText") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);
                     i = ToInt(PropertyValue);

                     NewParaFID = ((rtf.flags2 & 8) != 0 && rtf.PictFID > 0) ? rtf.PictFID : e.RtfParaFID;

                     if (i == 1)
                       {
                       if (NewParaFID > 0) e.ParaFrame[NewParaFID].flags2 |= 1048576;
                       group[t].shape.FrmFlags2 |= 1048576;
                       }
                     }

                   else if (strcmpi(PropertyName, "fPseudoInline") == 0 && 
                            (group[t].gflags & 536870912) == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);
                     // Only value 1 has an effect, and the picture is resized only when the target
                     // is a picture frame.
                     bool shp_InlineAbove = ToInt(PropertyValue) == 1;

                     if (shp_InlineAbove)
                       {
                       NewParaFID = ((rtf.flags2 & 8) != 0 && rtf.PictFID > 0) ? rtf.PictFID : e.RtfParaFID;

                       if (NewParaFID > 0) e.ParaFrame[NewParaFID].flags2 |= 128;
                       group[t].shape.FrmFlags2 |= 128;

                       if ((rtf.flags2 & 8) != 0 && rtf.PictFID > 0)
                         {
                         int cfid = e.ParaFrame[NewParaFID].pict;

                         // Picture size is the frame size minus the margin on both sides: width
                         // 3000 and margin 100 give 2800. Any result below 1 becomes 1 before
                         // SetPictSize and XlateSizeForPrt run.
                         e.TerFont[cfid].PictWidth = e.ParaFrame[NewParaFID].width - (2*e.ParaFrame[NewParaFID].margin);
                         e.TerFont[cfid].PictHeight = e.ParaFrame[NewParaFID].height - (2*e.ParaFrame[NewParaFID].margin);
                         
                         if (e.TerFont[cfid].PictWidth <= 0) e.TerFont[cfid].PictWidth = 1;
                         if (e.TerFont[cfid].PictHeight <= 0) e.TerFont[cfid].PictHeight = 1;

                         SetPictSize(cfid, TwipsToScrY(e.TerFont[cfid].PictHeight), 
                                           TwipsToScrX(e.TerFont[cfid].PictWidth), false);
                         XlateSizeForPrt(cfid);
                         }
                       }
                     }

                   else if (strcmpi(PropertyName, "fLayoutInCell") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);
                     i = ToInt(PropertyValue);

                     NewParaFID = ((rtf.flags2 & 8) != 0 && rtf.PictFID > 0) ? rtf.PictFID : e.RtfParaFID;

                     if (NewParaFID > 0)
                       {
                       // Cleared before setting, so the last fLayoutInCell decides the bit on both
                       // frame and shape.
                       tc.ResetUintFlag(ref e.ParaFrame[NewParaFID].flags, 16777216);
                       if (i == 1) e.ParaFrame[NewParaFID].flags |= 16777216;
                       }

                     tc.ResetUintFlag(ref group[t].shape.FrmFlags, 16777216);

                     if (i == 1)
                       {
                       group[t].shape.FrmFlags |= 16777216;
                       }
                     }

                   else if (strcmpi(PropertyName, "lineWidth") == 0)
                     {
                     NewParaFID = ((rtf.flags2 & 8) != 0 && rtf.PictFID > 0) ? rtf.PictFID : e.RtfParaFID;

                     // After fLine 0 the value is not read here, so the width stays at 0.
                     if (HasLine)
                       {
                       if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);

                       y = ToInt(PropertyValue);
                       y = EmuToTwips(y);

                       // y keeps the converted width, so a frame built later by shapeType also
                       // receives it. Types 20 and 1 write the frame now, and types 202 and 1
                       // write the shape.
                       if ((x == 20 || x == 1) && NewParaFID > 0)
                         {
                         e.ParaFrame[NewParaFID].LineWdth = y;
                         e.ParaFrame[NewParaFID].flags |= 1024;
                         }

                       if (x == 202 || x == 1)
                         {
                         group[t].shape.LineWdth = y;
                         group[t].shape.FrmFlags |= 1024;
                         }
                       }
                     }

                   else if (strcmpi(PropertyName, "fLine") == 0)
                     {
                     NewParaFID = ((rtf.flags2 & 8) != 0 && rtf.PictFID > 0) ? rtf.PictFID : e.RtfParaFID;

                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);

                     // Sets mask bit 32 so the type 20 path does not apply its default width of
                     // 15. y becomes 20 with a line and 0 without.
                     HasLine = ToInt(PropertyValue) != 0;

                     group[t].shape.mask |= 32;

                     if (HasLine) y = 20;
                     else y = 0;

                     // Once a type is known, only types 202, 1 and 75 take the setting here.
                     // Before shapeType is read, the setting always applies.
                     bool SkipLine = x != 202 && x != 1 && x != 75 && TypeRead;

                     if (!SkipLine)
                       {
                       if (HasLine)
                         {                          
                         // A width read earlier by lineWidth is kept; 20 is used only when the
                         // width is still 0.
                         if (group[t].shape.LineWdth == 0) group[t].shape.LineWdth = y;
                         group[t].shape.FrmFlags |= 1024;

                         if (NewParaFID > 0)
                           {
                           e.ParaFrame[NewParaFID].flags |= 1024;
                           if (e.ParaFrame[NewParaFID].LineWdth == 0) e.ParaFrame[NewParaFID].LineWdth = y;
                           }
                         }

                       else
                         {                          
                         tc.ResetUintFlag(ref group[t].shape.FrmFlags, 1024);
                         if (NewParaFID > 0) tc.ResetUintFlag(ref e.ParaFrame[NewParaFID].flags, 1024);
                         }
                       }
                     else if (x == 20)
                       {
                       // A type 20 frame without a line gets flag 262144 instead of losing bit
                       // 1024.
                       if (!HasLine)
                         {
                         if (NewParaFID > 0) e.ParaFrame[NewParaFID].flags |= 262144;
                         }
                       }
                     }

                   else if (strcmpi(PropertyName, "lineDashing") == 0)
                     {
                     NewParaFID = ((rtf.flags2 & 8) != 0 && rtf.PictFID > 0) ? rtf.PictFID : e.RtfParaFID;
 
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);

                     i = ToInt(PropertyValue);

                     // Values 6 and 2 set 3072, which is bits 1024 and 2048 together.
                     if (i == 6 || i == 2)
                       {
                       if ((x == 20 || x == 1 || x == 75) && NewParaFID > 0)
                         {
                         e.ParaFrame[NewParaFID].flags |= 3072;
                         }

                       if (x == 202 || x == 1)
                         group[t].shape.FrmFlags |= 3072;
                       }
                     }

                   else if (strcmpi(PropertyName, "pictureTransparent") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);
                                    
                     // Kept until the end, where it is applied to the current picture object if
                     // one exists.
                     PictTransparentColorValue = ToColor(ToInt(PropertyValue));
                     shapeTransparent = true;
                     }

                   else if (strcmpi(PropertyName, "fillBlip") == 0)
                     {
                     // Marks entries t through the current level as having a picture fill, and
                     // sets bit 16384 again so the following pict group is read.
                     for (i = t; i <= rtf.GroupLevel; i++) group[i].shape.FrmFlags |= 8388608;
  
                     if (!OrphanGroup) rtf.flags |= 16384; 
                     FillIsPicture = false;

                     ReadingPicture = true;
                     }

                   else if (strcmpi(PropertyName, "fillType") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);

                     i = ToInt(PropertyValue);

                     // Value 3 has the same effect as fillBlip and also keeps e.RtfParaFID from
                     // being restored at the end. The loop reuses i after the value has been
                     // tested.
                     if (i == 3)
                       {
                       for (i = t; i <= rtf.GroupLevel; i++) group[i].shape.FrmFlags |= 8388608;
  
                       if (!OrphanGroup) rtf.flags |= 16384; 

                       FillIsPicture = true;
                       }
                     }

                   else if (strcmpi(PropertyName, "pibName") == 0)
                     {
                     string PictName;

                     // Bit 8192 is set only while the raw value is read.
                     rtf.flags |= 8192;

                     if ((rc = ReadRtfShapeParam(rtf, out RawValue)) > 0) return(rc);

                     tc.ResetUintFlag(ref rtf.flags, 8192);

                     StripSlashes(RawValue, out PictName);
                     PictName = XlateRtfHex(PictName);                                       

                     // The first pibName creates the linked picture at the shape size; a later one
                     // renames the current object.
                     if (e.CurObject < 0)
                       {
                       group[rtf.GroupLevel].LinkPictWidth = group[t].shape.width; 
                       group[rtf.GroupLevel].LinkPictHeight = group[t].shape.height;

                       e.CurObject = ReadRtfLinkedPicture(rtf, PictName);
                       }

                     else e.TerPictLinkName(e.CurObject, false, ref PictName);
    
                     // Once a linked picture exists, bit 16384 is cleared so the embedded pict
                     // group that follows is skipped.
                     if (e.CurObject >= 0) tc.ResetUintFlag(ref rtf.flags, 16384);
                     }

                   else if (strcmpi(PropertyName, "pibFlags") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);

                     // For values other than "10" and "14", an empty name is passed to
                     // TerPictLinkName for the current object.
                     if (e.CurObject >= 0 && PropertyValue != "10" && PropertyValue != "14")
                       {                      
                       string s2 = "";

                       e.TerPictLinkName(e.CurObject, false, ref s2);                                             
                       }
                     }

                   else if (strcmpi(PropertyName, "fillOpacity") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);

                     // The value is divided by 256 and then 1 is added: 32768 gives 129, 65536
                     // gives 257 and 0 gives 1.
                     i = ToInt(PropertyValue) / 256;
                     i++;

                     group[t].shape.FillOpacity = i;

                     // Box and text-type frames take it from e.RtfParaFID. Type 202 takes it from
                     // rtf.TextBoxParaFID.
                     if ((x == 20 || IsRtfTextTypeShape(rtf, x)) && e.RtfParaFID > 0)
                         {
                         e.ParaFrame[e.RtfParaFID].FillOpacity = i;
                         }

                     if (x == 202 && rtf.TextBoxParaFID > 0)
                       {
                       NewParaFID = rtf.TextBoxParaFID;
                       e.ParaFrame[NewParaFID].FillOpacity = i;
                       }
                     }

                   else if (strcmpi(PropertyName, "lineOpacity") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);

                     i = ToInt(PropertyValue) / 256;
                     i++;

                     group[t].shape.LineOpacity = i;

                     if ((x == 20 || IsRtfTextTypeShape(rtf, x)) && e.RtfParaFID > 0)
                         {
                         e.ParaFrame[e.RtfParaFID].LineOpacity = i;
                         }

                     if (x == 202 && rtf.TextBoxParaFID > 0)
                       {
                       NewParaFID = rtf.TextBoxParaFID;
                       e.ParaFrame[NewParaFID].LineOpacity = i;
                       }
                     }
 
                   else if (strcmpi(PropertyName, "fillColor") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);

                     Color BackColor2 = ToColor(ToInt(PropertyValue));

                     // Orphan groups, with RtfInput below 2 and TerFlags3 bit 131072 clear, set
                     // the default text background or the page background, depending on TerFlags6
                     // bit 16384.
                     if (OrphanGroup && e.RtfInput < 2 && (e.TerFlags3 & 131072) == 0) 
                       {
                       if ((e.TerFlags6 & 16384) != 0) e.TextDefBkColor = BackColor2;
                       else e.PageBkColor = BackColor2; 
                       }         
      
                     if ((x == 20 || IsRtfTextTypeShape(rtf, x)) && e.RtfParaFID > 0)                     
                       {
                       e.ParaFrame[e.RtfParaFID].BackColor = BackColor2;
                       e.ParaFrame[e.RtfParaFID].FillPattern = FillPat;
                       }
 
                     if (x == 202 && rtf.TextBoxParaFID > 0)
                       {
                       NewParaFID = rtf.TextBoxParaFID;
                       e.ParaFrame[NewParaFID].BackColor = BackColor2;
                       e.ParaFrame[NewParaFID].FillPattern = FillPat;
                       }

                     // The shape keeps the colour for types 202, 75 and text types, and for any
                     // shape whose type is not yet known.
                     if (x == 202 || IsRtfTextTypeShape(rtf, x) || x == 75 || !TypeRead)
                       {
                       group[t].shape.BackColor = BackColor2;
                       group[t].shape.FillPattern = FillPat;
                       }

                     // Blocks a later fFilled 1 from replacing this colour with CLR_WHITE_FORCE.
                     HasBkColor = true;
                     }

                   else if (strcmpi(PropertyName, "fFilled") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);

                     i = ToInt(PropertyValue);

                     // Value 0 sets white with pattern 0. FillPat also becomes 0, so a later
                     // fillColor stores pattern 0 with its colour.
                     if (i == 0)
                       {
                       group[t].shape.BackColor = tc.CLR_WHITE;                    
                       group[t].shape.FillPattern = FillPat = 0;

                       if ((x == 20 || IsRtfTextTypeShape(rtf, x)) && e.RtfParaFID > 0)
                           {
                           e.ParaFrame[e.RtfParaFID].BackColor = tc.CLR_WHITE;
                           e.ParaFrame[e.RtfParaFID].FillPattern = 0;
                           }

                       if (x == 202 && rtf.TextBoxParaFID > 0)
                           {
                           NewParaFID = rtf.TextBoxParaFID;
                           e.ParaFrame[NewParaFID].BackColor = tc.CLR_WHITE;
                           e.ParaFrame[NewParaFID].FillPattern = 0;
                           }
                       }

                     else if (i == 1 && !HasBkColor)
                       {
                       // Value 1 only takes effect when no fill colour was read. It uses
                       // CLR_WHITE_FORCE with pattern 1.
                       group[t].shape.BackColor = tc.CLR_WHITE_FORCE;                    
                       group[t].shape.FillPattern = FillPat = 1;

                       if ((x == 20 || IsRtfTextTypeShape(rtf, x)) && e.RtfParaFID > 0)
                           {
                           e.ParaFrame[e.RtfParaFID].BackColor = tc.CLR_WHITE_FORCE;
                           e.ParaFrame[e.RtfParaFID].FillPattern = 1;
                           }

                       if (x == 202 && rtf.TextBoxParaFID > 0)
                           {
                           NewParaFID = rtf.TextBoxParaFID;
                           e.ParaFrame[NewParaFID].BackColor = tc.CLR_WHITE_FORCE;
                           e.ParaFrame[NewParaFID].FillPattern = 1;
                           }

                       HasBkColor = true;
                       }

                     // Tells the text box conversion that fFilled was seen, although the
                     // conversion also needs HasBkColor to keep the fill.
                     FilledRead = true; 
                     }

                   else if (strcmpi(PropertyName, "lineColor") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);

                     Color FrameColor = ToColor(ToInt(PropertyValue));

                     if ((x == 20 || IsRtfTextTypeShape(rtf, x)) && e.RtfParaFID > 0)
                         {
                         e.ParaFrame[e.RtfParaFID].LineColor = FrameColor;
                         }

                     // The shape itself takes the colour only for types 202 and 1; box and text
                     // frames take it above.
                     if (x == 202 || x == 1)
                       {
                       group[t].shape.LineColor = FrameColor;
                       }

                     // Type 75 writes to the target frame chosen in the usual way.
                     if (x == 75)
                       {
                       NewParaFID = ((rtf.flags2 & 8) != 0 && rtf.PictFID > 0) ? rtf.PictFID : e.RtfParaFID;

                       e.ParaFrame[NewParaFID].LineColor = FrameColor;
                       }
                     }

                   else if (strcmpi(PropertyName, "adjustValue") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);

                     // Both adjust values go to the active frame, if any, and to the shape.
                     i = ToInt(PropertyValue);
                     if (e.RtfParaFID > 0) e.ParaFrame[e.RtfParaFID].AdjVal1 = i;

                     group[t].shape.AdjVal1 = i;
                     }

                   else if (strcmpi(PropertyName, "adjust2Value") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);

                     i = ToInt(PropertyValue);
                     if (e.RtfParaFID > 0) e.ParaFrame[e.RtfParaFID].AdjVal2 = i;

                     group[t].shape.AdjVal2 = i;
                     }

                   else if (strcmpi(PropertyName, "rotation") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);

                     i = ToInt(PropertyValue);
                     // Kept raw for the pict branch, which divides it by UNIFORM; the frame gets
                     // the raw value now.
                     rotation = i;

                     if (e.RtfParaFID > 0) e.ParaFrame[e.RtfParaFID].rotation = i;
                     }

                   else if (strcmpi(PropertyName, "lineEndArrowhead") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);

                     i = ToInt(PropertyValue);
                     // Arrowheads are recorded only on type 20 frames: the end sets flags2 bit 1
                     // and the start sets bit 2.
                     if (i != 0 && x == 20 && e.RtfParaFID > 0)
                       {
                       e.ParaFrame[e.RtfParaFID].flags2 |= 1;
                       }
                     }

                   else if (strcmpi(PropertyName, "lineStartArrowhead") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);

                     i = ToInt(PropertyValue);
                     if (i != 0 && x == 20 && e.RtfParaFID > 0)
                       {
                       e.ParaFrame[e.RtfParaFID].flags2 |= 2;
                       }
                     }

                   else if (strcmpi(PropertyName, "txflTextFlow") == 0)
                     {
                     int angle = 0;

                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);

                     i = ToInt(PropertyValue);
                     // Values 1 and 3 give 270 and value 2 gives 90; any other value gives 0. The
                     // angle goes to every entry from the outer shape group down.
                     if (i == 1 || i == 3) angle = 270; 
                     else if (i == 2) angle = 90;

                     for (int ka = rtf.ShpGroup; ka <= rtf.GroupLevel; ka++) group[ka].TextAngle = angle;
                     }

                   else if (strcmpi(PropertyName, "fBehindDocument") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);

                     i = ToInt(PropertyValue);               
                     
                     // Cleared before setting, so the last value decides the bit.
                     tc.ResetUintFlag(ref group[t].shape.FrmFlags2, 33554432);
                     if (i != 0) group[t].shape.FrmFlags2 |= 33554432;
  
                     NewParaFID = ((rtf.flags2 & 8) != 0 && rtf.PictFID > 0) ? rtf.PictFID : e.RtfParaFID;

                     // The frame that was active at entry is left unchanged.
                     if (NewParaFID > 0 && NewParaFID != OrigParaFID)
                       {
                       tc.ResetUintFlag(ref e.ParaFrame[NewParaFID].flags2, 33554432);
                       if (i != 0) e.ParaFrame[NewParaFID].flags2 |= 33554432;  
                       }
                     }

                   else if (strcmpi(PropertyName, "dxTextLeft") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);
                            
                     i = ToInt(PropertyValue);  
                     // Only the left text margin sets HasTextMargin; the top and bottom margins
                     // are kept without it.
                     group[t].TextBoxMargin = EmuToTwips(i);
                     HasTextMargin = true;
                     }

                   else if (strcmpi(PropertyName, "dyTextTop") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);
                            
                     i = ToInt(PropertyValue);
                     group[t].TextBoxTopMarg = EmuToTwips(i);
                     }

                   else if (strcmpi(PropertyName, "dyTextBottom") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);
                            
                     i = ToInt(PropertyValue);
                     group[t].TextBoxBotMarg = EmuToTwips(i);
                     }

                   else if (strcmpi(PropertyName, "dxWrapDistLeft") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);
                            
                     i = ToInt(PropertyValue);
                     // Wrap distances replace the 180/0 defaults after conversion with EmuToTwips.
                     group[t].shape.DistFromTextLeft = EmuToTwips(i);
                     }

                   else if (strcmpi(PropertyName, "dxWrapDistRight") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);
                            
                     i = ToInt(PropertyValue);
                     group[t].shape.DistFromTextRight = EmuToTwips(i);
                     }

                   else if (strcmpi(PropertyName, "dyWrapDistTop") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);
                            
                     i = ToInt(PropertyValue);
                     group[t].shape.DistFromTextTop = EmuToTwips(i);
                     }

                   else if (strcmpi(PropertyName, "dyWrapDistBot") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);
                            
                     i = ToInt(PropertyValue);
                     group[t].shape.DistFromTextBot = EmuToTwips(i);
                     }

                   else if (strcmpi(PropertyName, "fFlipH") == 0 ||
                            strcmpi(PropertyName, "fRelFlipH") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);

                     // A box line is reoriented at once when the flip turns on. Flip values are
                     // also applied by SetRtfPointsOrient when the group closes.
                     FlipH = ToInt(PropertyValue) != 0;

                     if (BoxType && FlipH) SetRtfLineOrient(rtf, FlipH, FlipV);
                     }

                   else if (strcmpi(PropertyName, "fFlipV") == 0 ||
                            strcmpi(PropertyName, "fRelFlipV") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);

                     FlipV = ToInt(PropertyValue) != 0;

                     if (BoxType && FlipV) SetRtfLineOrient(rtf, FlipH, FlipV);
                     }

                   else if (strcmpi(PropertyName, "pihlShape") == 0)
                     {
                     // Link text and source are stored only when at least one was found.
                     if ((rc = ReadRtfShapeHyperlinkInfo(rtf, out LinkText, out LinkSrc)) > 0) return(rc);

                     if (LinkText != null || LinkSrc != null)
                       {                    
                       group[t].LinkText = LinkText;
                       group[t].LinkSrc = LinkSrc;

                       NewParaFID = ((rtf.flags2 & 8) != 0 && rtf.PictFID > 0) ? rtf.PictFID : e.RtfParaFID;

                       if (NewParaFID > 0 && NewParaFID != OrigParaFID)
                           {                     
                           e.ParaFrame[NewParaFID].LinkText = LinkText;
                           e.ParaFrame[NewParaFID].LinkSrc = LinkSrc;
                           }
                       }
                     }

                  else if (strcmpi(PropertyName, "wzName") == 0)
                     {
                     if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);

                     // An exact name match with strcmpi makes this a watermark picture. A name
                     // containing "WaterMark", matched with case sensitivity, also gets the
                     // watermark flag.
                     bool isTerWatermark = strcmpi(PropertyValue, "TerPictureWatermark") == 0;

                     // Picture-frame work runs only while a picture frame is active, and only with
                     // RtfInput below 2.
                     if ((rtf.flags2 & 8) != 0 && rtf.PictFID > 0)
                       {
                       if (e.RtfInput < 2)
                         {
                         if (isTerWatermark) e.WmParaFID = rtf.PictFID;
                         if (PropertyValue.IndexOf("WaterMark") >= 0 || isTerWatermark) 
                             e.ParaFrame[rtf.PictFID].flags |= 4194304;

                         int NewPictFID = e.ParaFrame[rtf.PictFID].pict;

                         // Brightness and contrast at anything other than their starting values 0
                         // and 65536 are applied to the picture. Otherwise any stored image
                         // attributes are disposed and dropped.
                         if (wmBrightness != 0 || wmContrast != 65536)
                           {
                           ApplyPictureBrightnessContrast(NewPictFID, wmBrightness, wmContrast);
                           e.WmWashed = true;
                           }
                         else 
                           {
                           if (e.WmImageAttr != null) e.WmImageAttr.Dispose();
                           e.WmImageAttr = null;
                           }

                         // The picture is resized to its stored twip size, converted to screen
                         // units, and then set for printing.
                         SetPictSize(NewPictFID, TwipsToScrY(e.TerFont[NewPictFID].PictHeight), 
                                                 TwipsToScrX(e.TerFont[NewPictFID].PictWidth), true);
                         XlateSizeForPrt(NewPictFID);
                         }

                       // For the exact watermark name, one character is removed at the position
                       // recorded for the picture frame.
                       if (isTerWatermark)
                         MoveLineData(rtf.PictFrameLine, rtf.PictFrameCol, 1, 'D');
                       }
                     
                     // Either name form marks both the group and the shape with 4194304.
                     if (PropertyValue.IndexOf("WaterMark") >= 0 || isTerWatermark)
                       {
                       group[t].FrmFlags |= 4194304;
                       group[t].shape.FrmFlags |= 4194304;
                       }
                     }
                 
                   else if (strcmpi(PropertyName, "cropFromLeft") == 0)
                      {
                      if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);
                      // Crop values stay raw here; the pict branch scales them.
                      PaddingLeft = ToInt(PropertyValue);                    
                      }

                   else if (strcmpi(PropertyName, "cropFromRight") == 0)
                      {
                      if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);
                      PaddingRight = ToInt(PropertyValue);
                      }

                   else if (strcmpi(PropertyName, "cropFromTop") == 0)
                      {
                      if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);
                      PaddingTop = ToInt(PropertyValue);
                      }

                   else if (strcmpi(PropertyName, "cropFromBottom") == 0)
                      {
                      if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);
                      PaddingBot = ToInt(PropertyValue);
                      }
                 else if (strcmpi(PropertyName, "pictureBrightness") == 0)
                      {
                      if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);
                      // Brightness and contrast only matter if wzName comes after them.
                      wmBrightness = ToInt(PropertyValue);
                      }
                  else if (strcmpi(PropertyName, "pictureContrast") == 0)
                      {
                      if ((rc = ReadRtfShapeParam(rtf, out PropertyValue)) > 0) return(rc);
                      wmContrast = ToInt(PropertyValue);
                      }
      
                   else if (strcmpi(PropertyName, "wzDescription") == 0)
                     {
                     // Alt text is applied at the end if a picture object exists.
                     if ((rc = ReadRtfShapeParam(rtf, out AltText)) > 0) return(rc);
                     }
                   }
              else if (strcmpi(rtf.CurWord, "pict") == 0)
                   {   
                   // For a fill picture the current object is hidden so the pict is read anyway,
                   // and it is restored afterwards.
                   int SavedObject = e.CurObject; 
                   if (ReadingPicture) e.CurObject = -1;

                   // The pict group is skipped when an object already exists or bit 16384 is
                   // clear. A fill picture on a type 20 shape is skipped as well.
                   if (e.CurObject >= 0 || (rtf.flags & 16384) == 0)
                     SkipRtfGroup(rtf);
                   else if (ReadingPicture && x == 20) SkipRtfGroup(rtf);
                   else
                     {
                     // Raw crop values are kept for the object's fixed crop. Copies are scaled to
                     // the shape: 6554 with width 2000 gives 200, and a width of 0 gives no
                     // padding.
                     int CropLeft = PaddingLeft, CropRight = PaddingRight, CropTop = PaddingTop, CropBot = PaddingBot;

                     if (group[t].shape.width > 0)
                       {
                       PaddingLeft = MulDiv(PaddingLeft, group[t].shape.width, 65536);
                       PaddingRight = MulDiv(PaddingRight, group[t].shape.width, 65536);
                       }
                     else PaddingLeft = PaddingRight = 0;

                     if (group[t].shape.height > 0)                       
                       {
                       PaddingTop = MulDiv(PaddingTop, group[t].shape.height, 65536);
                       PaddingBot = MulDiv(PaddingBot, group[t].shape.height, 65536);
                       }
                     else PaddingTop = PaddingBot = 0;

                     // Groups with gflags bit 536870912 finish the shape before the picture is
                     // read.
                     if ((group[t].gflags & 536870912) != 0) 
                         OnShapeEnd(rtf, t, false);                      
 
                     rc = ReadRtfPicture2(rtf, group[t].shape.width, group[t].shape.height, 
                                              PaddingLeft, PaddingRight, PaddingTop, PaddingBot);

                     // An error from the picture reader is returned at once, skipping the end
                     // steps.
                     if (rc != 0) return(rc);

                     // The object's fixed crops keep the raw values, and pixel crops are scaled to
                     // the bitmap: 6554 with bmWidth 500 gives 50.
                     if (rtf.TeVersion == 0 || rtf.TeVersion >= 23001)  
                       {
                       if (e.CurObject > 0)
                         {
                         e.TerFont[e.CurObject].CropLeftFixed = CropLeft;
                         e.TerFont[e.CurObject].CropRightFixed = CropRight;
                         e.TerFont[e.CurObject].CropTopFixed = CropTop;
                         e.TerFont[e.CurObject].CropBotFixed = CropBot;

                         e.TerFont[e.CurObject].CropLeft = MulDiv(CropLeft, e.TerFont[e.CurObject].bmWidth, 65536);
                         e.TerFont[e.CurObject].CropRight = MulDiv(CropRight, e.TerFont[e.CurObject].bmWidth, 65536);
                         e.TerFont[e.CurObject].CropTop = MulDiv(CropTop, e.TerFont[e.CurObject].bmHeight, 65536);
                         e.TerFont[e.CurObject].CropBot = MulDiv(CropBot, e.TerFont[e.CurObject].bmHeight, 65536);
                         }
                       }  

                     // A type 201 picture becomes type 75 in x and on its frame, which feeds the
                     // type 75 check below.
                     if (e.CurObject > 0 && x == 201)
                       {
                       NewParaFID = e.TerFont[e.CurObject].ParaFID;

                       if (NewParaFID > 0)
                         {
                         e.ParaFrame[NewParaFID].ShapeType = x = 75;
                         }
                       }

                     if (e.CurObject > 0)
                       {
                       // Rotation is divided by UNIFORM. A quotient of 360 or more, or -360 or
                       // less, becomes 0, and a negative one wraps: -90 becomes 270.
                       e.TerFont[e.CurObject].rotation = rotation/UNIFORM;

                       if (e.TerFont[e.CurObject].rotation <= -360 || 
                           e.TerFont[e.CurObject].rotation >= 360) e.TerFont[e.CurObject].rotation = 0;

                       if (e.TerFont[e.CurObject].rotation < 0) 
                           e.TerFont[e.CurObject].rotation = 360 + e.TerFont[e.CurObject].rotation;
                       }

                     if (e.CurObject > 0)
                       {                     
                       NewParaFID = e.TerFont[e.CurObject].ParaFID;

                       // Type 75 frames lose bit 512 on both the frame and the shape.
                       if (NewParaFID > 0 && (e.ParaFrame[NewParaFID].flags & 512) != 0 && x == 75)
                         {
                         tc.ResetUintFlag(ref e.ParaFrame[NewParaFID].flags, 512);
                         tc.ResetUintFlag(ref group[t].shape.FrmFlags, 512);
                         e.ParaFrame[NewParaFID].ShapeType = x;    
                         }
                       }
 
                     // A fill picture found on the innermost entry is copied to the outer entries
                     // from t. Type 20 and type 1 frames also take it.
                     if ((group[rtf.GroupLevel].shape.FrmFlags & 8388608) != 0 && group[rtf.GroupLevel].shape.FillPict > 0)
                       {                       
                       for (i = t; i < rtf.GroupLevel; i++) group[i].shape.FillPict = 
                                                            group[rtf.GroupLevel].shape.FillPict;
  
                       if ((x == 20 || x == 1) && e.RtfParaFID > 0)
                           {
                           e.ParaFrame[e.RtfParaFID].flags |= 8388608;
                           e.ParaFrame[e.RtfParaFID].FillPict = group[t].shape.FillPict;
                           }
                       }

                     else if ((rtf.flags & 16384) == 0 && (rtf.flags & 32768) != 0 && !OrphanGroup)
                       {
                       // Otherwise, once bit 16384 has been cleared and bit 32768 is set on a
                       // non-orphan group, a paragraph character is sent after the picture.
                       rtf.OutBuf += new string(e.ParaChar, 1);
                       rtf.OutBufLen++;

                       SendRtfText(rtf); 
                       }

                     // Puts back the object that existed before the fill picture, so the end steps
                     // act on it.
                     if (ReadingPicture) e.CurObject = SavedObject;
                     ReadingPicture = false;
                     }
                   }

              else if (strcmpi(rtf.CurWord, "objemb") == 0) objclass = 1;
              else if (strcmpi(rtf.CurWord, "objocx") == 0) objclass = 5;
              else if (strcmpi(rtf.CurWord, "objautlink") == 0) objclass = 2;
              else if (strcmpi(rtf.CurWord, "objupdate") == 0) objupdate = true;
              else if (strcmpi(rtf.CurWord, "sscontent") == 0) objlinktype = 1;
              else if (strcmpi(rtf.CurWord, "ssicon") == 0) objlinktype = 2;
              else if (strcmpi(rtf.CurWord, "objdata") == 0) objbin = ReadRtfObjBytes(rtf, out objtype);

              else if (strcmpi(rtf.CurWord, "shp") == 0) SkipRtfGroup(rtf);           
              else if (strcmpi(rtf.CurWord, "shpgrp") == 0) SkipRtfGroup(rtf);

              else if ((e.TerFlags11 & 65536) == 0 && e.RtfInput >= 2 && e.RtfInitCellId > 0 && 
                       group[t].shape.type == 202 && strcmpi(rtf.CurWord, "shptxt") == 0 &&
                       e.RtfCurCellId > 0 && group[t].InTable)
                {
                // A type 202 text box inside a table cell, during later input, releases its frame
                // and is read as ordinary content.
                if (e.RtfParaFID > 0)
                  {
                  e.ParaFrame[e.RtfParaFID].InUse = false;
                  e.RtfParaFID = 0;
                  }

                // A 0 result ends the whole call at once; any other result continues the loop.
                if (ReadShptxtAsNonShape(rtf) == 0) return(0);
                }
              
              else if (strcmpi(rtf.CurWord, "shptxt") == 0)
                   {
                   // Without a known type, InsertRtfShapeTextBox supplies one unless TerFlags11
                   // bit 1048576 is set.
                   if (!TypeRead && (e.TerFlags11 & 1048576) == 0)
                     {
                     x = InsertRtfShapeTextBox(rtf, t);
                     }

                   // A type 20 frame only sets bit 16384 here. OnShapeEnd is not run, and no text
                   // box is read.
                   if (e.RtfParaFID > 0 && x == 20) rtf.flags |= 16384; 

                   else
                     { 
                     // A text-type shape becomes a text box. First the placeholder character of
                     // the frame created earlier is removed from the text.
                     if (IsRtfTextTypeShape(rtf, x))
                       {
                       if (e.CurLine > 0)
                         {
                         int LineNo;
                       
                         // When the frame was entered, the search goes back for a one-character
                         // line whose format has style bit 128 and belongs to the frame, and stops
                         // at the first match.
                         if (FrameEntered)
                           {
                           for (LineNo = e.CurLine - 1; LineNo >= 0; LineNo--)
                             if (e.text[LineNo].len == 1)
                               {
                               ushort [] newtext = OpenCfmt(LineNo);
                               int newfid = newtext[0];
                               CloseCfmt(LineNo);

                               if ((e.TerFont[newfid].style & 128) != 0 && 
                                       e.TerFont[newfid].ParaFID == e.RtfParaFID)
                                 {
                                 MoveLineData(LineNo, 0, 1, 'D');
                                 DeleteTerObject(newfid);
                                 e.ParaFrame[e.RtfParaFID].InUse = false;
                                 e.RtfParaFID = 0;

                                 break;
                                 }
                               }
                           }
                         else
                           {
                           // Otherwise the last line tagged with the frame id loses its first
                           // character and its tag.
                           for (LineNo = e.CurLine - 1; LineNo >= 0; LineNo--)
                               if (e.text[LineNo].fid == e.RtfParaFID) break;
                            
                           if (LineNo >= 0 && e.text[LineNo].fid > 0)
                             {
                             MoveLineData(LineNo, 0, 1, 'D');
                             e.ParaFrame[e.RtfParaFID].InUse = false;
                             e.text[LineNo].fid = e.RtfParaFID = 0;
                             }
                           }

                         group[t].shape.OrigType = x;
                         // The original type is kept in OrigType before the shape becomes type
                         // 202.
                         group[t].shape.type = x = 202;

                         // Bit 512 and gflags2 bit 1 came from the frame build. Clearing gflags2
                         // bit 1 makes the end of the method restore the saved frame id.
                         tc.ResetUintFlag(ref group[t].FrmFlags, 512);
                         tc.ResetUintFlag(ref group[t].shape.FrmFlags, 512);
                         tc.ResetUintFlag(ref group[t].gflags2, 1);
                    
                         group[t].FrmFlags |= 130;        
                         group[t].shape.FrmFlags |= 128;
                         group[t].FrmFlags |= group[t].shape.FrmFlags;
                     
                         group[t].gflags |= 8388608;
                         group[t].HPageGroup = t;		

                         // The 144 default margin is used unless dxTextLeft was read.
                         if (!HasTextMargin) group[t].TextBoxMargin = 144; 

                         // The fill is forced to white with pattern 1 unless a colour was read;
                         // fFilled alone does not keep the fill.
                         if (!HasBkColor) FilledRead = false;

                         if (!FilledRead)
                           {
                           group[t].shape.BackColor = tc.CLR_WHITE;                    
                           group[t].shape.FillPattern = 1;
                           }

                         // Inner entries take the converted settings so nested text groups see the
                         // text box state.
                         for (i = t+1; i <= rtf.GroupLevel; i++)
                           {
                           group[i].shape = group[t].shape;
                           group[i].FrmFlags = group[t].FrmFlags;
                           group[i].gflags = group[t].gflags;
                           group[i].gflags2 = group[t].gflags2;
                           group[i].HPageGroup =  group[t].HPageGroup;
                           group[i].TextBoxMargin = group[t].TextBoxMargin;
                           group[i].TextBoxTopMarg = group[t].TextBoxTopMarg; 
                           group[i].TextBoxBotMarg = group[t].TextBoxBotMarg;

                           group[i].shape.BackColor = group[t].shape.BackColor;                    
                           group[i].shape.FillPattern = group[t].shape.FillPattern;                   
                           group[i].shape.FillOpacity = group[t].shape.FillOpacity;
                           group[i].shape.LineOpacity = group[t].shape.LineOpacity;

                           group[i].shape.AdjVal1 = group[t].shape.AdjVal1;
                           group[i].shape.AdjVal2 = group[t].shape.AdjVal2;
                           }

                         // 32768, 64 and 16384 match the state set by the shapeType 202 branch.
                         rtf.flags |= 32768; 
                         rtf.flags |= 64;
                         rtf.flags |= 16384; 
                         }                    
                       }

                     // Runs for every shptxt that reaches here, whatever its type.
                     OnShapeEnd(rtf, t,  true);

                     if (x == 202) 
                       { 
                       // Only a box under 40 in both width and height is skipped: 30 by 100 is
                       // still read.
                       if (group[t].shape.width < 40 && group[t].shape.height < 40)
                           SkipRtfGroup(rtf);

                       else
                         {
                         // Cell, row and table nesting state is saved so the text box can be read
                         // as if outside any table, then put back.
                         int    RtfCurCellIdx = e.RtfCurCellId, RtfCurRowIdxx = e.RtfCurRowId, RtfLastCellXx = e.RtfLastCellX;
                         int    OpenRowIdx = rtf.OpenRowId, OpenCellIdx = rtf.OpenCellId, OpenLastCellXx = rtf.OpenLastCellX;
                         int    tCurTblLevel = rtf.CurTblLevel;
                         bool   InTextBox = rtf.InTextBox, FirstTbLine = rtf.FirstTbLine;
                         tc.StrRtfTableLevel [] tTblLevel = rtf.TblLevel;

                         for (i = t+1; i <= rtf.GroupLevel; i++)
                            {
                            group[i].shape = group[t].shape;
                            group[i].FrmFlags = group[t].FrmFlags;
                            group[i].gflags = group[t].gflags;
                            group[i].gflags2 = group[t].gflags2;
                            group[i].HPageGroup = group[t].HPageGroup;
                            group[i].TextBoxMargin = group[t].TextBoxMargin;
                            group[i].TextBoxTopMarg = group[t].TextBoxTopMarg; 
                            group[i].TextBoxBotMarg = group[t].TextBoxBotMarg;

                            group[i].shape.BackColor = group[t].shape.BackColor;                    
                            group[i].shape.FillPattern = group[t].shape.FillPattern;                   
                            group[i].shape.FillOpacity = group[t].shape.FillOpacity;
                            group[i].shape.LineOpacity = group[t].shape.LineOpacity;
                            }

                         rtf.TextBoxParentInTable = group[t].InTable;
                         rtf.TextBoxParentCellId = e.RtfCurCellId;
                         rtf.TextBoxParentRowId = e.RtfCurRowId;
                         rtf.TextBoxParentItapLevel = group[t].level;

                         // flags2 bit 256 marks that the parent sat in a table cell while the text
                         // is read.
                         if (e.RtfCurCellId > 0)
                           {
                           if (group[t].InTable) rtf.flags2 |= 256;

                           e.RtfCurCellId = e.RtfCurRowId = e.RtfLastCellX = 0;
                           }

                         rtf.CurTblLevel = 0;
                         rtf.OpenRowId = rtf.OpenCellId = rtf.OpenLastCellX = 0; 

                         for (i = t; i <= rtf.GroupLevel; i++)
                             group[i].InTable = false;

                         // A fresh 30-level table stack is used for the text box content; the
                         // saved stack goes back afterwards.
                         rtf.TblLevel = new tc.StrRtfTableLevel[30];

                         rtf.InstGroup = t;
                         rtf.TextBoxParentFID = group[t].ParaFID;
                         rtf.InTextBox = true;
                         rtf.FirstTbLine = true;

                         // A nonzero result returns at once, before the saved table state below is
                         // put back.
                         rc = ReadRtfShapeText(rtf);

                         if (rc != 0) return(rc);
                    
                         tc.ResetUintFlag(ref rtf.flags2, 256);
                    
                         rtf.InTextBox = InTextBox;
                         rtf.FirstTbLine = FirstTbLine;
                         e.RtfCurCellId = RtfCurCellIdx; e.RtfCurRowId = RtfCurRowIdxx; e.RtfLastCellX = RtfLastCellXx;
                         rtf.OpenRowId = OpenRowIdx;
                         rtf.OpenCellId = OpenCellIdx;
                         rtf.OpenLastCellX = OpenLastCellXx;
                         rtf.CurTblLevel = tCurTblLevel;
                         rtf.TblLevel = tTblLevel;
                         rtf.TextBoxParentInTable = false; 
                         rtf.TextBoxParentCellId = rtf.TextBoxParentRowId = 0;
                         }

                       // Clearing 16384 keeps the block after the loop from rebuilding this text
                       // box.
                       tc.ResetUintFlag(ref rtf.flags, 16384);
                       }
                     }
                   }
              }
            }
          }

        // A type 202 shape whose text was never read, and with bit 16384 still set, is rebuilt as
        // a type 1 drawing frame.
        if (x == 202 && (rtf.flags & 16384) != 0)
          {
          SaveLevel = rtf.GroupLevel;

          pict = new tc.StrRtfPict();
          tc.ResetUintFlag(ref rtf.flags, 32768);
          tc.ResetUintFlag(ref rtf.flags2, 256);
       
          // Bit 128 is swapped for 512, and 2097152 marks the rebuild on both flag sets.
          group[t].shape.type = 1;
          tc.ResetUintFlag(ref group[t].FrmFlags, 128);
          tc.ResetUintFlag(ref group[t].shape.FrmFlags, 128);
          group[t].FrmFlags |= 512;      
          group[t].shape.FrmFlags |= 512;

          group[t].FrmFlags2 |= 2097152;
          group[t].shape.FrmFlags2 |= 2097152;
          
          pict.type = 11;
          rtf.group[t].gflags2 |= 1;

          rtf.InstGroup = t;
          rtf.TextBoxParentFID = group[t].ParaFID;
          rtf.TextBoxParaFID = 0;
          e.RtfParaFID = rtf.TextBoxParentFID;     

          // As in the shapeType branch, the level is moved to t so ImportRtfData works on the
          // shape's entry, and is restored afterwards.
          rtf.GroupLevel = t;
          ImportRtfData(6, ref rtf.group[rtf.GroupLevel], null, pict, ro);
          rtf.GroupLevel = SaveLevel;

          tc.ResetUintFlag(ref rtf.flags, 16384);
          }

        // The object needs its data, a type and a class, and also a picture object with index
        // above 0.
        if (objbin != null && e.CurObject > 0 && objtype > 0 && objclass != 0) 
            MakeRtfObject(rtf, objbin, objclass, objtype, objlinktype, objupdate);

        // Restores the paragraph flag bit saved at entry, undoing the changes made while the shape
        // was read.
        if (SavedParFlag) rtf.flags |= 32768;
        else tc.ResetUintFlag(ref rtf.flags, 32768);

        // The outer shape entry takes this shape's settings only when both flag bits are set.
        if ((rtf.flags & 16384) != 0 && (rtf.flags1 & 4) != 0)   
          {
          group[ShpGroup].shape = group[t].shape;
          }
	   
        if (e.CurObject >= 0) 
          {
          if (AltText.Length > 0)
            e.TerPictAltInfo(e.CurObject, false, ref AltText);

          // Transparency is written to the picture object even when pictureTransparent was absent,
          // as White and false.
          e.TerFont[e.CurObject].PictXparentColor = PictTransparentColorValue;
          e.TerFont[e.CurObject].PictXparent = shapeTransparent;
          }

        // The frame id from before the shape is restored unless a picture fill was read or flags2
        // bit 128 is set.
        if (!FillIsPicture && (rtf.flags2 & 128) == 0) e.RtfParaFID = PrevParaFID;
        // A type 202 shape without gflags2 bit 1 is always restored, whatever the test above
        // decided.
        if (x == 202 && (rtf.group[t].gflags2 & 1) == 0) e.RtfParaFID = PrevParaFID;

        // If the shape added exactly one line and is not a text box, that line is tagged with the
        // previous frame.
        if (PrevParaFID > 0 && x != 202 && rtf.TextLine == (PrevLine+1))
            e.text[rtf.TextLine].fid = PrevParaFID;           

        // The text box frame id is cleared, and 0 signals success.
        rtf.TextBoxParaFID = 0;

        return(0);
        }      
    }
}
