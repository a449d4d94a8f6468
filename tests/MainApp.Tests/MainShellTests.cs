/*
 * Drives the WinForms main window end to end, in-process, against a RisServer service host, a
 * SignalR hub and a ViewerStub PACS viewer, all on loopback ports. MainAppFixture starts these,
 * signs in, loads configuration and shows one MainShell that every test in the "MainApp"
 * collection shares. A test's selected study and the fixture's Alerts list therefore carry over to
 * the next test. A WinForms timer answers the boxes the shell opens: it picks a chair in the
 * chooser and records, then closes, other boxes. Tests wait with PumpUntil, which keeps the
 * message loop going while it polls.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AudioLib.Dictation.Devices;
using CommonLib;
using MainApp.Controls.SignalR;
using PACSIntegrationFramework.Base;
using PACSViewer;
using UILib.Components;
using UILib.Controls;
using UILib.Helpers;
using WCFClient;
using Xunit;

namespace MainApp.Tests
{
    /// <summary>
    /// The main window as the program's start makes it (sign-in, settings, MainShell; one per
    /// process) against the RisServer stand-in, with the SignalR hub and the PACS viewer stand-ins
    /// the test app.config and PACSServers.xml name, all in-process.
    /// </summary>
    public class MainAppFixture : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body. The RisServer host and the viewer
        /// therefore listen before the hub starts and the sign-in calls the service.
        /// </summary>
        public readonly ServiceHost Host = RisServer.Program.Start("net.tcp://127.0.0.1:18114/RisServer/StudyService");
        public readonly ViewerStub Viewer = ViewerStub.Start(18621, AppDomain.CurrentDomain.BaseDirectory);
        public readonly MainShell Shell;
        /// <summary>
        /// True only if the start study's PatientModified registration appeared and then stayed for
        /// three seconds. AStudySavedReachesTheRegisteredWindowsStatusLine requires it.
        /// </summary>
        public readonly bool StartStudyRegistered;
        /// <summary>
        /// Title plus all nested control texts of each box the timer closed, in the order the boxes
        /// closed.
        /// </summary>
        public readonly System.Collections.Generic.List<string> Alerts = new System.Collections.Generic.List<string>();
        /// <summary>
        /// A WinForms timer ticks on the UI thread, so it runs only while a modal loop, Show or
        /// PumpUntil is pumping messages.
        /// </summary>
        private readonly System.Windows.Forms.Timer mCloser = new System.Windows.Forms.Timer { Interval = 100 };

        public MainAppFixture()
        {
            SignalRHub.Hub.Start("http://127.0.0.1:18620/", "local-signalr-key");
            // jdoe signs in with an empty password. SignInTests signs in again the same way in its
            // finally, so later tests keep this user.
            Assert.True(Program.SignIn("jdoe", "".ToSecureString()));
            Program.LoadConfiguration();
            Shell = new MainShell();
            // The chair chooser shown at start gets the second chair; the worklist's patients are
            // flagged, so alert boxes open at start and when another patient's study is selected:
            // their texts are kept.
            mCloser.Tick += (s, e) =>
            {
                // The PACS login dialog is left alone for
                // OpeningAStudyAsksForTheViewersCredentialsLogsInAndShowsIt, whose own timer fills
                // it in.
                Form wBox = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x != Shell && x.Visible && x.Text != "PACS Login");
                if (wBox != null && wBox.Text == Localization.Lang.PrimaryChairSelection)
                {
                    // Single() needs exactly one RadListControl in the chooser. Setting
                    // DialogResult on a modal form closes it with that result.
                    wBox.Controls.OfType<Telerik.WinControls.UI.RadListControl>().Single().SelectedValue = "MRREAD";
                    wBox.DialogResult = DialogResult.OK;
                }
                else if (wBox != null)
                {
                    Alerts.Add(wBox.Text + " " + string.Join(" ", Texts(wBox)));
                    wBox.Close();
                }
            };
            // Started before Show because the chair chooser and the first alert box open while the
            // shell starts up, and they need the timer to close them.
            mCloser.Start();
            Shell.Show();
            // The study selected at start is registered once SignalRHelper's address check is done,
            // and stays registered.
            Func<bool> wRegistered = () => SignalRHub.Hub.Registrations.Any(x => x.mDbAction == "PatientModified" && x.mAccessionNumber == "A0501");
            // Waits up to the default 10 s for the registration, then up to 3 s for it to vanish.
            // The second wait must time out for the flag to be true.
            StartStudyRegistered = MainShellTests.PumpUntil(wRegistered) && !MainShellTests.PumpUntil(() => !wRegistered(), 3000);
            // Waits up to 5 s for the first alert. The result is not checked here, but
            // APatientFlagAlertOpensItsBoxOnTheMainWindowAtStart reads Alerts.First().
            MainShellTests.PumpUntil(() => Alerts.Count > 0, 5000);
        }

        /// <summary>
        /// Depth-first: each child's text is followed by the texts of its own children, so labels
        /// nested in panels are kept too.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<string> Texts(Control aControl)
        {
            return aControl.Controls.Cast<Control>().SelectMany(x => new[] { x.Text }.Concat(Texts(x)));
        }

        public void Dispose()
        {
            // The timer goes first, so no tick acts on forms while they are being closed. The
            // service host is closed last.
            mCloser.Dispose();
            Shell.Close();
            Shell.Dispose();
            SignalRHub.Hub.Stop();
            Viewer.Dispose();
            DataStore.ResetCredentials();
            Host.Close();
        }
    }

    /// <summary>
    /// xUnit creates one MainAppFixture for all classes in the "MainApp" collection, disposes it
    /// after the last of them, and does not run those classes in parallel.
    /// </summary>
    [CollectionDefinition("MainApp")]
    public class MainAppCollection : ICollectionFixture<MainAppFixture>
    {
    }

    [Collection("MainApp")]
    public class MainShellTests
    {
        private readonly MainAppFixture mApp;
        private readonly MainShell mShell;
        private readonly WorklistContent mWorklist;

        public MainShellTests(MainAppFixture aApp)
        {
            mApp = aApp;
            mShell = aApp.Shell;
            mWorklist = mShell.Controls.OfType<WorklistContent>().Single();
        }

        private static void Pump(int aMilliseconds)
        {
            // The condition never holds, so this always pumps for the full time and returns false.
            PumpUntil(() => false, aMilliseconds);
        }

        /// <summary>
        /// The condition is evaluated once more after the loop, so the result is true whenever it
        /// holds by the timeout. Application.DoEvents pumps only the calling thread's queue, so
        /// this must run on the thread that created the forms.
        /// </summary>
        internal static bool PumpUntil(Func<bool> aCondition, int aMilliseconds = 10000)
        {
            Stopwatch wWatch = Stopwatch.StartNew();
            while (!aCondition() && wWatch.ElapsedMilliseconds < aMilliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return aCondition();
        }

        private void Select(string aAccessionNumber)
        {
            // First throws if no grid row has that accession number. After the 100 ms pump, the
            // worklist must have made that row its current study.
            mWorklist.Grid.CurrentRow = mWorklist.Grid.Rows.First(x => x.Cells["accession_number"].Value.ToString() == aAccessionNumber);
            Pump(100);
            Assert.Equal(aAccessionNumber, mWorklist.CurrentStudy["accession_number"]);
        }

        [Fact]
        public void APatientFlagAlertOpensItsBoxOnTheMainWindowAtStart()
        {
            // Relies on the fixture's five-second wait. First throws if no alert was recorded.
            Assert.Contains("Fall risk", mApp.Alerts.First());
        }

        [Fact]
        public void AnotherPatientsStudyOpensThatPatientsAlertBox()
        {
            Select("A0503");
            Assert.True(PumpUntil(() => mApp.Alerts.Any(x => x.Contains("Isolation precautions"))), string.Join("|", mApp.Alerts));
        }

        [Fact]
        public void OpeningAStudyAsksForTheViewersCredentialsLogsInAndShowsIt()
        {
            Select("A0502");
            System.Windows.Forms.Timer wTyper = new System.Windows.Forms.Timer { Interval = 100 };
            wTyper.Tick += (s, e) =>
            {
                PACSLoginDialog wDialog = Application.OpenForms.OfType<PACSLoginDialog>().FirstOrDefault();
                if (wDialog != null)
                {
                    wTyper.Stop();
                    wDialog.txtUserName.Text = "radiologist";
                    wDialog.txtPassword.Text = "pacs123";
                    wDialog.DialogResult = DialogResult.OK;
                }
            };
            wTyper.Start();
            // The viewer logs each request it answers on the console.
            StringWriter wLog = new StringWriter();
            TextWriter wOut = Console.Out;
            // Synchronized so that writes from other threads do not corrupt the log. The original
            // writer is put back once the show completes.
            Console.SetOut(TextWriter.Synchronized(wLog));
            Task wShow = mShell.ShowStudyInPacs();
            // Pumps for up to 20 s so the login dialog and the timer can run while ShowStudyInPacs
            // is in progress.
            Assert.True(PumpUntil(() => wShow.IsCompleted, 20000));
            wTyper.Dispose();
            Console.SetOut(wOut);

            string[] wLines = wLog.ToString().Split('\n');
            // The login request must carry the typed user name, and the request naming the study's
            // UID must also end with the viewer's OK result.
            Assert.Contains(wLines, x => x.StartsWith("loginUser.jsp ") && x.Contains("cUser=radiologist") && x.EndsWith("-> #RESULT: OK"));
            Assert.Contains(wLines, x => x.Contains("1.2.840.301.502") && x.EndsWith("-> #RESULT: OK"));
        }

        [Fact]
        public void EachStudysRecordingIsSavedWhenAnotherStudyIsLoaded()
        {
            GuiInputDevice wDevice = mShell.Controls.OfType<GuiInputDevice>().Single();
            string[] wFiles = new string[2];
            string[] wStudies = { "A0502", "A0503" };
            for (int i = 0; i < 2; i++)
            {
                Select(wStudies[i]);
                // The dictation key is the accession's number: "A0502" gives Substring(1) =
                // "0502", parsed as 502.
                Assert.Equal(int.Parse(wStudies[i].Substring(1)), wDevice.AudioControl.DictationKey);
                wFiles[i] = wDevice.AudioControl.FileName;
                wDevice.AudioControl.Record();
                Pump(400);
                wDevice.AudioControl.Stop();
            }
            // Loading a third study makes the last recording, for A0503, be saved as well.
            Select("A0501");

            Assert.NotEqual(wFiles[0], wFiles[1]);
            // FileInfo.Length throws if the file does not exist, so this checks that both files
            // were written and hold more than 44 bytes.
            Assert.All(wFiles, x => Assert.True(new FileInfo(x).Length > 44, x));
        }

        [Fact]
        public void TheServersValidationRulesReachTheErrorProvidersAndGrids()
        {
            Assert.NotNull(ExtendedErrorProvider.ValidationHelper);
            // One helper instance must be set on all three static holders.
            Assert.Same(ExtendedErrorProvider.ValidationHelper, RadGridHelper.ValidationHelper);
            Assert.Same(ExtendedErrorProvider.ValidationHelper, ToolStripErrorDropDown.ValidationHelper);

            WCFClient.ServiceReference.Patient wPatient = mWorklist.StudyContainerFromDB.patient;
            System.Data.DataRow wRow = wPatient.Tables["c_patient"].Rows[0];
            wRow["last_name"] = DBNull.Value;
            bool wApplied;
            CommonLib.Validation.ValidationRule wRule = null;
            string wMessage = ExtendedErrorProvider.ValidationHelper.Validate(wRow.Table, wRow, "last_name", out wApplied, ref wRule);
            Assert.Contains("The patient's last name is required.", wMessage);
        }

        [Fact]
        public void ASavedStudyCarriesTheChairChosenAtStart()
        {
            Select("A0502");
            mWorklist.SaveCurrentStudy();
            // Reads the study back from the service by study key "502", so the check sees what was
            // stored rather than what the worklist holds.
            WCFClient.ServiceReference.StudyContainer wSaved = DataStore.GetStudyDataByKey(WCFClient.ServiceReference.ActionTypesMainAction.RetrieveStudy, WCFClient.ServiceReference.FillBy.StudyKey, "502", null, false, Environment.MachineName);
            // MRREAD is what the fixture's timer picked in the chair chooser at start.
            Assert.Equal("MRREAD", wSaved.study.PrimaryRow.chair_id);
        }

        [Fact]
        public void AStudySavedReachesTheRegisteredWindowsStatusLine()
        {
            Assert.True(mApp.StartStudyRegistered);
            Select("A0502");
            Control wOther = new Control();
            SignalRHelper.Register(wOther, 301, "MRN0301", "MAIN", "PatientModified", 451, 501, "A0501");
            // ToArray takes a snapshot of the helper's list for each check, since registrations
            // may change while messages are pumped.
            Assert.True(PumpUntil(() => SignalRHelper.mRegistrations.ToArray().Any(x => x.mCtr == wOther)));

            // Another study: the worklist's registration moves, the other control's stays.
            Select("A0503");
            Assert.True(PumpUntil(() => SignalRHub.Hub.Registrations.Any(x => x.mAccessionNumber == "A0503") && !SignalRHub.Hub.Registrations.Any(x => x.mAccessionNumber == "A0502")));
            Assert.Contains(SignalRHelper.mRegistrations.ToArray(), x => x.mCtr == wOther);
            SignalRHelper.UnRegister(wOther);

            mWorklist.SaveCurrentStudy();
            ToolStripStatusLabel wStatus = mShell.Controls.OfType<StatusStrip>().Single().Items.OfType<ToolStripStatusLabel>().Single();
            Assert.True(PumpUntil(() => wStatus.Text.EndsWith("PatientModified on study A0503")), wStatus.Text);
        }
    }
}
