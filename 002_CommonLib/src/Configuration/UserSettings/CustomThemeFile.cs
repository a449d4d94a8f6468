/*
 * String user setting naming a .tssp theme file to load instead of the standard theme; empty by
 * default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class CustomThemeFile : AConfigSettingString
    {
        public override string Description { get { return "Theme file (.tssp) to load instead of the standard theme."; } }
        public override string DefaultValue { get { return ""; } }
    }
}
