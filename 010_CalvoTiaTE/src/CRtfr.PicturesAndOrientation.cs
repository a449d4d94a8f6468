/*
 * Reads the picture group of an RTF stream and turns it into an inserted picture, and also adjusts
 * the geometry of line and point shapes read inside shape groups. ReadRtfPicture2 first reads
 * control words for format, size, crop, scale and shape properties. It then collects the hex or
 * \bin data bytes and decodes them into an Image, a metafile handle or a 1-bit bitmap, and derives
 * twip sizes. It hands the result either to BuildRtfPicture as a shape fill or to ImportRtfData,
 * then patches e.CurObject with crop, alt text, brightness and rotation. SetRtfPointsOrient and
 * SetRtfLineOrient work on the frame at e.RtfParaFID, using XlateRtfGroupPointX/Y to map shape
 * coordinates through the enclosing group into group-shape space. The remaining helpers write
 * little-endian values, reset a group's style attributes and insert an RTF file.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Windows.Forms;
using CL = CalvoTia.TE;
using tc = TersusControls;
using te = TEControls;

namespace CalvoTia.TE
{
   internal partial class CRtfr : COp
   {

      /// <summary>
      /// A nonzero DefWidth or DefHeight overrides the size from the RTF, and a crop default of -1
      /// means the crop is taken from the RTF. Returns 1 when the word or character reader runs out
      /// and passes on any positive index from ReadRtfShapeParam. Every other path returns 0,
      /// including those that insert nothing.
      /// </summary>
      internal int ReadRtfPicture2(tc.ClsRtf rtf, int DefWidth, int DefHeight, int DefCropLeft, int DefCropRight,
            int DefCropTop, int DefCropBot)
      {
         int   ndx;
         int   i, iLevel = 0;
         int   ByteCount = 0;
         int   nRemain = 0;
         int   k;
         int   BufferSize = 0;
         int   rotation = 0;
         bool  complete = false;
         bool  error = false;
         bool  bin = false;
         bool  IsPictPropSn = false;
         bool  FakeMeta = false;
         tc.StrRtfPict  pict;
         string fname = "";
         string snam = "";
         string sval;
         char[] buf = new char[6];
         char   a, b, c;
         tc.StrRtfObject obj = default(tc.StrRtfObject);
         int   Brightness = 0;
         // A picture counts as part of a shape group when the group flag 0x2000000 is set and the
         // shape type is not 202. This choice changes how default sizes are applied, the fallback
         // size and the crop patch at the end.
         bool  IsGrp = True(rtf.group[rtf.GroupLevel].gflags & 0x2000000) &&
                       (rtf.group[rtf.GroupLevel].shape.type != 202);
         // These receive crop values only when the caller's crop default is not -1, and they are
         // used only by the crop patch at the end.
         int PicCropLeft = 0;
         int PicCropRight = 0;
         int PicCropTop = 0;
         int PicCropBot = 0;

         iLevel = rtf.GroupLevel;
         pict = new tc.StrRtfPict();
         pict.type = -1;
         IsPictPropSn = false;

         // Ends only when the group closes below the starting level, or on \bin with a zero count.
         while(true)
         {
            if(!GetRtfWord(rtf))
               return 1;

            // Once the data is read, or reading has failed, every remaining word is skipped until
            // the group closes.
            if(rtf.GroupBegin)      continue;
            else if(rtf.GroupEnd) { if(rtf.GroupLevel < iLevel) break; continue; }
            else if(error || complete) continue;
            else
            if(rtf.IsControlWord)
            {
               // After \picwset or \pichset, the text that follows up to a word ending in a space
               // is ignored so it is not taken as picture data.
               IsPictPropSn = (strcmpi(rtf.CurWord, "picwset") == 0) || (strcmpi(rtf.CurWord, "pichset") == 0);

               if(strcmpi(rtf.CurWord, "wmetafile") == 0) { pict.MetaType = rtf.IntParam; pict.type = 1; }
               else if(strcmpi(rtf.CurWord, "emfblip")  == 0) pict.type   = 9;
               else if(strcmpi(rtf.CurWord, "dibitmap") == 0) pict.type   = 0;
               else if(strcmpi(rtf.CurWord, "wbitmap")  == 0) pict.type   = 4;
               else if(strcmpi(rtf.CurWord, "jpegblip") == 0) pict.type   = 5;
               else if(strcmpi(rtf.CurWord, "pngblip" ) == 0)
               {
                  // \pngblip yields type 10 only when TerFlags3 bit 0x10000000 is set; otherwise
                  // it only marks rtf.flags1 and the type stays as it was.
                  if(True(e.TerFlags3 & 0x10000000))
                     pict.type   = 10;
                  else rtf.flags1 |= 4;
               }
               else if(strcmpi(rtf.CurWord, "ssctl")    == 0) pict.type = 2;
               else if(strcmpi(rtf.CurWord, "picw")     == 0 && False(rtf.flags2 & 0x1000)) pict.OrigWidth  = rtf.IntParam;
               else if(strcmpi(rtf.CurWord, "pich")     == 0 && False(rtf.flags2 & 0x1000)) pict.OrigHeight = rtf.IntParam;
               else if(strcmpi(rtf.CurWord, "picwgoal") == 0 && False(rtf.flags2 & 0x1000)) pict.width      = rtf.IntParam;
               else if(strcmpi(rtf.CurWord, "pichgoal") == 0 && False(rtf.flags2 & 0x1000)) pict.height     = rtf.IntParam;
               else if(strcmpi(rtf.CurWord, "piccropl") == 0 && DefCropLeft  == -1) pict.CropLeft  = rtf.IntParam;
               else if(strcmpi(rtf.CurWord, "piccropr") == 0 && DefCropRight == -1) pict.CropRight = rtf.IntParam;
               else if(strcmpi(rtf.CurWord, "piccropt") == 0 && DefCropTop   == -1) pict.CropTop   = rtf.IntParam;
               else if(strcmpi(rtf.CurWord, "piccropb") == 0 && DefCropBot   == -1) pict.CropBot   = rtf.IntParam;
               else if(strcmpi(rtf.CurWord, "piccropl") == 0) PicCropLeft  = rtf.IntParam;
               else if(strcmpi(rtf.CurWord, "piccropr") == 0) PicCropRight = rtf.IntParam;
               else if(strcmpi(rtf.CurWord, "piccropt") == 0) PicCropTop   = rtf.IntParam;
               else if(strcmpi(rtf.CurWord, "piccropb") == 0) PicCropBot   = rtf.IntParam;
               else if(strcmpi(rtf.CurWord, "picscalex") == 0) pict.ScaleX = rtf.IntParam;
               else if(strcmpi(rtf.CurWord, "picscaley") == 0) pict.ScaleY = rtf.IntParam;
               else if(strcmpi(rtf.CurWord, "blipupi")  == 0) BufferSize   = rtf.IntParam;
               else if(strcmpi(rtf.CurWord, "wbmbitspixel") == 0) pict.BitsPerPixel = rtf.IntParam;
               else if(strcmpi(rtf.CurWord, "wbmplanes")    == 0) pict.planes       = rtf.IntParam;
               else if(strcmpi(rtf.CurWord, "wbmwidthbytes")== 0) pict.WidthBytes   = rtf.IntParam;
               else if(strcmpi(rtf.CurWord, "sspicalign") == 0) pict.align = rtf.IntParam;
               else if(strcmpi(rtf.CurWord, "sn") == 0)
                  ReadRtfShapeParam(rtf, out snam);
               else if(strcmpi(rtf.CurWord, "sv") == 0)
               {
                  // Alt text is read with gflags2 bit 0x80000 set only for the read. When the
                  // group carries an included picture id it is applied to that picture now;
                  // otherwise it is applied to e.CurObject after insertion.
                  if(strcmpi(snam, "wzDescription") == 0)
                  {
                     rtf.group[rtf.GroupLevel].gflags2 |= 0x80000;
                     if((ndx = ReadRtfShapeParam(rtf, out fname)) > 0)
                        return ndx;
                     tc.ResetUintFlag(ref rtf.group[rtf.GroupLevel].gflags2, 0x80000);
                     if(rtf.group[rtf.GroupLevel].IncludePictId > 0 && fname.Length > 0)
                     {
                        e.TerPictAltInfo(rtf.group[rtf.GroupLevel].IncludePictId, false, ref fname);
                     }
                  }
                  else if(strcmpi(snam, "fHorizRule") == 0)
                  {   // MS Word
                    if((ndx = ReadRtfShapeParam(rtf, out sval)) > 0)
                        return ndx;
                    if(strcmpi(sval, "1") == 0) pict.IsHRule = true;
                  }
                  else if(strcmpi(snam, "ssctlclass") == 0)
                  {   // ctl
                    if(pict.form == null) pict.form = new tc.ClsForm();
                    if((ndx = ReadRtfShapeParam(rtf, out pict.form.CtlClass)) > 0)
                       return ndx;
                     if(pict.form.CtlClass == "TextBox")
                        pict.form.border = true;
                     pict.form.id = rtf.group[rtf.GroupLevel].AuxId;
                  }
                  else if(strcmpi(snam, "pictureBrightness") == 0)
                  {
                     if((ndx = ReadRtfShapeParam(rtf, out sval)) > 0)
                        return ndx;
                     Brightness = ToInt(sval);
                  }
                  else if(strcmpi(snam, "rotation") == 0)
                  {
                     if((ndx = ReadRtfShapeParam(rtf, out sval)) > 0)
                        return ndx;
                     // The shape value is in 65536ths, so 5898240 gives 5898240 / 65536 = 90.
                     rotation = ToInt(sval) / 65536;
                  }
                  else SkipRtfGroup(rtf);
               }
               else if(strcmpi(rtf.CurWord, "bin") == 0)
               {
                  // \bin with a count switches to raw bytes and clears the word so nothing is
                  // pushed back. \bin0 zeroes the size and leaves the loop with no data.
                  if(rtf.param != null && rtf.param.Length > 0)
                  {
                     nRemain = rtf.IntParam;
                     bin = true;
                     rtf.WordLen = 0;
                     if(nRemain == 0)
                        { pict.width = pict.height = 0; break; }
                  }
               }
               else if(strcmpi(rtf.CurWord, "picprop") == 0) continue;
               else if(strcmpi(rtf.CurWord, "sp")      == 0) continue;
               else if(rtf.IgnoreText) SkipRtfGroup(rtf);

               // Only \bin falls through to the data reader; every other control word goes on to
               // the next word.
               if(!bin) continue;     // binary data follows \bin
            }
            else        // text within group
            if(IsPictPropSn)
            {
               if(rtf.WordLen > 0 && rtf.CurWord[rtf.WordLen-1] == ' ') IsPictPropSn = false;
               continue;
            }
            else if(rtf.WordLen == 1 && rtf.CurWord[0] == ' ') continue;

            // this is the data
            if(rtf.group[rtf.GroupLevel].IncludePictId > 0)
            {
               SkipRtfGroup(rtf);
               return 0;
            }

            // The word is pushed back in reverse so the character reader delivers it again in its
            // original order.
            for(i = rtf.WordLen - 1; i >= 0; i--)
            {
               rtf.CurChar = rtf.CurWord[i];
               PushRtfChar(rtf);
            }

            // Peeks at the first three bytes: three raw characters, or six hex digits that are
            // decoded in pairs. They are pushed back afterwards so the data loop still reads them.
            k = bin ? 3: 6;
            for(i = 0; i < k ; i++)
            {
               if(!GetRtfChar(rtf)) return 1;
               buf[i] = rtf.CurChar;
            }

            if(bin) { a = buf[0]; b = buf[1]; c = buf[2]; }
            else
            {
               a = (char) (HexCharToInt(buf[0]) * 16 + HexCharToInt(buf[1]));
               b = (char) (HexCharToInt(buf[2]) * 16 + HexCharToInt(buf[3]));
               c = (char) (HexCharToInt(buf[4]) * 16 + HexCharToInt(buf[5]));
            }

            i = k - 1;
            for(; i >= 0; i--)
            {
               rtf.CurChar = buf[i];
               PushRtfChar(rtf);
            }

            // Data starting with "BM" is a bitmap file. Its 14-byte file header is dropped so the
            // data begins at the info header, and for \bin the remaining count shrinks by those 14
            // bytes.
            if(a == 'B' && b == 'M')
            { pict.type = 0;   // DIB - skip the file header
              k = 14;
              for(i = 0; i < k; i++)
              {
                 if(bin) { if(!GetRtfChar(rtf)) break; }
                 else    { if(!GetRtfHexChar(rtf)) break; }
              }
              if(bin && nRemain > 0) nRemain  -= k;
            }
            else if(a == 'G' && b == 'I' && c == 'F')
               pict.type = 7;

            // The buffer grows in 8192-byte steps and is trimmed at the end. For example, 10000
            // bytes allocate 8192, then 16384, then are cut to 10000.
            int ByteAlloc = 0;
            int AllocInc = 0x2000;     // 8192
            ByteCount = 0;
            pict.data = null;

            while(true)
            {
               if(bin)
               {
                  if(!GetRtfChar(rtf))
                     break;
               }
               else
               {
                  if(!GetRtfHexChar(rtf))
                     break;
               }

               if(ByteCount >= ByteAlloc)
               {
                  if(pict.data != null)
                     pict.data = ReAlloc(pict.data, ByteAlloc + AllocInc);
                  else pict.data = new byte[AllocInc];

                  ByteAlloc += AllocInc;
               }
               pict.data[ByteCount] = (byte)rtf.CurChar;
               ByteCount ++;

               // For \bin the read stops after the counted bytes; for hex it stops at the first
               // character GetRtfHexChar rejects.
               if(nRemain > 0 && ByteCount >= nRemain)
                  break;
            }

            pict.DataSize = ByteCount;
            // With no bytes the picture is marked as failed, the rest of the group is skipped, and
            // the incomplete path after the loop applies.
            if(ByteCount == 0)         error = true;
            else                       pict.data = ReAlloc(pict.data, ByteCount);
            if(error) continue;

            // In hex mode the character that ended the run is pushed back so the group parser
            // still sees it, for example a closing brace.
            if(!bin) PushRtfChar(rtf);

            int scale;
            // Inside a group the default is used as is with scale 100. Otherwise it is divided by
            // the scale so the scaled result matches: DefWidth 2000 with ScaleX 50 gives width
            // 4000.
            if(DefWidth != 0)
            {
               if(IsGrp)
               {
                  pict.width = DefWidth;
                  pict.ScaleX = 100;
               }
               else
               {
                  scale = pict.ScaleX == 0 ? 100 : pict.ScaleX;
                  if(scale > 0) pict.width = MulDiv(DefWidth, 100, scale);
               }
            }
            if(DefHeight != 0)
            {
               if(IsGrp)
               {
                  pict.height = DefHeight;
                  pict.ScaleY = 100;
               }
               else
               {
                  scale = pict.ScaleY == 0 ? 100 : pict.ScaleY;
                  if(scale > 0) pict.height = MulDiv(DefHeight, 100, scale);
               }
            }

            if(pict.type != 2)
            {
               // Only single-plane 1-bit device bitmaps are built. Each row needs WidthBytes*8 >=
               // OrigWidth, so 100 pixels need at least 13 bytes, and all rows must fit in
               // ByteCount.
               if(pict.type == 4)      // device dependent bitmap
               {
                  PixelFormat format = PixelFormat.Undefined;
                  if(pict.planes != 1) return 0;
                  if(pict.BitsPerPixel == 1) format = PixelFormat.Format1bppIndexed;
                  else return 0;
                  if(pict.OrigWidth <= 0 || pict.OrigHeight <= 0 || pict.WidthBytes <= 0
                     || (long)pict.WidthBytes * 8 < pict.OrigWidth
                     || (long)pict.WidthBytes * pict.OrigHeight > ByteCount)
                     return 0;
                  try
                  {
                     // A Bitmap built on a scan0 pointer uses that memory instead of copying it,
                     // so pMem is kept in pict.pMem and must stay allocated while the image lives.
                     IntPtr pMem = Marshal.AllocCoTaskMem(ByteCount);
                     Marshal.Copy(pict.data, 0, pMem, ByteCount);
                     Bitmap bmp = new Bitmap(pict.OrigWidth, pict.OrigHeight, pict.WidthBytes, format, pMem);
                     pict.image = bmp;
                     pict.pMem = pMem;
                  }
                  catch(Exception)
                  {
                     return 0;
                  }
               }
               else
               {
                  MemoryStream stream = null;
                  // To build a file header, the pixel offset is worked out from the info header
                  // and its color table.
                  if(pict.type == 0)   // DIB - prepend a file header
                  {
                     BITMAPINFOHEADER bmi = new BITMAPINFOHEADER();
                     try
                     {
                        IntPtr pHdr = Marshal.AllocCoTaskMem(Marshal.SizeOf(bmi));
                        Marshal.Copy(pict.data, 0, pHdr, Marshal.SizeOf(bmi));
                        bmi = (BITMAPINFOHEADER)Marshal.PtrToStructure(pHdr, typeof(BITMAPINFOHEADER));
                        Marshal.FreeCoTaskMem(pHdr);
                     }
                     catch(Exception)
                     {
                        return 0;
                     }

                     int QuadSize = 4;     // RGBQUAD
                     int OffBits;
                     k = bmi.biSize;
                     // For example, biSize 40 at 8 bits with biClrUsed 0 gives 40 + 256*4 = 1064,
                     // and bfOffBits becomes 1064 + 14 = 1078.
                     if(bmi.biClrUsed > 0 && bmi.biBitCount < 24)
                        OffBits = k + bmi.biClrUsed * QuadSize;
                     else if(bmi.biBitCount == 1) OffBits = k + 2 * QuadSize;
                     else if(bmi.biBitCount == 4) OffBits = k + 16 * QuadSize;
                     else if(bmi.biBitCount == 8) OffBits = k + 256 * QuadSize;
                     else if(bmi.biBitCount == 16)
                     {
                        // Compression 3 means three 4-byte color masks follow the header.
                        if(bmi.biCompression == 3) OffBits = k + 12;   // color masks
                        else OffBits = k;
                     }
                     else OffBits = k;

                     int FileHdrSize = 14;
                     BITMAPFILEHEADER hdr = new BITMAPFILEHEADER();
                     hdr.bfType = 0x4D42;     // "BM"
                     hdr.bfSize = (uint)(pict.data.Length + FileHdrSize);
                     hdr.bfReserved1 = 0;
                     hdr.bfReserved2 = 0;
                     hdr.bfOffBits = (uint)(OffBits + FileHdrSize);
                     byte[] HdrBytes = hdr.GetBytes();
                     int DataLen = pict.data.Length;
                     byte[] FileData = new byte[FileHdrSize + DataLen];
                     for(i = 0; i < FileHdrSize; i++) FileData[i] = HdrBytes[i];
                     for(i = 0; i < DataLen; i++) FileData[FileHdrSize + i] = pict.data[i];
                     stream = new MemoryStream(FileData);
                  }
                  else stream = new MemoryStream(pict.data);

                  try
                  {
                     // A WMF that fails to load is replaced by a placeholder metafile; any other
                     // load failure returns without inserting a picture.
                     if(pict.type == 1 || pict.type == 9) pict.image = new Metafile(stream);
                     else pict.image = Image.FromStream(stream);
                  }
                  catch(Exception)
                  {
                     if(pict.type == 1)
                     {
                        CreateFakeMetafile(ref pict);
                        FakeMeta = true;
                     }
                     else return 0;
                  }
               }

               e.ImgDenX = e.ScrResX;
               e.ImgDenY = e.ScrResY;
               Image img = pict.image;
               // A placeholder image has no format id to read; types 1 and 9 are then forced to
               // WMF and EMF.
               if(!FakeMeta) pict.ImageType = img.RawFormat.Guid;
               if(pict.type == 1) pict.ImageType = ImageFormat.Wmf.Guid;
               if(pict.type == 9) pict.ImageType = ImageFormat.Emf.Guid;

               if(pict.ImageType == ImageFormat.Wmf.Guid || pict.ImageType == ImageFormat.Emf.Guid)
               {
                  if(pict.type == 1)
                  {
                     // WMF \picw and \pich are in hundredths of a millimetre, and 2540 of them
                     // equal 1440 twips (one inch), so 2540 becomes 1440.
                     pict.hMeta = Win32.SetMetaFileBitsEx(pict.data.Length, pict.data);
                     if(pict.width == 0)  pict.width  = MulDiv(pict.OrigWidth, 1440, 2540);
                     if(pict.height == 0) pict.height = MulDiv(pict.OrigHeight, 1440, 2540);
                  }
                  // Without a metafile handle the original size comes from the image, using the
                  // same 1440/2540 factor.
                  if(pict.hMeta == IntPtr.Zero)
                  {
                     pict.OrigWidth  = (int)(img.Width  * 1440f / 2540f);
                     pict.OrigHeight = (int)(img.Height * 1440f / 2540f);
                  }
               }
               else
               {
                  // Raster size in twips is pixels * 1440 / dpi; 300 pixels at 96 dpi gives 4500.
                  // A zero resolution falls back to OrigScrResX/Y.
                  int ResX = (int)(img.HorizontalResolution > 0f ? img.HorizontalResolution : e.OrigScrResX);
                  int ResY = (int)(img.VerticalResolution > 0f ? img.VerticalResolution : e.OrigScrResY);
                  pict.OrigHeight = MulDiv(img.Height, 1440, ResY);
                  pict.OrigWidth  = MulDiv(img.Width, 1440, ResX);
               }

               // Every decoded format is treated as type 0 from here on.
               pict.type = 0;
               if(pict.width == 0)
               {
                  pict.width = pict.OrigWidth;
                  if(e.ImgDenX != e.ScrResX) pict.width = MulDiv(pict.width, e.ScrResX, e.ImgDenX);
               }
               if(pict.height == 0)
               {
                  pict.height = pict.OrigHeight;
                  if(e.ImgDenY != e.ScrResY) pict.height = MulDiv(pict.height, e.ScrResY, e.ImgDenY);
               }
               // A size still zero falls back to the group shape's size; if that is zero as well,
               // nothing is inserted.
               if(pict.width == 0 || pict.height == 0)
               {
                  if(IsGrp)
                  {
                     pict.width  = rtf.group[iLevel].shape.width;
                     pict.height = rtf.group[iLevel].shape.height;
                  }
                  if(pict.width == 0 || pict.height == 0) return 0;
               }
            }
            else if(False(e.TerFlags7 & 0x1000))
            {     // control class name
               pict.form = new tc.ClsForm();
               pict.form.CtlClass = "";
               for(i = 0; i < ByteCount; i++)
               {
                  char ch = (char)pict.data[i];
                  if(ch == 0) break;
                  pict.form.CtlClass += new string(ch, 1);
               }
               if(strcmpi(pict.form.CtlClass, "Edit") == 0) pict.form.CtlClass = "TextBox";
            }

            complete = true;
         }

      // Controls under TerFlags7 bit 0x1000 are dropped. Incomplete pictures are dropped when they
      // come by id or TerFlags8 bit 0x8000 is set; otherwise they get a placeholder metafile.
      if(pict.type == 2 && True(e.TerFlags7 & 0x1000))
         return 0;
      else
      if(!complete && rtf.group[rtf.GroupLevel].IncludePictId > 0)
         return 0;
      else if(!complete && True(e.TerFlags8 & 0x8000))
         return 0;

      if(!complete)
         CreateFakeMetafile(ref pict);

      if(IsGrp)
      {
         pict.ScaleY = pict.ScaleX = 100;
      }

// Shapes with FrmFlags bit 0x800000 take the picture as their fill, stored in a free slot and
// sized to the current paragraph frame if there is one. All other pictures go through
// ImportRtfData.
if(True(rtf.group[rtf.GroupLevel].shape.FrmFlags & 0x800000))
{
            if((ndx = FindOpenSlot()) == -1) return 0;
            if(!BuildRtfPicture(ref rtf.group[rtf.GroupLevel], pict, ndx))
               return 0;
            rtf.group[rtf.GroupLevel].shape.FillPict = ndx;
   if(e.RtfParaFID > 0)
   {
      e.TerFont[ndx].PictWidth  = e.ParaFrame[e.RtfParaFID].width;
      e.TerFont[ndx].PictHeight = e.ParaFrame[e.RtfParaFID].height;
      SetPictSize(ndx, e.TerFont[ndx].PictHeight, e.TerFont[ndx].PictWidth, false);
   }
}
else  // default
   ImportRtfData(6, ref rtf.group[rtf.GroupLevel], null, pict, obj);

   // For streams with TeVersion from 1 to 23000 inside a group, the crop values are scaled by 1.15
   // and also stored as a fraction of the original size in 65536ths. Crop 1000 on width 11500
   // gives 1150*65536/11500 = 6553, about 0.1.
   if(rtf.TeVersion > 0 && rtf.TeVersion < 23001 && IsGrp)
   {
         ndx = e.CurObject;
         int height = pict.OrigHeight;
         int width = pict.OrigWidth;

         if(height > 0 && width > 0)
         {
            double factor = 1.15;

            e.TerFont[ndx].CropLeftFixed   = MulDiv((int)(PicCropLeft * factor),  65536, width);
            e.TerFont[ndx].CropRightFixed  = MulDiv((int)(PicCropRight * factor), 65536, width);
            e.TerFont[ndx].CropTopFixed    = MulDiv((int)(PicCropTop * factor),   65536, height);
            e.TerFont[ndx].CropBotFixed    = MulDiv((int)(PicCropBot * factor),   65536, height);

            e.TerFont[ndx].CropLeft      = (int)(PicCropLeft  * factor);
            e.TerFont[ndx].CropRight     = (int)(PicCropRight * factor);
            e.TerFont[ndx].CropTop       = (int)(PicCropTop   * factor);
            e.TerFont[ndx].CropBot       = (int)(PicCropBot   * factor);
         }
      }

      if(e.CurObject > 0)
         e.TerFont[e.CurObject].OrigShapeType = e.CurShapeType;

      // Cleared so the next picture does not inherit this shape type.
      e.CurShapeType = 0;  // reset
      if(e.CurObject >= 0 && fname.Length > 0)
         e.TerPictAltInfo(e.CurObject, false, ref fname);
      if(e.CurObject >= 0 && Brightness != 0)
         ApplyPictureBrightnessContrast(e.CurObject, Brightness, 65536);
      if(e.CurObject >= 0 && rotation != 0)
         e.TerFont[e.CurObject].rotation = rotation;

   // This flag is cleared only on this normal return path.
   rtf.flags = tc.ResetUintFlag(ref rtf.flags, 0x4000);
   return 0;
}

   /// <summary>
   /// Writes val as two little-endian bytes at idx and returns idx + 2; 0x1234 is written as 0x34,
   /// 0x12. The array must have room for both bytes.
   /// </summary>
   internal int StuffRtfWord(byte[] mem, int idx, ushort val)
   {
                                         mem[idx] = (byte) (val & 0xFF);
                                         val >>= 8;
      idx ++;                            mem[idx] = (byte) (val & 0xFF);
      idx ++;

      return idx;
   }

   /// <summary>
   /// Writes val as four little-endian bytes and returns idx + 4. Negative values come out in two's
   /// complement, so -1 writes FF FF FF FF.
   /// </summary>
   internal int StuffRtfInt(byte[] mem, int idx, int val)
   {
                                         mem[idx] = (byte) (val & 0xFF);
                                         val >>= 8;
      idx ++;                            mem[idx] = (byte) (val & 0xFF);
                                         val >>= 8;
      idx ++;                            mem[idx] = (byte) (val & 0xFF);
                                         val >>= 8;
      idx ++;                            mem[idx] = (byte) (val & 0xFF);
                                         val >>= 8;
      idx ++;
      return idx;
   }

   /// <summary>
   /// Resets the current group's character and paragraph attributes to defaults, with the text
   /// color taken from font 0. Returns true every time.
   /// </summary>
   internal bool InitGroupForStyle(tc.ClsRtf rtf)
   {
      tc.StrRtfGroup[] grp = rtf.group;
      int iLevel = rtf.GroupLevel;

      grp[iLevel].ParaStyId = 0;
      grp[iLevel].CharStyId = 1;
      grp[iLevel].TypeFace = "";
      grp[iLevel].PointSize2 = 0;
      grp[iLevel].style = 0;
      grp[iLevel].TextColor = e.TerFont[0].TextColor;
      grp[iLevel].TextBkColor = tc.CLR_WHITE;
      grp[iLevel].UlineColor = tc.CLR_AUTO;
      grp[iLevel].HilightColor = tc.CLR_WHITE;
      grp[iLevel].lang = 0;
      grp[iLevel].LeftIndent = 0;
      grp[iLevel].RightIndent = 0;
      grp[iLevel].FirstIndent = 0;
      grp[iLevel].flags = 0;
      grp[iLevel].ParShading = 0;
      grp[iLevel].SpaceBefore = 0;
      grp[iLevel].SpaceAfter = 0;
      grp[iLevel].SpaceBetween = 0;
      grp[iLevel].LineSpacing = 0;
      grp[iLevel].ParaBkColor = tc.CLR_WHITE;
      grp[iLevel].ParaBorderColor = tc.CLR_AUTO;
      grp[iLevel].tab.count = 0;

      return true;
   }

   /// <summary>
   /// Creates the control window first if needed so insertion can proceed. Returns false when the
   /// file cannot be read; otherwise returns the result of InsertRtfBuf at the given line and
   /// column.
   /// </summary>
   public bool TerInsertRtfFile(string FileName, int line, int col, bool repaint)
   {
      if(!e.IsHandleCreated)
         e.TerCreateControl();

      int   len;
      char[]   ptr;

      if((ptr = e.TerFileToMem(FileName, out len)) == null)
         return false;
        return e.InsertRtfBuf(new string(ptr), line, col, repaint);
   }

   internal bool SetRtfLineOrient(tc.ClsRtf rtf, bool FlipH, bool FlipV)
   {
      // A width or height within ±1 twip is snapped to 0, so a nearly flat line is stored as
      // exactly horizontal or vertical.
      if(System.Math.Abs(e.ParaFrame[e.RtfParaFID].width) <= 1)
         e.ParaFrame[e.RtfParaFID].width = 0;
      if(System.Math.Abs(e.ParaFrame[e.RtfParaFID].height) <= 1)
         e.ParaFrame[e.RtfParaFID].height = 0;

      e.ParaFrame[e.RtfParaFID].MinHeight = e.ParaFrame[e.RtfParaFID].height;

      // Flip state is kept as flags2 bits 4 (horizontal) and 8 (vertical), each set or cleared on
      // every call.
      if(FlipH) e.ParaFrame[e.RtfParaFID].flags2 |= 4;
      else tc.ResetUintFlag(ref e.ParaFrame[e.RtfParaFID].flags2, 4);

      if(FlipV) e.ParaFrame[e.RtfParaFID].flags2 |= 8;
      else tc.ResetUintFlag(ref e.ParaFrame[e.RtfParaFID].flags2, 8);

      return true;
   }

   /// <summary>
   /// Rewrites the points or the rectangle of the frame at e.RtfParaFID using the group at
   /// InstGroup. Returns false when there is no frame or it has no points.
   /// </summary>
   internal bool SetRtfPointsOrient(tc.ClsRtf rtf, bool FlipH, bool FlipV, int InstGroup)
   {
      Point[]  pp;
      int   i, count, x1, y1;
      int   GeoWidth = 0;
      int   GeoHeight = 0;
      tc.StrRtfGroup grp = rtf.group[InstGroup];

      int  RelLeft = grp.shape.RelLeft;
      int  RelWidth = grp.shape.RelWidth;
      int  RelTop = grp.shape.RelTop;
      int  RelHeight = grp.shape.RelHeight;

      if(e.RtfParaFID <= 0 || (count = e.ParaFrame[e.RtfParaFID].PointCount) <= 0)
         return false;

      pp = e.ParaFrame[e.RtfParaFID].pPoint;

      // The shape size is both the target extent for scaling and the axis for flipping.
      x1 = grp.shape.width;
      y1 = grp.shape.height;

      // A geometry extent is used only when one of its edges is nonzero; otherwise it stays 0 and
      // the points are not scaled on that axis.
      if(grp.shape.GeoLeft != 0 || grp.shape.GeoRight != 0)
         GeoWidth = System.Math.Abs(grp.shape.GeoRight - grp.shape.GeoLeft);
      if(grp.shape.GeoTop != 0 || grp.shape.GeoBot != 0)
         GeoHeight = System.Math.Abs(grp.shape.GeoBot - grp.shape.GeoTop);

      if(pp != null)
      {
         for(i = 0; i < count; i++)
         {
            // Inside a group a point is mapped into group-shape space and then made relative to
            // the frame's x and ParaY.
            if(True(grp.gflags & 0x20000000))
            {
               pp[i].X = XlateRtfGroupPointX(rtf, pp[i].X, false, InstGroup, RelLeft, RelWidth);
               pp[i].Y = XlateRtfGroupPointY(rtf, pp[i].Y, false, InstGroup, RelTop, RelHeight);

               pp[i].X -= e.ParaFrame[e.RtfParaFID].x;
               pp[i].Y -= e.ParaFrame[e.RtfParaFID].ParaY;
            }
            else
            {
                // Outside a group, points are scaled from the geometry extent to the shape size: X
                // 10800 in 21600 on width 1440 gives 720.
                if(GeoWidth != 0)
                   pp[i].X = MulDiv(pp[i].X, x1, GeoWidth);
                if(GeoHeight != 0)
                   pp[i].Y = MulDiv(pp[i].Y, y1, GeoHeight);
            }

            // Flipping mirrors within the shape size, so X 300 on width 1440 becomes 1140.
            if(FlipH)
               pp[i].X = x1 - pp[i].X;
            if(FlipV) pp[i].Y = y1 - pp[i].Y;
         }
      }
      else if(e.ParaFrame[e.RtfParaFID].ShapeType == 20)
      {
         int x = e.ParaFrame[e.RtfParaFID].x;
         int r = e.ParaFrame[e.RtfParaFID].x + e.ParaFrame[e.RtfParaFID].width;

         e.ParaFrame[e.RtfParaFID].x = x  = XlateRtfGroupPointX(rtf, x, FlipH, InstGroup, RelLeft, RelWidth);
         r = XlateRtfGroupPointX(rtf, r, FlipH, InstGroup, RelLeft, RelWidth);

         e.ParaFrame[e.RtfParaFID].width = r - x;
         e.ParaFrame[e.RtfParaFID].OrgX = e.ParaFrame[e.RtfParaFID].x;

         int y = e.ParaFrame[e.RtfParaFID].y;
         int b = e.ParaFrame[e.RtfParaFID].y + e.ParaFrame[e.RtfParaFID].height;
         e.ParaFrame[e.RtfParaFID].y = y = XlateRtfGroupPointY(rtf, y, FlipV, InstGroup, RelTop, RelHeight);
         b = XlateRtfGroupPointY(rtf, b, FlipV, InstGroup, RelTop, RelHeight);
         e.ParaFrame[e.RtfParaFID].height = b - y;

         e.ParaFrame[e.RtfParaFID].OrgY = e.ParaFrame[e.RtfParaFID].y;
         e.ParaFrame[e.RtfParaFID].ParaY = e.ParaFrame[e.RtfParaFID].y;
         e.ParaFrame[e.RtfParaFID].PageY = e.ParaFrame[e.RtfParaFID].y;
      }

      return true;
   }

   /// <summary>
   /// For a shape inside a group, x is mapped first as a fraction of GeoLeft..GeoRight, then into
   /// RelLeft/RelWidth, then out of the group's GroupLeft/GroupWidth space into its placed left and
   /// width. For example, GeoLeft 0, GeoRight 21600 and x 10800 give 0.5; RelLeft 1000 and RelWidth
   /// 2000 give 2000; GroupLeft 0 and GroupWidth 4000 give 0.5; width 1440 and left 720 give 1440.
   /// The cast truncates toward zero, and outside a group x is returned unchanged.
   /// </summary>
   internal int XlateRtfGroupPointX(tc.ClsRtf rtf, int x, bool flip, int InstGroup, int RelLeft, int RelWidth)
   {
      int nx;
      tc.StrRtfGroup[] grp = rtf.group;

      if(True(grp[InstGroup].gflags & 0x20000000))
      {
         float xx = x;

         xx -= grp[InstGroup].shape.GeoLeft;
         xx /= (grp[InstGroup].shape.GeoRight - grp[InstGroup].shape.GeoLeft);

         xx *= RelWidth;
         xx += RelLeft;

         xx -= grp[InstGroup].ShpGrp.GroupLeft;
         xx /= grp[InstGroup].ShpGrp.GroupWidth;

         xx *= grp[InstGroup].ShpGrp.width;
         xx += grp[InstGroup].ShpGrp.left;

         nx = (int)xx;
      }
      else nx = x;

      return nx;
   }

   /// <summary>
   /// Same mapping as XlateRtfGroupPointX on the vertical axis, using GeoTop/GeoBot,
   /// RelTop/RelHeight, GroupTop/GroupHeight and the group's top and height.
   /// </summary>
   internal int XlateRtfGroupPointY(tc.ClsRtf rtf, int y, bool flip, int InstGroup, int RelTop, int RelHeight)
   {
      int ny;
      tc.StrRtfGroup[] grp = rtf.group;

      if(True(grp[InstGroup].gflags & 0x20000000))
      {
         float yy = y;

         yy -= grp[InstGroup].shape.GeoTop;
         yy /= (grp[InstGroup].shape.GeoBot - grp[InstGroup].shape.GeoTop);

         yy *= RelHeight;
         yy += RelTop;

         yy -= grp[InstGroup].ShpGrp.GroupTop;
         yy /= grp[InstGroup].ShpGrp.GroupHeight;

         yy *= grp[InstGroup].ShpGrp.height;
         yy += grp[InstGroup].ShpGrp.top;

         ny = (int)yy;
      }
      else ny = y;

      return ny;
   }
 }   // class CRtfr
}      // namespace CalvoTia.TE
