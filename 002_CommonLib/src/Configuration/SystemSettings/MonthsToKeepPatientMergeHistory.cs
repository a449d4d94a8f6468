/*
 * An integer setting for the most months that patient merge history rows may be kept; the default
 * of 12 keeps one year.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class MonthsToKeepPatientMergeHistory : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Months as Integer, Default=[12] - Maximum number of months to allow rows to exist for patient merge history.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                return 12;
            }
        }
    }
}
