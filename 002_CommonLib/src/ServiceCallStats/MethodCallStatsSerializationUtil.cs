/*
 * Collects per-method service call statistics in memory, uploads them periodically and serializes
 * them for transport. AddCallInfo builds a key from the owner, the method name and, for some
 * methods, the first argument, then folds each call's duration and size into a shared
 * MethodCallStats entry. A System.Timers timer calls Flush, which swaps in a fresh dictionary,
 * restarts the period and passes the old entries to the overridable DoSave. AddCallInfo sets up
 * the timer on its first use, so callers need no separate setup. The static serialization helpers
 * write arrays of entries with BinaryFormatter and compress the result. Reading them back accepts
 * only the entry type, its array, string and int.
 */
using System;
using System.Collections.Concurrent;
using CommonLib.Configuration;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Timers;

namespace CommonLib.ServiceCallStats
{
    [Serializable]
    public class MethodCallStats
    {
        public string MethodName { get; set; }
        public string MainArgDescription { get; set; }
        public string SecondaryArgDescription { get; set; }
        public int MinMS { get; set; }
        public int MaxMS { get; set; }
        public int MinBytes { get; set; }
        public int MaxBytes { get; set; }
        public int TimesCalled { get; set; }
        public int TotalMS { get; set; }
        public int TotalBytes { get; set; }
        public string StatOwner { get; set; }
        public int TimesCalledOnMainThread { get; set; }
        public int ErrorCount { get; set; }
    }

    public static class MethodCallStatsSerialization
    {
        /// <summary>
        /// Serializes the whole array with BinaryFormatter into a memory stream, then passes that
        /// stream to ZipHelper.CompressStream and returns its bytes.
        /// </summary>
        public static byte[] SerializeList(MethodCallStats[] aStats)
        {
            BinaryFormatter lBF = new BinaryFormatter();
            using (MemoryStream lMS = new MemoryStream())
            {
                lBF.Serialize(lMS, aStats);
                return ZipHelper.CompressStream(lMS);
            }
        }

        /// <summary>
        /// Reverses SerializeList. The bytes are decompressed into a new stream, which is then
        /// deserialized through MethodCallStatsBinder.
        /// </summary>
        public static MethodCallStats[] DeserializeList(byte[] aMethodCallStats)
        {
            using (MemoryStream lMemStream = new MemoryStream(aMethodCallStats))
            {
                BinaryFormatter lBinFormatter = new BinaryFormatter();
                // The binder resolves only the four type names listed in MethodCallStatsBinder;
                // any other type in the payload stops deserialization with a
                // SerializationException.
                lBinFormatter.Binder = new MethodCallStatsBinder();
                MemoryStream lOutStream = null;
                try
                {
                    ZipHelper.DecompressStreamToStream(lMemStream, out lOutStream);
                    return (MethodCallStats[])lBinFormatter.Deserialize(lOutStream);
                }
                finally
                {
                    lOutStream.Dispose();
                }
            }
        }

        /// <summary>
        /// Maps each serialized type name by its full name alone, ignoring the assembly name, so
        /// payloads written by another assembly version still bind as long as the type names match.
        /// </summary>
        private sealed class MethodCallStatsBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(MethodCallStats).FullName)
                    return typeof(MethodCallStats);
                if (typeName == typeof(MethodCallStats[]).FullName)
                    return typeof(MethodCallStats[]);
                if (typeName == typeof(string).FullName)
                    return typeof(string);
                if (typeName == typeof(int).FullName)
                    return typeof(int);

