namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=CSV as String, Default=Blank - Comma separated list of scan document type codes that will be included Patient Portal admin Verify screen.
    /// </summary>
    public class PPAdminVerificationScanDocumentType : AConfigSettingString
    {
        /// <summary>
        /// Comma separated list of scan type codes shown on the Verify screen; empty means none are
        /// listed.
        /// </summary>
        public override string Description { get { return "Value=CSV as String, Default=Blank - Comma separated list of scan document type codes that will be included Patient Portal admin Verify screen."; } }
        public override string DefaultValue { get { return ""; } }
    }
}
