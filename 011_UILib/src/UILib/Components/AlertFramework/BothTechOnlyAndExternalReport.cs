/*
 * Fires for a study in SIGN or SEND status whose external_report_flag is 'Y', on a visit whose
 * patient class equals the configured Tech Only code.
 */
using WCFClient;
using WCFClient.ServiceReference;
using CommonLib;
using CommonLib.Configuration;
using System.Windows.Forms;

namespace UILib.Components.AlertFramework
{
    /// <summary>
    /// Alert if both criteria is met.
    /// Patient class is Tech Only and Procedure is marked for "External Report Workflow".
    /// </summary>
    public class BothTechOnlyAndExternalReport : AlertBase
    {
        /// <summary>
        /// Every guard must hold: a visit row with a non-null patient_class_code equal to a
        /// non-empty configured code, and at least one study row; the status and flag are then read
        /// from the primary study row.
        /// </summary>
        public override bool Execute(StudyContainer aStudyContainer, Control aContentBase, AlertConfiguration.l_alert_configurationRow aAlertRow)
        {

            // Verify that patient class is set to "Tech Only"
            if ((aStudyContainer.visit != null) && (aStudyContainer.visit.c_visit != null) && (aStudyContainer.visit.c_visit.Count > 0)
                && (!aStudyContainer.visit.c_visit[0].Ispatient_class_codeNull())
                && ((System.Data.DataRow)aStudyContainer.visit.c_visit[0])["patient_class_code"].Equals(((AConfigSettingString)Config.PatientClassTechOnlyCode).CurrentValue.ToString())
                && ((AConfigSettingString)Config.PatientClassTechOnlyCode).CurrentValue.Length >0
                && aStudyContainer.study != null && aStudyContainer.study.c_study != null && aStudyContainer.study.c_study.Count > 0)
            {
                // Verify that procedure is marked for "External Report Workflow"
                if (aStudyContainer.study.PrimaryRow.status_code == StatusTypesStatus.SIGN.ToString() || aStudyContainer.study.PrimaryRow.status_code == StatusTypesStatus.SEND.ToString())
                {
                    // A null external_report_flag counts as not marked.
                    if ((!aStudyContainer.study.PrimaryRow.Isexternal_report_flagNull()) && (aStudyContainer.study.PrimaryRow.external_report_flag == "Y"))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Not configurable, so its item uses the default text and the class full name as code; the
        /// factory still runs it only while an active configuration row names it.
        /// </summary>
        public override bool IsConfigurable()
        {
            return false;
        }

        public override string GetDefaultDescription()
        {
            return "The patient class is 'Tech Only' and the procedure is marked for 'External Report Workflow'.\nCompleting this exam will move the status to 'Exam Done (Tech Only)'";
        }
    }
}
