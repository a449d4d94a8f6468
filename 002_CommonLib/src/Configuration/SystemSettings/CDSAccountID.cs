/*
 * Defines a string setting for a logon account identifier, with constant help text and a constant
 * default returned by its two getters.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class CDSAccountID : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=[cysania] - MModal system logon account ID.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                return "cysania";
            }
        }
    }
}
