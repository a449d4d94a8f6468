using Telerik.WinControls.UI.Docking;

namespace UILib.Controls
{
    /// <summary>
    /// The program's dockable tool window; controls inside take its colours.
    /// </summary>
    public class RToolWindow : ToolWindow
    {
    }
}
