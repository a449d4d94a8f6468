using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CommonLib.FlagValues;
using CommonLib.Interfaces;
using MainApp.Controls.SignalR;
using MainApp.WLFlags.GridColumn;
using Telerik.WinControls.UI;
using UILib.Components.AlertFramework;
using UILib.Controls;
using WCFClient;
using WCFClient.ServiceReference;

namespace MainApp
{
    /// <summary>
    /// The main window's content: the worklist of the server's studies with the flag and alert
    /// columns. Selecting a study loads it from the server, runs the alert engine over it and
    /// registers it for the server's notifications of changes to its patient.
    /// </summary>
    public class WorklistContent : UserControl, IComponents
    {
        private readonly RGridView mGrid = new RGridView();
        private readonly Container mComponents = new Container();
        private StudyContainer mStudyContainer;
        private DataRow mCurrentStudy;
        private DataRow mRegisteredStudy;

        /// <summary>
        /// Raised after a study was loaded, with its accession number.
        /// </summary>
        public event Action<string> StudyLoaded;

        public WorklistContent()
        {
            mGrid.Dock = DockStyle.Fill;
            mGrid.ReadOnly = true;
            mGrid.AutoGenerateColumns = false;
            mGrid.Columns.Add(new GridFlagColumn("flags") { HeaderText = "Flags", Width = 70 });
            mGrid.Columns.Add(new GridAlertColumn("alerts") { HeaderText = "Alerts", Width = 70 });
            AddTextColumn("patient_name", "Patient");
            AddTextColumn("accession_number", "Accession");
            AddTextColumn("procedure_code", "Procedure");
            AddTextColumn("scheduled_modality_code", "Modality");
            AddTextColumn("scheduled_start_date", "Scheduled");
            AddTextColumn("filler_site_code", "Site");
            AddTextColumn("status_code", "Status");
            mGrid.SelectionChanged += Grid_SelectionChanged;
            Controls.Add(mGrid);
        }

        private void AddTextColumn(string aFieldName, string aHeader)
        {
            mGrid.Columns.Add(new GridViewTextBoxColumn(aFieldName) { HeaderText = aHeader, Width = 120 });
        }

        /// <summary>
        /// The selected study as the server holds it; the alert engine reads it from here.
        /// </summary>
        public StudyContainer StudyContainerFromDB
        {
            get { return mStudyContainer; }
        }

        public RGridView Grid
        {
            get { return mGrid; }
        }

        /// <summary>
        /// The worklist row of the study loaded last.
        /// </summary>
        public DataRow CurrentStudy
        {
            get { return mCurrentStudy; }
        }

        public IContainer Components
        {
            get { return mComponents; }
        }

        public bool HasLoaded
        {
            get { return mGrid.DataSource != null; }
        }

        // The worklist has no referring physician to prompt for.
        public int PromptForReferring(string aInitSearch, object aSourceBox)
        {
            return 0;
        }

        public void PromptForReferring(int aUserKey)
        {
        }

        public int UnknownReferringDisplayAndSearch(int aUserKey)
        {
            return 0;
        }

