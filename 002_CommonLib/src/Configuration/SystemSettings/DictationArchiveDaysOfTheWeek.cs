/*
 * Holds a comma separated list of weekday numbers, 0 for Sunday through 6 for Saturday, on which
 * the dictation archive process wakes to look for work.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class DictationArchiveDaysOfTheWeek : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=CSV as String [0=Sunday|1=Monday|…|6=Saturday], Default=[0,1,2,3,4,5,6] - Comma separated list of days that the dictation archive process " +
                       "will wake up to see if there is work. For example, a value of 0,1,2,4,5,6 means that the process will run every day of the week except Wednesday.";
            }
        }

        /// <summary>
        /// All seven day numbers are listed, so by default no weekday is skipped; removing 3 would
        /// skip Wednesday.
        /// </summary>
        public override string DefaultValue
        {
            get
            {
                return "0,1,2,3,4,5,6";
            }
        }
    }
}
