/*
 * Integer user setting giving the border thickness of the current study in pixels, which is 1 by
 * default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class CurrentStudyBorderThickness : AConfigSettingInt
    {
        public override string Description { get { return "Border thickness, in pixels, of the current study."; } }
        public override int DefaultValue { get { return 1; } }
    }
}
