// Stand-in for ABCpdf 8 (WebSupergoo.ABCpdf8): the document, images and settings this program
// calls, built on PDFsharp.
using System.Drawing;
using System.IO;
using WebSupergoo.Common;

namespace WebSupergoo.ABCpdf8
{
    public class Doc : DocBase
    {
        /// <summary>
        /// Draws the image on the current page, stretched to Rect, and returns its id.
        /// </summary>
        public int AddImageObject(XImage image)
        {
            return AddImage(image.Data);
        }
    }

    /// <summary>
    /// An image to place in a document; its bounding box is its size in pixels.
    /// </summary>
    public class XImage
    {
        public XImage()
        {
            BoundingBox = new WebSupergoo.Common.XRect(0, 0, 0, 0);
        }

        internal byte[] Data { get; private set; }
        public WebSupergoo.Common.XRect BoundingBox { get; private set; }

        public void SetData(byte[] data)
        {
            using (Image wImage = Image.FromStream(new MemoryStream(data)))
            {
                BoundingBox.String = "0 0 " + wImage.Width + " " + wImage.Height;
            }
            Data = data;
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
