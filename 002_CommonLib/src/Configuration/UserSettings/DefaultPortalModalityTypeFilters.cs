/*
 * String user setting that holds the portal's default modality type filters; its default is an
 * empty string.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class DefaultPortalModalityTypeFilters : AConfigSettingString
    {
        public override string Description { get { return "Default modality type filters of the portal."; } }
        public override string DefaultValue { get { return ""; } }
    }
}
