/*
 * Keeps a Telerik text box holding a weight of at most six characters, made of digits and at most
 * one decimal point. RegisterControl attaches text-changed reformatting, a key filter and a
 * reformat when focus is lost, all to the same control. Format builds a mask with one '#' per
 * input character (capped at six) plus a '_' end marker, and rejects anything other than digits
 * and '.'. GetFormattedWeight fills that mask, and the text-changed handler uses the marker to
 * place the caret before stripping it from the text.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace UILib.Helpers
{
    class WeightFormatter
    {

        /// <summary>
        /// Rewrites the text on each edit and keeps the caret after the formatted text that
        /// preceded it. Example: "12.5" with the caret at 3 gives prefix "12.", formatted "12._",
        /// so the caret stays at 3 and the full text formats to "12.5_", which is written as
        /// "12.5".
        /// </summary>
        public static void weightTextChanged(Object sender, EventArgs e)
        {
            var aTxtBox = (RadTextBox)sender;
            // Detaching stops the Text assignment below from re-entering this handler; the finally
            // block re-attaches it on every exit, the early returns included.
            aTxtBox.TextChanged -= weightTextChanged;
            try
            {
                var selectionLoc = "";
                var textLength = aTxtBox.Text.Length;
                if (aTxtBox.SelectionStart > 0 && aTxtBox.Text.Length >= aTxtBox.SelectionStart)
                {
                    selectionLoc = aTxtBox.Text.Substring(0, aTxtBox.SelectionStart);
                    // A null result means the prefix holds a character other than a digit or '.',
                    // and the box is then left exactly as typed.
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
                // The marker only serves caret placement, so it is removed before the text is
                // written.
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
                aTxtBox.TextChanged += weightTextChanged;
            }
           
        }
        /// <summary>
        /// Same filtering rules as the height key filter, except that among admitted keys only
        /// comma and minus are blocked here. This lets numpad Decimal type a '.'.
        /// </summary>
        public static void weightKeyDown(Object sender, KeyEventArgs e)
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
                    // With no selection, the caret steps left past any non-digit, non-point
                    // characters so that Backspace removes the nearest digit or point.
                    var s = aTxtBox.Text;
                    while (aTxtBox.SelectionLength == 0 && aTxtBox.SelectionStart > 0 && s.Length >= aTxtBox.SelectionStart && !Char.IsNumber(s[aTxtBox.SelectionStart - 1]) && s[aTxtBox.SelectionStart - 1].ToString() != ".")
                    {
                        if (aTxtBox.SelectionStart > 0)
                        {
                            aTxtBox.SelectionStart = aTxtBox.SelectionStart - 1;
                        }
                    }
                }
                if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode.ToString().StartsWith("NumPad") || e.KeyCode == Keys.Space || Char.IsNumber((char)e.KeyValue) || e.KeyCode == Keys.Decimal  || e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete || e.KeyCode == Keys.End || e.KeyCode == Keys.Home)
                {
                    // The single | evaluates both comparisons, which gives the same result as ||.
                    if (e.KeyCode == Keys.Oemcomma | e.KeyCode == Keys.OemMinus)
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
        public static string StripMask(string aTxt)
        {
            return aTxt.Replace(" ", "");
        }

        

        /// <summary>
        /// Returns the formatted text ending in a '_' marker, or null when the text, spaces
        /// ignored, contains anything but digits and '.'. DBNull or an empty string yields just
        /// "_". Input longer than six characters is cut: "1234567" gives format "######_" and the
        /// result "123456_". A result that is blank after trimming is also returned as null.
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
                if(!Char.IsNumber(character) && character != '.')
                {
                    return null;
                }
            }
            int start = -1;
            var weight = arg.ToString();
            var formattedWeight = "";
            weight = weight.Replace(" ", "");
            System.Text.StringBuilder format;
            format = new System.Text.StringBuilder();
            var weightIndex = 0;

            foreach (var fChar in aMask)
            {
                if(fChar == '#' && weightIndex < weight.Length)
                {
                    format.Append(fChar);
                    weightIndex++;
                }
                else if (fChar == '#')
                {
                   
                    // The marker is written once, at the first unfilled '#'.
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
            // If all six '#' were filled, the marker still goes at the end.
            if(start == -1)
            {
                format.Append("_");
            }
            if(weight.Trim().Length == 0)
            {
                return format.ToString();
            }
            if(weight.Length > 6)
            {
                weight = weight.Substring(0, 6);
            }
            formattedWeight += GetFormattedWeight(weight, format.ToString());
            if(formattedWeight.Trim() == "" || formattedWeight == null)
            {
                return null;
            }
            return formattedWeight;
        }

        /// <summary>
        /// Fills the format like the height version, but a rejected character, such as a second '.'
        /// or a non-digit, is consumed along with its '#' slot. The character is dropped and
        /// copying goes on. Example: "1.2.3" with format "#####_" gives "1.23_". A leading point
        /// gets a 0 in front, so ".5" becomes "0.5".
        /// </summary>
        private static string GetFormattedWeight(string weight, string format)
        {
            string unformattedWeight = StripMask(weight);
            int weightIndex = 0;

            System.Text.StringBuilder resultWeight = new System.Text.StringBuilder();

            foreach (var fChar in format)
            {
                if (fChar == '#')
                {
                    if (weightIndex < unformattedWeight.Length)
                    {
                        if (!Char.IsNumber(unformattedWeight[weightIndex]))
                        {

                            if (unformattedWeight[weightIndex].ToString() != "." || resultWeight.ToString().Contains("."))
                            {
                                weightIndex++;
                                continue;
                            }
                            
                        }
                        resultWeight.Append(unformattedWeight[weightIndex]);

                        weightIndex++;
                    }
                }
                else
                {
                    resultWeight.Append(fChar);
                }
            }
            if (resultWeight.Length > 0)
            {
                if (resultWeight[0].ToString() == ".")
                {

                    resultWeight.Insert(0, "0");
                }
            }
            weight = resultWeight.ToString();
            return weight;

        }

        /// <summary>
        /// All three handlers are removed before being added, so registering a control twice leaves
        /// one subscription of each.
        /// </summary>
        internal static void RegisterControl(Control aCtr)
        {
            aCtr.TextChanged -= new EventHandler(weightTextChanged);
            aCtr.TextChanged += new EventHandler(weightTextChanged);
            aCtr.LostFocus -= new EventHandler(aCtr_LostFocus);
            aCtr.LostFocus += new EventHandler(aCtr_LostFocus);
            aCtr.KeyDown -= new KeyEventHandler(weightKeyDown);
            aCtr.KeyDown += new KeyEventHandler(weightKeyDown);


        }

        /// <summary>
        /// Runs only when the caret is past position 0. It formats with six '#' directly, skipping
        /// Format, so non-digits and extra points are dropped instead of rejecting the text. Only
        /// the first six characters are examined, and no marker appears.
        /// </summary>
        private static void aCtr_LostFocus(Object sender, EventArgs e)
        {
            var aTxtBox = (RadTextBox)sender;
            var selectionLoc = "";
            if (aTxtBox.SelectionStart > 0 && aTxtBox.Text.Length >= aTxtBox.SelectionStart)
            {
                selectionLoc = aTxtBox.Text.Substring(0, aTxtBox.SelectionStart);
                // On leaving the box, the whole text is formatted and then written back.
                var formattedResult = GetFormattedWeight(StripMask(aTxtBox.Text), "######");
                formattedResult = formattedResult.Replace("_", "");
                if (formattedResult != null)
                {
                    aTxtBox.Text = formattedResult;
                }
            }
        }

    }
}
