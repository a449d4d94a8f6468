/*
 * Extension methods that move SecureString contents into and out of managed strings and char
 * arrays, compare two secrets and test one against a regular expression. IsEqual and IsMatch both
 * take plain char copies from GetPasswordChars and overwrite those copies in a finally block when
 * done. The unmanaged buffers used for copying are zeroed and freed by the Marshal calls.
 */
using System;
using System.Security;
using System.Security.Principal;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

using CommonLib.Utilities;

namespace CommonLib
{
    public static class SecureStringExtensions
    {
        /// <summary>
        /// Differing lengths return false before any copy is made. Otherwise both values are copied
        /// and compared character by character, and the copies are overwritten with the character 0
        /// even if the comparison throws.
        /// </summary>
        public static bool IsEqual(this SecureString aValue, SecureString aOther)
        {
            if (aValue.Length != aOther.Length)
            {
                return false;
            }

            char[] valueChars = null;
            char[] otherChars = null;

            try
            {
                valueChars = GetPasswordChars(aValue);
                otherChars = GetPasswordChars(aOther);

                // For two empty secrets, GetPasswordChars returns null for both. The equal-length
                // check has already passed, so two null copies count as equal.
                return valueChars == null ? otherChars == null : valueChars.SequenceEqual(otherChars);
            }
            finally
            {
                if (valueChars != null)
                {
                    for (int i = valueChars.Length - 1; i >= 0; i--)
                        valueChars[i] = '0';
                }

                if (otherChars != null)
                {
                    for (int i = otherChars.Length - 1; i >= 0; i--)
                        otherChars[i] = '0';
                }
            }
        }

        /// <summary>
        /// Copies the secret through a BSTR, which ZeroFreeBSTR clears and frees in the finally
        /// block. An empty value returns null rather than an empty array. The returned array
        /// belongs to the caller, who must clear it.
        /// </summary>
        public static char[] GetPasswordChars(this SecureString aValue)
        {
            char[] pwChars = null;
            IntPtr passwordBstrPtr = IntPtr.Zero;

            if (aValue.Length > 0)
            {
                try
                {
                    passwordBstrPtr = Marshal.SecureStringToBSTR(aValue);
                    pwChars = new Char[aValue.Length];
                    Marshal.Copy(passwordBstrPtr, pwChars, 0, aValue.Length);
                }
                finally
                {
                    Marshal.ZeroFreeBSTR(passwordBstrPtr);
                }
            }

            return pwChars;
        }

        /// <summary>
        /// A null input gives an empty SecureString, and the result is left writable.
        /// </summary>
        public static SecureString ToSecureString(this String aValue)
        {
            SecureString retVal = new SecureString();
            if(aValue != null)
            {                
                foreach (Char c in aValue)
                {
                    retVal.AppendChar(c);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Null returns an empty string. Otherwise the unmanaged Unicode copy is zeroed and freed
        /// after PtrToStringUni builds the managed string.
        /// </summary>
        public static String ToManagedString(this SecureString aValue)
        {
            IntPtr valuePtr = IntPtr.Zero;            
            try
            {                
                if (aValue != null)
                {
                    valuePtr = Marshal.SecureStringToGlobalAllocUnicode(aValue);
                    return Marshal.PtrToStringUni(valuePtr);                    
                }
                else
                    return "";
            }
            finally
            {                
                Marshal.ZeroFreeGlobalAllocUnicode(valuePtr);
            }
        }

        public static bool IsNullOrEmpty(this SecureString aValue)
        {
            if (aValue == null || aValue.Length == 0)
                return true;
            return false;
        }

        /// <summary>
        /// Null returns false without evaluation. The char copy is cleared to null characters after
        /// the regex helper returns or throws.
        /// </summary>
        public static bool IsMatch(this SecureString aValue, string aRegexPattern)
        {
            if (aValue == null)
            {
                return false;
            }

            var chars = aValue.GetPasswordChars();           
            try
            {
                return JavascriptFuncHelper.EvalRegexOnCharArray(chars, aRegexPattern);
            }
            finally
            {
                if (chars != null)
                {
                    for (int i = 0; i < chars.Length; i++)
                    {
                        chars[i] = '\0';
                    }
                }
            }
        }
    }
}
