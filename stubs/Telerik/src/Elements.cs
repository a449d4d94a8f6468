// Stands in for Telerik UI for WinForms: primitives, layout panels, button and menu elements, menus and
// the other controls the callers name (page view, split container, status strip, dock, scheduler,
// property grid, rich text editor, list view, command bar, desktop alert).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;

namespace Telerik.WinControls.Primitives
{
    public enum TextResizeMode { None }
    public class BasePrimitive : VisualElement { }
    public class BorderPrimitive : BasePrimitive
    {
        protected override Color DefaultFore { get { return SystemColors.ControlDark; } }
        public float Width { get; set; } = 1;
        public GradientStyles GradientStyle { get; set; }
    }
    public class FillPrimitive : BasePrimitive
    {
        public GradientStyles GradientStyle { get; set; }
    }
    public class TextPrimitive : BasePrimitive
    {
        public string Text { get; set; }
        public ContentAlignment TextAlignment { get; set; }
    }
    public enum ImageScaling { None }
    public class ArrowPrimitive : BasePrimitive { }
}

namespace Telerik.WinControls.Layouts
{
    public enum Dock { Left, Top, Right, Bottom, Fill }
    public class LayoutPanel : RadElement { }
    /// <summary>Lays out its children along its edges; the edge of each child is kept with it.</summary>
    public class DockLayoutPanel : LayoutPanel
    {
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<RadElement, object> mDocks = new System.Runtime.CompilerServices.ConditionalWeakTable<RadElement, object>();
        public static void SetDock(RadElement aElement, Dock aDock) { mDocks.Remove(aElement); mDocks.Add(aElement, aDock); }
        public static Dock GetDock(RadElement aElement) { return mDocks.TryGetValue(aElement, out var wD) ? (Dock)wD : Dock.Left; }
    }
}

namespace Telerik.WinControls.Elements
{
    public class ElementWithCaptionLayoutPanel : Telerik.WinControls.RadElement { }
}

namespace Telerik.WinControls.UI
{
    public class StackLayoutElement : LightVisualElement
    {
        public Orientation Orientation { get; set; }
    }

    /// <summary>A clickable element with text and image.</summary>
    public class RadButtonItem : LightVisualElement
    {
        public Telerik.WinControls.Primitives.BorderPrimitive BorderElement { get; } = new Telerik.WinControls.Primitives.BorderPrimitive();
        public Telerik.WinControls.Primitives.FillPrimitive ButtonFillElement { get; } = new Telerik.WinControls.Primitives.FillPrimitive();
        public Telerik.WinControls.Primitives.TextPrimitive TextElement { get; } = new Telerik.WinControls.Primitives.TextPrimitive();
        public bool ShowBorder { get; set; } = true;
        public DialogResult DialogResult { get; set; }
    }
    public class RadButtonElement : RadButtonItem
    {
        public RadButtonElement() { }
        public RadButtonElement(string aText) { Text = aText; }
        public RadButtonElement(string aText, Image aImage) { Text = aText; Image = aImage; }
    }

    /// <summary>A menu entry: text, image, check state, sub-items and a click.</summary>
    public class RadMenuItemBase : RadButtonItem
    {
        public RadItemOwnerCollection Items { get; } = new RadItemOwnerCollection();
        public RadMenuItemBase HierarchyParent { get; internal set; }
        public RadMenuItemBase ParentItem { get { return HierarchyParent; } }
        public RadMenuItemBase() { Items.ItemsChanged += (s, e) => { foreach (var i in Items) if (i is RadMenuItemBase wM) wM.HierarchyParent = this; }; }
        public RadDropDownMenu DropDown { get; } = new RadDropDownMenu();
        public void PerformClick() { OnClick(EventArgs.Empty); }
    }
    public class RadMenuItem : RadMenuItemBase
    {
        public RadMenuItem() { }
        public RadMenuItem(string aText) { Text = aText; }
        public RadMenuItem(string aText, object aTag) { Text = aText; Tag = aTag; }
        public RadMenuItem(string aText, Image aImage) { Text = aText; Image = aImage; }
        public bool IsChecked { get { return ToggleState == ToggleState.On; } set { ToggleState = value ? ToggleState.On : ToggleState.Off; } }
        public bool CheckOnClick { get; set; }
        public ToggleState ToggleState { get; set; }
        public Image Icon { get { return Image; } set { Image = value; } }
        public event StateChangedEventHandler ToggleStateChanged;
        /// <summary>
        /// This event is never raised in this stub. In Telerik, it is raised before the item's
        /// submenu opens.
        /// </summary>
        public event CancelEventHandler DropDownOpening;
        protected override void OnClick(EventArgs aArgs)
        {
            if (CheckOnClick) { IsChecked = !IsChecked; ToggleStateChanged?.Invoke(this, new StateChangedEventArgs(ToggleState)); }
            base.OnClick(aArgs);
        }
    }
    public class RadMenuSeparatorItem : RadMenuItemBase { }

