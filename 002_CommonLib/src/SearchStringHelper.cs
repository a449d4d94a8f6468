/*
 * Parses free-text patient search input into last name, first name, birth date and two tagged
 * identifiers, and normalizes date strings against the configured date format. The search TryParse
 * overloads first strip tagged parts. They then replace the last token that CleanUpDateString can
 * read with its normalized date. One branch is chosen by the shape of what remains: digits only as
 * a date, letters and digits as a name followed by a date, or letters as a name.
 * PatientDateNameFormat does the final split. MonthStringHelper converts month names and fragments
 * to two-digit numbers for the date cleaners.
 */
using CommonLib.Configuration;
using CommonLib.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace CommonLib
{
    public class SearchStringHelper
    {
        /// <summary>
        /// Walks both strings one chunk at a time, where a chunk is a maximal run of digits or of
        /// non-digits; ab12c splits into ab, 12 and c. Chunks that both start with a digit are
        /// compared as long values when both parse, and by string CompareTo otherwise. The first
        /// non-zero result is returned. Null inputs count as empty strings.
        /// </summary>
        public static int AlphaNumCompare(string x, string y)
        {
            string s1 = x ?? "",
                   s2 = y ?? "";

            int lenS1 = s1.Length;
            int lenS2 = s2.Length;
            int i = 0, j = 0;

            while (i < lenS1 && j < lenS2)
            {
                char c1 = s1[i];
                char c2 = s2[j];

                // Each chunk buffer is sized to the whole string; slots past the chunk stay as
                // null characters and become part of the string built from it.
                char[] temp1 = new char[lenS1];
                int temp1pos = 0;
                char[] temp2 = new char[lenS2];
                int temp2pos = 0;

                // grab either all text or all digits (depending on 1st character)
                do
                {
                    temp1[temp1pos++] = c1;
                    i++;
                    if (i >= lenS1)
                        break;
                    c1 = s1[i];
                } while (Char.IsDigit(c1) == Char.IsDigit(temp1[0]));

                do
                {
                    temp2[temp2pos++] = c2;
                    j++;
                    if (j >= lenS2)
                        break;
                    c2 = s2[j];
                } while (Char.IsDigit(c2) == Char.IsDigit(temp2[0]));

                string s1Part = new string(temp1);
                string s2Part = new string(temp2);

                int result;

                // if both are numeric, use numeric compare
                if (Char.IsDigit(temp1[0]) && Char.IsDigit(temp2[0]))
                {
                    if (long.TryParse(s1Part, out long num1) && long.TryParse(s2Part, out long num2))
                        result = num1.CompareTo(num2);
                    else
                        result = s1Part.CompareTo(s2Part); // fallback if too long/invalid
                }
                else
                {
                    result = s1Part.CompareTo(s2Part);
                }

                if (result != 0)
                    return result;
            }

            // if all matched so far, compare lengths
            return lenS1 - lenS2;
        }

        /// <summary>
        /// Splits a search string in stages. Text after the first # is removed and returned as
        /// aCALVERO. Text after the first $, up to the next space, is removed and returned as
        /// aUMAuthNumber. For smith 1980 #123 the tag value is 123, and parsing goes on with smith
        /// 1980 plus a trailing space. The name and date outputs are always overwritten, with empty
        /// strings when no branch applies.
        /// </summary>
        public static void TryParse(string aInputString, ref string aLastName, ref string aFirstName, 
                                        ref string aBirthString, ref string aCALVERO, ref string aUMAuthNumber)
        {
            string calvero = "";
            string aUmAuthString = "";            
            if (aInputString.Contains("#"))
            {
                for (int i = aInputString.IndexOf('#') + 1; i < aInputString.Length; i++)
                {
                    calvero += aInputString[i];
                }
                // Replace removes every occurrence of "#"+calvero, not only the trailing one.
                aInputString = aInputString.Replace("#" + calvero, "");
            }
            // The length test stops a lone $ from being taken as a tag. A space at index 0 of the
            // tag text does not end it, so a $ followed directly by a space takes the rest of the
            // string.
            if (aInputString.Contains("$") && aInputString.Length > 1)
            {
                aUmAuthString = aInputString.Substring(aInputString.IndexOf("$") + 1);
                if (aUmAuthString.IndexOf(" ") > 0)
                {
                    aUmAuthString = aUmAuthString.Split(' ')[0];
                }

                aInputString = aInputString.Replace("$" + aUmAuthString, "");
            }
            string aLastNameStr = string.Empty;
            string aFirstNameStr = string.Empty;
            string patientQueryString = string.Empty;
            string aDateString = string.Empty;

            string[] strs = aInputString.Split(' ');
            // Scans tokens from the end and stops at the first one CleanUpDateString accepts; a
            // failed parse returns DBNull.Value, which the as cast turns into null. Replace then
            // swaps every occurrence of that token for the normalized date.
            for (int i = strs.Length - 1; i >= 0; i--)
            {
                string x = strs[i];
                string date = CleanUpDateString(x) as string;
                if(date != null)
                {
                    aInputString = aInputString.Replace(x, date);
                    break;
                }
            }
            Regex nameRegex = new Regex(@"^[\p{L}\s,]+.*$");
            int n = 0;
            DateTime dateTime = DateTime.MinValue;
            // Keeping only letters and digits and parsing the result as int selects the date-only
            // case. 01/02/1980 becomes 01021980 and is passed as a date with no name. Any letter,
            // or a value past the int range, fails this test.
            if (int.TryParse(Regex.Replace(aInputString, @"[^0-9\p{L}]+", ""),out n))
            {
                patientQueryString = Regex.Replace(aInputString, @"[^0-9\p{L}]+", "");
                PatientDateNameFormat(aLastNameStr, patientQueryString, out aFirstNameStr, out aLastNameStr, out aDateString);
            }
            else if (Config.DateFormat.CurrentValue.Contains("MMM") && DTHelper.SpecificTryParse(aInputString, out dateTime, true))
            {
                patientQueryString = aInputString;
                PatientDateNameFormat(aLastNameStr, patientQueryString, out aFirstNameStr, out aLastNameStr, out aDateString);
            }
            else if (aInputString.Any(x => char.IsNumber(x)) && aInputString.Any(y => char.IsLetter(y)))
            {
                // need type 101 format
                if (aInputString.Contains(" "))
                {
                    // Text before the last space is the name and the final token is the date. Doe,
                    // Jane 01021980 gives the name Doe, Jane, which later splits into last Doe and
                    // first Jane. Mixed input with no space sets nothing.
                    aLastNameStr = aInputString.Substring(0, aInputString.LastIndexOf(" "));
                    patientQueryString = aInputString.Substring(aInputString.LastIndexOf(" ") + 1);
                    PatientDateNameFormat(aLastNameStr, patientQueryString, out aFirstNameStr, out aLastNameStr, out aDateString);
                }
            }
            else if (nameRegex.IsMatch(aInputString))
            {
                // The whole text is the name when it starts with a letter, whitespace or comma;
                // the trailing .* in the pattern lets anything follow. No date is taken in this
                // branch.
                aLastNameStr = aInputString;
                PatientDateNameFormat(aLastNameStr, patientQueryString, out aFirstNameStr, out aLastNameStr, out aDateString);
            }

            aBirthString = aDateString;
            aFirstName = aFirstNameStr;
            aLastName = aLastNameStr;
            aCALVERO = calvero;
            aUMAuthNumber = aUmAuthString;
        }

        /// <summary>
        /// Splits the name and formats the date independently. With a comma the name reads Last,
        /// First, so Doe, Jane gives last Doe and first Jane. Otherwise the first space separates
        /// first from last name, so Jane Mary Doe gives first Jane and last Mary Doe. A single word
        /// is the last name. An empty date, or one SpecificTryParse rejects, yields an empty
        /// formatDate.
        /// </summary>
        private static void PatientDateNameFormat(string name, string date, out string firstName, out string lastName, out string formatDate)
        {
            firstName = string.Empty;
            lastName = string.Empty;
            formatDate = string.Empty;

            if (!string.IsNullOrEmpty(name))
            {
                string aLastNameStr = string.Empty;
                string aFirstNameStr = string.Empty;

                if (name.Contains(","))
                {
                    aLastNameStr = name.Substring(0, name.IndexOf(',')).Trim();
                    aFirstNameStr = name.Substring(name.IndexOf(',') + 1).Trim();
                }
                else if (name.Contains(" "))
                {
                    aFirstNameStr = name.Substring(0, name.IndexOf(' ')).Trim();
                    aLastNameStr = name.Substring(name.IndexOf(' ') + 1).Trim();
                }
                else
                    aLastNameStr = name;
                lastName = aLastNameStr;
                firstName = aFirstNameStr;
            }

            if(!string.IsNullOrEmpty(date))
            {
                DateTime dateTime = DateTime.MinValue;
                StringBuilder stringBuilder = new StringBuilder();

                if (DTHelper.SpecificTryParse(date, out dateTime,true))
                {
                    stringBuilder.Append(DTHelper.DateToString(dateTime));
                }
                formatDate = stringBuilder.ToString();
            }
        }

        /// <summary>
        /// Name-only split using the same comma, space and single-word rules as
        /// PatientDateNameFormat. An empty string yields empty names, and a null input throws on
        /// Contains.
        /// </summary>
        public static void TryParse(string aInputString, ref string aLastName, ref string aFirstName)
        {
            string patLastStr = "";
            string patFirstStr = "";

            if (aInputString.Contains(","))
            {
                patLastStr = aInputString.Substring(0, aInputString.IndexOf(',')).Trim();
                patFirstStr = aInputString.Substring(aInputString.IndexOf(',') + 1).Trim();
            }
            else if (aInputString.Contains(" "))
            {
                patFirstStr = aInputString.Substring(0, aInputString.IndexOf(' ')).Trim();
                patLastStr = aInputString.Substring(aInputString.IndexOf(' ') + 1).Trim();
            }
            else
                patLastStr = aInputString;
            aFirstName = patFirstStr;
            aLastName = patLastStr;
        }

        /// <summary>
        /// Search parse without the # and $ tags and without the month-name branch. It returns the
        /// input after date normalization and space collapsing, before the name split. aBirthDate
        /// is set by parsing the formatted date string; an empty string is parsed too, so
        /// aBirthDate gets whatever SpecificTryParse leaves in its out parameter.
        /// </summary>
        public static string TryParse(string aInputString, ref string aLastName, 
                                                ref string aFirstName, ref DateTime aBirthDate)
        {            
            string aLastNameStr = String.Empty;
            string aFirstNameStr = String.Empty;            
            string patientQueryString = String.Empty;
            string aDateString = String.Empty;

            string[] strs = aInputString.Split(' ');
            for (int i = strs.Length - 1; i >= 0; i--)    // try to strip off the last string part since it could be a date ...
            {
                string x = strs[i];
                string date = CleanUpDateString(x) as string;
                if (date != null)
                {
                    aInputString = aInputString.Replace(x, date);
                    break;
                }
            }

            do
            {
                // Collapsing spaces keeps the last-space split of the mixed branch clean. Doe
                // followed by two spaces and 1980 would otherwise leave a trailing space in the
                // name, and Doe would land in the first name.
                aInputString = aInputString.Replace("  ", " ");    // make sure there are no double spaces in date string
            } while (aInputString.Contains("  "));

            string retaInputString = aInputString;
            Regex nameRegex = new Regex(@"^[\p{L}\s,]+.*$");    //Character class to include Unicode alphabetic and whitespaces ..
            int n = 0;
            if (Int32.TryParse(Regex.Replace(aInputString, @"[^0-9\p{L}]+", ""), out n))
            {
                patientQueryString = Regex.Replace(aInputString, @"[^0-9\p{L}]+", "");
                PatientDateNameFormat(aLastNameStr, patientQueryString, out aFirstNameStr, out aLastNameStr, out aDateString);
            }
            else if (aInputString.Any(x => char.IsNumber(x)) && aInputString.Any(y => char.IsLetter(y)))
            {
                // need type 101 format
                if (aInputString.Contains(" "))
                {
                    aLastNameStr = aInputString.Substring(0, aInputString.LastIndexOf(" "));
                    patientQueryString = aInputString.Substring(aInputString.LastIndexOf(" ") + 1);
                    PatientDateNameFormat(aLastNameStr, patientQueryString, out aFirstNameStr, out aLastNameStr, out aDateString);
                }
            }
            else if (nameRegex.IsMatch(aInputString))
            {
                aLastNameStr = aInputString;
                PatientDateNameFormat(aLastNameStr, patientQueryString, out aFirstNameStr, out aLastNameStr, out aDateString);
            }
    
            DTHelper.SpecificTryParse(aDateString.Trim(), out aBirthDate, true);
            aFirstName = aFirstNameStr;
            aLastName = aLastNameStr;
            return retaInputString;
        }

        /// <summary>
        /// Maps month names, three-letter abbreviations and shorter fragments, down to single
        /// letters, to two-digit month numbers. The static constructor copies the keys into
        /// mMonthStr sorted longest first. Every search therefore tries september before sep, se
        /// and s, and the most specific key wins.
        /// </summary>
        public class MonthStringHelper
        {
            private static Hashtable mMonthStrHash = new Hashtable();
            private static List<string> mMonthStr = new List<string>();

            public class SortByStringLen : IComparer<string>
            {
                public int Compare(string x, string y)
                {
                    return y.Length.CompareTo(x.Length);
                }
            }

            static MonthStringHelper()
            {
                mMonthStrHash.Add("jan", "01");
                mMonthStrHash.Add("ja", "01");
                mMonthStrHash.Add("feb", "02");
                mMonthStrHash.Add("fe", "02");
                mMonthStrHash.Add("f", "02");
                mMonthStrHash.Add("mar", "03");
                mMonthStrHash.Add("apr", "04");
                mMonthStrHash.Add("ap", "04");
                mMonthStrHash.Add("may", "05");
                mMonthStrHash.Add("jun", "06");
                mMonthStrHash.Add("jul", "07");
                mMonthStrHash.Add("aug", "08");
                mMonthStrHash.Add("au", "08");
                mMonthStrHash.Add("sep", "09");
                mMonthStrHash.Add("se", "09");
                mMonthStrHash.Add("s", "09");
                mMonthStrHash.Add("sept", "09");
                mMonthStrHash.Add("oct", "10");
                mMonthStrHash.Add("oc", "10");
                mMonthStrHash.Add("o", "10");
                mMonthStrHash.Add("nov", "11");
                mMonthStrHash.Add("no", "11");
                mMonthStrHash.Add("n", "11");
                mMonthStrHash.Add("dec", "12");
                mMonthStrHash.Add("de", "12");
                mMonthStrHash.Add("d", "12");
                mMonthStrHash.Add("january", "01");
                mMonthStrHash.Add("february", "02");
                mMonthStrHash.Add("march", "03");
                mMonthStrHash.Add("april", "04");
                mMonthStrHash.Add("june", "06");
                mMonthStrHash.Add("july", "07");
                mMonthStrHash.Add("august", "08");
                mMonthStrHash.Add("september", "09");
                mMonthStrHash.Add("october", "10");
                mMonthStrHash.Add("november", "11");
                mMonthStrHash.Add("december", "12");

                foreach (string aKey in mMonthStrHash.Keys)
                {
                    mMonthStr.Add(aKey.ToString());
                }
                mMonthStr.Sort(new SortByStringLen());
            }

            /// <summary>
            /// Checks only the end of the lowercased text. On a match the original-case prefix is
            /// kept, followed by a space and the number, so 12Jan gives 12 01. Because
            /// single-letter keys exist, any text ending in d, f, n, o or s also matches.
            /// </summary>
            public static string ReplaceLastMonthStringWithNumber(string aStr)
            {
                string lowerStr = aStr.ToLower();

                foreach (string aMonth in mMonthStr)
                {
                    if (lowerStr.EndsWith(aMonth))
                    {
                        return aStr.Substring(0, lowerStr.Length - aMonth.Length) + " " + mMonthStrHash[aMonth]?.ToString();
                    }
                }

                return aStr;   // s if no month match is found
            }

            /// <summary>
            /// Replaces every occurrence of the longest key found anywhere and lowercases the
            /// result, so 15-Mar-1980 gives 15-03-1980. With no match, the input comes back
            /// unchanged in its original case.
            /// </summary>
            public static string ReplaceMonthStringWithNumber(string aStr)
            {
                string lowerStr = aStr.ToLower();

                foreach (string aMonth in mMonthStr)
                {
                    if (lowerStr.Contains(aMonth))
                    {
                        return lowerStr.Replace(aMonth, mMonthStrHash[aMonth].ToString());
                    }
                }

                return aStr;   // s if no month match is found
            }

            /// <summary>
            /// True when any key is a substring. Because of the single-letter keys, text such as
            /// Ann counts as having a month, while 12/05/1980 does not.
            /// </summary>
            public static bool HasMonth(string aStr)
            {
                string lowerStr = aStr.ToLower();

                foreach (string aMonth in mMonthStr)
                {
                    if (lowerStr.Contains(aMonth))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        static bool IsDateChar(char aCh)
        {
            if (aCh == '/' || aCh == '.' || aCh == '-' || char.IsDigit(aCh))
                return true;
            return false;
        } 

        /// <summary>
        /// Normalizes a date against aDateFormat and returns the formatted string. It returns
        /// DBNull.Value when the text is empty or fails to parse, so the value can be stored as a
        /// database null. Month text is first turned into numbers when the configured format uses
        /// MMM. If the separator-free format contains MMM, the two digits at that position become
        /// the current culture's abbreviated month name. With dd-MMM-yyyy and separator -,
        /// 15-03-1980 becomes 15-Mar-1980 in an English culture before parsing.
        /// </summary>
        public static object CleanUpDateTimeString(string aDateStr, string aDateFormat)
        {
            if(MonthStringHelper.HasMonth(aDateStr) && Config.DateFormat.CurrentValue.ToLower().Contains("mmm"))
            {
                aDateStr = MonthStringHelper.ReplaceMonthStringWithNumber(aDateStr);
            }
            DateTime temp;

            String aSeparator = DTHelper.GetSysConfigDateSeparator();
            String aSysConfigDateStr = Config.DateFormat.CurrentValue.Replace(aSeparator, "");
            String aCleanDateStr = aDateStr.Replace(aSeparator, "");

            if(aSysConfigDateStr.Contains("MMM"))
            {
                int aPos = aSysConfigDateStr.IndexOf("MMM");
                // aPos is the index of "MMM" once separators are stripped from the configured
                // format. For example, with dd-MMM-yyyy, aPos=2 and "01" at positions 2 and 3 of
                // "01011980" becomes Jan. When aPos is 0 the leading month digits are swapped for the name.
                if (aCleanDateStr.Length > aPos + 1)
                {
                    int aMonthNum = 0;
                    if(Int32.TryParse((new String(aCleanDateStr[aPos].ToString()[0],1) + new String(aCleanDateStr[aPos+1].ToString()[0],1)), out aMonthNum))
                    {
                        if (aMonthNum < 13 && aMonthNum > 0)
                        {
                            // The year and day only make a valid date from which the month
                            // abbreviation is read. Month values outside 1 to 12 leave the string
                            // as it was.
                            DateTime tempDate = new DateTime(DateTime.Now.Year, aMonthNum, 1);
                            string tempMonthString = tempDate.ToString("MMM");
                            if (aPos > 0)
                            {
                                aCleanDateStr += " ";
                                aDateStr = aCleanDateStr.Substring(0, aPos) + aSeparator + tempMonthString + aSeparator + aCleanDateStr.Substring(aPos + 2).Trim();
                            }
                            else
                            {
                                aDateStr = tempMonthString + aDateStr.Substring(2);
                            }

                        }
                    }
                }
            }

            if (aDateStr.Trim() == "" || !DTHelper.SpecificTryParseCustomFormat(aDateStr.Trim(), aDateFormat, out temp))
                return DBNull.Value;    // NULL in DB
            return DTHelper.CustomDateToStringFormat(temp, aDateFormat);
        }

        /// <summary>
        /// Same month handling as CleanUpDateTimeString, but it also strips -, backslash and / from
        /// both the format and the input. It parses with SpecificTryParse using aPastDate and
        /// formats with DTHelper.DateToString. Rebuilt strings have no separators, so with
        /// dd-MMM-yyyy, 15/03/1980 becomes 15Mar1980. When MMM leads the format the text is left as
        /// is. The search TryParse methods turn the DBNull failure result into null through their
        /// as string casts.
        /// </summary>
        public static object CleanUpDateString(string aDateStr, bool aPastDate = true)
        {
            if (MonthStringHelper.HasMonth(aDateStr) && Config.DateFormat.CurrentValue.ToLower().Contains("mmm"))
            {
                aDateStr = MonthStringHelper.ReplaceMonthStringWithNumber(aDateStr);
            }
            DateTime temp;

            String aSeparator = DTHelper.GetSysConfigDateSeparator();
            String aSysConfigDateStr = Config.DateFormat.CurrentValue.Replace(aSeparator, "").Replace("-", "").Replace("\\", "").Replace("/", "");
            String aCleanDateStr = aDateStr.Replace(aSeparator, "").Replace("-", "").Replace("\\", "").Replace("/", "");

            if (aSysConfigDateStr.Contains("MMM"))
            {
                int aPos = aSysConfigDateStr.IndexOf("MMM");
                if (aCleanDateStr.Length > aPos + 1)
                {
                    int aMonthNum = 0;
                    if (Int32.TryParse((new String(aCleanDateStr[aPos].ToString()[0], 1) + new String(aCleanDateStr[aPos + 1].ToString()[0], 1)), out aMonthNum))
                    {
                        if (aMonthNum < 13 && aMonthNum > 0)
                        {
                            DateTime tempDate = new DateTime(DateTime.Now.Year, aMonthNum, 1);
                            string tempMonthString = tempDate.ToString("MMM");
                            if (aPos > 0)
                            {
                                aCleanDateStr += " ";
                                aDateStr = aCleanDateStr.Substring(0, aPos) + tempMonthString + aCleanDateStr.Substring(aPos + 2).Trim();
                            }

                        }
                    }
                }
            }

            if (aDateStr.Trim() == "" || !DTHelper.SpecificTryParse(aDateStr.Trim(), out temp, aPastDate))
                return DBNull.Value;    // NULL in DB
            return DTHelper.DateToString(temp);
        }
    }
}
