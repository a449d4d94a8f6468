/*
 * Reloads a PACS view session with given primary studies, priors to load and other relevant priors
 * by closing the session and then opening those studies again. Call starts a CloseViewSessionCall.
 * When the close succeeds, the session is marked closed and a ShowStudyCall is started; its
 * success stores the opened, found and closed ids, writes status "1" into wArgs and fires success.
 * Call itself sends a reply under its own TransactionID right after handing the close to the
 * integration manager, passing wArgs as it stands then, and returns an empty string. CacheRequest
 * at the end is a plain serializable struct of cache request fields with no behavior.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PACSIntegrationFramework.Interfaces;
using System.Diagnostics;
using System.Security;
using CommonLib;

namespace PACSIntegrationFramework.Base
{
    public class ReplaceImagesCall : BaseCall
    {
        protected string mPatientId = "";
        protected PACSStudyIDsList mOpenedIds = new PACSStudyIDsList();
        protected PACSStudyIDsList mFoundStudyIds = new PACSStudyIDsList();
        protected PACSStudyIDsList mClosedStudyIds = new PACSStudyIDsList();
        /// <summary>
        /// The three lists are stored as given and reused unchanged for the ShowStudyCall and for
        /// any nested ReplaceImagesCall.
        /// </summary>
        private PACSStudyIDsList mPrimaryStudies;
        private PACSStudyIDsList mPriorsToLoad;
        private PACSStudyIDsList mOtherRelevantPriors;

        public PACSStudyIDsList OpenedIds { get { return mOpenedIds; } }
        public PACSStudyIDsList FoundStudyIds { get { return mFoundStudyIds; } }
        public PACSStudyIDsList ClosedStudyIds { get { return mClosedStudyIds; } }

        /// <summary>
        /// Call passes this dictionary to the manager before the handlers fill it, and the handlers
        /// then add status and reason entries to it.
        /// </summary>
        private Dictionary<string, object> wArgs = new Dictionary<string, object>();

        /// <summary>
        /// Constructor for ReplaceImagesCall
        /// </summary>
        /// <param name="aForm">SessionInfo of element manifesting "selected"-ness</param>
        /// <param name="aPrimaryStudies">Primary studies to load</param>
        /// <param name="aPriorsToLoad">Prior studies to load</param>
        /// <param name="aOtherRelevantPriors">Other relevant priors</param>
        public ReplaceImagesCall(IntegrationManager aIM, SessionInfo aForm, string aPatientId, PACSStudyIDsList aPrimaryStudies, PACSStudyIDsList aPriorsToLoad, PACSStudyIDsList aOtherRelevantPriors)
            : base(aIM)
        {
            mSessionInfo = aForm;

            mPatientId = aPatientId;
            
            mPrimaryStudies = aPrimaryStudies;
            mPriorsToLoad = aPriorsToLoad;
            mOtherRelevantPriors = aOtherRelevantPriors;
        }

        /// <summary>
        /// This begins the process by closing the current view session
        /// </summary>
        /// <returns>An empty string</returns>
        public override string Call(object aViewSessionID)
        {
            // The close sub-call is the first step; the reopen starts only from its success
            // handler.
            CloseViewSessionCall wSubCall = mIntegrationManager.createCloseViewSessionCall(mSessionInfo);
            wSubCall.CallSuccess += wSubCloseCall_CallSuccess;
            // A cancelled close is routed to the failure handler.
            wSubCall.CallCancelled += wSubCloseCall_CallFailure;

            try
            {
                PACSLogger.Log("Attempting Close sub call", PACSLogger.Origin.RIS, null, PACSLogger.Origin.PACS, TraceEventType.Verbose);
                // Snapshot of everything open before the close, later reduced in
                // wSubShowStudyCall_CallSuccess to the studies that were not reopened.
                mClosedStudyIds = new PACSStudyIDsList(mSessionInfo.AllOpenedStudies.List);
                // The close is started under ParentTransactionID, not this call's own
                // TransactionID, and so is the reopen.
                mIntegrationManager.Call(mSessionInfo, wSubCall, ParentTransactionID, false);
            }
            catch (Exception e)
            {
                // If starting the close throws, failure is fired here and the method still goes on
                // to send the reply below.
                mIntegrationManager.RaiseErrorMesssage(e.ToString());
                FireCallFailure();
            }
            
            // Reply right away since the caller ignores the auto-generated reply, and then
            // waits a set amount of time for the callbacks it expects.  Our callback
            // is fired when the work is truly done.
            mIntegrationManager.Reply(TransactionID, wArgs, true);

            // No transaction id is returned; the empty string is the result in every case.
            return "";
        }
        
        /// <summary>
        /// Retries the whole replace through a new ReplaceImagesCall built from the same three
        /// lists and takes its results in wSubReplaceImagesCall_CallSuccess.
        /// </summary>
        private void wSubLogin_CallSuccess(object aSender)
        {
            LoginCall wCall = aSender as LoginCall;
            wCall.CallSuccess -= wSubLogin_CallSuccess;
            wCall.CallCancelled -= wSubLogin_CallCancelled;

            ReplaceImagesCall wSubCall = mIntegrationManager.createReplaceImagesCall(mSessionInfo, mPrimaryStudies, mPriorsToLoad, mOtherRelevantPriors);
            wSubCall.CallSuccess += wSubReplaceImagesCall_CallSuccess;
            wSubCall.CallFailure += wSubReplaceImagesCall_CallFailure;
            
            PACSLogger.Log("Sub-login call succeeded, now calling sub-replace", PACSLogger.Origin.RIS, null, PACSLogger.Origin.PACS, TraceEventType.Verbose);
            mIntegrationManager.Call(mSessionInfo, wSubCall, TransactionID, false);
        }

        private void wSubLogin_CallCancelled(object aSender)
        {
            LoginCall wCall = aSender as LoginCall;
            wCall.CallSuccess -= wSubLogin_CallSuccess;
            wCall.CallCancelled -= wSubLogin_CallCancelled;
            
            PACSLogger.Log("Sub-login call cancelled", PACSLogger.Origin.RIS, null, PACSLogger.Origin.PACS, TraceEventType.Verbose);
            FireCallFailure();
        }

        private void wSubCloseCall_CallSuccess(object aSender)
        {
            // The EmptyViewSession flag survives the close: a status holding it becomes Closed
            // plus EmptyViewSession, and any other status becomes just Closed, dropping its other
            // flags.
            if (mSessionInfo.Status.HasFlag(StatusFlags.EmptyViewSession))
            {
                mSessionInfo.Status = StatusFlags.Closed | StatusFlags.EmptyViewSession;
            }
            else
            {
                mSessionInfo.Status = StatusFlags.Closed;
            }

            // CloseViewSession succeeded, so now call OpenStudies with the data to load
            ShowStudyCall wSubCall = mIntegrationManager.createShowStudyCall(mSessionInfo, mPatientId, mPrimaryStudies, mPriorsToLoad, mOtherRelevantPriors);
            wSubCall.CallSuccess += wSubShowStudyCall_CallSuccess;
            wSubCall.CallFailure += wSubShowStudyCall_CallFailure;

            PACSLogger.Log("Sub-Close call succeeded, now calling sub-open", PACSLogger.Origin.RIS, null, PACSLogger.Origin.PACS, TraceEventType.Verbose);
            mIntegrationManager.Call(mSessionInfo, wSubCall, ParentTransactionID, false);
        }

        /// <summary>
        /// Fires this call's failure without touching wArgs.
        /// </summary>
        private void wSubCloseCall_CallFailure(object aSender)
        {
            PACSLogger.Log("Sub-close call failed, firing failure", PACSLogger.Origin.RIS, null, PACSLogger.Origin.PACS, TraceEventType.Verbose);
            FireCallFailure();
        }

        private void wSubShowStudyCall_CallSuccess(object aSender)
        {
            PACSLogger.Log("Sub-open call succeeded, firing success", PACSLogger.Origin.RIS, null, PACSLogger.Origin.PACS, TraceEventType.Verbose);
            // The ShowStudyCall's lists become this call's results, so OpenedIds and FoundStudyIds
            // reflect the reopen's outcome.
            ShowStudyCall wCall = aSender as ShowStudyCall;
            mOpenedIds = wCall.OpenedStudyIds;
            mFoundStudyIds = wCall.FoundStudyIds;

            // The studies closed are those that were open before, except the ones opened again.
            mClosedStudyIds = new PACSStudyIDsList(mClosedStudyIds.List.Except(mOpenedIds.List).ToList());

            // Add is used, so these keys must not already be in wArgs when this runs.
            wArgs.Add("status", "1");
            wArgs.Add("reason", "");
            FireCallSuccess();
        }

        private void wSubShowStudyCall_CallFailure(object aSender)
        {
            PACSLogger.Log("Sub-open call failed, firing failure", PACSLogger.Origin.RIS, null, PACSLogger.Origin.PACS, TraceEventType.Verbose);
            // Indexer assignment overwrites any status or reason already present.
            wArgs["status"] = "0";
            wArgs["reason"] = "";

            FireCallFailure();
        }

        /// <summary>
        /// Copies all three result lists from the nested ReplaceImagesCall, reading its protected
        /// mOpenedIds field directly, which code in the same class may do.
        /// </summary>
        private void wSubReplaceImagesCall_CallSuccess(object aSender)
        {
            PACSLogger.Log("Sub-open call succeeded, firing success", PACSLogger.Origin.RIS, null, PACSLogger.Origin.PACS, TraceEventType.Verbose);
            ReplaceImagesCall wCall = aSender as ReplaceImagesCall;
            mOpenedIds = wCall.mOpenedIds;
            mFoundStudyIds = wCall.FoundStudyIds;
            mClosedStudyIds = wCall.ClosedStudyIds;

            wArgs.Add("status", "1");
            wArgs.Add("reason", "");
            // ReplaceImagesCall does not override FireCallSuccess, so base.FireCallSuccess here
            // behaves the same as FireCallSuccess.
            base.FireCallSuccess();
        }

        private void wSubReplaceImagesCall_CallFailure(object aSender)
        {
            PACSLogger.Log("Sub-open call failed, firing failure", PACSLogger.Origin.RIS, null, PACSLogger.Origin.PACS, TraceEventType.Verbose);
            // Add here, unlike the indexer in wSubShowStudyCall_CallFailure, so the keys must be
            // absent.
            wArgs.Add("status", "0");
            wArgs.Add("reason", "");

            base.FireCallFailure();
        }

        /// <summary>
        /// Called when the message is replied
        /// </summary>
        /// <param name="aArgs">The arguments of the reply</param>
        public override void Reply(Dictionary<string, object> aArgs)
        {
            // Only status "1" fires anything; a missing "status" key makes the Dictionary indexer
            // throw KeyNotFoundException.
            if (aArgs["status"].ToString() == "1")
            {
                mIntegrationManager.CurrentSessionInfo = mSessionInfo;
                PACSLogger.Log("Open call succeeded, firing success", PACSLogger.Origin.RIS, null, PACSLogger.Origin.PACS, TraceEventType.Verbose);
                FireCallSuccess();
            }
        }

        /// <summary>
        /// Empty override that makes the class concrete.
        /// </summary>
        public override void BeAbstract()
        {
        }
    }

    /// <summary>
    /// A value type with auto-properties only; a default instance has zero keys and counts, null
    /// strings and false.
    /// </summary>
    [Serializable]
    public struct CacheRequest
    {
        public int PrimaryStudyKey
        {
            get;
            set;
        }

        public int NumberOfPriors
        {
            get;
            set;
        }

        public string PatientId
        {
            get;
            set;
        }

        public string AccessionNumber
        {
            get;
            set;
        }

        public bool IsManuallyCached
        {
            get;
            set;
        }
    }
}
