/*
 * Collects validation messages as menu items of a Telerik split button. It shows either the single
 * message or an error count as its own text, and clicking an item focuses the offending control or
 * grid row. Errors arrive through AddError, directly, from an ExtendedErrorProvider's ErrorSet
 * event hooked by AddErrorProvider, or from grid rows via AddErrorRow. Each AddError call first
 * removes the items already held for that control or row, then adds one item per CRLF-separated
 * line. An item's Tag holds its target: a control, a grid row, or a Hashtable with both, which
 * RemoveError, ErrorComparer and item_Click all inspect. The element is hidden whenever no item
 * remains.
 */
using CommonLib.Validation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using UILib.Components;
using UILib.Helpers;
using UILib.Helpers.Extentions;

namespace UILib.Controls {
    public class ToolStripErrorDropDown : RadSplitButtonElement {
        /// <summary>
        /// Built once from the first provider's icon and shared by every instance.
        /// </summary>
        static Bitmap mErrorIcon;

        /// <summary>
        /// An item with exactly this text is not added a second time.
        /// </summary>
        public static string sAuditNotesRequiredMessage { get; set; }

        public ToolStripErrorDropDown() {
            // In the designer the default appearance is kept.
            if (DesignerMode.IsDesignerMode) return;
            DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
            TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // Starts hidden; AddError shows it once an item exists.
            Visibility = Telerik.WinControls.ElementVisibility.Hidden;
            DropDownDirection = RadDirection.Up;
            DropDownMenu.AnimationEnabled = false;
            BorderElement.Visibility = Telerik.WinControls.ElementVisibility.Hidden;
            ArrowButton.Border.Visibility = Telerik.WinControls.ElementVisibility.Hidden;
            ActionButton.BorderElement.Visibility = Telerik.WinControls.ElementVisibility.Hidden;
            // The first plain visual element in the layout is hidden further down, if one is
            // found.
            var leftBorder = Layout.FindDescendant<LightVisualElement>();
            ActionButton.ButtonFillElement.BackColor = Color.Transparent;
            ActionButton.ButtonFillElement.GradientStyle = Telerik.WinControls.GradientStyles.Solid;
            ArrowButton.Fill.GradientStyle = Telerik.WinControls.GradientStyles.Solid;
            ArrowButton.Fill.BackColor = Color.Transparent;
            ActionButton.TextElement.ForeColor = RadControlsWinFormsApp1.Managers.StyleManager.GetInstance().RadSplitButtonForeColor;
            ArrowButton.Arrow.ForeColor = RadControlsWinFormsApp1.Managers.StyleManager.GetInstance().RadSplitButtonForeColor;

            if (leftBorder != null) {
                leftBorder.Visibility = Telerik.WinControls.ElementVisibility.Hidden;
            }
        }
        /// <summary>
        /// Has the EventHandler signature so it can be attached directly to an event.
        /// </summary>
        public void ClearErrors(object aSender, EventArgs aArgs) {
            Items.Clear();
            RefreshText();
            Visibility = Telerik.WinControls.ElementVisibility.Hidden;
        }

        public int ErrorCount {
            get {
                // One menu item per message line, so a control with two lines counts twice.
                return Items.Count;
            }
        }

