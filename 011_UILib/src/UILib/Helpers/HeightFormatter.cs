/*
 * Keeps a height text box in feet and inches. The KeyDown handler lets only digits, editing keys
 * and common Ctrl shortcuts through. The TextChanged handler strips the mask characters and lays
 * the digits back into the mask with Format. Parse turns the shown text into a number of inches.
 * RegisterControl hooks up only the key handler, so heightTextChanged has to be attached to the
 * same box separately.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace UILib.Helpers
{
    /// <summary>
    /// Feet-and-inches height box: digits typed are shown as 5' 10" (mask #' ##"), the counterpart of
    /// HeightFormatterMetric.
    /// </summary>
    class HeightFormatter
    {
        private const string Mask = "#' ##\"";

        public static void heightTextChanged(Object sender, EventArgs e)
        {
            var aTxtBox = (RadTextBox)sender;
            // The handler is detached while it sets Text, so that its own change does not call it
            // again. The finally block attaches it again on every path, including the early
            // returns.
            aTxtBox.TextChanged -= heightTextChanged;
            try
            {
                var textLength = aTxtBox.Text.Length;
                // The caret goes after the same typed digits once the whole text is reformatted.
                if (aTxtBox.SelectionStart > 0 && aTxtBox.Text.Length >= aTxtBox.SelectionStart)
                {
                    // The typed text before the caret is formatted on its own, and the '_' marks
                    // where that text ends in masked form. For example, with "510" and the caret
                    // at 2, "51" gives "5' 1_", so the caret goes to 4, right after the 1 in "5'
                    // 10\"".
                    var selectionLoc = Format(aTxtBox.Text.Substring(0, aTxtBox.SelectionStart));
                    if (selectionLoc == null)
                    {
                        // A null result means the text holds something other than digits and mask
                        // characters, such as pasted letters; the text is then left as it is.
                        return;
                    }
                    textLength = selectionLoc.IndexOf('_');
                }
                var formattedResult = Format(aTxtBox.Text);
                if (formattedResult == null)
                {
                    return;
                }
                // The trailing '_' only marks a position and is removed. Digits beyond the third
                // are dropped by Format, so "5101" shows as "5' 10\"".
                aTxtBox.Text = formattedResult.Replace("_", "");
                if (textLength != -1)
                {
                    aTxtBox.SelectionStart = textLength;
                    aTxtBox.SelectionLength = 0;
                }
            }
            finally
            {
                aTxtBox.TextChanged += heightTextChanged;
            }
        }

        public static void heightKeyDown(Object sender, KeyEventArgs e)
        {
            var aTxtBox = (RadTextBox)sender;
            if (e.Control && (e.KeyCode == Keys.A || e.KeyCode == Keys.C || e.KeyCode == Keys.V || e.KeyCode == Keys.X || e.KeyCode == Keys.Z || e.KeyCode == Keys.Y))
            {
                return;
            }
            // Shift is allowed only for Shift+Left and Shift+Right, which extend a selection. Any
            // other shifted key, such as a typed quote, is suppressed.
            if (e.Shift && e.KeyCode != Keys.Left && e.KeyCode != Keys.Right)
            {
                e.SuppressKeyPress = true;
                return;
            }
            if (e.KeyCode == Keys.Back)
            {
                // Backspace steps over the mask characters so that it removes a digit.
                var s = aTxtBox.Text;
                // With no selection, the caret moves left past quotes and spaces, so the backspace
                // removes the digit before them rather than a mask character.
                while (aTxtBox.SelectionLength == 0 && aTxtBox.SelectionStart > 0 && s.Length >= aTxtBox.SelectionStart && !Char.IsNumber(s[aTxtBox.SelectionStart - 1]))
                {
                    aTxtBox.SelectionStart = aTxtBox.SelectionStart - 1;
                }
            }
            bool wDigit = (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9);
            if (!wDigit && e.KeyCode != Keys.Tab && e.KeyCode != Keys.Left && e.KeyCode != Keys.Right && e.KeyCode != Keys.Back && e.KeyCode != Keys.Delete && e.KeyCode != Keys.End && e.KeyCode != Keys.Home)
            {
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Leaves only the typed characters, which Format then checks are all digits.
        /// </summary>
        public static string StripMask(string aTxt)
        {
            return aTxt.Replace(" ", "").Replace("'", "").Replace("\"", "");
        }

        /// <summary>
        /// Returns null if the text holds anything but digits and the mask characters. Otherwise the
        /// digits are laid into the mask up to the first unfilled slot, which is marked '_':
        /// "51" gives "5' 1_", "510" gives "5' 10\"_".
        /// </summary>
        public static string Format(Object arg)
        {
            string wDigits = arg == null || arg == DBNull.Value ? "" : StripMask(arg.ToString());
            foreach (var character in wDigits)
            {
                if (!Char.IsNumber(character))
                {
                    return null;
                }
            }
            var wResult = new System.Text.StringBuilder();
            int wIndex = 0;
            foreach (var fChar in Mask)
            {
                if (fChar == '#')
                {
                    if (wIndex >= wDigits.Length)
                    {
                        return wResult.Append('_').ToString();
                    }
                    wResult.Append(wDigits[wIndex++]);
                }
                else
                {
                    wResult.Append(fChar);
                }
            }
            // This is reached when all three digit slots are filled. The '_' still marks the end,
            // as it does on the early return.
            return wResult.Append('_').ToString();
        }

        /// <summary>
        /// The height in inches, or DBNull when no digit was entered: "5' 10\"" gives 70.
        /// </summary>
        public static object Parse(Object arg)
        {
            string wDigits = arg == null || arg == DBNull.Value ? "" : StripMask(arg.ToString());
            int wFeet;
            // The first digit is the feet. Up to two digits after it are the inches, so "5' 1"
            // (digits "51") gives 61.
            if (wDigits.Length == 0 || !int.TryParse(wDigits.Substring(0, 1), out wFeet))
            {
                return DBNull.Value;
            }
            int wInches = 0;
            if (wDigits.Length > 1 && !int.TryParse(wDigits.Substring(1, Math.Min(2, wDigits.Length - 1)), out wInches))
            {
                return DBNull.Value;
            }
            return wFeet * 12 + wInches;
        }

        internal static void RegisterControl(Control aCtr)
        {
            // Removing the handler before adding it means that registering the same control twice
            // leaves a single handler.
            aCtr.KeyDown -= new KeyEventHandler(heightKeyDown);
            aCtr.KeyDown += new KeyEventHandler(heightKeyDown);
        }
    }
}
