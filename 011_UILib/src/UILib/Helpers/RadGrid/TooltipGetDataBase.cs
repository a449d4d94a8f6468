/*
 * Base for grid tooltip providers that fetch extra detail off the UI thread. EnhanceToolTipAsync
 * first checks a cache; on a miss it runs GetData on a pool thread, raises GetDataFinished and
 * caches the result. GetData is either overridden or supplied through GetDataFunc. While a fetch
 * is pending, another call on the same instance returns the proposed text with a BusyException.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using CommonLib;

namespace UILib.Helpers.RadGrid
{
	/// <summary>
	/// Setting Tooltip or Error sets IsInitialized, so a default value returned from the cache
	/// reads as a miss.
	/// </summary>
	public struct TooltipResult
	{
		private string mTooltip;
		public string Tooltip
		{
			get
			{
				return mTooltip;
			}
			set
			{
				mTooltip = value;
				IsInitialized = true;
			}
		}
		private Exception mError;
		public Exception Error
		{
			get
			{
				return mError;
			}
			set
			{
				mError = value;
				IsInitialized = true;
			}
		}
		/// <summary>
		/// Filled by AddToCache from the row's wl_item_last_updated.
		/// </summary>
		public DateTime WorklistRowLastUpdated { get; set; }
		public bool IsInitialized { get; private set; }
	}
    public class TooltipGetDataBase
    {
		private string mFlagName = null;
		private TooltipCache mCache;

		/// <summary>
		/// Without a supplied cache, a new TooltipCache named after the flag is created.
		/// </summary>
		public TooltipGetDataBase(string aFlagName, TooltipCache aTooltipCache = null)
        {
			mFlagName = aFlagName;
			if (aTooltipCache == null)
			{
				mCache = new TooltipCache(mFlagName);
			}
			else
			{
				mCache = aTooltipCache;
			}
        }

		public virtual bool CanHandle(string aProposedTooltip)
        {
            return false;
        }

		/// <summary>
		/// A single shared instance, returned as Error rather than thrown.
		/// </summary>
		protected static readonly BusyException mBusyException = new BusyException();
        protected Task<TooltipResult> mTaskGetData = null;
		/// <summary>
		/// The lock is static and shared by all providers, while the pending task is per instance.
		/// </summary>
		private static object mLock = new object();

		public async Task<TooltipResult> EnhanceToolTipAsync(string aProposedTooltip, DataRow aDataRow)
		{
			// An empty key skips the cache lookup.
			string wCacheKey = mCache.GetCacheKey(aProposedTooltip, aDataRow);
			TooltipResult wResult = new TooltipResult();
			
			if (!String.IsNullOrEmpty(wCacheKey)) {
				wResult = mCache.Get(wCacheKey, aDataRow);
			}
			if (wResult.IsInitialized) {
				ReusedCachedItem?.Invoke(wResult, null);
			}
			else {
				// A fetch is already pending on this instance.
				if (mTaskGetData != null) {
					lock (mLock) {
						if (mTaskGetData != null) {
							return new TooltipResult { Tooltip = aProposedTooltip, Error = mBusyException };
						}
					}
				}

				// start a task to retrieve the data
				mTaskGetData = Task.Run(() => DoCallGetData(aProposedTooltip, aDataRow));

				// await for async data to complete
				wResult = await mTaskGetData;
				// Cleared after the await so that the next call can start a fetch.
				mTaskGetData = null;
				GetDataFinished?.Invoke(wResult, null);

				// Results carrying an Error are cached too.
				AddToCache(aDataRow, wCacheKey, wResult);
			}
			return wResult;
		}

		private void AddToCache(DataRow aDataRow, string wCacheKey, TooltipResult wResult)
		{
			// for worklist, we don't want it to expire, but we would like to invalidate it
			// if the row hasn't been updated in the worklist. We use the wl_item_last_updated column for that info
			var wShouldAddToCache = false;
			// Rows from tables whose columns TooltipCache accepts, with a non-null
			// wl_item_last_updated, are stored there with that timestamp. Everything else goes to
			// the general cache for 30 seconds.
			if (mCache.HasCacheableColumns(aDataRow.Table.Columns)) {
				if (aDataRow["wl_item_last_updated"] != DBNull.Value) {
					wResult.WorklistRowLastUpdated = ((DateTimeOffset)aDataRow["wl_item_last_updated"]).DateTime;
					mCache.Add(wCacheKey, wResult);
				}
				else {
					wShouldAddToCache = true;
				}
			}
			else {
				wShouldAddToCache = true;
			}

			// not worklist item, add it to the cache
			if (wShouldAddToCache)
				CacheWrapper.Add(wCacheKey, wResult, TimeSpan.FromSeconds(30));
		}

		/// <summary>
		/// Exceptions are logged and returned in Error, so the awaited task completes normally.
		/// </summary>
		private TooltipResult DoCallGetData(string aProposedTooltip, DataRow aDataRow)
		{
			TooltipResult retval = new TooltipResult();
			try {
				retval = GetData(aProposedTooltip, aDataRow);
			}
			catch (Exception e) {
				Logger.WriteError("Caught exception: " + e.ToString());
				retval.Error = e;
			}
			return retval;
		}

		public event EventHandler GetDataFinished;

		public event EventHandler ReusedCachedItem;

		public virtual TooltipResult GetData(string aProposedTooltip, DataRow aDataRow)
		{
			if (GetDataFunc != null)
			{
				return GetDataFunc(aProposedTooltip, aDataRow);
			}
			else
			{
				return new TooltipResult { Tooltip = aProposedTooltip };
			}
		}

		public Func<string, DataRow, TooltipResult> GetDataFunc
		{
			get; set;
		}
	}
}
