/*
 * Helper routines for ADO.NET tables behind a WinForms and Telerik UI. They add blank rows with
 * defaults, merge a refreshed table into a displayed one, copy rows and tables, build
 * DataTable.Select filter text and cached lookup views, re-fetch current worklist rows, and gather
 * indication codes for a study. Several routines use DataSet.ExtendedProperties as shared storage.
 * "params" holds a recorded service call: CopyDataSet carries it between datasets,
 * CopyToWorklistRow copies it, and GetCurrentWLRows replays it. Other keys hold cached DataViews
 * and "foundProblemIndications". AddEmptyRow also writes the static
 * RequiredData.mRequiredColumnsByTable map.
 */
using CommonLib;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using WCFClient;
using WCFClient.ServiceReference;
using Worklist = WCFClient.ServiceReference.Worklist;
using WCFClient.Validation;
using UILib.Controls;

namespace UILib.Helpers
{

    public class DataHelper
    {
        /// <summary>
        /// Column list passed to DataStore.GetPatientFolder in GetCurrentWLRows; it must be set
        /// before a row without my_folder_key reaches those calls, because ToArray is called on it
        /// there.
        /// </summary>
        public static List<string> ColumnForPatientFolder { get; set; }
        public static bool mBlnInProcedurePickerUpdateLockTime = false;
        public static bool mBlnSusspendEligibilityReCheck;
        public static bool mBlnSusspendPrecertRowChangeEvent;

        /// <summary>
        /// Shortest form: no context, no overrides, deleted-row handling and load mode on, row
        /// appended at the end.
        /// </summary>
        public static DataRow AddEmptyRow(DataTable aDt)
        {
            return AddEmptyRow(aDt, null);
        }

        /// <summary>
        /// The context is handed to IDefault.GetDefault for each column, and when it is a DataRow
        /// it also becomes the new row's parent.
        /// </summary>
        public static DataRow AddEmptyRow(DataTable aDt, object context)
        {
            return AddEmptyRow(aDt, context, null, false, true);
        }


        /// <summary>
        /// Returns a new row already attached to aDt. Override values are written first, then
        /// IDefault defaults for the remaining columns. Each non-nullable, non-overridden column is
        /// recorded as required, and if it is still DBNull it is made nullable and tagged "IsReq".
        /// In the default mode aDt.DataSet must not be null, because it is copied and its
        /// EnforceConstraints is set. The row normally ends in the Added state with no proposed
        /// edits.
        /// </summary>
        public static DataRow AddEmptyRow(DataTable aDt, object context, List<KeyValuePair<string, object>> aOverrides, Boolean unsafeBulkLoadMode = false, Boolean blnAddToEnd=true)
        {
            // Snapshot of the whole dataset, taken before pending deletions are accepted, so those
            // rows can be put back at the end.
            DataSet wDataSetBeforeDeleteAccept = null;
            Boolean wDeleteRowDidExsitsAndAccepted = false;
            if(!unsafeBulkLoadMode)
            {
                //Handle the "Deleted" (not acepted) rows of the original table.  We will copy and accept these row changes so that twhen we add a new row
                // we wwill successfully add it and not get a false database constraint error.
                wDataSetBeforeDeleteAccept = aDt.DataSet.Copy();
                // A deleted-but-unaccepted row still holds its key values. Accepting the deletion
                // removes it from the table, so the new row cannot clash with it on a unique or
                // primary-key constraint.
                foreach (DataRow tmpDr in aDt.Select("", "", DataViewRowState.Deleted))
                {
                    if (tmpDr.RowState == DataRowState.Deleted)
                    {
                        tmpDr.AcceptChanges();
                        wDeleteRowDidExsitsAndAccepted = true;
                    }
                }
            }
            // NewRow gives a detached row with each column's DefaultValue already set.
            var wNewRow = aDt.NewRow();
            var overridenCols = new List<string>();

            // Override names must match a column name exactly, including case; names with no
            // matching column are ignored. If a name appears twice, the later value wins.
            if (aOverrides != null)
            {
                foreach (var pair in aOverrides)
                {
                    foreach (DataColumn col in aDt.Columns)
                    {
                        if (pair.Key == col.ColumnName)
                        {
                            overridenCols.Add(pair.Key);
                            wNewRow[pair.Key] = pair.Value;
                            break;
                        }
                    }
                }
            }

            // Overridden columns skip both required tracking and defaulting, so the caller's value
            // is left untouched.
            foreach (DataColumn msrDataColumn in aDt.Columns)
            {
                if (!overridenCols.Contains(msrDataColumn.ColumnName))
                {
                    if (!msrDataColumn.AllowDBNull)
                    {
                        // The map key is the dataset's ToString text, a dot and the table name; a
                        // table without a dataset yields a key that starts with the dot.
                        List<String> wRequiredColumnsList = (List<String>)WCFClient.Validation.RequiredData.mRequiredColumnsByTable[(aDt.DataSet?.ToString() + "." + aDt.TableName)];
                        // A missing list is created and stored back under the same key, so later
                        // calls for the same table add to one shared list; the Contains check
                        // keeps names unique.
                        if (wRequiredColumnsList == null)
                        {
                            wRequiredColumnsList = new List<String>();
                            WCFClient.Validation.RequiredData.mRequiredColumnsByTable[(aDt.DataSet?.ToString() + "." + aDt.TableName)] = wRequiredColumnsList;
                        }
                        if (!wRequiredColumnsList.Contains(msrDataColumn.ColumnName))
                            wRequiredColumnsList.Add(msrDataColumn.ColumnName);
                    }
                    // Only typed rows implementing IDefault supply defaults. A default is written
                    // only when it is not null, not DBNull and differs from the current value.
                    if (wNewRow is IDefault)
                    {
                        object wDefault = ((IDefault)wNewRow).GetDefault(msrDataColumn.ColumnName, context);
                        if (wDefault != null && wDefault != DBNull.Value && !Equals(wNewRow[msrDataColumn], wDefault)) wNewRow[msrDataColumn] = wDefault;
                    }
                    // Relaxing the column lets the row be added while the value is still empty.
                    // The change is to the column itself, so it lasts for every later row of the
                    // table; "IsReq" records that the column was originally required.
                    if (wNewRow[msrDataColumn] == DBNull.Value && !msrDataColumn.AllowDBNull)
                    {
                        msrDataColumn.AllowDBNull = true;
                        msrDataColumn.ExtendedProperties["IsReq"] = true;
                    }
                }
            }

            if (context != null && context is DataRow)
                wNewRow.SetParentRow((DataRow)context);
            // Bulk mode skips the deleted-row handling, the load-mode wrapper and the
            // AcceptChanges inside it, so the add runs against the table's current constraints and
            // can throw on a violation.
            if(unsafeBulkLoadMode)
            {
                if(blnAddToEnd)
                {
                    aDt.Rows.Add(wNewRow);
                }
                else
                {
                    aDt.Rows.InsertAt(wNewRow, 0);
                }
            }
            else
            {
                // Constraint checking is turned off for the whole dataset, and this method leaves
                // it off on return.
                aDt.DataSet.EnforceConstraints = false;
                // Load mode suspends notifications and index upkeep during the add; EndLoadData in
                // the finally block restores them even if the add throws.
                aDt.BeginLoadData();
                try
                {
                    // When blnAddToEnd is false, InsertAt(…, 0) places the row first in the Rows
                    // collection instead of last.
                    if (blnAddToEnd)
                    {
                        aDt.Rows.Add(wNewRow);
                    }
                    else
                    {
                        aDt.Rows.InsertAt(wNewRow, 0);
                    }
                    // Making the row Unchanged here keeps the default values from showing up as
                    // edits once the row is turned into an Added row below.
                    wNewRow.AcceptChanges();
                }
                finally
                {
                    aDt.EndLoadData();
                }
            }
            // Merging the snapshot brings back the rows whose deletion was accepted above, with
            // the values they held when the snapshot was taken.
            if (wDeleteRowDidExsitsAndAccepted)
            {
                //replaced set in the merge function with the full dataset.,.  Ok since originaly copied the same one!
                aDt.DataSet.Merge(wDataSetBeforeDeleteAccept);
            }
            // AcceptChanges followed by SetAdded leaves one version of the values with state
            // Added, so the row is still inserted on save. A row that ended up Deleted is rolled
            // back and marked Modified instead.
            if (wNewRow.RowState != DataRowState.Deleted)
            {
                //accept changes here. So subsequent calls to addEmptyRow don't cause an edit due to default values
                wNewRow.AcceptChanges();
                wNewRow.SetAdded();
            }
            else
            {
                wNewRow.RejectChanges();
                wNewRow.SetModified();
            }

            return wNewRow;
        }

