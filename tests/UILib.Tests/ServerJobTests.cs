/*
 * Tests that run UILib's server-backed jobs against the shared fixture and check both the returned
 * values and the rows the server ends up holding. The tests cover alert evaluation on a screen's
 * study, saving and reading configuration files, falling back to a local file when the
 * configuration service fails, and concurrent zip-code lookups. They also cover organisation and
 * chair selection and access checks under explicit credentials. Several tests change static state,
 * such as lookup rows, folders, event handlers, the organisation or the credentials, and restore
 * it in finally blocks so that later tests in the collection start from the server's own data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using UILib.Components.AlertFramework;
using UILib.Helpers;
using UILib.Managers;
using WCFClient;
using WCFClient.ServiceReference;
using Xunit;

namespace UILib.Tests
{
    /// <summary>
    /// UILib's jobs that read and write the application server's data: the alert engine,
    /// server-stored configuration files, organisation lookups and the chair workflow.
    /// </summary>
    [Collection("RisServer")]
    public class ServerJobTests
    {
        /// <summary>
        /// Kept so tests can add rows to the server and read its stored rows directly.
        /// </summary>
        private readonly RisServerFixture mServer;

        public ServerJobTests(RisServerFixture aServer)
        {
            mServer = aServer;
        }

        /// <summary>
        /// A screen that exposes its study the way the alert engine looks for it.
        /// </summary>
        public class StudyScreen : Control
        {
            /// <summary>
            /// Holds a study that the test builds by hand, so the alerts are evaluated on a patient
            /// row that never came from the server.
            /// </summary>
            public StudyContainer StudyContainerFromDB { get; set; }
        }

        [Fact]
        public void ActiveConfiguredAlertsFireOncePerScreenInDisplayOrder()
        {
            var patient = new Patient();
            var p = patient.c_patient.Newc_patientRow();
            p["patient_key"] = 7;
            p["death_flag"] = "Y";
            // A birth date 95 years back puts the patient past the ages that AGE65 and AGE90 test,
            // and death_flag Y meets DEAD.
            p["birth_date"] = DateTime.Today.AddYears(-95);
            patient.c_patient.Rows.Add(p);
            var screen = new StudyScreen { StudyContainerFromDB = new StudyContainer { patient = patient } };

            // The first argument is null, so only the screen supplies the study.
            var alerts = AlertFactory.EvaluateAlerts(null, screen);

            // AGE90 would fire too, but its configuration is inactive.
            Assert.Equal(new[] { "AGE65", "DEAD" }, alerts.Select(a => a.mAlertCode).ToArray());
            Assert.Equal(new[] { "Over 65", "Patient is deceased" }, alerts.Select(a => a.mDisplayMessage).ToArray());
            // Each audit flag follows its own configuration row, so only DEAD is audited.
            Assert.Equal(new[] { false, true }, alerts.Select(a => a.mAuditFlag).ToArray());
            // A second evaluation on the same screen returns nothing, because an alert that has
            // already fired for this screen does not fire again.
            Assert.Empty(AlertFactory.EvaluateAlerts(null, screen));
        }

        [Fact]
        public void TwoActiveRowsOfOneAlertWithoutParametersEachFire()
        {
            var patient = new Patient();
            var p = patient.c_patient.Newc_patientRow();
            p["patient_key"] = 8;
            p["death_flag"] = "Y";
            // At age 40 no age alert fires, so only the deceased generator's rows can produce
            // alerts.
            p["birth_date"] = DateTime.Today.AddYears(-40);
            patient.c_patient.Rows.Add(p);
            var screen = new StudyScreen { StudyContainerFromDB = new StudyContainer { patient = patient } };
            // A second active row of the deceased alert, beside the server's DEAD row.
            var configurations = DataStore.GetLookupDataSet<AlertConfiguration>().l_alert_configuration;
            // The row is added in memory to the lookup table that DataStore returns. The test
            // relies on EvaluateAlerts reading that same table, and the row is removed in finally
            // so later tests see only the server's configurations.
            var second = configurations.Newl_alert_configurationRow();
            second.alert_configuration_code = "DEADCDS";
            second.alert_generator = "PatientDeceased";
            second.description = "Stop screening reminders";
            // The expected result puts DEADCDS after DEAD, so display_order 5 has to sort after
            // the server's DEAD row.
            second.display_order = 5;
            second.audit_flag = "N";
            second.active_flag = "Y";
            configurations.Rows.Add(second);
            try
            {
                var alerts = AlertFactory.EvaluateAlerts(null, screen);

                // Both rows use the PatientDeceased generator with no parameters, yet each
                // produces its own alert rather than being merged into one.
                Assert.Equal(new[] { "DEAD", "DEADCDS" }, alerts.Select(a => a.mAlertCode).ToArray());
                Assert.Empty(AlertFactory.EvaluateAlerts(null, screen));
            }
            finally
            {
                configurations.Rows.Remove(second);
            }
        }

        [Fact]
        public void ConfigFilesAreStoredOnTheServerAndReadBack()
        {
            // The string and int values must come back with their types intact, since 640 is
            // compared as an int after reading.
            var layout = new Hashtable { { "columns", "patient_name,study_date" }, { "width", 640 } };

            // The system-level file carries a description, and the user-level file below holds a
            // plain string.
            ConfigFileHelper.UpdateSystemLevelConfigurationFile("uil2.layout", layout, "Worklist layout");
            ConfigFileHelper.UpdateConfigurationFile("uil2.prefs", "compact");

            string description;
            long size;
            // Description and size come back through out parameters. A stored file must report a
            // positive size.
            var read = (Hashtable)ConfigFileHelper.GetSystemLevelConfigurationFile("uil2.layout", out description, out size);
            Assert.Equal("patient_name,study_date", read["columns"]);
            Assert.Equal(640, read["width"]);
            Assert.Equal("Worklist layout", description);
            Assert.True(size > 0);
            // A user's own file is stored under the user's name.
            Assert.Equal("compact", ConfigFileHelper.GetConfigurationFile("uil2.prefs"));
            // The server row is named as the user name, an underscore, then the given name.
            Assert.Contains(mServer.Rows("ConfigFile", "l_config_file"), r => (string)r["file_name"] == DataStoreBase.UserName + "_uil2.prefs");
            // A file name the server does not hold gives null rather than an exception.
            Assert.Null(ConfigFileHelper.GetSystemLevelConfigurationFile("uil2.none"));
        }

        [Fact]
        public void ConfigFileOfATypeConfigFilesAreNotStoredAsIsNotReadBack()
        {
            // A List<string> is saved, but reading back gives null, so this type does not make the
            // round trip.
            ConfigFileHelper.UpdateConfigurationFile("uil2.list", new List<string> { "compact" });

            Assert.Null(ConfigFileHelper.GetConfigurationFile("uil2.list"));
        }

        [Fact]
        public void LocalAuthorSettingsAreKeptWhenTheConfigServiceFails()
        {
            // The editor folder is static, so it is saved here and restored in finally.
            string saved = RISOutputPathHelper.mEditorFilesFolder;
            string folder = Path.Combine(Path.GetTempPath(), "uil2-editor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // A local author settings file named after the current user, with one author, jdoe, at
            // speed 1.5.
            File.WriteAllText(Path.Combine(folder, DataStoreBase.UserName + "_authorsettings.xml"),
                "<AuthorSettings><Author><UserId>jdoe</UserId><PlaybackSpeed>1.5</PlaybackSpeed></Author></AuthorSettings>");
            // Makes each GetConfigFile call fail with a TimeoutException as it starts, while other
            // service calls go through unchanged.
            EventHandler<DataStoreBase.WebServiceCallEventArgs> down = (s, e) => { if (e.MethodName == "GetConfigFile") throw new TimeoutException(); };
            RISOutputPathHelper.mEditorFilesFolder = folder;
            DataStoreBase.WebServiceCallStarted += down;
            try
            {
                ReportEditorUserConfigFileManager.ManageAuthorPlaybackSpeedFile();
                // With the service failing, the speed must come from the local file, so 1.5f
                // proves that file was kept and read.
                Assert.Equal(1.5f, ReportEditorUserConfigFileManager.GetAutorPlaybackSpeed("jdoe"));
            }
            finally
            {
                // Unhooked so that later tests' GetConfigFile calls reach the server.
                DataStoreBase.WebServiceCallStarted -= down;
                RISOutputPathHelper.mEditorFilesFolder = saved;
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ZipCodesOfTwoCountiesAskedAtOnceAreEachTheirOwn()
        {
            // Two zip codes in different counties of one state, so each county lookup should
            // return exactly one.
            mServer.AddRow("AddressSearchResults", "l_address_search_results", "zipcode", "14201", "state_name", "New York", "county", "Erie");
            mServer.AddRow("AddressSearchResults", "l_address_search_results", "zipcode", "14850", "state_name", "New York", "county", "Tompkins");
            int wrong = 0;
            // Each asker runs 2000 rounds of both lookups. With three extra threads plus this one,
            // that is 16,000 lookups, and any result count other than 1 is counted as wrong.
            ThreadStart ask = () =>
            {
                for (int i = 0; i < 2000; i++)
                {
                    if (ZipCodeHelper.GetZipCodesByCounty("Erie").Count != 1 || ZipCodeHelper.GetZipCodesByCounty("Tompkins").Count != 1)
                    {
                        // Interlocked is used because all four threads update the same counter.
                        Interlocked.Increment(ref wrong);
                    }
                }
            };
            Thread[] others = { new Thread(ask), new Thread(ask), new Thread(ask) };
            Array.ForEach(others, x => x.Start());
            // The test thread runs as the fourth asker while the others run.
            ask();
            Array.ForEach(others, x => x.Join());

            Assert.Equal(0, wrong);
        }

        [Fact]
        public void OrganisationIsSetOnlyToAConsistentRegionPracticeAndSite()
        {
            // Empty values are accepted and reset the organisation before the handler is attached,
            // so the count starts from a known state.
            Assert.True(OrgManager.SetOrg("", "", ""));
            int changes = 0;
            EventHandler changed = (s, e) => changes++;
            OrgManager.CurrentOrgChanged += changed;
            try
            {
                // This first set is the only change the handler should count, and it gives the
                // path /EAST/EPR/ESITE.
                Assert.True(OrgManager.SetOrg("EAST", "EPR", "ESITE"));
                Assert.Equal("/EAST/EPR/ESITE", OrgManager.OrganizationPath);
                // The site MAIN belongs to another practice.
                Assert.False(OrgManager.SetOrg("EAST", "EPR", "MAIN"));
                // A rejected set leaves the path as it was.
                Assert.Equal("/EAST/EPR/ESITE", OrgManager.OrganizationPath);
                Assert.True(OrgManager.SetOrg("EAST", "EPR", "ESITE"));
                // Neither the rejected set nor the repeated set of the same organisation raised
                // the event, so the count stays at 1.
                Assert.Equal(1, changes);
                // Sorted before comparing, since the order of the sites is not part of the check.
                Assert.Equal(new[] { "ESITE", "RFSSITE" }, OrgManager.GetSitesForPractice("EPR").OrderBy(x => x).ToArray());
            }
            finally
            {
                OrgManager.CurrentOrgChanged -= changed;
            }
        }

        [Fact]
        public void ChosenChairsAreRecordedOnTheServerWithTheFirstAsPrimary()
        {
            // The chairs are chosen under practice EPR, so the organisation is set to that
            // practice first.
            Assert.True(OrgManager.SetOrg("EAST", "EPR", "ESITE"));

            // The first chair chosen becomes primary, and the description follows the last one
            // chosen.
            ChairManager.SetChair("READ1", "EPR");
            ChairManager.SetChair("READ2", "EPR");

            Assert.Equal("READ1", ChairManager.PrimaryChairCode);
            Assert.Equal("Reading room 2", ChairManager.CurrentChairDescription);
            var occupancy = mServer.Rows("ChairOccupancy", "c_chair_occupancy");
            // The server's occupancy rows must hold chair 501 as primary and 502 as not.
            Assert.Contains(occupancy, r => Convert.ToInt32(r["chair_key"]) == 502 && (string)r["primary_chair_flag"] == "N");
            Assert.Contains(occupancy, r => Convert.ToInt32(r["chair_key"]) == 501 && (string)r["primary_chair_flag"] == "Y");
            // An unknown chair code throws instead of being recorded.
            Assert.Throws<ArgumentException>(() => ChairManager.SetChair("READ9", "EPR"));
        }

        [Fact]
        public void ExplicitCredentialsWithADomainGetTheUsersOwnAccessLevel()
        {
            // SecureString is filled one character at a time because it has no constructor that
            // takes a string.
            var password = new System.Security.SecureString();
            foreach (char c in "secret")
            {
                password.AppendChar(c);
            }
            // A domain-qualified user name, which the access check has to resolve to jdoe's own
            // group.
            DataStoreBase.SetCredentials("CLINIC\\jdoe", password);
            try
            {
                // jdoe's group holds Flag.Sequester read-only.
                Assert.Equal("ReadOnly", AccessManager.GetAccessLevelForExplicitCredentials("Flag.Sequester").ToString());
            }
            finally
            {
                // Restores the suite's usual user so later tests keep their access.
                DataStoreBase.SetCredentials("uitester", password);
            }
        }
    }
}
