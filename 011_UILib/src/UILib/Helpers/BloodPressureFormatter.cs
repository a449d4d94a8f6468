/*
 * Masks blood-pressure entry in Telerik RadTextBox controls. RegisterControl wires the key, text
 * and focus handlers, and each handler casts its sender to RadTextBox. KeyDown lets only digits, a
 * point, navigation and editing keys through; TextChanged then runs the text through Format, which
 * rejects anything but digits and points, and puts the caret back where it belongs. A Tag of
 * "DisableBloodPressureMask" turns masking off until the text passes Format again.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Telerik.WinControls.UI;

namespace UILib.Helpers{
   class BloodPressureFormatter{
	
	  // Applies formatting to the RadTextBox control
	  // where the formatting is applied
	  public static void BloodPressureTextChanged(object sender, EventArgs e){
            RadTextBox textBox = (RadTextBox)sender;
            // While masking is off, text that Format rejects is left as it is; once the text
            // passes, clearing the Tag turns the mask back on.
            if ("DisableBloodPressureMask".Equals(textBox.Tag)){
                if (Format(textBox.Text)!=null){
                    textBox.Tag = null;
                }else{
                    return;
                }              
            }            
            // Setting Text below raises TextChanged again, so the handler is detached first to
            // avoid re-entering itself, and the finally block reattaches it even after an early
            // return.
            textBox.TextChanged -= BloodPressureTextChanged;
            try{
                string TxtLeft = "";
                int index = textBox.Text.Length;
                // Formatting only the text left of the caret shows where the caret belongs. A
                // non-null Format result always has exactly one "_", placed where the formatted
                // input ends: for "1234" with the caret at 4, the left part becomes "123_" and the
                // caret goes to 3.
                if (textBox.SelectionStart > 0 && textBox.Text.Length >= textBox.SelectionStart) {
                    TxtLeft = textBox.Text.Substring(0, textBox.SelectionStart);
                    TxtLeft = Format(StripMask(TxtLeft));
                    if(TxtLeft==null){
                        return;
                    }
                    index = TxtLeft.IndexOf('_');
                }
                string txt = Format(StripMask(textBox.Text));
                if (txt == null) return;
                txt = txt.Replace("_", "");
                ((RadTextBox)sender).Text = txt;
                if (index != -1) {
                    ((RadTextBox)sender).SelectionStart = index;
                    ((RadTextBox)sender).SelectionLength = 0;
                }
			}finally{
				// restore the event handler
				textBox.TextChanged += BloodPressureTextChanged;
			}
		}

        public static void BloodPressureKeyDown(object sender, KeyEventArgs e){
            RadTextBox textBox = (RadTextBox)sender;
            if ("DisableBloodPressureMask".Equals(textBox.Tag)){
                // NumPad1 to NumPad9 have key values 97 to 105, which cast to the letters 'a' to
                // 'i', so without the NumPad check keypad digits would be blocked.
                if (Char.IsLetter((char)e.KeyValue) && !e.KeyCode.ToString().StartsWith("NumPad")){
                    e.SuppressKeyPress = true;
                }
                return;
            }

            if (e.Shift){
                if (e.KeyCode != Keys.Left && e.KeyCode != Keys.Right) {
                    e.SuppressKeyPress = true;
                    return;
                }
            }

            // Ctrl with A, C, V, X, Z or Y skips the key filter, so the control's shortcuts still
            // work; pasted text is still checked in TextChanged.
            if (e.KeyCode == (Keys.A) || e.KeyCode == (Keys.C) || e.KeyCode == (Keys.V) || e.KeyCode == (Keys.X) || e.KeyCode == (Keys.Z) || e.KeyCode == (Keys.Y))
                if (e.Control) return;

            if (e.KeyCode == Keys.Back) {
                string txt = textBox.Text;
                // With no selection, the caret moves left past any character that is neither a
                // digit nor a point, such as a space, so Backspace removes a digit.
                while (textBox.SelectionLength == 0 && textBox.SelectionStart > 0 
                    && txt.Length >= textBox.SelectionStart && !char.IsNumber(txt[textBox.SelectionStart-1])
                    && txt[textBox.SelectionStart-1].ToString()!=".")
                {
                    if (textBox.SelectionStart > 0) {
                        textBox.SelectionStart =  textBox.SelectionStart - 1;
                    }
                }
            }


            // Any key not listed is suppressed. Digit keys pass the Char.IsNumber check on the key
            // value, and so does OemPeriod, whose value 190 casts to '¾'.
            if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right
                    || e.KeyCode.ToString().StartsWith("NumPad")
                    || e.KeyCode == Keys.Space || Char.IsNumber((char)e.KeyValue)
                    || e.KeyCode == Keys.Decimal || e.KeyCode == Keys.Back
                    || e.KeyCode == Keys.Delete || e.KeyCode == Keys.End || e.KeyCode == Keys.Home)
            {
                // Oemcomma (188) and OemMinus (189) cast to '¼' and '½', which Char.IsNumber
                // accepts, so they get past the list and have to be blocked here.
                if (e.KeyCode == Keys.Oemcomma | e.KeyCode == Keys.OemMinus) {
                    e.SuppressKeyPress = true;
                }
            }
            else{
                e.SuppressKeyPress = true;
            }

        }

		
		public static string StripMask(string aTxt){
            return aTxt.Replace(" ", "");            
		}

		/// <summary>
		/// Returns null if the text without spaces holds anything but digits and points. Otherwise
		/// the input fills a pattern of up to three placeholders followed by one "_": "12034" gives
		/// "120_", and empty text gives "_".
		/// </summary>
		public static string Format(object arg){
            string format = "###";
            string toFormatMasked = "";
            if (arg != DBNull.Value && arg != null) toFormatMasked = StripMask(arg.ToString());
            foreach (char c in toFormatMasked){
				if(!Char.IsNumber(c) && c != '.'){
					return null;
				}
			}

			// Each input character gets a placeholder, up to three. The first slot with no
			// character becomes the "_" marker, and any later empty slots are dropped, so two
			// characters give "##_".
			int _Index_Next_Char = -1;
			string txtToFormat = arg.ToString();
			string sReturn="";

            // remove any formatting from the string
            txtToFormat = txtToFormat.Replace(" ", "");

			// create a StringBuilder object to build the formatted string
			StringBuilder sb = new StringBuilder();
			int iTxtToFormat = 0;

			// # represents a number, the other characters are "literals"
			foreach (char c in format) {
				if (c == '#' && iTxtToFormat < txtToFormat.Length) {
					// a character is available for this position, keep the placeholder
					sb.Append(c);
					iTxtToFormat += 1;
                }else if (c == '#') {
                    // format character is not available
                    if (_Index_Next_Char == -1){
                        sb.Append("_");
                        _Index_Next_Char = sb.Length;
                    }
                }else{
					// format character is a literal, insert the character
					sb.Append(c);
				}
			}

            if (_Index_Next_Char == -1) {
                sb.Append("_");
            }

            // Check to see if the text should be empty
			// this can happen if the text is "zero" length
			if(txtToFormat.Trim().Length == 0){
				// return the formatted result
				return sb.ToString();
			}
			
			if(txtToFormat.Length > 6) {
				txtToFormat = txtToFormat.Substring(0,6);
			}

            sReturn += GetFormattedBloodPressure(txtToFormat, sb.ToString());
        
           
            return sReturn;
        }

        
        /// <summary>
        /// Each '#' takes the next input character. Once a second point turns up, that '#' and
        /// every later one stay empty, because skipping it does not move the input index forward:
        /// "1..2" with "######" gives "1.".
        /// </summary>
        private static string GetFormattedBloodPressure(string bloodpressure, string format){
            string txtToFormat = StripMask(bloodpressure);
            int iTxtToFormat = 0;
            StringBuilder sb = new StringBuilder();
            foreach (char c in format){
                if (c == '#'){
                    if (iTxtToFormat < txtToFormat.Length) {
                        if (!char.IsNumber(txtToFormat[iTxtToFormat])){
                            if (txtToFormat[iTxtToFormat].ToString() == "."){
                                if(sb.ToString().Contains(".")){
                                    continue;
                                }
                            }else{
                                continue;
                            }
                        }                                               
                        sb.Append(txtToFormat[iTxtToFormat]);
                        iTxtToFormat += 1;
                    }
                }else{
                    // format character is a literal, insert the character
                    sb.Append(c);
                }
            }

            // a leading decimal point gets a zero in front
            if (sb.Length > 0) {
                if (sb[0].ToString() == "."){
                    sb.Insert(0, "0");
                }
            }

            bloodpressure = sb.ToString();
            return bloodpressure;
        }

        /// <summary>
        /// Each handler is removed before it is added, so registering the same control again still
        /// leaves just one subscription.
        /// </summary>
        internal static void RegisterControl(Control aCtr){
            aCtr.TextChanged -= BloodPressureTextChanged;
            aCtr.TextChanged += BloodPressureTextChanged;
            aCtr.LostFocus -= aCtr_LostFocus;
            aCtr.LostFocus += aCtr_LostFocus;            
            aCtr.KeyDown -= BloodPressureKeyDown;
            aCtr.KeyDown += BloodPressureKeyDown;
        }       

        /// <summary>
        /// Acts only when the caret is past the start of the text. It refills the text with six
        /// placeholders and adds no "_" marker.
        /// </summary>
        static void aCtr_LostFocus(object sender, EventArgs e){
            RadTextBox textBox = (RadTextBox)sender;

            string TxtLeft = "";
            if (textBox.SelectionStart > 0 &&  textBox.Text.Length >= textBox.SelectionStart){
                TxtLeft = textBox.Text;
                // The six-placeholder format keeps at most six characters of the text.
                string txt = GetFormattedBloodPressure(StripMask(TxtLeft), "######");
                txt = txt.Replace("_", "");
                // Setting Text raises TextChanged, so the registered handler then runs Format on
                // the new text.
                if(txt!=null){
                    textBox.Text = txt;
                }               
            }
        }
        
    }
}
