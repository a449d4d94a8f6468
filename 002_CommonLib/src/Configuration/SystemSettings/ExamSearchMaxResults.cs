/*
 * Defines an integer setting that limits how many rows an exam search returns, with constant help
 * text and default.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class ExamSearchMaxResults : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Integer, Default=[100] - Maximum number of rows to return for an exam search.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                // The default cap is 100 rows per search.
                return 100;
            }
        }
    }
}
