/*
 * Defines a boolean user setting that controls whether floating windows show their headers;
 * default true.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ShowFloatingWindowFormHeaders : AConfigSettingBool
    {
        public override string Description { get { return "When True, floating windows show their headers."; } }
        public override bool DefaultValue { get { return true; } }
    }
}
