using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using CommonLib;
using CommonLib.Configuration;
using PACSIntegrationFramework.Base;
using PACSIntegrationFramework.eRADPACS;
using PACSViewer;
using Xunit;

namespace PACSIntegrationFramework.Tests
{
    /// <summary>
    /// The PACS viewer stand-in on the port of the tests' PACSServers.xml, shared by every test,
    /// with its console log kept.
    /// </summary>
    public class ViewerFixture : IDisposable
    {
        ViewerStub mViewer = ViewerStub.Start(18104, AppDomain.CurrentDomain.BaseDirectory);
        readonly StringWriter mLog = new StringWriter();

        public ViewerFixture()
        {
            Console.SetOut(TextWriter.Synchronized(mLog));
            DataTable systemConfig = new DataTable();
            systemConfig.Columns.Add("system_config_code");
            systemConfig.Columns.Add("value");
            Config.Initialize(systemConfig);
        }

        /// <summary>
        /// A manager over the servers of PACSServers.xml with PACS1 current and the stand-in's
        /// credentials, not yet logged in.
        /// </summary>
        public eRADPACSIntegrationManager NewManager()
        {
            eRADPACSIntegrationManager im = new eRADPACSIntegrationManager();
            im.Initialize(null, AppDomain.CurrentDomain.BaseDirectory);
            im.setCredentials("radiologist", "pacs123".ToSecureString());
            im.CurrentPACSServer = "PACS1";
            return im;
        }

        /// <summary>
        /// The viewer's log lines for a page, oldest first: "page name=value&amp;... -> first answer line".
        /// </summary>
        public string[] Logged(string aPage)
        {
            return mLog.ToString().Split('\n').Where(x => x.StartsWith(aPage + " ")).ToArray();
        }

        /// <summary>
        /// Restarts the viewer, which forgets its login sessions and views.
        /// </summary>
        public void RestartViewer()
        {
            mViewer.Dispose();
            mViewer = ViewerStub.Start(18104, AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>
        /// The study uids of a view as the viewer's state lists them, asked through the manager;
        /// null when the view is not open.
        /// </summary>
        public static string[] View(IntegrationManager aIM, string aViewId)
        {
            eRADGetStateCall call = (eRADGetStateCall)aIM.createGetStateCall();
            Assert.Equal(Tuple.Create(1, 0), Run(aIM, null, call));
            DataRow row = call.State.Rows.Cast<DataRow>().FirstOrDefault(x => x["view"].ToString() == aViewId);
            return row == null ? null : row["studies"].ToString().Split(',');
        }

        public static PACSStudyIDsList Studies(params string[] aAccessionNumbers)
        {
            PACSStudyIDsList list = new PACSStudyIDsList();
            foreach (string acc in aAccessionNumbers)
            {
                list.Add(new PACSStudyIDs(int.Parse(acc.Substring(1)), acc));
            }
            return list;
        }

        /// <summary>
        /// Opens a patient's study with priors through the manager; the call is synchronized, so
        /// Call returns once it has finished.
        /// </summary>
        public static SessionInfo Show(IntegrationManager aIM, string aPatientId, string aAccessionNumber, params string[] aPriors)
        {
            SessionInfo info = new SessionInfo(null, aPatientId, aAccessionNumber);
            ShowStudyCall call = aIM.createShowStudyCall(info, aPatientId, Studies(aAccessionNumber), Studies(aPriors), new PACSStudyIDsList());
            Assert.True(aIM.Call(info, call, null));
            return info;
        }

        /// <summary>
        /// Starts a call and waits until it finishes; returns how often success and failure fired.
        /// </summary>
        public static Tuple<int, int> Run(IntegrationManager aIM, SessionInfo aInfo, BaseCall aCall, bool aByPassQueue = false)
        {
            int success = 0, failure = 0;
            ManualResetEvent finished = new ManualResetEvent(false);
            aCall.CallSuccess += s => success++;
            aCall.CallFailure += s => failure++;
            aCall.CallFinished += s => finished.Set();
            Assert.True(aIM.Call(aInfo, aCall, null, aByPassQueue));
            Assert.True(finished.WaitOne(15000), aCall.GetType().Name + " did not finish");
            return Tuple.Create(success, failure);
        }

        public void Dispose()
        {
            mViewer.Dispose();
        }
    }

    [CollectionDefinition("Viewer")]
    public class ViewerCollection : ICollectionFixture<ViewerFixture>
    {
    }
}
