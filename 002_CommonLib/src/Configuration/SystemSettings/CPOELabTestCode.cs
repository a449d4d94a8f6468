/*
 * Defines a string setting for the lab test code used when a lab test is created from a signed
 * pathology-flagged procedure.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class CPOELabTestCode : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=[Pathology] - Lab test code to be used when a lab test is created when an CPOE_Pathology_flag procedure is signed.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is the word "Pathology", and it is matched as written, including its
                // capitalisation.
                return "Pathology";
            }
        }
    }
}
