// Stand-in for Enterprise Library 5 Caching expirations
// (Microsoft.Practices.EnterpriseLibrary.Caching.Expirations): an item leaves the cache at a
// fixed time or after it has gone unread for a while.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Caching.Expirations
{
    public interface ICacheItemExpiration
    {
        bool HasExpired(DateTime aLastAccessed, DateTime aNow);
    }

    [Serializable]
    public class AbsoluteTime : ICacheItemExpiration
    {
        private readonly DateTime mAbsoluteExpirationTime;

        public AbsoluteTime(DateTime absoluteTime)
        {
            mAbsoluteExpirationTime = absoluteTime;
        }

        public AbsoluteTime(TimeSpan timeFromNow)
            : this(DateTime.Now + timeFromNow)
        {
        }

        public bool HasExpired(DateTime aLastAccessed, DateTime aNow)
        {
            return aNow >= mAbsoluteExpirationTime;
        }
    }

    [Serializable]
    public class SlidingTime : ICacheItemExpiration
    {
        private readonly TimeSpan mItemSlidingExpiration;

        public SlidingTime(TimeSpan slidingExpiration)
        {
            mItemSlidingExpiration = slidingExpiration;
        }

        public bool HasExpired(DateTime aLastAccessed, DateTime aNow)
        {
            return aNow - aLastAccessed >= mItemSlidingExpiration;
        }
    }
}
