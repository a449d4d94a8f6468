// Stand-in for Enterprise Library 5 Caching (Microsoft.Practices.EnterpriseLibrary.Caching):
// CacheFactory and a cache manager that holds items in memory, scavenges the least recently used
// when full, and keeps a copy in isolated storage when the configured
// backing store is an isolated-storage one, so the items outlive the process.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Caching.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.Caching
{
    public static class CacheFactory
    {
        public static ICacheManager GetCacheManager()
        {
            return EnterpriseLibraryContainer.Current.GetInstance<ICacheManager>();
        }

        public static ICacheManager GetCacheManager(string cacheManagerName)
        {
            return EnterpriseLibraryContainer.Current.GetInstance<ICacheManager>(cacheManagerName);
        }
    }

    public interface ICacheManager
    {
        int Count { get; }
        void Add(string key, object value);
        object GetData(string key);
        void Remove(string key);
        void Flush();
    }

    [Serializable]
    internal class CacheEntry
    {
        public string Key;
        public object Value;
        [NonSerialized]
        public DateTime LastAccessed;
    }

    public class CacheManager : ICacheManager
    {
        private readonly Dictionary<string, CacheEntry> mItems = new Dictionary<string, CacheEntry>();
        private readonly int mMaximumElements;
        private readonly int mNumberToRemove;
        private readonly IsolatedStorageBackingStore mStore;

        internal CacheManager(CacheManagerData aData, BackingStoreData aStore)
        {
            mMaximumElements = aData.MaximumElementsInCacheBeforeScavenging;
            mNumberToRemove = aData.NumberToRemoveWhenScavenging;
            if (aStore != null && aStore.TypeName.Contains("IsolatedStorageBackingStore"))
            {
                mStore = new IsolatedStorageBackingStore(aStore.PartitionName ?? aStore.Name);
                foreach (CacheEntry wEntry in mStore.Load())
                {
                    wEntry.LastAccessed = DateTime.Now;
                    mItems[wEntry.Key] = wEntry;
                }
            }
        }

        public int Count
        {
            get
            {
                lock (mItems)
                {
                    return mItems.Count;
                }
            }
        }

        /// <summary>
        /// Replaces any item under the same key.
        /// </summary>
        public void Add(string key, object value)
        {
            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentException("The key must not be empty", "key");
            }
            CacheEntry wEntry = new CacheEntry { Key = key, Value = value, LastAccessed = DateTime.Now };
            lock (mItems)
            {
                if (mStore != null)
                {
                    mStore.Save(wEntry);
                }
                mItems[key] = wEntry;
                if (mItems.Count > mMaximumElements)
                {
                    // Scavenging runs here, synchronously inside Add and under the lock, so Count
                    // never stays above the maximum. Enterprise Library's own cache manager hands
                    // scavenging to a background scheduler instead.
                    Scavenge();
                }
            }
        }

        public object GetData(string key)
        {
            lock (mItems)
            {
                CacheEntry wEntry;
                if (!mItems.TryGetValue(key, out wEntry))
                {
                    return null;
                }
                wEntry.LastAccessed = DateTime.Now;
                return wEntry.Value;
            }
        }

        public void Remove(string key)
        {
            lock (mItems)
            {
                RemoveEntry(key);
            }
        }

        public void Flush()
        {
            lock (mItems)
            {
                foreach (string wKey in mItems.Keys.ToList())
                {
                    RemoveEntry(wKey);
                }
            }
        }

        private void RemoveEntry(string aKey)
        {
            if (mItems.Remove(aKey) && mStore != null)
            {
                mStore.Remove(aKey);
            }
        }

        /// <summary>
        /// Drops the least recently used items.
        /// </summary>
        private void Scavenge()
        {
            // Items are ranked by last access time alone. Enterprise Library ranks by item
            // priority first and never scavenges NotRemovable items, but this Add takes no
            // priority.
            foreach (CacheEntry wEntry in mItems.Values.OrderBy(x => x.LastAccessed).Take(mNumberToRemove).ToList())
            {
                RemoveEntry(wEntry.Key);
            }
        }
    }

    /// <summary>
    /// One file per item, binary serialized, in a folder named after the partition in the user's
    /// isolated storage. An unreadable file makes loading fail.
    /// </summary>
    internal class IsolatedStorageBackingStore
    {
        private readonly string mPartition;

        public IsolatedStorageBackingStore(string aPartition)
        {
            mPartition = aPartition;
            using (IsolatedStorageFile wStore = OpenStore())
            {
                wStore.CreateDirectory(mPartition);
            }
        }

        private static IsolatedStorageFile OpenStore()
        {
            return IsolatedStorageFile.GetUserStoreForAssembly();
        }

        private string FileOf(string aKey)
        {
            using (SHA1 wHash = SHA1.Create())
            {
                return mPartition + "/" + BitConverter.ToString(wHash.ComputeHash(Encoding.UTF8.GetBytes(aKey))).Replace("-", "") + ".item";
            }
        }

        public List<CacheEntry> Load()
        {
            List<CacheEntry> wEntries = new List<CacheEntry>();
            using (IsolatedStorageFile wStore = OpenStore())
            {
                foreach (string wName in wStore.GetFileNames(mPartition + "/*.item"))
                {
                    using (IsolatedStorageFileStream wStream = new IsolatedStorageFileStream(mPartition + "/" + wName, FileMode.Open, FileAccess.Read, wStore))
                    {
                        wEntries.Add((CacheEntry)new BinaryFormatter().Deserialize(wStream));
                    }
                }
            }
            return wEntries;
        }

        public void Save(CacheEntry aEntry)
        {
            using (IsolatedStorageFile wStore = OpenStore())
            using (IsolatedStorageFileStream wStream = new IsolatedStorageFileStream(FileOf(aEntry.Key), FileMode.Create, FileAccess.Write, wStore))
            {
                new BinaryFormatter().Serialize(wStream, aEntry);
            }
        }

        public void Remove(string aKey)
        {
            using (IsolatedStorageFile wStore = OpenStore())
            {
                string wFile = FileOf(aKey);
                if (wStore.FileExists(wFile))
                {
                    wStore.DeleteFile(wFile);
                }
            }
        }
    }
}
