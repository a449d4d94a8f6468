/*
 * Places the tabs of the portal launcher window; its help text allows Left, Right, Top or Bottom,
 * and the string defaults to Left.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class PortalLauncherTabLocation : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=[Left] - Possible values - Left, Right, Top, Bottom. Sets the location of the tabs in the portal launcher window.";
            }
        }

        public override string DefaultValue
        {
            get { return "Left"; }
        }
    }
}
