/*
 * Defines a string setting for the full address of the channel that handles PIX and PDQ patient
 * queries.
 */
using System.ComponentModel;

namespace CommonLib.Configuration.SystemSettings
{
    public class PIXPDQCurrentServer : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=URL as String, Default=Blank - Full URL for the Mirth channel handling the PIX and PDQ queries.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // The default is empty, so a full address must be stored before any query has a
                // destination.
                return string.Empty;
            }
        }
    }
}
