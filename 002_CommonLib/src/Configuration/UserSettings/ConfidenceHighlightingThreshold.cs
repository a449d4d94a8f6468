/*
 * Decimal confidence threshold on a 0 to 1 scale; at the default of 0.5, a word recognized at 0.4
 * is highlighted and one at 0.6 is not.
 */
namespace CommonLib.Configuration.UserSettings
{
    public class ConfidenceHighlightingThreshold : AConfigSettingDecimal
    {
        public override string Description { get { return "Recognized words with a confidence below this value (0 - 1) are highlighted."; } }
        public override decimal DefaultValue { get { return 0.5m; } }
    }
}
