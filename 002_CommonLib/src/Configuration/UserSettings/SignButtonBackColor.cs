/*
 * Declares a string user setting holding the back colour name of the sign button, "Green" unless
 * changed.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class SignButtonBackColor : AConfigSettingString
    {
        public override string Description { get { return "Back colour of the sign button."; } }
        public override string DefaultValue { get { return "Green"; } }
    }
}
