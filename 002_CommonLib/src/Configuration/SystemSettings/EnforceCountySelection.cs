/*
 * Requires a County to be selected before Sign when true; it defaults to false, and its help text
 * warns that changing it needs all RIS core services restarted.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class EnforceCountySelection : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - When True, users must select a County prior to Sign. Caution: Restart of all RIS core services required.";
            }
        }

        public override bool DefaultValue
        {
            get { return false; }
        }
    }
}
