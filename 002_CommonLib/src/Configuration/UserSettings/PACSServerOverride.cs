/*
 * Defines a string user setting naming a PACS server used instead of the site's; empty default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class PACSServerOverride : AConfigSettingString
    {
        public override string Description { get { return "PACS server to use instead of the site's PACS server."; } }
        public override string DefaultValue { get { return ""; } }
    }
}
