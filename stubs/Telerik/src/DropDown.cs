// Stands in for Telerik UI for WinForms: list items, the list element that binds them to a data source,
// the drop-down list and list control, their pop-up and the auto-complete helpers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI.Data;

namespace Telerik.WinControls.UI.Data
{
    public class PositionChangedEventArgs : EventArgs
    {
        public PositionChangedEventArgs(int position) { Position = position; }
        public int Position { get; }
    }
    public delegate void PositionChangedEventHandler(object sender, PositionChangedEventArgs e);
    public class PositionChangingCancelEventArgs : CancelEventArgs
    {
        public PositionChangingCancelEventArgs(int position) { Position = position; }
        public int Position { get; }
    }
    public delegate void PositionChangingEventHandler(object sender, PositionChangingCancelEventArgs e);
    public class ValueChangedEventArgs : EventArgs
    {
        public ValueChangedEventArgs(int position, object newValue, object oldValue) { Position = position; NewValue = newValue; OldValue = oldValue; }
        public int Position { get; }
        public object NewValue { get; }
        public object OldValue { get; }
    }
    public delegate void ValueChangedEventHandler(object sender, ValueChangedEventArgs e);
}

namespace Telerik.WinControls.UI
{
    public enum SizingMode { None, RightBottom, UpDown, UpDownAndRightBottom }
    public enum RadPopupCloseReason { Keyboard, Mouse, CloseCalled, AppFocusChange, ParentClosed }
    public enum HorizontalPopupAlignment { LeftToRight, RightToLeft }

    public class RadPopupClosedEventArgs : EventArgs
    {
        public RadPopupClosedEventArgs(RadPopupCloseReason closeReason) { CloseReason = closeReason; }
        public RadPopupCloseReason CloseReason { get; }
    }
    public delegate void RadPopupClosedEventHandler(object sender, RadPopupClosedEventArgs args);
    public class RadPopupClosingEventArgs : CancelEventArgs
    {
        public RadPopupClosingEventArgs(RadPopupCloseReason closeReason) { CloseReason = closeReason; }
        public RadPopupCloseReason CloseReason { get; }
    }
    public delegate void RadPopupClosingEventHandler(object sender, RadPopupClosingEventArgs args);
    public delegate void RadPopupOpeningEventHandler(object sender, CancelEventArgs args);
    public delegate void RadPopupOpenedEventHandler(object sender, EventArgs args);

    /// <summary>One entry of a list: text, value and the data item it was made from.</summary>
    public class RadListDataItem : RadObject
    {
        string text;
        object value;
        bool selected;
        public RadListDataItem() { }
        public RadListDataItem(string text) { this.text = text; }
        public RadListDataItem(string text, object value) { this.text = text; this.value = value; }
        public RadListElement Owner { get; internal set; }
        public Control OwnerControl { get { return Owner?.ElementTree?.Control; } }
        public virtual string Text { get { return text ?? Owner?.GetText(this) ?? ""; } set { text = value; } }
        public virtual object Value
        {
            get { return value ?? Owner?.GetValue(this) ?? (DataBoundItem == null ? text : null); }
            set { this.value = value; }
        }
        public object DataBoundItem { get; set; }
        public bool IsDataBound { get { return DataBoundItem != null; } }
        public object DisplayValue { get { return Text; } }
        public int Index { get { return RowIndex; } }
        public object this[string member] { get { return DataBoundItem == null ? null : RadListElement.ReadMember(DataBoundItem, member); } }
        public bool Selected { get { return selected; } set { if (value) { if (Owner != null) Owner.SelectedItem = this; else selected = true; } else selected = false; } }
        internal void SetSelected(bool v) { selected = v; }
        public bool Enabled { get; set; } = true;
        public bool Active { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }
        public int Height { get; set; } = 18;
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        public TextImageRelation TextImageRelation { get; set; }
        public bool IsVisible { get; set; } = true;
        public int RowIndex { get { return Owner == null ? -1 : Owner.Items.IndexOf(this); } }
        public RadListVisualItem VisualItem { get; internal set; }
        public override string ToString() { return Text; }
    }


    public class RadListDataItemCollection : Collection<RadListDataItem>
    {
        readonly RadListElement owner;
        public RadListDataItemCollection(RadListElement owner) { this.owner = owner; }
        public RadListDataItem Add(string text) { var i = new RadListDataItem(text); Add(i); return i; }
        public void AddRange(IEnumerable<RadListDataItem> items) { owner.BeginUpdate(); foreach (var i in items) Add(i); owner.EndUpdate(); }
        public void AddRange(params RadListDataItem[] items) { AddRange((IEnumerable<RadListDataItem>)items); }
        public void AddRange(IEnumerable<string> items) { owner.BeginUpdate(); foreach (var i in items) Add(i); owner.EndUpdate(); }
        public RadListDataItem this[string text] { get { return this.FirstOrDefault(i => i.Text == text); } }
        public void Sort() { var l = this.OrderBy(i => i.Text, StringComparer.CurrentCulture).ToList(); ClearItems(); foreach (var i in l) Add(i); }
        protected override void InsertItem(int index, RadListDataItem item) { base.InsertItem(index, item); item.Owner = owner; owner.OnItemsChanged(); }
        protected override void SetItem(int index, RadListDataItem item) { base.SetItem(index, item); item.Owner = owner; owner.OnItemsChanged(); }
        protected override void RemoveItem(int index) { var it = this[index]; base.RemoveItem(index); owner.OnItemRemoved(it); }
        protected override void ClearItems() { base.ClearItems(); owner.OnItemRemoved(null); }
    }

    /// <summary>The items the list shows after its filter and sort order.</summary>
    public class RadListDataView : IEnumerable<RadListDataItem>
    {
        readonly RadListElement owner;
        internal RadListDataView(RadListElement owner) { this.owner = owner; }
        public IComparer<RadListDataItem> Comparer { get; set; }
        public Predicate<RadListDataItem> Filter { get { return owner.Filter; } set { owner.Filter = value; } }
        List<RadListDataItem> Items()
        {
            var l = owner.Items.Where(i => owner.Filter == null || owner.Filter(i)).ToList();
            if (Comparer != null) l.Sort(Comparer);
            else if (owner.SortStyle == SortStyle.Ascending) l = l.OrderBy(i => i.Text, StringComparer.CurrentCultureIgnoreCase).ToList();
            else if (owner.SortStyle == SortStyle.Descending) l = l.OrderByDescending(i => i.Text, StringComparer.CurrentCultureIgnoreCase).ToList();
            return l;
        }
        public int Count { get { return Items().Count; } }
        public RadListDataItem this[int index] { get { return Items()[index]; } }
        public int IndexOf(RadListDataItem item) { return Items().IndexOf(item); }
        public IEnumerator<RadListDataItem> GetEnumerator() { return Items().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        public void Refresh() { }
    }
    public class ListDataLayer
    {
        internal ListDataLayer(RadListElement owner) { DataView = new RadListDataView(owner); }
        public RadListDataView DataView { get; }
        public object DataSource { get; internal set; }
    }

