/*
 * Exercises the eRADPACS integration manager against the viewer run by the shared "Viewer"
 * collection fixture. ViewerFixture helpers show studies, run a call, and read what a view session
 * holds. Each test starts from a new manager, but the request log is shared across tests, so
 * assertions read the last matching line or compare counts. The tests cover showing, appending and
 * removing images, lock and unlock, ShowNothing, logging in again after a lost or expired session,
 * and reading server settings from XML. In these tests Run's pair is (1, 0) when a call succeeds
 * and (0, 1) when it fails.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using PACSIntegrationFramework.Base;
using PACSIntegrationFramework.eRADPACS;
using Xunit;

namespace PACSIntegrationFramework.Tests
{
    [Collection("Viewer")]
    public class IntegrationManagerTests
    {
        readonly ViewerFixture mFixture;

        public IntegrationManagerTests(ViewerFixture aFixture)
        {
            mFixture = aFixture;
        }

        /// <summary>
        /// Looks up the view session opened for this SessionInfo's key and returns the study UIDs
        /// the viewer shows in it. The dictionary lookup throws if no view was opened for that key.
        /// </summary>
        string[] ViewOf(IntegrationManager aIM, SessionInfo aInfo)
        {
            return ViewerFixture.View(aIM, aIM.OpenedViewSessionIDs[aInfo.Key].ViewSessionId.ToString());
        }

        [Fact]
        public void ShowStudyLogsInAndOpensTheStudiesInTheViewerWithTheLoginSession()
        {
            eRADPACSIntegrationManager im = mFixture.NewManager();

            // The first accession becomes the current study and the rest become priors, as the two
            // lists checked below show.
            SessionInfo info = ViewerFixture.Show(im, "P1001", "A1001", "A1002");

            Assert.NotNull(im.LoginSessionID);
            Assert.Contains("sessionid=" + im.LoginSessionID, mFixture.Logged("getpbs.jsp").Last());
            Assert.Equal(new[] { "1.2.840.1001.1", "1.2.840.1001.2" }, ViewOf(im, info));
            Assert.True(info.Status.HasFlag(StatusFlags.Opened));
            Assert.Equal(new[] { "A1001" }, info.OpenedCurrentStudies.List.Select(x => x.AccessionNumber));
            Assert.Equal(new[] { "A1002" }, info.OpenedPriorStudies.List.Select(x => x.AccessionNumber));
            Assert.Same(info, im.CurrentSessionInfo);
        }

        [Fact]
        public void AnExpiredLoginSessionIsLoggedInAgainAndTheOpenRepeated()
        {
            eRADPACSIntegrationManager im = mFixture.NewManager();
            ViewerFixture.Show(im, "P1001", "A1001");
            // Kept to compare with the session the manager holds after it logs in again.
            object firstSession = im.LoginSessionID;
            mFixture.RestartViewer();

            SessionInfo info = ViewerFixture.Show(im, "P2002", "A2001");

            Assert.NotEqual(firstSession, im.LoginSessionID);
            // The first attempt for A2001 carried the old session and failed. The repeated open
            // then used the new session ID.
            Assert.Contains(mFixture.Logged("worklist.jsp"), x => x.Contains("qf_ACCN=A2001") && x.Contains("sessionid=" + firstSession) && x.EndsWith("-> #RESULT: FAILED"));
            Assert.Contains("sessionid=" + im.LoginSessionID, mFixture.Logged("getpbs.jsp").Last());
            Assert.Equal(new[] { "1.2.840.2002.1" }, ViewOf(im, info));
        }

        [Fact]
        public void AStudyThePACSDoesNotHoldFailsTheOpenWithTheReason()
        {
            eRADPACSIntegrationManager im = mFixture.NewManager();
            string error = null;
            im.ErrorMessageRaised += m => error = m;
            // A9999 is not held by the viewer, so no view session may be recorded under this key.
            SessionInfo info = new SessionInfo(null, "P1001", "A9999");

            Tuple<int, int> result = ViewerFixture.Run(im, info, im.createShowStudyCall(info, "P1001", ViewerFixture.Studies("A9999"), null, null));

            Assert.Equal(Tuple.Create(0, 1), result);
            Assert.StartsWith("Study not found in PACS: A9999", error);
            Assert.False(im.OpenedViewSessionIDs.ContainsKey(info.Key));
        }

        [Fact]
        public void AReplyGoesToItsWaitingCallAndFiresSuccessOnce()
        {
            eRADPACSIntegrationManager im = mFixture.NewManager();
            ViewerFixture.Show(im, "P1001", "A1001");
            LockWorkstationCall call = im.createLockWorkstationCall(null);

            Tuple<int, int> result = ViewerFixture.Run(im, null, call);
            // The reply is sent after Run has returned. The unlock call that follows still counts
            // exactly one success.
            im.Reply(call.TransactionID, new System.Collections.Generic.Dictionary<string, object> { { "status", "1" }, { "reason", "" } });

            Assert.Equal(Tuple.Create(1, 0), result);
            Assert.EndsWith("-> #RESULT: OK", mFixture.Logged("lockWorkstation.jsp").Last());
            Assert.Equal(Tuple.Create(1, 0), ViewerFixture.Run(im, null, im.createUnlockWorkstationCall(null)));
            Assert.EndsWith("-> #RESULT: OK", mFixture.Logged("unlockWorkstation.jsp").Last());
        }

        [Fact]
        public void AppendImagesReopensTheViewWithTheAddedPrior()
        {
            eRADPACSIntegrationManager im = mFixture.NewManager();
            SessionInfo info = ViewerFixture.Show(im, "P1001", "A1001");
            // The old view ID is kept to confirm that reopening with the added prior closed it.
            string oldView = info.ViewSessionId.ToString();

            Tuple<int, int> result = ViewerFixture.Run(im, info, im.createAppendImagesCall(info, ViewerFixture.Studies("A1003")));

            Assert.Equal(Tuple.Create(1, 0), result);
            Assert.Null(ViewerFixture.View(im, oldView));
            Assert.Equal(new[] { "1.2.840.1001.1", "1.2.840.1001.3" }, ViewOf(im, info));
            Assert.Equal(new[] { "A1003" }, info.OpenedPriorStudies.List.Select(x => x.AccessionNumber));
        }

        [Fact]
        public void AppendImagesWithoutALoginSessionLogsInAgainFirst()
        {
            eRADPACSIntegrationManager im = mFixture.NewManager();
            SessionInfo info = ViewerFixture.Show(im, "P1001", "A1001");
            // Clearing the ID forces the append to log in first. That adds exactly one
            // loginUser.jsp request to the count taken next.
            im.LoginSessionID = null;
            int logins = mFixture.Logged("loginUser.jsp").Length;

            Tuple<int, int> result = ViewerFixture.Run(im, info, im.createAppendImagesCall(info, ViewerFixture.Studies("A1002")));

            Assert.Equal(Tuple.Create(1, 0), result);
            Assert.Contains("cUser=radiologist", mFixture.Logged("loginUser.jsp").Last());
            Assert.Equal(logins + 1, mFixture.Logged("loginUser.jsp").Length);
            Assert.Contains("1.2.840.1001.2", ViewOf(im, info));
        }

        [Fact]
        public void RemoveImagesReopensTheViewWithoutTheRemovedPrior()
        {
            eRADPACSIntegrationManager im = mFixture.NewManager();
            SessionInfo info = ViewerFixture.Show(im, "P1001", "A1001", "A1002", "A1003");

            Tuple<int, int> result = ViewerFixture.Run(im, info, im.createRemoveImagesCall(info, ViewerFixture.Studies("A1003")));

            Assert.Equal(Tuple.Create(1, 0), result);
            Assert.Equal(new[] { "1.2.840.1001.1", "1.2.840.1001.2" }, ViewOf(im, info));
            Assert.DoesNotContain(info.OpenedPriorStudies.List, x => x.AccessionNumber == "A1003");
        }

        [Fact]
        public void AppendingAnEmptyListFailsAndLeavesTheView()
        {
            eRADPACSIntegrationManager im = mFixture.NewManager();
            SessionInfo info = ViewerFixture.Show(im, "P1001", "A1001");

            // An empty study list fails the call, and the existing view stays open with only the
            // current study.
            Tuple<int, int> result = ViewerFixture.Run(im, info, im.createAppendImagesCall(info, ViewerFixture.Studies()));

            Assert.Equal(Tuple.Create(0, 1), result);
            Assert.Equal(new[] { "1.2.840.1001.1" }, ViewOf(im, info));
        }

        [Fact]
        public void RemovingAnEmptyListFailsAndLeavesTheView()
        {
            eRADPACSIntegrationManager im = mFixture.NewManager();
            SessionInfo info = ViewerFixture.Show(im, "P1001", "A1001", "A1002");

            Tuple<int, int> result = ViewerFixture.Run(im, info, im.createRemoveImagesCall(info, ViewerFixture.Studies()));

            Assert.Equal(Tuple.Create(0, 1), result);
            Assert.Equal(new[] { "1.2.840.1001.1", "1.2.840.1001.2" }, ViewOf(im, info));
        }

        [Fact]
        public void ShowNothingBookmarksTheCurrentSessionAndClosesItsView()
        {
            eRADPACSIntegrationManager im = mFixture.NewManager();
            SessionInfo info = ViewerFixture.Show(im, "P1001", "A1001");
            string view = info.ViewSessionId.ToString();

            im.ShowNothing();

            // ShowNothing bookmarks the session under its key, records a bookmark ID and clears
            // the view ID once that view is closed.
            Assert.Same(info, im.BookmarkedSessions[info.Key]);
            Assert.False(string.IsNullOrEmpty(info.BookmarkID));
            Assert.Null(info.ViewSessionId);
            Assert.Null(ViewerFixture.View(im, view));
        }

        [Fact]
        public void PACSServerSettingsComeBackFromTheirXmlFile()
        {
            PACSServerObject server = new PACSServerObject("PACS9", "eRADPACS", "https", "127.0.0.1", 18999, "study_uid", "|", true, "opt=1");
            // A new directory per run, named with a 32-digit GUID, so the file cannot collide with
            // another run's. The file takes the manager's ConfigFileName so Initialize finds it.
            string dir = Path.Combine(Path.GetTempPath(), "pacs-servers-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            using (StreamWriter w = new StreamWriter(Path.Combine(dir, eRADPACSIntegrationManager.ConfigFileName)))
            {
                new XmlSerializer(typeof(PACSServerObject)).Serialize(w, server);
            }
            eRADPACSIntegrationManager im = new eRADPACSIntegrationManager();

            im.Initialize(null, dir);

            PACSServerObject read = im.PACSServers["PACS9"];
            Assert.Equal(new object[] { "eRADPACS", "https", "127.0.0.1", 18999, "study_uid", "|", true, "opt=1" },
                new object[] { read.PACSServerType, read.Protocol, read.URL, read.Port, read.CacheField, read.CacheDelimiter, read.CacheEnabled, read.ConfigOptions });
            // Servers are keyed by name, and this eRADPACS server gets an eRADPACSCacheManager.
            Assert.IsType<eRADPACSCacheManager>(im.getCacheManager("PACS9"));
        }
    }
}
