/*
 * Declares a boolean user setting, off by default, tied by its description to starting the TCP
 * listener.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class TCPListener : AConfigSettingBool
    {
        public override string Description { get { return "When True, the TCP listener integration is started."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
