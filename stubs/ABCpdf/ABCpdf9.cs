// Stand-in for ABCpdf 9 (WebSupergoo.ABCpdf9): the document and settings this program calls,
// built on PDFsharp.
using WebSupergoo.Common;

namespace WebSupergoo.ABCpdf9
{
    public enum CryptMethodType
    {
        None,
        Identity,
        V2,
        AESV2,
        AESV3
    }

    public class Doc : DocBase
    {
    }

    public static class XSettings
    {
        /// <summary>
        /// Keeps the key given; PDFsharp, which does the work here, needs none.
        /// </summary>
        public static void InstallRedistributionLicense(string license)
        {
            License = license;
        }

        public static string License { get; private set; }
    }
}
