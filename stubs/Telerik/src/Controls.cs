// Stands in for Telerik UI for WinForms: RadControl and the simple controls (form, button, label, text box,
// check box, radio button, group box, panel, progress bar, spin editor, date picker, colour box), each on a
// plain Windows Forms control so screens open and events fire.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls
{
    /// <summary>A control that owns an element tree; the visible work is done by hosted Windows Forms controls.</summary>
    public class RadControl : ScrollableControl, ISupportInitialize
    {
        readonly ComponentThemableElementTree elementTree;
        string themeClassName;
        public RadControl()
        {
            elementTree = new ComponentThemableElementTree(this);
            CreateChildItems(elementTree.RootElement);
        }
        protected virtual void CreateChildItems(RadElement parent) { }
        public RootRadElement RootElement { get { return elementTree.RootElement; } }
        public ComponentThemableElementTree ElementTree { get { return elementTree; } }
        public virtual string ThemeClassName { get { return themeClassName ?? GetType().FullName; } set { themeClassName = value; } }
        public bool EnableTheming { get; set; } = true;
        public bool Focusable { get { return TabStop; } set { TabStop = value; foreach (Control c in Controls) c.TabStop = value; } }
        public bool ShowItemToolTips { get; set; } = true;
        public ImageList ImageList { get; set; }
        public RadElement GetChildAt(int index) { return RootElement.GetChildAt(index); }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
        public event ToolTipTextNeededEventHandler ToolTipTextNeeded;
        protected virtual void OnToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e) { ToolTipTextNeeded?.Invoke(sender, e); }
        public void SuspendUpdate() { SuspendLayout(); }
        public void ResumeUpdate() { ResumeLayout(); }
        internal void Host(Control c) { c.Dock = DockStyle.Fill; Controls.Add(c); }

        readonly System.Collections.Generic.Dictionary<RadElement, Control> hostedElements = new System.Collections.Generic.Dictionary<RadElement, Control>();
        /// <summary>Buttons and check boxes that callers put into a layout panel of the tree are shown as
        /// Windows Forms buttons and check boxes docked beside the hosted control; their clicks click the element.</summary>
        internal void HostElements(RadElement root)
        {
            var all = new System.Collections.Generic.List<RadElement> { root };
            all.AddRange(root.GetDescendants());
            foreach (var e in all)
            {
                if (!(e.Parent is Telerik.WinControls.Layouts.LayoutPanel) || !(e is UI.RadButtonItem item) || hostedElements.ContainsKey(e)) continue;
                Control c;
                if (e is UI.RadToggleButtonElement toggle)
                {
                    var box = new CheckBox { Text = item.Text, AutoSize = true, Checked = toggle.IsChecked };
                    box.CheckedChanged += (s, a) => toggle.IsChecked = box.Checked;
                    toggle.ToggleStateChanged += (s, a) => box.Checked = toggle.IsChecked;
                    c = box;
                }
                else
                {
                    var button = new Button { Text = item.Text, Image = item.Image, FlatStyle = FlatStyle.Flat, TabStop = false };
                    button.Width = Math.Max(22, TextRenderer.MeasureText(item.Text ?? "", Font).Width + 12 + (item.Image?.Width ?? 0));
                    button.Click += (s, a) => item.PerformClick();
                    c = button;
                }
                c.Dock = Telerik.WinControls.Layouts.DockLayoutPanel.GetDock(e) == Telerik.WinControls.Layouts.Dock.Left ? DockStyle.Left : DockStyle.Right;
                c.Visible = e.Visibility == ElementVisibility.Visible;
                item.TextChanged += (s, a) => c.Text = item.Text;
                item.RadPropertyChanged += (s, a) => { if (a.Property == RadElement.VisibilityProperty) c.Visible = e.Visibility == ElementVisibility.Visible; };
                hostedElements[e] = c;
                Controls.Add(c);
            }
            foreach (Control c in Controls) if (c.Dock == DockStyle.Fill) c.BringToFront();
        }
    }

    public enum ProgressOrientation { Top, Bottom, Left, Right }

    /// <summary>Message boxes shown with the Windows Forms message box.</summary>
    public class ControlBehavior : IDisposable { public void Dispose() { } }

    public class RadMessageBox
    {
        private static Form radMessageBoxForm;
        public static DialogResult Show(string text) { return MessageBox.Show(text); }
        public static DialogResult Show(string text, string caption) { return MessageBox.Show(text, caption); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(text, caption, buttons); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon) { return MessageBox.Show(text, caption, buttons, ToIcon(icon)); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(text, caption, buttons, ToIcon(icon), defaultButton); }
        public static DialogResult Show(IWin32Window parent, string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon) { return MessageBox.Show(parent, text, caption, buttons, ToIcon(icon)); }
        public static DialogResult Show(IWin32Window parent, string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(parent, text, caption, buttons, ToIcon(icon), defaultButton); }
        static MessageBoxIcon ToIcon(RadMessageIcon icon)
        {
            switch (icon)
            {
                case RadMessageIcon.Info: return MessageBoxIcon.Information;
                case RadMessageIcon.Question: return MessageBoxIcon.Question;
                case RadMessageIcon.Exclamation: return MessageBoxIcon.Exclamation;
                case RadMessageIcon.Error: return MessageBoxIcon.Error;
                default: return MessageBoxIcon.None;
            }
        }
    }
}

