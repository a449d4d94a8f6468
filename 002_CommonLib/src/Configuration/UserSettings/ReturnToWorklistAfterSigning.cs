/*
 * Defines a boolean user setting that controls showing the worklist again after signing; default
 * true.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ReturnToWorklistAfterSigning : AConfigSettingBool
    {
        public override string Description { get { return "When True, the worklist is shown again after signing."; } }
        public override bool DefaultValue { get { return true; } }
    }
}
