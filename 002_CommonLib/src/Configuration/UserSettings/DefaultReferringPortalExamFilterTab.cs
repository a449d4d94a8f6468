/*
 * String user setting that holds the default exam filter tab of the referring portal; empty by
 * default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class DefaultReferringPortalExamFilterTab : AConfigSettingString
    {
        public override string Description { get { return "Default exam filter tab of the referring portal."; } }
        public override string DefaultValue { get { return ""; } }
    }
}
