/*
 * Fires for a male patient when IsAgeBetween passes from 50 up, HasProblem finds 'aneurysm',
 * HasProblemCode finds R003 and IsSmoker is true. Each check runs only after the previous one
 * passed.
 */
using WCFClient;
using WCFClient.ServiceReference;
using System.Windows.Forms;
using System.Data;

namespace UILib.Components.AlertFramework
{
    class CDS_04_TobaccoUser : AlertBase
    {
        public override bool Execute(StudyContainer aStudyContainer, Control aContentBase, AlertConfiguration.l_alert_configurationRow aAlertRow)
        {
            
            // A missing patient dataset, or one with no patient row, yields false rather than an
            // exception.
            if (aStudyContainer.patient != null && aStudyContainer.patient.c_patient.Count > 0)
            {
                    // Checks DBNull on the raw column first, because the typed gender_code
                    // accessor would throw on null.
                    if ((((System.Data.DataRow)(aStudyContainer.patient.c_patient[0]))["gender_code"] != (System.DBNull.Value)) && (aStudyContainer.patient.c_patient[0].gender_code == "M"))
                    {
                        if (IsAgeBetween( aStudyContainer, 50, int.MaxValue))
                        {
                            if (HasProblem(aStudyContainer, "aneurysm"))
                            {
                                if (HasProblemCode(aStudyContainer, "R003")) //Abnormal Finding of Aortic Valve
                                {
                                    if (IsSmoker(aStudyContainer))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }

            return false;
        }

    }
}
