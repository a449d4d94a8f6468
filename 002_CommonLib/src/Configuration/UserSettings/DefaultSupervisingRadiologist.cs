/*
 * String user setting that names the default supervising radiologist for the user's dictations;
 * its default is empty.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class DefaultSupervisingRadiologist : AConfigSettingString
    {
        public override string Description { get { return "Default supervising radiologist for the user's dictations."; } }
        public override string DefaultValue { get { return ""; } }
    }
}
