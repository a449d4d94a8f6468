using System.Windows.Forms;
using WCFClient;
using WCFClient.ServiceReference;
using static WCFClient.ServiceReference.AlertConfiguration;

namespace UILib.Components.AlertFramework
{
    /// <summary>
    /// Alert for an MRI study where the patient is 65 or older, has HEART DISEASE, has an LDL
    /// observation over the limit of 100 and is on LIPITOR.
    /// </summary>
    internal class MRI65PlusHeartDiseaseLipitorAndLDL100Plus : AlertBase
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
            // if on lipitor and the patient is 65+ and has heart disease and with LDL of 100+, then please invoke alert

            if (new MRI65PlusHeartDiseaseAndLDL100Plus().Execute(aStudyContainer)
                &&
                OnMedication(aStudyContainer, "LIPITOR")
                )
            {
                    // && short-circuits, so the medication check runs only after the age, MRI, LDL
                    // and heart disease checks pass.
                    return true;
            }
            return false;
        }
    }
}
