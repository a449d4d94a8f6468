/*
 * Exercises CommonLib.Configuration settings against in-memory DataTables. Per-user settings read
 * and write rows of a table shaped like l_user_config. A bool setting's stored text is parsed only
 * when it is read. Paragraph settings are filled from a table of codes and values through the
 * static ConfigParagraph. Date defaults are checked under a foreign culture. Each user-setting
 * test builds its own table.
 */
using System;
using System.Data;
using CommonLib.Configuration;
using Xunit;

namespace CommonLib.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// Empty table with the code, value and user_key columns that the user-setting getters and
        /// setters take. With no rows, GetNotificationTimeout gives its default of 5.
        /// </summary>
        static DataTable UserConfigTable()
        {
            DataTable table = new DataTable("l_user_config");
            table.Columns.Add("code", typeof(string));
            table.Columns.Add("value", typeof(string));
            table.Columns.Add("user_key", typeof(int));
            return table;
        }

        [Fact]
        public void UserSettingFallsBackToItsDefaultAndReadsBackWhatWasSet()
        {
            DataTable table = UserConfigTable();

            Assert.Equal(5, ((AConfigSettingInt)Config.GetNotificationTimeout(table, 7)).CurrentValue);

            Config.SetNotificationTimeout(table, 7, "30");
            // Copies user 7's stored value to user 8, so both read 30 below. Read through
            // ConfigSettingBase, the same setting gives the text "30".
            Config.CloneNotificationTimeout(table, 7, 8);

            Assert.Equal(30, ((AConfigSettingInt)Config.GetNotificationTimeout(table, 7)).CurrentValue);
            Assert.Equal(30, Config.GetNotificationTimeout(table, 8).CurrentValue);
            Assert.Equal("30", ((ConfigSettingBase)Config.GetNotificationTimeout(table, 8)).CurrentValue);
        }

        [Fact]
        public void BoolSettingTakesYesNoAndTrueFalseOnly()
        {
            DataTable table = UserConfigTable();

            Config.SetBeepOnRecordStop(table, 1, "y");
            Assert.True(Config.GetBeepOnRecordStop(table, 1).CurrentValue);
            Config.SetBeepOnRecordStop(table, 1, "FALSE");
            Assert.False(Config.GetBeepOnRecordStop(table, 1).CurrentValue);
            Config.SetBeepOnRecordStop(table, 1, "maybe");
            // The bad text is stored without error and fails only when CurrentValue parses it.
            // Assert.Throws<Exception> passes only for that exact type, not a subclass.
            Assert.Throws<Exception>(() => Config.GetBeepOnRecordStop(table, 1).CurrentValue);
        }

        [Fact]
        public void ParagraphSettingsAreFoundByNamespaceAndFilledByCode()
        {
            DataTable table = new DataTable();
            table.Columns.Add("paragraph_config_code");
            table.Columns.Add("value");
            table.Rows.Add("PPCPTCodeText", "Procedure Code");
            // A code that matches no paragraph setting must be skipped without error.
            // UnderUMReview, absent from the table, keeps its default text.
            table.Rows.Add("NoSuchParagraph", "ignored");

            ConfigParagraph.InitializeParagraph(table);

            Assert.Equal("Procedure Code", ConfigParagraph.PPCPTCodeText.CurrentValue);
            Assert.Equal("Under utilization management review", ConfigParagraph.UnderUMReview.CurrentValue);
        }

        [Fact]
        public void DateDefaultsAreTheSameUnderAnyCulture()
        {
            // The thread's culture is swapped, then restored in finally, so later tests on this
            // thread see the original culture even if an assertion fails.
            var wCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ar-SA");

                // The defaults must stay in yyyy-MM-dd form rather than follow the current
                // culture's calendar or date format.
                Assert.Equal("1999-01-01", new CommonLib.Configuration.SystemSettings.PeerReviewEffectiveStartDate().DefaultValue);
                Assert.Equal("2015-10-01", new CommonLib.Configuration.SystemSettings.Icd10EffectiveDate().DefaultValue);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = wCulture;
            }
        }
    }
}
