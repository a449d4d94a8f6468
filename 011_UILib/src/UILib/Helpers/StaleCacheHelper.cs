using System;
using System.Collections.Generic;

namespace UILib.Helpers
{
    /// <summary>
    /// Decides when a cached lookup data set is old enough to be fetched again from the server.
    /// </summary>
    public static class StaleCacheHelper
    {
        /// <summary>
        /// How long a lookup served from the cache counts as current.
        /// </summary>
        public static readonly TimeSpan StaleAfter = TimeSpan.FromMinutes(10);

        private static readonly Dictionary<string, DateTime> mLastRefresh = new Dictionary<string, DateTime>();

        /// <summary>
        /// True when the data set was last refreshed through here longer than StaleAfter ago; the
        /// caller then fetches it again, so the clock restarts. The first ask starts the clock.
        /// </summary>
        public static bool IsStale(string aDataSetName)
        {
            lock (mLastRefresh)
            {
                DateTime wNow = DateTime.Now;
                DateTime wLast;
                if (!mLastRefresh.TryGetValue(aDataSetName, out wLast))
                {
                    mLastRefresh[aDataSetName] = wNow;
                    return false;
                }
                if (wNow - wLast < StaleAfter)
                    return false;
                mLastRefresh[aDataSetName] = wNow;
                return true;
            }
        }
    }
}
