// Stand-in for ABCpdf 8 (WebSupergoo.ABCpdf8): the document, images and settings this program
// calls. No licence is ever accepted, so none of them does any work (see DocBase).
using WebSupergoo.Common;

namespace WebSupergoo.ABCpdf8
{
    public class Doc : DocBase
    {
        public int AddImageObject(XImage image)
        {
            throw NoLicence();
        }
    }

    /// <summary>
    /// An image to place in a document.
    /// </summary>
    public class XImage
    {
        public WebSupergoo.Common.XRect BoundingBox { get; }

        public void SetData(byte[] data)
        {
            throw DocBase.NoLicence();
        }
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
