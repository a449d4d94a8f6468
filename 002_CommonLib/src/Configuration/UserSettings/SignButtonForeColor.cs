/*
 * Declares a string user setting holding the fore colour name of the sign button, "White" unless
 * changed.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class SignButtonForeColor : AConfigSettingString
    {
        public override string Description { get { return "Fore colour of the sign button."; } }
        public override string DefaultValue { get { return "White"; } }
    }
}