    /// <summary>The list: its items (made from the data source when one is set), filter, sort order and selection.</summary>
    public class RadListElement : LightVisualElement
    {
        object dataSource;
        string displayMember = "", valueMember = "";
        int selectedIndex = -1;
        int updateLevel;
        Predicate<RadListDataItem> filter;
        SortStyle sortStyle;
        IBindingList boundList;
        object pendingValue;

        public RadListElement()
        {
            Items = new RadListDataItemCollection(this);
            DataLayer = new ListDataLayer(this);
        }
        public RadListDataItemCollection Items { get; }
        public ListDataLayer DataLayer { get; }
        public SelectionMode SelectionMode { get; set; } = SelectionMode.One;
        public int ItemHeight { get; set; } = 18;
        public bool CaseSensitiveSort { get; set; }
        public bool AutoSizeItems { get; set; }
        public bool ShowItemToolTips { get; set; } = true;
        public RadScrollBarElement VScrollBar { get; } = new RadScrollBarElement();
        public bool SuspendSelectionEvents { get; set; }
        public IList<RadListDataItem> SelectedItems { get { return Items.Where(i => IsSelected(i)).ToList(); } }
        internal PopupEditorElement popupOwner;
        public override ComponentThemableElementTree ElementTree { get { return base.ElementTree ?? popupOwner?.PopupTree; } }
        bool IsSelected(RadListDataItem i) { return Items.IndexOf(i) == selectedIndex || (SelectionMode != SelectionMode.One && i.Selected); }

        public Predicate<RadListDataItem> Filter { get { return filter; } set { filter = value; OnItemsChanged(); } }
        public SortStyle SortStyle { get { return sortStyle; } set { sortStyle = value; OnItemsChanged(); } }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; DataLayer.DataSource = value; Bind(); }
        }
        public string DisplayMember { get { return displayMember; } set { displayMember = value ?? ""; if (dataSource != null) Bind(); } }
        public string ValueMember { get { return valueMember; } set { valueMember = value ?? ""; if (dataSource != null) Bind(); } }

