/*
 * Declares a boolean user setting, on by default, whose description says report fields get tool
 * tips.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ShowReportFieldToolTips : AConfigSettingBool
    {
        public override string Description { get { return "When True, tool tips are shown for report fields."; } }
        public override bool DefaultValue { get { return true; } }
    }
}
