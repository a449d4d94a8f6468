/*
 * Defines a string user setting holding the event name for the microphone's dictate button.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class NunacePowerMicIIDictate : AConfigSettingString
    {
        public override string Description { get { return "Event of the PowerMic II dictate button."; } }
        public override string DefaultValue { get { return "SendRecordEvent"; } }
    }
}
