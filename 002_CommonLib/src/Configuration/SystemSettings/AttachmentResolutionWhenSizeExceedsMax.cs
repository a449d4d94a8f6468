/*
 * Defines an integer setting whose two getters return fixed values: a help text for the attachment
 * resize resolution and a default of 150.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class AttachmentResolutionWhenSizeExceedsMax : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Integer, Default=[150] - Desired image resolution in DPI (based on a 11-inch-tall document) when resizing attachment pages.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                // At 150 DPI, an 11-inch page height works out to 150 × 11 = 1650 pixels.
                return 150;
            }
        }
    }
}