    static class MenuBuilder
    {
        /// <summary>Turns menu items into Windows Forms menu items whose clicks click the element.</summary>
        internal static ToolStripItem[] Build(IEnumerable<RadItem> aItems)
        {
            var wList = new List<ToolStripItem>();
            foreach (var wIt in aItems)
            {
                if (wIt.Visibility != ElementVisibility.Visible) continue;
                if (wIt is RadMenuSeparatorItem) { wList.Add(new ToolStripSeparator()); continue; }
                var wMi = new ToolStripMenuItem(wIt.Text, wIt.Image) { Enabled = wIt.Enabled, ToolTipText = wIt.ToolTipText };
                if (wIt is RadMenuItem wRm) wMi.Checked = wRm.IsChecked;
                if (wIt is RadMenuItemBase wMb && wMb.Items.Count > 0) wMi.DropDownItems.AddRange(Build(wMb.Items));
                var wItem = wIt;
                wMi.Click += (s, e) => wItem.PerformClick();
                wList.Add(wMi);
            }
            return wList.ToArray();
        }
    }

    /// <summary>A pop-up menu shown as a Windows Forms context menu strip.</summary>
    public class RadDropDownMenu : RadPopupControlBase
    {
        public bool AnimationEnabled { get; set; }
        public RadDropDownMenu() { }
        public RadDropDownMenu(RadElement aOwner) { OwnerElement = aOwner; }
        public RadItemOwnerCollection Items { get; } = new RadItemOwnerCollection();
        public void Show(Control aControl, Point aLocation) { BuildStrip().Show(aControl, aLocation); }
        public void Show(Point aScreenLocation) { BuildStrip().Show(aScreenLocation); }
        public void Show(int aX, int aY) { Show(new Point(aX, aY)); }
        public void Show(RadItem aItem, int aX, int aY) { var wC = aItem.ElementTree?.Control; if (wC != null) Show(wC, new Point(aX, aY)); else Show(aX, aY); }
        ContextMenuStrip BuildStrip() { var wS = new ContextMenuStrip(); wS.Items.AddRange(MenuBuilder.Build(Items)); return wS; }
    }
    public class RadContextMenuDropDown : RadDropDownMenu { }

    /// <summary>A context menu component; Show opens its items as a Windows Forms context menu strip.</summary>
    public class RadContextMenu : Component
    {
        public RadContextMenu() { }
        public RadContextMenu(IContainer aContainer) { aContainer?.Add(this); }
        public RadItemOwnerCollection Items { get { return DropDown.Items; } }
        public RadDropDownMenu DropDown { get; } = new RadDropDownMenu();
        public ImageList ImageList { get; set; }
        public void Show(Control aControl, Point aLocation) { DropDown.Show(aControl, aLocation); }
        public void Show(Control aControl, int aX, int aY) { DropDown.Show(aControl, new Point(aX, aY)); }
        public void Show(Point aScreenLocation) { DropDown.Show(aScreenLocation); }
        public void Show(int aX, int aY) { DropDown.Show(aX, aY); }
        /// <summary>
        /// None of these three events is raised in this stub; Show opens the strip directly. In
        /// Telerik, DropDownOpening comes before the menu opens, and setting Cancel keeps it
        /// closed.
        /// </summary>
        public event CancelEventHandler DropDownOpening;
        public event EventHandler DropDownOpened;
        public event EventHandler DropDownClosed;
    }