        /// <summary>
        /// disposes of a grid
        /// </summary>
        /// <param name="grd"></param>
        public static void DisposeOfGrid(RGridView grd)
        {
            // Tag and DataSource are cleared before disposal so the grid drops its data
            // references. Errors from DataMember and Dispose are swallowed, so a failure there
            // does not reach the caller.
            grd.MasterTemplate.Tag = null;
            grd.DataSource = null;
            if (!grd.IsDisposed)
            {
                try
                {
                    grd.DataMember = null;
                }
                catch { }                
                try
                {
                    grd.Dispose();
                }
                catch { }
                
            }
        }

        /// <summary>
        /// Makes aDstDt follow aSrcDt. Each source row is matched to a destination row, differing
        /// column values are copied, and unmatched rows are added. Destination rows with no source
        /// match are then removed. A positive aLimitToPatient restricts both sides to "patient_key
        /// = N", so both tables then need a patient_key column; zero or a negative value takes
        /// every row.
        /// </summary>
        public static void Merge(DataTable aSrcDt, DataTable aDstDt, int aLimitToPatient)
        {
            // Load mode is held for the whole merge; EndLoadData runs in the finally block and its
            // failure is only logged.
            aDstDt.BeginLoadData();
            try
            {
                List<string> ColumnSearchIdentifier = new List<string>();
                // Match columns come from the source primary key. The non-worklist paths read
                // ColumnSearchIdentifier[0], so there the source needs at least one key column.
                if (aSrcDt.PrimaryKey.Length > 0)
                {
                    ColumnSearchIdentifier = aSrcDt.PrimaryKey.Select(x => x.ColumnName).ToList();
                }
                DataRow[] wRows = null;
                if (aLimitToPatient > 0)
                {
                    wRows = aSrcDt.Select("patient_key = " + aLimitToPatient.ToString());
                }
                else
                {
                    wRows = aSrcDt.Select();
                }
                foreach (DataRow wSrcDr in wRows)
                {

                    DataRow wDstDr = null;
                    // Worklist tables are matched by primary key when the destination has one,
                    // otherwise by study key or order key through FindDataRow.
                    if (aSrcDt is Worklist.c_client_worklistDataTable)
                    {
                        if (aDstDt.PrimaryKey.Length == 0)
                        {
                            wDstDr = FindDataRow(aDstDt, wSrcDr);
                        }
                        else
                        {
                            // A null key is DBNull, not int, so a row with no study key falls
                            // through to the order-key branch below.
                            if (wSrcDr[ColumnSearchIdentifier[0]] is int)
                            {
                                wDstDr = aDstDt.Rows.Find((int)wSrcDr[ColumnSearchIdentifier[0]]);
                            }
                            else if(ColumnSearchIdentifier[0].ToString() == DSRef.Worklist.c_client_worklist.study_keyColumn.ColumnName 
                                    && wSrcDr.Table.Columns.Contains(DSRef.Worklist.c_client_worklist.order_keyColumn.ColumnName) 
                                    &&  wSrcDr[DSRef.Worklist.c_client_worklist.order_keyColumn.ColumnName] is int)
                            {
                                //if the study key is null, but the ordrer key in the dst table isn't, then based on the filter this order doesn't show in the worklist, so we shouldn't match it.
                                DataRow[] wDstDrs = aDstDt.Select(DSRef.Worklist.c_client_worklist.order_keyColumn.ColumnName + " = " + wSrcDr[DSRef.Worklist.c_client_worklist.order_keyColumn.ColumnName]?.ToString()+ " AND "+ ColumnSearchIdentifier[0] + " is null");
                                // The order-key branch matches only a destination row whose study
                                // key is also null. For example, source order_key 77 with a null
                                // study_key matches a destination row with order_key 77 and no
                                // study_key, but not one with order_key 77 and study_key 5.
                                if (wDstDrs.Count() > 0)
                                {
                                    wDstDr = wDstDrs[0];
                                }
                                else if (wDstDr == null)
                                {
                                    // With no match, the new row is filled and added here. The
                                    // generic copy further down then finds no differing values,
                                    // and the later add check skips it because it is no longer
                                    // Detached.
                                    wDstDr = aDstDt.NewRow();
                                    wDstDr.BeginEdit();
                                    foreach (DataColumn col in aDstDt.Columns)
                                    {
                                        // The Relevance columns are never overwritten, so the
                                        // destination keeps its own values for them.
                                        if (col.ColumnName != "Relevance" && col.ColumnName != "Relevance Flag")
                                        {
                                            //Doing individually so errors on one don't cause errors on others
                                            try
                                            {
                                                if (wSrcDr.Table.Columns.Contains(col.ColumnName))
                                                {
                                                    object srcValue = wSrcDr[col.ColumnName];
                                                    object dstValue = wDstDr[col];
                                                    // Only differing values are written; DBNull equals
                                                    // DBNull and boxed numbers compare by value, so rows
                                                    // that are already equal get no change.
                                                    if (!srcValue.Equals(dstValue))
                                                    {
                                                        // The destination column's ReadOnly flag is cleared
                                                        // so the value can be written; unlike CopyRow, the
                                                        // flag is not set back.
                                                        if (col.ReadOnly) col.ReadOnly = false;

                                                        wDstDr[col] = srcValue;
                                                    }
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                // A failure on one column is logged and the loop
                                                // moves on to the next column.
                                                Logger.WriteError(ex.ToString());
                                            }
                                        }
                                    }
                                    if (wDstDr.RowState == DataRowState.Detached)
                                    {
                                        aDstDt.Rows.Add(wDstDr);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        DataRow[] wDstDrs = null;
                        if(wSrcDr != null)
                        {
                            // A composite key is matched by comparing every key column as text. A
                            // single int key builds a numeric Select filter; any other key builds
                            // a quoted filter with quotes doubled, so O'Brien becomes 'O''Brien'.
                            if(ColumnSearchIdentifier.Count > 1)
                            {
                                wDstDrs = aDstDt.AsEnumerable().Where(x => WlMultipleIdentifier(x, wSrcDr, ColumnSearchIdentifier)).ToArray();
                            }
                            else if (wSrcDr[ColumnSearchIdentifier[0]].GetType().Equals(typeof(int)))
                            {
                                wDstDrs = aDstDt.Select(ColumnSearchIdentifier[0] + " = " + wSrcDr[ColumnSearchIdentifier[0]]?.ToString());
                            }
                            else
                            {
                                wDstDrs = aDstDt.Select(ColumnSearchIdentifier[0] + " = '" + wSrcDr[ColumnSearchIdentifier[0]].ToString().Replace("'", "''") + "'");
                            }
                        }
                        
                        if (wDstDrs.Length > 0)
                        {
                            wDstDr = wDstDrs[0];
                        }
                        else
                        {
                            wDstDr = null;
                        }
                    }

                    // No match means a new detached row, which is filled below and added at the
                    // end of this iteration.
                    if (wDstDr == null)
                    {
                        wDstDr = aDstDt.NewRow();
                    }

                    // One shared copy pass follows, for every matching path, so a matched row ends
                    // with the source's values in all shared columns.
                    wDstDr.BeginEdit();
                    foreach (DataColumn col in aDstDt.Columns)
                    {
                        if (col.ColumnName != "Relevance" && col.ColumnName != "Relevance Flag")
                        {
                            //Doing individually so errors on one don't cause errors on others
                            try
                            {
                                if (wSrcDr.Table.Columns.Contains(col.ColumnName))
                                {
                                    object srcValue = wSrcDr[col.ColumnName];
                                    object dstValue = wDstDr[col];
                                    if (!srcValue.Equals(dstValue))
                                    {
                                        if (col.ReadOnly) col.ReadOnly = false;
                                        wDstDr[col] = srcValue;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.WriteError(ex.ToString());
                            }
                        }
                    }

                    // A new row is added only if no destination row already equals it on all key
                    // columns as text. With an empty key list WlMultipleIdentifier returns false
                    // for every row, so the new row is always added.
                    if (wDstDr.RowState == DataRowState.Detached && aDstDt.AsEnumerable().Where(x => WlMultipleIdentifier(x, wDstDr, ColumnSearchIdentifier)).ToArray().Count() <= 0)
                    {
                        aDstDt.Rows.Add(wDstDr);
                    }
                }

                // The removal pass takes the destination rows under the same patient filter used
                // for the source.
                DataRow[] rowsToRemove = null;
                if (aLimitToPatient > 0)
                {
                    rowsToRemove = aDstDt.Select("patient_key = " + aLimitToPatient.ToString());
                }
                else
                {
                    rowsToRemove = aDstDt.Select();
                }

                // The pass runs only when the counts differ. For example, 5 source rows against 6
                // destination rows looks up each of the 6 in the source; 5 against 5 skips removal
                // entirely.
                if (rowsToRemove.Length != wRows.Length)
                {
                    foreach (DataRow wDstDr in rowsToRemove)
                    {
                        DataRow wRow = null;
                        if (aSrcDt is Worklist.c_client_worklistDataTable)
                        {
                            // A destination row with a null key, or a destination without a
                            // primary key, is looked up by study or order key. Otherwise Rows.Find
                            // on the source is called with the key cast to int.
                            if (aDstDt.PrimaryKey.Length == 0 || wDstDr.IsNull(ColumnSearchIdentifier[0]))
                            {
                                wRow = FindDataRow(aSrcDt, wDstDr);
                            }
                            else
                            {
                                wRow = aSrcDt.Rows.Find((int)wDstDr[ColumnSearchIdentifier[0]]);
                            }
                        }
                        else
                        {
                            // Non-worklist rows are looked up with the same three filter forms
                            // used in the matching pass, with source and destination swapped.
                            DataRow[] wRowsTemp = null;
                            if (wDstDr != null)
                            {
                                if (ColumnSearchIdentifier.Count > 1)
                                {
                                    wRowsTemp = aSrcDt.AsEnumerable().Where(x => WlMultipleIdentifier(x, wDstDr, ColumnSearchIdentifier)).ToArray();
                                }
                                else if (wDstDr[ColumnSearchIdentifier[0]].GetType().Equals(typeof(int)))
                                {
                                    wRowsTemp = aSrcDt.Select(ColumnSearchIdentifier[0] + " = " + wDstDr[ColumnSearchIdentifier[0]]?.ToString());
                                }
                                else
                                {
                                    wRowsTemp = aSrcDt.Select(ColumnSearchIdentifier[0] + " = '" + wDstDr[ColumnSearchIdentifier[0]].ToString().Replace("'", "''") + "'");
                                }
                            }
                            if (wRowsTemp.Length > 0)
                            {
                                wRow = wRowsTemp[0];
                            }
                            else
                            {
                                wRow = null;
                            }
                        }
                        // Rows.Remove takes the row out entirely instead of leaving a pending
                        // deletion, so no delete is recorded for it.
                        if (wRow == null)
                        {
                            aDstDt.Rows.Remove(wDstDr);
                        }
                    }
                }
            }
            finally
            {
                try
                {
                    // EndLoadData re-checks constraints and can throw; the error is logged as a
                    // warning and not rethrown.
                    aDstDt.EndLoadData();
                }
                catch (Exception Ex)
                {
                    Logger.WriteWarning("Relates to #19854 - " + Ex.ToString());
                }
            }

        }

        /// <summary>
        /// Compares two rows column by column as text and stops at the first mismatch. DBNull
        /// becomes "", so a null key equals an empty string. With columns (a, b) and values (1,
        /// "x") against (1, "y"), the result is false; an empty column list also gives false.
        /// </summary>
        private static bool WlMultipleIdentifier(DataRow x, DataRow wDstDr, List<string> ColumnSearchIdentifier)
        {
            bool wResult = false;
            foreach (string wID in ColumnSearchIdentifier)
            {
                wResult = (x[wID].ToString() == wDstDr[wID].ToString());
                if (!wResult)
                    break;
            }
            return wResult;
        }

        /// <summary>
        /// Supports merge, below if we do not have a Primary key, try to match workistems based on the key.
        /// Bug 14299 - Technologists not Allowing to Save Any Diagnostic Reports
        /// We do not add a primary key on the client, because of live update, so we might not have one. 
        /// </summary>
        /// <param name="aDt"></param>
        /// <param name="aDrToFind">row to look ofr in another table, row must have a not null study key</param>
        /// <returns></returns>
        private static DataRow FindDataRow(DataTable aDt, DataRow aDrToFind)
        {
            // Returns the first row whose study key equals the given row's study key. When the
            // given row has no study key, it returns the first row with the same order key and a
            // null study key; with no match it returns null.
            DataRow ret = null;
            //only deal with worklist items on the client.
            if (!aDrToFind.IsNull(DSRef.Worklist.c_client_worklist.study_keyColumn.ColumnName))
            {
                DataRow[] wrows = aDt.Select(DSRef.Worklist.c_client_worklist.study_keyColumn.ColumnName + " = " + aDrToFind[DSRef.Worklist.c_client_worklist.study_keyColumn.ColumnName].ToString());
                if (wrows.Length > 0) ret = wrows[0];
            }
            else
            {
                //a worklist item without a study key only has an order key.
                DataRow[] wrows = aDt.Select(DSRef.Worklist.c_client_worklist.order_keyColumn.ColumnName + " = " + aDrToFind[DSRef.Worklist.c_client_worklist.order_keyColumn.ColumnName].ToString() + " and study_key is null");
                if (wrows.Length > 0) ret = wrows[0];
            }
            return ret;
        }


        /// <summary>
        /// Replaces the destination's rows with the source's through Clear then Merge. It also
        /// hands over the "params" entry that GetCurrentWLRows replays; the same object is stored
        /// in both datasets, and any earlier entry is replaced.
        /// </summary>
        public static void CopyDataSet(DataTable aSrcDt, DataTable aDstDt)
        {
            aDstDt.Clear();//Clear Data table and bake fill data set
            aDstDt.Merge(aSrcDt);
            if (aSrcDt.DataSet != null && aSrcDt.DataSet.ExtendedProperties.Contains("params") && aDstDt.DataSet != null)
            {
                if (aDstDt.DataSet.ExtendedProperties.Contains("params")) aDstDt.DataSet.ExtendedProperties.Remove("params");
                aDstDt.DataSet.ExtendedProperties.Add("params", aSrcDt.DataSet.ExtendedProperties["params"]);
            }
        }

        /// <summary>
        /// Builds a detached row in a new typed dataset: the peer-review worklist type for
        /// peer-review rows, the general worklist type otherwise. Source columns the first table
        /// lacks are added first, so the new row has room for every source value. The returned row
        /// is never added to a table.
        /// </summary>
        public static DataRow CopyToWorklistRow(DataRow wDr)
        {
            if (wDr is WCFClient.ServiceReference.PeerReviewWorklist.c_client_peer_review_worklistRow)
            {
                WCFClient.ServiceReference.PeerReviewWorklist wWlDs = new WCFClient.ServiceReference.PeerReviewWorklist();
                foreach (DataColumn col in wDr.Table.Columns)
                {
                    //check to see if the column exists in the DataSet
                    if (!wWlDs.Tables[0].Columns.Contains(col.ColumnName))
                        wWlDs.Tables[0].Columns.Add(col.ColumnName, col.DataType);
                }

                // The row is created after the extra columns are added, so it includes them.
                WCFClient.ServiceReference.PeerReviewWorklist.c_client_peer_review_worklistRow wWlDr = wWlDs.c_client_peer_review_worklist.Newc_client_peer_review_worklistRow();

                (wWlDs.c_client_peer_review_worklist as System.Data.DataTable).PrimaryKey = null;
                (wWlDs.c_client_peer_review_worklist as System.Data.DataTable).Constraints.Clear();

                // Key and constraints were cleared on the new table first, so the copied values
                // are not checked against them here or if the row is added later. Only columns
                // present in both tables are copied.
                foreach (DataColumn wDestinationCol in (wWlDs.c_client_peer_review_worklist as System.Data.DataTable).Columns)
                {
                    //check to see if the column exists in the DataSet
                    if (wDr.Table.Columns.Contains(wDestinationCol.ColumnName)) wWlDr[wDestinationCol] = wDr[wDestinationCol.ColumnName];
                }
                // Every extended property of the source dataset, including "params", is copied by
                // reference; the source row's table must belong to a dataset.
                foreach (var item in wDr.Table.DataSet.ExtendedProperties.Keys)
                {
                    wWlDs.ExtendedProperties[item] = wDr.Table.DataSet.ExtendedProperties[item];
                }
                return wWlDr;
            }
            else
            {
                // Same steps as the peer-review branch, using the general worklist dataset and its
                // c_client_worklist table.
                WCFClient.ServiceReference.Worklist wWlDs = new WCFClient.ServiceReference.Worklist(); 
                foreach (DataColumn col in wDr.Table.Columns)
                {
                    //check to see if the column exists in the DataSet
                    if (!wWlDs.Tables[0].Columns.Contains(col.ColumnName))
                        wWlDs.Tables[0].Columns.Add(col.ColumnName, col.DataType);
                }

                Worklist.c_client_worklistRow wWlDr = wWlDs.c_client_worklist.Newc_client_worklistRow();

                (wWlDs.c_client_worklist as System.Data.DataTable).PrimaryKey = null;
                (wWlDs.c_client_worklist as System.Data.DataTable).Constraints.Clear();

                foreach (DataColumn wDestinationCol in (wWlDs.c_client_worklist as System.Data.DataTable).Columns)
                {
                    //check to see if the column exists in the DataSet
                    if (wDr.Table.Columns.Contains(wDestinationCol.ColumnName)) wWlDr[wDestinationCol] = wDr[wDestinationCol.ColumnName];
                }
                foreach (var item in wDr.Table.DataSet.ExtendedProperties.Keys)
                {
                    wWlDs.ExtendedProperties[item] = wDr.Table.DataSet.ExtendedProperties[item];
                }
                return wWlDr;
            }            
        }

        /// <summary>
        /// Makes a detached row of the same table holding a shallow copy of the values. A null row,
        /// or a row with no table, gives null.
        /// </summary>
        public static DataRow CopyToDataRow(DataRow wDr)
        {
            DataRow wNewDr = null;
            if(wDr?.Table != null)
            {
                wNewDr = wDr.Table.NewRow();
                wNewDr.ItemArray = wDr.ItemArray.Clone() as Object[];
            }
            return wNewDr;
        }

        /// <summary>
        /// Guarantees at least one row by using the default AddEmptyRow path, which needs the table
        /// to belong to a dataset.
        /// </summary>
        public static void EnsureHasRow(DataTable aDataTable)
        {
            if (aDataTable.Rows.Count == 0) AddEmptyRow(aDataTable);
        }

        /// <summary>
        /// The source must be a DataRow or the cast throws; DBNull or null gives "", and any other
        /// value gives its trimmed text.
        /// </summary>
        internal static string GetColumnStrValue(object mDataSource, string aDataColumnName)
        {
            DataRow wDr = (DataRow)mDataSource;
            object wValue = wDr[aDataColumnName];
            if (wValue == DBNull.Value) return "";
            if (wValue == null) return "";
            return wValue.ToString().Trim();
        }

        public static string GetValueForSelect(object mDataSource, DataColumn aDataColumn)
        {
            return GetValueForSelect(mDataSource, aDataColumn.ColumnName);
        }

        /// <summary>
        /// Anything other than a DataRow, including null, gives DBNull.Value instead of throwing.
        /// </summary>
        public static object GetValueFor(object mDataSource, string aDataColumn)
        {
            if (mDataSource is DataRow)
            {
                DataRow wDr = (DataRow)mDataSource;
                return wDr[aDataColumn];
            }
            else
                return DBNull.Value;
        }

        /// <summary>
        /// Builds the right-hand side of a Select comparison. Null gives " Is Null ", a string
        /// gives "= 'O''Neil'" for O'Neil, and any other value uses its ToString, so 42 gives "=
        /// 42". A non-DataRow source throws.
        /// </summary>
        public static string GetValueForSelect(object mDataSource, string aDataColumn)
        {
            if (mDataSource is DataRow)
            {
                DataRow wDr = (DataRow)mDataSource;
                if (wDr.IsNull(aDataColumn)) return " Is Null ";
                if (wDr[aDataColumn] is string) return "= '" + wDr[aDataColumn].ToString().Replace("'", "''") + "'";
                else return "= " + wDr[aDataColumn].ToString();
            }
            throw new Exception("get method not writen for given type");

        }

        /// <summary>
        /// Copies each destination column that also exists in the source, matched by name; other
        /// destination columns are left alone and a null source changes nothing. ReadOnly is
        /// cleared just for the write and then restored.
        /// </summary>
        public static void CopyRow(DataRow dRowSrc, DataRow dRowDst)
        {
            if (dRowSrc == null) { return; }
            foreach (DataColumn col in dRowDst.Table.Columns)
            {
                bool wReadOnly = col.ReadOnly;
                if (col.ReadOnly) col.ReadOnly = false;
                if (dRowSrc.Table.Columns.Contains(col.ColumnName))
                {
                    dRowDst[col.ColumnName] = dRowSrc[col.ColumnName];
                }
                if (wReadOnly) col.ReadOnly = true;
            }
        }

        /// <summary>
        /// for a table synch up filters across data sets.
        /// </summary>
        /// <param name="ctr"></param>
        /// <param name="aDataTable"></param>
        /// <param name="aFilter"></param>
        /// <param name="aSortExp"></param>
        /// <returns></returns>
        public static DataRow[] GetLookupData(Control ctr, DataTable aDataTable, string aFilter, string aSortExp)
        {
            // For Personnel data, a referring-physician filter or a control bound to a document
            // distribution row is narrowed to the person keys returned by
            // MakeSureDSHasPrevPersonnel. The spaces are removed but case is kept, so the filter
            // must use the lowercase column name to match.
            if (aDataTable.DataSet is Personnel)
            {
                string wPrevPhysician = BindingHelper.MakeSureDSHasPrevPersonnel(ctr, aDataTable.DataSet);
                if (aFilter.Replace(" ", "").Contains(DSRef.Personnel.l_person.referring_physician_flagColumn.ColumnName.ToLower() + "='Y'") || ctr.DataBindings[0].DataSource is WCFClient.ServiceReference.DocumentDistribution.c_document_distributionRow)
                {
                    // An empty key list becomes "in (-1)", which matches only a row whose
                    // person_key is -1.
                    if (wPrevPhysician.Length > 0)
                        aFilter = aFilter + " and person_key in (" + wPrevPhysician + ")";
                    else
                        aFilter = aFilter + " and person_key in (-1)"; //don't get any thing
                }
            }
            // A filter that starts with "and" has the word removed. For example, an empty filter
            // plus " and person_key in (5)" becomes "person_key in (5)".
            if (aFilter.Trim().StartsWith("and ")) aFilter = aFilter.Trim().Substring(4);
            return aDataTable.Select(aFilter, aSortExp);
        }

        /// <summary>
        /// Gets a data view for the table, filter and sort, cached in the data set's extended properties.
        /// </summary>
        /// <param name="aDataTable"></param>
        /// <param name="aFilter"></param>
        /// <param name="aSortExp"></param>
        /// <returns></returns>
        public static DataView GetLookupDataView(DataTable aDataTable, string aFilter, string aSortExp)
        {
            // The cache key joins the table's text, the filter and the sort; for a table l_person,
            // filter "active='Y'" and sort "name" it is "DataView l_person active='Y'~name".
            string wViewName = "DataView " + aDataTable + " " + aFilter + "~" + aSortExp;
            DataView wDataView = null;

            // A cached view is returned as it is and keeps following the table's current rows. A
            // table without a dataset gets a new, uncached view on each call.
            if (aDataTable.DataSet != null && aDataTable.DataSet.ExtendedProperties.ContainsKey(wViewName))
            {
                wDataView = (DataView)aDataTable.DataSet.ExtendedProperties[wViewName];
            }
            else
            {
                wDataView = new DataView(aDataTable, aFilter, aSortExp, DataViewRowState.CurrentRows);
                if (aDataTable.DataSet != null)
                    aDataTable.DataSet.ExtendedProperties.Add(wViewName, wDataView);
            }
            return wDataView;
        }

        /// <summary>
        /// Gets the current worklist item associated with this patient folder work list item passed in.  The DS may not have everything in it
        /// NOTE:  This method will not return records hidden by facility security
        /// </summary>
        /// <param name="aWorkListRow">aWorkListRow a work list row which will the the basis of the refresh.  Contains keys needed for the search</param>
        /// <returns></returns>
        public static DataRow GetCurrentWLRow(DataRow aWorkListRow)
        {
            // All columns are requested only when the row carries a non-null _columns_filled
            // value. The result is the first row of the first table returned, or null when nothing
            // came back.
            bool wGetAll = aWorkListRow.Table.Columns.Contains("_columns_filled") && !aWorkListRow.IsNull("_columns_filled");
            DataSet wCurrentWlDataRows = GetCurrentWLRows(new List<DataRow> { aWorkListRow }, wGetAll);
            if (wCurrentWlDataRows.Tables[0].Rows.Count > 0)
                return wCurrentWlDataRows.Tables[0].Rows[0];
            return null;
        }

        /// <summary>
        /// Refreshes worklist rows from the server. Rows filled within the last half second are
        /// reused as they are; the rest are re-fetched, either by replaying the service call
        /// recorded in "params" or through one DataStore call per row. The list must not be empty,
        /// and the table of its first row decides the schema, key and typed dataset of the result.
        /// </summary>
        public static DataSet GetCurrentWLRows(List<DataRow> aWorkListRows, bool aGetAllCollumns)
        {
            DataSet wCurrentWlDataRows = null;

            DataTable wTable = aWorkListRows[0].Table;
            #region FillDataSet
            List<DataRow> wRowsThatNeedFilling = new List<DataRow>();
            List<DataRow> wRowsThatAlreadyFilled = new List<DataRow>();
            foreach (DataRow wWorkListRow in aWorkListRows)
            {
                if (wWorkListRow.Table.Columns.Contains("_columns_filled") && !wWorkListRow.IsNull("_columns_filled") &&
                    wWorkListRow.Table.Columns.Contains("_columns_filled_time") && !wWorkListRow.IsNull("_columns_filled_time"))
                {
                    // For example, a row filled 300 ms ago is reused and one filled 800 ms ago is
                    // fetched again; a row missing either fill column is always fetched.
                    if ((DateTime.Now - (DateTime)wWorkListRow["_columns_filled_time"]).TotalMilliseconds < 500)//if filled in the last half second, it is good
                    {
                        wRowsThatAlreadyFilled.Add(wWorkListRow);
                    }
                    else
                    {
                        wRowsThatNeedFilling.Add(wWorkListRow);
                    }
                }
                else
                {
                    wRowsThatNeedFilling.Add(wWorkListRow);
                }
            }
            if (wRowsThatNeedFilling.Count > 0)
            {

                List<WCFClient.ServiceReference.StatusTypesStatus> mStatuses = new List<WCFClient.ServiceReference.StatusTypesStatus>();
                foreach (var v in Enum.GetValues(typeof(WCFClient.ServiceReference.StatusTypesStatus)))
                {
                    mStatuses.Add((WCFClient.ServiceReference.StatusTypesStatus)v);
                }

                // The replay path needs "params" and a primary key on the table. The entry is an
                // object array: slot 0 holds the static MethodInfo invoked with a null target, and
                // slot 1 holds its recorded arguments.
                if (wTable.DataSet != null && wTable.DataSet.ExtendedProperties.Contains("params") && wTable.PrimaryKey.Length != 0)
                {
                    object[] paramObjs = ((object[])wTable.DataSet.ExtendedProperties["params"]);
                    MethodInfo v = paramObjs[0] as MethodInfo;

                    // Slot 1 gets an empty column list when every column is requested, and slot 2
                    // gets the worklist_item_key values. A row whose key is DBNull converts to ""
                    // and is left out of the list.
                    if (v.Name == "GetWL2Items")
                    {
                        // The recorded arguments are shallow-copied, so the stored array keeps its
                        // original values for later replays.
                        object[] wArgs = new List<object>((object[])paramObjs[1]).ToArray();
                        //get all info for all columns requested for the workitem, just with differnt keys
                        if (aGetAllCollumns) 
                        {
                            wArgs[1] = new string[0];
                        }
                        List<int> wWorklistItemKeys = new List<int>();
                        wRowsThatNeedFilling.Where(x => !string.IsNullOrEmpty(Convert.ToString(x[DSRef.Worklist.c_client_worklist.worklist_item_keyColumn.ColumnName]))).ToList().ForEach(x => wWorklistItemKeys.Add((int)x[DSRef.Worklist.c_client_worklist.worklist_item_keyColumn.ColumnName]));

                        wArgs[2] = wWorklistItemKeys.ToArray();
                        wCurrentWlDataRows = ((WCFClient.ServiceReference.DataContainer)v.Invoke(null, wArgs)).Data;
                    }
                    else
                    {
                        // For other methods, the first GridWSColumnFilter[] argument is found;
                        // wPkIndex is its position, and the new filter array is written back
                        // there.
                        object[] wArgs = new List<object>((object[])paramObjs[1]).ToArray();

                        //Search the parameters and find the PK filter
                        List<GridWSColumnFilter> wPkColFilter = null;
                        int wPkIndex = 0;
                        foreach (object obj in wArgs)
                        {
                            if (obj is GridWSColumnFilter[])
                            {
                                wPkColFilter = new List<GridWSColumnFilter>((GridWSColumnFilter[])obj);
                                break;
                            }
                            wPkIndex++;
                        }

                        //Add a primary key filter based on the rows in the worklist.
                        if (wPkColFilter != null)
                        {
                            // One Equal filter is added per key column, listing that column's
                            // value from every row being refreshed. For example, keys 11 and 12
                            // give worklist_item_key Equal [11, 12]. Each value is cast to int, so
                            // key columns must hold ints.
                            foreach (DataColumn wPK in wTable.PrimaryKey)
                            {
                                GridWSColumnFilter row = new GridWSColumnFilter
                                {
                                    ColumnName = wPK.ColumnName,
                                    Operation = WCFClient.ServiceReference.Operation.Equal,
                                    OperationSpecified = true
                                };

                                List<object> wFilterValues = new List<object>();
                                wRowsThatNeedFilling.ForEach(x => wFilterValues.Add((int)x[wPK.ColumnName]));
                                row.Values = wFilterValues.ToArray();
                                wPkColFilter.Add(row);
                            }
                        }
                        // When every column is requested, the filter slot gets an empty string
                        // array instead of the key filters built above.
                        if (aGetAllCollumns)
                        {
                            wArgs[wPkIndex] = new string[0];
                        }
                        else
                        {
                            wArgs[wPkIndex] = wPkColFilter.ToArray();
                        }
                        wCurrentWlDataRows = ((WCFClient.ServiceReference.DataContainer)v.Invoke(null, wArgs)).Data;
                    }
                }
                else
                {
                    // Rows are tried in this order: a my_folder_key column, then a non-null study
                    // key, then a non-null order key outside the direct-message inbox, then the
                    // inbox itself. A row that fits none adds nothing. The first non-null result
                    // becomes the accumulator and later results are merged into it.
                    foreach (DataRow wWorkListRow in wRowsThatNeedFilling)
                    {
                        DataSet wTempDs = null;
                        if (wWorkListRow.Table.Columns.Contains("my_folder_key"))
                        {
                            // An order or study key that prints as empty, such as DBNull, is sent
                            // as -1.
                            int wOrderKey = -1;
                            int wStudyKey = -1;
                            if (wWorkListRow[DSRef.Worklist.c_client_worklist.order_keyColumn.ColumnName] != null && !string.IsNullOrEmpty(wWorkListRow[DSRef.Worklist.c_client_worklist.order_keyColumn.ColumnName].ToString()))
                            {
                                wOrderKey = (int)wWorkListRow[DSRef.Worklist.c_client_worklist.order_keyColumn.ColumnName];
                            }

                            if (wWorkListRow[DSRef.Worklist.c_client_worklist.study_keyColumn.ColumnName] != null && !string.IsNullOrEmpty(wWorkListRow[DSRef.Worklist.c_client_worklist.study_keyColumn.ColumnName].ToString()))
                            {
                                wStudyKey = (int)wWorkListRow[DSRef.Worklist.c_client_worklist.study_keyColumn.ColumnName];
                            }
                            wTempDs = (Worklist)DataStore.GetMyFolderItem(
                                    (int)wWorkListRow["my_folder_key"],
                                    (int)wWorkListRow[DSRef.Worklist.c_client_worklist.patient_keyColumn.ColumnName],
                                    wOrderKey,
                                    wStudyKey).Data;
                        }
                        else if (wWorkListRow.Table.Columns.Contains(DSRef.Worklist.c_client_worklist.study_keyColumn.ColumnName) && !wWorkListRow.IsNull(DSRef.Worklist.c_client_worklist.study_keyColumn.ColumnName))
                        {
                            // The patient and order keys are cast to int here, so both must be
                            // non-null on rows that carry a study key.
                            wTempDs = (Worklist)DataStore.GetPatientFolder((int)wWorkListRow[DSRef.Worklist.c_client_worklist.patient_keyColumn.ColumnName], (int)wWorkListRow[DSRef.Worklist.c_client_worklist.order_keyColumn.ColumnName], (int)wWorkListRow[DSRef.Worklist.c_client_worklist.study_keyColumn.ColumnName], ColumnForPatientFolder.ToArray(), false).Data;
                        }
                        else if (wWorkListRow.Table.TableName != "c_directmessage_inbox" && wWorkListRow.Table.Columns.Contains(DSRef.Worklist.c_client_worklist.order_keyColumn.ColumnName) && !wWorkListRow.IsNull(DSRef.Worklist.c_client_worklist.order_keyColumn.ColumnName))
                        {
                            wTempDs = (Worklist)DataStore.GetPatientFolder((int)wWorkListRow[DSRef.Worklist.c_client_worklist.patient_keyColumn.ColumnName], (int)wWorkListRow[DSRef.Worklist.c_client_worklist.order_keyColumn.ColumnName], ColumnForPatientFolder.ToArray(), true).Data;
                        }
                        else if (wWorkListRow.Table.TableName == "c_directmessage_inbox")
                        {
                            // An inbox row is not fetched; its own values are copied into an empty
                            // clone of its dataset's schema.
                            if (wTempDs == null) wTempDs = wWorkListRow.Table.DataSet.Clone();
                            wTempDs.Merge(new DataRow[] { wWorkListRow });
                        }

                        if (wCurrentWlDataRows == null)
                        {
                            wCurrentWlDataRows = wTempDs;
                        }
                        else if (wTempDs != null)
                        {
                            wCurrentWlDataRows.Merge(wTempDs);
                        }
                    }
                }
            }
            #endregion
            #region RefilterExistingRows
            // Reused rows are imported, with their values and state, into the first table of the
            // result, or into a schema clone of their own dataset when nothing was fetched.
            if (wRowsThatAlreadyFilled.Count > 0)
            {
                if (wCurrentWlDataRows == null)
                {
                    wCurrentWlDataRows = wRowsThatAlreadyFilled[0].Table.DataSet.Clone();
                }
                wRowsThatAlreadyFilled.ForEach(x => wCurrentWlDataRows.Tables[0].ImportRow(x));
            }
            #endregion
            return ConvertDataSetToStronglyTypedDataSet(aWorkListRows, wCurrentWlDataRows);
        }


        /// <summary>
        /// Converts an untyped dataset object into a dataset of the type of the rows' data set, and sets the primary key of its first table
        /// to match the rows' table.  A data set that is already typed is used as it is.
        /// </summary>
        /// <param name="wRowsThatNeedFilling">The rows whose data set type and primary key are used.</param>
        /// <param name="wSourceDataSetRowsToMergeInto">The source data set loaded up with data.</param>
        /// <returns></returns>
        private static DataSet ConvertDataSetToStronglyTypedDataSet(List<DataRow> wRowsThatNeedFilling, DataSet wSourceDataSetRowsToMergeInto)
        {
            DataSet wCurrentWlDataRows;
            // A result whose first table is not named "_data" is treated as already typed and used
            // as it is.
            if (wSourceDataSetRowsToMergeInto != null && wSourceDataSetRowsToMergeInto.Tables != null && wSourceDataSetRowsToMergeInto.Tables[0] != null && wSourceDataSetRowsToMergeInto.Tables[0].TableName != "_data")
            {
                wCurrentWlDataRows = wSourceDataSetRowsToMergeInto;
            }
            else
            {
                // Use the type from the rows
                wCurrentWlDataRows = (DataSet)Activator.CreateInstance(wRowsThatNeedFilling[0].Table.DataSet.GetType());

                //Defer the use of foreign key constraints.
                wCurrentWlDataRows.EnforceConstraints = false;

                // The untyped first table is merged into the typed one; AddWithKey adds any
                // columns or keys the typed table lacks.
                if (wSourceDataSetRowsToMergeInto != null && wSourceDataSetRowsToMergeInto.Tables != null && wSourceDataSetRowsToMergeInto.Tables[0] != null)
                {
                    wCurrentWlDataRows.Tables[0].Merge(wSourceDataSetRowsToMergeInto.Tables[0], false, MissingSchemaAction.AddWithKey);
                }
            }

            List<DataColumn> wKeysOfDestinationDataSet = new List<DataColumn>();
            // Key columns are matched by name, so the result's first table gets the same primary
            // key as the rows' table, ready for Rows.Find by callers.
            foreach (DataColumn wPrimaryKeyColumn in wRowsThatNeedFilling[0].Table.PrimaryKey)
            {
                wKeysOfDestinationDataSet.Add(wCurrentWlDataRows.Tables[0].Columns[wPrimaryKeyColumn.ColumnName]);
            }
            wCurrentWlDataRows.Tables[0].PrimaryKey = wKeysOfDestinationDataSet.ToArray();
            return wCurrentWlDataRows;
        }



        /// <summary>
        /// Returns the ICD lookup container for a study. It combines codes from the patient problem
        /// list, the first active item of the chosen study, and the study's interpretation
        /// indications. The wIndications argument is returned unchanged when there are no problem
        /// keys and no other keys are found; a null study container gives null.
        /// </summary>
        public static WCFClient.ServiceReference.DataContainer PopulateIndicationData(WCFClient.ServiceReference.StudyContainer aStudyContainerFromDB, WCFClient.ServiceReference.DataContainer wIndications, WCFClient.ServiceReference.Study.c_studyRow rw = null)
        {
            if (aStudyContainerFromDB == null) return null;
            int[] wProblemKeys = ((DataTable)aStudyContainerFromDB.patient.c_patient_problem_list).Rows.Cast<WCFClient.ServiceReference.Patient.c_patient_problem_listRow>().Select(row => row.indication_key).ToArray();

            if (wProblemKeys != null && wProblemKeys.Length > 0)
            {
                // Any problem keys replace the passed-in container with a fresh lookup, which is
                // also stored on the study dataset under "foundProblemIndications".
                wIndications = WCFClient.DataStore.FindIcdByIds(wProblemKeys.ToArray());
                // The old entry is removed first because Add would throw on an existing key.
                if (aStudyContainerFromDB.study.ExtendedProperties.ContainsKey("foundProblemIndications"))
                    aStudyContainerFromDB.study.ExtendedProperties.Remove("foundProblemIndications");
                aStudyContainerFromDB.study.ExtendedProperties.Add("foundProblemIndications", wIndications);
            }

            if (aStudyContainerFromDB.study.c_study.Rows.Count > 0)
            {
                WCFClient.ServiceReference.Study.c_studyRow wPrimaryStudyRow = null;
                // An explicit study row takes precedence; otherwise the dataset's PrimaryRow is
                // used.
                if (rw != null)
                {
                    wPrimaryStudyRow = rw;
                }
                else
                {
                    wPrimaryStudyRow = aStudyContainerFromDB.study.PrimaryRow;
                }
                // Only the first active, non-deleted item of the chosen study is used. With no
                // such item, no item indications are used.
                WCFClient.ServiceReference.Study.c_study_itemRow wtmpItemRow = aStudyContainerFromDB.study.c_study_item.Where(a => a.RowState != DataRowState.Deleted && a.study_key == wPrimaryStudyRow.study_key && a.active_flag == "Y").FirstOrDefault();
                // With no active item, the item indication list starts empty.
                List<int> wIndicationKeys = ((DataTable)aStudyContainerFromDB.study.c_study_item_indication).Rows.Cast<WCFClient.ServiceReference.Study.c_study_item_indicationRow>().Where(row => wtmpItemRow != null && row.RowState != DataRowState.Deleted && row.study_item_key == wtmpItemRow.study_item_key).Select(row => row.indication_key).ToList();

                //Add interpretation indications
                int[] wInterpretationIndications = ((DataTable)aStudyContainerFromDB.study.c_interpretation_indication).Rows.Cast<WCFClient.ServiceReference.Study.c_interpretation_indicationRow>().Where(row => row.RowState != DataRowState.Deleted && row.study_key == wPrimaryStudyRow.study_key).Select(row => row.indication_key).ToArray();

                // Interpretation keys already among the problem keys are dropped. For example,
                // problem keys {5}, item keys {7} and interpretation keys {5, 8} give {7, 8}.
                foreach (int indication in wInterpretationIndications)
                {
                    if (!wProblemKeys.Contains(indication))
                    {
                        wIndicationKeys.Add(indication);
                    }
                }
                //if there is a patient problem list, then there is a chance that the indications
                // are with respect to that problem list, however if there aren't indications
                // for the problem list then we may have these indications to fall back on.
                if (wProblemKeys != null && wIndicationKeys.Count > 0)
                {
                    // The second lookup is merged into the existing container's data; with no
                    // container yet, it becomes the result.
                    if (wIndications != null)
                    {
                        wIndications.Data.Merge(WCFClient.DataStore.FindIcdByIds(wIndicationKeys.ToArray()).Data);
                    }
                    else
                    {
                        wIndications = WCFClient.DataStore.FindIcdByIds(wIndicationKeys.ToArray());
                    }
                }
            }
            return wIndications;
        }
    }
}
