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
            range.LowerBound = "1";
            range.UpperBound = "500";

            Assert.True(range.Validate(500.0).IsValid);
            Assert.False(range.Validate(501.0).IsValid);

            var regex = new ValidationRule { Name = "Zip", MessageTemplate = "bad zip" };
            regex.ValidatorType = ValidatorType.RegexValidator;
            regex.RegexPattern = @"^\d{5}$";

            Assert.True(regex.Validate("12345").IsValid);
            Assert.False(regex.Validate("1234a").IsValid);
        }

        static DataSet PreCertContracts()
        {
            var ds = new DataSet();
            DataTable contract = ds.Tables.Add("l_pre_cert_contract");
            contract.Columns.Add("pre_cert_contract_key", typeof(int));
            DataTable ruleset = ds.Tables.Add("l_pre_cert_contract_ruleset");
            ruleset.Columns.Add("pre_cert_contract_ruleset_key", typeof(int));
            ruleset.Columns.Add("pre_cert_contract_key", typeof(int));
            ruleset.Columns.Add("active_flag");
            ruleset.Columns.Add("min_patient_age_in_years", typeof(int));
            ruleset.Columns.Add("less_than_age_in_years", typeof(int));
            ds.Relations.Add("FK_l_pre_cert_contract_ruleset_l_pre_cert_contract", contract.Columns[0], ruleset.Columns[1]);
            foreach (var link in new[] {
                new[] { "l_pre_cert_contract_x_practice", "practice_code", "FK_l_pre_cert_contract_x_practice_code_l_pre_cert_contract_ruleset" },
                new[] { "l_pre_cert_contract_x_carrier", "carrier_code", "FK_l_pre_cert_contract_x_carrier_code_l_pre_cert_contract_ruleset" },
                new[] { "l_pre_cert_contract_x_modality_type", "modality_type_code", "FK_l_pre_cert_contract_x_modality_type_code_l_pre_cert_contract_ruleset" },
                new[] { "l_pre_cert_contract_x_billing_code", "billing_code", "FK_l_pre_cert_contract_x_billing_code_l_pre_cert_contract_ruleset" },
                new[] { "l_pre_cert_contract_x_carrier_type", "carrier_type_code", "FK_l_pre_cert_contract_x_carrier_type_l_pre_cert_contract_ruleset" },
                new[] { "l_pre_cert_contract_x_billing_modality_type", "billing_modality_type_code", "FK_l_pre_cert_contract_x_billing_modality_type_l_pre_cert_contract_ruleset" } })
            {
                DataTable t = ds.Tables.Add(link[0]);
                t.Columns.Add("pre_cert_contract_ruleset_key", typeof(int));
                t.Columns.Add(link[1]);
                t.PrimaryKey = new[] { t.Columns[0], t.Columns[1] };
                ds.Relations.Add(link[2], ruleset.Columns[0], t.Columns[0]);
            }
            contract.Rows.Add(1);
            ruleset.Rows.Add(10, 1, "Y", 18, 65);
            ds.Tables["l_pre_cert_contract_x_carrier"].Rows.Add(10, "AETNA");
            ds.Tables["l_pre_cert_contract_x_modality_type"].Rows.Add(10, "MR");
            return ds;
        }

        [Fact]
        public void PreCertIsRequiredWhenCarrierModalityAndAgeMatch()
        {
            var helper = new PreCertContractHelper(PreCertContracts());

            Assert.True(helper.IsPreCertRequired(new PreCertCriteria { CarrierCode = "AETNA", ModalityTypeCode = "MR", PatientAge = 64 }));
            Assert.False(helper.IsPreCertRequired(new PreCertCriteria { CarrierCode = "AETNA", ModalityTypeCode = "MR", PatientAge = 65 }));
            Assert.False(helper.IsPreCertRequired(new PreCertCriteria { CarrierCode = "AETNA", ModalityTypeCode = "CT", PatientAge = 40 }));
            Assert.False(helper.IsPreCertRequired(new PreCertCriteria { CarrierCode = "CIGNA", ModalityTypeCode = "MR", PatientAge = 40 }));
            Assert.True(helper.DoesCarrierHaveRules("AETNA", null));
        }

        [Fact]
        public void EligibilityRequestsMatchAcrossTheWildcardServiceType()
        {
            Assert.True(EligibilityHelper.IsSameRequestString("AETNA~~\t*\t~~123", "aetna~~\t4\t~~123"));
            Assert.True(EligibilityHelper.IsSameRequestString("AETNA~~\t4\t~~123", "AETNA~~\t*\t~~123"));
            Assert.False(EligibilityHelper.IsSameRequestString("AETNA~~\t*\t~~123", "AETNA~~\t30\t~~123"));
        }

        [Fact]
        public void RepeatedBillingCodesAreChargedAtTheAlternatePercentage()
        {
            var billing = new DataSet();
            DataTable codes = billing.Tables.Add("l_billing_code");
            codes.Columns.Add("billing_code");
            codes.Columns.Add("charge_for_each_unit_flag");
            codes.Rows.Add("70553", "Y");
            var study = new DataSet();
            DataTable certs = study.Tables.Add("c_study_item_certification");
            certs.Columns.Add("study_item_key", typeof(int));
            certs.Columns.Add("billing_code");
            certs.Columns.Add("cost", typeof(decimal));
            certs.Columns.Add("units", typeof(int));
            DataRow first = certs.Rows.Add(1, "70553", 200m, 3);
            DataRow second = certs.Rows.Add(2, "70553", 200m, 1);
            var billed = new Hashtable();

            Assert.Equal(400m, PFRCommonHelper.GetTotalCostForCertDr(first, billing, null, 50, billed));
            Assert.Equal(100m, PFRCommonHelper.GetTotalCostForCertDr(second, billing, null, 50, billed));
        }
    }
}
