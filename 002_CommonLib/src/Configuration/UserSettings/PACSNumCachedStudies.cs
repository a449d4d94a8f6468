/*
 * Defines an integer user setting for how many studies PACS keeps cached; default 0.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class PACSNumCachedStudies : AConfigSettingInt
    {
        public override string Description { get { return "Number of studies the PACS keeps cached."; } }
        public override int DefaultValue { get { return 0; } }
    }
}
