/*
 * An integer setting for how many seconds a PIX/PDQ query may run before the request is treated as
 * an error; the default is 10.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class PIXPDQQueryTimeout : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Seconds as Integer, Default=[10] - Number of seconds of timeout before we consider the request in error.";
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
