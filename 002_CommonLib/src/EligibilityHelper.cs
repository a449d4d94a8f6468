/*
 * Builds insurance eligibility request rows for a visit, and checks whether a patient insurance
 * has enough data to be checked at all. PopulateEligiblityRequest reads the study container and
 * the lookup DataSets held in the instance fields. It picks a processing engine and payer, and
 * resolves the requesting site and practice through GetCurrentSite, GetCurrentPractice and
 * GetElitibleConfig. It derives a service type per certification through
 * SetServiceTypeAndTaxonomyCode and the rule matcher GetServiceTypeFromRules, then adds one
 * c_eligibility_request row per chosen service type. EligibilityRequestToString and
 * IsSameRequestString turn request rows into signatures that can be compared. The lookup fields
 * must be filled before the instance methods run, and the static one-time engine override is
 * shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;


namespace CommonLib
{
    public class EligibilityHelper
    {
        /// <summary>
        /// Lookup DataSets read by the instance methods. They are never assigned inside this class,
        /// so the caller fills them before calling PopulateEligiblityRequest or HasSufficientInfo.
        /// Each must hold the table the code selects from, such as l_eligible_payer,
        /// l_availity_payer, l_carrier, l_modality, l_procedure_code, l_modality_type,
        /// l_insurance_service_type, l_eligible_config, l_site, l_patient_relation and the
        /// l_insurance_service_type_rule tables. A missing table makes the Select calls on it fail.
        /// </summary>
        public DataSet mEligiblePayers;
        public DataSet mAvailityPayers;
        public DataSet mCarrierDS;
        public DataSet mModalityDS;
        public DataSet mProcedureCodeDS;
        public DataSet mModalityTypeDS;
        public DataSet mInsuranceServiceTypeDS;
        /// <summary>
        /// GetElitibleConfig may add a default row to this DataSet's l_eligible_config table when
        /// no active configuration matches, so the table can grow across calls.
        /// </summary>
        public DataSet mEligibilityConfigDS;
        public DataSet mOrganizationDS;
        public DataSet mPatientRelationDS;
        public DataSet mInsuranceServiceTypeRulesDS;

        /// <summary>
        /// Returns true only when the visit insurance row has a non-blank
        /// eligibility_request_group_key and the c_eligibility_request_group table in the same
        /// DataSet holds a row with that key and display_order 0. The key is put into the filter
        /// unquoted, so it is expected to be numeric.
        /// </summary>
        public static bool HasEligiblityRequestKey(DataRow visitInsRow)
        {
            // this is used to determine if we have a request from the first batch of requests after the op note or Visit Schedule configuration.
            if ((visitInsRow["eligibility_request_group_key"].ToString().Length > 0) &&
                (visitInsRow.Table.DataSet.Tables["c_eligibility_request_group"].Select("display_order = 0 and eligibility_request_group_key = " + visitInsRow["eligibility_request_group_key"].ToString()).Length != 0))
                return true;
            else
                return false;

        }

        /// <summary>
        /// Returns eligibility_request_key from the display_order 0 group row for this visit
        /// insurance. Indexing [0] throws when no such row exists, so callers check
        /// HasEligiblityRequestKey first.
        /// </summary>
        public static int GetEligiblityRequestKey(DataRow visitInsRow)
        {
            // this is used to determine if we have a request from the first batch of requests after the op note or Visit Schedule configuration.
            return (int)visitInsRow.Table.DataSet.Tables["c_eligibility_request_group"].Select("display_order = 0 and eligibility_request_group_key = " + visitInsRow["eligibility_request_group_key"].ToString())[0]["eligibility_request_key"];
        }

        /// <summary>
        /// Builds a flat signature of one request row so that two requests can be compared as
        /// strings with IsSameRequestString. The signature starts with the hash code of sc and
        /// "~~". Each column that is kept then adds "~~" and its trimmed value. For example, with
        /// sc hashing to 123 and kept columns carrier_code = ABC and insurance_service_type_code =
        /// 30, the result is "123~~~~ABC~~\t30\t".
        /// </summary>
        public static string EligibilityRequestToString(DataRow wReq, DataTable wEligibilityRequestDt, object sc)
        {

            System.Text.StringBuilder Result = new System.Text.StringBuilder();
            // The prefix ties the signature to the object passed as sc, so signatures built for
            // objects with different hash codes do not compare equal.
            Result.Append (sc.GetHashCode().ToString()+"~~");

            foreach (DataColumn W in wEligibilityRequestDt.Columns)
            {
                // Columns whose names start with an upper-case letter are left out, along with the
                // audit, timestamp, flag and key columns named here. This drops the
                // Patient_insurance_key and Visit_key helper columns that
                // PopulateEligiblityRequest adds, so requests that differ only in those columns
                // produce the same signature.
                if ((!char.IsUpper(W.ColumnName[0])) & 
                    (!W.ColumnName.Equals("last_updated")) & 
                    (!W.ColumnName.Equals("last_updated_by_user_id")) & 
                    (!W.ColumnName.Equals("in_progress_timestamp")) &
                    (!W.ColumnName.Equals("limit_to_single_service_type_flag")) & 
                    (W.ColumnName != "eligibility_request_key")
                    & !W.ColumnName.Equals("last_patients_insurance_change")
                    & !W.ColumnName.Equals("root_eligibility_request_key"))
                {

                    if (W.ColumnName.Equals("eligibility_request_key") && wReq.Table.DataSet.ExtendedProperties.Contains("visitInsRow") && EligibilityHelper.HasEligiblityRequestKey((DataRow)wReq.Table.DataSet.ExtendedProperties["visitInsRow"]) )

                        Result.Append("~~");

                    else
                    {
                        Result.Append("~~");
                        // The service type value is wrapped in tabs so IsSameRequestString can
                        // find it by the exact pattern "~~\t<code>\t~~" without matching the same
                        // text inside another column.
                        if (W.ColumnName == "insurance_service_type_code")
                        {
                            Result.Append("\t");
                            Result.Append(wReq[W.ColumnName].ToString().Trim());
                            Result.Append("\t");
                        }
                        else
                        {
                            Result.Append(wReq[W.ColumnName].ToString().Trim());
                        }
                    }
                }
            }

            return Result.ToString();
        }

        /// <summary>
        /// Compares two request signatures ignoring case under the current culture. When they
        /// differ, it lets a "*" service type in one signature stand for certain concrete codes in
        /// the other. For example, "...~~\t*\t~~..." matches the same string with "\t4\t" or
        /// "\t*4\t" in that position, and "\t*4\t" or "\t*62\t" match "\t4\t" or "\t62\t".
        /// </summary>
        public static bool IsSameRequestString(string aStrA, string aStrB)
        {
            if (aStrA.Equals(aStrB, StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }
            else
            {
                string wBillingCode = aStrA;
                string wAltCheckCode = aStrB;
                // The string holding the plain "*" wildcard becomes the one that is rewritten,
                // with aStrB checked first. When neither holds it, aStrA is the one rewritten, so
                // the "*4" and "*62" forms are only recognised on that side.
                if (aStrB.Contains("~~\t*\t~~"))
                {
                    wBillingCode = aStrB;
                    wAltCheckCode = aStrA;
                }

                // Each replacement rewrites every occurrence of the pattern and compares the whole
                // result, so all other columns must already agree. One wildcard form is tried at a
                // time, and the method stops at the first form that makes the strings equal.
                if (wBillingCode.Contains("~~\t*"))
                {
                    if (wBillingCode.Replace("~~\t*\t~~", "~~\t4\t~~").Equals(wAltCheckCode, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return true;
                    }
                    else if (wBillingCode.Replace("~~\t*\t~~", "~~\t*4\t~~").Equals(wAltCheckCode, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return true;
                    }
                    else if (wBillingCode.Replace("~~\t*4\t~~", "~~\t4\t~~").Equals(wAltCheckCode, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return true;
                    }
                    else if (wBillingCode.Replace("~~\t*62\t~~", "~~\t62\t~~").Equals(wAltCheckCode, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return true;
                    }
                }

                return false;
            }
        }


        /// <summary>
        /// Runs a DataTable.Select filter and returns the first row, or null when nothing matches.
        /// Callers build the filter text themselves and double any single quotes in literal values.
        /// </summary>
        public static DataRow SelectFirst(DataTable dt, string wFilter)
        {
            DataRow[] rows = dt.Select(wFilter);
            if (rows.Length > 0)
                return rows[0];
            else
                return null;
        }

        /// <summary>
        /// One candidate service type for a request, with an optional taxonomy code and the two
        /// display orders that decide which candidate sorts first when the list is sorted.
        /// </summary>
        public class ServiceTypeSelction : IComparable
        {
            /// <summary>
            /// Orders candidates by service type display order, then by rule display order, then by
            /// taxonomy code. The argument is cast to this type without a check, so the list must
            /// hold only ServiceTypeSelction instances.
            /// </summary>
            public int CompareTo(object obj)
            {
                int val = this.mServiceTypeDisplayOrder.CompareTo(((ServiceTypeSelction)obj).mServiceTypeDisplayOrder);
                            if (val == 0) 
                    {
                        val = this.mRuleDisplayOrder.CompareTo(((ServiceTypeSelction)obj).mRuleDisplayOrder);
                        // The taxonomy tie-break is applied only when this instance's taxonomy is
                        // non-null. It uses the culture-sensitive string CompareTo.
                        if (val == 0 && mTaxonomyCode != null)
                           val = this.mTaxonomyCode.CompareTo(((ServiceTypeSelction)obj).mTaxonomyCode);
                    }
                    return val;
            }

            public string mServiceType = "";
            public string mTaxonomyCode = "";
            /// <summary>
            /// Int32.MinValue is the default order, so an entry whose orders are never set sorts
            /// ahead of any entry with a real display order.
            /// </summary>
            public int mServiceTypeDisplayOrder = Int32.MinValue;
            public int mRuleDisplayOrder = Int32.MinValue;
        }

        /// <summary>
        /// Static, so one pending override is shared by every instance. The next
        /// PopulateEligiblityRequest call that reaches engine selection uses it in place of the
        /// configured first engine, then clears it, so it applies to a single request build.
        /// </summary>
        public static string mOneTimeAlternateProcessingEngine = "";

        /// <summary>
        /// Fills aEligibilityRequestDS.c_eligibility_request with one new row per service type
        /// needed for the given patient insurance and visit insurance. The row carries engine,
        /// member and dependent details, card text, requesting site and practice lists, and carrier
        /// codes. aVisitInsuranceRow is read without a null check from the key section on, so it
        /// must be supplied. The study container must hold Patient, Visit and visit data.
        /// </summary>
        public void PopulateEligiblityRequest(DataSet aEligibilityRequestDS, DataSetList aStudyContainer, DataRow aPatientIns, DataRow aVisitInsuranceRow, string aDefaultServiceTypeCodes, string aDefaultPracticeCode, string aDefaultSiteCode)
        {
            // this is just a naughty way to bypass runtimes when running inside the data tier.
            if (aStudyContainer == null)
                return;


            DataSet wStudyDS = null;
            if (aStudyContainer.Get("Study", "c_study") != null)
                wStudyDS = aStudyContainer.Get("Study", "c_study").DataSet;

            // Guard flag kept in the study DataSet's ExtendedProperties. wAmanIwasHere ends up
            // false only when this call adds the marker itself, and the finally block then removes
            // it. A nested call that finds the marker already present leaves it for the outer call
            // to remove.
            bool wAmanIwasHere = true;
            if (wStudyDS != null)
            {
                if (!wStudyDS.ExtendedProperties.Contains("InPopulateEligiblityRequest"))
                {
                    wAmanIwasHere = false;
                    wStudyDS.ExtendedProperties.Add("InPopulateEligiblityRequest", true);
                }
            }

            try
            {

                List<ServiceTypeSelction> wServiceTypes = new List<ServiceTypeSelction>();

                DataRow wPatientIns = aPatientIns;

                // The carrier code must match a row in mCarrierDS.l_carrier, because the lookup
                // below indexes [0] and throws when the carrier is unknown.
                string wCarrierCode = wPatientIns["carrier_code"].ToString();


                // The new row is filled here but not added to the table until the service-type
                // loop at the end. Earlier exceptions therefore leave the request table unchanged.
                DataRow wPatientRow = aEligibilityRequestDS.Tables["c_eligibility_request"].NewRow();


                DataRow wEligibleConfig;

                // GetElitibleConfig always returns a row, falling back to a default built from
                // system configuration, so later reads of group_npi and processing_engine need no
                // null check.
                wEligibleConfig = EligibilityHelper.GetElitibleConfig(aStudyContainer, mEligibilityConfigDS, mModalityDS, mOrganizationDS, aDefaultSiteCode, aDefaultPracticeCode, aPatientIns["carrier_code"].ToString());
                DataRow wCarrierRow = mCarrierDS.Tables["l_carrier"].Select("carrier_code = '" + wCarrierCode.ToString().Replace("'", "''") + "'")[0];

                string wPrimaryInsuranceCarrierCode = "";
                string wSecondaryInsuranceCarrierCode = "";

                DataRow[] wVisitInsurance = new DataRow[0];
                if (aVisitInsuranceRow != null)
                    wVisitInsurance = new DataRow[] { aVisitInsuranceRow };

                if (wVisitInsurance.Length > 0)
                {
                    // The visit insurance row is looked up again in the Patient container's
                    // c_patient_insurance by patient_insurance_key. Its carrier becomes
                    // primary_carrier_code, and its key selects the scanned insurance card
                    // documents.
                    wVisitInsurance = aStudyContainer.Get("Patient", "c_patient_insurance").Select("patient_insurance_key = " + wVisitInsurance[0]["patient_insurance_key"].ToString());
                    if (wVisitInsurance.Length > 0)
                    {
                        wPrimaryInsuranceCarrierCode = wVisitInsurance[0]["carrier_code"].ToString();
                    }

                    // Add the insurance cards
                    if (aStudyContainer.Get("ScanDocument", "c_patient_insurance_x_scan_document") != null)
                    {
                        // Front of card
                        DataRow[] mInsScanDocs = aStudyContainer.Get("ScanDocument", "c_patient_insurance_x_scan_document").Select("front_of_card_flag = 'Y' and patient_insurance_key = " + wVisitInsurance[0]["patient_insurance_key"].ToString(), "last_updated desc");
                        // Front and back card text is aggregated from the image recognition rows
                        // of every linked scan document page, newest documents first. Any row
                        // whose front_of_card_flag is not 'Y' counts as back of card.
                        System.Data.DataTable mScanDocPageImgRecogTable = aStudyContainer.Get("ScanDocument", "c_scan_document_page_image_recognition");
                        System.Text.StringBuilder wAggregateImageRec = new System.Text.StringBuilder();
                        foreach (DataRow wInsScanDocRow in mInsScanDocs)
                        {
                            foreach (DataRow wImageRecRow in mScanDocPageImgRecogTable.Select("scan_document_page_key = " + wInsScanDocRow["scan_document_page_key"].ToString()))
                            {
                                AppendImageRecText(wAggregateImageRec, wImageRecRow);
                            }
                        }
                        wPatientRow["front_of_card"] = wAggregateImageRec.ToString();

                        // Back of card
                        mInsScanDocs = aStudyContainer.Get("ScanDocument", "c_patient_insurance_x_scan_document").Select("front_of_card_flag <> 'Y' and patient_insurance_key = " + wVisitInsurance[0]["patient_insurance_key"].ToString(), "last_updated desc");
                        wAggregateImageRec = new System.Text.StringBuilder();
                        foreach (DataRow wInsScanDocRow in mInsScanDocs)
                        {
                            foreach (DataRow wImageRecRow in mScanDocPageImgRecogTable.Select("scan_document_page_key = " + wInsScanDocRow["scan_document_page_key"].ToString()))
                            {
                                AppendImageRecText(wAggregateImageRec, wImageRecRow);
                            }
                        }
                        wPatientRow["back_of_card"] = wAggregateImageRec.ToString();
                    }
                }

                // The visit's insurance links are ordered by sequence_id. When there are at least
                // two, the second link's patient insurance supplies secondary_carrier_code. With
                // one or none, the code stays empty.
                wVisitInsurance = (DataRow[])aStudyContainer.Get("Visit", "c_visit_x_patient_insurance").Select("", "sequence_id");
                if (wVisitInsurance.Length > 1)
                {
                    wVisitInsurance = aStudyContainer.Get("Patient", "c_patient_insurance").Select("patient_insurance_key = " + wVisitInsurance[1]["patient_insurance_key"].ToString());
                    if (wVisitInsurance.Length > 0)
                    {
                        wSecondaryInsuranceCarrierCode = wVisitInsurance[0]["carrier_code"].ToString();
                    }
                }

                // figure out what engine we should use.
                bool wIsEligiblePayer = wCarrierRow["eligibility_payer_id"] != System.DBNull.Value;
                bool wIsAvilityPayer = wCarrierRow["availity_payer_id"] != System.DBNull.Value;
                // processing_engine is a comma-separated preference list, and its first entry is
                // the desired engine. For example, with "Availity,Eligible" and a carrier that has
                // only eligibility_payer_id, the desired Availity check fails and the list
                // contains Availity but there is no Availity payer, so the engine becomes
                // "Eligible". With neither payer id, processing_engine is not set here.
                string wEngine = "Eligible,Availity";

                if (wEligibleConfig.Table.Columns.Contains("processing_engine"))
                    wEngine = wEligibleConfig["processing_engine"].ToString();
                // RemoveEmptyEntries plus [0] means a processing_engine value that is empty or
                // only commas throws here.
                string wDesiredEngine = wEngine.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[0];

                if (!string.IsNullOrEmpty(mOneTimeAlternateProcessingEngine))
                {
                    wDesiredEngine = mOneTimeAlternateProcessingEngine;
                    mOneTimeAlternateProcessingEngine = "";
                }

                // on one time alternat we just use the requested one.
                if (wDesiredEngine == "Eligible" && wIsEligiblePayer)
                {
                    wPatientRow["processing_engine"] = "Eligible";
                }
                else if (wDesiredEngine == "Availity" && wIsAvilityPayer)
                {
                    wPatientRow["processing_engine"] = "Availity";
                }
                else if (wEngine.Contains("Availity") && wIsAvilityPayer)
                {
                    wPatientRow["processing_engine"] = "Availity";
                }
                else if (wEngine.Contains("Eligible") && wIsEligiblePayer)
                {
                    wPatientRow["processing_engine"] = "Eligible";
                }
                // wBillingCodeLevel is true when the chosen engine's payer table marks this payer
                // with billing_code_level_eligibility_flag 'Y'. When it is false, the roll-up
                // below keeps only one service type. Any engine other than Availity uses the
                // Eligible payer id and the l_eligible_payer table.
                bool wBillingCodeLevel = false;
                string wPayerID = wCarrierRow["eligibility_payer_id"].ToString();
                // find the rules for this carrier.
                if (wPatientRow["processing_engine"].Equals("Availity"))
                {
                    wPayerID = wCarrierRow["availity_payer_id"].ToString();
                    wBillingCodeLevel = mAvailityPayers.Tables["l_availity_payer"].Select("availity_payer_id = '" + wPayerID.Replace("'", "''") + "' and billing_code_level_eligibility_flag = 'Y'").Length > 0;
                }
                else
                {
                    wBillingCodeLevel = mEligiblePayers.Tables["l_eligible_payer"].Select("eligible_payer_id = '" + wPayerID.Replace("'", "''") + "' and billing_code_level_eligibility_flag = 'Y'").Length > 0;
                }


                /* Add a row to the patients request for each unique service type code based on the results of the procedures and the codes.  The distinct codes can be used to avoid duplicate requests for
		             * identical codes.
		             */
                List<Tuple<DataRow, object, object, string>> wListOfProceduresAndScheduledModalityCodes = new List<Tuple<DataRow, object, object, string>>();

                #region loop entire study to see if there are certianationsn we need to account for.
                // Collects one tuple per active certification, holding the certification row,
                // procedure code, scheduled modality code and billing code. It writes the matched
                // service type and taxonomy onto each certification row and returns those rows, so
                // the single-service-type roll-up can overwrite them later.
                List<DataRow> wStudyItemCertificaitonList = EligibilityHelper.SetServiceTypeAndTaxonomyCode(aStudyContainer,
                                                                                                             wCarrierCode,
                                                                                                             wPayerID,
                                                                                                             wPatientRow,
                                                                                                             wListOfProceduresAndScheduledModalityCodes,
                                                                                                             mInsuranceServiceTypeRulesDS,
                                                                                                             mProcedureCodeDS,
                                                                                                             mModalityDS,
                                                                                                             mModalityTypeDS,
                                                                                                             mInsuranceServiceTypeDS);
                #endregion

                #region IF SchedulerProcedureStep is NOT Null the requesting site and practice is based on where its scheduled to be completed.  Otherwise the practice will be determined by the current environment and the visit schedule setting it was ordered from. (site on order and visit scheduled for site)
                // The current site and practice seed the lists. Each certification's scheduled
                // modality then adds its own site and that site's practice, without duplicates, so
                // a request spanning several sites lists them all.
                String wSchPratice = GetCurrentPractice(aStudyContainer, mModalityDS, mOrganizationDS, aDefaultPracticeCode);
                String wSchSite = GetCurrentSite(aStudyContainer, mModalityDS, aDefaultSiteCode);

                List<string> wSchedModalitySites = new List<string>();
                List<string> wModalityPractice = new List<string>();

                if (!string.IsNullOrWhiteSpace(wSchSite))
                    wSchedModalitySites.Add(wSchSite);
                if (!string.IsNullOrWhiteSpace(wSchPratice))
                    wModalityPractice.Add(wSchPratice);

                // get the lists of modality sites and practices
                List<string> wServiceCodes = new List<string>();

                foreach (Tuple<DataRow, object, object, string> wR in wListOfProceduresAndScheduledModalityCodes)
                {
                    DataRow wStudyItemRow = null;
                    // Certifications without a scheduled modality code, or whose code is not in
                    // l_modality, add no site or practice but still add their service type.
                    if (wR.Item3 != DBNull.Value && wR.Item3.ToString().Trim().Length > 0)
                        wStudyItemRow = EligibilityHelper.SelectFirst(mModalityDS.Tables["l_modality"], "modality_code = '" + wR.Item3.ToString().Replace("'", "''") + "'");

                    if (wStudyItemRow != null)
                    {
                        string wModSiteCode = wStudyItemRow["site_code"].ToString();
                        if (!string.IsNullOrWhiteSpace(wModSiteCode) && !wSchedModalitySites.Contains(wModSiteCode))
                            wSchedModalitySites.Add(wModSiteCode);

                        // A modality whose site is blank or missing from l_site adds no practice.
                        string wPracticeCode = EligibilityHelper.SelectFirst(mOrganizationDS.Tables["l_site"], "site_code = '" + wModSiteCode.Replace("'", "''") + "'")?["practice_code"].ToString();
                        if (!string.IsNullOrWhiteSpace(wPracticeCode) && !wModalityPractice.Contains(wPracticeCode))
                            wModalityPractice.Add(wPracticeCode);
                    }

                    // The key is "service~taxonomy". The Length > 1 test drops only the bare "~"
                    // produced when both values are empty, so "4~" is kept. Duplicates are
                    // skipped, so each distinct pair yields one request row.
                    String wServiceAndTaxonomy =  wR.Item1["insurance_service_type_code"].ToString() + "~" + wR.Item1["taxonomy"].ToString();
                    if (!wServiceCodes.Contains(wServiceAndTaxonomy) && wServiceAndTaxonomy.Length > 1)
                        wServiceCodes.Add(wServiceAndTaxonomy);
                }

                // Sorting before joining makes the stored list independent of certification order,
                // so the same sites produce the same text and the same request signature.
                wModalityPractice.Sort();
                wSchedModalitySites.Sort();

                wSchSite = string.Join("\r\n", wSchedModalitySites);
                wSchPratice = string.Join("\r\n", wModalityPractice);

                // The joined text is capped near 1000 characters by cutting at the last "\r\n" at
                // or before index 1000, so the cut keeps only whole codes.
                if (wSchSite.Length > 1000)
                    wSchSite = wSchSite.Substring(0, wSchSite.LastIndexOf("\r\n", 1000));

                if (wSchPratice.Length > 1000)
                    wSchPratice = wSchPratice.Substring(0, wSchPratice.LastIndexOf("\r\n", 1000));


                #endregion

                #region figure out the requested patient fields if the patient is a dependent.
                // The subscriber relation decides dependent handling. When the relation row says
                // the patient's last or first name differs from the subscriber's, the study
                // patient is sent as a dependent. An unknown relation code keeps the
                // subscriber-only form.
                DataRow wRelation = EligibilityHelper.SelectFirst(mPatientRelationDS.Tables["l_patient_relation"], "patient_relation_code = '" + wPatientIns["subscriber_relation_code"].ToString().Replace("'", "''") + "'");
                // use the requested name if available, set the gender and dob as we are using the studies patient information.
                bool wPromoteName = true;
                if (wRelation != null)
                {
                    if (System.Convert.ToString(wRelation["lastname_same_as_patient_flag"]) != "Y" ||
                        System.Convert.ToString(wRelation["firstname_same_as_patient_flag"]) != "Y")
                    {
                        wPromoteName = false;
                    }
                }

                // The patient row is taken from the patient insurance's own DataSet and must
                // exist, because of the [0]. Its birth date and gender fill in only when the
                // subscriber values on the insurance are null.
                DataRow wStudyPatient = wPatientIns.Table.DataSet.Tables["c_patient"].Select("patient_key = " + wPatientIns["patient_key"].ToString())[0];
                if (wPatientIns["subscriber_birth_date"] != System.DBNull.Value)
                    DataSetHelper.SetValue(wPatientRow, "member_dob", wPatientIns["subscriber_birth_date"]);
                else
                    DataSetHelper.SetValue(wPatientRow, "member_dob", wStudyPatient["birth_date"]);

                if (wPatientIns["subscriber_gender_code"] != System.DBNull.Value)
                    DataSetHelper.SetValue(wPatientRow, "member_gender", wPatientIns["subscriber_gender_code"]);
                else
                    DataSetHelper.SetValue(wPatientRow, "member_gender", wStudyPatient["gender_code"]);

                DataSetHelper.SetValue(wPatientRow, "member_first_name", wPatientIns["subscriber_first_name"]);
                DataSetHelper.SetValue(wPatientRow, "member_last_name", wPatientIns["subscriber_last_name"]);
                #endregion


                // The visit insurance row is stored on the request DataSet so
                // EligibilityRequestToString can reach it through ExtendedProperties when it
                // builds signatures for these rows.
                if (aEligibilityRequestDS.ExtendedProperties.Contains("visitInsRow"))
                    aEligibilityRequestDS.ExtendedProperties.Remove("visitInsRow");

                aEligibilityRequestDS.ExtendedProperties["visitInsRow"] = aVisitInsuranceRow;

                // The two helper key columns are added on first use with upper-case leading
                // letters, which keeps them out of the request signature.
                if (!aEligibilityRequestDS.Tables["c_eligibility_request"].Columns.Contains("Patient_insurance_key"))
                    aEligibilityRequestDS.Tables["c_eligibility_request"].Columns.Add("Patient_insurance_key", typeof(int));
                if (!aEligibilityRequestDS.Tables["c_eligibility_request"].Columns.Contains("Visit_key"))
                    aEligibilityRequestDS.Tables["c_eligibility_request"].Columns.Add("Visit_key", typeof(int));


                // Notate the key identifying who this request is for
                DataSetHelper.SetValue(wPatientRow, "Patient_insurance_key", aVisitInsuranceRow["patient_insurance_key"]);
                DataSetHelper.SetValue(wPatientRow, "Visit_key", aVisitInsuranceRow["visit_key"]);
                DataSetHelper.SetValue(wPatientRow, "carrier_sequence_id", aVisitInsuranceRow["sequence_id"]);

                // Primary and secondary carrier codes are empty strings, not null, when no
                // matching insurance was found above.
                DataSetHelper.SetValue(wPatientRow, "primary_carrier_code", wPrimaryInsuranceCarrierCode);
                DataSetHelper.SetValue(wPatientRow, "secondary_carrier_code", wSecondaryInsuranceCarrierCode);


                //  does this visit have a root request key if so pull that to the request.
                if (!aStudyContainer.Get("visit", "c_visit").Select()[0].IsNull("root_eligibility_request_key"))
                    DataSetHelper.SetValue(wPatientRow, "root_eligibility_request_key", aStudyContainer.Get("visit", "c_visit").Select()[0]["root_eligibility_request_key"]);


                // Save policy number for dependents
                if (wPatientRow.Table.Columns.Contains("member_id") && (wPatientIns["policy_number"] != null) && !string.IsNullOrWhiteSpace(wPatientIns["policy_number"].ToString()))
                    DataSetHelper.SetValue(wPatientRow, "member_id", wPatientIns["policy_number"]);

                // group_npi comes from the resolved configuration. For the default configuration
                // it is the trimmed system setting.
                DataSetHelper.SetValue(wPatientRow, "npi",wEligibleConfig["group_npi"].ToString());

                DataSetHelper.SetValue(wPatientRow, "carrier_code", wPatientIns["carrier_code"]);

                if (wPatientIns.Table.Columns.Contains("employer_direct_code"))
                    DataSetHelper.SetValue(wPatientRow, "employer_direct_code", wPatientIns["employer_direct_code"]);

                // Both values are the newline-joined, sorted lists built above, not single codes.
                DataSetHelper.SetValue(wPatientRow, "requesting_practice_code", wSchPratice);
                if (wSchSite != null)
                    DataSetHelper.SetValue(wPatientRow, "requesting_site_code", wSchSite);



                // For dependents, the member fields keep the subscriber's name from the insurance,
                // while the dependent fields take the study patient's name, birth date and gender.
                if (!wPromoteName)
                {
                    DataSetHelper.SetValue(wPatientRow, "dependent_flag", "Y");
                    DataSetHelper.SetValue(wPatientRow, "dependent_first_name", wStudyPatient["first_name"]);
                    DataSetHelper.SetValue(wPatientRow, "dependent_last_name", wStudyPatient["last_name"]);
                    DataSetHelper.SetValue(wPatientRow, "dependent_dob", wStudyPatient["birth_date"]);
                    DataSetHelper.SetValue(wPatientRow, "dependent_gender", wStudyPatient["gender_code"]);
                }

                DataSetHelper.SetValue(wPatientRow, "limit_to_single_service_type_flag", "N");
                DataSetHelper.SetValue(wPatientRow, "last_updated", DateTimeOffset.Now);

                // Blank genders are stored as DBNull, so an empty string never reaches the request
                // row.
                if (wPatientRow["dependent_gender"].ToString().Length == 0)
                    DataSetHelper.SetValue(wPatientRow, "dependent_gender", DBNull.Value);

                if (wPatientRow["member_gender"].ToString().Length == 0)
                    DataSetHelper.SetValue(wPatientRow, "member_gender", DBNull.Value);

