// Stand-in for Enterprise Library 5 Caching configuration
// (Microsoft.Practices.EnterpriseLibrary.Caching.Configuration): the cachingConfiguration section
// with its cache managers and backing stores.
using System.Collections.Generic;
using System.Xml.Linq;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.Caching.Configuration
{
    public class CacheManagerSettings : XmlConfigurationSection
    {
        public const string SectionName = "cachingConfiguration";

        public CacheManagerSettings()
        {
            CacheManagers = new List<CacheManagerData>();
            BackingStores = new List<BackingStoreData>();
        }

        public string DefaultCacheManager { get; set; }
        internal List<CacheManagerData> CacheManagers { get; private set; }
        internal List<BackingStoreData> BackingStores { get; private set; }

        internal override void Load(XElement aElement)
        {
            DefaultCacheManager = Attr(aElement, "defaultCacheManager");
            foreach (XElement wAdd in Adds(aElement, "cacheManagers"))
            {
                // Each cache manager's expirationPollFrequencyInSeconds attribute is not read in
                // this stub, unlike Enterprise Library, which reads it for every cache manager.
                CacheManagers.Add(new CacheManagerData
                {
                    Name = Attr(wAdd, "name"),
                    MaximumElementsInCacheBeforeScavenging = int.Parse(Attr(wAdd, "maximumElementsInCacheBeforeScavenging", "1000")),
                    NumberToRemoveWhenScavenging = int.Parse(Attr(wAdd, "numberToRemoveWhenScavenging", "10")),
                    BackingStoreName = Attr(wAdd, "backingStoreName"),
                });
            }
            foreach (XElement wAdd in Adds(aElement, "backingStores"))
            {
                BackingStores.Add(new BackingStoreData
                {
                    Name = Attr(wAdd, "name"),
                    TypeName = Attr(wAdd, "type", ""),
                    PartitionName = Attr(wAdd, "partitionName"),
                });
            }
        }
    }

    internal class CacheManagerData
    {
        public string Name { get; set; }
        public int MaximumElementsInCacheBeforeScavenging { get; set; }
        public int NumberToRemoveWhenScavenging { get; set; }
        public string BackingStoreName { get; set; }
    }

    internal class BackingStoreData
    {
        public string Name { get; set; }
        public string TypeName { get; set; }
        public string PartitionName { get; set; }
    }
}
