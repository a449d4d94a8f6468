/*
 * Replaces the grid's built-in filtering with a per-row check of the active filter descriptors
 * against the bound DataTable. Bind turns this on only for a table with a single-column primary
 * key, because matching rows are recognised by that key. For each distinct filter expression, a
 * DataView finds the matching rows once and their key values are cached. A ValueChanged from
 * anything other than a filter combo text box clears that cache, and Dispose detaches both grid
 * handlers.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using MainApp.Controls.Grid.GridColumn;
using Microsoft.CSharp.RuntimeBinder;
using Binding = System.Windows.Forms.Binding;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using UILib.Dialogs;

namespace UILib.Helpers
{
    public class CustomFilterHelper : IDisposable
    {
        private RadGridView mRadGridView;
        /// <summary>
        /// Maps each filter expression string to a Hashtable whose keys are the primary-key values
        /// of the rows matching it.
        /// </summary>
        private Hashtable mFilterCache = new Hashtable();
        public CustomFilterHelper(RadGridView aGrid)
        {
            mRadGridView = aGrid;
        }

        public void Bind(DataSet aDataSet, string aDataTableName)
        {
            // Cleared on every Bind, because cached keys describe the previously bound rows.
            ClearFilterCache();
            if ((aDataSet != null) && aDataSet.Tables.Contains(aDataTableName) && (aDataSet.Tables[aDataTableName].PrimaryKey.Length == 1))
            {
                mRadGridView.EnableCustomFiltering = true;
                // Removing before adding keeps repeated Bind calls from subscribing the handlers
                // more than once.
                mRadGridView.CustomFiltering -= MGrid_CustomFiltering;
                mRadGridView.CustomFiltering += MGrid_CustomFiltering;
                mRadGridView.ValueChanged -= MRadGridView_ValueChanged;
                mRadGridView.ValueChanged += MRadGridView_ValueChanged;
            }
            else
            {
                // Without that table or with a composite or missing key, the grid uses its own
                // filtering and the handlers are detached.
                mRadGridView.EnableCustomFiltering = false;
                mRadGridView.CustomFiltering -= MGrid_CustomFiltering;
                mRadGridView.ValueChanged -= MRadGridView_ValueChanged;
            }
        }

        private void MRadGridView_ValueChanged(object sender, EventArgs e)
        {
            // For a text box editor in a filter combo cell, the cell text is set to its string
            // value and later text changes are cancelled. The cancelling handler is removed first
            // so the Text assignment is not blocked, and it is attached only once. Any other value
            // change clears the cache, so the next filtering pass recomputes matches.
            if (sender is RadTextBoxEditor && ((BaseInputEditor) (RadTextBoxEditor) sender).OwnerElement is GridFilterComboBoxCellElement)
            {
                ((GridFilterComboBoxCellElement) (object) ((BaseInputEditor) (RadTextBoxEditor) sender).OwnerElement).TextChanging -= CustomFilterHelper_TextChanging;

                if (((GridFilterComboBoxCellElement) (object) ((BaseInputEditor) (RadTextBoxEditor) sender).OwnerElement).Value is string)
                {
                    ((GridFilterComboBoxCellElement) (object) ((BaseInputEditor) (RadTextBoxEditor) sender).OwnerElement).Text = ((GridFilterComboBoxCellElement) (object) ((BaseInputEditor) (RadTextBoxEditor) sender).OwnerElement).Value.ToString();
                    ((GridFilterComboBoxCellElement) (object) ((BaseInputEditor) (RadTextBoxEditor) sender).OwnerElement).TextChanging += CustomFilterHelper_TextChanging;
                }
            }
            else
            {
                ClearFilterCache();
            }
        }

        private void CustomFilterHelper_TextChanging(object sender, TextChangingEventArgs e)
        {
            e.Cancel = true;
        }
        private void ClearFilterCache()
        {
            mFilterCache = new Hashtable();
        }
        /// <summary>
        /// Runs for each row and hides it when a descriptor rejects it; checking stops once the row
        /// is hidden.
        /// </summary>
        private void MGrid_CustomFiltering(object sender, GridViewCustomFilteringEventArgs e)
        {
            if (e.Template.FilterDescriptors.Count > 0)
            {
                foreach (FilterDescriptor xDescriptor in e.Template.FilterDescriptors)
                {
                    if (e.Visible == false)
                        return;

                    if (xDescriptor.Operator != FilterOperator.None)
                    {
                        DataRow xRow = ((DataRowView) (object) e.Row.DataBoundItem).Row;
                        // A combo box descriptor with a non-empty key set tests the row's column
                        // value, as a string, against those keys without building an expression.
                        // An empty key set falls through to the expression path.
                        if (xDescriptor is ComboBoxFilterDescriptor)
                        {
                            Hashtable xHashTable = ((ComboBoxFilterDescriptor)xDescriptor).GetExpressionKeys();
                            if (xHashTable.Count > 0)
                            {
                                if (xHashTable.Contains(xRow[xDescriptor.PropertyName].ToString()))
                                {
                                    continue;
                                }
                                e.Visible = false;
                                continue;
                            }
                        }
                        string strFilterExp = xDescriptor.Expression;
                        // Each #x# literal becomes DateTimeOffset(#x#, hours ,minutes) with the
                        // current local offset. The bell character marks the rewritten '#' signs
                        // so the loop does not find them again, then turns back into '#'. With
                        // offset +02:00, "[D] > #x#" becomes "[D] > DateTimeOffset(#x#, 2 ,0)".
                        if (xRow.Table.Columns[xDescriptor.PropertyName].DataType == typeof(DateTimeOffset))
                        {
                            while (strFilterExp.Contains("#"))
                            {
                                strFilterExp = strFilterExp.Substring(0, strFilterExp.IndexOf("#")) + "DateTimeOffset(\u0007" +
                                               strFilterExp.Substring(strFilterExp.IndexOf("#") + 1);
                                DateTimeOffset xOffset = DateTimeOffset.Now;
                                strFilterExp = strFilterExp.Substring(0, strFilterExp.IndexOf("#")) + "\u0007, " +
                                               xOffset.Offset.Hours.ToString() + " ," +
                                               xOffset.Offset.Minutes.ToString() + ")" +
                                               strFilterExp.Substring(strFilterExp.IndexOf("#") + 1);
                            }
                            strFilterExp = strFilterExp.Replace('\u0007', '#');

                            // A LIKE on a DateTimeOffset column empties the expression, so that
                            // descriptor neither gets cached nor hides the row.
                            if (strFilterExp.Contains("] LIKE "))
                            {
                                strFilterExp = "";
                            }
                        }
                        // The DataView evaluates the expression over the whole table once per
                        // distinct expression, and later rows reuse the cached key set.
                        if ((strFilterExp.Length > 0) && !mFilterCache.Contains(strFilterExp))
                        {
                            //need to actually filter the datatable
                            DataView xFoundRows = new DataView(((DataRowView) (object) e.Row.DataBoundItem).Row.Table, strFilterExp, "", DataViewRowState.CurrentRows);
                            Hashtable xPKCache = new Hashtable();
                            foreach (DataRow xMatchRow in xFoundRows.ToTable().Rows)
                            {
                                // Only the first primary-key column is used, matching the
                                // single-column key that Bind requires.
                                xPKCache[xMatchRow[xFoundRows.Table.PrimaryKey[0].ColumnName]] = true;
                            }
                            mFilterCache[strFilterExp] = xPKCache;
                        }
                        if (mFilterCache.Contains(strFilterExp))
                        {
                            Hashtable xPKCache = (Hashtable) mFilterCache[strFilterExp];
                            DataRow xGridRow = ((DataRowView) (object) e.Row.DataBoundItem).Row;
                            // A row whose key is missing from the match set is hidden.
                            if (!xPKCache.Contains(xGridRow[xGridRow.Table.PrimaryKey[0].ColumnName]))
                            {
                                e.Visible = false;
                            }
                        }
                    }
                }
            }
        }

        public void Dispose()
        {
            // Detaches both handlers when a grid is held; the filter cache is left as it is.
            if (mRadGridView != null)
            {
                mRadGridView.CustomFiltering -= MGrid_CustomFiltering;
                mRadGridView.ValueChanged -= MRadGridView_ValueChanged;
            }
            mRadGridView = null;
        }
    }
}
