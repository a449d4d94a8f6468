/*
 * Draws an AI-category flag string as a grid cell image and supplies its tooltip and click quick
 * key. It does this by overriding the hooks of GridFlagCellElement and sending each one to
 * AICategoryImageMap. Unlike the base cell, it passes the flag string through unchanged, with no
 * reordering and no removal of hidden flags.
 */
using System.Data;
using System.Drawing;
using CommonLib.FlagValues;
using UILib.Helpers.RadGrid;
using Telerik.WinControls.UI;
using Common.Lib.UI;

namespace MainApp.WLFlags.GridColumn
{
  public class GridAICategoryElement : GridFlagCellElement
  {
    public GridAICategoryElement(GridViewColumn aCol, GridRowElement aRow) : base(aCol, aRow)
    {
    }

    /// <summary>
    /// The cell can be reused only in a data row of a GridAICategoryColumn.
    /// </summary>
    public override bool IsCompatible(GridViewColumn data, object context)
    {
      if (!(data is GridAICategoryColumn) || !(context is GridDataRowElement))
      {
        return false;
      }

      return true;
    }

    protected override string GetOrderedFlagsAndStripUnavailableFlags(string aflags)
    {
      return aflags;
    }

    protected override Image GetImage(string aStrVal)
    {
      return AICategoryImageMap.GetImage(aStrVal);
    }

    protected override string GetToolTip(DataRow aRow, Point aPoint, string aFlags, int aColumnWidth)
    {
      // The tooltip sees the same unchanged string as the image, because the pass-through override
      // is applied here too.
      return AICategoryImageMap.GetFlagToolTip(GetOrderedFlagsAndStripUnavailableFlags(aFlags));
    }

    protected override string GetFlagQuickKey(Point aPoint, string aFlags, int aColumnWidth)
    {
      return AICategoryImageMap.GetFlagQuickKey(aPoint, aFlags, aColumnWidth);
    }
  }
}
