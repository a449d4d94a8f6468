namespace PowerScribeIntegretion
{
    using Commissure.PACSConnector;
    using System;
    using System.Collections.Generic;
    using System.Web;

    /// <summary>
    /// This class provides an encapsulation around RadWhere COM that abstracts Radwhere such as events can be subscribed to once. 
    /// Also the class caches the accession number as the RadWhere COM fails to provide the accession which is a serious limitation 
    /// </summary>
    public static class PowerScribeInterface
    {
        #region "MEMBER VARIABLES"

        // Volatile-ness comes from the caching that is done by the compiler else there may be unexpected problems and bugs   
        private static volatile RadWhereCOM mPowerScribeInstance = null;
        private static volatile bool mIsStarted = false;

        private static string mRisUserId = null;
        private static bool mIsUserSynchRequired = false;

        // These acts as a cache for the Accession numbers as well as properties associated with it
        // These are used to cache the latest events received from PowerScribe

        private static string mSiteName = null;
        private static volatile string mAccessionNumbers = null;
        private static volatile int mStatus = 0;

        private static volatile bool mIsAddendum = false;
        private static string mRichText = null;
        private static string mPlainText = null;
        private static volatile bool mIsNewReport = false;

        // Volatile-ness is required for thread safety and avoid late caching which can lead to errors
        private static volatile bool mIsReportOpen = false;

        // Note on decoupling open and close event
        private static volatile List<string> mIgnoreCloseEventsFor = new List<string>();

        // Object for locking to ensure thread safety when using event
        private static object PowerScribeEventLock = new object();

        public static List<string> mRisOpenedAccessionNumbers = new List<string>();

        #endregion

        #region "EVENTS"

        // State management related events

        /// <summary>
        /// Occurs when ever a certain event happens that change the property of this class. Create with the intent to log
        /// This is also used in de-coupling the close and open events so that the consumer of this class does not need to track open reports
        /// </summary>
        public static event System.EventHandler StateChanged;

        // Notifications from PocwerScribe
        public static event PowerScribeEventHandler ReportOpened; // This is raised after a report becomes avaialble
        public static event PowerScribeEventHandler ReportClosed; // This is raised after a report is closed
        public static event PowerScribeEventHandler ReportChanged;// This is raised after a report is opened and is changed

        public static event PowerScribeEventHandler AccessionNumberChanged;// This is raised after the accession numbers of the open report change

        public static event PowerScribeStringEventHandler DictationStarted;
        public static event PowerScribeStringEventHandler DictationStopped;
        public static event PowerScribeStringEventHandler AudioTranscribed;// This is raised after a report is opened and audio text is added

        public static event PowerScribeStringEventHandler UserLoggedIn;
        public static event PowerScribeStringEventHandler UserLoggedOut;
        public static event PowerScribeStringEventHandler Terminated;

        #endregion "EVENTS"

        #region "LIFECYCLE"

        /// <summary>
        /// This method de-initializes the singleton
        /// </summary>
        public static void dispose()
        {
            if (IsStarted)
            {
                // Handlers are detached before terminating, so events raised during CancelReport
                // and Terminate do not reach the handlers of this class.
                UnSubscribeToEvents();

                // Any open report is cancelled before the instance is terminated.
                mPowerScribeInstance.CancelReport(false);
                mPowerScribeInstance.Terminate();
                mPowerScribeInstance = null;
                IsStarted = false;
            }
        }

        /// <summary>
        /// This methdd starts the PowerScribe instance (singleton)
        /// </summary>
        /// <param name="aRisUserId"></param>
        /// <returns>Return true if successfuly; else false</returns>
        public static bool Start(string aRisUserId, bool aIsUserSynchRequired)
        {
            // Cache
            mRisUserId = aRisUserId;

            if (!IsStarted)
            {
                lock (IsStartedLock)
                {
                    // Start reports success by writing into mIsStarted through the ref argument.
                    // It runs under IsStartedLock so readers of IsStarted see a consistent value.
                    PowerScribeInstance.Start(ref mIsStarted); // This packends a true or false in the input
                }
            }

            // The flag is read again because the start call above is what sets it.
            if (IsStarted)
            {
                mIsUserSynchRequired = aIsUserSynchRequired;

                // Subscription happens on every successful Start. SubscribeToEvents removes
                // existing handlers first, so repeated Starts do not stack handlers.
                SubscribeToEvents();
                RaiseStateChanged(null, new StringEventArgs("Successfully started PowerScribe"));
                return true;
            }
            else
            {
                System.Console.WriteLine("Unable to start PowerScribe");
                return false;
            }
        }

        #region "EVENT (re)Subscription methods"

        private static void RaiseStateChanged(object sender, EventArgs e)
        {
           
            if (StateChanged != null)
            {

                StateChanged(sender, e);
            }
        }

        /// <summary>
        /// This method wraps the PowerScribeINstance (singleton) with methods such as events so that they do not get subscribed twice
        /// Only (un/re)subscribe to PowerScribeInstance events in this method alone to maintain its behavior
        /// All events will be intercepted and processed and sent to the encapsulating class as required
        /// </summary>
        private static void SubscribeToEvents()
        {
            // This ensures that we dont sunscribe to the events multiple times
            UnSubscribeToEvents();

            Console.WriteLine("PowerScribe 360 : Subscribing to events");

            // Add all events here
            PowerScribeInstance.AccessionNumbersChanged += new RWC_AccessionNumbersChangedHandler(PowerScribeInstance_AccessionNumbersChanged);
            PowerScribeInstance.AudioTranscribed += new RWC_AudioTranscribedHandler(PowerScribeInstance_AudioTranscribed);
            PowerScribeInstance.DictationStarted += new RWC_DictationStartedHandler(PowerScribeInstance_DictationStarted);
            PowerScribeInstance.DictationStopped += new RWC_DictationStoppedHandler(PowerScribeInstance_DictationStopped);
            PowerScribeInstance.Terminated += new RWC_TerminatedHandler(PowerScribeInstance_Terminated);
            PowerScribeInstance.ReportClosed += new RWC_ReportClosedHandler(PowerScribeInstance_ReportClosed);
            PowerScribeInstance.ReportChanged += new RWC_ReportChangedHandler(PowerScribeInstance_ReportChanged);
            PowerScribeInstance.ReportOpened += new RWC_ReportOpenedHandler(PowerScribeInstance_ReportOpened);
            PowerScribeInstance.UserLoggedIn += new RWC_UserLoggedInHandler(PowerScribeInstance_UserLoggedIn);
            PowerScribeInstance.UserLoggedOut += new RWC_UserLoggedOutHandler(PowerScribeInstance_UserLoggedOut);
        }

        private static void UnSubscribeToEvents()
        {
            Console.WriteLine("PowerScribe 360 : Unsubscribing to events");

            // Unsubscribe all events here. Note: This fails silently if not done else double events will be received and malfunctions can occur
            PowerScribeInstance.AccessionNumbersChanged -= new RWC_AccessionNumbersChangedHandler(PowerScribeInstance_AccessionNumbersChanged);
            PowerScribeInstance.AudioTranscribed -= new RWC_AudioTranscribedHandler(PowerScribeInstance_AudioTranscribed);
            PowerScribeInstance.DictationStarted -= new RWC_DictationStartedHandler(PowerScribeInstance_DictationStarted);
            PowerScribeInstance.DictationStopped -= new RWC_DictationStoppedHandler(PowerScribeInstance_DictationStopped);
            PowerScribeInstance.Terminated -= new RWC_TerminatedHandler(PowerScribeInstance_Terminated);
            PowerScribeInstance.ReportClosed -= new RWC_ReportClosedHandler(PowerScribeInstance_ReportClosed);
            PowerScribeInstance.ReportChanged -= new RWC_ReportChangedHandler(PowerScribeInstance_ReportChanged);
            PowerScribeInstance.ReportOpened -= new RWC_ReportOpenedHandler(PowerScribeInstance_ReportOpened);
            PowerScribeInstance.UserLoggedIn -= new RWC_UserLoggedInHandler(PowerScribeInstance_UserLoggedIn);
            PowerScribeInstance.UserLoggedOut -= new RWC_UserLoggedOutHandler(PowerScribeInstance_UserLoggedOut);
        }

        #endregion

        #endregion "END LIFECYCLE"

        #region "COMMANDS"

        /// <summary>
        /// This method attempts to terminate PowerScribe instance (singleton)
        /// </summary>
        /// <returns>Returns true if validation and termination is successful; else false</returns>
        public static bool Terminate()
        {
            bool lResult = false;

            if (IsStarted)
            {
                if (PowerScribeInstance.Terminate())
                {
                    IsStarted = false;
                    lResult = true;
                    RaiseStateChanged(null, new StringEventArgs("Successfully called teminate"));
                }
            }

            if (!lResult)
            {
                RaiseStateChanged(null, new StringEventArgs("Unable to terminate"));
            }

            return lResult;
        }

        /// <summary>
        /// For decoupling purpses in the open and close event
        /// </summary>
        /// <param name="aAccessionNumber"></param>
        /// <param name="aIgnore"></param>
        public static void IgnoreCloseEventsFor(string aAccessionNumber, bool aIgnore)
        {

            // Guards the ignore list, which the close handler also reads and changes.
            lock(IgnoreCloseEventsLock)
            {
                if (aIgnore)
                {
                    // Duplicates are never added, so a single false call always removes the
                    // accession completely.
                    if (!mIgnoreCloseEventsFor.Contains(aAccessionNumber))
                    {
                        mIgnoreCloseEventsFor.Add(aAccessionNumber);
                        Console.WriteLine("========= Ignoring close events for :" + aAccessionNumber + " =========");
                    }
                }
                else
                {
                    if (mIgnoreCloseEventsFor.Contains(aAccessionNumber))
                    {
                        mIgnoreCloseEventsFor.Remove(aAccessionNumber);
                        Console.WriteLine("========= Stopped ignoring close events for :" + aAccessionNumber + " =========");
                    }
                }
            }

        }

        /// <summary>
        /// This method opens the report for the provided accession number
        /// </summary>
        /// <param name="aPracticeCode">Practice Code</param>
        /// <param name="aAccession">Accession Number</param>
        /// <returns>Returns true if successul; else false </returns>
        public static bool OpenReport(string aPracticeCode, string aAccession)
        {
            if (IsStartedAndReady)
            {
                // A report is opened only when RadWhere has no accession open. Otherwise the call
                // fails and the reason is reported through StateChanged.
                if (string.IsNullOrEmpty(PowerScribeInstance.AccessionNumbers))
                {
                    // The site argument is passed as empty, and aPracticeCode is not forwarded.
                    if (PowerScribeInstance.OpenReport(string.Empty, aAccession))
                    {
                        mIsReportOpen = true;
                        RaiseStateChanged(null, new StringEventArgs("Successfully called open report: " + aAccession));
                        return true;
                    }
                }
                else
                {
                    // An exact match means this very report is open. A substring match means it is
                    // open as part of a multi-accession set.
                    if (PowerScribeInstance.AccessionNumbers == aAccession)
                    {
                        RaiseStateChanged(null, new StringEventArgs("Failed call to open report: This report is already open: " + aAccession));
                    }
                    else
                    {
                        if (PowerScribeInstance.AccessionNumbers.Contains(aAccession))
                        {
                            RaiseStateChanged(null, new StringEventArgs("Failed call to open report: This report is already open along with associated studies: " + aAccession));
                        }
                        else
                        {
                            RaiseStateChanged(null, new StringEventArgs("Failed call to open report: Another report is open, close it before opening a new one: " + aAccession));
                        }
                    }
                }
            }
            else
            {
                // Each failing precondition raises its own StateChanged message, so both are
                // logged when both fail.
                if (!IsStarted)
                {
                    RaiseStateChanged(null, new StringEventArgs("Failed call to open report: Session not started"));
                }

                // NOTE: Keep these if loops separate. This may look verbose and redundant but is intentional
                //       Because, theres a reason a connection might not be started and it may not be related to the user as well.
                //       It is important to know when a transaction got failed
                if (!IsUserSynched)
                {
                    RaiseStateChanged(null, new StringEventArgs("Failed call to open report: User not synched"));
                }
            }
            return false;
        }

        /// <summary>
        /// This method closes the report without signing it
        /// </summary>
        /// <param name="aAccession">Accession Number</param>
        /// <param name="aBypassCloseEvents">True if the report closed event for this accession is to be ignored; else false</param>
        /// <returns>Returns true if successul; else false</returns>
        public static bool CloseReport(string aAccession, bool aBypassCloseEvents = true)
        {
            // Decoupling: the report closed event from PowerScribe may be consumed here
            IgnoreCloseEventsFor(aAccession, aBypassCloseEvents);

            if (IsStarted)
            {
                if (PowerScribeInstance.CloseReport(false, false))
                {
                    mIsReportOpen = false;
                    RaiseStateChanged(null, new StringEventArgs("Successfully called close report: " + aAccession));
                    return true;
                }
            }

            // On failure the entry added above is withdrawn, so a later genuine close for this
            // accession is not swallowed.
            IgnoreCloseEventsFor(aAccession, false);
            RaiseStateChanged(null, new StringEventArgs("Failed call to close report: " + aAccession));
            return false;
        }

        /// <summary>
        /// This method cancels the currently open report
        /// </summary>
        /// <returns>Returns true if successul; else false</returns>
        public static bool CancelReport()
        {
            // Decoupling: the report closed event from PowerScribe is consumed here
            IgnoreCloseEventsFor(PowerScribeInstance.AccessionNumbers, true);

            if (IsStarted)
            {
                if (PowerScribeInstance.CancelReport(false))
                {
                    mIsReportOpen = false;
                    RaiseStateChanged(null, new StringEventArgs("Successfully called cancel report"));
                    return true;
                }
            }

            // On failure only the empty entry is removed. An entry for a specific accession added
            // above stays in the list.
            IgnoreCloseEventsFor(string.Empty, false);
            RaiseStateChanged(null, new StringEventArgs("Failed call to cancel report"));
            return false;
        }

        public static bool PreviewReport(string aPracticeCode, string aAccession)
        {
            if (IsStartedAndReady)
            {
                if (string.IsNullOrEmpty(PowerScribeInstance.AccessionNumbers))
                {
                    // Preview uses the same one-report-at-a-time rule as OpenReport.
                    if (PowerScribeInstance.PreviewOrders(string.Empty, aAccession))
                    {
                        mIsReportOpen = true;
                        RaiseStateChanged(null, new StringEventArgs("Successfully called preview order: " + aAccession));
                        return true;
                    }
                }
                else
                {
                    if (PowerScribeInstance.AccessionNumbers == aAccession)
                    {
                        RaiseStateChanged(null, new StringEventArgs("Failed call to preview order: This report is already open: " + aAccession));
                    }
                    else
                    {
                        if (PowerScribeInstance.AccessionNumbers.Contains(aAccession))
                        {
                            RaiseStateChanged(null, new StringEventArgs("Failed call to preview order: This report is already open along with associated studies: " + aAccession));
                        }
                        else
                        {
                            RaiseStateChanged(null, new StringEventArgs("Failed call to preview order: Another report is open, close it before opening a new one: " + aAccession));
                        }
                    }
                }
            }
            else
            {
                if (!IsStarted)
                {
                    RaiseStateChanged(null, new StringEventArgs("Failed call to open report: Session not started"));
                }

                // NOTE: Keep these if loops separate. This may look verbose and redundant but is intentional
                //       Because, theres a reason a connection might not be started and it may not be related to the user as well.
                //       It is important to know when a transaction got failed
                if (!IsUserSynched)
                {
                    RaiseStateChanged(null, new StringEventArgs("Failed call to open report: User not synched"));
                }
            }
            return false;

        }

        /// <summary>
        /// This method draft saves the report without committing it. 
        /// </summary>
        /// <returns>Returns true if successul; else false</returns>
        public static bool DraftReport()
        {
            // Decoupling Note:
            //  In the case of draft save, PowerScribe may send a "report closed" event. We will consume it to maintain sanity
            IgnoreCloseEventsFor(PowerScribeInstance.AccessionNumbers, true);

            // IsReportOpen asks the COM instance for its accession numbers and does not use the
            // cached mIsReportOpen flag.
            if (IsStarted && IsReportOpen)
            {
                if (PowerScribeInstance.SaveReport(true))
                {
                    mIsReportOpen = false;
                    RaiseStateChanged(null, new StringEventArgs("Successfully called draft report: " + PowerScribeInstance.AccessionNumbers));
                    return true;
                }
            }

            // Decoupling: We had forcefuilly ignored report close event, because we expect an event
            // However we do not regret it and continue to ignore any thing else
            IgnoreCloseEventsFor(string.Empty, false);
            RaiseStateChanged(null, new StringEventArgs("Failed call to draft report: " + PowerScribeInstance.AccessionNumbers));
            return false;
        }

        /// <summary>
        /// Marks the report as correct. Note: Unable to see provision in newer versions
        /// </summary>
        /// <returns>Returns true if successul; else false</returns>
        public static bool CorrectReport()
        {
            // Raise event that this function is not implemented
            RaiseStateChanged(null, new StringEventArgs("Not implemented exception"));
            return false;
        }

        /// <summary>
        /// Marks the report as rejected. Note: Unable to see provision in newer versions
        /// </summary>
        /// <returns>Returns true if successul; else false</returns>
        public static bool RejectReport()
        {
            // Raise event that this function is not implemented
            RaiseStateChanged(null, new StringEventArgs("Not implemented exception"));
            return false;
        }

        /// <summary>
        /// Marks the report for final and closes the report.
        /// </summary>
        /// <returns>Returns true if successul; else false</returns>
        public static bool PrelimReport()
        {
            if (IsStartedAndReady && IsReportOpen)
            {
                // The flag arguments differ from SignReport and CloseReport. Changing them changes
                // which action RadWhere carries out on close.
                if (PowerScribeInstance.CloseReport(false, true))
                {
                    mIsReportOpen = false;
                    RaiseStateChanged(null, new StringEventArgs("Successfully called prelim report: " + PowerScribeInstance.AccessionNumbers));
                    return true;
                }
            }

            // These checks are independent, so more than one failure message can be raised for a
            // single call.
            if (!IsStarted)
            {
                RaiseStateChanged(null, new StringEventArgs("Failed call to prelim report: Session not started" + PowerScribeInstance.AccessionNumbers));
            }
            if (!IsReportOpen)
            {
                RaiseStateChanged(null, new StringEventArgs("Failed call to prelim report: No report open" + PowerScribeInstance.AccessionNumbers));
            }
            if (!IsUserSynched)
            {
                RaiseStateChanged(null, new StringEventArgs("Failed call to prelim report: User not synched"));
            }
            return false;
        }

        /// <summary>
        /// Marks the report for dictated and closes the report.
        /// </summary>
        /// <returns>Returns true if successul; else false</returns>
        public static bool SignReport()
        {
            if(IsStartedAndReady && IsReportOpen)
            {
                if(PowerScribeInstance.CloseReport(true, false))
                {
                    mIsReportOpen = false;
                    RaiseStateChanged(null, new StringEventArgs("Successfully called sign report: " + PowerScribeInstance.AccessionNumbers));
                    return true;
                }
            }

            if (!IsStarted)
            {
                RaiseStateChanged(null, new StringEventArgs("Failed call to sign report: Session not started" + PowerScribeInstance.AccessionNumbers));
            }
            if (!IsReportOpen)
            {
                RaiseStateChanged(null, new StringEventArgs("Failed call to sign report: No report open" + PowerScribeInstance.AccessionNumbers));
            }
            if (!IsUserSynched)
            {
                RaiseStateChanged(null, new StringEventArgs("Failed call to sign report: User not synched"));
            }
            return false;
        }

        /// <summary>
        /// Marks the report for normal and closes the report.
        /// </summary>
        /// <returns>Returns true if successul; else false</returns>
        public static bool NormalReport()
        {
            // Raise event that this function is not implemented
            RaiseStateChanged(null, new StringEventArgs("Failed call to normal report: " + PowerScribeInstance.AccessionNumbers));
            return false;
        }

        /// <summary>
        /// This method attempts to discard the report
        /// </summary>
        /// <returns>Returns true if successul; else false</returns>
        public static bool DiscardReport()
        {
            if(IsStarted && IsReportOpen)
            {
                if(PowerScribeInstance.CancelReport(true))
                {
                    mIsReportOpen = false;
                    RaiseStateChanged(null, new StringEventArgs("Successfully called discard report: " + PowerScribeInstance.AccessionNumbers));
                    return true;
                }
            }

            // The failure may be associated with the proper state of PowerScribe hence no sanity checks
            RaiseStateChanged(null, new StringEventArgs("Failed call to discard report: " + PowerScribeInstance.AccessionNumbers));
            return false;
        }

        /// <summary>
        /// This method attempts to save the report
        /// </summary>
        /// <param name="aClose">True if the report to be closed ; else false</param>
        /// <returns>Returns true if successul; else false</returns>
        public static bool SaveReport(bool aClose)
        {
            if(IsStarted && IsReportOpen)
            {
                if(PowerScribeInstance.SaveReport(aClose))
                {
                    // The report stays marked as open unless it was closed by the save.
                    if (aClose)
                    {
                        mIsReportOpen = false;
                    }
                    RaiseStateChanged(null, new StringEventArgs("Successfully called save report: " + PowerScribeInstance.AccessionNumbers));
                    return true;
                }
            }

            // Failure can be associated with PowerScribe behavior hence no sanity checks
            RaiseStateChanged(null, new StringEventArgs("Failed call to save report: " + PowerScribeInstance.AccessionNumbers));
            return false;
        }

        /// <summary>
        /// This method attempts to login to PowerScribe.
        /// <remarks>
        /// If a user is already logged in, then that user is logged out before the provided user is logged in.
        /// If the logout fails, the login is not attempted
        /// </remarks> 
        /// </summary>
        /// <param name="aUserName">The username to use while logging in</param>
        /// <param name="aPassword">The password to use while logging in</param>
        /// <returns>Returns true if successul; else false</returns>
        public static bool Login(string aUserName, string aPassword)
        {

            // Starts as true so that a login goes ahead when nobody is logged in. It becomes false
            // only if a required logout fails.
            bool lLoggedIn = true;

            // If a user is already logged in, then logout
            if (IsStarted && PowerScribeInstance.LoggedIn)
            {
                // The current user is logged out first. If that fails, no login is attempted.
                if (Logout())
                {
                    lLoggedIn = true;
                }
                else
                {
                    lLoggedIn = false;
                }
            }

            // Login user if not already logged in
            if (lLoggedIn && PowerScribeInstance.LoginEx(aUserName, aPassword))
            {
                RaiseStateChanged(null, new StringEventArgs("Successfully logged in: " + aUserName));

                // Both restrictions are written only when they differ from the current value, so
                // no redundant COM writes are made.
                if(!RestrictedSession)
                {
                    RestrictedSession = true;
                }
                if (!RestrictefWorkflow)
                {
                    RestrictefWorkflow = true;
                }

                return true;
            }
            else
            {
                // After a failed login both restrictions are cleared, so no restricted state is
                // left over from a previous user.
                if (RestrictedSession)
                {
                    RestrictedSession = false;
                }
                if (RestrictefWorkflow)
                {
                    RestrictefWorkflow = false;
                }
                RaiseStateChanged(null, new StringEventArgs("Failed to login: " + aUserName));
                return false;
            }
        }

        /// <summary>
        /// This method attempts to logout from PowerScribe
        /// </summary>
        /// <returns></returns>
        public static bool Logout()
        {
            // The restriction state is captured before it is cleared, so it can be put back after
            // a successful logout.
            bool lPreviousRestrictedSession = RestrictedSession;

            // Both restrictions are cleared before LogoutEx is called.
            if (RestrictedSession)
            {
                RestrictedSession = false;
            }
            if (RestrictefWorkflow)
            {
                RestrictefWorkflow = false;
            }

            if (IsStarted && PowerScribeInstance.LogoutEx())
            {
                RaiseStateChanged(null, new StringEventArgs("Successfully logged out"));

                // Restore the previous restricted session state
                if (lPreviousRestrictedSession)
                {
                    if (!RestrictedSession)
                    {
                        RestrictedSession = true;
                    }
                    if(!RestrictefWorkflow)
                    {
                        RestrictefWorkflow = true;
                    }
                }

                return true;
            }
            

            RaiseStateChanged(null, new StringEventArgs("Failed logout"));
            return false;
        }

        #endregion "END COMMANDS"

        #region "RADWHERE EVENTS LOGIC"

        private static void PowerScribeInstance_DictationStopped()
        {
            lock (PowerScribeEventLock)
            {
                if (IsStartedAndReady)
                {
                    RaiseStateChanged(null, new StringEventArgs("DICTATION STOPPED event received."));

                    if (DictationStopped != null)
                    {
                        DictationStopped(null, null);
                    }
                }
            }
        }

        private static void PowerScribeInstance_DictationStarted()
        {
            lock (PowerScribeEventLock)
            {
                if (IsStartedAndReady)
                {
                    RaiseStateChanged(null, new StringEventArgs("DICTATION STARTED event received."));

                    if (DictationStarted != null)
                    {
                        DictationStarted(null, null);
                    }
                }
            }
        }

        private static void PowerScribeInstance_AudioTranscribed(bool TextRecognized)
        {
            lock (PowerScribeEventLock)
            {
                if (IsStartedAndReady)
                {
                    RaiseStateChanged(null, new StringEventArgs("DICTATION STARTED event received.Text recognized: " + TextRecognized.ToString()));

                    if (AudioTranscribed != null)
                    {
                        AudioTranscribed(null, null);
                    }
                }
            }
        }

        private static void PowerScribeInstance_AccessionNumbersChanged(string siteName, string accessionNumbers, int status, bool isAddendum, string plainText, string richText)
        {
            lock (PowerScribeEventLock)
            {
                if (IsStartedAndReady)
                {
                    // An accession change means a report is loaded, so the open flag is set and
                    // all cached fields are replaced with the event data.
                    mIsReportOpen = true;

                    mSiteName = siteName;
                    mAccessionNumbers = accessionNumbers;
                    mStatus = status;
                    mIsAddendum = isAddendum;
                    mRichText = richText;
                    mPlainText = plainText;

                    RaiseStateChanged(null, new StringEventArgs("ACCESSION NUMBER CHANGED event received. Site: " + mSiteName + " Accession: " + mAccessionNumbers + " Status: " + mStatus + " Is Addendum: " + mIsAddendum));

                    if (AccessionNumberChanged != null)
                    {
                        // The raw integer status is cast to PowerScribeStatus unchecked, so values
                        // outside the enum pass through as they are.
                        AccessionNumberChanged(accessionNumbers, (PowerScribeStatus)mStatus);
                    }
                }
            }
        }

        private static void PowerScribeInstance_UserLoggedOut(string userName)
        {
            lock (PowerScribeEventLock)
            {
                RaiseStateChanged(null, new StringEventArgs("USER LOGGED OUT event received.Username: " + userName.ToString()));

                // Both restrictions are cleared whenever RadWhere reports a logout, including
                // logouts not started by this class.
                if(RestrictedSession)
                {
                    RestrictedSession = false;
                }
                if (RestrictefWorkflow)
                {
                    RestrictefWorkflow = false;
                }

                if (UserLoggedOut != null)
                {
                    UserLoggedOut(null, userName);
                }
            }
        }

        private static void PowerScribeInstance_UserLoggedIn(string userName)
        {
            lock (PowerScribeEventLock)
            {
                RaiseStateChanged(null, new StringEventArgs("USER LOGGED IN event received.Username: " + userName.ToString()));
                // Both restrictions are applied whenever RadWhere reports a login, including
                // logins made outside this class.
                if (!RestrictedSession)
                {
                    RestrictedSession = true;
                }
                if (!RestrictefWorkflow)
                {
                    RestrictefWorkflow = true;
                }

                if (UserLoggedIn != null)
                {
                    UserLoggedIn(null, userName);
                }
            }
        }

        private static void PowerScribeInstance_ReportChanged(string siteName, string accessionNumbers, int status, bool isAddendum, string plainText, string richText)
        {
            lock (PowerScribeEventLock)
            {
                if (IsStartedAndReady)
                {
                    mIsReportOpen = true;

                    mSiteName = siteName;
                    mAccessionNumbers = accessionNumbers;
                    mStatus = status;
                    mIsAddendum = isAddendum;
                    mRichText = richText;
                    mPlainText = plainText;

                    RaiseStateChanged(null, new StringEventArgs("REPORT CHANGED event received. Site: " + mSiteName + " Accession: " + mAccessionNumbers + " Status: " + mStatus + " Is Addendum: " + mIsAddendum));

                    if (ReportChanged != null)
                    {
                        ReportChanged(accessionNumbers, (PowerScribeStatus)mStatus);
                    }
                }
            }
        }

        private static void PowerScribeInstance_ReportOpened(string siteName, string accessionNumbers, int status, bool isAddendum, string plainText, string richText)
        {
            lock (PowerScribeEventLock)
            {
                if (IsStartedAndReady)
                {
                    mIsReportOpen = true;

                    mSiteName = siteName;
                    mAccessionNumbers = accessionNumbers;
                    mStatus = status;
                    mIsAddendum = isAddendum;
                    mRichText = richText;
                    mPlainText = plainText;
                    // A report counts as new only when both plain and rich text are null or empty.
                    // It is recalculated only on the open event.
                    mIsNewReport = string.IsNullOrEmpty(mPlainText) && string.IsNullOrEmpty(mRichText);

                    RaiseStateChanged(null, new StringEventArgs("OPEN REPORT event received. Site: " + mSiteName + " Accession: " + mAccessionNumbers + " Status: " + mStatus + " Is Addendum: " + mIsAddendum));

                    if (ReportOpened != null)
                    {
                        ReportOpened(accessionNumbers, (PowerScribeStatus)mStatus);
                    }
                }
            }
        }

        private static void PowerScribeInstance_ReportClosed(string siteName, string accessionNumbers, int status, bool isAddendum, string plainText, string richText)
        {
            lock (PowerScribeEventLock)
            {
                // Close events count only while started and synched. In any other state nothing is
                // cached, mIsReportOpen is left unchanged and no ignore entry is consumed.
                if (IsStartedAndReady)
                {
                    // DRAFT SAVE
                    // We draft save we get a Report Close event, which we dont want. 
                    // To avoid this scenario, one must call IgnoreCloseEventsFor(aAccessionNumber, true) before calling save, 
                    // this ignores the report closed event and then again re-enable it, after the report is closed

                    mIsReportOpen = false;

                    mSiteName = siteName;
                    mAccessionNumbers = accessionNumbers;
                    mStatus = status;
                    mIsAddendum = isAddendum;
                    mRichText = richText;
                    mPlainText = plainText;

                    RaiseStateChanged(null, new StringEventArgs("CLOSED REPORT event received. Site: " + mSiteName + " Accession: " + mAccessionNumbers + " Status: " + mStatus + " Is Addendum: " + mIsAddendum));
                    if (ReportClosed != null)
                    {
                        
                        // The close event is withheld when this accession is in the ignore list,
                        // or when the list holds an empty string. An empty entry therefore
                        // suppresses the close event for every accession.
                        if (!mIgnoreCloseEventsFor.Contains(mAccessionNumbers) && !mIgnoreCloseEventsFor.Contains(string.Empty))
                        {
                            ReportClosed(accessionNumbers, (PowerScribeStatus)mStatus);
                        }
                        else
                        {
                            Console.WriteLine("========= Ignored close event for :" + mAccessionNumbers + " =========");

                            // NOTE: the if and else protect each other here
                            if (0 != mStatus)
                            {
                                // Remove the accession number from list because the ignored close event has been consumed
                                IgnoreCloseEventsFor(mAccessionNumbers, false);
                                IgnoreCloseEventsFor(string.Empty, false);
                            }
                        }
                    }
                }
            }
        }

        private static void PowerScribeInstance_Terminated()
        {
            lock (PowerScribeEventLock)
            {
                // The instance is dropped, and the next read of PowerScribeInstance creates a
                // fresh RadWhereCOM.
                mPowerScribeInstance = null;

                IsStarted = false;

                RaiseStateChanged(null, new StringEventArgs("TERMINATED event received."));

                if (Terminated != null)
                {
                    Terminated(null, null);
                }
            }
        }

        #endregion "RADWHERE EVENTS LOGIC"

        #region "PROPERTIES"

        /// <summary>
        /// This porperty returns true if the currently transacting report is in addendum mode
        /// </summary>
        public static bool IsAddendumMode
        {
            get
            {
                return mIsAddendum;
            }
        }

        /// <summary>
        /// This porperty returns true if the currently transacting report is new (no text)
        /// </summary>
        public static bool IsNewReport
        {
            get
            {
                return mIsNewReport;
            }
        }

        /// <summary>
        /// This property returns the PowerScribe instances (singleton), automatically starting the instance if it is null
        /// </summary>
        public static RadWhereCOM PowerScribeInstance
        {
            get
            {
                // Double-checked creation: the outer test avoids taking the lock on every access,
                // and the inner test stops two threads from each creating an instance.
                if(null == mPowerScribeInstance)
                {
                    lock (PowerScribeInstanceLock)
                    {
                        if (null == mPowerScribeInstance)
                        {
                            mPowerScribeInstance = new RadWhereCOM();
                            return mPowerScribeInstance;
                        }
                    }
                }
                
                return mPowerScribeInstance;
                
            }
        }

        /// <summary>
        /// This property returns true if PowerScribe has been started
        /// </summary>
        public static bool IsStarted
        {
            get
            {
                // Volatile-ness is used for compiler tricks to reduce caching problems. The vaariable is modified within a lock
                lock(IsStartedLock)
                {
                    return mIsStarted;
                }
            }
            set
            {
                // Volatile-ness is used for compiler tricks to reduce caching problems. The vaariable is set within a within a lock
                lock (IsStartedLock)
                {
                    mIsStarted = value;
                }
            }
        }

        /// <summary>
        /// This property returns true if PowerScribe has been started and the user is synched
        /// </summary>
        public static bool IsStartedAndReady
        {
            get
            {
                lock (IsStartedLock)
                {
                    // IsUserSynched is evaluated while IsStartedLock is held, so the started flag
                    // and the user check are read under the same lock.
                    return mIsStarted && IsUserSynched;
                }
            }
        }

        /// <summary>
        /// This property returns true if PowerScribe has been started and iser is logged in
        /// </summary>
        public static bool IsLoggedIn
        {
            get
            {
                if (IsStarted)
                {
                    bool lLoggedIn = false;
                    try
                    {
                        lLoggedIn = PowerScribeInstance.LoggedIn;
                    }
                    catch (System.Exception)
                    {
                        // A failing COM read is treated as a lost connection. The instance is
                        // discarded and the session is marked not started.
                        mPowerScribeInstance = null;
                        IsStarted = false;
                    }
                    return lLoggedIn;
                }
                return false;
            }
        }

        /// <summary>
        /// This porperty returns true if PowerScribe has been started and a report is open.
        /// </summary>
        public static bool IsReportOpen
        {
            get
            {
                if (!IsStarted)
                {
                    return false;
                }
                // The answer rests on the live accession string from RadWhere, so an empty or
                // failed read counts as no report open.
                return !string.IsNullOrEmpty(AccessionNumbers);
            }
        }

        /// <summary>
        /// This property returns the latest known status of the PowerScribe session
        /// </summary>
        public static int Status
        {
            get
            {
                return mStatus;
            }
        }

        /// <summary>
        /// This porperty returns the plain text associated with the currently open report
        /// </summary>
        public static string PlainText
        {
            get
            {
                return mPlainText;
            }
        }

        /// <summary>
        /// This porperty returns the rich text associated with the currently open report
        /// </summary>
        public static string RichText
        {
            get
            {
                return mRichText;
            }
        }

        /// <summary>
        /// This porperty returns the accession numbers associated with the currently open report
        /// Accssion numbers are read from RadWhereCOM when session has been started 
        /// </summary>
        public static string AccessionNumbers
        {
            get
            {
                if (IsStarted)
                {
                    try
                    {
                        if ((null != PowerScribeInstance) && !string.IsNullOrEmpty(PowerScribeInstance.AccessionNumbers))
                        {
                            return PowerScribeInstance.AccessionNumbers;
                        }
                    }
                    catch (Exception)
                    {
                        // Same recovery as in IsLoggedIn: an exception discards the instance and
                        // clears the started flag, and an empty string is returned.
                        mPowerScribeInstance = null;
                        IsStarted = false;
                    }
                    
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// This property reads/writes restricted session porperty of Radwhere.
        /// Note that if PowerScribe is not started, then resctricted session returns false else it returns the state of RestrictedSession porperty.
        /// Note that if PowerScribe is not started, this potperty will not be set
        /// </summary>
        public static bool RestrictedSession
        {
            get
            {
                try
                {
                    // Read only while logged in. Otherwise it returns false without touching the
                    // COM property.
                    if (IsStarted && IsLoggedIn)
                    {
                        return PowerScribeInstance.RestrictedSession;
                    }
                }
                catch (Exception)
                {
                    // Any COM failure here also resets the instance and the started flag, so later
                    // calls see the session as not started.
                    mPowerScribeInstance = null;
                    IsStarted = false;
                }
                return false;
            }
            set
            {
                try
                {
                    // Writes are skipped while the session is not started, so the value is lost
                    // and not queued.
                    if (IsStarted)
                    {
                        PowerScribeInstance.RestrictedSession = value;
                    }
                }
                catch (Exception)
                {
                    mPowerScribeInstance = null;
                    IsStarted = false;
                }
            }
        }

        /// <summary>
        /// This property reads/writes restricted workflow porperty of Radwhere.
        /// Note that if PowerScribe is not started, then resctricted session returns false else it returns the state of RestrictedWorkflow porperty.
        /// Note that if PowerScribe is not started, this potperty will not be set
        /// </summary>
        public static bool RestrictefWorkflow
        {
            get
            {
                try
                {
                    // Unlike RestrictedSession, this is read whenever the session is started,
                    // whether or not a user is logged in.
                    if (IsStarted)
                    {
                        return PowerScribeInstance.RestrictedWorkflow;
                    }
                }
                catch (Exception)
                {
                    mPowerScribeInstance = null;
                    IsStarted = false;
                }
                return false;
            }
            set
            {
                try
                {
                    if (IsStarted)
                    {
                        PowerScribeInstance.RestrictedWorkflow = value;
                    }
                }
                catch (Exception)
                {
                    mPowerScribeInstance = null;
                    IsStarted = false;
                }
            }
        }

        /// <summary>
        /// This property returns the name of the user associated with PowerScribe instance
        /// Note that if PowerScribe is not started, then resctricted session returns empty string as username else it returns the state of the username
        /// </summary>
        public static string UserName
        {
            get
            {
                try
                {
                    if (IsStarted)
                    {
                        return PowerScribeInstance.Username;
                    }
                }
                catch (Exception)
                {
                    mPowerScribeInstance = null;
                    IsStarted = false;
                }
                return string.Empty;
            }
        }

        public static string RisUserName
        {
            get
            {
                return mRisUserId;
            }
            set
            {
                mRisUserId = value;
            }
        }

        public static bool IsUserSynchRequired
        {
            get
            {
                return mIsUserSynchRequired;
            }
            set
            {
                mIsUserSynchRequired = value;
            }
        }

        public static bool IsUserSynched
        {
            get
            {
                try
                {
                    // User names are compared case-insensitively. When synch is not required this
                    // is always true. Any exception, such as a null RIS user id or a null
                    // instance, gives false.
                    return (!IsUserSynchRequired) || (mRisUserId.ToLower() == mPowerScribeInstance.Username.ToLower());
                }
                catch
                {
                    return false;
                }
            }
        }

        #endregion "PROPERTIES"
        #region "SINGLETON RELATED"

        private static object IsStartedLock = new object();
        /// <summary>
        /// Public, so that callers can share the lock that guards the ignore list.
        /// </summary>
        public static object IgnoreCloseEventsLock = new object();
        private static object PowerScribeInstanceLock = new object();

        #endregion "SINGLETON RELATED"
    }
}
