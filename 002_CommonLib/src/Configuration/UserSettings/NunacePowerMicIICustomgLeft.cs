/*
 * Defines a string user setting holding the event name for the handheld microphone's custom left
 * button.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class NunacePowerMicIICustomgLeft : AConfigSettingString
    {
        public override string Description { get { return "Event of the PowerMic II custom left button."; } }
        public override string DefaultValue { get { return "SendNothingEvent"; } }
    }
}
