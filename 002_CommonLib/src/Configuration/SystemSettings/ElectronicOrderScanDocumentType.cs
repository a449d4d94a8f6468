namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value=Active 'scan type code' as String [from ScanType lookup table] Default=[Script] - Default scan document type for a Electronic/HL7 order.
    /// </summary>
    public class ElectronicOrderScanDocumentType : AConfigSettingString
    {
        /// <summary>
        /// Class value must be an active code from the ScanType lookup table.
        /// </summary>
        public override string Description { get { return "Value=Active 'scan type code' as String [from ScanType lookup table] Default=[Script] - Default scan document type for a Electronic/HL7 order."; } }
        /// <summary>
        /// Default assumes a scan type with code Script exists in that table.
        /// </summary>
        public override string DefaultValue { get { return "Script"; } }
    }
}
