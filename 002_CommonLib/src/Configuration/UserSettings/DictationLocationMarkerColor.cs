/*
 * String user setting that holds the colour of the marker showing the dictation location, which is
 * "Red" by default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class DictationLocationMarkerColor : AConfigSettingString
    {
        public override string Description { get { return "Colour of the marker that shows the dictation location."; } }
        public override string DefaultValue { get { return "Red"; } }
    }
}
