/*
 * Defines a string setting that holds the query fragment used for drug lookups.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class MUMedlinePlusConnectDrugSearch : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=[mainSearchCriteria.v.cs=2.16.840.1.113883.6.88] - MedlinePlus Connect Drug RXCUI search specification.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is a key=value fragment, and the dotted identifier after '=' is
                // passed through unchanged.
                return @"mainSearchCriteria.v.cs=2.16.840.1.113883.6.88";
            }
        }
    }
}
