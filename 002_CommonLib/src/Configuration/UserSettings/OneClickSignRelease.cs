/*
 * Defines a boolean user setting that controls signing and releasing with one click; default
 * false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class OneClickSignRelease : AConfigSettingBool
    {
        public override string Description { get { return "When True, a report is signed and released with one click."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
