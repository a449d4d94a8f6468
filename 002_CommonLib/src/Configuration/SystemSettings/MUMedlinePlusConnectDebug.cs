/*
 * Defines a text-flag setting that adds a message-review prompt for the lookup service.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class MUMedlinePlusConnectDebug : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - When True, a prompt is added to UI for reviewing MedlinePlusConnect XML messages.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // "N" is a text flag rather than a bool, because the class derives from
                // AConfigSettingString.
                return "N";
            }
        }
    }
}
