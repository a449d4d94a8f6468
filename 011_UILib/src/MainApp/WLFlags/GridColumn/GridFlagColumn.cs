/*
 * Supplies a grid column and cell that show a string of flag characters as an image, with a shared
 * HTML tooltip and click notifications. GridFlagColumn keeps the characters to hide, and each cell
 * reads that list through ColumnInfo when filtering. Setting a cell's content orders the flags,
 * strips hidden or unknown ones and draws the image. It also hooks the grid control's Disposed,
 * LostFocus and MouseLeave events to hide the tooltip. All cells share one static HtmlToolTip and
 * static events, so handlers are removed before being added and detached on disposal. Subclasses
 * override the ordering, image, tooltip and quick-key hooks.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Common.Lib.UI;
using CommonLib.FlagValues;
using MainApp.WLFlags.FlageValues;
using Telerik.WinControls.UI;
using TheArtOfDev.HtmlRenderer.WinForms;
using UILib.Controls;
using UILib.Helpers.RadGrid;

namespace MainApp.WLFlags.GridColumn
{
  public class GridFlagColumn : GridViewTextBoxColumn
  {
    /// <summary>
    /// Each character is the storage key of one flag to keep out of the image. The property and the
    /// public field expose the same string.
    /// </summary>
    public string FlagsToHide
    {
      get { return mFlagsToHide; }
      set { mFlagsToHide = value; }
    }

    /// <summary>
    /// This must stay non-null, because IsFlagEnabled, SetFlagEnabled and StripUnAvailableFlags all
    /// call string methods on it.
    /// </summary>
    public string mFlagsToHide = "";
    public TooltipHelper TooltipHelper
    {
      get;
      set;
    }

    public GridFlagColumn()
    {
      AllowFiltering = true;
      // Overlay with ImageLayout.None lets the flag image fill the cell at its natural size; the
      // cell itself turns off text drawing.
      TextImageRelation = TextImageRelation.Overlay;
      ImageLayout = ImageLayout.None;
    }

    public GridFlagColumn(string fieldName)
      : base(fieldName)
    {
      AllowFiltering = true;
      Name = fieldName;
      TextImageRelation = TextImageRelation.Overlay;
      ImageLayout = ImageLayout.None;
    }

    /// <summary>
    /// Data rows get the flag cell, and every other row kind keeps the text-box default.
    /// </summary>
    public override System.Type GetCellType(GridViewRowInfo row)
    {
      if (row is GridViewDataRowInfo)
      {
        return typeof(GridFlagCellElement);
      }
      return base.GetCellType(row);
    }

    /// <summary>
    /// The display name is mapped to its storage-key character, and the flag counts as enabled
    /// unless that character is in the hide list. For example, if GetStorageKey gives 'A' and the
    /// list is "AC", this returns false.
    /// </summary>
    internal bool IsFlagEnabled(string aFlagName)
    {
      FlagValue fvalues = new FlagValue();
      char lFlagChar = fvalues.GetStorageKey(aFlagName);
      if (mFlagsToHide.Contains(lFlagChar))
      {
        return false;
      }
      else
      {
        return true;
      }
    }

    /// <summary>
    /// Checking a flag removes every occurrence of its character from the list. Unchecking appends
    /// it once, and the Contains test keeps duplicates out. Starting from "AC", unchecking 'B'
    /// gives "ACB", and then checking 'A' gives "CB".
    /// </summary>
    internal void SetFlagEnabled(string aFlagName, bool aChecked)
    {
      FlagValue fvalues = new FlagValue();
      char lFlagChar = fvalues.GetStorageKey(aFlagName);

      if (aChecked)
      {
        mFlagsToHide = mFlagsToHide.Replace(lFlagChar.ToString(), "");
      }
      else
      {
        if (!mFlagsToHide.Contains(lFlagChar))
        {
          mFlagsToHide += lFlagChar;
        }
      }
    }
  }
  public class GridFlagCellElement : GridDataCellElement
  {
    /// <summary>
    /// One tooltip instance is shared by every flag cell in every grid. That is why handlers are
    /// detached before attaching and why the tooltip's associated control is cleared on disposal.
    /// </summary>
    private static HtmlToolTip tt = new HtmlToolTip();
    static bool InMouseMove = false;

    private GridViewColumn mCol = null;
    private TooltipHelper mTooltipHelper;
    /// <summary>
    /// This is the last mouse position that triggered a tooltip update, and it is used to ignore
    /// very small movements.
    /// </summary>
    private Point mLastPoint = Point.Empty;

    protected override void CreateChildElements()
    {
      base.CreateChildElements();
      // Text drawing is off because the value is shown only as an image. The -= before += keeps a
      // single MouseMove subscription if child elements are created again.
      DrawText = false;
      MouseMove -= GridFlagCellElement_MouseMove;
      MouseMove += GridFlagCellElement_MouseMove;
    }

    public GridFlagCellElement(GridViewColumn aCol, GridRowElement aRow)
        : base(aCol, aRow)
    {
      mCol = aCol;
      // The cast requires aCol to be a GridFlagColumn or a subclass. The copied hide list is used
      // only while ColumnInfo is null; otherwise the column's live list is read.
      mFlagsToHide = ((MainApp.WLFlags.GridColumn.GridFlagColumn)aCol).mFlagsToHide;
    }

    /// <summary>
    /// These static events fire for the cells of every grid. Subscribers receive the shared
    /// tooltip, the grid control and the bound row.
    /// </summary>
    public static event Action<HtmlToolTip, Control, DataRow, AltToolTipDesc> BeforeFlagTooltipShown;
    public static event Action<HtmlToolTip, Control, DataRow, Point> FlagTooltipShown;
    public static event Action<HtmlToolTip, Control, DataRow> FlagTooltipHidden;
    public static event Action<HtmlToolTip, Control, DataRow> FlagClicked;


    protected virtual string GetToolTip(DataRow aRow, Point aPoint, string aFlags, int aColumnWidth)
    {
      // The flags are ordered and filtered the same way as the drawn image, so the position-based
      // text lines up with the icons under the cursor.
      return MainApp.WLFlags.FlageValues.FlagImageMap.GetFlagToolTip(aRow, aPoint, StripUnAvailableFlags(FixFlagOrder(aFlags)), aColumnWidth);

    }

    protected virtual Task<string> GetToolTipTaskAsync(DataRow aRow, Point aPoint, string aFlags, int aColumnWidth)
    {
      // The synchronous text is wrapped in an already completed task; subclasses may return a real
      // asynchronous task instead.
      return Task.FromResult(GetToolTip(aRow, aPoint, aFlags, aColumnWidth));
    }

    protected virtual string GetFlagQuickKey(Point aPoint, string aFlags, int aColumnWidth)
    {
      // Using the same ordering and stripping as the image lets the click point map to the flag
      // drawn there.
      return MainApp.WLFlags.FlageValues.FlagImageMap.GetFlagQuickKey(aPoint, StripUnAvailableFlags(FixFlagOrder(aFlags)), aColumnWidth);
    }

    private int GetDistance(Point a, Point b)
    {
      // This returns the squared distance, so the caller's threshold of 2 means a move of more
      // than about 1.4 pixels. A move from (0,0) to (1,1) gives 2 and is ignored, while a move to
      // (2,0) gives 4 and is handled.
      return (a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y);
    }

    /// <summary>
    /// While no button is held and the pointer has really moved, this hides the shared tooltip,
    /// finds the bound DataRow and awaits the tooltip text. It then sets that text on the grid
    /// control, hooks MouseLeave and Click on this cell and raises FlagTooltipShown.
    /// </summary>
    private async void GridFlagCellElement_MouseMove(object sender, MouseEventArgs e)
    {
      if (sender is GridFlagCellElement)
      {
        if (!IsMouseDown)
        {
          if (mLastPoint != null && GetDistance(e.Location, mLastPoint) > 2)
          {
            mLastPoint = e.Location;
            if (((GridFlagCellElement)sender).RowInfo != null && ((GridFlagCellElement)sender).RowInfo.DataBoundItem != null)
            {
              ((System.Windows.Forms.ToolTip)GridFlagCellElement.tt).Hide(GridControl);

              Control lGridControl = ((GridFlagCellElement)sender).GridControl;

              if (lGridControl == null)
              {
                return;
              }

              // If TryCast yields null, lRow is null and is still passed to the tooltip task and
              // to FlagTooltipShown.
              DataRow lRow = (((GridFlagCellElement)sender).RowInfo.DataBoundItem).TryCast<DataRowView>()?.Row;

              ((System.Windows.Forms.ToolTip)GridFlagCellElement.tt).Tag = lRow;
              int lColumnWidth = ((GridFlagCellElement)sender).ColumnInfo.Width;
              // Cells whose column is not a GridFlagColumn only hide the tooltip and show nothing
              // new.
              if (ColumnInfo is GridFlagColumn)
              {

                Task<string> lTask = GetToolTipTaskAsync(lRow, e.Location, (sender as GridFlagCellElement)?.Value as string, lColumnWidth);

                // A task in the Created state has not started and would never finish if awaited,
                // so it is run synchronously first.
                if (lTask != null && lTask.Status == TaskStatus.Created)
                {
                  lTask.RunSynchronously();
                }

                string lString = await lTask;

                {
                  ((System.Windows.Forms.ToolTip)GridFlagCellElement.tt).Popup -= new PopupEventHandler(toolTip1_Popup);
                  ((System.Windows.Forms.ToolTip)GridFlagCellElement.tt).Draw -= new DrawToolTipEventHandler(toolTip1_Draw);

                  // The text is keyed on the whole grid control rather than the cell, so all flag
                  // cells in one grid share a single tooltip text.
                  if (lString != ((System.Windows.Forms.ToolTip)GridFlagCellElement.tt).GetToolTip(lGridControl))
                  {
                    ((System.Windows.Forms.ToolTip)GridFlagCellElement.tt).SetToolTip(lGridControl, lString);
                  }

                  // The Popup and Draw handlers were removed just above and are re-added only for
                  // non-empty text, so this cell attaches each of them at most once.
                  if (((System.Windows.Forms.ToolTip)GridFlagCellElement.tt).GetToolTip(lGridControl).Length > 0)
                  {
                    ((System.Windows.Forms.ToolTip)GridFlagCellElement.tt).Popup += new PopupEventHandler(toolTip1_Popup);
                    ((System.Windows.Forms.ToolTip)GridFlagCellElement.tt).Draw += new DrawToolTipEventHandler(toolTip1_Draw);
                  }
                  // The leave and click handlers are attached on hover rather than at creation;
                  // MouseLeave detaches itself and Click again.
                  this.MouseLeave -= new EventHandler(GridFlagCellElement_MouseLeave);
                  this.MouseLeave += new EventHandler(GridFlagCellElement_MouseLeave);

                  this.Click -= new EventHandler(GridFlagCellElement_Click);
                  this.Click += new EventHandler(GridFlagCellElement_Click);
                }
                if (FlagTooltipShown != null)
                {
                  FlagTooltipShown(tt, lGridControl, lRow, e.Location);
                }
              }
            }
          }
        }
      }
      else
      {
        ((System.Windows.Forms.ToolTip)GridFlagCellElement.tt).Hide(GridControl);
      }
    }

    private void toolTip1_Popup(object sender, PopupEventArgs e)
    {
      Size lSize = e.ToolTipSize;
    }

    private void toolTip1_Draw(object sender, DrawToolTipEventArgs e)
    {
      // Text starting with "<table" is left for the tooltip's own rendering, and this handler
      // draws nothing for it.
      if (e.ToolTipText.StartsWith("<table"))
      {
        return;
      }
      e.Graphics.Clear(Color.White);

      StringFormat stringFormat = new StringFormat();
      stringFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft;
      var lText = e.ToolTipText.Replace("<br/>", "\n");
      // Counting the separators, for example "a<br/>b<br/>c" gives 2 and so doubles the drawing
      // height, while text without breaks keeps the original bounds.
      int lLines = e.ToolTipText.Split(new[] { "<br/>" }, StringSplitOptions.None).Length - 1;
      var lRect = (RectangleF)new Rectangle(e.Bounds.Location, e.Bounds.Size);
      if (lLines > 0)
      {
        lRect.Size = new SizeF(lRect.Size.Width, lRect.Size.Height * lLines);
      }
      e.Graphics.DrawString(lText, e.Font, Brushes.Black, lRect, stringFormat);
    }

    /// <summary>
    /// FlagClicked is raised only while the shared tooltip's Tag holds a string.
    /// </summary>
    private void GridFlagCellElement_Click(object sender, EventArgs e)
    {
      Control lGridControl = (((GridFlagCellElement)sender).GridControl as Control);
      DataRow lRow = ((DataRowView)((GridFlagCellElement)sender).RowInfo.DataBoundItem).Row;
      if (FlagClicked != null && ((System.Windows.Forms.ToolTip)GridFlagCellElement.tt).Tag is string)
      {
        FlagClicked(tt, lGridControl, lRow);
      }
    }

    /// <summary>
    /// This is a one-shot handler. It unsubscribes itself, hides the tooltip, notifies listeners,
    /// empties the text and drops the Click handler so clicks after leaving are not reported.
    /// </summary>
    private void GridFlagCellElement_MouseLeave(object sender, EventArgs e)
    {
      this.MouseLeave -= new EventHandler(GridFlagCellElement_MouseLeave);
      Control lGridControl = (((GridFlagCellElement)sender).GridControl as Control);
      GridFlagCellElement.tt.Hide(lGridControl);
      if (FlagTooltipHidden != null)
      {
        DataRow lRow = ((DataRowView)((GridFlagCellElement)sender).RowInfo.DataBoundItem).Row;
        FlagTooltipHidden(tt, lGridControl, lRow);
      }
      // Emptying the text makes the next mouse move see a difference and set the text again.
      GridFlagCellElement.tt.SetToolTip(lGridControl, "");

      this.Click -= new EventHandler(GridFlagCellElement_Click);
    }

    /// <summary>
    /// Teardown detaches the grid-control handlers, releases the shared tooltip's hold on the
    /// control, keeps a copy of the hide list before dropping the column, and removes this cell's
    /// tooltip and mouse handlers.
    /// </summary>
    protected override void DisposeUnmanagedResources()
    {
      if (this.GridControl != null)
      {
        this.GridControl.Disposed -= new EventHandler(GridControl_Disposed);
        this.GridControl.MouseLeave -= new EventHandler(GridControl_MouseLeave);
        this.GridControl.LostFocus -= new EventHandler(GridControl_LostFocus);
      }
      ClearToolTipAssociatedControl();

      if (mCol != null)
      {
        mFlagsToHide = ((MainApp.WLFlags.GridColumn.GridFlagColumn)mCol).mFlagsToHide;
        mCol = null;
      }

      if (tt != null)
      {
        tt.Popup -= new PopupEventHandler(toolTip1_Popup);
        tt.Draw -= new DrawToolTipEventHandler(toolTip1_Draw);
      }
      MouseMove -= GridFlagCellElement_MouseMove;
      base.DisposeUnmanagedResources();
    }

    protected virtual string GetOrderedFlagsAndStripUnavailableFlags(string aflags)
    {
      // By default flags are sorted in descending character order and then filtered. For example,
      // "aCb" becomes "baC", and then any hidden or unknown characters are dropped.
      string lStrVal = FixFlagOrder(aflags) as string;
      lStrVal = StripUnAvailableFlags(lStrVal);
      return lStrVal;
    }

    protected virtual Image GetImage(string aStrVal)
    {
      return MainApp.WLFlags.FlageValues.FlagImageMap.GetFlagsImage(aStrVal);
    }

    protected override void SetContentCore(object value)
    {
      string lStrVal = GetOrderedFlagsAndStripUnavailableFlags(value as string);
      // The image is built from the filtered string, while the base class still receives the raw
      // value.
      this.Image = GetImage(lStrVal);
      this.ImageAlignment = ContentAlignment.MiddleLeft;
      this.ImageLayout = ImageLayout.None;

      base.SetContentCore(value);
      // This runs on every content change, so each grid handler is removed before it is added to
      // keep exactly one subscription.
      if (this.GridControl != null)
      {
        this.GridControl.Disposed -= new EventHandler(GridControl_Disposed);
        this.GridControl.Disposed += new EventHandler(GridControl_Disposed);

        this.GridControl.LostFocus -= new EventHandler(GridControl_LostFocus);
        this.GridControl.LostFocus += new EventHandler(GridControl_LostFocus);

        this.GridControl.MouseLeave -= new EventHandler(GridControl_MouseLeave);
        this.GridControl.MouseLeave += new EventHandler(GridControl_MouseLeave);
      }
    }

    private void GridControl_MouseLeave(object sender, EventArgs e)
    {
      if (this.GridControl != null)
      {
        GridFlagCellElement.tt.Hide(this.GridControl);
      }
    }

    private void GridControl_LostFocus(object sender, EventArgs e)
    {
      if (this.GridControl != null)
      {
        GridFlagCellElement.tt.Hide(this.GridControl);
      }
    }

    /// <summary>
    /// Null or empty input is returned unchanged. Otherwise the characters are sorted by code and
    /// reversed, so "ABz" becomes "zBA". Duplicates are kept.
    /// </summary>
    public static object FixFlagOrder(string p)
    {
      if (p != null && p.Length > 0)
      {
        var lRet = new System.Collections.Generic.List<char>();
        foreach (var ch in p)
        {
          lRet.Add(ch);
        }
        lRet.Sort();
        lRet.Reverse();
        return new string(lRet.ToArray());
      }
      return p;
    }
    /// <summary>
    /// This detaches the cell's own mouse and click handlers. Only when the sender is an RGridView
    /// does it also unhook the grid and clear the tooltip's control; the tooltip draw handlers are
    /// removed either way.
    /// </summary>
    private void GridControl_Disposed(object sender, EventArgs e)
    {
      MouseMove -= GridFlagCellElement_MouseMove;
      MouseLeave -= GridFlagCellElement_MouseLeave;
      Click -= GridFlagCellElement_Click;

      UILib.Controls.RGridView lGrid = (sender as UILib.Controls.RGridView);
      if (lGrid != null)
      {
        lGrid.Disposed -= new EventHandler(GridControl_Disposed);
        lGrid.MouseLeave -= new EventHandler(GridControl_MouseLeave);
        lGrid.LostFocus -= new EventHandler(GridControl_LostFocus);
        ClearToolTipAssociatedControl();
      }

      if (tt != null)
      {
        tt.Popup -= new PopupEventHandler(toolTip1_Popup);
        tt.Draw -= new DrawToolTipEventHandler(toolTip1_Draw);
      }
      mTooltipHelper = null;
    }

    private void ClearToolTipAssociatedControl()
    {
      // This writes null into HtmlToolTip's private _associatedControl field by reflection. If the
      // field is not found, info is null and this line throws.
      System.Reflection.FieldInfo info = GetAssociatedControlField();
      info.SetValue(tt, null);
    }

    private System.Reflection.FieldInfo GetAssociatedControlField()
    {
      // The field lookup is cached per cell, so reflection runs once for each element.
      if (mAssociatedControlFieldInfo == null)
      {
        mAssociatedControlFieldInfo = typeof(HtmlToolTip).GetField("_associatedControl", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
      }
      return mAssociatedControlFieldInfo;
    }

    private System.Reflection.FieldInfo mAssociatedControlFieldInfo = null;

    public class AltToolTipDesc
    {
      public string TooltipDesc = "";
    }

    /// <summary>
    /// This is the copy taken from the column, and it is consulted only when ColumnInfo is null.
    /// </summary>
    string mFlagsToHide = "";

    /// <summary>
    /// Null and DBNull are treated as empty. Each character is kept in its original order if it is
    /// not hidden and FlagValue.FromString("") gives it a non-empty display name. For example, with
    /// hide list "B", "ABX" becomes "A" when X has no display name.
    /// </summary>
    public string StripUnAvailableFlags(object value)
    {
      string lRet = "";
      if (value == null || value == DBNull.Value)
      {
        value = "";
      }
      FlagValuesBase lFlagValues = FlagValue.FromString(lRet);
      foreach (var lFlag in value.ToString())
      {
        if (this.ColumnInfo == null)
        {
          if ((!this.mFlagsToHide.Contains(lFlag)) && (lFlagValues.GetDisplayName(lFlag).Length > 0))
            lRet += lFlag;
        }
        else
        {
          if ((!((GridFlagColumn)ColumnInfo).mFlagsToHide.Contains(lFlag)) && (lFlagValues.GetDisplayName(lFlag).Length > 0))
            lRet += lFlag;
        }
      }
      return lRet;
    }
    protected override System.Type ThemeEffectiveType
    {
      get
      {
        // Theming treats this cell as a plain data cell, so the standard cell styles apply to it.
        return typeof(GridDataCellElement);
      }
    }

    /// <summary>
    /// Any column derived from GridFlagColumn passes this test; subclasses narrow it to their own
    /// column type.
    /// </summary>
    public override bool IsCompatible(GridViewColumn data, object context)
    {
      if (!(data is GridFlagColumn) || !(context is GridDataRowElement))
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Disposal can be hooked before any content is set. The -= first keeps a single subscription
    /// even if SetContentCore has already added one.
    /// </summary>
    public void Init(RGridView dgridWorklist)
    {
      dgridWorklist.Disposed -= new EventHandler(GridControl_Disposed);
      dgridWorklist.Disposed += new EventHandler(GridControl_Disposed);
    }
  }
}
