/*
 * Defines a string user setting naming the highlight colour of external results; default "Yellow".
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ExternalResultHighlightColor : AConfigSettingString
    {
        public override string Description { get { return "Highlight colour of external results."; } }
        public override string DefaultValue { get { return "Yellow"; } }
    }
}
