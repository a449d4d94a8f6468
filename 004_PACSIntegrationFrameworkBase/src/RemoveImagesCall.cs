/*
 * Removes prior studies from an open PACS view by reloading it with the session's current studies,
 * its opened priors minus the requested ones, and its other priors. Call returns a new transaction
 * id at once and runs doCall on a separate thread. doCall starts a ReplaceImagesCall and turns its
 * finished or failed event into a status reply under that id. Reply acts on that status: "1"
 * records the requested ids as closed and takes them out of the session's opened priors before
 * firing success, and an invalid-login reason logs in again and repeats the replace with a sorted
 * list.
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
    public class RemoveImagesCall : BaseCall
    {
        protected string mPatientId = "";
        private string mViewSessiondId = "";
        private bool wReceivedAppendResponse = false;
        private bool wReceivedStudyOpenInfoResponse = false;
        /// <summary>
        /// The studies to remove, kept by reference; a status "1" reply makes mClosedStudyIds point
        /// at this same object.
        /// </summary>
        protected PACSStudyIDsList mStudyIds = null;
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
        /// Constructor for RemoveImagesCall
        /// </summary>
        /// <param name="aForm">SessionInfo of element manifesting "selected"-ness</param>
        /// <param name="aAccessionNumbers">Studies to remove from the view</param>
        public RemoveImagesCall(IntegrationManager aIM, SessionInfo aForm, string aPatientId, PACSStudyIDsList aAccessionNumbers)
            : base(aIM)
        {           
            mSessionInfo = aForm;
           
            mPatientId = aPatientId;
            mStudyIds = aAccessionNumbers;
        }

        /// <summary>
        /// This begins the process for the call on a separate thread
        /// </summary>
        /// <returns>A unique Transaction ID</returns>
        public override string Call(object aViewSessionID)
        {
            // Replies and sub-calls in this class all use this id, so calling Call again on the
            // same object replaces it.
            TransactionID = Guid.NewGuid().ToString();
            Thread lThread = new Thread(doCall);
            lThread.Start();

            // Returned without waiting for the thread; results come back only through replies and
            // events.
            return TransactionID;

        }

        /// <summary>
        /// Unlike AppendImagesCall.doCall, no login session check is made before the replace
        /// starts.
        /// </summary>
        public void doCall()
        {
            Dictionary<string, object> aArgs = new Dictionary<string, object>();
            // Set before the sub-call so the manager's current session is the one losing studies.
            mIntegrationManager.CurrentSessionInfo = mSessionInfo;
            try
            {
                // Reading element 0 throws on an empty list; the catch then replies with a
                // failure status.
                string lPrior = string.IsNullOrEmpty(mStudyIds.List[0].ExternalID) ? mStudyIds.List[0].AccessionNumber : mStudyIds.List[0].ExternalID;
                aArgs.Add("status", "1");
                aArgs.Add("reason", "");

                // The images are replaced with the current set of primary images and
                // the previously loaded priors, without the specified studies
                ReplaceImagesCall wReplaceCall = mIntegrationManager.createReplaceImagesCall(mSessionInfo, mSessionInfo.OpenedCurrentStudies, mSessionInfo.OpenedPriorStudies - mStudyIds, mSessionInfo.OpenedOtherPriors);
                // CallFinished rather than CallSuccess is hooked because BaseCall raises
                // CallFinished at the end of both success and failure.
                wReplaceCall.CallFinished += new BaseCall.CallFinishedHandler(wReplaceImagesCall_CallFinished);
                wReplaceCall.CallFailure += new BaseCall.CallFinishedHandler(wReplaceImagesCall_CallFailure);
                mIntegrationManager.Call(mSessionInfo, wReplaceCall, TransactionID, false);
            }
            catch (Exception ex)
            {
                // Indexer assignment because the keys may already exist from the two Add calls
                // before the replace; Add would throw on a duplicate key.
                aArgs["status"] = "0";
                aArgs["reason"] = ex.ToString();
                mIntegrationManager.Reply(TransactionID, aArgs, true);
            }
        }

        /// <summary>
        /// A finished replace is reported upward with status "1" under this call's TransactionID;
        /// after a failed replace the failure reply has already finished this call, so it is ignored.
        /// </summary>
        private void wReplaceImagesCall_CallFinished(object aSender)
        {
            (aSender as ReplaceImagesCall).CallFinished -= wReplaceImagesCall_CallFinished;
            Dictionary<string, object> aArgs = new Dictionary<string, object>();
            aArgs.Add("status", "1");
            aArgs.Add("reason", "");
            mIntegrationManager.Reply(TransactionID, aArgs, true);
        }

        /// <summary>
        /// BaseCall raises CallFailure before CallFinished, so this status "0" reply is sent ahead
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
            // A missing "status" key makes the Dictionary indexer throw KeyNotFoundException; a
            // non-"1" status with no "reason" key fires no event.
            if (aArgs["status"].ToString() == "1")
            {
                mIntegrationManager.CurrentSessionInfo = mSessionInfo;
                // Points at the caller's list itself, so ClosedStudyIds returns the same object
                // that was passed to the constructor.
                mClosedStudyIds = mStudyIds;
                // The session is updated before FireCallSuccess, so success listeners see the
                // priors without the removed studies.
                mSessionInfo.OpenedPriorStudies.Remove(mStudyIds);
                PACSLogger.Log("Open call succeeded, firing success", PACSLogger.Origin.RIS, null, PACSLogger.Origin.PACS, TraceEventType.Verbose);
                FireCallSuccess();
            }
            else if(aArgs.ContainsKey("reason"))
            {
                // Substring match on the reason text, so any reason containing the phrase triggers
                // a relogin.
                if (aArgs["reason"].ToString().Contains("Invalid login session id"))
                {
                    // Arguments go in the order session, user name, password, server.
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
                    // The default text only feeds the log; FireCallFailure gets no error code.
                    string msg = string.IsNullOrEmpty(aArgs["reason"].ToString()) ? "PACS failed to open images for unspecified reason" : aArgs["reason"].ToString();
                    PACSLogger.Log("Open call failed, firing failure.  Reason was: " + msg, PACSLogger.Origin.RIS, null, PACSLogger.Origin.PACS, TraceEventType.Verbose);
                    FireCallFailure();
                }
            }
        }

        /// <summary>
        /// A cancelled relogin removes both login handlers and fails the call without showing a
        /// message, unlike AppendImagesCall.
        /// </summary>
        private void wSubLogin_CallCancelled(object aSender)
        {
            LoginCall wCall = aSender as LoginCall;
            wCall.CallSuccess -= wSubLogin_CallSuccess;
            wCall.CallCancelled -= wSubLogin_CallCancelled;
            
            PACSLogger.Log("Sub-login call cancelled", PACSLogger.Origin.RIS, null, PACSLogger.Origin.PACS, TraceEventType.Verbose);
            FireCallFailure();
        }

        /// <summary>
        /// After relogin the replace is rebuilt from the session's lists as they are at that point
        /// and reuses the same finished and failure handlers, so its outcome again reaches Reply as
        /// a status reply.
        /// </summary>
        private void wSubLogin_CallSuccess(object aSender)
        {
            LoginCall wCall = aSender as LoginCall;
            wCall.CallSuccess -= wSubLogin_CallSuccess;
            wCall.CallCancelled -= wSubLogin_CallCancelled;
            
            // The images are replaced with the current set of primary images and
            // the previously loaded priors, without the specified studies
            ReplaceImagesCall wReplaceCall = mIntegrationManager.createReplaceImagesCall(mSessionInfo, mSessionInfo.OpenedCurrentStudies, (mSessionInfo.OpenedPriorStudies - mStudyIds).Sort(), mSessionInfo.OpenedOtherPriors);
            PACSLogger.Log("Sub-login call succeeded, now calling sub-replace", PACSLogger.Origin.RIS, null, PACSLogger.Origin.PACS, TraceEventType.Verbose);
            wReplaceCall.CallFinished += new BaseCall.CallFinishedHandler(wReplaceImagesCall_CallFinished);
            wReplaceCall.CallFailure += new BaseCall.CallFinishedHandler(wReplaceImagesCall_CallFailure);

            mIntegrationManager.Call(mSessionInfo, wReplaceCall, TransactionID, false);
        }

        /// <summary>
        /// Adds mOpenedIds to the session's opened priors, then lets the base raise CallSuccess and
        /// CallFinished under its lock.
        /// </summary>
        protected override void FireCallSuccess()
        {
            mSessionInfo.OpenedPriorStudies.Add(mOpenedIds);
            base.FireCallSuccess();
        }
    }
}
