/*
 * Blocks the calling thread until a SignalR hub connection leaves the Connecting and Reconnecting
 * states, then reports whether it ended up Connected.
 */
using System;

namespace MainApp.Controls.SignalR
{
    public static class SignalRConnectionExtensions
    {
        public static bool ConnectionIsValid(this Microsoft.AspNet.SignalR.Client.HubConnection aConnection)
        {
            while (aConnection.State == Microsoft.AspNet.SignalR.Client.ConnectionState.Connecting || aConnection.State == Microsoft.AspNet.SignalR.Client.ConnectionState.Reconnecting)
            {
                var wMRE = new System.Threading.ManualResetEvent(false);

                System.Action<Microsoft.AspNet.SignalR.Client.StateChange> wStateChangedListener = null;

                // The handler unsubscribes itself, so each loop pass waits for the next
                // StateChanged event and then re-checks.
                wStateChangedListener = x =>
                {
                    wMRE.Set();
                    aConnection.StateChanged -= wStateChangedListener;
                };

                aConnection.StateChanged += wStateChangedListener;

                // Checking again after subscribing catches a change that fired before the handler
                // was attached; otherwise WaitOne would wait for an event already missed.
                if (aConnection.State != Microsoft.AspNet.SignalR.Client.ConnectionState.Connecting && aConnection.State != Microsoft.AspNet.SignalR.Client.ConnectionState.Reconnecting)
                {
                    aConnection.StateChanged -= wStateChangedListener;
                    break;
                }

                wMRE.WaitOne();
            }
            return aConnection.State == Microsoft.AspNet.SignalR.Client.ConnectionState.Connected;
        }
    }
}
