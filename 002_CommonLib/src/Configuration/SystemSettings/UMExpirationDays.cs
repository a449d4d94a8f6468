/*
 * Gives the number of days until an authorization expires, as an integer setting; the default is
 * 90 days.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class UMExpirationDays : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Days as Integer, Default=[90] - Number of days until an authorization expires.";
            }
        }

        public override int DefaultValue
        {
            get { return 90; }
        }
    }
}
