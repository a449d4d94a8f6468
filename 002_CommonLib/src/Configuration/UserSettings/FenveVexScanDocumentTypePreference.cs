/*
 * Defines a string user setting for the preferred scanned document type, with an empty default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class FenveVexScanDocumentTypePreference : AConfigSettingString
    {
        public override string Description { get { return "Preferred document type for scanned documents."; } }
        public override string DefaultValue { get { return ""; } }
    }
}
