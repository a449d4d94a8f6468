/*
 * Defines a boolean setting with expression-bodied overrides;
 * RegistrationBarcodeIDVerificationMethodCode's description names it as its condition.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class PromptForIdVerificationMethod : AConfigSettingBool
    {
        public override string Description => "(value = True/False) When enabled, will cause the ID verified check boxes to also prompt for the verification method.";

        public override bool DefaultValue => false;
    }
}
