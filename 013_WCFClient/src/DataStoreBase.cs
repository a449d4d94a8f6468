/*
 * Lets callers run a WCF service operation by client type and operation name. Execute finds the
 * operation by reflection and takes a client from a per-type pool, or builds one with the
 * registered endpoint name and credential. It then invokes the operation and either pools the
 * client again or aborts it, depending on the error. Endpoint names, credential assigners,
 * credentials and the pool are static state keyed by client type and shared behind one lock;
 * changing credentials clears the cached user key and initials. Lookup DataSets are fetched once
 * through DataStore, converted to the service reference's typed DataSets, and used to derive the
 * signed-in user's key, initials and groups. A generator writes the static wrapper class whose
 * static constructor registers the endpoint and assigner that GetClient relies on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Security;
using System.ServiceModel;
using System.Text;

using CommonLib;
using WCFClient.ServiceReference;

namespace WCFClient
{
    /// <summary>
    /// Assigns a credential to a client of one service type before it is used.
    /// </summary>
    public interface ICredentialAssigner
    {
        /// <summary>
        /// GetClient calls only this overload, passing the type's current credential; the generated
        /// assigners return true when they changed the client's Windows credential and false when
        /// it already matched.
        /// </summary>
        bool AssignCredentials(ICommunicationObject aCommunicationObject, NetworkCredential aCredential);
        bool AssignCredentials(ICommunicationObject aCommunicationObject, string aUserName, string aPassword);
    }

    /// <summary>
    /// The data layer under the generated DataStore classes: calls service operations by name on
    /// pooled ClientBase clients (with their endpoint names and credentials), retries through
    /// CommErrorHelper, caches the lookup DataSets and holds the signed-in user.
    /// </summary>
    public class DataStoreBase
    {
        /// <summary>
        /// The credentials set per client type.
        /// </summary>
        public class OurCredential
        {
            /// <summary>
            /// Keyed by client type, so each service client can carry its own user name and
            /// password; a type with no entry gets clients without credentials.
            /// </summary>
            public Dictionary<Type, NetworkCredential> mNetworkCredential = new Dictionary<Type, NetworkCredential>();
        }

        /// <summary>
        /// Raised by Execute before any client is taken; Args is the argument array Execute
        /// received, after a null array has been replaced by one null argument.
        /// </summary>
        public class WebServiceCallEventArgs : EventArgs
        {
            public WebServiceCallEventArgs(Type aClientType, string aMethodName, object aArgs)
            {
                ClientType = aClientType;
                MethodName = aMethodName;
                Args = aArgs;
            }
            public Type ClientType { get; private set; }
            public string MethodName { get; private set; }
            public object Args { get; private set; }
        }

        /// <summary>
        /// Static, so handlers stay attached for the life of the process and are raised with a null
        /// sender.
        /// </summary>
        public static event EventHandler<WebServiceCallEventArgs> WebServiceCallStarted;

        /// <summary>
        /// When false, GetClient never reuses a pooled client and ReturnClient closes every client
        /// it is handed, so each call opens a fresh channel.
        /// </summary>
        public static bool mEnablePooling = true;

        /// <summary>
        /// Guards the three dictionaries below and the changes made to LoginCredentials in
        /// SetCredentials and ResetCredentials.
        /// </summary>
        private static object sLock = new object();
        private static Dictionary<Type, string> sEndpointStrings = new Dictionary<Type, string>();
        private static Dictionary<Type, ICredentialAssigner> sCredentialAssigners = new Dictionary<Type, ICredentialAssigner>();
        /// <summary>
        /// A stack per client type, so the most recently returned client is the first one GetClient
        /// tries to reuse.
        /// </summary>
        private static Dictionary<Type, Stack<PooledClient>> sPool = new Dictionary<Type, Stack<PooledClient>>();

        /// <summary>
        /// Pairs a pooled client with the NetworkCredential instance that was current for its type
        /// when it was pooled; GetClient compares that instance to decide reuse.
        /// </summary>
        private class PooledClient
        {
            public ICommunicationObject mClient;
            public NetworkCredential mCredential;
        }

        /// <summary>
        /// Null until the first SetCredentials call and again after ResetCredentials removes the
        /// last entry.
        /// </summary>
        public static OurCredential LoginCredentials { get; set; }

        public static OurCredential GetCredentialsExplicit()
        {
            return LoginCredentials;
        }

        /// <summary>
        /// The name is passed to the client type's constructor as its endpoint configuration name;
        /// registering the same type again replaces the earlier name.
        /// </summary>
        public static void addEndpointString(Type aClientType, string aEndpointName)
        {
            lock (sLock)
            {
                sEndpointStrings[aClientType] = aEndpointName;
            }
        }

        /// <summary>
        /// When a type has an assigner, GetClient uses it instead of setting ClientCredentials
        /// through reflection; a later registration replaces the earlier one.
        /// </summary>
        public static void addCredentialAssigner(Type aClientType, ICredentialAssigner aAssigner)
        {
            lock (sLock)
            {
                sCredentialAssigners[aClientType] = aAssigner;
            }
        }

        /// <summary>
        /// Shorthand for the StudyServiceClient type, leaving pooled clients open; they are simply
        /// not reused because their credential no longer matches.
        /// </summary>
        public static void SetCredentials(string aUserName, SecureString aPassword)
        {
            SetCredentials(typeof(StudyServiceClient), aUserName, aPassword, false);
        }

        /// <summary>
        /// Sets the credential used by new clients of the type. Pooled clients made with another
        /// credential are not reused; with aDumpConnections they are closed at once.
        /// </summary>
        public static void SetCredentials(Type aClientType, string aUserName, SecureString aPassword, bool aDumpConnections)
        {
            lock (sLock)
            {
                if (LoginCredentials == null)
                {
                    LoginCredentials = new OurCredential();
                }
                // Each call stores a new NetworkCredential instance, and pooled clients are
                // matched by reference, so even an identical user name and password makes earlier
                // pooled clients stale.
                LoginCredentials.mNetworkCredential[aClientType] = new NetworkCredential(aUserName, aPassword);
                // Clears the cached user key and initials so the next read looks the new user up
                // again.
                ResetUserData();
            }
            // Closing happens after the lock is released, because DumpConnections takes sLock
            // itself and closing may wait on the network.
            if (aDumpConnections)
            {
                DumpConnections(aClientType);
            }
        }

        public static void ResetCredentials()
        {
            ResetCredentials(typeof(StudyServiceClient), false);
        }

        public static void ResetCredentials(Type aClientType, bool aDumpConnections)
        {
            lock (sLock)
            {
                if (LoginCredentials != null)
                {
                    // Removing the last type's entry drops the whole object, so GetCredential
                    // returns null for every type afterwards.
                    LoginCredentials.mNetworkCredential.Remove(aClientType);
                    if (LoginCredentials.mNetworkCredential.Count == 0)
                    {
                        LoginCredentials = null;
                    }
                }
                ResetUserData();
            }
            if (aDumpConnections)
            {
                DumpConnections(aClientType);
            }
        }

        private static void DumpConnections(Type aClientType)
        {
            List<PooledClient> wClients;
            lock (sLock)
            {
                Stack<PooledClient> wPool;
                if (!sPool.TryGetValue(aClientType, out wPool))
                {
                    return;
                }
                // The pool is copied and emptied under the lock and the clients are closed outside
                // it, so a slow Close does not keep other threads waiting for sLock.
                wClients = wPool.ToList();
                wPool.Clear();
            }
            foreach (PooledClient wClient in wClients)
            {
                CloseClient(wClient.mClient);
            }
        }

        private static void CloseClient(ICommunicationObject aClient)
        {
            try
            {
                // Close on a faulted channel throws, so a faulted client is aborted straight away.
                if (aClient.State == CommunicationState.Faulted)
                {
                    aClient.Abort();
                }
                else
                {
                    aClient.Close();
                }
            }
            catch (Exception)
            {
                // Close can throw on timeout or communication failure; Abort then tears the
                // channel down without waiting.
                aClient.Abort();
            }
        }

        /// <summary>
        /// Not locked itself; callers inside the lock and the user-name and report-server helpers
        /// outside it both use it.
        /// </summary>
        private static NetworkCredential GetCredential(Type aClientType)
        {
            NetworkCredential wCredential = null;
            if (LoginCredentials != null)
            {
                LoginCredentials.mNetworkCredential.TryGetValue(aClientType, out wCredential);
            }
            return wCredential;
        }

        /// <summary>
        /// Takes a pooled client of the type made with the current credential, or makes a new one
        /// from the registered endpoint name and gives it the credential.
        /// </summary>
        protected static ICommunicationObject GetClient(Type aClientType)
        {
            NetworkCredential wCredential;
            List<PooledClient> wStale = new List<PooledClient>();
            ICommunicationObject wClient = null;
            string wEndpoint;
            ICredentialAssigner wAssigner;
            lock (sLock)
            {
                // The credential is read under the lock together with the pool, so a client is
                // only reused if it was pooled under the very same NetworkCredential instance.
                wCredential = GetCredential(aClientType);
                Stack<PooledClient> wPool;
                if (mEnablePooling && sPool.TryGetValue(aClientType, out wPool))
                {
                    while (wPool.Count > 0 && wClient == null)
                    {
                        PooledClient wPooled = wPool.Pop();
                        // Reference equality: for example after SetCredentials the old instance
                        // differs, so every client pooled before is moved to wStale and closed
                        // below.
                        if (wPooled.mCredential == wCredential && wPooled.mClient.State != CommunicationState.Faulted && wPooled.mClient.State != CommunicationState.Closed)
                        {
                            wClient = wPooled.mClient;
                        }
                        else
                        {
                            // Stale clients are collected rather than closed here, so no Close
                            // runs while sLock is held.
                            wStale.Add(wPooled);
                        }
                    }
                }
                sEndpointStrings.TryGetValue(aClientType, out wEndpoint);
                sCredentialAssigners.TryGetValue(aClientType, out wAssigner);
            }
            foreach (PooledClient wPooled in wStale)
            {
                CloseClient(wPooled.mClient);
            }
            if (wClient != null)
            {
                return wClient;
            }

            // With a registered name the constructor taking the endpoint configuration name is
            // used; otherwise the parameterless constructor.
            if (wEndpoint != null)
            {
                wClient = (ICommunicationObject)Activator.CreateInstance(aClientType, wEndpoint);
            }
            else
            {
                wClient = (ICommunicationObject)Activator.CreateInstance(aClientType);
            }
            if (wCredential != null)
            {
                // The registered assigner wins; the reflection branch needs a public
                // ClientCredentials property on the client type and sets both the Windows and the
                // user-name credential from the same NetworkCredential.
                if (wAssigner != null)
                {
                    wAssigner.AssignCredentials(wClient, wCredential);
                }
                else
                {
                    System.ServiceModel.Description.ClientCredentials wClientCredentials = (System.ServiceModel.Description.ClientCredentials)aClientType.GetProperty("ClientCredentials").GetValue(wClient, null);
                    wClientCredentials.Windows.ClientCredential = wCredential;
                    wClientCredentials.UserName.UserName = wCredential.UserName;
                    wClientCredentials.UserName.Password = wCredential.Password;
                }
            }
            return wClient;
        }

        private static void ReturnClient(Type aClientType, ICommunicationObject aClient)
        {
            // Only an Opened client goes back to the pool; one still Created, Faulted or Closed,
            // or any client while pooling is off, is closed instead.
            if (!mEnablePooling || aClient.State != CommunicationState.Opened)
            {
                CloseClient(aClient);
                return;
            }
            lock (sLock)
            {
                Stack<PooledClient> wPool;
                if (!sPool.TryGetValue(aClientType, out wPool))
                {
                    wPool = new Stack<PooledClient>();
                    sPool[aClientType] = wPool;
                }
                // The entry is tagged with the type's credential as it stands now, which GetClient
                // later compares by reference.
                wPool.Push(new PooledClient() { mClient = aClient, mCredential = GetCredential(aClientType) });
            }
        }

        /// <summary>
        /// Used by Execute to tell CommErrorHelper whether no pooled client of the type is waiting.
        /// </summary>
        private static bool IsConnectionPoolEmpty(Type aClientType)
        {
            lock (sLock)
            {
                Stack<PooledClient> wPool;
                return !sPool.TryGetValue(aClientType, out wPool) || wPool.Count == 0;
            }
        }

        /// <summary>
        /// Calls the operation of that name on a client of the type with the arguments and returns
        /// its result. Communication errors are retried as CommErrorHelper decides; a fault from
        /// the service is thrown to the caller.
        /// </summary>
        public static object Execute(Type aClientType, string aMethodName, params object[] args)
        {
            // A call like Execute(t, "Op", null) binds null as the params array itself; replacing
            // it with one null element lets it match a one-parameter operation.
            if (args == null)
            {
                args = new object[] { null };
            }
            // Found before the event is raised, so an unknown operation throws
            // MissingMethodException without notifying handlers or touching the pool.
            MethodInfo wMethod = FindOperation(aClientType, aMethodName, args);

            // Copied to a local so a handler removed on another thread between the check and the
            // call cannot leave a null delegate.
            EventHandler<WebServiceCallEventArgs> wStarted = WebServiceCallStarted;
            if (wStarted != null)
            {
                wStarted(null, new WebServiceCallEventArgs(aClientType, aMethodName, args));
            }
            // Called before any client is taken; the second argument is true only when pooling is
            // on and no pooled client of the type exists.
            CommErrorHelper.RaiseExceptionIfServiceUnreachableAndLowPriority(aMethodName, mEnablePooling && IsConnectionPoolEmpty(aClientType));

            // Counts failed attempts; the value before each increment is handed to ShouldRetry, so
            // the first failure passes 0.
            int wRetriedCount = 0;
            while (true)
            {
                ICommunicationObject wClient = GetClient(aClientType);
                try
                {
                    object wResult = wMethod.Invoke(wClient, args);
                    ReturnClient(aClientType, wClient);
                    return wResult;
                }
                catch (TargetInvocationException ex)
                {
                    Exception wError = ex.InnerException;
                    // A service fault arrives over a channel that is still usable, so that client
                    // is pooled again; any other error aborts the client so it is never reused.
                    if (wError is FaultException)
                    {
                        ReturnClient(aClientType, wClient);
                    }
                    else
                    {
                        wClient.Abort();
                    }
                    // FaultException derives from CommunicationException, so it is excluded first;
                    // only other communication errors, or those CommErrorHelper calls retryable,
                    // are recorded and may be retried with a fresh client.
                    if (!(wError is FaultException) && (wError is CommunicationException || CommErrorHelper.IsRetryableException(wError)))
                    {
                        CommErrorHelper.LastCommError = wError;
                        if (CommErrorHelper.ShouldRetry(wRetriedCount++))
                        {
                            continue;
                        }
                    }
                    // Rethrows the inner exception with its original stack trace, so callers see
                    // the service or channel error rather than the reflection wrapper; the bare
                    // throw after it is not reached.
                    ExceptionDispatchInfo.Capture(wError).Throw();
                    throw;
                }
            }
        }

        /// <summary>
        /// Matches by name and parameter count only; argument types are not compared, so of two
        /// overloads with the same count the first one GetMethods lists is used.
        /// </summary>
        private static MethodInfo FindOperation(Type aClientType, string aMethodName, object[] args)
        {
            foreach (MethodInfo wMethod in aClientType.GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                if (wMethod.Name == aMethodName && wMethod.GetParameters().Length == args.Length)
                {
                    return wMethod;
                }
            }
            throw new MissingMethodException(aClientType.FullName, aMethodName);
        }

        #region Lookup DataSets

        /// <summary>
        /// Keyed by DataSet name; the generic accessors use typeof(T).Name, so they share entries
        /// with the string accessors when the string equals the class name.
        /// </summary>
        private static Dictionary<string, DataSet> sLookupDataSets = new Dictionary<string, DataSet>();

        public static T GetLookupDataSet<T>() where T : DataSet
        {
            return (T)GetLookupDataSetImp(typeof(T).Name, false);
        }

        public static T GetLookupDataSet<T>(bool aForceTripToServer) where T : DataSet
        {
            return (T)GetLookupDataSetImp(typeof(T).Name, aForceTripToServer);
        }

        public static DataContainer GetLookupDataSet(string aDataSetName)
        {
            return GetLookupDataSet(aDataSetName, false);
        }

        public static DataContainer GetLookupDataSet(string aDataSetName, bool aForceTripToServer)
        {
            return new DataContainer() { Data = GetLookupDataSetImp(aDataSetName, aForceTripToServer) };
        }

        /// <summary>
        /// Fetches the lookup DataSet from the server once and hands out the cached instance on
        /// later calls, unless a trip to the server is forced.
        /// </summary>
        private static DataSet GetLookupDataSetImp(string aDataSetName, bool aForceTripToServer)
        {
            // The lock is released before the server call, so two threads missing at once both
            // fetch and the later store replaces the earlier one.
            lock (sLookupDataSets)
            {
                DataSet wCached;
                if (!aForceTripToServer && sLookupDataSets.TryGetValue(aDataSetName, out wCached))
                {
                    return wCached;
                }
            }
            // A forced trip stores a new instance; callers that already hold the old one keep it
            // unchanged.
            DataSet wTyped = ToTypedDataSet(DataStore.GetLookupData(aDataSetName));
            lock (sLookupDataSets)
            {
                sLookupDataSets[aDataSetName] = wTyped;
            }
            return wTyped;
        }

        public static System.DateTimeOffset GetLookupDataSetLastUpdated(string aDataSetName)
        {
            return DataStore.GetLookupDataLastUpdated(aDataSetName).ToSystemDateTimeOffset();
        }

        /// <summary>
        /// Reads a DataSet received from the service into the typed DataSet of its name, when
        /// there is one.
        /// </summary>
        public static DataSet ToTypedDataSet(DataSet aData)
        {
            if (aData == null)
            {
                return null;
            }
            // The typed class is looked up by the received DataSetName, for example a DataSet
            // named Personnel maps to WCFClient.ServiceReference.Personnel.
            Type wType = typeof(DataStoreBase).Assembly.GetType("WCFClient.ServiceReference." + aData.DataSetName);
            // The received DataSet is returned as it is when no such class exists, when the type
            // is not a DataSet, or when it already is that typed class.
            if (wType == null || !typeof(DataSet).IsAssignableFrom(wType) || wType.IsInstanceOfType(aData))
            {
                return aData;
            }
            DataSet wTyped = (DataSet)Activator.CreateInstance(wType);
            // preserveChanges false takes the incoming values, and MissingSchemaAction.Ignore
            // drops tables and columns the typed schema does not define.
            wTyped.Merge(aData, false, MissingSchemaAction.Ignore);
            // Marks the merged rows Unchanged, so they do not show up as added rows in a later
            // GetChanges.
            wTyped.AcceptChanges();
            return wTyped;
        }

        #endregion

        #region Signed-in user

        /// <summary>
        /// Lazily filled by UserKey and UserInitials and set back to null by ResetUserData whenever
        /// credentials change.
        /// </summary>
        private static int? sUserKey;
        private static string sUserInitials;

        private static void ResetUserData()
        {
            sUserKey = null;
            sUserInitials = null;
        }

        /// <summary>
        /// The signed-in user's name as given at sign-in (it may carry a domain), else the
        /// Windows user.
        /// </summary>
        public static string UserName
        {
            get
            {
                NetworkCredential wCredential = GetCredential(typeof(StudyServiceClient));
                if (wCredential != null && !string.IsNullOrEmpty(wCredential.UserName))
                {
                    return string.IsNullOrEmpty(wCredential.Domain) ? wCredential.UserName : wCredential.Domain + "\\" + wCredential.UserName;
                }
                return Environment.UserName;
            }
        }

        /// <summary>
        /// The user name without its domain.
        /// </summary>
        public static string UserNameToDisplay
        {
            get
            {
                string wName = UserName;
                return wName.Substring(wName.LastIndexOf('\\') + 1);
            }
        }

        private static Personnel.l_userRow GetUserRow()
        {
            Personnel wPersonnel = GetLookupDataSet<Personnel>();
            wPersonnel.InitPersonnelLookupByUserID(UserNameToDisplay);
            // The row is matched on user_id ignoring case, and null is returned when the lookup
            // has no such user.
            return wPersonnel.l_user.FirstOrDefault(x => string.Equals(x.user_id, UserNameToDisplay, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The signed-in user's key in the personnel lookup, 0 when the user is unknown there.
        /// </summary>
        public static int UserKey
        {
            get
            {
                if (sUserKey == null)
                {
                    Personnel.l_userRow wUser = GetUserRow();
                    // An unknown user is stored as 0, and that 0 stays cached until ResetUserData
                    // runs.
                    sUserKey = wUser == null ? 0 : wUser.user_key;
                }
                return sUserKey.Value;
            }
        }

        public static string UserInitials
        {
            get
            {
                if (sUserInitials == null)
                {
                    Personnel.l_userRow wUser = GetUserRow();
                    Personnel.l_personRow wPerson = wUser == null || wUser.Isperson_keyNull() ? null : wUser.l_personRow;
                    // With a person row the initials are the first letters of first and last name,
                    // for example Alex Kim gives AK, and a null part adds nothing; without one the
                    // first two characters of the display name are used, or fewer if it is
                    // shorter.
                    sUserInitials = wPerson == null ? UserNameToDisplay.Substring(0, Math.Min(2, UserNameToDisplay.Length))
                        : (wPerson.Isfirst_nameNull() ? "" : wPerson.first_name.Substring(0, Math.Min(1, wPerson.first_name.Length)))
                            + (wPerson.Islast_nameNull() ? "" : wPerson.last_name.Substring(0, Math.Min(1, wPerson.last_name.Length)));
                }
                return sUserInitials;
            }
        }

        /// <summary>
        /// The user settings lookup; CommonLib's Config reads and writes a user's rows in it by
        /// user key.
        /// </summary>
        public static UserConfig.l_user_configDataTable UserConfig
        {
            get { return GetLookupDataSet<UserConfig>().l_user_config; }
        }

        /// <summary>
        /// The schedule groups the signed-in user belongs to.
        /// </summary>
        public static List<int> UserScheduleGroupKeys
        {
            get
            {
                // Read once into a local so the query does not call the property for every row.
                int wUserKey = UserKey;
                return GetLookupDataSet<ScheduleGroup>().l_schedule_group_x_user.Where(x => x.user_key == wUserKey).Select(x => x.schedule_group_key).ToList();
            }
        }

        /// <summary>
        /// The report server's credentials: the configured ones when given, else the signed-in
        /// user's.
        /// </summary>
        public static ICredentials GetReportServerCredentials(string aUserName, string aPassword)
        {
            if (!string.IsNullOrEmpty(aUserName))
            {
                int wSlash = aUserName.IndexOf('\\');
                return wSlash < 0 ? new NetworkCredential(aUserName, aPassword) : new NetworkCredential(aUserName.Substring(wSlash + 1), aPassword, aUserName.Substring(0, wSlash));
            }
            // Without a configured name the StudyServiceClient credential is used, and when none
            // is set the process's default network credentials.
            return GetCredential(typeof(StudyServiceClient)) ?? CredentialCache.DefaultNetworkCredentials;
        }

        #endregion

        #region Study containers

        /// <summary>
        /// A copy of the DTO that shares no arrays with it, so a cached copy cannot be changed
        /// through the one handed out.
        /// </summary>
        public static StudyContainerDTO MakeByteLevelCopyForCaching(StudyContainerDTO aDTO)
        {
            if (aDTO == null)
            {
                return null;
            }
            // Clone on an array copies only its top level; the strings are immutable, and each
            // byte array is cloned separately so no buffer is shared.
            return new StudyContainerDTO()
            {
                DataSetNames = aDTO.DataSetNames == null ? null : (string[])aDTO.DataSetNames.Clone(),
                DataSetBytes = aDTO.DataSetBytes == null ? null : aDTO.DataSetBytes.Select(x => x == null ? null : (byte[])x.Clone()).ToArray()
            };
        }

        public static StudyContainer ConvertToStudyContainer(StudyContainerDTO aDTO)
        {
            if (aDTO == null)
            {
                return null;
            }
            List<DataSet> wDataSets = new List<DataSet>();
            // DataSetNames and DataSetBytes are parallel arrays; the bytes at index i hold the XML
            // for the DataSet named at the same index.
            for (int i = 0; i < aDTO.DataSetNames.Length; i++)
            {
                DataSet wData = new DataSet(aDTO.DataSetNames[i]);
                using (MemoryStream wStream = new MemoryStream(aDTO.DataSetBytes[i]))
                {
                    // ReadSchema takes the inline schema from the XML, so the plain DataSet gets
                    // its tables and columns before ToTypedDataSet merges it into the typed class.
                    wData.ReadXml(wStream, XmlReadMode.ReadSchema);
                }
                wDataSets.Add(ToTypedDataSet(wData));
            }
            return StudyContainer.FromArray(wDataSets.ToArray());
        }

        /// <summary>
        /// Saves a configuration file that holds patient data straight to the server; such files
        /// are read back from the server each time (GetConfigFile), never from a local copy.
        /// </summary>
        public static void UpdateConfigFileWithPatientData(ConfigFile aConfigFile)
        {
            DataStore.UpdateConfigFile(aConfigFile);
        }

        #endregion

        #region Code generation

        /// <summary>
        /// Writes a static wrapper class deriving from DataStoreBase with one method per service
        /// operation of the client type, each calling Execute with the operation's name, plus the
        /// endpoint and credential registration for that client.
        /// </summary>
        public static void GenerateCodeForPrimaryDataStore(string aPath, string aNamespace, string aClassName, Type aClientType, string aExtraUsing)
        {
            // The client type must derive from ClientBase of the contract interface; its single
            // generic argument is taken as the contract.
            Type wContract = aClientType.BaseType.GetGenericArguments()[0];
            string wClient = aClientType.Name;
            // StudyServiceClient, for example, gives StudyServiceCredentialAssigner; a name
            // without the Client suffix keeps it whole.
            string wAssigner = (wClient.EndsWith("Client") ? wClient.Substring(0, wClient.Length - "Client".Length) : wClient) + "CredentialAssigner";

            // Keeps non-accessor public methods that match a contract operation by name or by its
            // Async pair and drops the Async variants; sorting by name then parameter count keeps
            // the output stable between runs.
            List<MethodInfo> wMethods = aClientType.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Where(x => !x.IsSpecialName && wContract.GetMethods().Any(y => y.Name == x.Name || y.Name == x.Name + "Async" || x.Name == y.Name + "Async") && !x.Name.EndsWith("Async"))
                .OrderBy(x => x.Name, StringComparer.Ordinal).ThenBy(x => x.GetParameters().Length).ToList();

            StringBuilder wCode = new StringBuilder();
            wCode.AppendLine("using System;");
            wCode.AppendLine("using System.ServiceModel;");
            wCode.AppendLine("using WCFClient;");
            wCode.AppendLine("using System.Net;");
            wCode.AppendLine();
            wCode.AppendLine("using CommonLib;");
            wCode.AppendLine(aExtraUsing);
            wCode.AppendLine();
            wCode.AppendLine("namespace " + aNamespace);
            wCode.AppendLine("{");
            wCode.AppendLine("\tpublic class " + aClassName + " : DataStoreBase");
            wCode.AppendLine("\t{");
            foreach (MethodInfo wMethod in wMethods)
            {
                ParameterInfo[] wParams = wMethod.GetParameters();
                string wReturn = TypeName(wMethod.ReturnType, aNamespace);
                wCode.AppendLine("\t\tpublic static " + wReturn + " " + wMethod.Name + "(" + string.Join(", ", wParams.Select(x => TypeName(x.ParameterType, aNamespace) + " " + x.Name)) + ")");
                wCode.AppendLine("\t\t{");
                // A lone argument of a reference-type array would be taken as Execute's params array
                // itself, so it is passed as one object.
                bool wLoneArray = wParams.Length == 1 && wParams[0].ParameterType.IsArray && !wParams[0].ParameterType.GetElementType().IsValueType;
                // For a single string[] parameter p this writes Execute(typeof(X), "Op",
                // (object)p); value-type arrays such as byte[] cannot convert to object[] and need
                // no cast.
                string wCall = "Execute(typeof(" + wClient + "), \"" + wMethod.Name + "\"" + string.Concat(wParams.Select(x => ", " + (wLoneArray ? "(object)" : "") + x.Name)) + ")";
                if (wMethod.ReturnType == typeof(void))
                {
                    wCode.AppendLine("\t\t\t" + wCall + ";");
                }
                else
                {
                    // Execute returns object, so the wrapper casts the result back to the
                    // operation's return type.
                    wCode.AppendLine("\t\t\treturn (" + wReturn + ")" + wCall + ";");
                }
                wCode.AppendLine("\t\t}");
            }
            // The generated static constructor runs before the wrapper's first use, so the
            // endpoint name and assigner are registered before any Execute call through it.
            wCode.AppendLine("\t\tstatic " + aClassName + "()");
            wCode.AppendLine("\t\t{");
            wCode.AppendLine("\t\t\taddCredentialAssigner(typeof(" + wClient + "), new " + wAssigner + "());");
            // The endpoint name is built from the contract name, for example
            // NetTcpBinding_IStudyService, and must exist in the client configuration.
            wCode.AppendLine("\t\t\taddEndpointString(typeof(" + wClient + "), \"NetTcpBinding_" + wContract.Name + "\");");
            wCode.AppendLine("\t\t}");
            wCode.AppendLine("\t\tpublic new static void ResetCredentials()");
            wCode.AppendLine("\t\t{");
            wCode.AppendLine("\t\t\tDataStoreBase.ResetCredentials(typeof(" + wClient + "), false);");
            wCode.AppendLine("\t\t}");
            // Turns pooling off first, so clients still in use are closed when returned, then
            // removes the credential and closes all pooled clients of the type.
            wCode.AppendLine("\t\tpublic static void DumpConectionsDueToApplicationExit()");
            wCode.AppendLine("\t\t{");
            wCode.AppendLine("\t\t\tif (mEnablePooling)");
            wCode.AppendLine("\t\t\t{");
            wCode.AppendLine("\t\t\t\tmEnablePooling = false;");
            wCode.AppendLine("\t\t\t\tDataStoreBase.ResetCredentials(typeof(" + wClient + "), true);");
            wCode.AppendLine("\t\t\t}");
            wCode.AppendLine("\t\t}");
            wCode.AppendLine("\t\tpublic new static void SetCredentials(string aUserName, System.Security.SecureString aPassword)");
            wCode.AppendLine("\t\t{");
            wCode.AppendLine("\t\t\tDataStoreBase.SetCredentials(typeof(" + wClient + "), aUserName, aPassword, false);");
            wCode.AppendLine("\t\t}");
            wCode.AppendLine("\t\tpublic class " + wAssigner + " : ICredentialAssigner");
            wCode.AppendLine("\t\t{");
            wCode.AppendLine("\t\t\tpublic bool AssignCredentials(ICommunicationObject aCommunicationObject, System.Net.NetworkCredential aCredential)");
            wCode.AppendLine("\t\t\t{");
            wCode.AppendLine("\t\t\t\tif (aCommunicationObject is ClientBase<" + wContract.Name + ">)");
            wCode.AppendLine("\t\t\t\t{");
            wCode.AppendLine("\t\t\t\t\tClientBase<" + wContract.Name + "> client = aCommunicationObject as ClientBase<" + wContract.Name + ">;");
            // The Windows credential is rewritten only when user name or password differ, compared
            // with IsEqual on the SecureStrings; any other client type throws.
            wCode.AppendLine("\t\t\t\t\tif (client.ClientCredentials.Windows.ClientCredential.UserName != aCredential.UserName");
            wCode.AppendLine("\t\t\t\t\t\t|| !client.ClientCredentials.Windows.ClientCredential.SecurePassword.IsEqual(aCredential.SecurePassword))");
            wCode.AppendLine("\t\t\t\t\t{");
            wCode.AppendLine("\t\t\t\t\t\tclient.ClientCredentials.Windows.ClientCredential.UserName = aCredential.UserName;");
            wCode.AppendLine("\t\t\t\t\t\tclient.ClientCredentials.Windows.ClientCredential.Domain = aCredential.Domain;");
            wCode.AppendLine("\t\t\t\t\t\tclient.ClientCredentials.Windows.ClientCredential.SecurePassword = aCredential.SecurePassword;");
            wCode.AppendLine("\t\t\t\t\t\treturn true;");
            wCode.AppendLine("\t\t\t\t\t}");
            wCode.AppendLine("\t\t\t\t}");
            wCode.AppendLine("\t\t\t\telse");
            wCode.AppendLine("\t\t\t\t{");
            wCode.AppendLine("\t\t\t\t\tthrow new ArgumentException(\"Unknown client type\");");
            wCode.AppendLine("\t\t\t\t}");
            wCode.AppendLine("\t\t\t\treturn false;");
            wCode.AppendLine("\t\t\t}");
            wCode.AppendLine();
            wCode.AppendLine("\t\t\tpublic bool AssignCredentials(ICommunicationObject aCommunicationObject, string aUserName, string aPassword)");
            wCode.AppendLine("\t\t\t{");
            wCode.AppendLine("\t\t\t\tif (aCommunicationObject is ClientBase<" + wContract.Name + ">)");
            wCode.AppendLine("\t\t\t\t{");
            wCode.AppendLine("\t\t\t\t\tClientBase<" + wContract.Name + "> client = aCommunicationObject as ClientBase<" + wContract.Name + ">;");
            // This overload fills the user-name credential only while none is set and never
            // overwrites an existing one.
            wCode.AppendLine("\t\t\t\t\tif (client.ClientCredentials.UserName.UserName == string.Empty || client.ClientCredentials.UserName.UserName == null)");
            wCode.AppendLine("\t\t\t\t\t{");
            wCode.AppendLine("\t\t\t\t\t\tclient.ClientCredentials.UserName.UserName = aUserName;");
            wCode.AppendLine("\t\t\t\t\t\tclient.ClientCredentials.UserName.Password = aPassword;");
            wCode.AppendLine("\t\t\t\t\t\treturn true;");
            wCode.AppendLine("\t\t\t\t\t}");
            wCode.AppendLine("\t\t\t\t}");
            wCode.AppendLine("\t\t\t\treturn false;");
            wCode.AppendLine("\t\t\t}");
            wCode.AppendLine("\t\t}");
            wCode.AppendLine("\t}");
            wCode.AppendLine("}");

            // Backslashes in the path become the platform separator, so a Windows-style path also
            // works elsewhere.
            File.WriteAllText(aPath.Replace('\\', Path.DirectorySeparatorChar), wCode.ToString());
        }

        /// <summary>
        /// Types not listed here, such as uint or sbyte, are written with their full names like
        /// System.UInt32.
        /// </summary>
        private static readonly Dictionary<Type, string> sTypeKeywords = new Dictionary<Type, string>()
        {
            { typeof(void), "void" }, { typeof(bool), "bool" }, { typeof(byte), "byte" }, { typeof(short), "short" },
            { typeof(int), "int" }, { typeof(long), "long" }, { typeof(decimal), "decimal" }, { typeof(double), "double" },
            { typeof(float), "float" }, { typeof(string), "string" }, { typeof(object), "object" }, { typeof(char), "char" },
        };

        /// <summary>
        /// The type's name as the wrapper writes it: a keyword, else relative to the wrapper's
        /// namespace, else in full.
        /// </summary>
        private static string TypeName(Type aType, string aNamespace)
        {
            string wKeyword;
            if (sTypeKeywords.TryGetValue(aType, out wKeyword))
            {
                return wKeyword;
            }
            if (aType.IsArray)
            {
                return TypeName(aType.GetElementType(), aNamespace) + "[]";
            }
            if (aType.IsGenericType)
            {
                // The arity suffix is cut from the definition's full name, so List of int becomes
                // System.Collections.Generic.List<int>; the generic type itself is always written
                // in full.
                string wName = aType.GetGenericTypeDefinition().FullName;
                wName = wName.Substring(0, wName.IndexOf('`'));
                return wName + "<" + string.Join(", ", aType.GetGenericArguments().Select(x => TypeName(x, aNamespace))) + ">";
            }
            // Nested types use a plus sign in FullName, which C# source writes as a dot.
            string wFullName = aType.FullName.Replace('+', '.');
            if (aType.Namespace == aNamespace)
            {
                return wFullName.Substring(aNamespace.Length + 1);
            }
            // A type in a sub-namespace is written relative to the wrapper's namespace: with
            // namespace A, type A.B.C is written B.C.
            if (aType.Namespace != null && aType.Namespace.StartsWith(aNamespace + "."))
            {
                return wFullName.Substring(aNamespace.Length + 1);
            }
            return wFullName;
        }

        #endregion
    }
}
