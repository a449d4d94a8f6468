/*
 * Holds the slash-separated path where the verbal order template is stored; the default differs
 * from the amended template path only in its last segment.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class VerbalOrderTemplateName : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=[production/verbal order/VerbalOrderTemplate] - Location where the verbal order template is stored.";
            }
        }

        public override string DefaultValue
        {
            get { return "production/verbal order/VerbalOrderTemplate"; }
        }
    }
}
