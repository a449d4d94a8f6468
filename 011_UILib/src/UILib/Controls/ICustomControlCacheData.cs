/*
 * Declares an interface holding a tab index string, and delegates each taking one list view item.
 */
using Telerik.WinControls.UI;

namespace UILib.Controls
{
    public interface ICustomControlCacheData
    {
        string FullTabIndex { get; set; }
    }

    public delegate void ItemAddedPtr(ListViewDataItem addedItem);
    public delegate void ItemDeleteddPtr(ListViewDataItem deletedItem);
}
