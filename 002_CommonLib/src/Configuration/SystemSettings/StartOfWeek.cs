/*
 * Gives the first day of the work week as an integer, 0 for Sunday through 6 for Saturday; the
 * default 1 is Monday.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class StartOfWeek : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=String [0=Sunday|1=Monday|…|6=Saturday], Default=[1] - Numeric value of the first day of the work week: 0=Sunday...6=Saturday.";
            }
        }

        public override int DefaultValue
        {
            get { return 1; }
        }
    }
}
