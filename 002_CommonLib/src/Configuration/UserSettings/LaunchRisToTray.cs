/*
 * Defines a boolean user setting that controls starting the RIS in the tray; default false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class LaunchRisToTray : AConfigSettingBool
    {
        public override string Description { get { return "When True, the RIS starts in the system tray."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
