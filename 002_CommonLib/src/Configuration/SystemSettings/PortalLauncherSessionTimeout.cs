/*
 * Gives the minutes from opening the Portal Launcher until it closes by itself; -1 turns the
 * timeout off, and the default is 20.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class PortalLauncherSessionTimeout : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Minutes as Integer, Set to [-1] to disable, Default=[20] - Amount of time from opening the Portal Launcher until it automatically closes.";
            }
        }

        public override int DefaultValue
        {
            get { return 20; }
        }
    }
}
