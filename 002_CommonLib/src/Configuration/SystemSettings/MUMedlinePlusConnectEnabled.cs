/*
 * Defines a text-flag setting that enables the lookup-service feature.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class MUMedlinePlusConnectEnabled : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - When True, the MedlinePlus Connect MU feature is enabled.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is "N" as text rather than a bool, in the same way as
                // MUMedlinePlusConnectDebug.
                return "N";
            }
        }
    }
}
