/*
 * Covers the rule-driven helpers: validation rules built directly or from the l_validation_rule
 * lookup, pre-certification contracts, eligibility request matching, and the billed cost of
 * repeated codes. The data sets are built in memory, either as plain tables with the columns the
 * builders read or as the typed WCF data sets filled with a few rows.
 */
using System;
using System.Collections;
using System.Data;
using CommonLib.Helpers;
using CommonLib.Validation;
using Xunit;

namespace CommonLib.Tests
{
    public class RulesTests
    {
        [Fact]
        public void RangeAndRegexRulesValidateValues()
        {
            var range = new ValidationRule { Name = "Weight", MessageTemplate = "weight out of range" };
            range.ValidatorType = ValidatorType.RangeValidator;
            // Bounds are given as strings; 500 passes and 501 fails, so the upper bound is
            // inclusive.
            range.LowerBound = "1";
            range.UpperBound = "500";

            Assert.True(range.Validate(500.0).IsValid);
            Assert.False(range.Validate(501.0).IsValid);

            var regex = new ValidationRule { Name = "Zip", MessageTemplate = "bad zip" };
            regex.ValidatorType = ValidatorType.RegexValidator;
            // Anchored at both ends: exactly five digits, nothing else.
            regex.RegexPattern = @"^\d{5}$";

            Assert.True(regex.Validate("12345").IsValid);
            Assert.False(regex.Validate("1234a").IsValid);
        }

        [Fact]
        public void AChildConditionThatFailsItsCheckIsNotLeftOnItsParent()
        {
            var lookup = new DataSet();
            DataTable rules = lookup.Tables.Add("l_validation_rule");
            // The columns are added in the order the rows below fill them; Rows.Add with fewer
            // values than columns fills the leading columns and leaves the rest null.
            foreach (string column in new[] { "validation_rule_code", "parent_validation_rule_code", "active_flag", "alert_type", "data_set_name", "data_table_name", "field_name",
                "validator_type", "match_type", "negated_flag", "ignore_nulls_flag", "intended_ui_action", "practice_code", "lower_bound", "lower_bound_unit", "upper_bound",
                "upper_bound_unit", "regex_pattern", "on_or_after_status_code", "message_template", "default_value", "expression", "expression_filter", "domain_members" })
            {
                rules.Columns.Add(column);
            }
            rules.Columns.Add("last_updated", typeof(DateTime));
            // Parent rule: last_name on c_patient must not be null.
            DataRow parent = rules.Rows.Add("LAST_NAME", null, "Y", "PreventSave", "Patient", "c_patient", "last_name", "NotNull");
            parent["message_template"] = "The last name is required.";
            // A child of LAST_NAME that names no field.
            DataRow child = rules.Rows.Add("LAST_NAME_IF", "LAST_NAME", "Y", "PreventSave", "Patient", "c_patient", null, "NotNull");
            child["message_template"] = "The condition has no field.";

            Validators validators = ValidationRowAdapter.BuildFromValidationLookup(lookup);

            // Only the parent comes back as a top-level validator, and the child that names no
            // field is not attached to it.
            ValidationRule lastName = Assert.Single(validators);
            Assert.Empty(lastName.ChildValidators);
        }

        static DataSet PreCertContracts()
        {
            var ds = new WCFClient.ServiceReference.PreCertContract();
            DataTable contract = ds.Tables["l_pre_cert_contract"];
            DataTable ruleset = ds.Tables["l_pre_cert_contract_ruleset"];
            // A contract row with 1 in its first column; the ruleset below refers to contract key
            // 1.
            contract.Rows.Add(1);
            DataRow rules = ruleset.NewRow();
            rules["pre_cert_contract_ruleset_key"] = 10;
            rules["pre_cert_contract_key"] = 1;
            rules["active_flag"] = "Y";
            // Ages from 18 up to but not including 65.
            rules["min_patient_age_in_years"] = 18;
            rules["less_than_age_in_years"] = 65;
            ruleset.Rows.Add(rules);
            // The carrier and modality links both point at ruleset key 10.
            ds.Tables["l_pre_cert_contract_x_carrier"].Rows.Add(10, "AETNA");
            ds.Tables["l_pre_cert_contract_x_modality_type"].Rows.Add(10, "MR");
            return ds;
        }

