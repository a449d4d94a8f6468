/*
 * Switches on the UM workflow when true; the boolean defaults to false, leaving the workflow off.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class UMEnabled : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - When True, UM workflow is enabled.";
            }
        }

        public override bool DefaultValue
        {
            get { return false; }
        }
    }
}
