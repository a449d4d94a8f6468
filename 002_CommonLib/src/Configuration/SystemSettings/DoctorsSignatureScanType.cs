using System;
using System.Configuration;

namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Used as the document type when a radiologist electronically signs.
    /// </summary>
    public class DoctorsSignatureScanType : AConfigSettingString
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
                // The code must be an active entry in the ScanTypes lookup table.
                return "Value=Active 'Scan Type Code' as String [from ScanTypes lookup table], Default=[DoctorsSignature] - Active Scan Type Code value that represent a doctor's signature.";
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
                // This value must match an active scan type code exactly.
                return "DoctorsSignature";
            }
        }
    }
}
