/*
 * Defines a boolean user setting that controls loading images when a report is opened for signing;
 * default false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class LoadImagesWhenSigning : AConfigSettingBool
    {
        public override string Description { get { return "When True, the images are loaded when a report is opened for signing."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
