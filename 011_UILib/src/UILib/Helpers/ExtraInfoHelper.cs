/*
 * Reads the cached extra-info lookup tables for studies, persons, sites and practices through
 * DataStore, and turns a study extra-info code into its display name. The name lookup tries the
 * cached table first and forces a server reload only when the code is missing. When no display
 * name turns up, it falls back to the code itself.
 */
using System;
using System.Data;
using WCFClient;
    
namespace UILib.Helpers
{
    public class ExtraInfoHelper
    {
        public enum ExtraInfoTable
        {
            Study,
            Person,
            Site,
            Practice
        }

        /// <summary>
        /// aForceTripToServer is passed straight to DataStore; each case picks the one lookup table
        /// of the matching typed data set.
        /// </summary>
        public static DataTable GetExtraInfoLookupTable(ExtraInfoTable aExtraInfoTable, bool aForceTripToServer = false)
        {
            DataTable dt = null;
            switch (aExtraInfoTable)
            {
                case ExtraInfoTable.Person:
                    dt = DataStore.GetLookupDataSet<WCFClient.ServiceReference.PersonExtraInfo>(aForceTripToServer).l_person_extra_info;
                    break;
                case ExtraInfoTable.Practice:
                    dt = DataStore.GetLookupDataSet<WCFClient.ServiceReference.PracticeExtraInfo>(aForceTripToServer).l_practice_extra_info;
                    break;
                case ExtraInfoTable.Site:
                    dt = DataStore.GetLookupDataSet<WCFClient.ServiceReference.SiteExtraInfo>(aForceTripToServer).l_site_extra_info;
                    break;
                // Study, and any value not listed above, land here.
                default:
                    dt = DataStore.GetLookupDataSet<WCFClient.ServiceReference.StudyExtraInfo>(aForceTripToServer).l_study_extra_info;
                    break;
            }
            return dt;
        }

        public static string GetStudyExtraInfoDisplayName(string aStudyExtraInfoCode)
        {
            string extraInfoDisplayName = "";

            DataTable dt = GetExtraInfoLookupTable(ExtraInfoTable.Study);
            // Rows.Find searches by the table's primary key, so the code must be a value of that
            // key.
            DataRow dr = dt.Rows.Find(aStudyExtraInfoCode);
            if (dr == null)
            {
                dt = GetExtraInfoLookupTable(ExtraInfoTable.Study, true);
                dr = dt.Rows.Find(aStudyExtraInfoCode);
            }
            if (dr != null && !dr.IsNull("display_name"))
            {
                extraInfoDisplayName = Convert.ToString(dr["display_name"]);
            }
            // The raw code comes back when no row exists even after the reload, or when
            // display_name is null or empty; for example, code "X" with display_name "" yields
            // "X".
            if (extraInfoDisplayName != null && extraInfoDisplayName != "")
            {
                return extraInfoDisplayName;
            }
            return aStudyExtraInfoCode;
        }

    }
}
