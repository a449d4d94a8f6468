/*
 * Tests the static PowerScribeInterface session: start and login, then opening, saving, signing,
 * drafting, cancelling and closing reports, along with the events and status messages these steps
 * raise. Because the interface is static, the constructor subscribes this instance's handlers to
 * its events. Dispose terminates the session and unsubscribes them, so each test records only its
 * own events. Report events go into mEvents as "kind accession status" strings and StateChanged
 * texts go into mMessages, and the tests compare those lists in order.
 */
using System;
using System.Collections.Generic;
using PowerScribeIntegretion;
using Xunit;

namespace PowerScribeIntegretion.Tests
{
    /// <summary>
    /// Drives the static PowerScribeInterface over the desktop stand-in. Each test starts a session
    /// and terminates it again, so the tests of this class run one after another.
    /// </summary>
    public class PowerScribeInterfaceTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so both lists start empty in every test.
        /// </summary>
        readonly List<string> mEvents = new List<string>();
        readonly List<string> mMessages = new List<string>();

        public PowerScribeInterfaceTests()
        {
            PowerScribeInterface.ReportOpened += OnReportOpened;
            PowerScribeInterface.ReportChanged += OnReportChanged;
            PowerScribeInterface.ReportClosed += OnReportClosed;
            PowerScribeInterface.UserLoggedIn += OnUserLoggedIn;
            PowerScribeInterface.StateChanged += OnStateChanged;
        }

        /// <summary>
        /// Without unsubscribing, handlers of earlier instances would stay attached to the static
        /// events and keep filling the lists of tests that have already finished.
        /// </summary>
        public void Dispose()
        {
            PowerScribeInterface.Terminate();
            PowerScribeInterface.ReportOpened -= OnReportOpened;
            PowerScribeInterface.ReportChanged -= OnReportChanged;
            PowerScribeInterface.ReportClosed -= OnReportClosed;
            PowerScribeInterface.UserLoggedIn -= OnUserLoggedIn;
            PowerScribeInterface.StateChanged -= OnStateChanged;
        }

        void OnReportOpened(string aAccessionNumbers, PowerScribeStatus aStatus) { mEvents.Add("opened " + aAccessionNumbers + " " + aStatus); }
        void OnReportChanged(string aAccessionNumbers, PowerScribeStatus aStatus) { mEvents.Add("changed " + aAccessionNumbers + " " + aStatus); }
        void OnReportClosed(string aAccessionNumbers, PowerScribeStatus aStatus) { mEvents.Add("closed " + aAccessionNumbers + " " + aStatus); }
        void OnUserLoggedIn(object sender, string aUserName) { mEvents.Add("login " + aUserName); }
        /// <summary>
        /// The cast expects StateChanged to carry StringEventArgs; arguments of any other type
        /// would throw here.
        /// </summary>
        void OnStateChanged(object sender, EventArgs e) { mMessages.Add(((StringEventArgs)e).EventString); }

        static void StartAndLogin(string aUser)
        {
            // Both steps are asserted, so a test fails at setup rather than at some later, less
            // telling step.
            Assert.True(PowerScribeInterface.Start(aUser, true));
            Assert.True(PowerScribeInterface.Login(aUser, "secret"));
        }

        [Fact]
        public void OpensSavesAndSignsAReportThroughTheDesktop()
        {
            StartAndLogin("drlee");
            Assert.True(PowerScribeInterface.IsLoggedIn);
            Assert.True(PowerScribeInterface.RestrictedSession);

            // Opening makes the report text available both as plain text and as RTF.
            Assert.True(PowerScribeInterface.OpenReport("P1", "ACC1001"));
            Assert.True(PowerScribeInterface.IsReportOpen);
            Assert.StartsWith("CHEST PA AND LATERAL", PowerScribeInterface.PlainText);
            Assert.StartsWith("{\\rtf1", PowerScribeInterface.RichText);

            // SaveReport raises a changed event with Draft status, and signing then closes the
            // report with Signed, as both the status and the event list show.
            Assert.True(PowerScribeInterface.SaveReport(false));
            Assert.True(PowerScribeInterface.SignReport());
            Assert.False(PowerScribeInterface.IsReportOpen);
            Assert.Equal((int)PowerScribeStatus.Signed, PowerScribeInterface.Status);

            // The events arrive in this order: the login, the open, the change from the save, then
            // the close from the sign.
            Assert.Equal(new[] { "login drlee", "opened ACC1001 Draft", "changed ACC1001 Draft", "closed ACC1001 Signed" }, mEvents);
        }

        [Fact]
        public void ABypassedCloseEventIsWithheldOnce()
        {
            StartAndLogin("drlee");
            Assert.True(PowerScribeInterface.OpenReport("P1", "ACC2001"));
            // A report that has not yet been saved opens with status None, as the first opened
            // event shows.
            Assert.True(PowerScribeInterface.IsNewReport);

            // A draft save closes the report; its close event is consumed and not passed on.
            Assert.True(PowerScribeInterface.DraftReport());
            Assert.True(PowerScribeInterface.OpenReport("P1", "ACC2001"));
            Assert.True(PowerScribeInterface.CloseReport("ACC2001", false));

            // Only one closed event appears here: the one from DraftReport is withheld, while the
            // later one from CloseReport is passed on.
            Assert.Equal(new[] { "login drlee", "opened ACC2001 None", "opened ACC2001 Draft", "closed ACC2001 Draft" }, mEvents);
        }

        [Fact]
        public void OpenReportIsRefusedWhileAnotherIsOpenOrTheUsersDiffer()
        {
            StartAndLogin("drlee");
            Assert.True(PowerScribeInterface.OpenReport("P1", "ACC3001"));
            // A second open while ACC3001 is still open fails, and the message names the refused
            // accession number.
            Assert.False(PowerScribeInterface.OpenReport("P1", "ACC3002"));
            Assert.Contains("Failed call to open report: Another report is open, close it before opening a new one: ACC3002", mMessages);
            // Cancelling closes the open report, so the next refusal can only come from the user
            // check.
            Assert.True(PowerScribeInterface.CancelReport());

            // The RIS user must be the one signed in to the desktop when synch is required.
            PowerScribeInterface.RisUserName = "drkim";
            Assert.False(PowerScribeInterface.OpenReport("P1", "ACC3002"));
            Assert.Contains("Failed call to open report: User not synched", mMessages);
            // The refused open leaves no accession number behind.
            Assert.Equal("", PowerScribeInterface.AccessionNumbers);
        }

        [Fact]
        public void ASessionStartsAgainAfterDispose()
        {
            StartAndLogin("drlee");
            // After dispose the session reports that it is not started, and Start and Login then
            // succeed again on the same static interface.
            PowerScribeInterface.dispose();
            Assert.False(PowerScribeInterface.IsStarted);

            StartAndLogin("drlee");
            Assert.True(PowerScribeInterface.OpenReport("P1", "ACC1002"));
        }

        [Fact]
        public void DraftAndCancelFailWithoutASession()
        {
            // No session was started in this test, so both calls fail; the draft message ends in
            // ": " with nothing after it, while the cancel message has no colon.
            Assert.False(PowerScribeInterface.DraftReport());
            Assert.False(PowerScribeInterface.CancelReport());
            Assert.Equal(new[] { "Failed call to draft report: ", "Failed call to cancel report" }, mMessages);
        }
    }
}
