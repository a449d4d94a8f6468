/*
 * Raises the alert when the patient has an active drug allergy whose type code is one of the
 * configured codes. alert_parameters lists one or more allergy codes followed by a Y/N contrast
 * flag, for example "PCN, SULFA, Y". Execute runs ParameterValidation first and does nothing if it
 * returns any message. Validation checks each code against the allergy lookup once per process and
 * records it in a static table that all instances share.
 */
using System;
using WCFClient.ServiceReference;
using static WCFClient.ServiceReference.AlertConfiguration;
using System.Windows.Forms;
using System.Data;
using WCFClient;

namespace UILib.Components.AlertFramework
    {
    class HasAllergy : AlertBase
        {
        public override bool Execute ( StudyContainer aStudyContainer, Control aContentBase, l_alert_configurationRow aAlertRow )
            {
            if ( ParameterValidation ( aAlertRow ).Length > 0 )
                return false;
            // With the example above, sArr is ["PCN", " SULFA", " Y"]; empty entries from doubled
            // commas are dropped, so the indexes count only non-empty entries.
            string [] sArr = aAlertRow.alert_parameters.Split ( new char [ ] { ',' } , StringSplitOptions.RemoveEmptyEntries );

            string sLast = sArr[sArr.Length-1].ToUpper().Trim();
            // A Y flag limits the alert to studies that need contrast, checked through the
            // inherited HasStudyRequiringContrast; with N this gate is skipped.
            if ( sLast.Equals ("Y") && !HasStudyRequiringContrast (aStudyContainer) )
                {
                return false;
                }
            if ( aStudyContainer.patient != null && aStudyContainer.patient.c_patient_drug_allergy != null )
                {
                DataRow [] rows = aStudyContainer.patient.c_patient_drug_allergy.Select ();
                foreach ( DataRow dal in rows )
                    {
                    WCFClient.ServiceReference.Patient.c_patient_drug_allergyRow patmRow = (WCFClient.ServiceReference.Patient.c_patient_drug_allergyRow) dal;
                    // The loop stops before the last entry because that entry is the contrast
                    // flag, not a code.
                    for ( int i = 0 ; i < sArr.Length - 1 ; i++ )
                        {
                        string scode = sArr [ i ];
                        // Codes are trimmed and compared without regard to case, so "pcn" matches
                        // "PCN"; rows whose status is not exactly "Active" never match.
                        if ( patmRow.status == "Active" && patmRow.drug_allergy_type_code.Equals ( scode.Trim () , StringComparison.CurrentCultureIgnoreCase ) )
                            return true;
                        }
                    }
                }     
            return false;
            }

        public override string ParameterValidation ( l_alert_configurationRow aAlertRow )
            {
            // Fewer than two non-empty entries leaves no room for both a code and the flag, so the
            // message includes the expected format.
            if ( aAlertRow.Isalert_parametersNull () || aAlertRow.alert_parameters.Split ( new char [ ] { ',' } , StringSplitOptions.RemoveEmptyEntries ).Length < 2 )
                return String.Format ( "({0}) requireds the alert paramenter: " , aAlertRow.alert_configuration_code ) + GetParameterInfo ();
            string [] sArr = aAlertRow.alert_parameters.Split ( new char [ ] { ',' } , StringSplitOptions.RemoveEmptyEntries );
            for ( int i = 0 ; i < sArr.Length - 1 ; i++ )
                {
                string code = sArr [ i ];
                // A code already found valid skips the lookup for the life of the process, and
                // this Contains check also keeps Hashtable.Add from throwing on a duplicate key.
                if ( !mPreviousValidatedCode.Contains ( "AllergyCode~~" + code.Trim () ) )
                    {
                    WCFClient.ServiceReference.Allergy lallergy = WCFClient.DataStoreBase.GetLookupDataSet<WCFClient.ServiceReference.Allergy>();
                    if ( lallergy.l_allergy.FindByallergy_code ( code.Trim() ) == null )
                        {
                        return string.Format ( "({0}) " , aAlertRow.alert_configuration_code ) + "allergy code is invalid";
                        }
                    // The description is looked up with the trimmed code, as in the check above.
                    mPreviousValidatedCode.Add ( "AllergyCode~~" + code.Trim (), lallergy.l_allergy.FindByallergy_code ( code.Trim () ).description );
                    }
                }
            string slast = sArr [ sArr.Length - 1 ].ToUpper ().Trim ();
            if ( slast != "Y" && slast != "N" )
                return String.Format ( "({0}) " , aAlertRow.alert_configuration_code ) + " the last parameter 'contrast_procedure_flag' must be either Y or N";
            return "";
            }
        public override string GetParameterInfo ()
            {
            return "AllergyCode (for more than one seperate them by commas), contrast_procedure_flag" +
           "       If contrast_procedure_flag is 'Y', then the alert only fires for procedures requiring contrast.";
            }
        private static System.Collections.Hashtable mPreviousValidatedCode = new System.Collections.Hashtable ();
        }
    }
