namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=CSV as String, Default=Blank - Comma separated list of scan document type codes to be included in the available scan documents to display in the UM Portal.
    /// </summary>
    public class UMPScanDocumentType : AConfigSettingString
    {
        /// <summary>
        /// Comma separated list of scan type codes shown in the UM Portal; empty means none are
        /// listed.
        /// </summary>
        public override string Description { get { return "Value=CSV as String, Default=Blank - Comma separated list of scan document type codes to be included in the available scan documents to display in the UM Portal."; } }
        public override string DefaultValue { get { return ""; } }
    }
}
