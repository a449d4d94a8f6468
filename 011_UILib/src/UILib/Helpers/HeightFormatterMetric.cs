/*
 * Keeps a Telerik text box holding a height of at most six characters, made of digits and at most
 * one decimal point. RegisterControl wires a key filter and a reformat when focus is lost, while
 * heightTextChanged reformats on each edit and restores the caret. Format builds a mask with one
 * '#' per input character (capped at six) plus a '_' end marker, and rejects any character other
 * than a digit or '.'. GetFormattedHeight fills that mask, so the '_' in its result marks where
 * the caret belongs; it is stripped before text is written back.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace UILib.Helpers
{
    class HeightFormatterMetric
    {
        /// <summary>
        /// Rewrites the whole text on each edit and puts the caret after the formatted text that
        /// was before it. Example: text "0123" with the caret at 2 gives prefix "01", formatted
        /// "01_", so the caret returns to 2 and the text stays "0123"; text ".5" with the caret at
        /// 2 becomes "0.5" with the caret at 3.
        /// </summary>
        public static void heightTextChanged(Object sender, EventArgs e)
        {
            var aTxtBox = (RadTextBox)sender;
            // The handler is detached while it assigns Text so that assignment does not re-enter
            // it; the finally block re-attaches it on every exit, the early returns included.
            aTxtBox.TextChanged -= heightTextChanged;
            try
            {
                var selectionLoc = "";
                // With the caret at position 0, the caret is later placed at the old text length.
                var textLength = aTxtBox.Text.Length;
                if (aTxtBox.SelectionStart > 0 && aTxtBox.Text.Length >= aTxtBox.SelectionStart)
                {
                    selectionLoc = aTxtBox.Text.Substring(0, aTxtBox.SelectionStart);
                    // Formatting only the text before the caret gives that prefix its new length,
                    // and the '_' marker in the result is the new caret position. Null means the
                    // prefix holds a character other than a digit or '.', and the text is then
                    // left as typed.
                    selectionLoc = Format(StripMask(selectionLoc));
                    if (selectionLoc == null)
                    {
                        return;
                    }
                    textLength = selectionLoc.IndexOf('_');
                }
               
                var formattedResult = Format(StripMask(aTxtBox.Text));
                if (formattedResult == null)
                {
                    return;
                }
                // The marker exists only for caret tracking and is never shown in the box.
                formattedResult = formattedResult.Replace("_", "");
                ((RadTextBox)sender).Text = formattedResult;
                if (textLength != -1)
                {
                    ((RadTextBox)sender).SelectionStart = textLength;
                    ((RadTextBox)sender).SelectionLength = 0;
                }
            }
            finally
            {
                aTxtBox.TextChanged += heightTextChanged;
            }
           
        }
        /// <summary>
        /// Filters keys before they reach the box. Shift with any key but Left or Right is blocked,
        /// and Ctrl with A, C, V, X, Z or Y passes untouched. Otherwise only digits, numpad keys,
        /// Space, Tab, editing keys and navigation keys are kept.
        /// </summary>
        public static void heightKeyDown(Object sender, KeyEventArgs e)
        {
            var aTxtBox = (RadTextBox)sender;
            if (e.Shift && e.KeyCode != Keys.Left && e.KeyCode != Keys.Right)
            {
                e.SuppressKeyPress = true;
            }
            else
            {
                if (e.KeyCode == Keys.A || e.KeyCode == Keys.C || e.KeyCode == Keys.V || e.KeyCode == Keys.X || e.KeyCode == Keys.Z || e.KeyCode == Keys.Y)
                {
                    if (e.Control)
                    {
                        return;
                    }
                }
                if (e.KeyCode == Keys.Back)
                {
                    // With no selection, Backspace first walks the caret left past characters that
                    // are neither digits nor '.', so the key then deletes the nearest digit or
                    // point behind the caret.
                    var s = aTxtBox.Text;
                    while (aTxtBox.SelectionLength == 0 && aTxtBox.SelectionStart > 0 && s.Length >= aTxtBox.SelectionStart && !Char.IsNumber(s[aTxtBox.SelectionStart - 1]) && s[aTxtBox.SelectionStart - 1].ToString() != ".")
                    {
                        if (aTxtBox.SelectionStart > 0)
                        {
                            aTxtBox.SelectionStart = aTxtBox.SelectionStart - 1;
                        }
                    }
                }
                if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode.ToString().StartsWith("NumPad") || e.KeyCode == Keys.Space || Char.IsNumber((char)e.KeyValue) || e.KeyCode == Keys.Decimal || e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete || e.KeyCode == Keys.End || e.KeyCode == Keys.Home)
                {
                    // Keys let through by the test above are still blocked if they are one of
                    // these sign, comma or point keys, numpad Decimal included.
                    if (e.KeyCode == Keys.OemMinus || e.KeyCode == Keys.Subtract || e.KeyCode == Keys.Add || e.KeyCode == Keys.OemPeriod || e.KeyCode == Keys.Oemcomma || e.KeyCode == Keys.Decimal)
                    {
                        e.SuppressKeyPress = true;
                    }
                }
                else
                {
                    e.SuppressKeyPress = true;
                }
            }
        }
        /// <summary>
        /// Removes spaces only; Format then accepts or rejects the other characters.
        /// </summary>
        public static string StripMask(string aTxt)
        {
            return aTxt.Replace(" ", "");
        }


        /// <summary>
        /// Returns the formatted text ending in a '_' marker, or null when the text, spaces
        /// ignored, holds anything but digits and '.'. Example: "1234567" gives format "######_",
        /// the input is cut to "123456", and the result is "123456_". DBNull or an empty string
        /// returns just "_".
        /// </summary>
        public static string Format(Object arg)
        {
            var aMask = "######";
            string unformattedString = "";
            if (arg != DBNull.Value && arg != null)
            {
                unformattedString = StripMask(arg.ToString());
            }
            foreach (var character in unformattedString)
            {
                if (!Char.IsNumber(character) && character != '.')
                {
                    return null;
                }
            }
            int start = -1;
            var height = arg.ToString();
            var formattedHeight = "";
            height = height.Replace(" ", "");
            System.Text.StringBuilder format;
            format = new System.Text.StringBuilder();
            var heightIndex = 0;

            foreach (var fChar in aMask)
            {
                if (fChar == '#' && heightIndex < height.Length)
                {
                    format.Append(fChar);
                    heightIndex++;
                }
                else if (fChar == '#')
                {
                   
                    // Only the first unfilled '#' becomes the marker, so the format never holds
                    // more than one '_'.
                    if (start == -1)
                    {
                        format.Append('_');
                        start = format.Length;
                    }
                }
                else
                {
                    format.Append(fChar);
                }
            }
            // When every '#' was used, the marker is still added at the end so that callers can
            // find it.
            if (start == -1)
            {
                format.Append("_");
            }
            if (height.Trim().Length == 0)
            {
                return format.ToString();
            }
            if (height.Length > 6)
            {
                height = height.Substring(0, 6);
            }
            formattedHeight += GetFormattedHeight(height, format.ToString());


            return formattedHeight;
        }

        
        /// <summary>
        /// Walks the format. Each '#' takes the next input character if it is a digit or the first
        /// '.', and any other format character, such as the '_' marker, is copied as it is. A
        /// character that is not accepted is not consumed, so every later '#' meets it again and
        /// copying stops there: "1.2.3" gives "1.2_". A leading point gets a 0 in front, so ".5"
        /// becomes "0.5".
        /// </summary>
        private static string GetFormattedHeight(string height, string format)
        {
            string unformattedHeight = StripMask(height);
            int heightIndex = 0;

            System.Text.StringBuilder resultHeight = new System.Text.StringBuilder();

            foreach (var fChar in format)
            {
                if (fChar == '#')
                {
                    if (heightIndex < unformattedHeight.Length)
                    {
                        if (!Char.IsNumber(unformattedHeight[heightIndex]))
                        {

                            if (unformattedHeight[heightIndex].ToString() != "." || resultHeight.ToString().Contains("."))
                            {
                                continue;
                            }

                        }
                        resultHeight.Append(unformattedHeight[heightIndex]);

                        heightIndex++;
                    }
                }
                else
                {
                    resultHeight.Append(fChar);
                }
            }
            if (resultHeight.Length > 0)
            {
                if (resultHeight[0].ToString() == ".")
                {

                    resultHeight.Insert(0, "0");
                }
            }
            height = resultHeight.ToString();
            return height;

        }

        /// <summary>
        /// Only LostFocus and KeyDown are wired here. Each handler is removed before it is added,
        /// so registering the same control again does not attach it twice.
        /// </summary>
        internal static void RegisterControl(Control aCtr)
        {
            aCtr.LostFocus -= new EventHandler(aCtr_LostFocus);
            aCtr.LostFocus += new EventHandler(aCtr_LostFocus);
            aCtr.KeyDown -= new KeyEventHandler(heightKeyDown);
            aCtr.KeyDown += new KeyEventHandler(heightKeyDown);


        }

        /// <summary>
        /// Reformats only when the caret is past position 0. It calls GetFormattedHeight directly
        /// with a six-'#' format, so no marker appears and nothing is rejected as null. Copying
        /// stops at the first character that is not a digit or the first '.', and at most six
        /// characters are kept.
        /// </summary>
        private static void aCtr_LostFocus(Object sender, EventArgs e)
        {
            var aTxtBox = (RadTextBox)sender;
            var selectionLoc = "";
            if (aTxtBox.SelectionStart > 0 && aTxtBox.Text.Length >= aTxtBox.SelectionStart)
            {
                selectionLoc = aTxtBox.Text.Substring(0, aTxtBox.SelectionStart);
                // On leaving the box, the whole text is formatted and then written back.
                var formattedResult = GetFormattedHeight(StripMask(aTxtBox.Text), "######");
                formattedResult = formattedResult.Replace("_", "");
                if (formattedResult != null)
                {
                    aTxtBox.Text = formattedResult;
                }
            }
        }

    }
}
