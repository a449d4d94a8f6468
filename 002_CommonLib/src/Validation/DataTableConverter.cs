/*
 * Builds the exclusive dropdown of table names for the dataset chosen on the ValidationRule being
 * edited. One sorted array per dataset name is cached in a static dictionary. Each list is read
 * from a fresh instance of the typed DataSet in WCFClient.exe.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace CommonLib.Validation
{
    public class DataTableConverter : StringConverter
    {
        private static Dictionary<string, string[]> sTablesByDataSet = new Dictionary<string, string[]>();
        /// <summary>
        /// Tables whose rows do not implement IDataErrorInfo but must still be offered.
        /// </summary>
        private static List<string> mTablesToInclude = new List<string>() { "c_patient_x_flag", "c_order_x_patient_flag" };

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // With no dataset name on the rule, an empty list is returned.
            ValidationRule wRule = context.Instance as ValidationRule;
            if (!string.IsNullOrEmpty(wRule.DataSetName))
            {
                if (!sTablesByDataSet.ContainsKey(wRule.DataSetName))
                {
                    BuildTableListForDataSet(wRule.DataSetName);
                }

                return new TypeConverter.StandardValuesCollection(sTablesByDataSet[wRule.DataSetName]);
            }
            else
            {
                return new TypeConverter.StandardValuesCollection(new string[] { });
            }
        }

        private static void BuildTableListForDataSet(string aDataSetName)
        {
            DataSet wDS = (DataSet)System.Activator.CreateInstance(EnumTypeHelper.GetAssemblyByName("WCFClient.exe").GetType("WCFClient.ServiceReference." + aDataSetName));
            List<string> wTableList = new List<string>();

            // A table is listed when a new blank row implements IDataErrorInfo, or when its name
            // is in mTablesToInclude. NewRow only creates a detached row and does not add it to
            // the table.
            foreach (DataTable wDT in wDS.Tables)
            {
                // Allow non object tables reffered in IL
                if ((wDT.NewRow() is System.ComponentModel.IDataErrorInfo) || mTablesToInclude.Contains(wDT.TableName))
                {
                    wTableList.Add(wDT.TableName);
                }
            }

            // Two dataset names get one extra table name each, added by name without checking the
            // DataSet. They are added before sorting, so they land in alphabetical order.
            if (aDataSetName == "Patient")
            {
                wTableList.Add("c_patient_key_data");
            }

            if (aDataSetName == "ScanDocumentList")
            {
                wTableList.Add("c_vw_scan_document_list");
            }

            wTableList.Sort();
            sTablesByDataSet[aDataSetName] = wTableList.ToArray();
        }
    }
}
