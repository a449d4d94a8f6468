/*
 * An integer setting for how many past days of overpayments reduce the previous balance asked of a
 * patient; the default of 1 counts only the last day.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class DaysAnOverPaymentAppliesToBalance : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Integer, Default=[1] - Reduces the amount RIS will request from the patient's previous balance by the amount overpaid in the past x days.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                return 1;
            }
        }
    }
}
