/*
 * Estimates, per billing code and summed across visits, the patient's financial responsibility and
 * a default pre-approved payment amount and default ATC, driven by configured pre-approved payment
 * rules. For each visit tuple it gathers active study item certifications, resolves a rule for
 * each one through GetMatchingRule (billing code level first, then procedure code, then visit),
 * and sets fallback rules for the certifications left without one. It then prices each
 * certification against the financial group of the primary insurance and applies the rule's
 * percentages, alternate rates and fixed add amounts. The per-visit Hashtables keep procedure and
 * visit level add amounts from being applied more than once per rule. The final totals net the
 * summed ATC out of the pre-approved amount before the add amounts are folded in.
 */
using Common.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Linq;
using System.Reflection;
using Ixriro_Common;
using Ixriro_XmlService;

namespace CommonLib.Helpers
{
    /// <summary>
    /// Stateless holder of static methods; every call works only on the DataSets and delegate it is
    /// given.
    /// </summary>
    public class PreApprovedPaymentHelper{
        /// <summary>
        /// Returns null when the feature flag is off or when no certification maps to a financial
        /// group; otherwise returns a summary whose ChildDetails holds one entry per priced
        /// certification. The tuple list is sorted in place, so the caller sees its order change.
        /// Item1 is passed on as the patient data, Item2 as the visit data, Item3 as the study data
        /// (it may be null), Item4 is copied into each child, and Item5 must hold a c_order row.
        /// aGetRateDel is expected to fill AltRate.mRate for a given NPD number.
        /// </summary>
        public static PreApprovedPaymentSumary GetPreApprovedPaymentSumary(bool AllowImaginePreApprovedPayment, object
            aStudyContainer,
            List<Tuple<DataSet, DataSet, DataSet, int, DataSet>> aListOfPatientVisitDataSetStudyDSAndStudyContainerIndexs,
            DataSet aPreApprovedPaymentRule,
            DataSet aCarrierWithCarriersLoaded,
            DataSet aModalityDS,
            DataSet aBillingCodeDS,
            DataSet aProcedureCodeDS,
            DataSet ExplanationDS,
            DataSet aEligibilityLimitPaymentDS,
            bool aRescheduleFlag,
            Action<int, DataRow, object, AltRate> aGetRateDel){
            if (!AllowImaginePreApprovedPayment) return null;

            // Sorts visits by preapproval_required_flag in descending order, with a blank flag
            // read as "N". For example, "Y" against a blank compares "Y" to "N", which is
            // positive; the factor of -1 turns it negative, so visits flagged "Y" are processed
            // first. List.Sort is unstable, so visits with equal flags may change their relative
            // order.
            aListOfPatientVisitDataSetStudyDSAndStudyContainerIndexs.Sort(delegate (Tuple<DataSet, DataSet, DataSet, int, DataSet> x,
                Tuple<DataSet, DataSet, DataSet, int, DataSet> y){
                    return (x.Item5.Tables["c_order"].Rows[0]["preapproval_required_flag"].ToString() == "" ? "N" : x.Item5.Tables["c_order"].Rows[0]["preapproval_required_flag"].ToString()).CompareTo(
                        (y.Item5.Tables["c_order"].Rows[0]["preapproval_required_flag"].ToString() == "" ? "N" : y.Item5.Tables["c_order"].Rows[0]["preapproval_required_flag"].ToString())) * -1;
                });

            PreApprovedPaymentSumary returnThis = new PreApprovedPaymentSumary();
            // True only while the first sorted visit is processed; it is cleared at the end of
            // each loop pass.
            bool blnFirstVisit = true;
            // Set once any child gets a positive default pre-approved amount, which turns on the
            // pass after the loop that raises each child's amount to at least its ATC.
            bool blnIsGreaterThanZero = false;

            foreach (Tuple<DataSet, DataSet, DataSet, int, DataSet> tuple in aListOfPatientVisitDataSetStudyDSAndStudyContainerIndexs){
                // Holds the name of the certification key column; it is set before the
                // certifications are sorted.
                string keyColumnName = "";
                Hashtable ExplanationSeen = new Hashtable(); // track rules whose pre approved payment amount to add was already applied, as every billing code may get the same rule at the procedure or visit level

                Hashtable ReasonForTotalSeen = new Hashtable(); // track rules whose ATC amount to add was already applied, as every billing code may get the same rule at the procedure or visit level

                // Maps each certification row object to the rule it ends up with; a null value
                // means no rule yet. The keys are the DataRow instances themselves, so a row is
                // one key however many billing codes share its values.
                Hashtable RuleLookUp = new Hashtable();
                // Certifications that survived the active, study status and visit filters; every
                // later step works from this list.
                List<DataRow> StudyCertifications = new List<DataRow>();
                // Starts empty for each visit and is only handed to GetTotalCostForCertDr.
                Hashtable RowToRuleLookup = new Hashtable();
                // Study item and billing code pairs already read from this visit's own study data,
                // so that the same pair taken from the all-studies container is not added twice.
                List<string> CertificationKeysSeen = new List<string>();
                // The visit-level rule used as the last fallback for certifications that still
                // lack a rule. After the top-rule pass it holds the visit rule with the lowest
                // display order.
                DataRow ReasonForTotal = null; // visit level rule is applied at the 'total' down the page level;
                // Procedure code to the first procedure-level rule found for it. It lets other
                // billing codes of the same procedure inherit that rule.
                Hashtable VisitLookProcedureLookup = new Hashtable();
                // This visit's children only, so that the add-PAPA pass touches just the children
                // created for the current tuple even though ChildDetails gathers children across
                // all visits.
                List<PreApprovedPaymentForAStudyContainer> VisitChildDetails = new List<PreApprovedPaymentForAStudyContainer>();

                // Only certifications flagged active are read. A pair is recorded as seen before
                // the skip checks, so a certification that is skipped here will not be picked up
                // again from the all-studies container.
                if (tuple.Item3 != null) foreach (DataRow certifcationDr
                            in tuple.Item3.Tables["c_study_item_certification"].Select("active_flag = 'Y'")){
                        string certificationKey = certifcationDr["study_item_key"].ToString() + "billing:" + certifcationDr["billing_code"].ToString();
                        if (!CertificationKeysSeen.Contains(certificationKey))
                            CertificationKeysSeen.Add(certificationKey);

                        // skip certifications of inactive study items and of voided or cancelled studies
                        DataRow[] studyRows = tuple.Item3.Tables["c_study_item"].Select("study_item_key =" + certifcationDr["study_item_key"].ToString());
                        // A certification is dropped when its study item is inactive, when its
                        // study row is missing, or when the study status is one of the four
                        // excluded codes. A certification whose study item row is not found passes
                        // straight through.
                        if (studyRows.Length > 0) {
                            if (studyRows[0]["active_flag"].ToString() == "N")
                                continue;
                            studyRows = tuple.Item3.Tables["c_study"].Select("study_key =" + studyRows[0]["study_key"].ToString());
                            if (studyRows.Length == 0)
                                continue;
                            if (new List<string>(new String[] { "Void", "Discontinued", "Cancelled", "CancelTechRepReqd" }).Contains(studyRows[0]["status_code"].ToString()))
                                continue;
                        }

                        StudyCertifications.Add(certifcationDr);
                    }

                // add the certifications of the other studies of the container that were not seen yet
                if (tuple.Item3 != null && tuple.Item3.ExtendedProperties.Contains("wScAllStudies")) {
                    // The container stored under wScAllStudies is read by reflection: its "study"
                    // property must return a DataSet with the same c_study_item_certification,
                    // c_study_item and c_study tables, and the same active and status filters are
                    // applied to it.
                    object allStudiesContainer = tuple.Item3.ExtendedProperties["wScAllStudies"];
                    PropertyInfo studyProperty = allStudiesContainer.GetType().GetProperty("study");
                    if (studyProperty != null) {
                        DataSet allStudiesDS = (DataSet)studyProperty.GetValue(allStudiesContainer);
                        if (allStudiesDS != null) {
                            foreach (DataRow certifcationDr in allStudiesDS.Tables["c_study_item_certification"].Select("active_flag = 'Y'")) {
                                DataRow[] studyRows = allStudiesDS.Tables["c_study_item"].Select("study_item_key =" + certifcationDr["study_item_key"].ToString());
                                if (studyRows.Length > 0) {
                                    if (studyRows[0]["active_flag"].ToString() == "N")
                                        continue;
                                    studyRows = allStudiesDS.Tables["c_study"].Select("study_key =" + studyRows[0]["study_key"].ToString());
                                    if (studyRows.Length == 0 || CertificationKeysSeen.Contains(certifcationDr["study_item_key"].ToString() + "billing:" + certifcationDr["billing_code"].ToString()))
                                        continue;
                                    if (new List<string>(new String[] { "Void", "Discontinued", "Cancelled", "CancelTechRepReqd" }).Contains(studyRows[0]["status_code"].ToString()))
                                        continue;
                                }
                                StudyCertifications.Add(certifcationDr);
                            }
                        }
                    }
                } else if (tuple.Item2.Tables.Contains("ExternalStudyItemCertifications")) {
                    // External certifications are used only when the study data is null or has no
                    // all-studies container. When the table has a visit_key column, only rows for
                    // this visit's key are kept.
                    foreach (DataRow externalCertDr in tuple.Item2.Tables["ExternalStudyItemCertifications"].Select()) {
                        if (!externalCertDr.Table.Columns.Contains("visit_key") || externalCertDr["visit_key"].Equals(tuple.Item2.Tables["c_visit"].Rows[0]["visit_key"]))
                            StudyCertifications.Add(externalCertDr);
                    }
                }

                foreach (DataRow certifcationDr in StudyCertifications) {
                    // Rule precedence for a certification: the first matching billing_code-level
                    // rule, then the first procedure_code-level one, then the first visit-level
                    // one. Each GetMatchingRule call returns the lowest display_order rule that
                    // passes every criterion.
                    DataRow RuleForThisBillingCodeDr = GetMatchingRule("billing_code", tuple.Item1, tuple.Item2, tuple.Item3, certifcationDr, aPreApprovedPaymentRule, aCarrierWithCarriersLoaded, aModalityDS, aBillingCodeDS, aProcedureCodeDS, aRescheduleFlag);
                    if (RuleForThisBillingCodeDr == null)
                        RuleForThisBillingCodeDr = GetMatchingRule("procedure_code", tuple.Item1, tuple.Item2, tuple.Item3, certifcationDr, aPreApprovedPaymentRule, aCarrierWithCarriersLoaded, aModalityDS, aBillingCodeDS, aProcedureCodeDS, aRescheduleFlag);
                    if (RuleForThisBillingCodeDr == null)
                        RuleForThisBillingCodeDr = GetMatchingRule("visit", tuple.Item1, tuple.Item2, tuple.Item3, certifcationDr, aPreApprovedPaymentRule, aCarrierWithCarriersLoaded, aModalityDS, aBillingCodeDS, aProcedureCodeDS, aRescheduleFlag);
                    RuleLookUp[certifcationDr] = RuleForThisBillingCodeDr;
                    string procedureCode = PFRCommonHelper.GetProcedureCodeFromCertRow(certifcationDr);

                    // Remembers the first visit-level rule seen for the visit total, and otherwise
                    // the first procedure-level rule for each procedure code. A certification
                    // whose rule is billing-code level feeds neither lookup.
                    if (RuleForThisBillingCodeDr != null && ReasonForTotal == null && RuleForThisBillingCodeDr["rule_level"].ToString().ToLower().Contains("visit"))
                        ReasonForTotal = RuleForThisBillingCodeDr;
                    else if (RuleForThisBillingCodeDr != null && RuleForThisBillingCodeDr["rule_level"].ToString().ToLower().Contains("procedure") && VisitLookProcedureLookup[procedureCode] == null)
                        VisitLookProcedureLookup[procedureCode] = RuleForThisBillingCodeDr;
                }

                // Picks a single visit-level rule for the whole visit: the one with the lowest
                // display_order, with ties going to the lowest pre_approved_payment_rule_key. For
                // example, rules with display orders 2 and 1 give the one with 1; two rules with
                // order 1 and keys 7 and 4 give key 4.
                DataRow TopRuleDr = null;
                foreach (object key in RuleLookUp.Keys) {
                    DataRow RuleForThisTestDr = (DataRow)RuleLookUp[key];
                    if (RuleForThisTestDr != null && RuleForThisTestDr["rule_level"].ToString().Equals("visit")) {
                        if (TopRuleDr == null || (int)RuleForThisTestDr["display_order"] < (int)TopRuleDr["display_order"]) {
                            TopRuleDr = RuleForThisTestDr;
                            ReasonForTotal = RuleForThisTestDr;
                        } else if ((int)RuleForThisTestDr["display_order"] == (int)TopRuleDr["display_order"] && (int)RuleForThisTestDr["pre_approved_payment_rule_key"] < (int)TopRuleDr["pre_approved_payment_rule_key"]) {
                            TopRuleDr = RuleForThisTestDr;
                            ReasonForTotal = RuleForThisTestDr;
                        }
                    }
                }

                // figure out rule levels for the billing codes that didnt get one (like if there is a procedure level rule for their procedure)
                foreach (DataRow certifcationDr in StudyCertifications)
                    if (RuleLookUp[certifcationDr] == null) {
                        // First fallback: a certification with no rule of its own inherits the
                        // procedure-level rule found for a sibling with the same procedure code.
                        string procedureCode = PFRCommonHelper.GetProcedureCodeFromCertRow(certifcationDr);
                        if (VisitLookProcedureLookup[procedureCode] != null)
                            RuleLookUp[certifcationDr] = (DataRow)VisitLookProcedureLookup[procedureCode];
                    }

                //for all the ones that didnt get rules.
                foreach (DataRow certifcationDr in StudyCertifications) {
                    // Last fallback: any certification still without a rule takes the visit's
                    // total rule, which may itself be null.
                    if (RuleLookUp[certifcationDr] == null)
                        RuleLookUp[certifcationDr] = ReasonForTotal;
                }

                // Keys are copied out first because assigning Hashtable values while enumerating
                // its Keys would invalidate the enumerator. Every certification carrying a
                // visit-level rule is then pointed at the single top rule, so all of them share
                // one rule object, and the seen tables can apply that rule's add amounts only
                // once.
                List<object> keys = new List<object>();
                if (RuleLookUp != null) {
                    foreach (object wKey in RuleLookUp.Keys) {
                        keys.Add(wKey);
                    }
                    foreach (object wKey in keys) {
                        DataRow RuleForThisTestDr = (DataRow)RuleLookUp[wKey];
                        if (RuleForThisTestDr != null && RuleForThisTestDr["rule_level"].ToString().Equals("visit"))
                            RuleLookUp[wKey] = TopRuleDr;
                    }
                }

                // Distinct drops repeated references to the same row object. Rows that are
                // different objects with equal values are both kept.
                List<DataRow> ii = new List<DataRow>(StudyCertifications.Distinct());

                // External certifications have no study_item_key, so the sort key falls back to
                // order_item_key. The choice rests on the first row's table alone.
                keyColumnName = "study_item_key";
                if (ii.Count > 0 && !ii[0].Table.Columns.Contains("study_item_key"))
                    keyColumnName = "order_item_key";

                // Rows in the Added state, meaning not yet saved, are placed after the other rows.
                ii.Sort(delegate (DataRow x, DataRow y) {

                    if (x.RowState == DataRowState.Added && y.RowState != DataRowState.Added )
                        return 1;
                    if ((y.RowState == DataRowState.Added && x.RowState != DataRowState.Added ))
                        return -1;

                    if ((int)x[keyColumnName] < (int)y[keyColumnName] && x["billing_code"].ToString().CompareTo(x["billing_code"].ToString()) > 1)
                        return 1;
                    return 0;
                });

                foreach (DataRow studyItemsDr in ii) {
                    // Stays -1 unless the eligibility chain below produces a limit collection; the
                    // value is passed to the cost calculation as the alternate percentage.
                    int altRateForThisBillingCode = -1;

                    // Follows the first insurance, by sequence_id, that has an eligibility request
                    // group, then the first group row by display_order, then the response to that
                    // group's request. The limits are built from that response for just this one
                    // certification.
                    DataRow[] AltRateForRepeatedBillingCodeDr = tuple.Item2.Tables["c_visit_x_patient_insurance"].Select("eligibility_request_group_key is not null", "sequence_id");
                    if (AltRateForRepeatedBillingCodeDr.Length > 0) {
                        DataRow[] eligibilityRequestGroupDr = tuple.Item2.Tables["c_eligibility_request_group"].Select("eligibility_request_group_key = " + AltRateForRepeatedBillingCodeDr[0]["eligibility_request_group_key"].ToString(), "display_order");
                        // the latest eligibiltity request group will give us the latest 'AltRateForRepeatedBillingCode'
                        if (eligibilityRequestGroupDr.Length > 0) {
                            DataRow[] eligibilityResponseDr = tuple.Item2.Tables["c_eligibility_response"].Select("eligibility_request_key = " + eligibilityRequestGroupDr[0]["eligibility_request_key"]);
                            if (eligibilityResponseDr.Length > 0) {
                                List<DataRow> certRows = new List<DataRow>();
                                certRows.Add(studyItemsDr);
                                LimitCollections aLimitCollections = PFRCommonHelper.NewLimitCollections(eligibilityResponseDr[0], certRows, aCarrierWithCarriersLoaded, aBillingCodeDS, aEligibilityLimitPaymentDS);
                                if (aLimitCollections != null)
                                    altRateForThisBillingCode = aLimitCollections.mAltPercentageForRepeatedBillingCode;
                            }
                        }
                    }


                    // figure out the financial group for this billing code
                    List<int> wFinancialSummaryKeys = GetFinancialGroupKeysThatApplyToThePrimaryInsurance(tuple.Item2);
                    // Builds a DataTable.Select filter that matches this certification's billing
                    // code, procedure code, service type and taxonomy within the primary
                    // insurance's financial groups, doubling single quotes as the expression
                    // syntax requires. For example, billing code A1 with groups 5 and 9 gives:
                    // billing_code = 'A1' and financial_group_key in (5, 9) and procedure_code =
                    // ... . With no groups, the filter requires a null financial_group_key.
                    string wFilter = "billing_code = '" + studyItemsDr["billing_code"].ToString().Replace("'", "''") + "' and ";
                    if (wFinancialSummaryKeys.Count == 0) {
                        wFilter += " financial_group_key is null and ";
                    } else {
                        wFilter += " financial_group_key in (" + string.Join(", ", wFinancialSummaryKeys.ToArray()) + ") and ";
                    }

                    wFilter += "procedure_code = '" + PFRCommonHelper.GetProcedureCodeFromCertRow(studyItemsDr).Replace("'", "''") + "' and ";

                    if (studyItemsDr["insurance_service_type_code"] == DBNull.Value) {
                        wFilter += " insurance_service_type_code is null and ";
                    } else {
                        wFilter += " insurance_service_type_code = '" + studyItemsDr["insurance_service_type_code"].ToString().Replace("'", "''") + "' and ";
                    }

                    if (studyItemsDr["taxonomy"] == DBNull.Value) {
                        wFilter += " taxonomy_code is null";
                    } else {
                        wFilter += " taxonomy_code = '" + studyItemsDr["taxonomy"].ToString().Replace("'", "''") + "'";
                    }

                    // Only certifications that map to a financial group produce a child; the
                    // others add nothing to the summary. When several mappings match, the first
                    // one decides the group.
                    DataRow[] x = tuple.Item2.Tables["c_financial_group_x_procedure_billing_code"].Select(wFilter);
                    if (x.Length > 0) {
                        DataRow wFinancialGroupDr = tuple.Item2.Tables["c_financial_group"].Select("financial_group_key = " + x[0]["financial_group_key"].ToString())[0];


                        // The certification's own cost, floored at zero so that a negative cost
                        // cannot produce negative portions.
                        decimal wProcedureComandBillingCodeTotalCost = PFRCommonHelper.GetTotalCostForCertDr(studyItemsDr, aBillingCodeDS, aProcedureCodeDS, altRateForThisBillingCode, RowToRuleLookup);
                        if (wProcedureComandBillingCodeTotalCost < 0) wProcedureComandBillingCodeTotalCost = 0;

                        // The group's total cost. An NPD override's visit_cost is read first, but
                        // a non-null visit_cost on the group row itself replaces it.
                        decimal wPerFinancialGroup = 0;

                        x = wFinancialGroupDr.Table.DataSet.Tables["c_financial_group_override"].Select("source_code = 'NPD' and visit_cost is not null and + financial_group_key = " + wFinancialGroupDr["financial_group_key"].ToString());
                        if (x.Length > 0 && x[0]["visit_cost"] is decimal) {
                            wPerFinancialGroup = (decimal)x[0]["visit_cost"];
                        }

                        if (wFinancialGroupDr["visit_cost"] != DBNull.Value)
                            wPerFinancialGroup = (decimal)wFinancialGroupDr["visit_cost"];

                        // if it is specified as manually adjusted by the user then only the total is spread
                        if (wFinancialGroupDr["visit_cost_override_source_code"].ToString() == "Manual") {
                            // When the group total was entered manually, each mapped billing code
                            // gets an equal share of it. For example, a 300.00 total over 3 mapped
                            // codes gives 100.00 each. Math.Max keeps a group with no mappings
                            // from dividing by zero.
                            int wNumOfPBC = wFinancialGroupDr.Table.DataSet.Tables["c_financial_group_x_procedure_billing_code"].Select("financial_group_key = " + wFinancialGroupDr["financial_group_key"].ToString()).Length;
                            wProcedureComandBillingCodeTotalCost = wPerFinancialGroup / Math.Max(1, wNumOfPBC);
                        }

                        decimal wPerInsurancePortion = 0;

                        // The share of the group that this certification carries, capped at 1, and
                        // 0 when the group total is not positive. For example, a cost of 150
                        // against a group total of 300 gives 0.5, so a 40.00 copay portion becomes
                        // 20.00 and PerCentOfFianancialGroup becomes 50.
                        if (wPerFinancialGroup > 0) wPerInsurancePortion = wProcedureComandBillingCodeTotalCost / wPerFinancialGroup;
                        if (wPerInsurancePortion > 1) wPerInsurancePortion = 1;

                        PreApprovedPaymentForAStudyContainer aPreApprovedPaymentForAStudyContainer = new PreApprovedPaymentForAStudyContainer();
                        AltRate wAltRate = null;

                        aPreApprovedPaymentForAStudyContainer.VisitCost = wProcedureComandBillingCodeTotalCost;
                        aPreApprovedPaymentForAStudyContainer.CoPay = wFinancialGroupDr["copay_portion"] == DBNull.Value ? 0 : (decimal)wFinancialGroupDr["copay_portion"] * wPerInsurancePortion;
                        aPreApprovedPaymentForAStudyContainer.CoIns = wFinancialGroupDr["coinsurance_portion"] == DBNull.Value ? 0 : (decimal)wFinancialGroupDr["coinsurance_portion"] * wPerInsurancePortion;
                        aPreApprovedPaymentForAStudyContainer.FinancialGroup = wFinancialGroupDr["short_description"].ToString();
                        aPreApprovedPaymentForAStudyContainer.Deductible = wFinancialGroupDr["deductible_portion"] == DBNull.Value ? 0 : (decimal)wFinancialGroupDr["deductible_portion"] * wPerInsurancePortion;
                        aPreApprovedPaymentForAStudyContainer.EstPatientRes = wFinancialGroupDr["amount_to_collect"] == DBNull.Value ? 0 : (decimal)wFinancialGroupDr["amount_to_collect"] * wPerInsurancePortion;
                        aPreApprovedPaymentForAStudyContainer.PerCentOfFianancialGroup = wPerInsurancePortion * 100;
                        aPreApprovedPaymentForAStudyContainer.StudyContainerIndex = tuple.Item4;
                        aPreApprovedPaymentForAStudyContainer.BillingCodes.Add(studyItemsDr["billing_code"].ToString());
                        aPreApprovedPaymentForAStudyContainer.FirstMatchingRule = RuleLookUp[studyItemsDr] as DataRow;

                        // Once any child's rule carries "Y" in this flag, the summary flag is set
                        // and stays true for the rest of the call.
                        if (aPreApprovedPaymentForAStudyContainer.FirstMatchingRule != null
                            && !returnThis.blnIncrease_atc_to_over_financial_responsiblity_if_papa_is_reduced_flag
                            && "Y".Equals(aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["increase_atc_to_over_financial_responsiblity_if_papa_is_reduced_flag"]))
                            returnThis.blnIncrease_atc_to_over_financial_responsiblity_if_papa_is_reduced_flag = true;

                        int wVisitKey = -1;
                        // TryParse writes 0 into its out value on failure, so an unparsable visit
                        // key ends up 0 rather than -1.
                        Int32.TryParse(tuple.Item2.Tables["c_visit"].Rows[0]["visit_key"].ToString(), out wVisitKey);
                        aPreApprovedPaymentForAStudyContainer.VisitKey = wVisitKey;

                        // Without a complete set of rule percentages, the default ATC is the
                        // estimated patient responsibility.
                        aPreApprovedPaymentForAStudyContainer.DefaultATC = aPreApprovedPaymentForAStudyContainer.EstPatientRes;

                        if (aPreApprovedPaymentForAStudyContainer.FirstMatchingRule != null) {
                            if (aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["default_atc_co_pay_per"] != DBNull.Value
                                && aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["default_atc_co_ins_per"] != DBNull.Value
                                && aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["default_atc_deductible_per"] != DBNull.Value) {

                                // When the three percentages are equal, the reason names the whole
                                // patient responsibility, for example "50% of Patient Financial
                                // Responsiblity". Otherwise the three parts are appended one after
                                // another.
                                if ((int)aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["default_atc_co_pay_per"] == (int)aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["default_atc_co_ins_per"]
                                    && (int)aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["default_atc_co_pay_per"] == (int)aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["default_atc_deductible_per"]) {
                                    aPreApprovedPaymentForAStudyContainer.DefaultAtcReason = aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["default_atc_co_pay_per"].ToString() + "% of Patient Financial Responsiblity";
                                } else {
                                    aPreApprovedPaymentForAStudyContainer.DefaultAtcReason = aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["default_atc_co_pay_per"].ToString() + "% of CoPay";
                                    aPreApprovedPaymentForAStudyContainer.DefaultAtcReason += aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["default_atc_co_ins_per"].ToString() + "% of CoIns";
                                    aPreApprovedPaymentForAStudyContainer.DefaultAtcReason += aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["default_atc_deductible_per"].ToString() + "% of Deductible";
                                }

                                // get default ATC
                                aPreApprovedPaymentForAStudyContainer.DefaultATC = ((decimal)((int)aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["default_atc_co_pay_per"]) / 100) * aPreApprovedPaymentForAStudyContainer.CoPay;
                                // The default ATC is the weighted sum of the scaled portions. For
                                // example, percentages 100, 50 and 0 applied to a copay of 20,
                                // coinsurance of 30 and deductible of 100 give 20 + 15 + 0 = 35.
                                // Each int is cast to decimal before the division by 100 so the
                                // fraction is kept.
                                aPreApprovedPaymentForAStudyContainer.DefaultATC += ((decimal)((int)aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["default_atc_co_ins_per"]) / 100) * aPreApprovedPaymentForAStudyContainer.CoIns;
                                aPreApprovedPaymentForAStudyContainer.DefaultATC += ((decimal)((int)aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["default_atc_deductible_per"]) / 100) * aPreApprovedPaymentForAStudyContainer.Deductible;
                            }

                            // These percentage columns are cast straight to int, so they must hold
                            // values. A visit-cost percentage also greater than zero replaces the
                            // amount set from the patient-responsibility percentage. For example,
                            // 50% of a 200 responsibility gives 100, but a 10% visit-cost
                            // percentage on a 600 cost then sets the amount to 60.
                            if ((int)aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["default_preapproval_atc_per"] > 0) {
                                aPreApprovedPaymentForAStudyContainer.DefaultPreApprovedPaymentAmount = (decimal)((int)aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["default_preapproval_atc_per"]) / 100 * aPreApprovedPaymentForAStudyContainer.EstPatientRes;
                                aPreApprovedPaymentForAStudyContainer.DefaultPAPAReason = aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["default_preapproval_atc_per"].ToString() + "% of Patient Financial Responsiblity";
                            }

                            if ((int)aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["default_preapproval_visit_cost_per"] > 0) {
                                aPreApprovedPaymentForAStudyContainer.DefaultPreApprovedPaymentAmount = (decimal)((int)aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["default_preapproval_visit_cost_per"]) / 100 * aPreApprovedPaymentForAStudyContainer.VisitCost;
                                aPreApprovedPaymentForAStudyContainer.DefaultPAPAReason = aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["default_preapproval_visit_cost_per"].ToString() + "% of Visit Cost";
                            }


                            // A self-pay rate percentage replaces both earlier pre-approved
                            // amounts. The delegate fills mRate for the rule's NPD number, and the
                            // amount is that percentage of mRate, computed in double and converted
                            // to decimal; for example, 80% of a rate of 250 gives 200. Without a
                            // delegate or a study container, the amount and reason stay as they
                            // were.
                            if ((int)aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["default_preapproval_self_pay_rate_per"] > 0 && aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["self_pay_npd_co_insurance_num"] is int) {
                                wAltRate = new AltRate();

                                if (aGetRateDel != null && aStudyContainer != null) {
                                    wAltRate.mAltNPD = ((int)aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["self_pay_npd_co_insurance_num"]);
                                    aGetRateDel((int)aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["self_pay_npd_co_insurance_num"], studyItemsDr, aStudyContainer, wAltRate);

                                    aPreApprovedPaymentForAStudyContainer.DefaultPreApprovedPaymentAmount = (decimal)(((int)aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["default_preapproval_self_pay_rate_per"]) / 100d * wAltRate.mRate);
                                    aPreApprovedPaymentForAStudyContainer.DefaultPAPAReason = "Alternate rate for NPD:" + aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["self_pay_npd_co_insurance_num"].ToString()
                                        + string.Format(",  {0}% of the cost {1}", aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["default_preapproval_self_pay_rate_per"], wAltRate.mRate);
                                }
                            }

                            // The same alternate-rate lookup as above, applied to the default ATC.
                            // When both this and the percentage split apply, this result replaces
                            // the split result.
                            if ((int)aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["default_atc_self_pay_rate_per"] > 0 && aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["default_atc_self_pay_npd_co_insurance_num"] is int) {
                                wAltRate = new AltRate();

                                if (aGetRateDel != null && aStudyContainer != null) {
                                    wAltRate.mAltNPD = ((int)aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["default_atc_self_pay_npd_co_insurance_num"]);
                                    aGetRateDel((int)aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["default_atc_self_pay_npd_co_insurance_num"], studyItemsDr, aStudyContainer, wAltRate);

                                    aPreApprovedPaymentForAStudyContainer.DefaultATC = (decimal)(((int)aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["default_atc_self_pay_rate_per"]) / 100d * wAltRate.mRate);
                                    aPreApprovedPaymentForAStudyContainer.DefaultAtcReason = "Alternate rate for NPD:" + aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["default_atc_self_pay_npd_co_insurance_num"].ToString()
                                        + string.Format(",  {0}% of the cost {1}", aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["default_atc_self_pay_rate_per"], wAltRate.mRate);

                                }
                            }


                            // see if you need to reduce the pre approved payment portion by the ATC
                            if (aPreApprovedPaymentForAStudyContainer.DefaultPAPAReason.Length > 0 &&
                                aPreApprovedPaymentForAStudyContainer.DefaultATC > 0)
                                aPreApprovedPaymentForAStudyContainer.DefaultPAPAReason += "(reduced by Default ATC)";

                            // Only the reason text is marked as reduced here; the ATC is actually
                            // taken off the pre-approved amount in the totals after the loop.
                            decimal wTempAmountToAddToDefaultAtc = 0;
                            if (aPreApprovedPaymentForAStudyContainer.FirstMatchingRule != null
                                && aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["default_atc_amount_to_add"] != DBNull.Value)
                                wTempAmountToAddToDefaultAtc += (decimal)aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["default_atc_amount_to_add"];
                            // Within a visit, a procedure or visit level rule's ATC add amount is
                            // recorded on only the first child that carries it, tracked in
                            // ReasonForTotalSeen, while a billing_code-level rule adds to every
                            // child it matches. The amount is kept in AddATCAmt and is only summed
                            // into the total ATC at the end.
                            if (
                                (("procedure_code".Equals(aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["rule_level"]) && ReasonForTotalSeen[aPreApprovedPaymentForAStudyContainer.FirstMatchingRule] == null)
                                || ("visit".Equals(aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["rule_level"]) && ReasonForTotalSeen[aPreApprovedPaymentForAStudyContainer.FirstMatchingRule] == null)
                                || "billing_code".Equals(aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["rule_level"])
                                )
                                ) {
                                aPreApprovedPaymentForAStudyContainer.AddATCAmt = wTempAmountToAddToDefaultAtc;
                                if (wTempAmountToAddToDefaultAtc != 0) {

                                    // The reason shows the magnitude in the current culture's
                                    // currency format, followed by Added or Subtracted, for
                                    // example ". $5.00 Subtracted" for an amount of -5.
                                    if (aPreApprovedPaymentForAStudyContainer.DefaultAtcReason.Length > 0) aPreApprovedPaymentForAStudyContainer.DefaultAtcReason += ". ";
                                    aPreApprovedPaymentForAStudyContainer.DefaultAtcReason += Math.Abs(wTempAmountToAddToDefaultAtc).ToString("C");
                                    if (wTempAmountToAddToDefaultAtc > 0) aPreApprovedPaymentForAStudyContainer.DefaultAtcReason += " Added";
                                    else aPreApprovedPaymentForAStudyContainer.DefaultAtcReason += " Subtracted";
                                }

                                ReasonForTotalSeen[aPreApprovedPaymentForAStudyContainer.FirstMatchingRule] = true;
                            }
                        }

                        if (aPreApprovedPaymentForAStudyContainer.FirstMatchingRule != null) {
                            // write explanations
                            StringBuilder st = new StringBuilder();
                            // Joins the texts of the rule's explanation codes in display_order,
                            // one per line. Each code must exist in l_explanation, since the first
                            // match is indexed directly.
                            foreach (DataRow explanationDr in aPreApprovedPaymentRule.Tables["l_pre_approved_payment_rule_explanation"]
                                .Select("pre_approved_payment_rule_key = " + aPreApprovedPaymentForAStudyContainer.FirstMatchingRule["pre_approved_payment_rule_key"].ToString(), "display_order")){
                                if (st.Length > 0) st.Append(Environment.NewLine);
                                st.Append(ExplanationDS.Tables["l_explanation"].Select("explanation_code = '" + explanationDr["explanation_code"].ToString().Replace("'", "''") + "'")[0]["text"].ToString());
                            }
                            aPreApprovedPaymentForAStudyContainer.ToString();
                            aPreApprovedPaymentForAStudyContainer.ExplanationText = st.ToString();
                        }


                        // Visit level totals grow as each child is priced. AddATCAmt and
                        // AddPAPAAmt are left out of these sums on purpose, so the netting step
                        // after the loop can subtract the ATC before the add amounts are applied.
                        returnThis.VisitCost += aPreApprovedPaymentForAStudyContainer.VisitCost;
                        returnThis.CoPay += aPreApprovedPaymentForAStudyContainer.CoPay;
                        returnThis.CoIns += aPreApprovedPaymentForAStudyContainer.CoIns;
                        returnThis.Deductible += aPreApprovedPaymentForAStudyContainer.Deductible;
                        returnThis.EstPatientRes += aPreApprovedPaymentForAStudyContainer.EstPatientRes;
                        returnThis.DefaultATC += aPreApprovedPaymentForAStudyContainer.DefaultATC;

                        if (returnThis.ChildDetails == null)
                            returnThis.ChildDetails = new List<PreApprovedPaymentForAStudyContainer>();

                        if (!(aPreApprovedPaymentForAStudyContainer.DefaultPreApprovedPaymentAmount == 0)
                            || blnFirstVisit
                            || returnThis.ChildDetails.Count <= 0)
                            returnThis.DefaultPreApprovedPaymentAmount += aPreApprovedPaymentForAStudyContainer.DefaultPreApprovedPaymentAmount;
                        if (aPreApprovedPaymentForAStudyContainer.DefaultPreApprovedPaymentAmount > 0)
                            blnIsGreaterThanZero = true;


                        // The child is added both to the summary and to this visit's list, so the
                        // PAPA add pass below can limit itself to children of the current visit.
                        returnThis.ChildDetails.Add(aPreApprovedPaymentForAStudyContainer);
                        VisitChildDetails.Add(aPreApprovedPaymentForAStudyContainer);
                    }
                }
                if (returnThis.ChildDetails != null) {
                    // Sorts every child so far by DefaultATC plus AddATCAmt, largest first.
                    // Because ExplanationSeen lets a procedure or visit level rule's PAPA add
                    // amount land on only one child per visit, that amount goes to the child with
                    // the largest ATC.
                    returnThis.ChildDetails.Sort(delegate (PreApprovedPaymentForAStudyContainer x, PreApprovedPaymentForAStudyContainer y)
                    {
                        return (y.DefaultATC + y.AddATCAmt).CompareTo((x.DefaultATC + x.AddATCAmt));
                    });

                    foreach (PreApprovedPaymentForAStudyContainer containerChild in returnThis.ChildDetails)
                    {
                        if (containerChild.FirstMatchingRule != null && VisitChildDetails.Contains(containerChild))
                        {

                            decimal wTempAmountAddedToPreApprovedAmount = 0;
                            if (containerChild.FirstMatchingRule != null
                                && containerChild.FirstMatchingRule["default_papa_amount_to_add"] != DBNull.Value)
                                wTempAmountAddedToPreApprovedAmount += (decimal)containerChild.FirstMatchingRule["default_papa_amount_to_add"];
                            if (
                                (("procedure_code".Equals(containerChild.FirstMatchingRule["rule_level"]) && ExplanationSeen[containerChild.FirstMatchingRule] == null)
                                || ("visit".Equals(containerChild.FirstMatchingRule["rule_level"]) && ExplanationSeen[containerChild.FirstMatchingRule] == null)
                                || "billing_code".Equals(containerChild.FirstMatchingRule["rule_level"])
                                )
                                )
                            {
                                // How the PAPA add amount is treated depends on the rule flag.
                                // With "Y", the amount is kept, with a reason, only when the
                                // child's ATC and ATC add are both zero; otherwise it is reset to
                                // 0. With "N", it is always kept with a reason. Any other flag
                                // value keeps the amount without adding reason text.
                                containerChild.AddPAPAAmt = wTempAmountAddedToPreApprovedAmount;

                                if (wTempAmountAddedToPreApprovedAmount != 0
                                    && containerChild.FirstMatchingRule["default_papa_amount_to_add_only_applies_when_default_atc_is_zero_flag"] != null)
                                {
                                    if (containerChild.DefaultATC == 0
                                        && containerChild.AddATCAmt == 0
                                        && "Y".Equals(containerChild.FirstMatchingRule["default_papa_amount_to_add_only_applies_when_default_atc_is_zero_flag"])
                                        )
                                    {
                                        if (containerChild.DefaultPAPAReason.Length > 0) containerChild.DefaultPAPAReason += ". ";
                                        containerChild.DefaultPAPAReason += Math.Abs(wTempAmountAddedToPreApprovedAmount).ToString("C");
                                        if (wTempAmountAddedToPreApprovedAmount > 0) containerChild.DefaultPAPAReason += " Added";
                                        else containerChild.DefaultPAPAReason += " Subtracted";
                                    }
                                    else if ("Y".Equals(containerChild.FirstMatchingRule["default_papa_amount_to_add_only_applies_when_default_atc_is_zero_flag"])) {
                                        containerChild.AddPAPAAmt = 0;
                                    }
                                    else if ("N".Equals(containerChild.FirstMatchingRule["default_papa_amount_to_add_only_applies_when_default_atc_is_zero_flag"]))
                                    {
                                        if (containerChild.DefaultPAPAReason.Length > 0) containerChild.DefaultPAPAReason += ". ";
                                        containerChild.DefaultPAPAReason += Math.Abs(wTempAmountAddedToPreApprovedAmount).ToString("C");
                                        if (wTempAmountAddedToPreApprovedAmount > 0) containerChild.DefaultPAPAReason += " Added";
                                        else containerChild.DefaultPAPAReason += " Subtracted";
                                    }
                                }
                                // The rule is marked even when its amount was reset to zero, so a
                                // later child with the same procedure or visit level rule does not
                                // get the amount either.
                                ExplanationSeen[containerChild.FirstMatchingRule] = true;
                            }
                        }
                    }
                }

                blnFirstVisit = false;
            }

            // the pre approved amount of a child must be at least its default ATC
            if (blnIsGreaterThanZero)
            {
                // Raises each child's pre-approved amount to its default ATC and adds the
                // difference to the total. For example, a child with an amount of 20 and an ATC of
                // 35 becomes 35, and the total grows by 15. This runs only when some child had a
                // positive amount.
                foreach (PreApprovedPaymentForAStudyContainer wPapaForAStudyContDr in returnThis.ChildDetails)
                {
                    if (wPapaForAStudyContDr.DefaultATC > 0
                        && wPapaForAStudyContDr.DefaultPreApprovedPaymentAmount < wPapaForAStudyContDr.DefaultATC)
                    {
                        returnThis.DefaultPreApprovedPaymentAmount += wPapaForAStudyContDr.DefaultATC - wPapaForAStudyContDr.DefaultPreApprovedPaymentAmount;
                        wPapaForAStudyContDr.DefaultPreApprovedPaymentAmount = wPapaForAStudyContDr.DefaultATC;
                    }
                }
            }

            // The total ATC, floored at zero, is netted out of the total pre-approved amount. For
            // example, 100 and 35 give 65; a 30 amount against a 35 ATC floors at 0.
            if (returnThis.DefaultATC < 0) returnThis.DefaultATC = 0;
            if (returnThis.DefaultATC > 0) returnThis.DefaultPreApprovedPaymentAmount -= returnThis.DefaultATC;
            if (returnThis.DefaultPreApprovedPaymentAmount < 0) returnThis.DefaultPreApprovedPaymentAmount = 0;

            // No child was priced against a financial group, so there is no summary to return.
            if (returnThis.ChildDetails == null) return null;


            // add in add atc and add papa amounts
            foreach (PreApprovedPaymentForAStudyContainer containerChild2 in returnThis.ChildDetails)
            {
                // The add amounts are applied after the ATC was netted out, so a positive ATC add
                // raises the ATC without lowering the pre-approved amount. For example, a net of
                // 65 with a PAPA add of 10 and an ATC add of 5 gives 75 and 40.
                returnThis.DefaultPreApprovedPaymentAmount += containerChild2.AddPAPAAmt;
                returnThis.DefaultATC += containerChild2.AddATCAmt;
            }

            // The add amounts can be negative, so both totals are floored at zero again.
            if (returnThis.DefaultATC < 0) returnThis.DefaultATC = 0;
            if (returnThis.DefaultPreApprovedPaymentAmount < 0) returnThis.DefaultPreApprovedPaymentAmount = 0;

            return returnThis;

        }

