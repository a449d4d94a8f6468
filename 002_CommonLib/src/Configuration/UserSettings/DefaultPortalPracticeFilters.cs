/*
 * String user setting that holds the portal's default practice filters; its default is an empty
 * string.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class DefaultPortalPracticeFilters : AConfigSettingString
    {
        public override string Description { get { return "Default practice filters of the portal."; } }
        public override string DefaultValue { get { return ""; } }
    }
}
