/*
 * Works out a study's practice code, site code and organization path from its scheduled modality.
 * It uses three static hashtables keyed by modality code, built together from the Modality and
 * Organization lookup data sets. Each public getter rebuilds them first when a cache is empty or
 * when the newer of the two lookup timestamps differs from the one recorded at the last build.
 * Studies performed by the outside-read user, or with no modality, fall back to the order's filler
 * codes. Two more methods read per-practice flags straight from the Organization data set.
 */
using System;
using WCFClient;
using System.Collections;
using Localization;
using CommonLib;
using WCFClient.ServiceReference;

namespace UILib.Helpers
{
    [TablesNeeded("c_study", "c_order")]
    public class PracticeHelper : IDataConsumer
    {
        /// <summary>
        /// All three caches are cleared and refilled together in InitializeOrgPathCache, under
        /// sModalityOrgPathCache.SyncRoot.
        /// </summary>
        private static Hashtable sModalityPracticeCache = Hashtable.Synchronized(new Hashtable());
        private static Hashtable sModalityOrgPathCache = Hashtable.Synchronized(new Hashtable());
        private static Hashtable sModalitySiteCache = Hashtable.Synchronized(new Hashtable());
        /// <summary>
        /// Stays MinValue until the first successful build, and is only set when a build succeeds.
        /// </summary>
        private static DateTime sLastUpdated = DateTime.MinValue;

        /// <summary>
        /// With no study rows, the answer is the first order row's filler_practice_code. A null
        /// container, or no usable order value, gives "".
        /// </summary>
        public static string GetPracticeCode(StudyContainer aContainer)
        {
            if (aContainer == null)
                return "";

            if (aContainer.study == null || aContainer.study.c_study.Count == 0)
            {
                if (aContainer.order != null && aContainer.order.c_order.Count > 0 && !aContainer.order.c_order[0].IsNull("filler_practice_code"))
                {
                    return aContainer.order.c_order[0].filler_practice_code;
                }
                return "";
            }

            return PracticeHelper.GetPracticeCode(aContainer.study.PrimaryRow, aContainer.order);
        }

        /// <summary>
        /// Only the first order row is passed on. A null data set or an empty table yields a null
        /// order row.
        /// </summary>
        public static string GetPracticeCode(WCFClient.ServiceReference.Study.c_studyRow aStudyRow, WCFClient.ServiceReference.Order aOrderDataSet)
        {
            WCFClient.ServiceReference.Order.c_orderDataTable orderTable = null;
            if (aOrderDataSet != null)
            {
                orderTable = aOrderDataSet.c_order;
            }

            WCFClient.ServiceReference.Order.c_orderRow orderRow = null;
            if (orderTable != null && orderTable.Rows.Count > 0)
            {
                orderRow = orderTable.Rows[0] as WCFClient.ServiceReference.Order.c_orderRow;
            }

            return PracticeHelper.GetPracticeCode(aStudyRow, orderRow);
        }

        /// <summary>
        /// Checks modality, then study to determine the practice of a study
        /// </summary>
        /// <param name="aStudyRow"></param>
        /// <param name="aOrderRow"></param>
        /// <returns></returns>
        public static string GetPracticeCode(WCFClient.ServiceReference.Study.c_studyRow aStudyRow, WCFClient.ServiceReference.Order.c_orderRow aOrderRow)
        {
            // The staleness test reads both lookup timestamps on every call, not only when the
            // cache is empty.
            if (sModalityPracticeCache.Count == 0 || GetLastUpdatedDT().Equals(sLastUpdated) == false)
                InitializeOrgPathCache();

            //outside read techs should always get the "acting practice"
            if (aStudyRow != null && !aStudyRow.Isperformed_by_user_idNull() && aStudyRow.performed_by_user_id == "OutsideReadTech" &&
                aOrderRow != null && !aOrderRow.IsNull("filler_practice_code"))
            {
                // Applies only when the order has a filler practice; otherwise control falls
                // through to the modality lookup.
                return aOrderRow.filler_practice_code;
            }

            // Example: an empty scheduled_modality_code and an order filler_practice_code of "P1"
            // returns "P1". With no order practice, the code goes on and looks up "" in the cache.
            if ((aStudyRow == null || Convert.ToString(aStudyRow["scheduled_modality_code"]) == "") && 
                (aOrderRow != null && !aOrderRow.IsNull("filler_practice_code")))
                return aOrderRow.filler_practice_code;

            if (aStudyRow != null)
            {
                String sModality = Convert.ToString(aStudyRow["scheduled_modality_code"]);
                // Hashtable returns null for a missing key, and Convert.ToString(null) is "", so
                // an unknown modality gives "".
                String sPractice = ReadCache(sModalityPracticeCache, sModality);
                return sPractice;
            }
            return "";
        }

