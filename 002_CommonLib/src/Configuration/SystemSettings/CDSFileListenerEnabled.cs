/*
 * Defines a boolean setting that switches the file-based request listener on or off, with constant
 * description and default.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class CDSFileListenerEnabled : AConfigSettingBool
    {
        public override string Description
        {
            get
            {
                return "Value=Boolean, Default=[False] - When True, the File listener is started for incoming requests sent from PACS.";
            }
        }

        public override bool DefaultValue
        {
            get
            {
                // The default is off, so the listener stays disabled until a stored value of true
                // replaces it.
                return false;
            }
        }
    }
}
