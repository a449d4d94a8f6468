using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MainApp.Controls.SignalR;
using Microsoft.AspNet.SignalR.Client;
using Xunit;

namespace UILib.Tests
{
    /// <summary>
    /// Pushed notices: SignalRHelper's registration reaches the DBActionSignalRHub stand-in over
    /// SignalR, and the hub's notice comes back to the registration's callback.
    /// </summary>
    [Collection("RisServer")]
    public class PushNotificationTests
    {
        private const string HubUrl = "http://127.0.0.1:18312/";
        private readonly RisServerFixture mServer;

        public PushNotificationTests(RisServerFixture aServer)
        {
            mServer = aServer;
        }

        /// <summary>
        /// Pumps the UI thread's messages until the condition holds or 8 seconds pass.
        /// </summary>
        private static bool PumpUntil(Func<bool> aCondition)
        {
            var watch = Stopwatch.StartNew();
            while (!aCondition() && watch.Elapsed < TimeSpan.FromSeconds(8))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return aCondition();
        }

        [Fact]
        public void RegisteredStudyGetsTheHubsNoticeWithItsChanges()
        {
            // The API key the helper sends comes from the server settings; the hub checks it.
            var apiKey = (string)mServer.Rows("ServerSettings", "l_server_setting")
                .First(x => (string)x["setting_code"] == "DBActionSignalRServiceAPIKey")["value"];
            mServer.AddRow("PatientAction", "c_patient_action", "action_key", 7001L, "patient_id", "PUSH1", "issuer_of_patient_id", "ISS",
                "order_key", 3101, "study_key", 4101, "command", "StudyStatus=Read");
            SignalRHub.Hub.Start(HubUrl, apiKey);

            var form = new Form();
            var study = new Panel();
            form.Controls.Add(study);
            // SignalRHelper posts to the main control's thread, so it needs its handle.
            form.CreateControl();
            Assert.NotEqual(IntPtr.Zero, form.Handle);

            SignalRHelper.Initialize(form, HubUrl);
            // The reachability check runs in the background; registering waits for its answer.
            var validUrl = typeof(SignalRHelper).GetField("mValidURL", BindingFlags.NonPublic | BindingFlags.Static);
            Assert.True(PumpUntil(() => (bool)validUrl.GetValue(null)));

            SignalRHelper.RegistrationStruct received = null;
            List<string> changes = null;
            SignalRHelper.Register(study, 11, "PUSH1", "ISS", "StudyUpdated", 3101, 4101, "ACC-PUSH",
                (reg, mods) => { received = reg; changes = mods; });
            // The register thread adds to the list while this one reads a copy of it.
            Assert.True(PumpUntil(() => SignalRHelper.mRegistrations.ToArray().Any(x => x != null && ReferenceEquals(x.mCtr, study))));
            // The callback is attached on the UI thread right after the server accepted.
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }

            Assert.Equal(1, SignalRHub.Hub.Notify("StudyUpdated", "PUSH1", "ISS", 3101, 4101, "ACC-PUSH", 7001));
            Assert.True(PumpUntil(() => received != null));

            Assert.Equal(new[] { "StudyStatus=Read" }, changes);
            Assert.Equal(7001, received.mActionKey);

            // A new connection releases the old one, and the registration moves over to it.
            var connection = typeof(SignalRHelper).GetField("mConnection", BindingFlags.NonPublic | BindingFlags.Static);
            var old = (HubConnection)connection.GetValue(null);
            typeof(SignalRHelper).GetMethod("Connect", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            Assert.True(PumpUntil(() => old.State == ConnectionState.Disconnected && SignalRHub.Hub.Registrations.Count(x => x.mAccessionNumber == "ACC-PUSH") == 1));
            Assert.Equal(ConnectionState.Connected, ((HubConnection)connection.GetValue(null)).State);

            // Disposing the control ends its subscription on the server too.
            study.Dispose();
            Assert.True(PumpUntil(() => !SignalRHub.Hub.Registrations.Any(x => x.mAccessionNumber == "ACC-PUSH")));
            Assert.DoesNotContain(SignalRHelper.mRegistrations.ToArray(), x => x != null && ReferenceEquals(x.mCtr, study));

            // Unregistering one content's guid leaves the other content's registration.
            SignalRHelper.Register("content-a", 11, "PUSH1", "ISS", "StudyUpdated", 3101, 4102, "ACC-A");
            SignalRHelper.Register("content-b", 11, "PUSH1", "ISS", "StudyUpdated", 3101, 4103, "ACC-B");
            Assert.True(PumpUntil(() => SignalRHelper.mRegistrations.ToArray().Count(x => x != null && x.mContentGuid != null) == 2));
            SignalRHelper.UnRegister("content-a");
            Assert.True(PumpUntil(() => !SignalRHelper.mRegistrations.ToArray().Any(x => x != null && x.mContentGuid == "content-a")));
            Assert.Contains(SignalRHelper.mRegistrations.ToArray(), x => x != null && x.mContentGuid == "content-b");
            Assert.Contains(SignalRHub.Hub.Registrations, x => x.mAccessionNumber == "ACC-B");
        }
    }
}
