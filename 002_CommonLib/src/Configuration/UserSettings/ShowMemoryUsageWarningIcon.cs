/*
 * Defines a boolean user setting that controls showing an icon warning of high memory use; default
 * true.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ShowMemoryUsageWarningIcon : AConfigSettingBool
    {
        public override string Description { get { return "When True, an icon warns of high memory use."; } }
        public override bool DefaultValue { get { return true; } }
    }
}
