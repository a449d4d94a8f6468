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
using UILib.Managers;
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
        public readonly ServiceHost Host = RisServer.Program.Start("net.tcp://127.0.0.1:18114/RisServer/StudyService");
        public readonly ViewerStub Viewer = ViewerStub.Start(18621, AppDomain.CurrentDomain.BaseDirectory);
        public readonly MainShell Shell;
        public readonly bool StartStudyRegistered;
        public string StartAlert;
        private readonly System.Windows.Forms.Timer mCloser = new System.Windows.Forms.Timer { Interval = 100 };

        public MainAppFixture()
        {
            SignalRHub.Hub.Start("http://127.0.0.1:18620/", "local-signalr-key");
            Assert.True(Program.SignIn("jdoe", "".ToSecureString()));
            Program.LoadConfiguration();
            Shell = new MainShell();
            // The worklist's patients have the FALL flag: its alert box opens at start and when
            // such a patient's study is selected; the first one's text is kept.
            mCloser.Tick += (s, e) =>
            {
                Form wBox = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x != Shell && x.Visible && x.Text != "PACS Login");
                if (wBox != null)
                {
                    StartAlert = StartAlert ?? wBox.Text + " " + string.Join(" ", Texts(wBox));
                    wBox.Close();
                }
            };
            mCloser.Start();
            Shell.Show();
            // The study selected at start is registered once SignalRHelper's address check is done.
            StartStudyRegistered = MainShellTests.PumpUntil(() => SignalRHub.Hub.Registrations.Any(x => x.mDbAction == "PatientModified" && x.mAccessionNumber == "A0501"));
            MainShellTests.PumpUntil(() => StartAlert != null, 5000);
        }

        private static System.Collections.Generic.IEnumerable<string> Texts(Control aControl)
        {
            return aControl.Controls.Cast<Control>().SelectMany(x => new[] { x.Text }.Concat(Texts(x)));
        }

        public void Dispose()
        {
            mCloser.Dispose();
            Shell.Close();
            Shell.Dispose();
            SignalRHub.Hub.Stop();
            Viewer.Dispose();
            DataStore.ResetCredentials();
            Host.Close();
        }
    }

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
            PumpUntil(() => false, aMilliseconds);
        }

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
            mWorklist.Grid.CurrentRow = mWorklist.Grid.Rows.First(x => x.Cells["accession_number"].Value.ToString() == aAccessionNumber);
            Pump(100);
            Assert.Equal(aAccessionNumber, mWorklist.CurrentStudy["accession_number"]);
        }

        [Fact]
        public void APatientFlagAlertOpensItsBoxOnTheMainWindowAtStart()
        {
            Assert.Contains("Fall risk", mApp.StartAlert);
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
            Console.SetOut(TextWriter.Synchronized(wLog));
            Task wShow = mShell.ShowStudyInPacs();
            Assert.True(PumpUntil(() => wShow.IsCompleted, 20000));
            wTyper.Dispose();
            Console.SetOut(wOut);

            string[] wLines = wLog.ToString().Split('\n');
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
                Assert.Equal(int.Parse(wStudies[i].Substring(1)), wDevice.AudioControl.DictationKey);
                wFiles[i] = wDevice.AudioControl.FileName;
                wDevice.AudioControl.Record();
                Pump(400);
                wDevice.AudioControl.Stop();
            }
            Select("A0501");

            Assert.NotEqual(wFiles[0], wFiles[1]);
            Assert.All(wFiles, x => Assert.True(new FileInfo(x).Length > 44, x));
        }

        [Fact]
        public void TheServersValidationRulesReachTheErrorProvidersAndGrids()
        {
            Assert.NotNull(ExtendedErrorProvider.ValidationHelper);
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
        public void StudySavesPassTheChairManager()
        {
            Delegate wHandlers = (Delegate)typeof(DataStoreBase).GetField("WebServiceCallStarted", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            Assert.Contains(wHandlers.GetInvocationList(), x => x.Method.Name == "DataStore_WebServiceCallStarted" && x.Method.DeclaringType == typeof(ChairManager));
        }

        [Fact]
        public void AStudySavedReachesTheRegisteredWindowsStatusLine()
        {
            Assert.True(mApp.StartStudyRegistered);
            Select("A0502");
            SignalRHelper.Register("other content", 301, "MRN0301", "MAIN", "PatientModified", 451, 502, "A0502");
            Assert.True(PumpUntil(() => SignalRHelper.mRegistrations.ToArray().Any(x => x.mContentGuid == "other content")));

            // Another study: the worklist's registration moves, the other content's stays.
            Select("A0503");
            Assert.True(PumpUntil(() => SignalRHub.Hub.Registrations.Any(x => x.mAccessionNumber == "A0503") && !SignalRHub.Hub.Registrations.Any(x => x.mAccessionNumber == "A0502")));
            Assert.Contains(SignalRHelper.mRegistrations.ToArray(), x => x.mContentGuid == "other content");
            SignalRHelper.UnRegister("other content");

            mWorklist.SaveCurrentStudy();
            ToolStripStatusLabel wStatus = mShell.Controls.OfType<StatusStrip>().Single().Items.OfType<ToolStripStatusLabel>().Single();
            Assert.True(PumpUntil(() => wStatus.Text.EndsWith("PatientModified on study A0503")), wStatus.Text);
        }
    }
}
