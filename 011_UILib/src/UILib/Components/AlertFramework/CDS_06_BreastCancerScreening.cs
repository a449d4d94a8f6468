/*
 * Fires for any female patient for whom IsAgeBetween passes from 40 up, with no other condition.
 * Under the factory's on/off state, it therefore shows once per screen for as long as it keeps
 * firing.
 */
using WCFClient;
using WCFClient.ServiceReference;
using System.Windows.Forms;
using System.Data;

namespace UILib.Components.AlertFramework
{
    class CDS_06_BreastCancerScreening : AlertBase
    {
        public override bool Execute(StudyContainer aStudyContainer, Control aContentBase, AlertConfiguration.l_alert_configurationRow aAlertRow)
        {
            
            if (aStudyContainer.patient != null && aStudyContainer.patient.c_patient.Count > 0)
            {
                // A null gender fails here instead of reaching the typed gender_code accessor.
                if ((((System.Data.DataRow)(aStudyContainer.patient.c_patient[0]))["gender_code"] != (System.DBNull.Value)) && (aStudyContainer.patient.c_patient[0].gender_code == "F"))
                {
                    if (IsAgeBetween(aStudyContainer, 40, int.MaxValue))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

    }
}
