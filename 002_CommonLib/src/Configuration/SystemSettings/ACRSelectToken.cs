/*
 * Defines a string setting by overriding two base members: Description returns fixed help text,
 * and DefaultValue returns an empty string.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class ACRSelectToken : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=Blank - Token for ACR Select to identify which site is contacting them.";
            }
        }

        public override string DefaultValue
        {
            get { return ""; }
        }
    }
}
