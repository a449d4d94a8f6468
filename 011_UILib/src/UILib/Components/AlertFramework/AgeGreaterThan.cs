/*
 * Alert rule that fires when the patient's age in years is above a configured threshold, and
 * optionally only when the study also has an active procedure that requires contrast. Execute
 * first runs ParameterValidation on the same row and returns false if it reports any message. As a
 * result, the parsing that follows can rely on at least two comma-separated entries, a numeric
 * first entry and a Y/N last entry. The contrast check comes from AlertBase.
 */
namespace UILib.Components.AlertFramework
{
    using System;
    using System.Windows.Forms;
    using CommonLib;
    using WCFClient;
    using WCFClient.ServiceReference;
    using AlertConfiguration = WCFClient.ServiceReference.AlertConfiguration;

    internal class AgeGreaterThan : AlertBase
    {
        public override bool Execute(StudyContainer aStudyContainer, Control aContentBase, AlertConfiguration.l_alert_configurationRow aAlertRow)
        {
            // A configuration error makes the alert stay silent rather than throw. The int.Parse
            // and the last-index access below depend on this guard having passed.
            if (ParameterValidation(aAlertRow).Length > 0)
            {
                return false;
            }

            string[] wParams = aAlertRow.alert_parameters.Split(new []{','}, StringSplitOptions.RemoveEmptyEntries);

            // The flag is taken from the last entry, not the second, so "65,x,Y" still reads as Y.
            // With Y and no active contrast procedure, the age is never checked.
            if (wParams[wParams.Length - 1].ToUpper().Trim().Equals("Y") && !HasStudyRequiringContrast(aStudyContainer))
            {
                return false;
            }

            if (aStudyContainer.patient != null && aStudyContainer.patient.c_patient != null && aStudyContainer.patient.c_patient.Count > 0)
            {
                int wAge = int.Parse(wParams[0]);
                // The comparison is strict. With parameters "65,N", a patient aged 65 does not
                // fire and one aged 66 does. A patient row with a null birth_date never fires.
                if (!aStudyContainer.patient.c_patient[0].IsNull("birth_date") && DTHelper.GetAgeInYears(aStudyContainer.patient.c_patient[0].birth_date) > wAge)
                {
                    return true;
                }
            }

            return false;
        }

        public override string ParameterValidation(AlertConfiguration.l_alert_configurationRow aAlertRow)
        {
            // RemoveEmptyEntries means "65,,Y" still counts as two entries, while "65" or "65,"
            // fails this check.
            if (aAlertRow.Isalert_parametersNull() || aAlertRow.alert_parameters.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries).Length < 2)
            {
                return string.Format("({0}) requireds the alert paramenter: ", aAlertRow.alert_configuration_code) + GetParameterInfo();
            }
            string[] wParams = aAlertRow.alert_parameters.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries);
            int wNum = 0;
            if (!int.TryParse(wParams[0], out wNum))
            {
                return string.Format("({0}) ", aAlertRow.alert_configuration_code) + " the first parameter 'age' must be a number.";
            }

            string wContrastFlag = wParams[wParams.Length - 1].ToUpper().Trim();
            if (wContrastFlag != "Y" && wContrastFlag != "N")
            {
                return string.Format("({0}) ", aAlertRow.alert_configuration_code) + " the last parameter 'contrast_procedure_flag' must be either Y or N. ";
            }

            return "";
        }

        public override string GetParameterInfo() { return "age, contrast_procedure_flag      If contrast_procedure_flag is 'Y', then the alert only fires for procedures requiring contrast."; }
    }
}