        /// <summary>
        /// Fills the worklist from the server's studies, orders and patients.
        /// </summary>
        public void LoadWorklist()
        {
            DataTable wStudies = DataStore.GetLookupData("Study").Tables["c_study"];
            DataTable wOrders = DataStore.GetLookupData("Order").Tables["c_order"];
            DataTable wPatients = DataStore.GetLookupData("Patient").Tables["c_patient"];

            DataTable wWorklist = new DataTable("worklist");
            foreach (string wColumn in new[] { "flags", "alerts", "patient_name", "accession_number", "procedure_code", "scheduled_modality_code", "scheduled_start_date", "filler_site_code", "status_code", "patient_id", "issuer_of_patient_id" })
            {
                wWorklist.Columns.Add(wColumn);
            }
            wWorklist.Columns.Add("study_key", typeof(int));
            wWorklist.Columns.Add("order_key", typeof(int));
            wWorklist.Columns.Add("patient_key", typeof(int));

            foreach (DataRow wStudy in wStudies.Rows)
            {
                DataRow wOrder = wOrders.Rows.Cast<DataRow>().FirstOrDefault(x => Equals(x["order_key"], wStudy["order_key"]));
                DataRow wPatient = wOrder == null ? null : wPatients.Rows.Cast<DataRow>().FirstOrDefault(x => Equals(x["patient_key"], wOrder["patient_key"]));
                DataRow wRow = wWorklist.NewRow();
                foreach (DataColumn wColumn in wWorklist.Columns)
                {
                    if (wStudies.Columns.Contains(wColumn.ColumnName))
                    {
                        wRow[wColumn] = wStudy[wColumn.ColumnName];
                    }
                }
                if (wOrder != null)
                {
                    wRow["patient_key"] = wOrder["patient_key"];
                }
                if (wPatient != null)
                {
                    wRow["patient_name"] = wPatient["last_name"] + ", " + wPatient["first_name"];
                    wRow["patient_id"] = wPatient["patient_id"];
                    wRow["issuer_of_patient_id"] = wPatient["issuer_of_patient_id"];
                }

                FlagValue wFlags = new FlagValue();
                SetFlag(wFlags, FlagValue.FlagExamStat, wOrder != null && "Y".Equals(wOrder["exam_stat_flag"]));
                SetFlag(wFlags, FlagValue.FlagMultipleStudies, wStudies.Rows.Cast<DataRow>().Count(x => Equals(x["order_key"], wStudy["order_key"])) > 1);
                SetFlag(wFlags, FlagValue.FlagLinkedStudy, !wStudy.IsNull("linked_id"));
                wRow["flags"] = wFlags.ToString();

                if (!wRow.IsNull("patient_key") && !wRow.IsNull("order_key"))
                {
                    wRow["alerts"] = string.Join(",", DataStore.GetPatientAlertInfo((int)wRow["patient_key"], (int)wRow["order_key"]).Select(x => x.FlagCode).Distinct());
                }
                wWorklist.Rows.Add(wRow);
            }
            mGrid.DataSource = wWorklist;
        }

        /// <summary>
        /// Flags the user has no right to are not in the flag table and stay unset.
        /// </summary>
        private static void SetFlag(FlagValue aFlags, string aFlagName, bool aValue)
        {
            if (aFlags.mIndexByName.ContainsKey("key-" + aFlagName))
            {
                aFlags.SetValue(aFlags.GetStorageKey(aFlagName), aValue);
            }
        }

        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            DataRowView wItem = mGrid.CurrentRow == null ? null : mGrid.CurrentRow.DataBoundItem as DataRowView;
            // The grid's rows go while the worklist is disposed: that selects no study.
            if (wItem == null || Disposing)
            {
                return;
            }
            DataRow wRow = wItem.Row;
            // An alert is shown once per screen; another patient's study shows its alerts afresh.
            if (mCurrentStudy != null && !Equals(mCurrentStudy["patient_key"], wRow["patient_key"]))
            {
                AlertFactory.ResetAlerts(this);
            }
            mCurrentStudy = wRow;
            mStudyContainer = DataStore.GetStudyDataByKey(ActionTypesMainAction.RetrieveStudy, FillBy.StudyKey, wRow["study_key"].ToString(), null, false, Environment.MachineName);

            AlertFactory.EvaluateAlerts(this, null);
            // Before SignalRHelper's check of the hub's address is done a registration would be
            // dropped; the main window registers the current study once the check is done.
            if (SignalRHelper.UrlCheck.IsCompleted)
            {
                RegisterCurrentStudy();
            }

            Action<string> wLoaded = StudyLoaded;
            if (wLoaded != null)
            {
                wLoaded(wRow["accession_number"].ToString());
            }
        }

        /// <summary>
        /// Saves the loaded study back to the server (as the current study opened); the server
        /// tells the other windows registered for its patient.
        /// </summary>
        public void SaveCurrentStudy()
        {
            if (mStudyContainer != null)
            {
                DataStore.UpdateStudyData(ActionTypesMainAction.OpenCurrentStudy, mStudyContainer);
            }
        }

        /// <summary>
        /// Registers the current study's patient for the server's notifications in place of the
        /// study registered before. The helper registers and unregisters on threads of its own, so
        /// a study already registered is not registered again: its unregister could come last.
        /// </summary>
        public void RegisterCurrentStudy()
        {
            DataRow wRow = mCurrentStudy;
            if (wRow == null || wRow == mRegisteredStudy)
            {
                return;
            }
            mRegisteredStudy = wRow;
            SignalRHelper.UnRegister(this);
            SignalRHelper.Register(this, (int)wRow["patient_key"], wRow["patient_id"].ToString(), wRow["issuer_of_patient_id"].ToString(), ActionTypesDBAction.PatientModified.ToString(), (int)wRow["order_key"], (int)wRow["study_key"], wRow["accession_number"].ToString());
        }
    }
}
