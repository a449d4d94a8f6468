/*
 * Carries the per-request PDF options: the non-standard sizing flag and the page size.
 */
namespace CommonLib.Helpers
{
    public class ExternalDocParameterContainer
    {
        public string DocumentUseNonStandard { get; set; }
        public ExternalDocPageSizeFormat.PDFPageSizeFormat PDFPageSizeFormat { get; set; }
    }
}
