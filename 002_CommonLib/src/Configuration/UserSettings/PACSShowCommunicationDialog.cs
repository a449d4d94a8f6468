/*
 * Defines a boolean user setting that controls showing the PACS communication dialog; default
 * false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class PACSShowCommunicationDialog : AConfigSettingBool
    {
        public override string Description { get { return "When True, the PACS communication dialog is shown."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
