/*
 * Holds the regular expression used to validate phone numbers on the portal.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class PortalPhoneNumberRegex : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=[^\\+?\\(?([0-9]{3})\\)?[-. ]?([0-9]{3})[-. ]?([0-9]{4})[0-9]*[ 0-9]*$] - Used to configure the regex for validating phone numbers on the portal.";
            }
        }

        public override string DefaultValue
        {
            // The verbatim string keeps each backslash single. It needs three, three and four
            // digits, so both (555) 123-4567 and +555.123.4567 match.
            get { return @"^\+?\(?([0-9]{3})\)?[-. ]?([0-9]{3})[-. ]?([0-9]{4})[0-9]*[ 0-9]*$"; }
        }
    }
}
