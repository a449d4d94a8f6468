using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace UILib.Helpers
{
    /// <summary>
    /// Compares two grid rows by the values of their cells, as the grid's own sort does.
    /// </summary>
    public static class GridViewRowInfoComparer
    {
        /// <summary>
        /// The sort descriptors are tried in order; the first that tells the rows apart decides.
        /// Empty values (null or DBNull) sort first. Returns 0 when no descriptor tells them apart.
        /// </summary>
        public static int CompareRows(GridViewRowInfo x, GridViewRowInfo y, IEnumerable<SortDescriptor> aSortDescriptors)
        {
            foreach (SortDescriptor wSort in aSortDescriptors)
            {
                object wX = x.Cells[wSort.PropertyName].Value;
                object wY = y.Cells[wSort.PropertyName].Value;
                bool wXEmpty = wX == null || wX == DBNull.Value;
                bool wYEmpty = wY == null || wY == DBNull.Value;
                int wCmp;
                if (wXEmpty || wYEmpty)
                    wCmp = wXEmpty.CompareTo(wYEmpty) * -1;
                else
                    wCmp = Comparer.Default.Compare(wX, wY);
                if (wCmp != 0)
                    return wSort.Direction == ListSortDirection.Descending ? -wCmp : wCmp;
            }
            return 0;
        }
    }
}
