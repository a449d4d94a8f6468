/*
 * Declares a boolean user setting, on by default, for a warning before a report is signed and
 * submitted.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class SignSubmitWarning : AConfigSettingBool
    {
        public override string Description { get { return "When True, a warning is shown before a report is signed and submitted."; } }
        public override bool DefaultValue { get { return true; } }
    }
}
