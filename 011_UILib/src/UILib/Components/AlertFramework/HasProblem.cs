/*
 * Raises the alert when the patient has an active problem whose indication code matches one of the
 * configured codes. alert_parameters holds pairs of a coding scheme and a code, followed by a Y/N
 * contrast flag. ParameterValidation resolves each pair to an indication key through IcdCodeHelper
 * and caches the pair in a static table. Execute reruns that validation and applies the contrast
 * gate. It then loads the indications for all of the patient's problem keys in one call and
 * compares their codes.
 */
using System;
using UILib.Helpers;
using WCFClient.ServiceReference;
using static WCFClient.ServiceReference.AlertConfiguration;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using WCFClient;

namespace UILib.Components.AlertFramework
    {
    class HasProblem : AlertBase
        {
        public override bool Execute ( StudyContainer aStudyContainer, Control aContentBase, l_alert_configurationRow aAlertRow )
            {
            // Any validation message turns the alert off instead of raising an error.
            if ( ParameterValidation ( aAlertRow ).Length > 0 )
                return false;

            string [] sArr = aAlertRow.alert_parameters.Split ( new char [ ] { ',' } , StringSplitOptions.RemoveEmptyEntries );
            if ( sArr [ sArr.Length - 1 ].ToUpper ().Trim ().Equals ( "Y" ) && !HasStudyRequiringContrast ( aStudyContainer ) )
                {
                return false;
                }

            if ( aStudyContainer.patient != null && aStudyContainer.patient.c_patient_problem_list != null )
                {
                // Keys from every problem row are gathered for a single FindIcdByIds call, and the
                // loop below reads codes from the Indication data it returns.
                var icdIds = aStudyContainer.patient.c_patient_problem_list.Select(a => a.indication_key).ToArray();
                DataContainer dc = DataStore.FindIcdByIds ( icdIds);

                Indication iData = (Indication) dc.Data;
                DataRow[] problemRows = aStudyContainer.patient.c_patient_problem_list.Select ();

                foreach ( var problemRow in problemRows )
                    {
                    WCFClient.ServiceReference.Patient.c_patient_problem_listRow wProblemRow = (WCFClient.ServiceReference.Patient.c_patient_problem_listRow) problemRow;
                    // The entries before the last come in pairs of a coding scheme and a problem
                    // code, as in "ICD10, I10, ICD10, E11, N"; the code of each pair is compared.
                    for ( int i = 1 ; i < sArr.Length - 1 ; i+=2 )
                        {
                        string scode = sArr [ i ];
                        Indication.InitIndicationByKey ( iData , wProblemRow.indication_key );
                        string problemCode = iData.l_indication
                            .Where(a => a.indication_key == wProblemRow.indication_key)
                            .FirstOrDefault().indication_code;

                        // The comparison ignores case under the current culture, so with "ICD10,
                        // I10, N" an active problem coded "i10" fires the alert.
                        if ( wProblemRow.status == "Active" && problemCode.Equals ( scode.Trim (), StringComparison.CurrentCultureIgnoreCase ) )
                            return true;
                        }
                    }
                }
            return false;
            }

        public override string ParameterValidation ( l_alert_configurationRow aAlertRow )
            {
            // With fewer than two entries there is no code to check, so the message includes the
            // expected format.
            if ( aAlertRow.Isalert_parametersNull () || aAlertRow.alert_parameters.Split ( new char [ ] { ',' } , StringSplitOptions.RemoveEmptyEntries ).Length < 2 )
                return String.Format ( "({0}) requires the alert parameter: " , aAlertRow.alert_configuration_code ) + GetParameterInfo ();
            string [] sArr = aAlertRow.alert_parameters.Split ( new char [ ] { ',' } , StringSplitOptions.RemoveEmptyEntries );

            // Validation reads entries in pairs as a coding scheme and then a code, as in "ICD10,
            // I10, Y", as Execute does.
            for ( int i = 0 ; i < sArr.Length - 1 ; i+=2 )
                {
                string scheme = sArr[i].Trim();
                string pcode = sArr [ i+1 ].Trim ();

                // The cache key joins the scheme and the code, so the same code under two schemes
                // is validated separately; a pair already seen skips the lookup.
                if ( !mPreviousValidatedCode.Contains ( "CodingScheme~~" + scheme + "~~ProblemCode~~" + pcode.Trim() ) )
                    {
                    int iIndicationKey = IcdCodeHelper.FindIcdCodeIdByNameAndScheme ( pcode, scheme );
                    // A key of 0 is taken to mean that this scheme and code did not resolve.
                    if ( iIndicationKey == 0 )
                        {
                        return String.Format ( "({0}) " , aAlertRow.alert_configuration_code ) + "problem code plus coding scheme is invalid";
                        }
                    string description = WCFClient.DataStore.FindIcdDescriptionById ( iIndicationKey );

                    // The description is stored as the value, but only the key is read back in
                    // this class.
                    mPreviousValidatedCode.Add ( "CodingScheme~~" + scheme + "~~ProblemCode~~" + pcode, description );
                    }
                }
            // A trailing flag ends the pair loop just before it: "ICD10, I10, Y" checks one pair
            // at index 0 and then reads "Y" here.
            string slast = sArr [ sArr.Length - 1 ].ToUpper ().Trim ();
            if ( slast != "Y" && slast != "N" )
                return String.Format ( "({0}) " , aAlertRow.alert_configuration_code ) + " the last parameter 'contrast_procedure_flag' must be either Y or N";

            return "";
            }
        public override string GetParameterInfo ()
            {
            return "CodingScheme, ProblemCode (for more than one seperate the pairs by commas), contrast_procedure_flag" +
                "     If contrast_procedure_flag is 'Y', then the alert only fires for procedures requiring contrast.";
            }

        private static System.Collections.Hashtable mPreviousValidatedCode = new System.Collections.Hashtable ();
        }
    }
