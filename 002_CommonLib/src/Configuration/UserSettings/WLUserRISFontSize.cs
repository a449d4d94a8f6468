/*
 * Declares an integer user setting for the font size of the worklist, 9 by default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class WLUserRISFontSize : AConfigSettingInt
    {
        public override string Description { get { return "Font size of the worklist."; } }
        public override int DefaultValue { get { return 9; } }
    }
}
