/*
 * Defines a boolean setting that controls whether the keep-private option is shown for self-pay
 * cases.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class ShowKeepSelfPayPrivate : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - When True, RIS will present the 'Do not share with insurance provider' option in the case of self-pay.";
            }
        }

        public override bool DefaultValue
        {
            get
            {
                // The default is false, so the option stays hidden until the stored value is true.
                return false;
            }
        }
    }
}
