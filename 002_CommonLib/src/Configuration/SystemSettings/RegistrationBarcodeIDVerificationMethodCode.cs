/*
 * Defines a string setting, with expression-bodied overrides, for the verification method code
 * used when registration opens from an ID barcode.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class RegistrationBarcodeIDVerificationMethodCode : AConfigSettingString
    {
        public override string Description => "(value = string) If PromptForIdVerificationMethod is True, ID Verification Method Code used when opening the Registration screen via a ID’s Barcode.";

        public override string DefaultValue => string.Empty;
    }
}
