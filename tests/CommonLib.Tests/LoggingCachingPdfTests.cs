using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using CommonLib.Helpers;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

namespace CommonLib.Tests
{
    /// <summary>
    /// Logging and the disk cache read the Enterprise Library sections of this test assembly's
    /// .dll.config (stubs/EnterpriseLibrary/sample.app.config).
    /// </summary>
    public class LoggingCachingPdfTests
    {
        [Fact]
        public void LoggerWritesEntriesToTheConfiguredFile()
        {
            string wMarker = Guid.NewGuid().ToString("N");

            Logger.WriteError("error " + wMarker);
            Logger.WritePerformance("performance " + wMarker);
            Logger.WritePACSEntry("pacs " + wMarker, "PACS");

            string wLog = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "trace.log"));
            // Each line: local time, severity padded to 11, category, version, message.
            Assert.Matches(@"\d\d:\d\d:\d\d\.\d{3} Error +General 4\.23\.359\.0 error " + wMarker, wLog);
            Assert.Contains("Verbose     Performance    4.23.359.0 performance " + wMarker, wLog);
            Assert.Contains("Verbose     PACS 4.23.359.0 pacs " + wMarker, wLog);
        }

        [Fact]
        public void DiskCacheHoldsItemsUntilRemoved()
        {
            string wKey = "LoggingCachingPdfTests." + Guid.NewGuid().ToString("N");

            CacheWrapper.Add(wKey, "cached value");
            Assert.Equal("cached value", CacheWrapper.GetData(wKey));

            CacheWrapper.AddOrUpdate(wKey, "newer value");
            Assert.Equal("newer value", CacheWrapper.GetData(wKey));

            CacheWrapper.Remove(wKey);
            Assert.Null(CacheWrapper.GetData(wKey));
        }

        [Fact]
        public void TimedCacheItemExpiresAfterItsTimeToLive()
        {
            string wKey = "LoggingCachingPdfTests." + Guid.NewGuid().ToString("N");

            CacheWrapper.Add(wKey, "short lived", TimeSpan.FromMilliseconds(500));
            Assert.Equal("short lived", CacheWrapper.GetData(wKey));

            Thread.Sleep(1500);
            Assert.Null(CacheWrapper.GetData(wKey));
        }

        /// <summary>
        /// A red image whose top left quarter is blue.
        /// </summary>
        private static byte[] Png(int aWidth, int aHeight)
        {
            using (Bitmap wBitmap = new Bitmap(aWidth, aHeight))
            using (MemoryStream wStream = new MemoryStream())
            {
                using (Graphics wGraphics = Graphics.FromImage(wBitmap))
                {
                    wGraphics.Clear(Color.Red);
                    wGraphics.FillRectangle(Brushes.Blue, 0, 0, aWidth / 2, aHeight / 2);
                }
                wBitmap.Save(wStream, ImageFormat.Png);
                return wStream.ToArray();
            }
        }

        [Fact]
        public void ScannedPagesBecomeAnEncryptedPdf()
        {
            var wParameters = new ExternalDocParameterContainer { DocumentUseNonStandard = "N", PDFPageSizeFormat = ExternalDocPageSizeFormat.PDFPageSizeFormat.A4 };
            byte[] wPdf = new GeneratePDFFromByteManager().GeneratePDFFromByteArray(new List<byte[]> { Png(1200, 1600), Png(300, 200) }, wParameters);

            PdfDocument wRead = PdfReader.Open(new MemoryStream(wPdf), PdfDocumentOpenMode.Import);
            Assert.Equal(2, wRead.PageCount);
            Assert.Equal(595, wRead.Pages[0].MediaBox.Width, 0);
            Assert.Equal(842, wRead.Pages[1].MediaBox.Height, 0);

            byte[] wCombined = PDFHelper.CombinePDFs(new List<byte[]> { wPdf, wPdf });
            byte[] wEncrypted = EncryptedPDFHelper.EncryptPDF(wCombined, "patient-dob");

            Assert.ThrowsAny<Exception>(() => PdfReader.Open(new MemoryStream(wEncrypted), "wrong", PdfDocumentOpenMode.Import));
            Assert.Equal(4, PdfReader.Open(new MemoryStream(wEncrypted), "patient-dob", PdfDocumentOpenMode.Import).PageCount);
        }

        [Fact]
        public void PdfPagesRenderAsImages()
        {
            var wParameters = new ExternalDocParameterContainer { DocumentUseNonStandard = "N", PDFPageSizeFormat = ExternalDocPageSizeFormat.PDFPageSizeFormat.LETTER };
            byte[] wPdf = new GeneratePDFFromByteManager().GeneratePDFFromByteArray(new List<byte[]> { Png(400, 300) }, wParameters);

            List<byte[]> wImages = EncryptedPDFHelper.CreateImages(wPdf, 72);

            // The 400x300 image sits centred on the 612x792 page: from (106, 246) to (506, 546).
            Bitmap wPage = new Bitmap(new MemoryStream(Assert.Single(wImages)));
            Assert.Equal(new Size(612, 792), wPage.Size);
            Assert.True(wPage.GetPixel(5, 5).GetBrightness() > 0.95);
            Assert.True(wPage.GetPixel(150, 280).B > 200 && wPage.GetPixel(150, 280).R < 60);
            Assert.True(wPage.GetPixel(450, 500).R > 200 && wPage.GetPixel(450, 500).B < 60);
        }
    }
}
