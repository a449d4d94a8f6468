/*
 * Raises an alert when a patient has lab orders that are still Requested or In Progress, and
 * builds the alert text naming them. Execute collects one lookup row per saved order: the lab test
 * row for its code, or, when the order has no test code, the lookup row of its first observation.
 * It then suppresses the alert for studies in closing statuses and when the parent form reports
 * LabworkPendingWL as its previous worklist, and records the patient's language and the first
 * visit key. GetDefaultDescription reads that list and those two fields, so it must run after a
 * true Execute on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Configuration;
using System.Data;
using WCFClient;
using WCFClient.ServiceReference;
using static WCFClient.ServiceReference.AlertConfiguration;
using static WCFClient.ServiceReference.Patient;
using UILib.Helpers;

namespace UILib.Components.AlertFramework
{
    internal class LabOrderWithEmptyValue : AlertBase
    {
        public override bool IsACustomDescriptionAllowed()
        {
            return false;
        }

        /// <summary>
        /// Holds lab test rows and lab observation rows together; GetDefaultDescription reads the
        /// "description" column and the first primary key column of each, whichever table it came
        /// from.
        /// </summary>
        private List<DataRow> mLabTestsMissingResults = new List<DataRow>();
        /// <summary>
        /// Starts as "en" and is only overwritten when a patient has a language code, so a later
        /// call keeps the value from an earlier patient.
        /// </summary>
        private string mLangCode = "en";
        private string mVisitKey;

        public override bool Execute(StudyContainer aStudyContainer, Control aContentBase, l_alert_configurationRow aAlertRow)
        {
            LabTest testLookup = null;
            LabObservation obsLookup = null;
            // Reset on each call so rows from a previous run don't appear in this result.
            mLabTestsMissingResults = new List<DataRow>();
            if (aStudyContainer.patient != null && aStudyContainer.patient.c_patient_lab_order != null && aStudyContainer.patient.c_patient_lab_observation != null)
            {
                // Makes the Select filter below compare strings without regard to case, so an
                // order_status of "requested" also matches.
                aStudyContainer.patient.c_patient_lab_order.CaseSensitive = false;
                foreach (c_patient_lab_orderRow labOrderRow in aStudyContainer.patient.c_patient_lab_order.Select("order_status in ('Requested','In Progress')"))
                {
                    // Rows added since the table's changes were last accepted are skipped.
                    if (labOrderRow.RowState != DataRowState.Added)
                    {
                        // Both lookups are fetched once per call, and only when a qualifying order
                        // exists.
                        if (testLookup == null || obsLookup == null)
                        {
                            testLookup = DataStore.GetLookupDataSet<LabTest>();
                            obsLookup = DataStore.GetLookupDataSet<LabObservation>();
                        }
                        // A null or whitespace-only test code means the order is described by its
                        // observations instead.
                        if (labOrderRow.Islab_test_codeNull() || labOrderRow.lab_test_code.Trim().Length == 0)
                        {
                            // An order with neither a test code nor observations contributes
                            // nothing.
                            if (labOrderRow.Getc_patient_lab_observationRows().Length > 0)
                            {
                            	// Just using default observation that is there for additional information
                                WCFClient.ServiceReference.LabObservation.l_lab_observationRow row = obsLookup.l_lab_observation.FindBylab_observation_code(labOrderRow.Getc_patient_lab_observationRows()[0].lab_observation_code);
                                // Codes missing from the lookup are skipped, so the text lists
                                // only known observations.
                                if (row != null)
                                {
                                    mLabTestsMissingResults.Add(row);
                                }
                            }
                        }
                        else
                        {
                            WCFClient.ServiceReference.LabTest.l_lab_testRow row = testLookup.l_lab_test.FindBylab_test_code(labOrderRow.lab_test_code);
                            // Unknown test codes are skipped the same way.
                            if (row != null)
                            {
                                mLabTestsMissingResults.Add(row);
                            }
                        }
                        
                    }
                }
            }

            // With nothing collected, returns false without reading the study, form or visit.
            if (mLabTestsMissingResults.Count > 0)
            {
                if (aStudyContainer.study != null && aStudyContainer.study.c_study.Count > 0)
                {
                    // Matching is by substring on lowercased names, e.g. a status_code of "BILLED"
                    // becomes "billed" and matches StatusTypesStatus.BILLED.
                    string currentStatus = aStudyContainer.study.PrimaryRow.status_code.ToLower();
                    if (   currentStatus.Contains(StatusTypesStatus.FORCANCEL.ToString().ToLower())
                        || currentStatus.Contains(StatusTypesStatus.COMPLETED.ToString().ToLower())
                        || currentStatus.Contains(StatusTypesStatus.CANCELLED.ToString().ToLower())
                        || currentStatus.Contains(StatusTypesStatus.NOCHARGE.ToString().ToLower())
                        || currentStatus.Contains(StatusTypesStatus.BILLED.ToString().ToLower())
                        || currentStatus.Contains(StatusTypesStatus.NOSHOW.ToString().ToLower())
                        || currentStatus.Contains(StatusTypesStatus.EARLYCAN.ToString().ToLower())
                        || currentStatus.Contains(StatusTypesStatus.REPRINT.ToString().ToLower())
                        )
                    {
                        return false;
                    }
                }

                //If this is a worklist already, don't show the alert
                Control form = CtrHelper.FindParentForm(CtrHelper.GetContentBase(aContentBase));
                // Found by reflection, so the parent form must expose a public GetPrevWLName
                // method taking no arguments; a non-string result becomes null and the alert goes
                // on.
                string worklistname = form.GetType().GetMethod("GetPrevWLName").Invoke(form, null) as string;
                if ("LabworkPendingWL".Equals(worklistname))
                {
                    return false;
                }

                // this is an actual problem - get MedlinePlus lang code
                c_patientRow patientRow = aStudyContainer.patient.c_patient[0];
                if (!patientRow.Isprimary_language_codeNull())
                {
                    // Lowercased because it is placed as-is into the language parameter of each
                    // link.
                    mLangCode = patientRow.primary_language_code.ToLower();
                }
                
                // create the worklist tag - grab the first visit
                mVisitKey = aStudyContainer.visit.c_visit[0].visit_key.ToString();

                // Only this path sets mVisitKey, which GetDefaultDescription puts into every link.
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Joins the collected rows into an English list: three rows A, B, C give 'A', 'B' and 'C',
        /// two give 'A' and 'B', one gives just 'A'.
        /// </summary>
        public override string GetDefaultDescription()
        {
            string baseURL = Config.MUMedlinePlusConnectBaseUrl.CurrentValue;
            string searchTerm = Config.MUMedlinePlusConnectLabSearch.CurrentValue;
            string formatDescription = "";
            for (int headerCounter = 0; headerCounter < mLabTestsMissingResults.Count; headerCounter++)
            {
                DataRow row = mLabTestsMissingResults[headerCounter];
                // The separator comes before the item: " and " before the last of two or more, ",
                // " before any other item after the first.
                if (headerCounter > 0 && headerCounter == mLabTestsMissingResults.Count - 1)
                {
                    formatDescription += " and ";
                }
                else if (headerCounter > 0)
                {
                    formatDescription += ", ";
                }

                //populate the MedlinePlus worklist link details
                if (Config.MUMedlinePlusConnectEnabled.CurrentValue == "N")
                {
                    // Only the exact value "N" turns links off; any other value, including an
                    // empty one, produces links.
                    formatDescription += string.Format("'{0}'", row["description"]);
                }
                else
                {
                    // Builds baseURL?searchTerm&mainSearchCriteria.v.c=<the row's first primary
                    // key value>&informationRecipient.languageCode.c=<mLangCode>.
                    String url = string.Format(baseURL + "?{0}&{1}&{2}", searchTerm, ("mainSearchCriteria.v.c=" + row[row.Table.PrimaryKey[0]].ToString()), ("informationRecipient.languageCode.c=" + mLangCode.ToString()));
                    // The href joins "#MUProvidedEducation", the visit key, "#" and the URL, so
                    // the visit key and URL travel together in one link target.
                    formatDescription += string.Format("'<a href='#MUProvidedEducation{0}#{1}'>{2}</a>'", mVisitKey, url, row["description"]);
                }
            }
            // A single row gets singular wording; any other count, zero included, gets the plural
            // sentence.
            if (mLabTestsMissingResults.Count == 1)
            {
                return string.Format("The lab test {0} is not complete.", formatDescription); 
            }
            return string.Format("The lab tests {0} have not been completed.", formatDescription);
        }
    }
}
