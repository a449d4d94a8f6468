/*
 * Defines what a PACS cache manager exposes. It covers the server and session it works against,
 * the study data and manual requests to cache, and the study keys that failed last time. It also
 * has events for a login refresh, study-rate results and caching failure, plus the calls that
 * cache studies or query cache info.
 */
using System;
using System.Collections.Generic;
using WCFClient.ServiceReference;
using PACSIntegrationFramework.Base;

namespace PACSIntegrationFramework.Base
{
	public interface IPACSCacheManager
	{
		List<CacheRequest> ManualCacheRequests { get; set; }
		CachedStudyData CachedStudyData { get; set; }
		List<int> CacheFailures { get; }
		SessionInfo Control { get; set; }
		IntegrationManager IntegrationManager { get; set; }
		string PACSServerCode { get; set; }
		bool SupportsGetCacheInfo { get; }
		event EventHandler FireRefreshLoginSuccess;
		event PACSCacheManager.CallFinishedHandler StudyRateCallSuccess;
		event PACSCacheManager.CallFinishedHandler StudyRateCallFinished;
		event PACSCacheManager.CallFinishedHandler CachingFailed;
		void doCache(CachedStudyData aCachedStudyData);
		void GetCacheInfo();
	}

}
