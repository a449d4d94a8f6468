/*
 * Declares an integer user setting, default 0, for the largest number of relevant prior studies
 * shown.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class UserMaxRelevantPriors : AConfigSettingInt
    {
        public override string Description { get { return "Largest number of relevant prior studies shown."; } }
        public override int DefaultValue { get { return 0; } }
    }
}
