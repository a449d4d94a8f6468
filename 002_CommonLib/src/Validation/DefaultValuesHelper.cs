/*
 * Fills empty cells in DataSets with default values taken from default-value validation rules.
 * Initialize builds two static key sets from the rules held by the CustomValidationHelper, so
 * tables and columns without a rule are skipped cheaply. For each remaining non-deleted row, the
 * per-cell ApplyDefaultValues runs the helper's Validate on a null cell, which may set the value
 * itself and returns a rule name. SetValue then writes that rule's DefaultValue, after token
 * replacement, only if the cell is still DBNull. The key sets are shared by all instances until
 * Reinitialize rebuilds them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using CommonLib.Validation.DefaultValues;
using System.Data;

namespace CommonLib.Validation
{
    public class DefaultValuesHelper
    {
        private static readonly string DateTimeOffsetTypeName = typeof (DateTimeOffset).Name;

        // Structure:
        //  cachekey: dataset.table.column - used by HasDefaultValues()
        //  value: whether DataColumn has default values
        private static HashSet<string> mColsWithDefaultValues = null;
        /// <summary>
        /// Table keys end with a dot because the column part is empty, e.g. "Patient.c_patient.".
        /// </summary>
        private static HashSet<string> mTablesWithDefaultValues = null;
        private CustomValidationHelper mValidationHelper;
        public DefaultValuesHelper(CustomValidationHelper aValidationHelper)
        {
            mValidationHelper = aValidationHelper;
        }

        /// <summary>
        /// Optional. When null, a rule's default value is written without token replacement.
        /// </summary>
        public DefaultValues.DefaultValueParser DefaultValueParser { get; set; }

        public void ApplyDefaultValues(DataSet[] aDataSets, string aPracticeCode = "", string aIntendedUIAction = "", string aStatus = "")
        {
            if (aDataSets == null)
            {
                return;
            }

            Stopwatch sw = Stopwatch.StartNew();
            // Builds the key sets on first use; later calls reuse them.
            Initialize();

            foreach (DataSet wDS in aDataSets)
            {
                if (wDS == null) continue;
                foreach (DataTable wDT in wDS.Tables)
                {
                    if (!TableHasDefaultValues(wDT))
                    {
                        continue;
                    }

                    if (wDT.Rows.Count == 0) continue;   // don't try to find column names

                    foreach (DataColumn wDC in wDT.Columns)
                    {
                        if (!DefaultValuesHelper.HasDefaultValues(wDC))
                        {
                            continue;
                        }

                        foreach (DataRow wDR in wDT.Rows)
                        {
                            // Deleted rows are skipped because reading their current values
                            // throws.
                            if (wDR.RowState == DataRowState.Deleted) continue;

                            string wValidationName = ApplyDefaultValues(wDT, wDR, wDC, aPracticeCode, aIntendedUIAction, aStatus);  // has side effect of setting the value!
                            // SetValue checks the cell again, so a value that Validate has already
                            // written is kept.
                            ValidationRule wValidator = mValidationHelper.GetValidatorByName(wValidationName);
                            SetValue(wDC, wDR, wValidator);
                        }
                    }
                }
            }

            sw.Stop();
            // Only passes that take more than 5 ms are logged.
            if (sw.Elapsed.TotalMilliseconds > 5)
            {
                Logger.WriteVerbose(String.Format("---=> Applied defaults in {0} ms", sw.Elapsed.TotalMilliseconds));
            }
        }

        private void SetValue(DataColumn wDC, DataRow wDR, ValidationRule wRule)
        {               
            if (wRule == null) { return; }

            // A cell that already holds a value, from the data or from the Validate call, is never
            // overwritten.
            if (wDR[wDC] != DBNull.Value) { return; }

            String wDefaultValue = wRule.DefaultValue;

            if (DefaultValueParser != null)
            {
                wDefaultValue = DefaultValueParser.ReplaceTokens(wDefaultValue);
            }

            // A null or empty default, after token replacement, leaves the cell DBNull.
            if (!String.IsNullOrEmpty(wDefaultValue))
            {
                if (wDC.DataType.Name == DateTimeOffsetTypeName)
                {
                    // DateTimeOffset columns need a parsed value. A string that does not parse
                    // makes Parse throw FormatException out of the whole ApplyDefaultValues pass.
                    wDR[wDC] = DateTimeOffset.Parse(wDefaultValue);
                }
                else
                {
                    // Other column types receive the string, and the DataColumn converts it to its
                    // own type.
                    wDR[wDC] = wDefaultValue;
                }
            }
            else
            {
                wDR[wDC] = DBNull.Value;
            }
        }

        /// <summary>
        /// Apply validator's default value. Used by ValidatableObjectWrapper to apply value to the containing object.
        /// </summary>
        /// <returns>
        /// Name of default value validation rule
        /// </returns>
        public string ApplyDefaultValues(DataTable aDataTable, DataRow aDataRow, DataColumn aDataColumn, string aPracticeCode = "", string aIntendedUIAction = "", string aStatus = "")
        {
            string wValidationName = null;

            // Validate runs only for null cells. For any other cell the method returns null.
            if (aDataRow[aDataColumn] == DBNull.Value)
            {
                bool CalendarVisitFuture = false;
                ValidationRule wOutRule = null;
                // The calendar flag and the rule returned through the ref argument are discarded;
                // only the returned rule name is used.
                wValidationName = mValidationHelper.Validate(aDataRow.Table, aDataRow, aDataColumn.ColumnName, out CalendarVisitFuture, ref wOutRule, aPracticeCode, aIntendedUIAction, aStatus, true);  // has side effect of setting the value!
            }

            return wValidationName;
        }

        public void Reinitialize()
        {
            // Only the column set is cleared, which is enough because Initialize tests that set
            // and then rebuilds both.
            mColsWithDefaultValues = null;
            Initialize();
        }

        private void Initialize()
        {
            if (mColsWithDefaultValues == null)
            {
                mColsWithDefaultValues = new HashSet<string>();
                mTablesWithDefaultValues = new HashSet<string>();

                lock (mColsWithDefaultValues)
                {
                    foreach (ValidationRule wValidationRule in mValidationHelper.GetValidatorsByValidatorType(ValidatorType.DefaultValueValidator))
                    {
                        // Each default-value rule adds its column key and its table key, and
                        // duplicates collapse in the sets.
                        mColsWithDefaultValues.Add(GetCacheKey(wValidationRule.DataSetName, wValidationRule.DataTableName, wValidationRule.FieldName));
                        mTablesWithDefaultValues.Add(GetCacheKey(wValidationRule.DataSetName, wValidationRule.DataTableName, ""));
                    }
                }
            }
        }

        private static bool HasDefaultValues(DataColumn aDataColumn)
        {
            // Requires Initialize to have run, since the set starts out null.
            return mColsWithDefaultValues.Contains(GetCacheKey(aDataColumn));
        }

        private static bool TableHasDefaultValues(DataTable aDataTable)
        {
            return mTablesWithDefaultValues.Contains(GetCacheKey(aDataTable));
        }

        private static string GetCacheKey(DataColumn aDataColumn)
        {
            // The column's table must belong to a DataSet, because the key uses its DataSetName.
            return GetCacheKey(aDataColumn.Table.DataSet.DataSetName, aDataColumn.Table.TableName, aDataColumn.ColumnName);
        }

        private static string GetCacheKey(DataTable aDataTable)
        {
            return GetCacheKey(aDataTable.DataSet.DataSetName, aDataTable.TableName, "");
        }

        private static string GetCacheKey(string aDataSetName, string aDataTableName, string aDataColumnName)
        {
            // E.g. ("Patient", "c_patient", "birth_date") gives "Patient.c_patient.birth_date".
            return String.Format("{0}.{1}.{2}", aDataSetName, aDataTableName, aDataColumnName);
        }
    }
}
