/*
 * Gives how many days after the last letter date a letter counts as an ignored reminder on the
 * mammo letter queue; the integer defaults to 60.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class IgnoredRemindersStartDays : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Days as Integer, Default=[60] - Number of days since the last letter date for the letter to be considered an ignored reminder on the mammo letter queue. Default is 60 days from last letter.";
            }
        }

        public override int DefaultValue
        {
            get { return 60; }
        }
    }
}
