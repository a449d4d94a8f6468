/*
 * Blocks primary-key edits in a bound grid once RegisterForPKRenamingValidation has hooked the
 * grid's CellValidating event. When the first primary-key column of a stored row changes, the old
 * key is passed to DataStore.CanRowBeDeleted, and a false result cancels the edit with an error
 * box. The same handler also cancels any rename of one fixed group name. The Disposed handler
 * detaches both handlers, so neither stays attached after the grid goes away.
 */
using System;
using WCFClient;
using CommonLib;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using System.Data;
using WCFClient.ServiceReference;


namespace UILib.Helpers
{
    class PKRenameHelper
    {
        /// <summary>
        /// Call once per grid, because each call attaches one more pair of handlers.
        /// </summary>
        static internal void RegisterForPKRenamingValidation(UILib.Controls.RGridView aGrid)
        {
            aGrid.CellValidating += new CellValidatingEventHandler(radGridView1_CellValidating);
            aGrid.Disposed += new EventHandler(aGrid_Disposed);
        }

        static void aGrid_Disposed(object sender, EventArgs e)
        {
            ((UILib.Controls.RGridView)sender).Disposed -= new EventHandler(aGrid_Disposed);
            ((UILib.Controls.RGridView)sender).CellValidating -= new CellValidatingEventHandler(radGridView1_CellValidating);
        }

        static private void radGridView1_CellValidating(object sender, CellValidatingEventArgs e)
        {
            // The handler reacts only to a real change on a row bound to a DataRowView whose table
            // declares a primary key.
            if (e.Value != null && !(e.Value.Equals(e.OldValue)) && e.Row.DataBoundItem != null &&
                ((DataRowView)e.Row.DataBoundItem).Row.Table.PrimaryKey.Length > 0)
            {
                // Added and deleted rows are skipped, because only a row already stored has a key
                // that other records can point to.
                if (((DataRowView)e.Row.DataBoundItem).Row.RowState == DataRowState.Modified ||
                    ((DataRowView)e.Row.DataBoundItem).Row.RowState == DataRowState.Unchanged)
                {
                    // Current equal to Original means the stored key has not been changed by an
                    // earlier edit. Only PrimaryKey[0] is checked, so the other columns of a
                    // composite key are never guarded.
                    if (((DataRowView)e.Row.DataBoundItem).Row[e.Column.FieldName].Equals(((DataRowView)e.Row.DataBoundItem).Row[e.Column.FieldName, DataRowVersion.Original])
                        && e.Column.FieldName == ((DataRowView)e.Row.DataBoundItem).Row.Table.PrimaryKey[0].ColumnName)
                    {
                        // The old value, not the new one, is checked, because that is the key
                        // already stored.
                        ColumnDetail cd = new ColumnDetail();
                        cd.Name = e.Column.FieldName;
                        cd.Value = e.OldValue.ToString();

                        if (!DataStore.CanRowBeDeleted(((DataRowView)e.Row.DataBoundItem).Row.Table.TableName, new ColumnDetail[] { cd }))
                        {
                            // The editor is put back to the old value before cancelling, so the
                            // cell does not keep showing the rejected text.
                            RadMessageBoxHelper.BeginShowMessageBox("Value cannot change because it is referenced.",
                                Application.ProductName, MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
                            ((Telerik.WinControls.UI.IValueEditor)e.ActiveEditor).Value = e.OldValue;
                            e.Cancel = true;
                        }
                    }
                }
            }
            //ris security group names cant be renamed
            if (e.Value != null
                && !(e.Value.Equals(e.OldValue))
                && e.Row.DataBoundItem != null
                && e.Column.Name == "group_name"
                && e.OldValue != null
                && e.OldValue.ToString() == "RIS Administrator")
            {
                // This check runs even when the first block has already cancelled. It matches on
                // e.Column.Name and ignores row state and primary key.
                RadMessageBoxHelper.BeginShowMessageBox(@"The RIS Administrator group cannot be renamed", Application.ProductName, 
                    MessageBoxButtons.OK,
                    Telerik.WinControls.RadMessageIcon.Error);
                e.Cancel = true;
            }
        }

    }
}
