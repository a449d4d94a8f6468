/*
 * Defines a string user setting naming the font colour of radiologist-entered text; default
 * "Blue".
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ReportEditorRadiologistFontColor : AConfigSettingString
    {
        public override string Description { get { return "Font colour of text entered by the radiologist."; } }
        public override string DefaultValue { get { return "Blue"; } }
    }
}
