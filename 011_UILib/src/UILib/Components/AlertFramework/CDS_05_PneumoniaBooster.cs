/*
 * Fires only when all five checks pass, each after the one before: IsAgeBetween from 65 up,
 * IsSmoker, problems matching 'asthma' and 'HEART DISEASE', and HasVaccine with 'PPV23' and 5.
 */
using WCFClient;
using WCFClient.ServiceReference;
using System.Windows.Forms;

namespace UILib.Components.AlertFramework
{
    class CDS_05_PneumoniaBooster : AlertBase
    {
        public override bool Execute(StudyContainer aStudyContainer, Control aContentBase, AlertConfiguration.l_alert_configurationRow aAlertRow)
        {

            if (IsAgeBetween(aStudyContainer, 65, int.MaxValue))
            {
                if (IsSmoker(aStudyContainer))
                {
                    if (HasProblem(aStudyContainer, "asthma"))
                    {
                        if (HasProblem(aStudyContainer, "HEART DISEASE"))
                        {
                            if (HasVaccine(aStudyContainer, "PPV23", 5))
                            {
                                return true;
                            }  
                        }
                    }
                }
            }
            return false;
        }
    }
}
