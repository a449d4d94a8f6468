/*
 * An integer setting that caps, in bytes, the size of uploaded practice or site logos and
 * ImageUploader images; the default of 250000 bytes is about 244 KiB (250000 / 1024).
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class MaxLogoFileSize : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=Bytes as Integer, Default=[250000] - Maximum size in bytes for image files uploaded for Practice or Site logos and images uploaded via the ImageUploader configuration screen.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                return 250000;
            }
        }
    }
}
