/*
 * Defines a string user setting naming the reporting system used for dictation; empty default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ReportingIntegration : AConfigSettingString
    {
        public override string Description { get { return "Reporting system the user dictates with."; } }
        public override string DefaultValue { get { return ""; } }
    }
}
