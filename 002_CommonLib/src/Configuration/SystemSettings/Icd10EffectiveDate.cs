/*
 * Holds the date on which ICD10 replaces ICD9 as a yyyy-MM-dd string, and the Type override tags
 * the setting as a Date.
 */
using System;
using System.Globalization;

namespace CommonLib.Configuration.SystemSettings
{
    public class Icd10EffectiveDate : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=Date [yyyy-MM-dd], Default=[2015-10-01] - Date on which ICD10 is effective. ICD9 will be used prior to this date.";
            }
        }

        public override string DefaultValue
        {
            // Parsing and formatting both use the invariant culture, so the default string comes
            // out the same whatever the machine's locale.
            get { return DateTime.Parse("October 1, 2015", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); }
        }

        public override string Type
        {
            get { return "Date"; }
        }
    }
}
