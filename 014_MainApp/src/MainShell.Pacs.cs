using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using PACSIntegrationFramework.Base;
using PACSIntegrationFramework.eRADPACS;

namespace MainApp
{
    /// <summary>
    /// The PACS integration manager, set up from PACSServers.xml beside the program with its first
    /// server active; its errors go to the status line. Opening a study (double-click in the
    /// worklist) shows it in the viewer; the show-study call logs in first, with the credentials
    /// last used or, when none are stored, those asked for by the PACS login dialog.
    /// </summary>
    public partial class MainShell
    {
        private readonly IntegrationManager mPacs = new eRADPACSIntegrationManager();

        partial void JoinPacs()
        {
            mPacs.ErrorMessageRaised += x => SetStatus("PACS: " + x);
            mPacs.Initialize(this, AppDomain.CurrentDomain.BaseDirectory);
            mPacs.CurrentPACSServer = mPacs.PACSServers.Keys.FirstOrDefault();
            mWorklist.Grid.DoubleClick += (s, e) => ShowStudyInPacs();
        }

        /// <summary>
        /// Shows the current study in the viewer. The manager's calls wait for the viewer, so they
        /// run off the window's thread, which the login dialog needs.
        /// </summary>
        public Task ShowStudyInPacs()
        {
            DataRow wStudy = mWorklist.CurrentStudy;
            if (wStudy == null)
            {
                return Task.FromResult(false);
            }
            SessionInfo wSession = new SessionInfo(this, wStudy["patient_id"].ToString(), wStudy["accession_number"].ToString());
            PACSStudyIDsList wStudies = new PACSStudyIDsList();
            wStudies.Add(new PACSStudyIDs((int)wStudy["study_key"], wSession.AccessionNumber));
            ShowStudyCall wCall = mPacs.createShowStudyCall(wSession, wSession.PatientID, wStudies, new PACSStudyIDsList(), new PACSStudyIDsList());
            return Task.Run(() => mPacs.Call(wSession, wCall, null));
        }

        partial void LeavePacs()
        {
            mPacs.Shutdown(false);
        }
    }
}
