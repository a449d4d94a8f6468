/*
 * Defines a string setting that holds the query fragment for problem lookups by one coding system.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class MUMedlinePlusConnectProblemSearchICD10 : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=[mainSearchCriteria.v.cs=2.16.840.1.113883.6.90] - MedlinePlus Connect Problem ICD-10 search specification.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // This differs from the ICD-9 and SNOMED siblings only in the dotted identifier
                // after '='.
                return @"mainSearchCriteria.v.cs=2.16.840.1.113883.6.90";
            }
        }
    }
}