    /// <summary>Gives controls a RadContextMenu that opens on a right click.</summary>
    public class RadContextMenuManager : Component
    {
        readonly Dictionary<Control, RadContextMenu> mMenus = new Dictionary<Control, RadContextMenu>();
        public void SetRadContextMenu(Control aControl, RadContextMenu aMenu)
        {
            if (aControl == null) return;
            if (!mMenus.ContainsKey(aControl)) aControl.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right && mMenus.TryGetValue(aControl, out var wM) && wM != null) wM.Show(aControl, e.Location); };
            mMenus[aControl] = aMenu;
        }
        public RadContextMenu GetRadContextMenu(Control aControl) { return mMenus.TryGetValue(aControl, out var wM) ? wM : null; }
    }

    /// <summary>A menu bar: a hosted Windows Forms menu strip built from its items.</summary>
    public class RadMenu : RadControl
    {
        readonly MenuStrip mStrip = new MenuStrip();
        public RadMenu() { Host(mStrip); Dock = DockStyle.Top; Height = 24; Items.ItemsChanged += (s, e) => { mStrip.Items.Clear(); mStrip.Items.AddRange(MenuBuilder.Build(Items)); }; }
        public RadItemOwnerCollection Items { get; } = new RadItemOwnerCollection();
    }

    public class RadSplitButtonElement : RadDropDownButtonElement
    {
    }
    public class RadDropDownButtonElement : RadButtonElement
    {
        public RadButtonElement ActionButton { get; } = new RadButtonElement();
        public RadDirection DropDownDirection { get; set; } = RadDirection.Down;
        public StackLayoutElement Layout { get; } = new StackLayoutElement();
        readonly RadDropDownMenu mDropDown = new RadDropDownMenu();
        public RadItemOwnerCollection Items { get { return mDropDown.Items; } }
        public RadDropDownMenu DropDownMenu { get { return mDropDown; } }
        public RadArrowButtonElement ArrowButton { get; } = new RadArrowButtonElement();
        public bool IsDropDownShown { get; private set; }
        /// <summary>
        /// In this stub, Cancel on DropDownOpening is ignored and the menu opens anyway.
        /// DropDownClosed is never raised, so IsDropDownShown stays true once set. In Telerik, a
        /// cancelled opening keeps the drop-down closed, and closing raises DropDownClosed.
        /// </summary>
        public void ShowDropDown() { var wC = ElementTree?.Control; if (wC != null) { DropDownOpening?.Invoke(this, new CancelEventArgs()); mDropDown.Show(wC, new Point(0, wC.Height)); IsDropDownShown = true; DropDownOpened?.Invoke(this, EventArgs.Empty); } }
        public event CancelEventHandler DropDownOpening;
        public event EventHandler DropDownOpened;
        public event EventHandler DropDownClosed;
    }
    public class RadDropDownButton : RadControl
    {
        readonly Button mButton = new Button();
        public RadDropDownButton() { DropDownButtonElement = CreateButtonElement(); RootElement.Children.Add(DropDownButtonElement); Host(mButton); mButton.Click += (s, e) => DropDownButtonElement.ShowDropDown(); }
        protected virtual RadDropDownButtonElement CreateButtonElement() { return new RadDropDownButtonElement(); }
        public RadDropDownButtonElement DropDownButtonElement { get; }
        public RadItemOwnerCollection Items { get { return DropDownButtonElement.Items; } }
        public override string Text { get { return base.Text; } set { base.Text = value; mButton.Text = value; } }
        public Image Image { get { return mButton.Image; } set { mButton.Image = value; } }
    }
    public class RadSplitButton : RadDropDownButton
    {
        protected override RadDropDownButtonElement CreateButtonElement() { return new RadSplitButtonElement(); }
    }

    /// <summary>A tabbed view: a hosted Windows Forms tab control whose tabs are the pages.</summary>
    public class RadPageView : RadControl
    {
        readonly TabControl mTabs = new TabControl();
        RadPageViewPage mSelected;
        public RadPageView()
        {
            Host(mTabs);
            ViewElement = new RadPageViewStripElement();
            RootElement.Children.Add(ViewElement);
            Pages = new RadPageViewPageCollection(this);
            mTabs.Selecting += (s, e) =>
            {
                var wPage = e.TabPage == null ? null : Pages.FirstOrDefault(p => p.Tab == e.TabPage);
                var wArgs = new RadPageViewCancelEventArgs(wPage);
                SelectedPageChanging?.Invoke(this, wArgs);
                e.Cancel = wArgs.Cancel;
            };
            mTabs.SelectedIndexChanged += (s, e) =>
            {
                mSelected = Pages.FirstOrDefault(p => p.Tab == mTabs.SelectedTab);
                SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            };
        }
        internal TabControl Tabs { get { return mTabs; } }
        public RadPageViewPageCollection Pages { get; }
        public RadPageViewElement ViewElement { get; }
        public RadPageViewPage SelectedPage
        {
            get { return mSelected ?? Pages.FirstOrDefault(p => p.Tab == mTabs.SelectedTab); }
            set { if (value != null && mTabs.TabPages.Contains(value.Tab)) mTabs.SelectedTab = value.Tab; mSelected = value; }
        }
        internal void RaisePageAdded(RadPageViewPage aP) { PageAdded?.Invoke(this, new RadPageViewEventArgs(aP)); }
        internal void RaisePageRemoved(RadPageViewPage aP) { PageRemoved?.Invoke(this, new RadPageViewEventArgs(aP)); }
        public event EventHandler SelectedPageChanged;
        public event EventHandler<RadPageViewCancelEventArgs> SelectedPageChanging;
        public event EventHandler<RadPageViewEventArgs> PageAdded;
        public event EventHandler<RadPageViewEventArgs> PageRemoved;
        protected override void OnControlAdded(ControlEventArgs aArgs)
        {
            base.OnControlAdded(aArgs);
            if (aArgs.Control is RadPageViewPage wP) { Controls.Remove(wP); Pages.Add(wP); }
        }
    }
    public class RadPageViewPageCollection : Collection<RadPageViewPage>
    {
        readonly RadPageView mOwner;
        internal RadPageViewPageCollection(RadPageView aOwner) { this.mOwner = aOwner; }
        public RadPageViewPage this[string aName] { get { return this.FirstOrDefault(p => p.Name == aName); } }
        protected override void InsertItem(int aIndex, RadPageViewPage aItem)
        {
            base.InsertItem(aIndex, aItem);
            aItem.Owner = mOwner;
            if (aItem.Parent != aItem.Tab) aItem.Tab.Controls.Add(aItem);
            mOwner.Tabs.TabPages.Insert(aIndex, aItem.Tab);
            mOwner.RaisePageAdded(aItem);
        }
        protected override void RemoveItem(int aIndex) { var wP = this[aIndex]; base.RemoveItem(aIndex); mOwner.Tabs.TabPages.Remove(wP.Tab); mOwner.RaisePageRemoved(wP); }
        protected override void ClearItems() { var wAll = this.ToList(); base.ClearItems(); mOwner.Tabs.TabPages.Clear(); foreach (var wP in wAll) mOwner.RaisePageRemoved(wP); }
    }
    /// <summary>One page: a panel shown in its own tab.</summary>
    public class RadPageViewPage : Panel
    {
        internal readonly TabPage Tab = new TabPage();
        public RadPageViewPage() { Dock = DockStyle.Fill; Tab.Controls.Add(this); Item = new RadPageViewItem(this); }
        public RadPageViewPage(string aText) : this() { Text = aText; }
        public RadPageView Owner { get; internal set; }
        public override string Text { get { return base.Text; } set { base.Text = value; Tab.Text = value; Item.Text = value; } }
        public RadPageViewItem Item { get; }
        public Image Image { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string ToolTipText { get { return Tab.ToolTipText; } set { Tab.ToolTipText = value; } }
    }
    public class RadPageViewItem : LightVisualElement
    {
        public RadPageViewItem(RadPageViewPage aPage) { Page = aPage; }
        public RadPageViewPage Page { get; }
        public bool IsSelected { get { return Page.Owner?.SelectedPage == Page; } }
    }
    public class RadPageViewEventArgs : EventArgs { public RadPageViewEventArgs(RadPageViewPage aPage) { Page = aPage; } public RadPageViewPage Page { get; } }
    public class RadPageViewCancelEventArgs : CancelEventArgs { public RadPageViewCancelEventArgs(RadPageViewPage aPage) { Page = aPage; } public RadPageViewPage Page { get; } }
    public enum StripViewItemFitMode { None, Fill }
    public enum StripViewItemAlignment { Near, Center, Far }
    public enum StripViewButtons { None, Scroll, Close, All, Auto }
    public enum StripViewAlignment { Top, Left, Right, Bottom }
    public enum PageViewItemSizeMode { EqualHeight }
    public enum PageViewContentOrientation { Auto, Horizontal }
    public class RadPageViewElement : LightVisualElement
    {
        public PageViewItemSizeMode ItemSizeMode { get; set; }
        public PageViewContentOrientation ItemContentOrientation { get; set; }
        public int ItemSpacing { get; set; }
    }
    public class RadPageViewStripElement : RadPageViewElement
    {
        public StripViewItemFitMode ItemFitMode { get; set; }
        public StripViewItemAlignment ItemAlignment { get; set; }
        public StripViewButtons StripButtons { get; set; }
        public StripViewAlignment StripAlignment { get; set; }
    }

    /// <summary>A container split into panels: a hosted Windows Forms split container for two panels.</summary>
    public class RadSplitContainer : RadControl
    {
        public RadSplitContainer()
        {
            SplitPanels = new SplitPanelCollection(this);
            SplitContainerElement = new SplitContainerElement();
            RootElement.Children.Add(SplitContainerElement);
        }
        public SplitContainerElement SplitContainerElement { get; }
        public SplitPanelCollection SplitPanels { get; }
        public Orientation Orientation { get; set; } = Orientation.Vertical;
        public int SplitterWidth { get; set; } = 4;
        /// <summary>
        /// This stub divides space only by panel count and AutoSizeScale. It ignores SizeMode,
        /// AbsoluteSize and the minimum and maximum sizes, and it draws no splitter for the user to
        /// drag. Telerik honours those size settings and lets the user drag the splitters.
        /// </summary>
        internal void Relayout()
        {
            var wVisible = SplitPanels.Where(wP => !wP.Collapsed).ToList();
            int wN = wVisible.Count; if (wN == 0) return;
            bool wSideBySide = Orientation == Orientation.Vertical;
            int wTotal = (wSideBySide ? Width : Height) - SplitterWidth * (wN - 1);
            int wPos = 0;
            for (int i = 0; i < wN; i++)
            {
                var wP = wVisible[i];
                // Each panel gets an equal share corrected by its auto-size scale; the last takes the rest.
                var wShare = 1f / wN + (wSideBySide ? wP.SizeInfo.AutoSizeScale.Width : wP.SizeInfo.AutoSizeScale.Height);
                int wSize = i == wN - 1 ? wTotal - wPos : Math.Max(0, (int)(wTotal * wShare));
                wP.Dock = DockStyle.None;
                wP.Bounds = wSideBySide ? new Rectangle(wPos, 0, wSize, Height) : new Rectangle(0, wPos, Width, wSize);
                wPos += wSize + SplitterWidth;
            }
        }
        protected override void OnControlAdded(ControlEventArgs aArgs) { base.OnControlAdded(aArgs); if (aArgs.Control is SplitPanel wP && !SplitPanels.Contains(wP)) SplitPanels.Add(wP); }
        protected override void OnResize(EventArgs aArgs) { base.OnResize(aArgs); Relayout(); }
    }
    public class SplitPanelCollection : Collection<SplitPanel>
    {
        readonly RadSplitContainer mOwner;
        internal SplitPanelCollection(RadSplitContainer aOwner) { this.mOwner = aOwner; }
        protected override void InsertItem(int aIndex, SplitPanel aItem) { base.InsertItem(aIndex, aItem); if (!mOwner.Controls.Contains(aItem)) mOwner.Controls.Add(aItem); mOwner.Relayout(); }
        protected override void RemoveItem(int aIndex) { var wP = this[aIndex]; base.RemoveItem(aIndex); mOwner.Controls.Remove(wP); mOwner.Relayout(); }
        public void AddRange(params SplitPanel[] aPanels) { foreach (var wP in aPanels) Add(wP); }
    }
    public class SplitPanel : RadControl
    {
        public SplitPanelSizeInfo SizeInfo { get; } = new SplitPanelSizeInfo();
        public bool Collapsed { get; set; }
    }
    public class SplitContainerElement : LightVisualElement
    {
        public SplitContainerElement() { Children.Add(new Telerik.WinControls.Primitives.FillPrimitive()); Children.Add(new Telerik.WinControls.Primitives.BorderPrimitive()); }
    }
    public class SplitPanelSizeInfo
    {
        public Size AbsoluteSize { get; set; }
        public SizeF AutoSizeScale { get; set; }
        public Size MinimumSize { get; set; }
        public Size MaximumSize { get; set; }
        public Size SplitterCorrection { get; set; }
        public Telerik.WinControls.UI.Docking.SplitPanelSizeMode SizeMode { get; set; }
    }

    public enum RadStatusBarLayoutStyle { Stack }
    /// <summary>A status bar: a hosted Windows Forms status strip built from its items.</summary>
    public class RadStatusStrip : RadControl
    {
        readonly StatusStrip mStrip = new StatusStrip();
        public RadStatusStrip()
        {
            Host(mStrip); Dock = DockStyle.Bottom; Height = 24;
            Items.ItemsChanged += (s, e) => Rebuild();
        }
        void Rebuild()
        {
            mStrip.Items.Clear();
            foreach (var wIt in Items)
            {
                var wL = new ToolStripStatusLabel(wIt.Text, wIt.Image);
                var wItem = wIt;
                wItem.TextChanged += (s, e) => wL.Text = wItem.Text;
                wL.Click += (s, e) => wItem.PerformClick();
                mStrip.Items.Add(wL);
            }
        }
        public RadItemOwnerCollection Items { get; } = new RadItemOwnerCollection();
        public RadStatusBarLayoutStyle LayoutStyle { get; set; }
        /// <summary>
        /// This stub does nothing with the element or the value. In Telerik, a sprung element
        /// stretches to fill the strip's free space.
        /// </summary>
        public void SetSpring(RadElement aElement, bool aValue) { }
    }
    public class RadStatusBarPanelElement : LightVisualElement { }

    /// <summary>A command bar: a hosted Windows Forms tool strip.</summary>
    public class RadCommandBar : RadControl
    {
        /// <summary>
        /// This stub hosts no control and shows nothing for the rows in Rows. Telerik's command bar
        /// draws each row's strips and their items.
        /// </summary>
        public RadCommandBar() { Dock = DockStyle.Top; Height = 30; }
        public RadCommandBarElement CommandBarElement { get; } = new RadCommandBarElement();
        public List<CommandBarRowElement> Rows { get { return CommandBarElement.Rows; } }
    }
    public class RadCommandBarElement : LightVisualElement { public List<CommandBarRowElement> Rows { get; } = new List<CommandBarRowElement>(); }
    public class CommandBarRowElement : LightVisualElement { }

    /// <summary>A property grid: a hosted Windows Forms property grid.</summary>
    public class RadPropertyGrid : RadControl
    {
        readonly PropertyGrid mGrid = new PropertyGrid();
        public RadPropertyGrid() { Host(mGrid); }
        /// <summary>
        /// In this stub, SortOrder is only stored and EditorInitialized is never raised. The hosted
        /// grid has no way to be given an object, so the stub shows no properties. Telerik sorts by
        /// this setting and raises the event whenever an editor is created for an item.
        /// </summary>
        public PropertyGridSortOrder SortOrder { get; set; }
        public event PropertyGridItemEditorInitializedEventHandler EditorInitialized;
    }
    public enum PropertyGridSortOrder { None, Ascending, Descending }
    public class PropertyGridItem { public string Name { get; set; } public object Value { get; set; } public string Label { get; set; } }
    public class PropertyGridItemEditorInitializedEventArgs : EventArgs
    {
        public PropertyGridItemEditorInitializedEventArgs(PropertyGridItem aItem, IValueEditor aEditor) { Item = aItem; Editor = aEditor; }
        public PropertyGridItem Item { get; }
        public IValueEditor Editor { get; }
    }
    public delegate void PropertyGridItemEditorInitializedEventHandler(object aSender, PropertyGridItemEditorInitializedEventArgs aArgs);
    public class PropertyGridColorEditor : BaseInputEditor { protected override RadElement CreateEditorElement() { return new RadColorBoxElement(); } }

    /// <summary>A rich text editor: a hosted Windows Forms rich text box.</summary>
    public class RadRichTextEditor : RadControl
    {
        readonly RichTextBox mBox = new RichTextBox();
        public RadRichTextEditor() { Host(mBox); }
        public override string Text { get { return mBox.Text; } set { mBox.Text = value; } }
        public bool IsReadOnly { get { return mBox.ReadOnly; } set { mBox.ReadOnly = value; } }
        /// <summary>
        /// This stub builds a new document from the plain text on every read and keeps only the
        /// text on write, so all formatting is lost. Telerik's editor holds one formatted document
        /// model.
        /// </summary>
        public Telerik.WinForms.Documents.Model.RadDocument Document { get { return new Telerik.WinForms.Documents.Model.RadDocument { Text = mBox.Text }; } set { mBox.Text = value?.Text ?? ""; } }
    }

    /// <summary>A list view: a hosted Windows Forms list view showing its items' texts.</summary>
    public class RadListView : RadControl
    {
        readonly ListView mList = new ListView { View = View.List };
        public RadListView()
        {
            Host(mList);
            Items.CollectionChanged += (s, e) => { mList.Items.Clear(); foreach (var i in Items) mList.Items.Add(i.Text); };
        }
        public LightVisualElement ListViewElement { get; } = new LightVisualElement();
        public ObservableCollection<ListViewDataItem> Items { get; } = new ObservableCollection<ListViewDataItem>();
    }
    public class ListViewDataItem
    {
        public ListViewDataItem() { }
        public ListViewDataItem(string aText) { Text = aText; }
        public string Text { get; set; }
        public object Value { get; set; }
    }

    public enum FadeAnimationType { None }
    /// <summary>A small notice window in the corner of the screen that closes itself after a delay.</summary>
    public class RadDesktopAlert : Component
    {
        public RadDesktopAlert() { Popup = new DesktopAlertPopup(this); }
        public RadDesktopAlert(IContainer aContainer) : this() { aContainer?.Add(this); }
        public DesktopAlertPopup Popup { get; }
        public string CaptionText { get; set; }
        public string ContentText { get; set; }
        public bool PopupAnimation { get; set; }
        public FadeAnimationType FadeAnimationType { get; set; }
        public int FadeAnimationSpeed { get; set; }
        public int FadeAnimationFrames { get; set; }
        public int AutoCloseDelay { get; set; } = 10;
        public bool AutoClose { get; set; } = true;
        public bool ShowPinButton { get; set; }
        public bool ShowOptionsButton { get; set; }
        public bool IsPinned { get; set; }
        public double Opacity { get; set; } = 1;
        public Size FixedSize { get; set; }
        public AlertScreenPosition ScreenPosition { get; set; } = AlertScreenPosition.BottomRight;
        public RadItemCollection ButtonItems { get; } = new RadItemCollection();
        public void Show() { Popup.ShowAlert(); DesktopAlertManager.Instance.Register(this); }
        public void Hide() { Popup.ClosePopup(RadPopupCloseReason.CloseCalled); }
        public event RadPopupClosedEventHandler Closed;
        public bool IsDisposed { get; private set; }
        protected override void Dispose(bool aDisposing) { IsDisposed = true; base.Dispose(aDisposing); }
        internal void RaiseClosed(RadPopupCloseReason aReason) { DesktopAlertManager.Instance.Unregister(this); Closed?.Invoke(this, new RadPopupClosedEventArgs(aReason)); }
    }
    public enum AlertScreenPosition { TopLeft, TopRight, BottomLeft, BottomRight, Manual }
    public class DesktopAlertPopup : RadPopupControlBase
    {
        readonly RadDesktopAlert mAlert;
        readonly Timer mTimer = new Timer();
        internal DesktopAlertPopup(RadDesktopAlert aAlert)
        {
            this.mAlert = aAlert;
            mTimer.Tick += (s, e) => { mTimer.Stop(); if (!aAlert.IsPinned) ClosePopup(RadPopupCloseReason.CloseCalled); };
        }
        internal void ShowAlert()
        {
            Controls.Clear();
            var wFlow = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 30 };
            foreach (var wB in mAlert.ButtonItems)
            {
                var wBtn = new Button { Text = wB.Text, AutoSize = true };
                var wItem = wB;
                wBtn.Click += (s, e) => wItem.PerformClick();
                wFlow.Controls.Add(wBtn);
            }
            // This stub strips every tag and turns only line-break tags into newlines. Telerik
            // renders its HTML-like markup, such as bold or colour, in the content text.
            var wText = System.Text.RegularExpressions.Regex.Replace(System.Text.RegularExpressions.Regex.Replace(mAlert.ContentText ?? "", "<br ?/?>", "\n", System.Text.RegularExpressions.RegexOptions.IgnoreCase), "<[^>]+>", "");
            Controls.Add(new Label { Dock = DockStyle.Fill, Text = wText });
            Controls.Add(new Label { Dock = DockStyle.Top, Text = mAlert.CaptionText, Font = new Font(Font, FontStyle.Bold) });
            Controls.Add(wFlow);
            Size = mAlert.FixedSize.IsEmpty ? new Size(320, 120) : mAlert.FixedSize;
            var wWa = Screen.PrimaryScreen.WorkingArea;
            // Every position except Manual puts the alert at the bottom right of the primary
            // screen in this stub. Telerik places it at the corner named by ScreenPosition.
            if (mAlert.ScreenPosition != AlertScreenPosition.Manual) Location = new Point(wWa.Right - Width - 4, wWa.Bottom - Height - 4);
            Show();
            if (mAlert.AutoClose) { mTimer.Interval = Math.Max(1, mAlert.AutoCloseDelay) * 1000; mTimer.Start(); }
        }
        public override void ClosePopup(RadPopupCloseReason aReason) { mTimer.Stop(); Hide(); mAlert.RaiseClosed(aReason); }
    }
    /// <summary>The alerts that are showing.</summary>
    public class DesktopAlertManager
    {
        readonly List<RadDesktopAlert> mAlerts = new List<RadDesktopAlert>();
        public static DesktopAlertManager Instance { get; } = new DesktopAlertManager();
        internal void Register(RadDesktopAlert aA) { if (!mAlerts.Contains(aA)) mAlerts.Add(aA); }
        internal void Unregister(RadDesktopAlert aA) { mAlerts.Remove(aA); }
        public IEnumerator<RadDesktopAlert> GetRegisteredAlerts() { return mAlerts.ToList().GetEnumerator(); }
    }

    /// <summary>A scheduler: an empty control the callers derive from.</summary>
    public class RadScheduler : RadControl { }

    public class ConditionalFormattingForm : Form { }
}

