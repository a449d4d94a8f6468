/*
 * Boolean user setting, false by default, that decides whether a nudge gets a portal link by
 * default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class AddNudgePortalLinkDefault : AConfigSettingBool
    {
        public override string Description { get { return "When True, a portal link is added to a nudge by default."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
