/*
 * String user setting that holds the portal's default referring filters; its default is an empty
 * string.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class DefaultPortalReferringFilters : AConfigSettingString
    {
        public override string Description { get { return "Default referring filters of the portal."; } }
        public override string DefaultValue { get { return ""; } }
    }
}
