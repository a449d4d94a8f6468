using System.Windows.Forms;
using WCFClient;
using WCFClient.ServiceReference;
using static WCFClient.ServiceReference.AlertConfiguration;

namespace UILib.Components.AlertFramework
{
	/// <summary>
	/// Defines an alert for when the patient is deceased.
	/// </summary>
	public class PatientDeceased : AlertBase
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
			// Only the first patient row is checked, and only the exact value "Y" marks the
			// patient as deceased. Any other value, including "y", leaves the alert off.
			if (aStudyContainer.patient != null && aStudyContainer.patient.c_patient.Count > 0 && aStudyContainer.patient.c_patient[0].death_flag == "Y")
			{
				return true;
			}
            
			return false;
		}
	}
}
