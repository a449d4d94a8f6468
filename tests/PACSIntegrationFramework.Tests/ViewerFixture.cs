using System;
using System.Data;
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
    /// The PACS viewer stand-in on the port of the tests' PACSServers.xml, shared by every test.
    /// </summary>
    public class ViewerFixture : IDisposable
    {
        public readonly ViewerStub Viewer = ViewerStub.Start(18104, AppDomain.CurrentDomain.BaseDirectory);

        public ViewerFixture()
        {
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
            Viewer.Dispose();
        }
    }

    [CollectionDefinition("Viewer")]
    public class ViewerCollection : ICollectionFixture<ViewerFixture>
    {
    }
}
