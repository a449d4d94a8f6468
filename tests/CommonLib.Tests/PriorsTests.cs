/*
 * Drives RelevanceHelper.CalculateRelevance on small in-memory worklists and checks the relevance
 * flag and score it writes back into each row. A worklist row carries room, start date, procedure
 * text, laterality and status; the room maps to a modality type through the modalities table, and
 * the lookup tables list the known modality types, body parts and lateralities. Rules and override
 * groups live in one DataSet, and Config is given an empty table before each calculation.
 */
using System;
using System.Data;
using CommonLib.Configuration;
using CommonLib.Relevance;
using Xunit;

// Config, the memory-stream pool and the flag table are static, so the test classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CommonLib.Tests
{
    public class PriorsTests
    {
        /// <summary>
        /// Each code is also its own description and every row is active.
        /// </summary>
        static DataTable Lookup(string name, string codeColumn, params string[] codes)
        {
            var table = new DataTable(name);
            table.Columns.Add(codeColumn);
            table.Columns.Add("description");
            table.Columns.Add("active_flag");
            foreach (string code in codes)
            {
                table.Rows.Add(code, code, "Y");
            }
            return table;
        }

        [Fact]
        public void PriorsOfTheSameModalityAndReadStatusAreRelevant()
        {
            var systemConfig = new DataTable();
            systemConfig.Columns.Add("system_config_code");
            systemConfig.Columns.Add("value");
            Config.Initialize(systemConfig);

            var worklist = new DataTable();
            worklist.Columns.Add("study_key", typeof(int));
            worklist.Columns.Add("room");
            worklist.Columns.Add("scheduled_start_date", typeof(DateTimeOffset));
            worklist.Columns.Add("procedures");
            worklist.Columns.Add("laterality");
            worklist.Columns.Add("status_code");
            // Study 1, scheduled now, is the current study, passed as 1 below; the other rows are
            // priors from a year ago.
            worklist.Rows.Add(1, "MR1", DateTimeOffset.Now, "MRI KNEE", "L", "Scheduled");
            // Same room, procedure and laterality, and signed: expected to be relevant.
            worklist.Rows.Add(2, "MR1", DateTimeOffset.Now.AddYears(-1), "MRI KNEE", "L", "Signed1");
            // Another modality and body part: expected not to be relevant.
            worklist.Rows.Add(3, "CT1", DateTimeOffset.Now.AddYears(-1), "CT HEAD", null, "Signed1");
            // Matches on everything but is cancelled, and is expected not to be relevant.
            worklist.Rows.Add(4, "MR1", DateTimeOffset.Now.AddYears(-1), "MRI KNEE", "L", "Cancelled");
            var modalities = new DataTable();
            modalities.Columns.Add("modality_code");
            modalities.Columns.Add("modality_type_code");
            modalities.Rows.Add("MR1", "MR");
            modalities.Rows.Add("CT1", "CT");
            var relevance = new DataSet();
            DataTable rules = relevance.Tables.Add("l_relevance");
            foreach (string column in new[] { "active_flag", "modality_type_code", "current_study_criteria", "matching_study_criteria", "acceptable_modalities" })
            {
                rules.Columns.Add(column);
            }
            // The override table shares the rules' DataSet; only the rules table is passed, so the
            // overrides are reachable only through rules.DataSet.
            DataTable overrides = relevance.Tables.Add("l_relevance_override");
            foreach (string column in new[] { "active_flag", "procedure_code_x", "procedure_code_y", "group_code" })
            {
                overrides.Columns.Add(column);
            }

            RelevanceHelper.CalculateRelevance(worklist, 1, Lookup("types", "modality_type_code", "MR", "CT"), Lookup("parts", "body_part_code", "KNEE", "HEAD"),
                modalities, Lookup("lat", "laterality_code", "L", "R"), rules);

            // Rows are read sorted by study_key, so the flags line up with studies 1 to 4 as Y, Y,
            // N, N.
            Assert.Equal(new[] { "Y", "Y", "N", "N" }, Array.ConvertAll(worklist.Select("", "study_key"), r => (string)r[RelevanceHelper.CCRelevanceFlag]));
            // The current study scores 100, and the matching MR prior scores above the CT one.
            Assert.Equal(100m, worklist.Rows[0][RelevanceHelper.CCRelevance]);
            Assert.True((decimal)worklist.Rows[1][RelevanceHelper.CCRelevance] > (decimal)worklist.Rows[2][RelevanceHelper.CCRelevance]);
        }

        /// <summary>
        /// An empty worklist with the columns the calculation reads.
        /// </summary>
        static DataTable Worklist()
        {
            var worklist = new DataTable();
            worklist.Columns.Add("study_key", typeof(int));
            worklist.Columns.Add("room");
            worklist.Columns.Add("scheduled_start_date", typeof(DateTimeOffset));
            worklist.Columns.Add("procedures");
            worklist.Columns.Add("laterality");
            worklist.Columns.Add("status_code");
            return worklist;
        }

        /// <summary>
        /// Arguments come in pairs, procedure code then group code, so groupRows must have an even
        /// length; each pair becomes one active override row with no second procedure code.
        /// </summary>
        static DataTable RelevanceRules(params string[] groupRows)
        {
            var relevance = new DataSet();
            DataTable rules = relevance.Tables.Add("l_relevance");
            foreach (string column in new[] { "active_flag", "modality_type_code", "current_study_criteria", "matching_study_criteria", "acceptable_modalities" })
            {
                rules.Columns.Add(column);
            }
            DataTable overrides = relevance.Tables.Add("l_relevance_override");
            foreach (string column in new[] { "active_flag", "procedure_code_x", "procedure_code_y", "group_code" })
            {
                overrides.Columns.Add(column);
            }
            for (int i = 0; i < groupRows.Length; i += 2)
            {
                overrides.Rows.Add("Y", groupRows[i], null, groupRows[i + 1]);
            }
            // Only the rules table is returned; its DataSet carries the overrides.
            return rules;
        }

        /// <summary>
        /// Gives Config an empty table, maps rooms MR1 and CT1 to MR and CT, and runs the
        /// calculation with study key 1 as the current study.
        /// </summary>
        static void CalculateRelevance(DataTable aWorklist, DataTable aRules)
        {
            var systemConfig = new DataTable();
            systemConfig.Columns.Add("system_config_code");
            systemConfig.Columns.Add("value");
            Config.Initialize(systemConfig);
            var modalities = new DataTable();
            modalities.Columns.Add("modality_code");
            modalities.Columns.Add("modality_type_code");
            modalities.Rows.Add("MR1", "MR");
            modalities.Rows.Add("CT1", "CT");

            RelevanceHelper.CalculateRelevance(aWorklist, 1, Lookup("types", "modality_type_code", "MR", "CT"), Lookup("parts", "body_part_code", "KNEE", "HEAD"),
                modalities, Lookup("lat", "laterality_code", "L", "R"), aRules);
        }

        [Fact]
        public void APriorInARoomMissingFromTheModalityTableLeavesTheOthersScored()
        {
            DataTable worklist = Worklist();
            worklist.Rows.Add(1, "MR1", DateTimeOffset.Now, "MRI KNEE", "L", "Scheduled");
            worklist.Rows.Add(2, "MR1", DateTimeOffset.Now.AddYears(-1), "MRI KNEE", "L", "Signed1");
            // Room XR9 has no modality row; the test only requires the other two rows to still be
            // flagged.
            worklist.Rows.Add(3, "XR9", DateTimeOffset.Now.AddYears(-1), "XR CHEST", null, "Signed1");

            CalculateRelevance(worklist, RelevanceRules());

            Assert.Equal("Y", worklist.Rows[0][RelevanceHelper.CCRelevanceFlag]);
            Assert.Equal("Y", worklist.Rows[1][RelevanceHelper.CCRelevanceFlag]);
        }

        [Fact]
        public void ProcedureCodesOfOneOverrideGroupAreRelevant()
        {
            DataTable worklist = Worklist();
            worklist.Rows.Add(1, "MR1", DateTimeOffset.Now, "MRI KNEE [MRKN]", "L", "Scheduled");
            worklist.Rows.Add(2, "CT1", DateTimeOffset.Now.AddYears(-1), "CT KNEE [CTKN]", "L", "Signed1");

            // Both procedure texts are put in group KNEE, so the CT prior counts as relevant to
            // the MR current study despite its other modality.
            CalculateRelevance(worklist, RelevanceRules("MRI KNEE [MRKN]", "KNEE", "CT KNEE [CTKN]", "KNEE"));

            Assert.Equal("Y", worklist.Rows[1][RelevanceHelper.CCRelevanceFlag]);
        }
    }
}
