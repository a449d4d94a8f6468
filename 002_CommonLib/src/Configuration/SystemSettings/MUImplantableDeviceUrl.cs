/*
 * Defines a string setting for the base address of the implantable device lookup service.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class MUImplantableDeviceUrl : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=URL as String, Default=[https://accessgudid.nlm.nih.gov/api/v1/] - GUDID Base URL.";
            }
        }

        public override string DefaultValue
        {
            get
            {
                // This verbatim literal contains no backslashes, so the @ changes nothing. The
                // trailing '/' lets relative paths be added after the base.
                return @"https://accessgudid.nlm.nih.gov/api/v1/";
            }
        }
    }
}
