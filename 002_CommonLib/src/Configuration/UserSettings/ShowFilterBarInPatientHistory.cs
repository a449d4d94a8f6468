/*
 * Defines a boolean user setting that controls showing the filter bar in the patient history;
 * default false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ShowFilterBarInPatientHistory : AConfigSettingBool
    {
        public override string Description { get { return "When True, the filter bar is shown in the patient history."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
