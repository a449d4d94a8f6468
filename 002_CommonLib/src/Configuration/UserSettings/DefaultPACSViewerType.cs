/*
 * String user setting for the default PACS viewer type, with an empty string as its default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class DefaultPACSViewerType : AConfigSettingString
    {
        public override string Description { get { return "Default PACS viewer type."; } }
        public override string DefaultValue { get { return ""; } }
    }
}
