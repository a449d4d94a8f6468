/*
 * An integer setting for how often, in minutes, the server-side cache that maps person_keys to
 * descriptions is refreshed. The default of 1440 minutes is 24 hours, and the description sets 5
 * minutes as the floor.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class PersonNameInWLCacheTimeToLiveMinutes : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "(value = string) How often the server side cache for person_keys to descriptions will get updated in minutes. Cannot be less than 5 minutes, if configured to less than 5 minutes it will refresh every 5 minutes.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                return 1440;
            }
        }
    }
}
