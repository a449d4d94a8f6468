/*
 * Applies the PortalLauncherSessionTimeout setting while the Portal Launcher is open in the
 * reporting screen, when true; the boolean defaults to true.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class PortalLauncherEnforceTimeoutInReportingScreen : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[True] - When True, the PortalLauncherSessionTimeout is enforced when the Portal Launcher is open in the reporting screen.";
            }
        }

        public override bool DefaultValue
        {
            get { return true; }
        }
    }
}
