/*
 * Boolean user setting that controls whether measurements are abbreviated in the report; it
 * defaults to false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class AbbreviateMeasurements : AConfigSettingBool
    {
        public override string Description { get { return "When True, measurements are abbreviated in the report."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
