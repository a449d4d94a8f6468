// Stands in for Telerik UI for WinForms: RadGridView with its template, rows (made from the data source),
// cells, column kinds, cell and row elements, behaviours, editors and event args. A hosted Windows Forms
// DataGridView in virtual mode shows the rows the template holds after its filter and sort descriptors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.Enumerations;

namespace Telerik.WinControls.UI
{
    public enum GridViewAutoSizeColumnsMode { None, Fill }
    public enum GridViewClipboardCopyMode { Disable }
    public enum SystemRowPosition { Top, Bottom }
    public enum RadGridViewNewRowEnterKeyMode { None, EnterMovesToLastAddedRow }
    public enum PinnedRowPosition { Top, Bottom }
    public enum PinnedColumnPosition { None, Left, Right }
    public enum GridUINotifyAction { Reset, StateChanged }
    public enum BestFitColumnMode { None, AllCells }
    public enum GridViewCollectionChangedAction { Add, Remove, Replace, Move, Reset, ItemChanged }
    public enum InsertPosition { AfterNode }

    public interface IInputEditor
    {
        object Value { get; set; }
        void BeginEdit();
        bool EndEdit();
        bool Validate();
        void Initialize(object aOwner, object aValue);
        RadElement EditorElement { get; }
        bool IsModified { get; }
        Type DataType { get; }
        event EventHandler ValueChanged;
        event ValueChangingEventHandler ValueChanging;
    }
    public interface IValueEditor : IInputEditor { }
    public class ValueChangingEventArgs : CancelEventArgs
    {
        public ValueChangingEventArgs(object aNewValue) { NewValue = aNewValue; }
        public ValueChangingEventArgs(object aNewValue, object aOldValue) { NewValue = aNewValue; OldValue = aOldValue; }
        public object NewValue { get; set; }
        public object OldValue { get; }
    }
    public delegate void ValueChangingEventHandler(object aSender, ValueChangingEventArgs aArgs);

    /// <summary>Base of the cell editors: the element it shows, its value and the cell that owns it.</summary>
    public abstract class BaseInputEditor : IValueEditor
    {
        RadElement mElement;
        protected object originalValue;
        public virtual object Value { get; set; }
        public RadElement EditorElement { get { return mElement ?? (mElement = CreateEditorElement()); } }
        protected abstract RadElement CreateEditorElement();
        public RadElement OwnerElement { get; set; }
        public virtual bool IsModified { get { return !Equals(originalValue, Value); } }
        public virtual Type DataType { get { return typeof(object); } }
        public bool IsInitalizing { get; protected set; }
        public bool IsInBeginEditMode { get; protected set; }
        public virtual void Initialize(object aOwner, object aValue) { OwnerElement = aOwner as RadElement; originalValue = aValue; IsInitalizing = true; Value = aValue; IsInitalizing = false; }
        public virtual void BeginEdit() { IsInBeginEditMode = true; }
        public virtual bool EndEdit() { IsInBeginEditMode = false; return true; }
        public virtual bool Validate() { var wArgs = new CancelEventArgs(); Validating?.Invoke(this, wArgs); if (!wArgs.Cancel) Validated?.Invoke(this, EventArgs.Empty); return !wArgs.Cancel; }
        public event EventHandler ValueChanged;
        /// <summary>
        /// No editor here raises this event, so handlers never get to cancel a change. Telerik
        /// editors raise it before a value changes.
        /// </summary>
        public event ValueChangingEventHandler ValueChanging;
        public event CancelEventHandler Validating;
        public event EventHandler Validated;
        protected virtual void OnValueChanged() { ValueChanged?.Invoke(this, EventArgs.Empty); }
    }
    public abstract class BaseGridEditor : BaseInputEditor
    {
        public RadGridView GridControl { get { return (OwnerElement as GridVisualElement)?.GridControl; } }
    }

    public class BaseTextBoxEditor : BaseGridEditor
    {
        protected override RadElement CreateEditorElement() { var wElement = new RadTextBoxEditorElement(); wElement.TextChanged += (s, a) => { if (!IsInitalizing) OnValueChanged(); }; return wElement; }
        public override object Value { get { return ((RadTextBoxEditorElement)EditorElement).Text; } set { ((RadTextBoxEditorElement)EditorElement).Text = value == null || value is DBNull ? "" : Convert.ToString(value); } }
        public override Type DataType { get { return typeof(string); } }
        public int MaxLength { get { return ((RadTextBoxEditorElement)EditorElement).MaxLength; } set { ((RadTextBoxEditorElement)EditorElement).MaxLength = value; } }
        public bool Multiline { get; set; }
        public bool AcceptsReturn { get; set; }
        public bool AcceptsTab { get; set; }
        public CharacterCasing CharacterCasing { get; set; }
        public void SelectAll() { ((RadTextBoxEditorElement)EditorElement).TextBoxItem.SelectAll(); }
    }
    public class RadTextBoxEditor : BaseTextBoxEditor { }
    public class RadTextBoxEditorElement : RadTextBoxElement { }

