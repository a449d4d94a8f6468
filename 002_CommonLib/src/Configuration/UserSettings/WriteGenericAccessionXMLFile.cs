/*
 * Declares a boolean user setting, off by default, for writing a generic accession XML file when
 * an exam opens.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class WriteGenericAccessionXMLFile : AConfigSettingBool
    {
        public override string Description { get { return "When True, a generic accession XML file is written when an exam is opened."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
