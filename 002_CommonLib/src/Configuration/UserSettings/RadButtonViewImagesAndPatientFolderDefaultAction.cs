/*
 * A per-user string setting naming the default click action of the view images and patient folder
 * button; the default names the miViewImages menu item.
 */
using System.Windows.Forms;

namespace CommonLib.Configuration.UserSettings
{
    public class RadButtonViewImagesAndPatientFolderDefaultAction : AConfigSettingString
    {
        public override string Description
        {
            get
            {
                return "(value = ?) Determines what action will be default on button click for the view images and patient folder button";
            }
        }

        public override string DefaultValue
        {
            get
            {
                return "miViewImages";
            }
        }
    }
}
