/*
 * Gives the end of the window in which patients flagged for Special Accommodations may be
 * scheduled; the default TimeSpan of 18 hours is 18:00.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
    public class RestrictedPortalSchedulingEndTimeofDay : AConfigSettingTime
    {
        public override string Description
        {
            get
            {
                return "Value=Time [24 hour hh:mi format], Default=[18:00] - Ending time frame for flagged Special Accommodations for restricting the allowed time frame to be scheduled.";
            }
        }

        public override TimeSpan DefaultValue
        {
            get { return new TimeSpan(18, 0, 0); }
        }
    }
}
