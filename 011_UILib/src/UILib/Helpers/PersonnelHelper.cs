/*
 * Builds dictionaries of user rows from the Personnel lookup, keyed by user_id and filtered by a
 * role flag column and by practice membership. Site and modality variants turn their codes into
 * practice codes and delegate to GetPersonnelyByRoleAndPractice. That method caches its result per
 * role and practice list for an hour and reuses it only while the same Personnel object is
 * supplied. Requested extra user IDs are merged into a copy, so the cached dictionary stays
 * unchanged. Other helpers count users, collect NPIs, test practice membership and map a user ID
 * to its key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CommonLib;
using Localization;
using System.Windows.Forms;
using WCFClient;
using WCFClient.ServiceReference;

namespace UILib.Helpers
{
    public class PersonnelHelper
    {
        /// <summary>
        /// Cache entry pairing the dictionary with the Personnel object it was built from, so a
        /// call with a different dataset object can tell the entry is stale.
        /// </summary>
        public class UsersByRoleAndPractice
        {
            public Personnel personnel { get; set; }
            public Dictionary<string, Personnel.l_userRow> userDictionary { get; set; }
        }

        public static Dictionary<string, Personnel.l_userRow> GetPersonnelyByRoleAndPractice(PersonnelRole aPersonnelRole, string[] aPracticeCodes, string[] aIncludeUserIDs, Personnel aPersonnel)
        {
            if (aPersonnel == null)
            {
                aPersonnel = DataStore.GetLookupDataSet(typeof(Personnel).Name).Data as Personnel;
            }
            // The key depends on the role and on practice order: {"P1","P2"} and {"P2","P1"} are
            // cached separately.
            string cacheKey = "CachedPersonnelByRoleAndPractice-" + aPersonnelRole.ToString() + "-" + string.Join(",", aPracticeCodes);
            UsersByRoleAndPractice wAlreadyCached = CacheWrapper.GetData(cacheKey) as UsersByRoleAndPractice;
            Dictionary<string, Personnel.l_userRow> wDict = null;
            if (wAlreadyCached != null)
            {
                // A Personnel object other than the cached one, for example a reloaded lookup,
                // discards the entry and forces a rebuild.
                if (wAlreadyCached.personnel != aPersonnel)
                {
                    CacheWrapper.Remove(cacheKey);
                    wAlreadyCached = null;
                }
                else
                {
                    // The cached dictionary itself is returned unless users are to be included, in
                    // which case AddSpecifiedUser below adds them to a copy.
                    wDict = wAlreadyCached.userDictionary;
                }
            }
            if (wDict == null)
            {
                // First pass selects active users whose person row has "<role>_flag" = "Y" and at
                // least one practice in the list. They are ordered by last name, then first name,
                // with a null first name sorting as empty. An empty practice list therefore
                // selects no one.
                var selectedUsers = from x in aPersonnel.l_user
                                    where x.active_flag == "Y" && Convert.ToString(x.l_personRow[aPersonnelRole.ToString() + "_flag"]) == "Y" &&
                                            x.l_personRow.Getl_practice_x_personRows().Where(practice => aPracticeCodes.Contains(practice.practice_code)).Count() > 0
                                    orderby x.l_personRow.last_name, (x.l_personRow.Isfirst_nameNull() ? "" : x.l_personRow.first_name)
                                    select x;
                wDict = new Dictionary<string, Personnel.l_userRow>(StringComparer.OrdinalIgnoreCase);
                foreach (Personnel.l_userRow wUserRow in selectedUsers)
                {
                    // The person row is found by the user's user_key, so user keys serve as person
                    // keys here.
                    Personnel.l_practice_x_personRow[] wPractices = aPersonnel.l_person.FindByperson_key_WithCheck(wUserRow.user_key).Getl_practice_x_personRows();
                    int wMatches = 0;
                    foreach (Personnel.l_practice_x_personRow wPractice in wPractices)
                    {
                        if (aPracticeCodes.Contains(wPractice.practice_code))
                        {
                            wMatches++;
                        }
                    }
                    // A user is kept only when the count of their practice links in the list
                    // equals the list length, meaning they belong to every listed practice. With
                    // {"P1","P2"}, a person linked only to P1 counts 1 and is dropped.
                    if (wMatches == aPracticeCodes.Length)
                    {
                        // Keys compare ignoring case, so a user_id equal to an earlier one apart
                        // from case makes Add throw.
                        wDict.Add(wUserRow.user_id, wUserRow);
                    }
                }
                var wNewCache = new UsersByRoleAndPractice() { personnel = aPersonnel, userDictionary = wDict };
                // Stored for one hour under the key built above.
                CacheWrapper.Add(cacheKey, wNewCache, new TimeSpan(1, 0, 0));
            }
            if (aIncludeUserIDs != null)
            {
                // Working on a copy keeps per-call additions out of the cached dictionary.
                wDict = new Dictionary<string, Personnel.l_userRow>(wDict, StringComparer.OrdinalIgnoreCase);
                foreach (string wIncludeUserID in aIncludeUserIDs)
                {
                    AddSpecifiedUser(aPersonnel, wDict, wIncludeUserID);
                }
            }
            return wDict;
        }

        public static Dictionary<string, Personnel.l_userRow> GetPersonnelyByRoleOnly(PersonnelRole aPersonnelRole)
        {
            Personnel wPersonnel = DataStore.GetLookupDataSet(typeof(Personnel).Name).Data as Personnel;
            // Unlike the practice variant, inactive users are included.
            var selectedUsers = from x in wPersonnel.l_user
                                where Convert.ToString(x.l_personRow[aPersonnelRole.ToString() + "_flag"]) == "Y"
                                select x;

            Dictionary<string, Personnel.l_userRow> wDict = new Dictionary<string, Personnel.l_userRow>(StringComparer.OrdinalIgnoreCase);
            foreach (Personnel.l_userRow wUserRow in selectedUsers)
            {
                // Keys are lowercased in addition to the case-insensitive comparer, so lookups
                // match in any case.
                wDict.Add(wUserRow.user_id.ToLower(), wUserRow);
            }
            return wDict;
        }

        public static int GetPersonnelyCountByRole(PersonnelRole aPersonnelRole)
        {
            Personnel wPersonnel = DataStore.GetLookupDataSet(typeof(Personnel).Name).Data as Personnel;
            var selectedUsers = from x in wPersonnel.l_user
                                where x.active_flag == "Y" && Convert.ToString(x.l_personRow[aPersonnelRole.ToString() + "_flag"]) == "Y"
                                select x;
            // Counts only active users whose person row carries the role flag.
            return selectedUsers.ToList().Count;
        }

        public static Dictionary<string, Personnel.l_userRow> GetPersonnelyByRoleAndSite(PersonnelRole aPersonnelRole, string[] aSiteCodes, string[] aIncludeUserIDs, Organization aOrg, Personnel aPersonel)
        {
            if (aOrg == null)
            {
                aOrg = DataStore.GetLookupDataSet(typeof(Organization).Name).Data as Organization;
            }
            var wPracticeList = new List<string>();
            // Each site is mapped to its practice, and each practice is kept once in first-seen
            // order. aPersonel may be null and is passed through, so the delegate then loads the
            // default lookup.
            foreach (string aSiteCode in aSiteCodes)
            {
                string wPractice = aOrg.l_site.FindBysite_code(aSiteCode).practice_code;
                if (!wPracticeList.Contains(wPractice))
                {
                    wPracticeList.Add(wPractice);
                }
            }
            return PersonnelHelper.GetPersonnelyByRoleAndPractice(aPersonnelRole, wPracticeList.ToArray(), aIncludeUserIDs, aPersonel);
        }

        public static Dictionary<string, Personnel.l_userRow> GetPersonnelByRoleFromModalityCode(PersonnelRole aPersonnelRole, string[] aModalityCodes, string[] aIncludeUserIDs, Modality aModality, Organization aOrg, Personnel aPersonel)
        {
            if (aModality == null)
            {
                aModality = DataStore.GetLookupDataSet(typeof(Modality).Name).Data as Modality;
            }
            var wSiteList = new List<string>();
            foreach (string aModalityCode in aModalityCodes)
            {
                // Unknown modality codes are skipped; the rest reduce to distinct site codes for
                // GetPersonnelyByRoleAndSite.
                Modality.l_modalityRow wModRow = aModality.l_modality.FindBymodality_code(aModalityCode);
                if (wModRow != null)
                {
                    string aSiteCode = wModRow.site_code;
                    if (!wSiteList.Contains(aSiteCode))
                    {
                        wSiteList.Add(aSiteCode);
                    }
                }
            }
            return PersonnelHelper.GetPersonnelyByRoleAndSite(aPersonnelRole, wSiteList.ToArray(), aIncludeUserIDs, aOrg, aPersonel);
        }

        public static Dictionary<string, Personnel.l_userRow> GetPersonnelyByRoleAndPractice(PersonnelRole aPersonnelRole, string[] aPracticeCodes)
        {
            // No extra users, and the default Personnel lookup is loaded.
            return GetPersonnelyByRoleAndPractice(aPersonnelRole, aPracticeCodes, null, null);
        }

        private static void AddSpecifiedUser(Personnel wPersonnel, Dictionary<string, Personnel.l_userRow> wUsers, string aIncludeUserID)
        {
            // Null or empty IDs are skipped, as are IDs already present, matched ignoring case
            // through the dictionary's comparer.
            if (!String.IsNullOrEmpty(aIncludeUserID) && !wUsers.ContainsKey(aIncludeUserID))
            {
                if ((wPersonnel != null) && (wPersonnel.l_user.Count > 0))
                {
                    // This lookup matches exact case and applies no active or role filter. An
                    // included user is therefore added even if inactive or outside the role.
                    var selectedUsers = from x in wPersonnel.l_user
                                        where x.user_id == aIncludeUserID
                                        select x;

                    if (selectedUsers.Count() > 0)
                    {
                        Personnel.l_userRow wUserRow = selectedUsers.First();
                        wUsers.Add(wUserRow.user_id, wUserRow);
                    }
                }
            }
        }
        
        /// <summary>
        /// Each member name plus "_flag" names a column of the person table; for example,
        /// referring_physician reads referring_physician_flag. The name is also part of the cache
        /// key, so renaming a member changes both.
        /// </summary>
        public enum PersonnelRole
        {
            technologist, 
            transcriptionist, 
            referring_physician, 
            radiologist, 
            surgeon, 
            um_reviewer, 
            injection_physician,
            marketing_representative
        };

        /// <summary>
        /// To find if this practice is under person row
        /// </summary>
        public static Boolean DoesUserBelongToPractice(Personnel.l_personRow aPersonRow, string aPracticeCode)
        {
            // Practice codes are compared exactly, including case.
            var practices = aPersonRow.Getl_practice_x_personRows();
            foreach(var practice in practices)
            {
                if (practice.practice_code == aPracticeCode)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// To return NPIs under personnel based in their role
        /// </summary>
        public static List<String> GetNPIsByRole(PersonnelRole aPersonnelRole)
        {
            Personnel wPersonnel = DataStoreBase.GetLookupDataSet<Personnel>();

            // Selects active people with the role flag, a non-null NPI and unknown_npi_flag "N",
            // sorted by last and first name.
            var selectedUsers = from x in wPersonnel.l_person
                                where x.active_flag == "Y" && Convert.ToString(x[aPersonnelRole.ToString() + "_flag"]) == "Y" &&
                                        !x.IsnpiNull() && x.unknown_npi_flag == "N"
                                orderby x.last_name, (x.Isfirst_nameNull() ? "": x.first_name)
                                select x;
            
            List<String> npiList = new List<string>();
            foreach(var user in selectedUsers)
            {
                // Each NPI is kept once, in the order its first holder appears in that sort.
                if (!npiList.Contains(user.npi))
                    npiList.Add(user.npi);
            }
            
            return npiList;
        }

        //To get person key from user ID
        public static int GetPersonKeyFromUserId(string aUserId)
        {
            Personnel wPersonnel = DataStore.GetLookupDataSet(typeof(Personnel).Name).Data as Personnel;
            // User IDs match ignoring case. The returned user_key is used as the person key, and
            // -1 signals no match.
            var selectedUser = wPersonnel.l_user.Where(x => x.user_id.ToLower() == aUserId.ToLower()).FirstOrDefault();
            if (selectedUser != null)
            {
                return selectedUser.user_key;
            }

            return -1;
        }
    }
}
