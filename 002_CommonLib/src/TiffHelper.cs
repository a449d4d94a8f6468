/*
 * Splits a TIFF byte array into one standalone single-page TIFF per frame, and joins page byte
 * arrays back into one multi-page LZW-compressed TIFF, using System.Drawing's GDI+ encoders. The
 * output goes either to a file or back as bytes. Splitting reports progress through the static
 * ExtractingEvent. Both public joining entry points call one private SavePagesAsTiff, passing
 * exactly one of a file name or a memory stream.
 */
using System;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;

namespace CommonLib
{
    public class TiffHelper
    {
        /// <summary>
        /// The arguments are a message, the 1-based page number and the page count; ("", -1, -1)
        /// signals that extraction has finished. Because the event is static, every subscriber
        /// receives progress from every call.
        /// </summary>
        public static event Action<string, int, int> ExtractingEvent;
        public static List<byte[]> GetPagesFromTiff(byte[] aContents)
        {
            List<byte[]> Pages = new List<byte[]>();
            using (var b = MemoryStreamFactory.GetMemoryStream(aContents.Length))
            {
                // Write the data into a memory stream
                b.Write(aContents, 0, aContents.Length);
                // And construct an Image object using you Mem Stream
                using (var aImage = new Bitmap(b))
                {
                    int wPageCount = aImage.GetFrameCount(FrameDimension.Page);
                    // With no page frames, the input comes back unchanged as the only entry, and
                    // no final event is raised.
                    if (wPageCount == 0)
                    { // nothing to extract just compress
                        Pages.Add(aContents);
                        return Pages;
                    }
                    // Example: three frames raise the events (1,3), (2,3) and (3,3), then ("", -1,
                    // -1), and yield three byte arrays.
                    for (int i = 0; i < wPageCount; ++i)
                    {
                        
                            if (ExtractingEvent != null){
                                ExtractingEvent(
                                string.Format(Localization.Lang.ExtractingPage0Of1, i+1, wPageCount),
                                i+1,
                                wPageCount);
                            }
                        EncoderParameters aEncoderParameters = GetEncoderParameters();
                        using (MemoryStream wMemStrmExtractedTif = MemoryStreamFactory.GetMemoryStream(20 * 1024))
                        {
                            // Selecting the frame makes Save write only that page, LZW-compressed
                            // by the parameters from GetEncoderParameters.
                            aImage.SelectActiveFrame(FrameDimension.Page, i);
                            aImage.Save(wMemStrmExtractedTif, getEncoderInfo("image/tiff"), aEncoderParameters);

                            Pages.Add(wMemStrmExtractedTif.ToArray());
                        }


                    }
                    if (ExtractingEvent != null)
                    {
                            ExtractingEvent("", -1, -1); ;
                       
                    }

                }

            }
            return Pages;
        }

        public static byte[] GetTiffBytesFromPageContents(List<byte[]> aContents)
        {
            using (MemoryStream wStream = MemoryStreamFactory.GetMemoryStream())
            {
                // The empty string selects the stream target; a null or empty page list writes
                // nothing, so an empty array comes back.
                SavePagesAsTiff(aContents, "", wStream);
                return wStream.ToArray();
            }
        }

        private static void SavePagesAsTiff(List<byte[]> aContents, string aFullFileName, MemoryStream aMemoryStream)
        {
            if (aContents == null)
                return;
            if (aContents.Count == 0)
                return;

            // Exactly one target is allowed: passing neither or both throws.
            if (string.IsNullOrEmpty(aFullFileName) && aMemoryStream == null)
                throw new ArgumentNullException("filename or memory stream must be provided");

            if (!string.IsNullOrEmpty(aFullFileName) && aMemoryStream != null)
                throw new ArgumentException("specify either a memory stream or a filename");



            System.Drawing.Imaging.Encoder aSaveFlagEncoder = System.Drawing.Imaging.Encoder.SaveFlag;

            // Get the TIFF encoder
            ImageCodecInfo info = (from i in ImageCodecInfo.GetImageEncoders() where i.MimeType == "image/tiff" select i).First();

            // First throws if no installed encoder reports the TIFF MIME type. Param[0] is swapped
            // between steps: MultiFrame begins a multi-frame file, FrameDimensionPage appends a
            // page and Flush finalizes it. LZW compression and 8-bit colour depth stay the same
            // for all frames.
            var parms = new EncoderParameters(3);

            parms.Param[0] = new EncoderParameter(aSaveFlagEncoder, (long)EncoderValue.MultiFrame);
            parms.Param[1] = new EncoderParameter(System.Drawing.Imaging.Encoder.Compression, (long)EncoderValue.CompressionLZW);
            parms.Param[2] = new EncoderParameter(System.Drawing.Imaging.Encoder.ColorDepth, (long)8);

            Image multiImage  = null;
            
            // The first page's stream stays open until the final SaveAdd because GDI+ needs an
            // image's source stream for as long as the image is used, and multiImage is the target
            // of every later SaveAdd.
            using (MemoryStream fireFoxSucks = MemoryStreamFactory.GetMemoryStream())
            {
                fireFoxSucks.Write(aContents[0], 0, aContents[0].Length);

                multiImage = (Bitmap)Bitmap.FromStream(fireFoxSucks);
                if (!string.IsNullOrEmpty(aFullFileName))
                {
                    multiImage.Save(aFullFileName, info, parms);
                }
                else
                {
                    multiImage.Save(aMemoryStream, info, parms);
                }

                parms.Param[0] = new EncoderParameter(aSaveFlagEncoder, (long)EncoderValue.FrameDimensionPage);

                // Save the remaining pages (frames) of the file.
                for (int i = 1; i < aContents.Count; i++)
                {
                    using (MemoryStream tmpMemStream = MemoryStreamFactory.GetMemoryStream())
                    {
                        tmpMemStream.Write(aContents[i], 0, aContents[i].Length);
                        // Each added page is decoded from its own stream, which stays open while
                        // SaveAdd reads it.
                        Image imagePage = (Bitmap)Bitmap.FromStream(tmpMemStream);
                        multiImage.SaveAdd(imagePage, parms);
                    }
                }

                // Close the multipage file.
                parms.Param[0] = new EncoderParameter(aSaveFlagEncoder, (long)EncoderValue.Flush);
                multiImage.SaveAdd(parms);
            }
        }

        public static void SavePagesAsTiff(string aFullFilename, List<byte[]> aContents)
        {
            // This overload writes to a file; an empty file name combined with the null stream
            // throws ArgumentNullException.
            TiffHelper.SavePagesAsTiff(aContents, aFullFilename, null);
        }

        private static EncoderParameters GetEncoderParameters()
        {
            EncoderParameters aEncoderParameters = new EncoderParameters(1);
            EncoderParameter aEncoderParameter = new EncoderParameter(System.Drawing.Imaging.Encoder.Compression, (long)EncoderValue.CompressionLZW);
            aEncoderParameters.Param[0] = aEncoderParameter;
            return aEncoderParameters;
        }

        /// <summary>
        /// Searches the installed encoders in order and returns the first exact MIME type match, or
        /// null when none matches.
        /// </summary>
        public static ImageCodecInfo getEncoderInfo(string mimeType)
        {
            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
            for (int j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }

            return null;
        }
    }
}
