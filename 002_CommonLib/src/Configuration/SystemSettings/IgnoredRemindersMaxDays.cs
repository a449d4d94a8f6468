/*
 * Gives the most days an ignored reminder may sit on the mammo letter queue, counted from the last
 * letter; the integer defaults to 7.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class IgnoredRemindersMaxDays : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Days as Integer, Default=[7] - Maximum days for the ignored reminders to sit on the mammo letter queue. Default is 7 days from last letter.";
            }
        }

        public override int DefaultValue
        {
            get { return 7; }
        }
    }
}
