/*
 * Fires when IsAgeBetween passes from 18 up to int.MaxValue, which sets no real upper limit, the
 * patient has an active medication whose name contains 'lipitor', and
 * IsLabObservationValueGreaterThan passes for '2089-1' with 100.
 */
using WCFClient;
using WCFClient.ServiceReference;
using System.Windows.Forms;
using System.Data;

namespace UILib.Components.AlertFramework
{
    class CDS_02_HighCholesteral : AlertBase
    {
        public override bool Execute(StudyContainer aStudyContainer, Control aContentBase, AlertConfiguration.l_alert_configurationRow aAlertRow)
        {

            if (IsAgeBetween(aStudyContainer, 18, int.MaxValue))
            {
                if (IsOnLipitor(aStudyContainer) && IsLabObservationValueGreaterThan(aStudyContainer, "2089-1", 100))
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        private bool IsOnLipitor(StudyContainer aStudyContainer)
        {
            // A medication counts as active when archive_status is null or anything but 'Y'.
            // drug_name is lowercased before the match, so 'LIPITOR 20mg' matches.
            foreach (DataRow lRow in aStudyContainer.patient.c_patient_medication.Select("archive_status IS NULL OR archive_status <> 'Y'"))
            {
                Patient.c_patient_medicationRow lMedicationRow = (Patient.c_patient_medicationRow)lRow;
                if (lMedicationRow.drug_name.ToLower().Contains("lipitor"))
                {
                    return true;
                }
            }
            return false;  
        }

    }
}
