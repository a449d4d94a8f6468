// Stand-in for the eRAD PACS viewer, the host program that 004 PACSIntegrationFramework's eRADPACS
// integration drives through its iface pages (/iface/*.jsp, as CommonLib.PACSHelper lays them out).
// It keeps login sessions and open views in memory, over the accounts of users.txt and the studies
// of studies.txt beside the exe, answers in the viewer's text format ("#RESULT: OK" /
// "#RESULT: FAILED" and "#ERROR: <text>", data lines tab-separated) and logs each request with the
// first line of its answer on the console. It listens on 127.0.0.1 only.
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

        readonly HttpListener mListener = new HttpListener();
        readonly Dictionary<string, string> mUsers = new Dictionary<string, string>();
        readonly List<string[]> mStudies = new List<string[]>();
        readonly Dictionary<string, string> mSessions = new Dictionary<string, string>();
        readonly object mLock = new object();
        int mViewCounter;
        /// <summary>View id to the study uids it shows.</summary>
        readonly Dictionary<string, string[]> mViews = new Dictionary<string, string[]>();

        public ViewerStub(int aPort, string aDataDirectory)
        {
            foreach (string[] wCols in Lines(Path.Combine(aDataDirectory, "users.txt")))
            {
                mUsers[wCols[0]] = wCols[1];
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
            ViewerStub wStub = new ViewerStub(aPort, aDataDirectory);
            wStub.mListener.Start();
            new Thread(wStub.Serve) { IsBackground = true }.Start();
            return wStub;
        }

        void Serve()
        {
            while (mListener.IsListening)
            {
                HttpListenerContext wContext;
                try
                {
                    wContext = mListener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(wContext));
            }
        }

        void Answer(HttpListenerContext aContext)
        {
            NameValueCollection wArgs = new NameValueCollection(aContext.Request.QueryString);
            string wBody = new StreamReader(aContext.Request.InputStream, Encoding.UTF8).ReadToEnd();
            foreach (string wPair in wBody.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] wKv = wPair.Split(new[] { '=' }, 2);
                wArgs[Uri.UnescapeDataString(wKv[0])] = wKv.Length > 1 ? Uri.UnescapeDataString(wKv[1].Replace('+', ' ')) : "";
            }
            string wPage = aContext.Request.Url.AbsolutePath.Split('/').Last();
            string wReply;
            lock (mLock)
            {
                wReply = Handle(wPage, wArgs);
            }
            Console.WriteLine(wPage + " " + string.Join("&", wArgs.AllKeys.Where(k => k != "cPassword").Select(k => k + "=" + wArgs[k])) + " -> " + wReply.Split('\n')[0]);
            byte[] wBytes = Encoding.UTF8.GetBytes(wReply);
            aContext.Response.ContentType = "text/plain; charset=utf-8";
            aContext.Response.KeepAlive = false;
            aContext.Response.ContentLength64 = wBytes.Length;
            aContext.Response.OutputStream.Write(wBytes, 0, wBytes.Length);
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
                string wPassword;
                if (aArgs["cUser"] == null || !mUsers.TryGetValue(aArgs["cUser"], out wPassword) || wPassword != aArgs["cPassword"])
                {
                    return Failed("Invalid user name or password");
                }
                string wSession = Guid.NewGuid().ToString("N");
                mSessions[wSession] = aArgs["cUser"];
                return OkValue(wSession);
            }
            if (aPage == "xkeys.jsp")
            {
                return Ok(new string[0]);
            }
            string wSessionId = aArgs["sessionid"];
            if (wSessionId == null || !mSessions.ContainsKey(wSessionId))
            {
                return Failed("Invalid login session id");
            }
            switch (aPage)
            {
                case "logoutUser.jsp":
                    mSessions.Remove(wSessionId);
                    return Ok(new string[0]);
                case "worklist.jsp":
                    return Ok(mStudies.Where(x => (String.IsNullOrEmpty(aArgs["qf_PAID"]) || x[0] == aArgs["qf_PAID"]) && (String.IsNullOrEmpty(aArgs["qf_ACCN"]) || x[1] == aArgs["qf_ACCN"])).Select(x => x[2]));
                case "getpbs.jsp":
                    string[] wUids = (aArgs["SYUI"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    string wUnknown = wUids.FirstOrDefault(u => !mStudies.Any(x => x[2] == u));
                    if (wUids.Length == 0 || wUnknown != null)
                    {
                        return Failed("Unknown study " + wUnknown);
                    }
                    string wView = "view" + (++mViewCounter);
                    mViews[wView] = wUids;
                    return OkValue(wView);
                case "closeView.jsp":
                    if (aArgs["cView"] == null || !mViews.Remove(aArgs["cView"]))
                    {
                        return Failed("Unknown view session " + aArgs["cView"]);
                    }
                    return Ok(new string[0]);
                case "lockWorkstation.jsp":
                case "unlockWorkstation.jsp":
                    return Ok(new string[0]);
                case "getState.jsp":
                    return Ok(mViews.Select(x => x.Key + "\t" + string.Join(",", x.Value)));
                case "cacheStudies.jsp":
                    // A value is cached when a study has it as accession number or study uid.
                    string wDelimiter = String.IsNullOrEmpty(aArgs["cDelimiter"]) ? "," : aArgs["cDelimiter"];
                    return Ok((aArgs["cList"] ?? "").Split(new[] { wDelimiter }, StringSplitOptions.RemoveEmptyEntries).Where(v => mStudies.Any(x => x[1] == v || x[2] == v)));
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
            int wPort = args.Length > 0 ? int.Parse(args[0]) : DefaultPort;
            string wData = args.Length > 1 ? args[1] : AppDomain.CurrentDomain.BaseDirectory;
            Start(wPort, wData);
            Console.WriteLine("PACS viewer stand-in listening on http://127.0.0.1:" + wPort + "/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
