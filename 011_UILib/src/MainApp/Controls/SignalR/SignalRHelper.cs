/*
 * Keeps the client's subscriptions to database-action notifications in step with a SignalR hub
 * named DBActionSignalRHub, all through static state. Initialize stores the main control and URL
 * and checks reachability in the background. Register and UnRegister each start a worker thread
 * that waits for a connection and calls the hub's RegisterAction or UnRegisterAction;
 * mRegistrations holds the subscriptions the hub accepted. Incoming notifications are moved to the
 * UI thread and matched against mRegistrations. Each match gets the modifications fetched since
 * its last action key, passed to its callback and handler. Disposing an owning control unregisters
 * its subscriptions, and a restored connection re-sends the listed registrations.
 */
using CommonLib;
using CommonLib.SignalR;
using Microsoft.AspNet.SignalR.Client;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using WCFClient;
using WCFClient.ServiceReference;
using DateTimeOffset = System.DateTimeOffset;

namespace MainApp.Controls.SignalR
{
    public class SignalRHelper
    {
        private static IHubProxy mHub;
        private static HubConnection mConnection;
        private static X509Certificate mCert;
        /// <summary>
        /// Counts connection attempts: Reconnecting raises it and a Connected state resets it.
        /// Connection_StateChanged answers a Disconnected state with Connect only while the count
        /// is at or below mReconnectLimit; past that it resets the count instead.
        /// </summary>
        private static int mReconnectCount = 0;
        /// <summary>
        /// Defaults to 5 and is overridden once in Connect from the SignalRConnectRetryLimit app
        /// setting. A non-numeric setting leaves it 0, because TryParse writes 0 on failure.
        /// </summary>
        private static int mReconnectLimit = 5;

        /// <summary>
        /// One subscription: the owner (a control reference or a content guid), patient, order and
        /// study keys, the DB action name, and mActionKey. mActionKey is the last action key seen,
        /// from which the next notification's modifications are fetched.
        /// </summary>
        public class RegistrationStruct
        {
            public int mOrderKey = 0;
            public int mStudyKey = 0;
            public int mPatientKey = 0;
            public long mActionKey = 0;
            public string mAccessionNumber = "";
            public string mPatientId = "";
            public string mIssuerOfPatientId = String.Empty;
            /// <summary>
            /// Removing before adding leaves one Disposed handler however often this is set. The
            /// constructor assigns mCtr directly; the hook is added later by
            /// PostRegistrationThread.
            /// </summary>
            public Control Ctr
            {
                set
                {
                    mCtr = value;
                    if (value != null)
                    {
                        mCtr.Disposed -= ACtr_Disposed;
                        mCtr.Disposed += ACtr_Disposed;
                    }
                }
            }

            public Control mCtr;
            public String mDBAction;
            public string mContentGuid = null;

            /// <summary>
            /// Reset to false when an identical registration is requested again. ACtr_Disposed
            /// reads it to decide whether a PatientModified registration is sent to the hub on
            /// disposal.
            /// </summary>
            public Boolean mBlnNotificationWasRecieved;

            public ISignalRNotificationHandler mHandler;

            /// <summary>
            /// Attached on the UI thread by PostRegistrationThread after the hub accepted the
            /// registration; raised by Notification with the modification strings.
            /// </summary>
            public event Action<RegistrationStruct, List<string>> mCallback;

            public DateTimeOffset mLastNotification;


            /// <summary>
            /// Register passes -1 as the action key, and RegisterThreadImp overwrites it with the
            /// key returned by RegisterAction. A handler exists only when the factory knows
            /// aDBAction, and it is initialized with this registration.
            /// </summary>
            public RegistrationStruct(int aPatientKey, string aPatientID, string aIssuerOfPatientID, int aOrderKey, int aStudyKey, String aAccessionNumber, String aDBAction, long aActionKey, Control aCtr, string aContent)
            {
                mPatientId = aPatientID;
                mPatientKey = aPatientKey;
                mIssuerOfPatientId = aIssuerOfPatientID;
                mAccessionNumber = aAccessionNumber;
                mOrderKey = aOrderKey;
                mStudyKey = aStudyKey;
                mDBAction = aDBAction;
                mActionKey = aActionKey;
                mCtr = aCtr;
                mLastNotification = DateTimeOffset.Now;
                mContentGuid = aContent;


                mHandler = SignalRNotificationHandlerFactory.GetHandler(aDBAction);

                if (mHandler != null)
                {
                    mHandler.Init(this);
                }
            }

