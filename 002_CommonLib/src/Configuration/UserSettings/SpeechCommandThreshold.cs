/*
 * Declares a decimal user setting, 0.5 by default, for the confidence a spoken command needs,
 * described as 0 to 1.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class SpeechCommandThreshold : AConfigSettingDecimal
    {
        public override string Description { get { return "Confidence (0 - 1) a spoken command needs to be carried out."; } }
        public override decimal DefaultValue { get { return 0.5m; } }
    }
}
