/*
 * Normalises patient identifiers: StripMask removes separators, and Format lays an identifier into
 * an input mask, falling back to a configured default mask.
 */
using System;
using System.Text.RegularExpressions;
using CommonLib.Configuration;

namespace CommonLib
{
    public class PatientIDMask
    {
        public static string StripMask(string aPID)
        {
            // Keeps ASCII letters, digits and Hebrew letters from א to ת, so "12-345 67" becomes
            // "1234567".
            Regex rgx = new Regex("[^a-zA-Z0-9א-ת]+");
            return rgx.Replace(aPID, "");
        }

        public static string Format(string aPID, string aMask)
        {
            string result = aPID;
            string mask = aMask;
            try
            {
                if (mask == null || mask.Length < 1)
                {
                    mask = Config.DefaultAlternateCALVEROMask.CurrentValue;
                }
                // A Windows Forms MaskedTextBox applies the mask; any failure returns aPID
                // unchanged.
                System.Windows.Forms.MaskedTextBox txt = new System.Windows.Forms.MaskedTextBox(mask);
                txt.Text = aPID;
                result = txt.Text;
            }
            catch { }
            return result;
        }
    }
}
