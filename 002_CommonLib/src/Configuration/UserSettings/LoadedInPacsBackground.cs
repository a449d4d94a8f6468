/*
 * Defines a string user setting naming the background colour of a study loaded in PACS.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class LoadedInPacsBackground : AConfigSettingString
    {
        public override string Description { get { return "Background colour of a study loaded in PACS."; } }
        public override string DefaultValue { get { return "LightGreen"; } }
    }
}
