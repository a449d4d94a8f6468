// Stand-in for the SignalR 2 (ASP.NET SignalR) server that hosts DBActionSignalRHub: an
// HttpListener on 127.0.0.1 speaking the server side of the long-polling transport that the
// Microsoft.AspNet.SignalR.Client 2.x hub client uses (negotiate, connect, start, poll, send,
// abort, ping). The hub keeps each connection's registrations (RegisterAction/UnRegisterAction)
// and Notify pushes a Notification to the connections whose registrations match; the
// application server calls Notify through "notify?db_action=…&patient_id=…&issuer_of_patient_id=…
// &order_key=…&study_key=…&accession_number=…&action_key=…". Registrations and pushes are
// written to the console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SignalRHub
{
    public static class Hub
    {
        public const string HubName = "DBActionSignalRHub";

        /// <summary>
        /// One registration as RegisterAction received it.
        /// </summary>
        public class Registration
        {
            public long mId;
            public string mDbAction;
            public int mOrderKey;
            public int mStudyKey;
            public string mPatientId;
            public string mIssuerOfPatientId;
            public string mAccessionNumber;
        }

        private class Connection
        {
            public string mId;
            public long mMessageId;
            public bool mAborted;
            public readonly List<JToken> mPending = new List<JToken>();
            public readonly List<Registration> mRegistrations = new List<Registration>();
        }

        private static readonly object mLock = new object();
        private static readonly Dictionary<string, Connection> mConnections = new Dictionary<string, Connection>();
        private static HttpListener mListener;
        private static string mApiKey;
        private static long mLastRegistrationId;

        /// <summary>How long a poll is held open when nothing is pending.</summary>
        public static TimeSpan PollTimeout = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Listens on aUrl (a 127.0.0.1 address ending in '/'). With an API key, requests must
        /// carry the header "Authorization: BearerToken &lt;key&gt;".
        /// </summary>
        public static void Start(string aUrl, string aApiKey = null)
        {
            mApiKey = aApiKey;
            mListener = new HttpListener();
            mListener.Prefixes.Add(aUrl.EndsWith("/") ? aUrl : aUrl + "/");
            mListener.Start();
            Thread wThread = new Thread(Listen) { IsBackground = true, Name = "SignalRHub" };
            wThread.Start(mListener);
        }

        public static void Stop()
        {
            HttpListener wListener = mListener;
            mListener = null;
            lock (mLock)
            {
                foreach (Connection wConnection in mConnections.Values)
                {
                    wConnection.mAborted = true;
                }
                mConnections.Clear();
                Monitor.PulseAll(mLock);
            }
            if (wListener != null)
            {
                wListener.Close();
            }
        }

        /// <summary>
        /// The registrations of all open connections.
        /// </summary>
        public static List<Registration> Registrations
        {
            get
            {
                lock (mLock)
                {
                    return mConnections.Values.SelectMany(x => x.mRegistrations).ToList();
                }
            }
        }

        /// <summary>
        /// Pushes a Notification to every connection holding a registration for the action and
        /// patient (or for the action "Any"); returns how many connections it went to.
        /// </summary>
        public static int Notify(string aDbAction, string aPatientId, string aIssuerOfPatientId, int aOrderKey, int aStudyKey, string aAccessionNumber, long aLatestActionKey, List<string> aMainActions = null)
        {
            JObject wNotification = new JObject(
                new JProperty("DbAction", aDbAction),
                new JProperty("PatientId", aPatientId),
                new JProperty("IssuerOfPatientId", aIssuerOfPatientId),
                new JProperty("AccessionNumber", aAccessionNumber),
                new JProperty("MainActions", new JArray((aMainActions ?? new List<string>()).ToArray())),
                new JProperty("LatestActionKey", aLatestActionKey),
                new JProperty("OrderKey", aOrderKey),
                new JProperty("StudyKey", aStudyKey));
            JObject wInvocation = new JObject(
                new JProperty("H", HubName),
                new JProperty("M", "Notification"),
                new JProperty("A", new JArray(wNotification)));

            int wCount = 0;
            lock (mLock)
            {
                foreach (Connection wConnection in mConnections.Values)
                {
                    if (wConnection.mRegistrations.Any(x => x.mDbAction == "Any" ||
                        (x.mDbAction == aDbAction && x.mPatientId == aPatientId && x.mIssuerOfPatientId == aIssuerOfPatientId)))
                    {
                        wConnection.mPending.Add(wInvocation);
                        wCount++;
                    }
                }
                Monitor.PulseAll(mLock);
            }
            Console.WriteLine("Notify({0}, {1}/{2}, acc {3}, key {4}) went to {5} connection(s)", aDbAction, aPatientId, aIssuerOfPatientId, aAccessionNumber, aLatestActionKey, wCount);
            return wCount;
        }

        private static void Listen(object aListener)
        {
            HttpListener wListener = (HttpListener)aListener;
            while (wListener.IsListening)
            {
                HttpListenerContext wContext;
                try
                {
                    wContext = wListener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(x => Handle((HttpListenerContext)x), wContext);
            }
        }

        private static void Handle(HttpListenerContext aContext)
        {
            try
            {
                string wPath = aContext.Request.Url.AbsolutePath.TrimEnd('/');
                string wAction = wPath.Substring(wPath.LastIndexOf('/') + 1).ToLowerInvariant();

                if (wAction == "hubs")
                {
                    // The SignalR server generates a JavaScript proxy for every hub at this path;
                    // this stub returns only a one-line comment naming the hub, with no proxy. It
                    // answers before the API-key check, so this path needs no Authorization
                    // header.
                    Reply(aContext, 200, "application/javascript", "// " + HubName);
                    return;
                }
                if (mApiKey != null && aContext.Request.Headers["Authorization"] != "BearerToken " + mApiKey)
                {
                    Reply(aContext, 401, "text/plain", "Unauthorized");
                    return;
                }

                string wTransport = aContext.Request.QueryString["transport"];
                switch (wAction)
                {
                    case "negotiate":
                        Reply(aContext, Negotiate(aContext.Request.QueryString["clientProtocol"]));
                        return;
                    case "ping":
                        Reply(aContext, new JObject(new JProperty("Response", "pong")));
                        return;
                    case "notify":
                        System.Collections.Specialized.NameValueCollection wQuery = aContext.Request.QueryString;
                        int wCount = Notify(wQuery["db_action"], wQuery["patient_id"], wQuery["issuer_of_patient_id"], int.Parse(wQuery["order_key"]), int.Parse(wQuery["study_key"]), wQuery["accession_number"], long.Parse(wQuery["action_key"]));
                        Reply(aContext, 200, "text/plain", wCount.ToString());
                        return;
                }

                Connection wConnection;
                lock (mLock)
                {
                    mConnections.TryGetValue(aContext.Request.QueryString["connectionToken"] ?? "", out wConnection);
                }
                if (wConnection == null)
                {
                    Reply(aContext, 400, "text/plain", "Unknown connection");
                    return;
                }
                if (wTransport != "longPolling")
                {
                    // Only long polling is served; the client's auto transport falls back to it.
                    Reply(aContext, 400, "text/plain", "Transport not supported");
                    return;
                }

                switch (wAction)
                {
                    case "connect":
                        Reply(aContext, new JObject(new JProperty("C", NextMessageId(wConnection)), new JProperty("S", 1), new JProperty("M", new JArray())));
                        return;
                    case "start":
                        Reply(aContext, new JObject(new JProperty("Response", "started")));
                        return;
                    case "poll":
                    case "reconnect":
                        Reply(aContext, Poll(wConnection));
                        return;
                    case "send":
                        Reply(aContext, Send(wConnection, ReadData(aContext.Request)));
                        return;
                    case "abort":
                        Abort(wConnection);
                        Reply(aContext, 200, "text/plain", "");
                        return;
                }
                Reply(aContext, 404, "text/plain", "Not found");
            }
            catch (Exception l_e)
            {
                Console.Error.WriteLine("SignalRHub: " + l_e);
                try
                {
                    Reply(aContext, 500, "text/plain", l_e.Message);
                }
                catch (Exception)
                {
                }
            }
        }

        private static JObject Negotiate(string aClientProtocol)
        {
            Connection wConnection = new Connection { mId = Guid.NewGuid().ToString() };
            lock (mLock)
            {
                mConnections[wConnection.mId] = wConnection;
            }
            // The reply differs from SignalR in three ways. ConnectionToken is the bare GUID,
            // equal to ConnectionId, where SignalR sends a protected token. TryWebSockets is
            // always false. ConnectionTimeout is PollTimeout, 5 seconds by default, where
            // SignalR's default is 110 seconds. With a 5-second PollTimeout the client gets an
            // empty poll reply about every 5 seconds and starts a new poll.
            return new JObject(
                new JProperty("Url", "/signalr"),
                new JProperty("ConnectionToken", wConnection.mId),
                new JProperty("ConnectionId", wConnection.mId),
                new JProperty("KeepAliveTimeout", 20.0),
                new JProperty("DisconnectTimeout", 30.0),
                new JProperty("ConnectionTimeout", PollTimeout.TotalSeconds),
                new JProperty("TryWebSockets", false),
                new JProperty("ProtocolVersion", string.IsNullOrEmpty(aClientProtocol) ? "1.5" : aClientProtocol),
                new JProperty("TransportConnectTimeout", 5.0),
                new JProperty("LongPollDelay", 0.0));
        }

        /// <summary>
        /// Holds the poll until a message is pending, the connection is aborted or the poll
        /// timeout passes; answers the pending messages (maybe none).
        /// </summary>
        private static JObject Poll(Connection aConnection)
        {
            JArray wMessages = new JArray();
            lock (mLock)
            {
                // A poll is held for at most PollTimeout, not SignalR's default of 110 seconds, so
                // an idle connection gets an empty reply each PollTimeout.
                DateTime wEnd = DateTime.UtcNow + PollTimeout;
                while (aConnection.mPending.Count == 0 && !aConnection.mAborted && DateTime.UtcNow < wEnd)
                {
                    Monitor.Wait(mLock, wEnd - DateTime.UtcNow);
                }
                foreach (JToken wMessage in aConnection.mPending)
                {
                    wMessages.Add(wMessage);
                }
                aConnection.mPending.Clear();
            }
            JObject wResult = new JObject(new JProperty("C", NextMessageId(aConnection)), new JProperty("M", wMessages));
            if (aConnection.mAborted)
            {
                wResult.Add("D", 1);
            }
            return wResult;
        }

        /// <summary>
        /// Runs one hub invocation {"H","M","A","I"} and answers its result {"I","R"} (or {"I","E"}).
        /// </summary>
        private static JObject Send(Connection aConnection, string aData)
        {
            JObject wInvocation = JObject.Parse(aData);
            JArray wArgs = (JArray)wInvocation["A"] ?? new JArray();
            JObject wResult = new JObject(new JProperty("I", (string)wInvocation["I"]));

            if (!string.Equals((string)wInvocation["H"], HubName, StringComparison.OrdinalIgnoreCase))
            {
                wResult.Add("E", "Unknown hub " + (string)wInvocation["H"]);
                return wResult;
            }

            string wMethod = (string)wInvocation["M"];
            if (string.Equals(wMethod, "RegisterAction", StringComparison.OrdinalIgnoreCase))
            {
                Registration wRegistration = ToRegistration(wArgs);
                lock (mLock)
                {
                    wRegistration.mId = ++mLastRegistrationId;
                    aConnection.mRegistrations.Add(wRegistration);
                }
                wResult.Add("R", wRegistration.mId);
                Console.WriteLine("RegisterAction #{0}: {1} order {2} study {3} patient {4}/{5} acc {6}", wRegistration.mId, wRegistration.mDbAction, wRegistration.mOrderKey, wRegistration.mStudyKey, wRegistration.mPatientId, wRegistration.mIssuerOfPatientId, wRegistration.mAccessionNumber);
            }
            else if (string.Equals(wMethod, "UnRegisterAction", StringComparison.OrdinalIgnoreCase))
            {
                Registration wRegistration = ToRegistration(wArgs);
                lock (mLock)
                {
                    aConnection.mRegistrations.RemoveAll(x => x.mDbAction == wRegistration.mDbAction &&
                        x.mOrderKey == wRegistration.mOrderKey && x.mStudyKey == wRegistration.mStudyKey &&
                        x.mPatientId == wRegistration.mPatientId && x.mIssuerOfPatientId == wRegistration.mIssuerOfPatientId &&
                        x.mAccessionNumber == wRegistration.mAccessionNumber);
                }
                Console.WriteLine("UnRegisterAction: {0} study {1} acc {2}", wRegistration.mDbAction, wRegistration.mStudyKey, wRegistration.mAccessionNumber);
            }
            else
            {
                wResult.Add("E", "Unknown method " + wMethod);
            }
            return wResult;
        }

        /// <summary>
        /// The arguments of RegisterAction/UnRegisterAction: db action, order key, study key,
        /// patient id, issuer of patient id, accession number.
        /// </summary>
        private static Registration ToRegistration(JArray aArgs)
        {
            return new Registration
            {
                mDbAction = (string)aArgs[0],
                mOrderKey = (int)aArgs[1],
                mStudyKey = (int)aArgs[2],
                mPatientId = (string)aArgs[3],
                mIssuerOfPatientId = (string)aArgs[4],
                mAccessionNumber = (string)aArgs[5]
            };
        }

        private static void Abort(Connection aConnection)
        {
            lock (mLock)
            {
                aConnection.mAborted = true;
                mConnections.Remove(aConnection.mId);
                Monitor.PulseAll(mLock);
            }
        }

        private static string NextMessageId(Connection aConnection)
        {
            return Interlocked.Increment(ref aConnection.mMessageId).ToString();
        }

        /// <summary>
        /// The form field "data" of a send request.
        /// </summary>
        private static string ReadData(HttpListenerRequest aRequest)
        {
            string wBody;
            using (StreamReader wReader = new StreamReader(aRequest.InputStream, Encoding.UTF8))
            {
                wBody = wReader.ReadToEnd();
            }
            foreach (string wPair in wBody.Split('&'))
            {
                int wEquals = wPair.IndexOf('=');
                if (wEquals > 0 && wPair.Substring(0, wEquals) == "data")
                {
                    return Uri.UnescapeDataString(wPair.Substring(wEquals + 1).Replace('+', ' '));
                }
            }
            return wBody;
        }

        private static void Reply(HttpListenerContext aContext, JObject aBody)
        {
            Reply(aContext, 200, "application/json; charset=UTF-8", aBody.ToString(Formatting.None));
        }

        private static void Reply(HttpListenerContext aContext, int aStatus, string aContentType, string aBody)
        {
            byte[] wBytes = Encoding.UTF8.GetBytes(aBody);
            aContext.Response.StatusCode = aStatus;
            aContext.Response.ContentType = aContentType;
            aContext.Response.ContentLength64 = wBytes.Length;
            aContext.Response.OutputStream.Write(wBytes, 0, wBytes.Length);
            aContext.Response.OutputStream.Close();
        }
    }
}
