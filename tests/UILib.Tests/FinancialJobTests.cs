/*
 * Each test builds typed data set rows in memory, sets the configuration values it needs and
 * restores them in finally, then asks AUCHelper, PFRHelper or IVTHelper for a decision and checks
 * it. The class joins the RisServer collection and shares its fixture, which the self-pay test
 * uses to add the carrier row the insurance helper looks up. Config is initialized from an empty
 * two-column system_config table before each test.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using CommonLib.Configuration;
using MainApp.Content.Registration.Insurance;
using UILib.Helpers;
using WCFClient.ServiceReference;
using Xunit;

namespace UILib.Tests
{
    /// <summary>
    /// Appropriate-use (AUC) stops, insurance verification and the financial overrides of a visit's insurance, over the
    /// server's lookups.
    /// </summary>
    [Collection("RisServer")]
    public class FinancialJobTests
    {
        private readonly RisServerFixture mServer;

        /// <summary>
        /// xUnit builds a new instance for every test, so this configuration reset runs before each
        /// one.
        /// </summary>
        public FinancialJobTests(RisServerFixture aServer)
        {
            mServer = aServer;
            var systemConfig = new DataTable();
            systemConfig.Columns.Add("system_config_code");
            systemConfig.Columns.Add("value");
            Config.Initialize(systemConfig);
        }

        [Fact]
        public void AucStopsAStudyMovingPastTheConfiguredStatusUntilItsAucIsFinal()
        {
            // Started is the status a study may not pass while its AUC is not final; it is reset
            // to an empty value in finally so the setting does not leak into other tests.
            Config.AUCRequiredStatus.CurrentValue = "Started";
            try
            {
                var study = new Study();
                var s = study.c_study.Newc_studyRow();
                s["study_key"] = 1;
                s["order_key"] = 1;
                s["status_code"] = "Arrived";
                s["scheduled_modality_code"] = "RFSCT";
                s["scheduled_start_date"] = System.DateTimeOffset.Now;
                s["auc_status_code"] = "PENDING";
                study.c_study.Rows.Add(s);
                var container = new StudyContainer { study = study };

                Assert.Equal("Started", Config.AUCRequiredStatus.CurrentValue);
                Assert.True(AUCHelper.ReasonForStudyEnabledForSite(s));
                Study.c_studyRow hit = null;
                // The ref overload also reports the study row that caused the stop, which must be
                // the very row s added above.
                Assert.True(AUCHelper.ShouldStopForAUC(container, "ExamDone", ref hit));
                Assert.Same(s, hit);
                // Moving only to Scheduled is not expected to stop the study.
                Assert.False(AUCHelper.ShouldStopForAUC(container, "Scheduled"));
                // Once the AUC status changes from PENDING to ADHERES, the same move to ExamDone
                // no longer stops.
                s["auc_status_code"] = "ADHERES";
                Assert.False(AUCHelper.ShouldStopForAUC(container, "ExamDone"));
            }
            finally
            {
                Config.AUCRequiredStatus.CurrentValue = "";
            }
        }

        [Fact]
        public void OverrideComesFromTheChosenSourceOrTheNextOneWhenThatIsIgnored()
        {
            var visit = new Visit();
            var group = visit.c_financial_group.Newc_financial_groupRow();
            group["financial_group_key"] = 5;
            // The group names Eligible as its co-pay source, so the plain lookup returns the
            // Eligible row's 40, while the non-eligible lookup passes over that row and returns
            // the Manual row's 25.
            group["co_pay_override_source_code"] = "Eligible";
            visit.c_financial_group.Rows.Add(group);
            foreach (var o in new[] { new object[] { "Eligible", 40m }, new object[] { "Manual", 25m } })
            {
                var row = visit.c_financial_group_override.NewRow();
                row["financial_group_key"] = 5;
                row["source_code"] = o[0];
                row["co_pay"] = o[1];
                visit.c_financial_group_override.Rows.Add(row);
            }

            Assert.Equal(40m, PFRHelper.GetOverrideValueDec(group, "co_pay"));
            Assert.Equal(25m, PFRHelper.GetNonEligibleOverrideValueDec(group, "co_pay"));
            // A co-pay is formatted as currency in the current culture.
            Assert.Equal(25m.ToString("C", CultureInfo.CurrentCulture), PFRHelper.OverrideToString("co_pay", 25m));
            // A co-insurance is kept as a whole percent.
            Assert.Equal(0.2m.ToString("P", CultureInfo.CurrentCulture), PFRHelper.OverrideToString("co_insurance", 20m));
        }

        [Fact]
        public void CoInsuranceAmountChoicesUseTheCoInsuranceSourceAndDefaultFlags()
        {
            var visit = new Visit();
            var group = visit.c_financial_group.Newc_financial_groupRow();
            group["financial_group_key"] = 6;
            group["co_insurance_override_source_code"] = "Eligible";
            visit.c_financial_group.Rows.Add(group);
            var row = visit.c_financial_group_override.NewRow();
            row["financial_group_key"] = 6;
            row["source_code"] = "Eligible";
            row["co_insurance_amount"] = 50m;
            row["use_co_insurance_as_default_flag"] = "Y";
            visit.c_financial_group_override.Rows.Add(row);

            // For co_insurance_amount the Eligible choice is shown as currency, marked
            // user_selected because the group's co-insurance source is Eligible, and marked
            // use_as_default from the row's use_co_insurance_as_default_flag of Y.
            DataView choices = PFRHelper.GetOverrideDropDownValues(group, null, "co_insurance_amount");

            DataRowView eligible = choices.Cast<DataRowView>().Single(r => (string)r["source"] == "Eligible");
            Assert.Equal(50m.ToString("C", CultureInfo.CurrentCulture), eligible["value"]);
            Assert.True((bool)eligible["user_selected"]);
            Assert.True((bool)eligible["use_as_default"]);
        }

        [Fact]
        public void SelfPayVisitIsPutOnTheInsuranceVerificationWorklist()
        {
            // Adds through the shared fixture an active self-pay carrier SELFPAY1 whose
            // allow_no_payment_due_to_cpt_flag is N.
            mServer.AddRow("Carrier", "l_carrier", "carrier_code", "SELFPAY1", "active_flag", "Y", "self_pay_flag", "Y", "allow_no_payment_due_to_cpt_flag", "N");
            var patient = new Patient();
            var ins = patient.c_patient_insurance.NewRow();
            ins["patient_insurance_key"] = 1;
            ins["patient_key"] = 1;
            ins["carrier_code"] = "SELFPAY1";
            ins["active_flag"] = "Y";
            patient.c_patient_insurance.Rows.Add(ins);
            var visit = new Visit();
            var v = visit.c_visit.NewRow();
            v["visit_key"] = 1;
            v["patient_key"] = 1;
            visit.c_visit.Rows.Add(v);
            var vi = visit.c_visit_x_patient_insurance.NewRow();
            vi["visit_key"] = 1;
            vi["patient_insurance_key"] = 1;
            vi["sequence_id"] = 1;
            visit.c_visit_x_patient_insurance.Rows.Add(vi);
            // The patient's active SELFPAY1 insurance is linked to visit 1 as sequence 1 through
            // c_visit_x_patient_insurance; the study and order data sets are left empty.
            var container = new StudyContainer { patient = patient, visit = visit, study = new Study(), order = new Order() };
            // The current value is kept and put back in finally so the forced true does not reach
            // later tests in the collection.
            bool saved = Config.SelfPayAppearOnIVTWL.CurrentValue;
            Config.SelfPayAppearOnIVTWL.CurrentValue = true;
            try
            {
                IVTHelper.SetInsuranceVerificationRequired(container);
            }
            finally
            {
                Config.SelfPayAppearOnIVTWL.CurrentValue = saved;
            }

            // With self-pay set to appear on the worklist, the visit row itself is marked as
            // needing verification and intervention.
            Assert.Equal("Required", v["insurance_verification_status"]);
            Assert.Equal("Y", v["ivt_intervention_required_flag"]);
        }
    }
}
