/*
 * Holds the slash-separated path where the amended verbal order template is stored; its default
 * sits in the same folder as the plain template's default.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class VerbalOrderAmendedTemplateName : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=[production/verbal order/VerbalOrderAmendedTemplate] - Location where the amended verbal order template is stored.";
            }
        }

        public override string DefaultValue
        {
            get { return "production/verbal order/VerbalOrderAmendedTemplate"; }
        }
    }
}
