/*
 * Keeps the real characters of a masked Telerik text box in a SecureString while the box shows
 * filler characters. Typed keys, Delete, Backspace and pasted text are each applied to the secure
 * copy at the caret position, and the visible text is then rebuilt as random fillers of the
 * matching length. The TextChanged handler detaches itself while it rewrites the box, so its own
 * edits are not read as new input. Callers read the result through GetSecurePassword, and the
 * secure copy is disposed with the box.
 */
using System;
using System.Linq;
using System.Security;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace UILib.Helpers
{
    public class SecureTextBoxHelper
    {
        private readonly Random wRand = new Random();
        /// <summary>
        /// Stays null until the first key press or text assignment creates it.
        /// </summary>
        private SecureString mPassword;
        private readonly RadTextBox mTextBox;

        public SecureTextBoxHelper(RadTextBox aTextbox)
        {
            this.mTextBox = aTextbox;
            this.Initialize();
        }

        private void Initialize()
        {
            mTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MTextBox_KeyPress);
            mTextBox.Disposed += new EventHandler(this.MTextBox_Disposed);
            mTextBox.TextChanged += new EventHandler(this.MTextBox_TextChanged);
            mTextBox.KeyDown += new KeyEventHandler(this.MTextBox_KeyDown);
        }

        private void MTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.IsPasswordTextbox() && e.KeyCode == Keys.Delete)
            {
                ProcessDeleteKey();
            }
        }

        private void ProcessDeleteKey()
        {
            // The Delete key removes the character after the caret, so the start is moved one
            // right and handled as a backspace there; at the end of the text there is nothing to delete.
            if (this.mTextBox.SelectionLength == 0 && this.mTextBox.SelectionStart >= this.mTextBox.Text.Length)
            {
                return;
            }
            // Example: caret at 2 with no selection becomes 3, and ProcessDeletion then removes
            // index 2, the character right after the caret; a selection of 2 from index 1 removes
            // index 1 twice.
            var lSelectionStart = this.mTextBox.SelectionStart + 1 <= this.mTextBox.Text.Length ? this.mTextBox.SelectionStart + 1 : this.mTextBox.SelectionStart;
            this.ProcessDeletion(this.mPassword, this.mTextBox.Text, lSelectionStart, this.mTextBox.SelectionLength, (char)8);
        }

        private void MTextBox_TextChanged(object sender, EventArgs e)
        {
            if (this.IsPasswordTextbox())
            {
                // Detached while this handler rewrites Text, otherwise the assignments below would
                // re-enter it.
                this.mTextBox.TextChanged -= new EventHandler(this.MTextBox_TextChanged);
                if (this.mTextBox.Text == "")
                {
                    this.mPassword?.Clear();
                }

                // Text present with an empty secure copy means the text was set from outside, so
                // that text becomes the password and is shown as asterisks.
                if (this.mPassword == null || this.mPassword.Length == 0)
                {
                    if (this.mTextBox.Text.Length > 0)
                    {
                        this.SetPasswordText(this.mTextBox.Text.ToCharArray().ToArray());
                    }
                }
                // Text pasted into a box that already holds a password ends at the caret, so it is
                // inserted into the secure copy there and the box is refilled with filler
                // characters. The fillers written on a key press leave the caret at the start.
                else if (this.mTextBox.Text.Length > this.mPassword.Length && this.mTextBox.SelectionStart >= this.mTextBox.Text.Length - this.mPassword.Length)
                {
                    var lSelectionStart = this.mTextBox.SelectionStart;
                    // Example: a three-character password with "XY" pasted at index 1 gives length
                    // 5 and caret 3, so the pasted length is 2 and Substring(1, 2) yields "XY",
                    // inserted at indexes 1 and 2.
                    var lPasted = this.mTextBox.Text.Substring(lSelectionStart - (this.mTextBox.Text.Length - this.mPassword.Length), this.mTextBox.Text.Length - this.mPassword.Length);
                    for (var i = 0; i < lPasted.Length; i++)
                    {
                        this.mPassword.InsertAt(lSelectionStart - lPasted.Length + i, lPasted[i]);
                    }
                    this.mTextBox.Text = this.GetRandomString(this.mTextBox.Text.Length);
                    this.mTextBox.SelectionStart = lSelectionStart;
                }

                this.mTextBox.TextChanged += new EventHandler(this.MTextBox_TextChanged);
            }
        }

        private void MTextBox_Disposed(object sender, EventArgs e)
        {
            if (mPassword != null)
            {
                mPassword.Dispose();
            }
        }

        /// <summary>
        /// The asterisk text has the same length as the secure copy, so the TextChanged it raises
        /// changes nothing.
        /// </summary>
        public void SetPasswordText(char[] aPassword)
        {
            if (this.mPassword == null)
            {
                this.mPassword = new SecureString();
            }
            else
            {
                this.mPassword.Clear();
            }

            foreach (char c in aPassword)
            {
                this.mPassword.AppendChar(c);
            }


            this.mTextBox.Text = new string('*', aPassword.Length);
        }

        private void MTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!this.IsPasswordTextbox())
            {
                return;
            }

            if (mPassword == null)
            {
                mPassword = new SecureString();
            }

            // A typed character replaces any selection, so the selected characters leave the
            // secure copy first; when none remain the box is emptied as well.
            if (e.KeyChar != (char)8)
            {
                this.RemoveSelection(this.mPassword, this.mTextBox.SelectionStart, this.mTextBox.SelectionLength);

                if (mPassword.Length == 0)
                {
                    this.mTextBox.Clear();
                }
            }
            else if (this.mTextBox.SelectionLength > 0)
            {
                // Backspace over a selection goes through the Delete path, which removes the
                // selected run from the secure copy.
                ProcessDeleteKey();
                return;
            }

            this.ProcessDeletion(this.mPassword, this.mTextBox.Text, this.mTextBox.SelectionStart, this.mTextBox.SelectionLength, e.KeyChar);

            int lSelectionStart = this.mTextBox.SelectionStart;
            if (e.KeyChar == (char)8)
            {
                lSelectionStart--;
            }
            // Control characters such as Backspace are not stored; letters, digits, symbols,
            // punctuation and whitespace are inserted at the caret.
            if (IsValidPasswordCharacter(e.KeyChar))
            {
                this.mPassword.InsertAt(lSelectionStart, e.KeyChar);
            }

            var lTextboxSelectionStart = this.mTextBox.SelectionStart;
            // Fillers are rebuilt for the length left once the selection is dropped; a selection
            // covering all the text leaves the box as it is.
            if (this.mTextBox.SelectionLength > 0)
            {
                if (this.mTextBox.Text.Length - this.mTextBox.SelectionLength > 0)
                {
                    this.mTextBox.Text = this.GetRandomString(this.mTextBox.Text.Length - this.mTextBox.SelectionLength);
                }
            }
            else
            {
                this.mTextBox.Text = this.GetRandomString(this.mTextBox.Text.Length - this.mTextBox.SelectionLength);
            }

            // Assigning Text moves the caret, so the saved position is restored and the selection
            // cleared.
            this.mTextBox.SelectionStart = lTextboxSelectionStart;
            this.mTextBox.SelectionLength = 0;
        }

        public string GetRandomString(int aLength)
        {
            var lRetVal = new char[aLength];
            for (var i = 0; i < aLength; i++)
            {
                lRetVal[i] = this.GetRandomChar();
            }
            return new string(lRetVal);
        }

        private char GetRandomChar()
        {
            // Next excludes its upper bound, so fillers are codes 33 to 125, the printable ASCII
            // run from '!' to '}'.
            return (char)(33 + this.wRand.Next(0, 93));
        }

        private static bool IsValidPasswordCharacter(char aChar)
        {
            return char.IsLetterOrDigit(aChar) || char.IsSymbol(aChar) || char.IsWhiteSpace(aChar) || char.IsPunctuation(aChar);
        }

        private void ProcessDeletion(SecureString aPassword, string aText, int aSelectionStart, int aSelectionLength, char aChar)
        {
            // Only Backspace with the caret past the start acts; no selection means one character.
            // Each RemoveAt at the same index shifts later characters down, so repeating it
            // removes a run, and the length check skips removals past the end.
            if (aChar == (char)8 && aSelectionStart - 1 >= 0 && aPassword != null)
            {
                if (aSelectionLength == 0)
                {
                    aSelectionLength = 1;
                }

                for (var i = 0; i < aSelectionLength; i++)
                {
                    if (aPassword.Length > 0 && aPassword.Length > (aSelectionStart - 1))
                    {
                        aPassword.RemoveAt(aSelectionStart - 1);
                    }
                }
            }
        }

        private void RemoveSelection(SecureString aPassword, int aSelectionStart, int aSelectionLength)
        {
            // Deletes at the start index once per selected character, stopping when the copy is
            // empty.
            if (aSelectionLength > 0)
            {
                for (int i = 0; i < aSelectionLength; i++)
                {
                    if (aPassword.Length > 0)
                    {
                        aPassword.RemoveAt(aSelectionStart);
                    }
                }
            }
        }

        public bool IsPasswordTextbox()
        {
            // The key and text handlers act only when this is true, so an unmasked box keeps its
            // plain text.
            return this.mTextBox.UseSystemPasswordChar || this.mTextBox.PasswordChar != (char)0;
        }

        public SecureString GetSecurePassword()
        {
            // Returns a copy, or null before any input, so the caller owns it and disposing it
            // leaves the helper's copy intact.
            return mPassword?.Copy();
        }

        public int GetSecurePasswordLength()
        {
            return mPassword == null ? 0 : mPassword.Length;
        }

    }
}
