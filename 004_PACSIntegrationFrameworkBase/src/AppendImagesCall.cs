/*
 * Appends prior studies to an open PACS view by reloading it with the session's current studies,
 * its opened priors plus the requested ones, and its other priors. Call returns a fresh
 * transaction id at once and runs doCall on a new thread. doCall passes a ReplaceImagesCall to the
 * integration manager and turns that sub-call's finished or failed event into a status reply under
 * the same id. Reply acts on that status: "1" records the requested ids as opened and fires
 * success, while a reason naming an invalid login session starts a login sub-call and then a
 * ShowStudyCall that opens the combined list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PACSIntegrationFramework.Interfaces;
using System.Diagnostics;
using System.Security;
using CommonLib;
using System.Threading;

namespace PACSIntegrationFramework.Base
{
    public class AppendImagesCall : BaseCall
    {
        protected string mPatientId = "";
        private string mViewSessiondId = "";
        private bool wReceivedAppendResponse = false;
        private bool wReceivedStudyOpenInfoResponse = false;
        /// <summary>
        /// The requested studies, kept by reference to the caller's list; a status "1" reply makes
        /// mOpenedIds point at this same object.
        /// </summary>
        protected PACSStudyIDsList mStudyIds = null;
        /// <summary>
        /// Ids reported as opened; replaced on success, either by mStudyIds or by the ShowStudyCall
        /// result, and merged into the session in FireCallSuccess.
        /// </summary>
        protected PACSStudyIDsList mOpenedIds = new PACSStudyIDsList();
        protected PACSStudyIDsList mFoundStudyIds = new PACSStudyIDsList();
        protected PACSStudyIDsList mClosedStudyIds = new PACSStudyIDsList();

        public PACSStudyIDsList StudyIdList { get { return mStudyIds; } }

        public override void BeAbstract()
        {
        }

        public PACSStudyIDsList OpenedIds { get { return mOpenedIds; } }
        public PACSStudyIDsList FoundStudyIds { get { return mFoundStudyIds; } }
        public PACSStudyIDsList ClosedStudyIds { get { return mClosedStudyIds; } }
        
        /// <summary>
        /// Constructor for AppendImagesCall
        /// </summary>
        /// <param name="aForm">SessionInfo of element manifesting "selected"-ness</param>
        /// <param name="aAccessionNumbers">Studies to append to the view</param>
        public AppendImagesCall(IntegrationManager aIM, SessionInfo aForm, string aPatientId, PACSStudyIDsList aAccessionNumbers)
            : base(aIM)
        {           
            mSessionInfo = aForm;
           
            mPatientId = aPatientId;
            // Stored as given, with no copy or empty check.
            mStudyIds = aAccessionNumbers;
        }

        /// <summary>
        /// This begins the process for the call on a separate thread
        /// </summary>
        /// <returns>A unique Transaction ID</returns>
        public override string Call(object aViewSessionID)
        {
            // Every later reply and sub-call in this class uses this id, so calling Call again on
            // the same object replaces it.
            TransactionID = Guid.NewGuid().ToString();
            // The thread is not marked as a background thread, so it keeps the process alive until
            // doCall returns.
            Thread lThread = new Thread(doCall);
            lThread.Start();

            // Returned without waiting for the thread, so results arrive only through replies and
            // the success or failure events.
            return TransactionID;

        }

        public void doCall()
        {
            Dictionary<string, object> aArgs = new Dictionary<string, object>();
            if (mIntegrationManager.LoginSessionID == null)
            {
                string lMessage = "AppendImagesCall called without valid login session id";
                PACSLogger.Log(lMessage, (SessionInfo)null, PACSLogger.Origin.PACS, TraceEventType.Verbose);
                aArgs.Add("status", "0");
                aArgs.Add("reason", "Invalid login session id");
                // This reason text is the phrase Reply looks for before starting a login sub-call.
                mIntegrationManager.Reply(TransactionID, aArgs, true);
                return;
            }
            // Set before the sub-call starts so the manager's current session is the one being
            // appended to.
            mIntegrationManager.CurrentSessionInfo = mSessionInfo;
            try
            {
                // Reading element 0 throws on an empty list; the catch replies with the failure
                // arguments.
                string lPrior = string.IsNullOrEmpty(mStudyIds.List[0].ExternalID) ? mStudyIds.List[0].AccessionNumber : mStudyIds.List[0].ExternalID;
                aArgs.Add("status", "1");
                aArgs.Add("reason", "");

                // The images are replaced with the current set of primary images, and
                // the specified priors are APPENDED to the previously loaded priors
                ReplaceImagesCall wReplaceCall = mIntegrationManager.createReplaceImagesCall(mSessionInfo, mSessionInfo.OpenedCurrentStudies, (mSessionInfo.OpenedPriorStudies + mStudyIds).Sort(), mSessionInfo.OpenedOtherPriors);
                // CallFinished is hooked instead of CallSuccess because BaseCall raises
                // CallFinished at the end of both success and failure.
                wReplaceCall.CallFinished += wReplaceImagesCall_CallFinished;
                wReplaceCall.CallFailure += wReplaceImagesCall_CallFailure;
                mIntegrationManager.Call(mSessionInfo, wReplaceCall, TransactionID, false);
            }
            catch (Exception ex)
            {
                // Indexer assignment because the keys may already exist from the two Add calls
                // above; Add would throw on a duplicate key.
                aArgs["status"] = "0";
                aArgs["reason"] = ex.ToString();
                mIntegrationManager.Reply(TransactionID, aArgs, true);
            }
        }

        private void wReplaceImagesCall_CallFinished(object aSender)
        {
            (aSender as ReplaceImagesCall).CallFinished -= wReplaceImagesCall_CallFinished;
            Dictionary<string, object> aArgs = new Dictionary<string, object>();
            aArgs.Add("status", "1");
            aArgs.Add("reason", "");
            mIntegrationManager.Reply(TransactionID, aArgs, true);
        }

        /// <summary>
        /// BaseCall raises CallFailure before CallFinished, so this status "0" reply goes out ahead
        /// of the finished handler's reply.
        /// </summary>
        private void wReplaceImagesCall_CallFailure(object aSender)
        {
            (aSender as ReplaceImagesCall).CallFailure -= wReplaceImagesCall_CallFailure;
            Dictionary<string, object> aArgs = new Dictionary<string, object>();
            aArgs.Add("status", "0");
            aArgs.Add("reason", "");
            mIntegrationManager.Reply(TransactionID, aArgs, true);
        }

        /// <summary>
        /// Called when the message is replied
        /// </summary>
        /// <param name="aArgs">The arguments of the reply</param>
        public override void Reply(Dictionary<string, object> aArgs)
        {
            // The Dictionary indexer throws KeyNotFoundException if there is no "status" key, and
            // a non-"1" status without a "reason" key fires neither success nor failure.
            if (aArgs["status"].ToString() == "1")
            {
                mIntegrationManager.CurrentSessionInfo = mSessionInfo;
                // The opened list points to the same object as the requested list; FireCallSuccess
                // adds it to the opened priors.
                mOpenedIds = mStudyIds;
                PACSLogger.Log("Open call succeeded, firing success", PACSLogger.Origin.RIS, null, PACSLogger.Origin.PACS, TraceEventType.Verbose);
                FireCallSuccess();
            }
            else if(aArgs.ContainsKey("reason"))
            {
                // Substring match, so the reason doCall sends for a null login session id also
                // lands here.
                if (aArgs["reason"].ToString().Contains("Invalid login session id"))
                {
                    // Logs in again with the manager's stored user name, previous password and
                    // current server, under this call's TransactionID.
                    LoginCall wSubCall = mIntegrationManager.createLoginCall(mSessionInfo, mIntegrationManager.UserName, mIntegrationManager.PreviousPassword.ToManagedString(), mIntegrationManager.CurrentPACSServer);
                    wSubCall.CallSuccess += wSubLogin_CallSuccess;
                    wSubCall.CallCancelled += wSubLogin_CallCancelled;
                  
                    try
                    {
                        PACSLogger.Log("Attempting Login sub call", PACSLogger.Origin.RIS, null, PACSLogger.Origin.PACS, TraceEventType.Verbose);
                        mIntegrationManager.Call(mSessionInfo, wSubCall, TransactionID, false);
                    }
                    catch (Exception e)
                    {
                        // If starting the login throws, the error text is shown and the call fails
                        // at once.
                        mIntegrationManager.RaiseErrorMesssage(e.ToString());
                        FireCallFailure();
                    }
                }
                else
                {
                    // The default text only feeds the log; FireCallFailure is called with no error
                    // code.
                    string msg = string.IsNullOrEmpty(aArgs["reason"].ToString()) ? "PACS failed to open images for unspecified reason" : aArgs["reason"].ToString();
                    PACSLogger.Log("Open call failed, firing failure.  Reason was: " + msg, PACSLogger.Origin.RIS, null, PACSLogger.Origin.PACS, TraceEventType.Verbose);
                    FireCallFailure();
                }
            }
        }

        private void wSubLogin_CallCancelled(object aSender)
        {
            // Both login handlers are removed so a later event from the same LoginCall cannot
            // reach this call.
            LoginCall wCall = aSender as LoginCall;
            wCall.CallSuccess -= wSubLogin_CallSuccess;
            wCall.CallCancelled -= wSubLogin_CallCancelled;
            
            PACSLogger.Log("Sub-login call cancelled", PACSLogger.Origin.RIS, null, PACSLogger.Origin.PACS, TraceEventType.Verbose);
            mIntegrationManager.RaiseErrorMesssage("PACS Images were not loaded because the user is not logged into PACS");
            FireCallFailure();
        }

        private void wSubLogin_CallSuccess(object aSender)
        {
            LoginCall wCall = aSender as LoginCall;
            wCall.CallSuccess -= wSubLogin_CallSuccess;
            wCall.CallCancelled -= wSubLogin_CallCancelled;
            
            // After relogin the view is opened directly with a ShowStudyCall rather than a second
            // replace, using the same current studies and other priors, and the opened priors
            // combined with the requested ones.
            ShowStudyCall wSubCall = mIntegrationManager.createShowStudyCall(mSessionInfo,mPatientId, mSessionInfo.OpenedCurrentStudies,
                PACSStudyIDsList.Combine(new PACSStudyIDsList[2] { mSessionInfo.OpenedPriorStudies, mStudyIds }),
                mSessionInfo.OpenedOtherPriors);
            wSubCall.CallSuccess += wSubShowStudyCall_CallSuccess;
            wSubCall.CallFailure += wSubShowStudyCall_CallFailure;

            PACSLogger.Log("Sub-login call succeeded, now calling sub-open", PACSLogger.Origin.RIS, null, PACSLogger.Origin.PACS, TraceEventType.Verbose);
            mIntegrationManager.Call(mSessionInfo, wSubCall, TransactionID, false);
        }

        private void wSubShowStudyCall_CallFailure(object aSender)
        {
            PACSLogger.Log("Sub-open call failed, firing failure", PACSLogger.Origin.RIS, null, PACSLogger.Origin.PACS, TraceEventType.Verbose);
            FireCallFailure();
        }

        private void wSubShowStudyCall_CallSuccess(object aSender)
        {
            PACSLogger.Log("Sub-open call succeeded, firing success", PACSLogger.Origin.RIS, null, PACSLogger.Origin.PACS, TraceEventType.Verbose);
            ShowStudyCall wCall = aSender as ShowStudyCall;
            // The ShowStudyCall's own lists replace mOpenedIds and mFoundStudyIds, so
            // FireCallSuccess merges the reopen's outcome rather than the request.
            mOpenedIds = wCall.OpenedStudyIds;
            mFoundStudyIds = wCall.FoundStudyIds;

            FireCallSuccess();
        }

        /// <summary>
        /// Handle addition of opened studies for APPEND call, where we never open the patient's current studies
        /// </summary>
        protected override void FireCallSuccess()
        {
            // Every success path adds the opened ids to the session's opened priors before
            // listeners run, so handlers see the updated list; the reopen has already listed
            // its priors, so only ids not yet there are added.
            mSessionInfo.OpenedPriorStudies.Add(mOpenedIds - mSessionInfo.OpenedPriorStudies);
            base.FireCallSuccess();
        }
    }
}