        private void RemoveError(Control aControl, GridViewRowInfo aGridRow) {
            try {
                // Walks backwards so RemoveAt does not shift indices not yet visited.
                for (int i = Items.Count - 1; i >= 0; i--) {
                    if (Items[i].Tag is Hashtable) {
                        Hashtable HT = (Hashtable)Items[i].Tag;
                        GridViewRowInfo row = (GridViewRowInfo)HT["Row"];
                        Control ctr = (Control)HT["Control"];
                        // An item for the same row bound to a DataRowView is dropped once that
                        // DataRow is deleted, detached or free of errors, whatever control it
                        // names.
                        if (row == aGridRow && row.DataBoundItem is DataRowView) {
                            DataRow DR = ((DataRowView)row.DataBoundItem).Row;
                            if (DR.RowState == DataRowState.Deleted || DR.RowState == DataRowState.Detached ||
                                !DR.HasErrors) {
                                RadMenuItem item = (RadMenuItem)Items[i];
                                item.Click -= item_Click;
                                Items.RemoveAt(i);
                                item.Dispose();
                                continue;
                            }
                        }
                        // Otherwise the item goes when both row and control match, or when its row
                        // is no longer data bound.
                        if ((row == aGridRow && ctr == aControl) || row.DataBoundItem == null) {
                            RadMenuItem item = (RadMenuItem)Items[i];
                            item.Click -= item_Click;
                            Items.RemoveAt(i);
                            item.Dispose();
                        }
                    } else if (Items[i].Tag == aControl || Items[i].Tag == aGridRow) {
                        RadMenuItem item = (RadMenuItem)Items[i];
                        item.Click -= item_Click;
                        Items.RemoveAt(i);
                        item.Dispose();
                    } else if (Items[i].Tag is GridViewDataRowInfo) {
                        GridViewDataRowInfo row = Items[i].Tag as GridViewDataRowInfo;
                        if (row.Index == -1 || row.ErrorText.Trim() == "") {
                            RadMenuItem item = (RadMenuItem)Items[i];
                            item.Click -= item_Click;
                            Items.RemoveAt(i);
                            item.Dispose();
                        }
                    }
                }
                // Hidden once the list is empty.
                if (ErrorCount < 1) {
                    Visibility = Telerik.WinControls.ElementVisibility.Hidden;
                }
            } finally {
                // Runs even on exception; AddError subscribes again right after calling this.
                aControl.Disposed -= aControl_Disposed;
            }
        }

        private void AddError(Control aControl, string aMessage) {
            // Control-only form: passes a null grid row.
            AddError(aControl, aMessage, (GridViewRowInfo)null);
        }

        public void AddError(Control aControl, string aOrigMessage, GridViewRowInfo aGrdRow) {
            // Removing first makes each call replace the previous messages, so an empty message
            // leaves only the removal.
            RemoveError(aControl, aGrdRow);
            aControl.Disposed -= aControl_Disposed;
            // Unsubscribing first keeps a single Disposed subscription per control.
            aControl.Disposed += aControl_Disposed;
            if (aOrigMessage != null && aOrigMessage != "") {
                // "A\r\nB" yields two items; empty entries are dropped.
                var allErrors = aOrigMessage.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var item in allErrors) {
                    string message = item;

                    RadMenuItem wItem = new RadMenuItem();
                    // Check boxes are prefixed with their own text minus colons, e.g. "Active:"
                    // and "required" give "Active: required".
                    if (aControl is CheckBox || aControl is RadCheckBox) {
                        string labelText = aControl.Text.Trim().Replace(":", "");
                        if (!string.IsNullOrEmpty(labelText) && !IsControlCustomValidated(aControl, message)) {
                            message = labelText + ": " + message;
                        }
                    } else if (aGrdRow == null) {
                        var useLabelForValidationMessage = true;
                        if (aControl.Tag != null && aControl.Tag is string && (String)aControl.Tag == "SkipLabelForValidationMessage") {
                            useLabelForValidationMessage = false;
                        }
                        if (useLabelForValidationMessage) {
                            // The label comes back first, unless skipped due to "*".
                            Control curLabel = aControl.Parent.GetNextControl(aControl, false);
                            if (curLabel != null && curLabel.Text == "*") {
                                curLabel = aControl.Parent.GetNextControl(curLabel, false);
                            }
            
                            if (aControl.Tag is SearchParamRadListDataItem) {
                                if (((SearchParamRadListDataItem)aControl.Tag).Text.Length > 0) {
                                    message = "'" + ((SearchParamRadListDataItem)aControl.Tag).Text + "' " + message;
                                }
                            } else if (aControl.Tag != null && aControl.Tag is Hashtable) {
                                Hashtable htTag = (Hashtable)aControl.Tag;
                                if (!IsControlCustomValidated(aControl, message)) {
                                    // A "Label" entry in the Hashtable tag wins over the
                                    // neighbouring label.
                                    if (htTag.ContainsKey("Label") && htTag["Label"].ToString().Length > 0) {
                                        message = "'" + htTag["Label"].ToString().Replace(":", "") + "' " + message;
                                    } else if (curLabel != null && (curLabel is Label || curLabel is RadLabel) && curLabel.Text.Trim().Length > 0)
                                    {
                                        // Colons and mnemonic ampersands are stripped, so "&Name:"
                                        // turns "required" into "'Name' required".
                                        message = "'" + curLabel.Text.Trim().Replace(":", "").Replace("&", "") + "' " + message;
                                    }
                                }
                            }
                            else if (curLabel is Label || curLabel is RadLabel) {
                                // Messages from custom validation rules keep their own wording
                                // without a label prefix.
                                if (!IsControlCustomValidated(aControl, message) && curLabel.Text.Trim().Length > 0)
                                {
                                    message = "'" + curLabel.Text.Trim().Replace(":", "").Replace("&", "") + "' " + message;
                                }
                            }
                        }
                    }
                    wItem.Text = message.Trim();
                    // Grid errors carry both grid and row in a Hashtable; other row errors carry
                    // the row; everything else carries the control.
                    if (aControl is RGridView && aGrdRow != null) {
                        Hashtable tagHashtable = new Hashtable();
                        tagHashtable.Add("Control", aControl);
                        tagHashtable.Add("Row", aGrdRow);
                        wItem.Tag = tagHashtable;
                    } else if (aGrdRow != null) {
                        wItem.Tag = aGrdRow;
                    } else {
                        wItem.Tag = aControl;
                    }

                    // Skipped only when the text equals sAuditNotesRequiredMessage and an item
                    // with that text already exists; other duplicates are added.
                    if (!(Items.Any(existing => existing.Text == wItem.Text) && wItem.Text == sAuditNotesRequiredMessage)) {
                        wItem.Click += new EventHandler(item_Click);
                        Items.Add(wItem);
                    }
                    else {
                        wItem.Dispose();
                    }

                    // Re-sorts after every added line.
                    Sort();
                }
            }
            RefreshText();

