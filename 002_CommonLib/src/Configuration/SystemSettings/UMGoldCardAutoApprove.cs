/*
 * Has UM automatically approve gold carded providers when true; the boolean defaults to true, so
 * auto-approval starts on.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class UMGoldCardAutoApprove : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[True] - When True, gold carded providers are automatically approved by UM.";
            }
        }

        public override bool DefaultValue
        {
            get { return true; }
        }
    }
}
