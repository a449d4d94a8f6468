using System;
using System.Configuration;

namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// MU Clinical Summary Report. Used for the Clinical Summary Reports as per US #7023
    /// </summary>
    public class MUClinicalSummary : AConfigSettingString
    {
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description
        {
            get
            {
                // The value is the report's name, not a file path.
                return "Value=String, Default=[Clinical Summary] - Name of the MU Clinical Summary Report.";
            }
        }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        public override string DefaultValue
        {
            get
            {
                // The default must match the name of an existing Clinical Summary report.
                return "Clinical Summary";
            }
        }
    }
}
