/*
 * String user setting that holds the default order filter tab of the utilization manager portal;
 * empty by default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class DefaultUtilizationManagerPortalOrderFilterTab : AConfigSettingString
    {
        public override string Description { get { return "Default order filter tab of the utilization manager portal."; } }
        public override string DefaultValue { get { return ""; } }
    }
}
