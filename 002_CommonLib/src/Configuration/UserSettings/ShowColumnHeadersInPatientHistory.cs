/*
 * Defines a boolean user setting that controls showing column headers in the patient history;
 * default true.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ShowColumnHeadersInPatientHistory : AConfigSettingBool
    {
        public override string Description { get { return "When True, column headers are shown in the patient history."; } }
        public override bool DefaultValue { get { return true; } }
    }
}
