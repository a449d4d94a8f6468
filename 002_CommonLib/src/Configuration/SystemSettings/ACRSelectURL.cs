/*
 * Supplies a string setting whose help text asks for a site URL; the default is empty, so no
 * address is preset.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class ACRSelectURL : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=URL as String, Default=Blank - URL for ACR Select site.";
            }
        }

        public override string DefaultValue
        {
            get { return ""; }
        }
    }
}
