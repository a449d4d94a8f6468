// Stands in for Telerik UI for WinForms: the element tree (RadObject, RadElement, VisualElement, RadItem,
// LightVisualElement), RadControl and the shared enums and event args, on plain Windows Forms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    public enum ElementVisibility { Visible, Hidden, Collapsed }
    public enum GradientStyles { Solid }
    public enum DisplayStyle { None, Text, Image, ImageAndText }
    public enum RadDropDownStyle { DropDown, DropDownList }
    public enum RadMessageIcon { None, Info, Question, Exclamation, Error }
    public enum UseSystemSkinMode { Inherit, NoLocal }
    public enum ValueSource { Unknown, DefaultValue, Style, Local }
    public enum ValueUpdateResult { Updating, UpdatedNotChanged, Updated, Canceled }

    /// <summary>Base of every element: disposal in two steps that derived classes override.</summary>
    public class DisposableObject : IDisposable
    {
        public bool IsDisposed { get; private set; }
        public bool IsDisposing { get; private set; }
        public event EventHandler Disposed;
        public event EventHandler Disposing;
        public void Dispose()
        {
            if (IsDisposed) return;
            IsDisposing = true;
            Disposing?.Invoke(this, EventArgs.Empty);
            DisposeManagedResources();
            DisposeUnmanagedResources();
            IsDisposing = false;
            IsDisposed = true;
            Disposed?.Invoke(this, EventArgs.Empty);
        }
        protected virtual void DisposeManagedResources() { }
        protected virtual void DisposeUnmanagedResources() { }
    }

    public class RadProperty
    {
        public RadProperty(string name, Type type) { Name = name; PropertyType = type; }
        public string Name { get; }
        public Type PropertyType { get; }
        public static RadProperty Register(string name, Type propertyType, Type ownerType, object metadata) { return new RadProperty(name, propertyType); }
    }

    public class RadPropertyValue
    {
        public RadPropertyValue(RadProperty property) { Property = property; }
        public RadProperty Property { get; }
        public object Value { get; set; }
    }

    public class RadPropertyChangedEventArgs : EventArgs
    {
        public RadPropertyChangedEventArgs(RadProperty property, object oldValue, object newValue) { Property = property; OldValue = oldValue; NewValue = newValue; }
        public RadProperty Property { get; }
        public object OldValue { get; }
        public object NewValue { get; }
    }
    public delegate void RadPropertyChangedEventHandler(object sender, RadPropertyChangedEventArgs e);

    /// <summary>Holds named property values and raises OnPropertyChanged when one changes.</summary>
    public class RadObject : DisposableObject, INotifyPropertyChanged
    {
        readonly Dictionary<string, RadPropertyValue> values = new Dictionary<string, RadPropertyValue>();
        public event PropertyChangedEventHandler PropertyChanged;
        public event RadPropertyChangedEventHandler RadPropertyChanged;

        public object GetValue(RadProperty property)
        {
            return values.TryGetValue(property.Name, out var v) ? v.Value : null;
        }
        public ValueUpdateResult SetValue(RadProperty property, object value)
        {
            if (!values.TryGetValue(property.Name, out var v)) values[property.Name] = v = new RadPropertyValue(property);
            return SetValueCore(v, null, value, ValueSource.Local);
        }
        protected virtual ValueUpdateResult SetValueCore(RadPropertyValue propVal, object propModifier, object newValue, ValueSource source)
        {
            object old = propVal.Value;
            newValue = CoerceValue(propVal, newValue);
            if (Equals(old, newValue)) return ValueUpdateResult.UpdatedNotChanged;
            propVal.Value = newValue;
            OnPropertyChanged(new RadPropertyChangedEventArgs(propVal.Property, old, newValue));
            return ValueUpdateResult.Updated;
        }
        protected virtual object CoerceValue(RadPropertyValue propVal, object baseValue) { return baseValue; }
        protected virtual void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            RadPropertyChanged?.Invoke(this, e);
        }
    }

    /// <summary>The tree an element belongs to: the control that hosts it and its root.</summary>
    public class ComponentThemableElementTree
    {
        public ComponentThemableElementTree(Control control)
        {
            Control = control;
            RootElement = new RootRadElement { tree = this };
            control.HandleCreated += (aSender, aArgs) => ThemeResolutionService.ApplyCurrent(control);
        }
        public Control Control { get; }
        public RootRadElement RootElement { get; }
        public void Invalidate() { Control?.Invalidate(); }
        public RadElement GetElementAtPoint(Point point) { return Control is Telerik.WinControls.UI.RadGridView g ? g.CellElementAt(point) : null; }
    }

    public class RadElementCollection : Collection<RadElement>
    {
        readonly RadElement owner;
        public RadElementCollection(RadElement owner) { this.owner = owner; }
        protected override void InsertItem(int index, RadElement item)
        {
            base.InsertItem(index, item);
            if (item == null) return;
            item.SetParent(owner);
            (owner.ElementTree?.Control as RadControl)?.HostElements(item);
        }
        protected override void SetItem(int index, RadElement item) { base.SetItem(index, item); if (item != null) item.SetParent(owner); }
        protected override void RemoveItem(int index) { var e = this[index]; base.RemoveItem(index); e?.SetParent(null); }
        public void AddRange(params RadElement[] items) { foreach (var i in items) Add(i); }
    }

    public class RadItemCollection : Collection<RadItem>
    {
        public event EventHandler ItemsChanged;
        public RadItem this[string name] { get { foreach (var i in this) if (i.Name == name) return i; foreach (var i in this) if (i.Text == name) return i; return null; } }
        public void AddRange(params RadItem[] items) { foreach (var i in items) Add(i); }
        public void AddRange(IEnumerable<RadItem> items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, RadItem item) { base.InsertItem(index, item); ItemsChanged?.Invoke(this, EventArgs.Empty); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); ItemsChanged?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); ItemsChanged?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>Items that a parent element shows as its children.</summary>
    public class RadItemOwnerCollection : RadItemCollection
    {
        public RadItemOwnerCollection() { }
        public RadItemOwnerCollection(RadElement owner) { Owner = owner; }
        public RadElement Owner { get; set; }
    }

    /// <summary>A node of the element tree: children, layout hints and the theme type it is styled as.</summary>
    public class RadElement : RadObject
    {
        private RadElement parent;
        internal ComponentThemableElementTree tree;
        readonly RadElementCollection children;
        ElementVisibility visibility;
        bool enabled = true;

        public static RadProperty VisibilityProperty = new RadProperty("Visibility", typeof(ElementVisibility));

        public RadElement()
        {
            children = new RadElementCollection(this);
            CreateChildElements();
        }
        internal void SetParent(RadElement p) { parent = p; OnParentChanged(p); }
        protected virtual void OnParentChanged(RadElement previousParent) { }
        protected RadElement InheritanceParent { get { return parent; } }

        public RadElement Parent { get { return parent; } }
        public RadElementCollection Children { get { return children; } }
        public virtual ComponentThemableElementTree ElementTree { get { return tree ?? parent?.ElementTree; } }
        public string Name { get; set; }
        public virtual string Text { get; set; }
        public string Class { get; set; }
        public object Tag { get; set; }
        public virtual ElementVisibility Visibility
        {
            get { return visibility; }
            set { if (visibility != value) { var old = visibility; visibility = value; OnPropertyChanged(new RadPropertyChangedEventArgs(VisibilityProperty, old, value)); } }
        }
        public bool IsVisible { get { return visibility == ElementVisibility.Visible; } }
        public virtual bool Enabled { get { return enabled; } set { if (enabled == value) return; enabled = value; OnEnabledChanged(EventArgs.Empty); } }
        public bool CanFocus { get; set; }
        public bool IsFocused { get; set; }
        public bool IsMouseDown { get; set; }
        public Padding Padding { get; set; }
        public Padding Margin { get; set; }
        public bool StretchHorizontally { get; set; } = true;
        public bool StretchVertically { get; set; } = true;
        public bool AutoSize { get; set; } = true;
        public AutoSizeMode AutoSizeMode { get; set; }
        public Size Size { get; set; }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public Point Location { get; set; }
        public Rectangle Bounds { get { return new Rectangle(Location, Size); } set { Location = value.Location; Size = value.Size; } }
        public SizeF DesiredSize { get; private set; }
        public ContentAlignment Alignment { get; set; }
        public bool RightToLeft { get; set; }
        public int ZIndex { get; set; }
        public virtual string ToolTipText { get; set; }

        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event EventHandler MouseEnter;
        public event EventHandler MouseLeave;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event ToolTipTextNeededEventHandler ToolTipTextNeeded;

        protected virtual Type ThemeEffectiveType { get { return GetType(); } }
        protected virtual void CreateChildElements() { }
        protected virtual SizeF MeasureOverride(SizeF availableSize) { return SizeF.Empty; }
        protected virtual SizeF ArrangeOverride(SizeF finalSize) { return finalSize; }
        public void Measure(SizeF availableSize) { DesiredSize = MeasureOverride(availableSize); }
        public void Arrange(RectangleF finalRect) { ArrangeOverride(finalRect.Size); }
        public virtual void Invalidate() { ElementTree?.Invalidate(); }
        public virtual bool Focus() { IsFocused = true; ElementTree?.Control?.Focus(); return true; }
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }
        public void SuspendPropertyNotifications() { }
        public void ResumePropertyNotifications() { }
        public RadElement GetChildAt(int index) { return index < children.Count ? children[index] : null; }
        public IEnumerable<RadElement> GetChildren(ChildrenListOptions options) { return options == ChildrenListOptions.IncludeOnlyVisible ? new List<RadElement>(children).FindAll(c => c.IsVisible) : new List<RadElement>(children); }
        public virtual RectangleF GetClientRectangle(SizeF finalSize) { return new RectangleF(Padding.Left, Padding.Top, Math.Max(0, finalSize.Width - Padding.Horizontal), Math.Max(0, finalSize.Height - Padding.Vertical)); }
        public UseSystemSkinMode UseSystemSkin { get; set; }
        public static RadProperty ZIndexProperty = new RadProperty("ZIndex", typeof(int));
        public event EventHandler EnabledChanged;
        protected virtual void OnEnabledChanged(EventArgs e) { EnabledChanged?.Invoke(this, e); }
        public T FindAncestor<T>() where T : RadElement
        {
            for (var p = parent; p != null; p = p.parent) if (p is T t) return t;
            return null;
        }
        public T FindDescendant<T>() where T : RadElement
        {
            foreach (var c in children)
            {
                if (c is T t) return t;
                var d = c.FindDescendant<T>();
                if (d != null) return d;
            }
            return null;
        }
        public IEnumerable<RadElement> GetDescendants()
        {
            foreach (var c in children)
            {
                yield return c;
                foreach (var d in c.GetDescendants()) yield return d;
            }
        }
        public Point PointToScreen(Point point) { return ElementTree?.Control?.PointToScreen(point) ?? point; }
        public void ResetValue(RadProperty property) { }
        public void ResetValue(RadProperty property, ValueResetFlags flags) { }
        public void BringToFront() { }
        public virtual void CallDoClick(EventArgs e) { OnClick(e); }
        public void PerformClick() { OnClick(EventArgs.Empty); }
        protected virtual void OnClick(EventArgs e) { Click?.Invoke(this, e); }
        protected virtual void OnDoubleClick(EventArgs e) { DoubleClick?.Invoke(this, e); }
        protected virtual void OnMouseDown(MouseEventArgs e) { MouseDown?.Invoke(this, e); }
        protected virtual void OnMouseUp(MouseEventArgs e) { MouseUp?.Invoke(this, e); }
        protected virtual void OnMouseMove(MouseEventArgs e) { MouseMove?.Invoke(this, e); }
        protected virtual void OnMouseEnter(EventArgs e) { MouseEnter?.Invoke(this, e); }
        protected virtual void OnMouseLeave(EventArgs e) { MouseLeave?.Invoke(this, e); }
        internal void RaiseMouseMove(MouseEventArgs aArgs) { OnMouseMove(aArgs); }
        internal void RaiseMouseLeave() { OnMouseLeave(EventArgs.Empty); }
        protected virtual void OnToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e) { ToolTipTextNeeded?.Invoke(sender, e); }
        protected override void DisposeManagedResources()
        {
            foreach (var c in new List<RadElement>(children)) c.Dispose();
            base.DisposeManagedResources();
        }
    }

    public enum ValueResetFlags { None, Local, All }
    public enum BorderBoxStyle { FourBorders }
    public enum ChildrenListOptions { Normal, IncludeOnlyVisible }


    /// <summary>The root element a RadControl hosts.</summary>
    public class RootRadElement : RadElement
    {
        public bool ApplyShapeToControl { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public override ComponentThemableElementTree ElementTree { get { return tree; } }
    }


    /// <summary>An element that paints: colours, font and smoothing.</summary>
    public class VisualElement : RadElement
    {
        Color? backColor, foreColor;
        /// <summary>The theme colour of the element until a colour is set on it.</summary>
        protected virtual Color DefaultBack { get { return SystemColors.Control; } }
        protected virtual Color DefaultFore { get { return SystemColors.ControlText; } }
        public virtual Color BackColor { get { return backColor ?? ThemeResolutionService.ThemeColor(DefaultBack); } set { backColor = value; Invalidate(); } }
        public virtual Color ForeColor { get { return foreColor ?? ThemeResolutionService.ThemeColor(DefaultFore); } set { foreColor = value; Invalidate(); } }
        internal bool HasBackColor { get { return backColor.HasValue; } }
        internal bool HasForeColor { get { return foreColor.HasValue; } }
        public virtual Font Font { get; set; } = Control.DefaultFont;
        public double Opacity { get; set; } = 1;
    }


    /// <summary>An element the user can act on: text, image, click and key events.</summary>
    public class RadItem : VisualElement
    {
        string text = "";
        public static RadProperty TextProperty = new RadProperty("Text", typeof(string));
        public override string Text
        {
            get { return text; }
            set
            {
                if (text == value) return;
                var e = new TextChangingEventArgs(text, value);
                OnTextChanging(e);
                if (e.Cancel) return;
                var old = text;
                text = value ?? "";
                OnTextChanged(EventArgs.Empty);
                OnPropertyChanged(new RadPropertyChangedEventArgs(TextProperty, old, text));
            }
        }
        /// <summary>Takes text already changed elsewhere (a hosted text box): raises TextChanged only.</summary>
        internal void SetTextQuietly(string value)
        {
            if (text == value) return;
            var old = text;
            text = value ?? "";
            OnTextChanged(EventArgs.Empty);
            OnPropertyChanged(new RadPropertyChangedEventArgs(TextProperty, old, text));
        }
        public event TextChangingEventHandler TextChanging;
        public event EventHandler TextChanged;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event EventHandler GotFocus;
        public event EventHandler LostFocus;
        public virtual Image Image { get; set; }
        public ContentAlignment ImageAlignment { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        public TextImageRelation TextImageRelation { get; set; }
        public DisplayStyle DisplayStyle { get; set; } = DisplayStyle.ImageAndText;
        public string AccessibleDescription { get; set; }
        public string AccessibleName { get; set; }
        public bool UseMnemonic { get; set; }
        public RadShortcutCollection Shortcuts { get; } = new RadShortcutCollection();
        public string Description { get; set; }
        protected virtual void OnTextChanging(TextChangingEventArgs e) { TextChanging?.Invoke(this, e); }
        protected virtual void OnTextChanged(EventArgs e) { TextChanged?.Invoke(this, e); }
        protected virtual void OnKeyDown(KeyEventArgs e) { KeyDown?.Invoke(this, e); }
        protected virtual void OnKeyUp(KeyEventArgs e) { KeyUp?.Invoke(this, e); }
        protected virtual void OnKeyPress(KeyPressEventArgs e) { KeyPress?.Invoke(this, e); }
        internal void RaiseKeyDown(KeyEventArgs e) { OnKeyDown(e); }
        internal void RaiseKeyUp(KeyEventArgs e) { OnKeyUp(e); }
        internal void RaiseKeyPress(KeyPressEventArgs e) { OnKeyPress(e); }
        internal void RaiseGotFocus() { GotFocus?.Invoke(this, EventArgs.Empty); }
        internal void RaiseLostFocus() { LostFocus?.Invoke(this, EventArgs.Empty); }
    }

    public class TextChangingEventArgs : CancelEventArgs
    {
        public TextChangingEventArgs(string oldValue, string newValue) { OldValue = oldValue; NewValue = newValue; }
        public string OldValue { get; }
        public string NewValue { get; set; }
    }
    public delegate void TextChangingEventHandler(object sender, TextChangingEventArgs e);

    public class ToolTipTextNeededEventArgs : EventArgs
    {
        public ToolTipTextNeededEventArgs(ToolTip toolTip, string toolTipText) { ToolTip = toolTip; ToolTipText = toolTipText; }
        public ToolTip ToolTip { get; }
        public string ToolTipText { get; set; }
    }
    public delegate void ToolTipTextNeededEventHandler(object sender, ToolTipTextNeededEventArgs e);


    /// <summary>Themes. A theme package of the stand-in is a text file of lines "SystemColourName=#RRGGBB"
    /// (Resources/ThemeNormal.tssp and ThemeDark.tssp ship with it); the application theme's colours stand in
    /// for those system colours in the elements and in the controls of each element tree, and setting the
    /// theme re-colours the open forms.</summary>
    public static class ThemeResolutionService
    {
        static readonly Dictionary<string, Dictionary<string, Color>> mThemes = new Dictionary<string, Dictionary<string, Color>>(StringComparer.OrdinalIgnoreCase);
        static Dictionary<string, Color> mCurrent = new Dictionary<string, Color>();
        static string mApplicationThemeName;
        public static string ApplicationThemeName
        {
            get { return mApplicationThemeName; }
            set
            {
                mApplicationThemeName = value;
                var wPrevious = mCurrent;
                mCurrent = value != null && mThemes.TryGetValue(value, out var wTheme) ? wTheme : new Dictionary<string, Color>();
                foreach (Form wForm in Application.OpenForms) Apply(wForm, wPrevious);
            }
        }
        public static bool AllowAnimations { get; set; }
        /// <summary>Reads the package and keeps its colours under the file's name.</summary>
        public static bool LoadPackageFile(string aFile)
        {
            if (!System.IO.File.Exists(aFile)) return false;
            var wColours = new Dictionary<string, Color>();
            foreach (var wLine in System.IO.File.ReadAllLines(aFile))
            {
                var wParts = wLine.Split('=');
                if (wParts.Length == 2) wColours[wParts[0].Trim()] = ColorTranslator.FromHtml(wParts[1].Trim());
            }
            mThemes[System.IO.Path.GetFileNameWithoutExtension(aFile.Replace('\\', '/'))] = wColours;
            return true;
        }
        /// <summary>The theme's colour for a system colour; other colours stay.</summary>
        internal static Color ThemeColor(Color aColor) { return aColor.IsSystemColor && mCurrent.TryGetValue(aColor.Name, out var wColor) ? wColor : aColor; }
        internal static void ApplyCurrent(Control aControl) { Apply(aControl, mCurrent); }
        /// <summary>The current theme's colour for the system colour that the colour is, or that the previous theme gave.</summary>
        static Color Swap(Color aColor, Dictionary<string, Color> aPrevious)
        {
            string wName = aColor.IsSystemColor ? aColor.Name : null;
            foreach (var wPair in aPrevious) if (wName == null && wPair.Value == aColor) wName = wPair.Key;
            return wName == null ? aColor : mCurrent.TryGetValue(wName, out var wColor) ? wColor : Color.FromName(wName);
        }
        static void Apply(DataGridViewCellStyle aStyle, Dictionary<string, Color> aPrevious)
        {
            aStyle.BackColor = Swap(aStyle.BackColor, aPrevious);
            aStyle.ForeColor = Swap(aStyle.ForeColor, aPrevious);
            aStyle.SelectionBackColor = Swap(aStyle.SelectionBackColor, aPrevious);
            aStyle.SelectionForeColor = Swap(aStyle.SelectionForeColor, aPrevious);
        }
        /// <summary>Re-colours the control and the controls under it.</summary>
        static void Apply(Control aControl, Dictionary<string, Color> aPrevious)
        {
            var wBack = Swap(aControl.BackColor, aPrevious);
            if (wBack != aControl.BackColor) aControl.BackColor = wBack;
            var wFore = Swap(aControl.ForeColor, aPrevious);
            if (wFore != aControl.ForeColor) aControl.ForeColor = wFore;
            if (aControl is DataGridView wGrid)
            {
                wGrid.EnableHeadersVisualStyles = false;
                wGrid.BackgroundColor = Swap(wGrid.BackgroundColor, aPrevious);
                wGrid.GridColor = Swap(wGrid.GridColor, aPrevious);
                Apply(wGrid.DefaultCellStyle, aPrevious);
                Apply(wGrid.ColumnHeadersDefaultCellStyle, aPrevious);
                Apply(wGrid.RowHeadersDefaultCellStyle, aPrevious);
            }
            foreach (Control wChild in aControl.Controls) Apply(wChild, aPrevious);
        }
    }

    public static class ControlHelper
    {
        public static T FindAncestor<T>(RadElement element) where T : RadElement { return element?.FindAncestor<T>(); }
        public static T FindAncestor<T>(Control control) where T : Control
        {
            for (var p = control?.Parent; p != null; p = p.Parent) if (p is T t) return t;
            return null;
        }
    }

    /// <summary>A keyboard shortcut: modifiers and keys.</summary>
    public class RadShortcut
    {
        public RadShortcut() { }
        public RadShortcut(Keys modifiers, params Keys[] keyMappings) { Modifiers = modifiers; KeyMappings = keyMappings; }
        public Keys Modifiers { get; set; }
        public Keys[] KeyMappings { get; set; } = new Keys[0];
        public bool IsShortcutCombination(Keys modifiers, params Keys[] keys)
        {
            if (modifiers != Modifiers || keys.Length != KeyMappings.Length) return false;
            for (int i = 0; i < keys.Length; i++) if (keys[i] != KeyMappings[i]) return false;
            return true;
        }
    }
    public class RadShortcutCollection : Collection<RadShortcut>
    {
        public RadShortcutCollection() { }
        public RadShortcutCollection(IShortcutProvider owner) { Owner = owner; }
        public IShortcutProvider Owner { get; }
        public void AddRange(params RadShortcut[] items) { foreach (var i in items) Add(i); }
    }
    public interface IShortcutProvider
    {
        RadShortcutCollection Shortcuts { get; }
        void OnShortcut(ShortcutEventArgs e);
        void OnPartialShortcut(PartialShortcutEventArgs e);
    }
    public class ShortcutEventArgs : EventArgs
    {
        public ShortcutEventArgs(Control focusedControl, RadShortcut shortcut) { FocusedControl = focusedControl; Shortcut = shortcut; }
        public Control FocusedControl { get; }
        public RadShortcut Shortcut { get; }
        public bool Handled { get; set; }
    }
    public class PartialShortcutEventArgs : ShortcutEventArgs
    {
        public PartialShortcutEventArgs(Control focusedControl, RadShortcut shortcut, Keys modifiers, Keys[] keys) : base(focusedControl, shortcut) { Modifiers = modifiers; Keys = keys; }
        public Keys Modifiers { get; }
        public Keys[] Keys { get; }
        public bool Collect { get; set; }
    }

    /// <summary>Routes key presses of the application to registered shortcut providers.</summary>
    public class RadShortcutManager : IMessageFilter
    {
        static RadShortcutManager instance;
        readonly List<IShortcutProvider> providers = new List<IShortcutProvider>();
        public static RadShortcutManager Instance { get { return instance ?? (instance = new RadShortcutManager()); } }
        public bool Enabled { get; set; } = true;
        RadShortcutManager() { Application.AddMessageFilter(this); }
        public void AddShortcutProvider(IShortcutProvider provider) { if (!providers.Contains(provider)) providers.Add(provider); }
        public void RemoveShortcutProvider(IShortcutProvider provider) { providers.Remove(provider); }
        public bool PreFilterMessage(ref Message m)
        {
            const int WM_KEYDOWN = 0x100, WM_SYSKEYDOWN = 0x104;
            if (!Enabled || (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN)) return false;
            var key = (Keys)(int)m.WParam & Keys.KeyCode;
            var mods = Control.ModifierKeys;
            foreach (var p in providers.ToArray())
                foreach (var s in p.Shortcuts)
                    if (s.IsShortcutCombination(mods, key))
                    {
                        var e = new ShortcutEventArgs(Control.FromHandle(m.HWnd), s);
                        p.OnShortcut(e);
                        if (e.Handled) return true;
                    }
            return false;
        }
    }
}

namespace Telerik.WinControls.UI
{
    using System.Drawing;
    using System.Windows.Forms;
    public class UIItemBase : RadItem
    {
        public virtual Color BorderColor { get; set; }
        public GradientStyles GradientStyle { get; set; }
        public float BorderWidth { get; set; }
        public BorderBoxStyle BorderBoxStyle { get; set; }
        public GradientStyles BorderGradientStyle { get; set; }
        public Padding BorderThickness { get; set; }
    }


    /// <summary>A light element that paints its own fill, border, text and image.</summary>
    public class LightVisualElement : UIItemBase
    {
        public static RadProperty DrawFillProperty = new RadProperty("DrawFill", typeof(bool));
        public static RadProperty GradientStyleProperty = new RadProperty("GradientStyle", typeof(GradientStyles));
        public static RadProperty GradientPercentageProperty = new RadProperty("GradientPercentage", typeof(float));
        public static RadProperty GradientPercentage2Property = new RadProperty("GradientPercentage2", typeof(float));
        public static RadProperty NumberOfColorsProperty = new RadProperty("NumberOfColors", typeof(int));
        public static RadProperty BackColor2Property = new RadProperty("BackColor2", typeof(Color));
        public static RadProperty BackColor3Property = new RadProperty("BackColor3", typeof(Color));
        public static RadProperty BackColor4Property = new RadProperty("BackColor4", typeof(Color));
        public static RadProperty BorderGradientStyleProperty = new RadProperty("BorderGradientStyle", typeof(GradientStyles));
        public static RadProperty BorderColorProperty = new RadProperty("BorderColor", typeof(Color));
        public static RadProperty BorderBoxStyleProperty = new RadProperty("BorderBoxStyle", typeof(BorderBoxStyle));
        public static RadProperty BorderLeftShadowColorProperty = new RadProperty("BorderLeftShadowColor", typeof(Color));
        public static RadProperty BorderRightShadowColorProperty = new RadProperty("BorderRightShadowColor", typeof(Color));
        public static RadProperty BorderTopShadowColorProperty = new RadProperty("BorderTopShadowColor", typeof(Color));
        public static RadProperty BorderBottomShadowColorProperty = new RadProperty("BorderBottomShadowColor", typeof(Color));
        public Color BorderLeftShadowColor { get; set; }
        public Color BorderRightShadowColor { get; set; }
        public Color BorderTopShadowColor { get; set; }
        public Color BorderBottomShadowColor { get; set; }
        public bool DrawText { get; set; } = true;
        public Image BackgroundImage { get; set; }
        public ImageLayout BackgroundImageLayout { get; set; }
        public int ImageIndex { get; set; } = -1;
        public string ImageKey { get; set; }
        public ImageLayout ImageLayout { get; set; }
    }

}

namespace Telerik.WinControls.Enumerations
{
    public enum ToggleState { Off, On, Indeterminate }
    public enum SortStyle { None, Ascending, Descending }
}

namespace Telerik.WinControls.Events
{
    public class RoutedEventArgs : System.EventArgs { }
}

namespace Telerik.WinControls.UI
{
    public enum RadDirection { Left, Right, Up, Down }

    public class StateChangedEventArgs : System.EventArgs
    {
        public StateChangedEventArgs(Telerik.WinControls.Enumerations.ToggleState state) { ToggleState = state; }
        public Telerik.WinControls.Enumerations.ToggleState ToggleState { get; }
    }
}
