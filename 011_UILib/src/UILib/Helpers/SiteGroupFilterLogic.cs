/*
 * Selects site-group codes from the site-group dataset, either the groups linked to one site or
 * those touching any site of a practice, and then narrows such a list to the groups a user may
 * see. A user may see a group when every site linked to it belongs to a practice assigned to that
 * user, with the practices read from the personnel lookup. The selection methods return active
 * groups of the requested type, ordered by display order, description and then code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using WCFClient;
using WCFClient.ServiceReference;

namespace UILib.Helpers
{ 
    public class SiteGroupFilterLogic
    {
        public static List<String> GetSiteGroupsForSite(SiteGroup aSiteGroupDS,
            String currentSiteCode, String aSiteGroupType)
        {
            // Starts from the link rows of the current site, so a group appears only if it is
            // linked to that site.
            return aSiteGroupDS.l_site_group_x_site.Where(x => x.site_code == currentSiteCode
                    && (x.l_site_groupRow.active_flag == "Y")
                    && (x.l_site_groupRow.site_group_type_code == aSiteGroupType))
                    .OrderBy(x => x.l_site_groupRow.display_order)
                    .ThenBy(x => x.l_site_groupRow.description)
                    .ThenBy(x => x.site_group_code)
                    .Select(x => x.site_group_code).ToList();
        }

        public static List<String> GetSiteGroupsForPractice(SiteGroup aSiteGroup,
            List<String> aSiteCodes, String aSiteGroupType)
        {
            // A group qualifies when at least one of its linked sites is in aSiteCodes.
            return aSiteGroup.l_site_group.Where(x =>
                    x.active_flag == "Y" &&
                    x.site_group_type_code == aSiteGroupType &&
                        x.Getl_site_group_x_siteRows().Any(y => aSiteCodes.Contains(y.site_code)))
                    .OrderBy(x => x.display_order)
                    .ThenBy(x => x.description)
                    .ThenBy(x => x.site_group_code)
                    .Select(x => x.site_group_code).ToList();
        }

        public static List<String> GetSiteGroupsForPractice(SiteGroup aSiteGroupDS, Organization aOrgDS,
            String aCurrentPracticeCode, String aSiteGroupType)
        {
            Organization.l_practiceRow lPractice = aOrgDS.l_practice.FindBypractice_code(aCurrentPracticeCode);

            // An unknown practice code yields an empty list.
            if (lPractice != null)
            {
                var lSites = lPractice.Getl_siteRows().Select(x => x.site_code).ToList();
                return GetSiteGroupsForPractice(aSiteGroupDS, lSites, aSiteGroupType);
            }
            return new List<string>();
        }

        #region Site Groups By User
        public static List<String> GetSiteGroupsByUser(String aUserID,
            List<String> aSiteGroupList, Organization aOrganization, SiteGroup aSiteGroupDS)
        {
            // Passing null makes GetPracticesForUser load the personnel lookup for this user.
            List<String> lPracticeList = GetPracticesForUser(aUserID, null);

            return GetAuthorizedSiteGroupsByPracticeList(lPracticeList, aSiteGroupList, aOrganization, aSiteGroupDS);
        }

        private static List<String> GetPracticesForUser(String aUserID, Personnel aPersonnel)
        {
            List<String> lAuthPractices = new List<String>();

            // User IDs match ignoring case; the given dataset is used only if it already holds the
            // user, otherwise the lookup dataset is fetched and initialised for that ID.
            if ((aPersonnel == null) || (aPersonnel.l_user.FirstOrDefault(x =>
                x.user_id.Equals(aUserID, StringComparison.CurrentCultureIgnoreCase)) == null))
            {
                // we need to look it up
                aPersonnel = DataStore.GetLookupDataSet<Personnel>();
                aPersonnel.InitPersonnelLookupByUserID(aUserID);
            }

            var ldsUser = aPersonnel.l_user.FirstOrDefault(x =>
                x.user_id.Equals(aUserID, StringComparison.CurrentCultureIgnoreCase));

            // A user who is not found gets no practices, which leaves every group unauthorized.
            if (ldsUser != null)
            {
                lAuthPractices = ldsUser.l_personRow.Getl_practice_x_personRows().Select(x=>x.practice_code).ToList();
            }

            return lAuthPractices;
        }

        public static List<String> GetAuthorizedSiteGroupsByPracticeList(
            List<String> aPracticeList, List<String> aSiteGroupList, Organization aOrganizationDS,
            SiteGroup aSiteGroupDS)
        {
            var lRetVal = new List<string>();
            // With no practices or no groups to check, nothing is authorized.
            if ((aPracticeList.Count == 0) || (aSiteGroupList.Count == 0))
            {
                return lRetVal;
            }

            foreach (var lSG in aSiteGroupList)
            {
                var ldsSG = aSiteGroupDS.l_site_group.FindBysite_group_code(lSG);

                List<String> large = null;

                if (ldsSG != null)
                {
                    large = ldsSG.Getl_site_group_x_siteRows().Select(x => x.site_code).ToList();
                    // All is true for an empty sequence, so a group with no linked sites passes;
                    // codes missing from the site-group table are dropped, and the result keeps
                    // the input order.
                    if (large.All(x => aPracticeList.Contains(aOrganizationDS.l_site.FindBysite_code(x).practice_code)))
                    {
                        lRetVal.Add(lSG);
                    }
                }
            }
            return lRetVal;
        }
        #endregion
    }
}
