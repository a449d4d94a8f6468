using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CommonLib.Configuration;
using CommonLib.Data;
using Localization;
using Microsoft.Reporting.WinForms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Events;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.UI.Scheduler;
using Telerik.WinForms.Documents.FormatProviders.Html;
using UILib.Controls;
using UILib.Controls.DrawingTool;
using UILib.Helpers;
using UILib.Managers;
using UILib.Managers.Styles;
using WCFClient;
using WCFClient.ServiceReference;
using DateTimeOffset = System.DateTimeOffset;
using UILib.Forms;

using System.Configuration;
using static WCFClient.ServiceReference.ReportTemplate;

namespace RadControlsWinFormsApp1.Managers.Styles
{
    public partial class BaseStyle : IStyle
    {
        /// <summary>
        /// Apply the style to a control, this also checks for containers so that the controls within them are also styles. 
        /// </summary>
        /// <param name="aCtr">Control to apply the style to.</param>
        /// <param name="aContainer">A container so that we can look for additional controls to style within it.</param>
        public virtual void Apply(Control aCtr, IContainer aContainer)
        {
        //Apply Style
        if (DataStoreBase.UserKey > 0
            && ((AConfigSettingBool)Config.GetLocalizationHelpers(DataStoreBase.UserConfig, DataStoreBase.UserKey)) .CurrentValue)
        {
                // This block runs only when a user is signed in (UserKey above zero) and that
                // user's localization helper setting is true. These four control types then get
                // the translation tooltip; removing the handler before adding it keeps a single
                // subscription however many times Apply runs on the same control.
                if (aCtr is RadButton || aCtr is RadLabel || aCtr is RadCheckBox || aCtr is RadGroupBox)
                {
                    ((RadControl)aCtr).ToolTipTextNeeded -= BaseStyle_ToolTipTextNeeded;
                    ((RadControl)aCtr).ToolTipTextNeeded += BaseStyle_ToolTipTextNeeded;
                }
            }

            // Plain DataGridView controls only get their background; they take the text box back
            // colour from the shared StyleManager instance rather than a grid colour.
            if (aCtr is DataGridView)
            {
                ((DataGridView)aCtr).BackgroundColor = StyleManager.GetInstance().RadTextBoxBackColor;
            }

            // ElementTree is checked because a control whose element tree is not built yet has
            // nothing to set. UseSystemSkin is set to NoLocal on the tree's root element and then
            // on each child that GetChildren returns with the Normal option.
            if (aCtr is RadControl && ((RadControl)aCtr).RootElement.ElementTree != null)
            {
                ((RadControl)aCtr).RootElement.ElementTree.RootElement.UseSystemSkin = UseSystemSkinMode.NoLocal;
                foreach (var item in ((RadControl)aCtr).RootElement.ElementTree.RootElement.GetChildren(ChildrenListOptions.Normal))
                {
                    item.UseSystemSkin = UseSystemSkinMode.NoLocal;
                }
            }

            // Unlike the grid handlers further down, FixScrollBars and FocusCtrOnTabChange add
            // their handlers with += and no -= first, so each Apply call on the same page view
            // adds one more PageAdded and SelectedPageChanged subscription.
            if (aCtr is RadPageView)
            {
                //stop scroll bars from showing causing issues.
                var wRadPageView = ((RadPageView)aCtr);
                // Turns scrolling off on the page view itself and on for each page, including
                // pages added later.
                FixScrollBars(wRadPageView);
                // After this, every tab change moves focus to the first control on the new page
                // that needs input, through aCtr_SelectedPageChanged.
                FocusCtrOnTabChange(wRadPageView);
            }
            else if (aCtr is CheckedListBox)
            {
                ((CheckedListBox)aCtr).BackColor = StyleManager.GetInstance().RadListControlBackColor;
                ((CheckedListBox)aCtr).ForeColor = StyleManager.GetInstance().RadListControlForeColor;
                ((CheckedListBox)aCtr).BorderStyle = BorderStyle.FixedSingle;
            }
            else if (aCtr is RGridView)
            {
                // GridCtr_Disposed unregisters and disposes the grid's data-row behavior. The -=
                // before += keeps one subscription when Apply runs again on the same grid.
                aCtr.Disposed -= GridCtr_Disposed;
                aCtr.Disposed += GridCtr_Disposed;
                
                // The branches below only apply to RGridView; a plain RadGridView does not get the
                // disposal, lookup, tooltip or context menu wiring.
                var wGridCtr = (RGridView)aCtr;
 
                // The containing content control decides both the lookup styling and whether the
                // custom context menu is hooked, so a grid with no content parent gets neither.
                Control lContainingContent = CtrHelper.GetParentContent(aCtr);

                // The lookup styling needs all three: the content type's full name must equal
                // MainApp.Content.LookupEditor exactly, the grid must allow a new row, and
                // HideSelection must be off.
                if ((lContainingContent != null) &&
                    (lContainingContent.GetType().FullName.Equals("MainApp.Content.LookupEditor")) &&
                    (wGridCtr.AllowAddNewRow) &&
                    (!wGridCtr.HideSelection))
                {
                    //Only apply this styling if we are in a lookup editor, and yes this is a cheap way to do this.
                    ApplyStylingSpecifictToALookupGrid(wGridCtr);
                }

                // Registers the grid with RadGridHelper so its cells can show tooltips.
                RadGridHelper.RegisterForCellToolTips(wGridCtr);

                // Fires after every data binding, so columns created by a later rebind also get
                // the multiline rule in BaseStyle_DataBindingComplete.
                wGridCtr.DataBindingComplete +=BaseStyle_DataBindingComplete;

                //Unless we are within the worklist the right click context menu opening event will cause major issues and exceptions so removing.
                if ((lContainingContent != null) && (!lContainingContent.GetType().FullName.Contains("Worklist")))
                {
                    // Reached only when the content exists and its type name does not contain
                    // Worklist; in that case the custom right-click menu in
                    // wGrd_ContextMenuOpening is used. Re-subscribing keeps one handler per grid.
                    wGridCtr.ContextMenuOpening -= wGrd_ContextMenuOpening;
                    wGridCtr.ContextMenuOpening += wGrd_ContextMenuOpening;
                }
                // wGrd_Disposed releases the columns, combo box column binding sources and the
                // data source when the grid goes away.
                wGridCtr.Disposed += wGrd_Disposed;
                // Re-subscribed the same way as the other handlers so repeated Apply calls leave a
                // single CellEditorInitialized handler.
                wGridCtr.CellEditorInitialized -= wGrd_CellEditorInitialized;
                wGridCtr.CellEditorInitialized += wGrd_CellEditorInitialized;

                if (wGridCtr.ReadOnly)
                {
                    // A read-only grid gets no clipboard copy from the grid itself; the Copy Cell
                    // menu item added in wGrd_ContextMenuOpening is separate from this setting.
                    wGridCtr.ClipboardCopyMode = GridViewClipboardCopyMode.Disable;
                }


                // Called directly with null event data so text columns already present are made
                // multiline now instead of waiting for the next binding; the handler never reads
                // its event argument.
                BaseStyle_DataBindingComplete(aCtr, null);
                // wGrd_Disposed clears MasterTemplate.Tag, so a grid whose master template is not
                // tagged with the grid itself is registered for the standard worklist context menu
                // here.
                if (wGridCtr.MasterTemplate.Tag != wGridCtr)
                {
                    RadGridHelper.RegisterForWLStandardContextMenu(wGridCtr);
                }

            }
            // Every control goes through ChangeFont, which itself skips types it does not handle
            // and controls tagged NoStyle. The ListView and ListBox checks below call
            // Parent.ToString(), so those controls are expected to already have a parent when
            // Apply runs.
            ChangeFont(aCtr);
            //Do this only if the control isn't a Jot Pad/Soft Key Text Box
            if (aCtr is ListView && !aCtr.Parent.ToString().Contains("DesktopDictation.Dictionary"))
            {
                ((ListView)aCtr).BackColor = StyleManager.GetInstance().RadListControlBackColor;
                ((ListView)aCtr).ForeColor = StyleManager.GetInstance().RadListControlForeColor;
            }
            //Do this only if the control isn't a Jot Pad/Soft Key Text Box
            if (aCtr is ListBox && !aCtr.Parent.ToString().Contains("DesktopDictation.Dictionary"))
            {
                ((ListBox)aCtr).BackColor = StyleManager.GetInstance().RadListControlBackColor;
                ((ListBox)aCtr).ForeColor = StyleManager.GetInstance().RadListControlForeColor;
            }
            // A MinSize of height 19 on the inner text box keeps the drop down list at least that
            // tall; a width of 0 leaves the width unconstrained.
            if (aCtr is RadDropDownList)
            {
                //set the height of the dropdown list so it lines up with the dropdown list/textbox it resides beside
                ((RadDropDownList)aCtr).DropDownListElement.TextBox.MinSize = new Size(0, 19);
            }
            // The inner WinForms text box gets a minimum height of 18, one less than the drop down
            // list's inner text box above.
            if (aCtr is RadTextBox)
            {
                //set the height of the dropdown list so it lines up with the dropdown list/textbox it resides beside
                ((RadTextBox)aCtr).TextBoxElement.TextBoxItem.TextBoxControl.MinimumSize = new Size(0, 18);
            }
            // Transparent back colour lets the panel's parent colour show through the table
            // layout.
            if(aCtr is TableLayoutPanel)
            {
                aCtr.BackColor = Color.Transparent;
            }
            // Link labels take the label fore colour for the link and text. In
            // RelativeDateTimeFilterControl forms the active and visited link also use the label
            // colour and disabled links use the disabled text box colour; elsewhere the active
            // link uses the selected-row grid colour.
            if (aCtr is LinkLabel)
            {
                bool lMakeCommonLabels = true;

                if (lMakeCommonLabels == true)
                {
                    // The parent form is matched by its short type name,
                    // RelativeDateTimeFilterControl, not its full name.
                    Control lParentForm = CtrHelper.FindParentForm(aCtr);
                    if(lParentForm!=null && lParentForm.GetType().Name == "RelativeDateTimeFilterControl")
                    {
                        ((LinkLabel)aCtr).LinkColor = StyleManager.GetInstance().RadLabelForeColor;
                        ((LinkLabel)aCtr).ForeColor = StyleManager.GetInstance().RadLabelForeColor;
                        ((LinkLabel)aCtr).DisabledLinkColor = StyleManager.GetInstance().RadTextBoxDisabledForeColor;
                        ((LinkLabel)aCtr).ActiveLinkColor = StyleManager.GetInstance().RadLabelForeColor;
                        ((LinkLabel)aCtr).VisitedLinkColor = StyleManager.GetInstance().RadLabelForeColor;
                    }
                    else
                    { 
                        ((LinkLabel)aCtr).LinkColor = StyleManager.GetInstance().RadLabelForeColor;
                        ((LinkLabel)aCtr).ForeColor = StyleManager.GetInstance().RadLabelForeColor;
                        ((LinkLabel)aCtr).ActiveLinkColor = StyleManager.GetInstance().RadGridViewSelectedRowColor;
                    }

                    // A link inside a PersonHyperLinkEnhanced grandparent is at least 18 high and
                    // top aligned; any other link is at least 22 high and vertically centred. Both
                    // keep a 3 pixel top padding.
                    if (aCtr.Parent?.Parent != null && aCtr.Parent.Parent.GetType().Name == "PersonHyperLinkEnhanced")
                    {
                        ((LinkLabel)aCtr).MinimumSize = new Size(0, 18);
                        ((LinkLabel)aCtr).TextAlign = ContentAlignment.TopLeft;
                        ((LinkLabel)aCtr).Padding = new Padding(0, 3, 0, 0);
                    }
                    else
                    { 
                        ((LinkLabel)aCtr).MinimumSize = new Size(0, 22);
                        ((LinkLabel)aCtr).TextAlign = ContentAlignment.MiddleLeft;
                        ((LinkLabel)aCtr).Padding = new Padding(0, 3, 0, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Step of the user's font size; UpSize and DownSize keep its integer value between 0 and 2
        /// and move SystemFontSizeInPoints by one point per step.
        /// </summary>
        public static FontSize SystemFontSize = FontSize.Small;
        /// <summary>
        /// Point size ChangeFont uses for every styled control except the worklist grid; it starts
        /// at 8.25 and changes only together with SystemFontSize.
        /// </summary>
        public static float SystemFontSizeInPoints = 8.25F; // our default font size
        
        /// <summary>
        /// Worklist counterpart of SystemFontSize, paired with WLSystemFontSizeInPoints.
        /// </summary>
        public static FontSize WLSystemFontSize = FontSize.Small;
        /// <summary>
        /// Point size used only for a grid named dgridWorklist that sits inside a
        /// MainApp.Content.WorklistBase, four parents up, other than PatientHistoryControl.
        /// </summary>
        public static float WLSystemFontSizeInPoints = 8.25F;

        /// <summary>
        /// Shared cache of Font objects keyed by point size and style, for example "8.25~Regular"
        /// or "9.25~Bold", so all controls with the same size and style share one Font. The key
        /// does not include SystemFontName, so a cached entry keeps the family it was created with.
        /// </summary>
        private static Hashtable mFonts = new Hashtable();

        /// <summary>
        /// Font family name ChangeFont uses when it creates a cached font.
        /// </summary>
        public static string SystemFontName = @"Arial"; //this will be our font name we use through the system

        /// <summary>
        /// Builds a translation tooltip from RightToLeftHelper.Translator, whose entries map text
        /// to a pair whose second item is shown after "LANG.". Example: control text "Save" mapped
        /// to ("Save", "12") gives "Save\nLANG.12"; if the existing tooltip is "Click to save" and
        /// has no entry, the result is "Control Text: Save\nLANG.12\nTooltip Text: Click to
        /// save\nLANG.(Does not exist)". The "\nLANG." marker stops text from being added twice
        /// when the event fires again.
        /// </summary>
        private void BaseStyle_ToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e)
        {
            // The sender must be a RadItem; the cast throws for any other sender.
            RadItem wRadItem = (RadItem)sender;
            var wLanguageText = wRadItem.Text;
            // Default used when the control text has no translation entry: the text followed by
            // the not-found marker.
            var wLanguageTextToAdd = wRadItem.Text + "\nLANG.(Does not exist)";
            if (!string.IsNullOrWhiteSpace(wLanguageText) && RightToLeftHelper.Translator.ContainsKey(wLanguageText))
            {
                Tuple<string, string> wTranslation = RightToLeftHelper.Translator[wLanguageText];
                wLanguageTextToAdd = wTranslation.Item1 + "\nLANG." + wTranslation.Item2;
                // A translated control text already present in the tooltip means this event
                // already ran for this tooltip, so nothing is added again.
                if (e.ToolTipText.Contains(wLanguageTextToAdd))
                {
                    //Text has already been added.
                    return;
                }
            }
            // Only tooltips with their own text and no marker yet are combined with the control
            // text; a tooltip that already contains "\nLANG." falls through to the last step
            // below.
            if (e.ToolTipText.Length > 0 && !e.ToolTipText.Contains("\nLANG."))
            {
                // The tooltip text is looked up separately from the control text, so each part
                // carries its own translation index or the not-found marker.
                string wIndexText = "(Does not exist)";
                if (RightToLeftHelper.Translator.ContainsKey(e.ToolTipText))
                {
                    Tuple<string, string> wTranslation = RightToLeftHelper.Translator[e.ToolTipText];
                    wIndexText = wTranslation.Item2;
                }
                // With a blank control text only the tooltip part and its index are shown.
                if (string.IsNullOrWhiteSpace(wLanguageText))
                {
                    e.ToolTipText = "Tooltip Text: " + e.ToolTipText + "\nLANG." + wIndexText;
                    return;
                }
                e.ToolTipText = "Control Text: " + wLanguageTextToAdd + "\nTooltip Text: " + e.ToolTipText + "\nLANG." + wIndexText;
                return;
            }
            // When the tooltip was empty or already marked, a non-blank control text replaces it
            // with the control text and its index; a blank control text leaves the tooltip as it
            // is.
            if (!string.IsNullOrWhiteSpace(wLanguageText))
            {
                e.ToolTipText = wLanguageTextToAdd;
            }
        }

        
        /// <summary>
        /// Runs on grid disposal. It expects the grid behavior to derive from BaseGridBehavior, as
        /// AddedRowBehavior does, because the result of the as cast is used without a null check.
        /// </summary>
        private void GridCtr_Disposed(object sender, EventArgs e)
        {
            RGridView wGrid = (RGridView)sender;
            if (wGrid.GridBehavior != null)
            {
                BaseGridBehavior wBehavior = (wGrid.GridBehavior as BaseGridBehavior);
                // The data-row behavior is read before it is unregistered, because after
                // UnregisterBehavior it can no longer be fetched from the grid behavior.
                GridRowBehavior wRowBehavior = wBehavior.GetBehavior(typeof(GridViewDataRowInfo)) as GridRowBehavior;
                // Unregistering first means the grid behavior no longer refers to the row behavior
                // when it is disposed just below.
                wBehavior.UnregisterBehavior(typeof(GridViewDataRowInfo));
                if (wRowBehavior != null)
                {
                    wRowBehavior.Dispose();
                }
            }
        }

        /// <summary>
        /// Styles a grid in the lookup editor. It shows a hidden last_updated column read-only,
        /// moves it next to active_flag, puts the new row at the top with AddedRowBehavior, and
        /// queues a default sort. It is public and static so it can be run on a grid without an
        /// Apply call.
        /// </summary>
        public static void ApplyStylingSpecifictToALookupGrid(RGridView wGrd)
        {
            // All of the column work is skipped when the grid has no last_updated column or the
            // column is already visible.
            if (wGrd.Columns.Contains("last_updated") == true)
            {
                if (wGrd.Columns["last_updated"].IsVisible == false)
                {
                    // The column is made visible before the loop, so it counts as a visible column
                    // when the target position is found.
                    wGrd.Columns["last_updated"].IsVisible = true;
                    // wNewIndex ends as the index of the last visible column before active_flag,
                    // or of the last visible column if there is no active_flag. Example:
                    // [last_updated, code, name, active_flag] gives 2; after Remove and Insert(2)
                    // the order is [code, name, last_updated, active_flag].
                    var wNewIndex = 0;
                    foreach (GridViewColumn wColumn in wGrd.Columns)
                    {
                        if (wColumn.FieldName == "active_flag")
                        {
                            break;
                        }
                        else
                        {
                            if (wColumn.IsVisible)
                            {
                                wNewIndex = wColumn.Index;                                  
                            }
                        }
                    }

                    var wColumnPointer = wGrd.Columns["last_updated"];
                    // Remove and Insert are skipped when the column is already at the target
                    // index, such as [code, name, last_updated, active_flag], where the loop stops
                    // at index 2.
                    if (wGrd.Columns["last_updated"].Index != wNewIndex)
                    {
                        wGrd.Columns.Remove(wColumnPointer);
                        wGrd.Columns.Insert(wNewIndex, wColumnPointer);
                    }

                    // The date is shown for information only; users cannot edit it.
                    wColumnPointer.ReadOnly = true;
                }
            }
            wGrd.EnableFastScrolling = true;

            // These settings are applied together only on the first pass, while the new row is not
            // yet at the top, so a grid already set to Top keeps its existing behavior object.
            if (wGrd.AddNewRowPosition != SystemRowPosition.Top)
            {
                wGrd.AddNewRowPosition = SystemRowPosition.Top;
                // Custom sorting must be on for wGrd_CustomSorting, hooked in
                // GrdApplySortAfterStyling, to be raised.
                wGrd.EnableCustomSorting = true;
                wGrd.NewRowEnterKeyMode = RadGridViewNewRowEnterKeyMode.EnterMovesToLastAddedRow;
                // Replaces the grid behavior with one that keeps Enter, Up, Down and Tab on the
                // new row; GridCtr_Disposed later works with this behavior when the grid is
                // disposed.
                wGrd.GridBehavior = new AddedRowBehavior();
            }
            // The "applying_sort" tag stops a second call from queuing another sort while the
            // first is waiting. BeginInvoke runs the sort after the current message is processed
            // and needs the grid's window handle to exist.
            if (wGrd.SortDescriptors.Count == 0 && !"applying_sort".Equals(wGrd.Tag))
            {
                wGrd.Tag = "applying_sort";
                // The grid is passed as the sender and null as the event data, matching
                // GrdApplySortAfterStyling's EventHandler signature.
                wGrd.BeginInvoke(new EventHandler(GrdApplySortAfterStyling), new object[] { wGrd, null });
            }
        }

        /// <summary>
        /// Applies the default sort to a lookup grid once it has been styled.
        /// </summary>
        /// <param name="sender">The grid to sort.</param>
        /// <param name="e">Not used.</param>
        public static void GrdApplySortAfterStyling(object sender, EventArgs e)
        {
            // Sets the default lookup sort once styling is done. Nothing happens unless the grid
            // has a last_updated column, so other grids keep their current sort.
            RGridView wGrd = (RGridView)sender;
            if (wGrd.Columns.Contains("last_updated"))
            {
                // Re-subscribing keeps one CustomSorting handler even if this method runs more
                // than once for the same grid.
                wGrd.CustomSorting -= wGrd_CustomSorting;
                wGrd.CustomSorting += wGrd_CustomSorting;

                // OptimizedForSameValueIssuesInRadGridsComparer breaks ties with the table's first
                // primary key column, so it is only installed for DataView sources whose table has
                // exactly one key column.
                if (wGrd.DataSource is DataView && ((DataView)wGrd.DataSource).Table.PrimaryKey.Length == 1)
                {
                    // The comparer reads the sort descriptors from the grid it is given, so
                    // Associated must be set before the comparer sorts anything.
                    OptimizedForSameValueIssuesInRadGridsComparer wComparer = new OptimizedForSameValueIssuesInRadGridsComparer();
                    wComparer.Associated = wGrd;
                    wGrd.MasterTemplate.SortComparer = wComparer;
                }

                InsuranceServiceTypeRule wServiceTypeRule = wGrd.DataSource as InsuranceServiceTypeRule;
                PreApprovedPaymentRule wPreApprovedPaymentRule = wGrd.DataSource as PreApprovedPaymentRule;
                EligibilityLimitPayment wEligibilityLimitPayment = wGrd.DataSource as EligibilityLimitPayment;

                // The three rule data sets sort by their "Order" column when that table has one
                // and otherwise by display_order, both ascending; every other lookup sorts by
                // last_updated with the newest first.
                if (wServiceTypeRule != null || wPreApprovedPaymentRule != null || wEligibilityLimitPayment != null)
                {
                    if ((wServiceTypeRule != null && wServiceTypeRule.l_insurance_service_type_rule.Columns.Contains("Order"))
                        || (wEligibilityLimitPayment != null && wEligibilityLimitPayment.l_eligibility_limit_payment.Columns.Contains("Order"))
                        || (wPreApprovedPaymentRule != null && wPreApprovedPaymentRule.l_pre_approved_payment_rule.Columns.Contains("Order")))
                    {
                        wGrd.SortDescriptors.Add(new SortDescriptor("Order", System.ComponentModel.ListSortDirection.Ascending));
                    }
                    else
                    {
                        wGrd.SortDescriptors.Add(new SortDescriptor("display_order", System.ComponentModel.ListSortDirection.Ascending));
                    }
                }
                else
                {
                    wGrd.SortDescriptors.Add(new SortDescriptor("last_updated", System.ComponentModel.ListSortDirection.Descending));
                }

                // For these two data sources the method stops before selecting a row;
                // EligibilityLimitPayment and every other source get their first row selected.
                if (wGrd.DataSource is InsuranceServiceTypeRule)
                {
                    return;
                }
                if (wGrd.DataSource is PreApprovedPaymentRule)
                {
                    return;
                }
                wGrd.GridNavigator.SelectFirstRow();
            }
        }

        /// <summary>
        /// Sorts on last_updated while keeping newly added rows at the top.
        /// </summary>
        private static void wGrd_CustomSorting(object sender, GridViewCustomSortingEventArgs e)
        {
            // Handled starts false so the grid's own sorting handles unbound rows and any sort
            // other than a single descriptor on last_updated.
            e.Handled = false;
            if (e.Row1.DataBoundItem == null || e.Row2.DataBoundItem == null)
            {
                return;
            }
            // Only a sort on last_updated alone is handled; a second sort descriptor sends every
            // pair back to the grid's default sorting.
            if (e.Template.SortDescriptors.Count == 1 && e.Template.SortDescriptors[0].PropertyName == "last_updated")
            {
                // Bound items must be DataRowView and last_updated must hold a DateTimeOffset,
                // since both casts below are unchecked.
                DataRow lRow1 = ((DataRowView)e.Row1.DataBoundItem).Row;
                DataRow lRow2 = ((DataRowView)e.Row2.DataBoundItem).Row;

                if (lRow1.RowState != DataRowState.Added && lRow2.RowState != DataRowState.Added)
                {
                    if (e.Template.SortDescriptors[0].Direction == System.ComponentModel.ListSortDirection.Ascending)
                    {
                        e.SortResult = ((DateTimeOffset)lRow1["last_updated"]).CompareTo((DateTimeOffset)lRow2["last_updated"]);
                    }
                    else
                    {
                        e.SortResult = ((DateTimeOffset)lRow1["last_updated"]).CompareTo((DateTimeOffset)lRow2["last_updated"]);
                    }
                    e.Handled = true;
                    // The operands are compared in the same order for both directions above, and
                    // the result is negated here for Descending. Keep these two steps together
                    // when changing the direction handling.
                    if (e.Template.SortDescriptors[0].Direction == System.ComponentModel.ListSortDirection.Descending)
                    {
                        e.SortResult = e.SortResult * -1;
                    }
                    return;
                }
                // Rows added but not yet saved always sort above saved rows in either direction.
                // Between two added rows the later one in the table comes first: indexes 5 and 7
                // give 5.CompareTo(7) = -1, negated to 1, so the row at 7 is placed first.
                if (lRow1.RowState == DataRowState.Added && lRow2.RowState == DataRowState.Added)
                {
                    e.SortResult = -1 * lRow1.Table.Rows.IndexOf(lRow1).CompareTo(lRow2.Table.Rows.IndexOf(lRow2));
                    e.Handled = true;
                    return;
                }
                // Only the first row is new, so it goes above the saved second row.
                if (lRow1.RowState == DataRowState.Added)
                {
                    e.SortResult = -1;
                    e.Handled = true;
                    return;
                }
                // Only the second row is new, so the first row goes below it.
                if (lRow2.RowState == DataRowState.Added)
                {
                    e.SortResult = 1;
                    e.Handled = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Releases the columns and data source of a grid once it is disposed.
        /// </summary>
        private void wGrd_Disposed(object sender, EventArgs e)
        {
            // Frees what the grid's columns hold when the grid is disposed. Each combo box column
            // that is bound through a BindingSource has that source disposed and detached before
            // the column is disposed, and columns already disposed are skipped.
            RGridView wGrid = (RGridView)sender;
            foreach (GridViewColumn wColumn in wGrid.Columns)
            {
                if (!wColumn.IsDisposed)
                {
                    if (wColumn is GridViewComboBoxColumn)
                    {
                        GridViewComboBoxColumn wComboBoxColumn = (GridViewComboBoxColumn)wColumn;
                        if (wComboBoxColumn.DataSource is BindingSource)
                        {
                            BindingSource wBindingSource = (BindingSource)wComboBoxColumn.DataSource;
                            wBindingSource.Dispose();
                            wComboBoxColumn.DataSource = null;
                        }
                    }
                    wColumn.Dispose();
                }
            }
            // Clearing the tag undoes the check in Apply that compares MasterTemplate.Tag with the
            // grid.
            wGrid.MasterTemplate.Tag = null;
            // Any exception from clearing the data source during disposal is swallowed so the rest
            // of disposal can go on.
            try
            {
                wGrid.DataSource = null;
            }
            catch
            {
            }
        }


        /// <summary>
        /// Grid behavior for lookup grids whose new row sits at the top, keeping keyboard input on
        /// that row.
        /// </summary>
        private class AddedRowBehavior : BaseGridBehavior
        {

            /// <summary>
            /// While the current row is the new row, Enter, Up and Down commit the edit and start
            /// editing the first column; Tab moves one column right, and Tab on the last column
            /// commits and wraps to the first. Every key returns true there, so the base behavior
            /// never sees it. KeyData includes modifiers, so Shift+Tab matches none of these and
            /// does nothing.
            /// </summary>
            public override bool ProcessKey(KeyEventArgs keys)
            {
                if (this.GridControl.CurrentRow is GridViewNewRowInfo)
                {
                    if (keys.KeyData == Keys.Enter ||
                        keys.KeyData == Keys.Down ||
                        keys.KeyData == Keys.Up)
                    {
                        this.GridControl.EndEdit();
                        this.GridControl.GridNavigator.SelectFirstColumn();
                        this.GridControl.BeginEdit();
                    }
                    else if (this.GridControl.GridNavigator.IsLastColumn(GridControl.CurrentColumn) && keys.KeyData == Keys.Tab)
                    {
                        this.GridControl.EndEdit();
                        this.GridControl.GridNavigator.SelectFirstColumn();
                        this.GridControl.BeginEdit();
                    }
                    else if (keys.KeyData == Keys.Tab)
                    {
                        this.GridControl.GridNavigator.SelectNextColumn();
                    }
                    return true;
                }

                // Keys on any other row get the standard grid behavior.
                return base.ProcessKey(keys);
            }
        }

 
        /// <summary>
        /// This is a comparer that was built specifically to address rad grids where all the data is the same and then we begin a sort grid is jumping around.
        /// Bug fix for the lacking performance for a rad grid when sorting.
        /// </summary>
        public class OptimizedForSameValueIssuesInRadGridsComparer : IComparer<GridViewRowInfo>
        {
            /// <summary>
            /// This is the rad grid that is associated with the comparer.
            /// </summary>
            public RadGridView Associated { get; set; }

            /// <summary>
            /// This is our own special compare method that checks values and such in the rows cells.
            /// 
            /// Note: All primary keys must be the same type if need to be in a different type we 
            /// should add more logic to support this.
            /// </summary>
            /// <param name="x"></param>
            /// <param name="y"></param>
            /// <returns>1 if it's greater -1 if it is less and 0 if we can't determine any differences.</returns>
            public int Compare(GridViewRowInfo x, GridViewRowInfo y)
            {
                // Sorts rows by each sort descriptor in turn and breaks full ties by the table's
                // first primary key, so rows with equal values keep a fixed order between sorts.
                // Anything it cannot read as a live DataRow goes to the grid's standard row
                // comparer.
                DataRowView xRow = x.DataBoundItem as DataRowView;
                DataRowView yRow = y.DataBoundItem as DataRowView;

                if (xRow == null || yRow == null)
                {
                    return GridViewRowInfoComparer.CompareRows(x, y, this.Associated.SortDescriptors);
                }

                DataRow lRow1 = xRow.Row;
                DataRow lRow2 = yRow.Row;

                // Deleted or detached rows cannot be read by column, so they fall back to the
                // standard comparer.
                if((lRow1.RowState == DataRowState.Deleted)||(lRow1.RowState == DataRowState.Detached))
                {
                    return GridViewRowInfoComparer.CompareRows(x, y, this.Associated.SortDescriptors);
                }
                if ((lRow2.RowState == DataRowState.Deleted) || (lRow2.RowState == DataRowState.Detached))
                {
                    return GridViewRowInfoComparer.CompareRows(x, y, this.Associated.SortDescriptors);
                }

                if (lRow1 == null || lRow2 == null)
                {
                    return GridViewRowInfoComparer.CompareRows(x, y, this.Associated.SortDescriptors);
                }

                // Descriptors are compared in order and the first nonzero result decides. Each
                // descriptor must name a column of the table or start with "_l_"; otherwise the
                // column is null and reading the row by it fails.
                foreach (SortDescriptor lSort in this.Associated.SortDescriptors)
                {
                    //Flip this if we are in descending
                    int lFlip = (lSort.Direction == System.ComponentModel.ListSortDirection.Ascending) ? 1 : -1;

                    // DataColumnCollection returns null for a name it does not have, which is what
                    // sends "_l_" names to the count branch.
                    DataColumn lColumn = lRow1.Table.Columns[lSort.PropertyName];
                    Object lObject1 = null;
                    Object lObject2 = null;

                    // A "_l_" name sorts by how many rows in the related table have this row's
                    // key. Example: "_l_contact" reads table "l_contact"; with an int key column
                    // patient_key the filter is "patient_key = 42", with a string key "patient_key
                    // = 'A1'", and the match counts are compared.
                    if ((lColumn == null) && (lSort.PropertyName.StartsWith("_l_")))
                    {
                        DataTable lTableToLookUp = lRow1.Table.DataSet.Tables[lSort.PropertyName.Substring(1)];
                        string lRowFilter = lRow1.Table.PrimaryKey[0].ColumnName + " = ";

                        if (lRow1.Table.PrimaryKey[0].DataType == typeof(string))
                        {
                            lRowFilter += "'{0}'";
                        }
                        else
                        {
                            lRowFilter += "{0}";
                        }

                        lObject1 = lTableToLookUp.Select(string.Format(lRowFilter, lRow1[lRow1.Table.PrimaryKey[0].ColumnName])).Length;
                        lObject2 = lTableToLookUp.Select(string.Format(lRowFilter, lRow2[lRow1.Table.PrimaryKey[0].ColumnName])).Length; 
                    }
                    else
                    {
                        lObject1 = lRow1[lColumn];
                        lObject2 = lRow2[lColumn];
                    }

                    // Null only on both sides moves on to the next descriptor. A single DBNull
                    // sorts first when ascending and last when descending: x null, y 5, ascending
                    // gives -1.
                    if (lObject1 != DBNull.Value || lObject2 != DBNull.Value)
                    {
                        if (lObject1 == DBNull.Value)
                        {
                            return -lFlip;
                        }
                        if (lObject2 == DBNull.Value)
                        {
                            return lFlip;
                        }

                        // Both values must be the same IComparable type; mixed types make
                        // CompareTo throw.
                        int lCompareResult = ((IComparable)lObject1).CompareTo(lObject2);
                        if (lCompareResult != 0)
                        {
                            return lFlip * lCompareResult;
                        }
                    }
                }

                
                    // The key tiebreak does not use lFlip, so equal rows are always ordered by
                    // ascending key in either direction. Ints are compared numerically, Guids with
                    // Guid.CompareTo and any other key type by its string form.
                    DataColumn lPK = lRow1.Table.PrimaryKey[0];
                    
                    //let's take care of int's and then any other objects that we may have in a cheap way.
                    if ((lRow1[lPK] is int)&&(lRow2[lPK] is int))
                    {
                        if ((int)lRow1[lPK] <= (int)lRow2[lPK])
                        {
                            return -1;
                        }
                        else
                        {
                            return 1;
                        }
                    }
                     if ((lRow1[lPK] is Guid) && (lRow2[lPK] is Guid))
                    {
                        return ((Guid)lRow1[lPK]).CompareTo((Guid)lRow2[lPK]);
                    }
                
                    return lRow1[lPK].ToString().CompareTo(lRow2[lPK].ToString());
                
            }
        }
        /// <summary>
        /// Makes text columns whose MaxLength is above 50 multiline, in the master template and in
        /// each child template; a MaxLength of 255 is changed, one of 50 is not. Multiline is also
        /// one of the conditions for the Edit in Popup menu item, and the grid named dgridWorklist
        /// is left as it is.
        /// </summary>
        private void BaseStyle_DataBindingComplete(object sender, GridViewBindingCompleteEventArgs e)
        {
            if(!(sender is RGridView) || ((Control)sender).Name.Equals("dgridWorklist"))
            {
                return;
            }
            RGridView wGrid = (RGridView)sender;
            foreach (GridViewColumn wColumn in wGrid.Columns)
            {
                if (wColumn is GridViewTextBoxColumn)
                {
                    if (((GridViewTextBoxColumn)wColumn).MaxLength > 50)
                    {
                        ((GridViewTextBoxColumn)wColumn).Multiline = true;
                    }
                }

            }
            foreach (GridViewTemplate wTemplate in wGrid.Templates)
            {
                foreach (GridViewColumn wColumn in wTemplate.Columns)
                {
                    if (wColumn is GridViewTextBoxColumn)
                    {
                        if (((GridViewTextBoxColumn)wColumn).MaxLength > 50)
                        {
                            if (!((GridViewTextBoxColumn)wColumn).Multiline)
                            {
                                ((GridViewTextBoxColumn)wColumn).Multiline = true;
                            }
                        }
                    }

                }
            }
        }     

 
   
        /// <summary>
        /// Changes the font for all controls. 
        /// Post: Changes the selected font size and font name for all controls.
        /// </summary>
        /// <param name="aForms">Forms to make changes for. If null we will come up with the list on our own.</param>
        public static void ChangeFontForAllControls(List<Control> aForms)
        {
            // Merges the given forms with Application.OpenForms, skipping duplicates, so passing
            // null styles every open form.
            List<Control> lFormToChange = new List<Control>();
            if (aForms != null)
            {
                lFormToChange.AddRange(aForms);
            }
            foreach (Control wCtr in Application.OpenForms)
            {
                if (!lFormToChange.Contains(wCtr))
                {
                    lFormToChange.Add(wCtr);
                }
            }
            // Controls that need an invoke belong to another thread; they are skipped rather than
            // marshalled, so their fonts stay as they were.
            foreach (Control wCtr in lFormToChange)
            { 
                if (!wCtr.InvokeRequired)
                {
                    ChangeFont(wCtr);
                    // The form itself and each control returned by CtrHelper.GetControls are
                    // passed separately, since ChangeFont works on one control without recursing.
                    foreach (Control wControl in CtrHelper.GetControls(wCtr))
                    {
                        ChangeFont(wControl);
                    }
                }
            }
        }

        /// <summary>
        /// Changes the font of a control.
        /// Post: Changes the font size and font name to the users selected settings.
        /// </summary>
        /// <param name="aCtr">Control to change</param>
        public static void ChangeFont(Control aCtr)
        {
            // Re[ortingParameterControl is DtPicker inside a MultiType Ahead control.  It is infected with TextButtom1 
            // we do not want to change font - will cause auto wrapping
            if (aCtr.Parent != null && aCtr.Parent.Parent != null &&
                aCtr.Parent.Parent.Parent is MultiTypeAhead)
            {
                // A control three levels inside a MultiTypeAhead keeps its own font.
                return;
            }
            // A "NoStyle" tag on the control or its direct parent opts out; a grandparent tag does
            // not.
            if (aCtr.Tag != null && aCtr.Tag is string && aCtr.Tag.ToString().Equals("NoStyle"))
            {
                return;
            }
            if (aCtr.Parent != null && aCtr.Parent.Tag is string && aCtr.Parent.Tag.ToString().Equals("NoStyle"))
            {
                return;
            }
            // Only these control types get the system font; any other control is left unchanged.
            if (aCtr is RadListControl ||
                aCtr is RadPageView ||
                aCtr is DtPicker ||
                aCtr is RGridView ||
                aCtr is RadStatusStrip ||
                aCtr is RadCommandBar ||
                aCtr is RadTextBox ||
                aCtr is RadButton ||
                aCtr is RadSplitButton ||
                aCtr is RadDropDownButton ||
                aCtr is RadMenu ||
                aCtr is Label ||
                aCtr is TTextbox ||
                aCtr is RadGroupBox ||
                aCtr is RadCheckBox ||
                aCtr is RadPanel ||
                aCtr is RadDropDownList ||
                aCtr is RadLabel ||
                aCtr is LogTextBox ||
                aCtr is RadRadioButton ||
                aCtr is RadSplitContainer ||
                aCtr is DrawingTool)
            {
                // Overwritten by both branches below; it only fixes the variable's type as float.
                var wFontSize = 8.25f;
                // The worklist size applies only to a grid named dgridWorklist whose fourth parent
                // is not PatientHistoryControl and derives from MainApp.Content.WorklistBase in
                // the ris assembly. That type must resolve, because IsAssignableFrom is called on
                // the value Type.GetType returns.
                if ((aCtr is RGridView)&&
                    (aCtr.Name == "dgridWorklist")&&
                    (aCtr.Parent?.Parent?.Parent?.Parent != null)&&
                    (aCtr.Parent.Parent.Parent.Parent.GetType().Name !="PatientHistoryControl") &&
                    (Type.GetType("MainApp.Content.WorklistBase, ris").IsAssignableFrom(aCtr.Parent.Parent.Parent.Parent.GetType())))
                {
                    wFontSize = WLSystemFontSizeInPoints;
                }
                else
                {
                    wFontSize = SystemFontSizeInPoints;
                }
                // The cache key combines the chosen size and the control's current style, such as
                // "8.25~Bold", so bold and regular controls get separate shared fonts.
                var lFontAndFontSizekey = wFontSize.ToString() + "~" + aCtr.Font.Style; 
                Font wFont = mFonts[lFontAndFontSizekey] as Font;
                if (wFont == null)
                {
                    mFonts[lFontAndFontSizekey] = new Font(SystemFontName, wFontSize, aCtr.Font.Style);
                    wFont = mFonts[lFontAndFontSizekey] as Font;
                }
                // Only family and size are compared; the cached font already has the control's
                // style, so the Font is not reassigned when nothing differs.
                if (aCtr.Font.FontFamily != wFont.FontFamily || aCtr.Font.Size != wFont.Size)
                {
                    aCtr.Font = wFont;
                }
                // The grid's table element gets the font as well, even when the control's own Font
                // was not reassigned above.
                if (aCtr is RGridView)
                {
                    ((RGridView)aCtr).TableElement.Font = wFont;
                }
                if (aCtr is RadMenu)
                {
                    SetMenuFont(aCtr, wFont);
                }
            }
        }

        /// <summary>
        /// Add auto scroll to all of the pages.
        /// </summary>
        /// <param name="radPageView"></param>
        private void FixScrollBars(RadPageView radPageView)
        {
            // The page view itself does not scroll; each page scrolls its own content.
            radPageView.AutoScroll = false;
            foreach (RadPageViewPage page in radPageView.Pages)
            {
                page.AutoScroll = true;
            }
            // Pages added later are covered by BaseStyle_PageAdded; this += runs on every call, so
            // repeated calls add more subscriptions.
            radPageView.PageAdded += new EventHandler<RadPageViewEventArgs>(BaseStyle_PageAdded);
        }

        /// <summary>
        /// Add auto scroll to all new pages.
        /// </summary>
        /// <param name="sender">The radpageview associated with this page.</param>
        /// <param name="e">The page associated with this event.</param>
        private void BaseStyle_PageAdded(object sender, RadPageViewEventArgs e)
        {
            // Makes each newly added page scroll its own content, like the pages set in
            // FixScrollBars.
            e.Page.AutoScroll = true;
        }

     
     

        /// <summary>
        /// Focus on a control on every tab change.
        /// </summary>
        /// <param name="aCtr">The control with the tab pages.</param>
        private void FocusCtrOnTabChange(RadPageView aCtr)
        {
            // Subscribes the focus handler to every change of the selected page; nothing removes
            // it.
            aCtr.SelectedPageChanged += new EventHandler(aCtr_SelectedPageChanged);
        }



        
        /// <summary>
        /// Moves focus after a tab change. It collects the controls in the active tabs and keeps
        /// those with data bindings, those tagged ALWAYS_FOCUS and MultiTypeAhead controls with a
        /// data source. The rest are sorted with ControlCmp and the first one needing input is
        /// focused, or the first sorted control when none needs input.
        /// </summary>
        public static void aCtr_SelectedPageChanged(object sender, EventArgs e)
        {       
            Stopwatch stopwatch = Stopwatch.StartNew();
            List<Control> controlInActiveTabs = new List<Control>();
            if (sender is RadPageView && ((RadPageView)sender).SelectedPage != null && ((RadPageView)sender).SelectedPage.Name.Equals("pageExam")) return; // Never apply focus to the exam grid because user is sticking handful of values stright into the grid during exam
            CtrHelper.GetControlInActiveTabs((Control)sender, controlInActiveTabs);

            // The loop runs backwards so RemoveAt does not shift controls that have not been
            // checked yet.
            for (var i = controlInActiveTabs.Count - 1; i >= 0; i--)
            {
                if (controlInActiveTabs[i].DataBindings.Count == 0 && !"ALWAYS_FOCUS".Equals(controlInActiveTabs[i].Tag))
                {
                    if (!(controlInActiveTabs[i] is MultiTypeAhead) || ((MultiTypeAhead)controlInActiveTabs[i]).DataSource == null)
                    {
                        controlInActiveTabs.RemoveAt(i);
                    }
                }
            }
            if (controlInActiveTabs.Count > 0)
            {
                // ControlCmp puts ALWAYS_FOCUS controls first and the rest in tab order, so the
                // "first" control below follows the tab sequence.
                controlInActiveTabs.Sort(new ControlCmp());
                //look for one where you don't have data in it.
                Control firstControlNeedingInput = CtrHelper.GetFirstControlNeedingInput(controlInActiveTabs);
                if (firstControlNeedingInput != null)
                {
                    // When the control needing input is a procedure picker (name starting with
                    // mtProcedurePicker), nothing is focused; the code does not fall back to the
                    // first control.
                    if(!firstControlNeedingInput.Name.StartsWith("mtProcedurePicker"))
                        CtrHelper.FocusControl(firstControlNeedingInput);
                }
                else
                {
                    CtrHelper.FocusControl(controlInActiveTabs[0]);
                }
            }
            // Elapsed time is only written to the console, and only when it is over 100
            // milliseconds.
            long time = stopwatch.ElapsedMilliseconds; //if it's over 100ms then we have a problem
            if (time > 100)
            {
                Console.WriteLine("Page Change took: " + time);
            }
            stopwatch.Stop();
        }

        /// <summary>
        /// Control comparer, used to sort the controls by the Tab Order.
        /// </summary>
        internal class ControlCmp : IComparer<Control>
        {
            /// <summary>
            /// Orders controls for focus: ALWAYS_FOCUS controls first, then by TabIndex when both
            /// share a parent, and otherwise by CtrHelper.GetFullTabIndex for controls in different
            /// containers.
            /// </summary>
            public int Compare(Control aLHS, Control aRHS)
            {
                int cmp = 0;
                // Reference equality gives 0 before the tag checks, so a control compared with
                // itself is never placed ahead of itself.
                if (aLHS == aRHS)
                    return 0;
                if ("ALWAYS_FOCUS".Equals(aLHS.Tag))
                    return -1;
                if ("ALWAYS_FOCUS".Equals(aRHS.Tag))
                    return 1;

                if (aLHS.Parent == aRHS.Parent)
                {
                    cmp = aLHS.TabIndex.CompareTo(aRHS.TabIndex);
                }
                else
                {
                    cmp = CtrHelper.GetFullTabIndex(aLHS).CompareTo(CtrHelper.GetFullTabIndex(aRHS));
                }
                return cmp;
            }
        }

        /// <summary>
        /// Size Up the font size on the whole app if font size is less then 2 (Maximum Font Size)
        /// Post: Increases the font size by one for the whole app.
        /// </summary>
        public static void UpSize()
        {

            // ChangeFont uses SystemFontSizeInPoints, which moves one point with each step of
            // SystemFontSize.
            int fontSize = (int)SystemFontSize;
            fontSize += 1;
            if (fontSize > 2)
            {
                fontSize = 2;
            }
            // The point size moves by the step actually taken. From step 1 at 9.25 points it goes
            // to step 2 and 10.25 points; at step 2 the clamp makes the change 0, but every open
            // form is still refreshed.
            SystemFontSizeInPoints += fontSize - (int)SystemFontSize;
            SystemFontSize = (FontSize)fontSize;
            ChangeFontForAllControls(null);
        }

        /// <summary>
        /// Size down the font size on the whole app if font size is greater then zero 
        /// Post: Decreases the font size by one for the whole app.
        /// </summary>
        public static void DownSize()
        {
            // Mirror of UpSize: from step 1 at 9.25 points it goes to step 0 and 8.25 points, and
            // at step 0 the clamp leaves the size unchanged.
            int fontSize = (int)SystemFontSize;
            fontSize -= 1;
            if (fontSize < 0)
            {
                fontSize = 0;
            }
            SystemFontSizeInPoints += fontSize - (int)SystemFontSize;
            SystemFontSize = (FontSize)fontSize;
            ChangeFontForAllControls(null);
        }

        #region Right Click Custom Context Menu

        /// <summary>
        /// Maps each grid to the list of context menus opened on it, so old menus can be disposed
        /// when a new one opens or when the grid is disposed.
        /// </summary>
        Hashtable mObjectsToDispose = new Hashtable();

        /// <summary>
        /// Passed to TimeToGetRidOfExtraContextMenusRGrid_Disposed: mType is a menu type to keep,
        /// mExclude the menu being opened now, and a non-null mGrid keeps the grid's entry in
        /// mObjectsToDispose.
        /// </summary>
        public class EventArgsType : EventArgs
        {
            public System.Type mType;
            internal RadDropDownMenu mExclude;
            internal RGridView mGrid;
        };

        

        /// <summary>
        /// Runs two ways. As the grid's Disposed handler it gets plain EventArgs, so nothing is
        /// kept: all the grid's menus are disposed and its entry removed. Called from
        /// wGrd_ContextMenuOpening it gets EventArgsType, so RadContextMenuDropDown menus and the
        /// menu now opening are kept and the grid stays registered.
        /// </summary>
        private void TimeToGetRidOfExtraContextMenusRGrid_Disposed(Object sender, EventArgs e)
        {
            RGridView lGrid = sender as RGridView;
            if (mObjectsToDispose.Contains(lGrid) == false) { return; }

            // Entries in these lists are the RadDropDownMenu objects added in
            // wGrd_ContextMenuOpening, which the cast below depends on.
            List<IDisposable> lListOfContextMenusToHangOn = (List<IDisposable>)mObjectsToDispose[lGrid];

            System.Type lTypeToWkeepAround = null; RadDropDownMenu lLastContextMenuOpened = null;
            object lGridFromParameters = null;
            if (e is EventArgsType)
            {
                EventArgsType lArgs = (EventArgsType)e;
                lTypeToWkeepAround = lArgs.mType;
                lLastContextMenuOpened = lArgs.mExclude;
                lGridFromParameters = lArgs.mGrid;
            }

            // Menus to dispose are collected first and disposed in a second loop, because the list
            // being walked cannot be changed inside its own foreach.
            List<IDisposable> lListOfIDisposablesThatWillBeDisposed = new List<IDisposable>();

            foreach (IDisposable iDisposable in lListOfContextMenusToHangOn)
            {
                if (iDisposable.GetType().Equals(lTypeToWkeepAround) == false && iDisposable != lLastContextMenuOpened)
                {
                    ((Control)((RadDropDownMenu)iDisposable)).Tag = null;

                    lListOfIDisposablesThatWillBeDisposed.Add(iDisposable);
                }
            }

            foreach (IDisposable iDisposable in lListOfIDisposablesThatWillBeDisposed)
            {
                iDisposable.Dispose();
                mObjectsToDispose.Remove(iDisposable);
            }
            if (lGridFromParameters == null)
            {
                mObjectsToDispose.Remove(lGrid);
            }
        }

        /// <summary>
        /// Builds the custom right-click menu. It first prunes older menus and records this one for
        /// the grid, then adds or hides popup edit, assign, document model and copy items, and
        /// removes stock copy, paste and edit items. Because a menu is kept per grid, the same menu
        /// can come back on a later opening, so items added earlier are hidden or collapsed when
        /// they no longer apply.
        /// </summary>
        private void wGrd_ContextMenuOpening(object sender, ContextMenuOpeningEventArgs e)
        {
            object lContentBase = CtrHelper.GetContentBase((Control)sender);
            RGridView wGrid = (RGridView)sender;
            bool inboundDocsWL = lContentBase != null && lContentBase.ToString().Contains(Localization.Lang.InboundDocumentWL);
            // Filter checkbox cells, patient search content, grids with their own ContextMenuStrip
            // and grids in a panel that has one get no menu at all. The inbound documents worklist
            // is not cancelled: it shows the menu as built, without the custom items.
            if ((e.ContextMenuProvider is GridFilterCheckBoxCellElement) || inboundDocsWL || (lContentBase != null && lContentBase.GetType().Name.Contains("PatientSearch")) || wGrid.ContextMenuStrip != null || (wGrid.Parent.ContextMenuStrip != null && wGrid.Parent is Panel))
            {
                if(!inboundDocsWL)
                {
                    ((System.ComponentModel.CancelEventArgs)e).Cancel= true;
                }
                return;
            }

            // With no current cell, the cell under the mouse is selected and made current so the
            // items below act on the cell that was clicked.
            GridCellElement wCell = wGrid.CurrentCell;
            if (wCell == null)
            {
                wCell = wGrid.ElementTree.GetElementAtPoint(wGrid.PointToClient(Cursor.Position)) as GridCellElement;
                if (wCell != null)
                {
                    wCell.Select();
                    wCell.IsCurrentRow = true;
                    wCell.IsCurrent = true;
                }
            }

            // Older menus of other types are disposed before this one is registered, keeping
            // RadContextMenuDropDown menus and the menu being opened.
            EventArgsType lArgs = new EventArgsType();
            lArgs.mType = typeof(RadContextMenuDropDown);
            lArgs.mExclude = e.ContextMenu;
            lArgs.mGrid = wGrid;
            
            TimeToGetRidOfExtraContextMenusRGrid_Disposed(wGrid, lArgs);


            // The menu's Tag is set to the grid whenever it is recorded, so later code can find
            // the grid from the menu.
            if (mObjectsToDispose.Contains(wGrid) == false)
            {
                List<IDisposable> lListOfContextMenusToHangOn = new List<IDisposable>();
                e.ContextMenu.Tag = wGrid;
                lListOfContextMenusToHangOn.Add(e.ContextMenu);
                mObjectsToDispose.Add(wGrid, lListOfContextMenusToHangOn);
            }
            else
            {
                List<IDisposable> lListOfContextMenusToHangOn = (List<IDisposable>)mObjectsToDispose[wGrid];

                if (lListOfContextMenusToHangOn.Contains(e.ContextMenu) == false)
                {
                    e.ContextMenu.Tag = wGrid;
                    lListOfContextMenusToHangOn.Add(e.ContextMenu);
                }
            }
            // Re-subscribing keeps a single cleanup handler, which disposes every recorded menu
            // when the grid goes away.
            wGrid.Disposed -= TimeToGetRidOfExtraContextMenusRGrid_Disposed;
            wGrid.Disposed += TimeToGetRidOfExtraContextMenusRGrid_Disposed;


            bool isInLookupOrPatientSimpleControl = CheckIfInLookup(wGrid);
            bool isInPatientGeneralOrSimple = CheckIfInPatientGeneralOrSimple(wGrid);
            int Counter = 0;

            // Grids bound to the AvailabilityTemplate data set keep the menu unchanged, and so do
            // DataView grids whose table has no data set, except in patient general or simple
            // screens.
            if (wGrid.DataSource is System.Data.DataSet)
            {
                if (((System.Data.DataSet)wGrid.DataSource).DataSetName == @"AvailabilityTemplate")
                { 
                    return;
                }
            }
            else if (wGrid.DataSource is System.Data.DataView)
            {
                if(!isInPatientGeneralOrSimple && ((System.Data.DataView)wGrid.DataSource).Table.DataSet == null)
                {
                     return;
                }
                if (!isInPatientGeneralOrSimple && ((System.Data.DataView)wGrid.DataSource).Table.DataSet.DataSetName == @"AvailabilityTemplate")
                {
                    return;
                }
            }
            
            // Lookup editors use the fixed English text "Edit in Popup" instead of the localized
            // one, so the lookup for an existing item below has to use the same text.
            if (!isInPatientGeneralOrSimple) //we don't want to be able to edit the text cells in the grids in these screens we want to use the alert console
            {
                string lEditText = Localization.Lang.EditInPopup;
                if (isInLookupOrPatientSimpleControl)
                {
                    lEditText = "Edit in Popup";
                }

                // The popup editor is offered only for an editable, non-header, non-filter cell in
                // a multiline text column of an editable grid; BaseStyle_DataBindingComplete makes
                // columns above 50 characters multiline.
                if ((wGrid.ReadOnly == false)
                    && (wCell != null) && ((wCell.ColumnInfo.ReadOnly) == false)
                    && (wCell.ColumnInfo is GridViewTextBoxColumn)
                    && (((GridViewTextBoxColumn)wCell.ColumnInfo).Multiline == true)
                    && (wGrid.MasterTemplate.AllowEditRow == true)
                    && ((wGrid.CurrentRow is GridViewFilteringRowInfo) == false)
                    && ((wCell is GridHeaderCellElement) == false))
                {
                    //Add our Edit in popup item with handlers.
                    if (e.ContextMenu.Items[lEditText] == null
                        && !"ContentIsReadOnly".Equals(wGrid.Tag)
                        && wGrid.DataSource.ToString() != @"WCFClient.ServiceReference.AccessString")
                    {
                        // The item's Tag carries the grid, which rMenuItemEdit_Click reads to find
                        // the cell to edit.
                        RadMenuItem lRadMenuItem = new RadMenuItem(lEditText);
                        lRadMenuItem.Tag = wGrid;
                        lRadMenuItem.Click += rMenuItemEdit_Click;
                        bool lKickOutPatientDetailEditInPopup = false;
                        // Any existing item whose AccessibleName contains "Edit in Popup" means an
                        // editor item is already in the menu, so this one is not inserted.
                        for (int lCounter=0; lCounter <=(e.ContextMenu.Items.Count-1);lCounter++)
                        {
                            if (e.ContextMenu.Items[lCounter].AccessibleName.Contains("Edit in Popup"))
                            {
                                lKickOutPatientDetailEditInPopup = true;
                            }
                        }
                        if (lKickOutPatientDetailEditInPopup == false)
                        {
                            e.ContextMenu.Items.Insert(0, lRadMenuItem);
                            Counter++;

                            // If inserting at the top pushed another "Edit in Popup" item to
                            // position 1, the new one is removed again so only one shows.
                            if ((e.ContextMenu.Items.Count > 1) && e.ContextMenu.Items[1].Text.Contains("Edit in Popup"))
                            {
                                e.ContextMenu.Items.RemoveAt(0);
                            }
                        }
                    }
                }
                else
                {
                    // The same menu can come back for a cell that no longer qualifies, so an edit
                    // item from an earlier opening is hidden instead of removed.
                    if (e.ContextMenu.Items[lEditText] is RadMenuItem)
                    {
                        ((RadMenuItem)e.ContextMenu.Items[lEditText]).Visibility = ElementVisibility.Hidden;
                        Counter++;
                    }
                }
            }

            //Editing Stuff.
            //Check if there are selected rows that we need to apply our value to, get rid of it if there aren't any
            if ((wGrid.CurrentCell != null) && (wGrid.ReadOnly == false)
            && (wGrid.CurrentCell.ColumnInfo.ReadOnly == false) && (wGrid.SelectedRows.Count > 1)
                && (wGrid.CurrentCell.IsEditable))
            {
                // Assigning the current value to the selected rows needs more than one selected
                // row and an editable current cell in an editable grid.
                if (e.ContextMenu.Items[Localization.Lang.AssignCellToSelectedRows] == null)
                {
                    RadMenuItem lRadMenuItem = new RadMenuItem(Localization.Lang.AssignCellToSelectedRows);
                    lRadMenuItem.Tag = wGrid;
                    lRadMenuItem.Click += rMenuItemAssign_Click;
                    e.ContextMenu.Items.Insert(0, lRadMenuItem);
                    Counter++;
                }
            }
            else
            {
                if (e.ContextMenu.Items[Localization.Lang.AssignCellToSelectedRows] is RadMenuItem)
                {
                    ((RadMenuItem)e.ContextMenu.Items[Localization.Lang.AssignCellToSelectedRows]).Visibility = ElementVisibility.Hidden;
                    Counter++;
                }
            }

            // Document model preview and export are offered only for child rows (hierarchy level
            // 1) of a grid bound to the report template data set, with at least one row selected.
            if (wCell != null && wCell.RowInfo.HierarchyLevel == 1 && wGrid.SelectedRows.Count>0 && wGrid.DataSource!= null && wGrid.DataSource.ToString() == WCFClient.DSRef.ReportTemplate.ToString())
            {
                if (e.ContextMenu.Items[Localization.Lang.PreviewDocumentModel] == null)
                {
                    RadMenuItem lRadMenuItem = new RadMenuItem(Localization.Lang.PreviewDocumentModel);
                    lRadMenuItem.Tag = wGrid;
                    lRadMenuItem.Click += rMenuItemPreviewDocumentModel_Click;
                    e.ContextMenu.Items.Insert(0, lRadMenuItem);
                    Counter++;
                }
                if (e.ContextMenu.Items[Localization.Lang.ExportDocumentModel] == null)
                {
                    RadMenuItem lRadMenuItem = new RadMenuItem(Localization.Lang.ExportDocumentModel);
                    lRadMenuItem.Tag = wGrid;
                    lRadMenuItem.Click += rMenuItemExportDocumentModel_Click;
                    e.ContextMenu.Items.Insert(0, lRadMenuItem);
                    Counter++;
                }
            }
            else
            {
                // These two items are collapsed rather than hidden, so they take no space when the
                // menu is reused for other rows.
                if (e.ContextMenu.Items[Localization.Lang.PreviewDocumentModel] is RadMenuItem)
                {
                    ((RadMenuItem)e.ContextMenu.Items[Localization.Lang.PreviewDocumentModel]).Visibility = ElementVisibility.Collapsed;
                    Counter++;
                }
                if (e.ContextMenu.Items[Localization.Lang.ExportDocumentModel] is RadMenuItem)
                {
                    ((RadMenuItem)e.ContextMenu.Items[Localization.Lang.ExportDocumentModel]).Visibility = ElementVisibility.Collapsed;
                    Counter++;
                }
            }

            // Stock Copy, Paste and Edit items, in localized or English text, are removed and
            // disposed unless their Tag is an object array whose third entry starts with
            // "Clinical.DDE". The loop runs backwards so removals do not skip items.
            for (int lCounter = e.ContextMenu.Items.Count - 1; lCounter >= 0; lCounter--)
            {
                if (e.ContextMenu.Items[lCounter].Text == Localization.Lang.Copy || e.ContextMenu.Items[lCounter].Text == @"Copy" || e.ContextMenu.Items[lCounter].Text == Localization.Lang.Paste || e.ContextMenu.Items[lCounter].Text == @"Paste"
                    || e.ContextMenu.Items[lCounter].Text == Localization.Lang.Edit1 || e.ContextMenu.Items[lCounter].Text == @"Edit")
                {
                    bool lIsOkay = e.ContextMenu.Items[lCounter].Tag is object[] && ((object[])e.ContextMenu.Items[lCounter].Tag).Length >= 3 && ((object[])e.ContextMenu.Items[lCounter].Tag)[2].ToString().StartsWith("Clinical.DDE"); //We only support Edit, Paste, Copy, and cut
                    if (!lIsOkay)
                    {
                        RadItem lTemp = e.ContextMenu.Items[lCounter];
                        e.ContextMenu.Items.Remove(lTemp);
                        lTemp.Dispose();
                        lTemp = null;
                    }
                }
            }

            // The copy item uses fixed English text in lookup editors, matching the Name the item
            // is created with below.
            string n_Copy_Cell = Localization.Lang.CopyCell;
            if (isInLookupOrPatientSimpleControl)
            {
                n_Copy_Cell = "Copy Cell";
            }
            RadMenuItem lRadMenuItemCopy = e.ContextMenu.Items[n_Copy_Cell] as RadMenuItem; // Copy is default and we don't want to output default string on user language
            Control lGridParentContent = CtrHelper.GetParentContent(wGrid);
            bool wGridInPatientSummary = false;
            if ((lGridParentContent != null) && (lGridParentContent.GetType().Name.Contains("PatientHistoryControl")))
            {
                wGridInPatientSummary = true;
            }

            // The copy item is only added for data cells: filter cells, header cells, row header
            // cells and grids inside PatientHistoryControl content are excluded, because
            // rMenuItemCopy_Click casts its Tag to GridDataCellElement.
            if (wCell != null && !(e.ContextMenuProvider is GridFilterCellElement) && !(wCell.RowElement is GridFilterRowElement) && !wGridInPatientSummary && !(wCell is GridRowHeaderCellElement) && !(wCell is GridHeaderCellElement))
            {
                if (!e.ContextMenu.IsDisposed && lRadMenuItemCopy == null)
                {
                    //Add our Copy and Paste Items with handlers.
                    lRadMenuItemCopy = new RadMenuItem(n_Copy_Cell);
                    e.ContextMenu.Items.Add(lRadMenuItemCopy);
                    lRadMenuItemCopy.Click += rMenuItemCopy_Click;
                    lRadMenuItemCopy.Name = n_Copy_Cell;
                    lRadMenuItemCopy.Tag = wCell;
                    lRadMenuItemCopy.Visibility = ElementVisibility.Visible;
                }
            }
            else
            {
                if (lRadMenuItemCopy != null)
                {
                    lRadMenuItemCopy.Visibility = ElementVisibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// Walks up all parents, not only the direct one, and matches any type whose full name
        /// contains LookupEditor.
        /// </summary>
        private bool CheckIfInLookup(Control aCtrl)
        {
            Control lContainer = aCtrl.Parent;
            while (lContainer != null)
            {
                if (lContainer.GetType().FullName.Contains("LookupEditor"))
                    return true;
                lContainer = lContainer.Parent;

            }
            return false;
        }
        /// <summary>
        /// Walks up all parents and matches full type names containing PatientGeneral or
        /// PatientSimple; a match blocks the popup edit item in wGrd_ContextMenuOpening.
        /// </summary>
        private bool CheckIfInPatientGeneralOrSimple(Control aCtrl)
        {
            Control lContainer = aCtrl.Parent;
            while (lContainer != null)
            {
                if (lContainer.GetType().FullName.Contains("PatientGeneral") || lContainer.GetType().FullName.Contains("PatientSimple"))
                    return true;
                lContainer = lContainer.Parent;

            }
            return false;
        }

 

        /// <summary>
        /// Copies the cell's displayed text rather than its raw value. An empty text clears the
        /// clipboard instead, since Clipboard.SetText does not accept an empty string; a null value
        /// or text leaves the clipboard as it was.
        /// </summary>
        private void rMenuItemCopy_Click(object sender, EventArgs e)
        {
            RadMenuItem lItem = (RadMenuItem)sender;
            GridDataCellElement lCell = (GridDataCellElement)lItem.Tag;
            if (lCell.RowElement is GridFilterRowElement)
            {
                return;
            }
            string lValue = "";
            if (lCell.Value != null && lCell.Text != null)
            {
                lValue = lCell.Text;
                if (lValue.Length == 0)
                {
                    Clipboard.Clear();
                    return;
                }
                Clipboard.SetText(lValue);
            }
        }

        /// <summary>
        /// Exports the configuration file of each selected report template to disk. With several
        /// rows a folder is chosen and each level-1 row is saved there; with one row a save dialog
        /// picks the file. File names are the trimmed description plus "_", then the template code
        /// with '/' replaced by '_': " Chest " and "CT/ABD" give "Chest_CT_ABD.xml".
        /// </summary>
        private void rMenuItemExportDocumentModel_Click(object sender, EventArgs e)
        {
            RGridView lGrid = null;

            if (sender is RadMenuItem) {
                lGrid = (RGridView)((RadMenuItem)sender).Tag; 
            }
            else
            {
                return;
            }

            String folderName = @"";
            String fileName = @"";
            String report_template_code = "";

            var lRowsSelected = lGrid.SelectedRows;

            if (lRowsSelected.Count > 1)
            {
                String lSelectedPath = "";
                FolderBrowserDialog lFolderBrowserDialog = new FolderBrowserDialog();
                lFolderBrowserDialog.Description = Localization.Lang.SelectALocationForTemplateExport;
              
                if (lFolderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    lSelectedPath = lFolderBrowserDialog.SelectedPath;
                }
                lFolderBrowserDialog.Dispose();
                // Cancelling the folder dialog leaves the path empty and stops the export.
                if (string.IsNullOrEmpty(lSelectedPath))
                {
                    return;
                }

                foreach (GridViewRowInfo wRow in lRowsSelected)
                {
                    // Only child rows are written when several are selected; parent-level rows in
                    // the selection are skipped.
                    if (wRow.HierarchyLevel == 1)
                    {
                        DataRowView lDataRowView = wRow.DataBoundItem as DataRowView;
                        l_report_templateRow lRow = lDataRowView.Row as l_report_templateRow;
                        ReportEditorUserConfigFileManager.GetConfigFile(lRow.name_space, lRow.file_name, lSelectedPath + "\\" + (lRow.IsdescriptionNull() ? "" : lRow.description.Trim() + "_") + (lRow.report_template_code.Trim().Replace('/', '_')) + ".xml", false);
                    }
                }
            }
            else if(lRowsSelected.Count==1)
            {
                foreach (GridViewRowInfo wRow in lRowsSelected)
                {
                    DataRowView lDataRowView = wRow.DataBoundItem as DataRowView;
                    l_report_templateRow lRow = lDataRowView.Row as l_report_templateRow;
                    // In the single-row path the namespace, file name and code are read from the
                    // row's cells by column name; the row's hierarchy level is not checked here.
                    folderName = (String)wRow.Cells["name_space"].Value;
                    fileName = (String)wRow.Cells["file_name"].Value;
                    report_template_code = (String)wRow.Cells["report_template_code"].Value;
                    SaveFileDialog lFileDialog = new SaveFileDialog();
                    lFileDialog.DefaultExt = "xml";
                    lFileDialog.Filter = @"cda xml (*.xml)|*.xml|All files (*.*)|*.*";
                    lFileDialog.FileName = (lRow.IsdescriptionNull() ? "" :  lRow.description.Trim() + "_") + (lRow.report_template_code.Trim().Replace('/', '_'));
                    if (lFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        ReportEditorUserConfigFileManager.GetConfigFile(folderName, fileName, lFileDialog.FileName, false);
                    }
                    lFileDialog.Dispose();
                }
            }
            else
            {
                return;
            }                     
        }


        /// <summary>
        /// Builds the document model preview: for each selected child row it loads the template's
        /// configuration file, turns its contents into an interpretation body key through
        /// DataStore, and passes all keys and template codes to ShowReport. Rows without a
        /// configuration file are counted and left out of the report.
        /// </summary>
        private void rMenuItemPreviewDocumentModel_Click(object sender, EventArgs e)
        {
            Stopwatch lStopwatch = new Stopwatch();
            lStopwatch.Start();
            int lNullDocumentModelXMLCount = 0;
            RGridView lGrid = null;

            if (sender is RadMenuItem)
            {                
                lGrid = (RGridView)((RadMenuItem)sender).Tag;
            }
            else
            {
                return;
            }

            if (lGrid.SelectedRows.Count > 0)
            {
                SortedDictionary<int,string> lDocumentModelsList = new SortedDictionary<int, string>();
                SortedDictionary<int, string> lDocumentModelBodyKeysList = new SortedDictionary<int, string>();

                foreach (GridViewRowInfo wRow in lGrid.SelectedRows)
                {
                    if (wRow.HierarchyLevel == 1)
                    {
                        // The key is the row's index in its data table, so the two
                        // sorted dictionaries pair each body key with its template code in the
                        // same order.
                        int tempKey = ((DataRowView)wRow.DataBoundItem).Row.Table.Rows.IndexOf(((DataRowView)wRow.DataBoundItem).Row);
                        DataRowView lDataRowView = wRow.DataBoundItem as DataRowView;
                        l_report_templateRow lRow = lDataRowView.Row as l_report_templateRow;
                        ConfigFile result = ConfigFileAccessor.GetConfigFile(lRow.name_space, lRow.file_name);
                        if (result != null && (result.l_config_file).Rows.Count > 0)
                        {
                            // The stored bytes are decoded with Encoding.Default, the system's
                            // default code page, before being sent to CreateInterpreationBody.
                            string ConfigData = Encoding.Default.GetString(result.l_config_file[0].contents);

                            long CreateInterpreationBodyOutputValue = DataStore.CreateInterpreationBody(ConfigData);

                            // Both dictionaries get the same key for each row, so their sorted
                            // Values line up when ShowReport passes them as report parameters.
                            lDocumentModelBodyKeysList.Add(tempKey, CreateInterpreationBodyOutputValue.ToString());
                            lDocumentModelsList.Add(tempKey, lRow.report_template_code);
                        }
                        else
                        {
                            lNullDocumentModelXMLCount++;
                        }
                    }
                }

                // The report is shown even when no row produced a configuration file, in which
                // case both parameter lists are empty.
                ShowReport("Document Model Preview Report", lDocumentModelBodyKeysList, lDocumentModelsList);
            }
            else
            {
                return;
            }
            lStopwatch.Stop();
            Console.WriteLine(@"Preview report took - (" + lStopwatch.ElapsedMilliseconds.ToString() + @")");
        }
   

        /// <summary>
        /// Opens a non-modal window with a remote server report. Its path comes from the configured
        /// folder filter up to the first "/": "Reports/Mgmt" gives
        /// "/Reports/SubReports/DxReporting/DocumentModelPreview". The filter must contain a "/",
        /// since Substring is given the result of IndexOf.
        /// </summary>
        static void ShowReport(string aWindowTitle, SortedDictionary<int, string> aDocumentModelBodyKeysList, SortedDictionary<int,string> aDocumentModelsList)
        {
            ReportViewer wReportViewer = new ReportViewer();
            wReportViewer.Dock = DockStyle.Fill;
            wReportViewer.ServerReport.ReportServerUrl = new Uri(Config.ReportServerUrl.CurrentValue);
            int lPositionOfCharToFind = Config.ReportServerMgmtReportFolderFilter.CurrentValue.IndexOf("/");
            wReportViewer.ServerReport.ReportPath = (@"/" + Config.ReportServerMgmtReportFolderFilter.CurrentValue.Substring(0, lPositionOfCharToFind) + @"/SubReports/DxReporting/DocumentModelPreview"); 
            wReportViewer.ProcessingMode = ProcessingMode.Remote;
            wReportViewer.ShowCredentialPrompts = false;
            wReportViewer.ServerReport.ReportServerCredentials.NetworkCredentials = DataStore.GetReportServerCredentials(Config.ReportServerUserName.CurrentValue, Config.ReportServerPassword.CurrentValue);
            wReportViewer.ShowBackButton = false;
            wReportViewer.ShowParameterPrompts = false;
            wReportViewer.ShowExportButton = true;
            wReportViewer.ShowPrintButton = true;
            Form lForm = new Form();
            lForm.Text = aWindowTitle;
            lForm.Size = new System.Drawing.Size(800, 800);

            List<ReportParameter> lParameters = new List<ReportParameter>();
            ReportParameter lParam = null;
            // Parameters are set only for names the server report declares, so a report without
            // one of them is still shown.
            foreach (ReportParameterInfo wReportParameterInfo in wReportViewer.ServerReport.GetParameters())
            {
                if (wReportParameterInfo.Name == "interpretation_body_key")
                {
                    lParam = new ReportParameter();
                    lParam.Name = "interpretation_body_key";
                    // Values are taken in ascending key order, the same order as the template
                    // codes below, so position n in each parameter belongs to the same row.
                    lParam.Values.AddRange(aDocumentModelBodyKeysList.Values.ToArray());
                    lParameters.Add(lParam);
                }
                if (wReportParameterInfo.Name == "report_template_code")
                {
                    lParam = new ReportParameter();
                    lParam.Name = "report_template_code";
                    lParam.Values.AddRange(aDocumentModelsList.Values.ToArray());
                    lParameters.Add(lParam);
                }
            }
            wReportViewer.ServerReport.SetParameters(lParameters.ToArray());

            wReportViewer.RefreshReport();
            lForm.Controls.Add(wReportViewer);
            // The form is shown without a modal loop, so wForm_FormClosed disposes it and the
            // report viewer's context menu when it closes.
            lForm.FormClosed += wForm_FormClosed;
            lForm.Show();
        }

        /// <summary>
        /// Cleans up a report window. It unsubscribes itself, finds the first ReportViewer on the
        /// form, takes that viewer's context menu before disposing the form, and disposes the menu
        /// afterwards if it is still alive.
        /// </summary>
        private static void wForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Form lForm = (System.Windows.Forms.Form)sender;
            lForm.FormClosed -= wForm_FormClosed;

            ReportViewer lReportViewer = null;
            ContextMenuStrip lReportContextMenu = null;
            foreach (Control lCtr in CtrHelper.GetControls(lForm))
            {
                if (lCtr is ReportViewer)
                {
                    lReportViewer = (ReportViewer)lCtr;
                    break;
                }
            }
            if (lReportViewer != null)
            {
                // The menu is fetched while the viewer still exists; once the form is disposed it
                // could no longer be found through the viewer.
                lReportContextMenu = CtrHelper.GetContextMenuNotDisposing(lReportViewer);
            }

            lForm.Dispose();

            if (lReportContextMenu != null && !lReportContextMenu.IsDisposed)
            {
                lReportContextMenu.Dispose();
            }
        }
        
  


        /// <summary>
        /// Writes the current cell's value into the same field of every selected row, then
        /// validates each row. Layout and grid updates are suspended during the writes, and the
        /// wait cursor is restored in the outer finally even if something throws.
        /// </summary>
        private void rMenuItemAssign_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            try
            {
                RadMenuItem lItem = (RadMenuItem)sender;

                RGridView lGrid = (RGridView)lItem.Tag;
           
                //Get the rows selected.    
                List<GridViewRowInfo> lRowsSelected = new List<GridViewRowInfo>(lGrid.SelectedRows);

                //Get the field 
                string lFieldToAssign = ((GridCellElement)lGrid.CurrentCell).ColumnInfo.FieldName;              
                // Date-time columns bound to "field.DateTime" are written to the underlying field,
                // so "start_time.DateTime" becomes "start_time".
                if (((GridCellElement)lGrid.CurrentCell).ColumnInfo is GridViewDateTimeColumn)
                {
                    if (lFieldToAssign.EndsWith(@".DateTime"))
                    {
                        lFieldToAssign = lFieldToAssign.Replace(@".DateTime", "");
                    }
                }

                lGrid.SuspendLayout();
                lGrid.BeginUpdate();

                DataTable lDataTable = null;
                //see if we can do this quick.
                if (lRowsSelected.Count > 0)
                {
                    // All selected rows are assumed to come from the first row's table; the
                    // SusspendValidation flag is set only on that table.
                    lDataTable = ((DataRowView)lRowsSelected[0].DataBoundItem).Row.Table;
                    // ExtendedProperties.Add throws if the key is already present, so the flag
                    // must not be left set by an earlier run; the finally below removes it after
                    // each run.
                    lDataTable.ExtendedProperties.Add("SusspendValidation", true);
                }
                try
                {
                    foreach (GridViewRowInfo wRow in lRowsSelected)
                    {
                        DataRowView lDataRowView = wRow.DataBoundItem as DataRowView;
                        lDataRowView.Row[lFieldToAssign] = ((GridCellElement)lGrid.CurrentCell).Value;
                    }
                }
                finally
                {
                    //Make sure we turn this off with all the exceptions
                    if (lDataTable != null)
                    {
                        // Removing the flag here makes sure it is cleared even when a row write
                        // throws.
                        lDataTable.ExtendedProperties.Remove("SusspendValidation");
                    }
                    lGrid.ResumeLayout();
                    lGrid.EndUpdate();
                }

                foreach (GridViewRowInfo wRow in lRowsSelected)
                {
                    // Validation runs once per row after the flag is cleared and updates have
                    // resumed.
                    RadGridHelper.ValidateRow(lGrid, wRow);
                }

            }
            finally
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default; 
            
            }
        }

        /// <summary>
        /// Opens a modal popup to edit the current cell's text, with an Edit page and, for most
        /// tables, a Preview page that renders the text as HTML. The sender is a RadMenuItem or
        /// ToolStripItem whose Tag is the grid; the trimmed text is written back on OK.
        /// </summary>
        public static void rMenuItemEdit_Click(object sender, EventArgs e)
        {
            RGridView lGrid = null;
            if (sender is RadMenuItem)
            {
                RadMenuItem lItem = (RadMenuItem)sender;
                lGrid = (RGridView)lItem.Tag;
            }
            else if (sender is ToolStripItem)
            {
                ToolStripItem lItem = (ToolStripItem)sender;
                lGrid = (RGridView)lItem.Tag;
            }

            PopupDialogBase lform = new PopupDialogBase((IWin32Window)null);
            bool isInLookupOrPatientDetailControl = false;
            // Grids whose direct parent's type name contains Alerts, or with a LookupEditor within
            // three parents, get English labels, left-to-right layout and mIveBeenFlipped set on
            // the form.
            if ((lGrid.Parent != null && lGrid.Parent.GetType().Name.Contains("Alerts")) ||
                ((lGrid.Parent != null) && lGrid.Parent.GetType().FullName.Contains("LookupEditor")) ||
                ((lGrid.Parent.Parent != null) && lGrid.Parent.Parent.GetType().FullName.Contains("LookupEditor")) ||
                ((lGrid.Parent.Parent != null && lGrid.Parent.Parent.Parent != null) && lGrid.Parent.Parent.Parent.GetType().FullName.Contains("LookupEditor")))
            {
                lform.mIveBeenFlipped = true;
                isInLookupOrPatientDetailControl = true;
            }
            RadTextBox lTextBox = new RadTextBox();
            lTextBox.Multiline = true;
            lTextBox.AutoSize = false;

            GridViewCellInfo lCell = lGrid.CurrentRow.Cells[lGrid.CurrentColumn.Index];

            String lField = lCell.ColumnInfo.FieldName;
            // Read-only columns, read-only grids and grids that do not allow row edits end here
            // without showing the popup.
            if (lCell.ColumnInfo.ReadOnly || lGrid.ReadOnly || !lGrid.MasterTemplate.AllowEditRow)
            {
                return;
            }
            // Date-time fields bound through ".DateTime" are written to the base field name, as in
            // rMenuItemAssign_Click.
            if (lCell.ColumnInfo is GridViewDateTimeColumn)
            {
                if (lField.Contains(".DateTime"))
                {
                    lField = lField.Replace(".DateTime", "");
                }
            }
            try
            {
                if (lGrid.CurrentRow.DataBoundItem != null)
                {
                    // The editor's length limit comes from the bound DataTable column; any
                    // failure, such as a missing column or an item that is not a DataRowView,
                    // falls back to 0.
                    lTextBox.MaxLength = ((DataRowView)lGrid.CurrentRow.DataBoundItem).Row.Table.Columns[lField].MaxLength;
                }
            }
            catch
            {
                lTextBox.MaxLength = 0;
            }


            //Setting the Container or ePage
            RadPageView pv = new RadPageView();
            // The page view fills the form less 30 pixels of width and 90 of height, leaving room
            // below for the buttons. Example: a 600 by 400 form gives a 570 by 310 page view, the
            // OK button at (310, 328) and Cancel at (450, 328).
            pv.Size = new Size(lform.Width - 30, lform.Height - 90);
            pv.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right; 
            pv.Location = new Point(10, 10);
            if (isInLookupOrPatientDetailControl)
            {
                pv.RightToLeft = RightToLeft.No;
            }

            //Setting up the Edit page.
            RadPageViewPage p1 = new RadPageViewPage();
            if (isInLookupOrPatientDetailControl)
            {
                p1.Text = "Edit Test";
                p1.RightToLeft = RightToLeft.No;
            }
            else
            {
                p1.Text = Localization.Lang.EditText;
            }

            pv.Pages.Add(p1);

            //Check if we are passed with in the Extra_Info Table and don't show the extra tab.
            bool lShowPreview = true;
            // Tables whose name contains extra_info get no Preview page; lookup editor grids
            // always get one.
            if (!isInLookupOrPatientDetailControl)
            {
                DataRowView lDataRowView = lGrid.CurrentRow.DataBoundItem as DataRowView;
                if (lDataRowView != null && lDataRowView.Row.Table.TableName.Contains("extra_info"))
                {
                    lShowPreview = false;
                }
            }
            //Setting up the Prevew Page.
            if (lShowPreview)
            {
                RadPageViewPage p2 = new RadPageViewPage();
                if (isInLookupOrPatientDetailControl)
                {
                    p2.Text = "Preview";
                    p2.RightToLeft = RightToLeft.No;
                }
                else
                {
                    p2.Text = Localization.Lang.Preview;
                }
                p2.Name = "Preview";
                // The Preview page's Tag holds the editor text box, which pv_SelectedPageChanging
                // reads to render the preview.
                p2.Tag = lTextBox;
                pv.Pages.Add(p2);
                pv.SelectedPageChanging += pv_SelectedPageChanging;
            }
            if (lCell.Value != null)
            {
                lTextBox.Text = lCell.Value.ToString().Trim();
            }
            lTextBox.SelectionStart = 0;
            lTextBox.AcceptsReturn = true;
            lTextBox.AcceptsTab = true;
            lTextBox.ScrollBars = ScrollBars.Both;
            lTextBox.SelectionLength = 0;
            lTextBox.Dock = DockStyle.Fill;
            p1.Controls.Add(lTextBox);

            //Setting up our OK and Cancel Buttons.
            RadButton lButtonOk = new RadButton();
            if (isInLookupOrPatientDetailControl)
            {
                lButtonOk.Text = "OK";
                lButtonOk.RightToLeft = RightToLeft.No;
            }
            else
            {
                lButtonOk.Text = Localization.Lang.OK;
            }
            lButtonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            RadButton lButtonCancel = new RadButton();
            if (isInLookupOrPatientDetailControl)
            {
                lButtonCancel.Text = "Cancel";
                lButtonCancel.RightToLeft = RightToLeft.No;
            }
            else
            {
                lButtonCancel.Text = Localization.Lang.Cancel;
            }
            lButtonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            lButtonOk.Location = new Point(lform.Width - 290, lform.Height - 72);
            lButtonOk.DialogResult = DialogResult.OK;
            lButtonCancel.Location = new Point(lform.Width - 150, lform.Height - 72);
            lButtonCancel.DialogResult = DialogResult.Cancel;

            // The button is brought to front before being added to the form, so this call does not
            // change its place among the form's controls.
            lButtonOk.BringToFront();

            lform.Controls.Add(lButtonOk);
            lform.Controls.Add(lButtonCancel);

            // Enter and Escape map to the OK and Cancel buttons, whose DialogResult values close
            // the modal form.
            lform.AcceptButton = lButtonOk;
            lform.CancelButton = lButtonCancel;
            if (isInLookupOrPatientDetailControl)
            {
                lform.Text = "Edit " + lCell.ColumnInfo.HeaderText;
            }
            else
            {
                lform.Text = Localization.Lang.Edit + " " + lCell.ColumnInfo.HeaderText;
            }

            //Adding our Container page to the form.
            lform.Controls.Add(pv);
            //Giving the focus right back to the lTextBox,

            lTextBox.Focus();
            if (lform.ShowDialog() == DialogResult.OK)
            {
                // An unbound row takes the text through the cell value; a bound row is written
                // straight to the DataRow field resolved above.
                if (lCell.RowInfo.DataBoundItem == null)
                {
                    lCell.Value = lTextBox.Text.Trim();
                }
                else
                {
                    ((DataRowView)lCell.RowInfo.DataBoundItem).Row[lField] = lTextBox.Text.Trim();
                }
            }
        }

        /// <summary>
        /// Rebuilds the preview whenever the Preview page is being selected. Old controls on the
        /// page are cleared and disposed, then a read-only rich text editor shows the text imported
        /// as HTML, with each newline replaced by a line break and space: "a\nb" becomes
        /// "&lt;html&gt;a&lt;br&gt;&amp;nbsp;b&lt;/html&gt;".
        /// </summary>
        private static void pv_SelectedPageChanging(object sender, RadPageViewCancelEventArgs e)
        {
                if (e.Page.Name == @"Preview")
                {
                    CtrHelper.ClearWithDispose(((Control)e.Page).Controls);
                    RadRichTextEditor rtb = new RadRichTextEditor();
                    rtb.Dock = DockStyle.Fill;
                    rtb.IsReadOnly = true;
                    
                    HtmlFormatProvider provider = new HtmlFormatProvider();
                    
                    rtb.Document = provider.Import(@"<html>"+((RadTextBox)e.Page.Tag).Text.Replace("\n", "<br>&nbsp;") + @"</html>");
                    e.Page.Controls.Add(rtb);
                }
        }
        #endregion
    }
}
