/*
 * An integer setting that caps, in seconds, how long an appointment search may look for timeslots;
 * the default of 60 allows one minute per search.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class AppointmentSearchTimeout : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Seconds as Integer, Default=[60] - Maximum number of seconds to search for timeslots during an appointment search. Added in v3.2022.1.17.4.2 #32186";
            }
        }

        public override int DefaultValue
        {
            get
            {
                return 60;
            }
        }
    }
}
