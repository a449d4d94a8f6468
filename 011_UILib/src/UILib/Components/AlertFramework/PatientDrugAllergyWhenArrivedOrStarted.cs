using System.Data;
using System.Linq;
using System.Windows.Forms;
using WCFClient;
using WCFClient.ServiceReference;
using static WCFClient.ServiceReference.AlertConfiguration;

namespace UILib.Components.AlertFramework
{
	/// <summary>
	/// Defines the patient has a Drug Allergy and the study has already Arrived or Started and this is the Perform Exam screen
	/// </summary>
	internal class PatientDrugAllergyWhenArrivedOrStarted : AlertBase
	{		

	    /// <summary>
	    /// Main execution method for this alert.  All alert subclasses must override this method
	    /// with your desired logic handling.  This method should return true if the alert should
	    /// be invoked, false otherwise.
	    /// </summary>
	    /// <param name="aStudyContainer">The study container that defines the current page's dataset context,
	    /// may be null when invoked for the tech worklist.</param>
	    /// <param name="aContentBase">The control that this alert is targeted to be displayed for.</param>
	    /// <returns>true if the alert should be invoked</returns>
		public override bool Execute(StudyContainer aStudyContainer, Control aContentBase, l_alert_configurationRow aAlertRow)
		{
			
			// Shown only on a control whose type name, without namespace, is exactly PerformExam.
			// A study and at least one drug allergy row must be present.
			if (aContentBase.GetType().Name == "PerformExam" && aStudyContainer != null && aStudyContainer.patient != null && aStudyContainer.study != null && aStudyContainer != null && aStudyContainer.patient != null && aStudyContainer.patient.c_patient_drug_allergy != null && aStudyContainer.patient.c_patient_drug_allergy.Count > 0)
			{
                // An allergy counts only if it was saved before this session's edits and has no
                // status or an "Active" status.
                if (aStudyContainer.patient.c_patient_drug_allergy.Any((x) => x.RowState != DataRowState.Deleted && x.RowState != DataRowState.Added && (x.IsstatusNull() == true || x.status == "Active")))
                {
                    // The result then depends on any non-deleted study being Arrived or Started,
                    // compared with the exact enum names.
                    return aStudyContainer.study.c_study.Any((x) => x.RowState != DataRowState.Deleted && (x.status_code == StatusTypesStatus.ARRIVED.ToString() || x.status_code == StatusTypesStatus.STARTED.ToString()));
                }

				return false;
			}
			return false;
		}
	}
}