        /// <summary>
        /// Returns the financial_group_key of every financial group tied to the visit's first
        /// insurance by sequence_id, which the rest of this class treats as primary. Returns an
        /// empty list when the visit has no insurance rows. The key column must hold int values
        /// because of the direct cast.
        /// </summary>
        private static List<int> GetFinancialGroupKeysThatApplyToThePrimaryInsurance(DataSet wVisitDataSet)
        {
            DataRow[] x = wVisitDataSet.Tables["c_visit_x_patient_insurance"].Select("", "sequence_id");
            if (x.Length == 0) return new List<int>();

            List<int> keys = new List<int>();
            foreach (DataRow dr in wVisitDataSet.Tables["c_financial_group"]
                .Select("patient_insurance_key = " + x[0]["patient_insurance_key"].ToString()))
            {
                keys.Add((int)dr["financial_group_key"]);
            }
            return keys;
        }


        /// <summary>
        /// Folds src into dst. Billing codes are merged as a union that keeps dst's order and then
        /// appends src's new codes in src's order. The deductible, ATC, coinsurance, pre-approved
        /// amount, estimated responsibility and visit cost are summed into dst.
        /// </summary>
        private static void CombineBillingCodeAmounts(PreApprovedPaymentForAStudyContainer dst, PreApprovedPaymentForAStudyContainer src)
        {
            // add billing codes and preserve their order
            foreach (string s in src.BillingCodes)
                if (!dst.BillingCodes.Contains(s)) dst.BillingCodes.Add(s);

            dst.Deductible += src.Deductible;
            dst.DefaultATC += src.DefaultATC;
            dst.CoIns += src.CoIns;
            dst.DefaultPreApprovedPaymentAmount += src.DefaultPreApprovedPaymentAmount;
            dst.EstPatientRes += src.EstPatientRes;
            dst.VisitCost += src.VisitCost;
        }

