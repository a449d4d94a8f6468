/*
 * Defines a string user setting holding the event name for the handheld microphone's enter/select
 * button.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class NunacePowerMicIIEnterSelect : AConfigSettingString
    {
        public override string Description { get { return "Event of the PowerMic II enter/select button."; } }
        public override string DefaultValue { get { return "SendNothingEvent"; } }
    }
}
