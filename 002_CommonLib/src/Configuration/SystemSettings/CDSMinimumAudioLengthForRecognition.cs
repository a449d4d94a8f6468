/*
 * Defines a decimal setting for the smallest audio size, in bytes, that is sent for recognition.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class CDSMinimumAudioLengthForRecognition : AConfigSettingDecimal
    {
        public override string Description
        {
            get
            {
                return "Value=Integer, Default=[20000] - Minimum byte size required for an audio stream to be sent to CDS for recognition. Anything smaller will get " +
                    "typing documents.";
            }
        }

        public override decimal DefaultValue
        {
            get
            {
                // The int constructor of decimal gives exactly 20000 with no fractional digits,
                // the same value as the literal 20000m.
                return new decimal(20000);
            }
        }       
    }
}
