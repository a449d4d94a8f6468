/*
 * Defines a string user setting for the preferred MRI magnet type; empty by default.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class MRIMagnetTypepreference : AConfigSettingString
    {
        public override string Description { get { return "Preferred MRI magnet type."; } }
        public override string DefaultValue { get { return ""; } }
    }
}
