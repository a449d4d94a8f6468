/*
 * Parses and formats dates and times by the configured Config.DateFormat and Config.TimeFormat and
 * the current culture, computes ages and relative-time phrases, and copies DataRow values between
 * tables. The static constructor fills three pattern lists from the separator and letter fields.
 * The try-parse methods walk those lists in order and take the first exact match, so
 * FillDateAndTimeFormatLists must run again when the culture, the config format or those fields
 * change. Typed times are first reshaped by ValidTimeStructure. Parsed times land on 1 January
 * 9999, and a parsed midnight becomes 00:00 on 2 January 9999, which TimeToString prints as the
 * end of the day.
 */
namespace CommonLib
{
    using CommonLib.Configuration;
    using global::Localization;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;

    /// <summary>
    /// Every member is static except the nested Age class. The static fields below are shared by
    /// every caller, so reassigning a separator or rebuilding the lists affects all later parsing
    /// in the process.
    /// </summary>
    public class DTHelper
    {
        /// <summary>
        /// Date separator that every date pattern is built with. ReplaceSeperator converts '/',
        /// '-', '.' and '\' into it, so stored patterns and user input share one separator before
        /// TryParseExact compares them.
        /// </summary>
        public static string mDateSeperator = "-";
        /// <summary>
        /// Month letter; written once, twice or three times it gives M, MM or MMM.
        /// </summary>
        public static string mDateFirst;
        /// <summary>
        /// Day letter; written once or twice it gives d or dd.
        /// </summary>
        public static string mDateSecond;
        /// <summary>
        /// Year letters. The value already has two characters, so {3}{3} in a pattern produces yyyy
        /// and a single {3} produces yy.
        /// </summary>
        public static string mDateThird;
        /// <summary>
        /// Slash variant used for the second half of each pattern group. ReplaceSeperator turns it
        /// back into mDateSeperator at parse time, so slash and dash patterns look the same when
        /// compared.
        /// </summary>
        public static string mDateSeperatorSlash;
        /// <summary>
        /// Separator between hours and minutes in the time patterns.
        /// </summary>
        public static string mTimeSeperator = ":";
        /// <summary>
        /// Space placed before the AM/PM designator in some time patterns.
        /// </summary>
        public static string mSymbolSeperator;
        /// <summary>
        /// 12-hour letter. The time parsers swap it for the 24-hour letter when Config.TimeFormat
        /// contains 'H'.
        /// </summary>
        public static string mHour;
        public static string m24Hour;
        public static string mMinute;
        /// <summary>
        /// Seconds letter; only one time pattern uses it.
        /// </summary>
        public static string mSecond;
        /// <summary>
        /// AM/PM designator letter. In .NET patterns, t matches one character of the designator and
        /// tt matches the whole designator.
        /// </summary>
        public static string mSymbol;
        /// <summary>
        /// Date patterns chosen by config and culture, tried in order by SpecificTryParse. Entry 0
        /// is also what GetDTFormatPreLogin returns.
        /// </summary>
        private static List<string> mTryParseDateList;
        /// <summary>
        /// Superset of month-first, day-first and year-first patterns tried by GlobalTryParse. It
        /// depends only on the separator and letter fields, not on the culture or the config.
        /// </summary>
        private static List<string> mTryParseGlobalDateList;
        /// <summary>
        /// Time patterns tried in order by both SpecificTimeTryParse overloads. Get24TimeFormat
        /// reads entry 13 by position, so appending leaves it unchanged but inserting or removing
        /// earlier entries changes what it returns.
        /// </summary>
        private static List<string> mTryParseTimeList;

        /// <summary>
        /// Resets every pattern field, creates the three lists and fills them from a fresh culture
        /// for the current LCID. If filling throws, the error is logged and the lists stay empty.
        /// The parse methods then return false, and GetDTFormatPreLogin and Get24TimeFormat would
        /// throw until FillDateAndTimeFormatLists succeeds.
        /// </summary>
        static DTHelper()
        {
            mDateSeperator = "-";
            mDateFirst = "M";
            mDateSecond = "d";
            mDateThird = "yy";
            mDateSeperatorSlash = "/";
            mTimeSeperator = ":";
            mSymbolSeperator = " ";
            mHour = "h";
            m24Hour = "H";
            mMinute = "m";
            mSecond = "s";
            mSymbol = "t";
            // The lists are created before the try block so they exist even when filling fails.
            mTryParseDateList = new List<string>();
            mTryParseGlobalDateList = new List<string>();
            mTryParseTimeList = new List<string>();
            try
            {
                FillDateAndTimeFormatLists(new CultureInfo(CultureInfo.CurrentCulture.LCID));
            }
            catch (Exception exception)
            {
                Logger.WriteError(exception.ToString());
            }
        }

