/*
 * Lets a component pass raw window messages by reference to subscribers.
 */
namespace PACSIntegrationFramework.Base
{
    public delegate void WndProcMessageHandler(ref System.Windows.Forms.Message m);

    public interface IWndProcMessageReceiver
    {
        event WndProcMessageHandler WndProcMessageReceived;
    }
}
