/*
 * A boolean setting, false by default, that per its description shows the payment portal receipt
 * inside the add-payment workflow instead of leaving it out.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class DisplayImaginePaymentPortalReceiptInWorkflow : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - When True, the Imagine Payment Portal Receipt will display in the 'Add Imagine Payment' workflow.";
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
