/*
 * Holds the placeholder text shown in portal phone number input fields; the default is the mask
 * (000) 000-0000.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class PortalPhoneNumberPlaceholder : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=[(000) 000-0000] - Default place holder text to be displayed on phone number input fields int the portal.";
            }
        }

        public override string DefaultValue
        {
            get { return "(000) 000-0000"; }
        }
    }
}
