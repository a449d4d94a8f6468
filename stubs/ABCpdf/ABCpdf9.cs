// Stand-in for ABCpdf 9 (WebSupergoo.ABCpdf9): the document and settings this program calls.
// No licence is ever accepted, so the document does no work (see DocBase).
using WebSupergoo.Common;

namespace WebSupergoo.ABCpdf9
{
    public enum CryptMethodType
    {
        AESV3
    }

    public class Doc : DocBase
    {
    }

    public static class XSettings
    {
        /// <summary>
        /// No licence key is valid for this stand-in: every key is refused, as the library refuses
        /// an invalid one, by throwing, so nothing that needs a licence runs past this call.
        /// </summary>
        public static void InstallRedistributionLicense(string license)
        {
            throw new System.Exception("The license could not be installed: the license key is invalid.");
        }
    }
}