        void Bind()
        {
            var oldValue = SelectedValue;
            BeginUpdate();
            Items.Clear();
            if (boundList != null) boundList.ListChanged -= BindingList_ListChanged;
            boundList = null;
            if (dataSource != null)
            {
                IList list = dataSource as IList ?? ListBindingHelper.GetList(dataSource) as IList;
                if (list == null && dataSource is IListSource ls) list = ls.GetList();
                if (list == null && dataSource is IEnumerable en) list = en.Cast<object>().ToList();
                if (list != null)
                {
                    foreach (var o in list)
                    {
                        var item = CreateItem(o);
                        var e = new ListItemDataBindingEventArgs(item, o);
                        ItemDataBinding?.Invoke(this, e);
                        item = e.NewItem ?? item;
                        item.DataBoundItem = o;
                        Items.Add(item);
                        ItemDataBound?.Invoke(this, new ListItemDataBoundEventArgs(item));
                    }
                    boundList = list as IBindingList;
                    if (boundList != null) boundList.ListChanged += BindingList_ListChanged;
                }
            }
            selectedIndex = -1;
            EndUpdate();
            var wanted = oldValue ?? pendingValue;
            if (wanted != null) SelectedValue = wanted;
            else if (Items.Count > 0 && dataSource != null) SetSelectedIndex(0);
        }
        void BindingList_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged || updateLevel > 0) return;
            var v = SelectedValue;
            Bind();
            if (v != null) SelectedValue = v;
        }
        protected virtual RadListDataItem CreateItem(object dataItem) { return new RadListDataItem(); }

        internal static object ReadMember(object o, string member)
        {
            if (o == null) return null;
            if (string.IsNullOrEmpty(member)) return o;
            var pd = TypeDescriptor.GetProperties(o).Find(member, true);
            return pd == null ? null : pd.GetValue(o);
        }
        internal string GetText(RadListDataItem item)
        {
            if (item.DataBoundItem == null) return null;
            var v = ReadMember(item.DataBoundItem, displayMember);
            return v == null || v is DBNull ? "" : v.ToString();
        }
        internal object GetValue(RadListDataItem item)
        {
            if (item.DataBoundItem == null) return null;
            return ReadMember(item.DataBoundItem, string.IsNullOrEmpty(valueMember) ? displayMember : valueMember);
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set { SetSelectedIndex(value); }
        }
        public RadListDataItem SelectedItem
        {
            get { return selectedIndex >= 0 && selectedIndex < Items.Count ? Items[selectedIndex] : null; }
            set { SetSelectedIndex(value == null ? -1 : Items.IndexOf(value)); }
        }
        public object SelectedValue
        {
            get { return SelectedItem?.Value; }
            set
            {
                pendingValue = null;
                if (value == null || value is DBNull) { SetSelectedIndex(-1); return; }
                for (int i = 0; i < Items.Count; i++)
                    if (Equals(Items[i].Value, value) || (Items[i].Value != null && Items[i].Value.ToString() == value.ToString())) { SetSelectedIndex(i); return; }
                // A value not in the list yet is kept and selected once the items are bound.
                pendingValue = value;
                SetSelectedIndex(-1);
            }
        }
        internal bool SetSelectedIndex(int index)
        {
            if (index < -1 || index >= Items.Count) index = -1;
            if (index == selectedIndex) return true;
            if (!SuspendSelectionEvents)
            {
                var e = new PositionChangingCancelEventArgs(index);
                SelectedIndexChanging?.Invoke(this, e);
                if (e.Cancel) return false;
            }
            var oldValue = SelectedValue;
            if (SelectedItem != null) SelectedItem.SetSelected(false);
            selectedIndex = index;
            if (SelectedItem != null) SelectedItem.SetSelected(true);
            if (!SuspendSelectionEvents)
            {
                SelectedIndexChanged?.Invoke(this, new PositionChangedEventArgs(index));
                if (!Equals(oldValue, SelectedValue)) SelectedValueChanged?.Invoke(this, new ValueChangedEventArgs(index, SelectedValue, oldValue));
            }
            return true;
        }
        internal void OnItemsChanged() { if (updateLevel == 0) ItemsChanged?.Invoke(this, EventArgs.Empty); }
        internal void OnItemRemoved(RadListDataItem item)
        {
            if (selectedIndex >= Items.Count || item == null) { selectedIndex = -1; }
            OnItemsChanged();
        }
        public void BeginUpdate() { updateLevel++; }
        public void EndUpdate() { if (updateLevel > 0) updateLevel--; OnItemsChanged(); }
        public void ClearSelection() { SetSelectedIndex(-1); }
        public void ScrollToItem(RadListDataItem item) { }
        public void SelectAll() { foreach (var i in Items) i.SetSelected(true); }
        public virtual int FindStringExact(string s) { return FindStringExact(s, 0); }
        public virtual int FindStringExact(string s, int startIndex)
        {
            for (int i = Math.Max(0, startIndex); i < Items.Count; i++) if (string.Equals(Items[i].Text, s, StringComparison.CurrentCultureIgnoreCase)) return i;
            return -1;
        }
        public int FindString(string s) { return FindString(s, 0); }
        public int FindString(string s, int startIndex)
        {
            if (string.IsNullOrEmpty(s)) return -1;
            for (int i = Math.Max(0, startIndex); i < Items.Count; i++) if (Items[i].Text.StartsWith(s, StringComparison.CurrentCultureIgnoreCase)) return i;
            return -1;
        }
        public void Refresh() { OnItemsChanged(); }

        internal event EventHandler ItemsChanged;
        public event PositionChangingEventHandler SelectedIndexChanging;
        public event PositionChangedEventHandler SelectedIndexChanged;
        public event ValueChangedEventHandler SelectedValueChanged;
        public event ListItemDataBindingEventHandler ItemDataBinding;
        public event ListItemDataBoundEventHandler ItemDataBound;
        public event VisualListItemFormattingEventHandler VisualItemFormatting;
    }

    public class ListItemDataBindingEventArgs : EventArgs
    {
        public ListItemDataBindingEventArgs(RadListDataItem item, object dataItem) { NewItem = item; DataBoundItem = dataItem; }
        public RadListDataItem NewItem { get; set; }
        public object DataBoundItem { get; }
    }
    public delegate void ListItemDataBindingEventHandler(object sender, ListItemDataBindingEventArgs args);
    public class ListItemDataBoundEventArgs : EventArgs
    {
        public ListItemDataBoundEventArgs(RadListDataItem item) { NewItem = item; }
        public RadListDataItem NewItem { get; }
    }
    public delegate void ListItemDataBoundEventHandler(object sender, ListItemDataBoundEventArgs args);

    /// <summary>How one list item is painted.</summary>
    public class RadListVisualItem : LightVisualElement
    {
        public bool DisableHTMLRendering { get; set; } = true;
        public RadListDataItem Data { get; internal set; }
        public bool Selected { get { return Data != null && Data.Selected; } }
    }
    public class VisualItemFormattingEventArgs : EventArgs
    {
        public VisualItemFormattingEventArgs(RadListVisualItem item) { VisualItem = item; }
        public RadListVisualItem VisualItem { get; }
    }
    public delegate void VisualListItemFormattingEventHandler(object sender, VisualItemFormattingEventArgs args);

    public class ScrollBarThumb : LightVisualElement { }
    public class RadScrollBarElement : LightVisualElement
    {
        public int Value { get; set; }
        public int Minimum { get; set; }
        public int Maximum { get; set; }
        public event EventHandler ValueChanged;
        public event ScrollEventHandler Scroll;
    }

    public class EditorBaseElement : LightVisualElement { }
    public class PopupEditorBaseElement : EditorBaseElement
    {
        public virtual void ShowPopup() { }
        public virtual void ClosePopup() { ClosePopup(RadPopupCloseReason.CloseCalled); }
        public virtual void ClosePopup(RadPopupCloseReason reason) { }
        public virtual bool IsPopupOpen { get { return false; } }
    }

    /// <summary>The element of a drop-down: its list element, editable text and pop-up.</summary>
    public class PopupEditorElement : PopupEditorBaseElement
    {
        RadPopupControlBase popup;
        public PopupEditorElement()
        {
            ListElement = new RadListElement { popupOwner = this };
            ListElement.SelectedIndexChanged += (s, e) => OnListSelectedIndexChanged(e);
            ListElement.SelectedIndexChanging += (s, e) => SelectedIndexChanging?.Invoke(this, e);
            ListElement.SelectedValueChanged += (s, e) => SelectedValueChanged?.Invoke(this, e);
            ListElement.VisualItemFormatting += (s, e) => VisualItemFormatting?.Invoke(this, e);
            ListElement.ItemDataBound += (s, e) => ItemDataBound?.Invoke(this, e);
            ListElement.ItemDataBinding += (s, e) => ItemDataBinding?.Invoke(this, e);
        }
        public RadListElement ListElement { get; }
        public RadPopupControlBase Popup { get { return popup ?? (popup = CreatePopupForm()); } }
        internal ComponentThemableElementTree PopupTree { get { return Popup.ElementTree; } }
        protected virtual RadPopupControlBase CreatePopupForm() { return new DropDownPopupForm(this as RadDropDownListElement); }
        protected virtual void OnListSelectedIndexChanged(PositionChangedEventArgs e) { SelectedIndexChanged?.Invoke(this, e); }
        public override bool IsPopupOpen { get { return popup != null && popup.Visible; } }
        public override void ShowPopup()
        {
            var e = new CancelEventArgs();
            PopupOpening?.Invoke(this, e);
            if (e.Cancel) return;
            var c = ElementTree?.Control;
            var p = Popup as DropDownPopupForm;
            if (p == null) { Popup.Show(); PopupOpened?.Invoke(this, EventArgs.Empty); return; }
            p.Fill();
            if (c != null)
            {
                var loc = c.PointToScreen(new Point(0, c.Height));
                p.Location = loc;
                p.Width = Math.Max(c.Width, DropDownMinSize.Width);
                p.Show(c.FindForm());
            }
            else p.Show();
            PopupOpened?.Invoke(this, EventArgs.Empty);
        }
        public override void ClosePopup(RadPopupCloseReason reason)
        {
            if (popup == null || !popup.Visible) return;
            var e = new RadPopupClosingEventArgs(reason);
            PopupClosing?.Invoke(this, e);
            if (e.Cancel) return;
            popup.Hide();
            OnPopupClosed(new RadPopupClosedEventArgs(reason));
        }
        protected virtual void OnPopupClosed(RadPopupClosedEventArgs e) { PopupClosed?.Invoke(this, e); }
        public Size DropDownMinSize { get; set; }
        public SizingMode DropDownSizingMode { get; set; }
        public int DropDownHeight { get; set; } = 106;
        public HorizontalPopupAlignment HorizontalPopupAlignment { get; set; }
        public event PositionChangedEventHandler SelectedIndexChanged;
        public event PositionChangingEventHandler SelectedIndexChanging;
        public event ValueChangedEventHandler SelectedValueChanged;
        public event VisualListItemFormattingEventHandler VisualItemFormatting;
        public event ListItemDataBoundEventHandler ItemDataBound;
        public event ListItemDataBindingEventHandler ItemDataBinding;
        public event RadPopupOpeningEventHandler PopupOpening;
        public event EventHandler PopupOpened;
        public event RadPopupClosingEventHandler PopupClosing;
        public event RadPopupClosedEventHandler PopupClosed;
    }

    public class RadDropDownTextBoxElement : RadTextBoxElement { }
    public class RadDropDownListEditableAreaElement : LightVisualElement
    {
        public RadDropDownListEditableAreaElement(RadDropDownListElement owner) { Owner = owner; }
        public RadDropDownListElement Owner { get; }
        public RadDropDownTextBoxElement TextBox { get { return Owner.TextBox; } }
        public override string Text { get { return Owner.Text; } set { Owner.Text = value; } }
    }
    public class RadArrowButtonElement : RadButtonElement
    {
        public Telerik.WinControls.Primitives.FillPrimitive Fill { get; } = new Telerik.WinControls.Primitives.FillPrimitive();
        public Telerik.WinControls.Primitives.BorderPrimitive Border { get; } = new Telerik.WinControls.Primitives.BorderPrimitive();
        public Telerik.WinControls.Primitives.ArrowPrimitive Arrow { get; } = new Telerik.WinControls.Primitives.ArrowPrimitive();
    }
    public class RadDropDownListArrowButtonElement : RadArrowButtonElement { }

    /// <summary>The drop-down list element: text box, arrow and list; the selection drives the text.</summary>
    public class RadDropDownListElement : PopupEditorElement
    {
        RadDropDownStyle style = RadDropDownStyle.DropDown;
        System.Windows.Forms.AutoCompleteMode autoCompleteMode;
        bool settingText;
        public RadDropDownListElement()
        {
            TextBox = new RadDropDownTextBoxElement();
            ArrowButton = new RadDropDownListArrowButtonElement();
            EditableElement = new RadDropDownListEditableAreaElement(this);
            var layout = new StackLayoutElement();
            layout.Children.Add(EditableElement);
            layout.Children.Add(ArrowButton);
            Children.Add(new BorderPrimitive());
            Children.Add(new FillPrimitive());
            Children.Add(layout);
            EditableElement.Children.Add(TextBox);
            TextBox.TextChanged += (s, e) => { if (!settingText) { OnTextChanged(e); } };
            TextBox.KeyDown += (s, e) => OnKeyDown(e);
            TextBox.KeyUp += (s, e) => OnKeyUp(e);
            TextBox.KeyPress += (s, e) => { OnKeyPress(e); if (AutoCompleteSuggest != null && !e.Handled) AutoCompleteSuggest.AutoComplete(e); };
        }
        protected override void OnListSelectedIndexChanged(PositionChangedEventArgs e)
        {
            settingText = true;
            try { TextBox.Text = ListElement.SelectedItem?.Text ?? (style == RadDropDownStyle.DropDownList ? "" : TextBox.Text); }
            finally { settingText = false; }
            base.OnListSelectedIndexChanged(e);
        }
        public RadDropDownTextBoxElement TextBox { get; }
        public RadDropDownListEditableAreaElement EditableElement { get; }
        public RadElement EditorElement { get { return EditableElement; } }
        public RadDropDownListArrowButtonElement ArrowButton { get; }
        public RadDropDownListElement Owner { get { return this; } }
        public RadListDataItemCollection Items { get { return ListElement.Items; } }
        public object DataSource { get { return ListElement.DataSource; } set { ListElement.DataSource = value; } }
        public string DisplayMember { get { return ListElement.DisplayMember; } set { ListElement.DisplayMember = value; } }
        public string ValueMember { get { return ListElement.ValueMember; } set { ListElement.ValueMember = value; } }
        public int SelectedIndex { get { return ListElement.SelectedIndex; } set { ListElement.SelectedIndex = value; } }
        public RadListDataItem SelectedItem { get { return ListElement.SelectedItem; } set { ListElement.SelectedItem = value; } }
        public object SelectedValue { get { return ListElement.SelectedValue; } set { ListElement.SelectedValue = value; } }
        public Predicate<RadListDataItem> Filter { get { return ListElement.Filter; } set { ListElement.Filter = value; } }
        public SortStyle SortStyle { get { return ListElement.SortStyle; } set { ListElement.SortStyle = value; } }
        public bool SuspendSelectionEvents { get { return ListElement.SuspendSelectionEvents; } set { ListElement.SuspendSelectionEvents = value; } }
        public int MaxLength { get { return TextBox.MaxLength; } set { TextBox.MaxLength = value; } }
        public string NullText { get { return TextBox.NullText; } set { TextBox.NullText = value; } }
        public bool ReadOnly { get; set; }
        public Padding BorderThickness { get; set; }
        public int ItemHeight { get { return ListElement.ItemHeight; } set { ListElement.ItemHeight = value; } }
        public int MaxDropDownItems { get; set; }
        public override string Text
        {
            get { return TextBox.Text; }
            set
            {
                var i = FindStringExact(value ?? "");
                if (style == RadDropDownStyle.DropDownList || i >= 0) SelectedIndex = i;
                if (style == RadDropDownStyle.DropDown) TextBox.Text = value ?? "";
            }
        }
        public RadDropDownStyle DropDownStyle
        {
            get { return style; }
            set { style = value; TextBox.ReadOnly = value == RadDropDownStyle.DropDownList; }
        }
        public System.Windows.Forms.AutoCompleteMode AutoCompleteMode
        {
            get { return autoCompleteMode; }
            set
            {
                autoCompleteMode = value;
                if ((value == System.Windows.Forms.AutoCompleteMode.Suggest || value == System.Windows.Forms.AutoCompleteMode.SuggestAppend) && AutoCompleteSuggest == null)
                    AutoCompleteSuggest = new AutoCompleteSuggestHelper(this);
                if ((value == System.Windows.Forms.AutoCompleteMode.Append || value == System.Windows.Forms.AutoCompleteMode.SuggestAppend) && AutoCompleteAppend == null)
                    AutoCompleteAppend = new AutoCompleteAppendHelper(this);
            }
        }
        private List<BaseAutoComplete> autoCompleteHelpers = new List<BaseAutoComplete>();
        AutoCompleteSuggestHelper suggest;
        AutoCompleteAppendHelper append;
        public AutoCompleteSuggestHelper AutoCompleteSuggest { get { return suggest; } set { if (suggest != null) autoCompleteHelpers.Remove(suggest); suggest = value; if (value != null) autoCompleteHelpers.Add(value); } }
        public AutoCompleteAppendHelper AutoCompleteAppend { get { return append; } set { if (append != null) autoCompleteHelpers.Remove(append); append = value; if (value != null) autoCompleteHelpers.Add(value); } }
        public object AutoCompleteDataSource { get; set; }
        public string AutoCompleteDisplayMember { get; set; }
        public string AutoCompleteValueMember { get; set; }
        public virtual int FindStringExact(string s) { return ListElement.FindStringExact(s); }
        public virtual int FindStringExact(string s, int startIndex) { return ListElement.FindStringExact(s, startIndex); }
        public int FindString(string s) { return ListElement.FindString(s); }
        public int FindString(string s, int startIndex) { return ListElement.FindString(s, startIndex); }
        public void SelectAllText() { TextBox.TextBoxItem.SelectAll(); }
        public void SelectAll() { SelectAllText(); }
        public void BeginUpdate() { ListElement.BeginUpdate(); }
        public void EndUpdate() { ListElement.EndUpdate(); }
        public RadScrollBarElement VScrollBar { get { return ListElement.VScrollBar; } }
    }

    public class RadDropDownListEditorElement : RadDropDownListElement
    {
        public object Value { get { return SelectedValue; } set { SelectedValue = value; } }
    }

    /// <summary>A drop-down list: the element's text box and an arrow button, with a pop-up list.</summary>
    public class RadDropDownList : RadControl
    {
        readonly Button arrow = new Button { Dock = DockStyle.Right, Width = 18, TabStop = false, FlatStyle = FlatStyle.Flat };
        public RadDropDownList()
        {
            arrow.Paint += (s, e) =>
            {
                int cx = arrow.Width / 2, cy = arrow.Height / 2;
                e.Graphics.FillPolygon(arrow.Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText, new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 2) });
            };
            DropDownListElement = CreateDropDownListElement();
            RootElement.Children.Add(DropDownListElement);
            var box = (TextBox)DropDownListElement.TextBox.TextBoxItem.HostedControl;
            box.BorderStyle = BorderStyle.FixedSingle;
            Host(box);
            Controls.Add(arrow);
            Size = new Size(125, 20);
            arrow.Click += (s, e) => { if (DropDownListElement.IsPopupOpen) DropDownListElement.ClosePopup(); else DropDownListElement.ShowPopup(); };
            box.KeyDown += (s, e) =>
            {
                if (e.Handled) { }
                else if (e.KeyCode == Keys.Down && !e.Alt) { if (SelectedIndex < Items.Count - 1) SelectedIndex++; e.Handled = true; }
                else if (e.KeyCode == Keys.Up && !e.Alt) { if (SelectedIndex > 0) SelectedIndex--; e.Handled = true; }
                else if (e.KeyCode == Keys.Down && e.Alt) DropDownListElement.ShowPopup();
                OnKeyDown(e);
            };
            box.KeyUp += (s, e) => OnKeyUp(e);
            box.KeyPress += (s, e) => OnKeyPress(e);
            box.GotFocus += (s, e) => OnGotFocus(e);
            box.LostFocus += (s, e) => OnLostFocus(e);
            box.Enter += (s, e) => OnEnter(e);
            box.Leave += (s, e) => { CommitText(); OnLeave(e); };
            box.Validating += (s, e) => OnValidating(e);
            box.MouseDown += (s, e) => { if (DropDownStyle == RadDropDownStyle.DropDownList) DropDownListElement.ShowPopup(); OnMouseDown(e); };
            box.TextChanged += (s, e) => OnTextChanged(e);
            DropDownListElement.SelectedIndexChanging += (s, e) => { if (OnSelectedIndexChanging(this, e.Position)) e.Cancel = true; };
            DropDownListElement.SelectedIndexChanged += (s, e) => OnSelectedIndexChanged(this, e.Position);
            DropDownListElement.SelectedValueChanged += (s, e) => OnSelectedValueChanged(this, e.Position, e.OldValue, e.NewValue);
            DropDownListElement.PopupOpening += (s, e) => PopupOpening?.Invoke(this, e);
            DropDownListElement.PopupOpened += (s, e) => PopupOpened?.Invoke(this, e);
            DropDownListElement.PopupClosing += (s, e) => PopupClosing?.Invoke(this, e);
            DropDownListElement.PopupClosed += (s, e) => PopupClosed?.Invoke(this, e);
            DropDownListElement.VisualItemFormatting += (s, e) => VisualListItemFormatting?.Invoke(this, e);
            DropDownListElement.ItemDataBound += (s, e) => ItemDataBound?.Invoke(this, e);
            DropDownListElement.ItemDataBinding += (s, e) => ItemDataBinding?.Invoke(this, e);
        }
        void CommitText()
        {
            if (DropDownStyle != RadDropDownStyle.DropDown) return;
            var i = FindStringExact(Text);
            if (i >= 0 && i != SelectedIndex) SelectedIndex = i;
        }
        protected virtual RadDropDownListElement CreateDropDownListElement() { return new RadDropDownListElement(); }
        public RadDropDownListElement DropDownListElement { get; }
        public RadListElement ListElement { get { return DropDownListElement.ListElement; } }
        public RadListDataItemCollection Items { get { return DropDownListElement.Items; } }
        public object DataSource { get { return DropDownListElement.DataSource; } set { DropDownListElement.DataSource = value; } }
        public string DisplayMember { get { return DropDownListElement.DisplayMember; } set { DropDownListElement.DisplayMember = value; } }
        public string ValueMember { get { return DropDownListElement.ValueMember; } set { DropDownListElement.ValueMember = value; } }
        public int SelectedIndex { get { return DropDownListElement.SelectedIndex; } set { DropDownListElement.SelectedIndex = value; } }
        public RadListDataItem SelectedItem { get { return DropDownListElement.SelectedItem; } set { DropDownListElement.SelectedItem = value; } }
        public object SelectedValue { get { return DropDownListElement.SelectedValue; } set { DropDownListElement.SelectedValue = value; } }
        public RadDropDownStyle DropDownStyle { get { return DropDownListElement.DropDownStyle; } set { DropDownListElement.DropDownStyle = value; } }
        public System.Windows.Forms.AutoCompleteMode AutoCompleteMode { get { return DropDownListElement.AutoCompleteMode; } set { DropDownListElement.AutoCompleteMode = value; } }
        public SortStyle SortStyle { get { return DropDownListElement.SortStyle; } set { DropDownListElement.SortStyle = value; } }
        public Predicate<RadListDataItem> Filter { get { return DropDownListElement.Filter; } set { DropDownListElement.Filter = value; } }
        public int MaxLength { get { return DropDownListElement.MaxLength; } set { DropDownListElement.MaxLength = value; } }
        public string NullText { get { return DropDownListElement.NullText; } set { DropDownListElement.NullText = value; } }
        public bool ReadOnly { get { return DropDownListElement.ReadOnly; } set { DropDownListElement.ReadOnly = value; DropDownListElement.TextBox.ReadOnly = value; arrow.Enabled = !value; } }
        public bool IsPopupOpen { get { return DropDownListElement.IsPopupOpen; } }
        public bool IsPopupVisible { get { return DropDownListElement.IsPopupOpen; } }
        public int SelectionStart { get { return DropDownListElement.TextBox.SelectionStart; } set { DropDownListElement.TextBox.SelectionStart = value; } }
        public int SelectionLength { get { return DropDownListElement.TextBox.SelectionLength; } set { DropDownListElement.TextBox.SelectionLength = value; } }
        public IList<RadListDataItem> SelectedItems { get { return ListElement.SelectedItems; } }
        public object AutoCompleteDataSource { get { return DropDownListElement.AutoCompleteDataSource; } set { DropDownListElement.AutoCompleteDataSource = value; } }
        public string AutoCompleteDisplayMember { get { return DropDownListElement.AutoCompleteDisplayMember; } set { DropDownListElement.AutoCompleteDisplayMember = value; } }
        public string AutoCompleteValueMember { get { return DropDownListElement.AutoCompleteValueMember; } set { DropDownListElement.AutoCompleteValueMember = value; } }
        public int DropDownHeight { get { return DropDownListElement.DropDownHeight; } set { DropDownListElement.DropDownHeight = value; } }
        public SizingMode DropDownSizingMode { get { return DropDownListElement.DropDownSizingMode; } set { DropDownListElement.DropDownSizingMode = value; } }
        public Size DropDownMinSize { get { return DropDownListElement.DropDownMinSize; } set { DropDownListElement.DropDownMinSize = value; } }
        public int MaxDropDownItems { get; set; }
        public int ItemHeight { get { return DropDownListElement.ItemHeight; } set { DropDownListElement.ItemHeight = value; } }
        public override string Text { get { return DropDownListElement.Text; } set { DropDownListElement.Text = value; } }
        public virtual int FindStringExact(string s) { return DropDownListElement.FindStringExact(s); }
        public virtual int FindStringExact(string s, int startIndex) { return DropDownListElement.FindStringExact(s, startIndex); }
        public int FindString(string s) { return DropDownListElement.FindString(s); }
        public void ShowDropDown() { DropDownListElement.ShowPopup(); }
        public void SelectAll() { DropDownListElement.SelectAllText(); }
        public void SelectText(int start, int length) { DropDownListElement.TextBox.TextBoxItem.Select(start, length); }
        public void BeginUpdate() { DropDownListElement.BeginUpdate(); }
        public void EndUpdate() { DropDownListElement.EndUpdate(); }
        public new bool Focus() { return DropDownListElement.TextBox.TextBoxItem.Focus(); }

        /// <summary>Raises SelectedIndexChanging; true cancels the change.</summary>
        protected virtual bool OnSelectedIndexChanging(object sender, int newIndex) { var e = new PositionChangingCancelEventArgs(newIndex); SelectedIndexChanging?.Invoke(this, e); return e.Cancel; }
        protected virtual void OnSelectedIndexChanged(object sender, int newIndex) { SelectedIndexChanged?.Invoke(this, new PositionChangedEventArgs(newIndex)); }
        protected virtual void OnSelectedValueChanged(object sender, int newIndex, object oldValue, object newValue) { SelectedValueChanged?.Invoke(this, new ValueChangedEventArgs(newIndex, newValue, oldValue)); }

        public event PositionChangingEventHandler SelectedIndexChanging;
        public event PositionChangedEventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;
        public event RadPopupOpeningEventHandler PopupOpening;
        public event EventHandler PopupOpened;
        public event RadPopupClosingEventHandler PopupClosing;
        public event RadPopupClosedEventHandler PopupClosed;
        public event VisualListItemFormattingEventHandler VisualListItemFormatting;
        public event ListItemDataBoundEventHandler ItemDataBound;
        public event ListItemDataBindingEventHandler ItemDataBinding;
        public override Color BackColor { get { return base.BackColor; } set { base.BackColor = value; DropDownListElement.TextBox.TextBoxItem.HostedControl.BackColor = value; } }
        public override Color ForeColor { get { return base.ForeColor; } set { base.ForeColor = value; DropDownListElement.TextBox.TextBoxItem.HostedControl.ForeColor = value; } }
    }

    /// <summary>A list box: a hosted Windows Forms list box showing the list element's items.</summary>
    public class RadListControl : RadControl
    {
        readonly ListBox box = new ListBox { IntegralHeight = false };
        bool syncing;
        public RadListControl()
        {
            ListElement = new RadListElement();
            RootElement.Children.Add(ListElement);
            Host(box);
            ListElement.ItemsChanged += (s, e) => Fill();
            ListElement.SelectedIndexChanged += (s, e) => { Sync(); SelectedIndexChanged?.Invoke(this, e); };
            ListElement.SelectedIndexChanging += (s, e) => SelectedIndexChanging?.Invoke(this, e);
            ListElement.SelectedValueChanged += (s, e) => SelectedValueChanged?.Invoke(this, EventArgs.Empty);
            ListElement.VisualItemFormatting += (s, e) => VisualItemFormatting?.Invoke(this, e);
            ListElement.ItemDataBound += (s, e) => ItemDataBound?.Invoke(this, e);
            box.SelectedIndexChanged += (s, e) => { if (syncing) return; var it = box.SelectedItem as RadListDataItem; ListElement.SelectedItem = it; };
            box.DoubleClick += (s, e) => OnDoubleClick(e);
            box.Click += (s, e) => OnClick(e);
            box.MouseDown += (s, e) => OnMouseDown(e);
            box.MouseUp += (s, e) => OnMouseUp(e);
            box.KeyDown += (s, e) => OnKeyDown(e);
        }
        void Fill()
        {
            syncing = true;
            try { box.BeginUpdate(); box.Items.Clear(); foreach (var i in ListElement.DataLayer.DataView) box.Items.Add(i); box.EndUpdate(); Sync(); }
            finally { syncing = false; }
        }
        void Sync() { var was = syncing; syncing = true; try { box.SelectedItem = ListElement.SelectedItem; } finally { syncing = was; } }
        public RadListElement ListElement { get; }
        public RadListDataItemCollection Items { get { return ListElement.Items; } }
        public object DataSource { get { return ListElement.DataSource; } set { ListElement.DataSource = value; } }
        public string DisplayMember { get { return ListElement.DisplayMember; } set { ListElement.DisplayMember = value; } }
        public string ValueMember { get { return ListElement.ValueMember; } set { ListElement.ValueMember = value; } }
        public int SelectedIndex { get { return ListElement.SelectedIndex; } set { ListElement.SelectedIndex = value; } }
        public RadListDataItem SelectedItem { get { return ListElement.SelectedItem; } set { ListElement.SelectedItem = value; } }
        public object SelectedValue { get { return ListElement.SelectedValue; } set { ListElement.SelectedValue = value; } }
        public IList<RadListDataItem> SelectedItems { get { return ListElement.SelectedItems; } }
        public SelectionMode SelectionMode { get { return box.SelectionMode; } set { box.SelectionMode = value; ListElement.SelectionMode = value; } }
        public SortStyle SortStyle { get { return ListElement.SortStyle; } set { ListElement.SortStyle = value; } }
        public Predicate<RadListDataItem> Filter { get { return ListElement.Filter; } set { ListElement.Filter = value; } }
        public int ItemHeight { get { return ListElement.ItemHeight; } set { ListElement.ItemHeight = value; box.ItemHeight = Math.Max(1, Math.Min(255, value)); } }
        public bool CaseSensitiveSort { get; set; }
        public int FindStringExact(string s) { return ListElement.FindStringExact(s); }
        public int FindString(string s) { return ListElement.FindString(s); }
        public void BeginUpdate() { ListElement.BeginUpdate(); }
        public void EndUpdate() { ListElement.EndUpdate(); }
        public void ScrollToItem(RadListDataItem item) { box.TopIndex = Math.Max(0, box.Items.IndexOf(item)); }
        public event PositionChangingEventHandler SelectedIndexChanging;
        public event PositionChangedEventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;
        public event VisualListItemFormattingEventHandler VisualItemFormatting;
        public event ListItemDataBoundEventHandler ItemDataBound;
    }

    /// <summary>A borderless form that floats over other windows.</summary>
    public class RadPopupControlBase : Form
    {
        public ComponentThemableElementTree ElementTree { get; }
        public RadPopupControlBase() { ElementTree = new ComponentThemableElementTree(this); FormBorderStyle = FormBorderStyle.None; ShowInTaskbar = false; StartPosition = FormStartPosition.Manual; TopMost = true; }
        public RadElement OwnerElement { get; protected set; }
        public virtual void ShowPopup(Rectangle alignmentRectangle) { Location = new Point(alignmentRectangle.Left, alignmentRectangle.Bottom); Show(); PopupManager.Default.LastActivatedPopup = this; }
        public virtual void ClosePopup(RadPopupCloseReason reason) { Hide(); }
        public virtual void ClosePopup(PopupCloseInfo info) { ClosePopup(info.CloseReason); }
        public SizingMode SizingMode { get; set; }
        public PopupBehavior Behavior { get; } = new PopupBehavior();
        public List<object> CommandBindings { get; } = new List<object>();
        public event RadPopupOpeningEventHandler PopupOpening;
        public event RadPopupOpenedEventHandler PopupOpened;
        public event RadPopupClosingEventHandler PopupClosing;
        public event RadPopupClosedEventHandler PopupClosed;
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible) { PopupManager.Default.LastActivatedPopup = this; PopupOpened?.Invoke(this, EventArgs.Empty); }
            else PopupClosed?.Invoke(this, new RadPopupClosedEventArgs(RadPopupCloseReason.CloseCalled));
        }
    }
    public class PopupBehavior : IDisposable { public void Dispose() { } }
    public class PopupCloseInfo { public PopupCloseInfo(RadPopupCloseReason reason, object context) { CloseReason = reason; Context = context; } public RadPopupCloseReason CloseReason { get; } public object Context { get; } public bool Closed { get; set; } }
    public class RadEditorPopupControlBase : RadPopupControlBase { }
    public class RadSizablePopupControl : RadEditorPopupControlBase { }

    /// <summary>The pop-up of a drop-down list: a list box of the visible items; a click selects and closes.</summary>
    public class DropDownPopupForm : RadSizablePopupControl
    {
        readonly ListBox box = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        public DropDownPopupForm(RadDropDownListElement owner)
        {
            OwnerDropDownListElement = owner;
            OwnerElement = owner;
            Controls.Add(box);
            Height = 120;
            box.Click += (s, e) => Pick();
            box.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Pick(); else if (e.KeyCode == Keys.Escape) owner?.ClosePopup(RadPopupCloseReason.Keyboard); };
            Deactivate += (s, e) => owner?.ClosePopup(RadPopupCloseReason.AppFocusChange);
            if (owner != null) owner.SelectedIndexChanged += (s, e) => { if (Visible) box.SelectedItem = owner.SelectedItem; };
        }
        /// <summary>Set for suggestion lists, which must leave the focus in the text the user types.</summary>
        internal bool NoActivate;
        protected override bool ShowWithoutActivation { get { return NoActivate; } }
        void Pick()
        {
            if (box.SelectedItem is RadListDataItem it && OwnerDropDownListElement != null)
            {
                OwnerDropDownListElement.SelectedItem = it;
                OwnerDropDownListElement.ClosePopup(RadPopupCloseReason.Mouse);
            }
        }
        internal void Fill()
        {
            box.Items.Clear();
            if (OwnerDropDownListElement == null) return;
            foreach (var i in OwnerDropDownListElement.ListElement.DataLayer.DataView) box.Items.Add(i);
            box.SelectedItem = OwnerDropDownListElement.SelectedItem;
            Height = Math.Min(OwnerDropDownListElement.DropDownHeight + 14, Math.Max(20, box.Items.Count * box.ItemHeight + 6));
        }
        public RadDropDownListElement OwnerDropDownListElement { get; }
        public RadListElement ListElement { get { return OwnerDropDownListElement?.ListElement; } }
        public override void ClosePopup(RadPopupCloseReason reason) { if (OwnerDropDownListElement != null) OwnerDropDownListElement.ClosePopup(reason); else Hide(); }
    }

    public class PopupManager
    {
        public static PopupManager Default { get; } = new PopupManager();
        public RadPopupControlBase LastActivatedPopup { get; internal set; }
    }

    /// <summary>Suggests matching items while the user types: filters the list by the typed text and opens it.</summary>
    public abstract class BaseAutoComplete : IDisposable
    {
        public virtual void Dispose() { }
    }

    public class AutoCompleteSuggestHelper : BaseAutoComplete
    {
        private string filter = "";
        public AutoCompleteSuggestHelper(RadDropDownListElement owner)
        {
            Owner = owner;
            DropDownList = CreateDropDownElement();
            DropDownList.SelectedIndexChanged += (s, e) =>
            {
                if (DropDownList.SelectedItem != null && Owner != null)
                {
                    var i = Owner.FindStringExact(DropDownList.SelectedItem.Text);
                    if (i >= 0) Owner.SelectedIndex = i;
                }
            };
            DropDownList.PopupClosed += PopupClosed;
            if (DropDownList.Popup is DropDownPopupForm form) form.NoActivate = true;
            // While the suggestions show, the arrow keys move through them, Enter takes one and Escape closes them.
            Owner.TextBox.KeyDown += (s, e) =>
            {
                if (!DropDownList.IsPopupOpen) return;
                var view = DropDownList.ListElement.DataLayer.DataView;
                var i = view.IndexOf(DropDownList.SelectedItem);
                if (e.KeyCode == Keys.Down && i < view.Count - 1) DropDownList.SelectedItem = view[i + 1];
                else if (e.KeyCode == Keys.Up && i > 0) DropDownList.SelectedItem = view[i - 1];
                else if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape) DropDownList.ClosePopup(RadPopupCloseReason.Keyboard);
                else return;
                e.Handled = true;
            };
        }
        public RadDropDownListElement Owner { get; }
        public RadDropDownListElement DropDownList { get; }
        public string Filter { get { return filter; } }
        protected virtual StringComparison StringComparison { get { return StringComparison.CurrentCultureIgnoreCase; } }
        protected virtual RadDropDownListElement CreateDropDownElement() { return new RadDropDownListElement(); }
        protected virtual bool DefaultFilter(RadListDataItem item) { return item.Text.IndexOf(filter ?? "", StringComparison) >= 0; }
        public virtual string SetFindString(KeyPressEventArgs e)
        {
            var text = Owner.TextBox.Text ?? "";
            var tb = Owner.TextBox.TextBoxItem;
            if (e.KeyChar == '\b') return tb.SelectionStart > 0 ? text.Remove(tb.SelectionStart - 1, 1) : text;
            if (char.IsControl(e.KeyChar)) return text;
            return text.Substring(0, Math.Min(tb.SelectionStart, text.Length)) + e.KeyChar + text.Substring(Math.Min(text.Length, tb.SelectionStart + tb.SelectionLength));
        }
        public virtual void AutoComplete(KeyPressEventArgs e)
        {
            var find = SetFindString(e);
            ApplyFilterToDropDown(find);
        }
        public virtual void ApplyFilterToDropDown(string filter)
        {
            this.filter = filter ?? "";
            DropDownList.BeginUpdate();
            DropDownList.Items.Clear();
            foreach (var i in Owner.Items) DropDownList.Items.Add(new RadListDataItem(i.Text, i.Value) { DataBoundItem = i.DataBoundItem });
            DropDownList.EndUpdate();
            DropDownList.Filter = DefaultFilter;
            if (DropDownList.tree == null) DropDownList.tree = Owner.ElementTree;
            if (this.filter.Length > 0 && DropDownList.ListElement.DataLayer.DataView.Count > 0) DropDownList.ShowPopup();
            else DropDownList.ClosePopup();
        }
        public virtual void PopupClosed(object sender, RadPopupClosedEventArgs args) { }
        public override void Dispose() { }
    }

    /// <summary>Completes the typed text with the first item that starts with it.</summary>
    public class AutoCompleteAppendHelper : BaseAutoComplete
    {
        public AutoCompleteAppendHelper(RadDropDownListElement owner) { Owner = owner; }
        public RadDropDownListElement Owner { get; }
        public virtual void AutoComplete(KeyPressEventArgs e)
        {
            var text = Owner.Text + e.KeyChar;
            var i = Owner.FindString(text);
            if (i < 0) return;
            Owner.TextBox.Text = Owner.Items[i].Text;
            Owner.TextBox.TextBoxItem.Select(text.Length, Owner.TextBox.Text.Length - text.Length);
            e.Handled = true;
        }
    }
}
