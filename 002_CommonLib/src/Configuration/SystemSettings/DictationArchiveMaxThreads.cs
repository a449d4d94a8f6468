/*
 * Caps how many threads the dictation archive process may use within one process, as an integer
 * setting; the default cap is 6.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class DictationArchiveMaxThreads : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Integer, Default=[6] - Maximum number of threads the dictation archive process can use within one process.";
            }
        }

        public override int DefaultValue
        {
            get { return 6; }
        }
    }
}
