/*
 * String user setting that names the mode in which dictated audio is submitted; its default is an
 * empty string.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class AudioSubmissionMode : AConfigSettingString
    {
        public override string Description { get { return "The mode in which dictated audio is submitted."; } }
        public override string DefaultValue { get { return ""; } }
    }
}
