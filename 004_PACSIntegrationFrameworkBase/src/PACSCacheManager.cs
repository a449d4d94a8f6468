/*
 * Caches PACS studies for one server code and leaves the actual caching to subclasses through
 * ImplementCacheStudyList. doCache and GetCacheInfo first point the IntegrationManager at this
 * server. Then, under mLoginCallLock, they start a single login call when no login session exists,
 * or, in doCache only, cache straight away. A login attempt does not cache the data it was given:
 * success only raises FireRefreshLoginSuccess, cancellation raises CachingFailed, and its end
 * clears the active call and raises StudyRateCallFinished. After each cache run, CacheFailures
 * holds the prior study keys the subclass did not report as cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using WCFClient.ServiceReference;
using System.Data;
using CommonLib;
using System.Windows.Forms;
using CommonLib.ControlFramework;
using CommonLib.Configuration;

namespace PACSIntegrationFramework.Base
{
	public abstract class PACSCacheManager : IPACSCacheManager
	{
		private CachedStudyData mCachedStudyData;
		private IntegrationManager mIM;
		/// <summary>
		/// Starts false; subclasses set it to report GetCacheInfo support through
		/// SupportsGetCacheInfo.
		/// </summary>
		protected bool mSupportsGetCacheInfo = false;
		protected SessionInfo mBaseControl;
		protected string mPACSServerCode;
		/// <summary>
		/// The login call in progress, or null. CallFinished and CallCancelled reset it to null so
		/// a later request can start a new login.
		/// </summary>
		private LoginCall mActiveLoginCall;

		#region Abstract Members
		public abstract void Activate();
		public abstract void DeActivate();
		/// <summary>
		/// Caches the studies in the given data and returns the study keys that were cached; a null
		/// result makes ActuallydoCache record no failures.
		/// </summary>
		protected abstract int[] ImplementCacheStudyList(CachedStudyData aCachedStudyData);
		#endregion
		#region Properties
		public CachedStudyData CachedStudyData
		{
			get { return mCachedStudyData; }
			set { mCachedStudyData = value; }
		}
		#endregion

		/// <summary>
		/// Builds a request for the row's study with no priors. study_key must hold a boxed int or
		/// the cast throws, while patient_id and accession_number go through ToString, so a DBNull
		/// value becomes an empty string.
		/// </summary>
		public static CacheRequest CacheRequestFromDataRow(DataRow aRow)
		{
			CacheRequest _to_return;
			_to_return = new CacheRequest();
			_to_return.PrimaryStudyKey = (int)aRow["study_key"];
			_to_return.NumberOfPriors = 0;
			_to_return.PatientId = aRow["patient_id"].ToString();
			_to_return.AccessionNumber = aRow["accession_number"].ToString();
			return _to_return;
		}

		/// <summary>
		/// Study keys that failed in the last ActuallydoCache run; 20 is only the starting
		/// capacity.
		/// </summary>
		List<int> mCacheFailures = new List<int>(20);
		List<CacheRequest> mManualCacheRequests = new List<CacheRequest>();
		#region Events
		public delegate void CallFinishedHandler(object aSender);
		public event CallFinishedHandler StudyRateCallSuccess;
		public event CallFinishedHandler StudyRateCallFinished;
		public event System.EventHandler FireRefreshLoginSuccess;
		public event CallFinishedHandler CachingFailed;
		#endregion
		#region Helper Methods
		/// <summary>
		/// Raises StudyRateCallSuccess and then StudyRateCallFinished, so Finished subscribers hear
		/// of every outcome, success included.
		/// </summary>
		protected void FireStudyRateProgressSuccess(XmlNode aStudyRateNode)
		{
			if (StudyRateCallSuccess != null)
				StudyRateCallSuccess(aStudyRateNode);
			FireStudyRateProgressFinished(aStudyRateNode);
		}
		protected void FireStudyRateProgressFinished(XmlNode aStudyRateNode)
		{
			if (StudyRateCallFinished != null)
				StudyRateCallFinished(aStudyRateNode);
		}
		/// <summary>
		/// Raises CachingFailed with a null argument.
		/// </summary>
		protected void FireCachingFailedEvent()
		{
			if (CachingFailed != null)
				CachingFailed(null);
		}
		#endregion
		#region properties

		public IntegrationManager IntegrationManager
		{
			get { return mIM; }
			set { mIM = value; }
		}
		public virtual bool SupportsGetCacheInfo
		{
			get { return mSupportsGetCacheInfo; }
		}
		#endregion
		public virtual void GetCacheInfo()
		{
			try
			{
				// With no server code set, nothing happens at all.
				if (!String.IsNullOrEmpty(mPACSServerCode))
				{
					// Points the shared IntegrationManager at this server before the login check.
					if (IntegrationManager.CurrentPACSServer != mPACSServerCode)
						IntegrationManager.CurrentPACSServer = mPACSServerCode;
					// The lock makes the check and creation of mActiveLoginCall one step, so
					// concurrent callers start at most one login.
					lock (mLoginCallLock)
					{
						// A null or empty session ID means not logged in; unlike doCache, nothing
						// is done when a session already exists.
						if (IntegrationManager.LoginSessionID == null
							|| String.IsNullOrEmpty(IntegrationManager.LoginSessionID.ToString()))
						{
							//Login then execute request
							if (mActiveLoginCall == null)
							{
								mActiveLoginCall = IntegrationManager.createLoginCall(mBaseControl, mPACSServerCode);
								mActiveLoginCall.CallSuccess += new BaseCall.CallFinishedHandler(wLoginCall_CallSuccess);
								mActiveLoginCall.CallCancelled += new BaseCall.CallFinishedHandler(wLoginCall_CallCancelled);
								mActiveLoginCall.CallFinished += new BaseCall.CallFinishedHandler(mActiveLoginCall_CallFinished);
								PACSLogger.Log("Attempting Login call", null, "PACS   ", System.Diagnostics.TraceEventType.Verbose);
								mIM.Call(mBaseControl, mActiveLoginCall, null);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are only logged here; unlike doCache, CachingFailed is not raised.
				PACSLogger.Log("Caching Exception: " + ex.ToString(), null, PACSLogger.LogCategoryCaching, System.Diagnostics.TraceEventType.Error);
			}
		}
		public SessionInfo Control
		{
			get { return mBaseControl; }
			set 
			{ 
				mBaseControl = value;
				// Clearing the session starts a background task that runs ImplementCacheStudyList
				// on an empty CachedStudyData and ignores its result; the setter does not wait for
				// it.
				if (mBaseControl == null)
				{
					System.Threading.Tasks.Task.Factory.StartNew(() =>
					{
						CachedStudyData aCachedStudyData;
						aCachedStudyData = new CachedStudyData();
						ImplementCacheStudyList(aCachedStudyData);
					});
				}
			}
		}
		public List<int> CacheFailures
		{
			get { return mCacheFailures; }
		}

		public List<CacheRequest> ManualCacheRequests { get => mManualCacheRequests; set => mManualCacheRequests = value; }

		public string PACSServerCode
		{
			get { return mPACSServerCode; }
			set { mPACSServerCode = value; }
		}
		public PACSCacheManager(IntegrationManager aIM, String aPACSServerCode, object aControl)
		{
			IntegrationManager = aIM;
			mPACSServerCode = aPACSServerCode;
		}
		public void doCache(CachedStudyData aCachedStudyData)
		{
			try
			{
				// A null or empty server code makes the call do nothing, with no failure event.
				if (!String.IsNullOrEmpty(mPACSServerCode))
				{
					if (IntegrationManager.CurrentPACSServer != mPACSServerCode)
						IntegrationManager.CurrentPACSServer = mPACSServerCode;
					lock (mLoginCallLock)
					{
						// When no session exists, the given data is not cached or kept: a login
						// call is started unless one is already running, and its success only
						// raises FireRefreshLoginSuccess.
						if (IntegrationManager.LoginSessionID == null
							|| String.IsNullOrEmpty(IntegrationManager.LoginSessionID.ToString()))
						{
							//Login then execute request
							if (mActiveLoginCall == null)
							{
								mActiveLoginCall = IntegrationManager.createLoginCall(mBaseControl, mPACSServerCode);
								mActiveLoginCall.CallSuccess += new BaseCall.CallFinishedHandler(wLoginCall_CallSuccess);
								mActiveLoginCall.CallCancelled += new BaseCall.CallFinishedHandler(wLoginCall_CallCancelled);
								mActiveLoginCall.CallFinished += new BaseCall.CallFinishedHandler(mActiveLoginCall_CallFinished);
								PACSLogger.Log("Attempting Login call", null, "PACS   ", System.Diagnostics.TraceEventType.Verbose);
								mIM.Call(mBaseControl, mActiveLoginCall, null);
							}
						}
						else
						{
							// Runs inside the lock, so cache runs from concurrent callers do not
							// overlap and CacheFailures is not rebuilt by two at once.
							ActuallydoCache(aCachedStudyData);
						}
					}
				}
			}
			catch (Exception e)
			{
				// Any exception, including one from the subclass's caching, raises CachingFailed
				// before it is logged.
				FireCachingFailedEvent();
				PACSLogger.Log("Caching Exception: " + e.ToString(), null, PACSLogger.LogCategoryCaching, System.Diagnostics.TraceEventType.Error);
			}
		}

		private void mActiveLoginCall_CallFinished(object aSender)
		{
			// Clears the active call on every completion so the next doCache or GetCacheInfo can
			// log in again; StudyRateCallFinished gets a null argument.
			mActiveLoginCall = null;
			FireStudyRateProgressFinished(null);
		}

		
		private object mLoginCallLock = new object();
		/// <summary>
		/// Detaches this manager's handlers from the cancelled login call and reports the cache as
		/// failed.
		/// </summary>
		private void wLoginCall_CallCancelled(object aSender)
		{
			mActiveLoginCall = null;
			LoginCall _l = aSender as LoginCall;
			_l.CallSuccess -= new BaseCall.CallFinishedHandler(wLoginCall_CallSuccess);
			_l.CallCancelled -= new BaseCall.CallFinishedHandler(wLoginCall_CallCancelled);
			_l.CallFinished -=new BaseCall.CallFinishedHandler(mActiveLoginCall_CallFinished);
			PACSLogger.Log("Attempt to log into PACS to cache study failed.  Could not cache.", null , "PACS   ", System.Diagnostics.TraceEventType.Verbose);
			FireCachingFailedEvent();
		}
		/// <summary>
		/// Only notifies listeners; the cache request that led to the login is not retried here.
		/// </summary>
		private void wLoginCall_CallSuccess(object aSender)
		{
			if (FireRefreshLoginSuccess != null)
				FireRefreshLoginSuccess(this, null);
		}
		private void ActuallydoCache(CachedStudyData aCachedStudyData)
		{
			// The previous run's failures are discarded first, so the list reflects only this run.
			mCacheFailures.Clear();
			int[] _successes = ImplementCacheStudyList(aCachedStudyData);

			// Determine which studies failed to cache
			foreach (int _study_key in aCachedStudyData.CachedStudy.Select(x => x.prior_study_key))
			{
				if (_successes != null && !_successes.Contains(_study_key) && !mCacheFailures.Contains(_study_key))
				{
					mCacheFailures.Add(_study_key);
				}
			}
		}
	}
}
