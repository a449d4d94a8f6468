/*
 * Uses the materialized worklist pattern for all supported worklists, when true; it defaults to
 * false, and WLEnableUpdateTimeStamp is only evaluated when this setting is true.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class WLUseMaterializedPattern : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - When True, the newer materialized worklist pattern will be used for " + 
                       "all supported worklists. Caution: Review 3.2018.2 Release Notes for additional configuration. Updated in v2018.2";
            }
        }

        public override bool DefaultValue
        {
            get { return false; }
        }
    }
}
