/*
 * Caps how many threads the scan document archive process may use within one process, as an
 * integer setting; the default cap is 6.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class ScanDocumentArchiveMaxThreads : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Integer, Default=[6] - Maximum number of threads the scan document archive process can use within one process.";
            }
        }

        public override int DefaultValue
        {
            get { return 6; }
        }
    }
}
