/*
 * Holds a comma separated list of the server names allowed to run the archive service; the string
 * defaults to empty.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class ScanDocumentArchiveServerNames : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=CSV as String, Default=Blank - Comma separated list of server names that are allowed to run the archive service.";
            }
        }

        public override string DefaultValue
        {
            get { return ""; }
        }
    }
}
