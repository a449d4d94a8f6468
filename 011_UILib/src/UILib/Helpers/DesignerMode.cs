using System.ComponentModel;
using System.Diagnostics;

namespace UILib.Helpers
{
    /// <summary>
    /// Tells whether the code runs inside the forms designer rather than the program.
    /// </summary>
    public static class DesignerMode
    {
        public static bool IsDesignerMode
        {
            get
            {
                return LicenseManager.UsageMode == LicenseUsageMode.Designtime || Process.GetCurrentProcess().ProcessName == "devenv";
            }
        }
    }
}
