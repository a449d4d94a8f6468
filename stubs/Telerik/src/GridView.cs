// Stands in for Telerik UI for WinForms: the RadGridView control, its behaviours, navigator, edit manager
// and event args. Its rows are those of its master template (made from the data source); a hosted
// Windows Forms DataGridView in virtual mode shows them and reports the user's selection and edits.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Key presses from the hosted view go to the grid's behaviour, which passes them to the
    /// behaviour stored for the current row's type; that behaviour then acts through the navigator
    /// and the grid's edit methods on the current row, current column and active editor. The grid
    /// keeps lists of the visible columns and child rows, which turn the hosted view's indexes back
    /// into columns and row infos, and rebuilds them when OnColumnsChanged or OnTemplateChanged is
    /// called. A syncing flag keeps the grid's own changes to the view from being handled as user
    /// actions.
    /// </summary>
    public interface IGridBehavior
    {
        void Initialize(RadGridViewElement aGridViewElement);
        bool ProcessKey(KeyEventArgs aKeys);
    }
    /// <summary>Handles keys and mouse for the grid; row behaviours are kept by row type.</summary>
    public class BaseGridBehavior : IGridBehavior, IDisposable
    {
        readonly Dictionary<Type, IGridBehavior> mBehaviors = new Dictionary<Type, IGridBehavior>();
        public BaseGridBehavior() { mBehaviors[typeof(GridViewDataRowInfo)] = new GridDataRowBehavior(); mBehaviors[typeof(GridViewNewRowInfo)] = new GridNewRowBehavior(); mBehaviors[typeof(GridViewFilteringRowInfo)] = new GridFilterRowBehavior(); }
        public RadGridViewElement GridViewElement { get; private set; }
        public RadGridView GridControl { get { return GridViewElement?.GridControl; } }
        public virtual void Initialize(RadGridViewElement aGridViewElement) { GridViewElement = aGridViewElement; foreach (var wB in mBehaviors.Values) wB.Initialize(aGridViewElement); }
        public bool UnregisterBehavior(Type aRowType) { return mBehaviors.Remove(aRowType); }
        public IGridBehavior GetBehavior(Type aRowType) { return mBehaviors.TryGetValue(aRowType, out var wB) ? wB : null; }
        public IGridBehavior GetCurrentRowBehavior() { var wR = GridControl?.CurrentRow; return wR == null ? null : GetBehavior(wR.GetType()); }
        public virtual bool ProcessKey(KeyEventArgs aKeys)
        {
            var wB = GetCurrentRowBehavior();
            return wB != null && wB.ProcessKey(aKeys);
        }
        /// <summary>
        /// In this stub these do nothing and return false, and the grid's mouse events never reach
        /// them; Telerik's base behaviour handles mouse input on the grid here, such as selecting
        /// rows and cells.
        /// </summary>
        public virtual bool OnMouseDown(MouseEventArgs aArgs) { return false; }
        public virtual bool OnMouseUp(MouseEventArgs aArgs) { return false; }
        public virtual bool OnMouseMove(MouseEventArgs aArgs) { return false; }
        public virtual bool OnMouseDoubleClick(MouseEventArgs aArgs) { return false; }
        public virtual void Dispose() { }
    }
    public class GridBehavior : BaseGridBehavior { }
    /// <summary>The keys of a row: Tab and Enter move the current cell, Escape cancels the edit.</summary>
    public class GridRowBehavior : IGridBehavior, IDisposable
    {
        public RadGridViewElement GridViewElement { get; private set; }
        public RadGridView GridControl { get { return GridViewElement?.GridControl; } }
        public IGridNavigator Navigator { get { return GridControl?.GridNavigator; } }
        public virtual void Initialize(RadGridViewElement aGridViewElement) { GridViewElement = aGridViewElement; }
        /// <summary>
        /// Only Tab, Enter, Escape, F2 and Delete are handled in this stub; Telerik's row behaviour
        /// also handles arrow, Home, End and page keys, which here fall through to the hosted
        /// view's own key handling.
        /// </summary>
        public virtual bool ProcessKey(KeyEventArgs aKeys)
        {
            var wG = GridControl;
            if (wG == null) return false;
            switch (aKeys.KeyCode)
            {
                case Keys.Tab: return aKeys.Shift ? Navigator.SelectPreviousColumn() : Navigator.SelectNextColumn();
                case Keys.Enter: wG.EndEdit(); return Navigator.SelectNextRow(1);
                case Keys.Escape: wG.CancelEdit(); return true;
                case Keys.F2: return wG.BeginEdit();
                case Keys.Delete: if (!wG.IsInEditMode && wG.AllowDeleteRow && wG.CurrentRow is GridViewDataRowInfo wR) { wG.DeleteRow(wR); return true; } return false;
            }
            return false;
        }
        public virtual bool OnMouseDown(MouseEventArgs aArgs) { return false; }
        public virtual void Dispose() { }
    }
    public class GridDataRowBehavior : GridRowBehavior { }
    public class GridNewRowBehavior : GridDataRowBehavior { }
    public class GridFilterRowBehavior : GridRowBehavior { }

    public interface IGridNavigator
    {
        bool IsFirstColumn(GridViewColumn aColumn);
        bool IsLastColumn(GridViewColumn aColumn);
        bool IsFirstRow(GridViewRowInfo aRow);
        bool IsLastRow(GridViewRowInfo aRow);
        bool SelectNextColumn();
        bool SelectPreviousColumn();
        bool SelectFirstColumn();
        bool SelectLastColumn();
        bool SelectNextRow(int aStep);
        bool SelectPreviousRow(int aStep);
        bool SelectFirstRow();
        bool SelectLastRow();
        bool SelectRow(GridViewRowInfo aRow);
        bool Select(GridViewRowInfo aRow, GridViewColumn aColumn);
        void ClearSelection();
        void SelectAll();
    }

    /// <summary>Moves the current row and column over the visible rows and columns.</summary>
    public class BaseGridNavigator : IGridNavigator
    {
        readonly RadGridView mGrid;
        public BaseGridNavigator(RadGridView aGrid) { this.mGrid = aGrid; }
        public RadGridViewElement GridViewElement { get { return mGrid.GridViewElement; } }
        List<GridViewColumn> Cols { get { return mGrid.MasterTemplate.Columns.Where(c => c.IsVisible).ToList<GridViewColumn>(); } }
        public bool IsFirstColumn(GridViewColumn aColumn) { var wC = Cols; return wC.Count > 0 && wC[0] == aColumn; }
        public bool IsLastColumn(GridViewColumn aColumn) { var wC = Cols; return wC.Count > 0 && wC[wC.Count - 1] == aColumn; }
        public bool IsFirstRow(GridViewRowInfo aRow) { var wR = mGrid.ChildRows; return wR.Count > 0 && wR[0] == aRow; }
        public bool IsLastRow(GridViewRowInfo aRow) { var wR = mGrid.ChildRows; return wR.Count > 0 && wR[wR.Count - 1] == aRow; }
        bool Col(int aDelta)
        {
            var wC = Cols;
            if (wC.Count == 0) return false;
            var i = wC.IndexOf(mGrid.CurrentColumn) + aDelta;
            if (i < 0 || i >= wC.Count) return false;
            mGrid.CurrentColumn = wC[i];
            return true;
        }
        public bool SelectNextColumn() { return Col(1); }
        public bool SelectPreviousColumn() { return Col(-1); }
        public bool SelectFirstColumn() { var wC = Cols; if (wC.Count == 0) return false; mGrid.CurrentColumn = wC[0]; return true; }
        public bool SelectLastColumn() { var wC = Cols; if (wC.Count == 0) return false; mGrid.CurrentColumn = wC[wC.Count - 1]; return true; }
        bool Row(int aDelta)
        {
            var wR = mGrid.ChildRows;
            var i = wR.IndexOf(mGrid.CurrentRow) + aDelta;
            if (i < 0 || i >= wR.Count) return false;
            mGrid.CurrentRow = wR[i];
            return true;
        }
        public bool SelectNextRow(int aStep) { return Row(aStep); }
        public bool SelectPreviousRow(int aStep) { return Row(-aStep); }
        public bool SelectFirstRow() { var wR = mGrid.ChildRows; if (wR.Count == 0) return false; mGrid.CurrentRow = wR[0]; return true; }
        public bool SelectLastRow() { var wR = mGrid.ChildRows; if (wR.Count == 0) return false; mGrid.CurrentRow = wR[wR.Count - 1]; return true; }
        public bool SelectRow(GridViewRowInfo aRow) { mGrid.CurrentRow = aRow; return true; }
        public bool Select(GridViewRowInfo aRow, GridViewColumn aColumn) { mGrid.CurrentRow = aRow; mGrid.CurrentColumn = aColumn; return true; }
        public void ClearSelection() { mGrid.ClearSelection(); }
        public void SelectAll() { foreach (var wR in mGrid.ChildRows) wR.IsSelected = true; }
    }

    /// <summary>Starts and ends cell edits: asks the column for an editor and writes its value to the cell.</summary>
    public class GridViewEditManager
    {
        readonly RadGridView mGrid;
        public GridViewEditManager(RadGridView aGrid) { this.mGrid = aGrid; }
        public RadGridViewElement GridViewElement { get { return mGrid.GridViewElement; } }
        public IInputEditor ActiveEditor { get; internal set; }
        public bool IsInEditMode { get { return ActiveEditor != null; } }
        public bool BeginEdit() { return mGrid.BeginEdit(); }
        public bool EndEdit() { return mGrid.EndEdit(); }
        public bool CancelEdit() { return mGrid.CancelEdit(); }
        public IInputEditor GetDefaultEditor(GridViewColumn aColumn) { return aColumn.GetDefaultEditor(); }
    }

    public class GridViewCellEventArgsBase : EventArgs
    {
        public GridViewCellEventArgsBase(GridViewRowInfo aRow, GridViewColumn aColumn) { Row = aRow; Column = aColumn; }
        public GridViewRowInfo Row { get; }
        public GridViewColumn Column { get; }
        public int RowIndex { get { return Row?.Index ?? -1; } }
        public int ColumnIndex { get { return Column?.Index ?? -1; } }
    }
    public class GridViewCellEventArgs : GridViewCellEventArgsBase
    {
        public GridViewCellEventArgs(GridViewRowInfo aRow, GridViewColumn aColumn, IInputEditor aEditor) : base(aRow, aColumn) { ActiveEditor = aEditor; }
        public IInputEditor ActiveEditor { get; }
        public object Value { get { return Row?.GetValue(Column); } }
    }
    public delegate void GridViewCellEventHandler(object aSender, GridViewCellEventArgs aArgs);
    public class GridViewCellCancelEventArgs : GridViewCellEventArgs
    {
        public GridViewCellCancelEventArgs(GridViewRowInfo aRow, GridViewColumn aColumn, IInputEditor aEditor) : base(aRow, aColumn, aEditor) { }
        public bool Cancel { get; set; }
    }
    public delegate void GridViewCellCancelEventHandler(object aSender, GridViewCellCancelEventArgs aArgs);
    public class CellValidatingEventArgs : GridViewCellCancelEventArgs
    {
        public CellValidatingEventArgs(GridViewRowInfo aRow, GridViewColumn aColumn, object aValue, object aOldValue, IInputEditor aEditor) : base(aRow, aColumn, aEditor) { Value = aValue; OldValue = aOldValue; }
        public new object Value { get; }
        public object OldValue { get; }
    }
    public delegate void CellValidatingEventHandler(object aSender, CellValidatingEventArgs aArgs);
    public class GridViewRowEventArgs : EventArgs
    {
        public GridViewRowEventArgs(GridViewRowInfo aRow) { Row = aRow; Rows = new[] { aRow }; }
        public GridViewRowEventArgs(GridViewRowInfo[] aRows) { Rows = aRows; Row = aRows.FirstOrDefault(); }
        public GridViewRowInfo Row { get; }
        public GridViewRowInfo[] Rows { get; }
    }
    public delegate void GridViewRowEventHandler(object aSender, GridViewRowEventArgs aArgs);
    public class CellFormattingEventArgs : GridViewCellEventArgsBase
    {
        public CellFormattingEventArgs(GridCellElement aCell) : base(aCell.RowInfo, aCell.ColumnInfo) { CellElement = aCell; }
        public GridCellElement CellElement { get; }
    }
    public delegate void CellFormattingEventHandler(object aSender, CellFormattingEventArgs aArgs);
    public class GridViewCellPaintEventArgs : EventArgs
    {
        public GridViewCellPaintEventArgs(GridCellElement aCell, Graphics aGraphics) { Cell = aCell; Graphics = aGraphics; }
        public GridCellElement Cell { get; }
        public Graphics Graphics { get; }
    }
    public delegate void GridViewCellPaintEventHandler(object aSender, GridViewCellPaintEventArgs aArgs);
    public class EditorRequiredEventArgs : EventArgs
    {
        public EditorRequiredEventArgs(Type aEditorType) { EditorType = aEditorType; }
        public Type EditorType { get; set; }
        public IInputEditor Editor { get; set; }
        public GridViewRowInfo Row { get; internal set; }
        public GridViewColumn Column { get; internal set; }
    }
    public delegate void EditorRequiredEventHandler(object aSender, EditorRequiredEventArgs aArgs);
    public class ContextMenuOpeningEventArgs : CancelEventArgs
    {
        public ContextMenuOpeningEventArgs(object aProvider, RadDropDownMenu aMenu) { ContextMenuProvider = aProvider; ContextMenu = aMenu; }
        public object ContextMenuProvider { get; }
        public RadDropDownMenu ContextMenu { get; set; }
    }
    public delegate void ContextMenuOpeningEventHandler(object aSender, ContextMenuOpeningEventArgs aArgs);
    public class GridViewCustomSortingEventArgs : EventArgs
    {
        public GridViewCustomSortingEventArgs(GridViewTemplate aTemplate, GridViewRowInfo aRow1, GridViewRowInfo aRow2) { Template = aTemplate; Row1 = aRow1; Row2 = aRow2; }
        public GridViewTemplate Template { get; }
        public GridViewRowInfo Row1 { get; }
        public GridViewRowInfo Row2 { get; }
        public int SortResult { get; set; }
        public bool Handled { get; set; } = true;
    }
    public delegate void GridViewCustomSortingEventHandler(object aSender, GridViewCustomSortingEventArgs aArgs);
    public class GridViewCustomFilteringEventArgs : EventArgs
    {
        public GridViewCustomFilteringEventArgs(GridViewTemplate aTemplate, GridViewRowInfo aRow) { Template = aTemplate; Row = aRow; }
        public GridViewTemplate Template { get; }
        public GridViewRowInfo Row { get; }
        public bool Visible { get; set; } = true;
        public bool Handled { get; set; } = true;
    }
    public delegate void GridViewCustomFilteringEventHandler(object aSender, GridViewCustomFilteringEventArgs aArgs);
    public class GridViewCreateRowEventArgs : EventArgs
    {
        public GridViewCreateRowEventArgs(GridViewRowInfo aRowInfo) { RowInfo = aRowInfo; RowType = typeof(GridDataRowElement); }
        public GridViewRowInfo RowInfo { get; }
        public Type RowType { get; set; }
        public GridRowElement RowElement { get; set; }
    }
    public delegate void GridViewCreateRowEventHandler(object aSender, GridViewCreateRowEventArgs aArgs);
    public class GridViewCollectionChangedEventArgs : EventArgs
    {
        public GridViewCollectionChangedEventArgs(GridViewTemplate aTemplate, GridViewCollectionChangedAction aAction, object aItem) { GridViewTemplate = aTemplate; Action = aAction; NewItems = aItem == null ? new object[0] : new[] { aItem }; OldItems = NewItems; }
        public GridViewTemplate GridViewTemplate { get; }
        public GridViewCollectionChangedAction Action { get; }
        public IList NewItems { get; }
        public IList OldItems { get; }
        public string PropertyName { get; set; }
    }
    public delegate void GridViewCollectionChangedEventHandler(object aSender, GridViewCollectionChangedEventArgs aArgs);
    public class GridViewBindingCompleteEventArgs : EventArgs
    {
        public GridViewBindingCompleteEventArgs(ListChangedType aListChangedType) { ListChangedType = aListChangedType; }
        public ListChangedType ListChangedType { get; }
    }
    public delegate void GridViewBindingCompleteEventHandler(object aSender, GridViewBindingCompleteEventArgs aArgs);

    /// <summary>The grid: master template, current row and column, selection, editing and the events of each.</summary>
    public class RadGridView : RadControl
    {
        readonly DataGridView mView = new DataGridView
        {
            VirtualMode = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersWidth = 24,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoGenerateColumns = false, MultiSelect = false,
            EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2, BackgroundColor = SystemColors.Window
        };
        GridViewRowInfo mCurrentRow;
        GridViewColumn mCurrentColumn;
        IGridBehavior mBehavior;
        bool mSyncing;
        List<GridViewColumn> mShown = new List<GridViewColumn>();
        List<GridViewRowInfo> mShownRows = new List<GridViewRowInfo>();
        GridCellElement mFormattedCell, mMouseCell;

        public RadGridView()
        {
            MasterTemplate = new MasterGridViewTemplate { Owner = this };
            GridViewElement = new RadGridViewElement { mGridControl = this };
            GridViewElement.mTableElement = new GridTableElement { mGridControl = this };
            GridViewElement.Children.Add(GridViewElement.mTableElement);
            RootElement.Children.Add(GridViewElement);
            EditorManager = new GridViewEditManager(this);
            GridNavigator = new BaseGridNavigator(this);
            GridBehavior = new BaseGridBehavior();
            Host(mView);
            Size = new Size(240, 150);
            mView.CellValueNeeded += View_CellValueNeeded;
            mView.CellValuePushed += View_CellValuePushed;
            mView.CurrentCellChanged += (s, e) =>
            {
                if (mSyncing || mView.CurrentCell == null) return;
                var wR = mView.CurrentCell.RowIndex; var wC = mView.CurrentCell.ColumnIndex;
                if (wR >= 0 && wR < mShownRows.Count) CurrentRow = mShownRows[wR];
                if (wC >= 0 && wC < mShown.Count) CurrentColumn = mShown[wC];
            };
            mView.CellBeginEdit += (s, e) =>
            {
                if (mSyncing) return;
                var wArgs = new GridViewCellCancelEventArgs(CurrentRow, CurrentColumn, null);
                if (ReadOnly || CurrentColumn == null || CurrentColumn.ReadOnly || !AllowEditRow) wArgs.Cancel = true;
                else CellBeginEdit?.Invoke(EditorManager, wArgs);
                e.Cancel = wArgs.Cancel;
            };
            mView.CellEndEdit += (s, e) => { if (!mSyncing) CellEndEdit?.Invoke(this, new GridViewCellEventArgs(CurrentRow, CurrentColumn, null)); };
            mView.ColumnHeaderMouseClick += (s, e) =>
            {
                if (!EnableSorting || e.ColumnIndex < 0 || e.ColumnIndex >= mShown.Count || !mShown[e.ColumnIndex].AllowSort) return;
                var wCol = mShown[e.ColumnIndex];
                var wExisting = SortDescriptors.FirstOrDefault(d => d.PropertyName == wCol.Name);
                var wDir = wExisting != null && wExisting.Direction == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
                SortDescriptors.Clear();
                SortDescriptors.Add(new SortDescriptor(wCol.Name, wDir));
            };
            mView.CellFormatting += View_CellFormatting;
            mView.DataError += (s, e) => e.ThrowException = false;
            mView.CellToolTipTextNeeded += (s, e) =>
            {
                // The handlers get the element under the mouse as sender, as the callers expect.
                if (e.RowIndex >= mShownRows.Count || e.ColumnIndex >= mShown.Count) return;
                var wCol = e.ColumnIndex >= 0 ? mShown[e.ColumnIndex] : null;
                GridCellElement wCell;
                if (e.RowIndex >= 0 && wCol != null) wCell = TableElement.GetCellElement(mShownRows[e.RowIndex], wCol);
                else
                {
                    var wRow = e.RowIndex >= 0 ? mShownRows[e.RowIndex] : MasterView.TableHeaderRow;
                    var wRowElement = RaiseCreateRow(wRow);
                    wCell = wCol != null ? new GridHeaderCellElement(wCol, wRowElement) : e.RowIndex < 0 ? new GridTableHeaderCellElement(null, wRowElement) : (GridCellElement)new GridRowHeaderCellElement(null, wRowElement);
                    wCell.SetContent();
                }
                var wArgs = new ToolTipTextNeededEventArgs(null, e.ToolTipText ?? "");
                OnToolTipTextNeeded(wCell, wArgs);
                e.ToolTipText = wArgs.ToolTipText;
            };
            mView.CellPainting += View_CellPainting;
            mView.KeyDown += (s, e) => { if (mBehavior != null && mBehavior.ProcessKey(e)) e.Handled = true; if (!e.Handled) OnKeyDown(e); };
            mView.KeyUp += (s, e) => OnKeyUp(e);
            mView.KeyPress += (s, e) => OnKeyPress(e);
            mView.MouseDown += (s, e) => OnMouseDown(e);
            mView.MouseUp += (s, e) =>
            {
                OnMouseUp(e);
                if (e.Button != MouseButtons.Right || !AllowCellContextMenu) return;
                var wHit = mView.HitTest(e.X, e.Y);
                if (wHit.RowIndex >= 0 && wHit.RowIndex < mShownRows.Count) CurrentRow = mShownRows[wHit.RowIndex];
                if (wHit.ColumnIndex >= 0 && wHit.ColumnIndex < mShown.Count) CurrentColumn = mShown[wHit.ColumnIndex];
                // The menu starts empty in this stub and is shown only if a ContextMenuOpening
                // handler adds items; Telerik's cell context menu comes with its own items, such
                // as copy and paste, before the handlers run.
                var wMenu = new RadDropDownMenu();
                var wArgs = new ContextMenuOpeningEventArgs(CellElementAt(e.Location), wMenu);
                ContextMenuOpening?.Invoke(this, wArgs);
                if (!wArgs.Cancel && wArgs.ContextMenu != null && wArgs.ContextMenu.Items.Count > 0) wArgs.ContextMenu.Show(mView, e.Location);
            };
            mView.MouseClick += (s, e) => { OnMouseClick(e); mMouseCell?.PerformClick(); };
            mView.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            mView.DoubleClick += (s, e) => OnDoubleClick(e);
            mView.Click += (s, e) => OnClick(e);
            mView.MouseMove += (s, e) => { View_CellMouseMove(e); OnMouseMove(e); };
            mView.MouseEnter += (s, e) => OnMouseEnter(e);
            mView.MouseLeave += (s, e) => { OnMouseLeave(e); SetMouseCell(null); };
            mView.Enter += (s, e) => OnEnter(e);
            mView.Leave += (s, e) => OnLeave(e);
            mView.GotFocus += (s, e) => OnGotFocus(e);
            mView.LostFocus += (s, e) => OnLostFocus(e);
            mView.SelectionChanged += (s, e) =>
            {
                if (mSyncing) return;
                foreach (var wR in MasterTemplate.Rows) wR.IsSelectedInternal(false);
                foreach (DataGridViewRow wVr in mView.SelectedRows) if (wVr.Index < mShownRows.Count) mShownRows[wVr.Index].IsSelectedInternal(true);
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            };
        }

        void View_CellValueNeeded(object aSender, DataGridViewCellValueEventArgs aArgs)
        {
            if (aArgs.RowIndex >= mShownRows.Count || aArgs.ColumnIndex >= mShown.Count) return;
            var wV = mShownRows[aArgs.RowIndex].GetValue(mShown[aArgs.ColumnIndex]);
            aArgs.Value = mShown[aArgs.ColumnIndex] is GridViewCheckBoxColumn ? (object)(wV is bool wB && wB) : wV;
        }
        /// <summary>Draws the cell element's image at its alignment over the cell, then hands on to CellPaint.</summary>
        void View_CellPainting(object aSender, DataGridViewCellPaintingEventArgs aArgs)
        {
            if (aArgs.RowIndex < 0 || aArgs.ColumnIndex < 0 || aArgs.RowIndex >= mShownRows.Count || aArgs.ColumnIndex >= mShown.Count) return;
            var wCell = mFormattedCell != null && mFormattedCell.RowInfo == mShownRows[aArgs.RowIndex] && mFormattedCell.ColumnInfo == mShown[aArgs.ColumnIndex] ? mFormattedCell : TableElement.GetCellElement(mShownRows[aArgs.RowIndex], mShown[aArgs.ColumnIndex]);
            var wCustom = EnableCustomDrawing && CellPaint != null;
            if (wCell.Image == null && !wCustom) return;
            aArgs.PaintBackground(aArgs.CellBounds, true);
            aArgs.PaintContent(aArgs.CellBounds);
            if (wCell.Image != null)
            {
                var wAlign = (int)(wCell.ImageAlignment == 0 ? ContentAlignment.MiddleLeft : wCell.ImageAlignment);
                var wBounds = aArgs.CellBounds;
                var wSize = wCell.Image.Size;
                int wX = (wAlign & 0x111) != 0 ? wBounds.X : (wAlign & 0x222) != 0 ? wBounds.X + (wBounds.Width - wSize.Width) / 2 : wBounds.Right - wSize.Width;
                int wY = wAlign < 0x10 ? wBounds.Y : wAlign < 0x100 ? wBounds.Y + (wBounds.Height - wSize.Height) / 2 : wBounds.Bottom - wSize.Height;
                aArgs.Graphics.DrawImage(wCell.Image, wX, wY, wSize.Width, wSize.Height);
            }
            if (wCustom)
            {
                var wState = aArgs.Graphics.Save();
                aArgs.Graphics.TranslateTransform(aArgs.CellBounds.X, aArgs.CellBounds.Y);
                CellPaint(this, new GridViewCellPaintEventArgs(wCell, aArgs.Graphics));
                aArgs.Graphics.Restore(wState);
            }
            aArgs.Handled = true;
        }
        /// <summary>Raises the mouse events of the cell element under the mouse, at the point within the cell.</summary>
        void View_CellMouseMove(MouseEventArgs aArgs)
        {
            var wHit = mView.HitTest(aArgs.X, aArgs.Y);
            if (wHit.RowIndex < 0 || wHit.ColumnIndex < 0 || wHit.RowIndex >= mShownRows.Count || wHit.ColumnIndex >= mShown.Count) { SetMouseCell(null); return; }
            if (mMouseCell == null || mMouseCell.RowInfo != mShownRows[wHit.RowIndex] || mMouseCell.ColumnInfo != mShown[wHit.ColumnIndex]) SetMouseCell(TableElement.GetCellElement(mShownRows[wHit.RowIndex], mShown[wHit.ColumnIndex]));
            var wBounds = mView.GetCellDisplayRectangle(wHit.ColumnIndex, wHit.RowIndex, false);
            mMouseCell.IsMouseDown = aArgs.Button != MouseButtons.None;
            mMouseCell.RaiseMouseMove(new MouseEventArgs(aArgs.Button, aArgs.Clicks, aArgs.X - wBounds.X, aArgs.Y - wBounds.Y, aArgs.Delta));
        }
        void SetMouseCell(GridCellElement aCell)
        {
            if (aCell == mMouseCell) return;
            mMouseCell?.RaiseMouseLeave();
            mMouseCell = aCell;
        }
        /// <summary>Shows the text and colours the cell element has after the CellFormatting handlers.</summary>
        void View_CellFormatting(object aSender, DataGridViewCellFormattingEventArgs aArgs)
        {
            if (aArgs.RowIndex < 0 || aArgs.ColumnIndex < 0 || aArgs.RowIndex >= mShownRows.Count || aArgs.ColumnIndex >= mShown.Count) return;
            var wCol = mShown[aArgs.ColumnIndex];
            var wCell = TableElement.GetCellElement(mShownRows[aArgs.RowIndex], wCol);
            CellFormatting?.Invoke(this, new CellFormattingEventArgs(wCell));
            mFormattedCell = wCell;
            if (!(wCol is GridViewCheckBoxColumn) && !(mView.Columns[aArgs.ColumnIndex] is DataGridViewComboBoxColumn)) { aArgs.Value = wCell.DrawText ? wCell.Text : ""; aArgs.FormattingApplied = true; }
            if (wCell.HasBackColor) aArgs.CellStyle.BackColor = wCell.BackColor;
            if (wCell.HasForeColor) aArgs.CellStyle.ForeColor = wCell.ForeColor;
            if (wCell.Font != null && wCell.Font != Control.DefaultFont) aArgs.CellStyle.Font = wCell.Font;
        }
        void View_CellValuePushed(object aSender, DataGridViewCellValueEventArgs aArgs)
        {
            if (aArgs.RowIndex >= mShownRows.Count || aArgs.ColumnIndex >= mShown.Count) return;
            var wRow = mShownRows[aArgs.RowIndex];
            var wCol = mShown[aArgs.ColumnIndex];
            var wOldValue = wRow.GetValue(wCol);
            object wValue = aArgs.Value;
            if (wCol is GridViewDataColumn wDc && wValue is string wS && wDc.DataType != null && wDc.DataType != typeof(string) && wDc.DataType != typeof(object))
            {
                try { wValue = wS.Length == 0 ? null : Convert.ChangeType(wS, wDc.DataType); } catch (Exception) { wValue = wS; }
            }
            var wV = new CellValidatingEventArgs(wRow, wCol, wValue, wOldValue, null);
            CellValidating?.Invoke(this, wV);
            if (wV.Cancel) return;
            wRow.SetValue(wCol, wValue);
            CellValueChanged?.Invoke(this, new GridViewCellEventArgs(wRow, wCol, null));
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void OnTemplateChanged() { RebuildRows(); }
        internal RadElement CellElementAt(Point aPoint)
        {
            var wHit = mView.HitTest(aPoint.X, aPoint.Y);
            if (wHit.RowIndex < 0 || wHit.ColumnIndex < 0 || wHit.RowIndex >= mShownRows.Count || wHit.ColumnIndex >= mShown.Count) return null;
            return TableElement.GetCellElement(mShownRows[wHit.RowIndex], mShown[wHit.ColumnIndex]);
        }
        internal void OnColumnsChanged() { RebuildColumns(); }
        internal void InvalidateDisplay() { mView.Invalidate(); }
        internal void InvalidateRowDisplay(GridViewRowInfo aRow) { var i = mShownRows.IndexOf(aRow); if (i >= 0 && i < mView.RowCount) mView.InvalidateRow(i); }
        internal void EnsureRowVisible(GridViewRowInfo aRow) { var i = mShownRows.IndexOf(aRow); if (i >= 0 && i < mView.RowCount) { try { mView.FirstDisplayedScrollingRowIndex = i; } catch (InvalidOperationException) { } } }
        internal void OnRowSelectionChanged(GridViewRowInfo aRow) { var i = mShownRows.IndexOf(aRow); if (i >= 0 && i < mView.RowCount) { mSyncing = true; try { mView.Rows[i].Selected = aRow.IsSelected; } finally { mSyncing = false; } } }
        internal void OnDataBindingComplete()
        {
            if (mCurrentRow != null && !MasterTemplate.ChildRows.Contains(mCurrentRow)) mCurrentRow = null;
            if (mCurrentRow == null && MasterTemplate.ChildRows.Count > 0) CurrentRow = MasterTemplate.ChildRows[0];
            DataBindingComplete?.Invoke(this, new GridViewBindingCompleteEventArgs(ListChangedType.Reset));
        }
        internal void RaiseRowsChanged(GridViewCollectionChangedEventArgs aArgs) { RowsChanged?.Invoke(this, aArgs); }
        internal GridRowElement RaiseCreateRow(GridViewRowInfo aRow)
        {
            var wArgs = new GridViewCreateRowEventArgs(aRow);
            CreateRow?.Invoke(this, wArgs);
            var wRe = wArgs.RowElement ?? (GridRowElement)Activator.CreateInstance(wArgs.RowType);
            wRe.mGridControl = this;
            wRe.Initialize(aRow);
            return wRe;
        }
        internal bool RaiseCustomFiltering(GridViewRowInfo aRow) { if (CustomFiltering == null) return true; var wArgs = new GridViewCustomFilteringEventArgs(MasterTemplate, aRow); CustomFiltering(this, wArgs); return wArgs.Visible; }
        internal int RaiseCustomSorting(GridViewRowInfo aA, GridViewRowInfo aB, GridViewTemplate aT) { if (CustomSorting == null) return 0; var wArgs = new GridViewCustomSortingEventArgs(aT, aA, aB); CustomSorting(this, wArgs); return wArgs.SortResult; }

        void RebuildColumns()
        {
            mSyncing = true;
            try
            {
                mView.Columns.Clear();
                mShown = MasterTemplate.Columns.Where(wC => wC.IsVisible).ToList<GridViewColumn>();
                foreach (var wC in mShown)
                {
                    DataGridViewColumn wVc;
                    if (wC is GridViewCheckBoxColumn) wVc = new DataGridViewCheckBoxColumn();
                    else if (wC is GridViewComboBoxColumn wCb && wCb.DataSource != null)
                        wVc = new DataGridViewComboBoxColumn { DataSource = ListBindingHelper.GetList(wCb.DataSource), DisplayMember = wCb.DisplayMember ?? "", ValueMember = wCb.ValueMember ?? "", DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing };
                    else wVc = new DataGridViewTextBoxColumn();
                    wVc.HeaderText = wC.HeaderText;
                    wVc.Name = wC.Name;
                    wVc.Width = Math.Max(5, wC.Width);
                    wVc.ReadOnly = wC.ReadOnly;
                    wVc.SortMode = DataGridViewColumnSortMode.Programmatic;
                    mView.Columns.Add(wVc);
                }
            }
            finally { mSyncing = false; }
            RebuildRows();
        }
        void RebuildRows()
        {
            if (mShown.Count != MasterTemplate.Columns.Count(c => c.IsVisible)) { RebuildColumns(); return; }
            mSyncing = true;
            try
            {
                mShownRows = MasterTemplate.ChildRows.ToList();
                mView.RowCount = mShownRows.Count;
                mView.Invalidate();
                SyncCurrent();
            }
            finally { mSyncing = false; }
        }
        void SyncCurrent()
        {
            var wR = mShownRows.IndexOf(mCurrentRow);
            var wC = mShown.IndexOf(mCurrentColumn);
            if (wR < 0 || mView.ColumnCount == 0) return;
            var wWas = mSyncing; mSyncing = true;
            try { mView.CurrentCell = mView.Rows[wR].Cells[Math.Max(0, wC)]; } catch (InvalidOperationException) { } finally { mSyncing = wWas; }
        }

        public MasterGridViewTemplate MasterTemplate { get; }
        public List<GridViewTemplate> Templates { get { return MasterTemplate.Templates; } }
        public GridViewInfo MasterView { get { return MasterTemplate.MasterViewInfo; } }
        public RadGridViewElement GridViewElement { get; }
        public GridTableElement TableElement { get { return GridViewElement.TableElement; } }
        public GridViewEditManager EditorManager { get; }
        public IGridNavigator GridNavigator { get; set; }
        public IGridBehavior GridBehavior { get { return mBehavior; } set { mBehavior = value; mBehavior?.Initialize(GridViewElement); } }
        public GridViewColumnCollection Columns { get { return MasterTemplate.Columns; } }
        public GridViewRowCollection Rows { get { return MasterTemplate.Rows; } }
        public GridViewChildRowCollection ChildRows { get { return MasterTemplate.ChildRows; } }
        public FilterDescriptorCollection FilterDescriptors { get { return MasterTemplate.FilterDescriptors; } }
        public SortDescriptorCollection SortDescriptors { get { return MasterTemplate.SortDescriptors; } }
        public object DataSource { get { return MasterTemplate.DataSource; } set { MasterTemplate.DataSource = value; } }
        public string DataMember { get { return MasterTemplate.DataMember; } set { MasterTemplate.DataMember = value; } }
        public GridViewRowInfo CurrentRow
        {
            get { return mCurrentRow; }
            set
            {
                if (mCurrentRow == value) return;
                if (IsInEditMode) EndEdit();
                mCurrentRow = value;
                if (value != null && mCurrentColumn == null) mCurrentColumn = MasterTemplate.Columns.FirstOrDefault(c => c.IsVisible);
                if (!MultiSelect) foreach (var wR in MasterTemplate.Rows) wR.IsSelectedInternal(wR == value);
                SyncCurrent();
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        public GridViewColumn CurrentColumn
        {
            get { return mCurrentColumn; }
            set { if (mCurrentColumn == value) return; mCurrentColumn = value; SyncCurrent(); }
        }
        internal GridViewCellInfo CurrentCellInfo { get { return mCurrentRow == null || mCurrentColumn == null ? null : mCurrentRow.Cells[mCurrentColumn]; } }
        public GridDataCellElement CurrentCell
        {
            get
            {
                if (mCurrentRow == null || mCurrentColumn == null) return null;
                return TableElement.GetCellElement(mCurrentRow, mCurrentColumn) as GridDataCellElement;
            }
        }
        public IReadOnlyList<GridViewRowInfo> SelectedRows { get { return MasterTemplate.Rows.Where(r => r.IsSelected).ToList(); } }
        public void ClearSelection() { foreach (var wR in MasterTemplate.Rows) wR.IsSelectedInternal(false); mSyncing = true; try { mView.ClearSelection(); } finally { mSyncing = false; } }

        public IInputEditor ActiveEditor { get { return EditorManager.ActiveEditor; } }
        public bool IsInEditMode { get { return EditorManager.ActiveEditor != null || mView.IsCurrentCellInEditMode; } }
        /// <summary>Asks the column (or the EditorRequired handlers) for an editor and starts editing the current cell.</summary>
        public bool BeginEdit()
        {
            if (mCurrentRow == null || mCurrentColumn == null || ReadOnly || mCurrentColumn.ReadOnly) return false;
            var wBegin = new GridViewCellCancelEventArgs(mCurrentRow, mCurrentColumn, null);
            CellBeginEdit?.Invoke(EditorManager, wBegin);
            if (wBegin.Cancel) return false;
            var wReq = new EditorRequiredEventArgs(mCurrentColumn.GetDefaultEditorType()) { Row = mCurrentRow, Column = mCurrentColumn };
            EditorRequired?.Invoke(EditorManager, wReq);
            var wEditor = wReq.Editor ?? (wReq.EditorType != null ? (IInputEditor)Activator.CreateInstance(wReq.EditorType) : mCurrentColumn.GetDefaultEditor());
            var wCell = CurrentCell;
            wEditor.Initialize(wCell, mCurrentRow.GetValue(mCurrentColumn));
            wEditor.ValueChanged += (s, e) => ValueChanged?.Invoke(s, e);
            mCurrentColumn.InitializeEditor(wEditor);
            EditorManager.ActiveEditor = wEditor;
            CellEditorInitialized?.Invoke(EditorManager, new GridViewCellEventArgs(mCurrentRow, mCurrentColumn, wEditor));
            wEditor.BeginEdit();
            var i = mShownRows.IndexOf(mCurrentRow);
            if (i >= 0) { mSyncing = true; try { SyncCurrent(); mView.BeginEdit(true); } finally { mSyncing = false; } }
            return true;
        }
        /// <summary>Validates the active editor's value and writes it to the current cell.</summary>
        public bool EndEdit()
        {
            if (mView.IsCurrentCellInEditMode) { mSyncing = true; try { mView.EndEdit(); } finally { mSyncing = false; } }
            var wEditor = EditorManager.ActiveEditor;
            if (wEditor == null) return true;
            var wRow = mCurrentRow; var wCol = mCurrentColumn;
            if (wEditor.IsModified && wRow != null && wCol != null)
            {
                var wNewValue = wEditor.Value is Telerik.WinControls.Enumerations.ToggleState wTs ? (object)(wTs == Telerik.WinControls.Enumerations.ToggleState.On) : wEditor.Value;
                var wV = new CellValidatingEventArgs(wRow, wCol, wNewValue, wRow.GetValue(wCol), wEditor);
                CellValidating?.Invoke(this, wV);
                if (wV.Cancel) return false;
                wRow.SetValue(wCol, wNewValue);
                CellValueChanged?.Invoke(this, new GridViewCellEventArgs(wRow, wCol, wEditor));
            }
            wEditor.EndEdit();
            EditorManager.ActiveEditor = null;
            CellEndEdit?.Invoke(this, new GridViewCellEventArgs(wRow, wCol, wEditor));
            return true;
        }
        public bool CancelEdit()
        {
            if (mView.IsCurrentCellInEditMode) { mSyncing = true; try { mView.CancelEdit(); mView.EndEdit(); } finally { mSyncing = false; } }
            var wEditor = EditorManager.ActiveEditor;
            EditorManager.ActiveEditor = null;
            if (wEditor != null) CellEndEdit?.Invoke(this, new GridViewCellEventArgs(mCurrentRow, mCurrentColumn, wEditor));
            return true;
        }
        internal void DeleteRow(GridViewRowInfo aRow)
        {
            aRow.Delete();
            UserDeletedRow?.Invoke(GridNavigator, new GridViewRowEventArgs(aRow));
        }

        public bool ReadOnly { get { return MasterTemplate.ReadOnly; } set { MasterTemplate.ReadOnly = value; mView.ReadOnly = value; } }
        /// <summary>
        /// No new row is ever shown in this stub, since the hosted view does not allow users to add
        /// rows, whatever this is set to; in Telerik, setting it to true shows a row for adding new
        /// data.
        /// </summary>
        public bool AllowAddNewRow { get { return MasterTemplate.AllowAddNewRow; } set { MasterTemplate.AllowAddNewRow = value; } }
        public bool AllowEditRow { get { return MasterTemplate.AllowEditRow; } set { MasterTemplate.AllowEditRow = value; } }
        public bool AllowDeleteRow { get { return MasterTemplate.AllowDeleteRow; } set { MasterTemplate.AllowDeleteRow = value; } }
        public bool AllowCellContextMenu { get; set; } = true;
        public bool EnableFiltering { get { return MasterTemplate.EnableFiltering; } set { MasterTemplate.EnableFiltering = value; } }
        public bool EnableSorting { get { return MasterTemplate.EnableSorting; } set { MasterTemplate.EnableSorting = value; } }
        public bool EnableCustomFiltering { get { return MasterTemplate.EnableCustomFiltering; } set { MasterTemplate.EnableCustomFiltering = value; } }
        public bool EnableCustomSorting { get { return MasterTemplate.EnableCustomSorting; } set { MasterTemplate.EnableCustomSorting = value; } }
        public bool EnableCustomDrawing { get; set; }
        public bool EnableFastScrolling { get; set; }
        public bool ShowFilteringRow { get { return MasterTemplate.ShowFilteringRow; } set { MasterTemplate.ShowFilteringRow = value; } }
        public bool AutoGenerateColumns { get { return MasterTemplate.AutoGenerateColumns; } set { MasterTemplate.AutoGenerateColumns = value; } }
        /// <summary>
        /// AutoSizeRows, HideSelection and EnableFastScrolling are only stored in this stub; in
        /// Telerik, AutoSizeRows fits each row's height to its content and HideSelection hides the
        /// selection when the grid loses focus.
        /// </summary>
        public bool AutoSizeRows { get; set; }
        public GridViewAutoSizeColumnsMode AutoSizeColumnsMode
        {
            get { return MasterTemplate.AutoSizeColumnsMode; }
            set { MasterTemplate.AutoSizeColumnsMode = value; mView.AutoSizeColumnsMode = value == GridViewAutoSizeColumnsMode.Fill ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None; }
        }
        public SystemRowPosition AddNewRowPosition { get { return MasterTemplate.AddNewRowPosition; } set { MasterTemplate.AddNewRowPosition = value; } }
        public RadGridViewNewRowEnterKeyMode NewRowEnterKeyMode { get; set; }
        public bool MultiSelect { get { return mView.MultiSelect; } set { mView.MultiSelect = value; } }
        public GridViewClipboardCopyMode ClipboardCopyMode { get { return MasterTemplate.ClipboardCopyMode; } set { MasterTemplate.ClipboardCopyMode = value; } }
        public bool HideSelection { get; set; }
        public void BeginUpdate() { MasterTemplate.BeginUpdate(); }
        public void EndUpdate() { MasterTemplate.EndUpdate(); }
        public void EndUpdate(bool aNotify) { MasterTemplate.EndUpdate(aNotify); }
        public void BestFitColumns() { mView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells); for (int i = 0; i < mShown.Count && i < mView.Columns.Count; i++) mShown[i].Width = mView.Columns[i].Width; }
        /// <summary>
        /// The mode is ignored in this stub and all cells are measured; Telerik sizes the columns
        /// by the chosen mode, for example by header cells alone or by the displayed data cells.
        /// </summary>
        public void BestFitColumns(BestFitColumnMode aMode) { BestFitColumns(); }
        public override void Refresh() { MasterTemplate.Refresh(); base.Refresh(); }

        public event GridViewCellCancelEventHandler CellBeginEdit;
        public event GridViewCellEventHandler CellEndEdit;
        public event GridViewCellEventHandler CellEditorInitialized;
        public event GridViewCellEventHandler CellValueChanged;
        public event CellValidatingEventHandler CellValidating;
        public event CellFormattingEventHandler CellFormatting;
        public event GridViewCellPaintEventHandler CellPaint;
        public event EditorRequiredEventHandler EditorRequired;
        public event ContextMenuOpeningEventHandler ContextMenuOpening;
        public event GridViewCustomSortingEventHandler CustomSorting;
        public event GridViewCustomFilteringEventHandler CustomFiltering;
        public event GridViewCreateRowEventHandler CreateRow;
        public event GridViewCollectionChangedEventHandler RowsChanged;
        public event GridViewBindingCompleteEventHandler DataBindingComplete;
        public event EventHandler SelectionChanged;
        /// <summary>
        /// UserAddedRow, DefaultValuesNeeded and ConditionalFormattingFormShown are never raised in
        /// this stub; Telerik raises the first two when the user adds a row through the new row.
        /// </summary>
        public event GridViewRowEventHandler UserAddedRow;
        public event GridViewRowEventHandler UserDeletedRow;
        public event GridViewRowEventHandler DefaultValuesNeeded;
        public event EventHandler ValueChanged;
        public event EventHandler ConditionalFormattingFormShown;
    }
}
