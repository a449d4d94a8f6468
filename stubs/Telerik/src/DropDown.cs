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
        public PositionChangedEventArgs(int aPosition) { Position = aPosition; }
        public int Position { get; }
    }
    public delegate void PositionChangedEventHandler(object aSender, PositionChangedEventArgs aArgs);
    public class PositionChangingCancelEventArgs : CancelEventArgs
    {
        public PositionChangingCancelEventArgs(int aPosition) { Position = aPosition; }
        public int Position { get; }
    }
    public delegate void PositionChangingEventHandler(object aSender, PositionChangingCancelEventArgs aArgs);
    public class ValueChangedEventArgs : EventArgs
    {
        public ValueChangedEventArgs(int aPosition, object aNewValue, object aOldValue) { Position = aPosition; NewValue = aNewValue; OldValue = aOldValue; }
        public int Position { get; }
        public object NewValue { get; }
        public object OldValue { get; }
    }
    public delegate void ValueChangedEventHandler(object aSender, ValueChangedEventArgs aArgs);
}

namespace Telerik.WinControls.UI
{
    public enum SizingMode { None, RightBottom, UpDown, UpDownAndRightBottom }
    public enum RadPopupCloseReason { Keyboard, Mouse, CloseCalled, AppFocusChange, ParentClosed }
    public enum HorizontalPopupAlignment { LeftToRight, RightToLeft }

    public class RadPopupClosedEventArgs : EventArgs
    {
        public RadPopupClosedEventArgs(RadPopupCloseReason aCloseReason) { CloseReason = aCloseReason; }
        public RadPopupCloseReason CloseReason { get; }
    }
    public delegate void RadPopupClosedEventHandler(object aSender, RadPopupClosedEventArgs aArgs);
    public class RadPopupClosingEventArgs : CancelEventArgs
    {
        public RadPopupClosingEventArgs(RadPopupCloseReason aCloseReason) { CloseReason = aCloseReason; }
        public RadPopupCloseReason CloseReason { get; }
    }
    public delegate void RadPopupClosingEventHandler(object aSender, RadPopupClosingEventArgs aArgs);
    public delegate void RadPopupOpeningEventHandler(object aSender, CancelEventArgs aArgs);
    public delegate void RadPopupOpenedEventHandler(object aSender, EventArgs aArgs);

    /// <summary>One entry of a list: text, value and the data item it was made from.</summary>
    public class RadListDataItem : RadObject
    {
        string mText;
        object mValue;
        bool mSelected;
        public RadListDataItem() { }
        public RadListDataItem(string aText) { this.mText = aText; }
        public RadListDataItem(string aText, object aValue) { this.mText = aText; this.mValue = aValue; }
        public RadListElement Owner { get; internal set; }
        public Control OwnerControl { get { return Owner?.ElementTree?.Control; } }
        public virtual string Text { get { return mText ?? Owner?.GetText(this) ?? ""; } set { mText = value; } }
        public virtual object Value
        {
            get { return mValue ?? Owner?.GetValue(this) ?? (DataBoundItem == null ? mText : null); }
            set { this.mValue = value; }
        }
        public object DataBoundItem { get; set; }
        public bool IsDataBound { get { return DataBoundItem != null; } }
        public object DisplayValue { get { return Text; } }
        public int Index { get { return RowIndex; } }
        public object this[string aMember] { get { return DataBoundItem == null ? null : RadListElement.ReadMember(DataBoundItem, aMember); } }
        public bool Selected { get { return mSelected; } set { if (value) { if (Owner != null) Owner.SelectedItem = this; else mSelected = true; } else mSelected = false; } }
        internal void SetSelected(bool aV) { mSelected = aV; }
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
        readonly RadListElement mOwner;
        public RadListDataItemCollection(RadListElement aOwner) { this.mOwner = aOwner; }
        public RadListDataItem Add(string aText) { var i = new RadListDataItem(aText); Add(i); return i; }
        public void AddRange(IEnumerable<RadListDataItem> aItems) { mOwner.BeginUpdate(); foreach (var i in aItems) Add(i); mOwner.EndUpdate(); }
        public void AddRange(params RadListDataItem[] aItems) { AddRange((IEnumerable<RadListDataItem>)aItems); }
        public void AddRange(IEnumerable<string> aItems) { mOwner.BeginUpdate(); foreach (var i in aItems) Add(i); mOwner.EndUpdate(); }
        public RadListDataItem this[string aText] { get { return this.FirstOrDefault(i => i.Text == aText); } }
        public void Sort() { var wL = this.OrderBy(i => i.Text, StringComparer.CurrentCulture).ToList(); ClearItems(); foreach (var i in wL) Add(i); }
        protected override void InsertItem(int aIndex, RadListDataItem aItem) { base.InsertItem(aIndex, aItem); aItem.Owner = mOwner; mOwner.OnItemsChanged(); }
        protected override void SetItem(int aIndex, RadListDataItem aItem) { base.SetItem(aIndex, aItem); aItem.Owner = mOwner; mOwner.OnItemsChanged(); }
        protected override void RemoveItem(int aIndex) { var wIt = this[aIndex]; base.RemoveItem(aIndex); mOwner.OnItemRemoved(wIt); }
        protected override void ClearItems() { base.ClearItems(); mOwner.OnItemRemoved(null); }
    }

