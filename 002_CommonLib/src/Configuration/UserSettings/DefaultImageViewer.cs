/*
 * A per-user string setting naming the default PACS image viewer for the connect portal; it
 * defaults to Full.
 */
using System.Windows.Forms;

namespace CommonLib.Configuration.UserSettings
{
    public class DefaultImageViewer : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "Default PACS Image Viewer for connect portal";
            }
        }

        public override string DefaultValue
        {
            get
            {
                return "Full";
            }
        }
    }
}
