/*
 * A grid cell editor that hosts a RadTextBox and, while auto-trim is on, turns every character
 * below code 32 into a space and trims both ends of the text. Trimming runs on two paths. Pastes
 * from the context menu, Ctrl+V or Shift+Insert go through wPaste_Click, and the CellEndEdit
 * handler that the Grid setter attaches rewrites the edited cell's value. The context menu toggles
 * AutoTrimEnabled, and "Paste Unformatted Text" sets wDontTrimMe, after which GetParsedText hands
 * text back unchanged. End-of-edit trimming only runs once Grid is assigned, and disposing that
 * grid unhooks the editor from it.
 */
using System;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using System.Windows.Forms;
using UILib.Controls;

namespace UILib.Helpers
{
    /// <summary>
    /// This grid editor has the same functionality as the regular text editor, 
    /// but trims start and tend spaces. Right-click allows an exception 
    /// if the whitespace is really needed. The grid calls this class in the code template.
    /// </summary>
    public class AutoTrimRadGridTextEditor : BaseGridEditor
    {
        /// <summary>
        /// The hosted text box; CreateEditorElement wraps it, and Value, paste, selection and focus
        /// all read or write it directly.
        /// </summary>
        public RadTextBox mGridEditorTextBox;
        private RGridView mGrid;
        /// <summary>
        /// Cell value captured at CellBeginEdit and compared at CellEndEdit, so unchanged cells are
        /// not rewritten.
        /// </summary>
        private object mPrevValue;

        /// <summary>
        /// When false, GetParsedText returns its input unchanged; the context menu toggle flips it.
        /// </summary>
        public bool AutoTrimEnabled { get; set; } = true;

        public RGridView Grid
        {
            get { return mGrid; }
            set
            {
                // Handlers are attached only when a different grid is assigned, so assigning the
                // same grid again does not subscribe twice.
                if (mGrid != value)
                {
                    mGrid = value;
                    mGrid.Disposed += mGrid_Disposed;
                    mGrid.CellEndEdit += mGrid_CellEndEdit;
                    mGrid.CellBeginEdit += mGrid_CellBeginEdit;
                }
            }
        }

        private void mGrid_CellBeginEdit(object sender, GridViewCellCancelEventArgs e)
        {
            mPrevValue = mGrid.CurrentCell.Value;
        }

        private void mGrid_CellEndEdit(object sender, GridViewCellEventArgs e)
        {
            // This compares object references, so the same boxed instance before and after means
            // the edit left the value alone.
            if (mPrevValue == mGrid.CurrentCell.Value)
            {
                return;
            }
            string v = mGrid.CurrentCell.Value as string;
            // Non-string values are left as they are, and a string whose content equals the
            // previous value is skipped too, e.g. "abc" before and after.
            if (v == null || v.ToString().Equals(mPrevValue))
            {
                return;
            }
            // Writes back the cleaned text, e.g. "  a\tb  " becomes "  a b  " after the tab is
            // replaced, then "a b" after trimming.
            mGrid.CurrentCell.Value = GetParsedText(mGrid.CurrentCell.Value as string);
        }

        private void mGrid_Disposed(object sender, EventArgs e)
        {
            // Unhooks the grid events, disposes the editor element if it is a RadItem, and removes
            // the text box KeyDown handler through Dispose before dropping the grid reference.
            mGrid.CellEndEdit -= mGrid_CellEndEdit;
            mGrid.CellBeginEdit -= mGrid_CellBeginEdit;
            RadItem xItem = EditorElement as RadItem;

            xItem?.Dispose();
            Dispose();
            mGrid = null;
        }
        
        /// <summary>
        /// Replaces the hosted control's context menu with Copy, Paste, unformatted Paste and the
        /// auto-trim toggle, and routes key presses through radTextBox_KeyDown.
        /// </summary>
        public AutoTrimRadGridTextEditor()
        {
            mGridEditorTextBox = new RadTextBox();

            var xContextMenu = new System.Windows.Forms.ContextMenu();
            var xCopyMenuItem = new System.Windows.Forms.MenuItem("Copy", wCopy_Click);
            var xPasteMenuItem = new System.Windows.Forms.MenuItem("Paste", wPaste_Click);
            var xPasteSpecialMenuItem = new System.Windows.Forms.MenuItem("Paste Unformatted Text", wPasteSpecial_Click);
            var xAutoTrimMenuItem = new System.Windows.Forms.MenuItem("Disable Automatic Formatting", this.wDisableAutoTrim_Click);

            // Unchecked because trimming starts enabled; a check mark means trimming is disabled.
            xAutoTrimMenuItem.Checked = false;

            xContextMenu.MenuItems.Add(xCopyMenuItem);
            xContextMenu.MenuItems.Add(xPasteMenuItem);
            xContextMenu.MenuItems.Add(xPasteSpecialMenuItem);
            xContextMenu.MenuItems.Add(xAutoTrimMenuItem);

            mGridEditorTextBox.TextBoxElement.TextBoxItem.HostedControl.ContextMenu = xContextMenu;
            mGridEditorTextBox.TextBoxElement.TextBoxItem.SelectionStart = 0;

            mGridEditorTextBox.KeyDown += radTextBox_KeyDown;
        }

