/*
 * Defines a string user setting holding the event name for the handheld microphone's transcribe
 * button.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class NunacePowerMicIITranscribe : AConfigSettingString
    {
        public override string Description { get { return "Event of the PowerMic II transcribe button."; } }
        public override string DefaultValue { get { return "SendNothingEvent"; } }
    }
}
