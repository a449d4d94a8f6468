/*
 * Gives the extended timeout in seconds; the default of 180 is three times the 60 second standard
 * timeout default.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class PowerScribeExtendedTimeout : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Seconds as Integer, Default=[180] - Number of seconds to allow for the extended PowerScribe time out.";
            }
        }

        public override int DefaultValue
        {
            get { return 180; }
        }
    }
}
