/*
 * Distributes the Opinion Letter automatically once a Gold Card provider's study is auto-approved,
 * when true; the boolean defaults to false.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class UMGoldCardAutoDistributeOpinionLetter : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - When True, the Opinion Letter is automatically distributed when a Gold Card provider's study is auto-approved.";
            }
        }

        public override bool DefaultValue
        {
            get { return false; }
        }
    }
}
