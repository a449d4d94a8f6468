/*
 * Single-method contract: implementers provide ApplyRTL, with no arguments or result.
 */
using UILib.Controls;
using UILib.Controls.AddressTabletControl;

namespace UILib.Helpers
{
    public interface IRightToLeftControl
    {
        void ApplyRTL();
    }
}