            // Toggles visibility only when it disagrees with the item count.
            if (Visibility == Telerik.WinControls.ElementVisibility.Hidden && ErrorCount > 0) {
                Visibility = Telerik.WinControls.ElementVisibility.Visible;
            } else if (Visibility == Telerik.WinControls.ElementVisibility.Visible && ErrorCount == 0) {
                Visibility = Telerik.WinControls.ElementVisibility.Hidden;
            }
        }

        /// <summary>
        /// A control with exactly one binding is checked by its bound field name. An unbound
        /// control counts only if it is a RadDropDownList whose message matches a custom rule.
        /// Without a ValidationHelper the result is false.
        /// </summary>
        private bool IsControlCustomValidated(Control aControl, string aMessage) {
            bool IsBound = aControl.DataBindings.Count == 1;
            if (IsBound) {
                string fieldName = aControl.DataBindings[0].BindingMemberInfo.BindingField;
                return ValidationHelper != null && ValidationHelper.DoesColumnHaveCustomValidationMessage(fieldName, aMessage);
            } else {
                if (ValidationHelper != null && ValidationHelper.DoesMessageMatchACustomValidationRule(aMessage) && aControl is RadDropDownList) {
                    return true;
                } else {
                    return false;
                }
            }
        }

        public static CustomValidationHelper ValidationHelper { get; set; }

        void aControl_Disposed(object sender, EventArgs e) {
            RemoveError((Control)sender, null);
        }

        private void RefreshText() {
            try {
                if (ErrorCount == 1) {
                    // A single error is shown padded with spaces; any other count uses the
                    // localized count text.
                    Text = " " + Items[0].Text + " ";
                } else {
                    this.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;

                    Text = string.Format(Localization.Lang.ThereAre0Errors1, ErrorCount);
                }
            } catch {
            }
        }

        public void Sort() {
            // Copies the items, sorts the copy and reloads the collection in the new order.
            List<RadMenuItem> items = new List<RadMenuItem>(Items.Count);
            foreach (RadMenuItem item in Items) {
                items.Add(item);
            }
            items.Sort(new ErrorComparer());
            Items.Clear();
            Items.AddRange(items.ToArray()); // this is hack because the Add function does not overload for all IEnumerable objects
        }

