/*
 * Fires when IsAgeBetween passes for 18 to 85, ProcedureXAndHighBP.IsHighBP passes with limits 140
 * and 90, and HasProblem finds 'hypertension'.
 */
using WCFClient;
using WCFClient.ServiceReference;
using System.Windows.Forms;

namespace UILib.Components.AlertFramework
{
    class CDS_01_HighBP : AlertBase
    {
        public override bool Execute(StudyContainer aStudyContainer, Control aContentBase, AlertConfiguration.l_alert_configurationRow aAlertRow)
        {
            if (IsAgeBetween(aStudyContainer, 18, 85) &&
                ((ProcedureXAndHighBP.IsHighBP(aStudyContainer, 140, 90)) && (HasProblem(aStudyContainer, "hypertension"))))
            {
                return true;
            }
            return false;
        }
    }
}
