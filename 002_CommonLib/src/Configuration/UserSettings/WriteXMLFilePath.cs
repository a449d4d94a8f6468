/*
 * Declares a string user setting for the folder the XML file is written to, empty by default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class WriteXMLFilePath : AConfigSettingString
    {
        public override string Description { get { return "Folder the XML file is written to."; } }
        public override string DefaultValue { get { return ""; } }
    }
}
