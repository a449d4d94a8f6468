/*
 * Gives the minutes by which worklist database queries offset their refresh date; the default is
 * 1, and the help text advises changing it only on development's recommendation.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class WLIndexRefreshDateMinutesBack : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=minutes as Integer Default=[1], the WL DB queries will offset the refresh date by this value.  Use only under the recommendation of development.";
            }
        }

        public override int DefaultValue
        {
            get { return 1; }
        }
    }
}
