/*
 * Defines an integer system setting giving the minutes added to a walk-in study's scheduled start
 * time, with a default of zero.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class WalkinAddMinutes : AConfigSettingInt
    {
        public override string Description { get { return "Value=Minutes as Integer, Default=Blank - Amount of time to add to the scheduled start time for a walk-in study."; } }
        public override int DefaultValue { get { return 0; } }
    }
}
