/*
 * Defines a boolean user setting that controls showing localization helpers; default false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class LocalizationHelpers : AConfigSettingBool
    {
        public override string Description { get { return "When True, localization helpers are shown."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
