using System;
using System.Data;
using System.Linq;
using System.Security;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Configuration;
using CommonLib.FlagValues;
using CommonLib.Validation;
using MainApp.WLFlags.FlageValues;
using RadControlsWinFormsApp1.Managers;
using UILib.Components;
using UILib.Controls;
using UILib.Helpers;
using UILib.Managers;
using WCFClient;
using WCFClient.ServiceReference;

namespace MainApp
{
    /// <summary>
    /// The program's start: signs in to the application server, loads the system settings and the
    /// lookups, applies the user's theme and opens the main window.
    ///   mono MainApp.exe [user [password]]
    /// The user defaults to the Windows user; the server's address is in MainApp.exe.config.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string wUserName = args.Length > 0 ? args[0] : Environment.UserName;
            string wPassword = args.Length > 1 ? args[1] : "";
            if (!SignIn(wUserName, wPassword.ToSecureString()))
            {
                MessageBox.Show("The user '" + wUserName + "' is not known to the application server.", "Sign in");
                return;
            }
            LoadConfiguration();
            StyleManager.LoadStyleFile(DataStoreBase.UserConfig, DataStoreBase.UserKey);

            Application.Run(new MainShell());
            DataStore.DumpConectionsDueToApplicationExit();
        }

        /// <summary>
        /// Gives the server's client the user's credential and finds the user in the personnel
        /// lookup; false when the server does not know the user.
        /// </summary>
        public static bool SignIn(string aUserName, SecureString aPassword)
        {
            DataStore.SetCredentials(aUserName, aPassword);
            return DataStoreBase.UserKey > 0;
        }

        /// <summary>
        /// Loads the system and paragraph settings into CommonLib's Config, builds the worklist flag
        /// table, whose rights the signed-in user's access levels grant, and the validation rules
        /// of the server's lookup for the error providers and grids; the chair manager follows the
        /// organisation set, and the chair chosen gets stamped on the studies saved.
        /// </summary>
        public static void LoadConfiguration()
        {
            DataSet wSystemConfig = DataStoreBase.GetLookupDataSet("SystemConfig").Data;
            Config.Initialize(wSystemConfig.Tables["l_system_config"]);
            ConfigParagraph.InitializeParagraph(DataStoreBase.GetLookupDataSet<ParagraphConfig>().l_paragraph_config);

            FlagValuesBase.AuthRequest += x => AccessManager.GetAccessLevel(x) != Level.None;
            FlagValue.InitFlags();

            ValidationRuleContainer wRules = new ValidationRuleContainer();
            wRules.Initialize(DataStoreBase.GetLookupDataSet("ValidationRule").Data, null, ValidationRowAdapter.BuildFromValidationLookup);
            ExtendedErrorProvider.ValidationHelper = RadGridHelper.ValidationHelper = ToolStripErrorDropDown.ValidationHelper = new CustomValidationHelper(wRules, null);

            DataStoreBase.WebServiceCallStarted -= ChairManager.DataStore_WebServiceCallStarted;
            DataStoreBase.WebServiceCallStarted += ChairManager.DataStore_WebServiceCallStarted;
            ChairManager.InitializeChairManager();
        }

        /// <summary>
        /// Sets the organisation to the signed-in user's practice in the personnel lookup, in the
        /// practice's region; in a chair-enabled practice the chair manager then asks for a chair.
        /// </summary>
        public static void SetOrganization()
        {
            Personnel.l_userRow wUser = DataStoreBase.GetLookupDataSet<Personnel>().l_user.FindByuser_key(DataStoreBase.UserKey);
            Personnel.l_practice_x_personRow wPractice = wUser.l_personRow.Getl_practice_x_personRows().FirstOrDefault();
            if (wPractice != null)
            {
                OrgManager.SetOrg(OrgManager.GetPracticeRowFromPracticeCode(wPractice.practice_code)?.region_code, wPractice.practice_code, string.Empty);
            }
        }
    }
}
