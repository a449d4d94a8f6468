// Stand-in for the CDS console service (the server behind CDSJobManagerConsoleClient's service
// reference CDSConsoleService.ICDSService). It keeps the run state of each job thread and the job
// queues in memory, fills the queues by polling a job file (jobs.xml beside the exe), and listens
// on net.tcp at 127.0.0.1 only, without security (SecurityMode.None).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.ServiceModel;
using CDSJobManagerConsoleClient.CDSConsoleService;

namespace CDSConsoleService
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class CDSService : ICDSService
    {
        public const string DefaultAddress = "net.tcp://127.0.0.1:18006/CDSService";

        // The threads StartAll starts; StopAll also stops the save threads.
        static readonly string[] AllStartThreads = { "DictationSubmitter", "Dispatcher", "DocumentSubmitter", "ErrorHandler", "Finalizer", "Monitor", "Scheduler" };
        static readonly string[] SaveThreads = { "SaveDocumentThread", "SaveMacroThread" };
        static readonly string[] QueueNames = { "Dictated", "Defined", "Scheduled", "Processed", "Transcribed", "Reviewed", "Failed" };

        readonly object mLock = new object();
        readonly string mJobFile;
        readonly Dictionary<string, bool> mThreads = new Dictionary<string, bool>();
        readonly Dictionary<string, List<string>> mQueues = new Dictionary<string, List<string>>();
        readonly List<string> mBypassed = new List<string>();
        bool mOfflineWorkflow;
        DateTime mLastPoll;

        public CDSService(string aJobFile)
        {
            mJobFile = aJobFile;
            foreach (string name in AllStartThreads.Concat(SaveThreads))
                mThreads[name] = false;
            foreach (string name in QueueNames)
                mQueues[name] = new List<string>();
            Poll();
        }

        /// <summary>
        /// Reads the job file and queues each job not yet queued or bypassed.
        /// </summary>
        void Poll()
        {
            DataSet jobs = new DataSet();
            jobs.ReadXml(mJobFile);
            lock (mLock)
            {
                foreach (DataRow row in jobs.Tables["Job"].Rows)
                {
                    string job = (string)row["JobId"];
                    if (!mBypassed.Contains(job) && !mQueues.Values.Any(q => q.Contains(job)))
                        mQueues[(string)row["Queue"]].Add(job);
                }
                mLastPoll = DateTime.Now;
            }
        }

        void SetThreads(bool aRunning, params string[] aNames)
        {
            lock (mLock)
            {
                foreach (string name in aNames)
                    mThreads[name] = aRunning;
            }
            Console.WriteLine((aRunning ? "Started " : "Stopped ") + string.Join(", ", aNames));
        }

        public void BypassCDSForJobs(bool aDummyValue, string[] aJobs)
        {
            lock (mLock)
            {
                foreach (string job in aJobs)
                {
                    foreach (List<string> queue in mQueues.Values)
                        queue.Remove(job);
                    if (!mBypassed.Contains(job))
                        mBypassed.Add(job);
                }
            }
            Console.WriteLine("Bypassed CDS for jobs " + string.Join(", ", aJobs));
        }

        public void EnableOfflineWorkflow(bool aEnableOnlineWorkflow)
        {
            lock (mLock)
                mOfflineWorkflow = aEnableOnlineWorkflow;
            Console.WriteLine("Offline workflow " + (aEnableOnlineWorkflow ? "enabled" : "disabled"));
        }

        public void ForcePoll(bool aForcePoll)
        {
            if (aForcePoll)
            {
                Poll();
                Console.WriteLine("Polled " + mJobFile);
            }
        }

        public RetrieveState GetRetrieveState()
        {
            lock (mLock)
                return new RetrieveState { OfflineWorkflowEnabled = mOfflineWorkflow, LastPoll = mLastPoll };
        }

        public CDSState GetStatus(bool getDictatedItems, bool getDefinedItems, bool getScheduledItems, bool getProcessedItems, bool getTranscribedItems, bool getReviewedItems, bool getFailedItems)
        {
            bool[] wanted = { getDictatedItems, getDefinedItems, getScheduledItems, getProcessedItems, getTranscribedItems, getReviewedItems, getFailedItems };
            lock (mLock)
            {
                CDSState state = new CDSState();
                state.Threads = mThreads.Select(t => new JobThreadState { Name = t.Key, IsRunning = t.Value }).ToArray();
                // Every queue is listed; its items only when asked for.
                state.Queues = QueueNames.Select((name, i) => new JobQueue { Name = name, Items = wanted[i] ? mQueues[name].ToArray() : null }).ToArray();
                state.BypassedJobs = mBypassed.ToArray();
                return state;
            }
        }

        public void ResetQueues()
        {
            lock (mLock)
            {
                foreach (List<string> queue in mQueues.Values)
                    queue.Clear();
            }
            Console.WriteLine("Queues reset");
        }

        public void StartAll() { SetThreads(true, AllStartThreads); }
        public void StartDictationSubmitter() { SetThreads(true, "DictationSubmitter"); }
        public void StartDispatcher() { SetThreads(true, "Dispatcher"); }
        public void StartDocumentSubmitter() { SetThreads(true, "DocumentSubmitter"); }
        public void StartErrorHandler() { SetThreads(true, "ErrorHandler"); }
        public void StartFinalizer() { SetThreads(true, "Finalizer"); }
        public void StartMonitor() { SetThreads(true, "Monitor"); }
        public void StartSaveDocumentThread() { SetThreads(true, "SaveDocumentThread"); }
        public void StartSaveMacroThread() { SetThreads(true, "SaveMacroThread"); }
        public void StartScheduler() { SetThreads(true, "Scheduler"); }
        public void StopAll() { SetThreads(false, AllStartThreads.Concat(SaveThreads).ToArray()); }
        public void StopDictationSubmitter() { SetThreads(false, "DictationSubmitter"); }
        public void StopDispatcher() { SetThreads(false, "Dispatcher"); }
        public void StopDocumentSubmitter() { SetThreads(false, "DocumentSubmitter"); }
        public void StopErrorHandler() { SetThreads(false, "ErrorHandler"); }
        public void StopFinalizer() { SetThreads(false, "Finalizer"); }
        public void StopMonitor() { SetThreads(false, "Monitor"); }
        public void StopScheduler() { SetThreads(false, "Scheduler"); }

        /// <summary>
        /// Opens the service on a net.tcp endpoint without security at the given address (127.0.0.1).
        /// </summary>
        public static ServiceHost Start(string aAddress, string aJobFile)
        {
            ServiceHost host = new ServiceHost(new CDSService(aJobFile));
            host.AddServiceEndpoint(typeof(ICDSService), new NetTcpBinding(SecurityMode.None), aAddress);
            host.Open();
            return host;
        }

        /// <summary>
        /// CDSConsoleService.exe [address [job file]]: serves until the process is stopped.
        /// </summary>
        static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : DefaultAddress;
            string jobFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jobs.xml");
            ServiceHost host = Start(address, jobFile);
            Console.WriteLine("CDS console service listening on " + address);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