        [Fact]
        public void PreCertIsRequiredWhenCarrierModalityAndAgeMatch()
        {
            var helper = new PreCertContractHelper(PreCertContracts());

            // 64 lies inside the age band and 65 does not; the CT modality and the CIGNA carrier
            // have no ruleset, so nothing is required for them.
            Assert.True(helper.IsPreCertRequired(new PreCertCriteria { CarrierCode = "AETNA", ModalityTypeCode = "MR", PatientAge = 64 }));
            Assert.False(helper.IsPreCertRequired(new PreCertCriteria { CarrierCode = "AETNA", ModalityTypeCode = "MR", PatientAge = 65 }));
            Assert.False(helper.IsPreCertRequired(new PreCertCriteria { CarrierCode = "AETNA", ModalityTypeCode = "CT", PatientAge = 40 }));
            Assert.False(helper.IsPreCertRequired(new PreCertCriteria { CarrierCode = "CIGNA", ModalityTypeCode = "MR", PatientAge = 40 }));
            Assert.True(helper.DoesCarrierHaveRules("AETNA", null));
        }

        [Fact]
        public void EligibilityRequestsMatchAcrossTheWildcardServiceType()
        {
            // The carrier is compared without regard to case, and "*" in the service type field on
            // either side matches "4", but the third case shows it does not match "30".
            Assert.True(EligibilityHelper.IsSameRequestString("AETNA~~\t*\t~~123", "aetna~~\t4\t~~123"));
            Assert.True(EligibilityHelper.IsSameRequestString("AETNA~~\t4\t~~123", "AETNA~~\t*\t~~123"));
            Assert.False(EligibilityHelper.IsSameRequestString("AETNA~~\t*\t~~123", "AETNA~~\t30\t~~123"));
        }

        [Fact]
        public void RepeatedBillingCodesAreChargedAtTheAlternatePercentage()
        {
            var billing = new WCFClient.ServiceReference.BillingCode();
            DataTable codes = billing.Tables["l_billing_code"];
            DataRow code = codes.NewRow();
            code["billing_code"] = "70553";
            code["charge_for_each_unit_flag"] = "Y";
            codes.Rows.Add(code);
            var study = new WCFClient.ServiceReference.Study();
            DataTable certs = study.Tables["c_study_item_certification"];
            DataRow first = Cert(certs, 1, 3);
            DataRow second = Cert(certs, 2, 1);
            // Shared by both calls, so the second call sees what the first one billed.
            var billed = new Hashtable();

            // With 50 as the alternate percentage, 3 units at 200 give 400, one unit at full price
            // plus two at 100; the second certification for the same code is charged at 50%
            // throughout, 1 × 100.
            Assert.Equal(400m, PFRCommonHelper.GetTotalCostForCertDr(first, billing, null, 50, billed));
            Assert.Equal(100m, PFRCommonHelper.GetTotalCostForCertDr(second, billing, null, 50, billed));
        }

        /// <summary>
        /// Adds a certification row for code 70553 at 200 per unit, with the given study item and
        /// number of units.
        /// </summary>
        static DataRow Cert(DataTable aCerts, int aStudyItemKey, int aUnits)
        {
            DataRow wRow = aCerts.NewRow();
            wRow["study_item_key"] = aStudyItemKey;
            wRow["billing_code"] = "70553";
            wRow["cost"] = 200m;
            wRow["units"] = aUnits;
            aCerts.Rows.Add(wRow);
            return wRow;
        }
    }
}
