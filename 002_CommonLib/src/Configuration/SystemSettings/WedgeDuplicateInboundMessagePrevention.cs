/*
 * A boolean setting, false by default, that per its description stops two inbound messages that
 * share a unique ID from being processed twice.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class WedgeDuplicateInboundMessagePrevention : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - When True, we will prevent two messages with the same unique ID from processing the message twice.";
            }
        }

        public override bool DefaultValue
        {
            get
            {
                return false;
            }
        }
    }
}