namespace Telerik.WinControls.UI.Docking
{
    public enum SplitPanelSizeMode { Auto, Absolute, Relative, Fill }
    /// <summary>A window a dock holds: a panel with a title.</summary>
    public class DockWindow : Panel { }
    public class ToolWindow : DockWindow { }
    public class DockTabStrip : RadSplitContainer { }
    public class ToolTabStrip : DockTabStrip { }
    public class DocumentTabStrip : DockTabStrip { }
    public class DocumentContainer : RadSplitContainer { }
    public class FloatingWindow : Form { }
    /// <summary>A dock: a split container that also lists its floating windows.</summary>
    public class RadDock : RadSplitContainer
    {
        public List<FloatingWindow> FloatingWindows { get; } = new List<FloatingWindow>();
    }
}

namespace Telerik.WinControls.UI.Localization
{
    /// <summary>Gives the grid's texts by id; derived classes return their own.</summary>
    public class RadGridLocalizationProvider
    {
        static RadGridLocalizationProvider mCurrent = new RadGridLocalizationProvider();
        /// <summary>
        /// This stub's base provider returns the id itself as the text. Telerik's default provider
        /// returns the English text for each id.
        /// </summary>
        public virtual string GetLocalizedString(string aId) { return aId; }
    }
}

namespace Telerik.WinControls.UI.Scheduler
{
    /// <summary>No code uses it; it keeps the namespace that UILib's BaseStyle.cs names in a using directive.</summary>
    public class SchedulerElement : Telerik.WinControls.UI.LightVisualElement { }
}
