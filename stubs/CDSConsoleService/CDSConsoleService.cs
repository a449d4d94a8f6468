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
        static readonly string[] mAllStartThreads = { "DictationSubmitter", "Dispatcher", "DocumentSubmitter", "ErrorHandler", "Finalizer", "Monitor", "Scheduler" };
        static readonly string[] mSaveThreads = { "SaveDocumentThread", "SaveMacroThread" };
        static readonly string[] mQueueNames = { "Dictated", "Defined", "Scheduled", "Processed", "Transcribed", "Reviewed", "Failed" };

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
            foreach (string wName in mAllStartThreads.Concat(mSaveThreads))
                mThreads[wName] = false;
            foreach (string wName in mQueueNames)
                mQueues[wName] = new List<string>();
            Poll();
        }

        /// <summary>
        /// Reads the job file and queues each job not yet queued or bypassed.
        /// </summary>
        void Poll()
        {
            DataSet wJobs = new DataSet();
            wJobs.ReadXml(mJobFile);
            lock (mLock)
            {
                foreach (DataRow wRow in wJobs.Tables["Job"].Rows)
                {
                    string wJob = (string)wRow["JobId"];
                    if (!mBypassed.Contains(wJob) && !mQueues.Values.Any(q => q.Contains(wJob)))
                        mQueues[(string)wRow["Queue"]].Add(wJob);
                }
                mLastPoll = DateTime.Now;
            }
        }

        void SetThreads(bool aRunning, params string[] aNames)
        {
            lock (mLock)
            {
                foreach (string wName in aNames)
                    mThreads[wName] = aRunning;
            }
            Console.WriteLine((aRunning ? "Started " : "Stopped ") + string.Join(", ", aNames));
        }

        public void BypassCDSForJobs(bool aDummyValue, string[] aJobs)
        {
            lock (mLock)
            {
                foreach (string wJob in aJobs)
                {
                    foreach (List<string> wQueue in mQueues.Values)
                        wQueue.Remove(wJob);
                    if (!mBypassed.Contains(wJob))
                        mBypassed.Add(wJob);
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

        public CDSState GetStatus(bool aGetDictatedItems, bool aGetDefinedItems, bool aGetScheduledItems, bool aGetProcessedItems, bool aGetTranscribedItems, bool aGetReviewedItems, bool aGetFailedItems)
        {
            bool[] wWanted = { aGetDictatedItems, aGetDefinedItems, aGetScheduledItems, aGetProcessedItems, aGetTranscribedItems, aGetReviewedItems, aGetFailedItems };
            lock (mLock)
            {
                CDSState wState = new CDSState();
                wState.Threads = mThreads.Select(t => new JobThreadState { Name = t.Key, IsRunning = t.Value }).ToArray();
                // Every queue is listed; its items only when asked for.
                wState.Queues = mQueueNames.Select((name, i) => new JobQueue { Name = name, Items = wWanted[i] ? mQueues[name].ToArray() : null }).ToArray();
                wState.BypassedJobs = mBypassed.ToArray();
                return wState;
            }
        }

        public void ResetQueues()
        {
            lock (mLock)
            {
                foreach (List<string> wQueue in mQueues.Values)
                    wQueue.Clear();
            }
            Console.WriteLine("Queues reset");
        }

        public void StartAll() { SetThreads(true, mAllStartThreads); }
        public void StartDictationSubmitter() { SetThreads(true, "DictationSubmitter"); }
        public void StartDispatcher() { SetThreads(true, "Dispatcher"); }
        public void StartDocumentSubmitter() { SetThreads(true, "DocumentSubmitter"); }
        public void StartErrorHandler() { SetThreads(true, "ErrorHandler"); }
        public void StartFinalizer() { SetThreads(true, "Finalizer"); }
        public void StartMonitor() { SetThreads(true, "Monitor"); }
        public void StartSaveDocumentThread() { SetThreads(true, "SaveDocumentThread"); }
        public void StartSaveMacroThread() { SetThreads(true, "SaveMacroThread"); }
        public void StartScheduler() { SetThreads(true, "Scheduler"); }
        public void StopAll() { SetThreads(false, mAllStartThreads.Concat(mSaveThreads).ToArray()); }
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
            ServiceHost wHost = new ServiceHost(new CDSService(aJobFile));
            wHost.AddServiceEndpoint(typeof(ICDSService), new NetTcpBinding(SecurityMode.None), aAddress);
            wHost.Open();
            return wHost;
        }

        /// <summary>
        /// CDSConsoleService.exe [address [job file]]: serves until the process is stopped.
        /// </summary>
        static void Main(string[] args)
        {
            string wAddress = args.Length > 0 ? args[0] : DefaultAddress;
            string wJobFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jobs.xml");
            ServiceHost wHost = Start(wAddress, wJobFile);
            Console.WriteLine("CDS console service listening on " + wAddress);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
