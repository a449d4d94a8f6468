/*
 * Defines a string setting for the address of a custom migration tool for PACS images; both
 * getters return constants.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class PortalImageMigrationToolUrl : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=URL as String, Default=Blank - URL to custom migration tool for PACS Images.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is empty, so there is no tool address until a value is stored.
                return string.Empty;
            }
        }
    }
}
