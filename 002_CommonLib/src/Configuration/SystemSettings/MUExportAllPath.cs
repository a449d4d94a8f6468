/*
 * Defines a string setting for the folder where the export-all-patients feature writes its output.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class MUExportAllPath : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=Blank - Path where the MU feature to export all patient CCDA will be stored.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is empty, so no export location exists until one is stored.
                return string.Empty;
            }
        }
    }
}