        public static string GetSiteCode(WCFClient.ServiceReference.Study.c_studyRow aStudyRow, WCFClient.ServiceReference.Order.c_orderRow aOrderRow)
        {
            // Tests the practice cache's count, not the site cache's; both are filled in the same
            // loop.
            if (sModalityPracticeCache.Count == 0 || GetLastUpdatedDT().Equals(sLastUpdated) == false)
                InitializeOrgPathCache();

            //outside read techs should always get the "acting practice"
            if (aStudyRow != null && !aStudyRow.Isperformed_by_user_idNull() && aStudyRow.performed_by_user_id == "OutsideReadTech")
            {
                // For outside-read rows, the order's practice code is returned when its site code
                // is null.
                if (aOrderRow.Isfiller_site_codeNull())
                {
                    return aOrderRow.filler_practice_code;
                }
                return aOrderRow.filler_site_code;
            }

            if (aStudyRow == null || Convert.ToString(aStudyRow["scheduled_modality_code"]) == "")
            {
                if (aOrderRow == null || aOrderRow.Isfiller_site_codeNull())
                {
                    return "";
                }
                return aOrderRow.filler_site_code;
            }

            String sModality = Convert.ToString(aStudyRow["scheduled_modality_code"]);
            String sSiteCode = ReadCache(sModalitySiteCache, sModality);
            return sSiteCode;
        }

        /// <summary>
        /// Example: modality stamped at tick 100 and organization at tick 120 returns 120. Callers
        /// compare with Equals, so any change in either stamp, forward or back, forces a rebuild.
        /// </summary>
        private static DateTime GetLastUpdatedDT()
        {
            DateTime modalityUpdated = WCFClient.DataStoreBase.GetLookupDataSetLastUpdated(DSRef.Modality.DataSetName).DateTime;
            DateTime orgUpdated = WCFClient.DataStoreBase.GetLookupDataSetLastUpdated(DSRef.Organization.DataSetName).DateTime;

            if (modalityUpdated.Ticks > orgUpdated.Ticks)
                return modalityUpdated;
            return orgUpdated;
        }

        private static string ReadCache(Hashtable aCache, string aKey)
        {
            // The caches are cleared and filled under this lock, so a read waits for a rebuild to
            // finish.
            lock (sModalityOrgPathCache.SyncRoot)
            {
                return Convert.ToString(aCache[aKey]);
            }
        }

        /// <summary>
        /// Goes to the order branch when there is no study data, or when the outside-read user
        /// performed the study and the first order row has a site code. It returns "" when the
        /// order has none.
        /// </summary>
        public static string GetSiteCode(StudyContainer aContainer)
        {
            if (sModalityPracticeCache.Count == 0 || GetLastUpdatedDT().Equals(sLastUpdated) == false)
                InitializeOrgPathCache();

            if (aContainer.study == null || aContainer.study.c_study == null || 
                (!aContainer.study.PrimaryRow.Isperformed_by_user_idNull() && aContainer.study.PrimaryRow.performed_by_user_id == "OutsideReadTech" &&
                !aContainer.order.c_order[0].Isfiller_site_codeNull()))
            {
                if (aContainer.order == null || aContainer.order.c_order.Count == 0 || aContainer.order.c_order[0].Isfiller_site_codeNull())
                {
                    return "";
                }
                return aContainer.order.c_order[0].filler_site_code;
            }

            String sModality = Convert.ToString(aContainer.study.PrimaryRow["scheduled_modality_code"]);
            String sSiteCode = ReadCache(sModalitySiteCache, sModality);
            return sSiteCode;
        }
        /// <summary>
        /// For outside reads, the path is built from the order's filler practice and that
        /// practice's region, with "OUT" in the site slot. Example: region "R1" and practice "P1"
        /// give "R1 / P1 / OUT".
        /// </summary>
        public static string GetOrgPath(StudyContainer aContainer)
        {
            if (sModalityOrgPathCache.Count == 0 || GetLastUpdatedDT().Equals(sLastUpdated) == false)
                InitializeOrgPathCache();

            //outside read techs should always get the "acting practice"
            if (!aContainer.study.PrimaryRow.Isperformed_by_user_idNull() && aContainer.study.PrimaryRow.performed_by_user_id == "OutsideReadTech")
            {
                var dsOrg = WCFClient.DataStoreBase.GetLookupDataSet<Organization>();
                Organization.l_practiceRow practice = dsOrg.l_practice.FindBypractice_code(aContainer.order.c_order[0].filler_practice_code);
                return BuildOrgString("OUT", aContainer.order.c_order[0].filler_practice_code, practice.region_code);
            }

            return ReadCache(sModalityOrgPathCache, Convert.ToString(aContainer.study.PrimaryRow["scheduled_modality_code"]));
        }

