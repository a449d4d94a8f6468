/*
 * Defines a boolean user setting that switches dictation into interactive mode; default false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class Interactive : AConfigSettingBool
    {
        public override string Description { get { return "When True, dictation runs in interactive mode."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
