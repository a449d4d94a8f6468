/*
 * Defines a boolean user setting that controls launching the reporting application at login;
 * default false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class PowerScribeLaunchAtLogin : AConfigSettingBool
    {
        public override string Description { get { return "When True, PowerScribe is launched at login."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
