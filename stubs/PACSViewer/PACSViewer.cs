// Stand-in for the eRAD PACS viewer, the host program that 004 PACSIntegrationFramework's eRADPACS
// integration drives through its iface pages (/iface/*.jsp, as CommonLib.PACSHelper lays them out).
// It keeps login sessions, open views, the workstation lock, the cache list and received key strings
// in memory, over the accounts of users.txt and the studies of studies.txt beside the exe, and
// answers in the viewer's text format ("#RESULT: OK" / "#RESULT: FAILED" and "#ERROR: <text>",
// data lines tab-separated). It listens on 127.0.0.1 only.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace PACSViewer
{
    public class ViewerStub : IDisposable
    {
        public const int DefaultPort = 18004;

        /// <summary>
        /// One request as the viewer got it: the page name and its query and form fields.
        /// </summary>
        public class Request
        {
            public string Page;
            public NameValueCollection Arguments;
        }

        readonly HttpListener mListener = new HttpListener();
        readonly Dictionary<string, string> mUsers = new Dictionary<string, string>();
        readonly List<string[]> mStudies = new List<string[]>();
        readonly Dictionary<string, string> mSessions = new Dictionary<string, string>();
        readonly object mLock = new object();
        int mViewCounter;

        public readonly List<Request> Requests = new List<Request>();
        /// <summary>View id to the study uids it shows.</summary>
        public readonly Dictionary<string, string[]> Views = new Dictionary<string, string[]>();
        public readonly List<string> Cached = new List<string>();
        public readonly List<string> Keys = new List<string>();
        public bool Locked { get; private set; }

        public ViewerStub(int aPort, string aDataDirectory)
        {
            foreach (string[] cols in Lines(Path.Combine(aDataDirectory, "users.txt")))
            {
                mUsers[cols[0]] = cols[1];
            }
            mStudies.AddRange(Lines(Path.Combine(aDataDirectory, "studies.txt")));
            mListener.Prefixes.Add("http://127.0.0.1:" + aPort + "/");
        }

        static IEnumerable<string[]> Lines(string aFile)
        {
            return File.ReadAllLines(aFile).Where(x => x.Trim() != "" && !x.StartsWith("#")).Select(x => x.Split('\t'));
        }

        public static ViewerStub Start(int aPort, string aDataDirectory)
        {
            ViewerStub stub = new ViewerStub(aPort, aDataDirectory);
            stub.mListener.Start();
            new Thread(stub.Serve) { IsBackground = true }.Start();
            return stub;
        }

        /// <summary>
        /// Forgets every login session, as the viewer does when restarted.
        /// </summary>
        public void ExpireSessions()
        {
            lock (mLock)
            {
                mSessions.Clear();
            }
        }

        public Request Last(string aPage)
        {
            lock (mLock)
            {
                return Requests.LastOrDefault(x => x.Page == aPage);
            }
        }

        void Serve()
        {
            while (mListener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = mListener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        void Answer(HttpListenerContext aContext)
        {
            NameValueCollection args = new NameValueCollection(aContext.Request.QueryString);
            string body = new StreamReader(aContext.Request.InputStream, Encoding.UTF8).ReadToEnd();
            foreach (string pair in body.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = pair.Split(new[] { '=' }, 2);
                args[Uri.UnescapeDataString(kv[0])] = kv.Length > 1 ? Uri.UnescapeDataString(kv[1].Replace('+', ' ')) : "";
            }
            string page = aContext.Request.Url.AbsolutePath.Split('/').Last();
            string reply;
            lock (mLock)
            {
                Requests.Add(new Request { Page = page, Arguments = args });
                reply = Handle(page, args);
            }
            Console.WriteLine(page + " " + string.Join("&", args.AllKeys.Where(k => k != "cPassword").Select(k => k + "=" + args[k])) + " -> " + reply.Split('\n')[0]);
            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            aContext.Response.ContentType = "text/plain; charset=utf-8";
            aContext.Response.KeepAlive = false;
            aContext.Response.ContentLength64 = bytes.Length;
            aContext.Response.OutputStream.Write(bytes, 0, bytes.Length);
            aContext.Response.Close();
        }

        static string Ok(IEnumerable<string> aRows)
        {
            return string.Concat(aRows.Select(x => x + "\n")) + "#RESULT: OK\n";
        }

        static string OkValue(string aValue)
        {
            return "#RESULT: OK\n" + aValue + "\n";
        }

        static string Failed(string aError)
        {
            return "#RESULT: FAILED\n#ERROR: " + aError + "\n";
        }

        string Handle(string aPage, NameValueCollection aArgs)
        {
            if (aPage == "loginUser.jsp")
            {
                string password;
                if (aArgs["cUser"] == null || !mUsers.TryGetValue(aArgs["cUser"], out password) || password != aArgs["cPassword"])
                {
                    return Failed("Invalid user name or password");
                }
                string session = Guid.NewGuid().ToString("N");
                mSessions[session] = aArgs["cUser"];
                return OkValue(session);
            }
            if (aPage == "xkeys.jsp")
            {
                Keys.Add(aArgs["cKeys"]);
                return Ok(new string[0]);
            }
            string sessionId = aArgs["sessionid"];
            if (sessionId == null || !mSessions.ContainsKey(sessionId))
            {
                return Failed("Invalid login session id");
            }
            switch (aPage)
            {
                case "logoutUser.jsp":
                    mSessions.Remove(sessionId);
                    return Ok(new string[0]);
                case "worklist.jsp":
                    return Ok(mStudies.Where(x => (String.IsNullOrEmpty(aArgs["qf_PAID"]) || x[0] == aArgs["qf_PAID"]) && (String.IsNullOrEmpty(aArgs["qf_ACCN"]) || x[1] == aArgs["qf_ACCN"])).Select(x => x[2]));
                case "getpbs.jsp":
                    string[] uids = (aArgs["SYUI"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    string unknown = uids.FirstOrDefault(u => !mStudies.Any(x => x[2] == u));
                    if (uids.Length == 0 || unknown != null)
                    {
                        return Failed("Unknown study " + unknown);
                    }
                    string view = "view" + (++mViewCounter);
                    Views[view] = uids;
                    return OkValue(view);
                case "closeView.jsp":
                    if (aArgs["cView"] == null || !Views.Remove(aArgs["cView"]))
                    {
                        return Failed("Unknown view session " + aArgs["cView"]);
                    }
                    return Ok(new string[0]);
                case "lockWorkstation.jsp":
                    Locked = true;
                    return Ok(new string[0]);
                case "unlockWorkstation.jsp":
                    Locked = false;
                    return Ok(new string[0]);
                case "getState.jsp":
                    return Ok(Views.Select(x => x.Key + "\t" + string.Join(",", x.Value)));
                case "cacheStudies.jsp":
                    // A value is cached when a study has it as accession number or study uid.
                    string delimiter = String.IsNullOrEmpty(aArgs["cDelimiter"]) ? "," : aArgs["cDelimiter"];
                    Cached.Clear();
                    Cached.AddRange((aArgs["cList"] ?? "").Split(new[] { delimiter }, StringSplitOptions.RemoveEmptyEntries).Where(v => mStudies.Any(x => x[1] == v || x[2] == v)));
                    return Ok(Cached);
                default:
                    return Failed("Unknown page " + aPage);
            }
        }

        public void Dispose()
        {
            mListener.Stop();
            mListener.Close();
        }

        /// <summary>
        /// PACSViewer.exe [port [data folder]]: serves on http://127.0.0.1:port/ until stopped.
        /// </summary>
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : DefaultPort;
            string data = args.Length > 1 ? args[1] : AppDomain.CurrentDomain.BaseDirectory;
            Start(port, data);
            Console.WriteLine("PACS viewer stand-in listening on http://127.0.0.1:" + port + "/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
