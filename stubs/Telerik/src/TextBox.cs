// Stands in for Telerik UI for WinForms: RadTextBox and its elements, on a hosted Windows Forms text box.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    public class HostedTextBoxBase : TextBox { }

    /// <summary>An element that shows a Windows Forms control inside a RadControl.</summary>
    public class RadHostItem : RadItem
    {
        public RadHostItem() { }
        public RadHostItem(Control aC) { HostedControl = aC; }
        public Control HostedControl { get; protected set; }
    }

    /// <summary>The element that owns the real text box; its text and key events are the text box's.</summary>
    public class RadTextBoxItem : RadHostItem
    {
        readonly HostedTextBoxBase mBox = new HostedTextBoxBase { BorderStyle = BorderStyle.None };
        public RadTextBoxItem()
        {
            HostedControl = mBox;
            // TextChanging is raised from the hosted box's TextChanged, after the edit is already
            // in the box. A cancel writes the old text back, so the box's TextChanged fires once
            // for the edit and again for the restore. Telerik raises TextChanging before the text
            // changes, so a cancelled edit never changes the text.
            mBox.TextChanged += (s, e) =>
            {
                if (mReverting) return;
                // TextChanging handlers see the old and new text; a cancel puts the old text back.
                var wArgs = new TextChangingEventArgs(mAccepted, mBox.Text);
                OnTextChanging(wArgs);
                if (wArgs.Cancel)
                {
                    var wCaret = Math.Max(0, mBox.SelectionStart - (mBox.Text.Length - mAccepted.Length));
                    mReverting = true;
                    try { mBox.Text = mAccepted; mBox.SelectionStart = Math.Min(wCaret, mAccepted.Length); }
                    finally { mReverting = false; }
                    return;
                }
                mAccepted = mBox.Text;
                SetTextQuietly(mAccepted);
            };
            mBox.KeyDown += (s, e) => RaiseKeyDown(e);
            mBox.KeyUp += (s, e) => RaiseKeyUp(e);
            mBox.KeyPress += (s, e) => RaiseKeyPress(e);
            mBox.PreviewKeyDown += (s, e) => PreviewKeyDown?.Invoke(this, e);
            mBox.GotFocus += (s, e) => RaiseGotFocus();
            mBox.LostFocus += (s, e) => RaiseLostFocus();
        }
        public TextBox TextBoxControl { get { return mBox; } }
        string mAccepted = "";
        bool mReverting;
        public override string Text { get { return mBox.Text; } set { mBox.Text = value ?? ""; } }
        public int SelectionStart { get { return mBox.SelectionStart; } set { mBox.SelectionStart = value; } }
        public int SelectionLength { get { return mBox.SelectionLength; } set { mBox.SelectionLength = value; } }
        public string SelectedText { get { return mBox.SelectedText; } set { mBox.SelectedText = value; } }
        public int MaxLength { get { return mBox.MaxLength; } set { mBox.MaxLength = value; } }
        public bool Multiline { get { return mBox.Multiline; } set { mBox.Multiline = value; } }
        public bool ReadOnly { get { return mBox.ReadOnly; } set { mBox.ReadOnly = value; } }
        public bool AcceptsTab { get { return mBox.AcceptsTab; } set { mBox.AcceptsTab = value; } }
        public bool AcceptsReturn { get { return mBox.AcceptsReturn; } set { mBox.AcceptsReturn = value; } }
        public bool WordWrap { get { return mBox.WordWrap; } set { mBox.WordWrap = value; } }
        public char PasswordChar { get { return mBox.PasswordChar; } set { mBox.PasswordChar = value; } }
        public bool UseSystemPasswordChar { get { return mBox.UseSystemPasswordChar; } set { mBox.UseSystemPasswordChar = value; } }
        public CharacterCasing CharacterCasing { get { return mBox.CharacterCasing; } set { mBox.CharacterCasing = value; } }
        public ScrollBars ScrollBars { get { return mBox.ScrollBars; } set { mBox.ScrollBars = value; } }
        public HorizontalAlignment TextAlign { get { return mBox.TextAlign; } set { mBox.TextAlign = value; } }
        /// <summary>
        /// NullText is only stored here and nothing draws it. In Telerik it is shown as prompt text
        /// while the box is empty.
        /// </summary>
        public string NullText { get; set; }
        public TextResizeMode ResizeMode { get; set; }
        public int TextLength { get { return mBox.TextLength; } }
        public string[] Lines { get { return mBox.Lines; } set { mBox.Lines = value; } }
        public bool HideSelection { get { return mBox.HideSelection; } set { mBox.HideSelection = value; } }
        public AutoCompleteMode AutoCompleteMode { get { return mBox.AutoCompleteMode; } set { mBox.AutoCompleteMode = value; } }
        public AutoCompleteSource AutoCompleteSource { get { return mBox.AutoCompleteSource; } set { mBox.AutoCompleteSource = value; } }
        public AutoCompleteStringCollection AutoCompleteCustomSource { get { return mBox.AutoCompleteCustomSource; } set { mBox.AutoCompleteCustomSource = value; } }
        public void Select(int aStart, int aLength) { mBox.Select(aStart, aLength); }
        public void SelectAll() { mBox.SelectAll(); }
        public void Select() { mBox.Select(); }
        public void AppendText(string aText) { mBox.AppendText(aText); }
        public void Clear() { mBox.Clear(); }
        public void Copy() { mBox.Copy(); }
        public void Paste() { mBox.Paste(); }
        public void Cut() { mBox.Cut(); }
        public void ScrollToCaret() { mBox.ScrollToCaret(); }
        public override bool Focus() { return mBox.Focus(); }
        public event PreviewKeyDownEventHandler PreviewKeyDown;
    }

    public class RadEditorElement : LightVisualElement
    {
        protected override Color DefaultBack { get { return SystemColors.Window; } }
        protected override Color DefaultFore { get { return SystemColors.WindowText; } }
    }

    /// <summary>The text box element: the text box item with its border and fill.</summary>
    public class RadTextBoxElement : RadEditorElement
    {
        public RadTextBoxElement()
        {
            TextBoxItem = new RadTextBoxItem();
            Border = new BorderPrimitive();
            Fill = new FillPrimitive();
            Children.Add(Fill);
            Children.Add(TextBoxItem);
            Children.Add(Border);
            TextBoxItem.TextChanged += (s, e) => OnTextChanged(e);
            TextBoxItem.KeyDown += (s, e) => OnKeyDown(e);
            TextBoxItem.KeyUp += (s, e) => OnKeyUp(e);
            TextBoxItem.KeyPress += (s, e) => OnKeyPress(e);
        }
        public RadTextBoxItem TextBoxItem { get; }
        public bool AllowResize { get; set; } = true;
        public BorderPrimitive Border { get; }
        public FillPrimitive Fill { get; }
        /// <summary>
        /// ShowBorder only switches the border primitive's visibility. On a RadTextBox the hosted
        /// box keeps its own FixedSingle border, so hiding it here does not remove the drawn line
        /// the way it does in Telerik.
        /// </summary>
        public bool ShowBorder { get { return Border.Visibility == ElementVisibility.Visible; } set { Border.Visibility = value ? ElementVisibility.Visible : ElementVisibility.Collapsed; } }
        public override string Text { get { return TextBoxItem.Text; } set { TextBoxItem.Text = value; } }
        public string NullText { get { return TextBoxItem.NullText; } set { TextBoxItem.NullText = value; } }
        public bool ReadOnly { get { return TextBoxItem.ReadOnly; } set { TextBoxItem.ReadOnly = value; } }
        public int MaxLength { get { return TextBoxItem.MaxLength; } set { TextBoxItem.MaxLength = value; } }
        public bool Multiline { get { return TextBoxItem.Multiline; } set { TextBoxItem.Multiline = value; } }
        public int SelectionStart { get { return TextBoxItem.SelectionStart; } set { TextBoxItem.SelectionStart = value; } }
        public int SelectionLength { get { return TextBoxItem.SelectionLength; } set { TextBoxItem.SelectionLength = value; } }
        public override bool Focus() { return TextBoxItem.Focus(); }
    }

    /// <summary>A text box: a hosted Windows Forms text box whose text and events are the control's.</summary>
    public class RadTextBox : RadControl
    {
        bool mSyncing;
        public RadTextBox()
        {
            TextBoxElement = CreateTextBoxElement();
            RootElement.Children.Add(TextBoxElement);
            var wBox = (TextBox)TextBoxElement.TextBoxItem.HostedControl;
            wBox.BorderStyle = BorderStyle.FixedSingle;
            Host(wBox);
            Size = new Size(100, 20);
            wBox.TextChanged += (s, e) => { if (mSyncing) return; mSyncing = true; try { base.Text = wBox.Text; } finally { mSyncing = false; } };
            wBox.KeyDown += (s, e) => OnKeyDown(e);
            wBox.KeyUp += (s, e) => OnKeyUp(e);
            wBox.KeyPress += (s, e) => OnKeyPress(e);
            wBox.PreviewKeyDown += (s, e) => OnPreviewKeyDown(e);
            wBox.GotFocus += (s, e) => OnGotFocus(e);
            wBox.LostFocus += (s, e) => OnLostFocus(e);
            wBox.Enter += (s, e) => OnEnter(e);
            wBox.Leave += (s, e) => OnLeave(e);
            wBox.Validating += (s, e) => OnValidating(e);
            wBox.Validated += (s, e) => OnValidated(e);
            wBox.MouseDown += (s, e) => OnMouseDown(e);
            wBox.MouseUp += (s, e) => OnMouseUp(e);
            wBox.MouseClick += (s, e) => OnMouseClick(e);
            wBox.Click += (s, e) => OnClick(e);
            wBox.DoubleClick += (s, e) => OnDoubleClick(e);
            wBox.MouseEnter += (s, e) => OnMouseEnter(e);
            wBox.MouseLeave += (s, e) => OnMouseLeave(e);
            TextBoxElement.TextBoxItem.TextChanging += (s, e) => TextChanging?.Invoke(this, e);
        }
        protected virtual RadTextBoxElement CreateTextBoxElement() { return new RadTextBoxElement(); }
        public RadTextBoxElement TextBoxElement { get; }
        TextBox Box { get { return (TextBox)TextBoxElement.TextBoxItem.HostedControl; } }
        public override string Text
        {
            get { return Box.Text; }
            set { if (mSyncing) { base.Text = value; return; } Box.Text = value ?? ""; }
        }
        public int MaxLength { get { return Box.MaxLength; } set { Box.MaxLength = value; } }
        public bool Multiline { get { return Box.Multiline; } set { Box.Multiline = value; } }
        public bool ReadOnly { get { return Box.ReadOnly; } set { if (Box.ReadOnly == value) return; Box.ReadOnly = value; ReadOnlyChanged?.Invoke(this, EventArgs.Empty); } }
        public bool AcceptsReturn { get { return Box.AcceptsReturn; } set { Box.AcceptsReturn = value; } }
        public bool AcceptsTab { get { return Box.AcceptsTab; } set { Box.AcceptsTab = value; } }
        public bool WordWrap { get { return Box.WordWrap; } set { Box.WordWrap = value; } }
        public char PasswordChar { get { return Box.PasswordChar; } set { Box.PasswordChar = value; } }
        public bool UseSystemPasswordChar { get { return Box.UseSystemPasswordChar; } set { Box.UseSystemPasswordChar = value; } }
        public CharacterCasing CharacterCasing { get { return Box.CharacterCasing; } set { Box.CharacterCasing = value; } }
        public ScrollBars ScrollBars { get { return Box.ScrollBars; } set { Box.ScrollBars = value; } }
        public HorizontalAlignment TextAlign { get { return Box.TextAlign; } set { Box.TextAlign = value; } }
        public string NullText { get { return TextBoxElement.NullText; } set { TextBoxElement.NullText = value; } }
        public int SelectionStart { get { return Box.SelectionStart; } set { Box.SelectionStart = value; } }
        public int SelectionLength { get { return Box.SelectionLength; } set { Box.SelectionLength = value; } }
        public string SelectedText { get { return Box.SelectedText; } set { Box.SelectedText = value; } }
        public string[] Lines { get { return Box.Lines; } set { Box.Lines = value; } }
        public bool HideSelection { get { return Box.HideSelection; } set { Box.HideSelection = value; } }
        public AutoCompleteMode AutoCompleteMode { get { return Box.AutoCompleteMode; } set { Box.AutoCompleteMode = value; } }
        public AutoCompleteSource AutoCompleteSource { get { return Box.AutoCompleteSource; } set { Box.AutoCompleteSource = value; } }
        public AutoCompleteStringCollection AutoCompleteCustomSource { get { return Box.AutoCompleteCustomSource; } set { Box.AutoCompleteCustomSource = value; } }
        public int TextLength { get { return Box.TextLength; } }
        public void SelectAll() { Box.SelectAll(); }
        public void Select(int aStart, int aLength) { Box.Select(aStart, aLength); }
        public void AppendText(string aText) { Box.AppendText(aText); }
        public void Clear() { Box.Clear(); }
        public void Copy() { Box.Copy(); }
        public void Paste() { Box.Paste(); }
        public void Paste(string aText) { Box.Paste(aText); }
        public void Cut() { Box.Cut(); }
        public void ScrollToCaret() { Box.ScrollToCaret(); }
        public new bool Focus() { return Box.Focus(); }
        public override Color BackColor { get { return base.BackColor; } set { base.BackColor = value; Box.BackColor = value; } }
        public override Color ForeColor { get { return base.ForeColor; } set { base.ForeColor = value; Box.ForeColor = value; } }
        public override Font Font { get { return base.Font; } set { base.Font = value; Box.Font = value; } }
        public override ContextMenu ContextMenu { get { return Box.ContextMenu; } set { Box.ContextMenu = value; } }
        public override ContextMenuStrip ContextMenuStrip { get { return Box.ContextMenuStrip; } set { Box.ContextMenuStrip = value; } }
        public event TextChangingEventHandler TextChanging;
        public event EventHandler ReadOnlyChanged;
    }

    public enum MaskType { None, DateTime, Numeric, Standard, Regex, IP, TimeSpan }
}
