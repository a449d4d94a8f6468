/*
 * Names the page sizes a PDF can use. PDFPageSizeFormatToString returns the enum name, so A4
 * becomes "A4", and the PDF builder assigns that text as its media box.
 */
namespace CommonLib.Helpers
{
    public class ExternalDocPageSizeFormat
    {
        public enum PDFPageSizeFormat
        {
            DEFAULT,
            A3,
            A4,
            A5,
            B4,
            B5,
            LETTER,
            LEGAL,
            TABLOID,
            LEDGER,
            STATEMENT,
            EXECUTIVE,
            FOLIO,
            QUARTO
        }

        public static string PDFPageSizeFormatToString(PDFPageSizeFormat aFormat)
        {
            return aFormat.ToString();
        }
    }
}
