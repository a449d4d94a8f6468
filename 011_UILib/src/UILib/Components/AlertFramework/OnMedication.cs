/*
 * Raises the alert when any non-archived medication of the patient has a name containing one of
 * the configured drug texts. alert_parameters lists the drug texts followed by a Y/N contrast
 * flag, for example "warfarin, heparin, Y". Validation checks only the entry count and the flag.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WCFClient.ServiceReference;
using static WCFClient.ServiceReference.AlertConfiguration;

namespace UILib.Components.AlertFramework
    {
    class OnMedication : AlertBase
        {
        public override bool Execute ( StudyContainer aStudyContainer, Control aContentBase, l_alert_configurationRow aAlertRow )
            {
            if ( ParameterValidation ( aAlertRow ).Length > 0 )
                return false;
            string [] sArr = aAlertRow.alert_parameters.Split ( new char [ ] { ',' } , StringSplitOptions.RemoveEmptyEntries );
            // With Y, the alert is limited to studies that need contrast.
            if ( sArr[sArr.Length-1].Trim().ToUpper().Equals("Y") && !HasStudyRequiringContrast (aStudyContainer) )
                {
                return false;
                }
            if ( aStudyContainer.patient != null && aStudyContainer.patient.c_patient_medication != null )
                {
                // Rows whose archive_status is Y are filtered out; null or any other value is
                // kept.
                DataRow[] rows = aStudyContainer.patient.c_patient_medication.Select ("archive_status IS NULL OR archive_status <> 'Y'");

                foreach ( DataRow dSelectRow in rows )
                    {
                    WCFClient.ServiceReference.Patient.c_patient_medicationRow patmRow = (WCFClient.ServiceReference.Patient.c_patient_medicationRow)dSelectRow;
                    // Each entry before the last is a drug text; the last entry is the flag.
                    for ( int i = 0 ; i < sArr.Length - 1 ; i++ )
                        {
                        string sDrugName = sArr [ i ];
                        // This is a lower-cased substring test: "warfarin" matches a drug_name of
                        // "Warfarin Sodium 5 mg", and the first match returns.
                        if ( patmRow.drug_name.ToLower().Contains ( sDrugName.Trim().ToLower () ))
                            {
                            return true;
                            }
                        }
                    }
                }
            return false;
            }

        public override string ParameterValidation ( l_alert_configurationRow aAlertRow )
            {
            // At least one drug text and the flag are needed, so fewer than two non-empty entries
            // is an error.
            if ( aAlertRow.Isalert_parametersNull () || aAlertRow.alert_parameters.Split ( new char [ ] { ',' } , StringSplitOptions.RemoveEmptyEntries ).Length < 2 )
                return String.Format ( "({0}) requireds the alert paramenter: " , aAlertRow.alert_configuration_code ) + GetParameterInfo ();
            string [] sArr = aAlertRow.alert_parameters.Split ( new char [ ] { ',' } , StringSplitOptions.RemoveEmptyEntries );

            // Drug texts are not checked against any lookup; only the flag must be Y or N.
            string slast = sArr [ sArr.Length - 1 ].ToUpper ().Trim ();
            if ( slast != "Y" && slast != "N" )
                return String.Format ( "({0}) " , aAlertRow.alert_configuration_code ) + " the last parameter 'contrast_procedure_flag' must be either Y or N";
            return "";
            }
        public override string  GetParameterInfo ()
            {
            return "DrugName (for more than one seperate them by commas), contrast_procedure_flag" +
                "     If contrast_procedure_flag is 'Y', then the alert only fires for procedures requiring contrast.";
            }
        private static System.Collections.Hashtable mPreviousValidatedCode = new System.Collections.Hashtable ();
        }
    }
