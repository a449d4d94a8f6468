/*
 * Defines a string user setting naming the colour of QA text; default "Purple".
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ReportEditorQATextColor : AConfigSettingString
    {
        public override string Description { get { return "Colour of QA text."; } }
        public override string DefaultValue { get { return "Purple"; } }
    }
}
