/*
 * Defines a boolean setting about whether Protocol is performed on STAT orders; Description
 * returns the help text and DefaultValue returns false.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class ProtocolBypassSTAT : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "(value = Y/N) Determines if Protocol is performed on STAT orders.";
            }
        }

        public override bool DefaultValue
        {
            get { return false; }
        }
    }
}
