/*
 * Defines an integer user setting for the border thickness of prior studies in pixels; default 1.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class PriorStudyBorderThickness : AConfigSettingInt
    {
        public override string Description { get { return "Border thickness, in pixels, of prior studies."; } }
        public override int DefaultValue { get { return 1; } }
    }
}
