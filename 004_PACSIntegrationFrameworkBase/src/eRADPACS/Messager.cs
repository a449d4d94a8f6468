using System;
using System.Data;
using PACSIntegrationFramework.Base;

namespace PACSIntegrationFramework.eRADPACS
{
    /// <summary>
    /// Passes key strings (as from an X-keys pad) to the eRAD PACS viewer, which acts on them as on
    /// its own key macros.
    /// </summary>
    public class Messager
    {
        private PACSServerObject mServer;
        private CommonLib.Net.URLCaller mURLCaller = new CommonLib.Net.URLCaller();

        /// <summary>
        /// Sends to the server the eRADPACS integration last made active.
        /// </summary>
        public Messager()
            : this(eRADPACSIntegrationManager.ActiveServer)
        {
        }

        public Messager(PACSServerObject aServer)
        {
            mServer = aServer;
        }

        public void sendStringXkeys(string aKeys)
        {
            if (mServer == null)
            {
                throw new InvalidOperationException("No eRADPACS server is active");
            }
            Tuple<string, DataSet, string> result = eRADPACSIntegrationManager.Ask(mURLCaller, mServer, string.Format(eRADPACSIntegrationManager.XkeysURL, eRADPACSIntegrationManager.Escape(aKeys)), "", "keys");
            PACSLogger.Log("Sent keys " + aKeys + ": " + result.Item1 + (result.Item3 != null ? " " + result.Item3 : ""), PACSLogger.Origin.RIS, null, PACSLogger.Origin.PACS, System.Diagnostics.TraceEventType.Verbose);
        }
    }
}