    public class RadDropDownListEditor : BaseGridEditor
    {
        protected override RadElement CreateEditorElement()
        {
            var wElement = new RadDropDownListEditorElement();
            wElement.SelectedValueChanged += (s, a) => { if (!IsInitalizing) OnValueChanged(); };
            return wElement;
        }
        RadDropDownListEditorElement El { get { return (RadDropDownListEditorElement)EditorElement; } }
        public override object Value { get { return El.SelectedValue ?? (El.DropDownStyle == RadDropDownStyle.DropDown ? El.Text : null); } set { El.SelectedValue = value; } }
        public RadDropDownStyle DropDownStyle { get { return El.DropDownStyle; } set { El.DropDownStyle = value; } }
    }
    public class RadDateTimeEditor : BaseGridEditor
    {
        protected override RadElement CreateEditorElement() { return new RadDateTimeEditorElement(); }
        public override Type DataType { get { return typeof(DateTime); } }
        public DateTime MinValue { get; set; } = DateTime.MinValue;
        public DateTime MaxValue { get; set; } = DateTime.MaxValue;
        public string CustomFormat { get; set; }
        public DateTimePickerFormat Format { get; set; }
    }
    public class RadDateTimeEditorElement : RadDateTimePickerElement { public string CustomFormat { get; set; } public DateTimePickerFormat Format { get; set; } public DateTime Value { get; set; } }
    public class RadCheckBoxEditor : BaseGridEditor
    {
        protected override RadElement CreateEditorElement() { var wElement = new RadCheckBoxEditorElement(); wElement.ToggleStateChanged += (s, a) => { if (!IsInitalizing) OnValueChanged(); }; return wElement; }
        public override Type DataType { get { return typeof(bool); } }
        public ToggleState ToggleState { get { return ((RadCheckBoxEditorElement)EditorElement).ToggleState; } set { ((RadCheckBoxEditorElement)EditorElement).ToggleState = value; } }
        public override object Value { get { return ToggleState; } set { ToggleState = value is bool wB ? (wB ? ToggleState.On : ToggleState.Off) : value is ToggleState wT ? wT : ToggleState.Off; } }
    }
    public class RadCheckBoxEditorElement : RadCheckBoxElement { }
    public class GridSpinEditor : BaseGridEditor
    {
        protected override RadElement CreateEditorElement() { return new GridSpinEditorElement(); }
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; } = 100;
    }
    public class GridSpinEditorElement : LightVisualElement { }
    public class RadMaskedEditBoxEditor : BaseTextBoxEditor { public string Mask { get; set; } public MaskType MaskType { get; set; } }

    /// <summary>The cells of one row, by column.</summary>
    public class GridViewCellInfo
    {
        readonly Dictionary<string, object> mStyle = new Dictionary<string, object>();
        internal GridViewCellInfo(GridViewRowInfo aRow, GridViewColumn aColumn) { RowInfo = aRow; ColumnInfo = aColumn; }
        public GridViewRowInfo RowInfo { get; }
        public GridViewColumn ColumnInfo { get; }
        public GridViewTemplate ViewTemplate { get { return RowInfo.ViewTemplate; } }
        public object Value { get { return RowInfo.GetValue(ColumnInfo); } set { RowInfo.SetValue(ColumnInfo, value); } }
        public object Tag { get; set; }
        public string ErrorText { get; set; }
        /// <summary>
        /// Stored only: GridDataCellElement.IsEditable does not check it, so a read-only cell still
        /// counts as editable. In Telerik it blocks editing of that cell.
        /// </summary>
        public bool ReadOnly { get; set; }
        public bool IsSelected { get; set; }
        public bool IsCurrent { get { return RowInfo.ViewTemplate?.Owner?.CurrentCellInfo == this; } }
        public GridViewCellStyle Style { get; } = new GridViewCellStyle();
        /// <summary>
        /// Empty in this stub, whereas Telerik scrolls the cell into view.
        /// </summary>
        public void EnsureVisible() { }
        public bool BeginEdit() { var wG = RowInfo.ViewTemplate?.Owner; if (wG == null) return false; wG.CurrentRow = RowInfo; wG.CurrentColumn = ColumnInfo; return wG.BeginEdit(); }
    }
    public class GridViewCellStyle
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public GradientStyles GradientStyle { get; set; }
        public Color BorderColor { get; set; }
    }
    public class GridViewCellInfoCollection : IEnumerable<GridViewCellInfo>
    {
        readonly GridViewRowInfo mRow;
        readonly Dictionary<GridViewColumn, GridViewCellInfo> mCells = new Dictionary<GridViewColumn, GridViewCellInfo>();
        internal GridViewCellInfoCollection(GridViewRowInfo aRow) { this.mRow = aRow; }
        GridViewCellInfo For(GridViewColumn aC)
        {
            if (aC == null) return null;
            if (!mCells.TryGetValue(aC, out var wCi)) mCells[aC] = wCi = new GridViewCellInfo(mRow, aC);
            return wCi;
        }
        IList<GridViewDataColumn> Columns { get { return (IList<GridViewDataColumn>)mRow.ViewTemplate?.Columns ?? new List<GridViewDataColumn>(); } }
        public GridViewCellInfo this[int aIndex] { get { return For(Columns[aIndex]); } }
        public GridViewCellInfo this[string aName]
        {
            get
            {
                var wC = mRow.ViewTemplate?.Columns[aName];
                if (wC == null) throw new ArgumentException("No column named " + aName, nameof(aName));
                return For(wC);
            }
        }
        public GridViewCellInfo this[GridViewColumn aColumn] { get { return For(aColumn); } }
        public int Count { get { return Columns.Count; } }
        public IEnumerator<GridViewCellInfo> GetEnumerator() { return Columns.Select(For).ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A row of a template; a data row reads and writes its values through its data item.</summary>
    public class GridViewRowInfo : INotifyPropertyChanged
    {
        readonly Dictionary<GridViewColumn, object> mUnbound = new Dictionary<GridViewColumn, object>();
        bool selected, mVisible = true;
        public GridViewRowInfo(GridViewInfo aViewInfo) { ViewInfo = aViewInfo; Cells = new GridViewCellInfoCollection(this); }
        public GridViewInfo ViewInfo { get; internal set; }
        public GridViewTemplate ViewTemplate { get { return ViewInfo?.ViewTemplate; } }
        public GridViewCellInfoCollection Cells { get; }
        public object DataBoundItem { get; internal set; }
        public object Tag { get; set; }
        public int Height { get; set; } = -1;
        public bool AllowResize { get; set; } = true;
        public string ErrorText { get; set; }
        public PinnedRowPosition PinPosition { get; set; }
        public bool IsPinned { get; set; }
        public bool IsModified { get; internal set; }
        public int HierarchyLevel { get { return ViewTemplate?.HierarchyLevel ?? 0; } }
        public GridViewRowInfo Parent { get; internal set; }
        public virtual bool IsSystem { get { return false; } }
        /// <summary>
        /// Each row gets its own empty collection with no owner template, so hierarchy child rows
        /// are always empty here. Telerik fills them from the child templates.
        /// </summary>
        public GridViewRowCollection ChildRows { get; } = new GridViewRowCollection(null);
        public int Index { get { return ViewTemplate == null ? -1 : ViewTemplate.Rows.IndexOf(this); } }
        public bool IsVisible { get { return mVisible; } set { mVisible = value; } }
        public bool IsCurrent { get { return ViewTemplate?.Owner?.CurrentRow == this; } set { if (value && ViewTemplate?.Owner != null) ViewTemplate.Owner.CurrentRow = this; } }
        public bool IsSelected
        {
            get { return selected; }
            set { if (selected == value) return; selected = value; ViewTemplate?.Owner?.OnRowSelectionChanged(this); }
        }
        internal void IsSelectedInternal(bool aValue) { selected = aValue; }
        public event PropertyChangedEventHandler PropertyChanged;
        public void SuspendPropertyNotifications() { }
        public void ResumePropertyNotifications() { }
        public void InvalidateRow() { ViewTemplate?.Owner?.InvalidateRowDisplay(this); }
        public void EnsureVisible() { ViewTemplate?.Owner?.EnsureRowVisible(this); }
        /// <summary>
        /// The argument is ignored here. Telerik's overload also expands the parent rows when it is
        /// true.
        /// </summary>
        public void EnsureVisible(bool aExpand) { EnsureVisible(); }
        public void Delete() { ViewTemplate?.Rows.Remove(this); }
        public virtual object GetValue(GridViewColumn aColumn)
        {
            if (DataBoundItem != null && !string.IsNullOrEmpty(aColumn.FieldName))
            {
                if (DataBoundItem is DataRowView wDrv)
                {
                    if (wDrv.Row.RowState == DataRowState.Deleted || wDrv.Row.RowState == DataRowState.Detached && wDrv.Row.Table == null) return null;
                    return wDrv.Row.Table.Columns.Contains(aColumn.FieldName) ? wDrv[aColumn.FieldName] : Unbound(aColumn);
                }
                if (DataBoundItem is DataRow wDr) return wDr.Table.Columns.Contains(aColumn.FieldName) ? wDr[aColumn.FieldName] : Unbound(aColumn);
                var wPd = TypeDescriptor.GetProperties(DataBoundItem).Find(aColumn.FieldName, true);
                if (wPd != null) return wPd.GetValue(DataBoundItem);
            }
            return Unbound(aColumn);
        }
        object Unbound(GridViewColumn aColumn) { return mUnbound.TryGetValue(aColumn, out var wV) ? wV : null; }
        public virtual void SetValue(GridViewColumn aColumn, object aValue)
        {
            if (DataBoundItem != null && !string.IsNullOrEmpty(aColumn.FieldName))
            {
                if (DataBoundItem is DataRowView wDrv && wDrv.Row.Table.Columns.Contains(aColumn.FieldName))
                {
                    var wC = wDrv.Row.Table.Columns[aColumn.FieldName];
                    wDrv.Row[aColumn.FieldName] = aValue == null || (aValue is string wS && wS.Length == 0 && wC.DataType != typeof(string)) ? DBNull.Value : aValue;
                    IsModified = true; Changed(aColumn); return;
                }
                if (DataBoundItem is DataRow wDr && wDr.Table.Columns.Contains(aColumn.FieldName)) { wDr[aColumn.FieldName] = aValue ?? DBNull.Value; IsModified = true; Changed(aColumn); return; }
                var wPd = TypeDescriptor.GetProperties(DataBoundItem).Find(aColumn.FieldName, true);
                if (wPd != null && !wPd.IsReadOnly) { wPd.SetValue(DataBoundItem, aValue); IsModified = true; Changed(aColumn); return; }
            }
            mUnbound[aColumn] = aValue;
            IsModified = true;
            Changed(aColumn);
        }
        void Changed(GridViewColumn aColumn)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(aColumn.Name));
            ViewTemplate?.Owner?.InvalidateRowDisplay(this);
        }
    }
    public class GridViewDataRowInfo : GridViewRowInfo { public GridViewDataRowInfo(GridViewInfo aViewInfo) : base(aViewInfo) { } }
    public class GridViewSystemRowInfo : GridViewRowInfo { public GridViewSystemRowInfo(GridViewInfo aViewInfo) : base(aViewInfo) { } public override bool IsSystem { get { return true; } } }
    public class GridViewNewRowInfo : GridViewSystemRowInfo { public GridViewNewRowInfo(GridViewInfo aViewInfo) : base(aViewInfo) { } }
    public class GridViewFilteringRowInfo : GridViewSystemRowInfo { public GridViewFilteringRowInfo(GridViewInfo aViewInfo) : base(aViewInfo) { } }
    public class GridViewTableHeaderRowInfo : GridViewSystemRowInfo { public GridViewTableHeaderRowInfo(GridViewInfo aViewInfo) : base(aViewInfo) { } }

    public class GridViewRowCollection : Collection<GridViewRowInfo>
    {
        readonly GridViewTemplate mOwner;
        internal bool mBinding;
        public GridViewRowCollection(GridViewTemplate aOwner) { this.mOwner = aOwner; }
        public GridViewDataRowInfo AddNew()
        {
            if (mOwner?.DataView != null)
            {
                var wDrv = mOwner.DataView.AddNew();
                wDrv.EndEdit();
                mOwner.Refresh();
                return (GridViewDataRowInfo)this.LastOrDefault(r => ReferenceEquals(r.DataBoundItem, wDrv) || (r.DataBoundItem as DataRowView)?.Row == wDrv.Row) ?? this.OfType<GridViewDataRowInfo>().LastOrDefault();
            }
            var wRow = new GridViewDataRowInfo(mOwner?.MasterViewInfo);
            base.Add(wRow);
            return wRow;
        }
        public new void Add(GridViewRowInfo aRow) { base.Add(aRow); }
        public GridViewRowInfo Add(params object[] aValues)
        {
            var wRow = new GridViewDataRowInfo(mOwner?.MasterViewInfo);
            base.Add(wRow);
            for (int i = 0; i < aValues.Length && i < mOwner.Columns.Count; i++) wRow.Cells[i].Value = aValues[i];
            return wRow;
        }
        public void AddRange(params GridViewRowInfo[] aRows) { foreach (var wR in aRows) Add(wR); }
        protected override void InsertItem(int aIndex, GridViewRowInfo aItem)
        {
            if (aItem.ViewInfo == null) aItem.ViewInfo = mOwner?.MasterViewInfo;
            base.InsertItem(aIndex, aItem);
            if (!mBinding) mOwner?.OnRowsChanged(GridViewCollectionChangedAction.Add, aItem);
        }
        protected override void RemoveItem(int aIndex)
        {
            var wItem = this[aIndex];
            if (!mBinding && wItem.DataBoundItem is DataRowView wDrv) { mBinding = true; try { base.RemoveItem(aIndex); wDrv.Delete(); } finally { mBinding = false; } mOwner?.OnRowsChanged(GridViewCollectionChangedAction.Remove, wItem); return; }
            base.RemoveItem(aIndex);
            if (!mBinding) mOwner?.OnRowsChanged(GridViewCollectionChangedAction.Remove, wItem);
        }
        protected override void ClearItems() { base.ClearItems(); if (!mBinding) mOwner?.OnRowsChanged(GridViewCollectionChangedAction.Reset, null); }
        /// <summary>
        /// Both do nothing here, so each add or remove between them still refreshes the template
        /// and raises RowsChanged at once. Telerik holds such notifications back until EndUpdate.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public void Move(int aOldIndex, int aNewIndex) { var wR = this[aOldIndex]; mBinding = true; try { base.RemoveItem(aOldIndex); base.InsertItem(aNewIndex, wR); } finally { mBinding = false; } mOwner?.OnRowsChanged(GridViewCollectionChangedAction.Move, wR); }
    }

    /// <summary>The rows of a template after its filter and sort descriptors.</summary>
    public class GridViewChildRowCollection : IReadOnlyList<GridViewRowInfo>
    {
        readonly GridViewTemplate mOwner;
        List<GridViewRowInfo> mCache;
        internal GridViewChildRowCollection(GridViewTemplate aOwner) { this.mOwner = aOwner; }
        internal void Reset() { mCache = null; }
        List<GridViewRowInfo> Rows { get { return mCache ?? (mCache = mOwner.ComputeChildRows()); } }
        public int Count { get { return Rows.Count; } }
        public GridViewRowInfo this[int aIndex] { get { return Rows[aIndex]; } }
        public int IndexOf(GridViewRowInfo aRow) { return Rows.IndexOf(aRow); }
        public bool Contains(GridViewRowInfo aRow) { return Rows.Contains(aRow); }
        public IEnumerator<GridViewRowInfo> GetEnumerator() { return Rows.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class GridViewColumnCollection : ObservableCollection<GridViewDataColumn>
    {
        readonly GridViewTemplate mOwner;
        public GridViewColumnCollection(GridViewTemplate aOwner) { this.mOwner = aOwner; }
        public GridViewTemplate Owner { get { return mOwner; } }
        public GridViewDataColumn this[string aName] { get { return this.FirstOrDefault(c => string.Equals(c.Name, aName, StringComparison.OrdinalIgnoreCase)) ?? this.FirstOrDefault(c => string.Equals(c.FieldName, aName, StringComparison.OrdinalIgnoreCase)); } }
        public bool Contains(string aName) { return this[aName] != null; }
        public GridViewDataColumn[] GetColumnByFieldName(string aFieldName) { return this.Where(c => c.FieldName == aFieldName).ToArray(); }
        public int IndexOf(GridViewColumn aColumn) { return aColumn is GridViewDataColumn wD ? base.IndexOf(wD) : -1; }
        public bool Contains(GridViewColumn aColumn) { return aColumn is GridViewDataColumn wD && base.Contains(wD); }
        public bool Remove(GridViewColumn aColumn) { return aColumn is GridViewDataColumn wD && base.Remove(wD); }
        public int IndexOf(string aName) { var wC = this[aName]; return wC == null ? -1 : IndexOf(wC); }
        public void Remove(string aName) { var wC = this[aName]; if (wC != null) Remove(wC); }
        public void AddRange(params GridViewDataColumn[] aColumns) { foreach (var wC in aColumns) Add(wC); }
        public GridViewDataColumn Add(string aName) { var wC = new GridViewTextBoxColumn(aName); Add(wC); return wC; }
        public GridViewDataColumn Add(string aName, string aHeaderText, string aFieldName) { var wC = new GridViewTextBoxColumn(aName, aFieldName) { HeaderText = aHeaderText }; Add(wC); return wC; }
        protected override void InsertItem(int aIndex, GridViewDataColumn aItem) { aItem.OwnerTemplate = mOwner; base.InsertItem(aIndex, aItem); mOwner?.OnColumnsChanged(); }
        protected override void RemoveItem(int aIndex) { base.RemoveItem(aIndex); mOwner?.OnColumnsChanged(); }
        protected override void ClearItems() { base.ClearItems(); mOwner?.OnColumnsChanged(); }
    }

    /// <summary>The view of a template: its template, current row and the rows it shows.</summary>
    public class GridViewInfo
    {
        public GridViewInfo(GridViewTemplate aTemplate) { ViewTemplate = aTemplate; TableFilteringRow = new GridViewFilteringRowInfo(this); TableAddNewRow = new GridViewNewRowInfo(this); TableHeaderRow = new GridViewTableHeaderRowInfo(this); }
        public GridViewTemplate ViewTemplate { get; }
        public GridViewRowInfo CurrentRow { get { return ViewTemplate.Owner?.CurrentRow; } set { if (ViewTemplate.Owner != null) ViewTemplate.Owner.CurrentRow = value; } }
        public GridViewChildRowCollection Rows { get { return ViewTemplate.ChildRows; } }
        public GridViewChildRowCollection ChildRows { get { return ViewTemplate.ChildRows; } }
        public GridViewFilteringRowInfo TableFilteringRow { get; }
        public GridViewNewRowInfo TableAddNewRow { get; }
        public GridViewTableHeaderRowInfo TableHeaderRow { get; }
        public int HierarchyLevel { get { return ViewTemplate.HierarchyLevel; } }
        public void Refresh() { ViewTemplate.Refresh(); }
    }

    /// <summary>The columns and rows of a grid; the rows come from the data source.</summary>
    public class GridViewTemplate : INotifyPropertyChanged
    {
        object mDataSource;
        string mDataMember = "";
        internal DataView DataView;
        IBindingList mBoundList;
        int mUpdate;
        public GridViewTemplate()
        {
            Columns = new GridViewColumnCollection(this);
            Rows = new GridViewRowCollection(this);
            ChildRows = new GridViewChildRowCollection(this);
            MasterViewInfo = new GridViewInfo(this);
            FilterDescriptors.CollectionChanged += (s, e) => Refresh();
            SortDescriptors.CollectionChanged += (s, e) => Refresh();
        }
        public RadGridView Owner { get; internal set; }
        public GridViewTemplate Parent { get; internal set; }
        public object Tag { get; set; }
        public MasterGridViewTemplate MasterTemplate { get { var wT = this; while (wT.Parent != null) wT = wT.Parent; return wT as MasterGridViewTemplate; } }
        public IComparer<GridViewRowInfo> SortComparer { get; set; }
        public GridViewColumnCollection Columns { get; }
        public GridViewRowCollection Rows { get; }
        public GridViewChildRowCollection ChildRows { get; }
        public GridViewInfo MasterViewInfo { get; }
        /// <summary>
        /// A plain list: adding a template sets neither its Parent nor its Owner, so an added
        /// template keeps HierarchyLevel 0 and shows no rows. Telerik's template collection links
        /// the child to its parent.
        /// </summary>
        public List<GridViewTemplate> Templates { get; } = new List<GridViewTemplate>();
        public FilterDescriptorCollection FilterDescriptors { get; } = new FilterDescriptorCollection();
        public SortDescriptorCollection SortDescriptors { get; } = new SortDescriptorCollection();
        public int HierarchyLevel { get { return Parent == null ? 0 : Parent.HierarchyLevel + 1; } }
        public bool AllowAddNewRow { get; set; } = true;
        public bool AllowEditRow { get; set; } = true;
        public bool AllowDeleteRow { get; set; } = true;
        public bool AllowCellContextMenu { get; set; } = true;
        public bool EnableFiltering { get; set; }
        public bool EnableSorting { get; set; } = true;
        public bool EnableCustomFiltering { get; set; }
        public bool EnableCustomSorting { get; set; }
        public bool ShowFilteringRow { get; set; } = true;
        public bool AutoGenerateColumns { get; set; } = true;
        public bool ReadOnly { get; set; }
        public GridViewAutoSizeColumnsMode AutoSizeColumnsMode { get; set; }
        public SystemRowPosition AddNewRowPosition { get; set; } = SystemRowPosition.Top;
        public GridViewClipboardCopyMode ClipboardCopyMode { get; set; }
        public GridViewColumn CurrentColumn { get { return Owner?.CurrentColumn; } set { if (Owner != null) Owner.CurrentColumn = value; } }
        public GridViewDataRowInfo CurrentRow { get { return Owner?.CurrentRow as GridViewDataRowInfo; } }
        public int RowCount { get { return ChildRows.Count; } }
        public event PropertyChangedEventHandler PropertyChanged;
        public event GridViewCollectionChangedEventHandler RowsChanged;

        public object DataSource { get { return mDataSource; } set { mDataSource = value; Bind(); } }
        public string DataMember { get { return mDataMember; } set { mDataMember = value ?? ""; if (mDataSource != null) Bind(); } }

        internal void Bind()
        {
            if (mBoundList != null) mBoundList.ListChanged -= List_ListChanged;
            mBoundList = null;
            DataView = null;
            Rows.mBinding = true;
            try { Rows.Clear(); } finally { Rows.mBinding = false; }
            if (mDataSource != null)
            {
                var wList = ListBindingHelper.GetList(mDataSource, mDataMember) as IList;
                if (wList is DataView wDv) DataView = wDv;
                else if (wList is BindingSource wBs && wBs.List is DataView wDv2) DataView = wDv2;
                var wItemProps = wList is ITypedList wTl ? wTl.GetItemProperties(null) : wList != null && wList.Count > 0 && wList[0] != null ? TypeDescriptor.GetProperties(wList[0]) : null;
                if (AutoGenerateColumns) GenerateColumns(wItemProps);
                mBoundList = wList as IBindingList;
                if (mBoundList != null) mBoundList.ListChanged += List_ListChanged;
                Fill(wList);
            }
            Refresh();
            Owner?.OnDataBindingComplete();
        }
        void GenerateColumns(PropertyDescriptorCollection aProps)
        {
            if (aProps == null) return;
            foreach (PropertyDescriptor wP in aProps)
            {
                if (Columns.Any(c => string.Equals(c.FieldName, wP.Name, StringComparison.OrdinalIgnoreCase))) continue;
                if (typeof(IList).IsAssignableFrom(wP.PropertyType) && wP.PropertyType != typeof(byte[])) continue;
                GridViewDataColumn wCol;
                var wT = Nullable.GetUnderlyingType(wP.PropertyType) ?? wP.PropertyType;
                if (wT == typeof(bool)) wCol = new GridViewCheckBoxColumn(wP.Name, wP.Name);
                else if (wT == typeof(DateTime)) wCol = new GridViewDateTimeColumn(wP.Name, wP.Name);
                else if (wT == typeof(decimal) || wT == typeof(double) || wT == typeof(float) || wT == typeof(int) || wT == typeof(long) || wT == typeof(short)) wCol = new GridViewDecimalColumn(wP.Name, wP.Name);
                else if (wT == typeof(Image) || wT == typeof(byte[])) wCol = new GridViewImageColumn(wP.Name, wP.Name);
                else wCol = new GridViewTextBoxColumn(wP.Name, wP.Name);
                wCol.HeaderText = wP.DisplayName;
                wCol.DataType = wT;
                wCol.IsAutoGenerated = true;
                Columns.Add(wCol);
            }
        }
        void Fill(IList aList)
        {
            Rows.mBinding = true;
            try
            {
                Rows.Clear();
                if (aList == null) return;
                foreach (var wO in aList)
                {
                    if (wO is DataRowView wDrv && wDrv.IsNew) continue;
                    Rows.Add(new GridViewDataRowInfo(MasterViewInfo) { DataBoundItem = wO });
                }
            }
            finally { Rows.mBinding = false; }
        }
        void List_ListChanged(object aSender, ListChangedEventArgs aArgs)
        {
            if (aArgs.ListChangedType == ListChangedType.ItemChanged) { Owner?.InvalidateDisplay(); return; }
            if (aArgs.ListChangedType == ListChangedType.PropertyDescriptorAdded || aArgs.ListChangedType == ListChangedType.PropertyDescriptorChanged || aArgs.ListChangedType == ListChangedType.PropertyDescriptorDeleted) { Bind(); return; }
            var wCurrent = Owner?.CurrentRow?.DataBoundItem;
            var wExisting = Rows.Where(wR => wR.DataBoundItem != null).ToDictionary(wR => KeyOf(wR.DataBoundItem), wR => wR);
            Rows.mBinding = true;
            try
            {
                Rows.Clear();
                foreach (var wO in (IList)aSender)
                {
                    if (wO is DataRowView wDrv && wDrv.IsNew) continue;
                    if (wExisting.TryGetValue(KeyOf(wO), out var wR)) { wR.DataBoundItem = wO; Rows.Add(wR); }
                    else Rows.Add(new GridViewDataRowInfo(MasterViewInfo) { DataBoundItem = wO });
                }
            }
            finally { Rows.mBinding = false; }
            Refresh();
            if (wCurrent != null && Owner != null) Owner.CurrentRow = Rows.FirstOrDefault(wR => Equals(KeyOf(wR.DataBoundItem), KeyOf(wCurrent))) ?? Owner.CurrentRow;
        }
        static object KeyOf(object aO) { return aO is DataRowView wDrv ? (object)wDrv.Row : aO; }

        internal List<GridViewRowInfo> ComputeChildRows()
        {
            IEnumerable<GridViewRowInfo> wRows = Rows.Where(r => r.IsVisible);
            var wExpr = EnableFiltering || FilterDescriptors.Count > 0 ? FilterDescriptors.Expression : "";
            if (!string.IsNullOrEmpty(wExpr))
            {
                var wTable = Rows.Select(r => (r.DataBoundItem as DataRowView)?.Row.Table).FirstOrDefault(t => t != null);
                if (wTable != null)
                {
                    HashSet<DataRow> wKeep;
                    try { wKeep = new HashSet<DataRow>(new DataView(wTable, wExpr, null, DataViewRowState.CurrentRows).Cast<DataRowView>().Select(wV => wV.Row)); }
                    catch (Exception) { wKeep = null; }
                    if (wKeep != null) wRows = wRows.Where(r => !(r.DataBoundItem is DataRowView wD) || wKeep.Contains(wD.Row));
                }
                else wRows = wRows.Where(r => FilterDescriptors.All(wD => Matches(r, wD)));
            }
            if (EnableCustomFiltering && Owner != null)
                wRows = wRows.Where(r => Owner.RaiseCustomFiltering(r)).ToList();
            var wList = wRows.ToList();
            if (EnableCustomSorting && Owner != null && SortDescriptors.Count > 0)
                wList.Sort((a, b) => Owner.RaiseCustomSorting(a, b, this));
            else if (SortDescriptors.Count > 0)
            {
                var wCols = SortDescriptors.Select(d => new { d, c = Columns[d.PropertyName] }).Where(wX => wX.c != null).ToList();
                IOrderedEnumerable<GridViewRowInfo> wOrdered = null;
                foreach (var wX in wCols)
                {
                    Func<GridViewRowInfo, object> wKey = r => { var wV = r.GetValue(wX.c); return wV is DBNull ? null : wV; };
                    var wCmp = Comparer<object>.Create(CompareValues);
                    wOrdered = wOrdered == null
                        ? (wX.d.Direction == ListSortDirection.Descending ? wList.OrderByDescending(wKey, wCmp) : wList.OrderBy(wKey, wCmp))
                        : (wX.d.Direction == ListSortDirection.Descending ? wOrdered.ThenByDescending(wKey, wCmp) : wOrdered.ThenBy(wKey, wCmp));
                }
                if (wOrdered != null) wList = wOrdered.ToList();
            }
            return wList;
        }
        static int CompareValues(object aA, object aB)
        {
            if (aA == null) return aB == null ? 0 : -1;
            if (aB == null) return 1;
            if (aA is IComparable wCa && aA.GetType() == aB.GetType()) return wCa.CompareTo(aB);
            return string.Compare(aA.ToString(), aB.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }
        bool Matches(GridViewRowInfo aR, FilterDescriptor aD)
        {
            if (aD is CompositeFilterDescriptor wCd)
                return wCd.LogicalOperator == FilterLogicalOperator.And ? wCd.FilterDescriptors.All(x => Matches(aR, x)) : wCd.FilterDescriptors.Any(x => Matches(aR, x));
            var wCol = Columns[aD.PropertyName];
            if (wCol == null) return true;
            var wV = aR.GetValue(wCol);
            var wS = wV == null || wV is DBNull ? null : Convert.ToString(wV, CultureInfo.CurrentCulture);
            var wF = Convert.ToString(aD.Value, CultureInfo.CurrentCulture) ?? "";
            switch (aD.Operator)
            {
                case FilterOperator.IsNull: return wS == null;
                case FilterOperator.IsNotNull: return wS != null;
                case FilterOperator.Contains: return wS != null && wS.IndexOf(wF, StringComparison.CurrentCultureIgnoreCase) >= 0;
                case FilterOperator.NotContains: return wS == null || wS.IndexOf(wF, StringComparison.CurrentCultureIgnoreCase) < 0;
                case FilterOperator.StartsWith: return wS != null && wS.StartsWith(wF, StringComparison.CurrentCultureIgnoreCase);
                case FilterOperator.EndsWith: return wS != null && wS.EndsWith(wF, StringComparison.CurrentCultureIgnoreCase);
                case FilterOperator.IsEqualTo: return string.Equals(wS, wF, StringComparison.CurrentCultureIgnoreCase);
                case FilterOperator.IsNotEqualTo: return !string.Equals(wS, wF, StringComparison.CurrentCultureIgnoreCase);
                case FilterOperator.IsGreaterThan: return CompareValues(wV, aD.Value) > 0;
                case FilterOperator.IsGreaterThanOrEqualTo: return CompareValues(wV, aD.Value) >= 0;
                case FilterOperator.IsLessThan: return CompareValues(wV, aD.Value) < 0;
                case FilterOperator.IsLessThanOrEqualTo: return CompareValues(wV, aD.Value) <= 0;
                default: return true;
            }
        }

        internal void OnRowsChanged(GridViewCollectionChangedAction aAction, GridViewRowInfo aRow)
        {
            Refresh();
            RowsChanged?.Invoke(this, new GridViewCollectionChangedEventArgs(this, aAction, aRow));
            Owner?.RaiseRowsChanged(new GridViewCollectionChangedEventArgs(this, aAction, aRow));
        }
        internal void OnColumnsChanged() { Owner?.OnColumnsChanged(); }
        public void Refresh() { ChildRows.Reset(); if (mUpdate == 0) Owner?.OnTemplateChanged(); }
        public void Refresh(GridViewColumn aColumn) { Refresh(); }
        public void BeginUpdate() { mUpdate++; }
        public void EndUpdate() { EndUpdate(true); }
        public void EndUpdate(bool aNotify) { if (mUpdate > 0) mUpdate--; Refresh(); }
        public void BestFitColumns() { Owner?.BestFitColumns(); }
        public void BestFitColumns(BestFitColumnMode aMode) { Owner?.BestFitColumns(); }
        protected void OnPropertyChanged(string aName) { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(aName)); }
    }
    public class MasterGridViewTemplate : GridViewTemplate { }

    /// <summary>A column: name, bound field, header and the cell and editor kinds it uses.</summary>
    public class GridViewColumn : RadObject
    {
        string mName, mFieldName, mHeaderText;
        int mWidth = 100;
        bool mVisible = true;
        public GridViewColumn() { }
        public GridViewColumn(string aFieldName) { mName = aFieldName; this.mFieldName = aFieldName; }
        public GridViewColumn(string aUniqueName, string aFieldName) { mName = aUniqueName; this.mFieldName = aFieldName; }
        public string Name { get { return mName ?? mFieldName ?? ""; } set { mName = value; } }
        public string FieldName { get { return mFieldName ?? mName ?? ""; } set { mFieldName = value; } }
        public string HeaderText { get { return mHeaderText ?? Name; } set { mHeaderText = value; Changed(); } }
        public int Width { get { return mWidth; } set { mWidth = value; Changed(); } }
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }
        public bool IsVisible { get { return mVisible; } set { mVisible = value; OwnerTemplate?.OnColumnsChanged(); } }
        public bool ReadOnly { get; set; }
        public object Tag { get; set; }
        public GridViewTemplate OwnerTemplate { get; internal set; }
        public int Index { get { return OwnerTemplate == null ? -1 : OwnerTemplate.Columns.IndexOf(this); } }
        public PinnedColumnPosition PinPosition { get; set; }
        public bool IsPinned { get { return PinPosition != PinnedColumnPosition.None; } set { PinPosition = value ? PinnedColumnPosition.Left : PinnedColumnPosition.None; } }
        public bool AllowFiltering { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowResize { get; set; } = true;
        public bool VisibleInColumnChooser { get; set; } = true;
        public bool DisableHTMLRendering { get; set; } = true;
        public bool IsAutoGenerated { get; set; }
        public bool IsDataBound { get { return !string.IsNullOrEmpty(FieldName) && OwnerTemplate?.DataSource != null; } }
        public bool IsCurrent { get { return OwnerTemplate?.Owner?.CurrentColumn == this; } }
        public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleLeft;
        public ImageLayout ImageLayout { get; set; }
        public ContentAlignment ImageAlignment { get; set; }
        public TextImageRelation TextImageRelation { get; set; }
        public BestFitColumnMode AutoSizeMode { get; set; }
        public SortOrder SortOrder { get; set; }
        public Telerik.WinControls.UI.Export.DisplayFormatType ExcelExportType { get; set; }
        public string ExcelExportFormatString { get; set; }
        public FilterDescriptor FilterDescriptor
        {
            get { return OwnerTemplate?.FilterDescriptors.FirstOrDefault(d => d.PropertyName == Name) ?? mFilterDescriptor; }
            set
            {
                mFilterDescriptor = value;
                if (OwnerTemplate == null) return;
                OwnerTemplate.FilterDescriptors.Remove(Name);
                if (value != null) { if (string.IsNullOrEmpty(value.PropertyName)) value.PropertyName = Name; OwnerTemplate.FilterDescriptors.Add(value); }
            }
        }
        FilterDescriptor mFilterDescriptor;
        public virtual Type GetCellType(GridViewRowInfo aRow)
        {
            if (aRow is GridViewTableHeaderRowInfo) return typeof(GridHeaderCellElement);
            if (aRow is GridViewFilteringRowInfo) return typeof(GridFilterCellElement);
            if (aRow is GridViewNewRowInfo) return typeof(GridDataCellElement);
            return typeof(GridDataCellElement);
        }
        public virtual Type GetDefaultEditorType() { return typeof(RadTextBoxEditor); }
        public virtual IInputEditor GetDefaultEditor() { return (IInputEditor)Activator.CreateInstance(GetDefaultEditorType()); }
        public virtual void InitializeEditor(IInputEditor aEditor) { }
        public void BestFit() { OwnerTemplate?.Owner?.BestFitColumns(); }
        void Changed() { OwnerTemplate?.OnColumnsChanged(); }
        public override string ToString() { return Name; }
    }
    public class GridViewDataColumn : GridViewColumn
    {
        public GridViewDataColumn() { }
        public GridViewDataColumn(string aFieldName) : base(aFieldName) { }
        public GridViewDataColumn(string aUniqueName, string aFieldName) : base(aUniqueName, aFieldName) { }
        public Type DataType { get; set; } = typeof(string);
        public string FormatString { get; set; } = "";
        public IFormatProvider FormatInfo { get; set; } = CultureInfo.CurrentCulture;
        public string Expression { get; set; }
        public GridViewDataColumn Clone() { return (GridViewDataColumn)MemberwiseClone(); }
    }
    public class GridViewTextBoxColumn : GridViewDataColumn
    {
        public GridViewTextBoxColumn() { }
        public GridViewTextBoxColumn(string aFieldName) : base(aFieldName) { }
        public GridViewTextBoxColumn(string aUniqueName, string aFieldName) : base(aUniqueName, aFieldName) { }
        public int MaxLength { get; set; }
        public bool AcceptsReturn { get; set; }
        public bool AcceptsTab { get; set; }
        public bool Multiline { get; set; }
        public CharacterCasing CharacterCasing { get; set; }
        public override void InitializeEditor(IInputEditor aEditor) { if (aEditor is BaseTextBoxEditor wT && MaxLength > 0) wT.MaxLength = MaxLength; base.InitializeEditor(aEditor); }
    }
    public class GridViewComboBoxColumn : GridViewDataColumn
    {
        public GridViewComboBoxColumn() { }
        public GridViewComboBoxColumn(string aFieldName) : base(aFieldName) { }
        public GridViewComboBoxColumn(string aUniqueName, string aFieldName) : base(aUniqueName, aFieldName) { }
        public object DataSource { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public RadDropDownStyle DropDownStyle { get; set; } = RadDropDownStyle.DropDownList;
        public System.Windows.Forms.AutoCompleteMode AutoCompleteMode { get; set; }
        public override Type GetCellType(GridViewRowInfo aRow)
        {
            if (aRow is GridViewFilteringRowInfo) return typeof(GridFilterComboBoxCellElement);
            if (aRow is GridViewDataRowInfo) return typeof(GridComboBoxCellElement);
            return base.GetCellType(aRow);
        }
        public override Type GetDefaultEditorType() { return typeof(RadDropDownListEditor); }
        public override void InitializeEditor(IInputEditor aEditor)
        {
            if (aEditor is RadDropDownListEditor wD && wD.EditorElement is RadDropDownListEditorElement wEl)
            {
                wEl.DisplayMember = DisplayMember;
                wEl.ValueMember = ValueMember;
                wEl.DataSource = DataSource;
                wEl.DropDownStyle = DropDownStyle;
                wEl.AutoCompleteMode = AutoCompleteMode;
            }
            base.InitializeEditor(aEditor);
        }
        public object GetLookupValue(object aCellValue)
        {
            if (DataSource == null || aCellValue == null) return aCellValue;
            var wList = ListBindingHelper.GetList(DataSource) as IEnumerable;
            if (wList == null) return aCellValue;
            foreach (var wO in wList)
            {
                var wV = string.IsNullOrEmpty(ValueMember) ? wO : TypeDescriptor.GetProperties(wO).Find(ValueMember, true)?.GetValue(wO);
                if (Equals(wV, aCellValue) || (wV != null && wV.ToString() == aCellValue.ToString()))
                    return string.IsNullOrEmpty(DisplayMember) ? wO : TypeDescriptor.GetProperties(wO).Find(DisplayMember, true)?.GetValue(wO);
            }
            return null;
        }
    }
    public class GridViewCheckBoxColumn : GridViewDataColumn
    {
        public GridViewCheckBoxColumn() { DataType = typeof(bool); }
        public GridViewCheckBoxColumn(string aFieldName) : base(aFieldName) { DataType = typeof(bool); }
        public GridViewCheckBoxColumn(string aUniqueName, string aFieldName) : base(aUniqueName, aFieldName) { DataType = typeof(bool); }
        public override Type GetCellType(GridViewRowInfo aRow) { return aRow is GridViewDataRowInfo ? typeof(GridCheckBoxCellElement) : base.GetCellType(aRow); }
        public override Type GetDefaultEditorType() { return typeof(RadCheckBoxEditor); }
    }
    public class GridViewDateTimeColumn : GridViewDataColumn
    {
        public GridViewDateTimeColumn() { DataType = typeof(DateTime); }
        public GridViewDateTimeColumn(string aFieldName) : base(aFieldName) { DataType = typeof(DateTime); }
        public GridViewDateTimeColumn(string aUniqueName, string aFieldName) : base(aUniqueName, aFieldName) { DataType = typeof(DateTime); }
        public DateTimePickerFormat Format { get; set; } = DateTimePickerFormat.Short;
        public string CustomFormat { get; set; }
        public override Type GetCellType(GridViewRowInfo aRow) { return aRow is GridViewDataRowInfo ? typeof(GridDateTimeCellElement) : base.GetCellType(aRow); }
        public override Type GetDefaultEditorType() { return typeof(RadDateTimeEditor); }
    }
    public class GridViewDecimalColumn : GridViewDataColumn
    {
        public GridViewDecimalColumn() { DataType = typeof(decimal); }
        public GridViewDecimalColumn(string aFieldName) : base(aFieldName) { DataType = typeof(decimal); }
        public GridViewDecimalColumn(string aUniqueName, string aFieldName) : base(aUniqueName, aFieldName) { DataType = typeof(decimal); }
        public decimal Minimum { get; set; } = decimal.MinValue;
        public decimal Maximum { get; set; } = decimal.MaxValue;
        public override Type GetDefaultEditorType() { return typeof(GridSpinEditor); }
    }
    public class GridViewImageColumn : GridViewDataColumn
    {
        public GridViewImageColumn() { }
        public GridViewImageColumn(string aFieldName) : base(aFieldName) { }
        public GridViewImageColumn(string aUniqueName, string aFieldName) : base(aUniqueName, aFieldName) { }
        public override Type GetCellType(GridViewRowInfo aRow) { return aRow is GridViewDataRowInfo ? typeof(GridImageCellElement) : base.GetCellType(aRow); }
    }
    public class GridViewCommandColumn : GridViewDataColumn
    {
        public GridViewCommandColumn() { ReadOnly = true; }
        public GridViewCommandColumn(string aFieldName) : base(aFieldName) { ReadOnly = true; }
        public GridViewCommandColumn(string aUniqueName, string aFieldName) : base(aUniqueName, aFieldName) { ReadOnly = true; }
        public Image Image { get; set; }
    }
    public class GridViewMaskBoxColumn : GridViewDataColumn
    {
        public GridViewMaskBoxColumn() { }
        public GridViewMaskBoxColumn(string aFieldName) : base(aFieldName) { }
        public GridViewMaskBoxColumn(string aUniqueName, string aFieldName) : base(aUniqueName, aFieldName) { }
        public string Mask { get; set; }
        public MaskType MaskType { get; set; }
        public override Type GetDefaultEditorType() { return typeof(RadMaskedEditBoxEditor); }
    }

    /// <summary>Base of the grid's visual elements: the grid control they belong to.</summary>
    public class GridVisualElement : LightVisualElement
    {
        protected override Color DefaultBack { get { return SystemColors.Window; } }
        protected override Color DefaultFore { get { return SystemColors.WindowText; } }
        internal RadGridView mGridControl;
        public virtual RadGridView GridControl { get { return mGridControl ?? (Parent as GridVisualElement)?.GridControl ?? ElementTree?.Control as RadGridView; } }
        public RadGridViewElement GridViewElement { get { return GridControl?.GridViewElement; } }
        public virtual GridTableElement TableElement { get { return GridControl?.TableElement; } }
    }

    /// <summary>The element that shows one cell: its column, row, value and text.</summary>
    public class GridCellElement : GridVisualElement
    {
        object mValue;
        public GridCellElement(GridViewColumn aColumn, GridRowElement aRow)
        {
            ColumnInfo = aColumn;
            RowElement = aRow;
            if (aRow != null) mGridControl = aRow.GridControl;
        }
        public GridViewColumn ColumnInfo { get; private set; }
        public GridRowElement RowElement { get; private set; }
        public GridViewRowInfo RowInfo { get { return RowElement?.RowInfo; } }
        public GridViewTemplate ViewTemplate { get { return ColumnInfo?.OwnerTemplate; } }
        public GridViewInfo ViewInfo { get { return ViewTemplate?.MasterViewInfo; } }
        public int RowIndex { get { return RowInfo?.Index ?? -1; } }
        public int ColumnIndex { get { return ColumnInfo?.Index ?? -1; } }
        public virtual object Value { get { return mValue; } set { this.mValue = value; } }
        public bool IsCurrent
        {
            get { return RowInfo != null && RowInfo.IsCurrent && ColumnInfo != null && ColumnInfo.IsCurrent; }
            set { if (value) Select(); }
        }
        public void Select() { var wG = GridControl; if (wG == null || RowInfo == null) return; wG.CurrentRow = RowInfo; wG.CurrentColumn = ColumnInfo; }
        bool? mIsCurrentRow;
        public bool IsCurrentRow { get { return mIsCurrentRow ?? (RowInfo != null && RowInfo.IsCurrent); } set { mIsCurrentRow = value; } }
        public bool IsSelected { get { return RowInfo != null && RowInfo.IsSelected; } }
        public bool IsInEditMode { get; internal set; }
        public IInputEditor Editor { get; internal set; }
        public string FormatString { get; set; }
        public virtual bool IsCompatible(GridViewColumn aData, object aContext) { return true; }
        public virtual void Initialize(GridViewColumn aColumn, GridRowElement aRow) { ColumnInfo = aColumn; RowElement = aRow; if (aRow != null) mGridControl = aRow.GridControl; }
        public virtual void Attach(GridViewColumn aData, object aContext) { ColumnInfo = aData; if (aContext is GridRowElement wR) RowElement = wR; }
        public virtual void Detach() { }
        public virtual void SetContent()
        {
            if (RowInfo == null || ColumnInfo == null) return;
            object wV = null;
            if (RowInfo is GridViewDataRowInfo) wV = RowInfo.GetValue(ColumnInfo);
            Value = wV;
            SetContentCore(wV);
        }
        protected virtual void SetContentCore(object aValue)
        {
            string wText;
            if (aValue == null || aValue is DBNull) wText = "";
            else if (ColumnInfo is GridViewComboBoxColumn wCb && wCb.DataSource != null) wText = Convert.ToString(wCb.GetLookupValue(aValue)) ?? "";
            else if (ColumnInfo is GridViewDataColumn wDc && !string.IsNullOrEmpty(wDc.FormatString) && aValue is IFormattable) wText = string.Format(wDc.FormatInfo, wDc.FormatString, aValue);
            else if (ColumnInfo is GridViewDateTimeColumn wDt && aValue is DateTime wD) wText = wDt.Format == DateTimePickerFormat.Custom && !string.IsNullOrEmpty(wDt.CustomFormat) ? wD.ToString(wDt.CustomFormat) : wD.ToShortDateString();
            else wText = Convert.ToString(aValue, CultureInfo.CurrentCulture);
            Text = wText;
        }
        /// <summary>
        /// Empty in this stub, whereas Telerik scrolls the cell into view.
        /// </summary>
        public virtual void EnsureVisible() { }
    }
    public class GridVirtualizedCellElement : GridCellElement { public GridVirtualizedCellElement(GridViewColumn aColumn, GridRowElement aRow) : base(aColumn, aRow) { } }
    public class GridDataCellElement : GridVirtualizedCellElement
    {
        public GridDataCellElement(GridViewColumn aColumn, GridRowElement aRow) : base(aColumn, aRow) { }
        public bool ContainsErrors { get; set; }
        public bool IsEditable { get { return ColumnInfo != null && !ColumnInfo.ReadOnly && GridControl != null && !GridControl.ReadOnly && GridControl.AllowEditRow; } }
    }
    public class GridHeaderCellElement : GridCellElement
    {
        public GridHeaderCellElement(GridViewColumn aColumn, GridRowElement aRow) : base(aColumn, aRow) { }
        public override void SetContent() { Text = ColumnInfo?.HeaderText ?? ""; }
        public LightVisualElement Arrow { get; } = new LightVisualElement();
    }
    public class GridTableHeaderCellElement : GridHeaderCellElement { public GridTableHeaderCellElement(GridViewColumn aColumn, GridRowElement aRow) : base(aColumn, aRow) { } }
    public class GridRowHeaderCellElement : GridCellElement { public GridRowHeaderCellElement(GridViewColumn aColumn, GridRowElement aRow) : base(aColumn, aRow) { } }
    public class GridComboBoxCellElement : GridDataCellElement { public GridComboBoxCellElement(GridViewColumn aColumn, GridRowElement aRow) : base(aColumn, aRow) { } }
    public class GridCheckBoxCellElement : GridDataCellElement { public GridCheckBoxCellElement(GridViewColumn aColumn, GridRowElement aRow) : base(aColumn, aRow) { } }
    public class GridImageCellElement : GridDataCellElement { public GridImageCellElement(GridViewColumn aColumn, GridRowElement aRow) : base(aColumn, aRow) { } }
    public class GridDateTimeCellElement : GridDataCellElement { public GridDateTimeCellElement(GridViewColumn aColumn, GridRowElement aRow) : base(aColumn, aRow) { } }
    public class GridFilterCellElement : GridDataCellElement
    {
        public GridFilterCellElement(GridViewColumn aColumn, GridRowElement aRow) : base(aColumn, aRow) { }
        public LightVisualElement FilterOperatorText { get; } = new LightVisualElement();
        public FilterDescriptor Descriptor { get { return ColumnInfo?.FilterDescriptor; } }
        public override void SetContent() { var wD = Descriptor; Value = wD?.Value; Text = wD?.Value?.ToString() ?? ""; FilterOperatorText.Text = wD == null ? "" : wD.Operator.ToString(); }
    }
    public class GridFilterComboBoxCellElement : GridFilterCellElement { public GridFilterComboBoxCellElement(GridViewColumn aColumn, GridRowElement aRow) : base(aColumn, aRow) { } }
    public class GridFilterCheckBoxCellElement : GridFilterCellElement { public GridFilterCheckBoxCellElement(GridViewColumn aColumn, GridRowElement aRow) : base(aColumn, aRow) { } }

    /// <summary>The element that shows one row: its row info and its cells.</summary>
    public class GridRowElement : GridVisualElement
    {
        public GridViewRowInfo RowInfo { get; private set; }
        public GridViewTemplate ViewTemplate { get { return RowInfo?.ViewTemplate ?? GridControl?.MasterTemplate; } }
        public GridViewInfo ViewInfo { get { return RowInfo?.ViewInfo; } }
        public bool IsCurrent { get { return RowInfo != null && RowInfo.IsCurrent; } }
        public bool IsSelected { get { return RowInfo != null && RowInfo.IsSelected; } }
        protected override Color DefaultBack { get { return IsCurrent || IsSelected ? SystemColors.Highlight : SystemColors.Window; } }
        public virtual void Initialize(GridViewRowInfo aRowInfo) { RowInfo = aRowInfo; }
        public virtual void Attach(GridViewRowInfo aData, object aContext) { RowInfo = aData; }
        public virtual void Detach() { }
        public virtual bool IsCompatible(GridViewRowInfo aData, object aContext) { return true; }
    }
    public class GridDataRowElement : GridRowElement { }
    public class GridTableHeaderRowElement : GridRowElement { }
    public class GridFilterRowElement : GridRowElement { }

    /// <summary>Makes cell elements for a row element.</summary>
    public class CellElementProvider
    {
        public CellElementProvider(GridTableElement aTableElement) { TableElement = aTableElement; }
        public GridTableElement TableElement { get; }
        /// <summary>
        /// A new element is created and filled on every call. Telerik reuses cached elements as
        /// rows scroll.
        /// </summary>
        public virtual RadElement GetElement(GridViewColumn aColumn, object aContext)
        {
            var wRow = aContext as GridRowElement;
            var wType = aColumn.GetCellType(wRow?.RowInfo);
            var wCell = (GridCellElement)Activator.CreateInstance(wType, aColumn, wRow);
            wCell.SetContent();
            return wCell;
        }
        public virtual SizeF GetElementSize(GridViewColumn aColumn) { return new SizeF(aColumn.Width, TableElement.RowHeight); }
    }
    public class RowElementProvider
    {
        readonly GridTableElement mTable;
        public RowElementProvider(GridTableElement aTable) { this.mTable = aTable; }
        public virtual SizeF GetElementSize(GridViewRowInfo aRow) { return new SizeF(0, aRow.Height > 0 ? aRow.Height : mTable.RowHeight); }
        public virtual RadElement GetElement(GridViewRowInfo aRow, object aContext)
        {
            if (mTable.GridControl != null) return mTable.GridControl.RaiseCreateRow(aRow);
            var wElement = new GridDataRowElement(); wElement.Initialize(aRow); return wElement;
        }
    }
    public class ItemScroller
    {
        internal ItemScroller(GridTableElement aTable) { ElementProvider = new RowElementProvider(aTable); }
        public RowElementProvider ElementProvider { get; }
        public RadScrollBarElement Scrollbar { get; } = new RadScrollBarElement();
        public void UpdateScrollRange(int aMaximum, bool aUpdateScrollValue) { Scrollbar.Maximum = aMaximum; }
        /// <summary>
        /// Empty in this stub, whereas Telerik scrolls the row into view.
        /// </summary>
        public void ScrollToItem(GridViewRowInfo aRow) { }
    }

    /// <summary>The element of the grid's table: row height, row elements and scrolling.</summary>
    public class GridTableElement : GridVisualElement
    {
        public GridTableElement() { RowScroller = new ItemScroller(this); }
        public ItemScroller RowScroller { get; }
        public GridViewInfo ViewInfo { get { return GridControl?.MasterView; } }
        public GridViewTemplate ViewTemplate { get { return GridControl?.MasterTemplate; } }
        public int RowHeight { get; set; } = 24;
        public RadScrollBarElement VScrollBar { get { return RowScroller.Scrollbar; } }
        /// <summary>
        /// Yields a freshly made element for every filtered and sorted row, not just those on
        /// screen. Telerik gives only the row elements currently shown.
        /// </summary>
        public IEnumerable<GridRowElement> VisualRows { get { return GridControl == null ? Enumerable.Empty<GridRowElement>() : GridControl.MasterTemplate.ChildRows.Select(r => GetRowElement(r)); } }
        public GridRowElement GetRowElement(GridViewRowInfo aRow) { return (GridRowElement)RowScroller.ElementProvider.GetElement(aRow, null); }
        /// <summary>
        /// Always builds a new element, never null, and it is not the one on screen, so changes to
        /// it show nowhere. Telerik returns the visible element, or null when the cell is scrolled
        /// out of view.
        /// </summary>
        public GridCellElement GetCellElement(GridViewRowInfo aRow, GridViewColumn aColumn) { var wRe = GetRowElement(aRow); return (GridCellElement)new CellElementProvider(this).GetElement(aColumn, wRe); }
        public void Update(GridUINotifyAction aAction) { GridControl?.InvalidateDisplay(); }
        public void BeginUpdate() { }
        public void EndUpdate() { GridControl?.InvalidateDisplay(); }
        public void EndUpdate(bool aUpdate) { GridControl?.InvalidateDisplay(); }
        public void EnsureRowVisible(GridViewRowInfo aRow) { GridControl?.EnsureRowVisible(aRow); }
    }
    public class RadGridViewElement : GridVisualElement
    {
        internal GridTableElement mTableElement;
        public override GridTableElement TableElement { get { return mTableElement; } }
        public GridViewTemplate Template { get { return GridControl?.MasterTemplate; } }
        public IGridNavigator Navigator { get { return GridControl?.GridNavigator; } }
        public GridViewEditManager EditorManager { get { return GridControl?.EditorManager; } }
        /// <summary>
        /// Nothing here reads this flag. In Telerik it sizes each row to its content.
        /// </summary>
        public bool AutoSizeRows { get; set; }
    }
}
