/*
 * Requires a host to show and hide a dock area and to expose its RadDock through a read-only
 * property.
 */
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using WCFClient;
using WCFClient.ServiceReference;

namespace UILib.Interfaces
{
    public interface INuggetHostingContentBase
    {
        void ShowDockArea();

        void HideDockArea();

        RadDock radDock1 { get; }
    }
}