    /// <summary>The items the list shows after its filter and sort order.</summary>
    public class RadListDataView : IEnumerable<RadListDataItem>
    {
        readonly RadListElement mOwner;
        internal RadListDataView(RadListElement aOwner) { this.mOwner = aOwner; }
        public IComparer<RadListDataItem> Comparer { get; set; }
        public Predicate<RadListDataItem> Filter { get { return mOwner.Filter; } set { mOwner.Filter = value; } }
        List<RadListDataItem> Items()
        {
            var wL = mOwner.Items.Where(i => mOwner.Filter == null || mOwner.Filter(i)).ToList();
            if (Comparer != null) wL.Sort(Comparer);
            else if (mOwner.SortStyle == SortStyle.Ascending) wL = wL.OrderBy(i => i.Text, StringComparer.CurrentCultureIgnoreCase).ToList();
            else if (mOwner.SortStyle == SortStyle.Descending) wL = wL.OrderByDescending(i => i.Text, StringComparer.CurrentCultureIgnoreCase).ToList();
            return wL;
        }
        public int Count { get { return Items().Count; } }
        public RadListDataItem this[int aIndex] { get { return Items()[aIndex]; } }
        public int IndexOf(RadListDataItem aItem) { return Items().IndexOf(aItem); }
        public IEnumerator<RadListDataItem> GetEnumerator() { return Items().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        public void Refresh() { }
    }
    public class ListDataLayer
    {
        internal ListDataLayer(RadListElement aOwner) { DataView = new RadListDataView(aOwner); }
        public RadListDataView DataView { get; }
        public object DataSource { get; internal set; }
    }

    /// <summary>The list: its items (made from the data source when one is set), filter, sort order and selection.</summary>
    public class RadListElement : LightVisualElement
    {
        object mDataSource;
        string mDisplayMember = "", valueMember = "";
        int mSelectedIndex = -1;
        int mUpdateLevel;
        Predicate<RadListDataItem> mFilter;
        SortStyle mSortStyle;
        IBindingList mBoundList;
        object mPendingValue;

        public RadListElement()
        {
            Items = new RadListDataItemCollection(this);
            DataLayer = new ListDataLayer(this);
        }
        public RadListDataItemCollection Items { get; }
        public ListDataLayer DataLayer { get; }
        public SelectionMode SelectionMode { get; set; } = SelectionMode.One;
        public int ItemHeight { get; set; } = 18;
        /// <summary>
        /// This value is stored but never read. RadListDataView always sorts ignoring case, whereas
        /// Telerik sorts case-sensitively when this is true.
        /// </summary>
        public bool CaseSensitiveSort { get; set; }
        public bool AutoSizeItems { get; set; }
        public bool ShowItemToolTips { get; set; } = true;
        public RadScrollBarElement VScrollBar { get; } = new RadScrollBarElement();
        public bool SuspendSelectionEvents { get; set; }
        public IList<RadListDataItem> SelectedItems { get { return Items.Where(i => IsSelected(i)).ToList(); } }
        internal PopupEditorElement mPopupOwner;
        public override ComponentThemableElementTree ElementTree { get { return base.ElementTree ?? mPopupOwner?.PopupTree; } }
        bool IsSelected(RadListDataItem i) { return Items.IndexOf(i) == mSelectedIndex || (SelectionMode != SelectionMode.One && i.Selected); }

        public Predicate<RadListDataItem> Filter { get { return mFilter; } set { mFilter = value; OnItemsChanged(); } }
        public SortStyle SortStyle { get { return mSortStyle; } set { mSortStyle = value; OnItemsChanged(); } }

        public object DataSource
        {
            get { return mDataSource; }
            set { mDataSource = value; DataLayer.DataSource = value; Bind(); }
        }
        public string DisplayMember { get { return mDisplayMember; } set { mDisplayMember = value ?? ""; if (mDataSource != null) Bind(); } }
        public string ValueMember { get { return valueMember; } set { valueMember = value ?? ""; if (mDataSource != null) Bind(); } }

        void Bind()
        {
            var wOldValue = SelectedValue;
            BeginUpdate();
            Items.Clear();
            if (mBoundList != null) mBoundList.ListChanged -= BindingList_ListChanged;
            mBoundList = null;
            if (mDataSource != null)
            {
                IList wList = mDataSource as IList ?? ListBindingHelper.GetList(mDataSource) as IList;
                if (wList == null && mDataSource is IListSource wLs) wList = wLs.GetList();
                if (wList == null && mDataSource is IEnumerable wEn) wList = wEn.Cast<object>().ToList();
                if (wList != null)
                {
                    foreach (var wO in wList)
                    {
                        var wItem = CreateItem(wO);
                        var wArgs = new ListItemDataBindingEventArgs(wItem, wO);
                        ItemDataBinding?.Invoke(this, wArgs);
                        wItem = wArgs.NewItem ?? wItem;
                        wItem.DataBoundItem = wO;
                        Items.Add(wItem);
                        ItemDataBound?.Invoke(this, new ListItemDataBoundEventArgs(wItem));
                    }
                    mBoundList = wList as IBindingList;
                    if (mBoundList != null) mBoundList.ListChanged += BindingList_ListChanged;
                }
            }
            mSelectedIndex = -1;
            EndUpdate();
            var wWanted = wOldValue ?? mPendingValue;
            if (wWanted != null) SelectedValue = wWanted;
            else if (Items.Count > 0 && mDataSource != null) SetSelectedIndex(0);
        }
        void BindingList_ListChanged(object aSender, ListChangedEventArgs aArgs)
        {
            if (aArgs.ListChangedType == ListChangedType.ItemChanged || mUpdateLevel > 0) return;
            var wV = SelectedValue;
            Bind();
            if (wV != null) SelectedValue = wV;
        }
        protected virtual RadListDataItem CreateItem(object aDataItem) { return new RadListDataItem(); }

