/*
 * Switches the Protocol workflow on or off as a boolean setting; DefaultValue returns false, so
 * the workflow starts off.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class ProtocolEnabled : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "(value = Y/N) Determines if Protocol workflow is enabled.";
            }
        }

        public override bool DefaultValue
        {
            get { return false; }
        }
    }
}
