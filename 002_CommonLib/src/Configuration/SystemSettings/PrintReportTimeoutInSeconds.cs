/*
 * Defines an integer setting, in seconds, that bounds report generation during printing before the
 * print is cancelled.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class PrintReportTimeoutInSeconds : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Integer, Default=[15] - Time limit in seconds given to print reports via WL, context menu, Report/Print if generating the report takes longer than this time-out then we will cancel the printing operation.";
            }
        }

        /// <summary>
        /// The default of 15 seconds equals 15,000 milliseconds if it is handed to a
        /// millisecond-based timer.
        /// </summary>
        public override int DefaultValue => 15;
    }
}
