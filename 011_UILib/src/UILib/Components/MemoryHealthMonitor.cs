using CommonLib;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using WCFClient;

namespace UILib.Components
{
    /// <summary>
    /// Static checker that forces full collections and, after a delay, reports monitored control
    /// types that are disposed but still alive.
    /// </summary>
    public class MemoryHealthMonitor
    {
        private static DateTime mLastMemLeakCheck;
        private static object mLeakCheckLock;

        /// <summary>
        /// Please take a look at the notice before changing anything below this line
        /// ** NOTICE *** NOTICE *** NOTICE *** NOTICE *** NOTICE *** NOTICE ***
        /// This might throw a cluster f-in error -- but the goal is to get these memory leak errors so that they can be dealt with
        /// NOT make them hidden so all we do is slow the app down and not help anyone fix our memory leak errors
        /// </summary>
        private static ConcurrentDictionary<string, int> mObjectsWeHaveWarnedAbout = new ConcurrentDictionary<string, int>();
        private static int mMinimumMinutesBetweenChecks;
        private static int mAllowableLeakedInstancesBeforeWarning;
        private static int mDelayInMSBeforeDoubleCheckIfAlive;
        private static bool mIsEnabled;

        /// <summary>
        /// When testing if something has an expected disposal, we want to reject types that might be common and probably 
        /// won't be disposed. This string contains the list of types to consider as having memory leaks
        /// </summary>
        public static ConcurrentDictionary<string, string> TypesToMonitor = new ConcurrentDictionary<string, string>();
        /// <summary>
        /// Settings are read once per process. Changing config afterwards has no effect.
        /// </summary>
        static MemoryHealthMonitor()
        {           
            mLastMemLeakCheck = DateTime.Now;
            mLeakCheckLock = new object();

            
            InitSettings();
            ConfigureTypesToMonitor();
        }

        /// <summary>
        /// This static method reads from the configurations
        /// MemoryLeakCheckIntervalInMinutes and MemoryLeakAllowableInstancesBeforeWarning
        /// </summary>
        private static void InitSettings()
        {
            mIsEnabled = true;
            // A missing key converts to 0, which means checks are never throttled and any single
            // leaked instance triggers a warning.
            mMinimumMinutesBetweenChecks = Convert.ToInt32(ConfigurationManager.AppSettings["MemoryLeakCheckIntervalInMinutes"]);
            mAllowableLeakedInstancesBeforeWarning = Convert.ToInt32(ConfigurationManager.AppSettings["MemoryLeakAllowableInstancesBeforeWarning"]);
            mLastMemLeakCheck = DateTime.MinValue;

            // If a developer is testing a feature, it might be crucial to get and test the memory results
            // this code will override the weaker release settings and force faster detection testing if
            // the user is executing a debug version.
            if (IsDebugMode())
            {
                // Debug runs lower both values to at most 4, so a release setting of 10 becomes 4.
                // Values already below 4 stay as they are.
                if (mMinimumMinutesBetweenChecks > 4)
                {
                    mMinimumMinutesBetweenChecks = 4;
                }
                if (mAllowableLeakedInstancesBeforeWarning > 4)
                {
                    mAllowableLeakedInstancesBeforeWarning = 4;
                }
            }
            // Leaked objects are reported only if still alive 60 seconds after the forced
            // collections.
            mDelayInMSBeforeDoubleCheckIfAlive = 60000;
        }

        private static void ConfigureTypesToMonitor()
        {
            TypesToMonitor.TryAdd("InsuranceControl", "");
            TypesToMonitor.TryAdd("PatientHistoryControl", "");
        }

        /// <summary>
        /// This method tests if it is in an environment where you want to detect memory leaks.
        /// This can be while running tests or ...
        /// </summary>
        /// <returns></returns>
        private static bool IsDebugMode()
        {
            // Debug mode means any of these: a debugger is attached, the user variable equals
            // "true" (case ignored), or any command-line argument contains "DEBUG" (case ignored).
            var wCommandLineArgs = Environment.GetCommandLineArgs();
            var wCommand = System.Environment.GetEnvironmentVariable("RISMEMORYWARNINGS", System.EnvironmentVariableTarget.User) ?? "";
            bool wTestForMemoryIssue = Debugger.IsAttached
                || (wCommand.Equals("true", StringComparison.OrdinalIgnoreCase))
                || (wCommandLineArgs.Any(x => x.ToUpper().Contains("DEBUG")));
            return wTestForMemoryIssue;
        }