        /// <summary>
        /// Returns the first active rule of the given level, in display_order, that passes every
        /// criterion for this certification, or null when the visit has no insurance or no rule
        /// passes. level must equal a rule_level value exactly, because it is pasted into the
        /// filter.
        /// </summary>
        private static DataRow GetMatchingRule(string level, DataSet wPatientDS, DataSet wVisitDS, DataSet wStudyDS,
           DataRow wCertDr, // external study item certification or imagingx study item certification
           DataSet aPreApprovedPaymentRule, DataSet aCarrierWithCarriersLoaded, DataSet aModalityDS, DataSet aBillingCodeDS, DataSet aProcedureCodeDS, bool aRescheduleFlag)
        {

            if (wVisitDS.Tables["c_visit_x_patient_insurance"].Select("").Length == 0)
                return null;

            DataRow[] wPriVisitPatientInsuranceDr = wVisitDS.Tables["c_visit_x_patient_insurance"].Select("", "sequence_id");

            // get primary carrier code
            string primaryCarrierCode = "";
            // The insurance rows sorted by sequence_id give the primary carrier (first row) and
            // the secondary carrier (second row). A code stays empty when its insurance row or
            // patient insurance row is missing.
            string secondaryCarrierCode = "";
            string primaryCarrierTypeCode = "";

            if (wPriVisitPatientInsuranceDr.Length != 0 && wPriVisitPatientInsuranceDr[0].Table.Columns.Contains("patient_insurance_key"))
            {
                DataRow[] x = wPatientDS.Tables["c_patient_insurance"].Select("patient_insurance_key = " + wPriVisitPatientInsuranceDr[0]["patient_insurance_key"].ToString());
                if (x.Length != 0)
                    primaryCarrierCode = x[0]["carrier_code"].ToString();
            }

            if (wPriVisitPatientInsuranceDr.Length > 1)
            {
                DataRow[] x = wPatientDS.Tables["c_patient_insurance"].Select("patient_insurance_key = " + wPriVisitPatientInsuranceDr[1]["patient_insurance_key"].ToString());
                if (x.Length != 0)
                    secondaryCarrierCode = x[0]["carrier_code"].ToString();
            }


            // The primary carrier must exist in l_carrier, since the first match is indexed
            // directly to read its type.
            if (!string.IsNullOrEmpty(primaryCarrierCode))
            {
                primaryCarrierTypeCode = aCarrierWithCarriersLoaded.Tables["l_carrier"].Select("carrier_code = '" + primaryCarrierCode.Replace("'", "''") + "'")[0]["carrier_type_code"].ToString();
            }

            // The criteria lists are built from the single certification, so each holds at most
            // one code, or none when the source value is blank.
            List<string> wboCodes = new List<string>();
            List<string> wProcedureCodes = new List<string>();
            List<string> wSiteCodes = new List<string>();
            List<int> wEligibilityRequestGroupKeys = new List<int>();
            if (wCertDr.Table.TableName == "ExternalStudyItemCertifications")
            {
                string procedureCode = wCertDr["procedure_code"].ToString();
                string modalityCode = wCertDr["scheduled_modality_code"].ToString();
                string boCode = wCertDr["billing_code"].ToString();

                if (modalityCode.Length > 0)
                {
                    string siteCode = aModalityDS.Tables["l_modality"].Select("modality_code = '" + modalityCode.Replace("'", "''") + "'")[0]["site_code"].ToString();
                    if (!wSiteCodes.Contains(siteCode)) wSiteCodes.Add(siteCode);
                }

                if (procedureCode.Length > 0 && !wProcedureCodes.Contains(procedureCode)) wProcedureCodes.Add(procedureCode);
                if (boCode.Length > 0 && !wboCodes.Contains(boCode)) wboCodes.Add(boCode);
            }
            else if (wCertDr.Table.TableName == "c_study_item_certification")
            {
                // For imaging certifications, the procedure code comes from the study item and the
                // modality from its study. The study row is indexed directly, so it must exist
                // once the study item is found.
                DataRow[] studyItemDataRows = wCertDr.Table.DataSet.Tables["c_study_item"].Select("study_item_key = " + wCertDr["study_item_key"]);
                if (studyItemDataRows.Length > 0)
                {
                    DataRow[] studyDataRows = wCertDr.Table.DataSet.Tables["c_study"].Select("study_key = " + studyItemDataRows[0]["study_key"]);

                    if (studyDataRows[0]["scheduled_modality_code"].ToString().Length > 0)
                    {
                        string siteCode = aModalityDS.Tables["l_modality"].Select("modality_code = '" + studyDataRows[0]["scheduled_modality_code"].ToString().Replace("'", "''") + "'")[0]["site_code"].ToString();
                        if (!wSiteCodes.Contains(siteCode)) wSiteCodes.Add(siteCode);
                    }

                    if (studyItemDataRows[0]["procedure_code"].ToString().Length > 0 && !wProcedureCodes.Contains(studyItemDataRows[0]["procedure_code"].ToString()))
                        wProcedureCodes.Add(studyItemDataRows[0]["procedure_code"].ToString());
                }

                if (wCertDr["billing_code"].ToString().Length > 0 && !wboCodes.Contains(wCertDr["billing_code"].ToString()))
                    wboCodes.Add(wCertDr["billing_code"].ToString());
            }

            // get modality types for billing codes;
            List<string> wModalityTypeCodes = new List<string>();
            // Every billing code must exist in l_billing_code and every procedure code in
            // l_procedure_code, because the first match is read directly.
            foreach (string aBoCode in wboCodes)
            {
                string modalityCode = aBillingCodeDS.Tables["l_billing_code"].Select("billing_code = '" + aBoCode.Replace("'", "''") + "'")[0]["billing_modality_type_code"].ToString();
                if (modalityCode.Length > 0 && !wModalityTypeCodes.Contains(modalityCode)) wModalityTypeCodes.Add(modalityCode);
            }

            // get procedure groups for procedure codes
            List<string> wProcedureGroupCodes = new List<string>();
            foreach (string wProCode in wProcedureCodes)
            {
                string procedureGroupCode = aProcedureCodeDS.Tables["l_procedure_code"].Select("procedure_code = '" + wProCode.Replace("'", "''") + "'")[0]["procedure_group_code"].ToString();
                if (procedureGroupCode.Length > 0 && !wProcedureGroupCodes.Contains(procedureGroupCode)) wProcedureGroupCodes.Add(procedureGroupCode);
            }

            // evaluate rules
            foreach (DataRow paparuleDr in aPreApprovedPaymentRule.Tables["l_pre_approved_payment_rule"].Select("active_flag = 'Y' and rule_level = '" + level + "'", "display_order"))
            {
                // Rules are tried in display_order, and the first one that gets past every check
                // below is returned at once.
                int wPreapprovedRuleKey = (int)paparuleDr["pre_approved_payment_rule_key"];
                // Makes string comparisons in Select on every table of the rule DataSet ignore
                // case, which affects the carrier and Matches lookups below.
                aPreApprovedPaymentRule.CaseSensitive = false;

                // A rule flagged no_secondary_carrier applies only when the visit has at most one
                // insurance row.
                if (!(paparuleDr["no_secondary_carrier_flag"].ToString() == "Y") || wVisitDS.Tables["c_visit_x_patient_insurance"].Select("").Length <= 1)
                {
                    DataTable primaryCarrierTable = aPreApprovedPaymentRule.Tables["l_pre_approved_payment_rule_carrier"];
                    DataTable secondaryCarrierTable = aPreApprovedPaymentRule.Tables["l_pre_approved_payment_rule_secondary_carrier"];
                    DataTable carrierTypeTable = aPreApprovedPaymentRule.Tables["l_pre_approved_payment_rule_carrier_type"];
                    DataTable siteTable = aPreApprovedPaymentRule.Tables["l_pre_approved_payment_rule_site"];
                    DataTable billingCodeTable = aPreApprovedPaymentRule.Tables["l_pre_approved_payment_rule_billing_code"];
                    DataTable billingModalityTypeTable = aPreApprovedPaymentRule.Tables["l_pre_approved_payment_rule_billing_modality_type"];
                    DataTable procedureCodeTable = aPreApprovedPaymentRule.Tables["l_pre_approved_payment_rule_procedure_code"];
                    DataTable procedureGroupCodeTable = aPreApprovedPaymentRule.Tables["l_pre_approved_payment_rule_procedure_group_code"];

                    // A rule with no primary carrier rows accepts any primary carrier; otherwise
                    // the primary carrier code must be one of its rows.
                    if (primaryCarrierTable.Select("pre_approved_payment_rule_key = " + paparuleDr["pre_approved_payment_rule_key"].ToString()).Length == 0
                            || primaryCarrierTable.Select("pre_approved_payment_rule_key = " + paparuleDr["pre_approved_payment_rule_key"].ToString() + " and carrier_code = '" + primaryCarrierCode.Replace("'", "''") + "'").Length != 0)
                    {
                        // When secondary carriers are an exclusion list, the rule is skipped only
                        // if it lists carriers and the secondary code is among them. Otherwise the
                        // list is an inclusion list, and Matches requires the secondary code to be
                        // listed unless the rule lists none.
                        if (paparuleDr["no_secondary_carrier_flag"].ToString() != "Y" && (
                            "Y".Equals(paparuleDr["exclude_secondary_carriers_flag"].ToString()))
                            )
                        {
                            if (secondaryCarrierTable.Select("pre_approved_payment_rule_key = " + paparuleDr["pre_approved_payment_rule_key"].ToString()).Length != 0
                                && secondaryCarrierTable.Select("pre_approved_payment_rule_key = " + paparuleDr["pre_approved_payment_rule_key"].ToString() + " and carrier_code = '" + secondaryCarrierCode.Replace("'", "''") + "'").Length != 0) { /* the secondary carrier is one of the excluded carriers - skip this rule */
                                continue;
                            }
                        }
                        else if (paparuleDr["no_secondary_carrier_flag"].ToString() != "Y"
                            && "Y".Equals(paparuleDr["exclude_secondary_carriers_flag"].ToString()) == false)
                        {
                            if (!Matches(wPreapprovedRuleKey, "carrier_code", secondaryCarrierTable,
                                new List<string>(new String[] { secondaryCarrierCode })))
                            {
                                continue;
                            }

                        }
                        // Each remaining criterion passes when the rule has no rows for it or when
                        // any of its rows matches one of the certification's codes. A rule that
                        // lists site codes therefore rejects a certification with no site code.
                        if (Matches(wPreapprovedRuleKey, "carrier_type_code", carrierTypeTable,
                            new List<string>(new String[] { primaryCarrierTypeCode }))
                            && Matches(wPreapprovedRuleKey, "site_code", siteTable,
                            wSiteCodes)
                            && Matches(wPreapprovedRuleKey, "billing_code", billingCodeTable,
                            wboCodes)
                            && Matches(wPreapprovedRuleKey, "billing_modality_type_code", billingModalityTypeTable,
                            wModalityTypeCodes)
                            && Matches(wPreapprovedRuleKey, "procedure_code", procedureCodeTable,
                            wProcedureCodes)
                            && Matches(wPreapprovedRuleKey, "procedure_group_code", procedureGroupCodeTable,
                            wProcedureGroupCodes)
                            )
                        {
                            // A payer id condition requires the primary insurance to carry an
                            // eligibility request group. For each request in the group, a
                            // processing_engine starting with "E" compares the carrier's
                            // eligibility_payer_id, and any other engine compares its
                            // availity_payer_id, ignoring case. One match is enough.
                            if (paparuleDr["eligibility_payer_id"] != DBNull.Value || paparuleDr["availity_payer_id"] != DBNull.Value)
                            {
                                if (wPriVisitPatientInsuranceDr[0]["eligibility_request_group_key"] == DBNull.Value)
                                    continue;

                                bool blnHasPayerId = false;
                                foreach (DataRow eligibilityRequestGroupDr in wVisitDS.Tables["c_eligibility_request_group"]
                                    .Select("eligibility_request_group_key = " + wPriVisitPatientInsuranceDr[0]["eligibility_request_group_key"].ToString()))
                                {
                                    int eligibilityRequestKey = (int)eligibilityRequestGroupDr["eligibility_request_key"];
                                    DataRow[] eligibilityRequestDr = wVisitDS.Tables["c_eligibility_request"].Select("eligibility_request_key = " + eligibilityRequestKey);
                                    if (eligibilityRequestDr.Length != 0)
                                    {
                                        if (eligibilityRequestDr[0]["processing_engine"].ToString().ToUpper().StartsWith("E"))
                                        {
                                            if (aCarrierWithCarriersLoaded.Tables["l_carrier"].Select("carrier_code = '" + primaryCarrierCode.Replace("'", "''") + "'")[0]
                                                ["eligibility_payer_id"].ToString().ToUpper().Equals(paparuleDr["eligibility_payer_id"].ToString().ToUpper()))
                                            {
                                                blnHasPayerId = true;
                                            }

                                        }
                                        else
                                        {
                                            if (aCarrierWithCarriersLoaded.Tables["l_carrier"].Select("carrier_code = '" + primaryCarrierCode.Replace("'", "''") + "'")[0]
                                                ["availity_payer_id"].ToString().ToUpper().Equals(paparuleDr["availity_payer_id"].ToString().ToUpper()))
                                            {
                                                blnHasPayerId = true;
                                            }

                                        }
                                    }
                                }
                                if (!blnHasPayerId) continue;
                            }


                            // see if there is a rule for the eligibilty request.
                            if (paparuleDr["eligibility_details_sql_filter"].ToString().Trim().Length > 0)
                            {
                                // The rule's SQL filter is run against a warnings table built from
                                // each request and response pair of the primary insurance's group,
                                // ignoring case. The rule passes when any pair yields a row. Each
                                // request must have both a request row and a response row, because
                                // both are indexed directly.
                                if (wPriVisitPatientInsuranceDr[0]["eligibility_request_group_key"] == DBNull.Value)
                                    continue;

                                bool blnHasSQLFilterTrue = false;
                                foreach (DataRow eligibilityRequestGroupDr in wVisitDS.Tables["c_eligibility_request_group"]
                                    .Select("eligibility_request_group_key = " + wPriVisitPatientInsuranceDr[0]["eligibility_request_group_key"].ToString()))
                                {
                                    int eligibilityRequestKey = (int)eligibilityRequestGroupDr["eligibility_request_key"];
                                    DataSet wXDataSet = new DataSet();
                                    wXDataSet.Merge(new DataRow[] { wVisitDS.Tables["c_eligibility_request"].Select("eligibility_request_key = " + eligibilityRequestKey)[0] });
                                    wXDataSet.Merge(new DataRow[] { wVisitDS.Tables["c_eligibility_response"].Select("eligibility_request_key = " + eligibilityRequestKey)[0] });
                                    DataTable WarningsTable = EligibilityResultConverter.GetSQLTableForWarningString(wXDataSet.Tables["c_eligibility_request"], wXDataSet.Tables["c_eligibility_response"], false, null);
                                    WarningsTable.CaseSensitive = false;

                                    if (WarningsTable.Select(paparuleDr["eligibility_details_sql_filter"].ToString().Trim()).Length != 0)
                                        blnHasSQLFilterTrue = true;
                                }
                                if (!blnHasSQLFilterTrue) continue;
                            }



                            return paparuleDr;

                        }
                    }
                }
            }

            return null;

        }

        /// <summary>
        /// Treats an empty rule-to-value table for the rule as a wildcard that matches anything;
        /// otherwise it is true when any listed value equals one of aValues. For example, rows "CT"
        /// and "MR" against the values ["MR"] give true, and against an empty list give false.
        /// </summary>
        private static bool Matches(int wRuleKey, string aCol, DataTable wRuleXTable, List<string> aValues)
        {
            DataRow[] s = wRuleXTable.Select("pre_approved_payment_rule_key = " + wRuleKey.ToString());

            if (s.Length == 0)
                return true;

            foreach (DataRow aRow in s)
            {
                if (aValues.Contains(aRow[aCol].ToString()))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
