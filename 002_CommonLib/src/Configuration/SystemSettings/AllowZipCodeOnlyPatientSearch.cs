/*
 * A boolean configuration setting that is off by default and, per its description, decides whether
 * a patient search may run on a zip code alone.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class AllowZipCodeOnlyPatientSearch : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - When True, Zip-Code-Only patient search is allowed.";
            }
        }

        public override bool DefaultValue
        {
            get
            {
                return false;
            }
        }
    }
}
