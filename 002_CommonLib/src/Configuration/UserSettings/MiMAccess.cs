/*
 * A per-user boolean setting, true by default, that shows the MIM icon in the referring portal
 * when the study applies and a MIM URL is configured.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class MiMAccess : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "If the study is applciable and the MIMs URL is configured, this will allow the user to see the MIM icon form the referring portal.";
            }
        }

        public override bool DefaultValue
        {
            get
            {
                return true;
            }
        }
    }
}