        internal static object ReadMember(object aO, string aMember)
        {
            if (aO == null) return null;
            if (string.IsNullOrEmpty(aMember)) return aO;
            var wPd = TypeDescriptor.GetProperties(aO).Find(aMember, true);
            return wPd == null ? null : wPd.GetValue(aO);
        }
        internal string GetText(RadListDataItem aItem)
        {
            if (aItem.DataBoundItem == null) return null;
            var wV = ReadMember(aItem.DataBoundItem, mDisplayMember);
            return wV == null || wV is DBNull ? "" : wV.ToString();
        }
        internal object GetValue(RadListDataItem aItem)
        {
            if (aItem.DataBoundItem == null) return null;
            return ReadMember(aItem.DataBoundItem, string.IsNullOrEmpty(valueMember) ? mDisplayMember : valueMember);
        }

        public int SelectedIndex
        {
            get { return mSelectedIndex; }
            set { SetSelectedIndex(value); }
        }
        public RadListDataItem SelectedItem
        {
            get { return mSelectedIndex >= 0 && mSelectedIndex < Items.Count ? Items[mSelectedIndex] : null; }
            set { SetSelectedIndex(value == null ? -1 : Items.IndexOf(value)); }
        }
        public object SelectedValue
        {
            get { return SelectedItem?.Value; }
            set
            {
                mPendingValue = null;
                if (value == null || value is DBNull) { SetSelectedIndex(-1); return; }
                for (int i = 0; i < Items.Count; i++)
                    if (Equals(Items[i].Value, value) || (Items[i].Value != null && Items[i].Value.ToString() == value.ToString())) { SetSelectedIndex(i); return; }
                // A value not in the list yet is kept and selected once the items are bound.
                mPendingValue = value;
                SetSelectedIndex(-1);
            }
        }
        internal bool SetSelectedIndex(int aIndex)
        {
            if (aIndex < -1 || aIndex >= Items.Count) aIndex = -1;
            if (aIndex == mSelectedIndex) return true;
            if (!SuspendSelectionEvents)
            {
                var wArgs = new PositionChangingCancelEventArgs(aIndex);
                SelectedIndexChanging?.Invoke(this, wArgs);
                if (wArgs.Cancel) return false;
            }
            var wOldValue = SelectedValue;
            if (SelectedItem != null) SelectedItem.SetSelected(false);
            mSelectedIndex = aIndex;
            if (SelectedItem != null) SelectedItem.SetSelected(true);
            if (!SuspendSelectionEvents)
            {
                SelectedIndexChanged?.Invoke(this, new PositionChangedEventArgs(aIndex));
                if (!Equals(wOldValue, SelectedValue)) SelectedValueChanged?.Invoke(this, new ValueChangedEventArgs(aIndex, SelectedValue, wOldValue));
            }
            return true;
        }
        internal void OnItemsChanged() { if (mUpdateLevel == 0) ItemsChanged?.Invoke(this, EventArgs.Empty); }
        internal void OnItemRemoved(RadListDataItem aItem)
        {
            if (mSelectedIndex >= Items.Count || aItem == null) { mSelectedIndex = -1; }
            OnItemsChanged();
        }
        public void BeginUpdate() { mUpdateLevel++; }
        public void EndUpdate() { if (mUpdateLevel > 0) mUpdateLevel--; OnItemsChanged(); }
        public void ClearSelection() { SetSelectedIndex(-1); }
        /// <summary>
        /// Does nothing in this stub, unlike Telerik, which scrolls the list so that the item comes
        /// into view.
        /// </summary>
        public void ScrollToItem(RadListDataItem aItem) { }
        public void SelectAll() { foreach (var i in Items) i.SetSelected(true); }
        public virtual int FindStringExact(string aS) { return FindStringExact(aS, 0); }
        public virtual int FindStringExact(string aS, int aStartIndex)
        {
            for (int i = Math.Max(0, aStartIndex); i < Items.Count; i++) if (string.Equals(Items[i].Text, aS, StringComparison.CurrentCultureIgnoreCase)) return i;
            return -1;
        }
        public int FindString(string aS) { return FindString(aS, 0); }
        public int FindString(string aS, int aStartIndex)
        {
            if (string.IsNullOrEmpty(aS)) return -1;
            for (int i = Math.Max(0, aStartIndex); i < Items.Count; i++) if (Items[i].Text.StartsWith(aS, StringComparison.CurrentCultureIgnoreCase)) return i;
            return -1;
        }
        public void Refresh() { OnItemsChanged(); }