            public void TriggerCallback(List<string> aModifications)
            {
                mCallback?.Invoke(this, aModifications);
            }

            public void TriggerHandler()
            {
                if (mHandler != null)
                {
                    mHandler.Process();
                }
            }
        }

        public static List<RegistrationStruct> mRegistrations = new List<RegistrationStruct>();

        /// <summary>
        /// Taken by every register and unregister worker thread around its whole hub exchange, so
        /// those exchanges do not overlap.
        /// </summary>
        private static object mRegisterCallOneAtATime = new object();

        // Guards every read and change of mRegistrations, which the register and unregister
        // threads change while the UI thread reads it; it is held only for the list operation.
        private static object mRegistrationsLock = new object();

        /// <summary>
        /// Returns a copy made under the lock, so callers iterate without holding it and may
        /// register, unregister or remove entries while looping.
        /// </summary>
        private static List<RegistrationStruct> GetRegistrations()
        {
            lock (mRegistrationsLock)
            {
                return new List<RegistrationStruct>(mRegistrations);
            }
        }

        public static void Register(string aContentGuid
            , Int32 aPatientKey
            , string aPatientId
            , string aIssuerOfPatientId
            , String aDBAction
            , Int32 aOrderKey = -1
            , Int32 aStudyKey = -1
            , String aAccessionNumber = ""
            , Action<RegistrationStruct, List<string>> aCallback = null
            , bool aInRetry = false)
        {
            Register(null, aContentGuid, aPatientKey, aPatientId, aIssuerOfPatientId, aDBAction, aOrderKey, aStudyKey, aAccessionNumber, aCallback, aInRetry);
        }

        public static void Register(Control aCtr
            , Int32 aPatientKey
            , string aPatientId
            , string aIssuerOfPatientId
            , String aDBAction
            , Int32 aOrderKey = -1
            , Int32 aStudyKey = -1
            , String aAccessionNumber = ""
            , Action<RegistrationStruct, List<string>> aCallback = null
            , bool aInRetry = false)
        {
            Register(aCtr, null, aPatientKey, aPatientId, aIssuerOfPatientId,aDBAction, aOrderKey, aStudyKey, aAccessionNumber, aCallback, aInRetry);
        }

        /// <summary>
        /// Returns at once when the URL check has not succeeded and no valid connection exists. A
        /// request matching an existing registration's owner and every key only resets that
        /// registration's notification flag: no second hub call is made and the new callback is not
        /// attached. Otherwise the hub call runs on a new thread, and the registration joins
        /// mRegistrations only after the hub accepts it.
        /// </summary>
        public static void Register(Control aCtr
            , string aContentGuid
            , Int32 aPatientKey
            , string aPatientId
            , string aIssuerOfPatientId
            , String aDBAction
            , Int32 aOrderKey
            , Int32 aStudyKey
            , String aAccessionNumber
            , Action<RegistrationStruct, List<string>> aCallback
            , bool aInRetry)
        {
            if (!mValidURL)
            {
                if (mConnection == null || !mConnection.ConnectionIsValid())
                    return;
            }
            long l_l_latest_database_action_key = -1;


            foreach (RegistrationStruct l_registrationStruct in GetRegistrations())
            {
                // Owner match is the same control instance, or an equal content guid when one is
                // given.
                if ((aCtr != null && object.ReferenceEquals(aCtr, l_registrationStruct.mCtr)) || (aContentGuid != null && aContentGuid.Equals(l_registrationStruct.mContentGuid)))
                {
                    if (aPatientKey.Equals(l_registrationStruct.mPatientKey) &&
                        aPatientId == (l_registrationStruct.mPatientId) &&
                        aIssuerOfPatientId == (l_registrationStruct.mIssuerOfPatientId) &&
                        aOrderKey.Equals(l_registrationStruct.mOrderKey) &&
                        aStudyKey.Equals(l_registrationStruct.mStudyKey) &&
                        aAccessionNumber == (l_registrationStruct.mAccessionNumber) &&
                        aDBAction.Equals(l_registrationStruct.mDBAction))
                    {
                        l_registrationStruct.mBlnNotificationWasRecieved = false;
                        return;
                    }
                }
            }

            var l_RegistrationStruct = new RegistrationStruct(
                aPatientKey
                , aPatientId
                , aIssuerOfPatientId
                , aOrderKey
                , aStudyKey
                , aAccessionNumber
                , aDBAction
                , l_l_latest_database_action_key
                , aCtr
                , aContentGuid);

            // Each call gets its own thread; concurrent registrations are serialized by the lock
            // in RegisterThread, which does not promise call order.
            Thread l_thrRegister = new Thread(RegisterThread);
            l_thrRegister.Start(new object[] {l_RegistrationStruct, aCallback});
        }

