/*
 * Declares a boolean user setting, off by default, for drawing the sign button in its own colours.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class VisuallyEnhanceSignButton : AConfigSettingBool
    {
        public override string Description { get { return "When True, the sign button is shown in its own colours."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
