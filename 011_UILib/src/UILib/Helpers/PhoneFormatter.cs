using System;
using System.Windows.Forms;
using CommonLib;
using Telerik.WinControls.UI;

namespace UILib.Helpers
{
    /// <summary>
    /// This class adapts the CommonLib.PhoneMasker to work with Telerik.RadTextBox 
    /// It masks all key strokes in a phone number.
    /// </summary>
    public class PhoneFormatter : PhoneMasker
    {
        public static void phoneTextChanged(object sender, EventArgs e)
        {
            RadTextBox wTextBox = (RadTextBox)sender;

            //Get rid of extra "Phone Number" and "Fax Number" text from HL7 that is too long for the field length
            if (wTextBox.MaxLength > 20)
            {
                // Limits stored or imported values to 20 characters.
                wTextBox.MaxLength = 20;
            }

            // This is a special circumstance when text must bypass the format explicitly.
            // For example the schedule routine where the placeholder is asking for phone and fax together 
            // separated by a space. The asset to hold this is Appoinment.appt_notif_phone
            if ("DisablePhoneMask".Equals(((System.Windows.Forms.Control)wTextBox).Tag))
            {
                // The mask bypass is dropped as soon as the text becomes a formattable phone
                // number; until then the text is left untouched.
                if (Format(wTextBox.Text) != null)
                {
                    ((System.Windows.Forms.Control)wTextBox).Tag = null;
                }
                else
                {
                    return;
                }
            }

            // Remove the handler so that we are not reentrant
            wTextBox.TextChanged -= phoneTextChanged;

            try
            {
                string maskPrefix = "";

                // Need to convert it into a value we can use, that is we need to work out the correct text position.
                // This is the value is a masked value, for example "(___) ___-____". So we mask the value that is
                // at the front of the masked value.
                int newCursorIndex = wTextBox.Text.Length;

                // The cursor is moved by formatting only the text before it and taking the first
                // placeholder position in that result.
                if (wTextBox.SelectionStart > 0 && wTextBox.Text.Length >= wTextBox.SelectionStart)
                {
                    maskPrefix = wTextBox.Text.Substring(0, wTextBox.SelectionStart);
                    maskPrefix = PhoneMasker.Format(PhoneMasker.StripMask(maskPrefix));
                    if (maskPrefix == null)
                    {
                        // The handler is put back in the finally block even on this early return.
                        return; // No further processing possible...
                    }
                    newCursorIndex = maskPrefix.IndexOf('_');
                }

                // Find out what it should look like.
                string newText = PhoneMasker.Format(PhoneMasker.StripMask(wTextBox.Text));
                if (newText != null)
                {
                    // The cursor is worked out on the text still holding its placeholders, then
                    // the placeholders are removed.
                    newCursorIndex = GetNewCursorIndexAfterLeadingZeroTransition(wTextBox, newCursorIndex, newText);
                    newText = newText.Replace("_", "");
                    
                    // Replace the text.
                    wTextBox.Text = newText;

                    // Update position.
                    if (newCursorIndex != -1)
                    {
                        wTextBox.SelectionStart = newCursorIndex;
                        wTextBox.SelectionLength = 0;
                    }
                }
            }
            finally
            {
                // Putting the handler back in finally keeps the box masked even if formatting
                // throws.
                wTextBox.TextChanged += phoneTextChanged;
            }
        }

        private static int GetNewCursorIndexAfterLeadingZeroTransition(RadTextBox aPhoneTextBox, int newCursorIndex, string aStrippedPhoneText)
        {
            //CPSOW 155 - If they enter a 0 as first digit - need to move cursor back to right after the 0
            //Everything else we can leave where it is
            if (aStrippedPhoneText.StartsWith("0") && aPhoneTextBox.Text.Contains("("))
                newCursorIndex = 0;
            //CPSOW 155 - Once they hit another digit - we need to move the cursor up to the appropriate spot right inside the parens
            else if (aStrippedPhoneText.Contains("(") && !aPhoneTextBox.Text.Contains("("))
                newCursorIndex = 1;
            
            return newCursorIndex;
        }

