/*
 * Defines a string user setting holding the event name for foot pedal 1.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class FootPedalFunction1 : AConfigSettingString
    {
        public override string Description { get { return "Event of foot pedal 1."; } }
        public override string DefaultValue { get { return "spmcREWIND_TOGGLE"; } }
    }
}
