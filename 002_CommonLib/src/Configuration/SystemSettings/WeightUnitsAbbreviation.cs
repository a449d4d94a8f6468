/*
 * Holds the abbreviation of the system's weight measurement unit, such as kg or lbs, as a string
 * setting; the default is lbs.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class WeightUnitsAbbreviation : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=[lbs] - Abbreviation of the system's weight measurement unit (i.e. kg or lbs) Default is lbs.";
            }
        }

        public override string DefaultValue
        {
            get { return "lbs"; }
        }
    }
}
