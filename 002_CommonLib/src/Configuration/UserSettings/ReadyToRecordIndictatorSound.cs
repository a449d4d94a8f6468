/*
 * Defines a boolean user setting that controls playing a sound when recording can start; default
 * false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ReadyToRecordIndictatorSound : AConfigSettingBool
    {
        public override string Description { get { return "When True, a sound signals that recording can start."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
