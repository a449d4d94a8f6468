/*
 * Defines a string setting for the directory where output files are written.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class RISOutputFilePath : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=[%LocalApplicationData%\\jalreVel] - Path to directory where RIS will write output files.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is a verbatim literal, so the %LocalApplicationData% token is
                // returned as raw text, not expanded.
                return @"%LocalApplicationData%\jalreVel";
            }
        }
    }
}
