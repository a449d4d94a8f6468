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
        public RadHostItem(Control c) { HostedControl = c; }
        public Control HostedControl { get; protected set; }
    }

    /// <summary>The element that owns the real text box; its text and key events are the text box's.</summary>
    public class RadTextBoxItem : RadHostItem
    {
        readonly HostedTextBoxBase box = new HostedTextBoxBase { BorderStyle = BorderStyle.None };
        public RadTextBoxItem()
        {
            HostedControl = box;
            box.TextChanged += (s, e) =>
            {
                if (reverting) return;
                // TextChanging handlers see the old and new text; a cancel puts the old text back.
                var args = new TextChangingEventArgs(accepted, box.Text);
                OnTextChanging(args);
                if (args.Cancel)
                {
                    var caret = Math.Max(0, box.SelectionStart - (box.Text.Length - accepted.Length));
                    reverting = true;
                    try { box.Text = accepted; box.SelectionStart = Math.Min(caret, accepted.Length); }
                    finally { reverting = false; }
                    return;
                }
                accepted = box.Text;
                SetTextQuietly(accepted);
            };
            box.KeyDown += (s, e) => RaiseKeyDown(e);
            box.KeyUp += (s, e) => RaiseKeyUp(e);
            box.KeyPress += (s, e) => RaiseKeyPress(e);
            box.PreviewKeyDown += (s, e) => PreviewKeyDown?.Invoke(this, e);
            box.GotFocus += (s, e) => RaiseGotFocus();
            box.LostFocus += (s, e) => RaiseLostFocus();
        }
        public TextBox TextBoxControl { get { return box; } }
        string accepted = "";
        bool reverting;
        public override string Text { get { return box.Text; } set { box.Text = value ?? ""; } }
        public int SelectionStart { get { return box.SelectionStart; } set { box.SelectionStart = value; } }
        public int SelectionLength { get { return box.SelectionLength; } set { box.SelectionLength = value; } }
        public string SelectedText { get { return box.SelectedText; } set { box.SelectedText = value; } }
        public int MaxLength { get { return box.MaxLength; } set { box.MaxLength = value; } }
        public bool Multiline { get { return box.Multiline; } set { box.Multiline = value; } }
        public bool ReadOnly { get { return box.ReadOnly; } set { box.ReadOnly = value; } }
        public bool AcceptsTab { get { return box.AcceptsTab; } set { box.AcceptsTab = value; } }
        public bool AcceptsReturn { get { return box.AcceptsReturn; } set { box.AcceptsReturn = value; } }
        public bool WordWrap { get { return box.WordWrap; } set { box.WordWrap = value; } }
        public char PasswordChar { get { return box.PasswordChar; } set { box.PasswordChar = value; } }
        public bool UseSystemPasswordChar { get { return box.UseSystemPasswordChar; } set { box.UseSystemPasswordChar = value; } }
        public CharacterCasing CharacterCasing { get { return box.CharacterCasing; } set { box.CharacterCasing = value; } }
        public ScrollBars ScrollBars { get { return box.ScrollBars; } set { box.ScrollBars = value; } }
        public HorizontalAlignment TextAlign { get { return box.TextAlign; } set { box.TextAlign = value; } }
        public string NullText { get; set; }
        public TextResizeMode ResizeMode { get; set; }
        public int TextLength { get { return box.TextLength; } }
        public string[] Lines { get { return box.Lines; } set { box.Lines = value; } }
        public bool HideSelection { get { return box.HideSelection; } set { box.HideSelection = value; } }
        public AutoCompleteMode AutoCompleteMode { get { return box.AutoCompleteMode; } set { box.AutoCompleteMode = value; } }
        public AutoCompleteSource AutoCompleteSource { get { return box.AutoCompleteSource; } set { box.AutoCompleteSource = value; } }
        public AutoCompleteStringCollection AutoCompleteCustomSource { get { return box.AutoCompleteCustomSource; } set { box.AutoCompleteCustomSource = value; } }
        public void Select(int start, int length) { box.Select(start, length); }
        public void SelectAll() { box.SelectAll(); }
        public void Select() { box.Select(); }
        public void AppendText(string text) { box.AppendText(text); }
        public void Clear() { box.Clear(); }
        public void Copy() { box.Copy(); }
        public void Paste() { box.Paste(); }
        public void Cut() { box.Cut(); }
        public void ScrollToCaret() { box.ScrollToCaret(); }
        public override bool Focus() { return box.Focus(); }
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
        bool syncing;
        public RadTextBox()
        {
            TextBoxElement = CreateTextBoxElement();
            RootElement.Children.Add(TextBoxElement);
            var box = (TextBox)TextBoxElement.TextBoxItem.HostedControl;
            box.BorderStyle = BorderStyle.FixedSingle;
            Host(box);
            Size = new Size(100, 20);
            box.TextChanged += (s, e) => { if (syncing) return; syncing = true; try { base.Text = box.Text; } finally { syncing = false; } };
            box.KeyDown += (s, e) => OnKeyDown(e);
            box.KeyUp += (s, e) => OnKeyUp(e);
            box.KeyPress += (s, e) => OnKeyPress(e);
            box.PreviewKeyDown += (s, e) => OnPreviewKeyDown(e);
            box.GotFocus += (s, e) => OnGotFocus(e);
            box.LostFocus += (s, e) => OnLostFocus(e);
            box.Enter += (s, e) => OnEnter(e);
            box.Leave += (s, e) => OnLeave(e);
            box.Validating += (s, e) => OnValidating(e);
            box.Validated += (s, e) => OnValidated(e);
            box.MouseDown += (s, e) => OnMouseDown(e);
            box.MouseUp += (s, e) => OnMouseUp(e);
            box.MouseClick += (s, e) => OnMouseClick(e);
            box.Click += (s, e) => OnClick(e);
            box.DoubleClick += (s, e) => OnDoubleClick(e);
            box.MouseEnter += (s, e) => OnMouseEnter(e);
            box.MouseLeave += (s, e) => OnMouseLeave(e);
            TextBoxElement.TextBoxItem.TextChanging += (s, e) => TextChanging?.Invoke(this, e);
        }
        protected virtual RadTextBoxElement CreateTextBoxElement() { return new RadTextBoxElement(); }
        public RadTextBoxElement TextBoxElement { get; }
        TextBox Box { get { return (TextBox)TextBoxElement.TextBoxItem.HostedControl; } }
        public override string Text
        {
            get { return Box.Text; }
            set { if (syncing) { base.Text = value; return; } Box.Text = value ?? ""; }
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
        public void Select(int start, int length) { Box.Select(start, length); }
        public void AppendText(string text) { Box.AppendText(text); }
        public void Clear() { Box.Clear(); }
        public void Copy() { Box.Copy(); }
        public void Paste() { Box.Paste(); }
        public void Paste(string text) { Box.Paste(text); }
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
