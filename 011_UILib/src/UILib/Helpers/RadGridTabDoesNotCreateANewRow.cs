using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace UILib.Helpers
{
    /// <summary>
    /// This class handles the case of trying to TAB out of the last cell in a grid that has AllowAddNewRow = True,  so that it doesn't create a new row based in the default RadGrid behavior of this condition.
    /// </summary>
    public class RadGridTabDoesNotCreateANewRow:BaseGridBehavior
    {
        public override bool ProcessKey(KeyEventArgs keys)
        {
            // Only the last column triggers the redirect; every other cell keeps the grid's normal
            // Tab handling.
            bool NoMoreCells = keys.KeyCode == Keys.Tab && GridControl.GridNavigator.IsLastColumn(GridControl.CurrentColumn);

            if (NoMoreCells) // end of the row
            {
                Control wParent = CtrHelper.FindParentForm(GridControl);
                Control wNext = wParent.GetNextControl(GridControl, true);
                // Stops at the end of the form's tab order; when no enabled tab-stop control follows,
                // the grid keeps its own handling.
                while (wNext != null && (wNext.Enabled == false || wNext.TabStop == false)) // Making sure we don't go into non-enabled or non-tabstop controls
                {
                    wNext = wParent.GetNextControl(wNext, true);
                }
                if (wNext == null)
                {
                    return base.ProcessKey(keys);
                }
                CtrHelper.FocusControl(wNext);
                // Focus is set again after the current key message is processed, so the grid
                // cannot take focus back while it finishes handling Tab.
                wParent.BeginInvoke(new Action<Control>(FocusControlMsg), wNext);
                // Returning true marks the key as handled, so the grid never reaches its own
                // end-of-row logic that would add a new row.
                return true;
            }
            else
            {
                return base.ProcessKey(keys);
            }
        }
        /// <summary>
        /// Target of the deferred BeginInvoke call; it runs on the UI thread after the pending
        /// messages.
        /// </summary>
        public void FocusControlMsg(Control wNext)
        {
            CtrHelper.FocusControl(wNext);
            return;
        }
    }
}
