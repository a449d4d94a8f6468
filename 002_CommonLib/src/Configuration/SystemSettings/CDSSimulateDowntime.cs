/*
 * Defines a boolean setting that turns simulated recognition-server downtime on, with constant
 * help text and default.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class CDSSimulateDowntime : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - When True, the system will simulate a downtime situation with the CDS server.";
            }
        }

        public override bool DefaultValue
        {
            get
            {
                // The default is false, so simulation is off until the setting is stored as true.
                return false;
            }
        }
    }
}
