/*
 * Boolean user setting, false by default, that decides whether a nudge gets a RIS link by default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class AddNudgeRisLinkDefault : AConfigSettingBool
    {
        public override string Description { get { return "When True, a RIS link is added to a nudge by default."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
