/*
 * String helpers for letter-case checks, culture title casing, comparison-aware searching,
 * truncation with an optional ellipsis, first-occurrence replacement, and turning plain text into
 * an RTF body fragment through a WinForms RichTextBox. The methods keep no state. ELLIPSIS is the
 * one shared value: Truncate reads it, and TruncateWithEllipsis reaches it through Truncate.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CommonLib.Built_In_Types_Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Non-letters are skipped, so an empty string and "A1 B" both return true.
        /// </summary>
        public static bool IsAllUpper(this string input)
        {
            for (int i = 0; i < input.Length; i++)
            {
                if (Char.IsLetter(input[i]) && !Char.IsUpper(input[i]))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Same rule as IsAllUpper, so "ab 1" returns true and "aB" returns false.
        /// </summary>
        public static bool IsAllLower(this string input)
        {
            for (int i = 0; i < input.Length; i++)
            {
                if (Char.IsLetter(input[i]) && !Char.IsLower(input[i]))
                    return false;
            }

            return true;
        }

        public static string ConvertToRtf(this string value)
        {
            System.Windows.Forms.RichTextBox rtB = new System.Windows.Forms.RichTextBox { Text = value };
            // The body sits between the first \f0\fs17 marker and the last \par, and adding 8
            // skips the marker's eight characters.
            int startingIndex = rtB.Rtf.IndexOf(@"\f0\fs17") + 8;
            int length = rtB.Rtf.LastIndexOf(@"\par") - startingIndex;
            return rtB.Rtf.Substring(startingIndex, length).Trim();
        }

        public static string ToTitleCase(this string value)
        {
            return System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(value);
        }
        
        public static bool Contains(this string aStringToSearch, string aStringToFind, StringComparison aComparision)
        {
            // A null receiver makes the lifted comparison null >= 0, which is false, so the method
            // returns false instead of throwing.
            return (aStringToSearch?.IndexOf(aStringToFind, aComparision) >= 0);
        }
        
        public static string Truncate(this string value, int aMaxLength, bool aUseEllipsis = false)
        {
            if (value == null || value.Length <= aMaxLength)
                return value;
            if (aMaxLength < 0)
                aMaxLength = 0;
            
            // With aMaxLength 5, "abcdefgh" becomes "ab...". With aMaxLength 2 the ellipsis no
            // longer fits, so it is dropped and "ab" is returned.
            if (aUseEllipsis)
            {
                if (aMaxLength < ELLIPSIS.Length)
                    aUseEllipsis = false;
                else
                    aMaxLength -= ELLIPSIS.Length;
            }


            return value.Substring(0, aMaxLength) + (aUseEllipsis ? ELLIPSIS : "");
        }

        public static readonly string ELLIPSIS = "...";  
        
        public static bool Contains(this List<string> value, string aStringToFind, StringComparison aComparison)
        {
            // An element must equal aStringToFind in full under aComparison, so a match on a
            // substring does not count.
            return value.Any(x => x.Equals(aStringToFind, aComparison));
        }

        public static string ReplaceFirst(this string value, string aStringToReplace, string aReplaceString)
        {
            // IndexOf(string) compares using the current culture, and only the first hit is
            // replaced.
            var pos = value.IndexOf(aStringToReplace);
            if (pos < 0)
            {
                return value;
            }
            return value.Substring(0, pos) + aReplaceString + value.Substring(pos + aStringToReplace.Length);
        }

        public static string TruncateWithEllipsis(this string value, int aMaxLength)
        {
            return Truncate(value, aMaxLength, true);
        }
    }
}