        internal event EventHandler ItemsChanged;
        public event PositionChangingEventHandler SelectedIndexChanging;
        public event PositionChangedEventHandler SelectedIndexChanged;
        public event ValueChangedEventHandler SelectedValueChanged;
        public event ListItemDataBindingEventHandler ItemDataBinding;
        public event ListItemDataBoundEventHandler ItemDataBound;
        /// <summary>
        /// Never raised in this stub, because items are shown in a Windows Forms list box. Telerik
        /// raises it as each visual item is formatted.
        /// </summary>
        public event VisualListItemFormattingEventHandler VisualItemFormatting;
    }

    public class ListItemDataBindingEventArgs : EventArgs
    {
        public ListItemDataBindingEventArgs(RadListDataItem aItem, object aDataItem) { NewItem = aItem; DataBoundItem = aDataItem; }
        public RadListDataItem NewItem { get; set; }
        public object DataBoundItem { get; }
    }
    public delegate void ListItemDataBindingEventHandler(object aSender, ListItemDataBindingEventArgs aArgs);
    public class ListItemDataBoundEventArgs : EventArgs
    {
        public ListItemDataBoundEventArgs(RadListDataItem aItem) { NewItem = aItem; }
        public RadListDataItem NewItem { get; }
    }
    public delegate void ListItemDataBoundEventHandler(object aSender, ListItemDataBoundEventArgs aArgs);

    /// <summary>How one list item is painted.</summary>
    public class RadListVisualItem : LightVisualElement
    {
        public bool DisableHTMLRendering { get; set; } = true;
        public RadListDataItem Data { get; internal set; }
        public bool Selected { get { return Data != null && Data.Selected; } }
    }
    public class VisualItemFormattingEventArgs : EventArgs
    {
        public VisualItemFormattingEventArgs(RadListVisualItem aItem) { VisualItem = aItem; }
        public RadListVisualItem VisualItem { get; }
    }
    public delegate void VisualListItemFormattingEventHandler(object aSender, VisualItemFormattingEventArgs aArgs);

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
        public virtual void ClosePopup(RadPopupCloseReason aReason) { }
        public virtual bool IsPopupOpen { get { return false; } }
    }

