/*
 * Defines a string user setting naming the border colour of prior studies; default "Gray".
 */
namespace CommonLib.Configuration.UserSettings
{
    public class PriorStudyBorderColor : AConfigSettingString
    {
        public override string Description { get { return "Border colour of prior studies."; } }
        public override string DefaultValue { get { return "Gray"; } }
    }
}
