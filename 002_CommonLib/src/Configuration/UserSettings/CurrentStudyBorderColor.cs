/*
 * String user setting that holds the border colour of the current study, which is "Blue" by
 * default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class CurrentStudyBorderColor : AConfigSettingString
    {
        public override string Description { get { return "Border colour of the current study."; } }
        public override string DefaultValue { get { return "Blue"; } }
    }
}
