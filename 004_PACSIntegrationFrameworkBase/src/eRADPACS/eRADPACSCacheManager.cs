using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PACSIntegrationFramework.Base;
using WCFClient.ServiceReference;

namespace PACSIntegrationFramework.eRADPACS
{
    /// <summary>
    /// Hands the viewer of one server the list of prior studies to keep cached: the values of the
    /// server's CacheField column (accession_number unless set) joined with its CacheDelimiter
    /// ("," unless set). The viewer answers with the values it could cache; the rows with those
    /// values are the successes. An empty list clears the viewer's list.
    /// </summary>
    public class eRADPACSCacheManager : PACSCacheManager
    {
        private volatile bool mActive;

        public eRADPACSCacheManager(IntegrationManager aIM, string aPACSServerCode, object aControl)
            : base(aIM, aPACSServerCode, aControl)
        {
        }

        public bool Active
        {
            get { return mActive; }
        }

        /// <summary>
        /// Called when the server becomes the current one; a study list already given is cached.
        /// </summary>
        public override void Activate()
        {
            mActive = true;
            if (CachedStudyData != null)
            {
                doCache(CachedStudyData);
            }
        }

        public override void DeActivate()
        {
            mActive = false;
        }

        /// <summary>
        /// Null (nothing tried) while inactive or not logged in.
        /// </summary>
        protected override int[] ImplementCacheStudyList(CachedStudyData aCachedStudyData)
        {
            object session = IntegrationManager.LoginSessionID;
            PACSServerObject server;
            if (!mActive || session == null || String.IsNullOrEmpty(session.ToString()) || !IntegrationManager.PACSServers.TryGetValue(mPACSServerCode, out server))
            {
                return null;
            }
            string field = String.IsNullOrEmpty(server.CacheField) ? "accession_number" : server.CacheField;
            string delimiter = String.IsNullOrEmpty(server.CacheDelimiter) ? "," : server.CacheDelimiter;
            List<DataRow> rows = aCachedStudyData.CachedStudy.Rows.Cast<DataRow>().Where(x => x[field] != DBNull.Value && x[field].ToString() != "").ToList();
            string list = string.Join(delimiter, rows.Select(x => x[field].ToString()).Distinct());

            Tuple<string, DataSet, string> result = eRADPACSIntegrationManager.Ask(IntegrationManager.URLCaller, server,
                string.Format(eRADPACSIntegrationManager.CacheStudiesURL, eRADPACSIntegrationManager.Escape(field), eRADPACSIntegrationManager.Escape(delimiter), eRADPACSIntegrationManager.Escape(list), eRADPACSIntegrationManager.Escape(session)),
                "", "cache", "value");
            if (result.Item1.ToUpper() != "OK")
            {
                throw new Exception("PACS could not cache the study list: " + (result.Item3 ?? result.Item1));
            }
            HashSet<string> cached = new HashSet<string>(result.Item2.Tables["cache"].Rows.Cast<DataRow>().Select(x => x["value"].ToString()));
            PACSLogger.Log("Cached " + cached.Count + " of " + rows.Count + " studies", null, PACSLogger.LogCategoryCaching, System.Diagnostics.TraceEventType.Verbose);
            return rows.Where(x => cached.Contains(x[field].ToString())).Select(x => (int)x["prior_study_key"]).ToArray();
        }
    }
}
