/*
 * Boolean user setting that holds the default of the portal MIM viewer flag, which is false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class DefaultPortalMimViewerFlag : AConfigSettingBool
    {
        public override string Description { get { return "Default of the portal MIM viewer flag."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
