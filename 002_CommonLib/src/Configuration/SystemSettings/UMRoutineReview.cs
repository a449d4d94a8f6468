/*
 * Gives the most UM hours allowed for a routine exam; the default of 30 is three times the urgent
 * exam default.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class UMRoutineReview : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Hours as Integer, Default=[30] - Maximum number of UM hours for a routine exam.";
            }
        }

        public override int DefaultValue
        {
            get { return 30; }
        }
    }
}
