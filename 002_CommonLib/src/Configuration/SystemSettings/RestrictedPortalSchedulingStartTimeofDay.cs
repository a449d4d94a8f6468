/*
 * Gives the start of the Special Accommodations scheduling window; the default of 8 hours is
 * 08:00, so with the 18:00 end default the window spans ten hours.
 */
using System;

namespace CommonLib.Configuration.SystemSettings
{
    public class RestrictedPortalSchedulingStartTimeofDay : AConfigSettingTime
    {
        public override string Description
        {
            get
            {
                return "Value=Time [24 hour hh:mi format], Default=[08:00] - Starting time frame for flagged Special Accommodations for restricting the allowed time frame to be scheduled.";
            }
        }

        public override TimeSpan DefaultValue
        {
            get { return new TimeSpan(8, 0, 0); }
        }
    }
}