namespace Telerik.WinControls.UI
{
    /// <summary>A form with the element tree of a RadControl.</summary>
    public class RadForm : Form, ISupportInitialize
    {
        readonly ComponentThemableElementTree elementTree;
        string themeClassName;
        public RadForm() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); elementTree = new ComponentThemableElementTree(this); FormElement = new RadFormElement(); elementTree.RootElement.Children.Add(FormElement); }
        public RootRadElement RootElement { get { return elementTree.RootElement; } }
        public ComponentThemableElementTree ElementTree { get { return elementTree; } }
        public RadFormElement FormElement { get; }
        public virtual string ThemeClassName { get { return themeClassName ?? GetType().FullName; } set { themeClassName = value; } }
        public bool AllowResize { get; set; } = true;
        public Padding BorderWidth { get; set; }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public class RadFormElement : LightVisualElement
    {
        public BorderPrimitive Border { get; } = new BorderPrimitive();
    }

    /// <summary>A push button: a hosted Windows Forms button whose clicks are the control's clicks.</summary>
    public class RadButtonBase : RadControl, IButtonControl
    {
        protected readonly Button button = new Button { FlatStyle = FlatStyle.Standard };
        public RadButtonBase()
        {
            ButtonElement = CreateButtonElement();
            RootElement.Children.Add(ButtonElement);
            Host(button);
            button.Click += (s, e) => { ButtonElement.CallDoClick(e); OnClick(e); };
            button.MouseDown += (s, e) => OnMouseDown(e);
            button.MouseUp += (s, e) => OnMouseUp(e);
            button.KeyDown += (s, e) => OnKeyDown(e);
            button.MouseEnter += (s, e) => OnMouseEnter(e);
            button.MouseLeave += (s, e) => OnMouseLeave(e);
        }
        protected virtual RadButtonElement CreateButtonElement() { return new RadButtonElement(); }
        public RadButtonElement ButtonElement { get; }
        public override string Text { get { return base.Text; } set { base.Text = value; button.Text = value; ButtonElement.Text = value; } }
        public Image Image { get { return button.Image; } set { button.Image = value; } }
        public ContentAlignment ImageAlignment { get { return button.ImageAlign; } set { button.ImageAlign = value; } }
        public ContentAlignment TextAlignment { get { return button.TextAlign; } set { button.TextAlign = value; } }
        public TextImageRelation TextImageRelation { get { return button.TextImageRelation; } set { button.TextImageRelation = value; } }
        public DisplayStyle DisplayStyle { get; set; }
        public DialogResult DialogResult { get { return button.DialogResult; } set { button.DialogResult = value; } }
        public void NotifyDefault(bool value) { }
        public void PerformClick() { button.PerformClick(); }
        public override Color BackColor { get { return base.BackColor; } set { base.BackColor = value; button.BackColor = value; } }
        public override Color ForeColor { get { return base.ForeColor; } set { base.ForeColor = value; button.ForeColor = value; } }
    }
    public class RadButton : RadButtonBase { public Size ImageScalingSize { get; set; } }

    public class RadToggleButton : RadButtonBase
    {
        ToggleState state;
        public RadToggleButton() { button.Click += (s, e) => ToggleState = state == ToggleState.On ? ToggleState.Off : ToggleState.On; }
        public ToggleState ToggleState
        {
            get { return state; }
            set { if (state == value) return; state = value; button.FlatStyle = value == ToggleState.On ? FlatStyle.Flat : FlatStyle.Standard; ToggleStateChanged?.Invoke(this, new StateChangedEventArgs(value)); IsCheckedChanged?.Invoke(this, EventArgs.Empty); }
        }
        public bool IsChecked { get { return state == ToggleState.On; } set { ToggleState = value ? ToggleState.On : ToggleState.Off; } }
        public event StateChangedEventHandler ToggleStateChanged;
        public event EventHandler IsCheckedChanged;
    }
    public delegate void StateChangedEventHandler(object sender, StateChangedEventArgs args);

    /// <summary>A text label: a hosted Windows Forms label.</summary>
    public class RadLabel : RadControl
    {
        readonly Label label = new Label { AutoSize = false, BackColor = Color.Transparent };
        public RadLabel()
        {
            LabelElement = new RadLabelElement();
            RootElement.Children.Add(LabelElement);
            Host(label);
            AutoSize = true;
            label.Click += (s, e) => OnClick(e);
            label.DoubleClick += (s, e) => OnDoubleClick(e);
            label.MouseDown += (s, e) => OnMouseDown(e);
            label.MouseUp += (s, e) => OnMouseUp(e);
            label.MouseEnter += (s, e) => OnMouseEnter(e);
            label.MouseLeave += (s, e) => OnMouseLeave(e);
            label.MouseMove += (s, e) => OnMouseMove(e);
            LabelElement.TextChanged += (s, e) => { label.Text = LabelElement.Text; base.Text = LabelElement.Text; if (AutoSize) Size = PreferredSize; };
        }
        public RadLabelElement LabelElement { get; }
        public override string Text { get { return LabelElement.Text; } set { LabelElement.Text = value; } }
        public override Size GetPreferredSize(Size proposedSize) { var s = TextRenderer.MeasureText(label.Text ?? "", Font); return new Size(s.Width + 4, s.Height + 2); }
        public ContentAlignment TextAlignment { get { return label.TextAlign; } set { label.TextAlign = value; } }
        public Image Image { get { return label.Image; } set { label.Image = value; } }
        public ContentAlignment ImageAlignment { get { return label.ImageAlign; } set { label.ImageAlign = value; } }
        public TextImageRelation TextImageRelation { get; set; }
        public bool UseMnemonic { get { return label.UseMnemonic; } set { label.UseMnemonic = value; } }
        public override Color ForeColor { get { return base.ForeColor; } set { base.ForeColor = value; label.ForeColor = value; } }
    }

    public class RadLabelElement : LightVisualElement
    {
    }
    public class LabelElement : LightVisualElement { }

    /// <summary>A check box: a hosted Windows Forms check box with a three-way toggle state.</summary>
    public class RadCheckBox : RadControl
    {
        readonly CheckBox box = new CheckBox();
        public RadCheckBox()
        {
            ButtonElement = new RadCheckBoxElement();
            RootElement.Children.Add(ButtonElement);
            Host(box);
            var last = ToggleState.Off;
            EventHandler changed = (s, e) =>
            {
                var st = box.CheckState == CheckState.Checked ? ToggleState.On : box.CheckState == CheckState.Indeterminate ? ToggleState.Indeterminate : ToggleState.Off;
                if (st == last) return;
                last = st;
                ButtonElement.ToggleState = st;
                ToggleStateChanged?.Invoke(this, new StateChangedEventArgs(st));
                CheckStateChanged?.Invoke(this, EventArgs.Empty);
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            };
            box.CheckStateChanged += changed;
            box.CheckedChanged += changed;
            box.Click += (s, e) => OnClick(e);
            box.KeyDown += (s, e) => OnKeyDown(e);
        }
        public RadCheckBoxElement ButtonElement { get; }
        public ControlBehavior Behavior { get; } = new ControlBehavior();
        public override string Text { get { return base.Text; } set { base.Text = value; box.Text = value; } }
        public ToggleState ToggleState
        {
            get { return box.CheckState == CheckState.Checked ? ToggleState.On : box.CheckState == CheckState.Indeterminate ? ToggleState.Indeterminate : ToggleState.Off; }
            set { box.CheckState = value == ToggleState.On ? CheckState.Checked : value == ToggleState.Indeterminate ? CheckState.Indeterminate : CheckState.Unchecked; }
        }
        public bool Checked { get { return box.Checked; } set { box.Checked = value; } }
        public bool IsChecked { get { return box.Checked; } set { box.Checked = value; } }
        public CheckState CheckState { get { return box.CheckState; } set { box.CheckState = value; } }
        public ContentAlignment TextAlignment { get { return box.TextAlign; } set { box.TextAlign = value; } }
        public event StateChangedEventHandler ToggleStateChanged;
        public event EventHandler CheckStateChanged;
        public event EventHandler CheckedChanged;
        public override Color ForeColor { get { return base.ForeColor; } set { base.ForeColor = value; box.ForeColor = value; } }
    }

    public class RadToggleButtonElement : RadButtonElement
    {
        ToggleState toggleState;
        public ToggleState ToggleState { get { return toggleState; } set { if (toggleState == value) return; toggleState = value; ToggleStateChanged?.Invoke(this, new StateChangedEventArgs(value)); } }
        public event StateChangedEventHandler ToggleStateChanged;
        public bool IsChecked { get { return ToggleState == ToggleState.On; } set { ToggleState = value ? ToggleState.On : ToggleState.Off; } }
    }
    public class RadCheckBoxElement : RadToggleButtonElement
    {
        public bool Checked { get { return IsChecked; } set { IsChecked = value; } }
        public bool ReadOnly { get; set; }
    }
    public class RadRadioButtonElement : RadToggleButtonElement { }

    /// <summary>A radio button: a hosted Windows Forms radio button.</summary>
    public class RadRadioButton : RadControl
    {
        readonly RadioButton box = new RadioButton();
        public RadRadioButton()
        {
            ButtonElement = new RadRadioButtonElement();
            RootElement.Children.Add(ButtonElement);
            Host(box);
            box.CheckedChanged += (s, e) =>
            {
                ToggleStateChanged?.Invoke(this, new StateChangedEventArgs(ToggleState));
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            };
            box.Click += (s, e) => OnClick(e);
        }
        public RadRadioButtonElement ButtonElement { get; }
        public override string Text { get { return base.Text; } set { base.Text = value; box.Text = value; } }
        public ToggleState ToggleState { get { return box.Checked ? ToggleState.On : ToggleState.Off; } set { box.Checked = value == ToggleState.On; } }
        public bool IsChecked { get { return box.Checked; } set { box.Checked = value; } }
        public bool Checked { get { return box.Checked; } set { box.Checked = value; } }
        public event StateChangedEventHandler ToggleStateChanged;
        public event EventHandler CheckedChanged;
        public override Color ForeColor { get { return base.ForeColor; } set { base.ForeColor = value; box.ForeColor = value; } }
    }

    public enum RadGroupBoxStyle { Standard, Office, Card }
    public enum GroupBoxStyle { Standard, Office }

    /// <summary>A group box: a panel whose header shows the text.</summary>
    public class RadGroupBox : RadControl
    {
        public RadGroupBox() { GroupBoxElement = new GroupBoxElement(); RootElement.Children.Add(GroupBoxElement); Padding = new Padding(2, 18, 2, 2); }
        public GroupBoxElement GroupBoxElement { get; }
        public RadGroupBoxStyle GroupBoxStyle { get; set; }
        public string HeaderText { get { return Text; } set { Text = value; } }
        public Padding HeaderMargin { get; set; }
        public string HeaderImageKey { get; set; }
        public int HeaderImageIndex { get; set; } = -1;
        public string FooterImageKey { get; set; }
        public int FooterImageIndex { get; set; } = -1;
        public override string Text { get { return base.Text; } set { base.Text = value; Invalidate(); } }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var h = (int)e.Graphics.MeasureString("X", Font).Height;
            e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, h / 2, Width - 1, Height - h / 2 - 1);
            using (var b = new SolidBrush(BackColor)) e.Graphics.FillRectangle(b, 6, 0, TextRenderer.MeasureText(Text ?? "", Font).Width, h);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Point(6, 0), ForeColor);
        }
    }
    public class GroupBoxElement : LightVisualElement
    {
        public GroupBoxHeaderElement Header { get; } = new GroupBoxHeaderElement();
        public GroupBoxContentElement Content { get; } = new GroupBoxContentElement();
        public RadGroupBoxStyle GroupBoxStyle { get; set; }
    }
    public class GroupBoxHeaderElement : LightVisualElement { public TextPrimitive TextPrimitive { get; } = new TextPrimitive(); public GroupBoxHeaderElement() { } }
    public class GroupBoxContentElement : LightVisualElement { }

    /// <summary>A panel with an element tree.</summary>
    public class RadPanel : RadControl
    {
        public RadPanel() { PanelElement = new RadPanelElement(); RootElement.Children.Add(PanelElement); }
        public RadPanelElement PanelElement { get; }
        public ContentAlignment TextAlignment { get; set; }
        public BorderStyle BorderStyle { get; set; }
    }
    public class RadPanelElement : LightVisualElement
    {
    }

    /// <summary>A progress bar: a hosted Windows Forms progress bar.</summary>
    public class RadProgressBar : RadControl
    {
        readonly ProgressBar bar = new ProgressBar();
        public RadProgressBar() { Host(bar); }
        public int Value1 { get { return bar.Value; } set { bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, value)); } }
        public int Value2 { get; set; }
        public ProgressOrientation ProgressOrientation { get; set; }
        public int Minimum { get { return bar.Minimum; } set { bar.Minimum = value; } }
        public int Maximum { get { return bar.Maximum; } set { bar.Maximum = value; } }
        public int ImageIndex { get; set; } = -1;
        public string ImageKey { get; set; }
        public ImageLayout ImageLayout { get; set; }
        public Color SeparatorColor1 { get; set; }
        public Color SeparatorColor2 { get; set; }
        public Color SeparatorColor3 { get; set; }
        public Color SeparatorColor4 { get; set; }
    }

    /// <summary>A numeric editor: a hosted Windows Forms up-down box.</summary>
    public class RadSpinEditor : RadControl
    {
        readonly NumericUpDown box = new NumericUpDown();
        public RadSpinEditor() { Host(box); box.ValueChanged += (s, e) => ValueChanged?.Invoke(this, e); }
        public decimal Value { get { return box.Value; } set { box.Value = Math.Max(box.Minimum, Math.Min(box.Maximum, value)); } }
        public decimal Minimum { get { return box.Minimum; } set { box.Minimum = value; } }
        public decimal Maximum { get { return box.Maximum; } set { box.Maximum = value; } }
        public bool ReadOnly { get { return box.ReadOnly; } set { box.ReadOnly = value; } }
        public event EventHandler ValueChanged;
    }

    /// <summary>A date editor: a hosted Windows Forms date picker.</summary>
    public class RadDateTimePicker : RadControl
    {
        readonly DateTimePicker picker = new DateTimePicker();
        public RadDateTimePicker()
        {
            DateTimePickerElement = new RadDateTimePickerElement();
            RootElement.Children.Add(DateTimePickerElement);
            Host(picker);
            picker.ValueChanged += (s, e) => ValueChanged?.Invoke(this, e);
        }
        public RadDateTimePickerElement DateTimePickerElement { get; }
        public DateTime Value { get { return picker.Value; } set { picker.Value = value; } }
        public DateTimePickerFormat Format { get { return picker.Format; } set { picker.Format = value; } }
        public string CustomFormat { get { return picker.CustomFormat; } set { picker.CustomFormat = value; } }
        public bool Checked { get { return picker.Checked; } set { picker.Checked = value; } }
        public string NullText { get; set; }
        public event EventHandler ValueChanged;
    }
    public class RadDateTimePickerElement : LightVisualElement
    {
        public RadDateTimePickerCalendar CurrentBehavior { get; } = new RadDateTimePickerCalendar();
        public RadDateTimePickerCalendar GetCurrentBehavior() { return CurrentBehavior; }
    }
    public class RadDateTimePickerCalendar
    {
        public RadDateTimePickerDropDown PopupControl { get; } = new RadDateTimePickerDropDown();
        public RadCalendar Calendar { get; } = new RadCalendar();
        public Size DropDownMinSize { get; set; }
    }
    public class RadDateTimePickerDropDown : RadPopupControlBase { public HorizontalPopupAlignment HorizontalPopupAlignment { get; set; } }
    public class RadCalendar : RadControl { }
    public class RadClock : RadControl { public LightVisualElement ClockElement { get; } = new LightVisualElement(); }

    /// <summary>A colour editor: a text box showing the colour and a button that opens the colour dialog.</summary>
    public class RadColorBox : RadControl
    {
        readonly Panel swatch = new Panel { Dock = DockStyle.Left, Width = 20, BorderStyle = BorderStyle.FixedSingle };
        readonly Button pick = new Button { Dock = DockStyle.Right, Width = 22, Text = "..." };
        Color value;
        public RadColorBox()
        {
            ColorBoxElement = new RadColorBoxElement();
            RootElement.Children.Add(ColorBoxElement);
            Controls.Add(swatch);
            Controls.Add(pick);
            pick.Click += (s, e) =>
            {
                using (var d = new ColorDialog { Color = Value })
                    if (d.ShowDialog(this) == DialogResult.OK) Value = d.Color;
            };
        }
        public RadColorBoxElement ColorBoxElement { get; }
        public Color Value
        {
            get { return value; }
            set
            {
                if (this.value == value) return;
                this.value = value;
                swatch.BackColor = value;
                ColorBoxElement.Value = value;
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        public RadColorDialog ColorDialog { get; } = new RadColorDialog();
        public bool ReadOnly { get; set; }
        public event EventHandler ValueChanged;
        public event CancelEventHandler ValueChanging;
    }
    public class RadColorBoxElement : LightVisualElement
    {
        public RadColorDialog ColorDialog { get; } = new RadColorDialog();
        public Color Value { get; set; }
        public RadTextBoxItem TextBoxItem { get; } = new RadTextBoxItem();
    }
    public class RadColorDialog : Component
    {
        public RadColorDialogForm ColorDialogForm { get; } = new RadColorDialogForm();
    }
    public class RadColorDialogForm : Form
    {
        public RadColorSelector RadColorSelector { get; } = new RadColorSelector();
        public bool ShowBasicColors { get; set; } = true;
        public bool ShowCustomColors { get; set; }
        public bool AllowColorSaving { get; set; }
    }
    public class RadColorSelector : UserControl
    {
        public bool ShowProfessionalColors { get; set; }
        public bool ShowCustomColors { get; set; }
        public bool ShowBasicColors { get; set; }
        public bool AllowColorSaving { get; set; }
    }
}