        /// <summary>
        /// A data error triggers one retry with aTryAgainWithForceRefresh set. A second failure
        /// throws with the localized message formatted around the error text. On failure the caches
        /// are left cleared and sLastUpdated is unchanged, so the next call tries again.
        /// </summary>
        private static void InitializeOrgPathCache(bool aTryAgainWithForceRefresh = false)
        {
            lock (sModalityOrgPathCache.SyncRoot)
            {
                sModalitySiteCache.Clear();
                sModalityOrgPathCache.Clear();
                sModalityPracticeCache.Clear();

                Modality dsModality = WCFClient.DataStoreBase.GetLookupDataSet<Modality>(aTryAgainWithForceRefresh);
                Organization dsOrg = WCFClient.DataStoreBase.GetLookupDataSet<Organization>(aTryAgainWithForceRefresh);

                string sErrors = LoadLocationHashTables(dsModality, dsOrg);

                if (sErrors.Length > 0)
                {
                    if (aTryAgainWithForceRefresh == false)
                    {
                        // The recursive call re-enters the same lock, which Monitor allows on the
                        // owning thread. The return skips the outer sLastUpdated update because
                        // the inner call already set it.
                        InitializeOrgPathCache(true);
                        return;
                    }
                    else
                        throw new Exception(string.Format(Localization.Lang.ProblemRetrievingOrganizationData0 + Environment.NewLine + Localization.Lang.ContactAdministratorForSupport, sErrors));
                }
                sLastUpdated = GetLastUpdatedDT();
            }
        }
        /// <summary>
        /// Returns String.Empty on success or the first localized error. It stops at the first
        /// modality whose site or practice cannot be found, leaving the caches partly filled until
        /// the next rebuild clears them.
        /// </summary>
        private static string LoadLocationHashTables(Modality aModality, Organization aOrganization)
        {
           
            foreach (Modality.l_modalityRow modality in aModality.l_modality.Rows)
            {
                Organization.l_siteRow site = aOrganization.l_site.FindBysite_code(modality.site_code);
                if (site == null)
                {
                    Logger.WriteVerbose("Problem retrieving organization data - Site Code not found : " + modality.site_code);
                    return Localization.Lang.ReferencingSiteThatNoLongerExists;
                }

                Organization.l_practiceRow practice = aOrganization.l_practice.FindBypractice_code(site.practice_code);
                if (practice == null)
                {
                    Logger.WriteVerbose("Problem retrieving organization data - Practice Code not found : " + site.practice_code);
                    return Localization.Lang.ReferencingPracticeThatNoLongerExists;
                }

                // When a modality code appears on more than one row, the first row's practice and
                // site are kept.
                if (!sModalityPracticeCache.Contains(modality.modality_code))
                    sModalityPracticeCache.Add(modality.modality_code, site.practice_code);

                if (!sModalitySiteCache.Contains(modality.modality_code))
                    sModalitySiteCache.Add(modality.modality_code, modality.site_code);

                sModalityOrgPathCache.Add(modality.modality_code, BuildOrgString(modality.site_code, site.practice_code, practice.region_code));
            }

            return String.Empty;
        }

        /// <summary>
        /// Joins the non-empty parts as region / practice / site. Example: region "R1", practice
        /// "P1", site "S1" gives "R1 / P1 / S1"; with an empty region the result is " / P1 / S1".
        /// </summary>
        private static string BuildOrgString(string aSite, string aPractice, string aRegion)
        {
            string result = "";
            if (string.IsNullOrEmpty(aRegion) == false)
            {
                result += aRegion;
            }
            if (string.IsNullOrEmpty(aPractice) == false)
            {
                result = result + @" / " + aPractice;
            }
            if (string.IsNullOrEmpty(aSite) == false)
            {
				result = result + @" / " + aSite;
			}
            return result;
        }

        /// <summary>
        /// True only when the practice exists and its flag is "N"; an unknown practice code gives
        /// false.
        /// </summary>
        public static bool ShowAssignedOnlyOnPendingDictationForPractice(string aPracticeCode)
        {
            bool retVal = false;

            var dsOrg = WCFClient.DataStoreBase.GetLookupDataSet<Organization>();

            Organization.l_practiceRow practice = dsOrg.l_practice.FindBypractice_code(aPracticeCode);
            if (practice != null)
                retVal = practice.show_unassigned_studies_on_pending_dictation_flag == "N";

            return retVal;
        }
        /// <summary>
        /// Same rule as the dictation method, using the biopsy flag.
        /// </summary>
        public static bool ShowAssignedOnlyOnPendingbiopsyForPractice(string aPracticeCode)
        {
            bool retVal = false;

            var dsOrg = WCFClient.DataStoreBase.GetLookupDataSet<Organization>();

            Organization.l_practiceRow practice = dsOrg.l_practice.FindBypractice_code(aPracticeCode);
            if (practice != null)
                retVal = practice.show_unassigned_studies_on_pending_biopsy_flag == "N";

            return retVal;
        }
    }
}
