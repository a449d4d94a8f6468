/*
 * Boolean user setting that holds the default of the portal Hermes flag, which is false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class DefaultPortalHermesFlag : AConfigSettingBool
    {
        public override string Description { get { return "Default of the portal Hermes flag."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
