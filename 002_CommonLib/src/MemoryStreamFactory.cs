using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

namespace CommonLib
{
    /// <summary>
    /// This factory produces Pooled Memory Streams 
    /// </summary>

    public class MemoryStreamFactory
    {
        public static MemoryStream GetMemoryStream()
        {
            return GetMemoryStream(1024);
        }

        /// <summary>
        /// The pool can go over this total because removal only happens once there are more than
        /// the minimum number of entries.
        /// </summary>
        private static int mMaxTotalSizeOfPool = 30000000; // max pool total size restricted to 30 MB (the pool may go over this in certain circumstances)
        private static int mMaxSizeOfAPoolItem = 16777216; // max pool item size restricted to 16 MB (this will always be kept in pool)
        private static int mMaxPoolEntries = 8; // max pool size restricted to 8 items (this will always be kept in pool)
        private static int mMinPoolEntries = 2; // up to the minimum pool size will be maintained (as long as the max pool size is not exceeded)

        private static List<PooledMemoryStream> mPool = new List<PooledMemoryStream>();

        /// <summary>
        /// Get a memory stream with specified initial capacity (auto increases if exceeded)
        /// </summary>
        public static MemoryStream GetMemoryStream(int aInitalSize)
        {
            if (aInitalSize > mMaxSizeOfAPoolItem)
            {
                // Large requests are capped so pooled streams stay within the size the pool will
                // keep; a bigger stream grows as it is written to.
                aInitalSize = mMaxSizeOfAPoolItem; // trying to grab a large capacity memory stream will resolve in the Memory Pool Factory pool never sufficing
            }
            lock (mPool)
            {
                if (mPool.Count > 0)
                {
                    PooledMemoryStream wPooledMemoryStreamToGive = null;

                    // The pool is sorted largest first, so going from the end finds the smallest
                    // stream that is big enough.
                    for (int i = mPool.Count-1; i >=0; i--)
                    {
                        if (mPool[i].Capacity > aInitalSize)
                        {
                            wPooledMemoryStreamToGive = mPool[i];
                            break;
                        }
                    }
                    if (wPooledMemoryStreamToGive == null)
                    { // there was not a large enough item in the pool, take the largest item and increase the size
                        // No stream is big enough, so the largest is taken and grown to 110%, for
                        // example 1000 gives 1100, capped at the item limit.
                        wPooledMemoryStreamToGive = mPool[0];
                        int newInitialSize = (int)(aInitalSize * 1.1);
                        if (aInitalSize < mMaxSizeOfAPoolItem && newInitialSize > mMaxSizeOfAPoolItem)
                        {
                            // Always keep memory streams of devine size  to avoid the memory stream factory never suffices and large memory allocations are constantly allocated fresh
                            newInitialSize = mMaxSizeOfAPoolItem;
                        }
                        // may not be need as the memory stream will increase the capacity if it is exceeded during write
                        try
                        {
                            wPooledMemoryStreamToGive.Capacity = newInitialSize;
                        }
                        catch (OutOfMemoryException)
                        {
                            // The text has a literal {0} placeholder with the size added after it.
                            Logger.WriteError("Attempting to recover from out of memory exception reallocating {0}" + newInitialSize.ToString());
                            GC.Collect(2, GCCollectionMode.Forced);
                            // After a forced collection the exact size is tried again; a second
                            // out of memory error goes to the caller.
                            wPooledMemoryStreamToGive.Capacity = aInitalSize;
                        }

                    }
                    wPooledMemoryStreamToGive.ReOpen();
                    mPool.Remove(wPooledMemoryStreamToGive);
                    return wPooledMemoryStreamToGive;
                }
                else
                { // nothing was in the pool so make some new stuff
                    try
                    {
                        // New streams get 5% extra, for example 1024 gives 1075, to leave room for
                        // small overruns.
                        return new PooledMemoryStream((int)(aInitalSize * 1.05));  // add 5% onto the memory stream to make sure we don't have extra allocations though
                    }
                    catch (OutOfMemoryException)
                    {
                        Logger.WriteError("Attempting to recover from out of memory exception reallocating {0}" + ((int)(aInitalSize * 1.05)).ToString());
                        GC.Collect(2, GCCollectionMode.Forced);
                        return new PooledMemoryStream(aInitalSize);
                    }
                }
            }
        }

        /// <summary>
        /// Releases a memory stream back to the pool
        /// </summary>
        public static void ReleaseMemoryStream(PooledMemoryStream aMsToRelease)
        {
            try
            {
                // Setting Position throws on a disposed stream, so a disposed stream is quietly
                // dropped and never pooled.
                aMsToRelease.Position = 0;
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            
            aMsToRelease.SetLength(0);

            // Streams that grew past the item limit while in use are disposed for real instead of
            // kept.
            if (aMsToRelease.Capacity > mMaxSizeOfAPoolItem)
            {
                Logger.WriteWarning("Memorystream was to large to keep.  Size was: " + aMsToRelease.Capacity.ToString());
                aMsToRelease.RealDispose();
                return;
            }
            lock (mPool)
            {
                mPool.Add(aMsToRelease);
                mPool.Sort(new MSComparer());

                long freeMemory = 0;
                foreach (MemoryStream smallMemory in mPool)
                {
                    freeMemory += smallMemory.Capacity;
                }

                // Over the total size, the stream just released is dropped rather than the largest
                // one.
                if (freeMemory > mMaxTotalSizeOfPool && mPool.Count > mMinPoolEntries)
                {
                    mPool.Remove(aMsToRelease);
                    aMsToRelease.RealDispose();
                }
                else if (mPool.Count > mMaxPoolEntries)
                {
                    // After sorting, the last entry is the smallest, so that is the one removed
                    // when there are too many.
                    PooledMemoryStream wReallyDead = mPool[mPool.Count - 1];
                    mPool.RemoveAt(mPool.Count - 1);
                    wReallyDead.RealDispose();
                }
            }
        }

        public class MSComparer : IComparer<MemoryStream>
        {
            public int Compare(MemoryStream first, MemoryStream second)
            {
                // Arguments are reversed so the list sorts by falling capacity.
                return second.Capacity.CompareTo(first.Capacity);
            }
        }

    }
}
