/*
 * A grid view that swaps in CustomRowElement for every plain data row and hides the professional
 * colors tab in the color editors of the conditional formatting dialog. It also drops wait cursors
 * that the WaitCursor helper has not set. CustomRowElement raises the InMeasureOverride field
 * while a row measures itself.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using UILib.Helpers;

namespace UILib.Controls
{
    public class RGridView : RadGridView
    {
        public bool InMeasureOverride;
        public override string ThemeClassName
        {
            // The getter always returns the stock grid theme name, so a value given to the setter
            // reaches base but is never read back here.
            get { return "Telerik.WinControls.UI.RadGridView"; }
            set { base.ThemeClassName = value; }
        }
        public override Cursor Cursor
        {
            get { return base.Cursor; }
            set
            {
                // Any WaitCursor assignment becomes Default unless WaitCursor.GetIsWaitCursor
                // reports this grid.
                if (value == Cursors.WaitCursor && !WaitCursor.GetIsWaitCursor(this))
                    value = Cursors.Default;
                base.Cursor = value;
            }
        }
        public RGridView()
        {
            CreateRow += RGridView_CreateRow;
            this.ConditionalFormattingFormShown += RGridView_ConditionalFormattingFormShown;
        }
        protected override void Dispose(bool disposing)
        {
            CreateRow -= RGridView_CreateRow;
            this.ConditionalFormattingFormShown -= RGridView_ConditionalFormattingFormShown;
            base.Dispose(disposing);
        }
        private void RGridView_CreateRow(object sender, GridViewCreateRowEventArgs e)
        {
            // Only the exact data row type is swapped; other row element types pass through
            // unchanged.
            if (e.RowType == typeof(GridDataRowElement))
            {
                e.RowType = typeof(CustomRowElement);
            }
        }


        private void RGridView_ConditionalFormattingFormShown(object sender, EventArgs e)
        {
            Telerik.WinControls.UI.ConditionalFormattingForm wForm = sender as Telerik.WinControls.UI.ConditionalFormattingForm;
            if (wForm != null)
            {
                Telerik.WinControls.UI.RadPropertyGrid wPropertyGrid = wForm.Controls["radPropertyGridProperties"] as Telerik.WinControls.UI.RadPropertyGrid;
                // Removing before adding keeps one subscription even if the form is shown
                // repeatedly with the same property grid.
                wPropertyGrid.EditorInitialized -= WPropertyGrid_EditorInitialized;
                wPropertyGrid.EditorInitialized += WPropertyGrid_EditorInitialized;
            }
        }
        private void WPropertyGrid_EditorInitialized(object sender, PropertyGridItemEditorInitializedEventArgs e)
        {
            PropertyGridColorEditor wEditor = e.Editor as PropertyGridColorEditor;
            if (wEditor != null)
            {
                Telerik.WinControls.UI.RadColorBoxElement wColorBoxElement = wEditor.EditorElement as Telerik.WinControls.UI.RadColorBoxElement;
                RadColorDialogForm wColorDialog = wColorBoxElement.ColorDialog.ColorDialogForm as RadColorDialogForm;
                RadColorSelector wRadColorSelector = wColorDialog.RadColorSelector as RadColorSelector;
                // Runs only for color editors; other editors are left unchanged.
                wRadColorSelector.ShowProfessionalColors = false;

            }
        }
    }
}
