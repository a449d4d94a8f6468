/*
 * Reads, applies and lists financial override values for a visit's financial groups, and reads
 * eligibility request keys. Most methods fetch the FinancialOverrideSource lookup dataset and pass
 * it to PFRCommonHelper along with the visit's data. GetRISSuggested and GetOverrideDropDownValues
 * examine the c_financial_group_override rows of one group themselves. They use GetValue and
 * OverrideToString so that co_insurance and co_insurance_amount share one set of source and
 * default-flag columns. Methods that start from the visit take the primary insurance as the
 * c_visit_x_patient_insurance row with sequence_id = 1, and index [0] without checking that it
 * exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using Telerik.WinControls.UI;
using WCFClient.ServiceReference;
using DateTimeOffset = System.DateTimeOffset;
using CommonLib.Interfaces;
using MainApp;
using CommonLib;

using CommonLib.Helpers;

namespace MainApp.Content.Registration.Insurance
{
    public class PFRHelper
    {
        /// <summary>
        /// Forwards to PFRCommonHelper and fetches the lookup dataset again on each call.
        /// </summary>
        public static void ApplyFinancialValue(
            string aProcessingEngine,
            Visit.c_financial_groupRow wFinGrDr, string aDataItem, object aValue,
            string wRecAsDefault = "Y", bool aBlnUserSelection = false)
        {
            PFRCommonHelper.ApplyFinancialValue(aProcessingEngine, wFinGrDr, aDataItem, aValue,
               WCFClient.DataStoreBase.GetLookupDataSet<FinancialOverrideSource>(), wRecAsDefault, aBlnUserSelection);
        }
        public static void ApplyFinancialValueToAllGroups(string aProcessingEngine, Visit aVisitDS,
             string aDataItem, object aValue, string wRecAsDefault = "Y", bool aBlnUserSelection = false)
        {
            // Needs a row with sequence_id = 1; if there is none, indexing [0] throws
            // IndexOutOfRangeException.
            Visit.c_visit_x_patient_insuranceRow wDr = (Visit.c_visit_x_patient_insuranceRow)aVisitDS.c_visit_x_patient_insurance.Select("sequence_id = 1")[0];
            // Only the financial groups under the primary insurance get the value, so groups of
            // other insurances are left unchanged.
            foreach (Visit.c_financial_groupRow wFinGrDr in aVisitDS.c_financial_group.Select("patient_insurance_key = " + wDr.patient_insurance_key.ToString()))
            {
                PFRCommonHelper.ApplyFinancialValue(aProcessingEngine, wFinGrDr, aDataItem, aValue,
              WCFClient.DataStoreBase.GetLookupDataSet<FinancialOverrideSource>(), wRecAsDefault, aBlnUserSelection);
            }
        }
        /// <summary>
        /// Returns the source code of the default override that should win. Only non-Manual rows
        /// that have a value and whose use_..._as_default_flag is "Y" count. The highest display
        /// order wins, and a tie goes to the latest last_updated. Returns "" when no row qualifies.
        /// </summary>
        public static string GetRISSuggested(Visit.c_financial_groupRow wFinGrDr, 
            string aDataItem)
        {
            string wactual_item = aDataItem;
            // The flag column is named after co_insurance, so co_insurance_amount checks the same
            // use_co_insurance_as_default_flag.
            if (aDataItem == "co_insurance_amount")
            {
                wactual_item = "co_insurance";
            }
            Visit.c_financial_group_overrideDataTable wTbl = (Visit.c_financial_group_overrideDataTable)
                        (wFinGrDr.Table.DataSet.Tables["c_financial_group_override"]);
            FinancialOverrideSource wSource = WCFClient.DataStoreBase.GetLookupDataSet<FinancialOverrideSource>();

            // -1 means no qualifying row has been seen yet; the timestamp is reset whenever a
            // higher display order is found.
            int wMaxiumumDisplayOrder = -1;
            DateTimeOffset wMostRecentLastUpdated = DateTimeOffset.Now;
            foreach (Visit.c_financial_group_overrideRow wDr in wTbl.Select("financial_group_key = " +
                         wFinGrDr.financial_group_key.ToString()))
            {
                // For co_insurance, GetValue also counts a row that has only co_insurance_amount
                // filled.
                if (GetValue(wDr, aDataItem) != DBNull.Value)
                {
                    if (!wDr.source_code.Equals("Manual"))
                    {
                        if (wDr["use_" + wactual_item + "_as_default_flag"].Equals("Y"))
                        {
                            int widisplay = wSource.l_financial_override_source.FindBysource_code(wDr.source_code).display_order;
                            if (widisplay > wMaxiumumDisplayOrder)
                            {
                                wMaxiumumDisplayOrder = widisplay;
                                wMostRecentLastUpdated = wDr.last_updated;
                            }
                            else if (widisplay == wMaxiumumDisplayOrder)
                            {
                                if (wDr.last_updated.CompareTo(wMostRecentLastUpdated) > 0)
                                {
                                    wMostRecentLastUpdated = wDr.last_updated;
                                }
                            }

                        }
                    }
                }
            }
            // The second pass returns the first row that matches both winners. For example, with A
            // (order 2, t1), B (order 3, t0) and C (order 3, t2 after t0), the first pass records
            // 3 and t2, and this pass returns C.
            foreach (Visit.c_financial_group_overrideRow wDr in wTbl.Select("financial_group_key = " +
                         wFinGrDr.financial_group_key.ToString()))
            {
                if (GetValue(wDr, aDataItem) != DBNull.Value)
                {
                    if (!wDr.source_code.Equals("Manual"))
                    {
                        if (wDr["use_" + wactual_item + "_as_default_flag"].Equals("Y"))
                        {
                            if (wSource.l_financial_override_source.FindBysource_code(wDr.source_code).display_order.Equals(wMaxiumumDisplayOrder))
                            {
                                if (wDr.last_updated.Equals(wMostRecentLastUpdated))
                                {
                                    return wDr.source_code;

                                }
                            }

                        }
                    }
                }
            }
            return "";
        }
        /// <summary>
        /// Builds one dropdown option per override row of the group that has a value for the item.
        /// A Manual option is added when allowed and not already present. A blank option is added
        /// when no non-Manual source is a default. The result is sorted by display order.
        /// </summary>
        public static System.Data.DataView GetOverrideDropDownValues(Visit.c_financial_groupRow wFinGrDr, StudyContainer sc,
            string aDataItem, bool aBlnAllowManual = true)
        {
            DataTable wTbl = new DataTable("override_selection");
            wTbl.Columns.Add("source");
            wTbl.Columns.Add("source_desc");
            wTbl.Columns.Add("value");
            wTbl.Columns.Add("item");
            wTbl.Columns.Add("user_selected", typeof(bool));
            wTbl.Columns.Add("use_as_default", typeof(bool));
            wTbl.Columns.Add("display_order", typeof(int));
            FinancialOverrideSource wSource = WCFClient.DataStoreBase.GetLookupDataSet<FinancialOverrideSource>();

            // The source and default flag columns are named after co_insurance, so
            // co_insurance_amount shares them.
            string wactual_item = aDataItem == "co_insurance_amount" ? "co_insurance" : aDataItem;
            bool wblnAlreadyHaveManual = false;
            List<string> wAlreadyProcessed = new List<string>();
            // Reads the override rows through the group row's relation instead of filtering the
            // table by key.
            foreach (Visit.c_financial_group_overrideRow wDr in wFinGrDr.Getc_financial_group_overrideRows())
            {
                if (GetValue(wDr, aDataItem) != DBNull.Value)
                {
                    DataRow wNewDr = wTbl.NewRow();
                    wNewDr["source"] = wDr.source_code;
                    wNewDr["item"] = aDataItem;
                    wAlreadyProcessed.Add(wDr.source_code);
                    wNewDr["value"] = OverrideToString(wDr, aDataItem);
                    // An option is marked selected when its source matches the source code the
                    // group records for this item.
                    wNewDr["user_selected"] = wDr.source_code.Equals(wFinGrDr[wactual_item + "_override_source_code"]);
                    wNewDr["use_as_default"] = wDr["use_" + wactual_item + "_as_default_flag"].Equals("Y");
                    wNewDr["display_order"] = wSource.l_financial_override_source.FindBysource_code(wDr.source_code).display_order;
                    wNewDr["source_desc"] = wSource.l_financial_override_source.FindBysource_code(wDr.source_code).description;
                    wTbl.Rows.Add(wNewDr);
                    if (wDr.source_code.Equals("Manual"))
                    {
                        wblnAlreadyHaveManual = true;
                    }
                }
            }
            // The non-short-circuit & gives the same result as && here because both operands are
            // plain bools.
            if (!wblnAlreadyHaveManual & aBlnAllowManual)
            {
                DataRow wNewDr = wTbl.NewRow();
                wNewDr["source"] = "Manual";
                // The Manual placeholder shows "0", or "Approved" for internal_status, because
                // OverrideToString maps an empty value to those.
                wNewDr["value"] = OverrideToString(aDataItem, "");
                wNewDr["user_selected"] = false;
                wNewDr["item"] = aDataItem;
                wNewDr["use_as_default"] = true;
                wNewDr["source_desc"] = wSource.l_financial_override_source.FindBysource_code("Manual").description;
                wNewDr["display_order"] = wSource.l_financial_override_source.FindBysource_code("Manual").display_order;
                wTbl.Rows.Add(wNewDr);
            }
            // With no non-Manual default, a blank row with display order -1 is added. It sorts
            // ahead of any option with a higher display order in the returned view.
            if (wTbl.Select("use_as_default and  source <> 'Manual'").Length == 0)
            {
                DataRow wNewDr = wTbl.NewRow();
                wNewDr["source"] = "";
                wNewDr["value"] = "";
                wNewDr["user_selected"] = false;
                wNewDr["item"] = aDataItem;
                wNewDr["use_as_default"] = false;
                wNewDr["source_desc"] = "";
                wNewDr["display_order"] = -1;
                wTbl.Rows.Add(wNewDr);
            }
            return new DataView(wTbl, "", "display_order", DataViewRowState.CurrentRows);
        }
        /// <summary>
        /// For co_insurance, a non-null co_insurance_amount is returned first, so a row with only
        /// the amount still has a value.
        /// </summary>
        static object GetValue(Visit.c_financial_group_overrideRow dr, string aDataItem)
        {
            if (aDataItem == "co_insurance" && dr["co_insurance_amount"] != DBNull.Value)
            {
                return dr.co_insurance_amount;
            }
            return dr[aDataItem];
        }
        /// <summary>
        /// When co_insurance falls back to the amount, the item name switches as well, so the value
        /// is formatted as currency instead of a percentage.
        /// </summary>
        public static string OverrideToString(DataRow dr, string aDataItem)
        {
            object ovObj = dr[aDataItem];
            if (aDataItem == "co_insurance" && dr["co_insurance_amount"] != DBNull.Value)
            {
                aDataItem = "co_insurance_amount";
                ovObj = dr["co_insurance_amount"];
            }
            return OverrideToString(aDataItem, ovObj);
        }
        /// <summary>
        /// "" maps to "0", or to "Approved" for internal_status. Money items use the current
        /// culture's currency format. The value must be a boxed double or decimal, otherwise the
        /// cast throws InvalidCastException.
        /// </summary>
        public static string OverrideToString(string aDataItem, object v)
        {
            if ("".Equals(v))
            {
                if (aDataItem.Equals("internal_status"))
                {
                    return "Approved";
                }
                return "0";
            }
            if (aDataItem.Equals("co_pay") || aDataItem.Equals("co_insurance_amount") || aDataItem.Equals("remaining_deductable") || aDataItem.Equals("visit_cost"))
            {
                if (v is double)
                {
                    return string.Format("{0:C}", (double)v);
                }
                return string.Format("{0:C}", (decimal)v);
            }
            // co_insurance is stored as a whole percent, so 20 becomes 0.2 before "P" formats it
            // as 20 percent in the current culture's style.
            if (aDataItem.Equals("co_insurance"))
            {
                if (v is double)
                {
                    return ((double)v / 100).ToString("P");
                }
                return ((decimal)v / 100).ToString("P");
            }

            // Any other item is treated as an int code and named through
            // InsuranceEligiblityStatus; Enum.GetName returns null when no member has that value.
            return Enum.GetName(typeof(InsuranceEligiblityStatus), (int)v);
        }
        /// <summary>
        /// Resolves the primary insurance through sequence_id = 1 and its patient_insurance_key,
        /// and ignores no sources.
        /// </summary>
        public static object GetOverride(StudyContainer sc, string aDataItem)
        {
            Visit.c_visit_x_patient_insuranceRow wDr = (Visit.c_visit_x_patient_insuranceRow)sc.visit.c_visit_x_patient_insurance.Select("sequence_id = 1")[0];
            return GetOverride(sc, sc.patient.c_patient_insurance.FindBypatient_insurance_key(wDr.patient_insurance_key), aDataItem, null);
        }
        public static object GetOverrideValue(Visit.c_financial_groupRow wFinGrDr, string aDataItem)
        {
            return PFRCommonHelper.GetOverride(wFinGrDr, wFinGrDr.Table.DataSet, aDataItem, null,
                WCFClient.DataStoreBase.GetLookupDataSet<FinancialOverrideSource>());
        }
        /// <summary>
        /// Converts through ToString and decimal.TryParse. A null override gives null, and so does
        /// any text that does not parse, such as DBNull's empty string.
        /// </summary>
        public static decimal? GetOverrideValueDec(Visit.c_financial_groupRow wFinGrDr, string aDataItem)
        {
            object wobj = PFRCommonHelper.GetOverride(wFinGrDr, wFinGrDr.Table.DataSet, aDataItem, null,
                WCFClient.DataStoreBase.GetLookupDataSet<FinancialOverrideSource>());
            decimal wAnswer = 0;
            if (wobj == null)
            {
                return null;
            }

            if (decimal.TryParse(wobj.ToString(), out wAnswer))
            {
                return wAnswer;
            }
            return null;
        }
        /// <summary>
        /// Same conversion as GetOverrideValueDec, but the Eligible and Availity sources are passed
        /// as sources to ignore.
        /// </summary>
        public static decimal? GetNonEligibleOverrideValueDec(Visit.c_financial_groupRow wFinGrDr, string aDataItem)
        {
            object wobj = PFRCommonHelper.GetOverride(wFinGrDr, wFinGrDr.Table.DataSet, aDataItem, 
                new string[] { "Eligible", "Availity" },
                WCFClient.DataStoreBase.GetLookupDataSet<FinancialOverrideSource>());
            decimal wAnswer = 0;
            if (wobj == null)
            {
                return null;
            }

            if (decimal.TryParse(wobj.ToString(), out wAnswer))
            {
                return wAnswer;
            }
            return null;
        }

       
        /// <summary>
        /// Returns DBNull.Value when the visit has no financial group. Otherwise only the first
        /// group returned by Select is used.
        /// </summary>
        public static object GetOverride(StudyContainer sc, Patient.c_patient_insuranceRow wPatientIns, 
            string aDataItem,string[] ListOfSourcesToIgnore)
        {
            if (sc.visit.c_financial_group.Select().Length == 0)
            {
                return DBNull.Value;
            }
            return PFRCommonHelper.GetOverride(sc.visit.c_financial_group.Select()[0], sc.visit, aDataItem, ListOfSourcesToIgnore, 
                WCFClient.DataStoreBase.GetLookupDataSet<FinancialOverrideSource>());
        }

        /// <summary>
        /// True when at least one of co_pay, co_insurance, co_insurance_amount or
        /// remaining_deductable resolves to something other than DBNull.Value.
        /// </summary>
        public static bool IsATCBeingCalculated(StudyContainer sc)
        {
            {
                if (GetOverride(sc, "co_pay") == DBNull.Value &&
                GetOverride(sc, "co_insurance") == DBNull.Value &&
                GetOverride(sc, "co_insurance_amount") == DBNull.Value &&
                GetOverride(sc, "remaining_deductable") == DBNull.Value)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// True only when the visit insurance row has a request group key and a group row with
        /// display_order 0 exists for that key.
        /// </summary>
        public static bool HasEligiblityRequestKey( Visit.c_visit_x_patient_insuranceRow visitInsRow )
        {
            if( !visitInsRow.Iseligibility_request_group_keyNull() )
            {
                DataRow[] wRows = visitInsRow.Table.DataSet.Tables["c_eligibility_request_group"].Select(
                    "display_order = 0 and eligibility_request_group_key = "
                    + visitInsRow.eligibility_request_group_key.ToString() );
                if( wRows.Length > 0 )
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Needs a non-null group key and a matching display_order 0 row, otherwise wRows[0]
        /// throws.
        /// </summary>
        public static int GetEligiblityRequestKey(Visit.c_visit_x_patient_insuranceRow visitInsRow, DataRowVersion wVersion = DataRowVersion.Current)
        {
            DataRow[] wRows = visitInsRow.Table.DataSet.Tables["c_eligibility_request_group"].Select(
                    "display_order = 0 and eligibility_request_group_key = "
                    + visitInsRow.eligibility_request_group_key.ToString());
            // An Added row has no Original version and reading one throws
            // VersionNotFoundException, so Int32.MinValue is returned instead.
            if (wVersion == DataRowVersion.Original && wRows[0].RowState == DataRowState.Added)
            {
                return Int32.MinValue;
            }
            return (int)wRows[0]["eligibility_request_key", wVersion];
        }
    }
}
