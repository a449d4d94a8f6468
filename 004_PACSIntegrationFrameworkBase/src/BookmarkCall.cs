using System;
using System.Collections.Generic;
using PACSIntegrationFramework.Interfaces;
using System.Threading;
using System.Diagnostics;
using System.Security;
using CommonLib;

namespace PACSIntegrationFramework.Base
{
    /// <summary>
    /// Bookmarks a session by closing its view session; on a successful reply the session is stored
    /// in the bookmarked sessions under a fresh BookmarkID.
    /// </summary>
    public class BookmarkCall : BaseCall
    {

        private SessionInfo mBookmarkSessionInfo = null;
        public BookmarkCall(IntegrationManager aIM, SessionInfo aForm)
            : base(aIM)
        {
            mBookmarkSessionInfo = aForm;
            mSessionInfo = aForm;
        }

        public override void BeAbstract()
        {
        }

        public override string Call(object aViewSessionID)
        {
            // This dictionary is built but never sent; the reply arguments come from the
            // close-view-session callbacks.
            Dictionary<string, object> retDict = createDictionary();
            retDict.Add("status", "1");
            retDict.Add("reason", "");

            TransactionID = Guid.NewGuid().ToString();
            // The close runs on its own thread so that Call can hand back the TransactionID before
            // any reply arrives.
            Thread lThread = new Thread(doCloseViewSessionCall);
            lThread.Start();

            return TransactionID;
        }

        public void doCloseViewSessionCall()
        {
            // The sub-call is given this call's TransactionID, so its reply goes back to this
            // bookmark call's Reply.
            CloseViewSessionCall wCloseViewSessionCall = mIntegrationManager.createCloseViewSessionCall(mSessionInfo);
            wCloseViewSessionCall.CallFinished += wCloseViewSessionCall_CallFinished;
            wCloseViewSessionCall.CallFailure += wCloseViewSessionCall_CallFailure;
            mIntegrationManager.Call(mSessionInfo, wCloseViewSessionCall, TransactionID, false);
        }

        /// <summary>
        /// Unhooks itself and replies with status "0" under this call's TransactionID.
        /// </summary>
        private void wCloseViewSessionCall_CallFailure(object aSender)
        {
            (aSender as CloseViewSessionCall).CallFailure -= wCloseViewSessionCall_CallFailure;
            Dictionary<string, object> aArgs = new Dictionary<string, object>();
            aArgs.Add("status", "0");
            aArgs.Add("reason", "");
            mIntegrationManager.Reply(TransactionID, aArgs, true);
        }

        /// <summary>
        /// Replies with status "1" under this call's TransactionID, which leads to Reply and the
        /// storing of the bookmark.
        /// </summary>
        private void wCloseViewSessionCall_CallFinished(object aSender)
        {
            (aSender as CloseViewSessionCall).CallFinished -= wCloseViewSessionCall_CallFinished;
            Dictionary<string, object> aArgs = new Dictionary<string, object>();
            aArgs.Add("status", "1");
            aArgs.Add("reason", "");
            mIntegrationManager.Reply(TransactionID, aArgs, true);
        }

        public override void Reply(Dictionary<string, object> aArgs)
        {
            // A status of "0" fires failure and stores nothing; with no session to bookmark, nothing
            // is stored and no success event is raised.
            object lStatus;
            if (aArgs != null && aArgs.TryGetValue("status", out lStatus) && "0".Equals(lStatus))
            {
                FireCallFailure();
                return;
            }
            if (mBookmarkSessionInfo != null)
            {
                mBookmarkSessionInfo.BookmarkID = Guid.NewGuid().ToString();
                PACSLogger.Log("Successfully bookmarked the previous session.", (SessionInfo)null, PACSLogger.Origin.PACS, TraceEventType.Verbose);

                // Clear the View Session ID of the bookmarked session so that
                //    when we bookmark future sessions, the information from the previous session
                //    doesn't live in that ID.
                mBookmarkSessionInfo.ViewSessionId = null;

                // Add the bookmark to the bookmarked sessions
                mIntegrationManager.BookmarkedSessions.Add(mBookmarkSessionInfo.Key, mBookmarkSessionInfo);
                FireCallSuccess();
            }
        }
    }
}
