/*
 * Runs Logger, CacheWrapper and the PDF helpers against their configured back ends: the log is
 * read back from trace.log, cache entries are added, replaced, timed out and removed, and the PDF
 * jobs are expected to fail at the licence. Each test uses a fresh GUID as its key or marker, so
 * entries from other tests or earlier runs cannot satisfy an assertion.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using CommonLib.Helpers;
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

            // All three entries must be in the one file; the marker ties each matched line to this
            // run.
            string wLog = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "trace.log"));
            // Each line: local time, severity padded to 11, category, version, message.
            Assert.Matches(@"\d\d:\d\d:\d\d\.\d{3} Error +General 4\.23\.359\.0 error " + wMarker, wLog);
            // Performance and PACS entries are written at Verbose severity; for the PACS entry the
            // category is the second argument.
            Assert.Contains("Verbose     Performance    4.23.359.0 performance " + wMarker, wLog);
            Assert.Contains("Verbose     PACS 4.23.359.0 pacs " + wMarker, wLog);
        }

        [Fact]
        public void DiskCacheHoldsItemsUntilRemoved()
        {
            string wKey = "LoggingCachingPdfTests." + Guid.NewGuid().ToString("N");

            CacheWrapper.Add(wKey, "cached value");
            Assert.Equal("cached value", CacheWrapper.GetData(wKey));

            // AddOrUpdate replaces the value of an existing key rather than failing.
            CacheWrapper.AddOrUpdate(wKey, "newer value");
            Assert.Equal("newer value", CacheWrapper.GetData(wKey));

            CacheWrapper.Remove(wKey);
            Assert.Null(CacheWrapper.GetData(wKey));
        }

        [Fact]
        public void TimedCacheItemExpiresAfterItsTimeToLive()
        {
            string wKey = "LoggingCachingPdfTests." + Guid.NewGuid().ToString("N");

            // The item lives 500 ms; the 1500 ms sleep leaves a wide margin, so it is read well
            // after it has lapsed.
            CacheWrapper.Add(wKey, "short lived", TimeSpan.FromMilliseconds(500));
            Assert.Equal("short lived", CacheWrapper.GetData(wKey));

            Thread.Sleep(1500);
            Assert.Null(CacheWrapper.GetData(wKey));
        }

        [Fact]
        public void PdfJobsStopAtTheLicence()
        {
            // No licence is ever accepted, so combining (which installs none), the jobs that
            // install one, and the blank page CreateImages falls back to all end in the refusal.
            byte[] wPdf = System.Text.Encoding.ASCII.GetBytes("%PDF-1.4");

            // xUnit's Throws<Exception> requires exactly System.Exception, not a subclass, so each
            // job must fail with that very type.
            Assert.Throws<Exception>(() => PDFHelper.CombinePDFs(new List<byte[]> { wPdf, wPdf }));
            Assert.Throws<Exception>(() => new GeneratePDFFromByteManager());
            Assert.Throws<Exception>(() => EncryptedPDFHelper.EncryptPDF(wPdf, "patient-dob"));
            Assert.Throws<Exception>(() => EncryptedPDFHelper.CreateImages(wPdf, 72));
        }

        [Fact]
        public void RemovedTimedDateIsGone()
        {
            string wKey = "LoggingCachingPdfTests." + Guid.NewGuid().ToString("N");

            // A timed item removed before its five minutes are up is gone at once.
            CacheWrapper.Add(wKey, DateTimeOffset.Now, TimeSpan.FromMinutes(5));
            CacheWrapper.Remove(wKey);

            Assert.Null(CacheWrapper.GetData(wKey));
        }
    }
}
