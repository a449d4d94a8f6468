/*
 * Declares a string user setting for the folder the generic accession XML file goes to, empty by
 * default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class WriteGenericAccessionXMLFilePath : AConfigSettingString
    {
        public override string Description { get { return "Folder the generic accession XML file is written to."; } }
        public override string DefaultValue { get { return ""; } }
    }
}
