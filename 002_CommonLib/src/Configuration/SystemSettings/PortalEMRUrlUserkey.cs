/*
 * Gives the integer user key under which the referring portal logs in someone opening PACS images
 * from an encrypted generated URL; it defaults to 0.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class PortalEMRUrlUserkey : AConfigSettingInt
    {

        public override string Description
        {
            get
            {
                return "Value=Integer, Default=[0] - Used by Referring portal for when a user tries to access PACS images from a encrypted millianger generated URL, we will log the user in under this account. v3.2021.12.06 #30552";
            }
        }

        public override int DefaultValue
        {
            get { return 0 ; }
        }
    }
}
