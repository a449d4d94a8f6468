/*
 * Defines a string user setting holding the event name for the handheld microphone's custom right
 * button.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class NunacePowerMicIICustomRight : AConfigSettingString
    {
        public override string Description { get { return "Event of the PowerMic II custom right button."; } }
        public override string DefaultValue { get { return "SendNothingEvent"; } }
    }
}
