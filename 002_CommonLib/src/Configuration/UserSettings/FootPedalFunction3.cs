/*
 * Defines a string user setting holding the event name for foot pedal 3.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class FootPedalFunction3 : AConfigSettingString
    {
        public override string Description { get { return "Event of foot pedal 3."; } }
        public override string DefaultValue { get { return "spmcRECORD_TOGGLE"; } }
    }
}
