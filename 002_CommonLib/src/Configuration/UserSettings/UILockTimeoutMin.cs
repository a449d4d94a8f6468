/*
 * Declares an integer setting, default 0, for idle minutes before the screen locks; its
 * description says 0 turns locking off.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class UILockTimeoutMin : AConfigSettingInt
    {
        public override string Description { get { return "Minutes of inactivity after which the screen is locked; 0 turns it off."; } }
        public override int DefaultValue { get { return 0; } }
    }
}
