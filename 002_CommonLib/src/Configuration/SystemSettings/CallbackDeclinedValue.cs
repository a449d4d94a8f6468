/*
 * Holds a contact method type code from the ContactMethod lookup table as a string setting;
 * DefaultValue returns string.Empty, so no code is preset.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class CallbackDeclinedValue : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value='Contact Method Type Code' as String [from ContactMethod lookup table], Default=Blank - Code to identify the 'Declined Callback Letter'.";
            }
        }

        public override string DefaultValue
        {
            get { return string.Empty; }
        }
    }
}