#region Roll up the service types

                List<ServiceTypeSelction> SelectionArray = new List<ServiceTypeSelction>();

                // Each distinct service~taxonomy pair becomes a candidate. An empty service part
                // falls back to code "4". The insurance_service_type_code must exist in
                // l_insurance_service_type, because its display_order is read with [0].
                foreach (string wService in wServiceCodes)
                {
                    ServiceTypeSelction newEntry = new ServiceTypeSelction();
                    newEntry.mServiceType = "4";

                    // Splitting "code~taxonomy" on '~' always yields at least two parts, since the
                    // key was built with one tilde. Taxonomy codes containing '~' would add
                    // further parts, and only the first two are read.
                    string[] wSplitTaxAndService = wService.Split(new char[] { '~' }, StringSplitOptions.None);

                    if (wSplitTaxAndService[0].Length > 0)
                        newEntry.mServiceType = wSplitTaxAndService[0];
                    if (wSplitTaxAndService[1].Length > 0)
                        newEntry.mTaxonomyCode = wSplitTaxAndService[1];


                    newEntry.mServiceTypeDisplayOrder = (int)mInsuranceServiceTypeDS.Tables["l_insurance_service_type"].Select("insurance_service_type_code = '" + newEntry.mServiceType.Replace("'", "''") + "'")[0]["display_order"];
                    // All candidates get rule order 0, so after service type display order they
                    // are ordered only by taxonomy code.
                    newEntry.mRuleDisplayOrder = 0;

                    SelectionArray.Add(newEntry);
                }

                SelectionArray.Sort();

                // When the payer is not billing-code-level, only the first candidate after sorting
                // is kept. Every certification row is restamped with that service type and
                // taxonomy, so the certifications agree with the single request sent. For example,
                // candidates with display orders 2 and 5 leave only the order 2 one.
                if (!wBillingCodeLevel && SelectionArray.Count > 1)
                {
                    while (SelectionArray.Count > 1)
                        SelectionArray.RemoveAt(1);

                    foreach (DataRow wDataRow in wStudyItemCertificaitonList)
                    {
                        DataSetHelper.SetValue(wDataRow, "insurance_service_type_code", SelectionArray[0].mServiceType);
                        if (SelectionArray[0].mTaxonomyCode == null || SelectionArray[0].mTaxonomyCode.Length == 0)
                            DataSetHelper.SetValue(wDataRow, "taxonomy", DBNull.Value);
                        else
                            DataSetHelper.SetValue(wDataRow, "taxonomy", SelectionArray[0].mTaxonomyCode);

                    }
                }

                // no matter what we need at least one of these.
                if (SelectionArray.Count == 0)
                {
                    // Even with no certifications, one request is produced, using code "4" and its
                    // display order from l_insurance_service_type.
                    ServiceTypeSelction wEntry = new ServiceTypeSelction();
                    wEntry.mServiceType = "4";
                    wEntry.mServiceTypeDisplayOrder =
                      (int)mInsuranceServiceTypeDS.Tables["l_insurance_service_type"].Select("insurance_service_type_code = '" + wEntry.mServiceType.Replace("'", "''") + "'")[0]["display_order"];
                    wEntry.mRuleDisplayOrder = 0;
                    SelectionArray.Add(wEntry);
                }

