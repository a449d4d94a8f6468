/*
 * Gives the standard timeout in seconds, defaulting to 60, which is a third of the extended
 * timeout default.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class PowerScribeStandardTimeout : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Seconds as Integer, Default=[60] - Number of seconds to allow for the standard PowerScribe time out.";
            }
        }

        public override int DefaultValue
        {
            get { return 60; }
        }
    }
}
