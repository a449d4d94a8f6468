/*
 * An integer setting that gives the pixel limit for uploaded practice or site logos and
 * ImageUploader images, as its name states for width or height; the default is 1000.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class MaxLogoWidthOrHeight : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Integer, Default=[1000] - Maximum number of pixels for Practice or Site logos and images uploaded via the ImageUploader configuration screen.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                return 1000;
            }
        }
    }
}
