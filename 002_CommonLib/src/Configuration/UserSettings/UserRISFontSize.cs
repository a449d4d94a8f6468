/*
 * Declares an integer user setting for the font size of the RIS screens, 9 by default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class UserRISFontSize : AConfigSettingInt
    {
        public override string Description { get { return "Font size of the RIS screens."; } }
        public override int DefaultValue { get { return 9; } }
    }
}