        /// <summary>
        /// Rebuilds all three lists from the current field values. The date-list branch is chosen
        /// first by Config.DateFormat, compared case-insensitively, and only when that is none of
        /// the listed day-first forms by aCi.Name. The global and time lists are the same for every
        /// branch. With default fields, each branch's first pattern is dd-MMM-yyyy, dd-MM-yyyy,
        /// MM-dd-yyyy (en-US), yyyy/MM/dd (en-ZA) or dd-MM-yyyy (fallback).
        /// </summary>
        public static void FillDateAndTimeFormatLists(CultureInfo aCi)
        {
            // Clearing first makes repeated calls replace rather than append, which keeps fixed
            // positions such as entry 13 of the time list stable.
            mTryParseGlobalDateList.Clear();
            mTryParseDateList.Clear();
            mTryParseTimeList.Clear();
            // Any configured day-first format with a three-letter month (with '-', '/' or no
            // separator, and a two- or four-digit year) selects the MMM patterns, whatever the
            // culture.
            if (((Config.DateFormat.CurrentValue.ToLower() == "dd-mmm-yyyy") || (Config.DateFormat.CurrentValue.ToLower() == "dd/mmm/yyyy")) || (((Config.DateFormat.CurrentValue.ToLower() == "ddmmmyyyy") || (Config.DateFormat.CurrentValue.ToLower() == "dd-mmm-yy")) || (Config.DateFormat.CurrentValue.ToLower() == "dd/mmm/yy")) || (Config.DateFormat.CurrentValue.ToLower() == "ddmmmyy"))
            {
                // Each branch lists dash forms, then slash forms, then compact forms, with four-
                // and two-digit years. Placeholder {0} is the separator, {1} the month, {2} the
                // day and {3} the year, so this entry becomes dd-MMM-yyyy.
                mTryParseDateList.Add(string.Format("{2}{2}{0}{1}{1}{1}{0}{3}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{0}{1}{1}{1}{0}{3}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{2}{0}{1}{1}{1}{0}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{0}{1}{1}{1}{0}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{2}{0}{1}{1}{1}{0}{3}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{0}{1}{1}{1}{0}{3}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{2}{0}{1}{1}{1}{0}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{0}{1}{1}{1}{0}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
                // These two have no {0}, so they give ddMMMyyyy and ddMMMyy whatever separator is
                // in the array.
                mTryParseDateList.Add(string.Format("{2}{2}{1}{1}{1}{3}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{2}{1}{1}{1}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
            }
            else if (((Config.DateFormat.CurrentValue.ToLower() == "dd-mm-yyyy") || (Config.DateFormat.CurrentValue.ToLower() == "dd/mm/yyyy")) || (((Config.DateFormat.CurrentValue.ToLower() == "ddmmyyyy") || (Config.DateFormat.CurrentValue.ToLower() == "dd-mm-yy")) || (Config.DateFormat.CurrentValue.ToLower() == "dd/mm/yy")) || (Config.DateFormat.CurrentValue.ToLower() == "ddmmyy"))
            {
                // Same layout with two month letters: dd-MM-yyyy, d-MM-yyyy, dd-MM-yy, d-MM-yy,
                // their slash forms, then ddMMyyyy and ddMMyy.
                mTryParseDateList.Add(string.Format("{2}{2}{0}{1}{1}{0}{3}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{0}{1}{1}{0}{3}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{2}{0}{1}{1}{0}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{0}{1}{1}{0}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{2}{0}{1}{1}{0}{3}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{0}{1}{1}{0}{3}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{2}{0}{1}{1}{0}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{0}{1}{1}{0}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{2}{1}{1}{3}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{2}{1}{1}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
            }
            else if (aCi.Name == "en-US")
            {
                // en-US is month-first and lists only dash forms. ReplaceSeperator turns slashes
                // in the input into dashes, so 3/4/2020 becomes 3-4-2020 and matches M-d-yyyy as
                // month 3, day 4.
                mTryParseDateList.Add(string.Format("{1}{1}{0}{2}{2}{0}{3}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{1}{1}{0}{2}{0}{3}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{1}{0}{2}{2}{0}{3}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{1}{0}{2}{0}{3}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{1}{1}{0}{2}{2}{0}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{1}{1}{0}{2}{0}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{1}{0}{2}{2}{0}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{1}{0}{2}{0}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{1}{1}{2}{2}{3}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{1}{1}{2}{2}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
            }
            else if (aCi.Name == "en-ZA")
            {
                // en-ZA is year-first, listed with '/' and then with '-'. It includes the compact
                // forms yyyyMMdd, yyyyMMd and yyyyMd.
                mTryParseDateList.Add(string.Format("{3}{3}{0}{1}{1}{0}{2}{2}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{3}{3}{0}{1}{1}{0}{2}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{3}{3}{0}{1}{0}{2}{2}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{3}{3}{0}{1}{0}{2}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{3}{0}{1}{1}{0}{2}{2}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{3}{0}{1}{0}{2}{2}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{3}{0}{1}{1}{0}{2}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{3}{0}{1}{0}{2}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{3}{3}{1}{1}{2}{2}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{3}{3}{1}{1}{2}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{3}{3}{1}{2}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{3}{3}{0}{1}{1}{0}{2}{2}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{3}{3}{0}{1}{1}{0}{2}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{3}{3}{0}{1}{0}{2}{2}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{3}{3}{0}{1}{0}{2}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{3}{0}{1}{1}{0}{2}{2}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{3}{0}{1}{0}{2}{2}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{3}{0}{1}{1}{0}{2}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{3}{0}{1}{0}{2}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
            }
            else
            {
                // The fallback for other cultures is day-first numeric with one- and two-letter
                // day and month forms. It lists dash and then slash variants and ends with
                // ddMMyyyy and ddMMyy.
                mTryParseDateList.Add(string.Format("{2}{2}{0}{1}{1}{0}{3}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{2}{0}{1}{0}{3}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{0}{1}{1}{0}{3}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{0}{1}{0}{3}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{2}{0}{1}{1}{0}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{2}{0}{1}{0}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{0}{1}{1}{0}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{0}{1}{0}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{2}{0}{1}{1}{0}{3}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{2}{0}{1}{0}{3}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{0}{1}{1}{0}{3}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{0}{1}{0}{3}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{2}{0}{1}{1}{0}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{2}{0}{1}{0}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{0}{1}{1}{0}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{0}{1}{0}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{2}{1}{1}{3}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
                mTryParseDateList.Add(string.Format("{2}{2}{1}{1}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
            }
            // Month-first patterns come before day-first and year-first ones, and GlobalTryParse
            // stops at the first match. An ambiguous 03-04-2020 is therefore read as month 3, day
            // 4 even in a day-first culture; only input whose first part exceeds 12, such as
            // 13-04-2020, falls through to the day-first entries.
            mTryParseGlobalDateList.Add(string.Format("{1}{1}{0}{2}{2}{0}{3}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
            mTryParseGlobalDateList.Add(string.Format("{1}{1}{0}{2}{0}{3}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
            mTryParseGlobalDateList.Add(string.Format("{1}{0}{2}{2}{0}{3}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
            mTryParseGlobalDateList.Add(string.Format("{1}{0}{2}{0}{3}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
            mTryParseGlobalDateList.Add(string.Format("{1}{1}{0}{2}{2}{0}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
            mTryParseGlobalDateList.Add(string.Format("{1}{1}{0}{2}{0}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
            mTryParseGlobalDateList.Add(string.Format("{1}{0}{2}{2}{0}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
            mTryParseGlobalDateList.Add(string.Format("{1}{0}{2}{0}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
            mTryParseGlobalDateList.Add(string.Format("{1}{1}{2}{2}{3}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
            mTryParseGlobalDateList.Add(string.Format("{1}{1}{2}{2}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
            mTryParseGlobalDateList.Add(string.Format("{1}{1}{2}{2}{3}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
            mTryParseGlobalDateList.Add(string.Format("{1}{1}{2}{2}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
            mTryParseGlobalDateList.Add(string.Format("{2}{2}{0}{1}{1}{0}{3}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
            mTryParseGlobalDateList.Add(string.Format("{2}{2}{0}{1}{0}{3}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
            mTryParseGlobalDateList.Add(string.Format("{2}{0}{1}{1}{0}{3}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
            mTryParseGlobalDateList.Add(string.Format("{2}{0}{1}{0}{3}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
            mTryParseGlobalDateList.Add(string.Format("{2}{2}{0}{1}{1}{0}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
            mTryParseGlobalDateList.Add(string.Format("{2}{2}{0}{1}{0}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
            mTryParseGlobalDateList.Add(string.Format("{2}{0}{1}{1}{0}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
            mTryParseGlobalDateList.Add(string.Format("{2}{0}{1}{0}{3}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
            mTryParseGlobalDateList.Add(string.Format("{2}{2}{0}{1}{1}{0}{3}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
            mTryParseGlobalDateList.Add(string.Format("{2}{2}{0}{1}{0}{3}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
            mTryParseGlobalDateList.Add(string.Format("{2}{0}{1}{1}{0}{3}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
            mTryParseGlobalDateList.Add(string.Format("{2}{0}{1}{0}{3}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
            mTryParseGlobalDateList.Add(string.Format("{2}{2}{0}{1}{1}{0}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
            mTryParseGlobalDateList.Add(string.Format("{2}{2}{0}{1}{0}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
            mTryParseGlobalDateList.Add(string.Format("{2}{0}{1}{1}{0}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
            mTryParseGlobalDateList.Add(string.Format("{2}{0}{1}{0}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
            mTryParseGlobalDateList.Add(string.Format("{2}{2}{1}{1}{3}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
            mTryParseGlobalDateList.Add(string.Format("{2}{2}{1}{1}{3}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
            mTryParseGlobalDateList.Add(string.Format("{3}{3}{1}{1}{2}{2}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
            mTryParseGlobalDateList.Add(string.Format("{3}{3}{0}{1}{1}{0}{2}{2}", new object[] { mDateSeperator, mDateFirst, mDateSecond, mDateThird }));
            mTryParseGlobalDateList.Add(string.Format("{3}{3}{0}{1}{1}{0}{2}{2}", new object[] { mDateSeperatorSlash, mDateFirst, mDateSecond, mDateThird }));
            // Time patterns in order: h:mm, h:mm t, h:mm tt, h:mmt, h:mmtt, HH:mm, a seconds form,
            // hour-and-designator forms, hmmtt, HH-with-designator forms, and HH:mm again as entry
            // 13.
            mTryParseTimeList.Add(string.Format("{2}{0}{3}{3}", new object[] { mTimeSeperator, m24Hour, mHour, mMinute, mSecond, mSymbolSeperator, mSymbol }));
            mTryParseTimeList.Add(string.Format("{2}{0}{3}{3}{5}{6}", new object[] { mTimeSeperator, m24Hour, mHour, mMinute, mSecond, mSymbolSeperator, mSymbol }));
            mTryParseTimeList.Add(string.Format("{2}{0}{3}{3}{5}{6}{6}", new object[] { mTimeSeperator, m24Hour, mHour, mMinute, mSecond, mSymbolSeperator, mSymbol }));
            mTryParseTimeList.Add(string.Format("{2}{0}{3}{3}{6}", new object[] { mTimeSeperator, m24Hour, mHour, mMinute, mSecond, mSymbolSeperator, mSymbol }));
            mTryParseTimeList.Add(string.Format("{2}{0}{3}{3}{6}{6}", new object[] { mTimeSeperator, m24Hour, mHour, mMinute, mSecond, mSymbolSeperator, mSymbol }));
            mTryParseTimeList.Add(string.Format("{1}{1}{0}{3}{3}", new object[] { mTimeSeperator, m24Hour, mHour, mMinute, mSecond, mSymbolSeperator, mSymbol }));
            mTryParseTimeList.Add(string.Format("{1}{1}{0}{3}{3}{0}{0}{4}{4}", new object[] { mTimeSeperator, m24Hour, mHour, mMinute, mSecond, mSymbolSeperator, mSymbol }));
            mTryParseTimeList.Add(string.Format("{2}{0}{6}{6}", new object[] { mTimeSeperator, m24Hour, mHour, mMinute, mSecond, mSymbolSeperator, mSymbol }));
            mTryParseTimeList.Add(string.Format("{2}{6}{6}", new object[] { mTimeSeperator, m24Hour, mHour, mMinute, mSecond, mSymbolSeperator, mSymbol }));
            mTryParseTimeList.Add(string.Format("{2}{3}{3}{6}{6}", new object[] { mTimeSeperator, m24Hour, mHour, mMinute, mSecond, mSymbolSeperator, mSymbol }));
            mTryParseTimeList.Add(string.Format("{1}{1}{0}{6}{6}", new object[] { mTimeSeperator, m24Hour, mHour, mMinute, mSecond, mSymbolSeperator, mSymbol }));
            mTryParseTimeList.Add(string.Format("{1}{1}{6}{6}", new object[] { mTimeSeperator, m24Hour, mHour, mMinute, mSecond, mSymbolSeperator, mSymbol }));
            mTryParseTimeList.Add(string.Format("{1}{1}{3}{3}{6}{6}", new object[] { mTimeSeperator, m24Hour, mHour, mMinute, mSecond, mSymbolSeperator, mSymbol }));
            // Entry 13, the value Get24TimeFormat returns (HH:mm with the default fields).
            mTryParseTimeList.Add(string.Format("{1}{1}{0}{3}{3}", new object[] { mTimeSeperator, m24Hour, mHour, mMinute, mSecond, mSymbolSeperator, mSymbol }));
        }

        /// <summary>
        /// Appends a new row to aDstDt holding aSrcRow's values for every column name both tables
        /// share. Destination-only columns keep their defaults and source-only columns are skipped.
        /// To let the copy go through, it clears ReadOnly on each shared destination column and
        /// sets AllowDBNull when a DBNull arrives, so the destination schema changes as a side
        /// effect.
        /// </summary>
        public static void MergeRowForColumnsThatExist(DataTable aDstDt, DataRow aSrcRow)
        {
            DataRow wRow = null;
            wRow = aDstDt.NewRow();
            foreach (DataColumn wSrcDC in aSrcRow.Table.Columns)
            {
                if (aDstDt.Columns.Contains(wSrcDC.ColumnName))
                {
                    DataColumn wDstDC = aDstDt.Columns[wSrcDC.ColumnName];
                    if (wDstDC.ReadOnly)
                        wDstDC.ReadOnly = false;
                    // Checked per value, so AllowDBNull is only relaxed on columns where this
                    // source row actually holds DBNull.
                    if (!aDstDt.Columns[wSrcDC.ColumnName].AllowDBNull && aSrcRow[wSrcDC] is DBNull)
                        aDstDt.Columns[wSrcDC.ColumnName].AllowDBNull = true;
                    wRow[wDstDC] = aSrcRow[wSrcDC];
                }
            }
            // Rows.Add can still throw on other constraints of aDstDt, such as a unique key the
            // new row violates.
            aDstDt.Rows.Add(wRow);
        }

        /// <summary>
        /// Returns the separator that occurs most often in Config.DateFormat, counting separators
        /// (space included), symbols and punctuation. The strict greater-than keeps the first
        /// character to reach each new maximum, so ties go to the earlier one. For example,
        /// dd/MM/yyyy gives '/', dd-MM-yyyy HH:mm gives '-' (two) over ':' (one), and ddMMyyyy
        /// gives an empty string.
        /// </summary>
        public static string GetSysConfigDateSeparator()
        {
            string wResultSeperator = "";
            Hashtable wSeperatorHT = new Hashtable();
            int wHighestCount = 0;
            string wConFigFormat = Config.DateFormat.CurrentValue;
            for (int wIdx = 0; wIdx < wConFigFormat.Length; wIdx++)
            {
                //if seperator
                char wC = wConFigFormat[wIdx];
                if (char.IsSeparator(wC) || char.IsSymbol(wC) || char.IsPunctuation(wC))
                {
                    if (!wSeperatorHT.Contains(wC))
                        wSeperatorHT[wC] = 1;
                    else
                        wSeperatorHT[wC] = (int)wSeperatorHT[wC] + 1;
                    if ((int)wSeperatorHT[wC] > wHighestCount)
                    {
                        wHighestCount = (int)wSeperatorHT[wC];
                        wResultSeperator = wC.ToString();
                    }
                }
            }
            return wResultSeperator;
        }

        /// <summary>
        /// Age from aDOB to the current local date and time, built by GetAgeStringOnSpecificDate.
        /// </summary>
        public static string GetAgeString(DateTime aDOB)
        {
            return DTHelper.GetAgeStringOnSpecificDate(aDOB, DateTime.Now);
        }

        /// <summary>
        /// Only rows whose runtime type name is exactly c_studyRow are accepted; null and any other
        /// row give an empty string. The performed date wins over the scheduled date, and if both
        /// are null the result is empty too. The value is turned into text and read back with
        /// DateTime.Parse under the current culture, so it must survive that round trip.
        /// </summary>
        public static string GetAgeAtStudyString(DateTime aDOB, DataRow aStudyRow)
        {
            if (aStudyRow == null || aStudyRow.GetType().Name != "c_studyRow")
                return "";
            string s = "";
            if (!aStudyRow.IsNull("performed_start_date"))
                s = DTHelper.GetAgeStringOnSpecificDate(aDOB, DateTime.Parse(aStudyRow["performed_start_date"].ToString()));
            else if (!aStudyRow.IsNull("scheduled_start_date"))
                s = DTHelper.GetAgeStringOnSpecificDate(aDOB, DateTime.Parse(aStudyRow["scheduled_start_date"].ToString()));
            return s;
        }

        /// <summary>
        /// Builds a two-part age text: years and months once a year has passed, months and weeks
        /// once a month has passed, otherwise weeks and days. A birth date after aSpecificDate
        /// returns Lang.InvalidBirthDate. Example: birth 15 Jan 2020 and date 10 Mar 2023 give 3
        /// years. Because day 15 is after day 10, months are ((3 - 1 - 1) + 12) % 12 = 1, so
        /// Lang._0Y gets 3 and Lang._0M gets 1.
        /// </summary>
        public static string GetAgeStringOnSpecificDate(DateTime aDOB, DateTime aSpecificDate)
        {
            int numYears = 0;
            int numMonths = 0;
            int numDays = 0;

            if (aDOB.CompareTo(aSpecificDate) > 0)
                return Lang.InvalidBirthDate;

            //years
            numYears = aSpecificDate.Year - aDOB.Year;
            // Subtracting the years, then stepping back one when this year's anniversary is not
            // yet reached, gives whole completed years. AddYears maps 29 February to 28 February
            // in a non-leap year.
            if (aSpecificDate < aDOB.AddYears(numYears)) numYears--;
            TimeSpan timeSpan = aSpecificDate.Subtract(aDOB.AddYears(numYears));

            //months
            if (aDOB.Day > aSpecificDate.Day)
            {
                // When the day of month is not yet reached, the current month is incomplete, so
                // one month is dropped. The + 12 and % 12 keep the result in 0..11 across a year
                // boundary; birth month 11 and current month 2 give ((2 - 11 - 1) + 12) % 12 = 2.
                numMonths = ((aSpecificDate.Month - aDOB.Month - 1) + 12) % 12;
                // This date always exists, because aSpecificDate.Day is smaller than aDOB.Day,
                // which is a valid day of the birth month.
                DateTime dtTemp = new DateTime(aDOB.Year, aDOB.Month, aSpecificDate.Day);
                dtTemp = dtTemp.AddMonths(1);
                // Counts days from the birth date to the same-numbered day a month later. Birth 15
                // Jan with a date on day 10 gives 15 Jan to 10 Feb, 26 days.
                numDays = (dtTemp - aDOB).Days;
            }
            else
            {
                numMonths = ((aSpecificDate.Month - aDOB.Month) + 12) % 12;
                // Here the birth day of month has been reached, so the leftover is the plain day
                // difference. Birth day 5 and date day 20 give 15 days, later shown as 2 weeks and
                // 1 day.
                numDays = aSpecificDate.Day - aDOB.Day;
            }
            // Someone born on 29 February gets one extra day once 1 March of the target year is
            // reached.
            if (DateTime.IsLeapYear(aDOB.Year) && (aDOB.Month == 2) && (aDOB.Day == 29) && (aSpecificDate >= new DateTime(aSpecificDate.Year, 3, 1)))
                numDays++;

            string s1 = Lang._0Y, s2 = Lang._0M, s3 = Lang._0W, s4 = Lang._0D;

            s1 = string.Format(Lang._0Y, numYears);
            s2 = string.Format(Lang._0M, numMonths);
            // Days are split into whole weeks and remaining days, so 15 days give Lang._0W with 2
            // and Lang._0D with 1.
            s3 = string.Format(Lang._0W, (int)Math.Floor((double)numDays / 7));
            s4 = string.Format(Lang._0D, numDays % 7);

            // Keeps the week count from being shown as negative.
            if ((int)Math.Floor((double)numDays / 7) < 0)
            {
                s3 = string.Format(Lang._0W, 0);
            }

            if (numYears != 1)
                s1 = s1 ?? "";
            if (numMonths != 1)
                s2 = s2 ?? "";
            if ((int)Math.Floor((double)numDays / 7) != 1)
                s3 = s3 ?? "";
            if ((numDays % 7) != 1)
                s4 = s4 ?? "";

            // Only the two largest units are shown, and the chosen pair is combined through
            // Lang._01.
            if (numYears >= 1)
                return string.Format(Lang._01, s1, s2);
            else if (numMonths >= 1)
                return string.Format(Lang._01, s2, s3);
            else
                return string.Format(Lang._01, s3, s4);
        }

        /// <summary>
        /// Whole years from myDOB to today, ignoring the time of day; a future myDOB gives 0. Born
        /// 15 Jun 2000 with today 14 Jun 2024 gives 2024 - 2000 = 24, then 23, because the 2024
        /// anniversary is not reached yet.
        /// </summary>
        public static int GetAgeInYears(DateTime myDOB)
        {
            DateTime ToDay = DateTime.Now;
            int numYears = 0;
            // The future check compares against the current time, while the count below uses
            // today's date at midnight.
            if (myDOB.CompareTo(ToDay) > 0)
                return 0;
            DateTime today = DateTime.Today;
            //years
            numYears = today.Year - myDOB.Year;
            if (today < myDOB.AddYears(numYears)) numYears--;

            return numYears;
        }
        /// <summary>
        /// Whole months from myDOB to today; a future myDOB gives 0. Born 20 Nov 2023 with today 10
        /// Feb 2024 gives 12 + (2 - 11) = 3, and since 20 Feb 2024 is after today the result is 2.
        /// </summary>
        public static int GetAgeInMonths(DateTime myDOB)
        {
            DateTime ToDay = DateTime.Now;
            int numMonths = 0;
            int Years = 0;
            if (myDOB.CompareTo(ToDay) > 0)
                return 0;

            DateTime today = DateTime.Today;
            // Years is the current year minus the year of birth.
            Years = today.Year - myDOB.Year;

            // We multiply by 12 for the number of months over a year,
            // then add the difference between the current month and the month of birth.
            numMonths = (Years * 12) + (today.Month - myDOB.Month);

            // If AddMonths with the calculated numMonths are greater than 
            // the Today year and month, then we remove 1 month in our age.
            // This just means that the age is not yet a whole month.
            if (today < myDOB.AddMonths(numMonths)) numMonths--;

            return numMonths;

        }

        /// <summary>
        /// Normalises every '/', '-', '.' and '\' to mDateSeperator, so input and patterns share
        /// one separator. If the text contains a.m. or p.m., their dots are hidden as '~' and
        /// restored afterwards. So 10:30 p.m. keeps its designator, while 12.03.2020 becomes
        /// 12-03-2020.
        /// </summary>
        public static string ReplaceSeperator(string aDtString)
        {
            if (aDtString.ToLower().Contains("p.m.") || aDtString.ToLower().Contains("a.m."))
            {
                return aDtString.Replace("p.m.", "p~m~").Replace("a.m.", "a~m~").Replace("/", mDateSeperator).Replace("-", mDateSeperator).Replace(".", mDateSeperator).Replace("\\", mDateSeperator).Replace("~",".");
            }
            return aDtString.Replace("/", mDateSeperator).Replace("-", mDateSeperator).Replace(".", mDateSeperator).Replace("\\", mDateSeperator);
        }

        /// <summary>
        /// Normalises to mDateSeperator and then swaps that for aNewSeperator, so 12/03/2020 with
        /// '.' becomes 12.03.2020.
        /// </summary>
        public static string ReplaceSeperator(string aDtString, string aNewSeperator)
        {
            return ReplaceSeperator(aDtString).Replace(mDateSeperator, aNewSeperator);
        }

        /// <summary>
        /// Formats with Config.DateFormat under the current culture.
        /// </summary>
        public static string DateToString(DateTime dt)
        {
            return dt.ToString(GetDTFormat());
        }

        public static string CustomDateToStringFormat(DateTime dt, string Format)
        {
            return dt.ToString(Format);
        }

        /// <summary>
        /// Formats a time value without converting between local time and UTC.
        /// </summary>
        public static string TimeToString(object ret)
        {
            return TimeToString(ret, DateTimeKind.Unspecified);
        }

        /// <summary>
        /// Accepts a TimeSpan (hours and minutes only, placed on 1 January of year 1), a DateTime,
        /// or a string read by Convert.ToDateTime. Any other type, null included, is treated as
        /// DateTime.MinValue. The strings 24, 24:00 and 2400 are read as 23:59. Values at 23:59, or
        /// at the midnight sentinel made by the time parsers, are shown as the end of the day.
        /// </summary>
        public static string TimeToString(object ret, DateTimeKind wdateKind)
        {
            DateTime useTime = DateTime.MinValue;
            if (ret is TimeSpan)
                useTime = new DateTime(DateTime.MinValue.Year, DateTime.MinValue.Month, DateTime.MinValue.Day, ((TimeSpan)ret).Hours, ((TimeSpan)ret).Minutes, 0);
            else if (ret is DateTime)
                useTime = (DateTime)ret;
            else if (ret is string)
            {
                if (ret.ToString() == "24" || ret.ToString() == "24:00" || ret.ToString() == "2400")
                    ret = "23:59";
                useTime = Convert.ToDateTime(ret);
            }

            // Local and Utc convert the value; Unspecified leaves it as it is.
            if (wdateKind == DateTimeKind.Local)
            {
                useTime = useTime.ToLocalTime();
            }
            else if (wdateKind == DateTimeKind.Utc)
            {
                useTime = useTime.ToUniversalTime();
            }

            // The first condition matches midnight on a day after the 1st in year 1 or 9999;
            // SpecificTimeTryParse stores a parsed midnight this way, as 00:00 on 2 January 9999.
            // The second matches 23:59, which the 24-hour strings were mapped to above.
            if ((useTime.Hour == 0 && useTime.Minute == 0 && useTime.Day > 1 && (useTime.Year == 1 || useTime.Year == 9999))
                || (useTime.Hour == 23 && useTime.Minute == 59))
            {
                if (Config.TimeFormat.CurrentValue.Contains("H"))
                {
                    // Replacing the hour letters with a literal 24 and the minute letters with 00
                    // turns HH:mm into a format that always prints 24:00.
                    string dtFormat = GetTimeFormat().Replace("HH", "24").Replace("H", "24").Replace("mm", "00");
                    return (useTime).ToString(dtFormat);
                }
                else
                {
                    // In 12-hour formats the end of the day is shown as midnight of the next day.
                    // So 23:59 becomes 00:00 of the following date, which hh:mm tt prints as 12:00
                    // AM.
                    DateTime irange = new DateTime(useTime.Year, useTime.Month, (useTime.Day), 0, 0, 0);
                    irange = irange.AddDays(1);
                    return (irange.ToString(GetTimeFormat()));
                }
            }
            else
                return (useTime).ToString(GetTimeFormat());
        }

        /// <summary>
        /// Tries each global pattern after removing all spaces from the input and normalising
        /// separators in both input and pattern; the first exact match wins. TwoDigitYearMax is set
        /// to the current year, so two-digit years fall in the 100 years ending with this year.
        /// When blnPastDate is set and the match is in the future, the input's last two characters
        /// are replaced by the parsed year minus 100 and reparsed by SpecificTryParse. If that
        /// fails, the future value is kept and true is still returned.
        /// </summary>
        public static bool GlobalTryParse(string aDateString, out DateTime aDtParsed, bool blnPastDate)
        {
            // A CultureInfo built from the LCID is a separate, writable object, so its calendar
            // can be changed without touching the culture the thread uses.
            CultureInfo aCi = new CultureInfo(CultureInfo.CurrentCulture.LCID);
            aCi.Calendar.TwoDigitYearMax = DateTime.Today.Year;

            aDateString = aDateString.Replace(" ", "");

            foreach (string wDtFormat in mTryParseGlobalDateList)
            {
                //must replace all "/" with seperator first
                string wtestDtFormat = ReplaceSeperator(wDtFormat);
                if (DateTime.TryParseExact(ReplaceSeperator(aDateString), wtestDtFormat, aCi, DateTimeStyles.None, out aDtParsed))
                {
                    if (aDtParsed.CompareTo(DateTime.Now) > 0 & blnPastDate)
                    {
                        //fake 3rd Digit!
                        aDateString = aDateString.Trim();
                        // Example with the current year 2024 and a later month: 15-12-24 parses as
                        // 15 Dec 2024, which is in the future. The text becomes 15-12- plus 1924
                        // and is reparsed as 15 Dec 1924 against the culture-specific list.
                        string strChangedDateString = aDateString.Substring(0, aDateString.Length - 2) + (aDtParsed.Year - 100).ToString(); ;
                        DateTime aDt;
                        if (SpecificTryParse(strChangedDateString, out aDt, false))
                        {
                            aDtParsed = aDt;
                        }
                    }
                    return true;

                }
            }
            aDtParsed = DateTime.MinValue;

            return false;
        }

        /// <summary>
        /// Same flow as GlobalTryParse but over the date list chosen by config and culture.
        /// TwoDigitYearMax is pinned to the current year only when blnPastDate is set; otherwise
        /// the culture's default window applies. The retry calls itself with blnPastDate false, so
        /// recursion stops after one level.
        /// </summary>
        public static bool SpecificTryParse(string aDateString, out DateTime aDtParsed, bool blnPastDate)
        {
            CultureInfo aCi = new CultureInfo(CultureInfo.CurrentCulture.LCID);
            if (blnPastDate)
                aCi.Calendar.TwoDigitYearMax = DateTime.Today.Year;

            aDateString = aDateString.Replace(" ", "");

            foreach (string wDtFormat in mTryParseDateList)
            {
                //must replace all "/" with seperator first
                string wtestDtFormat = ReplaceSeperator(wDtFormat);
                if (DateTime.TryParseExact(ReplaceSeperator(aDateString), wtestDtFormat, aCi, DateTimeStyles.None, out aDtParsed))
                {
                    if (aDtParsed.CompareTo(DateTime.Now) > 0 & blnPastDate)
                    {
                        //fake 3rd Digit!
                        aDateString = aDateString.Trim();
                        string strChangedDateString = aDateString.Substring(0, aDateString.Length - 2) + (aDtParsed.Year - 100).ToString(); ;
                        DateTime aDt;
                        if (SpecificTryParse(strChangedDateString, out aDt, false))
                        {
                            aDtParsed = aDt;
                        }
                    }
                    return true;

                }
            }
            aDtParsed = DateTime.MinValue;

            return false;
        }

        /// <summary>
        /// Parses against one caller-given format after normalising separators in the format and
        /// the input. Two-digit years fall in the 100 years ending with the current year. On
        /// failure it returns false and sets DateTime.MinValue.
        /// </summary>
        public static bool SpecificTryParseCustomFormat(string aDateString, string aFormat, out DateTime aDtParsed)
        {
            //must replace all "/" with seperator first
            string wtestDtFormat = ReplaceSeperator(aFormat);

            CultureInfo aCi = new CultureInfo(CultureInfo.CurrentCulture.LCID);
            aCi.Calendar.TwoDigitYearMax = DateTime.Today.Year;

            //must replace all "/" with seperator first
            if (DateTime.TryParseExact(ReplaceSeperator(aDateString), wtestDtFormat, aCi, DateTimeStyles.None, out aDtParsed))
            {
                aDateString = DTHelper.TimeToString(aDtParsed);
                return true;
            }
            aDtParsed = DateTime.MinValue;

            return false;
        }

        /// <summary>
        /// Parses typed time text into a DateTime dated 1 January 9999. The strings 24, 2400 and
        /// 24:00 are parsed as 0 and stored as 00:00 on 2 January 9999, which TimeToString prints
        /// as end of day. The text is reshaped by ValidTimeStructure and tried against the time
        /// list in order. When Config.TimeFormat contains 'H', every h in the patterns becomes H,
        /// so hours are read on the 24-hour clock.
        /// </summary>
        public static bool SpecificTimeTryParse(string aTimeString, out DateTime aTimeParsed)
        {
            CultureInfo aCi = new CultureInfo(CultureInfo.CurrentCulture.LCID);
            aCi.Calendar.TwoDigitYearMax = DateTime.Today.Year;

            bool midNight = false;
            if (aTimeString == "24" || aTimeString == "2400" || aTimeString == "24:00")
            {
                midNight = true;
                aTimeString = "0";
            }

            // The noon preference applies, so a bare 12 or 1200 becomes 12:00 PM.
            aTimeString = ValidTimeStructure(aTimeString);

            foreach (string wDtFormat in mTryParseTimeList)
            {
                //must replace all "/" with seperator first
                string wtestDtFormat = ReplaceSeperator(wDtFormat);

                if (Config.TimeFormat.CurrentValue.Contains("H"))
                {
                    wtestDtFormat = wtestDtFormat.Replace('h', 'H');
                }

                if (DateTime.TryParseExact(aTimeString, wtestDtFormat, aCi, DateTimeStyles.None, out aTimeParsed))
                {

                    aTimeString = DTHelper.TimeToString(aTimeParsed);
                    // These three steps keep the time of day but move the date to year 9999, month
                    // 1, day 1: AddYears up to 9999, then back by month - 1 months and day - 1
                    // days.
                    aTimeParsed = aTimeParsed.AddYears(9999 - aTimeParsed.Year);
                    aTimeParsed = aTimeParsed.AddMonths((-1 * aTimeParsed.Month) + 1);
                    aTimeParsed = aTimeParsed.AddDays((-1 * aTimeParsed.Day) + 1);


                    // Day + 1 is 2 because the day was just set to 1, which gives the end-of-day
                    // sentinel.
                    if (midNight)
                        aTimeParsed = new DateTime(aTimeParsed.Year, aTimeParsed.Month, aTimeParsed.Day + 1, 0, 0, 0);
                    return true;

                }
            }

            aTimeParsed = DateTime.MinValue;

            return false;
        }

        /// <summary>
        /// Returns the time reformatted with Config.TimeFormat when it parses; otherwise it returns
        /// the text as reshaped by ValidTimeStructure. Either way the caller gets something it can
        /// display.
        /// </summary>
        public static string formatedtimeStringfromString(string aTimeString)
        {
            string parseString = ValidTimeStructure(aTimeString);
            DateTime aTimeParsed = new DateTime();
            if (SpecificTimeTryParse(parseString, out aTimeParsed))
                return DTHelper.TimeToString(aTimeParsed);
            else
                return parseString;
        }

        /// <summary>
        /// Uses the noon preference, so a bare 12:00 becomes 12:00 PM.
        /// </summary>
        private static string ValidTimeStructure(string aTimeString)
        {
            return ValidTimeStructure(aTimeString, true);
        }

        /// <summary>
        /// prepare Time in order for it to be parsed
        /// forceNoon = true, considered = noon
        /// forceNoon = false, considered = midnight
        /// </summary>
        /// <param name="aTimeString"></param>
        /// <returns></returns>
        private static string ValidTimeStructure(string aTimeString, bool aForceNoon)
        {
            // Reshapes loose input into h:mm-style text. Pure digits are split by length: 7 gives
            // 7:00, 14 gives 14:00, 930 gives 9:30, 045 gives 04:50 and 1430 gives 14:30. Other
            // text gets a missing m added after a or p, loses seconds when it has two colons, and
            // has colon-less am/pm values expanded; 9p becomes 9pm and then 21:00. Recursive calls
            // use the one-argument overload, so inner results follow the noon preference rather
            // than aForceNoon.
            int numTime = Int32.MinValue;

            if (int.TryParse(aTimeString, out numTime))
            {
                int wT = aTimeString.Length;
                switch (wT)
                {
                    case 1:
                        // A one- or two-character number below 10, such as 7 or 07, becomes that
                        // number followed by :00. Values 10 to 99 just get :00 appended.
                        if (numTime < 10)
                        {
                            if (numTime.ToString().Length >= 2)
                                aTimeString = aTimeString.Substring(0, 1) + ":" + aTimeString.Substring(1, 1) + "0";
                            else
                                aTimeString = numTime.ToString() + ":00";
                        }
                        else
                            aTimeString += ":00";
                        break;
                    case 2:
                        if (numTime < 10)
                        {
                            if (numTime.ToString().Length >= 2)
                                aTimeString = aTimeString.Substring(0, 1) + ":" + aTimeString.Substring(1, 1) + "0";
                            else
                                aTimeString = numTime.ToString() + ":00";
                        }
                        else
                            aTimeString += ":00";

                        break;
                    // Three digits from 100 up are read as one hour digit and two minute digits
                    // (930 gives 9:30). Below 100 there is a leading zero, so the first two digits
                    // are the hour and the last is a tens-of-minutes digit (045 gives 04:50).
                    case 3:
                        if (numTime < 100)
                            aTimeString = aTimeString.Substring(0, 2) + ":" + aTimeString.Substring(2, 1) + "0";
                        else
                            aTimeString = aTimeString.Substring(0, 1) + ":" + aTimeString.Substring(1, 2);
                        break;
                    // Four digits are always split two and two, so 0600 becomes 06:00.
                    case 4:
                        aTimeString = aTimeString.Substring(0, 2) + ":" + aTimeString.Substring(2, 2); break;
                    // A digit-only string has no colon, so longer numbers pass through unchanged
                    // and are left to the time list.
                    default:
                        int wSeperatorIdx = aTimeString.IndexOf(':');
                        if (wSeperatorIdx > -1)
                        {
                            aTimeString = ValidTimeStructure(aTimeString.Substring(0, wSeperatorIdx) + ":" + aTimeString.Substring(wSeperatorIdx, 2));
                        }
                        break;
                }
            }
            else
            {
                // Input with an a or p but no m gets m appended and is reshaped again, so 9p
                // becomes 9pm and 10:30a becomes 10:30am.
                if ((aTimeString.ToUpper().Contains("A") || aTimeString.ToUpper().Contains("P")) && !aTimeString.ToUpper().Contains("M"))//did the user neglect to add an "m"? (of pm/am)
                {
                    aTimeString = aTimeString + "m";
                    aTimeString = ValidTimeStructure(aTimeString);
                }
                else if (aTimeString.Length > 4 && aTimeString.IndexOf(':') != aTimeString.LastIndexOf(':'))
                {
                    // With two colons, only the hour and the two characters after the first colon
                    // are kept, so 10:30:45 becomes 10:30 before being reshaped again.
                    int wL = aTimeString.Length;
                    int wSeperatorIdx = aTimeString.IndexOf(':');
                    if (wSeperatorIdx > -1)
                    {
                        aTimeString = ValidTimeStructure(aTimeString.Substring(0, wSeperatorIdx) + ":" + aTimeString.Substring(wSeperatorIdx + 1, 2));
                    }
                }
                else if (aTimeString.ToUpper().Contains("AM") || aTimeString.ToUpper().Contains("PM"))
                {
                    // Only colon-less designator input is rebuilt here. Text such as 10:30pm stays
                    // as it is for the h:mmtt pattern.
                    if (!aTimeString.Contains(":"))
                    {
                        string strTemp = "";
                        if (aTimeString.ToUpper().IndexOf('A') > -1)
                        {
                            strTemp = aTimeString.Substring(0, aTimeString.ToUpper().IndexOf('A'));
                            strTemp = strTemp.Trim();
                            if (Int32.TryParse(strTemp, out numTime))
                            {
                                // Digits before the designator are padded: 9am and 11am gain 00
                                // (900, 1100), and a three-digit value below 100 gains one 0.
                                switch (strTemp.Length)
                                {
                                    case 1:
                                        strTemp = strTemp + "00"; break;
                                    case 2:
                                        strTemp = strTemp + "00"; break;
                                    case 3:
                                        if (numTime < 100)
                                            strTemp = strTemp + "0";
                                        break;
                                }
                            }
                            //12AM = 0000
                            if (Int32.TryParse(strTemp, out numTime))
                            {
                                // 12am means midnight, so 1200 becomes 0000, which ends up as
                                // 00:00.
                                if (numTime == 1200)
                                {
                                    strTemp = "0000";
                                }
                            }
                        }
                        else if (aTimeString.ToUpper().IndexOf('P') > -1)
                        {
                            strTemp = aTimeString.Substring(0, aTimeString.ToUpper().IndexOf('P'));
                            strTemp = strTemp.Trim();
                            if (Int32.TryParse(strTemp, out numTime))
                            {
                                switch (strTemp.Length)
                                {
                                    case 1:
                                        strTemp = strTemp + "00";
                                        break;
                                    case 2:
                                        strTemp = strTemp + "00";
                                        break;
                                    case 3:
                                        if (numTime < 100)
                                            strTemp = strTemp + "0";
                                        break;
                                }
                            }
                            if (Int32.TryParse(strTemp, out numTime))
                            {
                                // For pm, hours below 12 move to the afternoon: 9pm becomes 900 +
                                // 1200 = 2100. 12pm stays 1200.
                                if (numTime < 1200)
                                {
                                    numTime += 1200;
                                }
                                strTemp = numTime.ToString();
                            }
                        }
                        // Only values ending in 00 get a colon and lose their designator. So 9am
                        // becomes 9:00 (via 900) and 9pm becomes 21:00, while 930am keeps its
                        // original text.
                        int wLastIndex = strTemp.EndsWith("00") ? strTemp.Length - 2 : -1;
                        if (wLastIndex > -1)
                        {
                            aTimeString = strTemp.Substring(0, wLastIndex) + ":" + strTemp.Substring(wLastIndex, 2);
                            aTimeString = ValidTimeStructure(aTimeString);
                        }
                    }
                }
            }

            // Finally a bare 12:00 gets an explicit designator: PM with aForceNoon, AM without.
            // 12:30 and other values are untouched.
            if (aForceNoon)
            {
                if (aTimeString == "12:00")//assume noon
                    aTimeString = "12:00 PM";
            }
            else
            {
                if (aTimeString == "12:00")//assume midnight
                    aTimeString = "12:00 AM";
            }

            return aTimeString;
        }

        /// <summary>
        /// Used to Parse time by specific 'aBeforeTime' parameter.
        /// </summary>
        /// <param name="aTimeString"></param>
        /// <param name="aTimeParsed"></param>
        /// <returns></returns>
        public static bool SpecificTimeTryParse(string aTimeString, DateTime aBeforeTime, out DateTime aTimeParsed)
        {
            //"0600, 0600a, 6"
            string aZeroRemovedString = aTimeString.Replace(":", "");
            // Parses a 12-hour time against aBeforeTime. A parsed time at or before aBeforeTime's
            // time of day, with no P in the input, is moved 12 hours later. With aBeforeTime
            // 14:00, input 3 becomes 15:00, while 16 is later than 14:00 and is left alone. The
            // colon-free text kept here feeds the midnight check, the P check and the midnight
            // reparse below.
            string aZeroRemovedString2 = aZeroRemovedString.Replace(":", "");
            // A 24-hour Config.TimeFormat has no AM/PM ambiguity, so the reference time is ignored
            // and the plain overload is used.
            if (Config.TimeFormat.CurrentValue.Contains("H"))
            {
                return DTHelper.SpecificTimeTryParse(aTimeString, out aTimeParsed);
            }

            CultureInfo aCi = new CultureInfo(CultureInfo.CurrentCulture.LCID);
            aCi.Calendar.TwoDigitYearMax = DateTime.Today.Year;

            bool midNight = false;
            // Besides 24 and 2400, this overload also treats 0, 000 and 0000 as midnight. Colons
            // were removed first, so 24:00, 0:00 and 00:00 count too.
            if (aZeroRemovedString2 == "24" || aZeroRemovedString2 == "2400" || aZeroRemovedString2 == "0" || aZeroRemovedString2 == "000" || aZeroRemovedString2 == "0000")
            {
                midNight = true;
                aTimeString = "0";
            }

            aTimeString = ValidTimeStructure(aTimeString);

            foreach (string wDtFormat in mTryParseTimeList)
            {
                //must replace all "/" with seperator first
                string wtestDtFormat = ReplaceSeperator(wDtFormat);

                if (Config.TimeFormat.CurrentValue.Contains("H"))
                {
                    wtestDtFormat = wtestDtFormat.Replace('h', 'H');
                }
                if (DateTime.TryParseExact(aTimeString, wtestDtFormat, aCi, DateTimeStyles.None, out aTimeParsed))
                {
                    TimeSpan before = aBeforeTime.TimeOfDay;

                    // The 12-hour shift applies when the parsed time is not after the reference
                    // time and neither the reshaped nor the colon-free text has a P. Reference
                    // 14:00 and input 3 give 03:00 + 12 h = 15:00. The hour < 12 alternative lets
                    // a P input shift only if it still parsed before noon.
                    if (before.CompareTo(aTimeParsed.TimeOfDay) >= 0 && (!(aTimeString.ToUpper().Contains("P") || aZeroRemovedString.ToUpper().Contains("P")) || aTimeParsed.Hour < 12))
                    {
                        aTimeParsed = aTimeParsed.AddHours(12);
                    }
                    else
                    {
                        //12:00, midnight and Past? add day
                        DateTime time1200;
                        // The value is taken as midnight when the input became 12:00 PM, the
                        // reference hour is after 12, and the colon-free text parses as 12:00 AM
                        // under the midnight preference. With reference 15:00, input 12 gives
                        // 12:00 PM; it is not shifted because it contains P, so it becomes
                        // midnight and is stored as the next-day sentinel.
                        if (aTimeString == "12:00 PM" &&
                            aBeforeTime.Hour > 12 &&
                            DateTime.TryParseExact(ValidTimeStructure(aZeroRemovedString, false), wtestDtFormat, aCi, DateTimeStyles.None, out time1200))
                        {
                            midNight = true;
                            aTimeParsed = time1200;
                        }
                    }
                    aTimeString = DTHelper.TimeToString(aTimeParsed);
                    // Moves the date to 1 January 9999 as in the plain overload, keeping the
                    // possibly shifted time of day.
                    aTimeParsed = aTimeParsed.AddYears(9999 - aTimeParsed.Year);
                    aTimeParsed = aTimeParsed.AddMonths((-1 * aTimeParsed.Month) + 1);
                    aTimeParsed = aTimeParsed.AddDays((-1 * aTimeParsed.Day) + 1);

                    // Midnight drops the time of day, including any 12-hour shift, and stores
                    // 00:00 on 2 January 9999.
                    if (midNight)
                    {
                        aTimeParsed = new DateTime(aTimeParsed.Year, aTimeParsed.Month, aTimeParsed.Day, 0, 0, 0).AddDays(1);
                    }

                    return true;
                }
            }

            aTimeParsed = DateTime.MinValue;

            return false;
        }

        /// <summary>
        /// Returns Config.DateFormat as stored, without the separator normalisation used in
        /// parsing.
        /// </summary>
        public static string GetDTFormat()
        {
            return Config.DateFormat.CurrentValue;
        }

        /// <summary>
        /// Returns the same value as GetDTFormat.
        /// </summary>
        public static string GetDTMonthYearFormat()
        {
            return Config.DateFormat.CurrentValue;
        }

        /// <summary>
        /// Returns the first pattern of the date list, for example dd-MM-yyyy for the fallback
        /// branch with default fields. It throws if the list is empty.
        /// </summary>
        public static string GetDTFormatPreLogin()
        {
            return mTryParseDateList[0];
        }

        /// <summary>
        /// Config.DateFormat and Config.TimeFormat joined by one space.
        /// </summary>
        public static string GetDTAndTimeFormat()
        {
            return string.Format("{0} {1}", DTHelper.GetDTFormat(), DTHelper.GetTimeFormat());
        }

        public static string GetTimeFormat()
        {
            return Config.TimeFormat.CurrentValue;

        }

        /// <summary>
        /// Adds seconds and milliseconds (fff) to the time part, on the 24-hour or 12-hour clock as
        /// Display24HourTimeFormat decides.
        /// </summary>
        public static string GetAuditViewDTAndTimeFormat()
        {
            if (Display24HourTimeFormat())
            {
                return string.Format("{0} {1}", Config.DateFormat.CurrentValue, "HH:mm:ss.fff");
            }
            else
            {
                return string.Format("{0} {1}", Config.DateFormat.CurrentValue, "hh:mm:ss.fff tt");
            }
        }

        /// <summary>
        /// True only when Config.TimeFormat contains HH. A single H does not count here, while the
        /// time parsers switch h to H on any H.
        /// </summary>
        public static bool Display24HourTimeFormat()
        {
            if (Config.TimeFormat.CurrentValue.Contains("HH"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns entry 13 of the time list (HH:mm with default fields), so it depends on the
        /// list's order and length.
        /// </summary>
        public static string Get24TimeFormat()
        {
            return mTryParseTimeList[13];
        }

        /// <summary>
        /// Copies every column of aDrSrc into the same-named column of aDrDst, writing only values
        /// that differ by Equals. The destination table must have every source column name, or the
        /// name indexer throws.
        /// </summary>
        public static void MergeRow(DataRow aDrSrc, DataRow aDrDst)
        {
            foreach (DataColumn wDC in aDrSrc.Table.Columns)
            {
                if (!aDrDst[wDC.ColumnName].Equals(aDrSrc[wDC]))
                    aDrDst[wDC.ColumnName] = aDrSrc[wDC];
            }
        }

        /// <summary>
        /// TimeSpan wrapper over the plain time parser. The end-of-day sentinel, 00:00 on 2 January
        /// 9999, has a TimeOfDay of zero, so 24:00 comes back as a zero span with true. Only the
        /// return value tells it apart from a failure.
        /// </summary>
        public static bool SpecificTimeTryParse(string wCurrent, out TimeSpan aTimeParsed)
        {
            DateTime time;
            if (DTHelper.SpecificTimeTryParse(wCurrent, out time))
            {
                aTimeParsed = time.TimeOfDay;
                return true;
            }
            else
            {
                aTimeParsed = new TimeSpan(0);
                return false;
            }
        }

        /// <summary>
        /// Added for AUContactInfo to display empty date when DateTimeOffset is MIN
        /// </summary>
        /// <param name="dateTimeOffset"></param>
        /// <returns></returns>
        public static string DateTimeToStringMinIsNull(DateTimeOffset dateTimeOffset)
        {
            // DateTimeOffset.MinValue means no value and shows as an empty string. Any other value
            // is formatted from its own clock time, with no offset conversion.
            if (dateTimeOffset == DateTimeOffset.MinValue)
            {
                return "";
            }
            return DTHelper.DateTimeToString(dateTimeOffset.DateTime);
        }

        /// <summary>
        /// Uses DateTimeOffset.DateTime, the value's own clock time, not a conversion to local
        /// time.
        /// </summary>
        public static string DateTimeToString(DateTimeOffset dateTimeOffset)
        {
            return DTHelper.DateTimeToString(dateTimeOffset.DateTime);
        }

        /// <summary>
        /// Abbreviated day name under the current culture, a comma, then the configured date.
        /// </summary>
        public static string DayOfWeekDateToString(DateTime dateTime)
        {
            return dateTime.ToString("ddd") + ", " + DateToString(dateTime);
        }

        /// <summary>
        /// The time part goes through TimeToString, so a value at 23:59 shows its time as the end
        /// of the day (24:00 or 12:00 AM) rather than 23:59.
        /// </summary>
        public static string DateTimeToString(DateTime dateTime)
        {
            return DateToString(dateTime) + " " + TimeToString(dateTime);
        }

        /// <summary>
        /// Produces English phrases such as yesterday, 3 days ago or 2 hours ago. delta is the
        /// exact number of seconds from the value's clock time to now; deltaNowTimeOnly is the gap
        /// between the two calendar dates at midnight. Checks run from coarse to fine: calendar
        /// gaps under 2 days, under 30 days, under 360 days, then beyond. The second, minute and
        /// hour checks are reached only when both dates fall on the same day.
        /// </summary>
        public static string DateTimeToRelativeTimeStr(DateTimeOffset dateTimeOffset)
        {
            // Ticks of the DateTimeOffset's clock time are subtracted from local now without
            // applying the offset.
            TimeSpan aTimeSpan = new TimeSpan(DateTime.Now.Ticks - dateTimeOffset.DateTime.Ticks);
            double delta = aTimeSpan.TotalSeconds;


            // Both dates are cut to midnight, so a value from 23:00 yesterday seen at 01:00 today
            // counts as one calendar day, although only 7200 seconds passed.
            DateTime aDateNow = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            DateTime aDateTimeOffset = new DateTime(dateTimeOffset.Date.Year, dateTimeOffset.Date.Month, dateTimeOffset.Date.Day);
            TimeSpan aDateTimeToNowTimeSpan = new TimeSpan(aDateNow.Ticks - aDateTimeOffset.Ticks);
            double deltaNowTimeOnly = aDateTimeToNowTimeSpan.TotalSeconds;

            bool blnfuture = false;
            //future result support
            if (delta < 0D)
            {
                // For a future value the sign is flipped so the same thresholds apply, and
                // blnfuture switches the wording to the "in ..." form. The day-level measure is
                // then taken from the exact seconds rather than the calendar gap.
                blnfuture = true;
                delta = Math.Abs(delta);
                deltaNowTimeOnly = Math.Abs(delta);
            }
            // A past value on the previous calendar day gives yesterday; 172800 seconds is 2 days.
            if ((deltaNowTimeOnly < (2 * 24 * 60 * 60)) && (deltaNowTimeOnly > 0))
            {
                if (blnfuture)
                    return "tomorrow";
                return "yesterday";
            }
            // Up to 30 calendar days, the day count of the calendar gap is shown, for example 5
            // days ago.
            if ((deltaNowTimeOnly < (30 * 24 * 60 * 60)) && (deltaNowTimeOnly > 0))
            {
                if (blnfuture)
                    return "in " + Math.Abs(aDateTimeToNowTimeSpan.Days).ToString() + " days";
                return aDateTimeToNowTimeSpan.Days.ToString() + " days ago";
            }
            // This check compares the exact delta against 360 days (12 × 30), while the checks
            // above used calendar days.
            if ((delta < (12 * 30 * 24 * 60 * 60)) && (deltaNowTimeOnly > 0))
            {
                // Months are whole 30-day blocks of the calendar gap, so 45 days give one month
                // ago and 100 days give 3 months ago.
                int months = Convert.ToInt32(Math.Floor(((double)Math.Abs(aDateTimeToNowTimeSpan.Days)) / 30D));
                if (blnfuture)
                {
                    if (months > 1)
                        return "in " + months.ToString() + " months";
                    else
                        return "in one month";
                }
                else
                {
                    if (months > 1)
                        return months.ToString() + " months ago";
                    else
                        return "one month ago";
                }

            }
            if (deltaNowTimeOnly > 0)
            {
                // Years are whole 365-day blocks of the calendar gap, so 400 days give one year
                // ago and 800 days give 2 years ago.
                int years = Convert.ToInt32(Math.Floor(((double)Math.Abs(aDateTimeToNowTimeSpan.Days)) / 365D));
                if (blnfuture)
                {
                    if (years > 1)
                        return "in " + years.ToString() + " years";
                    else
                        return "in one year";
                }
                else
                {
                    if (years > 1)
                        return years.ToString() + " years ago";
                    else
                        return "one year ago";
                }
            }
            // Under a minute, the seconds component is shown, for example 42 seconds ago.
            if (delta < 1 * 60)
            {
                if (blnfuture)
                {
                    if (aTimeSpan.Seconds != 1)
                        return "in " + Math.Abs(aTimeSpan.Seconds).ToString() + " seconds";
                    else
                        return "in one second";

                }
                else
                {
                    if (aTimeSpan.Seconds != 1)
                        return aTimeSpan.Seconds.ToString() + " seconds ago";
                    else
                        return "one second ago";
                }

            }
            // 60 to 119 seconds read as a minute.
            if (delta < 2 * 60)
            {
                if (blnfuture)
                    return "in a minute";
                else
                    return "a minute ago";
            }
            // Up to 45 minutes, the minutes component is shown; 45 to 89 minutes read as an hour.
            if (delta < 45 * 60)
            {
                if (blnfuture)
                    return "in " + Math.Abs(aTimeSpan.Minutes).ToString() + " minutes";
                else
                    return aTimeSpan.Minutes.ToString() + " minutes ago";
            }
            if (delta < 90 * 60)
            {
                if (blnfuture)
                    return "in an hour";
                else
                    return "an hour ago";
            }
            // Under 24 hours, the hours component is shown; 10800 seconds gives 3 hours ago.
            if (delta < 24 * 60 * 60)
            {
                if (blnfuture)
                    return "in " + Math.Abs(aTimeSpan.Hours).ToString() + " hours";
                else
                    return aTimeSpan.Hours.ToString() + " hours ago";
            }
            // Empty when none of the thresholds applies.
            return "";
        }

        // display message as how to fix system config date/time if it is not valid.
        public static string IsDateTimeFormatValid(string aConfigFormat, DateTimeConfigTypes configType)
        {
            // Checks that the system's own rendering of the current date or time can be read back
            // with aConfigFormat. The value is formatted with the system short date, long date or
            // short time pattern and parsed exactly with the configured format. An empty string
            // means the format matched; otherwise a fixed English message naming the setting is
            // returned. Configuration types not handled by the switch always pass.
            var validationMessageToDisplay = string.Empty;
            var exampleOfComflictingDateTimeConfigFormat = string.Empty;
            // Clears cached culture data so changes to the system regional settings are seen
            // before the comparison.
            CultureInfo.CurrentCulture.ClearCachedData();

            DateTime result;
            switch (configType)
            {
                case DateTimeConfigTypes.DateFormat:
                    // If the system short date uses slashes, a configured dd-MM-yyyy fails,
                    // because the exact parse cannot match the dashes against that text.
                    if (!DateTime.TryParseExact(DateTime.Now.ToShortDateString(), aConfigFormat, DateTimeFormatInfo.CurrentInfo, DateTimeStyles.None, out result))
                    {
                        validationMessageToDisplay = @"Unable to login due to system configuration error. System configuration setting for “DateFormat” must be valid and must match the server date format.";
                    }
                    break;
                case DateTimeConfigTypes.PortalLongDateFormat:
                    if (!DateTime.TryParseExact(DateTime.Now.ToLongDateString(), aConfigFormat, DateTimeFormatInfo.CurrentInfo, DateTimeStyles.None, out result))
                    {
                        validationMessageToDisplay = @"Unable to login due to system configuration error. System configuration setting for “PortalLongDateFormat” must be valid and must match the server date format.";
                    }
                    break;
                case DateTimeConfigTypes.TimeFormat:
                    if (!DateTime.TryParseExact(DateTime.Now.ToShortTimeString(), aConfigFormat, DateTimeFormatInfo.CurrentInfo, DateTimeStyles.None, out result))
                    {
                        validationMessageToDisplay = @"Unable to login due to system configuration error. System configuration setting for “TimeFormat” must be valid and must match the server date format.";
                    }
                    break;
            }
            return validationMessageToDisplay;
        }

        /// <summary>
        /// Holds an age as years, months and leftover days between a start date and a target date,
        /// computed as in GetAgeStringOnSpecificDate. It provides equality, hashing and IComparer
        /// ordering on those parts. Weeks and Days are both derived from the single stored day
        /// count mDays.
        /// </summary>
        public class Age : System.Collections.IComparer
        {
            public int Years { get; private set; }

            public int Months { get; private set; }

            /// <summary>
            /// Whole weeks of mDays, never negative; 15 days give 2.
            /// </summary>
            public int Weeks
            {
                get
                {
                    int weeks = (int)Math.Floor(mDays / 7);
                    if (weeks >= 0)
                        return weeks;
                    return 0;
                } // Weeks generaed from days.
            }

            /// <summary>
            /// Returns the number of Days remaining of the month
            /// </summary>
            public double Days
            {
                // Days is the remainder after whole weeks (15 days give 1), while the setter
                // stores the full count. Reading Days after setting it therefore does not always
                // return the same number.
                get { return mDays % 7; }
                private set { mDays = value; } //Note: I didnt do from the DeltaDays value because there is a risk the Weeks > Days ... (If DeltaDays > days on the Month, the week is higher than remaining days)
            } //What remains from the composition of month.

            /// <summary>
            /// Full leftover day count after whole years and months; Weeks, Days, ToString and
            /// Compare all read it.
            /// </summary>
            private double mDays;

            /// <summary>
            /// Reference start date; it is set only in the constructors.
            /// </summary>
            private DateTime StartDate { get; }
            /// <summary>
            /// Defaults to now, but every constructor assigns it.
            /// </summary>
            private DateTime AgeAtSpecificDate { get; } = DateTime.Now;

            /// <summary>
            /// Fractional days between the two dates; negative when the target comes before the
            /// start.
            /// </summary>
            public double TotalDaysOld
            {
                get
                {
                    return (AgeAtSpecificDate - StartDate).TotalDays;
                }
            }

            #region Constructors

            /// <summary>
            /// Age as of the current local date and time.
            /// </summary>
            public Age(DateTime aStartDate)
                : this(aStartDate, DateTime.Now)
            { }

            /// <summary>
            /// Computes the parts at once, so the properties reflect aAgeAtSpecificDate from
            /// construction on.
            /// </summary>
            public Age(DateTime aStartDate, DateTime aAgeAtSpecificDate)
            {
                StartDate = aStartDate;
                this.AgeAtSpecificDate = aAgeAtSpecificDate;
                UpdateValues();
            }

            /// <summary>
            /// Builds the target date by adding aYears, then aMonths, then aDays to aStartDate, and
            /// recomputes the parts from it. Months vary in length, so the parts need not equal the
            /// arguments. One month from 31 January lands on 28 February in a non-leap year, which
            /// recomputes as 0 months and 28 days.
            /// </summary>
            public Age(DateTime aStartDate, double aDays, int aMonths = 0, int aYears = 0)
            {
                StartDate = aStartDate;
                AgeAtSpecificDate = StartDate.AddYears(aYears).AddMonths(aMonths).AddDays(aDays);
                UpdateValues();

                if (Years != aYears || Months != aMonths || mDays != aDays)
                {
                    var dias = TotalDaysOld;
                }
            }

            #endregion

            #region Sub-routines
            /// <summary>
            /// Same algorithm as GetAgeStringOnSpecificDate. It counts completed years, then months
            /// and days depending on whether the start's day of month has been reached. A 29
            /// February start gains one day once 1 March is reached.
            /// </summary>
            private void UpdateValues()
            {
                int numYears = 0;
                int numMonths = 0;
                int numDays = 0;

                numYears = AgeAtSpecificDate.Year - StartDate.Year;
                if (AgeAtSpecificDate < StartDate.AddYears(numYears)) numYears--;

                // When the start's day number is larger, the in-between date uses the target's
                // smaller day number in the start month, which always exists. Start day 15 and
                // target day 10, in January, give 15 Jan to 10 Feb, 26 days.
                if (StartDate.Day > AgeAtSpecificDate.Day)
                {
                    numMonths = ((AgeAtSpecificDate.Month - StartDate.Month - 1) + 12) % 12;
                    numDays = (new DateTime(StartDate.Year, StartDate.Month, AgeAtSpecificDate.Day).AddMonths(1) - StartDate).Days;
                }
                else
                {
                    numMonths = ((AgeAtSpecificDate.Month - StartDate.Month) + 12) % 12;
                    numDays = AgeAtSpecificDate.Day - StartDate.Day;
                }
                if (DateTime.IsLeapYear(StartDate.Year) && (StartDate.Month == 2) && (StartDate.Day == 29) && (AgeAtSpecificDate >= new DateTime(AgeAtSpecificDate.Year, 3, 1)))
                    numDays++;

                this.Years = numYears;
                this.Months = numMonths;
                this.Days = numDays;
            }

            #endregion

            #region Overriden Methods - Equalities, Returns & Conversions

            /// <summary>
            /// Zero years, months and days is reported as Lang.InvalidBirthDate. Otherwise the two
            /// largest units are joined through Lang._01, as in GetAgeStringOnSpecificDate.
            /// </summary>
            public override string ToString()
            {
                if (this.Years == 0 && this.Months == 0 && this.mDays == 0)
                    return Lang.InvalidBirthDate;

                string s1 = string.Format(Lang._0Y, Years);
                string s2 = string.Format(Lang._0M, Months);
                string s3 = string.Format(Lang._0W, Weeks);
                string s4 = string.Format(Lang._0D, Days % 7);

                if (Years >= 1)
                    return string.Format(Lang._01, s1, s2);
                else if (Months >= 1)
                    return string.Format(Lang._01, s2, s3);
                else return string.Format(Lang._01, s3, s4);
            }


            /// <summary>
            /// Two ages are equal when their Years, Months, Weeks and Days match, whatever their
            /// start and target dates. Any non-Age object, null included, is unequal.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is Age)
                {
                    var o = obj as Age;

                    return this.Years == o.Years && this.Months == o.Months && this.Weeks == o.Weeks && this.Days == o.Days;
                }
                return false;
            }

            /// <summary>
            /// ReferenceEquals keeps the null checks from calling this operator again. Two nulls
            /// are equal, and null never equals an instance.
            /// </summary>
            public static bool operator ==(Age aAge1, Age aAge2)
            {
                if (ReferenceEquals(aAge1, null))
                    return ReferenceEquals(aAge2, null);
                return aAge1.Equals(aAge2);
            }

            public static bool operator !=(Age aAge1, Age aAge2)
            {
                return !(aAge1 == aAge2);
            }

            /// <summary>
            /// Hashes the parts Equals compares except Weeks, so equal ages always share a hash
            /// code.
            /// </summary>
            public override int GetHashCode()
            {
                return new { this.Years, this.Months, this.Days }.GetHashCode();
            }


            #endregion



            /// <summary>
            /// Explicit IComparer implementation, reached through an IComparer reference such as
            /// one passed to ArrayList.Sort. It orders by years, then months, then the full day
            /// count mDays. An Age sorts before anything that is not an Age.
            /// </summary>
            int IComparer.Compare(object x, object y)
            {
                // x and y are typed object, so this is a reference check, not the overloaded Age
                // operator.
                if (x == y)
                    return 0;

                // as gives null for non-Age values, so null and other types are handled together
                // below.
                Age Age1 = x as Age, Age2 = y as Age;

                if (Age1 != null && Age2 != null)
                {
                    int CompareYears = Age1.Years.CompareTo(Age2.Years);
                    if (CompareYears == 0)
                    {
                        int CompareMonths = Age1.Months.CompareTo(Age2.Months);
                        if (CompareMonths == 0)
                            return Age1.mDays.CompareTo(Age2.mDays);
                        else return CompareMonths;
                    }
                    else return CompareYears;
                }
                else
                {
                    // Returns -1 when only x is an Age and 1 otherwise, including when neither is
                    // an Age.
                    return Age1 != null ? -1 : 1;
                }
            }

        }
    }
}
