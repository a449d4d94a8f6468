/*
 * Defines a string user setting naming the audio input device for recording; empty by default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class MciInputDevice : AConfigSettingString
    {
        public override string Description { get { return "Name of the audio input device used for recording."; } }
        public override string DefaultValue { get { return ""; } }
    }
}
