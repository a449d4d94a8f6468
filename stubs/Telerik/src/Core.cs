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
    /// <summary>
    /// Imitates the Telerik element tree on plain Windows Forms. A RadElementCollection sets each
    /// new child's parent and hands it to the hosting RadControl, and ElementTree walks up the
    /// parents to a root bound to one Control. VisualElement colours default to system colours that
    /// ThemeResolutionService maps to the loaded theme's colours. That service also re-colours the
    /// open forms when the theme changes. RadShortcutManager filters the application's key-down
    /// messages and offers them to the registered providers.
    /// </summary>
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
        public RadProperty(string aName, Type aType) { Name = aName; PropertyType = aType; }
        public string Name { get; }
        public Type PropertyType { get; }
        /// <summary>
        /// The owner type and metadata are ignored, and each call returns a new unregistered
        /// property. Telerik instead records the property with its owner type and its metadata,
        /// including the default value.
        /// </summary>
        public static RadProperty Register(string aName, Type aPropertyType, Type aOwnerType, object aMetadata) { return new RadProperty(aName, aPropertyType); }
    }

    public class RadPropertyValue
    {
        public RadPropertyValue(RadProperty aProperty) { Property = aProperty; }
        public RadProperty Property { get; }
        public object Value { get; set; }
    }

    public class RadPropertyChangedEventArgs : EventArgs
    {
        public RadPropertyChangedEventArgs(RadProperty aProperty, object aOldValue, object aNewValue) { Property = aProperty; OldValue = aOldValue; NewValue = aNewValue; }
        public RadProperty Property { get; }
        public object OldValue { get; }
        public object NewValue { get; }
    }
    public delegate void RadPropertyChangedEventHandler(object aSender, RadPropertyChangedEventArgs aArgs);

    /// <summary>Holds named property values and raises OnPropertyChanged when one changes.</summary>
    public class RadObject : DisposableObject, INotifyPropertyChanged
    {
        readonly Dictionary<string, RadPropertyValue> mValues = new Dictionary<string, RadPropertyValue>();
        /// <summary>
        /// Nothing in this stub raises PropertyChanged; only RadPropertyChanged is raised. In
        /// Telerik, RadObject also raises PropertyChanged for its notifying properties.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        public event RadPropertyChangedEventHandler RadPropertyChanged;

        /// <summary>
        /// A property that was never set gives null here. Telerik returns the default value from
        /// the property's metadata.
        /// </summary>
        public object GetValue(RadProperty aProperty)
        {
            return mValues.TryGetValue(aProperty.Name, out var wV) ? wV.Value : null;
        }
        public ValueUpdateResult SetValue(RadProperty aProperty, object aValue)
        {
            if (!mValues.TryGetValue(aProperty.Name, out var wV)) mValues[aProperty.Name] = wV = new RadPropertyValue(aProperty);
            return SetValueCore(wV, null, aValue, ValueSource.Local);
        }
        protected virtual ValueUpdateResult SetValueCore(RadPropertyValue aPropVal, object aPropModifier, object aNewValue, ValueSource aSource)
        {
            object wOld = aPropVal.Value;
            aNewValue = CoerceValue(aPropVal, aNewValue);
            if (Equals(wOld, aNewValue)) return ValueUpdateResult.UpdatedNotChanged;
            aPropVal.Value = aNewValue;
            OnPropertyChanged(new RadPropertyChangedEventArgs(aPropVal.Property, wOld, aNewValue));
            return ValueUpdateResult.Updated;
        }
        protected virtual object CoerceValue(RadPropertyValue aPropVal, object aBaseValue) { return aBaseValue; }
        protected virtual void OnPropertyChanged(RadPropertyChangedEventArgs aArgs)
        {
            RadPropertyChanged?.Invoke(this, aArgs);
        }
    }

    /// <summary>The tree an element belongs to: the control that hosts it and its root.</summary>
    public class ComponentThemableElementTree
    {
        public ComponentThemableElementTree(Control aControl)
        {
            Control = aControl;
            RootElement = new RootRadElement { mTree = this };
            aControl.HandleCreated += (aSender, aArgs) => ThemeResolutionService.ApplyCurrent(aControl);
        }
        public Control Control { get; }
        public RootRadElement RootElement { get; }
        public void Invalidate() { Control?.Invalidate(); }
        /// <summary>
        /// Hit-testing works only when the host is a RadGridView, where it asks that grid for a
        /// cell element. Any other control gives null, whereas Telerik hit-tests the whole element
        /// tree.
        /// </summary>
        public RadElement GetElementAtPoint(Point aPoint) { return Control is Telerik.WinControls.UI.RadGridView wG ? wG.CellElementAt(aPoint) : null; }
    }

    public class RadElementCollection : Collection<RadElement>
    {
        readonly RadElement mOwner;
        public RadElementCollection(RadElement aOwner) { this.mOwner = aOwner; }
        protected override void InsertItem(int aIndex, RadElement aItem)
        {
            base.InsertItem(aIndex, aItem);
            if (aItem == null) return;
            aItem.SetParent(mOwner);
            (mOwner.ElementTree?.Control as RadControl)?.HostElements(aItem);
        }
        protected override void SetItem(int aIndex, RadElement aItem) { base.SetItem(aIndex, aItem); if (aItem != null) aItem.SetParent(mOwner); }
        protected override void RemoveItem(int aIndex) { var wElement = this[aIndex]; base.RemoveItem(aIndex); wElement?.SetParent(null); }
        public void AddRange(params RadElement[] aItems) { foreach (var i in aItems) Add(i); }
    }

    public class RadItemCollection : Collection<RadItem>
    {
        public event EventHandler ItemsChanged;
        public RadItem this[string aName] { get { foreach (var i in this) if (i.Name == aName) return i; foreach (var i in this) if (i.Text == aName) return i; return null; } }
        public void AddRange(params RadItem[] aItems) { foreach (var i in aItems) Add(i); }
        public void AddRange(IEnumerable<RadItem> aItems) { foreach (var i in aItems) Add(i); }
        protected override void InsertItem(int aIndex, RadItem aItem) { base.InsertItem(aIndex, aItem); ItemsChanged?.Invoke(this, EventArgs.Empty); }
        protected override void RemoveItem(int aIndex) { base.RemoveItem(aIndex); ItemsChanged?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); ItemsChanged?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>Items that a parent element shows as its children.</summary>
    public class RadItemOwnerCollection : RadItemCollection
    {
        public RadItemOwnerCollection() { }
        public RadItemOwnerCollection(RadElement aOwner) { Owner = aOwner; }
        public RadElement Owner { get; set; }
    }

    /// <summary>A node of the element tree: children, layout hints and the theme type it is styled as.</summary>
    public class RadElement : RadObject
    {
        private RadElement parent; // named as UILib reads it by reflection
        internal ComponentThemableElementTree mTree;
        readonly RadElementCollection mChildren;
        ElementVisibility mVisibility;
        bool mEnabled = true;

        public static RadProperty VisibilityProperty = new RadProperty("Visibility", typeof(ElementVisibility));

        public RadElement()
        {
            mChildren = new RadElementCollection(this);
            CreateChildElements();
        }
        internal void SetParent(RadElement aP) { parent = aP; OnParentChanged(aP); }
        protected virtual void OnParentChanged(RadElement aPreviousParent) { }
        protected RadElement InheritanceParent { get { return parent; } }

        public RadElement Parent { get { return parent; } }
        public RadElementCollection Children { get { return mChildren; } }
        public virtual ComponentThemableElementTree ElementTree { get { return mTree ?? parent?.ElementTree; } }
        public string Name { get; set; }
        public virtual string Text { get; set; }
        public string Class { get; set; }
        public object Tag { get; set; }
        public virtual ElementVisibility Visibility
        {
            get { return mVisibility; }
            set { if (mVisibility != value) { var wOld = mVisibility; mVisibility = value; OnPropertyChanged(new RadPropertyChangedEventArgs(VisibilityProperty, wOld, value)); } }
        }
        public bool IsVisible { get { return mVisibility == ElementVisibility.Visible; } }
        public virtual bool Enabled { get { return mEnabled; } set { if (mEnabled == value) return; mEnabled = value; OnEnabledChanged(EventArgs.Empty); } }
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
        protected virtual SizeF MeasureOverride(SizeF aAvailableSize) { return SizeF.Empty; }
        protected virtual SizeF ArrangeOverride(SizeF aFinalSize) { return aFinalSize; }
        public void Measure(SizeF aAvailableSize) { DesiredSize = MeasureOverride(aAvailableSize); }
        public void Arrange(RectangleF aFinalRect) { ArrangeOverride(aFinalRect.Size); }
        public virtual void Invalidate() { ElementTree?.Invalidate(); }
        public virtual bool Focus() { IsFocused = true; ElementTree?.Control?.Focus(); return true; }
        /// <summary>
        /// SuspendLayout and ResumeLayout, and the property-notification pair below them, do
        /// nothing in this stub. Layout and notifications carry on as usual between the calls,
        /// unlike Telerik, which defers them until the matching resume.
        /// </summary>
        public void SuspendLayout() { }
        public void ResumeLayout(bool aPerformLayout) { }
        public void SuspendPropertyNotifications() { }
        public void ResumePropertyNotifications() { }
        public RadElement GetChildAt(int aIndex) { return aIndex < mChildren.Count ? mChildren[aIndex] : null; }
        public IEnumerable<RadElement> GetChildren(ChildrenListOptions aOptions) { return aOptions == ChildrenListOptions.IncludeOnlyVisible ? new List<RadElement>(mChildren).FindAll(c => c.IsVisible) : new List<RadElement>(mChildren); }
        public virtual RectangleF GetClientRectangle(SizeF aFinalSize) { return new RectangleF(Padding.Left, Padding.Top, Math.Max(0, aFinalSize.Width - Padding.Horizontal), Math.Max(0, aFinalSize.Height - Padding.Vertical)); }
        public UseSystemSkinMode UseSystemSkin { get; set; }
        public static RadProperty ZIndexProperty = new RadProperty("ZIndex", typeof(int));
        public event EventHandler EnabledChanged;
        protected virtual void OnEnabledChanged(EventArgs aArgs) { EnabledChanged?.Invoke(this, aArgs); }
        public T FindAncestor<T>() where T : RadElement
        {
            for (var wP = parent; wP != null; wP = wP.parent) if (wP is T wT) return wT;
            return null;
        }
        public T FindDescendant<T>() where T : RadElement
        {
            foreach (var wC in mChildren)
            {
                if (wC is T wT) return wT;
                var wD = wC.FindDescendant<T>();
                if (wD != null) return wD;
            }
            return null;
        }
        public IEnumerable<RadElement> GetDescendants()
        {
            foreach (var wC in mChildren)
            {
                yield return wC;
                foreach (var wD in wC.GetDescendants()) yield return wD;
            }
        }
        public Point PointToScreen(Point aPoint) { return ElementTree?.Control?.PointToScreen(aPoint) ?? aPoint; }
        /// <summary>
        /// Both ResetValue overloads do nothing here, so a local value stays set. Telerik clears
        /// the value so the property falls back to its style or default value.
        /// </summary>
        public void ResetValue(RadProperty aProperty) { }
        public void ResetValue(RadProperty aProperty, ValueResetFlags aFlags) { }
        /// <summary>
        /// An empty body in this stub, so neither the z-order nor ZIndex changes.
        /// </summary>
        public void BringToFront() { }
        public virtual void CallDoClick(EventArgs aArgs) { OnClick(aArgs); }
        public void PerformClick() { OnClick(EventArgs.Empty); }
        protected virtual void OnClick(EventArgs aArgs) { Click?.Invoke(this, aArgs); }
        protected virtual void OnDoubleClick(EventArgs aArgs) { DoubleClick?.Invoke(this, aArgs); }
        protected virtual void OnMouseDown(MouseEventArgs aArgs) { MouseDown?.Invoke(this, aArgs); }
        protected virtual void OnMouseUp(MouseEventArgs aArgs) { MouseUp?.Invoke(this, aArgs); }
        protected virtual void OnMouseMove(MouseEventArgs aArgs) { MouseMove?.Invoke(this, aArgs); }
        protected virtual void OnMouseEnter(EventArgs aArgs) { MouseEnter?.Invoke(this, aArgs); }
        protected virtual void OnMouseLeave(EventArgs aArgs) { MouseLeave?.Invoke(this, aArgs); }
        internal void RaiseMouseMove(MouseEventArgs aArgs) { OnMouseMove(aArgs); }
        internal void RaiseMouseLeave() { OnMouseLeave(EventArgs.Empty); }
        protected virtual void OnToolTipTextNeeded(object aSender, ToolTipTextNeededEventArgs aArgs) { ToolTipTextNeeded?.Invoke(aSender, aArgs); }
        protected override void DisposeManagedResources()
        {
            foreach (var wC in new List<RadElement>(mChildren)) wC.Dispose();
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
        public override ComponentThemableElementTree ElementTree { get { return mTree; } }
    }


    /// <summary>An element that paints: colours, font and smoothing.</summary>
    public class VisualElement : RadElement
    {
        Color? backColor, mForeColor;
        /// <summary>The theme colour of the element until a colour is set on it.</summary>
        protected virtual Color DefaultBack { get { return SystemColors.Control; } }
        protected virtual Color DefaultFore { get { return SystemColors.ControlText; } }
        public virtual Color BackColor { get { return backColor ?? ThemeResolutionService.ThemeColor(DefaultBack); } set { backColor = value; Invalidate(); } }
        public virtual Color ForeColor { get { return mForeColor ?? ThemeResolutionService.ThemeColor(DefaultFore); } set { mForeColor = value; Invalidate(); } }
        internal bool HasBackColor { get { return backColor.HasValue; } }
        internal bool HasForeColor { get { return mForeColor.HasValue; } }
        public virtual Font Font { get; set; } = Control.DefaultFont;
        public double Opacity { get; set; } = 1;
    }


    /// <summary>An element the user can act on: text, image, click and key events.</summary>
    public class RadItem : VisualElement
    {
        string mText = "";
        public static RadProperty TextProperty = new RadProperty("Text", typeof(string));
        public override string Text
        {
            get { return mText; }
            set
            {
                if (mText == value) return;
                var wArgs = new TextChangingEventArgs(mText, value);
                OnTextChanging(wArgs);
                if (wArgs.Cancel) return;
                var wOld = mText;
                mText = value ?? "";
                OnTextChanged(EventArgs.Empty);
                OnPropertyChanged(new RadPropertyChangedEventArgs(TextProperty, wOld, mText));
            }
        }
        /// <summary>Takes text already changed elsewhere (a hosted text box): raises TextChanged only.</summary>
        internal void SetTextQuietly(string aValue)
        {
            if (mText == aValue) return;
            var wOld = mText;
            mText = aValue ?? "";
            OnTextChanged(EventArgs.Empty);
            OnPropertyChanged(new RadPropertyChangedEventArgs(TextProperty, wOld, mText));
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
        protected virtual void OnTextChanging(TextChangingEventArgs aArgs) { TextChanging?.Invoke(this, aArgs); }
        protected virtual void OnTextChanged(EventArgs aArgs) { TextChanged?.Invoke(this, aArgs); }
        protected virtual void OnKeyDown(KeyEventArgs aArgs) { KeyDown?.Invoke(this, aArgs); }
        protected virtual void OnKeyUp(KeyEventArgs aArgs) { KeyUp?.Invoke(this, aArgs); }
        protected virtual void OnKeyPress(KeyPressEventArgs aArgs) { KeyPress?.Invoke(this, aArgs); }
        internal void RaiseKeyDown(KeyEventArgs aArgs) { OnKeyDown(aArgs); }
        internal void RaiseKeyUp(KeyEventArgs aArgs) { OnKeyUp(aArgs); }
        internal void RaiseKeyPress(KeyPressEventArgs aArgs) { OnKeyPress(aArgs); }
        internal void RaiseGotFocus() { GotFocus?.Invoke(this, EventArgs.Empty); }
        internal void RaiseLostFocus() { LostFocus?.Invoke(this, EventArgs.Empty); }
    }

    public class TextChangingEventArgs : CancelEventArgs
    {
        public TextChangingEventArgs(string aOldValue, string aNewValue) { OldValue = aOldValue; NewValue = aNewValue; }
        public string OldValue { get; }
        public string NewValue { get; set; }
    }
    public delegate void TextChangingEventHandler(object aSender, TextChangingEventArgs aArgs);

    public class ToolTipTextNeededEventArgs : EventArgs
    {
        public ToolTipTextNeededEventArgs(ToolTip aToolTip, string aToolTipText) { ToolTip = aToolTip; ToolTipText = aToolTipText; }
        public ToolTip ToolTip { get; }
        public string ToolTipText { get; set; }
    }
    public delegate void ToolTipTextNeededEventHandler(object aSender, ToolTipTextNeededEventArgs aArgs);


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
        public static T FindAncestor<T>(RadElement aElement) where T : RadElement { return aElement?.FindAncestor<T>(); }
        public static T FindAncestor<T>(Control aControl) where T : Control
        {
            for (var wP = aControl?.Parent; wP != null; wP = wP.Parent) if (wP is T wT) return wT;
            return null;
        }
    }

    /// <summary>A keyboard shortcut: modifiers and keys.</summary>
    public class RadShortcut
    {
        public RadShortcut() { }
        public RadShortcut(Keys aModifiers, params Keys[] aKeyMappings) { Modifiers = aModifiers; KeyMappings = aKeyMappings; }
        public Keys Modifiers { get; set; }
        public Keys[] KeyMappings { get; set; } = new Keys[0];
        public bool IsShortcutCombination(Keys aModifiers, params Keys[] aKeys)
        {
            if (aModifiers != Modifiers || aKeys.Length != KeyMappings.Length) return false;
            for (int i = 0; i < aKeys.Length; i++) if (aKeys[i] != KeyMappings[i]) return false;
            return true;
        }
    }
    public class RadShortcutCollection : Collection<RadShortcut>
    {
        public RadShortcutCollection() { }
        public RadShortcutCollection(IShortcutProvider aOwner) { Owner = aOwner; }
        public IShortcutProvider Owner { get; }
        public void AddRange(params RadShortcut[] aItems) { foreach (var i in aItems) Add(i); }
    }
    public interface IShortcutProvider
    {
        RadShortcutCollection Shortcuts { get; }
        void OnShortcut(ShortcutEventArgs aArgs);
        void OnPartialShortcut(PartialShortcutEventArgs aArgs);
    }
    public class ShortcutEventArgs : EventArgs
    {
        public ShortcutEventArgs(Control aFocusedControl, RadShortcut aShortcut) { FocusedControl = aFocusedControl; Shortcut = aShortcut; }
        public Control FocusedControl { get; }
        public RadShortcut Shortcut { get; }
        public bool Handled { get; set; }
    }
    public class PartialShortcutEventArgs : ShortcutEventArgs
    {
        public PartialShortcutEventArgs(Control aFocusedControl, RadShortcut aShortcut, Keys aModifiers, Keys[] aKeys) : base(aFocusedControl, aShortcut) { Modifiers = aModifiers; Keys = aKeys; }
        public Keys Modifiers { get; }
        public Keys[] Keys { get; }
        public bool Collect { get; set; }
    }

    /// <summary>Routes key presses of the application to registered shortcut providers.</summary>
    public class RadShortcutManager : IMessageFilter
    {
        static RadShortcutManager mInstance;
        readonly List<IShortcutProvider> mProviders = new List<IShortcutProvider>();
        public static RadShortcutManager Instance { get { return mInstance ?? (mInstance = new RadShortcutManager()); } }
        public bool Enabled { get; set; } = true;
        RadShortcutManager() { Application.AddMessageFilter(this); }
        public void AddShortcutProvider(IShortcutProvider aProvider) { if (!mProviders.Contains(aProvider)) mProviders.Add(aProvider); }
        public void RemoveShortcutProvider(IShortcutProvider aProvider) { mProviders.Remove(aProvider); }
        /// <summary>
        /// Only a single key together with the current modifiers is matched against each shortcut.
        /// OnPartialShortcut is never called, so a shortcut that needs more than one key never
        /// fires. Telerik collects such key sequences through partial shortcuts.
        /// </summary>
        public bool PreFilterMessage(ref Message aM)
        {
            const int WM_KEYDOWN = 0x100, WM_SYSKEYDOWN = 0x104;
            if (!Enabled || (aM.Msg != WM_KEYDOWN && aM.Msg != WM_SYSKEYDOWN)) return false;
            var wKey = (Keys)(int)aM.WParam & Keys.KeyCode;
            var wMods = Control.ModifierKeys;
            foreach (var wP in mProviders.ToArray())
                foreach (var wS in wP.Shortcuts)
                    if (wS.IsShortcutCombination(wMods, wKey))
                    {
                        var wArgs = new ShortcutEventArgs(Control.FromHandle(aM.HWnd), wS);
                        wP.OnShortcut(wArgs);
                        if (wArgs.Handled) return true;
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
        public StateChangedEventArgs(Telerik.WinControls.Enumerations.ToggleState aState) { ToggleState = aState; }
        public Telerik.WinControls.Enumerations.ToggleState ToggleState { get; }
    }
}
