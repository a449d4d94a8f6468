/*
 * Works out a visit's financial groups and their co-pay, coinsurance, deductible and visit-cost
 * overrides in ADO.NET DataSets, where each group row names the override source that currently
 * supplies each item. UpdateFinancials builds a scratch copy with one group per insurance and cert
 * row. It layers eligibility coverage, limits, carrier and billing-code rules and multi-insurance
 * rules onto it as override rows through ApplyFinancialValue, which re-ranks sources by
 * display_order and last_updated after each write. It folds duplicate groups together and replaces
 * the visit's groups only when their key data differs. Finally it totals cert costs, runs a
 * caller-supplied amount-to-collect action and writes the results to the groups and visit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace CommonLib.Helpers
{
    /// <summary>
    /// Holds lookup DataSets as public fields that the instance methods read. The constructor
    /// assigns none of them, so the caller must set every field before calling UpdateFinancials.
    /// The static members use only the DataSets passed to them and never touch these fields.
    /// </summary>
    public class PFRCommonHelper
    {
        /// <summary>
        /// Set by PerformFinancialCalculations to "", "Copay", "Deductible" or "Copay/Deductible".
        /// It names the portions that this visit's input carries and that result rows for other
        /// visits or containers also carry.
        /// </summary>
        public string mStrCollectedOnOtherOrderForSameDOS = "";

        public PFRCommonHelper()
        {
        }

        /// <summary>
        /// Lookup holding table l_financial_override_source. Its display_order column ranks sources
        /// whenever ApplyFinancialValue or GetOverride picks which override wins, so every source
        /// code written to an override row needs a row here.
        /// </summary>
        public DataSet financialOverrideSource;

        /// <summary>
        /// Supplies table l_eligibility_limit_payment to NewLimitCollections, both when limits are
        /// applied and when the repeat-billing percentage is read for cost totals.
        /// </summary>
        public DataSet eligibilityLimitPayment;

        /// <summary>
        /// Rule tables l_multi_insurance_rule and its _site, _practice and _secondary child tables.
        /// SetFinancialOverridesForMultiInsuranceRules reads them through a copy, so this DataSet
        /// is not modified.
        /// </summary>
        public DataSet multiInsuranceRule;

        /// <summary>
        /// Table l_billing_code, read for collection permission flags, per-unit charging and
        /// billing modality types.
        /// </summary>
        public DataSet mBillingCode;

        /// <summary>
        /// Table l_carrier, matched by carrier_code for payer ids, the self-pay flag, the CAP
        /// carrier type and the collect flags.
        /// </summary>
        public DataSet mCarrierDS;

        /// <summary>
        /// Table l_procedure_code_x_billing_code, which gives default units when a cert row has no
        /// units column of its own.
        /// </summary>
        public DataSet mProcedureCodeDS;

        /// <summary>
        /// Table l_modality, which maps a study's scheduled modality to a site for rule matching.
        /// </summary>
        public DataSet mModalityDS;

        /// <summary>
        /// Table l_site, which gives site_code and practice_code for the site found through the
        /// modality.
        /// </summary>
        public DataSet mOrgDS;

        /// <summary>
        /// Table l_insurance_service_type, which turns service type codes into the descriptions
        /// used in group short descriptions.
        /// </summary>
        public DataSet mInsuranceServiceType;

        /// <summary>
        /// Copies one eligibility response's coverage amounts into override rows for the group,
        /// under the engine's own source code. Before writing, it turns off the default flags on
        /// the other engine's rows for the same group. That leaves only this engine's values in the
        /// running when ApplyFinancialValue recomputes each item's winning source.
        /// </summary>
        public static void UpdateCoverageInFinancialOverrides(DataRow wFinGrDr, int wEligibilityKey, DataSet wVisitDS, DataTable wEligibilityResponseDt, string aProcessingEngine, DataSet wFinancialSources)
        {
            // Only the first matching response row is used. When none matches, the method returns
            // and nothing changes.
            DataRow[] eligRows = wEligibilityResponseDt.Select("eligibility_request_key = " + wEligibilityKey.ToString());
            DataRow eligRow = null;
            if (eligRows.Length > 0)
            {
                eligRow = eligRows[0];
            }
            if (eligRow == null)
            {
                return;
            }

            // Blank or whitespace text counts as 0.0, so an empty co_insurance still writes an
            // explicit zero override. Text that is not a number makes double.Parse throw.
            double coInsAmount = eligRow["co_insurance"].ToString().Trim().Length > 0 ? double.Parse(eligRow["co_insurance"].ToString()) : 0.0;
            double deductAmount = eligRow["remaining_deductable"].ToString().Trim().Length > 0 ? double.Parse(eligRow["remaining_deductable"].ToString()) : 0.0;
            double copay = eligRow["co_pay"].ToString().Trim().Length > 0 ? double.Parse(eligRow["co_pay"].ToString()) : 0.0;

            // Picks the other engine's source code. The one engine value tested here maps to the
            // alternate literal, and any other value, including an unrecognised engine, maps to
            // the first literal.
            String wEngineUsedForEligibility = "Availity";
            if (aProcessingEngine.Equals("Availity"))
                wEngineUsedForEligibility = "Eligible";

            // Only "_as_default_flag" columns holding "Y" are flipped to "N". The values
            // themselves stay, so the other engine's figures are kept but no longer compete to be
            // the default.
            DataRow[] wFinOverrides = wVisitDS.Tables["c_financial_group_override"].Select("source_code = '" + wEngineUsedForEligibility + "' and financial_group_key = '" + wFinGrDr["financial_group_key"].ToString() + "'");
            foreach (DataRow dr in wFinOverrides)
            {
                foreach (DataColumn dc in wVisitDS.Tables["c_financial_group_override"].Columns)
                {
                    if (dc.ColumnName.EndsWith("_as_default_flag"))
                        if ("Y".Equals(dr[dc.ColumnName]))
                            dr[dc.ColumnName] = "N";
                }
            }

            // Each write uses default flag "Y" and no user selection, so every call re-ranks that
            // item's source on the group row in ApplyFinancialValue's finally block.
            ApplyFinancialValue(aProcessingEngine, wFinGrDr, "co_insurance", coInsAmount, wFinancialSources, "Y", false);
            ApplyFinancialValue(aProcessingEngine, wFinGrDr, "remaining_deductable", deductAmount, wFinancialSources, "Y", false);
            ApplyFinancialValue(aProcessingEngine, wFinGrDr, "co_pay", copay, wFinancialSources, "Y", false);
        }

        /// <summary>
        /// Applies multi-insurance rules to one group when the visit has more than one insurance;
        /// otherwise it clears any earlier "MultiInsuranceRule" values. After the rules run, the
        /// "CAP" and "OvDueCarrierConfig" overrides are removed from both the primary group and the
        /// matched secondary group. When no secondary figure was applied, the secondary-engine
        /// overrides are cleared as well. Last, a visit cost that the user overrode on c_visit is
        /// copied into the "Manual" override.
        /// </summary>
        public static void UpdateFinancialsForMultipleCarriers(DataRow wFinGrDr, DataSet visit, DataSet aStudy, DataSet aOrder, DataTable c_patient_insurance,
            DataTable aEligRequestDt, DataSet multiInsuranceRule, DataSet financialOverrideSource, DataSet aOrgDS, DataSet aModDS)
        {
            // The primary insurance is the row with the lowest sequence_id. Indexing [0] needs at
            // least one insurance row, and UpdateFinancials returns before reaching here when
            // there is none.
            DataRow primaryVisitInsRow = visit.Tables["c_visit_x_patient_insurance"].Select("", "sequence_id")[0];

            bool wasMultiInsuranceAppliedOk = false;
            if (visit.Tables["c_visit_x_patient_insurance"].Select().Length > 1)
            {
                if (visit.Tables["c_visit_x_patient_insurance"].Select().Length > 1)
                {
                    //Get the secondary insurance from the visit_x_patient_insurance table row with sequence index 1
                    DataRow secondaryVisitInsRow = visit.Tables["c_visit_x_patient_insurance"].Select("", "sequence_id")[1];

                    //Find the financial_group_x_procedure_billing_code row that points to this secondary insurance
                    DataRow secondaryFinGroupCptAndBillCode = null;
                    // Scans groups in the same table that belong to the secondary insurance. It
                    // looks for one whose billing-code link matches this group's first link on
                    // procedure, billing code, service type and taxonomy. The first match becomes
                    // the secondary's counterpart group; with no match it stays null.
                    foreach (DataRow dr in wFinGrDr.Table.Select("visit_key = " + secondaryVisitInsRow["visit_key"] + " and patient_insurance_key = " + secondaryVisitInsRow["patient_insurance_key"]))
                    {
                        // This group's first link row is read again on every pass. A group with no
                        // link row makes [0] throw.
                        DataRow finGroupCPT = wFinGrDr.Table.DataSet.Tables["c_financial_group_x_procedure_billing_code"].Select("financial_group_key = " + wFinGrDr["financial_group_key"])[0];
                        // A null taxonomy is matched with "is null". Otherwise the value is
                        // quoted, with single quotes doubled so it can sit inside the filter
                        // literal.
                        string taxonomyClause = " and taxonomy_code is null";
                        if (finGroupCPT["taxonomy_code"] != DBNull.Value)
                        {
                            taxonomyClause = " and taxonomy_code = '" + finGroupCPT["taxonomy_code"].ToString().Replace("'", "''") + "'";
                        }
                        if (wFinGrDr.Table.DataSet.Tables["c_financial_group_x_procedure_billing_code"].Select("financial_group_key = " + dr["financial_group_key"] + "and procedure_code = '" + finGroupCPT["procedure_code"].ToString().Replace("'", "''") + "' and billing_code = '" + finGroupCPT["billing_code"].ToString().Replace("'", "''") +
                            "' and insurance_service_type_code = '" + finGroupCPT["insurance_service_type_code"].ToString().Replace("'", "''") + "' " + taxonomyClause).Length > 0)
                        {
                            secondaryFinGroupCptAndBillCode = dr;
                            break;
                        }
                    }

                    //Get the primary and secondary payers' ids
                    String primaryCarrier = c_patient_insurance.Select("patient_insurance_key = " + primaryVisitInsRow["patient_insurance_key"])[0]["carrier_code"].ToString();
                    // Carrier codes come from the patient insurance rows. A missing row makes [0]
                    // throw.
                    String secondaryCarrier = c_patient_insurance.Select("patient_insurance_key = " + secondaryVisitInsRow["patient_insurance_key"])[0]["carrier_code"].ToString();

                    //Set the financial group and override values according to the multi_insurance_rule rules
                    wasMultiInsuranceAppliedOk = SetFinancialOverridesForMultiInsuranceRules(wFinGrDr, secondaryFinGroupCptAndBillCode, visit, aStudy, aOrder, c_patient_insurance, aEligRequestDt,
                        primaryCarrier, secondaryCarrier, primaryVisitInsRow, secondaryVisitInsRow, multiInsuranceRule, financialOverrideSource, aOrgDS, aModDS);

                    //delete any base env CAP financial group override
                    ApplyFinancialValue("CAP", wFinGrDr, "co_insurance_amount", DBNull.Value,
                        financialOverrideSource, "Y", false);
                    ApplyFinancialValue("CAP", wFinGrDr, "co_insurance", DBNull.Value,
                        financialOverrideSource, "Y", false);
                    ApplyFinancialValue("CAP", wFinGrDr, "co_pay", DBNull.Value,
                        financialOverrideSource, "Y", false);
                    ApplyFinancialValue("CAP", wFinGrDr, "remaining_deductable", DBNull.Value,
                        financialOverrideSource, "Y", false);


                    //delete any base env Overridden config values financial group override
                    ApplyFinancialValue("OvDueCarrierConfig", wFinGrDr, "co_insurance_amount", DBNull.Value,
                        financialOverrideSource, "Y", false);
                    ApplyFinancialValue("OvDueCarrierConfig", wFinGrDr, "co_pay", DBNull.Value,
                        financialOverrideSource, "Y", false);
                    ApplyFinancialValue("OvDueCarrierConfig", wFinGrDr, "remaining_deductable", DBNull.Value,
                        financialOverrideSource, "Y", false);

                    //Get rid of the secondary insurance's CAP config coverage values that gets applied as a base override
                    ApplyFinancialValue("CAP", secondaryFinGroupCptAndBillCode, "co_insurance_amount", DBNull.Value,
                        financialOverrideSource, "Y", false);
                    ApplyFinancialValue("CAP", secondaryFinGroupCptAndBillCode, "co_pay", DBNull.Value,
                        financialOverrideSource, "Y", false);
                    ApplyFinancialValue("CAP", secondaryFinGroupCptAndBillCode, "remaining_deductable", DBNull.Value,
                        financialOverrideSource, "Y", false);

                    //Get rid of the secondary ins's financial group overrides from OvDueCarrierConfig
                    ApplyFinancialValue("OvDueCarrierConfig", secondaryFinGroupCptAndBillCode, "co_insurance_amount", DBNull.Value,
                        financialOverrideSource, "Y", false);
                    ApplyFinancialValue("OvDueCarrierConfig", secondaryFinGroupCptAndBillCode, "co_pay", DBNull.Value,
                        financialOverrideSource, "Y", false);
                    ApplyFinancialValue("OvDueCarrierConfig", secondaryFinGroupCptAndBillCode, "remaining_deductable", DBNull.Value,
                        financialOverrideSource, "Y", false);

                }

            }
            else
            {
                // With a single insurance, rule-derived values from an earlier run are cleared.
                // Passing DBNull.Value to ApplyFinancialValue empties the value and the default
                // flag on that source row, then re-ranks the item.
                ApplyFinancialValue("MultiInsuranceRule", wFinGrDr, "co_pay", DBNull.Value,
                        financialOverrideSource, "Y", false);
                ApplyFinancialValue("MultiInsuranceRule", wFinGrDr, "remaining_deductable", DBNull.Value,
                    financialOverrideSource, "Y", false);
                ApplyFinancialValue("MultiInsuranceRule", wFinGrDr, "co_insurance", DBNull.Value,
                    financialOverrideSource, "Y", false);
            }

            //If the multi_insurance_rules are not applicable get rid of possible eligible for the secondary ins provided by multi ins rule process
            if (!wasMultiInsuranceAppliedOk)
            {
                // Both secondary source codes are cleared because
                // SetFinancialOverridesForMultiInsuranceRules names the source as the processing
                // engine plus "Secondary", so either engine could have written one.
                ApplyFinancialValue("EligibleSecondary", wFinGrDr, "co_pay", DBNull.Value,
                    financialOverrideSource, "Y", false);
                ApplyFinancialValue("EligibleSecondary", wFinGrDr, "co_insurance", DBNull.Value,
                    financialOverrideSource, "Y", false);
                ApplyFinancialValue("EligibleSecondary", wFinGrDr, "remaining_deductable", DBNull.Value,
                    financialOverrideSource, "Y", false);

                ApplyFinancialValue("AvailitySecondary", wFinGrDr, "co_pay", DBNull.Value,
                    financialOverrideSource, "Y", false);
                ApplyFinancialValue("AvailitySecondary", wFinGrDr, "co_insurance", DBNull.Value,
                   financialOverrideSource, "Y", false);
                ApplyFinancialValue("AvailitySecondary", wFinGrDr, "remaining_deductable", DBNull.Value,
                    financialOverrideSource, "Y", false);

            }

            if ("Y".Equals(visit.Tables["c_visit"].Rows[0]["override_npd_visit_cost_flag"].ToString()))
            {
                //If the calc visit cost is overriden by user, then override the 
                //manual financial group override record visit cost.
                ApplyFinancialValue("Manual", wFinGrDr, "visit_cost", visit.Tables["c_visit"].Rows[0]["visit_cost"],
                    financialOverrideSource, "Y", false);

                // Resetting the flag to "N" means later runs do not copy visit_cost into the
                // Manual override again until the flag is set anew.
                DataSetHelper.SetValue(visit.Tables["c_visit"].Rows[0], "override_npd_visit_cost_flag", "N");
            }
        }

        /// <summary>
        /// Finds the multi-insurance rule for the primary and secondary carriers and writes the
        /// combined co-pay, coinsurance and deductible under "MultiInsuranceRule". It also writes
        /// the secondary's own figures under the secondary engine's source. It returns true only
        /// when the secondary insurance has an eligibility request group whose first request is
        /// found and at least one secondary figure is non-null at that point.
        /// </summary>
        private static bool SetFinancialOverridesForMultiInsuranceRules(DataRow wFinGrDr, DataRow wFinGrSecondaryDr, DataSet visit, DataSet aStudy, DataSet aOrder,
                DataTable c_patient_insurance, DataTable aEligRequestDt, String wPrimaryCarrier, String wSecondaryCarrier, DataRow wInsRowPrimary, DataRow wInsRowSecondary,
                DataSet wDSMultiInsRules, DataSet wSources, DataSet aOrgDS, DataSet aModDS)
        {
            // Works on a copy, so the process_order column added next never reaches the caller's
            // rule DataSet. Adding a column with the same name a second time would throw, so a
            // second call on the original would fail.
            wDSMultiInsRules = wDSMultiInsRules.Copy();
            wDSMultiInsRules.Tables["l_multi_insurance_rule"].Columns.Add("process_order", typeof(int));

            bool wasMultiInsuranceAppliedOk = false;

            // Ranks each rule for the primary carrier: 1 when it lists sites, 2 when it lists
            // practices only, and 3 when it lists neither. The sorted select below then tries site
            // rules first, practice rules next and general rules last.
            DataRow[] multiInsRules = wDSMultiInsRules.Tables["l_multi_insurance_rule"].Select("carrier_code = '" + wPrimaryCarrier.Replace("'", "''") + "'");
            foreach (DataRow dr in multiInsRules)
            {
                if (wDSMultiInsRules.Tables["l_multi_insurance_rule_site"].Select("multi_insurance_rule_key = " + dr["multi_insurance_rule_key"]).Length > 0)
                    dr["process_order"] = 1;
                else if (wDSMultiInsRules.Tables["l_multi_insurance_rule_practice"].Select("multi_insurance_rule_key = " + dr["multi_insurance_rule_key"]).Length > 0)
                    dr["process_order"] = 2;
                else
                    dr["process_order"] = 3;
            }

            DataRow multiInsRule = null;
            DataRow multiInsRuleSecondary = null;
            // First pass: rules for the primary carrier in process_order. A rule is accepted only
            // if MultiSitePracticeMatch passes and it has a secondary row for the exact secondary
            // carrier. The first such pair wins.
            multiInsRules = wDSMultiInsRules.Tables["l_multi_insurance_rule"].Select("carrier_code = '" + wPrimaryCarrier.Replace("'", "''") + "'", "process_order");
            foreach (DataRow dr in multiInsRules)
            {
                if (MultiSitePracticeMatch(dr, wDSMultiInsRules, aOrgDS, aModDS, aOrder, aStudy))
                {
                    DataRow[] wDR = wDSMultiInsRules.Tables["l_multi_insurance_rule_secondary"].Select("carrier_code = '" + wSecondaryCarrier.Replace("'", "''") +
                        "' and parent_multi_insurance_rule_key = " + dr["multi_insurance_rule_key"]);
                    // The loop takes the first secondary row and breaks at once, so it acts as
                    // "take wDR[0] if there is one".
                    for (int i = 0; i < wDR.Length; i++)
                    {
                        DataRow dr1 = wDR[i];
                        multiInsRule = dr;
                        multiInsRuleSecondary = dr1;
                        break;
                    }
                    if (multiInsRule != null)
                        break;
                }
            }
            // Fallback when nothing matched: the primary carrier paired with a '?_all?' secondary
            // row. The next passes try a '?_all?' rule with the exact secondary carrier, then
            // '?_all?' for both. Every pass still requires the site or practice match.
            if (multiInsRule == null)
            {
                multiInsRules = wDSMultiInsRules.Tables["l_multi_insurance_rule"].Select("carrier_code = '" + wPrimaryCarrier.Replace("'", "''") + "'");
                foreach (DataRow dr in multiInsRules)
                {
                    if (MultiSitePracticeMatch(dr, wDSMultiInsRules, aOrgDS, aModDS, aOrder, aStudy))
                    {
                        DataRow[] wDR = wDSMultiInsRules.Tables["l_multi_insurance_rule_secondary"].Select("carrier_code = '?_all?'" +
                            " and parent_multi_insurance_rule_key = " + dr["multi_insurance_rule_key"]);
                        for (int i = 0; i < wDR.Length; i++)
                        {
                            DataRow dr1 = wDR[i];
                            multiInsRule = dr;
                            multiInsRuleSecondary = dr1;
                            break;
                        }
                        if (multiInsRule != null)
                            break;
                    }
                }
            }
            if (multiInsRule == null)
            {
                multiInsRules = wDSMultiInsRules.Tables["l_multi_insurance_rule"].Select("carrier_code = '?_all?'");
                foreach (DataRow dr in multiInsRules)
                {
                    if (MultiSitePracticeMatch(dr, wDSMultiInsRules, aOrgDS, aModDS, aOrder, aStudy))
                    {
                        DataRow[] wDR = wDSMultiInsRules.Tables["l_multi_insurance_rule_secondary"].Select("carrier_code = '" + wSecondaryCarrier.Replace("'", "''") +
                            "' and parent_multi_insurance_rule_key = " + dr["multi_insurance_rule_key"]);
                        for (int i = 0; i < wDR.Length; i++)
                        {
                            DataRow dr1 = wDR[i];
                            multiInsRule = dr;
                            multiInsRuleSecondary = dr1;
                            break;
                        }
                        if (multiInsRule != null)
                            break;
                    }
                }
            }
            // Last resort: a '?_all?' rule paired with a '?_all?' secondary row.
            if (multiInsRule == null)
            {
                multiInsRules = wDSMultiInsRules.Tables["l_multi_insurance_rule"].Select("carrier_code = '?_all?'");
                foreach (DataRow dr in multiInsRules)
                {
                    if (MultiSitePracticeMatch(dr, wDSMultiInsRules, aOrgDS, aModDS, aOrder, aStudy))
                    {
                        DataRow[] wDR = wDSMultiInsRules.Tables["l_multi_insurance_rule_secondary"].Select("carrier_code = '?_all?'" +
                            " and parent_multi_insurance_rule_key = " + dr["multi_insurance_rule_key"]);
                        for (int i = 0; i < wDR.Length; i++)
                        {
                            DataRow dr1 = wDR[i];
                            multiInsRule = dr;
                            multiInsRuleSecondary = dr1;
                            break;
                        }
                        if (multiInsRule != null)
                            break;
                    }
                }
            }

            object wCopay = DBNull.Value;
            object wCopaySecondary = DBNull.Value;
            object wInsAmount = DBNull.Value;
            object wInsAmountSecondary = DBNull.Value;
            object wDeductAmount = DBNull.Value;
            object wDeductAmountSecondary = DBNull.Value;
            object wTempCopay = DBNull.Value;
            object wTempCoins = DBNull.Value;
            object wTempDeduct = DBNull.Value;
            // Lists every source except the four named in the filter. GetOverride below therefore
            // reads each value only from those four sources, passing over whatever other source
            // currently wins on the group row.
            List<string> wSourcesToIgnore = new List<string>();

            foreach (DataRow dr in wSources.Tables["l_financial_override_source"].Select(
                    "source_code <> 'Eligible' and source_code <> 'Availity' and source_code <> 'OvDueCarrierConfig' " +
                    "and source_code <> 'LimitedByConfig'"))
            {
                wSourcesToIgnore.Add(dr["source_code"].ToString());
            }

            // Primary values go into temporaries and are used only where the rule's flags allow.
            // Secondary values come from the counterpart group found by the caller.
            wTempCopay = GetOverride(wFinGrDr, wFinGrDr.Table.DataSet, "co_pay", wSourcesToIgnore.ToArray(), wSources);
            wCopaySecondary = GetOverride(wFinGrSecondaryDr, wFinGrDr.Table.DataSet, "co_pay", wSourcesToIgnore.ToArray(), wSources);
            wTempCoins = GetOverride(wFinGrDr, wFinGrDr.Table.DataSet, "co_insurance", wSourcesToIgnore.ToArray(), wSources);
            wInsAmountSecondary = GetOverride(wFinGrSecondaryDr, wFinGrDr.Table.DataSet, "co_insurance", wSourcesToIgnore.ToArray(), wSources);
            wTempDeduct = GetOverride(wFinGrDr, wFinGrDr.Table.DataSet, "remaining_deductable", wSourcesToIgnore.ToArray(), wSources);
            wDeductAmountSecondary = GetOverride(wFinGrSecondaryDr, wFinGrDr.Table.DataSet, "remaining_deductable", wSourcesToIgnore.ToArray(), wSources);

            // Without a rule, only the primary co-pay carries over; deductible and coinsurance are
            // forced to 0.0.
            if (multiInsRule == null)
            {
                wCopay = wTempCopay;
                wDeductAmount = 0.0;
                wInsAmount = 0.0;
            }
            else
            {
                // Primary flags pick primary values first. Each secondary flag fills only an item
                // that is still null, so the primary takes precedence. For example, a primary
                // co-pay of 20 with use_co_pay_flag "Y" and a secondary co-pay of 10 gives 20.
                if (multiInsRule["use_co_pay_flag"].ToString() == "Y")
                    wCopay = wTempCopay;
                if (multiInsRule["use_co_ins_flag"].ToString() == "Y")
                    wInsAmount = wTempCoins;
                if (multiInsRule["use_deductible_flag"].ToString() == "Y")
                    wDeductAmount = wTempDeduct;

                if (multiInsRuleSecondary["use_co_pay_flag"].ToString() == "Y" && wCopay == DBNull.Value)
                    wCopay = wCopaySecondary;
                if (multiInsRuleSecondary["use_co_ins_flag"].ToString() == "Y" && wInsAmount == DBNull.Value)
                    wInsAmount = wInsAmountSecondary;
                if (multiInsRuleSecondary["use_deductible_flag"].ToString() == "Y" && wDeductAmount == DBNull.Value)
                    wDeductAmount = wDeductAmountSecondary;
                // If collecting from multiple carriers allowed, combine primary co-pay with secondary
                // co-pay if indicated for both.
                if (wTempCopay == DBNull.Value)
                    wTempCopay = 0.0;
                // Nulls become 0.0 so both temporaries can be cast to double in the sum below. As
                // a result, the secondary co-pay written later is 0.0 rather than null whenever a
                // rule matched.
                if (wCopaySecondary == DBNull.Value)
                    wCopaySecondary = 0.0;
                if (multiInsRule["use_co_pay_flag"].ToString() == "Y"
                    && multiInsRuleSecondary["use_co_pay_flag"].ToString() == "Y")
                {
                    // With both co-pay flags "Y" and multiple co-pays allowed, the two co-pays are
                    // added: a primary of 20 and a secondary of 10 give 30.
                    if (multiInsRule["allow_collection_of_multiple_co_pays_flag"].ToString() == "Y")
                    {
                        wCopay = ((double)wTempCopay)+((double)wCopaySecondary);
                    }
                }

            }

            // Any item still null is written as an explicit 0.0 under the rule source.
            if (wCopay == DBNull.Value)
                wCopay = 0.0;
            if (wInsAmount == DBNull.Value)
                wInsAmount = 0.0;
            if (wDeductAmount == DBNull.Value)
                wDeductAmount = 0.0;

            // The secondary figures go under the processing_engine plus "Secondary". The engine
            // comes from the first request, by display_order, in the secondary insurance's
            // eligibility request group. With no group or no request nothing is written, and the
            // result stays false.
            if (wInsRowSecondary["eligibility_request_group_key"].ToString().Length > 0)
            {
                DataRow[] eligReqRows = wInsRowSecondary.Table.DataSet.Tables["c_eligibility_request_group"].Select("eligibility_request_group_key = " + wInsRowSecondary["eligibility_request_group_key"],
                    "display_order");
                if (eligReqRows.Length > 0)
                {
                    DataRow[] eligReqRow = aEligRequestDt.Select("eligibility_request_key = " + eligReqRows[0]["eligibility_request_key"]);
                    if (eligReqRow.Length > 0)
                    {
                        String wengine = eligReqRow[0]["processing_engine"].ToString();
                        ApplyFinancialValue(wengine + "Secondary", wFinGrDr, "co_pay", wCopaySecondary,
                            wSources, "Y", false);
                        ApplyFinancialValue(wengine + "Secondary", wFinGrDr, "co_insurance", wInsAmountSecondary,
                            wSources, "Y", false);
                        ApplyFinancialValue(wengine + "Secondary", wFinGrDr, "remaining_deductable", wDeductAmountSecondary,
                            wSources, "Y", false);

                        //if at least one value was passed as not null
                        if (wCopaySecondary != DBNull.Value || wInsAmountSecondary != DBNull.Value || wDeductAmountSecondary != DBNull.Value)
                        {
                            wasMultiInsuranceAppliedOk = true;
                        }
                    }
                }
            }

            // Rule results are always written last, even when no rule matched.
            ApplyFinancialValue("MultiInsuranceRule", wFinGrDr, "co_pay", wCopay,
                wSources, "Y", false);
            ApplyFinancialValue("MultiInsuranceRule", wFinGrDr, "co_insurance", wInsAmount,
                wSources, "Y", false);
            ApplyFinancialValue("MultiInsuranceRule", wFinGrDr, "remaining_deductable", wDeductAmount,
                wSources, "Y", false);

            return wasMultiInsuranceAppliedOk;
        }

        /// <summary>
        /// Decides whether a rule applies to this order. A rule with no site rows and no practice
        /// rows applies everywhere. A rule with site rows needs the order's site among them;
        /// otherwise a rule with practice rows needs the order's practice among them. The site
        /// comes from the study's scheduled modality when there is one, else from the order's
        /// filler site or practice.
        /// </summary>
        private static bool MultiSitePracticeMatch(DataRow dr, DataSet wDSMultiInsRules, DataSet wDSOrganization,
            DataSet wDSModalityDS, DataSet order, DataSet study)
        {
            DataRow[] multiSiteRows = wDSMultiInsRules.Tables["l_multi_insurance_rule_site"].Select(
                "multi_insurance_rule_key = " + dr["multi_insurance_rule_key"]);
            DataRow[] multiPracticeRows = wDSMultiInsRules.Tables["l_multi_insurance_rule_practice"].Select(
                "multi_insurance_rule_key = " + dr["multi_insurance_rule_key"]);

            DataRow orgSiteRow = null;
            if (multiSiteRows.Length > 0 || multiPracticeRows.Length > 0)
            {
                string modCode = "";
                // The first c_study row's scheduled_modality_code is mapped through l_modality to
                // its site. An unknown modality code or site makes [0] throw.
                if (study != null && study.Tables["c_study"].Select().Length > 0)
                {
                    if (study.Tables["c_study"].Select()[0]["scheduled_modality_code"].ToString().Length > 0)
                    {
                        modCode = study.Tables["c_study"].Select()[0]["scheduled_modality_code"].ToString();
                        DataRow rwMod = wDSModalityDS.Tables["l_modality"].Select("modality_code = '" + modCode.Replace("'",
                             "''") + "'")[0];
                        if (rwMod != null)
                        {
                            orgSiteRow = wDSOrganization.Tables["l_site"].Select("site_code = '" + rwMod["site_code"] + "'")[0];
                        }
                    }
                }
            }
            if (multiSiteRows.Length > 0)
            {
                string selectedOrderSite = "";
                if (order != null && order.Tables["c_order"].Select().Length > 0)
                {
                    selectedOrderSite = order.Tables["c_order"].Rows[0]["filler_site_code"].ToString();
                }
                // A site found through the modality takes precedence over the order's
                // filler_site_code; the practice branch below does the same.
                if (orgSiteRow != null)
                {
                    selectedOrderSite = orgSiteRow["site_code"].ToString();
                }
                foreach (DataRow multiSiteRow in multiSiteRows)
                {
                    if (multiSiteRow["site_code"].ToString().Equals(selectedOrderSite))
                        return true;
                }
                return false;
            }
            else if (multiPracticeRows.Length > 0)
            {
                string selectedOrderPractice = "";
                if (order != null && order.Tables["c_order"].Rows.Count > 0)
                {
                    selectedOrderPractice = order.Tables["c_order"].Rows[0]["filler_practice_code"].ToString();
                }
                if (orgSiteRow != null)
                {
                    selectedOrderPractice = orgSiteRow["practice_code"].ToString();
                }
                foreach (DataRow multiPracticeRow in multiPracticeRows)
                {
                    if (multiPracticeRow["practice_code"].ToString().Equals(selectedOrderPractice))
                        return true;
                }
                return false;
            }

            // A rule without site or practice rows matches any order.
            return true;
        }

        /// <summary>
        /// Writes "LimitedByConfig" zeros for each of co-pay, coinsurance and deductible that the
        /// eligibility limit configuration says not to collect, and clears that source for the
        /// rest. It sets the visit's collect_entire_co_pay_flag from the configuration, or from the
        /// system setting when the configuration gives "". With no eligibility response, all three
        /// are cleared and the visit flag is left untouched.
        /// </summary>
        public static void ApplyLimitsToFinancials(DataRow wFinGrDr, DataSet mVisit,
            DataRow mEligibilityResponseDr, List<DataRow> wCertRows, bool aSystemConfigCollectEntireCopay,
                    DataSet aFinOverrideSourcesDS, DataSet aEligLimitPaymentDS, DataSet wCarrierDS, DataSet wBillingCodesDS)
        {
            LimitCollections limitCollections = NewLimitCollections(mEligibilityResponseDr, wCertRows, wCarrierDS, wBillingCodesDS, aEligLimitPaymentDS);
            bool gotCoPayMax = false;
            bool gotCoInsMax = false;
            bool gotDeductMax = false;
            if (limitCollections != null)
            {
                if ("" != limitCollections.mCollectEntireCopay)
                {
                    mVisit.Tables["c_visit"].Rows[0]["collect_entire_co_pay_flag"] = limitCollections.mCollectEntireCopay;
                }
                else
                {
                    mVisit.Tables["c_visit"].Rows[0]["collect_entire_co_pay_flag"] = (aSystemConfigCollectEntireCopay ? "Y" : "N");
                }

                if (!limitCollections.mBlnCollectCoPay)
                {
                    gotCoPayMax = true;
                    ApplyFinancialValue("LimitedByConfig", wFinGrDr, "co_pay", 0.0,
                        aFinOverrideSourcesDS, "Y", false);
                }
                if (!limitCollections.mBlnCollectCoIns)
                {
                    gotCoInsMax = true;
                    ApplyFinancialValue("LimitedByConfig", wFinGrDr, "co_insurance", 0.0,
                        aFinOverrideSourcesDS, "Y", false);
                }
                if (!limitCollections.mBlnCollectDeduct)
                {
                    gotDeductMax = true;
                    ApplyFinancialValue("LimitedByConfig", wFinGrDr, "remaining_deductable", 0.0,
                        aFinOverrideSourcesDS, "Y", false);
                }
            }

            // Items that are not limited get DBNull.Value, which removes any zero left by a
            // previous run.
            if (!gotCoPayMax)
            {
                ApplyFinancialValue("LimitedByConfig", wFinGrDr, "co_pay", DBNull.Value,
                        aFinOverrideSourcesDS, "Y", false);
            }
            if (!gotCoInsMax)
            {
                ApplyFinancialValue("LimitedByConfig", wFinGrDr, "co_insurance", DBNull.Value,
                    aFinOverrideSourcesDS, "Y", false);
            }
            if (!gotDeductMax)
            {
                ApplyFinancialValue("LimitedByConfig", wFinGrDr, "remaining_deductable", DBNull.Value,
                    aFinOverrideSourcesDS, "Y", false);
            }
        }

        /// <summary>
        /// Gathers the lookup keys that LimitCollections needs. These are the carrier code, the
        /// employer direct code, a payer-prefixed billing code, the distinct billing modality types
        /// of the cert rows, the request row and the first cert's billing code. Returns null when
        /// there is no response.
        /// </summary>
        public static LimitCollections NewLimitCollections(DataRow mResponse, List<DataRow> mCertRows, DataSet wCarrierDS, DataSet wBillingCodesDS, DataSet wEligibilityLimitPayment)
        {
            if (mResponse == null)
            {
                return null;
            }

            DataRow[] tempRows = null;
            List<String> listCertBMs = new List<string>();
            // Each cert's billing code is looked up. Codes that are not found or have no modality
            // type are skipped, and a repeated type is added once, so two certs of the same type
            // give one entry.
            foreach (DataRow dr in mCertRows)
            {
                DataRow myBc = null;
                tempRows = wBillingCodesDS.Tables["l_billing_code"].Select("billing_code = '" + dr["billing_code"].ToString().Replace("'", "''") + "'");
                if (tempRows.Length > 0)
                    myBc = tempRows[0];
                if (myBc != null)
                    if (myBc["billing_modality_type_code"].ToString().Length > 0)
                        if (!listCertBMs.Contains(myBc["billing_modality_type_code"].ToString()))
                            listCertBMs.Add(myBc["billing_modality_type_code"].ToString());
            }

            // The request is found through the response's own DataSet. A response without a
            // matching request makes [0] throw, and so does an unknown carrier code in the next
            // lookup.
            DataRow eligRow = mResponse.Table.DataSet.Tables["c_eligibility_request"].Select("eligibility_request_key = " + mResponse["eligibility_request_key"].ToString())[0];

            string payerId = eligRow["carrier_code"].ToString();
            string billingCode = "";
            string empDirectCode = eligRow["employer_direct_code"].ToString();

            DataRow carrierRow = wCarrierDS.Tables["l_carrier"].Select("carrier_code = '" + payerId.Replace("'", "''") + "'")[0];
            // The billing code string is "A_" plus one payer id column when the engine equals the
            // tested value, otherwise "E_" plus eligibility_payer_id. It stays "" when that id is
            // blank. For example, payer id 123 on the second branch gives "E_123".
            if ("Availity".Equals(eligRow["processing_engine"].ToString()))
            {
                if (carrierRow["availity_payer_id"].ToString().Length > 0)
                    billingCode = "A_" + carrierRow["availity_payer_id"].ToString();
            }
            else
            {
                if (carrierRow["eligibility_payer_id"].ToString().Length > 0)
                    billingCode = "E_" + carrierRow["eligibility_payer_id"].ToString();
            }

            // Only the first cert's billing code is passed; with no certs, null is passed.
            if (mCertRows.Count > 0)
            {
                return new LimitCollections(wEligibilityLimitPayment.Tables["l_eligibility_limit_payment"], payerId, empDirectCode, billingCode, listCertBMs, eligRow, mCertRows[0]["billing_code"].ToString());
            }
            else
            {
                return new LimitCollections(wEligibilityLimitPayment.Tables["l_eligibility_limit_payment"], payerId, empDirectCode, billingCode, listCertBMs, eligRow, null);
            }
        }

        /// <summary>
        /// Applies carrier and billing-code rules to one group as override rows. Nothing happens
        /// when the group's insurance or carrier is not found, or when the carrier is self-pay.
        /// </summary>
        public static void UpdateFinancialsForBillingCodeAndCarrierOverrides(DataRow wFinGrDr, DataSet aVisit, DataTable aPatientIns,
            DataSet wCarrierDS, DataSet wBillingCodeDS, List<DataRow> wCertRows, DataSet wFinancialSources)
        {
            DataRow carrierDr = null;
            DataRow[] patInsRows = aPatientIns.Select("patient_insurance_key = " + wFinGrDr["patient_insurance_key"]);
            if (patInsRows.Length > 0)
            {
                DataRow patIns = patInsRows[0];
                string payerId = patIns["carrier_code"].ToString();
                patInsRows = wCarrierDS.Tables["l_carrier"].Select("carrier_code = '" + payerId.Replace("'", "''") + "'");
                if (patInsRows.Length > 0)
                {
                    carrierDr = patInsRows[0];
                }
            }

            if (carrierDr != null && "Y" != carrierDr["self_pay_flag"].ToString())
            {
                // Starts true, so a group with no cert rows is never blocked by billing codes.
                bool atleastOneCertCanBeCollected = true;

                // Any flag value other than "N", including empty, turns on the billing-code check.
                // Collection is then blocked with 0.0 under "NoATCDueToCPT" only when no cert's
                // billing code has allow_amount_to_collect_with_valid_insurance_flag "Y". If one
                // cert in three allows it, the values are cleared instead.
                if ("N" != carrierDr["allow_no_payment_due_to_cpt_flag"].ToString())
                {
                    if (wCertRows.Count > 0)
                    {
                        atleastOneCertCanBeCollected = false;
                        foreach (DataRow dr in wCertRows)
                        {
                            patInsRows = wBillingCodeDS.Tables["l_billing_code"].Select("billing_code = '" + dr["billing_code"].ToString().Replace("'", "''") + "'");
                            if (patInsRows.Length > 0)
                            {
                                if ("Y" == patInsRows[0]["allow_amount_to_collect_with_valid_insurance_flag"].ToString())
                                {
                                    atleastOneCertCanBeCollected = true;
                                    break;
                                }
                            }
                        }
                    }

                    // GetCollectionOverride gives DBNull.Value when collection is allowed, which
                    // clears the source, and 0.0 when it is not.
                    ApplyFinancialValue("NoATCDueToCPT", wFinGrDr, "co_pay", GetCollectionOverride(atleastOneCertCanBeCollected),
                        wFinancialSources, "Y", false);
                    ApplyFinancialValue("NoATCDueToCPT", wFinGrDr, "co_insurance_amount", GetCollectionOverride(atleastOneCertCanBeCollected),
                        wFinancialSources, "Y", false);
                    ApplyFinancialValue("NoATCDueToCPT", wFinGrDr, "remaining_deductable", GetCollectionOverride(atleastOneCertCanBeCollected),
                        wFinancialSources, "Y", false);
                }

                // CAP carriers get zero coinsurance and deductible, and their co_insurance_amount
                // is cleared. Other carriers have all three CAP entries cleared, which removes
                // values left by a previous carrier.
                if ("CAP" == carrierDr["carrier_type_code"].ToString())
                {
                    ApplyFinancialValue("CAP", wFinGrDr, "co_insurance_amount", DBNull.Value,
                        wFinancialSources, "Y", false);
                    ApplyFinancialValue("CAP", wFinGrDr, "co_insurance", 0.0,
                        wFinancialSources, "Y", false);
                    ApplyFinancialValue("CAP", wFinGrDr, "remaining_deductable", 0.0,
                        wFinancialSources, "Y", false);
                }
                else
                {
                    ApplyFinancialValue("CAP", wFinGrDr, "co_insurance_amount", DBNull.Value,
                        wFinancialSources, "Y", false);
                    ApplyFinancialValue("CAP", wFinGrDr, "co_insurance", DBNull.Value,
                        wFinancialSources, "Y", false);
                    ApplyFinancialValue("CAP", wFinGrDr, "remaining_deductable", DBNull.Value,
                        wFinancialSources, "Y", false);
                }

                // Each carrier collect flag other than "Y" forces 0.0 under "OvDueCarrierConfig";
                // a flag of "Y" clears it.
                ApplyFinancialValue("OvDueCarrierConfig", wFinGrDr, "co_insurance_amount",
                    GetCollectionOverride(("Y" == (carrierDr["collect_co_insurance_flag"].ToString()))),
                    wFinancialSources, "Y", false);
                ApplyFinancialValue("OvDueCarrierConfig", wFinGrDr, "co_pay",
                    GetCollectionOverride(("Y" == (carrierDr["collect_co_pay_flag"].ToString()))),
                    wFinancialSources, "Y", false);
                ApplyFinancialValue("OvDueCarrierConfig", wFinGrDr, "remaining_deductable",
                    GetCollectionOverride(("Y" == (carrierDr["collect_deductible_flag"].ToString()))),
                    wFinancialSources, "Y", false);

            }
        }

        /// <summary>
        /// Returns aDataItem from the override row of the source currently selected on the group
        /// row. When that source is in the ignore list, it uses the highest-ranked other source
        /// that has a non-null value. Returns DBNull.Value when the group is null, no source is
        /// selected, the override table is absent or nothing qualifies.
        /// </summary>
        public static object GetOverride(DataRow wFinGrDr, DataSet
                                        aVisitDS, string aDataItem, string[] ListOfSourcesToIgnore, DataSet wFinancialSources)
        {
            // The group row has source columns only for co_insurance, so co_insurance_amount
            // shares them.
            string wCoinsAttributeUsed = aDataItem;
            if (aDataItem == "co_insurance_amount")
                wCoinsAttributeUsed = "co_insurance";

            List<string> listOfSourcesToIgnore = new List<string>();
            if (ListOfSourcesToIgnore != null)
            {
                listOfSourcesToIgnore.AddRange(ListOfSourcesToIgnore);
            }

            if (wFinGrDr != null)
            {
                String wOverridenBySourceCode = wFinGrDr[wCoinsAttributeUsed+"_override_source_code"].ToString();
                if (wFinGrDr != null && aVisitDS.Tables.Contains("c_financial_group_override")
                    && wFinGrDr[wCoinsAttributeUsed + "_override_source_code"] != DBNull.Value)
                {

                     if (listOfSourcesToIgnore.Contains(wOverridenBySourceCode))
                    {
                        //Since we want to ignore wOverridenBySourceCode we will need to get the next value that has highest 
                        //source code display order field.
                        String excludeSrcs = "";
                        foreach (String excludeSrc in ListOfSourcesToIgnore)
                        {
                            if (excludeSrcs != "")
                            {
                                excludeSrcs = excludeSrcs + ",";
                            }
                            excludeSrcs = excludeSrcs + "'" + excludeSrc + "'";
                        }


                        // Other sources holding a value, minus the ignored ones, are ranked by
                        // display_order in descending order; sources ranked 7 and 3 yield the one
                        // ranked 7. Each source must exist in l_financial_override_source, or [0]
                        // throws.
                        DataRow[] rows = aVisitDS.Tables["c_financial_group_override"].Select(aDataItem + " is not null and source_code not in ("+excludeSrcs+") and financial_group_key = " + wFinGrDr["financial_group_key"]);

                        List<KeyValuePair<string, int>> outputSourceCodes = new List<KeyValuePair<string, int>>();
                        foreach (DataRow dr in rows)
                        {
                            outputSourceCodes.Add(new KeyValuePair<string, int>(dr["source_code"].ToString(),
                                (int)wFinancialSources.Tables["l_financial_override_source"].Select("source_code = '"
                                + dr["source_code"].ToString().Replace("'", "''").ToString() + "'")[0]["display_order"]));
                        }
                        outputSourceCodes.Sort((x, y) => y.Value.CompareTo(x.Value));


                        // Checked after sorting, so an empty list is never indexed.
                        if (rows.Length == 0)
                            return DBNull.Value;

                        wOverridenBySourceCode = outputSourceCodes[0].Key;

                    }

                    DataRow[] finOverRides = aVisitDS.Tables["c_financial_group_override"].Select(
                        "financial_group_key = " + wFinGrDr["financial_group_key"] + " and source_code = '" + wOverridenBySourceCode.Replace("'",
                        "''") + "'");
                    if (finOverRides.Length > 0)
                    {
                        DataRow finRow = finOverRides[0];
                        if (finRow[aDataItem] != DBNull.Value)
                            return finRow[aDataItem];
                    }
                }
            }
            return DBNull.Value;
        }

        /// <summary>
        /// Maps a collect decision to an override value: true gives DBNull.Value (no forced amount)
        /// and false gives 0.0.
        /// </summary>
        private static object GetCollectionOverride(bool mBlnCollect)
        {
            if (mBlnCollect)
                return DBNull.Value;
            return 0.0;
        }

        /// <summary>
        /// Reads an item for ranking. A co_insurance request falls back to co_insurance_amount, so
        /// a row that holds only the amount still counts as having a coinsurance value.
        /// </summary>
        private static object GetValue(DataRow dr, string aDataItem)
        {
            if (aDataItem == "co_insurance" && dr["co_insurance_amount"] != DBNull.Value)
            {
                return dr["co_insurance_amount"];
            }
            return dr[aDataItem];
        }

        /// <summary>
        /// Writes or clears one item on the override row for a given group and source, creating or
        /// restoring that row as needed. It then recomputes which source the group row names for
        /// the item. DBNull.Value clears both the value and the default flag. While the group's
        /// user-selection flag is "Y", the recomputation is skipped, so a source the user picked
        /// stays selected. Everything runs under a lock on the group's DataSet.
        /// </summary>
        public static void ApplyFinancialValue(string aProcessingEngine, DataRow wFinGrDr, string aDataItem, object aValue,
            DataSet wFinancialSources, string wRecAsDefault = "Y", bool aBlnUserSelection = false)
        {
            lock (wFinGrDr.Table.DataSet)
            {
                string wDataItemUsed = aDataItem;
                // Flag and source-code column names use co_insurance for both coinsurance items.
                if (aDataItem == "co_insurance_amount")
                    wDataItemUsed = "co_insurance";

                // visit_cost values are converted to decimal and every other item to double; for
                // example, 12.5m given for co_pay becomes the double 12.5.
                if (aValue is decimal && !"visit_cost".Equals(aDataItem))
                {
                    aValue = (double)((decimal)aValue);
                }

                if (aValue is double && "visit_cost".Equals(aDataItem))
                {
                    aValue = (decimal)((double)aValue);
                }

                DataTable finOverTbl = wFinGrDr.Table.DataSet.Tables["c_financial_group_override"];
                DataRow[] drs = finOverTbl.Select(string.Format("financial_group_key = {0} and source_code = '{1}'", wFinGrDr["financial_group_key"],
                    aProcessingEngine.Replace("'", "''")));
                DataRow dr = null;
                if (drs.Length > 0)
                    dr = drs[0];

                // Check to see if it is in the deleted records.
                if (dr == null)
                {
                    // A row for this source that was deleted earlier is revived with RejectChanges
                    // instead of a duplicate being added. The Deleted row-state filter is needed
                    // because a plain Select returns only current rows.
                    drs = finOverTbl.Select("financial_group_key = " + wFinGrDr["financial_group_key"] + " and source_code = '" + aProcessingEngine + "'", "",
                            DataViewRowState.Deleted);
                    if (drs.Length > 0)
                        drs[0].RejectChanges();
                    drs = finOverTbl.Select(string.Format("financial_group_key = {0} and source_code = '{1}'", wFinGrDr["financial_group_key"],
                        aProcessingEngine.Replace("'", "''")));
                    if (drs.Length > 0)
                        dr = drs[0];
                }
                try
                {
                    // A user choice with a value pins this source, and a user choice with no value
                    // releases the pin. A plain clear of the source the group currently names also
                    // releases the pin; the ranking below then replaces the source code.
                    if (aBlnUserSelection && aValue != DBNull.Value)
                    {
                        DataSetHelper.SetValue(wFinGrDr, wDataItemUsed + "_user_selected_source_flag",
                            "Y");
                        DataSetHelper.SetValue(wFinGrDr, wDataItemUsed + "_override_source_code", aProcessingEngine);
                    }
                    else if (aBlnUserSelection)
                    {
                        DataSetHelper.SetValue(wFinGrDr, wDataItemUsed + "_user_selected_source_flag",
                            "N");
                    }
                    else if (aValue == DBNull.Value && aProcessingEngine.Equals(wFinGrDr[wDataItemUsed + "_override_source_code"]))
                    {
                        DataSetHelper.SetValue(wFinGrDr, wDataItemUsed + "_user_selected_source_flag",
                            "N");
                        DataSetHelper.SetValue(wFinGrDr, wDataItemUsed + "_override_source_code", aProcessingEngine);
                    }

                    // Clearing a source that has no row changes nothing except the ranking in
                    // finally, which still runs after this return.
                    if (dr == null && aValue == DBNull.Value)
                        return;


                    if (dr == null)
                    {
                        dr = finOverTbl.NewRow();
                        dr["financial_group_key"] = wFinGrDr["financial_group_key"];
                        dr["source_code"] = aProcessingEngine;

                        finOverTbl.Rows.Add(dr);
                    }

                    // The default flag follows the value: it is "Y" only for a non-null value with
                    // wRecAsDefault "Y".
                    if (aValue != DBNull.Value && "Y".Equals(wRecAsDefault))
                    {
                        DataSetHelper.SetValue(dr, "use_" + wDataItemUsed + "_as_default_flag", "Y");
                    }
                    else
                    {
                        DataSetHelper.SetValue(dr, "use_" + wDataItemUsed + "_as_default_flag", "N");
                    }

                    // The sibling coinsurance field is cleared and last_updated stamped only when
                    // SetValue reports a change. Writing the same value again therefore keeps the
                    // old timestamp and the row's place in tie-breaks.
                    if (DataSetHelper.SetValue(dr, aDataItem, aValue))
                    {
                        // Writing a value to one coinsurance field clears the other field on the
                        // same row.
                        if (aDataItem == "co_insurance" && aValue != DBNull.Value)
                        {
                            DataSetHelper.SetValue(dr, "co_insurance_amount", DBNull.Value);
                        }
                        if (aDataItem == "co_insurance_amount" && aValue != DBNull.Value)
                        {
                            DataSetHelper.SetValue(dr, "co_insurance", DBNull.Value);
                        }
                        finOverTbl.Columns["last_updated"].ReadOnly = false;
                        dr["last_updated"] = DateTimeOffset.Now;
                    }
                }
                finally
                {
                    // Ranking: among this group's override rows that have a value and default flag
                    // "Y", the highest display_order wins, and a tie goes to the latest
                    // last_updated. Two sources ranked 5 and 9 that both hold co_pay give the one
                    // ranked 9. With no candidate, the source code is set to null.
                    if (!"Y".Equals(wFinGrDr[wDataItemUsed + "_user_selected_source_flag"]))
                    {
                        // Default to none to start with
                        int iHighest = -1;
                        DateTimeOffset dt = DateTimeOffset.Now;

                        DataRow[] finOverrides = finOverTbl.Select("financial_group_key = " + wFinGrDr["financial_group_key"]);
                        foreach (DataRow item in finOverrides)
                        {
                            if ((GetValue(item, aDataItem) != DBNull.Value) || GetValue(item, wDataItemUsed) != DBNull.Value)
                            {
                                if ("Y".Equals(item["use_" + wDataItemUsed + "_as_default_flag"]))
                                {
                                    // A source missing from l_financial_override_source makes [0]
                                    // throw, and last_updated must hold a DateTimeOffset for the
                                    // cast.
                                    int pority = (int)wFinancialSources.Tables["l_financial_override_source"].Select("source_code = '" +
                                        item["source_code"].ToString().Replace("'", "''") + "'")[0]["display_order"];

                                    if (pority > iHighest)
                                    {
                                        iHighest = pority;
                                        dt = ((DateTimeOffset)item["last_updated"]);
                                    }
                                    else if (pority == iHighest)
                                    {
                                        if (((DateTimeOffset)item["last_updated"]).CompareTo(dt) > 0)
                                            dt = ((DateTimeOffset)item["last_updated"]);
                                    }
                                }
                            }
                        }
                        if (iHighest == -1)
                        {
                            DataSetHelper.SetValue(wFinGrDr, wDataItemUsed + "_override_source_code", DBNull.Value);
                        }
                        else
                        {
                            // Find the finOveride with most recent last updated set to the highest.
                            foreach (DataRow item in finOverrides)
                            {
                                if ((GetValue(item, aDataItem) != DBNull.Value) || GetValue(item, wDataItemUsed) != DBNull.Value)
                                {
                                    if ("Y".Equals(item["use_" + wDataItemUsed + "_as_default_flag"]))
                                    {
                                        if (((int)wFinancialSources.Tables["l_financial_override_source"].Select("source_code = '" +
                                           item["source_code"].ToString().Replace("'", "''") + "'")[0]["display_order"]).Equals(iHighest))
                                        {
                                            // When two rows share both rank and timestamp, the one
                                            // reached last in this loop is left on the group.
                                            if (((DateTimeOffset)item["last_updated"]).Equals(dt))
                                            {
                                                DataSetHelper.SetValue(wFinGrDr, wDataItemUsed + "_override_source_code", item["source_code"]);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rows added since the last AcceptChanges are removed outright because they have no stored
        /// original. Other rows are marked Deleted so the change set still records their deletion.
        /// </summary>
        public static void DeleteRows(DataRow[] wRows)
        {
            foreach (DataRow dr in wRows)
            {
                if (dr.RowState == DataRowState.Added)
                {
                    dr.Table.Rows.Remove(dr);
                }
                else
                {
                    dr.Delete();
                }
            }
        }

        /// <summary>
        /// Copies the visit into a new DataSet with constraints off and its three financial group
        /// tables emptied. It then creates one group and one billing-code link row for every pair
        /// of visit insurance and cert row, so two insurances and three certs give six groups.
        /// Every new group is flagged non-primary.
        /// </summary>
        private DataSet CreateTmpVisitDSWithFinancialGroupForEachCert(DataSet aVisit, List<DataRow> wItemCertRows, DataRow[] wInsRows)
        {
            DataSet wTmpVisit = new DataSet("Visit");
            wTmpVisit.EnforceConstraints = false;
            wTmpVisit.Merge(aVisit);
            wTmpVisit.Tables["c_financial_group_override"].Rows.Clear();
            wTmpVisit.Tables["c_financial_group_x_procedure_billing_code"].Rows.Clear();
            wTmpVisit.Tables["c_financial_group"].Rows.Clear();

            foreach (DataRow insRow in wInsRows)
            {
                foreach (DataRow dr in wItemCertRows)
                {
                    DataRow finGrDr = wTmpVisit.Tables["c_financial_group"].NewRow();
                    finGrDr["visit_key"] = wTmpVisit.Tables["c_visit"].Rows[0]["visit_key"];
                    finGrDr["patient_insurance_key"] = insRow["patient_insurance_key"];
                    finGrDr["long_description"] = "";
                    finGrDr["short_description"] = "";
                    finGrDr["primary_financial_group_flag"] = "N";
                    wTmpVisit.Tables["c_financial_group"].Rows.Add(finGrDr);

                    DataRow newGrCPtDr = wTmpVisit.Tables["c_financial_group_x_procedure_billing_code"].NewRow();
                    // The link copies the group's key after the group has been added, taking
                    // whatever value the table holds for it at that point.
                    newGrCPtDr["financial_group_key"] = finGrDr["financial_group_key"];

                    CopyCertDetailsToFinGroupCPTRow(newGrCPtDr, dr);

                    wTmpVisit.Tables["c_financial_group_x_procedure_billing_code"].Rows.Add(newGrCPtDr);
                }
            }
            return wTmpVisit;
        }

        /// <summary>
        /// Fills the link row from a cert row. A null insurance_service_type_code is set to "4" on
        /// the cert row itself, so the caller's cert row changes too.
        /// </summary>
        private void CopyCertDetailsToFinGroupCPTRow(DataRow newGrCPtDr, DataRow dr)
        {
            newGrCPtDr["procedure_code"] = GetProcedureCodeFromCertRow(dr);
            newGrCPtDr["billing_code"] = dr["billing_code"].ToString();
            if (dr.IsNull("insurance_service_type_code"))
            {
                dr["insurance_service_type_code"] = "4";
            }
            newGrCPtDr["insurance_service_type_code"] = dr["insurance_service_type_code"];
            newGrCPtDr["taxonomy_code"] = dr["taxonomy"];
        }

        /// <summary>
        /// A cert row either carries procedure_code or points to an item row. In a DataSet named
        /// "Order" the item is found through order_item_key; otherwise it is found through
        /// study_item_key in c_study_item.
        /// </summary>
        public static string GetProcedureCodeFromCertRow(DataRow dr)
        {
            if (dr.Table.Columns.Contains("procedure_code"))
            {
                return dr["procedure_code"].ToString();
            }
            else
            {
                if (dr.Table.DataSet.DataSetName.Equals("Order"))
                {
                    return dr.Table.DataSet.Tables["c_order_item"].Select(
                        "order_item_key = " + dr["order_item_key"])[0]["procedure_code"].ToString();
                }
                else
                {
                    return dr.Table.DataSet.Tables["c_study_item"].Select(
                        "study_item_key = " + dr["study_item_key"])[0]["procedure_code"].ToString();
                }
            }
        }

        /// <summary>
        /// Rebuilds the visit's financial groups for the given cert rows and recalculates amounts.
        /// With no visit insurance, all group data is deleted. Otherwise, unless
        /// blnKeepGroupsTheSame is set, the groups are rebuilt in a scratch DataSet. After that,
        /// null source selections are re-ranked, costs are totalled, the amount-to-collect action
        /// runs, short descriptions are set, and a primary group is chosen when none is flagged.
        /// </summary>
        public void UpdateFinancials(object aStudyContainerObject, int aStudyContainerIndex, bool blnCollectEntireCopay,
               List<DataRow> wItemCertRows, DataSet aPatient, DataSet aVisit, DataSet aOrder, DataSet aStudy,
               Action<object, DataTable, DataTable, int, DateTime, string, string, string, string, int[]>
                    CalculateAmountToCollectAction, bool blnKeepGroupsTheSame = false)
        {
                if (aVisit.Tables["c_visit_x_patient_insurance"].Select().Length == 0)
                {
                    //Delete any financial group data
                    DeleteRows(aVisit.Tables[aVisit.Tables["c_financial_group_override"].TableName].Select());
                    DeleteRows(aVisit.Tables[aVisit.Tables["c_financial_group_x_procedure_billing_code"].TableName].Select());
                    DeleteRows(aVisit.Tables[aVisit.Tables["c_financial_group"].TableName].Select());

                    return;
                }

                string wAvailityPayerId = "";
                string wEligiblePayerId = "";

                DataRow wPrimaryVisitInsRow = aVisit.Tables["c_visit_x_patient_insurance"].Select("",
                    "sequence_id")[0];

                //Remove Duplicates
                List<DataRow> wItemCertRowsTmp = new List<DataRow>(wItemCertRows.Distinct());
                // The caller's list is modified in place, so afterwards the caller sees the
                // deduplicated rows.
                wItemCertRows.Clear();
                wItemCertRows.AddRange(wItemCertRowsTmp);


            if (!blnKeepGroupsTheSame)
            {
                // Create a duplicate set to work wtih so we don't destroy things.
                DataSet wTmpVisit = CreateTmpVisitDSWithFinancialGroupForEachCert(aVisit, wItemCertRows,
                            aVisit.Tables["c_visit_x_patient_insurance"].Select("",
                            "sequence_id"));

                DataRow wPatIns = aPatient.Tables[aPatient.Tables["c_patient_insurance"].TableName].Select("patient_insurance_key = " +
                    wPrimaryVisitInsRow["patient_insurance_key"])[0];

                //go carrier(ins) by carrier(ins) - grouping by carrier(ins) key
                //and doing a set of orderitem(certs) cpt code by cpt code comparison to
                //do any online eligibility results based calculations.
                foreach (DataRow finGrDr in wTmpVisit.Tables["c_financial_group"].Select())
                {
                    // Eligibility pass: for each scratch group, the request groups with the same
                    // service type that belong to the group's insurance are found. A request whose
                    // taxonomy equals the link's taxonomy then drives coverage, limits and carrier
                    // overrides for that group.
                    DataRow finGroupCPtRow = finGrDr.Table.DataSet.Tables["c_financial_group_x_procedure_billing_code"].Select(
                        "financial_group_key = " + finGrDr["financial_group_key"])[0];

                    foreach (DataRow matchingEligReqRow in aVisit.Tables["c_eligibility_request_group"].Select(
                        "insurance_service_type_code = '" + finGroupCPtRow["insurance_service_type_code"].ToString().Replace("'",
                            "''") + "'"))
                    {
                        if (aVisit.Tables["c_visit_x_patient_insurance"].Select(
                            "eligibility_request_group_key = " + matchingEligReqRow["eligibility_request_group_key"] +
                            " and patient_insurance_key = " + finGrDr["patient_insurance_key"]).Length > 0)
                        {
                            DataRow[] wEligReqRow = aVisit.Tables["c_eligibility_request"].Select(
                                "eligibility_request_key = " + matchingEligReqRow["eligibility_request_key"]);

                            if (wEligReqRow.Length > 0)
                            {
                                // The payer ids later passed to the amount-to-collect action are
                                // read from the primary insurance's carrier. For each kind, the
                                // value from the last engine seen is kept.
                                DataRow wInsRow = aPatient.Tables[aPatient.Tables["c_patient_insurance"].TableName].Select("patient_insurance_key = " +
                                    wPrimaryVisitInsRow["patient_insurance_key"])[0];
                                DataRow[] patInsRows = mCarrierDS.Tables["l_carrier"].Select(
                                    "carrier_code = '" + wInsRow["carrier_code"].ToString().Replace("'", "''") + "'");

                                if (wInsRow != null && wEligReqRow[0] != null && patInsRows.Length > 0)
                                {
                                    // Engines whose name starts with "E" fill wEligiblePayerId;
                                    // all other engines fill wAvailityPayerId.
                                    if (wEligReqRow[0]["processing_engine"].ToString().StartsWith("E"))
                                    {
                                        wEligiblePayerId = patInsRows[0]["eligibility_payer_id"].ToString();
                                    }
                                    else
                                    {
                                        wAvailityPayerId = patInsRows[0]["availity_payer_id"].ToString();
                                    }
                                }

                                // Equals on the raw values treats two DBNull values as equal, so a
                                // request without a taxonomy applies to a link without one.
                                if (wEligReqRow[0] != null && wEligReqRow[0]["taxonomy_code"].Equals(finGroupCPtRow["taxonomy_code"]))
                                {
                                    String wProcessingEngine = wEligReqRow[0]["processing_engine"].ToString();
                                    UpdateCoverageInFinancialOverrides(finGrDr, (int)matchingEligReqRow["eligibility_request_key"],
                                        aVisit, aVisit.Tables["c_eligibility_response"], wProcessingEngine, financialOverrideSource);

                                    List<DataRow> wLstDrGrCPB = new List<DataRow>();
                                    wLstDrGrCPB.Add(finGroupCPtRow);
                                    // Limits and carrier rules come after coverage, so the
                                    // coverage override rows already exist when they are ranked. A
                                    // one-item list holding the link row stands in as the cert
                                    // list.
                                    ApplyLimitsToFinancials(finGrDr, aVisit, wEligReqRow[0],
                                        wLstDrGrCPB, blnCollectEntireCopay, financialOverrideSource, eligibilityLimitPayment, mCarrierDS, mBillingCode);

                                    UpdateFinancialsForBillingCodeAndCarrierOverrides(finGrDr, aVisit, aPatient.Tables["c_patient_insurance"], mCarrierDS,
                                        mBillingCode, wLstDrGrCPB, financialOverrideSource);
                                }
                            }
                        }
                    }
                }

                //do a set of orderitem(certs) cpt code by cpt code comparison to
                //do any carrier(ins) key based calculations at the financial group level not certs.
                foreach (DataRow finGrDr in wTmpVisit.Tables["c_financial_group"].Select())
                {
                    // Multi-insurance rules run only after every group has its eligibility
                    // overrides, because they read values from both the primary and the secondary
                    // groups.
                    UpdateFinancialsForMultipleCarriers(finGrDr, aVisit, aStudy, aOrder, aPatient.Tables["c_patient_insurance"], aVisit.Tables["c_eligibility_request"],
                        multiInsuranceRule, financialOverrideSource, mOrgDS, mModalityDS);
                }

                //Need to get rid of any duplicate finanical group elements and add overrides down if that is the case
                //for rows that are different only because of the cpt code.  However finanical groups with different
                //billing codes should still be set up independantly with total costs

                if (!wTmpVisit.Tables["c_financial_group"].Columns.Contains("_keydata_for_an_existing_billing_code"))
                {
                    // Two helper columns hold the key strings used to find duplicate groups; they
                    // are added only to the scratch table.
                    wTmpVisit.Tables["c_financial_group"].Columns.Add("_keydata_for_an_existing_billing_code");
                    wTmpVisit.Tables["c_financial_group"].Columns.Add("_keydata_for_a_new_billing_code");
                }

                foreach (DataRow finGrDr in wTmpVisit.Tables["c_financial_group"].Select())
                {
                    DataRow[] testrows = null;

                    if (finGrDr.Table.DataSet.Tables["c_financial_group_x_procedure_billing_code"].Select("financial_group_key = " + finGrDr["financial_group_key"]).Length > 0)
                    {
                        DataRow grCptRow = finGrDr.Table.DataSet.Tables["c_financial_group_x_procedure_billing_code"].Select(
                            "financial_group_key = " + finGrDr["financial_group_key"])[0];

                        string wTaxonomyClause = " taxonomy_code is null";
                        if (!grCptRow.IsNull("taxonomy_code"))
                        {
                            wTaxonomyClause = " taxonomy_code = '" + grCptRow["taxonomy_code"].ToString().Replace("'", "''") + "'";
                        }
                        // An existing visit group with the same procedure, billing code, service
                        // type and taxonomy is treated as this group's predecessor. If none
                        // matches and the visit has exactly one group, that group is used instead.
                        testrows = aVisit.Tables["c_financial_group_x_procedure_billing_code"].Select(string.Format("procedure_code = '{0}' and billing_code = '{1}' and insurance_service_type_code = '{2}' and " + wTaxonomyClause,
                            grCptRow["procedure_code"], grCptRow["billing_code"], grCptRow["insurance_service_type_code"]));
                    }
                     
                    if (testrows == null || testrows.Length == 0)
                    {
                        testrows = aVisit.Tables["c_financial_group"].Select();
                        if (testrows.Length != 1)
                            testrows = null;
                    }

                    if (testrows != null && testrows.Length > 0)
                    {
                        DataRow oldGrRow = aVisit.Tables["c_financial_group"].Select("financial_group_key = " + testrows[0]["financial_group_key"])[0];
                        // User-made overrides are carried over: each override row of the
                        // predecessor, apart from the listed system sources, is copied. Key
                        // columns are skipped, last_updated is set to now and the row is pointed
                        // at the new group.
                        DataRow[] finOverrideRows = aVisit.Tables["c_financial_group_override"].Select("financial_group_key = " +
                            testrows[0]["financial_group_key"] + " and source_code not in ('Availity', 'AvailitySecondary', 'CAP', 'Eligible', " +
                            "'EligibleSecondary', 'LimitedByConfig', 'MultiInsuranceRule', 'NoATCDueToCPT',"+ 
                            "'NoCoPayMultiIns','NPD','OvDueCarrierConfig')");

                        if (finOverrideRows.Length > 0)
                        {
                            foreach (DataRow dr1 in finOverrideRows)
                            {
                                DataRow finGrOverNewRow = wTmpVisit.Tables["c_financial_group_override"].NewRow();
                                foreach (DataColumn dc in wTmpVisit.Tables["c_financial_group_override"].Columns)
                                {
                                    if (dc.ColumnName.Contains("last_updated"))
                                    {
                                        dc.ReadOnly = false;
                                        finGrOverNewRow[dc.ColumnName] = DateTimeOffset.Now;
                                    }
                                    if (!dc.ColumnName.Contains("last_updated") &&
                                            !dc.ColumnName.EndsWith("_key"))
                                    {
                                        finGrOverNewRow[dc.ColumnName] = dr1[dc.ColumnName];
                                    }
                                }
                                finGrOverNewRow["financial_group_key"] = finGrDr["financial_group_key"];

                                wTmpVisit.Tables["c_financial_group_override"].Rows.Add(finGrOverNewRow);
                            }
                        }

                        // Need to update new FinGr with whatever values this finGr used to have.
                        foreach (DataColumn dc in wTmpVisit.Tables["c_financial_group"].Columns)
                        {
                            // Source codes and user-selection flags on the group row are copied
                            // too, so a user's pick survives the rebuild.
                            if (dc.ColumnName.EndsWith("source_code") || dc.ColumnName.EndsWith("source_flag"))
                            {
                                finGrDr[dc.ColumnName] = oldGrRow[dc.ColumnName];
                            }
                        }

                        // Only groups that took values from a predecessor get the
                        // existing-billing-code key, which includes user selections. Every group
                        // gets the new-billing-code key, which leaves them out.
                        finGrDr["_keydata_for_an_existing_billing_code"] = GetKeyDataForFinGroup(finGrDr, true, false);
                    }

                    finGrDr["_keydata_for_a_new_billing_code"] = GetKeyDataForFinGroup(finGrDr, false, false);
                }


                // remove from old visit
                for (int i = wTmpVisit.Tables["c_financial_group"].Rows.Count - 1; i >= 0; i--)
                {
                    // First merge pass, walking backward so that removing row i does not shift the
                    // rows still to visit. A group whose existing-code key equals an earlier
                    // group's key moves its link row to that earlier group and is removed along
                    // with its overrides. For example, two groups of one insurance with identical
                    // override rows and selections collapse into one.
                    DataRow oldGrRow = wTmpVisit.Tables["c_financial_group"].Rows[i];
                    if (oldGrRow["_keydata_for_an_existing_billing_code"] != DBNull.Value)
                    {
                        for (int j = 0; j < i; j++)
                        {
                            DataRow newGrRow = wTmpVisit.Tables["c_financial_group"].Rows[j];
                            if (newGrRow["_keydata_for_an_existing_billing_code"] != DBNull.Value &&
                                oldGrRow["_keydata_for_an_existing_billing_code"].Equals(newGrRow["_keydata_for_an_existing_billing_code"]))
                            {
                                // Reset cpt billing rows to use the "new" fin group
                                DataRow oldGrCptRow = oldGrRow.Table.DataSet.Tables["c_financial_group_x_procedure_billing_code"].Select("financial_group_key = " +
                                    oldGrRow["financial_group_key"])[0];
                                DataRow newGrCptRow = newGrRow.Table.DataSet.Tables["c_financial_group_x_procedure_billing_code"].Select("financial_group_key = " +
                                    newGrRow["financial_group_key"])[0];
                                // The link table's key column is made writable so the link can be
                                // repointed.
                                oldGrRow.Table.DataSet.Tables["c_financial_group_x_procedure_billing_code"].Columns["financial_group_key"].ReadOnly = false;
                                oldGrCptRow["financial_group_key"] = newGrCptRow["financial_group_key"];

                                // remove old fin group's overrides
                                foreach (DataRow drFinOver in oldGrRow.Table.DataSet.Tables["c_financial_group_override"].Select("financial_group_key = " + oldGrRow["financial_group_key"]))
                                {
                                    drFinOver.Table.Rows.Remove(drFinOver);
                                }

                                // remove old fingr itself.
                                oldGrRow.Table.Rows.Remove(oldGrRow);
                                break;
                            }
                        }
                    }
                }


                // remove from the tmp dataset those fin groups whose billing codes already existed.
                wTmpVisit.Tables["c_financial_group_x_procedure_billing_code"].Columns["financial_group_key"].ReadOnly = false;
                for (int i = wTmpVisit.Tables["c_financial_group"].Rows.Count - 1; i >= 0; i--)
                {
                    DataRow oldGrRow = wTmpVisit.Tables["c_financial_group"].Rows[i];
                    // The second pass does the same for groups without a predecessor, matching on
                    // the new-billing-code key.
                    if (oldGrRow["_keydata_for_an_existing_billing_code"] == DBNull.Value)
                    {
                        for (int j = 0; j < i; j++)
                        {
                            DataRow newGrRow = wTmpVisit.Tables["c_financial_group"].Rows[j];
                            if (newGrRow["_keydata_for_a_new_billing_code"] != DBNull.Value &&
                                oldGrRow["_keydata_for_a_new_billing_code"].Equals(newGrRow["_keydata_for_a_new_billing_code"]))
                            {
                                DataRow oldGrCptRow = oldGrRow.Table.DataSet.Tables["c_financial_group_x_procedure_billing_code"].Select("financial_group_key = " +
                                    oldGrRow["financial_group_key"])[0];
                                DataRow newGrCptRow = newGrRow.Table.DataSet.Tables["c_financial_group_x_procedure_billing_code"].Select("financial_group_key = " +
                                    newGrRow["financial_group_key"])[0];

                                oldGrCptRow["financial_group_key"] = newGrCptRow["financial_group_key"];

                                foreach (DataRow drFinOver in oldGrRow.Table.DataSet.Tables["c_financial_group_override"].Select("financial_group_key = " + oldGrRow["financial_group_key"]))
                                {
                                    drFinOver.Table.Rows.Remove(drFinOver);
                                }
                                oldGrRow.Table.Rows.Remove(oldGrRow);
                                break;
                            }
                        }
                    }
                }
                // The final group set is compared with the visit's current set using sorted key
                // strings that include billing-code links. Only when they differ is the visit's
                // group data deleted and the scratch rows merged in; an unchanged result leaves
                // the visit rows and their row states as they were.
                List<string> wKeyValuesTmpVisit = new List<string>();
                List<string> wKeyValuesFromVisit = new List<string>();

                foreach (DataRow finGrDr in wTmpVisit.Tables["c_financial_group"].Select())
                {
                    wKeyValuesTmpVisit.Add(GetKeyDataForFinGroup(finGrDr, true, true));
                }
                wKeyValuesTmpVisit.Sort();

                foreach (DataRow finGrDr in aVisit.Tables["c_financial_group"].Select())
                {
                    wKeyValuesFromVisit.Add(GetKeyDataForFinGroup(finGrDr, true, true));
                }
                wKeyValuesFromVisit.Sort();


                if (!String.Join(",", wKeyValuesTmpVisit.ToArray()).Equals(String.Join(",", wKeyValuesFromVisit.ToArray())))
                {
                    // Delete from the old, Move to the new.

                    //Delete existing - all financial group pieces
                    DeleteRows(aVisit.Tables[aVisit.Tables["c_financial_group_override"].TableName].Select());
                    DeleteRows(aVisit.Tables[aVisit.Tables["c_financial_group_x_procedure_billing_code"].TableName].Select());
                    DeleteRows(aVisit.Tables[aVisit.Tables["c_financial_group"].TableName].Select());

                    //Merge in all clean new tmp group rows from tmpvisit to the visit
                    aVisit.Tables["c_financial_group"].Merge(
                        wTmpVisit.Tables["c_financial_group"]);
                    aVisit.Tables["c_financial_group_override"].Merge(
                        wTmpVisit.Tables["c_financial_group_override"]);
                    aVisit.Tables["c_financial_group_x_procedure_billing_code"].Merge(
                        wTmpVisit.Tables["c_financial_group_x_procedure_billing_code"]);
                }
            }

            // Reset null overrides to system values.
            foreach (DataRow dr in aVisit.Tables["c_financial_group"].Select("co_pay_override_source_code is null"))
            {
                // A group with no selected source is re-ranked. A user-selection call with
                // DBNull.Value sets the user flag to "N" and clears any Manual value for the item,
                // and the ranking in finally then picks the best remaining source.
                ApplyFinancialValue("Manual", dr, "co_pay", DBNull.Value, financialOverrideSource, "Y", true);
            }
            foreach (DataRow dr in aVisit.Tables["c_financial_group"].Select("co_insurance_override_source_code is null"))
            {
                ApplyFinancialValue("Manual", dr, "co_insurance", DBNull.Value, financialOverrideSource, "Y", true);
            }
            foreach (DataRow dr in aVisit.Tables["c_financial_group"].Select("remaining_deductable_override_source_code is null"))
            {
                ApplyFinancialValue("Manual", dr, "remaining_deductable", DBNull.Value, financialOverrideSource, "Y", true);
            }

            // Total the costs from all of the overrides and calculate the amounts to collect.
            PopulateTotalVisitAndSelfPayCost(aStudyContainerObject, aStudyContainerIndex, aPatient, aVisit, aOrder, aStudy, wItemCertRows,
                wPrimaryVisitInsRow, mCarrierDS, mBillingCode, eligibilityLimitPayment, wAvailityPayerId, wEligiblePayerId, CalculateAmountToCollectAction);

            // Every group starts with an empty description entry, so each group's
            // short_description is overwritten later, with "" when no description is built.
            Hashtable keepTrackOfCertsCollectedForCopay = new Hashtable();
            int wNextCopayPortion = 0;
            foreach (DataRow finGrDr in aVisit.Tables["c_financial_group"].Select("", "copay_portion"))
            {
                wNextCopayPortion += 1;
                keepTrackOfCertsCollectedForCopay[finGrDr] = "";
            }

            DataRow[] patVisitIns = aVisit.Tables["c_visit_x_patient_insurance"].Select("", "sequence_id");
            // Only the first insurance in sequence order is examined, because the loop breaks
            // after one pass. Descriptions are built only when that insurance has more than one
            // group.
            for (int i = 0; i < patVisitIns.Length; i++)
            {
                DataRow primaryVisitInsRow = patVisitIns[i];

                if (aVisit.Tables["c_financial_group"].Select("patient_insurance_key = " +
                    primaryVisitInsRow["patient_insurance_key"]).Length > 1)
                {
                    // Build a short description for each financial group of the primary insurance
                    // when that insurance has more than one financial group.
                    foreach (DataRow finGrDr in aVisit.Tables["c_financial_group"].Select("patient_insurance_key = " +
                        primaryVisitInsRow["patient_insurance_key"]))
                    {
                        // insSerTypeCode becomes "" when the group's links mix service types.
                        string insSerTypeCode = aVisit.Tables["c_financial_group_x_procedure_billing_code"].Select("financial_group_key = " + finGrDr["financial_group_key"])[0]["insurance_service_type_code"]
                            .ToString();
                        foreach (DataRow wFinCPtRowsUsed in aVisit.Tables["c_financial_group_x_procedure_billing_code"].Select(
                             "financial_group_key = " + finGrDr["financial_group_key"]))
                        {
                            if (!wFinCPtRowsUsed["insurance_service_type_code"].ToString().Equals(insSerTypeCode))
                            {
                                insSerTypeCode = "";
                            }

                        }

                        //Check if this is not the first financial group
                        bool blnFirstInsTypeGroup = true;
                        // A group counts as first of its type only when no other group of this
                        // insurance has a link with the same type. When two groups share a type,
                        // neither counts as first.
                        if (insSerTypeCode.Length > 0)
                        {
                            foreach (DataRow wFnGrinsPat in aVisit.Tables["c_financial_group"].Select(
                                "patient_insurance_key = " + primaryVisitInsRow["patient_insurance_key"]))
                            {
                                if (wFnGrinsPat != finGrDr)
                                {
                                    foreach (DataRow wFinCPtRow in aVisit.Tables["c_financial_group_x_procedure_billing_code"].Select(
                                        "financial_group_key = " + wFnGrinsPat["financial_group_key"]))
                                    {
                                        if (wFinCPtRow["insurance_service_type_code"].ToString().Equals(insSerTypeCode))
                                        {
                                            blnFirstInsTypeGroup = false;
                                        }
                                    }
                                }
                            }
                        }

                        DataRow[] insSerDrs = mInsuranceServiceType.Tables["l_insurance_service_type"].Select("insurance_service_type_code = '" + insSerTypeCode.Replace("'", "''") + "'");
                        if (insSerDrs.Length > 0)
                        {
                            insSerTypeCode = insSerDrs[0]["description"].ToString();
                        }

                        // A group whose type is unique among this insurance's groups gets just the
                        // type description. Otherwise its billing codes are appended, for example
                        // "Desc (B1,B2)", or just "B1,B2" when its types are mixed.
                        if (insSerTypeCode.Length > 0 & blnFirstInsTypeGroup)
                        {
                            keepTrackOfCertsCollectedForCopay[finGrDr] = insSerTypeCode;
                            continue;
                        }

                        string insSerTypeDesc = "";
                        if (insSerTypeCode.Length > 0)
                        {
                            insSerTypeDesc = insSerTypeCode + " (";
                        }

                        // Starting and ending the list with commas lets Contains test whole codes,
                        // so ",B1," does not match inside ",B12,".
                        string otherBillingCodesToAppendToDesc = "," ;
                        foreach (DataRow dr in aVisit.Tables["c_financial_group_x_procedure_billing_code"].Select(
                            "financial_group_key = " + finGrDr["financial_group_key"]))
                        {
                            if (!otherBillingCodesToAppendToDesc.Contains("," + dr["billing_code"].ToString() + ","))
                            {
                                otherBillingCodesToAppendToDesc = otherBillingCodesToAppendToDesc +
                                    dr["billing_code"].ToString() + ",";
                            }
                        }

                        if (insSerTypeCode.Length>0)
                            insSerTypeDesc = insSerTypeDesc + otherBillingCodesToAppendToDesc.Trim(new char[] { ',' }) + ")";
                        else
                            insSerTypeDesc = insSerTypeDesc + otherBillingCodesToAppendToDesc.Trim(new char[] { ',' });

                        keepTrackOfCertsCollectedForCopay[finGrDr] = insSerTypeDesc;
                    }
                }
                break;
            }

            // Check for any string based short desces and set them on this finGroup if it is not null             
            foreach (DataRow finGrDr in aVisit.Tables["c_financial_group"].Select("", "copay_portion"))
            {
                object tempShort = keepTrackOfCertsCollectedForCopay[finGrDr] as string;
                if (tempShort != null)
                {
                    DataSetHelper.SetValue(finGrDr, "short_description", tempShort);
                }
            }

            // Set one to primary.
            if (aVisit.Tables["c_financial_group"].Select("primary_financial_group_flag = 'Y'").Length == 0 &&
                    aVisit.Tables["c_financial_group"].Select("primary_financial_group_flag = 'N'").Length > 0)
            {
                // When no group is primary, the one with the largest amount_to_collect becomes
                // primary. Ties go to visit_cost, then to the co-pay, deductible and coinsurance
                // portions, then to short_description and key in ascending order.
                DataRow[] firstPrim = aVisit.Tables["c_financial_group"].Select("primary_financial_group_flag = 'N'",
                    "amount_to_collect desc, visit_cost desc, copay_portion desc, deductible_portion desc, coinsurance_portion desc, short_description, financial_group_key");
                firstPrim[0]["primary_financial_group_flag"] = "Y";
            }
        }

        /// <summary>
        /// Builds a "~"-separated comparison key: the insurance key, then, for each override row
        /// except "NPD" in a fixed sort, its coinsurance, amount, co-pay, deductible, source and
        /// visit cost. Optionally it appends the group's source-code and source-flag columns whose
        /// names lack "visit_", then each billing-code link. Insurance 7 with one "Manual" row
        /// holding only co_pay 20 gives "7~~~20~~Manual~~".
        /// </summary>
        private string GetKeyDataForFinGroup(DataRow wFinGrDrNew, bool blnIncludeUserSelections,
            bool includeBillingCodeData = false)
        {
            StringBuilder keyDataFin = new StringBuilder();
            keyDataFin.Append(wFinGrDrNew["patient_insurance_key"].ToString());
            keyDataFin.Append("~");
            foreach (DataRow drFinOver in wFinGrDrNew.Table.DataSet.Tables["c_financial_group_override"].Select(
                "source_code <> 'NPD' and financial_group_key = " + wFinGrDrNew["financial_group_key"], "source_code, co_insurance, co_insurance_amount, remaining_deductable, visit_cost"))
            {
                keyDataFin.Append(drFinOver["co_insurance"].ToString());
                keyDataFin.Append("~");
                keyDataFin.Append(drFinOver["co_insurance_amount"].ToString());
                keyDataFin.Append("~");
                keyDataFin.Append(drFinOver["co_pay"].ToString());
                keyDataFin.Append("~");
                keyDataFin.Append(drFinOver["remaining_deductable"].ToString());
                keyDataFin.Append("~");
                keyDataFin.Append(drFinOver["source_code"].ToString());
                keyDataFin.Append("~");
                keyDataFin.Append(drFinOver["visit_cost"].ToString());
                keyDataFin.Append("~");
            }

            if (blnIncludeUserSelections)
            {
                foreach (DataColumn dc in wFinGrDrNew.Table.Columns)
                {
                    if (!dc.ColumnName.Contains("visit_"))
                    {
                        if (dc.ColumnName.EndsWith("_source_code") || dc.ColumnName.EndsWith("_source_flag"))
                        {
                            keyDataFin.Append(wFinGrDrNew[dc.ColumnName].ToString());
                            keyDataFin.Append("~");
                        }
                    }
                }
            }

            if (includeBillingCodeData)
            {
                foreach (DataRow dr in wFinGrDrNew.Table.DataSet.Tables["c_financial_group_x_procedure_billing_code"].Select(
                    "financial_group_key = " + wFinGrDrNew["financial_group_key"],
                    "billing_code, procedure_code, insurance_service_type_code, taxonomy_code"))
                {
                    keyDataFin.Append(dr["billing_code"].ToString());
                    keyDataFin.Append("~");
                    keyDataFin.Append(dr["procedure_code"].ToString());
                    keyDataFin.Append("~");
                    keyDataFin.Append(dr["insurance_service_type_code"].ToString());
                    keyDataFin.Append("~");
                    keyDataFin.Append(dr["taxonomy_code"].ToString());
                    keyDataFin.Append("~");
                }
            }

                return keyDataFin.ToString();
        }

        /// <summary>
        /// Sets one column on the override row for a given group and source, creating the row when
        /// absent. A new "NPD" row is flagged as a visit-cost default and stamped, because the
        /// ranking casts last_updated. Unlike ApplyFinancialValue, this does not re-rank the
        /// group's source codes; callers set those themselves.
        /// </summary>
        private void SetFinancial(DataRow wFinGrRow, DataSet aVisit, string aSource, string aColumn, object wValue)
        {
            DataRow finRow = GetFinancialRow(aVisit, wFinGrRow, aSource);
            if (finRow == null)
            {
                finRow = aVisit.Tables["c_financial_group_override"].NewRow();
                finRow["financial_group_key"] = wFinGrRow["financial_group_key"];
                finRow["source_code"] = aSource;
                if ("NPD" == aSource) // special case.
                {
                    finRow["use_visit_cost_as_default_flag"] = "Y";
                    finRow.Table.Columns["last_updated"].ReadOnly = false;
                    finRow["last_updated"] = DateTimeOffset.Now;
                }

                aVisit.Tables["c_financial_group_override"].Rows.Add(finRow);
            }
            DataSetHelper.SetValue(finRow, aColumn, wValue);
        }

        /// <summary>
        /// Returns a group's override row for a source code. It returns null for an empty code,
        /// which is what a group with no selected source passes, and when no row exists.
        /// </summary>
        public static DataRow GetFinancialRow(DataSet aVisit, DataRow wFinGrDr, string aSourceCode)
        {
            if (aSourceCode == "")
                return null;

            DataRow[] foundRows = aVisit.Tables["c_financial_group_override"].Select(
                "financial_group_key = " + wFinGrDr["financial_group_key"] + " and source_code = '" + aSourceCode + "'");
            if (foundRows.Length > 0)
                return foundRows[0];

            return null;
        }

        /// <summary>
        /// Looks up the insurance's carrier and reports its self_pay_flag. A missing insurance or
        /// carrier makes [0] throw.
        /// </summary>
        private bool IsSelfPay(DataSet aPatient, DataRow wInsRow)
        {
            string payerId = aPatient.Tables[aPatient.Tables["c_patient_insurance"].TableName].Select("patient_insurance_key = " +
                wInsRow["patient_insurance_key"])[0]["carrier_code"].ToString();
            DataRow carrierRow = mCarrierDS.Tables["l_carrier"].Select("carrier_code = '" + payerId.Replace("'", "''") + "'")[0];
            return carrierRow["self_pay_flag"].ToString() == "Y";
        }

        /// <summary>
        /// For each group of the primary insurance, sums the cost of cert rows whose procedure,
        /// billing code, service type and taxonomy match one of the group's links. The total is
        /// recorded as the "NPD" visit cost, and a self-pay carrier also gets 100 coinsurance.
        /// PerformFinancialCalculations runs afterwards. The billing-code hashtable is shared
        /// across groups, so a code billed in one group counts as repeated in the next.
        /// </summary>
        private void PopulateTotalVisitAndSelfPayCost(object aStudyContainerObject, int aStudyContainerIndex,
            DataSet aPatient, DataSet aVisit, DataSet aOrder, DataSet aStudy,
            List<DataRow> wItemCertRows, DataRow wPrimaryInsRow, DataSet wCarrierDS, DataSet wBillingCodesDS, DataSet aEligLimitPaymentDS,
            string aAvailityPayerId, string aEligiblePayerId, Action<object, DataTable, DataTable, int, DateTime, string, string, string, string, int[]> CalculateAmountToCollectAction)
        {
            Hashtable wBillingCodePreviouslyBilled = new Hashtable();
            foreach (DataRow primFinGrDr in aVisit.Tables["c_financial_group"].Select("visit_key = " + wPrimaryInsRow["visit_key"] +
                " and patient_insurance_key = " + wPrimaryInsRow["patient_insurance_key"]))
            {
                CertRowComparer comparer = new CertRowComparer();
                List<string> finGrCptBcs = new List<string>();
                foreach (DataRow finGrCPTBC in primFinGrDr.Table.DataSet.Tables["c_financial_group_x_procedure_billing_code"].Select("financial_group_key = " + primFinGrDr["financial_group_key"]))
                {
                    // Link keys and cert keys are joined the same way,
                    // "procedure~billing~type~taxonomy", so a null taxonomy becomes "" on both
                    // sides.
                    finGrCptBcs.Add(String.Join("~", new Object[] { finGrCPTBC["procedure_code"],
                    finGrCPTBC["billing_code"], finGrCPTBC["insurance_service_type_code"],
                    finGrCPTBC["taxonomy_code"].ToString() }));
                }

                List<DataRow> wItemCertRowsTmp = new List<DataRow>(wItemCertRows.Distinct());
                wItemCertRows.Clear();
                wItemCertRows.AddRange(wItemCertRowsTmp);

                // Sorting uses study_item_key, or order_item_key when the cert rows lack the study
                // column.
                string wKeyColumnName = "study_item_key";
                if (wItemCertRows.Count > 0 && !wItemCertRows[0].Table.Columns.Contains("study_item_key"))
                    wKeyColumnName = "order_item_key";

                comparer.wKeyColumnName = wKeyColumnName;
                wItemCertRows.Sort(comparer.Compare);

                //Go through the certs and see if they are part of the fin group.. if they are add the cost.
                decimal totVisitCost = (decimal)0;

                foreach (DataRow certDr in wItemCertRows)
                {
                    string tmpCert = String.Join("~", new Object[] { GetProcedureCodeFromCertRow(certDr), certDr["billing_code"],
                        certDr["insurance_service_type_code"], certDr["taxonomy"].ToString() });
                    int wAlternatePercent = -1;

                    // The repeat-billing percentage comes from the first response of the first
                    // eligibility request group on the first insurance that has one, with limits
                    // computed for this single cert. It stays -1 when no response is found.
                    DataRow[] eligReqGroups = aVisit.Tables["c_visit_x_patient_insurance"].Select(
                        "eligibility_request_group_key is not null", "sequence_id");
                    if (eligReqGroups.Length > 0)
                    {
                        DataRow[] eligReqGroupRows = aVisit.Tables["c_eligibility_request_group"].Select(
                            "eligibility_request_group_key = " + eligReqGroups[0]["eligibility_request_group_key"], "display_order");
                        if (eligReqGroupRows.Length > 0)
                        {
                            DataRow[] eligReqRows = aVisit.Tables["c_eligibility_response"].Select("eligibility_request_key = " +
                                eligReqGroupRows[0]["eligibility_request_key"]);
                            if (eligReqRows.Length > 0)
                            {
                                List<DataRow> wLstDrGrCPB = new List<DataRow>();
                                wLstDrGrCPB.Add(certDr);
                                LimitCollections wLimit = NewLimitCollections(eligReqRows[0], wLstDrGrCPB, wCarrierDS, wBillingCodesDS, aEligLimitPaymentDS);
                                if (wLimit != null)
                                {
                                    wAlternatePercent = wLimit.mAltPercentageForRepeatedBillingCode;
                                }
                            }
                        }
                    }
                    if (finGrCptBcs.Contains(tmpCert))
                        if (certDr["cost"] != DBNull.Value)
                        {
                            decimal wCostForCert = GetTotalCostForCertDr(certDr, mBillingCode, mProcedureCodeDS, wAlternatePercent,
                                    wBillingCodePreviouslyBilled);
                            totVisitCost += wCostForCert;
                        }
                }
                // A zero total writes nothing, so any earlier NPD value stays in place.
                if (totVisitCost > 0)
                {
                    SetFinancial(primFinGrDr, aVisit, "NPD", "visit_cost", totVisitCost);
                    // The group switches to the NPD visit cost unless the user chose Manual.
                    if (primFinGrDr["visit_cost_override_source_code"].ToString() != "Manual" &&
                        primFinGrDr["visit_cost_override_source_code"].ToString() != "NPD")
                    {
                        primFinGrDr["visit_cost_override_source_code"] = "NPD";
                    }

                    // check if its self-pay and if so, toggle co-insurance to 100%.
                    if (IsSelfPay(aPatient, wPrimaryInsRow) )
                    {
                        // Self-pay sets coinsurance to 100 under "SelfPay" and clears the
                        // non-Manual co-pay and deductible selections, leaving those items without
                        // a source. Coinsurance switches to SelfPay unless Manual was chosen.
                        SetFinancial(primFinGrDr, aVisit, "SelfPay", "co_insurance", 100);
                        string[] cols = { "co_pay_override_source_code", "remaining_deductable_override_source_code" };
                        foreach (string col in cols)
                        {
                            if (!primFinGrDr.IsNull(col) && primFinGrDr[col].ToString() != "Manual")
                            {
                                primFinGrDr[col] = DBNull.Value; // getting null cancels out selfpay.
                            }
                        }

                        if (primFinGrDr["co_insurance_override_source_code"].ToString() != "Manual" &&
                            primFinGrDr["co_insurance_override_source_code"].ToString() != "SelfPay")
                            primFinGrDr["co_insurance_override_source_code"] = "SelfPay";
                    }
                }
            }

            PerformFinancialCalculations(wItemCertRows, aOrder, wPrimaryInsRow, aStudyContainerIndex, aVisit, aStudyContainerObject, aPatient, aAvailityPayerId, aEligiblePayerId, CalculateAmountToCollectAction);


        }

        /// <summary>
        /// Fills an input table with one row per primary-insurance group, carrying each item's
        /// value from the selected override. It hands that table to CalculateAmountToCollectAction
        /// along with the patient, start date, carrier, policy, payer ids and order keys, then
        /// reads the result rows back. Rows for this visit and container set the group portions and
        /// are summed onto c_visit; other rows only set flags for
        /// mStrCollectedOnOtherOrderForSameDOS.
        /// </summary>
        private void PerformFinancialCalculations(List<DataRow> wItemCertRows, DataSet aOrder, DataRow wPrimaryInsRow,
            int aStudyContainerIndex, DataSet aVisit, object aStudyContainerObject, DataSet aPatient, string aAvailityPayerId, string aEligiblePayerId,
            Action<object, DataTable, DataTable, int, DateTime, string, string, string, string, int[]> CalculateAmountToCollectAction)
        {
            // Go through each appropriate financial group and fill the amount to collect
            // table used for the amount to collect calculations
            DataTable wFinGrTbl = LimitCollections.InitAmountToCollectDataTable();

            DateTime wEarliestOrScheduledDateBegin = GetEarlierestStartDate(wItemCertRows);

            foreach (DataRow finGrDr in aVisit.Tables["c_financial_group"].Select("visit_key = " + wPrimaryInsRow["visit_key"] +
                " and patient_insurance_key = " + wPrimaryInsRow["patient_insurance_key"]))
            {
                // The existence check keeps exactly one input row per group.
                if (wFinGrTbl.Select("visit_key =" + aVisit.Tables["c_visit"].Rows[0]["visit_key"] +
                        " and financial_group_key = " + finGrDr["financial_group_key"]).Length == 0)
                {
                    //add a fin group row before getting the a2c results
                    DataRow myNewRow = wFinGrTbl.NewRow();
                    myNewRow["visit_key"] = aVisit.Tables["c_visit"].Rows[0]["visit_key"];
                    DataSetHelper.SetValue(myNewRow, "financial_group_key", finGrDr["financial_group_key"]);
                    myNewRow["collect_entire_co_pay_flag"] = aVisit.Tables["c_visit"].Rows[0]["collect_entire_co_pay_flag"];
                    myNewRow["container_number"] = aStudyContainerIndex;
                    // sort_value is the visit key zero-padded to 15 characters, so 42 gives
                    // "000000000000042". A negative key gives "z_000000000000001", which sorts
                    // after the all-digit values.
                    myNewRow["sort_value"] = myNewRow["visit_key"].ToString().PadLeft(15, '0');
                    myNewRow["order_key"] = aOrder.Tables["c_order"].Rows[0]["order_key"];
                    if ((int)myNewRow["visit_key"] < 0)
                    {
                        myNewRow["sort_value"] = "z_" + "1".PadLeft(15, '0');
                    }

                    // Each item takes its value from the override row of the source selected on
                    // the group; with no selection it is DBNull.Value.
                    DataRow wSelectedFinGrCopay = GetFinancialRow(aVisit, finGrDr,
                      finGrDr["co_pay_override_source_code"].ToString());
                    DataSetHelper.SetValue(myNewRow, "co_pay", wSelectedFinGrCopay == null ? DBNull.Value : wSelectedFinGrCopay["co_pay"]);
                    wSelectedFinGrCopay = GetFinancialRow(aVisit, finGrDr,
                       finGrDr["remaining_deductable_override_source_code"].ToString());
                    DataSetHelper.SetValue(myNewRow, "deductible", wSelectedFinGrCopay == null ? DBNull.Value : wSelectedFinGrCopay["remaining_deductable"]);
                    wSelectedFinGrCopay = GetFinancialRow(aVisit, finGrDr,
                       finGrDr["co_insurance_override_source_code"].ToString());
                    DataSetHelper.SetValue(myNewRow, "co_ins", wSelectedFinGrCopay == null ? DBNull.Value : wSelectedFinGrCopay["co_insurance"]);
                    DataSetHelper.SetValue(myNewRow, "deduct_with_multi_flag", "Y");
                    DataSetHelper.SetValue(myNewRow, "co_ins_with_multi_flag", "Y");
                    wSelectedFinGrCopay = GetFinancialRow(aVisit, finGrDr,
                       finGrDr["visit_cost_override_source_code"].ToString());
                    object visitCost = wSelectedFinGrCopay == null ? DBNull.Value : wSelectedFinGrCopay["visit_cost"];
                    if (visitCost is decimal) // force all visit costs to be passed as doubles.
                        visitCost = double.Parse(visitCost.ToString());

                    DataSetHelper.SetValue(myNewRow, "visit_cost", visitCost);
                    if (aVisit.Tables["c_visit_x_patient_insurance"].Select().Length > 1)
                        DataSetHelper.SetValue(myNewRow, "multiple_ins_flag", "Y");

                    wFinGrTbl.Rows.Add(myNewRow);
                }
            }

            DataRow patientInsRow = aPatient.Tables[aPatient.Tables["c_patient_insurance"].TableName].Select("patient_insurance_key = " +
                wPrimaryInsRow["patient_insurance_key"])[0];
            // The current order's key is added only when no input row already carries it.
            List<Int32> ordersList = new List<int>();
            foreach (DataRow finGrDr in wFinGrTbl.Select())
            {
                ordersList.Add((int)finGrDr["order_key"]);
            }
            if (!ordersList.Contains((int)aOrder.Tables["c_order"].Rows[0]["order_key"]))
            {
                ordersList.Add((int)aOrder.Tables["c_order"].Rows[0]["order_key"]);
            }

            DataTable wA2CDt = new DataTable();
            CalculateAmountToCollectAction(aStudyContainerObject, wA2CDt, wFinGrTbl,
                (int)aPatient.Tables[aPatient.Tables["c_patient"].TableName].Rows[0]["patient_key"], wEarliestOrScheduledDateBegin,
                patientInsRow["carrier_code"].ToString(), patientInsRow["policy_number"].ToString(), aAvailityPayerId, aEligiblePayerId,
                ordersList.ToArray());

            //foreach finGrDr get the a2c calcs and push them into the finGrDr.

            object wVisitCost = DBNull.Value;
            object wCopay = DBNull.Value;
            object wCoins = DBNull.Value;
            object wDeduct = DBNull.Value;
            object wCopaySum = DBNull.Value;
            bool hasValuInCoPay = false;
            bool hasValuInCoIns = false;
            bool hasValueInDeductible = false;
            bool hasValueInCoPayPart2 = false;
            bool hasValueInDeductiblePart2 = false;

            // Result rows are matched to this visit and container by visit_key and
            // container_number; their parts are written to the group and added to running totals.
            foreach (DataRow dr in wA2CDt.Select())
            {
                if ((int)aVisit.Tables["c_visit"].Rows[0]["visit_key"] == (int)dr["visit_key"]
                    && (int)dr["container_number"] == aStudyContainerIndex)
                {
                    DataRow finGrDr = aVisit.Tables["c_financial_group"].Select("financial_group_key = " + dr["financial_group_key"])[0];
                    SetDecimalValue(finGrDr, "visit_cost", dr["visit_cost"]);
                    SetDecimalValue(finGrDr, "copay_portion", dr["co_pay_part"]);
                    SetDecimalValue(finGrDr, "coinsurance_portion", dr["co_ins_part"]);
                    SetDecimalValue(finGrDr, "deductible_portion", dr["deductible_part"]);
                    SetDecimalValue(finGrDr, "amount_to_collect", dr["amount_to_collect"]);

                    AddDecimalValue(ref wVisitCost, dr["visit_cost"]);
                    AddDecimalValue(ref wCopay, dr["co_pay_part"]);
                    AddDecimalValue(ref wCoins, dr["co_ins_part"]);
                    AddDecimalValue(ref wDeduct, dr["deductible_part"]);
                    AddDecimalValue(ref wCopaySum, dr["amount_to_collect"]);
                    // A figure counts as present when trimming '.', '0' and spaces leaves some
                    // text: "0.00" counts as no value and "25.00" as a value.
                    if (dr["co_pay"].ToString().Trim(new char[] { '.', '0', ' ' }).Length > 0)
                        hasValueInCoPayPart2 = true;
                    if (dr["deductible"].ToString().Trim(new char[] { '.', '0', ' ' }).Length > 0)
                        hasValueInDeductiblePart2 = true;
                }
                else
                {
                    if (dr["co_pay_part"].ToString().Trim(new char[] { '.', '0', ' ' }).Length > 0)
                        hasValuInCoPay = true;
                    if (dr["deductible_part"].ToString().Trim(new char[] { '.', '0', ' ' }).Length > 0)
                        hasValueInDeductible = true;
                }
            }
            SetDecimalValue(aVisit.Tables["c_visit"].Rows[0], "visit_cost", wVisitCost);
            SetDecimalValue(aVisit.Tables["c_visit"].Rows[0], "copay_portion", wCopay);
            SetDecimalValue(aVisit.Tables["c_visit"].Rows[0], "coinsurance_portion", wCoins);
            SetDecimalValue(aVisit.Tables["c_visit"].Rows[0], "deductible_portion", wDeduct);
            SetDecimalValue(aVisit.Tables["c_visit"].Rows[0], "copay", wCopaySum);

            // Check if this visit's a2c is based not only on another order's copay or deductible, but both.
            mStrCollectedOnOtherOrderForSameDOS = "";
            // A portion is named when both this visit's input and some other result row carry it,
            // giving "Copay", "Deductible" or "Copay/Deductible".
            if (hasValueInCoPayPart2 && hasValuInCoPay)
                mStrCollectedOnOtherOrderForSameDOS = "Copay";
            if (hasValueInDeductiblePart2 && hasValueInDeductible)
            {
                if (mStrCollectedOnOtherOrderForSameDOS.Length > 0)
                    mStrCollectedOnOtherOrderForSameDOS += "/";
                mStrCollectedOnOtherOrderForSameDOS += "Deductible";
            }
        }

        /// <summary>
        /// Computes a cert row's cost times units, discounting repeats of a billing code by
        /// wAltPercentageForRepeatedBillingCode unless it is -1. Units come from the row's units
        /// column when there is one, else from l_procedure_code_x_billing_code, and count only for
        /// per-unit billing codes. The total is also stored in the table's ExtendedProperties under
        /// a key naming the item and billing code.
        /// </summary>
        public static decimal GetTotalCostForCertDr(DataRow dr, DataSet mBillingCode, DataSet mProcedureCodeDS,
                        int wAltPercentageForRepeatedBillingCode, Hashtable wBillingCodePreviouslyBilled)
        {
            int iUnits = 1;

            // Handle cost per row
            if (dr.Table.Columns.Contains("units"))
            {
                // A units value is used only for per-unit billing codes. An unknown billing code
                // makes [0] throw, and the cast needs an int column.
                if (dr["units"].ToString().Length > 0 && mBillingCode.Tables["l_billing_code"].Select("billing_code = '" +
                        dr["billing_code"].ToString().Replace("'", "''") + "'")[0]["charge_for_each_unit_flag"].ToString() == "Y")
                {
                    iUnits = (int)dr["units"];
                }
            }
            else
            {
                // calulate cost per row
                int iCertUnits = 1;
                DataRow srcRow = dr.Table.DataSet.Tables["c_order_item"].Select(
                    "order_item_key = " + dr["order_item_key"])[0];
                DataRow[] plxbC = mProcedureCodeDS.Tables["l_procedure_code_x_billing_code"].Select(string.Format(
                    "procedure_code = '{0}' and billing_code = '{1}'",
                    srcRow["procedure_code"].ToString().Replace("'", "''"),
                    dr["billing_code"].ToString().Replace("'", "''")));
                DataRow rl_lxSB = null;
                if(plxbC.Length>0) { rl_lxSB = plxbC[0]; }
                if (rl_lxSB != null && (int)rl_lxSB["units"] > 0)
                {
                    iCertUnits = (int)rl_lxSB["units"];
                }
                if (iCertUnits > 1 && mBillingCode.Tables["l_billing_code"].Select(
                    "billing_code = '" + dr["billing_code"].ToString().Replace("'", "''") + "'")[0]["charge_for_each_unit_flag"].ToString() == "Y")
                {
                    iUnits = iCertUnits;
                }
            }

            decimal wTempTotal = 0;

            string wLogString = "totalCost:";
            if (dr.Table.Columns.Contains("study_item_key"))
            {
                wLogString = wLogString + "study_Item_key:" + dr["study_item_key"].ToString();
            }
            else if (dr.Table.Columns.Contains("order_item_key"))
            {
                wLogString = wLogString + "order_Item_key:" + dr["order_item_key"].ToString();
            }
            wLogString = wLogString + "~" + dr["billing_code"].ToString();
            
            // With cost 200, a percentage of 50 and 3 units, an already-billed code gives
            // 200*50/100*3 = 300. A first billing gives 200 + 100*2 = 400, and a percentage of -1
            // gives 200*3 = 600. A first billing of 1 unit falls through to the plain 200.
            if (dr["cost"].ToString().Length > 0 &&
                wBillingCodePreviouslyBilled.ContainsKey(dr["billing_code"].ToString()) && wAltPercentageForRepeatedBillingCode >-1)
            {
                decimal wCostToAdd = (decimal)dr["cost"] * (decimal)wAltPercentageForRepeatedBillingCode / (decimal)100;
                wTempTotal += wCostToAdd * iUnits;

            }
            else if (dr["cost"].ToString().Length > 0 && !wBillingCodePreviouslyBilled.ContainsKey(dr["billing_code"].ToString())
                && wAltPercentageForRepeatedBillingCode > -1 && iUnits > 1)
            {
                wTempTotal += (decimal)dr["cost"];
                decimal wCostToAdd = (decimal)dr["cost"] * (decimal)wAltPercentageForRepeatedBillingCode / (decimal)100;
                wTempTotal += wCostToAdd * (iUnits-1);
            }
            else if (dr["cost"].ToString().Length > 0)
            {
                wTempTotal += (decimal)dr["cost"] * iUnits;
            }

            // The billing code is marked as billed only for a positive cost, so a zero-cost cert
            // does not trigger the discount for later rows.
            if (iUnits > 0 && dr["cost"].ToString().Length > 0 && (decimal)dr["cost"] > 0)
            {
                wBillingCodePreviouslyBilled[dr["billing_code"].ToString()] = "Y";
            }          

            // The key is removed and then re-added so the stored total reflects this call; a zero
            // total leaves no entry.
            if (dr.Table.ExtendedProperties.ContainsKey(wLogString))
            {
                dr.Table.ExtendedProperties.Remove(wLogString);
            }

            if (wTempTotal > 0)
            {
                dr.Table.ExtendedProperties.Add(wLogString, wTempTotal);
            }
            return wTempTotal;
        }

        /// <summary>
        /// Returns the earliest scheduled start date of the certs' studies, but never a date later
        /// than today, because it starts at today and only earlier dates replace it. Cert rows
        /// outside a DataSet named "Study" are skipped.
        /// </summary>
        private DateTime GetEarlierestStartDate(List<DataRow> wItemCertRows)
        {
            DateTime wEarliestOrScheduledDateBegin = DateTime.Today;
            if (wItemCertRows != null)
            {
                foreach (DataRow dr in wItemCertRows)
                {
                    if (dr.Table.DataSet.DataSetName == "Study")
                    {
                        DataRow[] rows = dr.Table.DataSet.Tables["c_study_item"].Select("study_item_key=" + dr["study_item_key"]);
                        if (rows.Length > 0)
                        {
                            rows = dr.Table.DataSet.Tables["c_study"].Select("study_key=" + rows[0]["study_key"]);
                            if (rows.Length > 0)
                            {
                                object scheduled_start_date = rows[0]["scheduled_start_date"];
                                if (scheduled_start_date != DBNull.Value)
                                {
                                    DateTime wTmpStDt = ((DateTimeOffset)scheduled_start_date).Date;
                                    if (wEarliestOrScheduledDateBegin.CompareTo(wTmpStDt) > 0)
                                    {
                                        wEarliestOrScheduledDateBegin = wTmpStDt;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return wEarliestOrScheduledDateBegin;
        }

        /// <summary>
        /// Writes DBNull.Value or a decimal as given and converts a double to decimal. Values of
        /// any other type are not written.
        /// </summary>
        private static void SetDecimalValue(DataRow aDr, string aColName, object aValue)
        {
            if (aValue is System.DBNull)
            {
                DataSetHelper.SetValue(aDr, aColName, aValue);
            }

            if (aValue is decimal)
            {
                DataSetHelper.SetValue(aDr, aColName, (decimal)aValue);
                return;
            }

            // this code will allow the client to have doubles instead
            if (aValue is double)
            {
                DataSetHelper.SetValue(aDr, aColName, (decimal)((double)aValue));
            }
        }

        /// <summary>
        /// Adds a value to a running total that stays DBNull.Value until the first non-null value:
        /// DBNull plus 5 gives 5, and 5 plus DBNull stays 5. Doubles are converted to decimal
        /// through their string form.
        /// </summary>
        private void AddDecimalValue(ref object wVar, object wDecDBVal)
        {
            // this code will allow the client to have doubles instead
            if (wDecDBVal is double)
            {
                wDecDBVal = Decimal.Parse(wDecDBVal.ToString());
            }

            decimal wTmpDec = 0;

            if (wVar != System.DBNull.Value)
                wTmpDec = (decimal)wVar;

            if (wDecDBVal != System.DBNull.Value)
            {
                wTmpDec = wTmpDec + (decimal)wDecDBVal;
                wVar = (object)wTmpDec;
            }
        }

        /// <summary>
        /// Comparison used to sort cert rows; rows in the Added state sort after all others.
        /// </summary>
        private sealed class CertRowComparer
        {
            /// <summary>
            /// Set by PopulateTotalVisitAndSelfPayCost to study_item_key or order_item_key before
            /// sorting.
            /// </summary>
            public string wKeyColumnName;

            internal int Compare(DataRow x, DataRow y)
            {
                if (x.RowState == DataRowState.Added && y.RowState != DataRowState.Added)
                    return 1;
                if (y.RowState == DataRowState.Added && x.RowState != DataRowState.Added)
                    return -1;
                if ((int)x[wKeyColumnName] >= (int)y[wKeyColumnName] || x["billing_code"].ToString().CompareTo(x["billing_code"].ToString()) <= 1)
                    return 0;
                return 1;
            }
        }
    }
}
