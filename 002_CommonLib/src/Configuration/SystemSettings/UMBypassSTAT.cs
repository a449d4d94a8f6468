/*
 * Defines a boolean setting tied to UM on STAT orders; Description returns its help text and
 * DefaultValue returns false.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class UMBypassSTAT : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - When True, UM is performed on STAT orders.";
            }
        }

        public override bool DefaultValue
        {
            get { return false; }
        }
    }
}