    /// <summary>The element of a drop-down: its list element, editable text and pop-up.</summary>
    public class PopupEditorElement : PopupEditorBaseElement
    {
        RadPopupControlBase mPopup;
        public PopupEditorElement()
        {
            ListElement = new RadListElement { mPopupOwner = this };
            ListElement.SelectedIndexChanged += (s, e) => OnListSelectedIndexChanged(e);
            ListElement.SelectedIndexChanging += (s, e) => SelectedIndexChanging?.Invoke(this, e);
            ListElement.SelectedValueChanged += (s, e) => SelectedValueChanged?.Invoke(this, e);
            ListElement.VisualItemFormatting += (s, e) => VisualItemFormatting?.Invoke(this, e);
            ListElement.ItemDataBound += (s, e) => ItemDataBound?.Invoke(this, e);
            ListElement.ItemDataBinding += (s, e) => ItemDataBinding?.Invoke(this, e);
        }
        public RadListElement ListElement { get; }
        public RadPopupControlBase Popup { get { return mPopup ?? (mPopup = CreatePopupForm()); } }
        internal ComponentThemableElementTree PopupTree { get { return Popup.ElementTree; } }
        protected virtual RadPopupControlBase CreatePopupForm() { return new DropDownPopupForm(this as RadDropDownListElement); }
        protected virtual void OnListSelectedIndexChanged(PositionChangedEventArgs aArgs) { SelectedIndexChanged?.Invoke(this, aArgs); }
        public override bool IsPopupOpen { get { return mPopup != null && mPopup.Visible; } }
        public override void ShowPopup()
        {
            var wArgs = new CancelEventArgs();
            PopupOpening?.Invoke(this, wArgs);
            if (wArgs.Cancel) return;
            var wC = ElementTree?.Control;
            var wP = Popup as DropDownPopupForm;
            if (wP == null) { Popup.Show(); PopupOpened?.Invoke(this, EventArgs.Empty); return; }
            wP.Fill();
            if (wC != null)
            {
                var wLoc = wC.PointToScreen(new Point(0, wC.Height));
                wP.Location = wLoc;
                wP.Width = Math.Max(wC.Width, DropDownMinSize.Width);
                wP.Show(wC.FindForm());
            }
            else wP.Show();
            PopupOpened?.Invoke(this, EventArgs.Empty);
        }
        public override void ClosePopup(RadPopupCloseReason aReason)
        {
            if (mPopup == null || !mPopup.Visible) return;
            var wArgs = new RadPopupClosingEventArgs(aReason);
            PopupClosing?.Invoke(this, wArgs);
            if (wArgs.Cancel) return;
            mPopup.Hide();
            OnPopupClosed(new RadPopupClosedEventArgs(aReason));
        }
        protected virtual void OnPopupClosed(RadPopupClosedEventArgs aArgs) { PopupClosed?.Invoke(this, aArgs); }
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
        public RadDropDownListEditableAreaElement(RadDropDownListElement aOwner) { Owner = aOwner; }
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
        RadDropDownStyle mStyle = RadDropDownStyle.DropDown;
        System.Windows.Forms.AutoCompleteMode mAutoCompleteMode;
        bool mSettingText;
        public RadDropDownListElement()
        {
            TextBox = new RadDropDownTextBoxElement();
            ArrowButton = new RadDropDownListArrowButtonElement();
            EditableElement = new RadDropDownListEditableAreaElement(this);
            var wLayout = new StackLayoutElement();
            wLayout.Children.Add(EditableElement);
            wLayout.Children.Add(ArrowButton);
            Children.Add(new BorderPrimitive());
            Children.Add(new FillPrimitive());
            Children.Add(wLayout);
            EditableElement.Children.Add(TextBox);
            TextBox.TextChanged += (s, e) => { if (!mSettingText) { OnTextChanged(e); } };
            TextBox.KeyDown += (s, e) => OnKeyDown(e);
            TextBox.KeyUp += (s, e) => OnKeyUp(e);
            // Only the suggest helper is called here, so an AutoCompleteAppendHelper made for
            // Append or SuggestAppend never completes text in this stub, unlike Telerik.
            TextBox.KeyPress += (s, e) => { OnKeyPress(e); if (AutoCompleteSuggest != null && !e.Handled) AutoCompleteSuggest.AutoComplete(e); };
        }
        protected override void OnListSelectedIndexChanged(PositionChangedEventArgs aArgs)
        {
            mSettingText = true;
            try { TextBox.Text = ListElement.SelectedItem?.Text ?? (mStyle == RadDropDownStyle.DropDownList ? "" : TextBox.Text); }
            finally { mSettingText = false; }
            base.OnListSelectedIndexChanged(aArgs);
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
        /// <summary>
        /// This value is stored but never read. The pop-up height comes from DropDownHeight and the
        /// item count, while in Telerik this caps how many items the pop-up shows.
        /// </summary>
        public int MaxDropDownItems { get; set; }
        public override string Text
        {
            get { return TextBox.Text; }
            set
            {
                var i = FindStringExact(value ?? "");
                if (mStyle == RadDropDownStyle.DropDownList || i >= 0) SelectedIndex = i;
                if (mStyle == RadDropDownStyle.DropDown) TextBox.Text = value ?? "";
            }
        }
        public RadDropDownStyle DropDownStyle
        {
            get { return mStyle; }
            set { mStyle = value; TextBox.ReadOnly = value == RadDropDownStyle.DropDownList; }
        }
        public System.Windows.Forms.AutoCompleteMode AutoCompleteMode
        {
            get { return mAutoCompleteMode; }
            set
            {
                mAutoCompleteMode = value;
                if ((value == System.Windows.Forms.AutoCompleteMode.Suggest || value == System.Windows.Forms.AutoCompleteMode.SuggestAppend) && AutoCompleteSuggest == null)
                    AutoCompleteSuggest = new AutoCompleteSuggestHelper(this);
                if ((value == System.Windows.Forms.AutoCompleteMode.Append || value == System.Windows.Forms.AutoCompleteMode.SuggestAppend) && AutoCompleteAppend == null)
                    AutoCompleteAppend = new AutoCompleteAppendHelper(this);
            }
        }
        private List<BaseAutoComplete> autoCompleteHelpers = new List<BaseAutoComplete>(); // named as UILib reads it by reflection
        AutoCompleteSuggestHelper mSuggest;
        AutoCompleteAppendHelper mAppend;
        public AutoCompleteSuggestHelper AutoCompleteSuggest { get { return mSuggest; } set { if (mSuggest != null) autoCompleteHelpers.Remove(mSuggest); mSuggest = value; if (value != null) autoCompleteHelpers.Add(value); } }
        public AutoCompleteAppendHelper AutoCompleteAppend { get { return mAppend; } set { if (mAppend != null) autoCompleteHelpers.Remove(mAppend); mAppend = value; if (value != null) autoCompleteHelpers.Add(value); } }
        /// <summary>
        /// These three values are stored but never read. Suggestions are always built from Items,
        /// whereas in Telerik this source supplies them.
        /// </summary>
        public object AutoCompleteDataSource { get; set; }
        public string AutoCompleteDisplayMember { get; set; }
        public string AutoCompleteValueMember { get; set; }
        public virtual int FindStringExact(string aS) { return ListElement.FindStringExact(aS); }
        public virtual int FindStringExact(string aS, int aStartIndex) { return ListElement.FindStringExact(aS, aStartIndex); }
        public int FindString(string aS) { return ListElement.FindString(aS); }
        public int FindString(string aS, int aStartIndex) { return ListElement.FindString(aS, aStartIndex); }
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
        readonly Button mArrow = new Button { Dock = DockStyle.Right, Width = 18, TabStop = false, FlatStyle = FlatStyle.Flat };
        public RadDropDownList()
        {
            mArrow.Paint += (s, e) =>
            {
                int wCx = mArrow.Width / 2, cy = mArrow.Height / 2;
                e.Graphics.FillPolygon(mArrow.Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText, new[] { new Point(wCx - 4, cy - 2), new Point(wCx + 4, cy - 2), new Point(wCx, cy + 2) });
            };
            DropDownListElement = CreateDropDownListElement();
            RootElement.Children.Add(DropDownListElement);
            var wBox = (TextBox)DropDownListElement.TextBox.TextBoxItem.HostedControl;
            wBox.BorderStyle = BorderStyle.FixedSingle;
            Host(wBox);
            Controls.Add(mArrow);
            Size = new Size(125, 20);
            mArrow.Click += (s, e) => { if (DropDownListElement.IsPopupOpen) DropDownListElement.ClosePopup(); else DropDownListElement.ShowPopup(); };
            wBox.KeyDown += (s, e) =>
            {
                if (e.Handled) { }
                else if (e.KeyCode == Keys.Down && !e.Alt) { if (SelectedIndex < Items.Count - 1) SelectedIndex++; e.Handled = true; }
                else if (e.KeyCode == Keys.Up && !e.Alt) { if (SelectedIndex > 0) SelectedIndex--; e.Handled = true; }
                else if (e.KeyCode == Keys.Down && e.Alt) DropDownListElement.ShowPopup();
                OnKeyDown(e);
            };
            wBox.KeyUp += (s, e) => OnKeyUp(e);
            wBox.KeyPress += (s, e) => OnKeyPress(e);
            wBox.GotFocus += (s, e) => OnGotFocus(e);
            wBox.LostFocus += (s, e) => OnLostFocus(e);
            wBox.Enter += (s, e) => OnEnter(e);
            wBox.Leave += (s, e) => { CommitText(); OnLeave(e); };
            wBox.Validating += (s, e) => OnValidating(e);
            wBox.MouseDown += (s, e) => { if (DropDownStyle == RadDropDownStyle.DropDownList) DropDownListElement.ShowPopup(); OnMouseDown(e); };
            wBox.TextChanged += (s, e) => OnTextChanged(e);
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
        public bool ReadOnly { get { return DropDownListElement.ReadOnly; } set { DropDownListElement.ReadOnly = value; DropDownListElement.TextBox.ReadOnly = value; mArrow.Enabled = !value; } }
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
        public virtual int FindStringExact(string aS) { return DropDownListElement.FindStringExact(aS); }
        public virtual int FindStringExact(string aS, int aStartIndex) { return DropDownListElement.FindStringExact(aS, aStartIndex); }
        public int FindString(string aS) { return DropDownListElement.FindString(aS); }
        public void ShowDropDown() { DropDownListElement.ShowPopup(); }
        public void SelectAll() { DropDownListElement.SelectAllText(); }
        public void SelectText(int aStart, int aLength) { DropDownListElement.TextBox.TextBoxItem.Select(aStart, aLength); }
        public void BeginUpdate() { DropDownListElement.BeginUpdate(); }
        public void EndUpdate() { DropDownListElement.EndUpdate(); }
        public new bool Focus() { return DropDownListElement.TextBox.TextBoxItem.Focus(); }

        /// <summary>Raises SelectedIndexChanging; true cancels the change.</summary>
        protected virtual bool OnSelectedIndexChanging(object aSender, int aNewIndex) { var wArgs = new PositionChangingCancelEventArgs(aNewIndex); SelectedIndexChanging?.Invoke(this, wArgs); return wArgs.Cancel; }
        protected virtual void OnSelectedIndexChanged(object aSender, int aNewIndex) { SelectedIndexChanged?.Invoke(this, new PositionChangedEventArgs(aNewIndex)); }
        protected virtual void OnSelectedValueChanged(object aSender, int aNewIndex, object aOldValue, object aNewValue) { SelectedValueChanged?.Invoke(this, new ValueChangedEventArgs(aNewIndex, aNewValue, aOldValue)); }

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
        readonly ListBox mBox = new ListBox { IntegralHeight = false };
        bool mSyncing;
        public RadListControl()
        {
            ListElement = new RadListElement();
            RootElement.Children.Add(ListElement);
            Host(mBox);
            ListElement.ItemsChanged += (s, e) => Fill();
            ListElement.SelectedIndexChanged += (s, e) => { Sync(); SelectedIndexChanged?.Invoke(this, e); };
            ListElement.SelectedIndexChanging += (s, e) => SelectedIndexChanging?.Invoke(this, e);
            ListElement.SelectedValueChanged += (s, e) => SelectedValueChanged?.Invoke(this, EventArgs.Empty);
            ListElement.VisualItemFormatting += (s, e) => VisualItemFormatting?.Invoke(this, e);
            ListElement.ItemDataBound += (s, e) => ItemDataBound?.Invoke(this, e);
            mBox.SelectedIndexChanged += (s, e) => { if (mSyncing) return; var wIt = mBox.SelectedItem as RadListDataItem; ListElement.SelectedItem = wIt; };
            mBox.DoubleClick += (s, e) => OnDoubleClick(e);
            mBox.Click += (s, e) => OnClick(e);
            mBox.MouseDown += (s, e) => OnMouseDown(e);
            mBox.MouseUp += (s, e) => OnMouseUp(e);
            mBox.KeyDown += (s, e) => OnKeyDown(e);
        }
        void Fill()
        {
            mSyncing = true;
            try { mBox.BeginUpdate(); mBox.Items.Clear(); foreach (var i in ListElement.DataLayer.DataView) mBox.Items.Add(i); mBox.EndUpdate(); Sync(); }
            finally { mSyncing = false; }
        }
        void Sync() { var wWas = mSyncing; mSyncing = true; try { mBox.SelectedItem = ListElement.SelectedItem; } finally { mSyncing = wWas; } }
        public RadListElement ListElement { get; }
        public RadListDataItemCollection Items { get { return ListElement.Items; } }
        public object DataSource { get { return ListElement.DataSource; } set { ListElement.DataSource = value; } }
        public string DisplayMember { get { return ListElement.DisplayMember; } set { ListElement.DisplayMember = value; } }
        public string ValueMember { get { return ListElement.ValueMember; } set { ListElement.ValueMember = value; } }
        public int SelectedIndex { get { return ListElement.SelectedIndex; } set { ListElement.SelectedIndex = value; } }
        public RadListDataItem SelectedItem { get { return ListElement.SelectedItem; } set { ListElement.SelectedItem = value; } }
        public object SelectedValue { get { return ListElement.SelectedValue; } set { ListElement.SelectedValue = value; } }
        public IList<RadListDataItem> SelectedItems { get { return ListElement.SelectedItems; } }
        public SelectionMode SelectionMode { get { return mBox.SelectionMode; } set { mBox.SelectionMode = value; ListElement.SelectionMode = value; } }
        public SortStyle SortStyle { get { return ListElement.SortStyle; } set { ListElement.SortStyle = value; } }
        public Predicate<RadListDataItem> Filter { get { return ListElement.Filter; } set { ListElement.Filter = value; } }
        public int ItemHeight { get { return ListElement.ItemHeight; } set { ListElement.ItemHeight = value; mBox.ItemHeight = Math.Max(1, Math.Min(255, value)); } }
        /// <summary>
        /// This value is kept apart from ListElement.CaseSensitiveSort and is never read, so it has
        /// no effect on sorting in this stub.
        /// </summary>
        public bool CaseSensitiveSort { get; set; }
        public int FindStringExact(string aS) { return ListElement.FindStringExact(aS); }
        public int FindString(string aS) { return ListElement.FindString(aS); }
        public void BeginUpdate() { ListElement.BeginUpdate(); }
        public void EndUpdate() { ListElement.EndUpdate(); }
        public void ScrollToItem(RadListDataItem aItem) { mBox.TopIndex = Math.Max(0, mBox.Items.IndexOf(aItem)); }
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
        public virtual void ShowPopup(Rectangle aAlignmentRectangle) { Location = new Point(aAlignmentRectangle.Left, aAlignmentRectangle.Bottom); Show(); PopupManager.Default.LastActivatedPopup = this; }
        public virtual void ClosePopup(RadPopupCloseReason aReason) { Hide(); }
        public virtual void ClosePopup(PopupCloseInfo aInfo) { ClosePopup(aInfo.CloseReason); }
        public SizingMode SizingMode { get; set; }
        public PopupBehavior Behavior { get; } = new PopupBehavior();
        public List<object> CommandBindings { get; } = new List<object>();
        /// <summary>
        /// The form never raises PopupOpening or PopupClosing. It raises PopupClosed with
        /// CloseCalled whatever the reason, whereas Telerik raises all four events and passes the
        /// actual close reason.
        /// </summary>
        public event RadPopupOpeningEventHandler PopupOpening;
        public event RadPopupOpenedEventHandler PopupOpened;
        public event RadPopupClosingEventHandler PopupClosing;
        public event RadPopupClosedEventHandler PopupClosed;
        protected override void OnVisibleChanged(EventArgs aArgs)
        {
            base.OnVisibleChanged(aArgs);
            if (Visible) { PopupManager.Default.LastActivatedPopup = this; PopupOpened?.Invoke(this, EventArgs.Empty); }
            else PopupClosed?.Invoke(this, new RadPopupClosedEventArgs(RadPopupCloseReason.CloseCalled));
        }
    }
    public class PopupBehavior : IDisposable { public void Dispose() { } }
    public class PopupCloseInfo { public PopupCloseInfo(RadPopupCloseReason aReason, object aContext) { CloseReason = aReason; Context = aContext; } public RadPopupCloseReason CloseReason { get; } public object Context { get; } public bool Closed { get; set; } }
    public class RadEditorPopupControlBase : RadPopupControlBase { }
    public class RadSizablePopupControl : RadEditorPopupControlBase { }

    /// <summary>The pop-up of a drop-down list: a list box of the visible items; a click selects and closes.</summary>
    public class DropDownPopupForm : RadSizablePopupControl
    {
        readonly ListBox mBox = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        public DropDownPopupForm(RadDropDownListElement aOwner)
        {
            OwnerDropDownListElement = aOwner;
            OwnerElement = aOwner;
            Controls.Add(mBox);
            Height = 120;
            mBox.Click += (s, e) => Pick();
            mBox.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Pick(); else if (e.KeyCode == Keys.Escape) aOwner?.ClosePopup(RadPopupCloseReason.Keyboard); };
            Deactivate += (s, e) => aOwner?.ClosePopup(RadPopupCloseReason.AppFocusChange);
            if (aOwner != null) aOwner.SelectedIndexChanged += (s, e) => { if (Visible) mBox.SelectedItem = aOwner.SelectedItem; };
        }
        /// <summary>Set for suggestion lists, which must leave the focus in the text the user types.</summary>
        internal bool NoActivate;
        protected override bool ShowWithoutActivation { get { return NoActivate; } }
        void Pick()
        {
            if (mBox.SelectedItem is RadListDataItem wIt && OwnerDropDownListElement != null)
            {
                OwnerDropDownListElement.SelectedItem = wIt;
                OwnerDropDownListElement.ClosePopup(RadPopupCloseReason.Mouse);
            }
        }
        internal void Fill()
        {
            mBox.Items.Clear();
            if (OwnerDropDownListElement == null) return;
            foreach (var i in OwnerDropDownListElement.ListElement.DataLayer.DataView) mBox.Items.Add(i);
            mBox.SelectedItem = OwnerDropDownListElement.SelectedItem;
            Height = Math.Min(OwnerDropDownListElement.DropDownHeight + 14, Math.Max(20, mBox.Items.Count * mBox.ItemHeight + 6));
        }
        public RadDropDownListElement OwnerDropDownListElement { get; }
        public RadListElement ListElement { get { return OwnerDropDownListElement?.ListElement; } }
        public override void ClosePopup(RadPopupCloseReason aReason) { if (OwnerDropDownListElement != null) OwnerDropDownListElement.ClosePopup(aReason); else Hide(); }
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
        private string filter = ""; // named as UILib reads it by reflection
        public AutoCompleteSuggestHelper(RadDropDownListElement aOwner)
        {
            Owner = aOwner;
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
            if (DropDownList.Popup is DropDownPopupForm wForm) wForm.NoActivate = true;
            // While the suggestions show, the arrow keys move through them, Enter takes one and Escape closes them.
            Owner.TextBox.KeyDown += (s, e) =>
            {
                if (!DropDownList.IsPopupOpen) return;
                var wView = DropDownList.ListElement.DataLayer.DataView;
                var i = wView.IndexOf(DropDownList.SelectedItem);
                if (e.KeyCode == Keys.Down && i < wView.Count - 1) DropDownList.SelectedItem = wView[i + 1];
                else if (e.KeyCode == Keys.Up && i > 0) DropDownList.SelectedItem = wView[i - 1];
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
        protected virtual bool DefaultFilter(RadListDataItem aItem) { return aItem.Text.IndexOf(filter ?? "", StringComparison) >= 0; }
        public virtual string SetFindString(KeyPressEventArgs aArgs)
        {
            var wText = Owner.TextBox.Text ?? "";
            var wTb = Owner.TextBox.TextBoxItem;
            if (aArgs.KeyChar == '\b') return wTb.SelectionStart > 0 ? wText.Remove(wTb.SelectionStart - 1, 1) : wText;
            if (char.IsControl(aArgs.KeyChar)) return wText;
            return wText.Substring(0, Math.Min(wTb.SelectionStart, wText.Length)) + aArgs.KeyChar + wText.Substring(Math.Min(wText.Length, wTb.SelectionStart + wTb.SelectionLength));
        }
        public virtual void AutoComplete(KeyPressEventArgs aArgs)
        {
            var wFind = SetFindString(aArgs);
            ApplyFilterToDropDown(wFind);
        }
        public virtual void ApplyFilterToDropDown(string aFilter)
        {
            this.filter = aFilter ?? "";
            DropDownList.BeginUpdate();
            DropDownList.Items.Clear();
            foreach (var i in Owner.Items) DropDownList.Items.Add(new RadListDataItem(i.Text, i.Value) { DataBoundItem = i.DataBoundItem });
            DropDownList.EndUpdate();
            DropDownList.Filter = DefaultFilter;
            if (DropDownList.mTree == null) DropDownList.mTree = Owner.ElementTree;
            if (this.filter.Length > 0 && DropDownList.ListElement.DataLayer.DataView.Count > 0) DropDownList.ShowPopup();
            else DropDownList.ClosePopup();
        }
        public virtual void PopupClosed(object aSender, RadPopupClosedEventArgs aArgs) { }
        public override void Dispose() { }
    }

    /// <summary>Completes the typed text with the first item that starts with it.</summary>
    public class AutoCompleteAppendHelper : BaseAutoComplete
    {
        public AutoCompleteAppendHelper(RadDropDownListElement aOwner) { Owner = aOwner; }
        public RadDropDownListElement Owner { get; }
        public virtual void AutoComplete(KeyPressEventArgs aArgs)
        {
            var wText = Owner.Text + aArgs.KeyChar;
            var i = Owner.FindString(wText);
            if (i < 0) return;
            Owner.TextBox.Text = Owner.Items[i].Text;
            Owner.TextBox.TextBoxItem.Select(wText.Length, Owner.TextBox.Text.Length - wText.Length);
            aArgs.Handled = true;
        }
    }
}
