/*
 * Boolean user setting that holds the default of the portal notifications flag, which is false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class DefaultPortalRaderNotificationsFlag : AConfigSettingBool
    {
        public override string Description { get { return "Default of the portal notifications flag."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
