/*
 * Raises the alert when the patient has a non-archived medication whose name contains the
 * configured drug text and also has a problem whose indication description contains the configured
 * problem text. alert_parameters must be exactly "ProblemText, DrugName, Y|N", for example
 * "hypertension, metoprolol, N". Medications are checked first, and the indication lookup is made
 * only when a drug matched.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WCFClient;
using WCFClient.ServiceReference;
using static WCFClient.ServiceReference.AlertConfiguration;

namespace UILib.Components.AlertFramework
    {
    class IndicationAndMedication : AlertBase
        {
        /// <summary>
        /// Holds the alert row from the most recent Execute call.
        /// </summary>
        private l_alert_configurationRow mAlertRow;
        public override bool Execute ( StudyContainer aStudyContainer, Control aContentBase, l_alert_configurationRow aAlertRow )
            {
            mAlertRow = aAlertRow;
            // An invalid configuration turns the alert off without any message.
            if ( ParameterValidation ( aAlertRow ).Length > 0 )
                return false;
            string [] sArr = aAlertRow.alert_parameters.Split ( new char [ ] { ',' } , StringSplitOptions.RemoveEmptyEntries );
            if ( sArr [ sArr.Length - 1 ].Trim ().ToUpper ().Equals ( "Y" ) && !HasStudyRequiringContrast (aStudyContainer) )
                {
                return false;
                }
            WCFClient.ServiceReference.Patient.c_patientRow dr = ( aStudyContainer.patient != null && aStudyContainer.patient.c_patient != null && aStudyContainer.patient.c_patient.Rows.Count > 0 ) ? aStudyContainer.patient.c_patient [ 0 ] : null;

            // This split keeps empty entries, as ParameterValidation's count of exactly three
            // does, so index 0 is the problem text and index 1 is the drug text.
            string [] problems_and_medications = aAlertRow.alert_parameters.Split ( ',' );
            string pdescription = problems_and_medications [ 0 ].Trim ().ToLower ();
            string mdescription = problems_and_medications [ 1 ].Trim ().ToLower ();

            bool bShowAlert = false;
            if ( aStudyContainer.patient != null && aStudyContainer.patient.c_patient_medication != null )
                {
                // The filter keeps rows whose archive_status is null or anything other than Y, so
                // archived medications never match.
                DataRow [] rows = aStudyContainer.patient.c_patient_medication.Select ( "archive_status IS NULL OR archive_status <> 'Y'");

                foreach ( DataRow dr_study in rows )
                    {
                    WCFClient.ServiceReference.Patient.c_patient_medicationRow patm_row = (WCFClient.ServiceReference.Patient.c_patient_medicationRow) dr_study;
                    // Matching is a lower-cased substring test: with "metoprolol", a drug_name of
                    // "Metoprolol Tartrate" matches.
                    if ( patm_row.drug_name.ToLower ().Contains ( mdescription ) )
                        {
                        bShowAlert = true;
                        break;
                        }
                    }
                }
            if ( !bShowAlert )
                {
                return bShowAlert;
                }
            if ( aStudyContainer.patient == null || aStudyContainer.patient.c_patient_problem_list == null )
                {
                return false;
                }
            

            // All problem keys are resolved in one FindIcdByIds call, and the descriptions of the
            // returned indication rows are searched for the problem text.
            var icdIds =  aStudyContainer.patient.c_patient_problem_list.Select ( a => a.indication_key ).ToArray ();
            DataContainer dc = DataStore.FindIcdByIds ( icdIds);

            Indication iData = (Indication) dc.Data;

            foreach ( Indication.l_indicationRow oIndicationRow in iData.l_indication )
                {
                // The problem text is also matched as a lower-cased substring, so "hypertension"
                // matches "Essential hypertension".
                if ( oIndicationRow.description.ToLower ().Contains ( pdescription ) )
                    return true;
                }
            
            return false;
            }

        public override string ParameterValidation ( l_alert_configurationRow aAlertRow )
            {
            if ( aAlertRow.Isalert_parametersNull () )
                return String.Format ( "({0}) required format is ", aAlertRow.alert_configuration_code ) + GetParameterInfo ();
            string [] parm_arr = aAlertRow.alert_parameters.Split ( ',' );

            // Empty entries count in this test, so both "a,b" and "a,b,c,N" fail it.
            if ( parm_arr.Length != 3 )
                {
                return String.Format ( "({0}) required format is ", aAlertRow.alert_configuration_code ) + GetParameterInfo ();
                }
            string [] sArr = aAlertRow.alert_parameters.Split ( new char [ ] { ',' } , StringSplitOptions.RemoveEmptyEntries );
            // The flag comes from the last non-empty entry, so "a,b,Y" reads Y.
            string slast = sArr [ sArr.Length - 1 ].ToUpper ().Trim ();
            if ( slast != "Y" && slast != "N" )
                return String.Format ( "({0}) " , aAlertRow.alert_configuration_code ) + " the last parameter 'contrast_procedure_flag' must be either Y or N";

            return "";
            }
        public bool IsConfigurable ()
            {
            return true;
            }

        /// <summary>
        /// Returns the expected parameter layout, which ParameterValidation adds to its messages.
        /// </summary>
        public string GetParameterInfo ()
            {
            return "<ProblemText>, <DrugName>, <contrast_procedure_flag>";
            
            }
        private static System.Collections.Hashtable mPreviousValidatedCode = new System.Collections.Hashtable ();
        }
    }
