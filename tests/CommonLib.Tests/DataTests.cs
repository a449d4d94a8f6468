/*
 * Unit tests for CommonLib helpers that work on in-memory DataTables and DataSets. They cover
 * change-aware value setting, PACS text and XML replies, status names, flag letters, button event
 * binding, the procedure picker tree, row-to-model copying, and eligibility warning and request
 * building. Most tests build, through the Table helper, only the tables and columns the helper
 * under test reads. Tests that attach to static events or auth hooks detach in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CommonLib.FlagValues;
using CommonLib.Helpers;
using Xunit;

namespace CommonLib.Tests
{
    public class DataTests
    {
        [Fact]
        public void SetValueWritesOnlyRealChanges()
        {
            var table = new DataTable("c_order");
            table.Columns.Add("status_code");
            DataRow row = table.Rows.Add("Scheduled");
            // AcceptChanges sets the baseline to Unchanged, so the row state shows whether
            // SetValue wrote anything.
            table.AcceptChanges();

            // Writing the same value returns false and leaves the row Unchanged, while a different
            // value returns true and marks it Modified.
            Assert.False(DataSetHelper.SetValue(row, "status_code", "Scheduled"));
            Assert.Equal(DataRowState.Unchanged, row.RowState);
            Assert.True(DataSetHelper.SetValue(row, "status_code", "Arrived"));
            Assert.Equal(DataRowState.Modified, row.RowState);
        }

        [Fact]
        public void PacsTextReplyBecomesRowsResultAndError()
        {
            // The test expects the leading comment line to be skipped, #RESULT: to become Item1
            // and #ERROR: Item3, and each tab-separated line to fill the named columns in order.
            string reply = "# study list\n1.2.3\tCT\n1.2.4\tMR\n#RESULT: OK\n#ERROR: none\n";

            var parsed = PACSHelper.InterpretPACSResponse(reply, "studies", "uid", "modality");

            Assert.Equal("OK", parsed.Item1);
            DataTable studies = parsed.Item2.Tables["studies"];
            Assert.Equal(2, studies.Rows.Count);
            Assert.Equal("MR", studies.Rows[1]["modality"]);
            Assert.Equal("none", parsed.Item3);
        }

        [Fact]
        public void PacsXmlReplyKeepsSeriesWithImages()
        {
            string reply = "<reply><study><uid>1.2</uid><series><uid>1.2.1</uid><modality>CT</modality><objects><image/></objects></series>"
                + "<series><uid>1.2.2</uid><modality>SR</modality><objects/></series></study></reply>";

            // The test expects the study uid to be copied into each series row as study_uid, and
            // the SR series with an empty objects element to be dropped, leaving one row.
            var parsed = PACSHelper.InterpretPACSResponse(reply, "series", "study_uid", "uid", "modality");

            Assert.Equal("OK", parsed.Item1);
            DataTable series = parsed.Item2.Tables["series"];
            Assert.Equal(1, series.Rows.Count);
            Assert.Equal("1.2", series.Rows[0]["study_uid"]);
            Assert.Equal("1.2.1", series.Rows[0]["uid"]);
        }

        [Fact]
        public void StatusCodesTranslateAndParse()
        {
            var table = new DataTable();
            table.Columns.Add("status_code");
            DataRow row = table.Rows.Add("ExamDone");

            // The lookup ignores case, and an unknown name comes back unchanged.
            Assert.Equal(Localization.Lang.ExamDone, StatusTypes.StringConversion("examdone"));
            Assert.Equal("NotAStatus", StatusTypes.StringConversion("NotAStatus"));
            // GetRowStatus parses status_code into the requested enum type; DayOfWeek serves here
            // as a known enum.
            Assert.Equal(DayOfWeek.Monday, StatusTypes.GetRowStatus<DayOfWeek>(table.Rows.Add("Monday")));
            Assert.Equal("ExamDone", StatusTypes.GetRowStatusString(row));
        }

        [Fact]
        public void FlagsRegisterOnlyAuthorisedNamesAndParseLetters()
        {
            // The handler refuses only Flag.Allergy, so InitFlags registers every other flag. It
            // is removed in finally because AuthRequest is static.
            MainApp.WLFlags.FlageValues.AuthRequestHandler grant = right => right != "Flag.Allergy";
            MainApp.WLFlags.FlageValues.FlagValuesBase.AuthRequest += grant;
            try
            {
                FlagValue.InitFlags();
            }
            finally
            {
                MainApp.WLFlags.FlageValues.FlagValuesBase.AuthRequest -= grant;
            }

            // Spaces are dropped and the letters come back as "su", while 'r' gets an empty
            // display name.
            var flags = (FlagValue)FlagValue.FromString(" us r");

            Assert.Equal("su", flags.ToString());
            Assert.Equal(FlagValue.FlagMarkAsRead, flags.GetDisplayName('u'));
            Assert.Equal("", flags.GetDisplayName('r'));
            Assert.Equal('s', flags.GetStorageKey(FlagValue.FlagExamStat));
            Assert.Equal("IE_Approved", flags.GetImageName('1'));
            Assert.Equal("flag_Pre_Auth", flags.GetImageName('a'));
            Assert.Contains("Flag.STATExam", FlagValue.GetListOfFlagAccessStrings());
            Assert.DoesNotContain("Flag.Allergy", FlagValue.GetListOfFlagAccessStrings());
        }

        [Fact]
        public void ConfiguredButtonNamesBindToTheEventHubs()
        {
            int raised = 0;
            InputDeviceInvocableEventHandler onFront = () => raised++;
            ApplicationEvents.BringRisToFront += onFront;
            try
            {
                // AssignButtonEvents returns a delegate to invoke. The unknown name still returns
                // one that can be called without raising anything, so raised ends at 1.
                InputDeviceInvocableEvents.AssignButtonEvents("SendBringRisToFrontEvent")();
                InputDeviceInvocableEvents.AssignButtonEvents("NoSuchEvent")();
            }
            finally
            {
                ApplicationEvents.BringRisToFront -= onFront;
            }

            Assert.Equal(1, raised);
            Assert.Equal("Next section or field", InputDeviceInvocableEvents.TranslateEventToFormatedString("SendNextSectionOrFieldEvent"));
        }

        [Fact]
        public void XkeysEventWithoutASubscriberIsIgnored()
        {
            // Sending before anyone subscribes must not throw.
            XkeysEvents.SendReportBIRADEvent("4");

            string received = null;
            xKeysInvocableEventHandler onBirad = aParam => received = aParam;
            XkeysEvents.setReportBIRAD += onBirad;
            try
            {
                XkeysEvents.SendReportBIRADEvent("4");
            }
            finally
            {
                XkeysEvents.setReportBIRAD -= onBirad;
            }

            Assert.Equal("4", received);
        }

        /// <summary>
        /// Adds a table with the given columns. A trailing '#' makes an int column and is trimmed,
        /// so "display_order#" becomes the int column display_order.
        /// </summary>
        static DataTable Table(DataSet ds, string name, params string[] columns)
        {
            DataTable t = ds.Tables.Add(name);
            foreach (string c in columns)
            {
                t.Columns.Add(c.TrimEnd('#'), c.EndsWith("#") ? typeof(int) : typeof(string));
            }
            return t;
        }

        [Fact]
        public void ProcedurePickerTreeGroupsCodesUnderFilterValues()
        {
            var picker = new DataSet();
            DataTable meta = Table(picker, "l_procedure_picker_metadata", "procedure_picker_group_code", "procedure_code", "procedure_plan_code", "procedure_picker_filter_value_key#", "procedure_picker_filter_type_code");
            DataTable values = Table(picker, "l_procedure_picker_filter_value", "procedure_picker_filter_value_key#", "procedure_picker_filter_value", "display_order#", "active_flag", "laterality_code", "body_part_code", "call_us_flag");
            DataTable types = Table(picker, "l_procedure_picker_filter_type", "procedure_picker_filter_type_code", "description", "active_flag", "display_order#", "header_text", "rp_header_text");
            Table(picker, "l_procedure_picker_guided_text_entry", "procedure_picker_group_code", "prerequisite_filter_values", "procedure_picker_guided_text_key#");
            Table(picker, "l_procedure_picker_guided_text", "procedure_picker_guided_text_key#", "text", "description");
            Table(picker, "l_procedure_picker_Extended_Properties", "procedure_picker_group_code", "prerequisite_filter_values", "extended_properties");
            types.Rows.Add("BODY", "Body part", "Y", 1, null, null);
            values.Rows.Add(1, "Head", 1, "Y", null, null, "N");
            values.Rows.Add(2, "Knee", 2, "Y", null, null, "N");
            // Both codes belong to group RP-Default, under filter values 1 (Head) and 2 (Knee) of
            // type BODY; 99999 has no metadata row.
            meta.Rows.Add("RP-Default", "70551", null, 1, "BODY");
            meta.Rows.Add("RP-Default", "73721", null, 2, "BODY");
            var codes = new DataSet();
            DataTable code = Table(codes, "l_procedure_code", "procedure_code", "description", "active_flag");
            Table(codes, "l_procedure_x_general_description", "procedure_code", "practice_code", "procedure_x_general_description_key#", "procedure_picker_group_code", "procedure_general_description_code");
            code.Rows.Add("70551", "MRI brain", "Y");
            code.Rows.Add("73721", "MRI knee", "N");
            code.Rows.Add("99999", "Not on the picker", "Y");
            var plans = new DataSet();
            Table(plans, "l_procedure_plan", "procedure_plan_code", "description", "active_flag");
            Table(plans, "l_procedure_plan_item", "procedure_plan_code", "procedure_code", "site_code");
            var helper = new ProcedurePickerHelper { mProcedurePickerDS = picker, mProcedureCodeDS = codes, mProcedurePlanDS = plans };

            rTreeNode root = helper.BuildProcedurePickerTree("PR1", "", true);

            // Root children are the filter values in display order. Each holds its procedure code
            // as a child shown as code and description, with the inactive 73721 marked.
            Assert.Equal(new[] { "Head", "Knee" }, root.Nodes.ConvertAll(n => n.data.DisplayText));
            rTreeNode brain = root.Nodes[0].Nodes[0];
            Assert.Equal("70551", brain.data.ProcedureCode);
            Assert.Equal("70551 - MRI brain", brain.data.DisplayText);
            Assert.Same(root.Nodes[0], brain.parent);
            Assert.Equal("73721 - MRI knee [inactive]", root.Nodes[1].Nodes[0].data.DisplayText);
        }

        class VisitModel
        {
            /// <summary>
            /// DataColumnName maps visit_key onto the nullable property that GetModelFromDataRow
            /// fills.
            /// </summary>
            [CommonLib.Locations.Attributes.DataColumnName("visit_key")]
            public int? VisitKey { get; set; }
        }

        [Fact]
        public void RowCopiesIntoNullableProperties()
        {
            var table = new DataTable("c_visit");
            table.Columns.Add("visit_key", typeof(int));

            Assert.Equal(7, CommonLib.Locations.Helpers.DataRowCopier.GetModelFromDataRow<VisitModel>(table.Rows.Add(7)).VisitKey);
        }

        [Fact]
        public void EligibilityWarningTableKeepsQuotedCommasAndTakesAMissingRawResult()
        {
            var requests = new DataTable("c_eligibility_request");
            foreach (string wColumn in new[] { "eligibility_request_key", "carrier_code", "requesting_site_code", "requesting_practice_code", "carrier_sequence_id", "primary_carrier_code", "secondary_carrier_code", "front_of_card", "back_of_card" })
                requests.Columns.Add(wColumn);
            requests.Rows.Add("1", "BC", "S1", "P1", "1", "BC", "", "", "");
            requests.Rows.Add("2", "BC", "S1", "P1", "1", "BC", "", "", "");
            var responses = new DataTable("c_eligibility_response");
            responses.Columns.Add("eligibility_request_key", typeof(int));
            responses.Columns.Add("result_before_special_conditions");
            responses.Columns.Add("raw_result");
            responses.Columns.Add("member_id");
            responses.Columns.Add("patient_birth_date", typeof(DateTime));
            // Row 1 has commas inside quoted JSON strings, which must stay whole in PlanName and
            // Group. Row 2 has no raw_result, and the test expects it to still produce a warning
            // row.
            responses.Rows.Add(1, null, "{\"plan\":{\"plan_name\":\"Gold, Plus\",\"group_name\":\"Acme, Inc\"}}", "M1", null);
            responses.Rows.Add(2, "{\"plan\":{\"plan_name\":\"Silver\"}}", null, "M2", null);

            DataTable wWarnings = EligibilityResultConverter.GetSQLTableForWarningString(requests, responses);

            Assert.Equal(2, wWarnings.Rows.Count);
            Assert.Equal("Gold, Plus", wWarnings.Rows[0]["PlanName"]);
            Assert.Equal("Acme, Inc", wWarnings.Rows[0]["Group"]);
            Assert.Equal("M2", wWarnings.Rows[1]["MemberId"]);
        }

        [Fact]
        public void EligibilityRequestIsBuiltWhenTheScheduledModalityHasNoSite()
        {
            var study = new DataSet("Study");
            Table(study, "c_study", "study_key#", "status_code", "scheduled_modality_code").Rows.Add(1, "Scheduled", "CT9");
            Table(study, "c_study_item", "study_item_key#", "study_key#", "active_flag", "procedure_code").Rows.Add(11, 1, "Y", "CTABD");
            Table(study, "c_study_item_certification", "study_item_key#", "active_flag", "billing_code").Rows.Add(11, "Y", "74160");
            var visit = new DataSet("Visit");
            Table(visit, "c_visit", "visit_key#", "root_eligibility_request_key#").Rows.Add(4, null);
            DataRow visitIns = Table(visit, "c_visit_x_patient_insurance", "visit_key#", "patient_insurance_key#", "sequence_id#").Rows.Add(4, 35, 1);
            var patient = new DataSet("Patient");
            Table(patient, "c_patient", "patient_key#", "first_name", "last_name", "birth_date", "gender_code").Rows.Add(3, "Ana", "Rivera", null, "F");
            DataRow ins = Table(patient, "c_patient_insurance", "patient_insurance_key#", "patient_key#", "carrier_code", "subscriber_relation_code", "subscriber_birth_date", "subscriber_gender_code", "subscriber_first_name", "subscriber_last_name", "policy_number")
                .Rows.Add(35, 3, "BC", "SELF", null, null, "Ana", "Rivera", "X1");
            var lookups = new DataSet();
            Table(lookups, "l_eligible_config", "active_flag", "practice_code", "site_code", "carrier_code", "processing_engine", "group_npi").Rows.Add("Y", "RAD", null, null, "Eligible", "123");
            Table(lookups, "l_carrier", "carrier_code", "eligibility_payer_id", "availity_payer_id").Rows.Add("BC", "00590", null);
            Table(lookups, "l_eligible_payer", "eligible_payer_id", "billing_code_level_eligibility_flag");
            Table(lookups, "l_insurance_service_type_rule", "insurance_service_type_rule_key#", "active_flag", "display_order#");
            Table(lookups, "l_procedure_code", "procedure_code", "insurance_service_type_code").Rows.Add("CTABD", "4");
            // The modality CT9 has an empty site_code and MAIN is passed as the site, while the
            // config row names practice RAD with no site or carrier.
            Table(lookups, "l_modality", "modality_code", "modality_type_code", "site_code").Rows.Add("CT9", "CT", "");
            Table(lookups, "l_insurance_service_type", "insurance_service_type_code", "display_order#").Rows.Add("4", 3);
            Table(lookups, "l_site", "site_code", "practice_code").Rows.Add("MAIN", "RAD");
            Table(lookups, "l_patient_relation", "patient_relation_code", "lastname_same_as_patient_flag", "firstname_same_as_patient_flag");
            // One lookup DataSet serves as every helper source, since each source needs only its
            // own tables.
            var helper = new EligibilityHelper { mEligibilityConfigDS = lookups, mCarrierDS = lookups, mEligiblePayers = lookups, mInsuranceServiceTypeRulesDS = lookups, mProcedureCodeDS = lookups, mModalityDS = lookups, mModalityTypeDS = lookups, mInsuranceServiceTypeDS = lookups, mOrganizationDS = lookups, mPatientRelationDS = lookups };
            var requests = new WCFClient.ServiceReference.EligibilityRequest();

            helper.PopulateEligiblityRequest(requests, new DataSetList(new[] { study, visit, patient }), ins, visitIns, "", "RAD", "MAIN");

            var request = Assert.Single(requests.c_eligibility_request);
            Assert.Equal("RAD", request.requesting_practice_code);
            // The expected service type is the insurance_service_type_code of procedure CTABD.
            Assert.Equal("4", request.insurance_service_type_code);
        }
    }
}
