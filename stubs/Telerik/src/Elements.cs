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
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<RadElement, object> docks = new System.Runtime.CompilerServices.ConditionalWeakTable<RadElement, object>();
        public static void SetDock(RadElement element, Dock dock) { docks.Remove(element); docks.Add(element, dock); }
        public static Dock GetDock(RadElement element) { return docks.TryGetValue(element, out var d) ? (Dock)d : Dock.Left; }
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
        public RadButtonElement(string text) { Text = text; }
        public RadButtonElement(string text, Image image) { Text = text; Image = image; }
    }

    /// <summary>A menu entry: text, image, check state, sub-items and a click.</summary>
    public class RadMenuItemBase : RadButtonItem
    {
        public RadItemOwnerCollection Items { get; } = new RadItemOwnerCollection();
        public RadMenuItemBase HierarchyParent { get; internal set; }
        public RadMenuItemBase ParentItem { get { return HierarchyParent; } }
        public RadMenuItemBase() { Items.ItemsChanged += (s, e) => { foreach (var i in Items) if (i is RadMenuItemBase m) m.HierarchyParent = this; }; }
        public RadDropDownMenu DropDown { get; } = new RadDropDownMenu();
        public void PerformClick() { OnClick(EventArgs.Empty); }
    }
    public class RadMenuItem : RadMenuItemBase
    {
        public RadMenuItem() { }
        public RadMenuItem(string text) { Text = text; }
        public RadMenuItem(string text, object tag) { Text = text; Tag = tag; }
        public RadMenuItem(string text, Image image) { Text = text; Image = image; }
        public bool IsChecked { get { return ToggleState == ToggleState.On; } set { ToggleState = value ? ToggleState.On : ToggleState.Off; } }
        public bool CheckOnClick { get; set; }
        public ToggleState ToggleState { get; set; }
        public Image Icon { get { return Image; } set { Image = value; } }
        public event StateChangedEventHandler ToggleStateChanged;
        public event CancelEventHandler DropDownOpening;
        protected override void OnClick(EventArgs e)
        {
            if (CheckOnClick) { IsChecked = !IsChecked; ToggleStateChanged?.Invoke(this, new StateChangedEventArgs(ToggleState)); }
            base.OnClick(e);
        }
    }
    public class RadMenuSeparatorItem : RadMenuItemBase { }

    static class MenuBuilder
    {
        /// <summary>Turns menu items into Windows Forms menu items whose clicks click the element.</summary>
        internal static ToolStripItem[] Build(IEnumerable<RadItem> items)
        {
            var list = new List<ToolStripItem>();
            foreach (var it in items)
            {
                if (it.Visibility != ElementVisibility.Visible) continue;
                if (it is RadMenuSeparatorItem) { list.Add(new ToolStripSeparator()); continue; }
                var mi = new ToolStripMenuItem(it.Text, it.Image) { Enabled = it.Enabled, ToolTipText = it.ToolTipText };
                if (it is RadMenuItem rm) mi.Checked = rm.IsChecked;
                if (it is RadMenuItemBase mb && mb.Items.Count > 0) mi.DropDownItems.AddRange(Build(mb.Items));
                var item = it;
                mi.Click += (s, e) => item.PerformClick();
                list.Add(mi);
            }
            return list.ToArray();
        }
    }

    /// <summary>A pop-up menu shown as a Windows Forms context menu strip.</summary>
    public class RadDropDownMenu : RadPopupControlBase
    {
        public bool AnimationEnabled { get; set; }
        public RadDropDownMenu() { }
        public RadDropDownMenu(RadElement owner) { OwnerElement = owner; }
        public RadItemOwnerCollection Items { get; } = new RadItemOwnerCollection();
        public void Show(Control control, Point location) { BuildStrip().Show(control, location); }
        public void Show(Point screenLocation) { BuildStrip().Show(screenLocation); }
        public void Show(int x, int y) { Show(new Point(x, y)); }
        public void Show(RadItem item, int x, int y) { var c = item.ElementTree?.Control; if (c != null) Show(c, new Point(x, y)); else Show(x, y); }
        ContextMenuStrip BuildStrip() { var s = new ContextMenuStrip(); s.Items.AddRange(MenuBuilder.Build(Items)); return s; }
    }
    public class RadContextMenuDropDown : RadDropDownMenu { }

    /// <summary>A context menu component; Show opens its items as a Windows Forms context menu strip.</summary>
    public class RadContextMenu : Component
    {
        public RadContextMenu() { }
        public RadContextMenu(IContainer container) { container?.Add(this); }
        public RadItemOwnerCollection Items { get { return DropDown.Items; } }
        public RadDropDownMenu DropDown { get; } = new RadDropDownMenu();
        public ImageList ImageList { get; set; }
        public void Show(Control control, Point location) { DropDown.Show(control, location); }
        public void Show(Control control, int x, int y) { DropDown.Show(control, new Point(x, y)); }
        public void Show(Point screenLocation) { DropDown.Show(screenLocation); }
        public void Show(int x, int y) { DropDown.Show(x, y); }
        public event CancelEventHandler DropDownOpening;
        public event EventHandler DropDownOpened;
        public event EventHandler DropDownClosed;
    }

    /// <summary>Gives controls a RadContextMenu that opens on a right click.</summary>
    public class RadContextMenuManager : Component
    {
        readonly Dictionary<Control, RadContextMenu> menus = new Dictionary<Control, RadContextMenu>();
        public void SetRadContextMenu(Control control, RadContextMenu menu)
        {
            if (control == null) return;
            if (!menus.ContainsKey(control)) control.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right && menus.TryGetValue(control, out var m) && m != null) m.Show(control, e.Location); };
            menus[control] = menu;
        }
        public RadContextMenu GetRadContextMenu(Control control) { return menus.TryGetValue(control, out var m) ? m : null; }
    }

    /// <summary>A menu bar: a hosted Windows Forms menu strip built from its items.</summary>
    public class RadMenu : RadControl
    {
        readonly MenuStrip strip = new MenuStrip();
        public RadMenu() { Host(strip); Dock = DockStyle.Top; Height = 24; Items.ItemsChanged += (s, e) => { strip.Items.Clear(); strip.Items.AddRange(MenuBuilder.Build(Items)); }; }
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
        readonly RadDropDownMenu dropDown = new RadDropDownMenu();
        public RadItemOwnerCollection Items { get { return dropDown.Items; } }
        public RadDropDownMenu DropDownMenu { get { return dropDown; } }
        public RadArrowButtonElement ArrowButton { get; } = new RadArrowButtonElement();
        public bool IsDropDownShown { get; private set; }
        public void ShowDropDown() { var c = ElementTree?.Control; if (c != null) { DropDownOpening?.Invoke(this, new CancelEventArgs()); dropDown.Show(c, new Point(0, c.Height)); IsDropDownShown = true; DropDownOpened?.Invoke(this, EventArgs.Empty); } }
        public event CancelEventHandler DropDownOpening;
        public event EventHandler DropDownOpened;
        public event EventHandler DropDownClosed;
    }
    public class RadDropDownButton : RadControl
    {
        readonly Button button = new Button();
        public RadDropDownButton() { DropDownButtonElement = CreateButtonElement(); RootElement.Children.Add(DropDownButtonElement); Host(button); button.Click += (s, e) => DropDownButtonElement.ShowDropDown(); }
        protected virtual RadDropDownButtonElement CreateButtonElement() { return new RadDropDownButtonElement(); }
        public RadDropDownButtonElement DropDownButtonElement { get; }
        public RadItemOwnerCollection Items { get { return DropDownButtonElement.Items; } }
        public override string Text { get { return base.Text; } set { base.Text = value; button.Text = value; } }
        public Image Image { get { return button.Image; } set { button.Image = value; } }
    }
    public class RadSplitButton : RadDropDownButton
    {
        protected override RadDropDownButtonElement CreateButtonElement() { return new RadSplitButtonElement(); }
    }

    /// <summary>A tabbed view: a hosted Windows Forms tab control whose tabs are the pages.</summary>
    public class RadPageView : RadControl
    {
        readonly TabControl tabs = new TabControl();
        RadPageViewPage selected;
        public RadPageView()
        {
            Host(tabs);
            ViewElement = new RadPageViewStripElement();
            RootElement.Children.Add(ViewElement);
            Pages = new RadPageViewPageCollection(this);
            tabs.Selecting += (s, e) =>
            {
                var page = e.TabPage == null ? null : Pages.FirstOrDefault(p => p.Tab == e.TabPage);
                var args = new RadPageViewCancelEventArgs(page);
                SelectedPageChanging?.Invoke(this, args);
                e.Cancel = args.Cancel;
            };
            tabs.SelectedIndexChanged += (s, e) =>
            {
                selected = Pages.FirstOrDefault(p => p.Tab == tabs.SelectedTab);
                SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            };
        }
        internal TabControl Tabs { get { return tabs; } }
        public RadPageViewPageCollection Pages { get; }
        public RadPageViewElement ViewElement { get; }
        public RadPageViewPage SelectedPage
        {
            get { return selected ?? Pages.FirstOrDefault(p => p.Tab == tabs.SelectedTab); }
            set { if (value != null && tabs.TabPages.Contains(value.Tab)) tabs.SelectedTab = value.Tab; selected = value; }
        }
        internal void RaisePageAdded(RadPageViewPage p) { PageAdded?.Invoke(this, new RadPageViewEventArgs(p)); }
        internal void RaisePageRemoved(RadPageViewPage p) { PageRemoved?.Invoke(this, new RadPageViewEventArgs(p)); }
        public event EventHandler SelectedPageChanged;
        public event EventHandler<RadPageViewCancelEventArgs> SelectedPageChanging;
        public event EventHandler<RadPageViewEventArgs> PageAdded;
        public event EventHandler<RadPageViewEventArgs> PageRemoved;
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is RadPageViewPage p) { Controls.Remove(p); Pages.Add(p); }
        }
    }
    public class RadPageViewPageCollection : Collection<RadPageViewPage>
    {
        readonly RadPageView owner;
        internal RadPageViewPageCollection(RadPageView owner) { this.owner = owner; }
        public RadPageViewPage this[string name] { get { return this.FirstOrDefault(p => p.Name == name); } }
        protected override void InsertItem(int index, RadPageViewPage item)
        {
            base.InsertItem(index, item);
            item.Owner = owner;
            if (item.Parent != item.Tab) item.Tab.Controls.Add(item);
            owner.Tabs.TabPages.Insert(index, item.Tab);
            owner.RaisePageAdded(item);
        }
        protected override void RemoveItem(int index) { var p = this[index]; base.RemoveItem(index); owner.Tabs.TabPages.Remove(p.Tab); owner.RaisePageRemoved(p); }
        protected override void ClearItems() { var all = this.ToList(); base.ClearItems(); owner.Tabs.TabPages.Clear(); foreach (var p in all) owner.RaisePageRemoved(p); }
    }
    /// <summary>One page: a panel shown in its own tab.</summary>
    public class RadPageViewPage : Panel
    {
        internal readonly TabPage Tab = new TabPage();
        public RadPageViewPage() { Dock = DockStyle.Fill; Tab.Controls.Add(this); Item = new RadPageViewItem(this); }
        public RadPageViewPage(string text) : this() { Text = text; }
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
        public RadPageViewItem(RadPageViewPage page) { Page = page; }
        public RadPageViewPage Page { get; }
        public bool IsSelected { get { return Page.Owner?.SelectedPage == Page; } }
    }
    public class RadPageViewEventArgs : EventArgs { public RadPageViewEventArgs(RadPageViewPage page) { Page = page; } public RadPageViewPage Page { get; } }
    public class RadPageViewCancelEventArgs : CancelEventArgs { public RadPageViewCancelEventArgs(RadPageViewPage page) { Page = page; } public RadPageViewPage Page { get; } }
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
        internal void Relayout()
        {
            var visible = SplitPanels.Where(p => !p.Collapsed).ToList();
            int n = visible.Count; if (n == 0) return;
            bool sideBySide = Orientation == Orientation.Vertical;
            int total = (sideBySide ? Width : Height) - SplitterWidth * (n - 1);
            int pos = 0;
            for (int i = 0; i < n; i++)
            {
                var p = visible[i];
                // Each panel gets an equal share corrected by its auto-size scale; the last takes the rest.
                var share = 1f / n + (sideBySide ? p.SizeInfo.AutoSizeScale.Width : p.SizeInfo.AutoSizeScale.Height);
                int size = i == n - 1 ? total - pos : Math.Max(0, (int)(total * share));
                p.Dock = DockStyle.None;
                p.Bounds = sideBySide ? new Rectangle(pos, 0, size, Height) : new Rectangle(0, pos, Width, size);
                pos += size + SplitterWidth;
            }
        }
        protected override void OnControlAdded(ControlEventArgs e) { base.OnControlAdded(e); if (e.Control is SplitPanel p && !SplitPanels.Contains(p)) SplitPanels.Add(p); }
        protected override void OnResize(EventArgs e) { base.OnResize(e); Relayout(); }
    }
    public class SplitPanelCollection : Collection<SplitPanel>
    {
        readonly RadSplitContainer owner;
        internal SplitPanelCollection(RadSplitContainer owner) { this.owner = owner; }
        protected override void InsertItem(int index, SplitPanel item) { base.InsertItem(index, item); if (!owner.Controls.Contains(item)) owner.Controls.Add(item); owner.Relayout(); }
        protected override void RemoveItem(int index) { var p = this[index]; base.RemoveItem(index); owner.Controls.Remove(p); owner.Relayout(); }
        public void AddRange(params SplitPanel[] panels) { foreach (var p in panels) Add(p); }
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
        readonly StatusStrip strip = new StatusStrip();
        public RadStatusStrip()
        {
            Host(strip); Dock = DockStyle.Bottom; Height = 24;
            Items.ItemsChanged += (s, e) => Rebuild();
        }
        void Rebuild()
        {
            strip.Items.Clear();
            foreach (var it in Items)
            {
                var l = new ToolStripStatusLabel(it.Text, it.Image);
                var item = it;
                item.TextChanged += (s, e) => l.Text = item.Text;
                l.Click += (s, e) => item.PerformClick();
                strip.Items.Add(l);
            }
        }
        public RadItemOwnerCollection Items { get; } = new RadItemOwnerCollection();
        public RadStatusBarLayoutStyle LayoutStyle { get; set; }
        public void SetSpring(RadElement element, bool value) { }
    }
    public class RadStatusBarPanelElement : LightVisualElement { }

    /// <summary>A command bar: a hosted Windows Forms tool strip.</summary>
    public class RadCommandBar : RadControl
    {
        public RadCommandBar() { Dock = DockStyle.Top; Height = 30; }
        public RadCommandBarElement CommandBarElement { get; } = new RadCommandBarElement();
        public List<CommandBarRowElement> Rows { get { return CommandBarElement.Rows; } }
    }
    public class RadCommandBarElement : LightVisualElement { public List<CommandBarRowElement> Rows { get; } = new List<CommandBarRowElement>(); }
    public class CommandBarRowElement : LightVisualElement { }

    /// <summary>A property grid: a hosted Windows Forms property grid.</summary>
    public class RadPropertyGrid : RadControl
    {
        readonly PropertyGrid grid = new PropertyGrid();
        public RadPropertyGrid() { Host(grid); }
        public PropertyGridSortOrder SortOrder { get; set; }
        public event PropertyGridItemEditorInitializedEventHandler EditorInitialized;
    }
    public enum PropertyGridSortOrder { None, Ascending, Descending }
    public class PropertyGridItem { public string Name { get; set; } public object Value { get; set; } public string Label { get; set; } }
    public class PropertyGridItemEditorInitializedEventArgs : EventArgs
    {
        public PropertyGridItemEditorInitializedEventArgs(PropertyGridItem item, IValueEditor editor) { Item = item; Editor = editor; }
        public PropertyGridItem Item { get; }
        public IValueEditor Editor { get; }
    }
    public delegate void PropertyGridItemEditorInitializedEventHandler(object sender, PropertyGridItemEditorInitializedEventArgs e);
    public class PropertyGridColorEditor : BaseInputEditor { protected override RadElement CreateEditorElement() { return new RadColorBoxElement(); } }

    /// <summary>A rich text editor: a hosted Windows Forms rich text box.</summary>
    public class RadRichTextEditor : RadControl
    {
        readonly RichTextBox box = new RichTextBox();
        public RadRichTextEditor() { Host(box); }
        public override string Text { get { return box.Text; } set { box.Text = value; } }
        public bool IsReadOnly { get { return box.ReadOnly; } set { box.ReadOnly = value; } }
        public Telerik.WinForms.Documents.Model.RadDocument Document { get { return new Telerik.WinForms.Documents.Model.RadDocument { Text = box.Text }; } set { box.Text = value?.Text ?? ""; } }
    }

    /// <summary>A list view: a hosted Windows Forms list view showing its items' texts.</summary>
    public class RadListView : RadControl
    {
        readonly ListView list = new ListView { View = View.List };
        public RadListView()
        {
            Host(list);
            Items.CollectionChanged += (s, e) => { list.Items.Clear(); foreach (var i in Items) list.Items.Add(i.Text); };
        }
        public LightVisualElement ListViewElement { get; } = new LightVisualElement();
        public ObservableCollection<ListViewDataItem> Items { get; } = new ObservableCollection<ListViewDataItem>();
    }
    public class ListViewDataItem
    {
        public ListViewDataItem() { }
        public ListViewDataItem(string text) { Text = text; }
        public string Text { get; set; }
        public object Value { get; set; }
    }

    public enum FadeAnimationType { None }
    /// <summary>A small notice window in the corner of the screen that closes itself after a delay.</summary>
    public class RadDesktopAlert : Component
    {
        public RadDesktopAlert() { Popup = new DesktopAlertPopup(this); }
        public RadDesktopAlert(IContainer container) : this() { container?.Add(this); }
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
        protected override void Dispose(bool disposing) { IsDisposed = true; base.Dispose(disposing); }
        internal void RaiseClosed(RadPopupCloseReason reason) { DesktopAlertManager.Instance.Unregister(this); Closed?.Invoke(this, new RadPopupClosedEventArgs(reason)); }
    }
    public enum AlertScreenPosition { TopLeft, TopRight, BottomLeft, BottomRight, Manual }
    public class DesktopAlertPopup : RadPopupControlBase
    {
        readonly RadDesktopAlert alert;
        readonly Timer timer = new Timer();
        internal DesktopAlertPopup(RadDesktopAlert alert)
        {
            this.alert = alert;
            timer.Tick += (s, e) => { timer.Stop(); if (!alert.IsPinned) ClosePopup(RadPopupCloseReason.CloseCalled); };
        }
        internal void ShowAlert()
        {
            Controls.Clear();
            var flow = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 30 };
            foreach (var b in alert.ButtonItems)
            {
                var btn = new Button { Text = b.Text, AutoSize = true };
                var item = b;
                btn.Click += (s, e) => item.PerformClick();
                flow.Controls.Add(btn);
            }
            var text = System.Text.RegularExpressions.Regex.Replace(System.Text.RegularExpressions.Regex.Replace(alert.ContentText ?? "", "<br ?/?>", "\n", System.Text.RegularExpressions.RegexOptions.IgnoreCase), "<[^>]+>", "");
            Controls.Add(new Label { Dock = DockStyle.Fill, Text = text });
            Controls.Add(new Label { Dock = DockStyle.Top, Text = alert.CaptionText, Font = new Font(Font, FontStyle.Bold) });
            Controls.Add(flow);
            Size = alert.FixedSize.IsEmpty ? new Size(320, 120) : alert.FixedSize;
            var wa = Screen.PrimaryScreen.WorkingArea;
            if (alert.ScreenPosition != AlertScreenPosition.Manual) Location = new Point(wa.Right - Width - 4, wa.Bottom - Height - 4);
            Show();
            if (alert.AutoClose) { timer.Interval = Math.Max(1, alert.AutoCloseDelay) * 1000; timer.Start(); }
        }
        public override void ClosePopup(RadPopupCloseReason reason) { timer.Stop(); Hide(); alert.RaiseClosed(reason); }
    }
    /// <summary>The alerts that are showing.</summary>
    public class DesktopAlertManager
    {
        readonly List<RadDesktopAlert> alerts = new List<RadDesktopAlert>();
        public static DesktopAlertManager Instance { get; } = new DesktopAlertManager();
        internal void Register(RadDesktopAlert a) { if (!alerts.Contains(a)) alerts.Add(a); }
        internal void Unregister(RadDesktopAlert a) { alerts.Remove(a); }
        public IEnumerator<RadDesktopAlert> GetRegisteredAlerts() { return alerts.ToList().GetEnumerator(); }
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
        static RadGridLocalizationProvider current = new RadGridLocalizationProvider();
        public virtual string GetLocalizedString(string id) { return id; }
    }
}

namespace Telerik.WinControls.UI.Scheduler
{
    public class SchedulerElement : Telerik.WinControls.UI.LightVisualElement { }
}
