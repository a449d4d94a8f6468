/*
 * String user setting holding the preferences used when settings are cloned from another user; it
 * defaults to empty.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class CloneSettingPreferences : AConfigSettingString
    {
        public override string Description { get { return "Preferences used when settings are cloned from another user."; } }
        public override string DefaultValue { get { return ""; } }
    }
}
