/*
 * Forms the abstract base of a PACS integration: it serializes calls to the viewer, routes their
 * replies and tracks viewer sessions per RIS session. A call enters through Call and waits in
 * sCallsQueue until it reaches the head, unless it bypasses the queue or belongs to a parent
 * transaction that is still active. Once started, it is registered in mActiveCalls under the key
 * that BaseCall.Call returns. Reply forwards incoming arguments to the call with that key, and
 * aCall_CallFinished removes the call and wakes the next queued one. Derived managers supply the
 * PACS-specific calls through the abstract factory methods and setActivePACSServer; the
 * CurrentPACSServer setter drives logoff, cache switching and server activation.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Telerik.WinControls;
using UILib;
using Localization;
using UILib.Helpers;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Data;
using System.Security;
using System.Linq;
using CommonLib.Net;

namespace PACSIntegrationFramework.Base
{
    public abstract class IntegrationManager
    {
        /// <summary>
        /// Starts unsignalled. Call resets it before starting a synchronized call and then blocks
        /// on it. aCall_CallFinished sets it when that call finishes.
        /// </summary>
        private ManualResetEvent mCallCompletedWait = new ManualResetEvent(false);
        public ManualResetEvent CallCompletedWait
        {
            get { return mCallCompletedWait; }
        }
        /// <summary>
        /// Starts at -1 and is protected so that derived managers can assign it; it is read through
        /// MaxNumberOfRelevantPriors.
        /// </summary>
        protected int mMaxNumberOfRelevantPriors = -1;
        protected bool mSupportsAppend = true;
        protected bool mSupportsAppendMultiplePriors = true;
        protected bool mSupportsRemove;
        protected bool mEmptyViewSessionOnFail;
        protected bool mSupportsLocking;

        public URLCaller URLCaller { get; set; } = new URLCaller();

        public event ErrorMessageHandler ErrorMessageRaised;
        /// <summary>
        /// Call sets this when a queued call has waited 15 seconds without its turn, and clears it
        /// once the wait ends either way.
        /// </summary>
        public volatile bool mPacsIsConfused;
        /// <summary>
        /// Call polls this every 250 ms while confused; if other code raises it, Call drops the
        /// queue and active calls and returns false.
        /// </summary>
        public volatile bool mPacsIsConfusedReset;

        /// <summary>
        /// Maps each transaction key from BaseCall.Call to its running call. Reply uses it to find
        /// the target, and aCall_CallFinished removes the entry.
        /// </summary>
        protected volatile Dictionary<string, BaseCall> mActiveCalls = new Dictionary<string, BaseCall>();
        /// <summary>
        /// The most recently started call. It is cleared only when that same call finishes.
        /// CheckCurrentStudyKey compares against it.
        /// </summary>
        public BaseCall mActiveCall;

        /// <summary>
        /// Copied into the static BaseCall.LoginSessionID just before the CurrentPACSServer setter
        /// sends a logoff to the old server.
        /// </summary>
        protected object mLoginSessionID;

        private volatile SessionInfo mCurrentSessionInfo = null;

        private ManualResetEvent mLoginMRE;
        /// <summary>
        /// Registry of viewer sessions keyed by SessionKey. The accessors and AddViewSession read
        /// and change it under ViewSessionIDsLock.
        /// </summary>
        private volatile Dictionary<SessionKey, SessionInfo> mViewSessionIDs;
        private object mActiveCallLocker = new object();
        private object ViewSessionIDsLock = new object();
        private Dictionary<SessionKey, SessionInfo> mBookmarkedSessions = new Dictionary<SessionKey, SessionInfo>();

        public event EventHandler ActiveCallsChanged;


        /// <summary>
        /// Shares its backing field with PreviousUserName, so both properties read and write the
        /// same value.
        /// </summary>
        public string UserName
        {
            get { return mPreviousUserName; }
            set { mPreviousUserName = value; }
        }

        protected Control mBaseControl;

        public int MaxNumberOfRelevantPriors
        {
            get { return mMaxNumberOfRelevantPriors; }
        }

        public virtual bool getSupportsAppend()
        {
            return mSupportsAppend;
        }

        public virtual bool getSupportsAppendMultiplePriors()
        {
            return mSupportsAppendMultiplePriors;
        }

        public virtual bool getSupportsRemove()
        {
            return getSupportsRemove(CurrentPACSServer);
        }

        public virtual bool getSupportsRemove(string aPACSServerCode)
        {
            return mSupportsRemove;
        }

        public bool EmptyViewSessionOnFail
        {
            get { return mEmptyViewSessionOnFail; }
        }

        public virtual bool getSupportsLocking()
        {
            return mSupportsLocking;
        }

        public abstract string getPACSType();
        public abstract bool IsPACSAvailable();
        public abstract void Reset();
        
        #region Alternate Viewers

        /// <summary>
        /// True as soon as at least one registered viewer passes its enabled check.
        /// </summary>
        public virtual bool IsQuickViewEnabled { get { return AlternateViewers.Count > 0; } }

        public List<AlternateViewer> AlternateViewers
        {
            get
            {
                // A viewer with no enabled delegate counts as enabled. The delegate is called with
                // the viewer's own type on every read, and each read returns a new list.
                return mAlternateViewers.Values.Where(x => x.enabled == null || x.enabled(x.type)).ToList();
            }
        }

        private Dictionary<PACSAlternateViewerType, AlternateViewer> mAlternateViewers = new Dictionary<PACSAlternateViewerType, AlternateViewer>();

        /// <summary>
        /// Only QuickView and WebViewer get localized labels; any other type keeps the fallback
        /// text "Viewer".
        /// </summary>
        public static string GetAlternateViewerLabel(PACSAlternateViewerType aType)
        {
            string c = "Viewer";
            switch (aType)
            {
                case PACSAlternateViewerType.QuickView:
                    c = Lang.QuickViewer;
                    break;
                case PACSAlternateViewerType.WebViewer:
                    c = Lang.WebViewer;
                    break;
                default:
                    break;
            }
            return c;
        }

        /// <summary>
        /// Any existing registration for the type is removed first, so each type has at most one
        /// viewer and a repeated call replaces its action and enabled check.
        /// </summary>
        protected void SetAlternateViewer(PACSAlternateViewerType aType, ActivateAlternateViewer aActivateAction, AlternateViewIsEnabled aViewEnabled)
        {
            if (mAlternateViewers.ContainsKey(aType))
            {
                mAlternateViewers.Remove(aType);
            }
            mAlternateViewers.Add(aType, new AlternateViewer { type = aType, label = GetAlternateViewerLabel(aType), action = aActivateAction, enabled = aViewEnabled });
        }

        /// <summary>
        /// Does nothing for an unregistered type. The enabled delegate is not consulted here, so
        /// the action runs even if the viewer is hidden from AlternateViewers.
        /// </summary>
        public virtual void OpenAlternateViewer(PACSStudyIDs aStudyIDs, PACSAlternateViewerType aType, Control aControl) { if (mAlternateViewers.ContainsKey(aType)) { AlternateViewer v = mAlternateViewers[aType]; v.action(aStudyIDs, aControl); } }

        public virtual void CloseAlternateViews(Control aControl = null, bool aClearPreviousData = false, bool aInCloseCall = false) { }

        public virtual void ReactivateAlternateViews(Control aControl)
        {

        }

        /// <summary>
        /// Returns true when no call is active. It also returns true when the active call is a
        /// ShowStudyCall whose primary study key equals aStudyKey. Any other active call gives
        /// false. For example, with a ShowStudyCall for key 42 active, 42 gives true and 7 gives
        /// false.
        /// </summary>
        public bool CheckCurrentStudyKey(int aStudyKey)
        {
            if (mActiveCall != null)
            {
                if (mActiveCall is ShowStudyCall)
                {
                    ShowStudyCall currentCall = (ShowStudyCall)mActiveCall;

                    //Study Key matches, return true
                    if (currentCall.PrimaryStudyId.StudyKey == aStudyKey)
                    {
                        return true;
                    }
                    else
                        return false;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        #endregion
        #region PACSServers

        public Dictionary<string, PACSServerObject> PACSServers
        {
            get
            {
                return mPACSServers;
            }
            set
            {
                mPACSServers = value;
            }
        }

        protected Dictionary<string, PACSServerObject> mPACSServers = new Dictionary<string, PACSServerObject>();
        /// <summary>
        /// Uses the indexer, so a duplicate server code overwrites the earlier object instead of
        /// throwing.
        /// </summary>
        public virtual void addPACSServer(string aServerCode, PACSServerObject aObject)
        {
            this.mPACSServers[aServerCode] = aObject;
        }

        public virtual bool CanOverride()
        {
            return false;
        }

        public virtual string GetCorrectionURL(string aPACSServerCode)
        {
            return String.Empty;
        }

        private string mCurrentPACSServer;
        /// <summary>
        /// The setter does nothing when the value is unchanged. Otherwise it logs off from the old
        /// server with the old login session, deactivates the old cache manager, stores the new
        /// code, clears the static login session, activates the server through the derived manager
        /// and activates its cache manager. Setting null only performs the logoff and deactivation.
        /// </summary>
        public string CurrentPACSServer
        {
            get
            {
                return mCurrentPACSServer;
            }
            set
            {
                if (mCurrentPACSServer != value)
                {
                    PACSLogger.Log("CurrentPACSServer changed: " + value, null, "PACS   ", System.Diagnostics.TraceEventType.Verbose);
                    // LOGOFF from current server using CURRENT CREDENTIALS
                    if (mCurrentPACSServer != null && mLoginSessionID != null)
                    {
                        BaseCall.LoginSessionID = mLoginSessionID;
                        LogoffCall call = createLogoffCall();
                        // The logoff goes through Call like any other call, so the setter can
                        // block until the queue lets it run.
                        this.Call(CurrentSessionInfo, call, null);
                    }

                    PACSCacheManager oldCacheManager = null;
                    if (mCurrentPACSServer != null)
                    {
                        oldCacheManager = getCacheManager(mCurrentPACSServer);
                        if (oldCacheManager != null)
                        {
                            oldCacheManager.DeActivate();
                        }
                    }

                    // ACTIVATE the new PACSServer
                    this.mCurrentPACSServer = value;

                    if (mCurrentPACSServer != null)
                    {
                        // We want to login to the server for usage of this object, but don't 
                        // want to have anything in the static pipeline (so as not to have to relogin after this
                        // transaction is complete
                        BaseCall.LoginSessionID = null;
                        // Runs only after the static login session was cleared, so activation
                        // starts without the previous server's session.
                        this.setActivePACSServer(mCurrentPACSServer);

                        PACSCacheManager newCacheManager = getCacheManager(mCurrentPACSServer);
                        if (newCacheManager != null)
                        {
                            newCacheManager.Activate();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Implemented by each derived manager to connect to the named server.
        /// </summary>
        protected abstract void setActivePACSServer(string aPACSServerCode);

        #endregion

        #region CacheManagers

        protected Dictionary<string, PACSCacheManager> mCacheManagers = new Dictionary<string, PACSCacheManager>();

        /// <summary>
        /// Returns null for a null or empty code and for a code without a registered cache manager,
        /// so callers must check the result.
        /// </summary>
        public virtual PACSCacheManager getCacheManager(string aPACSServerCode)
        {
            if (!String.IsNullOrEmpty(aPACSServerCode) && mCacheManagers.ContainsKey(aPACSServerCode))
            {
                return mCacheManagers[aPACSServerCode];
            }
            else
            {
                return null;
            }
        }

        public virtual Dictionary<string, PACSCacheManager> getCacheManagers()
        {
            return mCacheManagers;
        }

        #endregion

        #region ActiveCalls

        /// <summary>
        /// Empties the queue and the active-call map and deregisters each active call's events. No
        /// queued wait event is set here.
        /// </summary>
        public void ClearActiveCalls()
        {
            sCallsQueue.Clear();
            foreach (string key in mActiveCalls.Keys)
            {
                mActiveCalls[key].DeregisterEvents();
            }
            mActiveCalls.Clear();
            mActiveCall = null;
        }

        /// <summary>
        /// Returns false when the PACS is unavailable or the user aborts a stalled queue. Returns
        /// true once the call is started, or, for a synchronized call, once it has finished.
        /// Exceptions from BaseCall.Call are rethrown after finish handling.
        /// </summary>
        public bool Call(SessionInfo aSessionInfo, BaseCall aCall, string aParentTransaction, bool aByPassQueue = false)
        {
            string form = "";
            try
            {
                // Builds only a log suffix naming the session's form; it is empty when there is no
                // session.
                form = (aSessionInfo != null ? " (" + aSessionInfo.Form.ToString() + ")" : "");
            }
            catch (Exception) //old implementations got messed up if your form class implemented ToString
            {
                // The fallback uses the window caption when the form is a Form and is empty
                // otherwise.
                form = (aSessionInfo.Form is Form ? "(" + (aSessionInfo.Form as Form).Text + ")" : "");
            }
            

            if (IsPACSAvailable())
            {
                // Set before queueing so that aCall_CallFinished can tell whether the call has a
                // parent.
                aCall.ParentTransactionID = aParentTransaction;

                bool callImmediately = false;
                lock (mActiveCallLocker)
                {
                    // A child of a running transaction must not queue. Its parent stays at the
                    // head of the queue until it finishes, so the child would otherwise wait until
                    // then.
                    callImmediately = (aByPassQueue || (aParentTransaction != null && mActiveCalls.ContainsKey(aParentTransaction)));
                }

                //If this call is a result of an existing call, do not queue, as we want to handle it immediately
                if (!callImmediately)
                {
                    // Add to queue
                    ManualResetEvent mre = new ManualResetEvent(false);
                    string msg = "Adding to queue: " + aCall.GetType().Name + form;
                    if (!string.IsNullOrEmpty(aParentTransaction))
                        msg += " with parent transaction id: " + aParentTransaction;
                    PACSLogger.Log(msg, PACSLogger.Origin.RIS, aSessionInfo, "PACS   ", System.Diagnostics.TraceEventType.Verbose);
                    bool mustWait;
                    lock (sCallsQueue)
                    {
                        sCallsQueue.Enqueue(new Tuple<BaseCall, ManualResetEvent>(aCall, mre));
                        // Count is at least one after the enqueue. The call waits only when
                        // another call is at the head. For example, with A already queued, B is
                        // enqueued behind it and waits until A finishes and aCall_CallFinished
                        // sets B's event.
                        mustWait = sCallsQueue.Count > 0 && sCallsQueue.Peek().Item1 != aCall;
                    }

                    // Wait for our turn
                    if (mustWait)
                    {
                        // Waits 15000 ms first. After that it polls in 250 ms steps, with no upper
                        // limit, until its event is set or the reset flag is raised.
                        bool result = mre.WaitOne(15000);
                        if (!result)
                        {
                            PACSLogger.Log("PACS Integration is confused, giving it more time...", PACSLogger.Origin.RIS, aSessionInfo, "PACS   ", System.Diagnostics.TraceEventType.Verbose);
                            mPacsIsConfused = true;
                            mPacsIsConfusedReset = false;
                            while (!mPacsIsConfusedReset && !mre.WaitOne(250))
                            {
                                //Just waiting...
                            }

                            // Abort applies only if the reset flag was raised while still
                            // confused. A later set of this call's own event takes the else branch
                            // and continues normally.
                            if (mPacsIsConfused && mPacsIsConfusedReset)
                            {
                                PACSLogger.Log("PACS Integration got confused, user aborted communicating with PACS", PACSLogger.Origin.RIS, aSessionInfo, "PACS   ", System.Diagnostics.TraceEventType.Verbose);
                                BaseCall c = null;
                                try
                                {
                                    //Just report whtat we are currently clearing for debugging purposes
                                    c = sCallsQueue.Peek().Item1;
                                }
                                catch (Exception ex)
                                {
                                    PACSLogger.Log("Caught PACS Integration error reading calls queue: " + ex.ToString(), aSessionInfo, "PACS   ", System.Diagnostics.TraceEventType.Verbose);
                                }
                                finally
                                {

                                    // Runs in finally so the queue and active calls are cleared
                                    // even if reading the head failed.
                                    sCallsQueue.Clear();
                                    foreach (string key in mActiveCalls.Keys)
                                    {
                                        mActiveCalls[key].DeregisterEvents();
                                    }
                                    mActiveCalls.Clear();
                                }
                                PACSLogger.Log("PACS Integration got confused, clearing all queued messages and resetting", PACSLogger.Origin.RIS, aSessionInfo, "PACS   ", System.Diagnostics.TraceEventType.Verbose);
                                try
                                {
                                    PACSLogger.Log("Active call transaction id was " + (c != null ? c.TransactionID : "unknown"), aSessionInfo, "PACS   ", System.Diagnostics.TraceEventType.Verbose);
                                }
                                catch
                                {
                                    CommonLib.Logger.WriteError("PACS Integration got confused and an error occurred while logging ActiveCall");
                                }
                                mPacsIsConfused = false;
                                return false;
                            }
                            else
                            {
                                PACSLogger.Log("PACS Integration is no longer confused, all it needed was more time.", PACSLogger.Origin.RIS, aSessionInfo, "PACS   ", System.Diagnostics.TraceEventType.Verbose);
                                mPacsIsConfused = false;
                            }
                        }
                    }
                }

                // Initiate call
                object viewSessionID = "";
                string bookmarkID = "";
                if (aSessionInfo != null)
                {
                    if (!string.IsNullOrEmpty(aSessionInfo.BookmarkID))
                    {
                        bookmarkID = aSessionInfo.BookmarkID;
                    }
                    // OpenedViewSessionIDs builds a filtered copy under the registry lock on each
                    // access, so the lookup and the read below see the same snapshot.
                    if (OpenedViewSessionIDs.ContainsKey(aSessionInfo.Key))
                    {
                        viewSessionID = OpenedViewSessionIDs[aSessionInfo.Key].ViewSessionId;
                    }
                }

                // Context
                aCall.CallFinished += new BaseCall.CallFinishedHandler(aCall_CallFinished);
                try
                {
                    PACSLogger.Log("Calling: " + aCall.GetType().Name + form, PACSLogger.Origin.RIS, aSessionInfo, "PACS   ", System.Diagnostics.TraceEventType.Verbose);
                    lock (mActiveCallLocker)
                    {
                        if (aCall.SynchronizedCall)
                        {
                            // Reset inside the lock before starting the call, so the WaitOne below
                            // waits for this call and not for an earlier signal.
                            CallCompletedWait.Reset();
                        }

                        // Set before starting, so CheckCurrentStudyKey already sees the call while
                        // it runs.
                        mActiveCall = aCall;
                        // A null or empty key leaves the call out of mActiveCalls, so Reply cannot
                        // route replies to it.
                        string key = aCall.Call(viewSessionID);
                        if (!String.IsNullOrEmpty(key))
                        {
                            mActiveCalls.Add(key, aCall);

                            // Listeners are notified only for synchronized calls that received a
                            // key.
                            if (aCall.SynchronizedCall && ActiveCallsChanged != null)
                                ActiveCallsChanged(this, null);
                            // aCall_CallFinished uses this key to remove the call from
                            // mActiveCalls.
                            aCall.TransactionID = key;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Running the finish handler first detaches it, releases a synchronized wait
                    // and advances the queue before the exception propagates.
                    aCall_CallFinished(aCall);
                    throw ex;
                }
                if (aCall.SynchronizedCall)
                {
                    // Blocks with no timeout until aCall_CallFinished sets the event for this
                    // call.
                    CallCompletedWait.WaitOne();
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Holds each top-level call with the event that releases it; the head is the call
        /// currently allowed to run. Call and aCall_CallFinished lock on the queue itself.
        /// </summary>
        protected Queue<Tuple<BaseCall, ManualResetEvent>> sCallsQueue = new Queue<Tuple<BaseCall, ManualResetEvent>>();

        /// <summary>
        /// The message string is built only for logging. For example, id "T1" with {Status: "OK"}
        /// gives &lt;Reply transactionid="T1" &gt;&lt;Status&gt;OK&lt;/Status&gt;&lt;/Reply&gt;,
        /// and null values become empty elements. A reply with an unknown transaction id is logged
        /// and then ignored.
        /// </summary>
        public void Reply(string aTransactionId, Dictionary<string, object> aArguments, bool aLogMessage = true)
        {
            string message = "<Reply transactionid=\"" + aTransactionId + "\" >";
            foreach (string key in aArguments.Keys)
            {
                message = message + "<" + key + ">" + (aArguments[key] != null ? aArguments[key].ToString() : "") + "</" + key + ">";
            }
            message += "</Reply>";

            if (aLogMessage)
            {
                PACSLogger.Log(message, PACSLogger.Origin.PACS, null, "PACS   ", System.Diagnostics.TraceEventType.Verbose);
            }

            BaseCall activeCall = null;
            lock (mActiveCallLocker)
            {
                if (mActiveCalls.ContainsKey(aTransactionId))
                {
                    activeCall = mActiveCalls[aTransactionId];
                }
            }

            if (activeCall != null)
            {
                if (UILib.Helpers.CtrHelper.DefaultCulture != null)
                {
                    // Applies the configured default UI culture to the replying thread before the
                    // call handles the reply.
                    System.Threading.Thread.CurrentThread.CurrentUICulture = UILib.Helpers.CtrHelper.DefaultCulture;
                }

                activeCall.Reply(aArguments);

            }
        }

        /// <summary>
        /// Detaches itself, releases a synchronized wait, removes the call from mActiveCalls and,
        /// for a top-level call, advances the queue. It clears mActiveCall only if the finished
        /// call is the current one.
        /// </summary>
        private void aCall_CallFinished(object aSender)
        {
            BaseCall callFinished = aSender as BaseCall;
            callFinished.CallFinished -= new BaseCall.CallFinishedHandler(aCall_CallFinished);

            if (callFinished.SynchronizedCall)
            {
                CallCompletedWait.Set();
            }

            PACSLogger.Log("Finished: " + callFinished.GetType().Name, PACSLogger.Origin.RIS, null, "PACS   ", System.Diagnostics.TraceEventType.Verbose);
            if (mActiveCalls.ContainsKey(callFinished.TransactionID))
            {
                mActiveCalls.Remove(callFinished.TransactionID);
            }

            // Only calls without a parent transaction move the queue on.
            if (string.IsNullOrEmpty(callFinished.ParentTransactionID))
            {
                lock (sCallsQueue)
                {
                    // Dequeues only when the finished call is at the head, so a call that never
                    // reached the head does not remove another call's entry.
                    if (sCallsQueue.Count > 0 && sCallsQueue.Peek().Item1 == callFinished)
                    {
                        Tuple<BaseCall, ManualResetEvent> t = sCallsQueue.Dequeue();
                        PACSLogger.Log("Dequeued: " + t.Item1.GetType().Name, PACSLogger.Origin.RIS, null, "PACS   ", System.Diagnostics.TraceEventType.Verbose);
                    }

                    if (sCallsQueue.Count > 0)
                    {
                        Tuple<BaseCall, ManualResetEvent> t = sCallsQueue.Peek();
                        // Setting the new head's event releases the Call that is waiting in
                        // mre.WaitOne for its turn.
                        if (t != null) t.Item2.Set(); // Set next call's event
                    }
                }
            }

            if (callFinished == mActiveCall) mActiveCall = null;
        }


        /// <summary>
        /// Factory methods that each derived manager implements to build its PACS-specific calls.
        /// </summary>
        public abstract LoginCall createLoginCall(object aControl, string aUserName, string aPassword, string aServerName);
        public abstract LoginCall createLoginCall(object aControl, string aServerName);
        public abstract LogoffCall createLogoffCall();
        public abstract ShowStudyCall createShowStudyCall(SessionInfo aForm, string aPatientID, PACSStudyIDsList aPrimaryStudies, PACSStudyIDsList aPriorsToLoad, PACSStudyIDsList aOtherRelevantPriors);
        public abstract CloseViewSessionCall createCloseViewSessionCall(SessionInfo aForm);
        public abstract LockWorkstationCall createLockWorkstationCall(object aControl);
        public abstract UnlockWorkstationCall createUnlockWorkstationCall( object aControl);
        public abstract string GetId(PACSStudyIDs aStudyId);



        #endregion

        #region LoginSessionID
        public object LoginSessionID
        {
            get
            {
                return mLoginSessionID;
            }
            set
            {
                mLoginSessionID = value;
            }
        }
        #endregion


        #region CurrentSessionInfo
        public SessionInfo CurrentSessionInfo
        {
            get
            {
                return mCurrentSessionInfo;
            }
            set
            {
                if (mCurrentSessionInfo != value)
                {
                    // The log line names the previous session by accession number, or NULL if
                    // there was none.
                    string message = string.Format("CurrentSessionInfo changed, was previously {0}", mCurrentSessionInfo == null ? "NULL" : mCurrentSessionInfo.AccessionNumber);
                    PACSLogger.Log(message, value, "PACS   ", System.Diagnostics.TraceEventType.Verbose);
                }

                mCurrentSessionInfo = value;
            }
        }
        #endregion

        #region ViewSessionIDs

        /// <summary>
        /// Logs the status and view session id of every entry, then returns the live registry
        /// itself rather than a copy. The lock covers only the logging and the return.
        /// </summary>
        public Dictionary<SessionKey, SessionInfo> ViewSessionIDs
        {
            get
            {
                lock (ViewSessionIDsLock)
                {
                    string message = "Active sessions: ";
                    try
                    {
                        // Enumerates a ToList snapshot. Any exception is appended to the log
                        // message instead of failing the getter.
                        foreach (KeyValuePair<SessionKey, SessionInfo> kvp in mViewSessionIDs.ToList())
                        {
                            message += string.Format("<acc#={0}, status={1}, sessionid={2}>,  ", kvp.Key.AccessionNumber, kvp.Value.Status.ToString(), kvp.Value == null ? "null" : Convert.ToString(kvp.Value.ViewSessionId));
                        }
                    }
                    catch (Exception ex)
                    {
                        message += Environment.NewLine + "Exception occurred while enumerating Active sessions: " + ex.ToString();
                    }
                    PACSLogger.Log(message, null, "PACS   ", System.Diagnostics.TraceEventType.Verbose);
                    return mViewSessionIDs;
                }
            }
        }

        public Dictionary<SessionKey, SessionInfo> BookmarkedSessions
        {
            get
            {
                return mBookmarkedSessions;
            }
        }

        /// <summary>
        /// Returns a new dictionary holding only the entries whose Status includes Opened. Later
        /// changes to the registry do not affect it.
        /// </summary>
        public Dictionary<SessionKey, SessionInfo> OpenedViewSessionIDs
        {
            get
            {
                lock (ViewSessionIDsLock)
                {
                    Dictionary<SessionKey, SessionInfo> retval = new Dictionary<SessionKey, SessionInfo>();
                    foreach (KeyValuePair<SessionKey, SessionInfo> kvp in mViewSessionIDs)
                    {
                        if (kvp.Value.Status.HasFlag(StatusFlags.Opened))
                        {
                            retval.Add(kvp.Key, kvp.Value);
                        }
                    }
                    return retval;
                }
            }
        }

        /// <summary>
        /// Returns a new dictionary holding only the entries whose Status includes CloseRequested.
        /// </summary>
        public Dictionary<SessionKey, SessionInfo> ClosedRequestedViewSessionIDs
        {
            get
            {
                lock (ViewSessionIDsLock)
                {
                    Dictionary<SessionKey, SessionInfo> retval = new Dictionary<SessionKey, SessionInfo>();
                    foreach (KeyValuePair<SessionKey, SessionInfo> kvp in mViewSessionIDs)
                    {
                        if (kvp.Value.Status.HasFlag(StatusFlags.CloseRequested))
                        {
                            retval.Add(kvp.Key, kvp.Value);
                        }
                    }
                    return retval;
                }
            }
        }
        #endregion

        public IntegrationManager()
        {
            mViewSessionIDs = new Dictionary<SessionKey, SessionInfo>();
        }
        public Control BaseControl
        {
            get
            {
                return mBaseControl;
            }
        }

        /// <summary>
        /// Stores the data path that GetConfigDocument uses as the fallback location for
        /// configuration files.
        /// </summary>
        public virtual void Initialize(Control aControl, string aUserDataPath)
        {
            this.mBaseControl = aControl;
            this.mUserDataPath = aUserDataPath;
        }

        protected string mUserDataPath;
        protected XmlDocument mConfigDoc;
        protected bool mShutdownCalled;

        /// <summary>
        /// On success the loaded document replaces mConfigDoc. On failure the error is logged and
        /// raised, and the previously loaded document is returned, or null if none was ever loaded.
        /// </summary>
        public virtual XmlDocument GetConfigDocument(string aFileName)
        {
            XmlDocument doc = new XmlDocument();
            string xmlDocLocation = GetConfigFileName(aFileName, mUserDataPath);
            try
            {
                doc.Load(xmlDocLocation);
                PACSLogger.Log("Loaded " + aFileName + " Successfully! File path was: " + xmlDocLocation, null, "PACS   ", System.Diagnostics.TraceEventType.Verbose);
                mConfigDoc = doc;
            }
            catch (Exception ex)
            {
                PACSLogger.Log("Couldn't load " + aFileName + ". File path was: " + xmlDocLocation, null, "PACS   ", System.Diagnostics.TraceEventType.Verbose);
                RaiseErrorMesssage(ex.ToString());
            }
            return mConfigDoc;
        }

        /// <summary>
        /// Prefers CommonApplicationData\Company\Product\aFileName when that file exists and can be
        /// read; otherwise it returns aUserDataPath\aFileName without checking it. For example, an
        /// unreadable shared file falls back to the user data path.
        /// </summary>
        public static string GetConfigFileName(string aFileName, string aUserDataPath)
        {
            string result = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Application.CompanyName, Application.ProductName, aFileName);
            bool fileExists = false;

            if (System.IO.File.Exists(result))
            {
                try
                {
                    //override of fileExists in case of being unable to read from it, null ref or corrupt file
                    System.IO.File.ReadAllLines(result);
                    fileExists = true;
                }
                catch { }
            }

            if (!fileExists)
            {
                PACSLogger.Log("Could not find " + aFileName + " file in Application.CommonAppDataPath : " + result, null, "PACS   ", System.Diagnostics.TraceEventType.Verbose);
                result = System.IO.Path.Combine(aUserDataPath, aFileName);
                PACSLogger.Log("Falling back to Program.UserDataPath : " + result, null, "PACS   ", System.Diagnostics.TraceEventType.Verbose);
            }

            return result;
        }

        /// <summary>
        /// Closes each opened session one at a time. For each, it sends a close call and waits
        /// until it finishes before starting the next one.
        /// </summary>
        public virtual void Deactivate()
        {
            if (this.IsPACSAvailable())
            {
                AutoResetEvent are = new AutoResetEvent(false);

                // Close all caller-opened now
                foreach (SessionInfo form in OpenedViewSessionIDs.Values)
                {
                    CloseViewSessionCall call = this.createCloseViewSessionCall(form);
                    // The handler is attached before Call so the AutoResetEvent is set even if the
                    // call finishes immediately; it is skipped when Call returns false.
                    call.CallFinished += delegate (object sender)
                    {
                        are.Set();
                    };
                    if (Call(form, call, null))
                    {
                        are.WaitOne();
                    }
                }
            }
        }

        /// <summary>
        /// Sets mShutdownCalled, closes opened sessions through Deactivate, then logs off only if a
        /// login session exists, waiting for the logoff to finish.
        /// </summary>
        public virtual void Shutdown(bool aKillItWithFire)
        {
            mShutdownCalled = true;
            Deactivate();

            AutoResetEvent are = new AutoResetEvent(false);

            // Close session
            if (LoginSessionID != null && IsPACSAvailable())
            {
                LogoffCall call = this.createLogoffCall();
                call.CallFinished += delegate (object sender)
                {
                    are.Set();
                };
                if (this.Call(CurrentSessionInfo, call, null))
                {
                    are.WaitOne();
                }
            }
        }

        public virtual bool IsPacsWaitingForUserInput()
        {
            return false;
        }

        /// <summary>
        /// Raises ErrorMessageRaised only when there are subscribers, so it is a no-op without any.
        /// </summary>
        public void RaiseErrorMesssage(string aMessage)
        {
            if (ErrorMessageRaised != null)
            {
                ErrorMessageRaised(aMessage);
            }
        }

        /// <summary>
        /// Shares its backing field with UserName.
        /// </summary>
        public string PreviousUserName
        {
            get { return mPreviousUserName; }
            set { mPreviousUserName = value; }
        }

        public SecureString PreviousPassword
        {
            get { return mPreviousPassword; }
            set { mPreviousPassword = value; }
        }

        protected string mPreviousUserName = "";
        protected SecureString mPreviousPassword = null;

        /// <summary>
        /// Collects the sessions whose form is a disposed Control and raises ViewSessionClosed for
        /// each; it does not remove them from the registry itself. Raising the events after the
        /// loop lets handlers change the registry without changing it during its enumeration.
        /// </summary>
        private void ScavengeDisposedFormReferences()
        {
            try
            {
                List<SessionInfo> garbage = new List<SessionInfo>();
                foreach (SessionInfo info in mViewSessionIDs.Values)
                {
                    SessionInfo info2 = info;
                    Control form = info2.Form as Control;

                    if (form != null && form.IsDisposed)
                    {
                        CommonLib.Logger.WriteWarning("Warning: PACS Integration had a reference to a disposed form: " + form.GetType().Name);
                        garbage.Add(info2);
                    }
                }
                foreach (SessionInfo info2 in garbage)
                {
                    RaiseViewSessionClosed(info2);
                }

            }
            catch (Exception ex)
            {
                CommonLib.Logger.WriteError(ex.ToString());
            }
        }

        private bool mUseStudyOpenInfo;
        public virtual bool UseStudyOpenInfo
        {
            get
            {
                return mUseStudyOpenInfo;
            }
            set
            {
                mUseStudyOpenInfo = value;
            }
        }

        /// <summary>
        /// A two-argument call binds to this overload and registers the session as Opened.
        /// </summary>
        public void AddViewSession(SessionInfo aForm, object aViewSessionId)
        {
            AddViewSession(aForm, aViewSessionId, StatusFlags.Opened);
        }

        /// <summary>
        /// Merges flags instead of replacing them. If the key exists, the new flag is OR-ed onto
        /// the stored entry, and the stored flags plus the new flag are OR-ed onto aSessionInfo. A
        /// null id keeps the stored view session id. For example, a stored Opened entry given
        /// CloseRequested with a null id becomes Opened|CloseRequested with its id kept.
        /// </summary>
        public void AddViewSession(SessionInfo aSessionInfo, object aViewSessionId, StatusFlags aStatus = StatusFlags.Opened)
        {
            lock (this.ViewSessionIDsLock)
            {
                if (mViewSessionIDs.Keys.Contains(aSessionInfo.Key))
                {
                    foreach (KeyValuePair<SessionKey, SessionInfo> kvp in mViewSessionIDs)
                    {
                        if (kvp.Value == aSessionInfo)
                        {
                            kvp.Value.Status |= aStatus;
                            break;
                        }
                    }

                    aSessionInfo.Status |= mViewSessionIDs[aSessionInfo.Key].Status | aStatus;
                    aSessionInfo.ViewSessionId = (aViewSessionId == null ? mViewSessionIDs[aSessionInfo.Key].ViewSessionId : aViewSessionId);
                }
                else
                {
                    aSessionInfo.Status |= aStatus;
                    aSessionInfo.ViewSessionId = aViewSessionId;
                }

                // This check only chooses the log text; the assignment below adds or replaces the
                // entry in either case.
                if (mViewSessionIDs.ContainsKey(aSessionInfo.Key))
                {
                    PACSLogger.Log("AddViewSession is updating ViewSessionID", aSessionInfo, "PACS   ", System.Diagnostics.TraceEventType.Verbose);
                }
                else
                {
                    PACSLogger.Log("AddViewSession is Adding ViewSessionID", aSessionInfo, "PACS   ", System.Diagnostics.TraceEventType.Verbose);
                }

                // Stores aSessionInfo under its key, replacing any other instance that was stored
                // for the same key.
                mViewSessionIDs[aSessionInfo.Key] = aSessionInfo;
            }
        }

        public void AddOpenRequested(SessionInfo aSessionInfo)
        {
            // Passes a null id so that an existing session keeps its view session id.
            AddViewSession(aSessionInfo, null, StatusFlags.OpenRequested);
        }

        public void AddCloseRequested(SessionInfo aSessionInfo)
        {
            // If in the list, add the CloseRequested flag
            if (aSessionInfo != null && ViewSessionIDs.ContainsKey(aSessionInfo.Key))
            {
                AddViewSession(aSessionInfo, null, StatusFlags.CloseRequested);
            }
        }

        public void RaiseViewSessionClosed(SessionInfo aForm)
        {
            if (ViewSessionClosed != null)
            {
                ViewSessionClosed(aForm);
            }
        }

        public event SessionInfoEventHandler ViewSessionClosed;
        public event SessionInfoEventHandler ViewSessionFocused;

        public void RaiseViewSessionFocused(SessionInfo aForm)
        {
            if (ViewSessionFocused != null)
            {
                ViewSessionFocused(aForm);
            }
        }

        /// <summary>
        /// Sets the same fields that PreviousUserName and PreviousPassword expose.
        /// </summary>
        public void setCredentials(string aUserName, SecureString aPassword)
        {
            mPreviousUserName = aUserName;
            mPreviousPassword = aPassword;
        }

        public virtual void ShowNothing()
        {
            BookmarkCall call = this.createBookmarkCall(CurrentSessionInfo);
            // Marked synchronized, so Call blocks until the bookmark call finishes.
            call.SynchronizedCall = true;
            Call(CurrentSessionInfo, call, "");
        }

        [Obsolete]
        public virtual AppendImagesCall createAppendImagesCall(SessionInfo aForm, string aPatientId, PACSStudyIDsList aStudyIds)
        {
            return new AppendImagesCall(this, aForm, aPatientId, aStudyIds);
        }
        /// <summary>
        /// Takes the patient id from the session and delegates to the obsolete overload.
        /// </summary>
        public virtual AppendImagesCall createAppendImagesCall(SessionInfo aForm, PACSStudyIDsList aStudyIds)
        {
            return createAppendImagesCall(aForm, aForm.PatientID, aStudyIds);
        }

        public virtual RemoveImagesCall createRemoveImagesCall(SessionInfo aForm, PACSStudyIDsList aStudyIds)
        {
            return new RemoveImagesCall(this, aForm, aForm.PatientID, aStudyIds);
        }

        public virtual ReplaceImagesCall createReplaceImagesCall(SessionInfo aForm, PACSStudyIDsList aPrimaryStudies, PACSStudyIDsList aPriorsToLoad, PACSStudyIDsList aOtherRelevantPriors)
        {
            return new ReplaceImagesCall(this, aForm, aForm.PatientID, aPrimaryStudies, aPriorsToLoad, aOtherRelevantPriors);
        }

        public virtual BookmarkCall createBookmarkCall(SessionInfo aForm)
        {
            return new BookmarkCall(this, aForm);
        }

        /// <summary>
        /// The base returns null, so callers must handle the case where no state call exists.
        /// </summary>
        public virtual GetStateCall createGetStateCall()

        {
            return null;
        }
    }
}
