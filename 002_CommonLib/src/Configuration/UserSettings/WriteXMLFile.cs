/*
 * Declares a boolean user setting, off by default, for writing an XML file when an exam is opened.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class WriteXMLFile : AConfigSettingBool
    {
        public override string Description { get { return "When True, an XML file is written when an exam is opened."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
