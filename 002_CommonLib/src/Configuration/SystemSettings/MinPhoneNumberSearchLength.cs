/*
 * An integer setting for the least number of search characters needed before a patient search may
 * run on a phone number alone; the default is 10.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class MinPhoneNumberSearchLength : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Integer, Default=[10] - Minimum search text length needed to perform a patient search on just a phone number.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                return 10;
            }
        }
    }
}
