/*
 * Holds a comma separated list of weekday numbers, 0 for Sunday to 6 for Saturday, on which the
 * scan archive process wakes; the default lists all seven, and dropping 3 skips Wednesday.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class ScanDocumentArchiveDaysOfTheWeek : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=CSV as String [0=Sunday|1=Monday|…|6=Saturday], Default=[0,1,2,3,4,5,6] - Comma separated list of days that the scan archive process " +
                       "will wake up to see if there is work. For example, a value of 0,1,2,4,5,6 means that the process will run every day of the week except Wednesday.";
            }
        }

        public override string DefaultValue
        {
            get { return "0,1,2,3,4,5,6"; }
        }
    }
}
