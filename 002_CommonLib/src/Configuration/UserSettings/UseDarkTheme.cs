/*
 * Declares a boolean user setting, off by default, that switches the application to the dark
 * theme.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class UseDarkTheme : AConfigSettingBool
    {
        public override string Description { get { return "When True, the dark theme is used."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
