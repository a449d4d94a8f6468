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
    public interface IGridBehavior
    {
        void Initialize(RadGridViewElement gridViewElement);
        bool ProcessKey(KeyEventArgs keys);
    }
    /// <summary>Handles keys and mouse for the grid; row behaviours are kept by row type.</summary>
    public class BaseGridBehavior : IGridBehavior, IDisposable
    {
        readonly Dictionary<Type, IGridBehavior> behaviors = new Dictionary<Type, IGridBehavior>();
        public BaseGridBehavior() { behaviors[typeof(GridViewDataRowInfo)] = new GridDataRowBehavior(); behaviors[typeof(GridViewNewRowInfo)] = new GridNewRowBehavior(); behaviors[typeof(GridViewFilteringRowInfo)] = new GridFilterRowBehavior(); }
        public RadGridViewElement GridViewElement { get; private set; }
        public RadGridView GridControl { get { return GridViewElement?.GridControl; } }
        public virtual void Initialize(RadGridViewElement gridViewElement) { GridViewElement = gridViewElement; foreach (var b in behaviors.Values) b.Initialize(gridViewElement); }
        public bool UnregisterBehavior(Type rowType) { return behaviors.Remove(rowType); }
        public IGridBehavior GetBehavior(Type rowType) { return behaviors.TryGetValue(rowType, out var b) ? b : null; }
        public IGridBehavior GetCurrentRowBehavior() { var r = GridControl?.CurrentRow; return r == null ? null : GetBehavior(r.GetType()); }
        public virtual bool ProcessKey(KeyEventArgs keys)
        {
            var b = GetCurrentRowBehavior();
            return b != null && b.ProcessKey(keys);
        }
        public virtual bool OnMouseDown(MouseEventArgs e) { return false; }
        public virtual bool OnMouseUp(MouseEventArgs e) { return false; }
        public virtual bool OnMouseMove(MouseEventArgs e) { return false; }
        public virtual bool OnMouseDoubleClick(MouseEventArgs e) { return false; }
        public virtual void Dispose() { }
    }
    public class GridBehavior : BaseGridBehavior { }
    /// <summary>The keys of a row: Tab and Enter move the current cell, Escape cancels the edit.</summary>
    public class GridRowBehavior : IGridBehavior, IDisposable
    {
        public RadGridViewElement GridViewElement { get; private set; }
        public RadGridView GridControl { get { return GridViewElement?.GridControl; } }
        public IGridNavigator Navigator { get { return GridControl?.GridNavigator; } }
        public virtual void Initialize(RadGridViewElement gridViewElement) { GridViewElement = gridViewElement; }
        public virtual bool ProcessKey(KeyEventArgs keys)
        {
            var g = GridControl;
            if (g == null) return false;
            switch (keys.KeyCode)
            {
                case Keys.Tab: return keys.Shift ? Navigator.SelectPreviousColumn() : Navigator.SelectNextColumn();
                case Keys.Enter: g.EndEdit(); return Navigator.SelectNextRow(1);
                case Keys.Escape: g.CancelEdit(); return true;
                case Keys.F2: return g.BeginEdit();
                case Keys.Delete: if (!g.IsInEditMode && g.AllowDeleteRow && g.CurrentRow is GridViewDataRowInfo r) { g.DeleteRow(r); return true; } return false;
            }
            return false;
        }
        public virtual bool OnMouseDown(MouseEventArgs e) { return false; }
        public virtual void Dispose() { }
    }
    public class GridDataRowBehavior : GridRowBehavior { }
    public class GridNewRowBehavior : GridDataRowBehavior { }
    public class GridFilterRowBehavior : GridRowBehavior { }

    public interface IGridNavigator
    {
        bool IsFirstColumn(GridViewColumn column);
        bool IsLastColumn(GridViewColumn column);
        bool IsFirstRow(GridViewRowInfo row);
        bool IsLastRow(GridViewRowInfo row);
        bool SelectNextColumn();
        bool SelectPreviousColumn();
        bool SelectFirstColumn();
        bool SelectLastColumn();
        bool SelectNextRow(int step);
        bool SelectPreviousRow(int step);
        bool SelectFirstRow();
        bool SelectLastRow();
        bool SelectRow(GridViewRowInfo row);
        bool Select(GridViewRowInfo row, GridViewColumn column);
        void ClearSelection();
        void SelectAll();
    }

    /// <summary>Moves the current row and column over the visible rows and columns.</summary>
    public class BaseGridNavigator : IGridNavigator
    {
        readonly RadGridView grid;
        public BaseGridNavigator(RadGridView grid) { this.grid = grid; }
        public RadGridViewElement GridViewElement { get { return grid.GridViewElement; } }
        List<GridViewColumn> Cols { get { return grid.MasterTemplate.Columns.Where(c => c.IsVisible).ToList<GridViewColumn>(); } }
        public bool IsFirstColumn(GridViewColumn column) { var c = Cols; return c.Count > 0 && c[0] == column; }
        public bool IsLastColumn(GridViewColumn column) { var c = Cols; return c.Count > 0 && c[c.Count - 1] == column; }
        public bool IsFirstRow(GridViewRowInfo row) { var r = grid.ChildRows; return r.Count > 0 && r[0] == row; }
        public bool IsLastRow(GridViewRowInfo row) { var r = grid.ChildRows; return r.Count > 0 && r[r.Count - 1] == row; }
        bool Col(int delta)
        {
            var c = Cols;
            if (c.Count == 0) return false;
            var i = c.IndexOf(grid.CurrentColumn) + delta;
            if (i < 0 || i >= c.Count) return false;
            grid.CurrentColumn = c[i];
            return true;
        }
        public bool SelectNextColumn() { return Col(1); }
        public bool SelectPreviousColumn() { return Col(-1); }
        public bool SelectFirstColumn() { var c = Cols; if (c.Count == 0) return false; grid.CurrentColumn = c[0]; return true; }
        public bool SelectLastColumn() { var c = Cols; if (c.Count == 0) return false; grid.CurrentColumn = c[c.Count - 1]; return true; }
        bool Row(int delta)
        {
            var r = grid.ChildRows;
            var i = r.IndexOf(grid.CurrentRow) + delta;
            if (i < 0 || i >= r.Count) return false;
            grid.CurrentRow = r[i];
            return true;
        }
        public bool SelectNextRow(int step) { return Row(step); }
        public bool SelectPreviousRow(int step) { return Row(-step); }
        public bool SelectFirstRow() { var r = grid.ChildRows; if (r.Count == 0) return false; grid.CurrentRow = r[0]; return true; }
        public bool SelectLastRow() { var r = grid.ChildRows; if (r.Count == 0) return false; grid.CurrentRow = r[r.Count - 1]; return true; }
        public bool SelectRow(GridViewRowInfo row) { grid.CurrentRow = row; return true; }
        public bool Select(GridViewRowInfo row, GridViewColumn column) { grid.CurrentRow = row; grid.CurrentColumn = column; return true; }
        public void ClearSelection() { grid.ClearSelection(); }
        public void SelectAll() { foreach (var r in grid.ChildRows) r.IsSelected = true; }
    }

    /// <summary>Starts and ends cell edits: asks the column for an editor and writes its value to the cell.</summary>
    public class GridViewEditManager
    {
        readonly RadGridView grid;
        public GridViewEditManager(RadGridView grid) { this.grid = grid; }
        public RadGridViewElement GridViewElement { get { return grid.GridViewElement; } }
        public IInputEditor ActiveEditor { get; internal set; }
        public bool IsInEditMode { get { return ActiveEditor != null; } }
        public bool BeginEdit() { return grid.BeginEdit(); }
        public bool EndEdit() { return grid.EndEdit(); }
        public bool CancelEdit() { return grid.CancelEdit(); }
        public IInputEditor GetDefaultEditor(GridViewColumn column) { return column.GetDefaultEditor(); }
    }

    public class GridViewCellEventArgsBase : EventArgs
    {
        public GridViewCellEventArgsBase(GridViewRowInfo row, GridViewColumn column) { Row = row; Column = column; }
        public GridViewRowInfo Row { get; }
        public GridViewColumn Column { get; }
        public int RowIndex { get { return Row?.Index ?? -1; } }
        public int ColumnIndex { get { return Column?.Index ?? -1; } }
    }
    public class GridViewCellEventArgs : GridViewCellEventArgsBase
    {
        public GridViewCellEventArgs(GridViewRowInfo row, GridViewColumn column, IInputEditor editor) : base(row, column) { ActiveEditor = editor; }
        public IInputEditor ActiveEditor { get; }
        public object Value { get { return Row?.GetValue(Column); } }
    }
    public delegate void GridViewCellEventHandler(object sender, GridViewCellEventArgs e);
    public class GridViewCellCancelEventArgs : GridViewCellEventArgs
    {
        public GridViewCellCancelEventArgs(GridViewRowInfo row, GridViewColumn column, IInputEditor editor) : base(row, column, editor) { }
        public bool Cancel { get; set; }
    }
    public delegate void GridViewCellCancelEventHandler(object sender, GridViewCellCancelEventArgs e);
    public class CellValidatingEventArgs : GridViewCellCancelEventArgs
    {
        public CellValidatingEventArgs(GridViewRowInfo row, GridViewColumn column, object value, object oldValue, IInputEditor editor) : base(row, column, editor) { Value = value; OldValue = oldValue; }
        public new object Value { get; }
        public object OldValue { get; }
    }
    public delegate void CellValidatingEventHandler(object sender, CellValidatingEventArgs e);
    public class GridViewRowEventArgs : EventArgs
    {
        public GridViewRowEventArgs(GridViewRowInfo row) { Row = row; Rows = new[] { row }; }
        public GridViewRowEventArgs(GridViewRowInfo[] rows) { Rows = rows; Row = rows.FirstOrDefault(); }
        public GridViewRowInfo Row { get; }
        public GridViewRowInfo[] Rows { get; }
    }
    public delegate void GridViewRowEventHandler(object sender, GridViewRowEventArgs e);
    public class CellFormattingEventArgs : GridViewCellEventArgsBase
    {
        public CellFormattingEventArgs(GridCellElement cell) : base(cell.RowInfo, cell.ColumnInfo) { CellElement = cell; }
        public GridCellElement CellElement { get; }
    }
    public delegate void CellFormattingEventHandler(object sender, CellFormattingEventArgs e);
    public class GridViewCellPaintEventArgs : EventArgs
    {
        public GridViewCellPaintEventArgs(GridCellElement cell, Graphics graphics) { Cell = cell; Graphics = graphics; }
        public GridCellElement Cell { get; }
        public Graphics Graphics { get; }
    }
    public delegate void GridViewCellPaintEventHandler(object sender, GridViewCellPaintEventArgs e);
    public class EditorRequiredEventArgs : EventArgs
    {
        public EditorRequiredEventArgs(Type editorType) { EditorType = editorType; }
        public Type EditorType { get; set; }
        public IInputEditor Editor { get; set; }
        public GridViewRowInfo Row { get; internal set; }
        public GridViewColumn Column { get; internal set; }
    }
    public delegate void EditorRequiredEventHandler(object sender, EditorRequiredEventArgs e);
    public class ContextMenuOpeningEventArgs : CancelEventArgs
    {
        public ContextMenuOpeningEventArgs(object provider, RadDropDownMenu menu) { ContextMenuProvider = provider; ContextMenu = menu; }
        public object ContextMenuProvider { get; }
        public RadDropDownMenu ContextMenu { get; set; }
    }
    public delegate void ContextMenuOpeningEventHandler(object sender, ContextMenuOpeningEventArgs e);
    public class GridViewCustomSortingEventArgs : EventArgs
    {
        public GridViewCustomSortingEventArgs(GridViewTemplate template, GridViewRowInfo row1, GridViewRowInfo row2) { Template = template; Row1 = row1; Row2 = row2; }
        public GridViewTemplate Template { get; }
        public GridViewRowInfo Row1 { get; }
        public GridViewRowInfo Row2 { get; }
        public int SortResult { get; set; }
        public bool Handled { get; set; } = true;
    }
    public delegate void GridViewCustomSortingEventHandler(object sender, GridViewCustomSortingEventArgs e);
    public class GridViewCustomFilteringEventArgs : EventArgs
    {
        public GridViewCustomFilteringEventArgs(GridViewTemplate template, GridViewRowInfo row) { Template = template; Row = row; }
        public GridViewTemplate Template { get; }
        public GridViewRowInfo Row { get; }
        public bool Visible { get; set; } = true;
        public bool Handled { get; set; } = true;
    }
    public delegate void GridViewCustomFilteringEventHandler(object sender, GridViewCustomFilteringEventArgs e);
    public class GridViewCreateRowEventArgs : EventArgs
    {
        public GridViewCreateRowEventArgs(GridViewRowInfo rowInfo) { RowInfo = rowInfo; RowType = typeof(GridDataRowElement); }
        public GridViewRowInfo RowInfo { get; }
        public Type RowType { get; set; }
        public GridRowElement RowElement { get; set; }
    }
    public delegate void GridViewCreateRowEventHandler(object sender, GridViewCreateRowEventArgs e);
    public class GridViewCollectionChangedEventArgs : EventArgs
    {
        public GridViewCollectionChangedEventArgs(GridViewTemplate template, GridViewCollectionChangedAction action, object item) { GridViewTemplate = template; Action = action; NewItems = item == null ? new object[0] : new[] { item }; OldItems = NewItems; }
        public GridViewTemplate GridViewTemplate { get; }
        public GridViewCollectionChangedAction Action { get; }
        public IList NewItems { get; }
        public IList OldItems { get; }
        public string PropertyName { get; set; }
    }
    public delegate void GridViewCollectionChangedEventHandler(object sender, GridViewCollectionChangedEventArgs e);
    public class GridViewBindingCompleteEventArgs : EventArgs
    {
        public GridViewBindingCompleteEventArgs(ListChangedType listChangedType) { ListChangedType = listChangedType; }
        public ListChangedType ListChangedType { get; }
    }
    public delegate void GridViewBindingCompleteEventHandler(object sender, GridViewBindingCompleteEventArgs e);

    /// <summary>The grid: master template, current row and column, selection, editing and the events of each.</summary>
    public class RadGridView : RadControl
    {
        readonly DataGridView view = new DataGridView
        {
            VirtualMode = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersWidth = 24,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoGenerateColumns = false, MultiSelect = false,
            EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2, BackgroundColor = SystemColors.Window
        };
        GridViewRowInfo currentRow;
        GridViewColumn currentColumn;
        IGridBehavior behavior;
        bool syncing;
        List<GridViewColumn> shown = new List<GridViewColumn>();
        List<GridViewRowInfo> shownRows = new List<GridViewRowInfo>();
        GridCellElement mFormattedCell, mMouseCell;

        public RadGridView()
        {
            MasterTemplate = new MasterGridViewTemplate { Owner = this };
            GridViewElement = new RadGridViewElement { gridControl = this };
            GridViewElement.tableElement = new GridTableElement { gridControl = this };
            GridViewElement.Children.Add(GridViewElement.tableElement);
            RootElement.Children.Add(GridViewElement);
            EditorManager = new GridViewEditManager(this);
            GridNavigator = new BaseGridNavigator(this);
            GridBehavior = new BaseGridBehavior();
            Host(view);
            Size = new Size(240, 150);
            view.CellValueNeeded += View_CellValueNeeded;
            view.CellValuePushed += View_CellValuePushed;
            view.CurrentCellChanged += (s, e) =>
            {
                if (syncing || view.CurrentCell == null) return;
                var r = view.CurrentCell.RowIndex; var c = view.CurrentCell.ColumnIndex;
                if (r >= 0 && r < shownRows.Count) CurrentRow = shownRows[r];
                if (c >= 0 && c < shown.Count) CurrentColumn = shown[c];
            };
            view.CellBeginEdit += (s, e) =>
            {
                if (syncing) return;
                var args = new GridViewCellCancelEventArgs(CurrentRow, CurrentColumn, null);
                if (ReadOnly || CurrentColumn == null || CurrentColumn.ReadOnly || !AllowEditRow) args.Cancel = true;
                else CellBeginEdit?.Invoke(EditorManager, args);
                e.Cancel = args.Cancel;
            };
            view.CellEndEdit += (s, e) => { if (!syncing) CellEndEdit?.Invoke(this, new GridViewCellEventArgs(CurrentRow, CurrentColumn, null)); };
            view.ColumnHeaderMouseClick += (s, e) =>
            {
                if (!EnableSorting || e.ColumnIndex < 0 || e.ColumnIndex >= shown.Count || !shown[e.ColumnIndex].AllowSort) return;
                var col = shown[e.ColumnIndex];
                var existing = SortDescriptors.FirstOrDefault(d => d.PropertyName == col.Name);
                var dir = existing != null && existing.Direction == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
                SortDescriptors.Clear();
                SortDescriptors.Add(new SortDescriptor(col.Name, dir));
            };
            view.CellFormatting += View_CellFormatting;
            view.DataError += (s, e) => e.ThrowException = false;
            view.CellToolTipTextNeeded += (s, e) =>
            {
                // The handlers get the element under the mouse as sender, as the callers expect.
                if (e.RowIndex >= shownRows.Count || e.ColumnIndex >= shown.Count) return;
                var col = e.ColumnIndex >= 0 ? shown[e.ColumnIndex] : null;
                GridCellElement cell;
                if (e.RowIndex >= 0 && col != null) cell = TableElement.GetCellElement(shownRows[e.RowIndex], col);
                else
                {
                    var row = e.RowIndex >= 0 ? shownRows[e.RowIndex] : MasterView.TableHeaderRow;
                    var rowElement = RaiseCreateRow(row);
                    cell = col != null ? new GridHeaderCellElement(col, rowElement) : e.RowIndex < 0 ? new GridTableHeaderCellElement(null, rowElement) : (GridCellElement)new GridRowHeaderCellElement(null, rowElement);
                    cell.SetContent();
                }
                var args = new ToolTipTextNeededEventArgs(null, e.ToolTipText ?? "");
                OnToolTipTextNeeded(cell, args);
                e.ToolTipText = args.ToolTipText;
            };
            view.CellPainting += View_CellPainting;
            view.KeyDown += (s, e) => { if (behavior != null && behavior.ProcessKey(e)) e.Handled = true; if (!e.Handled) OnKeyDown(e); };
            view.KeyUp += (s, e) => OnKeyUp(e);
            view.KeyPress += (s, e) => OnKeyPress(e);
            view.MouseDown += (s, e) => OnMouseDown(e);
            view.MouseUp += (s, e) =>
            {
                OnMouseUp(e);
                if (e.Button != MouseButtons.Right || !AllowCellContextMenu) return;
                var hit = view.HitTest(e.X, e.Y);
                if (hit.RowIndex >= 0 && hit.RowIndex < shownRows.Count) CurrentRow = shownRows[hit.RowIndex];
                if (hit.ColumnIndex >= 0 && hit.ColumnIndex < shown.Count) CurrentColumn = shown[hit.ColumnIndex];
                var menu = new RadDropDownMenu();
                var args = new ContextMenuOpeningEventArgs(CellElementAt(e.Location), menu);
                ContextMenuOpening?.Invoke(this, args);
                if (!args.Cancel && args.ContextMenu != null && args.ContextMenu.Items.Count > 0) args.ContextMenu.Show(view, e.Location);
            };
            view.MouseClick += (s, e) => { OnMouseClick(e); mMouseCell?.PerformClick(); };
            view.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            view.DoubleClick += (s, e) => OnDoubleClick(e);
            view.Click += (s, e) => OnClick(e);
            view.MouseMove += (s, e) => { View_CellMouseMove(e); OnMouseMove(e); };
            view.MouseEnter += (s, e) => OnMouseEnter(e);
            view.MouseLeave += (s, e) => { OnMouseLeave(e); SetMouseCell(null); };
            view.Enter += (s, e) => OnEnter(e);
            view.Leave += (s, e) => OnLeave(e);
            view.GotFocus += (s, e) => OnGotFocus(e);
            view.LostFocus += (s, e) => OnLostFocus(e);
            view.SelectionChanged += (s, e) =>
            {
                if (syncing) return;
                foreach (var r in MasterTemplate.Rows) r.IsSelectedInternal(false);
                foreach (DataGridViewRow vr in view.SelectedRows) if (vr.Index < shownRows.Count) shownRows[vr.Index].IsSelectedInternal(true);
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            };
        }

        void View_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex >= shownRows.Count || e.ColumnIndex >= shown.Count) return;
            var v = shownRows[e.RowIndex].GetValue(shown[e.ColumnIndex]);
            e.Value = shown[e.ColumnIndex] is GridViewCheckBoxColumn ? (object)(v is bool b && b) : v;
        }
        /// <summary>Draws the cell element's image at its alignment over the cell, then hands on to CellPaint.</summary>
        void View_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= shownRows.Count || e.ColumnIndex >= shown.Count) return;
            var wCell = mFormattedCell != null && mFormattedCell.RowInfo == shownRows[e.RowIndex] && mFormattedCell.ColumnInfo == shown[e.ColumnIndex] ? mFormattedCell : TableElement.GetCellElement(shownRows[e.RowIndex], shown[e.ColumnIndex]);
            var wCustom = EnableCustomDrawing && CellPaint != null;
            if (wCell.Image == null && !wCustom) return;
            e.PaintBackground(e.CellBounds, true);
            e.PaintContent(e.CellBounds);
            if (wCell.Image != null)
            {
                var wAlign = (int)(wCell.ImageAlignment == 0 ? ContentAlignment.MiddleLeft : wCell.ImageAlignment);
                var wBounds = e.CellBounds;
                var wSize = wCell.Image.Size;
                int wX = (wAlign & 0x111) != 0 ? wBounds.X : (wAlign & 0x222) != 0 ? wBounds.X + (wBounds.Width - wSize.Width) / 2 : wBounds.Right - wSize.Width;
                int wY = wAlign < 0x10 ? wBounds.Y : wAlign < 0x100 ? wBounds.Y + (wBounds.Height - wSize.Height) / 2 : wBounds.Bottom - wSize.Height;
                e.Graphics.DrawImage(wCell.Image, wX, wY, wSize.Width, wSize.Height);
            }
            if (wCustom)
            {
                var wState = e.Graphics.Save();
                e.Graphics.TranslateTransform(e.CellBounds.X, e.CellBounds.Y);
                CellPaint(this, new GridViewCellPaintEventArgs(wCell, e.Graphics));
                e.Graphics.Restore(wState);
            }
            e.Handled = true;
        }
        /// <summary>Raises the mouse events of the cell element under the mouse, at the point within the cell.</summary>
        void View_CellMouseMove(MouseEventArgs aArgs)
        {
            var wHit = view.HitTest(aArgs.X, aArgs.Y);
            if (wHit.RowIndex < 0 || wHit.ColumnIndex < 0 || wHit.RowIndex >= shownRows.Count || wHit.ColumnIndex >= shown.Count) { SetMouseCell(null); return; }
            if (mMouseCell == null || mMouseCell.RowInfo != shownRows[wHit.RowIndex] || mMouseCell.ColumnInfo != shown[wHit.ColumnIndex]) SetMouseCell(TableElement.GetCellElement(shownRows[wHit.RowIndex], shown[wHit.ColumnIndex]));
            var wBounds = view.GetCellDisplayRectangle(wHit.ColumnIndex, wHit.RowIndex, false);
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
        void View_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= shownRows.Count || e.ColumnIndex >= shown.Count) return;
            var col = shown[e.ColumnIndex];
            var cell = TableElement.GetCellElement(shownRows[e.RowIndex], col);
            CellFormatting?.Invoke(this, new CellFormattingEventArgs(cell));
            mFormattedCell = cell;
            if (!(col is GridViewCheckBoxColumn) && !(view.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn)) { e.Value = cell.DrawText ? cell.Text : ""; e.FormattingApplied = true; }
            if (cell.HasBackColor) e.CellStyle.BackColor = cell.BackColor;
            if (cell.HasForeColor) e.CellStyle.ForeColor = cell.ForeColor;
            if (cell.Font != null && cell.Font != Control.DefaultFont) e.CellStyle.Font = cell.Font;
        }
        void View_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex >= shownRows.Count || e.ColumnIndex >= shown.Count) return;
            var row = shownRows[e.RowIndex];
            var col = shown[e.ColumnIndex];
            var oldValue = row.GetValue(col);
            object value = e.Value;
            if (col is GridViewDataColumn dc && value is string s && dc.DataType != null && dc.DataType != typeof(string) && dc.DataType != typeof(object))
            {
                try { value = s.Length == 0 ? null : Convert.ChangeType(s, dc.DataType); } catch (Exception) { value = s; }
            }
            var v = new CellValidatingEventArgs(row, col, value, oldValue, null);
            CellValidating?.Invoke(this, v);
            if (v.Cancel) return;
            row.SetValue(col, value);
            CellValueChanged?.Invoke(this, new GridViewCellEventArgs(row, col, null));
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void OnTemplateChanged() { RebuildRows(); }
        internal RadElement CellElementAt(Point point)
        {
            var hit = view.HitTest(point.X, point.Y);
            if (hit.RowIndex < 0 || hit.ColumnIndex < 0 || hit.RowIndex >= shownRows.Count || hit.ColumnIndex >= shown.Count) return null;
            return TableElement.GetCellElement(shownRows[hit.RowIndex], shown[hit.ColumnIndex]);
        }
        internal void OnColumnsChanged() { RebuildColumns(); }
        internal void InvalidateDisplay() { view.Invalidate(); }
        internal void InvalidateRowDisplay(GridViewRowInfo row) { var i = shownRows.IndexOf(row); if (i >= 0 && i < view.RowCount) view.InvalidateRow(i); }
        internal void EnsureRowVisible(GridViewRowInfo row) { var i = shownRows.IndexOf(row); if (i >= 0 && i < view.RowCount) { try { view.FirstDisplayedScrollingRowIndex = i; } catch (InvalidOperationException) { } } }
        internal void OnRowSelectionChanged(GridViewRowInfo row) { var i = shownRows.IndexOf(row); if (i >= 0 && i < view.RowCount) { syncing = true; try { view.Rows[i].Selected = row.IsSelected; } finally { syncing = false; } } }
        internal void OnDataBindingComplete()
        {
            if (currentRow != null && !MasterTemplate.ChildRows.Contains(currentRow)) currentRow = null;
            if (currentRow == null && MasterTemplate.ChildRows.Count > 0) CurrentRow = MasterTemplate.ChildRows[0];
            DataBindingComplete?.Invoke(this, new GridViewBindingCompleteEventArgs(ListChangedType.Reset));
        }
        internal void RaiseRowsChanged(GridViewCollectionChangedEventArgs e) { RowsChanged?.Invoke(this, e); }
        internal GridRowElement RaiseCreateRow(GridViewRowInfo row)
        {
            var e = new GridViewCreateRowEventArgs(row);
            CreateRow?.Invoke(this, e);
            var re = e.RowElement ?? (GridRowElement)Activator.CreateInstance(e.RowType);
            re.gridControl = this;
            re.Initialize(row);
            return re;
        }
        internal bool RaiseCustomFiltering(GridViewRowInfo row) { if (CustomFiltering == null) return true; var e = new GridViewCustomFilteringEventArgs(MasterTemplate, row); CustomFiltering(this, e); return e.Visible; }
        internal int RaiseCustomSorting(GridViewRowInfo a, GridViewRowInfo b, GridViewTemplate t) { if (CustomSorting == null) return 0; var e = new GridViewCustomSortingEventArgs(t, a, b); CustomSorting(this, e); return e.SortResult; }

        void RebuildColumns()
        {
            syncing = true;
            try
            {
                view.Columns.Clear();
                shown = MasterTemplate.Columns.Where(c => c.IsVisible).ToList<GridViewColumn>();
                foreach (var c in shown)
                {
                    DataGridViewColumn vc;
                    if (c is GridViewCheckBoxColumn) vc = new DataGridViewCheckBoxColumn();
                    else if (c is GridViewComboBoxColumn cb && cb.DataSource != null)
                        vc = new DataGridViewComboBoxColumn { DataSource = ListBindingHelper.GetList(cb.DataSource), DisplayMember = cb.DisplayMember ?? "", ValueMember = cb.ValueMember ?? "", DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing };
                    else vc = new DataGridViewTextBoxColumn();
                    vc.HeaderText = c.HeaderText;
                    vc.Name = c.Name;
                    vc.Width = Math.Max(5, c.Width);
                    vc.ReadOnly = c.ReadOnly;
                    vc.SortMode = DataGridViewColumnSortMode.Programmatic;
                    view.Columns.Add(vc);
                }
            }
            finally { syncing = false; }
            RebuildRows();
        }
        void RebuildRows()
        {
            if (shown.Count != MasterTemplate.Columns.Count(c => c.IsVisible)) { RebuildColumns(); return; }
            syncing = true;
            try
            {
                shownRows = MasterTemplate.ChildRows.ToList();
                view.RowCount = shownRows.Count;
                view.Invalidate();
                SyncCurrent();
            }
            finally { syncing = false; }
        }
        void SyncCurrent()
        {
            var r = shownRows.IndexOf(currentRow);
            var c = shown.IndexOf(currentColumn);
            if (r < 0 || view.ColumnCount == 0) return;
            var was = syncing; syncing = true;
            try { view.CurrentCell = view.Rows[r].Cells[Math.Max(0, c)]; } catch (InvalidOperationException) { } finally { syncing = was; }
        }

        public MasterGridViewTemplate MasterTemplate { get; }
        public List<GridViewTemplate> Templates { get { return MasterTemplate.Templates; } }
        public GridViewInfo MasterView { get { return MasterTemplate.MasterViewInfo; } }
        public RadGridViewElement GridViewElement { get; }
        public GridTableElement TableElement { get { return GridViewElement.TableElement; } }
        public GridViewEditManager EditorManager { get; }
        public IGridNavigator GridNavigator { get; set; }
        public IGridBehavior GridBehavior { get { return behavior; } set { behavior = value; behavior?.Initialize(GridViewElement); } }
        public GridViewColumnCollection Columns { get { return MasterTemplate.Columns; } }
        public GridViewRowCollection Rows { get { return MasterTemplate.Rows; } }
        public GridViewChildRowCollection ChildRows { get { return MasterTemplate.ChildRows; } }
        public FilterDescriptorCollection FilterDescriptors { get { return MasterTemplate.FilterDescriptors; } }
        public SortDescriptorCollection SortDescriptors { get { return MasterTemplate.SortDescriptors; } }
        public object DataSource { get { return MasterTemplate.DataSource; } set { MasterTemplate.DataSource = value; } }
        public string DataMember { get { return MasterTemplate.DataMember; } set { MasterTemplate.DataMember = value; } }
        public GridViewRowInfo CurrentRow
        {
            get { return currentRow; }
            set
            {
                if (currentRow == value) return;
                if (IsInEditMode) EndEdit();
                currentRow = value;
                if (value != null && currentColumn == null) currentColumn = MasterTemplate.Columns.FirstOrDefault(c => c.IsVisible);
                if (!MultiSelect) foreach (var r in MasterTemplate.Rows) r.IsSelectedInternal(r == value);
                SyncCurrent();
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        public GridViewColumn CurrentColumn
        {
            get { return currentColumn; }
            set { if (currentColumn == value) return; currentColumn = value; SyncCurrent(); }
        }
        internal GridViewCellInfo CurrentCellInfo { get { return currentRow == null || currentColumn == null ? null : currentRow.Cells[currentColumn]; } }
        public GridDataCellElement CurrentCell
        {
            get
            {
                if (currentRow == null || currentColumn == null) return null;
                return TableElement.GetCellElement(currentRow, currentColumn) as GridDataCellElement;
            }
        }
        public IReadOnlyList<GridViewRowInfo> SelectedRows { get { return MasterTemplate.Rows.Where(r => r.IsSelected).ToList(); } }
        public void ClearSelection() { foreach (var r in MasterTemplate.Rows) r.IsSelectedInternal(false); syncing = true; try { view.ClearSelection(); } finally { syncing = false; } }

        public IInputEditor ActiveEditor { get { return EditorManager.ActiveEditor; } }
        public bool IsInEditMode { get { return EditorManager.ActiveEditor != null || view.IsCurrentCellInEditMode; } }
        /// <summary>Asks the column (or the EditorRequired handlers) for an editor and starts editing the current cell.</summary>
        public bool BeginEdit()
        {
            if (currentRow == null || currentColumn == null || ReadOnly || currentColumn.ReadOnly) return false;
            var begin = new GridViewCellCancelEventArgs(currentRow, currentColumn, null);
            CellBeginEdit?.Invoke(EditorManager, begin);
            if (begin.Cancel) return false;
            var req = new EditorRequiredEventArgs(currentColumn.GetDefaultEditorType()) { Row = currentRow, Column = currentColumn };
            EditorRequired?.Invoke(EditorManager, req);
            var editor = req.Editor ?? (req.EditorType != null ? (IInputEditor)Activator.CreateInstance(req.EditorType) : currentColumn.GetDefaultEditor());
            var cell = CurrentCell;
            editor.Initialize(cell, currentRow.GetValue(currentColumn));
            editor.ValueChanged += (s, e) => ValueChanged?.Invoke(s, e);
            currentColumn.InitializeEditor(editor);
            EditorManager.ActiveEditor = editor;
            CellEditorInitialized?.Invoke(EditorManager, new GridViewCellEventArgs(currentRow, currentColumn, editor));
            editor.BeginEdit();
            var i = shownRows.IndexOf(currentRow);
            if (i >= 0) { syncing = true; try { SyncCurrent(); view.BeginEdit(true); } finally { syncing = false; } }
            return true;
        }
        /// <summary>Validates the active editor's value and writes it to the current cell.</summary>
        public bool EndEdit()
        {
            if (view.IsCurrentCellInEditMode) { syncing = true; try { view.EndEdit(); } finally { syncing = false; } }
            var editor = EditorManager.ActiveEditor;
            if (editor == null) return true;
            var row = currentRow; var col = currentColumn;
            if (editor.IsModified && row != null && col != null)
            {
                var newValue = editor.Value is Telerik.WinControls.Enumerations.ToggleState ts ? (object)(ts == Telerik.WinControls.Enumerations.ToggleState.On) : editor.Value;
                var v = new CellValidatingEventArgs(row, col, newValue, row.GetValue(col), editor);
                CellValidating?.Invoke(this, v);
                if (v.Cancel) return false;
                row.SetValue(col, newValue);
                CellValueChanged?.Invoke(this, new GridViewCellEventArgs(row, col, editor));
            }
            editor.EndEdit();
            EditorManager.ActiveEditor = null;
            CellEndEdit?.Invoke(this, new GridViewCellEventArgs(row, col, editor));
            return true;
        }
        public bool CancelEdit()
        {
            if (view.IsCurrentCellInEditMode) { syncing = true; try { view.CancelEdit(); view.EndEdit(); } finally { syncing = false; } }
            var editor = EditorManager.ActiveEditor;
            EditorManager.ActiveEditor = null;
            if (editor != null) CellEndEdit?.Invoke(this, new GridViewCellEventArgs(currentRow, currentColumn, editor));
            return true;
        }
        internal void DeleteRow(GridViewRowInfo row)
        {
            row.Delete();
            UserDeletedRow?.Invoke(GridNavigator, new GridViewRowEventArgs(row));
        }

        public bool ReadOnly { get { return MasterTemplate.ReadOnly; } set { MasterTemplate.ReadOnly = value; view.ReadOnly = value; } }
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
        public bool AutoSizeRows { get; set; }
        public GridViewAutoSizeColumnsMode AutoSizeColumnsMode
        {
            get { return MasterTemplate.AutoSizeColumnsMode; }
            set { MasterTemplate.AutoSizeColumnsMode = value; view.AutoSizeColumnsMode = value == GridViewAutoSizeColumnsMode.Fill ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None; }
        }
        public SystemRowPosition AddNewRowPosition { get { return MasterTemplate.AddNewRowPosition; } set { MasterTemplate.AddNewRowPosition = value; } }
        public RadGridViewNewRowEnterKeyMode NewRowEnterKeyMode { get; set; }
        public bool MultiSelect { get { return view.MultiSelect; } set { view.MultiSelect = value; } }
        public GridViewClipboardCopyMode ClipboardCopyMode { get { return MasterTemplate.ClipboardCopyMode; } set { MasterTemplate.ClipboardCopyMode = value; } }
        public bool HideSelection { get; set; }
        public void BeginUpdate() { MasterTemplate.BeginUpdate(); }
        public void EndUpdate() { MasterTemplate.EndUpdate(); }
        public void EndUpdate(bool notify) { MasterTemplate.EndUpdate(notify); }
        public void BestFitColumns() { view.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells); for (int i = 0; i < shown.Count && i < view.Columns.Count; i++) shown[i].Width = view.Columns[i].Width; }
        public void BestFitColumns(BestFitColumnMode mode) { BestFitColumns(); }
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
        public event GridViewRowEventHandler UserAddedRow;
        public event GridViewRowEventHandler UserDeletedRow;
        public event GridViewRowEventHandler DefaultValuesNeeded;
        public event EventHandler ValueChanged;
        public event EventHandler ConditionalFormattingFormShown;
    }
}
