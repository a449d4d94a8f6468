using Telerik.WinControls.UI;

namespace UILib.Controls
{
    /// <summary>
    /// A list view that can be required: validation asks it whether it holds rows.
    /// </summary>
    public class RadListViewR : RadListView
    {
        /// <summary>
        /// True when the list holds at least one row.
        /// </summary>
        public bool ValidateRowsRequired()
        {
            return Items.Count > 0;
        }
    }
}
