/*
 * Exercises shared infrastructure: error classification for retries, per-owner call statistics,
 * the pooled memory streams and object pools, relative date ranges and TIFF page splitting. The
 * stream and object pools keep objects between calls, so those tests hand an object back and then
 * check that the same instance comes out again, reset.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net.Sockets;
using System.Text;
using CommonLib.ScheduledTasks;
using CommonLib.ServiceCallStats;
using Xunit;

namespace CommonLib.Tests
{
    public class InfrastructureTests
    {
        [Fact]
        public void RetryIsOfferedOnlyForTransientFaults()
        {
            // Timeouts, a refused connection and a faulted reliable session, recognised only by
            // its message text, count as transient; access denied and other exceptions do not.
            Assert.True(CommErrorHelper.IsRetryableException(new TimeoutException()));
            Assert.True(CommErrorHelper.IsRetryableException(new SocketException((int)SocketError.ConnectionRefused)));
            Assert.True(CommErrorHelper.IsRetryableException(new Exception("The reliable session was faulted.")));
            Assert.False(CommErrorHelper.IsRetryableException(new SocketException((int)SocketError.AccessDenied)));
            Assert.False(CommErrorHelper.IsRetryableException(new InvalidOperationException("bad data")));
            // The low-priority check goes by method name alone.
            Assert.True(CommErrorHelper.IsLowPriorityMethodWithErrorHandling("GetWLCountForUser"));
        }

        [Fact]
        public void CallStatsAreAggregatedPerOwner()
        {
            using (var stats = new ServiceCallStatsAggregator())
            {
                // Only this first call passes true as the last argument, so the main-thread count
                // is 1.
                stats.AddCallInfo("DataStore", "GetStudy", 40, 1000, true);
                stats.AddCallInfo("DataStore", "GetStudy", 60, 500);
                stats.AddCallInfo("DataStore", "GetOrder", 5, 10);
                stats.AddCallInfo("Other", "GetStudy", 7, 7);

                // The "Other" owner is kept apart: DataStore has 3 calls, 40 + 60 + 5 = 105 ms and
                // 1000 + 500 + 10 = 1510 bytes.
                Assert.Equal(3, stats.GetTotalServiceCalls("DataStore"));
                Assert.Equal(105, stats.GetTotalMSByOwner("DataStore"));
                Assert.Equal(1510, stats.GetTotalBytesByOwner("DataStore"));
                Assert.Equal(1, stats.GetTotalCallsOnMainThread("DataStore"));
            }
        }

        [Fact]
        public void ReleasedStreamsAreHandedOutAgainEmpty()
        {
            MemoryStream first = MemoryStreamFactory.GetMemoryStream(5000000);
            first.Write(new byte[] { 1, 2, 3 }, 0, 3);
            // Close hands the stream back to the factory instead of ending it for good.
            first.Close();

            MemoryStream again = MemoryStreamFactory.GetMemoryStream(5000000);

            // A request for the same size gets the same instance, emptied; the WriteByte below
            // shows it is writable again, which a normally closed MemoryStream would refuse with
            // an ObjectDisposedException.
            Assert.Same(first, again);
            Assert.Equal(0, again.Length);
            again.WriteByte(9);
        }

        [Fact]
        public void ObjectPoolResetsAndReusesObjects()
        {
            // The second delegate resets an object when it is put back.
            var pool = new OurObjectPool<StringBuilder>(() => new StringBuilder(), sb => sb.Clear());
            StringBuilder used = pool.GetObject();
            used.Append("dirty");
            pool.PutObject(used);

            StringBuilder next = null;
            // Polls up to 100 times at 10 ms, about a second, until the returned object is handed
            // out again, so the test does not need it to be the very next one.
            for (int i = 0; i < 100 && next != used; i++)
            {
                System.Threading.Thread.Sleep(10);
                next = pool.GetObject();
            }

            Assert.Same(used, next);
            Assert.Equal(0, next.Length);
        }

        [Fact]
        public void ObjectPoolsOfOneTypeHandOutTheirOwnObjects()
        {
            // Two pools of the same element type must not share objects: each hands out what its
            // own factory made.
            var first = new OurObjectPool<StringBuilder>(() => new StringBuilder("first"), sb => sb.Clear());
            var second = new OurObjectPool<StringBuilder>(() => new StringBuilder("second"), sb => sb.Clear());

            Assert.Equal("first", first.GetObject().ToString());
            Assert.Equal("second", second.GetObject().ToString());
        }

        [Fact]
        public void RelativeDatesAreHalfOpenRanges()
        {
            // 13 March 2024 is a Wednesday; the afternoon time does not appear in any range.
            var wednesday = new DateTime(2024, 3, 13, 15, 30, 0);

            var lastWeek = RelativeDateHelper.GetRelativeDates(wednesday, RelativeDates.LastWeek);
            var thisMonth = RelativeDateHelper.GetRelativeDates(wednesday, RelativeDates.ThisMonth);

            // Weeks run Sunday to Sunday and End is exclusive: last week is 3 to 10 March, and
            // this month runs from 1 March up to 1 April.
            Assert.Equal(new DateTime(2024, 3, 3), lastWeek.Start);
            Assert.Equal(new DateTime(2024, 3, 10), lastWeek.End);
            Assert.Equal(new DateTime(2024, 3, 1), thisMonth.Start);
            Assert.Equal(new DateTime(2024, 4, 1), thisMonth.End);
            Assert.Equal(8, RelativeDateHelper.RelativeDateTypes.Length);
        }

        [Fact]
        public void TiffIsSplitIntoPages()
        {
            // libgdiplus cannot append frames (Image.SaveAdd), so the scan is a single-page TIFF.
            byte[] scan;
            using (var bmp = new Bitmap(8, 8))
            using (var ms = new MemoryStream())
            {
                using (var g = Graphics.FromImage(bmp)) g.Clear(Color.Blue);
                bmp.Save(ms, ImageFormat.Tiff);
                scan = ms.ToArray();
            }

            List<byte[]> pages = TiffHelper.GetPagesFromTiff(scan);

            // A one-page scan yields one page, and its centre pixel keeps the blue fill through
            // the round trip.
            Assert.Single(pages);
            using (var page = new Bitmap(new MemoryStream(pages[0])))
            {
                Assert.Equal(Color.Blue.ToArgb(), page.GetPixel(4, 4).ToArgb());
            }
        }
    }
}
