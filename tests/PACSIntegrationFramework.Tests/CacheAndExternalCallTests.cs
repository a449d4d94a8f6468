/*
 * Uses the shared "Viewer" collection fixture, whose log of viewer requests the tests read. A PACS
 * cache manager sends its study list once logged in and keeps the studies the viewer does not
 * hold. An external action string reaches the viewer as an ExternalCallLib key.
 */
using System;
using System.Linq;
using System.Threading;
using ExternalCallLib;
using PACSIntegrationFramework.Base;
using WCFClient.ServiceReference;
using Xunit;

namespace PACSIntegrationFramework.Tests
{
    [Collection("Viewer")]
    public class CacheAndExternalCallTests
    {
        readonly ViewerFixture mFixture;

        public CacheAndExternalCallTests(ViewerFixture aFixture)
        {
            mFixture = aFixture;
        }

        [Fact]
        public void TheCacheManagerLogsInThenHandsTheViewerTheStudyListAndKeepsTheFailures()
        {
            IntegrationManager im = mFixture.NewManager();
            PACSCacheManager cache = im.getCacheManager("PACS1");
            CachedStudyData data = new CachedStudyData();
            data.CachedStudy.Rows.Add(1001, 1002, "P1001", "A1002");
            data.CachedStudy.Rows.Add(1001, 1003, "P1001", "A1003");
            data.CachedStudy.Rows.Add(1001, 9999, "P1001", "A9999");
            // After the first doCache, the test waits up to 15 s for the login success event. The
            // second call's cacheStudies.jsp request is the one checked, via Last().
            ManualResetEvent loggedIn = new ManualResetEvent(false);
            cache.FireRefreshLoginSuccess += (s, e) => loggedIn.Set();

            cache.doCache(data);
            Assert.True(loggedIn.WaitOne(15000));
            cache.doCache(data);

            // Accession numbers are joined with ';' in row order. Only the row whose second value
            // is 9999 ends up in CacheFailures.
            Assert.Contains("cList=A1002;A1003;A9999", mFixture.Logged("cacheStudies.jsp").Last());
            Assert.Equal(new[] { 9999 }, cache.CacheFailures);
        }

        [Fact]
        public void AnExternalActionReachesTheViewerAsExternalCallLibKeys()
        {
            mFixture.NewManager();

            // The surrounding spaces are gone by the time the "ExternalCallLib." prefix is added.
            new RisExt().PassRISExternalAction(" NextStudy ");

            Assert.StartsWith("xkeys.jsp cKeys=ExternalCallLib.NextStudy ->", mFixture.Logged("xkeys.jsp").Last());
            // A null action throws NullReferenceException, and only that exact type passes.
            Assert.Throws<NullReferenceException>(() => new RisExt().PassRISExternalAction(null));
        }
    }
}
