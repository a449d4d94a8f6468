namespace CommonLib.Configuration.SystemSettings
{
    /// <summary>
    /// Value='Scan Type Code' as String [from ScanType lookup table], Default=Blank - Provider Portal default scan document type for a Electronic/HL7 order. Caution: Requires clearing system cache. Updated in v2018.5.5 #27532
    /// </summary>
    public class PPElectronicOrderScanDocumentType : AConfigSettingString
    {
        /// <summary>
        /// Empty default means no scan type is set for portal electronic orders; a new value takes
        /// effect only after the system cache is cleared.
        /// </summary>
        public override string Description { get { return "Value='Scan Type Code' as String [from ScanType lookup table], Default=Blank - Provider Portal default scan document type for a Electronic/HL7 order. Caution: Requires clearing system cache. Updated in v2018.5.5 #27532"; } }
        public override string DefaultValue { get { return ""; } }
    }
}
