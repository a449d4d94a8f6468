using System;
using System.Collections.Generic;
using System.Linq;
using PACSIntegrationFramework.Interfaces;

namespace PACSIntegrationFramework.Base
{
    /// <summary>
    /// Abstract class defining the pattern for calls made to PACS.
    /// </summary>
    public abstract class BaseCall
    {
        /// <summary>
        /// SessionInfo of the element causing the call being made
        /// </summary>
        protected SessionInfo mSessionInfo;

        /// <summary>
        /// Whether or not the call will block anybody from doing anything 
        /// It's marked as false so that the call won't block on the call, and will
        /// return immediately, allowing the app to do something else without any
        /// other calls made.
        /// </summary>
        private bool mSynchronizedCall = false;

        /// <summary>
        /// This Delegate is used to define an event handler for Call-Specific event to be fired.
        /// </summary>
        /// <param name="aSender">The BaseCall that sent the event.</param>
        public delegate void CallFinishedHandler(object aSender);

        /// <summary>
        /// Certain calls will need to call other calls on completion of their duties.
        /// The persona of each sub-call is probably not significantly important, but
        /// the save and restoration of the integration manager state is of the utmost importance.
        /// </summary>
        protected IntegrationManager mIntegrationManager = null;

        /// <summary>
        /// This pure-virtual method begins the call.  All implementing classes
        /// must provide their own way of beginning themselves, and return the
        /// TransactionID.
        /// </summary>
        /// <returns>The unique identifier of the transaction of the call.</returns>
        public abstract string Call(object aViewSessionID);

        /// <summary>
        /// This pure-virtual method is very important, as this defines the method
        /// that will be called with the reply, and also defines which arguments
        /// will be passed to the reply.  Any call-specific parsing of the reply
        /// takes place here.
        /// </summary>
        /// <param name="aArgs">Arguments contained within the reply.</param>
        public abstract void Reply(Dictionary<string, object> aArgs);

        /// <summary>
        /// This pure-virtual method informs the sub-classes they must provide 
        /// this method to prevent implementation of the base call.
        /// </summary>
        public abstract void BeAbstract();

        /// <summary>
        /// Public accessor for SessionInfo
        /// </summary>
        public SessionInfo SessionInfo
        {
            // The session this call acts on.
            get { return mSessionInfo; }
            set { mSessionInfo = value; }
        }

        /// <summary>
        /// This event is fired when base.FireCallSuccess() method is called.  The
        /// primary usage for this event is that, since most calls return successfully
        /// with no additional result, this event will provide a common way of handling
        /// the successful completion of a call with no result.
        /// </summary>
        public event CallFinishedHandler CallSuccess;

        /// <summary>
        /// This event is fired when base.FireCallFailure() method is called.  This
        /// should be a derivative of the success event, with subclasses handling firing
        /// of the failure event.
        /// </summary>
        public event CallFinishedHandler CallFailure;

        /// <summary>
        /// The event that gets fired when the call cancelled
        /// </summary>
        public event CallFinishedHandler CallCancelled;

        /// <summary>
        /// This automatically-implemented event gets fired when _any_ call finishes,
        /// whether it fails, succeeds, or gets cancelled.  This is provided to 
        /// integration points who require their own call-finished handling and also 
        /// do not specify an ending, as they are supposed to catch that themselves
        /// </summary>
        public event CallFinishedHandler CallFinished;

        /// <summary>
        /// This is informative and may be used by clients to obtain the error code
        /// of an error condition.
        /// </summary>
        public string ErrorCondition
        {
            get { return mErrorCondition; }
        }

        /// <summary>
        /// This property specifies whether the initiator of the call requests 
        /// immediate blocking of itself.
        /// </summary>
        public bool SynchronizedCall
        {
            // Sub-calls, which have a parent transaction, never count as synchronized, whatever
            // value was set.
            get { return mSynchronizedCall && String.IsNullOrEmpty(ParentTransactionID); }
            set { mSynchronizedCall = value; }
        }

        /// <summary>
        /// This property holds the LoginSessionID value shared by all calls.
        /// </summary>
        private static object mLoginSessionID = "";
        /// <summary>
        /// Static, so one login session id is shared by every call in the process; setting it
        /// affects all calls.
        /// </summary>
        public static object LoginSessionID
        {
            get { return mLoginSessionID; }
            set { mLoginSessionID = value; }
        }

        /// <summary>
        /// This property returns the CallID for the current call, which is needed
        /// to be stored within sub-calls in order to satisfy sub-call replyin
        /// </summary>
        private string mTransactionID = "";
        public string TransactionID
        {
            get { return mTransactionID; }
            set { mTransactionID = value; }
        }

        private string mParentTransactionID = "";
        public string ParentTransactionID
        {
            get { return mParentTransactionID; }
            set { mParentTransactionID = value; }
        }

