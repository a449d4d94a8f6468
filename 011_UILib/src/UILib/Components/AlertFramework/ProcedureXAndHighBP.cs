using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WCFClient;
using WCFClient.ServiceReference;
using static WCFClient.ServiceReference.AlertConfiguration;
using UILib.Helpers;

namespace UILib.Components.AlertFramework
{
	/// <summary>
	/// Defines an alert for when the blood pressure is high.
	/// </summary>
	internal class ProcedureXAndHighBP : AlertBase
	{
		/// <summary>
		/// Static cache shared by all instances, keyed "ProcedureCode~~&lt;code&gt;". A validated
		/// code is never looked up again for the life of the process.
		/// </summary>
		private static Hashtable mPreviousValidatedCode = new Hashtable();

		/// <summary>
		/// Determines whether the alert criteria was met.
		/// </summary>
		/// <param name="aStudyContainer">The current study container.</param>
		/// <param name="aContentBase">The content base control.</param>
		/// <returns>true if alert needs to be raised</returns>
		public override bool Execute( StudyContainer aStudyContainer, Control aContentBase, l_alert_configurationRow aAlertRow)
		{
			// An invalid configuration never raises the alert. Past this point the parameters
			// split into two parts and two integers.
			if (ParameterValidation(aAlertRow).Length > 0)
			{
                return false;
			}

            // Format is "<procedure>, <systolic>/<diastolic>", for example "NM_Stress, 200/100".
            string[] parameter = aAlertRow.alert_parameters.Split(',');

            //Test params

		    string procedureCode = parameter[0].Trim();
            string[] bpParams = parameter[1].Split('/');
            int numerator = 0;
            int denominator = 0;

            // The results are not checked because ParameterValidation already confirmed both
            // values parse.
            int.TryParse(bpParams[0], out numerator);
            int.TryParse(bpParams[1], out denominator);

            bool bpIsHigh = IsHighBP(aStudyContainer, numerator, denominator);

			if (bpIsHigh && aStudyContainer.study != null && aStudyContainer.study.c_study != null && aStudyContainer.study.c_study_item != null)
			{
				 DataRow[] rows = aStudyContainer.study.c_study_item.Select();
				foreach (Study.c_study_itemRow itemRow in rows)
				{
				    // "*" matches every procedure. Otherwise the code must match exactly, case
				    // included.
				    if (itemRow.procedure_code.Equals(procedureCode) || procedureCode == "*")
				    {
				        // Only active study items count.
				        if (itemRow.active_flag == "Y" )
				        {
				            return true;
				        }
				    }
				}	
			}
			return false;
		}

		/// <summary>
		/// Determines whether the current visit has bp exceeding the input bp
		/// </summary>
		/// <param name="aStudyContainer">The current study container.</param>
		/// <returns>true if bp is high</returns>
		public static bool IsHighBP(StudyContainer aStudyContainer, int wBpNum, int wBpDen)
		{
			if (aStudyContainer != null && aStudyContainer.visit != null && aStudyContainer.visit.c_visit != null && aStudyContainer.visit.c_visit.Rows.Count > 0)
			{
				if (aStudyContainer.visit.c_visit[0].Isblood_pressure_systolicNull() == false && aStudyContainer.visit.c_visit[0].Isblood_pressure_diastolicNull() == false)
				{
					// Either reading strictly above its limit is enough. With 200/100, readings of
					// 201/90 or 150/101 are high, but 200/100 is not.
					if (wBpNum < aStudyContainer.visit.c_visit[0].blood_pressure_systolic || wBpDen <  aStudyContainer.visit.c_visit[0].blood_pressure_diastolic)
					{
						return true;
					}
				}
			}
			
			return false;
		}

        /// <summary>
        /// Parameter validation that occurs when an alert configuration is save in the system.
        /// </summary>
        /// <param name="aAlertRow">Contains the configured parameters and enable flag.</param>
        /// <returns>Blank if the alert parameter is valid</returns>
        public override string ParameterValidation(l_alert_configurationRow aAlertRow)
        {
            if (aAlertRow.Isalert_parametersNull())
            {
                return string.Format("({0}) required format is ", aAlertRow.alert_configuration_code) + GetParameterInfo();
            }
            string[] parameter = aAlertRow.alert_parameters.Split(',');
            // Exactly one comma is allowed, so a procedure code containing a comma cannot be
            // configured.
            if (parameter.Length != 2)
            {
                return string.Format("({0}) required format is ", aAlertRow.alert_configuration_code) + GetParameterInfo();
            }
            string[] bpParams = parameter[1].Split('/');
            if (bpParams.Length != 2)
            {
                return string.Format("({0}) required format for blood pressure is #/#, such as 200/100", aAlertRow.alert_configuration_code);
            }
            int numerator = 0;
            int denominator = 0;
            // int.TryParse accepts surrounding spaces, so "200 / 100" also passes.
            if (int.TryParse(bpParams[0], out numerator) == false || int.TryParse(bpParams[1], out denominator) == false)
            {
                return string.Format("({0}) required format for blood pressure is #/#, such as 200/100", aAlertRow.alert_configuration_code);
            }

            // Invalid codes are never cached, so they are checked against the lookup again on
            // every validation.
            if (mPreviousValidatedCode.Contains("ProcedureCode~~" + parameter[0].Trim()) == false)
            {
                ProcedureCode procedureCodes = DataStore.GetLookupDataSet<ProcedureCode>();

                if (parameter[0].Trim() == "*")
                {
                    // "*" is accepted without a lookup.
                    mPreviousValidatedCode.Add("ProcedureCode~~" + parameter[0].Trim(), "All Procedures");
                }
                else
                {
                    if (procedureCodes.l_procedure_code.FindByprocedure_code(parameter[0].Trim()) == null)
                    {
                        return string.Format("({0}) ", aAlertRow.alert_configuration_code) + "Procedure code is invalid - parameter format is " + GetParameterInfo();
                    }
                    mPreviousValidatedCode.Add("ProcedureCode~~" + parameter[0].Trim(), procedureCodes.l_procedure_code.FindByprocedure_code(parameter[0].Trim()).description);
                }
            }

            return "";
        }

        /// <summary>
        /// Returns the parameter descriptions and examples to be shown in the alert config screen
        /// </summary>
        /// <returns></returns>
        public override string GetParameterInfo()
        {
            return "<ProcedureCode>, <HighBP: Systolic_Value/Diastolic_Value>   For example, \"NM_Stress, 200/100\".  If ProcedureCode is *, then the alert applies to all procedures.";
        }
    }
}
