/*
 * Makes Preferred Site required and has RIS try to preselect it on schedule search, when true; the
 * boolean defaults to true.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class ScheduleUsePreferredSite : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[True] - When True, Preferred Site is required and RIS will attempt to pre-select Preferred Site on schedule search.";
            }
        }

        public override bool DefaultValue
        {
            get { return true; }
        }
    }
}
