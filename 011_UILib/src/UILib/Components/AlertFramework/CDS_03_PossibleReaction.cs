/*
 * Fires only when the patient has a study requiring contrast, a problem matching 'asthma', and at
 * least one of the two problem codes noted beside the check.
 */
using WCFClient;
using WCFClient.ServiceReference;
using System.Windows.Forms;

namespace UILib.Components.AlertFramework
{
    class CDS_03_PossibleReaction : AlertBase
    {
        public override bool Execute(StudyContainer aStudyContainer, Control aContentBase, AlertConfiguration.l_alert_configurationRow aAlertRow)
        {

            // The code checks run only after both the contrast and the asthma checks pass.
            if ((HasStudyRequiringContrast(aStudyContainer)) && ( HasProblem(aStudyContainer, "asthma")))
            {
                if ((HasProblemCode(aStudyContainer, "Z91.041")) || (HasProblemCode(aStudyContainer,"292096006"))) //Z91.041: Allergy status, ASA; 292096006: Allergy to Aspirin
                {
                    return true;
                }
                
            }
            return false;
        }

    }
}
