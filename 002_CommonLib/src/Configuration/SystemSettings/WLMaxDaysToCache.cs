/*
 * Gives how many days of a dated worklist stay cached on the client; the integer default of 7 is
 * one week.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class WLMaxDaysToCache : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Number of days as Integer, Default=[7] - How many days on a dated worklist will stay cached on the client.";
            }
        }

        public override int DefaultValue
        {
            get { return 7; }
        }
    }
}
