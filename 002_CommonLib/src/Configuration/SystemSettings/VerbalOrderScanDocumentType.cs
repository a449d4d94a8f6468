/*
 * Names the default scan document type for a verbal order; per its help text, if that type does
 * not exist the first scan document type is chosen.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class VerbalOrderScanDocumentType : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Value=String, Default=[Script] - Default scan document type for a verbal order. Note if this scan document type doesn't exist the first scan document type will be chosen.";
            }
        }

        public override string DefaultValue
        {
            get { return "Script"; }
        }
    }
}