        public static void phoneKeyDown(object sender, KeyEventArgs e)
        {
            RadTextBox wTextBox = (RadTextBox)sender;

            // This is a special circumstance when text must bypass the format explicitly.
            // For example the schedule routine where the placeholder is asking for phone and fax together 
            // separated by a space.
            // The asset to hold this  is Appoinment.appt_notif_phone
            if ("DisablePhoneMask".Equals(((System.Windows.Forms.Control)wTextBox).Tag))
            {
                // In bypass mode only letters are blocked, so spaces and separators between phone
                // and fax still get through.
                if (Char.IsLetter((char)e.KeyValue) && !e.KeyCode.ToString().StartsWith("NumPad")) 
                {
                    e.SuppressKeyPress = true;
                }
                return;
            }

            if (e.KeyCode == Keys.Add || e.KeyCode == Keys.Oemplus || e.KeyCode == Keys.D0 
                 || e.KeyCode == Keys.NumPad0)
            {
                string wPhone = ((System.Windows.Forms.Control)wTextBox).Text;
                if (wTextBox.SelectedText.Length > 0) {
                    // Replace removes every copy of the selected text, not only the selected span.
                    wPhone = wPhone.Replace(wTextBox.SelectedText, "");
                }
                
                // When a leading 0 or plus is typed into an empty box, the text is cleared without
                // formatting so the key's own character becomes the first character.
                if (CommonLib.PhoneMasker.StripMask(wPhone).Trim() == "")
                {
                    ((System.Windows.Forms.Control)wTextBox).TextChanged -= phoneTextChanged;
                    ((System.Windows.Forms.Control)wTextBox).Text = "";
                    ((System.Windows.Forms.Control)wTextBox).TextChanged += phoneTextChanged;
                    return;
                }
            }
            // control a
            if (e.KeyCode == Keys.A 
                || e.KeyCode == Keys.C 
                || e.KeyCode == Keys.V
                || e.KeyCode == Keys.X 
                || e.KeyCode == Keys.Z 
                || e.KeyCode == Keys.Y) 
            {
                // Clipboard, undo and select-all shortcuts pass through unfiltered.
                if (e.Control)
                {
                    return;
                }
            }

            // When deleting, make sure there is always a number there
            // this handles the case when the user has pasted something in whilst the
            // text selection was pasting, the back space function now still works.  
            if (e.KeyCode == Keys.Back)
            {
                string wPhone = ((System.Windows.Forms.Control)wTextBox).Text;
                //CPSOW 155 - This was causing problems when deleting in the extension.  The last two digits of the seven were no longer deleted
                //This should only be an issue if a number is selected/highlighted.  
                while (wTextBox.SelectionLength == 0 && wTextBox.SelectionStart > 0 && wPhone.Length >= wTextBox.SelectionStart
                       && !Char.IsNumber(wPhone[wTextBox.SelectionStart - 1]))
                {
                    // A leading + or 0 is never stepped past, so it can still be deleted.
                    if (wTextBox.SelectionStart == 1 && (((System.Windows.Forms.Control)wTextBox).Text[0] == '+' || ((System.Windows.Forms.Control)wTextBox).Text[0] == '0'))
                    {
                        break;
                    }
                    // Move backwards 1
                    if (wTextBox.SelectionStart > 0)
                    {
                        // Moves the cursor back over mask characters so that backspace removes a
                        // digit instead of formatting.
                        wTextBox.SelectionStart = wTextBox.SelectionStart - 1;
                    }
                }
            }

            // Allow backspace, delete and numbers
            if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right ||
                 (e.KeyCode.ToString().StartsWith("NumPad") || e.KeyCode == Keys.Space || Char.IsNumber((char)e.KeyValue) ||
                   e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete ||
                   e.KeyCode == Keys.End || e.KeyCode == Keys.Home
                   || e.KeyCode == Keys.Oemplus 
                ))
            {
                //CPSOW 155-Needed to disable paste action when copy/paste on address (text boxes.)
                if(e.KeyCode == Keys.OemMinus || e.KeyCode == Keys.Subtract || e.KeyCode == Keys.Add ||
                    (e.KeyCode == Keys.Oemplus && wTextBox.SelectionStart > 0)) 
                {
                    // A plus is accepted only at the start of the text.
                    e.SuppressKeyPress = true;
                }
            }
            else
            {
                // wait a sec if there is text selected, we are over writing old value.
                 e.SuppressKeyPress = true;
            }

            if (Char.IsDigit((char)e.KeyValue) || e.KeyCode == Keys.NumPad0
                || e.KeyCode == Keys.NumPad1 || e.KeyCode == Keys.NumPad2
                || e.KeyCode == Keys.NumPad3 || e.KeyCode == Keys.NumPad4
                || e.KeyCode == Keys.NumPad5 || e.KeyCode == Keys.NumPad6
                || e.KeyCode == Keys.NumPad7 || e.KeyCode == Keys.NumPad8
                || e.KeyCode == Keys.NumPad9)
            {
                if (wTextBox.SelectionLength  > 0) {
                    // Removes the selection before a digit is typed so it replaces the selected
                    // text.
                    wTextBox.Paste("");
                }
            }
        }

        internal static void UnRegisterControl(Control aCtr)
        {
            aCtr.TextChanged -= phoneTextChanged;
            aCtr.KeyDown -= phoneKeyDown;
        }

        /// <summary>
        /// Removing before adding keeps one handler per event when a control is registered more
        /// than once.
        /// </summary>
        internal static void RegisterControl(Control aCtr)
        {
            aCtr.TextChanged -= phoneTextChanged;  // to be sure.
            aCtr.TextChanged += phoneTextChanged;
            aCtr.KeyDown -= phoneKeyDown; // to be sure.
            aCtr.KeyDown += phoneKeyDown;
        }
    }
}
