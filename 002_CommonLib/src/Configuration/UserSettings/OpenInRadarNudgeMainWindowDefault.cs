/*
 * Defines a boolean user setting that controls whether nudges open in the main window by default;
 * default false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class OpenInRadarNudgeMainWindowDefault : AConfigSettingBool
    {
        public override string Description { get { return "When True, nudges open in the main window by default."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
