/*
 * Defines a string setting that holds the query fragment for problem lookups by an older coding
 * system.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class MUMedlinePlusConnectProblemSearchICD9 : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=[mainSearchCriteria.v.cs=2.16.840.1.113883.6.103] - MedlinePlus Connect Problem ICD-9-CM search specification.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // This differs from the ICD-10 and SNOMED siblings only in the dotted identifier
                // after '='.
                return @"mainSearchCriteria.v.cs=2.16.840.1.113883.6.103";
            }
        }
    }
}
