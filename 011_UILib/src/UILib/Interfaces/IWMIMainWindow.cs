/*
 * Exposes two events whose handlers receive a Windows message by reference, so they can alter it.
 */
using System.Windows.Forms;

namespace UILib.Interfaces
{
    public delegate void WndProcMessageHandler(ref Message m);

    public interface IWMIMainWindow
    {
        event WndProcMessageHandler WndProcMessageReceived;
        event WndProcMessageHandler WndProcMessageOtherReceived;
    }
}
