/*
 * Boolean user setting, false by default, that decides whether the scroll wheel zooms the document
 * viewer.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class DocumentViewerScrollWheelZoom : AConfigSettingBool
    {
        public override string Description { get { return "When True, the scroll wheel zooms the document viewer."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
