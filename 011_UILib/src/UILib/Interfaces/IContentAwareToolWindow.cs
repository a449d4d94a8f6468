/*
 * Combines the content-aware and activatable contracts with display and close flags, a title, and
 * view-menu item retrieval, creation, state update, ordering and grouping; the sides alias refers
 * to Telerik.WinControls.UI.
 */
using sides=Telerik.WinControls.UI;

namespace UILib.Interfaces {
	public interface IContentAwareToolWindow : IContentAwareControl, IActivatableControl {
		void InitOnShow();

		bool IsAllowedToDisplay { get; }
		bool IsRequiredToDisplay { get; }
		bool IsAllowedToClose { get; }
		bool IsHistoryAware { get; }

		string ToolWindowTitle { get; }

		sides.RadMenuItem GetViewMenuItem();
		sides.RadMenuItem CreateViewMenuItem();
		void UpdateViewMenuItemState();

		int ViewMenuItemDisplayOrder { get; set; }
		int ViewMenuItemGroup { get; set; }
	}
}
