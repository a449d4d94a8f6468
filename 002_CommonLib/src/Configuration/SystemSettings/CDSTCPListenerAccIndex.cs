/*
 * Defines an integer setting that gives the field position of the accession number in
 * '|'-delimited incoming requests.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class CDSTCPListenerAccIndex : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Integer, Default=[1] - Index of the accession number within the '|' delimited incoming requests sent from PACS.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                // The default is position 1. Any change must match the field layout that the
                // sending system actually uses.
                return 1;
            }
        }
    }
}
