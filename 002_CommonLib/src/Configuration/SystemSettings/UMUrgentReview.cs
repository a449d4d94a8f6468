/*
 * Gives the most UM hours allowed for an urgent exam, defaulting to 10, compared with 30 for
 * routine exams.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class UMUrgentReview : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Hours as Integer, Default=[10] - Maximum number of UM hours for an urgent exam.";
            }
        }

        public override int DefaultValue
        {
            get { return 10; }
        }
    }
}
