/*
 * Defines an integer setting, in kilobytes, for the attachment page size above which resizing
 * starts.
 */
namespace CommonLib.Configuration.SystemSettings
{
    public class MaxAttachmentSizeKB : AConfigSettingInt
    {
        public override string Description
        {
            get
            {
                return "Value=KB as Integer, Default=[500] - Maximum size in KB of an attachment page before RIS attempts to resize according to " +
                    "'AttachmentResolutionWhenSizeExceedsMax'. Caution: Restart of all RIS core services required.";
            }
        }

        public override int DefaultValue
        {
            get
            {
                // The default is 500 KB. Pages larger than this are resized to the resolution
                // named by AttachmentResolutionWhenSizeExceedsMax.
                return 500;
            }
        }
    }
}
