/*
 * String user setting that holds the default order filter tab of the referring portal; its default
 * is empty.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class DefaultReferringPortalOrderFilterTab : AConfigSettingString
    {
        public override string Description { get { return "Default order filter tab of the referring portal."; } }
        public override string DefaultValue { get { return ""; } }
    }
}
