/*
 * Boolean user setting that holds the default of the portal order entry flag, which is false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class DefaultPortalOrderEntryFlag : AConfigSettingBool
    {
        public override string Description { get { return "Default of the portal order entry flag."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
