using System;
using System.Collections.Generic;
using System.Data;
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
        /// A PDF of blank pages written with PDFsharp.
        /// </summary>
        private static byte[] Pdf(int aPages)
        {
            var wDocument = new PdfDocument();
            for (int i = 0; i < aPages; i++) wDocument.AddPage();
            using (MemoryStream wStream = new MemoryStream())
            {
                wDocument.Save(wStream);
                return wStream.ToArray();
            }
        }

        [Fact]
        public void PdfJobsStopAtTheLicence()
        {
            byte[] wPdf = Pdf(1);

            Exception wRefused = Assert.ThrowsAny<Exception>(() => new GeneratePDFFromByteManager());
            Assert.Contains("license key is invalid", wRefused.Message);
            Assert.Contains("license key is invalid", Assert.ThrowsAny<Exception>(() => EncryptedPDFHelper.EncryptPDF(wPdf, "patient-dob")).Message);

            // A two-page PDF gives the one blank page the code falls back to on any failure.
            Assert.Single(EncryptedPDFHelper.CreateImages(Pdf(2), 72));
        }

        [Fact]
        public void PdfsAreCombined()
        {
            byte[] wCombined = PDFHelper.CombinePDFs(new List<byte[]> { Pdf(1), Pdf(2) });

            Assert.Equal(3, PdfReader.Open(new MemoryStream(wCombined), PdfDocumentOpenMode.Import).PageCount);
        }
    }
}