        protected override void OnClick(EventArgs aArg) {
            // With one error, a click navigates to it instead of opening the list.
            if (ErrorCount == 1) {
                item_Click(Items[0], null);
            } else {
                ShowDropDown();
            }
        }
        class ErrorComparer : IComparer<RadMenuItem> {
            #region IComparer Members
            /// <summary>
            /// Controls sharing a parent are ordered by TabIndex, others by full tab index. A
            /// control sorts after a data row, and rows sort by Index. Ties, and tags of other
            /// kinds such as Hashtable, fall back to comparing the item text.
            /// </summary>
            public int Compare(RadMenuItem aX, RadMenuItem aY) {
                int relativeOrder = 0;
                if (aX.Tag is Control && aY.Tag is Control) {
                    Control aXControl = (Control)aX.Tag;
                    Control aYControl = (Control)aY.Tag;
                    if (aXControl.Parent == aYControl.Parent) {
                        relativeOrder = aXControl.TabIndex.CompareTo(aYControl.TabIndex);
                    } else {
                        relativeOrder = UILib.Helpers.CtrHelper.GetFullTabIndex(aXControl).CompareTo(UILib.Helpers.CtrHelper.GetFullTabIndex(aYControl));
                    }
                }
                if (aX.Tag is Control && aY.Tag is GridViewDataRowInfo) {
                    relativeOrder = 1;
                } else if (aY.Tag is Control && aX.Tag is GridViewDataRowInfo) {
                    relativeOrder = -1;
                } else if (aX.Tag is GridViewDataRowInfo && aY.Tag is GridViewDataRowInfo) {
                    GridViewDataRowInfo aXRow = (GridViewDataRowInfo)aX.Tag;
                    GridViewDataRowInfo aYRow = (GridViewDataRowInfo)aY.Tag;
                    relativeOrder = aXRow.Index.CompareTo(aYRow.Index);
                }

                if (relativeOrder == 0) {
                    return aX.Text.CompareTo(aY.Text);
                } else {
                    return relativeOrder;
                }
            }
            #endregion
        }

