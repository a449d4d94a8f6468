/*
 * Defines a date setting stored as a string. The default is produced by parsing a fixed English
 * date and formatting it as yyyy-MM-dd, and Type reports "Date".
 */
using System;
using System.Globalization;

namespace CommonLib.Configuration.SystemSettings
{
    public class WeightRequiredEffectiveDate : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=Date [yyyy-MM-dd], Default=[1999-01-01] - Date after which patient Weight will be required to " +
                    "Schedule/Arrive.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // Parsing and formatting both use InvariantCulture, so the result has the same
                // yyyy-MM-dd form whatever the machine culture is.
                return Convert.ToDateTime("January 1, 1999", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// The Type override reports "Date" even though the class derives from
        /// AConfigSettingString.
        /// </summary>
        public override string Type { get { return "Date"; } }
    }
}
