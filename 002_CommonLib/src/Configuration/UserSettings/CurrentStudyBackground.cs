/*
 * String user setting that holds the background colour of the current study, which is "White" by
 * default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class CurrentStudyBackground : AConfigSettingString
    {
        public override string Description { get { return "Background colour of the current study."; } }
        public override string DefaultValue { get { return "White"; } }
    }
}
