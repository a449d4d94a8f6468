/*
 * Declares an integer setting counting days past an appointment's scheduled start. Description
 * returns the help text and DefaultValue returns the fallback day count.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class AppointmentSummaryMessageExpirationDays : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Days as Integer, Default =[3] - The number of days past the scheduled start date the appointment summary will be accessible for viewing on the portal.Updated in v2018.5.5 #24233";
            }
        }

        public override int DefaultValue
        {
            get { return 5; }
        }
    }
}
