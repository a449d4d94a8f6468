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
        void Initialize(object owner, object value);
        RadElement EditorElement { get; }
        bool IsModified { get; }
        Type DataType { get; }
        event EventHandler ValueChanged;
        event ValueChangingEventHandler ValueChanging;
    }
    public interface IValueEditor : IInputEditor { }
    public class ValueChangingEventArgs : CancelEventArgs
    {
        public ValueChangingEventArgs(object newValue) { NewValue = newValue; }
        public ValueChangingEventArgs(object newValue, object oldValue) { NewValue = newValue; OldValue = oldValue; }
        public object NewValue { get; set; }
        public object OldValue { get; }
    }
    public delegate void ValueChangingEventHandler(object sender, ValueChangingEventArgs e);

    /// <summary>Base of the cell editors: the element it shows, its value and the cell that owns it.</summary>
    public abstract class BaseInputEditor : IValueEditor
    {
        RadElement element;
        protected object originalValue;
        public virtual object Value { get; set; }
        public RadElement EditorElement { get { return element ?? (element = CreateEditorElement()); } }
        protected abstract RadElement CreateEditorElement();
        public RadElement OwnerElement { get; set; }
        public virtual bool IsModified { get { return !Equals(originalValue, Value); } }
        public virtual Type DataType { get { return typeof(object); } }
        public bool IsInitalizing { get; protected set; }
        public bool IsInBeginEditMode { get; protected set; }
        public virtual void Initialize(object owner, object value) { OwnerElement = owner as RadElement; originalValue = value; IsInitalizing = true; Value = value; IsInitalizing = false; }
        public virtual void BeginEdit() { IsInBeginEditMode = true; }
        public virtual bool EndEdit() { IsInBeginEditMode = false; return true; }
        public virtual bool Validate() { var e = new CancelEventArgs(); Validating?.Invoke(this, e); if (!e.Cancel) Validated?.Invoke(this, EventArgs.Empty); return !e.Cancel; }
        public event EventHandler ValueChanged;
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
        protected override RadElement CreateEditorElement() { var e = new RadTextBoxEditorElement(); e.TextChanged += (s, a) => { if (!IsInitalizing) OnValueChanged(); }; return e; }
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
            var e = new RadDropDownListEditorElement();
            e.SelectedValueChanged += (s, a) => { if (!IsInitalizing) OnValueChanged(); };
            return e;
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
        protected override RadElement CreateEditorElement() { var e = new RadCheckBoxEditorElement(); e.ToggleStateChanged += (s, a) => { if (!IsInitalizing) OnValueChanged(); }; return e; }
        public override Type DataType { get { return typeof(bool); } }
        public ToggleState ToggleState { get { return ((RadCheckBoxEditorElement)EditorElement).ToggleState; } set { ((RadCheckBoxEditorElement)EditorElement).ToggleState = value; } }
        public override object Value { get { return ToggleState; } set { ToggleState = value is bool b ? (b ? ToggleState.On : ToggleState.Off) : value is ToggleState t ? t : ToggleState.Off; } }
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
        readonly Dictionary<string, object> style = new Dictionary<string, object>();
        internal GridViewCellInfo(GridViewRowInfo row, GridViewColumn column) { RowInfo = row; ColumnInfo = column; }
        public GridViewRowInfo RowInfo { get; }
        public GridViewColumn ColumnInfo { get; }
        public GridViewTemplate ViewTemplate { get { return RowInfo.ViewTemplate; } }
        public object Value { get { return RowInfo.GetValue(ColumnInfo); } set { RowInfo.SetValue(ColumnInfo, value); } }
        public object Tag { get; set; }
        public string ErrorText { get; set; }
        public bool ReadOnly { get; set; }
        public bool IsSelected { get; set; }
        public bool IsCurrent { get { return RowInfo.ViewTemplate?.Owner?.CurrentCellInfo == this; } }
        public GridViewCellStyle Style { get; } = new GridViewCellStyle();
        public void EnsureVisible() { }
        public bool BeginEdit() { var g = RowInfo.ViewTemplate?.Owner; if (g == null) return false; g.CurrentRow = RowInfo; g.CurrentColumn = ColumnInfo; return g.BeginEdit(); }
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
        readonly GridViewRowInfo row;
        readonly Dictionary<GridViewColumn, GridViewCellInfo> cells = new Dictionary<GridViewColumn, GridViewCellInfo>();
        internal GridViewCellInfoCollection(GridViewRowInfo row) { this.row = row; }
        GridViewCellInfo For(GridViewColumn c)
        {
            if (c == null) return null;
            if (!cells.TryGetValue(c, out var ci)) cells[c] = ci = new GridViewCellInfo(row, c);
            return ci;
        }
        IList<GridViewDataColumn> Columns { get { return (IList<GridViewDataColumn>)row.ViewTemplate?.Columns ?? new List<GridViewDataColumn>(); } }
        public GridViewCellInfo this[int index] { get { return For(Columns[index]); } }
        public GridViewCellInfo this[string name]
        {
            get
            {
                var c = row.ViewTemplate?.Columns[name];
                if (c == null) throw new ArgumentException("No column named " + name, nameof(name));
                return For(c);
            }
        }
        public GridViewCellInfo this[GridViewColumn column] { get { return For(column); } }
        public int Count { get { return Columns.Count; } }
        public IEnumerator<GridViewCellInfo> GetEnumerator() { return Columns.Select(For).ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A row of a template; a data row reads and writes its values through its data item.</summary>
    public class GridViewRowInfo : INotifyPropertyChanged
    {
        readonly Dictionary<GridViewColumn, object> unbound = new Dictionary<GridViewColumn, object>();
        bool selected, visible = true;
        public GridViewRowInfo(GridViewInfo viewInfo) { ViewInfo = viewInfo; Cells = new GridViewCellInfoCollection(this); }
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
        public GridViewRowCollection ChildRows { get; } = new GridViewRowCollection(null);
        public int Index { get { return ViewTemplate == null ? -1 : ViewTemplate.Rows.IndexOf(this); } }
        public bool IsVisible { get { return visible; } set { visible = value; } }
        public bool IsCurrent { get { return ViewTemplate?.Owner?.CurrentRow == this; } set { if (value && ViewTemplate?.Owner != null) ViewTemplate.Owner.CurrentRow = this; } }
        public bool IsSelected
        {
            get { return selected; }
            set { if (selected == value) return; selected = value; ViewTemplate?.Owner?.OnRowSelectionChanged(this); }
        }
        internal void IsSelectedInternal(bool value) { selected = value; }
        public event PropertyChangedEventHandler PropertyChanged;
        public void SuspendPropertyNotifications() { }
        public void ResumePropertyNotifications() { }
        public void InvalidateRow() { ViewTemplate?.Owner?.InvalidateRowDisplay(this); }
        public void EnsureVisible() { ViewTemplate?.Owner?.EnsureRowVisible(this); }
        public void EnsureVisible(bool expand) { EnsureVisible(); }
        public void Delete() { ViewTemplate?.Rows.Remove(this); }
        public virtual object GetValue(GridViewColumn column)
        {
            if (DataBoundItem != null && !string.IsNullOrEmpty(column.FieldName))
            {
                if (DataBoundItem is DataRowView drv)
                {
                    if (drv.Row.RowState == DataRowState.Deleted || drv.Row.RowState == DataRowState.Detached && drv.Row.Table == null) return null;
                    return drv.Row.Table.Columns.Contains(column.FieldName) ? drv[column.FieldName] : Unbound(column);
                }
                if (DataBoundItem is DataRow dr) return dr.Table.Columns.Contains(column.FieldName) ? dr[column.FieldName] : Unbound(column);
                var pd = TypeDescriptor.GetProperties(DataBoundItem).Find(column.FieldName, true);
                if (pd != null) return pd.GetValue(DataBoundItem);
            }
            return Unbound(column);
        }
        object Unbound(GridViewColumn column) { return unbound.TryGetValue(column, out var v) ? v : null; }
        public virtual void SetValue(GridViewColumn column, object value)
        {
            if (DataBoundItem != null && !string.IsNullOrEmpty(column.FieldName))
            {
                if (DataBoundItem is DataRowView drv && drv.Row.Table.Columns.Contains(column.FieldName))
                {
                    var c = drv.Row.Table.Columns[column.FieldName];
                    drv.Row[column.FieldName] = value == null || (value is string s && s.Length == 0 && c.DataType != typeof(string)) ? DBNull.Value : value;
                    IsModified = true; Changed(column); return;
                }
                if (DataBoundItem is DataRow dr && dr.Table.Columns.Contains(column.FieldName)) { dr[column.FieldName] = value ?? DBNull.Value; IsModified = true; Changed(column); return; }
                var pd = TypeDescriptor.GetProperties(DataBoundItem).Find(column.FieldName, true);
                if (pd != null && !pd.IsReadOnly) { pd.SetValue(DataBoundItem, value); IsModified = true; Changed(column); return; }
            }
            unbound[column] = value;
            IsModified = true;
            Changed(column);
        }
        void Changed(GridViewColumn column)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(column.Name));
            ViewTemplate?.Owner?.InvalidateRowDisplay(this);
        }
    }
    public class GridViewDataRowInfo : GridViewRowInfo { public GridViewDataRowInfo(GridViewInfo viewInfo) : base(viewInfo) { } }
    public class GridViewSystemRowInfo : GridViewRowInfo { public GridViewSystemRowInfo(GridViewInfo viewInfo) : base(viewInfo) { } public override bool IsSystem { get { return true; } } }
    public class GridViewNewRowInfo : GridViewSystemRowInfo { public GridViewNewRowInfo(GridViewInfo viewInfo) : base(viewInfo) { } }
    public class GridViewFilteringRowInfo : GridViewSystemRowInfo { public GridViewFilteringRowInfo(GridViewInfo viewInfo) : base(viewInfo) { } }
    public class GridViewTableHeaderRowInfo : GridViewSystemRowInfo { public GridViewTableHeaderRowInfo(GridViewInfo viewInfo) : base(viewInfo) { } }

    public class GridViewRowCollection : Collection<GridViewRowInfo>
    {
        readonly GridViewTemplate owner;
        internal bool binding;
        public GridViewRowCollection(GridViewTemplate owner) { this.owner = owner; }
        public GridViewDataRowInfo AddNew()
        {
            if (owner?.DataView != null)
            {
                var drv = owner.DataView.AddNew();
                drv.EndEdit();
                owner.Refresh();
                return (GridViewDataRowInfo)this.LastOrDefault(r => ReferenceEquals(r.DataBoundItem, drv) || (r.DataBoundItem as DataRowView)?.Row == drv.Row) ?? this.OfType<GridViewDataRowInfo>().LastOrDefault();
            }
            var row = new GridViewDataRowInfo(owner?.MasterViewInfo);
            base.Add(row);
            return row;
        }
        public new void Add(GridViewRowInfo row) { base.Add(row); }
        public GridViewRowInfo Add(params object[] values)
        {
            var row = new GridViewDataRowInfo(owner?.MasterViewInfo);
            base.Add(row);
            for (int i = 0; i < values.Length && i < owner.Columns.Count; i++) row.Cells[i].Value = values[i];
            return row;
        }
        public void AddRange(params GridViewRowInfo[] rows) { foreach (var r in rows) Add(r); }
        protected override void InsertItem(int index, GridViewRowInfo item)
        {
            if (item.ViewInfo == null) item.ViewInfo = owner?.MasterViewInfo;
            base.InsertItem(index, item);
            if (!binding) owner?.OnRowsChanged(GridViewCollectionChangedAction.Add, item);
        }
        protected override void RemoveItem(int index)
        {
            var item = this[index];
            if (!binding && item.DataBoundItem is DataRowView drv) { binding = true; try { base.RemoveItem(index); drv.Delete(); } finally { binding = false; } owner?.OnRowsChanged(GridViewCollectionChangedAction.Remove, item); return; }
            base.RemoveItem(index);
            if (!binding) owner?.OnRowsChanged(GridViewCollectionChangedAction.Remove, item);
        }
        protected override void ClearItems() { base.ClearItems(); if (!binding) owner?.OnRowsChanged(GridViewCollectionChangedAction.Reset, null); }
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public void Move(int oldIndex, int newIndex) { var r = this[oldIndex]; binding = true; try { base.RemoveItem(oldIndex); base.InsertItem(newIndex, r); } finally { binding = false; } owner?.OnRowsChanged(GridViewCollectionChangedAction.Move, r); }
    }

    /// <summary>The rows of a template after its filter and sort descriptors.</summary>
    public class GridViewChildRowCollection : IReadOnlyList<GridViewRowInfo>
    {
        readonly GridViewTemplate owner;
        List<GridViewRowInfo> cache;
        internal GridViewChildRowCollection(GridViewTemplate owner) { this.owner = owner; }
        internal void Reset() { cache = null; }
        List<GridViewRowInfo> Rows { get { return cache ?? (cache = owner.ComputeChildRows()); } }
        public int Count { get { return Rows.Count; } }
        public GridViewRowInfo this[int index] { get { return Rows[index]; } }
        public int IndexOf(GridViewRowInfo row) { return Rows.IndexOf(row); }
        public bool Contains(GridViewRowInfo row) { return Rows.Contains(row); }
        public IEnumerator<GridViewRowInfo> GetEnumerator() { return Rows.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class GridViewColumnCollection : ObservableCollection<GridViewDataColumn>
    {
        readonly GridViewTemplate owner;
        public GridViewColumnCollection(GridViewTemplate owner) { this.owner = owner; }
        public GridViewTemplate Owner { get { return owner; } }
        public GridViewDataColumn this[string name] { get { return this.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)) ?? this.FirstOrDefault(c => string.Equals(c.FieldName, name, StringComparison.OrdinalIgnoreCase)); } }
        public bool Contains(string name) { return this[name] != null; }
        public GridViewDataColumn[] GetColumnByFieldName(string fieldName) { return this.Where(c => c.FieldName == fieldName).ToArray(); }
        public int IndexOf(GridViewColumn column) { return column is GridViewDataColumn d ? base.IndexOf(d) : -1; }
        public bool Contains(GridViewColumn column) { return column is GridViewDataColumn d && base.Contains(d); }
        public bool Remove(GridViewColumn column) { return column is GridViewDataColumn d && base.Remove(d); }
        public int IndexOf(string name) { var c = this[name]; return c == null ? -1 : IndexOf(c); }
        public void Remove(string name) { var c = this[name]; if (c != null) Remove(c); }
        public void AddRange(params GridViewDataColumn[] columns) { foreach (var c in columns) Add(c); }
        public GridViewDataColumn Add(string name) { var c = new GridViewTextBoxColumn(name); Add(c); return c; }
        public GridViewDataColumn Add(string name, string headerText, string fieldName) { var c = new GridViewTextBoxColumn(name, fieldName) { HeaderText = headerText }; Add(c); return c; }
        protected override void InsertItem(int index, GridViewDataColumn item) { item.OwnerTemplate = owner; base.InsertItem(index, item); owner?.OnColumnsChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); owner?.OnColumnsChanged(); }
        protected override void ClearItems() { base.ClearItems(); owner?.OnColumnsChanged(); }
    }

    /// <summary>The view of a template: its template, current row and the rows it shows.</summary>
    public class GridViewInfo
    {
        public GridViewInfo(GridViewTemplate template) { ViewTemplate = template; TableFilteringRow = new GridViewFilteringRowInfo(this); TableAddNewRow = new GridViewNewRowInfo(this); TableHeaderRow = new GridViewTableHeaderRowInfo(this); }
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
        object dataSource;
        string dataMember = "";
        internal DataView DataView;
        IBindingList boundList;
        int update;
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
        public MasterGridViewTemplate MasterTemplate { get { var t = this; while (t.Parent != null) t = t.Parent; return t as MasterGridViewTemplate; } }
        public IComparer<GridViewRowInfo> SortComparer { get; set; }
        public GridViewColumnCollection Columns { get; }
        public GridViewRowCollection Rows { get; }
        public GridViewChildRowCollection ChildRows { get; }
        public GridViewInfo MasterViewInfo { get; }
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

        public object DataSource { get { return dataSource; } set { dataSource = value; Bind(); } }
        public string DataMember { get { return dataMember; } set { dataMember = value ?? ""; if (dataSource != null) Bind(); } }

        internal void Bind()
        {
            if (boundList != null) boundList.ListChanged -= List_ListChanged;
            boundList = null;
            DataView = null;
            Rows.binding = true;
            try { Rows.Clear(); } finally { Rows.binding = false; }
            if (dataSource != null)
            {
                var list = ListBindingHelper.GetList(dataSource, dataMember) as IList;
                if (list is DataView dv) DataView = dv;
                else if (list is BindingSource bs && bs.List is DataView dv2) DataView = dv2;
                var itemProps = list is ITypedList tl ? tl.GetItemProperties(null) : list != null && list.Count > 0 && list[0] != null ? TypeDescriptor.GetProperties(list[0]) : null;
                if (AutoGenerateColumns) GenerateColumns(itemProps);
                boundList = list as IBindingList;
                if (boundList != null) boundList.ListChanged += List_ListChanged;
                Fill(list);
            }
            Refresh();
            Owner?.OnDataBindingComplete();
        }
        void GenerateColumns(PropertyDescriptorCollection props)
        {
            if (props == null) return;
            foreach (PropertyDescriptor p in props)
            {
                if (Columns.Any(c => string.Equals(c.FieldName, p.Name, StringComparison.OrdinalIgnoreCase))) continue;
                if (typeof(IList).IsAssignableFrom(p.PropertyType) && p.PropertyType != typeof(byte[])) continue;
                GridViewDataColumn col;
                var t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                if (t == typeof(bool)) col = new GridViewCheckBoxColumn(p.Name, p.Name);
                else if (t == typeof(DateTime)) col = new GridViewDateTimeColumn(p.Name, p.Name);
                else if (t == typeof(decimal) || t == typeof(double) || t == typeof(float) || t == typeof(int) || t == typeof(long) || t == typeof(short)) col = new GridViewDecimalColumn(p.Name, p.Name);
                else if (t == typeof(Image) || t == typeof(byte[])) col = new GridViewImageColumn(p.Name, p.Name);
                else col = new GridViewTextBoxColumn(p.Name, p.Name);
                col.HeaderText = p.DisplayName;
                col.DataType = t;
                col.IsAutoGenerated = true;
                Columns.Add(col);
            }
        }
        void Fill(IList list)
        {
            Rows.binding = true;
            try
            {
                Rows.Clear();
                if (list == null) return;
                foreach (var o in list)
                {
                    if (o is DataRowView drv && drv.IsNew) continue;
                    Rows.Add(new GridViewDataRowInfo(MasterViewInfo) { DataBoundItem = o });
                }
            }
            finally { Rows.binding = false; }
        }
        void List_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged) { Owner?.InvalidateDisplay(); return; }
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorChanged || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted) { Bind(); return; }
            var current = Owner?.CurrentRow?.DataBoundItem;
            var existing = Rows.Where(r => r.DataBoundItem != null).ToDictionary(r => KeyOf(r.DataBoundItem), r => r);
            Rows.binding = true;
            try
            {
                Rows.Clear();
                foreach (var o in (IList)sender)
                {
                    if (o is DataRowView drv && drv.IsNew) continue;
                    if (existing.TryGetValue(KeyOf(o), out var r)) { r.DataBoundItem = o; Rows.Add(r); }
                    else Rows.Add(new GridViewDataRowInfo(MasterViewInfo) { DataBoundItem = o });
                }
            }
            finally { Rows.binding = false; }
            Refresh();
            if (current != null && Owner != null) Owner.CurrentRow = Rows.FirstOrDefault(r => Equals(KeyOf(r.DataBoundItem), KeyOf(current))) ?? Owner.CurrentRow;
        }
        static object KeyOf(object o) { return o is DataRowView drv ? (object)drv.Row : o; }

        internal List<GridViewRowInfo> ComputeChildRows()
        {
            IEnumerable<GridViewRowInfo> rows = Rows.Where(r => r.IsVisible);
            var expr = EnableFiltering || FilterDescriptors.Count > 0 ? FilterDescriptors.Expression : "";
            if (!string.IsNullOrEmpty(expr))
            {
                var table = Rows.Select(r => (r.DataBoundItem as DataRowView)?.Row.Table).FirstOrDefault(t => t != null);
                if (table != null)
                {
                    HashSet<DataRow> keep;
                    try { keep = new HashSet<DataRow>(new DataView(table, expr, null, DataViewRowState.CurrentRows).Cast<DataRowView>().Select(v => v.Row)); }
                    catch (Exception) { keep = null; }
                    if (keep != null) rows = rows.Where(r => !(r.DataBoundItem is DataRowView d) || keep.Contains(d.Row));
                }
                else rows = rows.Where(r => FilterDescriptors.All(d => Matches(r, d)));
            }
            if (EnableCustomFiltering && Owner != null)
                rows = rows.Where(r => Owner.RaiseCustomFiltering(r)).ToList();
            var list = rows.ToList();
            if (EnableCustomSorting && Owner != null && SortDescriptors.Count > 0)
                list.Sort((a, b) => Owner.RaiseCustomSorting(a, b, this));
            else if (SortDescriptors.Count > 0)
            {
                var cols = SortDescriptors.Select(d => new { d, c = Columns[d.PropertyName] }).Where(x => x.c != null).ToList();
                IOrderedEnumerable<GridViewRowInfo> ordered = null;
                foreach (var x in cols)
                {
                    Func<GridViewRowInfo, object> key = r => { var v = r.GetValue(x.c); return v is DBNull ? null : v; };
                    var cmp = Comparer<object>.Create(CompareValues);
                    ordered = ordered == null
                        ? (x.d.Direction == ListSortDirection.Descending ? list.OrderByDescending(key, cmp) : list.OrderBy(key, cmp))
                        : (x.d.Direction == ListSortDirection.Descending ? ordered.ThenByDescending(key, cmp) : ordered.ThenBy(key, cmp));
                }
                if (ordered != null) list = ordered.ToList();
            }
            return list;
        }
        static int CompareValues(object a, object b)
        {
            if (a == null) return b == null ? 0 : -1;
            if (b == null) return 1;
            if (a is IComparable ca && a.GetType() == b.GetType()) return ca.CompareTo(b);
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }
        bool Matches(GridViewRowInfo r, FilterDescriptor d)
        {
            if (d is CompositeFilterDescriptor cd)
                return cd.LogicalOperator == FilterLogicalOperator.And ? cd.FilterDescriptors.All(x => Matches(r, x)) : cd.FilterDescriptors.Any(x => Matches(r, x));
            var col = Columns[d.PropertyName];
            if (col == null) return true;
            var v = r.GetValue(col);
            var s = v == null || v is DBNull ? null : Convert.ToString(v, CultureInfo.CurrentCulture);
            var f = Convert.ToString(d.Value, CultureInfo.CurrentCulture) ?? "";
            switch (d.Operator)
            {
                case FilterOperator.IsNull: return s == null;
                case FilterOperator.IsNotNull: return s != null;
                case FilterOperator.Contains: return s != null && s.IndexOf(f, StringComparison.CurrentCultureIgnoreCase) >= 0;
                case FilterOperator.NotContains: return s == null || s.IndexOf(f, StringComparison.CurrentCultureIgnoreCase) < 0;
                case FilterOperator.StartsWith: return s != null && s.StartsWith(f, StringComparison.CurrentCultureIgnoreCase);
                case FilterOperator.EndsWith: return s != null && s.EndsWith(f, StringComparison.CurrentCultureIgnoreCase);
                case FilterOperator.IsEqualTo: return string.Equals(s, f, StringComparison.CurrentCultureIgnoreCase);
                case FilterOperator.IsNotEqualTo: return !string.Equals(s, f, StringComparison.CurrentCultureIgnoreCase);
                case FilterOperator.IsGreaterThan: return CompareValues(v, d.Value) > 0;
                case FilterOperator.IsGreaterThanOrEqualTo: return CompareValues(v, d.Value) >= 0;
                case FilterOperator.IsLessThan: return CompareValues(v, d.Value) < 0;
                case FilterOperator.IsLessThanOrEqualTo: return CompareValues(v, d.Value) <= 0;
                default: return true;
            }
        }

        internal void OnRowsChanged(GridViewCollectionChangedAction action, GridViewRowInfo row)
        {
            Refresh();
            RowsChanged?.Invoke(this, new GridViewCollectionChangedEventArgs(this, action, row));
            Owner?.RaiseRowsChanged(new GridViewCollectionChangedEventArgs(this, action, row));
        }
        internal void OnColumnsChanged() { Owner?.OnColumnsChanged(); }
        public void Refresh() { ChildRows.Reset(); if (update == 0) Owner?.OnTemplateChanged(); }
        public void Refresh(GridViewColumn column) { Refresh(); }
        public void BeginUpdate() { update++; }
        public void EndUpdate() { EndUpdate(true); }
        public void EndUpdate(bool notify) { if (update > 0) update--; Refresh(); }
        public void BestFitColumns() { Owner?.BestFitColumns(); }
        public void BestFitColumns(BestFitColumnMode mode) { Owner?.BestFitColumns(); }
        protected void OnPropertyChanged(string name) { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name)); }
    }
    public class MasterGridViewTemplate : GridViewTemplate { }

    /// <summary>A column: name, bound field, header and the cell and editor kinds it uses.</summary>
    public class GridViewColumn : RadObject
    {
        string name, fieldName, headerText;
        int width = 100;
        bool visible = true;
        public GridViewColumn() { }
        public GridViewColumn(string fieldName) { name = fieldName; this.fieldName = fieldName; }
        public GridViewColumn(string uniqueName, string fieldName) { name = uniqueName; this.fieldName = fieldName; }
        public string Name { get { return name ?? fieldName ?? ""; } set { name = value; } }
        public string FieldName { get { return fieldName ?? name ?? ""; } set { fieldName = value; } }
        public string HeaderText { get { return headerText ?? Name; } set { headerText = value; Changed(); } }
        public int Width { get { return width; } set { width = value; Changed(); } }
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }
        public bool IsVisible { get { return visible; } set { visible = value; OwnerTemplate?.OnColumnsChanged(); } }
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
            get { return OwnerTemplate?.FilterDescriptors.FirstOrDefault(d => d.PropertyName == Name) ?? filterDescriptor; }
            set
            {
                filterDescriptor = value;
                if (OwnerTemplate == null) return;
                OwnerTemplate.FilterDescriptors.Remove(Name);
                if (value != null) { if (string.IsNullOrEmpty(value.PropertyName)) value.PropertyName = Name; OwnerTemplate.FilterDescriptors.Add(value); }
            }
        }
        FilterDescriptor filterDescriptor;
        public virtual Type GetCellType(GridViewRowInfo row)
        {
            if (row is GridViewTableHeaderRowInfo) return typeof(GridHeaderCellElement);
            if (row is GridViewFilteringRowInfo) return typeof(GridFilterCellElement);
            if (row is GridViewNewRowInfo) return typeof(GridDataCellElement);
            return typeof(GridDataCellElement);
        }
        public virtual Type GetDefaultEditorType() { return typeof(RadTextBoxEditor); }
        public virtual IInputEditor GetDefaultEditor() { return (IInputEditor)Activator.CreateInstance(GetDefaultEditorType()); }
        public virtual void InitializeEditor(IInputEditor editor) { }
        public void BestFit() { OwnerTemplate?.Owner?.BestFitColumns(); }
        void Changed() { OwnerTemplate?.OnColumnsChanged(); }
        public override string ToString() { return Name; }
    }
    public class GridViewDataColumn : GridViewColumn
    {
        public GridViewDataColumn() { }
        public GridViewDataColumn(string fieldName) : base(fieldName) { }
        public GridViewDataColumn(string uniqueName, string fieldName) : base(uniqueName, fieldName) { }
        public Type DataType { get; set; } = typeof(string);
        public string FormatString { get; set; } = "";
        public IFormatProvider FormatInfo { get; set; } = CultureInfo.CurrentCulture;
        public string Expression { get; set; }
        public GridViewDataColumn Clone() { return (GridViewDataColumn)MemberwiseClone(); }
    }
    public class GridViewTextBoxColumn : GridViewDataColumn
    {
        public GridViewTextBoxColumn() { }
        public GridViewTextBoxColumn(string fieldName) : base(fieldName) { }
        public GridViewTextBoxColumn(string uniqueName, string fieldName) : base(uniqueName, fieldName) { }
        public int MaxLength { get; set; }
        public bool AcceptsReturn { get; set; }
        public bool AcceptsTab { get; set; }
        public bool Multiline { get; set; }
        public CharacterCasing CharacterCasing { get; set; }
        public override void InitializeEditor(IInputEditor editor) { if (editor is BaseTextBoxEditor t && MaxLength > 0) t.MaxLength = MaxLength; base.InitializeEditor(editor); }
    }
    public class GridViewComboBoxColumn : GridViewDataColumn
    {
        public GridViewComboBoxColumn() { }
        public GridViewComboBoxColumn(string fieldName) : base(fieldName) { }
        public GridViewComboBoxColumn(string uniqueName, string fieldName) : base(uniqueName, fieldName) { }
        public object DataSource { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public RadDropDownStyle DropDownStyle { get; set; } = RadDropDownStyle.DropDownList;
        public System.Windows.Forms.AutoCompleteMode AutoCompleteMode { get; set; }
        public override Type GetCellType(GridViewRowInfo row)
        {
            if (row is GridViewFilteringRowInfo) return typeof(GridFilterComboBoxCellElement);
            if (row is GridViewDataRowInfo) return typeof(GridComboBoxCellElement);
            return base.GetCellType(row);
        }
        public override Type GetDefaultEditorType() { return typeof(RadDropDownListEditor); }
        public override void InitializeEditor(IInputEditor editor)
        {
            if (editor is RadDropDownListEditor d && d.EditorElement is RadDropDownListEditorElement el)
            {
                el.DisplayMember = DisplayMember;
                el.ValueMember = ValueMember;
                el.DataSource = DataSource;
                el.DropDownStyle = DropDownStyle;
                el.AutoCompleteMode = AutoCompleteMode;
            }
            base.InitializeEditor(editor);
        }
        public object GetLookupValue(object cellValue)
        {
            if (DataSource == null || cellValue == null) return cellValue;
            var list = ListBindingHelper.GetList(DataSource) as IEnumerable;
            if (list == null) return cellValue;
            foreach (var o in list)
            {
                var v = string.IsNullOrEmpty(ValueMember) ? o : TypeDescriptor.GetProperties(o).Find(ValueMember, true)?.GetValue(o);
                if (Equals(v, cellValue) || (v != null && v.ToString() == cellValue.ToString()))
                    return string.IsNullOrEmpty(DisplayMember) ? o : TypeDescriptor.GetProperties(o).Find(DisplayMember, true)?.GetValue(o);
            }
            return null;
        }
    }
    public class GridViewCheckBoxColumn : GridViewDataColumn
    {
        public GridViewCheckBoxColumn() { DataType = typeof(bool); }
        public GridViewCheckBoxColumn(string fieldName) : base(fieldName) { DataType = typeof(bool); }
        public GridViewCheckBoxColumn(string uniqueName, string fieldName) : base(uniqueName, fieldName) { DataType = typeof(bool); }
        public override Type GetCellType(GridViewRowInfo row) { return row is GridViewDataRowInfo ? typeof(GridCheckBoxCellElement) : base.GetCellType(row); }
        public override Type GetDefaultEditorType() { return typeof(RadCheckBoxEditor); }
    }
    public class GridViewDateTimeColumn : GridViewDataColumn
    {
        public GridViewDateTimeColumn() { DataType = typeof(DateTime); }
        public GridViewDateTimeColumn(string fieldName) : base(fieldName) { DataType = typeof(DateTime); }
        public GridViewDateTimeColumn(string uniqueName, string fieldName) : base(uniqueName, fieldName) { DataType = typeof(DateTime); }
        public DateTimePickerFormat Format { get; set; } = DateTimePickerFormat.Short;
        public string CustomFormat { get; set; }
        public override Type GetCellType(GridViewRowInfo row) { return row is GridViewDataRowInfo ? typeof(GridDateTimeCellElement) : base.GetCellType(row); }
        public override Type GetDefaultEditorType() { return typeof(RadDateTimeEditor); }
    }
    public class GridViewDecimalColumn : GridViewDataColumn
    {
        public GridViewDecimalColumn() { DataType = typeof(decimal); }
        public GridViewDecimalColumn(string fieldName) : base(fieldName) { DataType = typeof(decimal); }
        public GridViewDecimalColumn(string uniqueName, string fieldName) : base(uniqueName, fieldName) { DataType = typeof(decimal); }
        public decimal Minimum { get; set; } = decimal.MinValue;
        public decimal Maximum { get; set; } = decimal.MaxValue;
        public override Type GetDefaultEditorType() { return typeof(GridSpinEditor); }
    }
    public class GridViewImageColumn : GridViewDataColumn
    {
        public GridViewImageColumn() { }
        public GridViewImageColumn(string fieldName) : base(fieldName) { }
        public GridViewImageColumn(string uniqueName, string fieldName) : base(uniqueName, fieldName) { }
        public override Type GetCellType(GridViewRowInfo row) { return row is GridViewDataRowInfo ? typeof(GridImageCellElement) : base.GetCellType(row); }
    }
    public class GridViewCommandColumn : GridViewDataColumn
    {
        public GridViewCommandColumn() { ReadOnly = true; }
        public GridViewCommandColumn(string fieldName) : base(fieldName) { ReadOnly = true; }
        public GridViewCommandColumn(string uniqueName, string fieldName) : base(uniqueName, fieldName) { ReadOnly = true; }
        public Image Image { get; set; }
    }
    public class GridViewMaskBoxColumn : GridViewDataColumn
    {
        public GridViewMaskBoxColumn() { }
        public GridViewMaskBoxColumn(string fieldName) : base(fieldName) { }
        public GridViewMaskBoxColumn(string uniqueName, string fieldName) : base(uniqueName, fieldName) { }
        public string Mask { get; set; }
        public MaskType MaskType { get; set; }
        public override Type GetDefaultEditorType() { return typeof(RadMaskedEditBoxEditor); }
    }

    /// <summary>Base of the grid's visual elements: the grid control they belong to.</summary>
    public class GridVisualElement : LightVisualElement
    {
        protected override Color DefaultBack { get { return SystemColors.Window; } }
        protected override Color DefaultFore { get { return SystemColors.WindowText; } }
        internal RadGridView gridControl;
        public virtual RadGridView GridControl { get { return gridControl ?? (Parent as GridVisualElement)?.GridControl ?? ElementTree?.Control as RadGridView; } }
        public RadGridViewElement GridViewElement { get { return GridControl?.GridViewElement; } }
        public virtual GridTableElement TableElement { get { return GridControl?.TableElement; } }
    }

    /// <summary>The element that shows one cell: its column, row, value and text.</summary>
    public class GridCellElement : GridVisualElement
    {
        object value;
        public GridCellElement(GridViewColumn column, GridRowElement row)
        {
            ColumnInfo = column;
            RowElement = row;
            if (row != null) gridControl = row.GridControl;
        }
        public GridViewColumn ColumnInfo { get; private set; }
        public GridRowElement RowElement { get; private set; }
        public GridViewRowInfo RowInfo { get { return RowElement?.RowInfo; } }
        public GridViewTemplate ViewTemplate { get { return ColumnInfo?.OwnerTemplate; } }
        public GridViewInfo ViewInfo { get { return ViewTemplate?.MasterViewInfo; } }
        public int RowIndex { get { return RowInfo?.Index ?? -1; } }
        public int ColumnIndex { get { return ColumnInfo?.Index ?? -1; } }
        public virtual object Value { get { return value; } set { this.value = value; } }
        public bool IsCurrent
        {
            get { return RowInfo != null && RowInfo.IsCurrent && ColumnInfo != null && ColumnInfo.IsCurrent; }
            set { if (value) Select(); }
        }
        public void Select() { var g = GridControl; if (g == null || RowInfo == null) return; g.CurrentRow = RowInfo; g.CurrentColumn = ColumnInfo; }
        bool? isCurrentRow;
        public bool IsCurrentRow { get { return isCurrentRow ?? (RowInfo != null && RowInfo.IsCurrent); } set { isCurrentRow = value; } }
        public bool IsSelected { get { return RowInfo != null && RowInfo.IsSelected; } }
        public bool IsInEditMode { get; internal set; }
        public IInputEditor Editor { get; internal set; }
        public string FormatString { get; set; }
        public virtual bool IsCompatible(GridViewColumn data, object context) { return true; }
        public virtual void Initialize(GridViewColumn column, GridRowElement row) { ColumnInfo = column; RowElement = row; if (row != null) gridControl = row.GridControl; }
        public virtual void Attach(GridViewColumn data, object context) { ColumnInfo = data; if (context is GridRowElement r) RowElement = r; }
        public virtual void Detach() { }
        public virtual void SetContent()
        {
            if (RowInfo == null || ColumnInfo == null) return;
            object v = null;
            if (RowInfo is GridViewDataRowInfo) v = RowInfo.GetValue(ColumnInfo);
            Value = v;
            SetContentCore(v);
        }
        protected virtual void SetContentCore(object value)
        {
            string text;
            if (value == null || value is DBNull) text = "";
            else if (ColumnInfo is GridViewComboBoxColumn cb && cb.DataSource != null) text = Convert.ToString(cb.GetLookupValue(value)) ?? "";
            else if (ColumnInfo is GridViewDataColumn dc && !string.IsNullOrEmpty(dc.FormatString) && value is IFormattable) text = string.Format(dc.FormatInfo, dc.FormatString, value);
            else if (ColumnInfo is GridViewDateTimeColumn dt && value is DateTime d) text = dt.Format == DateTimePickerFormat.Custom && !string.IsNullOrEmpty(dt.CustomFormat) ? d.ToString(dt.CustomFormat) : d.ToShortDateString();
            else text = Convert.ToString(value, CultureInfo.CurrentCulture);
            Text = text;
        }
        public virtual void EnsureVisible() { }
    }
    public class GridVirtualizedCellElement : GridCellElement { public GridVirtualizedCellElement(GridViewColumn column, GridRowElement row) : base(column, row) { } }
    public class GridDataCellElement : GridVirtualizedCellElement
    {
        public GridDataCellElement(GridViewColumn column, GridRowElement row) : base(column, row) { }
        public bool ContainsErrors { get; set; }
        public bool IsEditable { get { return ColumnInfo != null && !ColumnInfo.ReadOnly && GridControl != null && !GridControl.ReadOnly && GridControl.AllowEditRow; } }
    }
    public class GridHeaderCellElement : GridCellElement
    {
        public GridHeaderCellElement(GridViewColumn column, GridRowElement row) : base(column, row) { }
        public override void SetContent() { Text = ColumnInfo?.HeaderText ?? ""; }
        public LightVisualElement Arrow { get; } = new LightVisualElement();
    }
    public class GridTableHeaderCellElement : GridHeaderCellElement { public GridTableHeaderCellElement(GridViewColumn column, GridRowElement row) : base(column, row) { } }
    public class GridRowHeaderCellElement : GridCellElement { public GridRowHeaderCellElement(GridViewColumn column, GridRowElement row) : base(column, row) { } }
    public class GridComboBoxCellElement : GridDataCellElement { public GridComboBoxCellElement(GridViewColumn column, GridRowElement row) : base(column, row) { } }
    public class GridCheckBoxCellElement : GridDataCellElement { public GridCheckBoxCellElement(GridViewColumn column, GridRowElement row) : base(column, row) { } }
    public class GridImageCellElement : GridDataCellElement { public GridImageCellElement(GridViewColumn column, GridRowElement row) : base(column, row) { } }
    public class GridDateTimeCellElement : GridDataCellElement { public GridDateTimeCellElement(GridViewColumn column, GridRowElement row) : base(column, row) { } }
    public class GridFilterCellElement : GridDataCellElement
    {
        public GridFilterCellElement(GridViewColumn column, GridRowElement row) : base(column, row) { }
        public LightVisualElement FilterOperatorText { get; } = new LightVisualElement();
        public FilterDescriptor Descriptor { get { return ColumnInfo?.FilterDescriptor; } }
        public override void SetContent() { var d = Descriptor; Value = d?.Value; Text = d?.Value?.ToString() ?? ""; FilterOperatorText.Text = d == null ? "" : d.Operator.ToString(); }
    }
    public class GridFilterComboBoxCellElement : GridFilterCellElement { public GridFilterComboBoxCellElement(GridViewColumn column, GridRowElement row) : base(column, row) { } }
    public class GridFilterCheckBoxCellElement : GridFilterCellElement { public GridFilterCheckBoxCellElement(GridViewColumn column, GridRowElement row) : base(column, row) { } }

    /// <summary>The element that shows one row: its row info and its cells.</summary>
    public class GridRowElement : GridVisualElement
    {
        public GridViewRowInfo RowInfo { get; private set; }
        public GridViewTemplate ViewTemplate { get { return RowInfo?.ViewTemplate ?? GridControl?.MasterTemplate; } }
        public GridViewInfo ViewInfo { get { return RowInfo?.ViewInfo; } }
        public bool IsCurrent { get { return RowInfo != null && RowInfo.IsCurrent; } }
        public bool IsSelected { get { return RowInfo != null && RowInfo.IsSelected; } }
        protected override Color DefaultBack { get { return IsCurrent || IsSelected ? SystemColors.Highlight : SystemColors.Window; } }
        public virtual void Initialize(GridViewRowInfo rowInfo) { RowInfo = rowInfo; }
        public virtual void Attach(GridViewRowInfo data, object context) { RowInfo = data; }
        public virtual void Detach() { }
        public virtual bool IsCompatible(GridViewRowInfo data, object context) { return true; }
    }
    public class GridDataRowElement : GridRowElement { }
    public class GridTableHeaderRowElement : GridRowElement { }
    public class GridFilterRowElement : GridRowElement { }

    /// <summary>Makes cell elements for a row element.</summary>
    public class CellElementProvider
    {
        public CellElementProvider(GridTableElement tableElement) { TableElement = tableElement; }
        public GridTableElement TableElement { get; }
        public virtual RadElement GetElement(GridViewColumn column, object context)
        {
            var row = context as GridRowElement;
            var type = column.GetCellType(row?.RowInfo);
            var cell = (GridCellElement)Activator.CreateInstance(type, column, row);
            cell.SetContent();
            return cell;
        }
        public virtual SizeF GetElementSize(GridViewColumn column) { return new SizeF(column.Width, TableElement.RowHeight); }
    }
    public class RowElementProvider
    {
        readonly GridTableElement table;
        public RowElementProvider(GridTableElement table) { this.table = table; }
        public virtual SizeF GetElementSize(GridViewRowInfo row) { return new SizeF(0, row.Height > 0 ? row.Height : table.RowHeight); }
        public virtual RadElement GetElement(GridViewRowInfo row, object context)
        {
            if (table.GridControl != null) return table.GridControl.RaiseCreateRow(row);
            var e = new GridDataRowElement(); e.Initialize(row); return e;
        }
    }
    public class ItemScroller
    {
        internal ItemScroller(GridTableElement table) { ElementProvider = new RowElementProvider(table); }
        public RowElementProvider ElementProvider { get; }
        public RadScrollBarElement Scrollbar { get; } = new RadScrollBarElement();
        public void UpdateScrollRange(int maximum, bool updateScrollValue) { Scrollbar.Maximum = maximum; }
        public void ScrollToItem(GridViewRowInfo row) { }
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
        public IEnumerable<GridRowElement> VisualRows { get { return GridControl == null ? Enumerable.Empty<GridRowElement>() : GridControl.MasterTemplate.ChildRows.Select(r => GetRowElement(r)); } }
        public GridRowElement GetRowElement(GridViewRowInfo row) { return (GridRowElement)RowScroller.ElementProvider.GetElement(row, null); }
        public GridCellElement GetCellElement(GridViewRowInfo row, GridViewColumn column) { var re = GetRowElement(row); return (GridCellElement)new CellElementProvider(this).GetElement(column, re); }
        public void Update(GridUINotifyAction action) { GridControl?.InvalidateDisplay(); }
        public void BeginUpdate() { }
        public void EndUpdate() { GridControl?.InvalidateDisplay(); }
        public void EndUpdate(bool update) { GridControl?.InvalidateDisplay(); }
        public void EnsureRowVisible(GridViewRowInfo row) { GridControl?.EnsureRowVisible(row); }
    }
    public class RadGridViewElement : GridVisualElement
    {
        internal GridTableElement tableElement;
        public override GridTableElement TableElement { get { return tableElement; } }
        public GridViewTemplate Template { get { return GridControl?.MasterTemplate; } }
        public IGridNavigator Navigator { get { return GridControl?.GridNavigator; } }
        public GridViewEditManager EditorManager { get { return GridControl?.EditorManager; } }
        public bool AutoSizeRows { get; set; }
    }
}
