/*
 * A string setting typed as a Date for the effective start date of the Peer Review workflow. It
 * overrides Type and builds its default from a fixed date.
 */
using System;
using System.Globalization;

namespace CommonLib.Configuration.SystemSettings
{
    public class PeerReviewEffectiveStartDate : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=Date [yyyy-MM-dd], Default=[1999-01-01] - Defines the effective start date to enforce the Peer Review workflow.";
            }
        }

        public override string Type
        {
            get
            {
                return "Date";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // Parsing and formatting with the invariant culture gives "1999-01-01" on any
                // machine locale, which matches the yyyy-MM-dd format named in Description.
                return DateTime.Parse("January 1, 1999", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
        }
    }
}
