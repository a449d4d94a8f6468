/*
 * Fills an exclusive property-grid dropdown with the columns of the table named on the
 * ValidationRule being edited. The columns come from an instance of the named typed DataSet,
 * created by reflection from WCFClient.exe. The table's own columns come first, sorted by name,
 * then any foreign-table columns the table exposes through ILookupNavigation, then the
 * computed-expression pseudo column. Results are cached in a static dictionary keyed by
 * "dataset.table", so each pair is built once per process.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using CommonLib.Validation.Interfaces.DataSetInterfaces;

namespace CommonLib.Validation
{
    public class DataColumnConverter : StringConverter
    {
        /// <summary>
        /// Shared by all instances, and entries are only added or replaced, so a pair built once
        /// keeps its column array for the life of the process.
        /// </summary>
        private static Dictionary<string, DataColumn[]> sColumnsByDataSetDataTable = new Dictionary<string, DataColumn[]>();

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(System.ComponentModel.ITypeDescriptorContext context)
        {
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // context.Instance is read as a ValidationRule, and while its dataset or table name is
            // empty the dropdown is empty.
            ValidationRule wRule = context.Instance as ValidationRule;
            if (!string.IsNullOrEmpty(wRule.DataSetName) && !string.IsNullOrEmpty(wRule.DataTableName))
            {
                string wCacheKey = GetCacheKey(wRule.DataSetName, wRule.DataTableName);

                if (!sColumnsByDataSetDataTable.ContainsKey(wCacheKey))
                {
                    BuildTableListForDataSet(wRule.DataSetName, wRule.DataTableName, wCacheKey);
                }

                return new TypeConverter.StandardValuesCollection(sColumnsByDataSetDataTable[wCacheKey]);
            }
            else
            {
                return new TypeConverter.StandardValuesCollection(new string[] { });
            }
        }

        private static void BuildTableListForDataSet(string aDataSetName, string aDataTable, string aCacheKey)
        {
            // The type name is the fixed namespace plus the dataset name, e.g. "Patient" gives
            // WCFClient.ServiceReference.Patient. The instance is only used to read its schema.
            DataSet wDS = (DataSet) System.Activator.CreateInstance(EnumTypeHelper.GetAssemblyByName("WCFClient.exe").GetType("WCFClient.ServiceReference." + aDataSetName));
            List<DataColumn> wColList = new List<DataColumn>();

            foreach (DataColumn wDC in wDS.Tables[aDataTable].Columns)
            {
                if (ShouldShowColumn(wDC))
                {
                    wColList.Add(wDC);
                }
            }

            // Extra columns after the top ones alphabetically
            wColList = wColList.OrderBy(x => x.ColumnName).ToList();
            
            if(wDS.Tables[aDataTable] is ILookupNavigation)
            {
                //Add extra columns (columns on foreign tables) from the table
                DataColumn[] wExtraCol = ((ILookupNavigation) wDS.Tables[aDataTable]).GetExtraDataColumns();
                // For example, a column "code" on foreign table "c_flag" is listed as
                // "c_flag.code", which keeps it apart from a same-named column on the main table.
                foreach (DataColumn wDC in wExtraCol)
                {
                    //Need to change colName in order to clearly identify column on foreign tables
                    wDC.ColumnName = wDC.Table.TableName + "." + wDC.ColumnName;
                }

                wExtraCol = wExtraCol.OrderBy(x => x.ColumnName).ToArray();
                wColList.AddRange(wExtraCol);
            }
            

            // Adding additional column used only for validation expressions
            wColList.Add(new DataColumn(ValidationRule.sComputedExpression));
            sColumnsByDataSetDataTable[aCacheKey] = wColList.ToArray();
        }

        /// <summary>
        /// Returns true for every column, so no column is filtered out.
        /// </summary>
        private static bool ShouldShowColumn(DataColumn wDC)
        {
            bool wShow = true;

            return wShow;
        }

        private static string GetCacheKey(string aDataSetName, string aTableName)
        {
            // E.g. "Patient" and "c_patient" give "Patient.c_patient".
            return string.Format("{0}.{1}", aDataSetName, aTableName);
        }
    }
}
