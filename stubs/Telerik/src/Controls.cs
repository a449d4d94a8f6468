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
        readonly ComponentThemableElementTree mElementTree;
        string mThemeClassName;
        public RadControl()
        {
            mElementTree = new ComponentThemableElementTree(this);
            CreateChildItems(mElementTree.RootElement);
        }
        protected virtual void CreateChildItems(RadElement aParent) { }
        public RootRadElement RootElement { get { return mElementTree.RootElement; } }
        public ComponentThemableElementTree ElementTree { get { return mElementTree; } }
        /// <summary>
        /// Only the name is kept here. No theme is ever applied in this stub, and EnableTheming is
        /// just stored, unlike Telerik, where the theme class name picks the styles the control
        /// gets.
        /// </summary>
        public virtual string ThemeClassName { get { return mThemeClassName ?? GetType().FullName; } set { mThemeClassName = value; } }
        public bool EnableTheming { get; set; } = true;
        public bool Focusable { get { return TabStop; } set { TabStop = value; foreach (Control wC in Controls) wC.TabStop = value; } }
        public bool ShowItemToolTips { get; set; } = true;
        public ImageList ImageList { get; set; }
        public RadElement GetChildAt(int aIndex) { return RootElement.GetChildAt(aIndex); }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
        /// <summary>
        /// This stub never raises ToolTipTextNeeded on its own, so handlers run only when a
        /// subclass calls OnToolTipTextNeeded.
        /// </summary>
        public event ToolTipTextNeededEventHandler ToolTipTextNeeded;
        protected virtual void OnToolTipTextNeeded(object aSender, ToolTipTextNeededEventArgs aArgs) { ToolTipTextNeeded?.Invoke(aSender, aArgs); }
        public void SuspendUpdate() { SuspendLayout(); }
        public void ResumeUpdate() { ResumeLayout(); }
        internal void Host(Control aC) { aC.Dock = DockStyle.Fill; Controls.Add(aC); }

        readonly System.Collections.Generic.Dictionary<RadElement, Control> mHostedElements = new System.Collections.Generic.Dictionary<RadElement, Control>();
        /// <summary>Buttons and check boxes that callers put into a layout panel of the tree are shown as
        /// Windows Forms buttons and check boxes docked beside the hosted control; their clicks click the element.</summary>
        internal void HostElements(RadElement aRoot)
        {
            // Telerik paints button elements itself. The stub instead turns each button item whose
            // parent is a layout panel into a Windows Forms check box (for toggle elements) or
            // button. mHostedElements stops a repeat call from adding a second control for the
            // same element.
            var wAll = new System.Collections.Generic.List<RadElement> { aRoot };
            wAll.AddRange(aRoot.GetDescendants());
            foreach (var wElement in wAll)
            {
                if (!(wElement.Parent is Telerik.WinControls.Layouts.LayoutPanel) || !(wElement is UI.RadButtonItem wItem) || mHostedElements.ContainsKey(wElement)) continue;
                Control wC;
                if (wElement is UI.RadToggleButtonElement wToggle)
                {
                    var wBox = new CheckBox { Text = wItem.Text, AutoSize = true, Checked = wToggle.IsChecked };
                    wBox.CheckedChanged += (s, a) => wToggle.IsChecked = wBox.Checked;
                    wToggle.ToggleStateChanged += (s, a) => wBox.Checked = wToggle.IsChecked;
                    wC = wBox;
                }
                else
                {
                    var wButton = new Button { Text = wItem.Text, Image = wItem.Image, FlatStyle = FlatStyle.Flat, TabStop = false };
                    wButton.Width = Math.Max(22, TextRenderer.MeasureText(wItem.Text ?? "", Font).Width + 12 + (wItem.Image?.Width ?? 0));
                    wButton.Click += (s, a) => wItem.PerformClick();
                    wC = wButton;
                }
                wC.Dock = Telerik.WinControls.Layouts.DockLayoutPanel.GetDock(wElement) == Telerik.WinControls.Layouts.Dock.Left ? DockStyle.Left : DockStyle.Right;
                wC.Visible = wElement.Visibility == ElementVisibility.Visible;
                wItem.TextChanged += (s, a) => wC.Text = wItem.Text;
                wItem.RadPropertyChanged += (s, a) => { if (a.Property == RadElement.VisibilityProperty) wC.Visible = wElement.Visibility == ElementVisibility.Visible; };
                mHostedElements[wElement] = wC;
                Controls.Add(wC);
            }
            // Bringing fill-docked controls to the front makes Windows Forms dock them last, so
            // they take only the room the side-docked buttons leave.
            foreach (Control wC in Controls) if (wC.Dock == DockStyle.Fill) wC.BringToFront();
        }
    }

    public enum ProgressOrientation { Top, Bottom, Left, Right }

    /// <summary>Message boxes shown with the Windows Forms message box.</summary>
    public class ControlBehavior : IDisposable { public void Dispose() { } }

    public class RadMessageBox
    {
        /// <summary>
        /// This field is never assigned in this stub, so a reflective read finds null. Messages are
        /// shown by the Windows Forms MessageBox rather than by a Telerik form.
        /// </summary>
        private static Form radMessageBoxForm; // named as UILib reads it by reflection
        public static DialogResult Show(string aText) { return MessageBox.Show(aText); }
        public static DialogResult Show(string aText, string aCaption) { return MessageBox.Show(aText, aCaption); }
        public static DialogResult Show(string aText, string aCaption, MessageBoxButtons aButtons) { return MessageBox.Show(aText, aCaption, aButtons); }
        public static DialogResult Show(string aText, string aCaption, MessageBoxButtons aButtons, RadMessageIcon aIcon) { return MessageBox.Show(aText, aCaption, aButtons, ToIcon(aIcon)); }
        public static DialogResult Show(string aText, string aCaption, MessageBoxButtons aButtons, RadMessageIcon aIcon, MessageBoxDefaultButton aDefaultButton) { return MessageBox.Show(aText, aCaption, aButtons, ToIcon(aIcon), aDefaultButton); }
        public static DialogResult Show(IWin32Window aParent, string aText, string aCaption, MessageBoxButtons aButtons, RadMessageIcon aIcon) { return MessageBox.Show(aParent, aText, aCaption, aButtons, ToIcon(aIcon)); }
        public static DialogResult Show(IWin32Window aParent, string aText, string aCaption, MessageBoxButtons aButtons, RadMessageIcon aIcon, MessageBoxDefaultButton aDefaultButton) { return MessageBox.Show(aParent, aText, aCaption, aButtons, ToIcon(aIcon), aDefaultButton); }
        static MessageBoxIcon ToIcon(RadMessageIcon aIcon)
        {
            switch (aIcon)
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
        readonly ComponentThemableElementTree mElementTree;
        string mThemeClassName;
        public RadForm() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); mElementTree = new ComponentThemableElementTree(this); FormElement = new RadFormElement(); mElementTree.RootElement.Children.Add(FormElement); }
        public RootRadElement RootElement { get { return mElementTree.RootElement; } }
        public ComponentThemableElementTree ElementTree { get { return mElementTree; } }
        public RadFormElement FormElement { get; }
        public virtual string ThemeClassName { get { return mThemeClassName ?? GetType().FullName; } set { mThemeClassName = value; } }
        /// <summary>
        /// AllowResize and BorderWidth are only stored. The form stays resizable with its usual
        /// border, whereas in Telerik a false AllowResize stops the user resizing the form.
        /// </summary>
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
        protected readonly Button mButton = new Button { FlatStyle = FlatStyle.Standard };
        public RadButtonBase()
        {
            ButtonElement = CreateButtonElement();
            RootElement.Children.Add(ButtonElement);
            Host(mButton);
            mButton.Click += (s, e) => { ButtonElement.CallDoClick(e); OnClick(e); };
            mButton.MouseDown += (s, e) => OnMouseDown(e);
            mButton.MouseUp += (s, e) => OnMouseUp(e);
            mButton.KeyDown += (s, e) => OnKeyDown(e);
            mButton.MouseEnter += (s, e) => OnMouseEnter(e);
            mButton.MouseLeave += (s, e) => OnMouseLeave(e);
        }
        protected virtual RadButtonElement CreateButtonElement() { return new RadButtonElement(); }
        public RadButtonElement ButtonElement { get; }
        public override string Text { get { return base.Text; } set { base.Text = value; mButton.Text = value; ButtonElement.Text = value; } }
        public Image Image { get { return mButton.Image; } set { mButton.Image = value; } }
        public ContentAlignment ImageAlignment { get { return mButton.ImageAlign; } set { mButton.ImageAlign = value; } }
        public ContentAlignment TextAlignment { get { return mButton.TextAlign; } set { mButton.TextAlign = value; } }
        public TextImageRelation TextImageRelation { get { return mButton.TextImageRelation; } set { mButton.TextImageRelation = value; } }
        /// <summary>
        /// DisplayStyle is only stored here. Text and image show as the hosted button lays them
        /// out, unlike Telerik, where this value chooses which of them is drawn.
        /// </summary>
        public DisplayStyle DisplayStyle { get; set; }
        public DialogResult DialogResult { get { return mButton.DialogResult; } set { mButton.DialogResult = value; } }
        public void NotifyDefault(bool aValue) { }
        public void PerformClick() { mButton.PerformClick(); }
        public override Color BackColor { get { return base.BackColor; } set { base.BackColor = value; mButton.BackColor = value; } }
        public override Color ForeColor { get { return base.ForeColor; } set { base.ForeColor = value; mButton.ForeColor = value; } }
    }
    public class RadButton : RadButtonBase { public Size ImageScalingSize { get; set; } }

    public class RadToggleButton : RadButtonBase
    {
        ToggleState mState;
        /// <summary>
        /// A click flips the state between On and Off. While the state is On, the hosted button is
        /// drawn flat, which is the stub's only sign that it is pressed.
        /// </summary>
        public RadToggleButton() { mButton.Click += (s, e) => ToggleState = mState == ToggleState.On ? ToggleState.Off : ToggleState.On; }
        public ToggleState ToggleState
        {
            get { return mState; }
            set { if (mState == value) return; mState = value; mButton.FlatStyle = value == ToggleState.On ? FlatStyle.Flat : FlatStyle.Standard; ToggleStateChanged?.Invoke(this, new StateChangedEventArgs(value)); IsCheckedChanged?.Invoke(this, EventArgs.Empty); }
        }
        public bool IsChecked { get { return mState == ToggleState.On; } set { ToggleState = value ? ToggleState.On : ToggleState.Off; } }
        public event StateChangedEventHandler ToggleStateChanged;
        public event EventHandler IsCheckedChanged;
    }
    public delegate void StateChangedEventHandler(object aSender, StateChangedEventArgs aArgs);

    /// <summary>A text label: a hosted Windows Forms label.</summary>
    public class RadLabel : RadControl
    {
        readonly Label mLabel = new Label { AutoSize = false, BackColor = Color.Transparent };
        public RadLabel()
        {
            LabelElement = new RadLabelElement();
            RootElement.Children.Add(LabelElement);
            Host(mLabel);
            AutoSize = true;
            mLabel.Click += (s, e) => OnClick(e);
            mLabel.DoubleClick += (s, e) => OnDoubleClick(e);
            mLabel.MouseDown += (s, e) => OnMouseDown(e);
            mLabel.MouseUp += (s, e) => OnMouseUp(e);
            mLabel.MouseEnter += (s, e) => OnMouseEnter(e);
            mLabel.MouseLeave += (s, e) => OnMouseLeave(e);
            mLabel.MouseMove += (s, e) => OnMouseMove(e);
            LabelElement.TextChanged += (s, e) => { mLabel.Text = LabelElement.Text; base.Text = LabelElement.Text; if (AutoSize) Size = PreferredSize; };
        }
        public RadLabelElement LabelElement { get; }
        public override string Text { get { return LabelElement.Text; } set { LabelElement.Text = value; } }
        public override Size GetPreferredSize(Size aProposedSize) { var wS = TextRenderer.MeasureText(mLabel.Text ?? "", Font); return new Size(wS.Width + 4, wS.Height + 2); }
        public ContentAlignment TextAlignment { get { return mLabel.TextAlign; } set { mLabel.TextAlign = value; } }
        public Image Image { get { return mLabel.Image; } set { mLabel.Image = value; } }
        public ContentAlignment ImageAlignment { get { return mLabel.ImageAlign; } set { mLabel.ImageAlign = value; } }
        /// <summary>
        /// TextImageRelation is only stored. The hosted label keeps its own layout of text and
        /// image, unlike Telerik, which places them by this value.
        /// </summary>
        public TextImageRelation TextImageRelation { get; set; }
        public bool UseMnemonic { get { return mLabel.UseMnemonic; } set { mLabel.UseMnemonic = value; } }
        public override Color ForeColor { get { return base.ForeColor; } set { base.ForeColor = value; mLabel.ForeColor = value; } }
    }

    public class RadLabelElement : LightVisualElement
    {
    }
    public class LabelElement : LightVisualElement { }

    /// <summary>A check box: a hosted Windows Forms check box with a three-way toggle state.</summary>
    public class RadCheckBox : RadControl
    {
        readonly CheckBox mBox = new CheckBox();
        public RadCheckBox()
        {
            ButtonElement = new RadCheckBoxElement();
            RootElement.Children.Add(ButtonElement);
            Host(mBox);
            var wLast = ToggleState.Off;
            EventHandler wChanged = (s, e) =>
            {
                var wSt = mBox.CheckState == CheckState.Checked ? ToggleState.On : mBox.CheckState == CheckState.Indeterminate ? ToggleState.Indeterminate : ToggleState.Off;
                if (wSt == wLast) return;
                wLast = wSt;
                ButtonElement.ToggleState = wSt;
                ToggleStateChanged?.Invoke(this, new StateChangedEventArgs(wSt));
                CheckStateChanged?.Invoke(this, EventArgs.Empty);
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            };
            mBox.CheckStateChanged += wChanged;
            mBox.CheckedChanged += wChanged;
            mBox.Click += (s, e) => OnClick(e);
            mBox.KeyDown += (s, e) => OnKeyDown(e);
        }
        public RadCheckBoxElement ButtonElement { get; }
        public ControlBehavior Behavior { get; } = new ControlBehavior();
        public override string Text { get { return base.Text; } set { base.Text = value; mBox.Text = value; } }
        public ToggleState ToggleState
        {
            get { return mBox.CheckState == CheckState.Checked ? ToggleState.On : mBox.CheckState == CheckState.Indeterminate ? ToggleState.Indeterminate : ToggleState.Off; }
            set { mBox.CheckState = value == ToggleState.On ? CheckState.Checked : value == ToggleState.Indeterminate ? CheckState.Indeterminate : CheckState.Unchecked; }
        }
        public bool Checked { get { return mBox.Checked; } set { mBox.Checked = value; } }
        public bool IsChecked { get { return mBox.Checked; } set { mBox.Checked = value; } }
        public CheckState CheckState { get { return mBox.CheckState; } set { mBox.CheckState = value; } }
        public ContentAlignment TextAlignment { get { return mBox.TextAlign; } set { mBox.TextAlign = value; } }
        public event StateChangedEventHandler ToggleStateChanged;
        public event EventHandler CheckStateChanged;
        public event EventHandler CheckedChanged;
        public override Color ForeColor { get { return base.ForeColor; } set { base.ForeColor = value; mBox.ForeColor = value; } }
    }

    public class RadToggleButtonElement : RadButtonElement
    {
        ToggleState mToggleState;
        public ToggleState ToggleState { get { return mToggleState; } set { if (mToggleState == value) return; mToggleState = value; ToggleStateChanged?.Invoke(this, new StateChangedEventArgs(value)); } }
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
        readonly RadioButton mBox = new RadioButton();
        public RadRadioButton()
        {
            ButtonElement = new RadRadioButtonElement();
            RootElement.Children.Add(ButtonElement);
            Host(mBox);
            mBox.CheckedChanged += (s, e) =>
            {
                ToggleStateChanged?.Invoke(this, new StateChangedEventArgs(ToggleState));
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            };
            mBox.Click += (s, e) => OnClick(e);
        }
        public RadRadioButtonElement ButtonElement { get; }
        public override string Text { get { return base.Text; } set { base.Text = value; mBox.Text = value; } }
        public ToggleState ToggleState { get { return mBox.Checked ? ToggleState.On : ToggleState.Off; } set { mBox.Checked = value == ToggleState.On; } }
        public bool IsChecked { get { return mBox.Checked; } set { mBox.Checked = value; } }
        public bool Checked { get { return mBox.Checked; } set { mBox.Checked = value; } }
        public event StateChangedEventHandler ToggleStateChanged;
        public event EventHandler CheckedChanged;
        public override Color ForeColor { get { return base.ForeColor; } set { base.ForeColor = value; mBox.ForeColor = value; } }
    }

    public enum RadGroupBoxStyle { Standard, Office, Card }
    public enum GroupBoxStyle { Standard, Office }

    /// <summary>A group box: a panel whose header shows the text.</summary>
    public class RadGroupBox : RadControl
    {
        public RadGroupBox() { GroupBoxElement = new GroupBoxElement(); RootElement.Children.Add(GroupBoxElement); Padding = new Padding(2, 18, 2, 2); }
        public GroupBoxElement GroupBoxElement { get; }
        /// <summary>
        /// GroupBoxStyle, HeaderMargin and the header and footer image keys and indexes are only
        /// stored. OnPaint draws a plain frame with the text at the left, so no images or Office
        /// style appear.
        /// </summary>
        public RadGroupBoxStyle GroupBoxStyle { get; set; }
        public string HeaderText { get { return Text; } set { Text = value; } }
        public Padding HeaderMargin { get; set; }
        public string HeaderImageKey { get; set; }
        public int HeaderImageIndex { get; set; } = -1;
        public string FooterImageKey { get; set; }
        public int FooterImageIndex { get; set; } = -1;
        public override string Text { get { return base.Text; } set { base.Text = value; Invalidate(); } }
        protected override void OnPaint(PaintEventArgs aArgs)
        {
            base.OnPaint(aArgs);
            var wH = (int)aArgs.Graphics.MeasureString("X", Font).Height;
            aArgs.Graphics.DrawRectangle(SystemPens.ControlDark, 0, wH / 2, Width - 1, Height - wH / 2 - 1);
            using (var wB = new SolidBrush(BackColor)) aArgs.Graphics.FillRectangle(wB, 6, 0, TextRenderer.MeasureText(Text ?? "", Font).Width, wH);
            TextRenderer.DrawText(aArgs.Graphics, Text, Font, new Point(6, 0), ForeColor);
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
        /// <summary>
        /// TextAlignment and BorderStyle are only stored, and this stub draws no text at all,
        /// unlike Telerik's RadPanel, which shows its Text.
        /// </summary>
        public ContentAlignment TextAlignment { get; set; }
        public BorderStyle BorderStyle { get; set; }
    }
    public class RadPanelElement : LightVisualElement
    {
    }

    /// <summary>A progress bar: a hosted Windows Forms progress bar.</summary>
    public class RadProgressBar : RadControl
    {
        readonly ProgressBar mBar = new ProgressBar();
        public RadProgressBar() { Host(mBar); }
        public int Value1 { get { return mBar.Value; } set { mBar.Value = Math.Max(mBar.Minimum, Math.Min(mBar.Maximum, value)); } }
        /// <summary>
        /// Value2 and ProgressOrientation are only stored. Nothing draws a second indicator,
        /// whereas Telerik shows Value2 as secondary progress.
        /// </summary>
        public int Value2 { get; set; }
        public ProgressOrientation ProgressOrientation { get; set; }
        public int Minimum { get { return mBar.Minimum; } set { mBar.Minimum = value; } }
        public int Maximum { get { return mBar.Maximum; } set { mBar.Maximum = value; } }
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
        readonly NumericUpDown mBox = new NumericUpDown();
        public RadSpinEditor() { Host(mBox); mBox.ValueChanged += (s, e) => ValueChanged?.Invoke(this, e); }
        public decimal Value { get { return mBox.Value; } set { mBox.Value = Math.Max(mBox.Minimum, Math.Min(mBox.Maximum, value)); } }
        public decimal Minimum { get { return mBox.Minimum; } set { mBox.Minimum = value; } }
        public decimal Maximum { get { return mBox.Maximum; } set { mBox.Maximum = value; } }
        public bool ReadOnly { get { return mBox.ReadOnly; } set { mBox.ReadOnly = value; } }
        public event EventHandler ValueChanged;
    }

    /// <summary>A date editor: a hosted Windows Forms date picker.</summary>
    public class RadDateTimePicker : RadControl
    {
        readonly DateTimePicker mPicker = new DateTimePicker();
        public RadDateTimePicker()
        {
            DateTimePickerElement = new RadDateTimePickerElement();
            RootElement.Children.Add(DateTimePickerElement);
            Host(mPicker);
            mPicker.ValueChanged += (s, e) => ValueChanged?.Invoke(this, e);
        }
        public RadDateTimePickerElement DateTimePickerElement { get; }
        public DateTime Value { get { return mPicker.Value; } set { mPicker.Value = value; } }
        public DateTimePickerFormat Format { get { return mPicker.Format; } set { mPicker.Format = value; } }
        public string CustomFormat { get { return mPicker.CustomFormat; } set { mPicker.CustomFormat = value; } }
        public bool Checked { get { return mPicker.Checked; } set { mPicker.Checked = value; } }
        /// <summary>
        /// NullText is only stored, so the hosted picker never shows it.
        /// </summary>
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
        readonly Panel mSwatch = new Panel { Dock = DockStyle.Left, Width = 20, BorderStyle = BorderStyle.FixedSingle };
        readonly Button mPick = new Button { Dock = DockStyle.Right, Width = 22, Text = "..." };
        Color mValue;
        public RadColorBox()
        {
            ColorBoxElement = new RadColorBoxElement();
            RootElement.Children.Add(ColorBoxElement);
            Controls.Add(mSwatch);
            Controls.Add(mPick);
            // The pick button opens a Windows Forms ColorDialog, not the ColorDialog property, and
            // it opens even when ReadOnly is set. ValueChanging is never raised, so a handler that
            // sets Cancel stops nothing, unlike Telerik.
            mPick.Click += (s, e) =>
            {
                using (var wD = new ColorDialog { Color = Value })
                    if (wD.ShowDialog(this) == DialogResult.OK) Value = wD.Color;
            };
        }
        public RadColorBoxElement ColorBoxElement { get; }
        public Color Value
        {
            get { return mValue; }
            set
            {
                if (this.mValue == value) return;
                this.mValue = value;
                mSwatch.BackColor = value;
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
