using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;

namespace UILib.Helpers
{
    /// <summary>
    /// Person names in the worklist, built from a format such as
    /// "{last_name}, {first_name}{ middle_name}{, name_suffix_code}{ (user_id)}": each {...} part
    /// holds one field of l_person (or user_id) with its surrounding text, and a part whose field
    /// is empty is left out.
    /// </summary>
    public static class ExpandedWLColumns
    {
        private static readonly Regex mPart = new Regex(@"\{([^{}]*)\}");
        private static readonly Regex mField = new Regex(@"[A-Za-z_]\w*");

        /// <summary>
        /// The fields the format names, in order.
        /// </summary>
        public static List<string> mPersonNameFields = new List<string>();

        public static void InitPersonNameFieldList(string aFormat)
        {
            List<string> wFields = new List<string>();
            foreach (Match wPart in mPart.Matches(aFormat ?? ""))
            {
                Match wField = mField.Match(wPart.Groups[1].Value);
                if (wField.Success)
                    wFields.Add(wField.Value);
            }
            mPersonNameFields = wFields;
        }

        /// <summary>
        /// Fills the format from the row; user_id is taken from aUserID. Example:
        /// Smith, John A (jsmith).
        /// </summary>
        public static string FormatedNameFromDataRow(DataRow aRow, string aUserID, string[] aFields, string aFormat)
        {
            if (aRow == null || aFormat == null)
                return string.Empty;
            return mPart.Replace(aFormat, wPart =>
            {
                string wText = wPart.Groups[1].Value;
                Match wField = mField.Match(wText);
                if (!wField.Success || Array.IndexOf(aFields, wField.Value) < 0)
                    return wText;
                string wValue = wField.Value == "user_id" ? aUserID
                    : aRow.Table.Columns.Contains(wField.Value) ? Convert.ToString(aRow[wField.Value]).Trim() : "";
                if (string.IsNullOrEmpty(wValue))
                    return "";
                return wText.Substring(0, wField.Index) + wValue + wText.Substring(wField.Index + wField.Length);
            });
        }
    }
}
