/*
 * Declares a boolean setting for syncing billing and contrast codes in the Tech window;
 * DefaultValue returns true, so syncing starts switched on.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class EnableContrastBillingRelation : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[] - When True, billing and contrast code syncing is enabled in the Tech window.";
            }
        }

        public override bool DefaultValue
        {
            get { return true; }
        }
    }
}