        /// <summary>
        /// Unpacks the array built by Register (registration, callback). Exceptions are logged so
        /// they do not escape the thread.
        /// </summary>
        private static void RegisterThread(object obj)
        {
            try
            {

                lock (mRegisterCallOneAtATime)
                {
                    RegisterThreadImp(
                        (RegistrationStruct) ((object[]) obj)[0],
                        (Action<RegistrationStruct, List<string>>) ((object[]) obj)[1],
                        false);
                }


            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception l_e)
            {
                Logger.WriteError("Unexpected exception when trying to call SignlR RegisterThraedImp method: " + l_e);
            }
        }

        /// <summary>
        /// Blocks until connected, then calls RegisterAction and waits up to 15 seconds for the
        /// action key. A negative key or a timeout is a failure. The first failure is logged and
        /// the whole method runs once more with aInRetry set. A second failure is logged, and the
        /// registration is dropped without entering the list.
        /// </summary>
        private static void RegisterThreadImp(RegistrationStruct wReg, Action<RegistrationStruct, List<string>> aCallback, bool aInRetry)
        {
            WaitForConnection();

            try
            {
                Task<long> l_task = mHub.Invoke<long>("RegisterAction", wReg.mDBAction, wReg.mOrderKey, wReg.mStudyKey, wReg.mPatientId, wReg.mIssuerOfPatientId, wReg.mAccessionNumber);
                l_task.Wait(1000 * 15);
                if (l_task.IsCompleted)
                {
                    wReg.mActionKey = l_task.Result;

                    if (wReg.mActionKey < 0)
                    {
                        throw new HubException("SignlR method RegisterAction failed. See server logs for more information (search: \"RegisterAction failed\")");
                    }
                }
                else
                {
                    // Pushes the connection to reconnect before the retry, which then waits in
                    // WaitForConnection again.
                    mConnection.EnsureReconnecting();
                    throw new Exception("SignalRHelper Register failed due to timeout and is likely a connection issue. RIS will retry once before failing.");
                }
            }
            catch (Exception aEx)
            {
                if (!aInRetry)
                {
                    aInRetry = true;
                    Logger.WriteError(aEx.ToString());
                    RegisterThreadImp(wReg, aCallback, aInRetry);
                    return;
                }
                if (aEx.InnerException != null)
                {
                    Logger.WriteError(aEx.InnerException.ToString());
                }
                Logger.WriteError("UI call to Register SignalR method completely failed:" + aEx);
                return;
            }

            Logger.WriteVerbose(string.Format("SignalRHelper Registered: patient_key={0}, patient_id={1} issuer_of_patient_id={2}, order_key={3}, study_key={4}, accession_number={5}, db_action={6}, action_key={7}, last_modified={8}",
                wReg.mPatientKey,
                wReg.mPatientId,
                wReg.mIssuerOfPatientId,
                wReg.mOrderKey,
                wReg.mStudyKey,
                wReg.mAccessionNumber,
                wReg.mDBAction,
                wReg.mActionKey,
                wReg.mLastNotification.ToString("o")));

            lock (mRegistrationsLock)
            {
                mRegistrations.Add(wReg);
            }

            // Queues the UI-side step (callback and disposal hook) on the main control's thread.
            // If the main control is gone, the registration stays listed with no callback.
            if (!mMainControl.IsDisposed && !mMainControl.Disposing)
            {
                mMainControl.BeginInvoke(new Action<RegistrationStruct, Action<RegistrationStruct, List<string>>>(PostRegistrationThread),
                    wReg, aCallback);
            }
        }

