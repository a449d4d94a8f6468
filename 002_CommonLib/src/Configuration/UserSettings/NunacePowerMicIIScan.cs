/*
 * Defines a string user setting holding the event name for the microphone's scan button.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class NunacePowerMicIIScan : AConfigSettingString
    {
        public override string Description { get { return "Event of the PowerMic II scan button."; } }
        public override string DefaultValue { get { return "SendNothingEvent"; } }
    }
}
