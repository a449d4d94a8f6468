using System.Linq;
using System.Windows.Forms;
using WCFClient.ServiceReference;
using static WCFClient.ServiceReference.AlertConfiguration;

namespace UILib.Components.AlertFramework
{
    /// <summary>
    /// An alert step run during validation of a study; a false result from Execute stops the
    /// remaining steps.
    /// </summary>
    public interface IAlert
    {
        /// <summary>
		/// Execute an alert.
		/// </summary>
		/// <param name="aStudyContainer">The study container to validate</param>
		/// <param name="aContentBase">The content from which the alert execution began</param>
		/// <param name="aAlertRow">An alert configuration row from the database</param>
		/// <returns>Whether the alert should continue with the following steps in the validation process</returns>
        bool Execute(StudyContainer aStudyContainer, Control aContentBase, l_alert_configurationRow aAlertRow);

        bool IsConfigurable();
        bool IsACustomDescriptionAllowed();
        string GetDefaultDescription();
        string GetParameterInfo();
        /// <summary>
        /// Checks the parameters of a configuration row for this alert and returns the outcome as a
        /// string.
        /// </summary>
        string ParameterValidation(l_alert_configurationRow aAlertRow);
    }
}