        /// <summary>
        /// Creates the connection on first use when the URL check passed. It then polls every 100
        /// ms, with no time limit, until the state is Connected, asking for a reconnect whenever it
        /// reads Disconnected. It is called from the register and unregister worker threads.
        /// </summary>
        private static void WaitForConnection()
        {
            if (mValidURL && mConnection == null)
                Connect();

            while (mConnection.State != ConnectionState.Connected)
            {
                if (mConnection.State == ConnectionState.Disconnected)
                    mConnection.EnsureReconnecting();

                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Runs on the UI thread, and removing before adding keeps a callback from being attached
        /// twice. If the owning control was disposed while the hub call ran, its Disposed event has
        /// already passed, so the cleanup is run here.
        /// </summary>
        private static void PostRegistrationThread(RegistrationStruct wReg, Action<RegistrationStruct, List<string>> aCallback)
        {
            if (aCallback != null)
            {
                wReg.mCallback -= aCallback;
                wReg.mCallback += aCallback;
            }

            if (wReg.mCtr != null)
            {
                if (wReg.mCtr.IsDisposed || wReg.mCtr.Disposing)
                {
                    ACtr_Disposed(wReg.mCtr, null);
                    return;
                }
                
                wReg.mCtr.Disposed -= ACtr_Disposed;
                wReg.mCtr.Disposed += ACtr_Disposed;
            }
        }

        /// <summary>
        /// Installed on ServicePointManager, so it applies to certificate checks across the
        /// process. A certificate equal to the one loaded from selfsigned.cer is accepted even with
        /// policy errors; any other needs no errors at all.
        /// </summary>
        private static bool ValidationCallBack(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            if (certificate.Equals(mCert))
                return true;

            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        private static bool mInitialized = false;
        private static bool mValidURL = false;
        private static Control mMainControl = null;
        private static string mURL = "";
        /// <summary>
        /// Completes once the reachability check started by Initialize has set mValidURL. It starts
        /// as an already finished task and stays so when the URL is empty.
        /// </summary>
        public static Task UrlCheck { get; private set; } = Task.FromResult(false);

        /// <summary>
        /// Must run before any register or unregister call, since those use mMainControl and
        /// mValidURL. mValidURL stays false until the check finishes, so Register calls made
        /// earlier return unless a valid connection already exists.
        /// </summary>
        public static void Initialize(Control aMainControl, string aURL)
        {
            mMainControl = aMainControl;
            mURL = aURL;
            mValidURL = false;

            if (!String.IsNullOrEmpty(mURL))
            {
                UrlCheck = IsUrlReachable(mURL).ContinueWith((task) =>
                {
                    mValidURL = task.Result;
                    Debug.WriteLine("URL {0} Valid? {1}", mURL, mValidURL);
                });
            }
        }

        /// <summary>
        /// Probes the hub script endpoint with a GET and a 5-second timeout. A URL ending in app
        /// and one ending in app/ both get signalr/hubs appended after exactly one slash. Only
        /// status 200 counts as reachable; any exception, such as a timeout or an unparsable URL,
        /// gives false.
        /// </summary>
        private static async Task<bool> IsUrlReachable(string url)
        {
            try
            {
                using (var client = new System.Net.Http.HttpClient())
                {
                    var builder = new StringBuilder(url);

                    if (url.EndsWith("/"))
                        builder.Append("signalr/hubs");
                    else
                        builder.Append("/signalr/hubs");

                    var uriBuilder = new UriBuilder(builder.ToString());
                    client.Timeout = new TimeSpan(0, 0, 0, 5, 0);
                    var response = await client.GetAsync(uriBuilder.Uri.AbsoluteUri);

                    return response.StatusCode == HttpStatusCode.OK;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Requests mURL itself with a 5-second timeout and returns true only for status codes 100
        /// to 399. Other codes and any exception, including the WebException that GetResponse
        /// raises for error statuses, give false.
        /// </summary>
        private static bool IsURLValid()
        {
            try
            {
                var request = WebRequest.Create(mURL) as HttpWebRequest;
                request.Timeout = 5000;

                using (var response = request.GetResponse() as HttpWebResponse)
                {
                    int nCode = (int)response.StatusCode;

                    if (nCode >= 100 && nCode < 400)
                    {
                        return true;
                    }
                    if (nCode >= 500 &&
                        nCode <= 510)
                    {
                         return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// On the first call only, it loads selfsigned.cer from the working directory if present
        /// and reads the retry limit. Every call then replaces the connection. The old one is
        /// unhooked from StateChanged before being disposed on a background task, so its shutdown
        /// does not re-enter Connection_StateChanged.
        /// </summary>
        private static void Connect()
        {
            if (!mInitialized)
            {
                string l_certFilename = "selfsigned.cer";

                if (System.IO.File.Exists(l_certFilename))
                {
                    mCert = X509Certificate.CreateFromCertFile(l_certFilename);
                    System.Net.ServicePointManager.ServerCertificateValidationCallback += ValidationCallBack;
                }

                if (!String.IsNullOrWhiteSpace(System.Configuration.ConfigurationManager.AppSettings["SignalRConnectRetryLimit"]))
                {
                    String wText = System.Configuration.ConfigurationManager.AppSettings["SignalRConnectRetryLimit"];
                    if (wText.Trim().Length > 0)
                    {
                        // set the retry limit
                        Int32.TryParse(wText, out mReconnectLimit);
                    }
                }
                mInitialized = true;
            }

            if (mConnection != null)
            {
                mConnection.StateChanged -= new Action<StateChange>(Connection_StateChanged);
                var l_conn = mConnection;
                Task.Run(() =>
                {
                    l_conn.Dispose();
                });
            }

            String l_Url = GetUrl();
            if (l_Url != null && l_Url.StartsWith("http"))
            {
                mConnection = new HubConnection(l_Url);

                if (Debugger.IsAttached)
                {
                    mConnection.TraceLevel = TraceLevels.All;
                    mConnection.TraceWriter = Console.Out;
                }
                mConnection.DeadlockErrorTimeout = TimeSpan.FromSeconds(2);
                mConnection.TransportConnectTimeout = TimeSpan.FromSeconds(2);
                // The header carries the API key fetched and cached by GetAPIKey.
                mConnection.Headers.Add("Authorization", string.Format("BearerToken {0}", GetAPIKey()));

                mHub = mConnection.CreateHubProxy("DBActionSignalRHub");
                // Server calls named Notification are routed to Notification, which moves them to
                // the UI thread.
                mHub.On<SignalRNotification>("Notification", Notification);

                mConnection.StateChanged += new Action<StateChange>(Connection_StateChanged);
                mConnection.Error += MConnection_Error;

                // Start is not awaited, so the Reconnecting call below re-sends registrations only
                // if the state already reads Connected; the later Connected state change queues
                // another pass. Reconnecting also counts this attempt in mReconnectCount.
                mConnection.Start();

                Reconnecting();
            }
        }

        private static void MConnection_Error(Exception obj)
        {
            Logger.WriteError("SignalR Exception: " + obj);
        }

        /// <summary>
        /// Runs on a SignalR thread. A Disconnected state starts a new Connect while attempts are
        /// within the limit; with the default limit 5, once the count has passed 5 the next
        /// disconnect only resets it. A Connected state clears the count and queues re-registration
        /// on the UI thread.
        /// </summary>
        private static void Connection_StateChanged(StateChange obj)
        {
            if (obj.NewState == ConnectionState.Disconnected)
            {
                if (mReconnectCount <= mReconnectLimit)
                {
                    Connect();
                }
                else
                {
                    mReconnectCount = 0;
                }
            }
            if (obj.NewState == ConnectionState.Connected)
            {
                mReconnectCount = 0;
                mMainControl.BeginInvoke(new Action(Reconnecting));
            }
        }

        /// <summary>
        /// Re-sends RegisterAction for each registration in a snapshot without waiting for the
        /// answers, so the stored mActionKey values are kept. Registrations are skipped while the
        /// state is not Connected.
        /// </summary>
        private static void Reconnecting()
        {
            mReconnectCount++;
            var l_regs = GetRegistrations();
            foreach (RegistrationStruct l_Reg in l_regs)
            {
                if (mConnection.State == ConnectionState.Connected)
                {
                    mHub.Invoke<long>("RegisterAction",
                        l_Reg.mDBAction,
                        l_Reg.mOrderKey,
                        l_Reg.mStudyKey,
                        l_Reg.mPatientId,
                        l_Reg.mIssuerOfPatientId,
                        l_Reg.mAccessionNumber);
                }
            }
        }

        private static string GetUrl()
        {
            return mURL;
        }

        private static string sAPIKey = string.Empty;

        /// <summary>
        /// The key is fetched once and cached; an empty answer is fetched again on the next call.
        /// </summary>
        private static string GetAPIKey()
        {
            if (string.IsNullOrEmpty(sAPIKey))
            {
                sAPIKey = DataStore.GetDBActionSignalRServiceAPIKey();
            }

            return sAPIKey;
        }

        public static void UnRegister(Control aCtr, String aDBAction = null)
        {
            UnRegister(aCtr, null, aDBAction);
        }

        public static void UnRegister(String aContentGuid, String aDBAction = null)
        {
            UnRegister(null, aContentGuid, aDBAction);
        }

        /// <summary>
        /// When the URL check passed, a missing or invalid connection is replaced first, and the
        /// call returns if there is still no valid connection. When it did not pass, no connection
        /// attempt is made here and the unregister thread starts regardless.
        /// </summary>
        public static void UnRegister(Control aCtr, String aContentGuid, String aDBAction)
        {
            if (mValidURL)
            {
                if (mConnection == null || !mConnection.ConnectionIsValid())
                    Connect();
            }

            if (mValidURL)
            {
                if (mConnection == null || !mConnection.ConnectionIsValid())
                    return;
            }


            Thread l_thrUnRegister = new Thread(UnRegisterThread);
            l_thrUnRegister.Start(new object[] {aCtr, aContentGuid, aDBAction});
        }

        /// <summary>
        /// Unpacks the array built by UnRegister (control, content guid, action) and runs under the
        /// same lock as the register threads.
        /// </summary>
        private static void UnRegisterThread(object obj)
        {
            try
            {
                lock (mRegisterCallOneAtATime)
                {
                    UnRegisterThreadImp(
                        (Control) ((object[]) obj)[0],
                        (string) ((object[]) obj)[1],
                        (String) ((object[]) obj)[2]);
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception l_e)
            {
                Logger.WriteError("Unexpected exception when trying to call SignlR UnRegisterThreadImp method: " + l_e);
            }
        }

        /// <summary>
        /// Selects the owner's registrations whose action equals aDBAction; a null aDBAction
        /// selects all of them except ScanDocAssociated. For example, UnRegister(control) on a
        /// control registered for PatientModified and ScanDocAssociated keeps the ScanDocAssociated
        /// one. UnRegisterAction is sent for each selected registration without waiting for the
        /// hub, and the selected ones are then removed.
        /// </summary>
        private static void UnRegisterThreadImp(Control aCtr, string aContentGuid, String aDBAction)
        {
            WaitForConnection();

            var l_todelete = new List<RegistrationStruct>();
            foreach (RegistrationStruct l_registrationStruct in GetRegistrations())
            {
                if ((aCtr != null && ReferenceEquals(l_registrationStruct.mCtr, aCtr)) ||
                    (aContentGuid != null && l_registrationStruct.mContentGuid == aContentGuid))
                {
                    if (l_registrationStruct.mDBAction.Equals(aDBAction) ||
                        (l_registrationStruct.mDBAction.Equals(ActionTypesDBAction.ScanDocAssociated.ToString()) == false && aDBAction == null))
                    {
                        l_todelete.Add(l_registrationStruct);
                        mHub.Invoke("UnRegisterAction",
                            l_registrationStruct.mDBAction,
                            l_registrationStruct.mOrderKey,
                            l_registrationStruct.mStudyKey,
                            l_registrationStruct.mPatientId,
                            l_registrationStruct.mIssuerOfPatientId,
                            l_registrationStruct.mAccessionNumber);

                        Logger.WriteVerbose(string.Format("SignalRHelper Unregistered: patient_key={0}, patient_id={1} issuer_of_patient_id={2}, order_key={3}, study_key={4}, accession_number={5}, db_action={6}, action_key={7}, last_modified={8}",
                            l_registrationStruct.mPatientKey,
                            l_registrationStruct.mPatientId,
                            l_registrationStruct.mIssuerOfPatientId,
                            l_registrationStruct.mOrderKey,
                            l_registrationStruct.mStudyKey,
                            l_registrationStruct.mAccessionNumber,
                            l_registrationStruct.mDBAction,
                            l_registrationStruct.mActionKey,
                            l_registrationStruct.mLastNotification.ToString("o")));
                    }
                }
            }

            // Removed after the loop, under the list's lock.
            lock (mRegistrationsLock)
            {
                foreach (RegistrationStruct l_Reg in l_todelete)
                {
                    mRegistrations.Remove(l_Reg);
                }
            }
        }

        /// <summary>
        /// Runs on the control's Disposed event, or from PostRegistrationThread with a null
        /// EventArgs when the control was gone before the hub call finished. The handler is
        /// unhooked first so it runs once per control.
        /// </summary>
        private static void ACtr_Disposed(object sender, EventArgs e)
        {
            ((Control)sender).Disposed -= ACtr_Disposed;

            var l_todelete = GetRegistrations();
            foreach (RegistrationStruct l_registrationStruct in l_todelete)
            {
                if (object.ReferenceEquals(l_registrationStruct.mCtr, sender))
                {
                    // A PatientModified registration that has been notified is unregistered by its
                    // action name, which sends UnRegisterAction for it.
                    if (l_registrationStruct.mBlnNotificationWasRecieved &&
                        l_registrationStruct.mDBAction.Equals(ActionTypesDBAction.PatientModified.ToString()))
                    {
                        UnRegister((Control)sender, ActionTypesDBAction.PatientModified.ToString());
                        continue;
                    }

                    // The queued unregister thread finds the registration in the list, sends
                    // UnRegisterAction and removes it; its own action is named so that a
                    // ScanDocAssociated registration goes as well.
                    if (l_registrationStruct.mBlnNotificationWasRecieved ||
                        l_registrationStruct.mDBAction.Equals(ActionTypesDBAction.PatientModified.ToString()) == false)
                    {
                        UnRegister((Control)sender, l_registrationStruct.mDBAction);
                        continue;
                    }

                    // Reached only for a PatientModified registration that has not been notified.
                    // It is dropped from the local list, with no UnRegisterAction sent to the hub.
                    lock (mRegistrationsLock)
                    {
                        mRegistrations.Remove(l_registrationStruct);
                    }
                }
            }
        }

        public delegate void DBActionNotification(SignalRNotification aNotification);

        /// <summary>
        /// Raised on the UI thread for every notification after the matching registrations are
        /// served, whether or not any matched.
        /// </summary>
        public static event DBActionNotification DBActionGlobalEvent;

        /// <summary>
        /// Always runs on the UI thread, so callbacks can touch controls. The snapshot list lets
        /// callbacks register or unregister during the loop.
        /// </summary>
        public static void Notification(SignalRNotification aNotification)
        {
            if (mMainControl.InvokeRequired)
            {
                mMainControl.BeginInvoke(new Action<SignalRNotification>(Notification), aNotification);
                return;
            }

            foreach (RegistrationStruct l_registrationStruct in GetRegistrations())
            {
                // Matches on action, patient id and issuer; order and study keys are not compared
                // here, only passed on to GetModifications. A registration with the Any action
                // matches every notification.
                if((l_registrationStruct.mDBAction.Equals(aNotification.DbAction) && 
                    l_registrationStruct.mPatientId == aNotification.PatientId &&
                    l_registrationStruct.mIssuerOfPatientId == aNotification.IssuerOfPatientId) 
                    || 
                     l_registrationStruct.mDBAction.Equals(ActionTypesDBAction.Any.ToString()))
                {
                    // With a stored key of 120 and a latest key of 125, it passes 120 and 125 to
                    // GetModifications and then stores 125. The next notification therefore starts
                    // from 125. The callback runs before the handler.
                    var l_modifications = GetModifications(
                        l_registrationStruct.mActionKey,
                        aNotification.LatestActionKey,
                        l_registrationStruct.mPatientId,
                        l_registrationStruct.mIssuerOfPatientId,
                        l_registrationStruct.mOrderKey,
                        l_registrationStruct.mStudyKey);
                    
                    l_registrationStruct.mLastNotification = DateTimeOffset.Now;
                    l_registrationStruct.mActionKey = aNotification.LatestActionKey;
                    
                    l_registrationStruct.TriggerCallback(l_modifications);
                    l_registrationStruct.TriggerHandler();
                }
            }

            if (DBActionGlobalEvent != null)
            {
                DBActionGlobalEvent(aNotification);
            }
        }

        /// <summary>
        /// Returns the non-empty strings from DataStore.GetPatientModifications in their original
        /// order; null and empty entries are dropped.
        /// </summary>
        private static List<string> GetModifications(Int64 aEarliestActionKey, Int64 aLatestActionKey, String aPatientId, String aIssuerOfPatientId, Int32 aOrderKey, Int32 aStudyKey)
        {
            List<string> l_modifications = new List<string>();
            string[] l_mod_cmds = DataStore.GetPatientModifications(aEarliestActionKey, aLatestActionKey, aPatientId, aIssuerOfPatientId, aOrderKey, aStudyKey);

            foreach (string l_mod in l_mod_cmds)
            {
                if (!String.IsNullOrEmpty(l_mod))
                {
                    l_modifications.Add(l_mod);
                }
            }
            return l_modifications;
        }
    }
}
