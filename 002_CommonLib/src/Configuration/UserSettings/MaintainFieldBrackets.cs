/*
 * Defines a boolean user setting that controls keeping field brackets in report text; default
 * false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class MaintainFieldBrackets : AConfigSettingBool
    {
        public override string Description { get { return "When True, field brackets are kept in the report text."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