        void item_Click(object aSender, EventArgs aArg) {
            Control ctr = ((RadMenuItem)aSender).Tag as Control;
            // Radio buttons are reached by focusing their tab; other controls are focused
            // directly.
            if (ctr is RadRadioButton) {
                UILib.Helpers.CtrHelper.FocusTab(ctr);
                return;
            } else if (ctr != null) {
                UILib.Helpers.CtrHelper.FocusControl(ctr);
                return;
            }
            GridViewRowInfo row = null;
            RGridView grd;
            // A Hashtable tag names the grid; a bare row needs its grid looked up.
            if (((RadMenuItem)aSender).Tag is Hashtable) {
                Hashtable HT = (Hashtable)((RadMenuItem)aSender).Tag;
                row = (GridViewRowInfo)HT["Row"];
                grd = (RGridView)HT["Control"];
            } else {
                row = ((RadMenuItem)aSender).Tag as GridViewRowInfo;
                grd = UILib.Helpers.RadGridHelper.GetGridFromGridRow(row);
            }
            UILib.Helpers.CtrHelper.FocusControl(grd);
            // If the row is no longer in a view, only the grid is focused.
            if (row.ViewInfo == null) return;
            row.ViewInfo.CurrentRow = row;
            bool wFound = false;
            // Looks in the template rows for the same row object or the same bound item. Failing
            // that, a row with the same cell count and no differing pair of trimmed, non-null
            // values stands in for it and receives its error text.
            foreach (GridViewRowInfo curRow in row.ViewTemplate.Rows) {
                if (curRow == row || curRow.DataBoundItem == row.DataBoundItem) {
                    if (curRow != row) {
                        row = curRow;
                        row.ViewInfo.CurrentRow = row;
                    }
                    wFound = true;
                    break;
                } else if (curRow.Cells.Count == row.Cells.Count) {
                    bool differenceFound = false;
                    for (int i = 0; i < curRow.Cells.Count; i++) {
                        if (curRow.Cells[i].Value != null && row.Cells[i].Value != null && curRow.Cells[i].Value.ToString().Trim() != row.Cells[i].Value.ToString().Trim()) {
                            differenceFound = true;
                            break;
                        }
                    }
                    wFound = !differenceFound;
                    if (wFound) {
                        string origErrorText = row.ErrorText;
                        row = curRow;
                        row.ErrorText = origErrorText;
                        row.ViewInfo.CurrentRow = row;
                        break;
                    }
                }
            }
            // When the row is not found and a filter row is shown, clearing the filters gives it a
            // chance to be visible.
            if (!wFound && grd.ShowFilteringRow) {
                row.ViewTemplate.FilterDescriptors.Clear();
            }
            row.EnsureVisible();
            row.IsSelected = true;
            // Selects the first visible cell with an error, makes it current and starts editing
            // it, except in the "Order" column.
            foreach (GridViewCellInfo cell in row.Cells) {
                if (cell.ErrorText.Trim().Length > 0) {
                    cell.IsSelected = true;
                    if (cell.ColumnInfo.IsVisible) {
                        cell.EnsureVisible();
                        row.ViewTemplate.CurrentColumn = cell.ColumnInfo;
                        // Pumps pending messages so scrolling and the current column take effect
                        // before editing.
                        Application.DoEvents();
                        if (!cell.ColumnInfo.FieldName.Equals("Order"))
                        {
                            cell.BeginEdit();
                        }
                        // Stops after that first cell; a drop-down editor has its popup opened
                        // instead.
                        if (!(grd.ActiveEditor is RadDropDownListEditor)) {
                            break;
                        }
                        RadDropDownListEditorElement elm = (RadDropDownListEditorElement)((RadDropDownListEditor)grd.ActiveEditor).EditorElement;
                        elm.ShowPopup();
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Imports the errors the provider already holds, takes its icon and subscribes to later
        /// ErrorSet events. The provider is then pointed back at this element.
        /// </summary>
        public void AddErrorProvider(ExtendedErrorProvider aErrorProvider) {
            if (DesignerMode.IsDesignerMode) return;
            foreach (Control ctr in aErrorProvider.ControlsWithErrors) {
                AddError(ctr, aErrorProvider.GetError(ctr));
            }
            Sort();
            if (mErrorIcon == null) {
                mErrorIcon = aErrorProvider.Icon.ToBitmap();
            }
            Image = mErrorIcon;
            aErrorProvider.ErrorSet -= AddError;
            aErrorProvider.ErrorSet += AddError;
            aErrorProvider.ErrorDropDown = this;
        }

        public void SelectFirstError() {
            if (ErrorCount > 0) {
                item_Click(Items[0], null);
            }
        }

        /// <summary>
        /// Keeps the message of the leftmost error cell by comparing each cell's column position,
        /// found by field name, with the index of the last chosen column. With errors in columns 3
        /// and 1, the column 1 message wins. Visible non-"Order" columns get their header as a
        /// prefix, and the first letter is capitalized.
        /// </summary>
        internal void AddErrorRow(RGridView aGrd, GridViewRowInfo aGrdRow) {
            string errorText = "";
            int index = int.MaxValue;
            foreach (GridViewCellInfo cell in aGrdRow.Cells) {
                string fieldName = cell.ColumnInfo.FieldName;
                // Date columns bound with a ".DateTime" suffix are looked up by their base field
                // name.
                if (cell.ColumnInfo is GridViewDateTimeColumn && fieldName.Contains(".DateTime")) {
                    fieldName = fieldName.Replace(".DateTime", "");
                }
                if (cell.ErrorText.Length > 0) {
                    int i = aGrd.Columns.IndexOf(fieldName);
                    if (i < index) {
                        if (cell.ColumnInfo.IsVisible) {
                            if (cell.ColumnInfo.FieldName == "Order") {
                                errorText = cell.ErrorText;
                            } else {
                                errorText = cell.ColumnInfo.HeaderText + ": " + cell.ErrorText;
                            }
                        } else {
                            errorText = cell.ErrorText;
                        }
                        if (char.IsLower(errorText[0])) {
                            errorText = char.ToUpper(errorText[0]).ToString() + errorText.Substring(1);
                        }
                        index = cell.ColumnInfo.Index;
                    }
                }
            }
            // With no cell error, the row's own ErrorText is used.
            if (errorText == "") {
                errorText = aGrdRow.ErrorText;
            }
            if (errorText == "") {
                Control ctr = aGrd;
                // Climbs to the nearest group box or page view page; if it still has a parent and
                // its text is not empty, that text names the grid.
                while (!(ctr is RadGroupBox || ctr is RadPageViewPage) && ctr.Parent != null) {
                    ctr = ctr.Parent;
                }
                if (ctr.Parent != null && ctr.Text.Length > 0) {
                    errorText = "Row Error in '" + ctr.Text + "'";
                } else {
                    errorText = "Row Error in Grid";
                }
            }
            AddError(aGrd, errorText, aGrdRow);
        }

        public void RemoveErrorRow(RGridView aGrd, GridViewRowInfo aGrdRow) {
            // An empty message makes AddError remove this row's items and add none.
            AddError(aGrd, "", aGrdRow);
        }
    }
}
