using System;
using System.Data;
using System.ServiceModel;
using RisServer;
using Xunit;

// UILib keeps the system settings, the date patterns, the signed-in user and the lookups in
// static state shared by every test class, so the classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UILib.Tests
{
    /// <summary>
    /// Hosts the application-server stand-in in-process at the address the test app.config
    /// names, with the rows the server-side tests add to its data.
    /// </summary>
    public class RisServerFixture : IDisposable
    {
        public const string Address = "net.tcp://127.0.0.1:18311/RisServer/StudyService";
        public readonly RisData Data = new RisData(AppDomain.CurrentDomain.BaseDirectory);
        private readonly ServiceHost mHost;

        public RisServerFixture()
        {
            // The signed-in user (see the end).
            AddRow("Personnel", "l_person", "person_key", 9001, "first_name", "Uma", "last_name", "Tester", "active_flag", "Y");
            AddRow("Personnel", "l_user", "user_key", 9001, "user_id", "uitester", "person_key", 9001, "active_flag", "Y");

            // Organisation: a region with a chair-enabled practice, its site and two chairs.
            AddRow("Organization", "l_region", "region_code", "EAST", "active_flag", "Y");
            AddRow("Organization", "l_practice", "practice_code", "EPR", "region_code", "EAST", "active_flag", "Y", "chair_enabled_flag", "Y");
            AddRow("Organization", "l_site", "site_code", "ESITE", "practice_code", "EPR", "active_flag", "Y", "outside_read_location_flag", "N");
            // AUC: the site asks for a reason for study; its modality; a pending and a final AUC status.
            AddRow("Organization", "l_site", "site_code", "RFSSITE", "practice_code", "EPR", "active_flag", "Y", "outside_read_location_flag", "N", "enable_reason_for_study_flag", "Y");
            AddRow("Modality", "l_modality", "modality_code", "RFSCT", "site_code", "RFSSITE");
            AddRow("AUCStatus", "l_auc_status", "auc_status_code", "PENDING", "final_flag", "N");
            AddRow("AUCStatus", "l_auc_status", "auc_status_code", "ADHERES", "final_flag", "Y");
            AddRow("Chair", "l_chair", "chair_key", 501, "chair_code", "READ1", "description", "Reading room 1", "practice_code", "EPR", "active_flag", "Y", "display_order", 1);
            AddRow("Chair", "l_chair", "chair_key", 502, "chair_code", "READ2", "description", "Reading room 2", "practice_code", "EPR", "active_flag", "Y", "display_order", 2);
            AddRow("Chair", "l_chair", "chair_key", 503, "chair_code", "OLD", "description", "Old reading room", "practice_code", "EPR", "active_flag", "N", "display_order", 3);

            StudyService wService = new StudyService(Data);
            mHost = new ServiceHost(wService);
            NetTcpBinding wBinding = new NetTcpBinding(SecurityMode.None);
            wBinding.MaxReceivedMessageSize = int.MaxValue;
            wBinding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            wBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            mHost.AddServiceEndpoint(typeof(IStudyService), wBinding, Address);
            mHost.Open();

            // Signed in as the tests' own user.
            System.Security.SecureString wPassword = new System.Security.SecureString();
            foreach (char c in "secret")
            {
                wPassword.AppendChar(c);
            }
            WCFClient.DataStoreBase.SetCredentials("uitester", wPassword);
        }

        /// <summary>
        /// Adds a row to the server's table.
        /// </summary>
        public void AddRow(string aDataSet, string aTable, params object[] aNamesAndValues)
        {
            lock (Data.SyncRoot)
            {
                DataTable wTable = Data.Get(aDataSet).Tables[aTable];
                DataRow wRow = wTable.NewRow();
                for (int i = 0; i < aNamesAndValues.Length; i += 2)
                {
                    wRow[(string)aNamesAndValues[i]] = aNamesAndValues[i + 1];
                }
                wTable.Rows.Add(wRow);
                wTable.AcceptChanges();
            }
        }

        /// <summary>
        /// The rows of a server table, read under the server's lock.
        /// </summary>
        public DataRow[] Rows(string aDataSet, string aTable)
        {
            lock (Data.SyncRoot)
            {
                DataTable wTable = Data.Get(aDataSet).Tables[aTable];
                DataRow[] wRows = new DataRow[wTable.Rows.Count];
                wTable.Rows.CopyTo(wRows, 0);
                return wRows;
            }
        }

        /// <summary>
        /// The server stays up until the test process ends: once signed in, UILib's access checks
        /// (hooked up for the whole process) keep asking it, also from other test classes.
        /// </summary>
        public void Dispose()
        {
        }
    }

    [CollectionDefinition("RisServer")]
    public class RisServerCollection : ICollectionFixture<RisServerFixture>
    {
    }
}
