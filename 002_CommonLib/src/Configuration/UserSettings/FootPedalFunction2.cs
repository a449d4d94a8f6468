/*
 * Defines a string user setting holding the event name for foot pedal 2.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class FootPedalFunction2 : AConfigSettingString
    {
        public override string Description { get { return "Event of foot pedal 2."; } }
        public override string DefaultValue { get { return "spmcPLAY_START"; } }
    }
}
