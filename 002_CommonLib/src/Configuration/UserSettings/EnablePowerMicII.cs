/*
 * Defines a boolean user setting that turns one dictation microphone device on; default false.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class EnablePowerMicII : AConfigSettingBool
    {
        public override string Description { get { return "When True, the PowerMic II is used."; } }
        public override bool DefaultValue { get { return false; } }
    }
}