        /// <summary>
        /// This test checks if there are more instances of certain types in memory than we expect. This indicates that
        /// we probably have a memory leak. 
        /// </summary>
        /// <param name="aMemoryRefs"></param>
        private static void WarnIfLeaking(ConcurrentQueue<WeakReference> aMemoryRefs)
        {
            // Only disposed Controls of monitored types are counted, grouped by short type name.
            var wWeakRefs = aMemoryRefs
                    .Where(x => x.IsAlive == true && x.Target != null && IsThisATypeToMonitor(x.Target)
                            && x.Target is Control && ((Control)x.Target).IsDisposed == true)
                    .GroupBy(n => n.Target.GetType().Name, (key, values) => new { Description = key, Count = values.Count() });

            
            StringBuilder sb = null;
            foreach (var wItem in wWeakRefs)
            {
                if (wItem.Count > mAllowableLeakedInstancesBeforeWarning)
                {
                    // A type is reported again only after its count grows by at least the
                    // allowance past the last reported count. For example, with an allowance of 4,
                    // a warning at 6 fires again at 10.
                    if (mObjectsWeHaveWarnedAbout.ContainsKey(wItem.Description) == false ||
                        (mObjectsWeHaveWarnedAbout[wItem.Description] + mAllowableLeakedInstancesBeforeWarning) <= wItem.Count)
                    {
                        // Every warning goes to the trace, but the message box appears only in
                        // debug mode.
                        if (IsDebugMode())
                        {
                            if (sb == null)
                            {
                                sb = new StringBuilder();
                            }
                            sb.Append(wItem.Description);
                            sb.Append(":");
                            sb.Append(wItem.Count);
                            sb.Append("\n");
                        }
                        TraceHelper.AddTraceMessage("MemoryLeak Detected", wItem.Description, wItem.Count.ToString());
                        if (mObjectsWeHaveWarnedAbout.TryAdd(wItem.Description, wItem.Count) == false)
                        {
                            // Now that we know that this has been added at least before, we should make sure
                            // that it is correctly updated
                            mObjectsWeHaveWarnedAbout.AddOrUpdate(wItem.Description, wItem.Count,
                                delegate (string key, int currValue) { return wItem.Count; });
                        }
                    }
                }
            }
            if (sb != null)
            {
                CommonLib.RadMessageBoxHelper.ShowMessageBox("A memory leak was detected in the following items:\n" + sb.ToString());
            }
        }

        private static bool IsThisATypeToMonitor(object aTarget)
        {
            var wType = aTarget.GetType();
            bool wIsATest = TypesToMonitor.ContainsKey(wType.Name);
            if(wIsATest == false)
            {
                // Also monitors any type whose namespace starts with this prefix. A type with no
                // namespace would make Namespace null here.
                wIsATest = wType.Namespace.StartsWith("MainApp.Content.Lookups");
            }
            return wIsATest;
        }
 

        /// <summary>
        /// The locked re-check only recomputes the same result, and mLastMemLeakCheck is written
        /// outside the lock, so two callers can still both pass.
        /// </summary>
        private static bool IsTooSoonToTest()
        {
            bool wIsTooSoon = false;
            if (DateTime.Now.Subtract(mLastMemLeakCheck).TotalMinutes < mMinimumMinutesBetweenChecks)
            {
                wIsTooSoon = true;
            }
            if (wIsTooSoon)
            {
                lock (mLeakCheckLock)
                {
                    if (DateTime.Now.Subtract(mLastMemLeakCheck).TotalMinutes < mMinimumMinutesBetweenChecks)
                    {
                        wIsTooSoon = true;
                    }
                }
            }
            return wIsTooSoon;
        }

        /// <summary>
        /// This is the first method that is called by the Control Intercept control to examine the memory that has been disposed yet still alive
        /// in memory. If the conditions are right, it waits and then calls {WarnIfLeaking} to see if the items are still alive.
        /// </summary>
        internal static void CheckMemoryHealth()
        {
            // The timestamp is set before collecting, so calls that start within the interval
            // return early even while this check is still running.
            if (!mIsEnabled ||IsTooSoonToTest())
            {
                return;
            }
            mLastMemLeakCheck = DateTime.Now;
            // Repeated forced collections let objects whose finalizers have released references be
            // collected before the snapshot. This blocks the calling UI thread.
            GC.Collect();
            GC.Collect(2, GCCollectionMode.Forced);
            GC.Collect();
            GC.WaitForFullGCComplete();
            ConcurrentQueue<WeakReference> wDisposedButInMemory = ControlIntercept.GetDisposedButInMemoryMemoryRefs();
            // The continuation runs on a thread-pool thread after the delay. Any exception there
            // is traced rather than lost in the task.
            if (wDisposedButInMemory.Count > 0)
            {
                // We haven't delayed -- some places might be waiting for a finalizer 
                Task.Delay(mDelayInMSBeforeDoubleCheckIfAlive).ContinueWith((_ =>
                {
                    try
                    {
                        // This method looks at an array of weak referenced memory items and 
                        // reports an error if some list items still exist in memory.
                        WarnIfLeaking(wDisposedButInMemory);
                    }
                    catch (Exception ex)
                    {
                        TraceHelper.AddTraceMessage("Caught exception", "CheckMemoryHealth", ex.ToString());
                    }
                }));
            }
        }
    }
}
