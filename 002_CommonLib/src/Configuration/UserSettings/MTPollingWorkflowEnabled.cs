/*
 * Defines a boolean user setting that turns the MT polling workflow on; default false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class MTPollingWorkflowEnabled : AConfigSettingBool
    {
        public override string Description { get { return "When True, the MT polling workflow is enabled."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
