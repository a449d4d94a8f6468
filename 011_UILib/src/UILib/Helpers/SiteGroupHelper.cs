/*
 * Caches the authorized site-group codes that SiteGroupFilterLogic produces, per user, site or
 * practice, and group type. Each lookup builds a key, reuses the stored list only if it was built
 * from the same SiteGroup and Organization instances, and otherwise recomputes it and stores it
 * under that key. The cache is a static synchronized Hashtable shared by all callers, and entries
 * are only overwritten, never removed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using WCFClient.ServiceReference;

namespace UILib.Helpers
{
    public class SiteGroupHelper
    {
        private static Hashtable mCache = Hashtable.Synchronized(new Hashtable());

        public static List<string> GetSiteGroupsForUserAndSite(SiteGroup aSiteGroupDS,
            Organization aOrganizationDS, string aUserID, string aCurrentSiteCode,
            string aSiteGroupType)
        {
            var lRetVal = new List<string>();
            // Example: user u1, site S1 and type T give "SiteGroupsFor:u1.Site:S1.Type:T"; the
            // Site: and Practice: prefixes keep site and practice entries for the same code apart.
            String lCacheKey = GetCacheKey(aUserID, "Site:" + aCurrentSiteCode, aSiteGroupType);

            var lCacheItem = (SiteGroupHelperCacheItem)mCache[lCacheKey];

            if (!IsValid(lCacheItem, aSiteGroupDS, aOrganizationDS))
            {
                var SiteGroupList = SiteGroupFilterLogic.GetSiteGroupsForSite(aSiteGroupDS,
                        aCurrentSiteCode, aSiteGroupType);

                var authorizedSiteGroupList = SiteGroupFilterLogic.GetSiteGroupsByUser(aUserID, SiteGroupList, aOrganizationDS, aSiteGroupDS);

                lCacheItem = new SiteGroupHelperCacheItem(aSiteGroupDS, aOrganizationDS, lCacheKey);
                lCacheItem.SiteGroupList = authorizedSiteGroupList;
                mCache[lCacheKey] = lCacheItem;
            }
            // The cached list itself is returned, so every caller with this key shares one
            // instance.
            lRetVal = lCacheItem.SiteGroupList;
            return lRetVal;
        }

        public static List<string> GetSiteGroupsForUserAndPractice(SiteGroup aSiteGroupDS,
            Organization aOrganizationDS, string aUserID, string aCurrentPracticeCode,
            string aSiteGroupType)
        {
            var lRetVal = new List<string>();
            var lCacheKey = GetCacheKey(aUserID, "Practice:" + aCurrentPracticeCode, aSiteGroupType);

            var lCacheItem = (SiteGroupHelperCacheItem)mCache[lCacheKey];

            if (!IsValid(lCacheItem, aSiteGroupDS, aOrganizationDS))
            {
                // Practice groups need only one linked site in the practice, but the user filter
                // below still requires all of their sites.
                var lSiteGroupList =  SiteGroupFilterLogic.GetSiteGroupsForPractice(aSiteGroupDS, aOrganizationDS, aCurrentPracticeCode,
                        aSiteGroupType);

                var lAuthorizedSiteGroupList = SiteGroupFilterLogic.GetSiteGroupsByUser(aUserID, lSiteGroupList, aOrganizationDS, aSiteGroupDS);

                lCacheItem = new SiteGroupHelperCacheItem(aSiteGroupDS, aOrganizationDS, lCacheKey);
                lCacheItem.SiteGroupList = lAuthorizedSiteGroupList;
                mCache[lCacheKey] = lCacheItem;
            }

            lRetVal = lCacheItem.SiteGroupList;
            return lRetVal;
        }        

        public static bool IsValid(SiteGroupHelperCacheItem wCacheItem, SiteGroup aSiteGroupDS,
            Organization aOrganization)
        {
            // Datasets are compared by reference, so a reloaded dataset, even with equal contents,
            // causes a rebuild.
            return (wCacheItem != null
                && (wCacheItem.mOrganization == aOrganization)
                && (wCacheItem.mSiteGroup == aSiteGroupDS));
        }

        public static string GetCacheKey(string aUserID, string aOrgFilter, string aSiteGroupType)
        {
            return String.Format("SiteGroupsFor:{0}.{1}.Type:{2}",aUserID, aOrgFilter, aSiteGroupType);
        }
    }

    /// <summary>
    /// Records the dataset instances an entry was built from, so IsValid can tell whether it is
    /// stale.
    /// </summary>
    public class SiteGroupHelperCacheItem
    {
        internal SiteGroup mSiteGroup;
        internal Organization mOrganization;
        internal String mCacheKey;
        public List<String> SiteGroupList { get; internal set; }
        public SiteGroupHelperCacheItem(SiteGroup aSiteGroup, Organization aOrganization,
            String aCacheKey)
        {
            mSiteGroup = aSiteGroup;
            mOrganization = aOrganization;
            mCacheKey = aCacheKey;
        }
    }
}
