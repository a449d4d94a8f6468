/*
 * Enhances grid tooltips and caches the results. TooltipHelper asks its getters in list order and
 * lets the first one that accepts the proposed text build the tooltip, keeping the proposed text
 * if that getter reports an error. TooltipCache builds keys from a row's key columns. It keeps
 * results in a synchronized in-memory table that is checked against the row's last-updated time,
 * or in CacheWrapper with a time-to-live.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using CommonLib;
using Telerik.WinControls.UI;

namespace UILib.Helpers.RadGrid
{
  public class TooltipHelper
  {
    private IDisposable mParent;
    private List<TooltipGetDataBase> mGetters = new List<TooltipGetDataBase>();
    public TooltipHelper(IDisposable aParent)
    {
      mParent = aParent;
      InitializeTooltipGetters();
    }

    /// <summary>
    /// Order matters: EnhanceToolTipAsync uses the first getter whose CanHandle returns true.
    /// </summary>
    private void InitializeTooltipGetters()
    {
      mGetters.Add(new AUCToolTipGetter());
      mGetters.Add(new AppointmentConflictToolTipGetter());
      mGetters.Add(new LinkedStudyTooltipGetter());
      mGetters.Add(new UMTooltipGetter());
    }

    public bool CanHandle(string aProposedTooltip)
    {
      foreach (var tooltipSource in mGetters)
      {
        if (tooltipSource.CanHandle(aProposedTooltip))
        {
          return true;
        }
      }

      return false;
    }

    public async Task<string> EnhanceToolTipAsync(string aProposedTooltip, DataRow aDataRow)
    {
      var tooltipSource = mGetters.FirstOrDefault(x => x.CanHandle(aProposedTooltip));
      if (tooltipSource != null)
      {
        // A result with a non-null Error falls back to the proposed tooltip; otherwise the
        // getter's Tooltip is returned.
        return (await tooltipSource.EnhanceToolTipAsync(aProposedTooltip, aDataRow)) switch
        {
          { Error: not null } => aProposedTooltip,
          { Tooltip: var toolTip } => toolTip,
        };
      }

      return aProposedTooltip;
    }
  }

  //====================================================================

  public class TooltipCache
  {
    private string mPrefix;
    /// <summary>
    /// Hashtable.Synchronized wraps the table so that reads and writes from concurrent tooltip
    /// requests are serialized.
    /// </summary>
    private Hashtable mCache = Hashtable.Synchronized(new Hashtable());
    /// <summary>
    /// Each column flag is worked out from the first row seen and kept, so every later row is
    /// assumed to share that table's columns.
    /// </summary>
    private bool? mHasStudyColumn = null;
    private bool? mHasOrderColumn = null;

    public TooltipCache(string aCacheItemPrefix)
    {
      mPrefix = aCacheItemPrefix;
    }

    /// <summary>
    /// Keys are tried in order: worklist_item_key, then study_key, then order_key. Prefix "X" with
    /// worklist_item_key 42 gives "X.42". With none of these present the key is the empty string.
    /// </summary>
    public string GetCacheKey(string aProposedTooltip, DataRow aDataRow)
    {
      InitHasColumns(aDataRow);

      if (mHasWorklistItemKey.Value && !aDataRow.IsNull("worklist_item_key"))
      {
        return mPrefix + "." + aDataRow["worklist_item_key"].ToString();
      }

      if (mHasStudyColumn.Value && !aDataRow.IsNull("study_key"))
      {
        return mPrefix + "." + aDataRow["study_key"].ToString();
      }

      if (mHasOrderColumn.Value && !aDataRow.IsNull("order_key"))
      {
        return mPrefix + "." + aDataRow["order_key"].ToString();
      }

      //Should never happen
      return "";
    }

    private void InitHasColumns(DataRow aDataRow)
    {
      if (!mHasWorklistItemKey.HasValue)
      {
        mHasWorklistItemKey = aDataRow.Table.Columns.Contains("worklist_item_key");
      }

      if (!mHasStudyColumn.HasValue)
      {
        mHasStudyColumn = aDataRow.Table.Columns.Contains("study_key");
      }

      if (!mHasOrderColumn.HasValue)
      {
        mHasOrderColumn = aDataRow.Table.Columns.Contains("order_key");
      }
    }

    /// <summary>
    /// Lazy flag for worklist_item_key, filled in by InitHasColumns like the other two.
    /// </summary>
    private bool? mHasWorklistItemKey = null;

    /// <summary>
    /// The in-memory table is used only when the row has a last-updated column against which a
    /// stored entry can be checked.
    /// </summary>
    public bool HasCacheableColumns(DataColumnCollection columns)
    {
      return columns.Contains("worklist_item_key")
        && columns.Contains("wl_item_last_updated");
    }

    /// <summary>
    /// Returns default(TooltipResult) when nothing is found. Rows without cacheable columns, and
    /// misses in the in-memory table, go to CacheWrapper.
    /// </summary>
    public TooltipResult Get(string aCacheKey, DataRow aRow)
    {
      var tooltip = default(TooltipResult);

      var columns = aRow.Table.Columns;
      bool check_cache = false;

      if (HasCacheableColumns(columns))
      {
        if (mCache.ContainsKey(aCacheKey))
        {
          var memoryTooltip = (TooltipResult)mCache[aCacheKey];

          // Only the DateTime part of the row's DateTimeOffset is compared. A stale entry is
          // removed and the default is returned without asking CacheWrapper.
          if (memoryTooltip.WorklistRowLastUpdated != ((DateTimeOffset)aRow["wl_item_last_updated"]).DateTime)
          {
            mCache.Remove(aCacheKey);

          }
          else
          {
            tooltip = memoryTooltip;
          }
        }
        else
        {
          check_cache = true;
        }
      }
      else
      {
        check_cache = true;
      }

      if (check_cache)
      {
        var cachedTooltip = CacheWrapper.GetData(aCacheKey);

        if (cachedTooltip != null)
        {
          tooltip = (TooltipResult)cachedTooltip;
        }
      }

      return tooltip;
    }

    public void Add(string aCacheKey, TooltipResult aResult)
    {
      // Hashtable.Add throws ArgumentException if the key is already present.
      mCache.Add(aCacheKey, aResult);
    }

    public void Add(string aCacheKey, TooltipResult aResult, TimeSpan aTimeSpanTTL)
    {
      // The TTL overload stores in CacheWrapper, not the in-memory table; Get reaches it only
      // through its CacheWrapper lookup.
      CacheWrapper.Add(aCacheKey, aResult, aTimeSpanTTL);
    }

  }

}
