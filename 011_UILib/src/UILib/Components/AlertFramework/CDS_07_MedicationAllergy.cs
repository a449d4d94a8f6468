/*
 * Fires whenever HasAllergy finds 'Penicillin', regardless of age, gender or the configuration row
 * passed in.
 */
using System.Windows.Forms;
using WCFClient.ServiceReference;

namespace UILib.Components.AlertFramework
{
    class CDS_07_MedicationAllergy : AlertBase
    {
        public override bool Execute(StudyContainer aStudyContainer, Control aContentBase, AlertConfiguration.l_alert_configurationRow aAlertRow)
        {
            if (HasAllergy(aStudyContainer, "Penicillin"))
            {
                return true;
            }
            return false;
        }
    }
}
