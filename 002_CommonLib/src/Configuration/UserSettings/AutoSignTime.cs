/*
 * Integer user setting giving the minutes before a report is signed automatically; the default of
 * 0 turns this off.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class AutoSignTime : AConfigSettingInt
    {
        public override string Description { get { return "Minutes after which a report is signed automatically; 0 turns it off."; } }
        public override int DefaultValue { get { return 0; } }
    }
}
