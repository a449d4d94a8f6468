/*
 * Looks up DataSets by name, ignoring case, and walks between related rows in them. The
 * constructor files each non-null DataSet under its lower-cased DataSetName. The two Get overloads
 * return null, not an exception, when a name is missing. The internal row helpers build on Get:
 * each takes a row, checks which table it belongs to, and finds the first row in a fixed table of
 * the "study" or "order" set whose key matches. They return null when the table, the set or a
 * matching row is absent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;

namespace CommonLib
{
    public class DataSetList
    {
        /// <summary>
        /// Keys are always lower case, so every lookup must lower its input the same way before
        /// using the dictionary.
        /// </summary>
        Dictionary<String, DataSet> wDataSetsByName = new Dictionary<String, DataSet>();
        /// <summary>
        /// Null entries are skipped. Two sets whose names differ only in case make Dictionary.Add
        /// throw ArgumentException. A null array throws on the foreach.
        /// </summary>
        public DataSetList(DataSet[] wDataSets)
        {
            foreach (DataSet wDataSet in wDataSets)
            {
                if (wDataSet != null)
                {
                    wDataSetsByName.Add(wDataSet.DataSetName.ToLower(), wDataSet);
                }
            }
        }

        /// <summary>
        /// Returns null unless both the set (any case) and the table exist. For example,
        /// Get("Study", "c_study") finds a set named "study".
        /// </summary>
        public DataTable Get(String wDataSetName, string wDataTableName)
        {
            if (wDataSetsByName.ContainsKey(wDataSetName.ToLower()) && wDataSetsByName[wDataSetName.ToLower()].Tables.Contains(wDataTableName))
            {
                return wDataSetsByName[wDataSetName.ToLower()].Tables[wDataTableName];
            }
       
            return null;
        }

        public DataSet Get(String wDataSetName)
        {
            if (wDataSetsByName.ContainsKey(wDataSetName.ToLower()))
            {
                return wDataSetsByName[wDataSetName.ToLower()];
            }
          
            return null;
        }
        
        /// <summary>
        /// A row already from "ExternalStudyItemCertifications" is returned unchanged. A
        /// "c_study_item" row is mapped to its parent in "c_study". Rows from any other table give
        /// null.
        /// </summary>
        internal DataRow GetStudyRow(DataRow wDataRow)
        {
            if (wDataRow.Table.TableName.Equals("ExternalStudyItemCertifications"))
            {
                return wDataRow;
            }
            else if (wDataRow.Table.TableName.Equals("c_study_item"))
            {
                DataTable dtStudy = this.Get("study","c_study");
                if (dtStudy != null)
                {
                    // The key's ToString() goes straight into the filter text, so a key of 42
                    // gives the filter "study_key = 42". Only the first match is used.
                    DataRow[] dramStudy = dtStudy.Select("study_key = " + wDataRow["study_key"].ToString());
                    if (dramStudy.Length > 0)
                    {
                        return dramStudy[0];
                    }
                }
                
            }

            return null;
        }

        internal DataRow GetStudyItemRow(DataRow wStudyItemCertRow)
        {
            if (wStudyItemCertRow.Table.TableName.Equals("c_study_item_certification"))
            {
                DataTable dtStudy = this.Get("study", "c_study_item");
                if (dtStudy != null)
                {
                    DataRow[] dramStudyItem = dtStudy.Select("study_item_key = " + wStudyItemCertRow["study_item_key"].ToString());
                    if (dramStudyItem.Length > 0)
                    {
                        return dramStudyItem[0];
                    }
                }

            }

            return null;
        }

        internal DataRow GetOrderItemRow(DataRow wBillingItem)
        {
            if (wBillingItem.Table.TableName.Equals("c_order_item_certification"))
            {
                DataTable dtStudy = this.Get("order", "c_order_item");
                if (dtStudy != null)
                {
                    DataRow[] dramOrderItem = dtStudy.Select("order_item_key = " + wBillingItem["order_item_key"].ToString());
                    if (dramOrderItem.Length > 0)
                    {
                        return dramOrderItem[0];
                    }
                }

            }

            return null;
        }

        /// <summary>
        /// Returns the first row of "c_order" in the "order" set, or null when the table is missing
        /// or empty.
        /// </summary>
        internal DataRow GetOrderDr()
        {
            DataTable dtOrder = this.Get("order", "c_order");
            if (dtOrder != null)
            {
                DataRow[] dramOrder = dtOrder.Select();
                if (dramOrder.Length > 0)
                {
                    return dramOrder[0];
                    
                }
            }
            return null;
        }

        /// <summary>
        /// Returns true unless a set named "study" (any case) was passed to the constructor.
        /// </summary>
        internal bool IsStudyIsNull()
        {           
                if (wDataSetsByName.ContainsKey("Study".ToLower()) && (wDataSetsByName["Study".ToLower()] != null))
                {
                    return false;                    
                }
            
            return true;
        }
        
    }

}
