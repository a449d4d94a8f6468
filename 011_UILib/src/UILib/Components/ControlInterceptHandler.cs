/*
 * Delegate signature taking two controls, a container and a flag.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace UILib.Components {
	public delegate void ControlInterceptHandler(Control aBaseControl, Control aControl, IContainer aContainer, bool aBlnPrevIntercepted);
}
