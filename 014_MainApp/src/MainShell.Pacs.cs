using System;
using System.Linq;
using PACSIntegrationFramework.Base;
using PACSIntegrationFramework.eRADPACS;

namespace MainApp
{
    /// <summary>
    /// The PACS integration manager, set up from PACSServers.xml beside the program with its first
    /// server active; its errors go to the status line.
    /// </summary>
    public partial class MainShell
    {
        private readonly IntegrationManager mPacs = new eRADPACSIntegrationManager();

        partial void JoinPacs()
        {
            mPacs.ErrorMessageRaised += x => SetStatus("PACS: " + x);
            mPacs.Initialize(this, AppDomain.CurrentDomain.BaseDirectory);
            mPacs.CurrentPACSServer = mPacs.PACSServers.Keys.FirstOrDefault();
        }

        partial void LeavePacs()
        {
            mPacs.Shutdown(false);
        }
    }
}
