/*
 * Defines a boolean user setting that controls whether recording overwrites audio after the
 * current position; default false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class RecordInOverwriteMode : AConfigSettingBool
    {
        public override string Description { get { return "When True, recording overwrites the audio after the current position."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
