/*
 * Defines an alert flag column whose data rows get GridAlertCellElement cells, which draw alert
 * flags and build their tooltip and quick key through AlertImageMap. Each hook first reorders the
 * raw flags with AlertImageMap.ReorderAlerts, so the image, the tooltip and the click hit-test all
 * see one sequence. The tooltip is produced as a task, and the base mouse-move handler awaits it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using MainApp.WLFlags.FlageValues;
using UILib.Helpers.RadGrid;
using CommonLib.FlagValues;
using TheArtOfDev.HtmlRenderer.WinForms;
using Telerik.WinControls.UI;
using UILib.Helpers;
using UILib.Controls;
using Common.Lib.UI;

namespace MainApp.WLFlags.GridColumn
{
  public class GridAlertColumn : GridFlagColumn
  {
    public GridAlertColumn()
      : base()
    {
    }
    public GridAlertColumn(string fieldName)
      : base(fieldName)
    {
    }

    /// <summary>
    /// Header, filter and other non-data rows fall through to GridFlagColumn, which passes them on
    /// to the stock text-box column.
    /// </summary>
    public override System.Type GetCellType(GridViewRowInfo row)
    {
      if (row is GridViewDataRowInfo)
      {
        return typeof(GridAlertCellElement);
      }
      return base.GetCellType(row);
    }
  }

  public class GridAlertCellElement : GridFlagCellElement
  {
    public GridAlertCellElement(GridViewColumn aCol, GridRowElement aRow) : base(aCol, aRow)
    {
    }

    /// <summary>
    /// Only a GridAlertColumn in a data row can reuse this cell.
    /// </summary>
    public override bool IsCompatible(GridViewColumn data, object context)
    {
      if (!(data is GridAlertColumn) || !(context is GridDataRowElement))
      {
        return false;
      }

      return true;
    }

    protected override string GetOrderedFlagsAndStripUnavailableFlags(string aflags)
    {
      return AlertImageMap.ReorderAlerts(aflags);
    }

    protected override Image GetImage(string aStrVal)
    {
      return AlertImageMap.GetFlagsImage(aStrVal);
    }

    /// <summary>
    /// This overrides the task hook instead of GetToolTip, so the base mouse-move handler awaits
    /// AlertImageMap's task directly. The synchronous GetToolTip is not reached on that path.
    /// </summary>
    protected override Task<string> GetToolTipTaskAsync(DataRow aRow, Point aPoint, string aFlags, int aColumnWidth)
    {
      return AlertImageMap.GetFlagToolTipAsync(aRow, aPoint, GetOrderedFlagsAndStripUnavailableFlags(aFlags), aColumnWidth);
    }

    /// <summary>
    /// Uses the same ReorderAlerts ordering as the drawn image, so the hit-tested order matches it.
    /// </summary>
    protected override string GetFlagQuickKey(Point aPoint, string aFlags, int aColumnWidth)
    {
      return AlertImageMap.GetFlagQuickKey(aPoint, GetOrderedFlagsAndStripUnavailableFlags(aFlags), aColumnWidth);
    }
  }
}
