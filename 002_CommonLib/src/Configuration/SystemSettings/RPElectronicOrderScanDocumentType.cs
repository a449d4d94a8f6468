/*
 * Holds a scan type code from the ScanType lookup table, the Patient Portal default document type
 * for electronic orders; it defaults to empty, and changes need the system cache cleared.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class RPElectronicOrderScanDocumentType : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value='Scan Type Code' as String [from ScanType lookup table], Default=Blank - Patient Portal default scan document type for a Electronic/HL7 order. Caution: Requires clearing system cache. Updated in v2018.5.5 #27532";
            }
        }

        public override string DefaultValue
        {
            get { return ""; }
        }
    }
}