#endregion

#region Create the ServiceTypeRow Entries
                List<DataRow> wNewPatientRequests = new List<DataRow>();

                // The first request is wPatientRow itself. Each further candidate gets a detached
                // copy of it with every column except eligibility_request_key, so the copies share
                // all member, site and carrier data.
                wNewPatientRequests.Add(wPatientRow);

                for (int wST_Index = 1; wST_Index < SelectionArray.Count; wST_Index++)
                {
                    DataRow wMultiReq = aEligibilityRequestDS.Tables["c_eligibility_request"].NewRow();
                    foreach (DataColumn wCol in aEligibilityRequestDS.Tables["c_eligibility_request"].Columns)
                    {
                        // The copies are made before any service type is written. The next loop
                        // then sets each row's own insurance_service_type_code and taxonomy_code.
                        if (wCol.ColumnName != "eligibility_request_key")
                            wMultiReq[wCol] = wPatientRow[wCol];
                    }

                    wNewPatientRequests.Add(wMultiReq);
                }

                for (int wST_Index = 0; wST_Index < SelectionArray.Count; wST_Index++)
                {
                    // Index i of the row list pairs with index i of the sorted candidates. The
                    // default "4" is overwritten whenever the candidate has a service type, and
                    // taxonomy_code is set only when one is present.
                    DataSetHelper.SetValue(wNewPatientRequests[wST_Index], "insurance_service_type_code", "4");
                    if (SelectionArray[wST_Index].mServiceType.Length > 0)
                        DataSetHelper.SetValue(wNewPatientRequests[wST_Index], "insurance_service_type_code", SelectionArray[wST_Index].mServiceType);

                    if (SelectionArray[wST_Index].mTaxonomyCode.Length > 0)
                        DataSetHelper.SetValue(wNewPatientRequests[wST_Index], "taxonomy_code", SelectionArray[wST_Index].mTaxonomyCode);

                    // The rows are added to the table only here, after all their fields are set.
                    aEligibilityRequestDS.Tables["c_eligibility_request"].Rows.Add(wNewPatientRequests[wST_Index]);
                }