        /// <summary>
        /// This property returns the IntegrationManager for the current call, which is needed
        /// to be stored within sub-calls in order to satisfy sub-call replyin
        /// </summary>
        public IntegrationManager IntegrationManager
        {
            get { return mIntegrationManager; }
            set { mIntegrationManager = value; }
        }

        private string mErrorCondition = "";
        private object mFireCallLock = new object();

        public BaseCall(IntegrationManager aIM)
        {
            mIntegrationManager = aIM;
        }

        /// <summary>
        /// This method is used to generate a dictionary of common data that must 
        /// be contained within each message.
        /// </summary>
        /// <returns>A base Dictionary object containing common data.</returns>
        public Dictionary<string, object> createDictionary()
        {
            Dictionary<string, object> retDict = new Dictionary<string, object>();
            // The key is left out when the id is null or empty, rather than sent with an empty
            // value.
            if(mLoginSessionID != null && !String.IsNullOrEmpty(mLoginSessionID.ToString()))
            {
                retDict.Add("loginsessionid", mLoginSessionID.ToString());
            }
            return retDict;
        }

        /// <summary>
        /// SEE BITBUCKET 957
        /// This is meant to fix the race condition in bitbucket 957.
        /// </summary>
        protected virtual void FireCallSuccess()
        {
            // The lock keeps success, failure, cancel and finish for one call from running at the
            // same time on different threads; it can be re-entered on the same thread, so the
            // nested FireCallFinished does not deadlock.
            lock (mFireCallLock)
            {
                try
                {
                    if (CallSuccess != null)
                    {
                        CallSuccess(this);
                    }
                }
                finally
                {
                    // Finish runs even if a success handler throws, so CallFinished always follows
                    // and the handlers are always removed.
                    FireCallFinished();
                }
            }
        }

        /// <summary>
        /// SEE BITBUCKET 957
        /// This is meant to fix the race condition in bitbucket 957.
        /// </summary>
        /// <param name="aErrorCode"></param>
        protected virtual void FireCallFailure(string aErrorCode = "")
        {
            lock (mFireCallLock)
            {
                // The error code is stored before handlers run, so they can read it through
                // ErrorCondition.
                mErrorCondition = aErrorCode;
                try
                {
                    if (CallFailure != null)
                    {
                        // The message is shown only when someone listens to CallFailure and a code
                        // was given.
                        if (!String.IsNullOrEmpty(mErrorCondition))
                        {
                            mIntegrationManager.RaiseErrorMesssage(mErrorCondition + UILib.Helpers.CtrHelper.GetDirectionalCharacter());
                        }
                        CallFailure(this);
                    }
                }
                finally
                {
                    FireCallFinished();
                }
            }
        }

        /// <summary>
        /// SEE BITBUCKET 957
        /// This is meant to fix the race condition in bitbucket 957.
        /// This is not going suffer from the same fate because this does not interact with any core 
        /// application logic, i.e. the core call logic does not check if a call has already been 
        /// cancelled on another thread.
        /// </summary>
        protected virtual void FireCallCancelled()
        {
            lock (mFireCallLock)
            {
                try
                {
                    if (CallCancelled != null)
                    {
                        CallCancelled(this);
                    }
                }
                finally
                {
                    FireCallFinished();
                }
            }
        }

        /// <summary>
        /// SEE BITBUCKET 957
        /// This is meant to fix the race condition in bitbucket 957.
        /// </summary>
        protected virtual void FireCallFinished()
        {
            // Finished is raised last, and after it every handler is removed, so a call object
            // raises its events at most once per registration.
            lock (mFireCallLock)
            {
                try
                {
                    if (CallFinished != null)
                    {
                        CallFinished(this);
                    }
                }
                finally
                {
                    DeregisterEvents();
                }
            }
        }

        /// <summary>
        /// The integration point may not deregister events, so we need to do so within
        /// the call objects -- if we don't, subsequent usage of the call may very well 
        /// fire the delegates more than once.
        /// </summary>
        public void DeregisterEvents()
        {
            if(CallSuccess != null)
            {
                Delegate[] list = CallSuccess.GetInvocationList();
                foreach(var del in list)
                {
                    CallSuccess -= del as CallFinishedHandler;
                }
            }
            if(CallFailure != null)
            {
                Delegate[] list = CallFailure.GetInvocationList();
                foreach(var del in list)
                {
                    CallFailure -= del as CallFinishedHandler;
                }
            }
            if(CallCancelled != null)
            {
                Delegate[] list = CallCancelled.GetInvocationList();
                foreach(var del in list)
                {
                    CallCancelled -= del as CallFinishedHandler;
                }
            }
            if(CallFinished != null)
            {
                Delegate[] list = CallFinished.GetInvocationList();
                foreach(var del in list)
                {
                    CallFinished -= del as CallFinishedHandler;
                }
            }
        }
    }
}
