/*
 * Defines a string user setting naming the background colour of the selected study; default
 * "LightBlue".
 */
namespace CommonLib.Configuration.UserSettings
{
    public class SelectedStudyBackground : AConfigSettingString
    {
        public override string Description { get { return "Background colour of the selected study."; } }
        public override string DefaultValue { get { return "LightBlue"; } }
    }
}