#endregion
            }
            finally
                {
                // The guard marker is removed only when this call added it, whether the build
                // finished or threw.
                if (!wAmanIwasHere)
                {
                    wStudyDS.ExtendedProperties.Remove("InPopulateEligiblityRequest");
                }

            }
        }

        /// <summary>
        /// Appends a recognition row's full text as a line, then one line per metadata row.
        /// Attributes starting with "logo_" are written with underscores turned into spaces (for
        /// example "logo_a_b" becomes "logo a b "). Other attributes are written as "attribute:
        /// value " only when the value is not blank.
        /// </summary>
        private void AppendImageRecText(System.Text.StringBuilder sb, DataRow wRow)
        {
            sb.AppendLine(wRow["full_text"].ToString());
            foreach (DataRow wMetaRow in wRow.Table.DataSet.Tables["c_scan_document_page_image_recognition_metadata"].Select("scan_document_page_image_recognition_key = " + wRow["scan_document_page_image_recognition_key"].ToString()))
            {
                if (wMetaRow["attribute"].ToString().StartsWith("logo_"))
                {
                    sb.AppendLine(wMetaRow["attribute"].ToString().Replace("_", " ") + " ");
                }
                else if (wMetaRow["value"].ToString().Trim().Length > 0)
                {
                    sb.AppendLine(wMetaRow["attribute"].ToString().Trim() + ": " + wMetaRow["value"].ToString() + " ");
                }
            }
        }

        /// <summary>
        /// Collects certifications into wListOfProceduresAndScheduledModalityCodes and stamps each
        /// one with a service type and taxonomy. Rules come first, then the procedure's own service
        /// type, then the modality type's. It returns the certification rows in the same order as
        /// the tuples. wReq must already have processing_engine set, because the Availity test
        /// reads it.
        /// </summary>
        public static List<DataRow> SetServiceTypeAndTaxonomyCode(DataSetList aStudyContainer, 
                                                                  string wCarrierCode, 
                                                                  string wPayerID,
                                                                  DataRow wReq, 
                                                                  List<Tuple<DataRow, object, object, string>> wListOfProceduresAndScheduledModalityCodes,
                                                                  DataSet mInsuranceServiceTypeRulesDS ,
                                                                  DataSet mProcedureCodeDS, 
                                                                  DataSet mModalityDS, 
                                                                  DataSet mModalityTypeDS, 
                                                                  DataSet mInsuranceServiceTypeDS)
        {

            List<DataRow> wStudyItemCertificaitonList = new List<DataRow>();

            if (!aStudyContainer.IsStudyIsNull())
            {
                // Only active certifications whose study item is active, and whose study is not
                // Cancelled, Discontinued or Void, are used. A certification linked to several
                // matching items is added once per item.
                foreach (DataRow wCertification in aStudyContainer.Get("study", "c_study_item_certification").Select("active_flag = 'Y'"))
                {
                    foreach (DataRow wStudyItemRow in aStudyContainer.Get("study", "c_study_item").Select("active_flag = 'Y' and study_item_key = " + wCertification["study_item_key"].ToString()))
                    {
                        DataRow wStudyRow = aStudyContainer.GetStudyRow(wStudyItemRow);

                        string wStudyStatus = wStudyRow["status_code"].ToString();
                        if (wStudyStatus == "Cancelled" || wStudyStatus == "Discontinued" || wStudyStatus == "Void")
                        {

                        }
                        else
                        {
                            // Tuple parts: Item1 is the certification row that gets stamped, Item2
                            // the procedure code, Item3 the scheduled modality code, and Item4 the
                            // billing code as text.
                            wListOfProceduresAndScheduledModalityCodes.Add(new Tuple<DataRow, object, object, string>(wCertification, wStudyItemRow["procedure_code"], wStudyRow["scheduled_modality_code"], wCertification["billing_code"].ToString()));
                            wStudyItemCertificaitonList.Add(wCertification);
                        }
                    }
                }

                // need to add in outside studies.
                DataSet wVisitDS = aStudyContainer.Get("visit");
                // Certifications from outside studies are taken from an optional
                // ExternalStudyItemCertifications table in the visit DataSet, with no status
                // filtering.
                if (wVisitDS.Tables.Contains("ExternalStudyItemCertifications"))
                {
                    foreach (DataRow wStudyItemRow in wVisitDS.Tables["ExternalStudyItemCertifications"].Select())
                    {
                        wListOfProceduresAndScheduledModalityCodes.Add(new Tuple<DataRow, object, object, string>(wStudyItemRow, wStudyItemRow["procedure_code"], wStudyItemRow["scheduled_modality_code"], wStudyItemRow["billing_code"].ToString()));
                        wStudyItemCertificaitonList.Add(wStudyItemRow);
                    }
                }
            }

            List<ServiceTypeSelction> wServiceTypes = new List<ServiceTypeSelction>();

            // using the procedure codes, billing codes, carriers, section, etc.  What service types are needed for this request?
            if (!aStudyContainer.IsStudyIsNull())
            {
                foreach (Tuple<DataRow, object, object, string> wR in wListOfProceduresAndScheduledModalityCodes)
                {
                    // look at the each of the procedures, billing codes, carriers, service type rules
                    // determine what service types to generate requests for
                    DataRow wProcedureRow = null;
                    DataRow wModalityRow = null;
                    string wBillingCode = "";

                    if (wR.Item2 != DBNull.Value)
                        wProcedureRow = EligibilityHelper.SelectFirst(mProcedureCodeDS.Tables["l_procedure_code"], "procedure_code = '" + wR.Item2.ToString().Replace("'", "''") + "'");

                    if (wR.Item3 != DBNull.Value && wR.Item3.ToString().Trim().Length > 0)
                        wModalityRow = EligibilityHelper.SelectFirst(mModalityDS.Tables["l_modality"], "modality_code = '" + wR.Item3.ToString().Replace("'", "''") + "'");

                    wBillingCode = wR.Item4;
                    
                    // Rules decide first. When no active rule matches, the procedure's
                    // insurance_service_type_code is used. When that is null, the modality type's
                    // code is used.
                    ServiceTypeSelction wServiceTypeRow = EligibilityHelper.GetServiceTypeFromRules(wCarrierCode, wPayerID, wReq["processing_engine"].Equals("Availity"), wProcedureRow, wBillingCode, wModalityRow, mInsuranceServiceTypeRulesDS);

                    if (wServiceTypeRow == null)
                    {
                        if (wProcedureRow != null && (wProcedureRow.IsNull("insurance_service_type_code") == false))
                        {
                            wServiceTypeRow = new ServiceTypeSelction();
                            wServiceTypeRow.mServiceType = wProcedureRow["insurance_service_type_code"].ToString();
                        }
                    }

                    if (wServiceTypeRow == null)
                    {
                        if (wModalityRow != null)
                        {
                            wServiceTypeRow = new ServiceTypeSelction();

                            // The modality type must exist in l_modality_type, since [0] throws
                            // otherwise. When the type has no service code, the selection keeps an
                            // empty service type, and the row is then stamped with DBNull.
                            DataRow wModalityTypeRow = mModalityTypeDS.Tables["l_modality_type"].Select("modality_type_code = '" + wModalityRow["modality_type_code"].ToString().Replace("'", "''") + "'")[0];

                            if (wModalityTypeRow != null && (wModalityTypeRow.IsNull("insurance_service_type_code") == false))
                                wServiceTypeRow.mServiceType = wModalityTypeRow["insurance_service_type_code"].ToString();
                        }
                    }

                    // Rows from the external table may lack these columns, so they are added as
                    // string columns before stamping.
                    if ((!wR.Item1.Table.Columns.Contains("insurance_service_type_code")))
                    {
                        wR.Item1.Table.Columns.Add("insurance_service_type_code");
                    }
                    
                    if (!wR.Item1.Table.Columns.Contains("taxonomy"))
                    {
                        wR.Item1.Table.Columns.Add("taxonomy");
                    }

                    // Empty service types and taxonomies are stored as DBNull rather than empty
                    // strings. PopulateEligiblityRequest later reads these columns to build the
                    // service~taxonomy keys.
                    if (wServiceTypeRow != null)
                    {
                        if (wServiceTypeRow.mServiceType != null && wServiceTypeRow.mServiceType.Length > 0)
                            DataSetHelper.SetValue(wR.Item1, "insurance_service_type_code", wServiceTypeRow.mServiceType);
                        else
                            DataSetHelper.SetValue(wR.Item1, "insurance_service_type_code", DBNull.Value);

                        if (wServiceTypeRow.mTaxonomyCode != null && wServiceTypeRow.mTaxonomyCode.Length > 0)
                            DataSetHelper.SetValue(wR.Item1, "taxonomy", wServiceTypeRow.mTaxonomyCode);
                        else
                            DataSetHelper.SetValue(wR.Item1, "taxonomy", DBNull.Value);

                        wServiceTypes.Add(wServiceTypeRow);
                    }
                    else
                    {
                        // Certifications with no source of a service type get both columns
                        // cleared, which makes their key "~" so PopulateEligiblityRequest skips
                        // them.
                        DataSetHelper.SetValue(wR.Item1, "insurance_service_type_code", DBNull.Value);
                        DataSetHelper.SetValue(wR.Item1, "taxonomy", DBNull.Value);
                    }
                }
            }
            return wStudyItemCertificaitonList;
        }

        /// <summary>
        /// Returns the first active rule, in display_order, whose every restriction fits, or null
        /// when none fits. A rule kind with no rows for the rule places no restriction. For
        /// example, a rule restricted to carrier X and procedure P fails for carrier X with
        /// procedure Q, and the next rule is tried.
        /// </summary>
        private static ServiceTypeSelction GetServiceTypeFromRules(string aCarrierCode, string aPayerID, bool aIsAvailityPayer, DataRow aProcedureRow, string aBillingCode, DataRow wModalityRow, DataSet mInsuranceServiceTypeRulesDS)
        {
            // look at the list of rules, which ones look like they might apply
            foreach (DataRow wRule in mInsuranceServiceTypeRulesDS.Tables["l_insurance_service_type_rule"].Select("active_flag = 'Y'", "display_order"))
            {
                int wRuleKey = (int)wRule["insurance_service_type_rule_key"];

                // string billing codes are a special upper/lower case case insensitive, 
                // but you do not want a face insensive for everything.  
                mInsuranceServiceTypeRulesDS.CaseSensitive = false;
                // CaseSensitive is turned off on the whole rules DataSet, so every string
                // comparison in these Select filters ignores case, billing codes included.
                DataRow[] wPayerMatchRows = mInsuranceServiceTypeRulesDS.Tables["l_insurance_service_type_rule_eligibility_payer"].Select("insurance_service_type_rule_key = " + wRuleKey + " and eligibility_payer_id = '" + aPayerID.Replace("'", "''") + "'");
                DataRow[] wAvailityPayerMatchRows = mInsuranceServiceTypeRulesDS.Tables["l_insurance_service_type_rule_availity_payer"].Select("insurance_service_type_rule_key = " + wRuleKey + " and availity_payer_id = '" + aPayerID.Replace("'", "''") + "'");
                DataRow[] wCarrierMatchRows = mInsuranceServiceTypeRulesDS.Tables["l_insurance_service_type_rule_carrier"].Select("insurance_service_type_rule_key = " + wRuleKey + " and carrier_code = '" + aCarrierCode.Replace("'", "''") + "'");

                // The "Has" arrays hold every restriction row of this rule for that kind, whatever
                // the request. An empty array means the rule ignores that kind.
                DataRow[] wHasPayerRestrictions = mInsuranceServiceTypeRulesDS.Tables["l_insurance_service_type_rule_eligibility_payer"].Select("insurance_service_type_rule_key = " + wRuleKey);
                DataRow[] wHasAviltyPayerrRestrictions = mInsuranceServiceTypeRulesDS.Tables["l_insurance_service_type_rule_availity_payer"].Select("insurance_service_type_rule_key = " + wRuleKey);
                DataRow[] wHasCarrierRestrictions = mInsuranceServiceTypeRulesDS.Tables["l_insurance_service_type_rule_carrier"].Select("insurance_service_type_rule_key = " + wRuleKey);

                DataRow[] wModalitiesWRuleMatches = mInsuranceServiceTypeRulesDS.Tables["l_insurance_service_type_rule_modality_type"].Select("insurance_service_type_rule_key = " + wRuleKey);
                DataRow[] wModalityMatchRows = new DataRow[0];

                if (wModalityRow != null)
                {
                    wModalityMatchRows = mInsuranceServiceTypeRulesDS.Tables["l_insurance_service_type_rule_modality_type"].Select("insurance_service_type_rule_key = " + wRuleKey + " and modality_type_code = '" + wModalityRow["modality_type_code"].ToString().Replace("'", "''") + "'");
                }

                DataRow[] wProcedureWRuleMatches = mInsuranceServiceTypeRulesDS.Tables["l_insurance_service_type_rule_procedure"].Select("insurance_service_type_rule_key = " + wRuleKey);

                DataRow[] wProcedureMatchRows = new DataRow[0];
                if (aProcedureRow != null)
                {
                    wProcedureMatchRows = mInsuranceServiceTypeRulesDS.Tables["l_insurance_service_type_rule_procedure"].Select("insurance_service_type_rule_key = " + wRuleKey + " and procedure_code = '" + aProcedureRow["procedure_code"].ToString().Replace("'", "''") + "'");
                }

                DataRow[] wBillingCodeWithRuleMatches = mInsuranceServiceTypeRulesDS.Tables["l_insurance_service_type_rule_billing_code"].Select("insurance_service_type_rule_key = " + wRuleKey);
                DataRow[] wBillingCodeMatchRows = new DataRow[0];
                if (aBillingCode != null && aBillingCode.Length > 0)
                {
                    wBillingCodeMatchRows = mInsuranceServiceTypeRulesDS.Tables["l_insurance_service_type_rule_billing_code"].Select("insurance_service_type_rule_key = " + wRuleKey + " and billing_code = '" + aBillingCode.ToString().Replace("'", "''") + "'");
                }

                // Payer matches are counted only for the engine in use. For example, a rule
                // restricted only to an Availity payer id cannot match an Eligible request,
                // because its matches are cleared while its restriction still counts.
                if (wAvailityPayerMatchRows.Length != 0 && !aIsAvailityPayer)
                    wAvailityPayerMatchRows = new DataRow[0];

                if (wPayerMatchRows.Length != 0 && aIsAvailityPayer)
                    wPayerMatchRows = new DataRow[0];

                // The carrier and payer kinds form one group. Any match among carrier, eligible
                // payer or Availity payer passes, and so does a rule with no restriction of any of
                // the three kinds.
                if (
                (wCarrierMatchRows.Count() != 0
                 || wPayerMatchRows.Count() != 0
                 || wAvailityPayerMatchRows.Count() != 0)
                || (wHasCarrierRestrictions.Count() == 0
                    && wHasPayerRestrictions.Count() == 0
                    && wHasAviltyPayerrRestrictions.Count() == 0))
                {
                    // Modality type, procedure and billing code are checked in turn. A restricted
                    // kind fails when the request has no modality, procedure or billing code to
                    // compare.
                    if (wModalityMatchRows.Count() > 0 || wModalitiesWRuleMatches.Count() == 0)
                    {
                        if (wProcedureMatchRows.Count() > 0 || wProcedureWRuleMatches.Count() == 0)
                        {
                            if (wBillingCodeMatchRows.Count() > 0 || wBillingCodeWithRuleMatches.Count() == 0)
                            {
                                // The result carries the rule's service type, taxonomy and display
                                // order, so CompareTo can rank selections from different rules.
                                ServiceTypeSelction wSelection = new ServiceTypeSelction();
                                wSelection.mServiceType = wRule["insurance_service_type_code"].ToString();
                                wSelection.mTaxonomyCode = wRule["taxonomy_code"].ToString();
                                wSelection.mRuleDisplayOrder = (int)wRule["display_order"];

                                return wSelection;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Runs the checks in order and returns true only when all pass. A false result comes with
        /// wStatusText and wBlnIsError set. Setup gaps such as no NPI, no engine, no API string or
        /// auto-check off return empty text with no error. Missing patient or subscriber data
        /// returns a message with the error flag set.
        /// </summary>
        public bool HasSufficientInfo(DataRow wPatientIns, DataSetList aStudyContainer, DataRow wCarrierRow, DataSet mCarrierType, string aDefaultSite, string aDefaultPractice, out String wStatusText, out bool wBlnIsError)
        {
            wStatusText = "";

            DataRow wEligibleConfig = GetElitibleConfig(aStudyContainer, mEligibilityConfigDS, mModalityDS, mOrganizationDS, aDefaultSite, aDefaultPractice, wPatientIns["carrier_code"].ToString());

            // The NPI is read from the same configuration GetElitibleConfig picks for
            // PopulateEligiblityRequest, so the check matches the value later sent as npi.
            if (wEligibleConfig["group_npi"] == System.DBNull.Value || wEligibleConfig["group_npi"].ToString().Trim(new char[] { '\n', '\r', '\t', ' ' }) == "")
            {
                wStatusText = "";
                wBlnIsError = false;
                return false;
            }

            // The carrier null check comes after the configuration lookup, so the configuration is
            // resolved even when no carrier was supplied.
            if (wCarrierRow == null)
            {
                wStatusText = "Carrier is required";
                wBlnIsError = true;
                return false;
            }
            // figure out which engines we want to be applicable.
            bool wIsEligiblePayer = wCarrierRow["eligibility_payer_id"] != System.DBNull.Value;
            bool wIsAvilityPayer = wCarrierRow["availity_payer_id"] != System.DBNull.Value;
            string wEngine = "Eligible,Availity";

            // Unlike PopulateEligiblityRequest, a null processing_engine here means no engine, and
            // the method returns false quietly.
            if (wEligibleConfig.Table.Columns.Contains("processing_engine"))
            {
                if (wEligibleConfig["processing_engine"] == System.DBNull.Value)
                    wEngine = "";
                else
                    wEngine = wEligibleConfig["processing_engine"].ToString();
            }

            if (wEngine == "")
            {
                wStatusText = "";
                wBlnIsError = false;
                return false;
            }

            // Verify the eligible config is set up to process this payer
            if (wIsEligiblePayer && wEngine.Contains("Eligible"))
            {
                // The Eligible API string is required only when the carrier has an eligibility
                // payer id and the engine list includes Eligible.
                if (wEligibleConfig.IsNull("eligible_api_string") || wEligibleConfig["eligible_api_string"].ToString().Trim(new char[] { '\n', '\r', '\t', ' ' }) == "")
                {
                    wStatusText = "";
                    wBlnIsError = false;
                    return false;
                }
            }

            // Verify the carrier is set up for auto submits
            // NOTE: This only blocks auto and practice toolbar requests
            if (wCarrierRow["insurance_auto_check_flag"].ToString().Equals("N"))
            {
                // A carrier with insurance_auto_check_flag 'N' is skipped quietly. Any other
                // value, null included, passes.
                wStatusText = "";
                wBlnIsError = false;
                return false;
            }
            
            
            
            // Verify that the carrier is set up for processing
            if ((!wIsEligiblePayer && !wIsAvilityPayer) || (!wIsEligiblePayer && wEngine == "Eligible") || (!wIsAvilityPayer && wEngine == "Availity"))
            {
                // The carrier has no payer id usable by the configured engine. The carrier type
                // must exist in l_carrier_type because of the [0]. Only types whose
                // eligibility_flag is 'Y' report the "not configured" message, and even that is
                // not flagged as an error.
                if (mCarrierType.Tables["l_carrier_type"].Select("carrier_type_code = '" + wCarrierRow["carrier_type_code"].ToString().Replace("'", "''") + "'")[0]["eligibility_flag"].ToString() != "Y")
                {
                    wStatusText = "";
                    wBlnIsError = false;
                    return false;
                }
                else
                {
                    wStatusText = string.Format("Carrier '{0}' is not configured for insurance verification", wCarrierRow["description"]);
                    wBlnIsError = false;
                    return false;
                }
            }
            
            
            // Verify the system configuration is set for availity
            if (wIsAvilityPayer && wEngine.Contains("Availity"))
            {
                // All five Availity system settings must be non-empty when the Availity engine is
                // applicable. Any empty one is reported as an error.
                if (CommonLib.Configuration.Config.AvailityPassword.CurrentValue.Equals("")
                    || CommonLib.Configuration.Config.AvailityUsername.CurrentValue.Equals("")
                    || CommonLib.Configuration.Config.AvailityRequestOfficeID.CurrentValue.Equals("")
                    || CommonLib.Configuration.Config.AvailityRequestProviderName.CurrentValue.Equals("")
                    || CommonLib.Configuration.Config.AvailitySubmitterID.CurrentValue.Equals(""))
                {
                    wStatusText = "System configuration for Availity required.";
                    wBlnIsError = true;
                    return false;
                }
            }


            // The subscriber relation is required because PopulateEligiblityRequest uses it to
            // decide dependent handling.
            if (wPatientIns.IsNull("subscriber_relation_code") || wPatientIns["subscriber_relation_code"].ToString().Trim().Length == 0)
            {
                wStatusText = "Relation is required";
                wBlnIsError = true;
                return false;
            }

            // The patient row is found in the insurance row's own DataSet and must exist, because
            // of the [0].
            DataRow wPatientRow = wPatientIns.Table.DataSet.Tables["c_patient"].Select("patient_key = " + wPatientIns["patient_key"].ToString())[0];

            // The patient's names and birth date are checked first, then the subscriber's. The
            // first missing value decides the message.
            if (!IsProvided(wPatientRow, "first_name"))
            {
                wStatusText = "Patient's first name is missing";
                wBlnIsError = true;
                return false;
            }
            if (!IsProvided(wPatientRow, "last_name"))
            {
                wStatusText = "Patient's last name is missing";
                wBlnIsError = true;
                return false;
            }
            if (!IsProvided(wPatientRow, "birth_date"))
            {
                wStatusText = "Patient's birth date is missing";
                wBlnIsError = true;
                return false;
            }

            if (!IsProvided(wPatientIns, "subscriber_last_name"))
            {
                wStatusText = "Policy holder's last name is missing";
                wBlnIsError = true;
                return false;
            }
            if (!IsProvided(wPatientIns, "subscriber_first_name"))
            {
                wStatusText = "Policy holder's first name is missing";
                wBlnIsError = true;
                return false;
            }
            if (!IsProvided(wPatientIns, "subscriber_birth_date"))
            {
                wStatusText = "Policy holder's birth date is missing";
                wBlnIsError = true;
                return false;
            }
            wStatusText = "";
            wBlnIsError = false;
            return true;
        }

        /// <summary>
        /// True when the column is non-null and its text is not blank after Trim.
        /// </summary>
        private static bool IsProvided(DataRow wPatient, string p)
        {
            if (wPatient.IsNull(p))
                return false;
            else if (wPatient[p].ToString().Trim().Length == 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Returns the practice resolved from current enviroment, this is currently for eligibility requests.
        /// Step 1) Study return practice from study
        /// Step 2) Order return practice from Order
        /// Step 3) Return from local environ
        /// </summary>
        /// <param name="aStudyContainer"></param>
        /// <returns></returns>
        public static string GetCurrentPractice(DataSetList aStudyContainer, DataSet aModalityDS, DataSet aOrganizationDS, string wDefaultPractice)
        {
            // Any exception during the lookups makes the method return null instead of throwing.
            try
            {
                // Only the first active study is used. A scheduled modality code starting with
                // "OutsideRead" is ignored here, so outside reads fall through to the order.
                if (aStudyContainer.Get("study", "c_study") != null && GetActiveStudys(aStudyContainer.Get("study")).Count > 0)
                {
                    DataRow wStudyRow = GetActiveStudys(aStudyContainer.Get("study"))[0];

                    // Practice comes from modality to site_code to l_site practice_code. A
                    // modality or site missing from the lookups drops to the order step.
                    if (wStudyRow != null
                        && wStudyRow["scheduled_modality_code"] != System.DBNull.Value
                        && !wStudyRow["scheduled_modality_code"].ToString().StartsWith("OutsideRead"))
                    {
                        DataRow[] wModalityRows = aModalityDS.Tables["l_modality"].Select("modality_code = '" + wStudyRow["scheduled_modality_code"].ToString().Replace("'", "''") + "'");

                        if (wModalityRows != null && wModalityRows.Length > 0)
                        {
                            DataRow[] wSiteRows = aOrganizationDS.Tables["l_site"].Select("site_code = '" + wModalityRows[0]["site_code"].ToString().Replace("'", "''") + "'");

                            if (wSiteRows != null && wSiteRows.Length > 0)
                            {
                                return wSiteRows[0]["practice_code"].ToString();
                            }
                        }
                    }
                }
                // The first order row's filler_site_code is looked up in l_site, and that site's
                // practice is returned.
                if (aStudyContainer.Get("order", "c_order") != null && aStudyContainer.Get("order", "c_order").Select().Length > 0)
                {
                    DataRow wOrderRow = aStudyContainer.Get("order", "c_order").Select()[0];

                    if (wOrderRow != null && !wOrderRow.IsNull("filler_site_code"))
                    {
                        DataRow[] wSiteRows = aOrganizationDS.Tables["l_site"].Select("site_code = '" + wOrderRow["filler_site_code"].ToString().Replace("'", "''") + "'");

                        if (wSiteRows != null && wSiteRows.Length > 0)
                        {
                            return wSiteRows[0]["practice_code"].ToString();
                        }
                    }
                }
                // An empty default yields null, so callers see no practice rather than an empty
                // string.
                if (string.IsNullOrEmpty(wDefaultPractice))
                    return null;
                else
                    return wDefaultPractice;
            }
            catch
            {
                return null;
            }


        }

        /// <summary>
        /// Returns the study rows whose status is not Cancelled, Discontinued or Void, in the
        /// table's Select order. A null DataSet or a missing c_study table gives an empty list.
        /// </summary>
        public static List<DataRow> GetActiveStudys(DataSet wStudyDS)
        {
            List<DataRow> ActiveStudyList = new List<DataRow>();



            if (wStudyDS == null || wStudyDS.Tables["c_study"] == null)
                return ActiveStudyList;
            foreach (DataRow wStudy in wStudyDS.Tables["c_study"].Select())
            {
                string wStatus = wStudy["status_code"].ToString();
                if (wStatus == "Cancelled" || wStatus == "Discontinued" || wStatus == "Void")
                {

                }
                else
                {
                    ActiveStudyList.Add(wStudy);
                }
            }
            return ActiveStudyList;
        }
        /// <summary>
        /// Returns the site resolved from current enviroment, this is currently for eligibility requests.
        /// Step 1) Study return site from modality
        /// Step 2) Order return site from Order
        /// Step 3) Return from local environ
        /// </summary>
        /// <param name="aStudyContainer"></param>
        /// <returns></returns>
        public static string GetCurrentSite(DataSetList aStudyContainer, DataSet aModalityDS, string wDefaultSite)
        {
            // Only the first active study is used. Outside-read modalities take the order's filler
            // site. Other modalities take their own site_code from l_modality.
            if (aStudyContainer.Get("study", "c_study") != null && GetActiveStudys(aStudyContainer.Get("study")).Count > 0)
            {
                DataRow wStudyRow = GetActiveStudys(aStudyContainer.Get("study"))[0];

                if (wStudyRow["scheduled_modality_code"] != System.DBNull.Value && wStudyRow["scheduled_modality_code"].ToString().StartsWith("OutsideRead"))
                {
                    if (aStudyContainer.Get("order", "c_order") != null && aStudyContainer.Get("order", "c_order").Select().Length > 0)
                    {
                        DataRow wOrderRow = aStudyContainer.Get("order", "c_order").Select()[0];

                        if (wOrderRow != null && !wOrderRow.IsNull("filler_site_code"))
                        {
                            return wOrderRow["filler_site_code"].ToString();
                        }
                    }
                }
                else if (wStudyRow != null && wStudyRow["scheduled_modality_code"] != System.DBNull.Value)
                {
                    DataRow[] wModalityRows = aModalityDS.Tables["l_modality"].Select("modality_code = '" + wStudyRow["scheduled_modality_code"].ToString().Replace("'", "''") + "'");

                    if (wModalityRows != null && wModalityRows.Length > 0)
                    {
                        return wModalityRows[0]["site_code"].ToString();
                    }
                }
            }
            // Reached when there is no active study, no scheduled modality, or no lookup hit. The
            // first order's filler_site_code is then used, and after that the default.
            if (aStudyContainer.Get("order", "c_order") != null && aStudyContainer.Get("order", "c_order").Select().Length > 0)
            {
                DataRow wOrderRow = aStudyContainer.Get("order", "c_order").Select()[0];

                if (wOrderRow != null && !wOrderRow.IsNull("filler_site_code"))
                {
                    return wOrderRow["filler_site_code"].ToString();
                }
            }
            if (string.IsNullOrEmpty(wDefaultSite))
                return null;
            else
                return wDefaultSite;
        }


        /// <summary>
        /// Returns the active l_eligible_config row that best fits the current practice, site and
        /// carrier. The tries run from practice+site+carrier, to practice+site, to practice+carrier
        /// with no site, to practice with no site. When none fits, a default row built from system
        /// configuration is returned instead.
        /// </summary>
        public static DataRow GetElitibleConfig(DataSetList sc, DataSet wEligibleConfig, DataSet aModalityDS, DataSet aOrganizationDS, String aDefaultSite, String aDefaultPractice, String aCarrier)
        {
            string wCurrentSiteCode = GetCurrentSite(sc, aModalityDS, aDefaultSite);
            string wCurrentPracticeCode = GetCurrentPractice(sc, aModalityDS, aOrganizationDS, aDefaultPractice);

            // The site-specific passes run only when a current site is known. Equals compares the
            // stored values to the strings exactly, so case and spacing must match. A null
            // practice code never matches.
            if (!string.IsNullOrEmpty(wCurrentSiteCode))
            { 
                foreach (DataRow wR in wEligibleConfig.Tables["l_eligible_config"].Select("active_flag = 'Y'"))
                {
                    if (wR["practice_code"].Equals(wCurrentPracticeCode) && wR["site_code"].Equals(wCurrentSiteCode) && wR["carrier_code"].Equals(aCarrier))
                    {
                        return wR;
                    }
                }

                foreach (DataRow wR in wEligibleConfig.Tables["l_eligible_config"].Select("active_flag = 'Y'"))
                {
                    if (wR["practice_code"].Equals(wCurrentPracticeCode) && wR["site_code"].Equals(wCurrentSiteCode))
                    {
                        return wR;
                    }
                }
            }


            // Site-less rows act as practice-wide configurations, and the carrier-specific one is
            // preferred.
            foreach (DataRow wR in wEligibleConfig.Tables["l_eligible_config"].Select("active_flag = 'Y'"))
            {
                if (wR["practice_code"].Equals(wCurrentPracticeCode) && wR["carrier_code"].Equals(aCarrier) && wR.IsNull("site_code"))
                {
                    return wR;
                }
            }

            foreach (DataRow wR in wEligibleConfig.Tables["l_eligible_config"].Select("active_flag = 'Y'"))
            {
                if (wR["practice_code"].Equals(wCurrentPracticeCode) && wR.IsNull("site_code"))
                {
                    return wR;
                }
            }


            // The fallback row has the current practice (or an empty string), the Eligible API
            // string and the group NPI from system configuration, trimmed of whitespace.
            DataRow wDfltConfig = wEligibleConfig.Tables["l_eligible_config"].NewRow();
            if (wCurrentPracticeCode == null || wCurrentPracticeCode.Trim().Length == 0)
                DataSetHelper.SetValue(wDfltConfig, "practice_code", "");
            else
                DataSetHelper.SetValue(wDfltConfig, "practice_code", wCurrentPracticeCode);

            DataSetHelper.SetValue(wDfltConfig, "eligible_api_string", "");
            DataSetHelper.SetValue(wDfltConfig, "group_npi", "");


            // The fallback row is added to mEligibilityConfigDS's table, so it stays there after
            // the call.
            wEligibleConfig.Tables["l_eligible_config"].Rows.Add(wDfltConfig);

            DataSetHelper.SetValue(wDfltConfig, "eligible_api_string", CommonLib.Configuration.Config.InsuranceEligibleAPIString.CurrentValue.Trim(new char[] { '\n', '\r', '\t', ' ' }));
            DataSetHelper.SetValue(wDfltConfig, "group_npi", CommonLib.Configuration.Config.InsuranceVerificationGroupNPI.CurrentValue.Trim(new char[] { '\n', '\r', '\t', ' ' }));

            return wDfltConfig;



        }
    }
}