                throw new SerializationException("Unexpected type in method call stats: " + typeName);
            }
        }
    }

    public class ServiceCallStatsAggregator : IDisposable
    {
        /// <summary>
        /// Stays false until InitializeFlushTimer gets far enough to set it, so AddCallInfo keeps
        /// retrying the timer setup on every call until then.
        /// </summary>
        private bool mIsInitialized = false;
        /// <summary>
        /// Maps each key from GetCacheKey to its accumulated stats for the current period. Flush
        /// replaces the whole dictionary rather than clearing it, so readers holding the old
        /// reference still see the previous period's entries.
        /// </summary>
        private ConcurrentDictionary<string, MethodCallStats> mStatsByMethodName = new ConcurrentDictionary<string, MethodCallStats>();
        private Timer mFlushTimer;
        private int mUploadIntervalInMinutes = 5;
        /// <summary>
        /// Guards the dictionary swap and StartTime reset in Flush, and the whole of an
        /// AddCallInfoInBulk action, so a swap cannot happen partway through a bulk add.
        /// </summary>
        private object mFlushLock = new object();

        #region Public Properties
        public bool IsEnabled { get; set; } = true;
        public DateTimeOffset StartTime { get; private set; }
        public DateTimeOffset DateOfLastSkippedUpload { get; private set; }

        public int SleepDuringFlushInMS { get; set; }
        public bool DisableSavingToService { get; set; }
        #endregion

        public ServiceCallStatsAggregator()
        {
            StartTime = DateTimeOffset.Now;
        }

        public void InitializeFlushTimerWithIntervalOverride(int aOverrideUploadIntervalInMS)
        {
            InitializeFlushTimer(aOverrideUploadIntervalInMS);
        }

        /// <summary>
        /// Picks the timer interval. A positive override is used directly as milliseconds. An
        /// override of 0 reads the configured minutes and raises them to at least 5; for example, a
        /// setting of 3 gives 5 × 60 × 1000 = 300000 ms. A setting of 0 gives no timer at all.
        /// </summary>
        private void InitializeFlushTimer(int aOverrideUploadIntervalInMS = 0)
        {
            // When configuration isn't loaded and no positive override is given, this returns
            // before mIsInitialized is set, so the next AddCallInfo call tries again.
            if ((!Config.IsInitialized) && (aOverrideUploadIntervalInMS <= 0))
                return;

            int lInterval = aOverrideUploadIntervalInMS;
            if (aOverrideUploadIntervalInMS == 0)
            {
                mUploadIntervalInMinutes = Config.ServiceCallStatsUploadIntervalInMinutes.CurrentValue;
                if (mUploadIntervalInMinutes != 0)
                {
                    mUploadIntervalInMinutes = Math.Max(5, mUploadIntervalInMinutes);

                    lInterval = mUploadIntervalInMinutes * 60 * 1000;
                }
                else
                {
                    lInterval = 0;
                }
            }

            if (lInterval > 0)
            {
                // Re-initializing with an override disposes the previous timer, so only one timer
                // keeps firing Flush.
                if (mFlushTimer != null)
                {
                    mFlushTimer.Dispose();
                }

                mFlushTimer = new Timer();
                mFlushTimer.Interval = lInterval;
                mFlushTimer.Elapsed += new ElapsedEventHandler(mFlushTimer_Elapsed);
                mFlushTimer.Start();
            }
            // Set even when no timer was created (interval 0 or negative), so a disabled upload
            // interval is not re-read on later calls.
            mIsInitialized = true;
        }

        /// <summary>
        /// Runs on a thread-pool thread. Exceptions from Flush or DoSave are logged here rather
        /// than left to escape the timer callback.
        /// </summary>
        private void mFlushTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (IsEnabled)
                {
                    Flush();
                }
            }
            catch (Exception lEx)
            {
                Logger.WriteError("Caught exception: " + lEx.ToString());
            }
        }

        public virtual void AddCallInfo(string aStatOwner, string aMethodName, int aDurationMS, int aSizeInBytes, bool aIsOnGUIThread = false, bool aReceivedError = false, params object[] aMethodParams)
        {
            if (!mIsInitialized)
            {
                InitializeFlushTimer();
            }

            if (!IsEnabled)
                return;

            MethodCallStats lStats = null;
            // Calls to the same method with a different keyed first argument get separate entries,
            // because that argument is part of the key.
            string lCacheKey = GetCacheKey(aStatOwner, aMethodName, aMethodParams);
            if (mStatsByMethodName.TryGetValue(lCacheKey, out lStats))
            {
                UpdateStats(lStats, aDurationMS, aSizeInBytes, aIsOnGUIThread, aReceivedError);
                return;
            }

            lStats = BuildNewStatsInstance(aStatOwner, lCacheKey);
            if (mStatsByMethodName.TryAdd(lCacheKey, lStats))
            {
                UpdateStats(lStats, aDurationMS, aSizeInBytes, aIsOnGUIThread, aReceivedError);
            }
            else
            {
                // TryAdd fails only if another thread added the same key after the TryGetValue
                // above. Calling again then finds that entry and updates it, so no call is lost.
                AddCallInfo(aStatOwner, aMethodName, aDurationMS, aSizeInBytes, aIsOnGUIThread, aReceivedError, aMethodParams);
            }
        }

        /// <summary>
        /// Recovers the display fields from the key by splitting on '.'. Part 0 is the owner and is
        /// skipped. For the key "Svc.GetWLItems.abc.", MethodName becomes "GetWLItems",
        /// MainArgDescription becomes "abc" and SecondaryArgDescription becomes the empty string.
        /// </summary>
        private static MethodCallStats BuildNewStatsInstance(string aStatOwner, string wCacheKey)
        {
            if (!wCacheKey.Contains("."))
                return new MethodCallStats { MethodName = wCacheKey, StatOwner = aStatOwner };

            string[] lArgs = wCacheKey.Split('.');

            MethodCallStats lStats = new MethodCallStats();
            lStats.StatOwner = aStatOwner;

            if (lArgs.Length > 1)
            {
                lStats.MethodName = lArgs[1];
            }

            if (lArgs.Length > 2)
            {
                lStats.MainArgDescription = lArgs[2];
            }

            if (lArgs.Length > 3)
            {
                lStats.SecondaryArgDescription = lArgs[3];
            }

            return lStats;
        }

        /// <summary>
        /// Builds the key as "owner.method" or "owner.method.argument". GetWL* calls (except
        /// GetWLCount) and GetLookup* calls are keyed by a string first argument, UpdateLookup*
        /// calls by the DataSet name, and the study-data calls by the first argument's ToString().
        /// GetBinaryStudyDataByKeyWithLockHint is keyed by the Action property of a GetDataParams
        /// argument. In every other case, or when no argument qualifies, the key falls back to the
        /// method name alone.
        /// </summary>
        private string GetCacheKey(string aStatOwner, string aMethodName, object[] aMethodParams)
        {
            string lPrimaryKeyString = "";
            if (aMethodName.StartsWith("GetWL") && !aMethodName.StartsWith("GetWLCount"))
            {
                if ((aMethodParams != null) && (aMethodParams.Length > 0) && (aMethodParams[0] is string))
                {
                    // The trailing empty third part leaves a final '.', so BuildNewStatsInstance
                    // gets four parts and sets SecondaryArgDescription to the empty string.
                    lPrimaryKeyString = String.Format("{0}.{1}.{2}",
                        aMethodName, (string)aMethodParams[0], "");
                }
            }
            else if (aMethodName.StartsWith("GetLookup"))
            {
                if ((aMethodParams != null) && (aMethodParams.Length > 0) && (aMethodParams[0] is string))
                {
                    lPrimaryKeyString = String.Format("{0}.{1}", aMethodName, (string)aMethodParams[0]);
                }
            }
            else if (aMethodName.StartsWith("UpdateLookup"))
            {
                if ((aMethodParams != null) && (aMethodParams.Length > 0) && (aMethodParams[0] is System.Data.DataSet))
                {
                    lPrimaryKeyString = String.Format("{0}.{1}", aMethodName, ((System.Data.DataSet)aMethodParams[0]).DataSetName);
                }
            }
            else if (aMethodName.Equals("GetStudyDataByKey") || aMethodName.Equals("GetBinaryStudyDataByKey")
                        || aMethodName.StartsWith("UpdateStudyData") || aMethodName.StartsWith("UpdateMultipleStudyData"))
            {
                if ((aMethodParams != null) && (aMethodParams.Length > 0))
                {
                    lPrimaryKeyString = String.Format("{0}.{1}", aMethodName, aMethodParams[0].ToString());
                }
            }
            else if (aMethodName.Equals("GetBinaryStudyDataByKeyWithLockHint")
                     && aMethodParams != null
                     && aMethodParams.Length > 0
                     && aMethodParams[0].GetType().Name == "GetDataParams")
            {
                // The argument type is matched only by its simple name, and its Action is read by
                // reflection, so the type itself need not be referenced here. A missing property
                // gives null, which Convert.ToString turns into an empty string.
                lPrimaryKeyString = String.Format("{0}.{1}", aMethodName, Convert.ToString(GetProperty(aMethodParams[0], "Action")));
            }

            if (String.IsNullOrEmpty(lPrimaryKeyString))
            {
                lPrimaryKeyString = aMethodName;
            }

            return String.Format("{0}.{1}", aStatOwner, lPrimaryKeyString);
        }

        /// <summary>
        /// Helper method to get the value of a property using the supplied property name.
        /// </summary>
        /// <param name="aObject">The object from which to get the value.</param>
        /// <param name="aPropertyName">Property name to get the value from.</param>
        /// <returns>Property value from the supplied object.</returns>
        private object GetProperty(object aObject, string aPropertyName)
        {
            object lPropertyValue = null;

            System.Reflection.PropertyInfo lPropertyInfo = aObject.GetType().GetProperty(aPropertyName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            if (lPropertyInfo != null)
            {
                lPropertyValue = lPropertyInfo.GetValue(aObject);
            }

            return lPropertyValue;
        }

        protected virtual void DoSave(DateTimeOffset aStartPeriod, DateTimeOffset aEndPeriod, MethodCallStats[] aStats)
        {
            //intentionally left blank.  We want to use Inheritance for data object and other implementations.
        }

        /// <summary>
        /// Runs the caller's action while holding mFlushLock. A Flush started in the meantime waits
        /// before swapping dictionaries, so all of these adds land in the same period.
        /// </summary>
        public void AddCallInfoInBulk(Action aBulkAddCallInfo)
        {
            lock (mFlushLock)
            {
                aBulkAddCallInfo();
            }
        }

        /// <summary>
        /// Optionally sleeps first. It then captures the current dictionary, and under the lock
        /// installs an empty one and restarts StartTime. The captured entries are saved as the
        /// period from the old StartTime to now. The captured dictionary is returned whether or not
        /// a save happened, and save failures are logged, not rethrown.
        /// </summary>
        public ConcurrentDictionary<string, MethodCallStats> Flush()
        {
            if (SleepDuringFlushInMS > 0)
            {
                System.Threading.Thread.Sleep(SleepDuringFlushInMS);
            }

            ConcurrentDictionary<string, MethodCallStats> lStatsToSave = mStatsByMethodName;
            DateTimeOffset lStartTime;

            lock (mFlushLock)
            {
                lStartTime = StartTime;
                mStatsByMethodName = new ConcurrentDictionary<string, MethodCallStats>();
                StartTime = DateTimeOffset.Now;
            }

            if (lStatsToSave.Count > 0)
            {
                try
                {
                    //If there are only UpdateMethodCallStats entries, don't upload since we'll just add more records.
                    if (HasStatsOtherThanUpdateMethodCallStats(lStatsToSave))
                    {
                        // When saving is disabled, the period's entries are still dropped from the
                        // aggregator and only returned to the caller.
                        if (!DisableSavingToService)
                            DoSave(lStartTime, DateTimeOffset.Now, lStatsToSave.Values.ToArray<MethodCallStats>());
                    }
                    else
                    {
                        DateOfLastSkippedUpload = DateTimeOffset.Now;
                    }
                }
                catch (Exception lEx)
                {
                    Logger.WriteError("Caught exception: " + lEx.ToString());
                }
            }

            return lStatsToSave;
        }

        /// <summary>
        /// Locks the individual stats object, so concurrent calls for the same key don't lose
        /// increments. A minimum of 0 is treated as not yet set. For example, durations of 0 and
        /// then 5 leave MinMS at 5, because the second call sees MinMS == 0 and overwrites it.
        /// </summary>
        private void UpdateStats(MethodCallStats wStats, int aDurationMS, int aSizeInBytes, bool aIsOnMainThread, bool aReceivedError)
        {
            lock (wStats)
            {
                wStats.TimesCalled++;
                wStats.TotalMS += aDurationMS;
                wStats.TotalBytes += aSizeInBytes;

                if (wStats.MaxMS < aDurationMS)
                    wStats.MaxMS = aDurationMS;
                if (wStats.MaxBytes < aSizeInBytes)
                    wStats.MaxBytes = aSizeInBytes;
                if ((wStats.MinMS > aDurationMS) || (wStats.MinMS == 0))
                    wStats.MinMS = aDurationMS;
                if ((wStats.MinBytes > aSizeInBytes) || (wStats.MinBytes == 0))
                    wStats.MinBytes = aSizeInBytes;
                if (aIsOnMainThread)
                    wStats.TimesCalledOnMainThread++;
                if (aReceivedError)
                    wStats.ErrorCount++;
            }
        }

        /// <summary>
        /// Stops the timer first so it can't race the final flush. Any remaining stats are flushed
        /// only while still enabled. IsEnabled is then cleared so later AddCallInfo calls return
        /// early.
        /// </summary>
        public void Dispose()
        {
            if (mFlushTimer != null)
            {
                mFlushTimer.Dispose();
            }

            if (IsEnabled)
            {
                Flush();
            }

            IsEnabled = false;
        }

        private bool HasStatsOtherThanUpdateMethodCallStats(ConcurrentDictionary<string, MethodCallStats> aStatsDictionary)
        {
            // Flush calls this only with a non-empty dictionary, so the empty-dictionary result of
            // true is never used there.
            if (aStatsDictionary.Count == 0)
                return true;

            return (!aStatsDictionary.Keys.All<string>(x => x.Contains("UpdateMethodCallStats")));
        }

        /// <summary>
        /// Sums only the current, unflushed period. The owner is matched on "owner." so that owner
        /// "A" does not include keys of owner "AB". The other three totals below use the same
        /// matching.
        /// </summary>
        public int GetTotalBytesByOwner(string aOwner)
        {
            return mStatsByMethodName.Keys.Where(x => x.StartsWith(aOwner + ".")).Sum(x => mStatsByMethodName[x].TotalBytes);
        }

        public int GetTotalMSByOwner(string aOwner)
        {
            return mStatsByMethodName.Keys.Where(x => x.StartsWith(aOwner + ".")).Sum(x => mStatsByMethodName[x].TotalMS);
        }

        public int GetTotalCallsOnMainThread(string aOwner)
        {
            return mStatsByMethodName.Keys.Where(x => x.StartsWith(aOwner + ".")).Sum(x => mStatsByMethodName[x].TimesCalledOnMainThread);
        }

        public int GetTotalServiceCalls(string aOwner)
        {
            return mStatsByMethodName.Keys.Where(x => x.StartsWith(aOwner + ".")).Sum(x => mStatsByMethodName[x].TimesCalled);
        }
    }
}
