/*
 * Defines an integer setting, in minutes, that caps processing time for STAT jobs before they fall
 * back to full typing.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class CDSStatTimeoutInMinutes : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Minutes as Integer, Default=[60] - Maximum time for STAT jobs to be processed. If this time expires the job will go the editor for full typing.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                // 60 minutes is half of the 120-minute default in CDSTimeoutInMinutes for non-STAT
                // jobs.
                return 60;
            }
        }
    }
}
