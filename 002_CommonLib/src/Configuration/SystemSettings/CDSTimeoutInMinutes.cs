/*
 * Defines an integer setting, in minutes, that caps processing time for non-STAT jobs before full
 * typing takes over.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class CDSTimeoutInMinutes : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Minutes as Integer, Default=[120] - Maximum time for (non-STAT) jobs to be processed. If this time expires the job will go the editor for " +
                    "full typing.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                // 120 minutes is two hours, twice the 60-minute default of
                // CDSStatTimeoutInMinutes.
                return 120;
            }
        }
    }
}
