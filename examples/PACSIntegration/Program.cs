/*
 * Drives one eRADPACSIntegrationManager through a viewing session, passing the same SessionInfo to
 * every call and printing its view id and study lists after each step. The result of the show call
 * is printed as soon as Call returns. The append and remove calls are printed only after their
 * CallFinished event fires or the wait runs out.
 */
using System;
using System.Data;
using CommonLib;
using CommonLib.Configuration;
using ExternalCallLib;
using PACSIntegrationFramework.Base;
using PACSIntegrationFramework.eRADPACS;

namespace PACSIntegrationExample
{
    /// <summary>
    /// Opens a study with a prior in the PACS viewer (start stubs/PACSViewer first), appends another
    /// prior, removes the first prior, passes an external action to the viewer and closes the view.
    /// Usage: PACSIntegrationExample.exe [user [password]]
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Wraps one study key and accession number in the list type the create...Call methods
        /// take; where no study of a kind is wanted, an empty list is passed instead, as for the
        /// show call's last argument.
        /// </summary>
        static PACSStudyIDsList Studies(int aStudyKey, string aAccessionNumber)
        {
            PACSStudyIDsList list = new PACSStudyIDsList();
            list.Add(new PACSStudyIDs(aStudyKey, aAccessionNumber));
            return list;
        }

        static void Main(string[] args)
        {
            // Config is initialized from an empty table with only the code and value columns, so
            // no system setting is supplied.
            DataTable systemConfig = new DataTable();
            systemConfig.Columns.Add("system_config_code");
            systemConfig.Columns.Add("value");
            Config.Initialize(systemConfig);

            eRADPACSIntegrationManager im = new eRADPACSIntegrationManager();
            im.ErrorMessageRaised += m => Console.WriteLine("PACS error: " + m);
            im.Initialize(null, AppDomain.CurrentDomain.BaseDirectory);
            // The user name and password come from the first two arguments, with defaults when
            // they are missing; the password is handed over as a SecureString.
            im.setCredentials(args.Length > 0 ? args[0] : "radiologist", (args.Length > 1 ? args[1] : "pacs123").ToSecureString());
            im.CurrentPACSServer = "PACS1";

            SessionInfo info = new SessionInfo(null, "P1001", "A1001");
            ShowStudyCall show = im.createShowStudyCall(info, "P1001", Studies(1001, "A1001"), Studies(1002, "A1002"), new PACSStudyIDsList());
            im.Call(info, show, null);
            Console.WriteLine("Opened view {0} (login session {1}) with {2} studies", info.ViewSessionId, im.LoginSessionID, info.AllOpenedStudies.List.Count);

            // One event serves both waits: the CallFinished handler sets it, and it is Reset
            // before the remove call. WaitOne gives up after 30 seconds, and the lines are printed
            // either way.
            System.Threading.ManualResetEvent done = new System.Threading.ManualResetEvent(false);
            AppendImagesCall append = im.createAppendImagesCall(info, Studies(1003, "A1003"));
            append.CallFinished += s => done.Set();
            im.Call(info, append, null);
            done.WaitOne(30000);
            Console.WriteLine("After append: view {0}, priors {1}", info.ViewSessionId, string.Join(", ", info.OpenedPriorStudies.List));

            done.Reset();
            RemoveImagesCall remove = im.createRemoveImagesCall(info, Studies(1002, "A1002"));
            remove.CallFinished += s => done.Set();
            im.Call(info, remove, null);
            done.WaitOne(30000);
            Console.WriteLine("After remove: view {0}, priors {1}", info.ViewSessionId, string.Join(", ", info.OpenedPriorStudies.List));

            new RisExt().PassRISExternalAction("NextStudy");
            Console.WriteLine("Passed ExternalCallLib.NextStudy to the viewer");

            im.Shutdown(false);
            Console.WriteLine("Closed the view and logged off");
        }
    }
}
