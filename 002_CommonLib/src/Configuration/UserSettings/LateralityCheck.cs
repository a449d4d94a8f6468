/*
 * Defines a boolean user setting that controls checking report laterality against the exam;
 * default true.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class LateralityCheck : AConfigSettingBool
    {
        public override string Description { get { return "When True, the report laterality is checked against the exam."; } }
        public override bool DefaultValue { get { return true; } }
    }
}
