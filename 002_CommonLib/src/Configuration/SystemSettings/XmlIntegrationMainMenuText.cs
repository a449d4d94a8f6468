/*
 * A string setting holding the text shown on the XML Integration main menu item; it defaults to
 * Integrate.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class XmlIntegrationMainMenuText : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=[Integrate] - Text that will appear on the XML Integration main menu item in RIS.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                return "Integrate";
            }
        }
    }
}
