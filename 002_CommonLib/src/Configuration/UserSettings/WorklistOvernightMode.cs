/*
 * Declares a boolean user setting, off by default, that runs the worklist in its overnight mode.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class WorklistOvernightMode : AConfigSettingBool
    {
        public override string Description { get { return "When True, the worklist runs in overnight mode."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
