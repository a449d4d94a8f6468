/*
 * Declares a string user setting for the text expander entries of the user, empty by default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class TextExpander : AConfigSettingString
    {
        public override string Description { get { return "Text expander entries of the user."; } }
        public override string DefaultValue { get { return ""; } }
    }
}