        /// <summary>
        /// Only removes the KeyDown subscription; mGrid_Disposed calls it.
        /// </summary>
        public void Dispose()
        {
            mGridEditorTextBox.KeyDown -= radTextBox_KeyDown;
        }

        /// <summary>
        /// Raised for every key press after the paste check, so subscribers see Handled already set
        /// for Ctrl+V and Shift+Insert.
        /// </summary>
        public event EventHandler<KeyEventArgs> Key_Down;

        public int Max_Length
        {
            get { return this.mGridEditorTextBox.MaxLength; }
            set { this.mGridEditorTextBox.MaxLength = value; }
        }

        public void Focus()
        {
            this.mGridEditorTextBox.Focus();
        }

        public void SelectAll()
        {
            // Empty text leaves the selection as it is.
            if (mGridEditorTextBox.TextBoxElement.Text != "")
            {
                this.mGridEditorTextBox.TextBoxElement.TextBoxItem.SelectionStart = 0;
                this.mGridEditorTextBox.TextBoxElement.TextBoxItem.SelectionLength =
                    this.mGridEditorTextBox.TextBoxElement.TextBoxItem.Text.Length;
            }
        }

        private void wDisableAutoTrim_Click(object sender, EventArgs e)
        {
            var menuItem = (System.Windows.Forms.MenuItem)sender;
            // The flag and the check mark flip together, keeping the mark in step with the
            // disabled state.
            AutoTrimEnabled = !AutoTrimEnabled;
            menuItem.Checked = !menuItem.Checked;
        }

        private void wCopy_Click(object sender, EventArgs e)
        {
            mGridEditorTextBox.Copy();
        }

        /// <summary>
        /// Puts the clipboard text in place of the selection, e.g. "hello" with start 1, length 3
        /// and clipboard "X" gives "h" + "X" + "o" = "hXo". The caret then moves to the end.
        /// </summary>
        private void wPaste_Click(object sender, EventArgs e)
        {
            var start = this.mGridEditorTextBox.SelectionStart;
            var length = this.mGridEditorTextBox.SelectionLength;
            var txt = this.mGridEditorTextBox.Text;
            var txt1 = txt.Substring(0, start);
            var txtSelected = txt.Substring(start, length);
            var txt2 = txt.Substring(start + length, txt.Length - (start + length));

            txt = txt1 + Clipboard.GetText() + txt2;
            // Cutting happens before trimming and keeps the start of the combined text, so pasted
            // text past MaxLength or the tail after the selection is dropped, and trimming may
            // leave the result shorter still.
            if (txt.Length > this.mGridEditorTextBox.MaxLength)
            {
                txt = txt.Substring(0, this.mGridEditorTextBox.MaxLength);
            }
            txt = GetParsedText(txt);
            this.mGridEditorTextBox.Text = txt;
            this.mGridEditorTextBox.TextBoxElement.TextBoxItem.SelectionStart = this.mGridEditorTextBox.Text.Length;
        }


        public bool wDontTrimMe;

        private void wPasteSpecial_Click(object sender, EventArgs e)
        {
            // Set before pasting so GetParsedText returns the combined text untrimmed.
            wDontTrimMe = true;
            wPaste_Click(null, null);
        }

        bool wBeingHandled;

        private void radTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Keyboard pastes are swallowed and redone by wPaste_Click so they are cleaned like
            // menu pastes; Modifiers must match exactly, so Ctrl+Shift+V is not intercepted.
            if ((e.Modifiers == Keys.Control && e.KeyCode == Keys.V) || (e.Modifiers == Keys.Shift && e.KeyCode == Keys.Insert))
            {
                e.Handled = true;
                e.SuppressKeyPress = true;

                wPaste_Click(null, null);
            }

            Key_Down?.Invoke(sender, e);
        }
        /// <summary>
        /// Returns null for null input, and the input as is when trimming is off, wDontTrimMe is
        /// set or the string is empty. Otherwise each control character becomes a space and the
        /// result is trimmed, e.g. "\r\nab\r\n" gives "ab".
        /// </summary>
        public string GetParsedText(string wPrevText)
        {
            if (wPrevText == null)
                return null;
            if (AutoTrimEnabled == false)
            {
                return wPrevText;
            }

            if (wDontTrimMe)
            {
                return wPrevText;
            }
            if (wPrevText.Length == 0)
            {
                return wPrevText;
            }
            string myparsedString = "";
            string myString = wPrevText;
            for (int i = 0; i < myString.Length; i++)
            {
                char c = myString[i];
                int ix = (int)c;
                if (ix < 32)
                {
                    myparsedString += " ";
                }
                else
                {
                    myparsedString += c.ToString();
                }
            }
            myparsedString = myparsedString.Trim();
            return myparsedString;
        }

        protected override RadElement CreateEditorElement()
        {
            // RadHostItem lets the grid host the Windows Forms text box as its editor element.
            return new RadHostItem(this.mGridEditorTextBox);
        }

        /// <summary>
        /// The getter returns the raw text without trimming; setting null shows an empty box, and
        /// other values show their ToString().
        /// </summary>
        public override Object Value
        {
            get
            {
                return this.mGridEditorTextBox.Text;
            }
            set
            {
                if (value != null)
                {
                    this.mGridEditorTextBox.Text = value.ToString();
                }
                else
                {
                    this.mGridEditorTextBox.Text = "";
                }
            }
        }
    }
}
