/*
 * Adapts the framework's login, logoff, show-study, close-view, lock, unlock and state calls to
 * the eRAD PACS viewer's URL interface. Every Call starts with eRADRequest.NewTransaction and
 * returns TransactionID. The request goes out through eRADRequest.Send, or for show-study and a
 * cancelled login it is built on a background thread. The answer then reaches Reply as a
 * dictionary whose "status" is "1" on success, with "reason" otherwise, and Reply fires the
 * matching Call event. A successful login stores the session id on the manager and in the static
 * BaseCall.LoginSessionID, and logoff clears both. The other calls pass
 * eRADRequest.SessionId(this) to the viewer, so a login has to come first; a show-study that finds
 * no valid session starts a login sub call itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using CommonLib;
using PACSIntegrationFramework.Base;

namespace PACSIntegrationFramework.eRADPACS
{
    /// <summary>
    /// Logs in to the viewer (PACSHelper.LoginURL, the password posted as cPassword); on success the
    /// session id is the one every later call carries, and the credentials are kept for re-logins.
    /// Without a user name the PACS login dialog asks for the credentials.
    /// </summary>
    public class eRADLoginCall : LoginCall
    {
        public eRADLoginCall(IntegrationManager aIM, object aControl, string aUserName, string aPassword, string aServerName)
            : base(aIM, aControl, aUserName, aPassword, aServerName)
        {
        }

        public override void BeAbstract()
        {
        }

        public override string Call(object aViewSessionID)
        {
            // The transaction is opened before the credential prompt, so even a cancelled login
            // has a TransactionID to reply under.
            eRADRequest.NewTransaction(this);
            if (String.IsNullOrEmpty(mUserName) && !AskCredentials())
            {
                // The id is copied into a local so the thread's lambda uses the value current at
                // this point. The cancellation is sent through the manager's Reply like a server
                // answer, so Reply below sees "cancelled" and fires CallCancelled.
                string transactionId = TransactionID;
                new System.Threading.Thread(() => mIntegrationManager.Reply(transactionId, new Dictionary<string, object> { { "status", "cancelled" }, { "reason", "" } }, true)) { IsBackground = true }.Start();
                return TransactionID;
            }
            // The user name and this machine's address go into the URL, while the password travels
            // only in the posted body. The callback puts the reply table's data under "sessionid"
            // for Reply to check.
            eRADRequest.Send(this, string.Format(PACSHelper.LoginURL, eRADPACSIntegrationManager.Escape(mUserName), eRADPACSIntegrationManager.Escape(ClientIP())),
                "cPassword=" + eRADPACSIntegrationManager.Escape(mPassword),
                (table, args) => args["sessionid"] = eRADRequest.Data(table));
            return TransactionID;
        }

        private bool AskCredentials()
        {
            // When the control is a SessionInfo, its Form owns the dialog, and any other control
            // is used as the owner directly.
            object owner = mControl is SessionInfo ? ((SessionInfo)mControl).Form : mControl;
            PACSLoginDialog dialog = new PACSLoginDialog(mIntegrationManager.UserName ?? "", "", "Log in to " + mServerName);
            try
            {
                Control c = owner as Control;
                // If the prompt is raised off the owner's UI thread, ShowMe is marshalled to that
                // thread through Invoke. Otherwise the dialog is shown directly, also when the
                // owner is not a Control.
                DialogResult result = (c != null && c.InvokeRequired) ? (DialogResult)c.Invoke(new Func<DialogResult>(() => dialog.ShowMe(c))) : dialog.ShowMe(owner);
                // The entered name and password replace the stored ones whatever the dialog
                // result. Only OK lets Call go on to send them.
                mUserName = dialog.UserName;
                mPassword = dialog.txtPassword.SecureTextBoxHelper.GetSecurePassword().ToManagedString();
                return result == DialogResult.OK;
            }
            finally
            {
                // The dialog is disposed in finally, so it is disposed even when showing it or
                // reading the password throws.
                dialog.CallDispose();
            }
        }

        /// <summary>
        /// Returns the first IPv4 address of this host. It falls back to the loopback address when
        /// the host has none or the DNS lookup throws, so the login URL always gets an address.
        /// </summary>
        private static string ClientIP()
        {
            try
            {
                IPAddress address = Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(x => x.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
                return address != null ? address.ToString() : IPAddress.Loopback.ToString();
            }
            catch (Exception)
            {
                return IPAddress.Loopback.ToString();
            }
        }

        public override void Reply(Dictionary<string, object> aArgs)
        {
            // Status "1" alone is not enough, because an empty or non-string "sessionid" also
            // falls through to the failure branch.
            if (aArgs["status"].ToString() == "1" && !String.IsNullOrEmpty(aArgs["sessionid"] as string))
            {
                // The id is set in both places: on the manager, which logoff later checks, and in
                // the static BaseCall field. The credentials are stored only after a successful
                // login, with a null password kept as an empty one.
                mIntegrationManager.LoginSessionID = aArgs["sessionid"];
                BaseCall.LoginSessionID = aArgs["sessionid"];
                mIntegrationManager.setCredentials(mUserName, (mPassword ?? "").ToSecureString());
                PACSLogger.Log("Logged in to " + mServerName, (SessionInfo)null, PACSLogger.Origin.PACS, System.Diagnostics.TraceEventType.Verbose);
                FireCallSuccess();
            }
            else if (aArgs["status"].ToString() == "cancelled")
            {
                FireCallCancelled();
            }
            else
            {
                FireCallFailure(aArgs["reason"].ToString());
            }
        }
    }

    /// <summary>
    /// Ends the login session the call was made with; the manager forgets it unless another login
    /// has replaced it meanwhile.
    /// </summary>
    public class eRADLogoffCall : LogoffCall
    {
        /// <summary>
        /// Holds the session id this logoff was sent for, so Reply can tell whether the manager
        /// still holds that same session.
        /// </summary>
        private string mSessionId;

        public eRADLogoffCall(IntegrationManager aIM)
            : base(aIM)
        {
        }

        public override void BeAbstract()
        {
        }

        public override string Call(object aViewSessionID)
        {
            eRADRequest.NewTransaction(this);
            // The id is taken when the call is made, not when the reply arrives, so a login
            // completing in between is not mistaken for this one.
            mSessionId = eRADRequest.SessionId(this);
            eRADRequest.Send(this, string.Format(eRADPACSIntegrationManager.LogoutURL, eRADPACSIntegrationManager.Escape(mSessionId)), "", null);
            return TransactionID;
        }

        public override void Reply(Dictionary<string, object> aArgs)
        {
            if (aArgs["status"].ToString() == "1")
            {
                // The ids are compared as strings. For example, if logoff was sent for "A" but a
                // new login has since set "B", the manager keeps "B" and only success is reported.
                if (mIntegrationManager.LoginSessionID != null && mIntegrationManager.LoginSessionID.ToString() == mSessionId)
                {
                    mIntegrationManager.LoginSessionID = null;
                    BaseCall.LoginSessionID = null;
                }
                FireCallSuccess();
            }
            else
            {
                FireCallFailure(aArgs["reason"].ToString());
            }
        }
    }

    /// <summary>
    /// Looks each current and prior study up in the viewer's worklist (PACSHelper.WorklistURLSession)
    /// and opens the ones found in one view (PACSHelper.LaunchViewer); the view session id the
    /// viewer gives is registered for the session. An unknown login session makes the base class
    /// log in again and repeat the open.
    /// </summary>
    public class eRADShowStudyCall : ShowStudyCall
    {
        /// <summary>
        /// Found currents and found priors are kept apart for FireCallSuccess. The base's
        /// mFoundStudyIds gets every found study regardless of which list it came from.
        /// </summary>
        private PACSStudyIDsList mFoundCurrents = new PACSStudyIDsList();
        private PACSStudyIDsList mFoundPriors = new PACSStudyIDsList();

        public eRADShowStudyCall(IntegrationManager aIM, SessionInfo aForm, string aPatientID, PACSStudyIDsList aPrimaryStudies, PACSStudyIDsList aPriorsToLoad, PACSStudyIDsList aOtherRelevantPriors)
            : base(aIM, aForm, aPatientID, aPrimaryStudies, aPriorsToLoad, aOtherRelevantPriors)
        {
        }

        public override void BeAbstract()
        {
        }

        public override string Call(object aViewSessionId)
        {
            eRADRequest.NewTransaction(this);
            mViewSessiondId = aViewSessionId;
            // The session id is read on the calling thread before the worker thread starts, and
            // the worker only uses this copy.
            string session = eRADRequest.SessionId(this);
            string transactionId = TransactionID;
            // The worklist lookups and the viewer launch run on a background thread. Their result
            // dictionary is handed to the manager's Reply under the id captured above.
            new System.Threading.Thread(() => mIntegrationManager.Reply(transactionId, doCall(session), true)) { IsBackground = true }.Start();
            return TransactionID;
        }

        private Dictionary<string, object> doCall(string aSession)
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            // The status starts as failure, so every early return and the catch below report "0"
            // with some reason.
            args["status"] = "0";
            if (mIntegrationManager.LoginSessionID == null)
            {
                // This reason text is the one Reply looks for to start a login sub call, so
                // changing it breaks the re-login.
                args["reason"] = "Invalid login session id";
                return args;
            }
            eRADPACSIntegrationManager im = (eRADPACSIntegrationManager)mIntegrationManager;
            try
            {
                List<string> uids = new List<string>();
                // Current studies are asked first, then priors. The first lookup that does not
                // answer OK stops the loop, and no view is opened.
                foreach (PACSStudyIDs study in mCurrentStudyIds.List.Concat(mPriorStudyIds.List))
                {
                    Tuple<string, DataSet, string> found = im.Ask(string.Format(PACSHelper.WorklistURLSession, eRADPACSIntegrationManager.Escape(mSessionInfo.PatientID), eRADPACSIntegrationManager.Escape(study.AccessionNumber), eRADPACSIntegrationManager.Escape(aSession)), "", "worklist", "SYUI");
                    if (found.Item1.ToUpper() != "OK")
                    {
                        args["reason"] = found.Item3 ?? found.Item1;
                        return args;
                    }
                    // Only the first worklist row's SYUI is used per study. A study that is in
                    // both lists counts as a current one.
                    if (found.Item2.Tables["worklist"].Rows.Count > 0)
                    {
                        uids.Add(found.Item2.Tables["worklist"].Rows[0]["SYUI"].ToString());
                        mFoundStudyIds.Add(study);
                        (mCurrentStudyIds.List.Contains(study) ? mFoundCurrents : mFoundPriors).Add(study);
                    }
                }
                // Priors alone are not opened. If no current study was found, the reason lists the
                // accession numbers of all requested currents, for example "Study not found in
                // PACS: A1, A2".
                if (mFoundCurrents.List.Count == 0)
                {
                    args["reason"] = "Study not found in PACS: " + string.Join(", ", mCurrentStudyIds.List.Select(x => x.AccessionNumber));
                    return args;
                }
                // All found uids are joined with commas into one launch, so the studies open
                // together in a single view.
                Tuple<string, DataSet, string> view = im.Ask(string.Format(PACSHelper.LaunchViewer, eRADPACSIntegrationManager.Escape(string.Join(",", uids)), "", "", eRADPACSIntegrationManager.Escape(aSession)), "", "view");
                if (view.Item1.ToUpper() != "OK")
                {
                    args["reason"] = view.Item3 ?? view.Item1;
                    return args;
                }
                args["status"] = "1";
                args["reason"] = "";
                args["viewsessionid"] = eRADRequest.Data(view.Item2.Tables["view"]);
            }
            catch (Exception ex)
            {
                // An exception from a lookup or the launch becomes a failure with its message,
                // with status still "0".
                args["reason"] = ex.Message;
            }
            return args;
        }

        public override void Reply(Dictionary<string, object> aArgs)
        {
            if (aArgs["status"].ToString() == "1")
            {
                // On success the new view session is registered for the SessionInfo, and that
                // session becomes the manager's current one before success is fired.
                mViewSessiondId = aArgs["viewsessionid"];
                mIntegrationManager.AddViewSession(mSessionInfo, mViewSessiondId);
                mIntegrationManager.CurrentSessionInfo = mSessionInfo;
                PACSLogger.Log("Open call succeeded, firing success", PACSLogger.Origin.RIS, mSessionInfo, PACSLogger.Origin.PACS, System.Diagnostics.TraceEventType.Verbose);
                FireCallSuccess(mFoundCurrents, mFoundPriors, mRelevantStudyIds);
            }
            else if (aArgs["reason"].ToString().Contains("Invalid login session id"))
            {
                LoginCall login = mIntegrationManager.createLoginCall(mSessionInfo, mIntegrationManager.CurrentPACSServer);
                login.CallSuccess += wSubLogin_CallSuccess;
                login.CallCancelled += wSubLogin_CallCancelled;
                login.CallFailure += wSubLogin_CallFailure;
                PACSLogger.Log("Attempting Login sub call", PACSLogger.Origin.RIS, mSessionInfo, PACSLogger.Origin.PACS, System.Diagnostics.TraceEventType.Verbose);
                // The login sub call runs under this call's TransactionID. Its outcome is handled
                // by the wSubLogin handlers subscribed above.
                mIntegrationManager.Call(mSessionInfo, login, TransactionID, false);
            }
            else
            {
                PACSLogger.Log("Open call failed, firing failure.  Reason was: " + aArgs["reason"], PACSLogger.Origin.RIS, mSessionInfo, PACSLogger.Origin.PACS, System.Diagnostics.TraceEventType.Verbose);
                FireCallFailure(aArgs["reason"].ToString());
            }
        }
    }

    /// <summary>
    /// Closes the session's view in the viewer; a session without an open view has nothing to close.
    /// </summary>
    public class eRADCloseViewSessionCall : CloseViewSessionCall
    {
        public eRADCloseViewSessionCall(IntegrationManager aIM, SessionInfo aForm)
            : base(aIM, aForm)
        {
        }

        public override void BeAbstract()
        {
        }

        public override string Call(object aViewSessionID)
        {
            eRADRequest.NewTransaction(this);
            // An explicit view id wins when it is non-empty. Otherwise the session's ViewSessionId
            // is used, and null when there is no session either.
            object view = aViewSessionID != null && aViewSessionID.ToString() != "" ? aViewSessionID : (mSessionInfo != null ? mSessionInfo.ViewSessionId : null);
            if (view == null || view.ToString() == "")
            {
                // With no view to close, nothing is sent to the viewer, and eRADRequest.ReplyDone
                // is used in place of Send.
                eRADRequest.ReplyDone(this);
            }
            else
            {
                eRADRequest.Send(this, string.Format(eRADPACSIntegrationManager.CloseViewURL, eRADPACSIntegrationManager.Escape(view), eRADPACSIntegrationManager.Escape(eRADRequest.SessionId(this))), "", null);
            }
            return TransactionID;
        }

        public override void Reply(Dictionary<string, object> aArgs)
        {
            if (aArgs["status"].ToString() == "1")
            {
                if (mSessionInfo != null)
                {
                    // Clears only the Opened flag and sets Closed, keeping the other flags. For
                    // example, Opened|X becomes X|Closed.
                    mSessionInfo.Status = (mSessionInfo.Status & ~StatusFlags.Opened) | StatusFlags.Closed;
                }
                FireCallSuccess();
            }
            else
            {
                FireCallFailure(aArgs["reason"].ToString());
            }
        }
    }

    /// <summary>
    /// Locks the viewer's workstation.
    /// </summary>
    public class eRADLockWorkstationCall : LockWorkstationCall
    {
        public eRADLockWorkstationCall(IntegrationManager aIM, object aControl)
            : base(aIM, aControl)
        {
        }

        public override void BeAbstract()
        {
        }

        public override string Call(object aViewSessionID)
        {
            eRADRequest.NewTransaction(this);
            eRADRequest.Send(this, string.Format(eRADPACSIntegrationManager.LockWorkstationURL, eRADPACSIntegrationManager.Escape(eRADRequest.SessionId(this))), "", null);
            return TransactionID;
        }

        public override void Reply(Dictionary<string, object> aArgs)
        {
            if (aArgs["status"].ToString() == "1")
                FireCallSuccess();
            else
                FireCallFailure(aArgs["reason"].ToString());
        }
    }

    /// <summary>
    /// Unlocks the viewer's workstation.
    /// </summary>
    public class eRADUnlockWorkstationCall : UnlockWorkstationCall
    {
        public eRADUnlockWorkstationCall(IntegrationManager aIM, object aControl)
            : base(aIM, aControl)
        {
        }

        public override void BeAbstract()
        {
        }

        public override string Call(object aViewSessionID)
        {
            eRADRequest.NewTransaction(this);
            eRADRequest.Send(this, string.Format(eRADPACSIntegrationManager.UnlockWorkstationURL, eRADPACSIntegrationManager.Escape(eRADRequest.SessionId(this))), "", null);
            return TransactionID;
        }

        public override void Reply(Dictionary<string, object> aArgs)
        {
            if (aArgs["status"].ToString() == "1")
                FireCallSuccess();
            else
                FireCallFailure(aArgs["reason"].ToString());
        }
    }

    /// <summary>
    /// Asks the viewer which views it has open: State holds one row per view (view id, study uids).
    /// </summary>
    public class eRADGetStateCall : GetStateCall
    {
        public DataTable State { get; private set; }

        public eRADGetStateCall(IntegrationManager aIM)
            : base(aIM)
        {
        }

        public override void BeAbstract()
        {
        }

        public override string Call(object aViewSessionID)
        {
            eRADRequest.NewTransaction(this);
            // The callback stores the returned table under "state". The extra names "view" and
            // "studies" are passed to Send with the request.
            eRADRequest.Send(this, string.Format(eRADPACSIntegrationManager.StateURL, eRADPACSIntegrationManager.Escape(eRADRequest.SessionId(this))), "", (table, args) => args["state"] = table, "view", "studies");
            return TransactionID;
        }

        public override void Reply(Dictionary<string, object> aArgs)
        {
            if (aArgs["status"].ToString() == "1")
            {
                // State is null if the stored value is not a DataTable. It keeps its previous
                // value when the call fails.
                State = aArgs["state"] as DataTable;
                FireCallSuccess();
            }
            else
            {
                FireCallFailure(aArgs["reason"].ToString());
            }
        }
    }
}
