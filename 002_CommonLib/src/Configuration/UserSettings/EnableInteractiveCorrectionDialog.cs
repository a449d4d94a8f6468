/*
 * Defines a boolean user setting that controls whether the interactive correction dialog is
 * available; default true.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class EnableInteractiveCorrectionDialog : AConfigSettingBool
    {
        public override string Description { get { return "When True, the interactive correction dialog is available."; } }
        public override bool DefaultValue { get { return true; } }
    }
}
