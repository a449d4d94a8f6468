/*
 * Builds one PDF from a list of image byte arrays, one image per page. Each array is loaded as an
 * XImage. When DocumentUseNonStandard is "Y", the image is drawn on a page sized to the image.
 * Otherwise it is scaled to fit and centred inside the chosen page size. The drawing rect carries
 * over between pages, so it is reset after each page.
 */
using System.Collections.Generic;
using WebSupergoo.ABCpdf8;

namespace CommonLib.Helpers
{
    public class GeneratePDFFromByteManager
    {
        public GeneratePDFFromByteManager()
        {
            // Runs on each construction, before this instance builds any Doc.
            WebSupergoo.ABCpdf8.XSettings.InstallRedistributionLicense("YOUR_ABCPDF_LICENSE_KEY");
        }

        public byte[] GeneratePDFFromByteArray(List<byte[]> aDocumentPages, ExternalDocParameterContainer aAdditionalParameters)
        {
            Doc lDoc = new Doc();
            string lPDFDefaultRect = "";

            //Assign PageSize
            string lPageSizeValue = ExternalDocPageSizeFormat.PDFPageSizeFormatToString(aAdditionalParameters.PDFPageSizeFormat);

            foreach (byte[] lPage in aDocumentPages)
            {
                var lImage = new XImage();
                lImage.SetData(lPage);

                if (aAdditionalParameters.DocumentUseNonStandard.Equals("Y"))
                {
                    // The page takes the image's own dimensions, and the image fills it unscaled.
                    lDoc.MediaBox.String = lImage.BoundingBox.String;
                    lDoc.Rect.String = lDoc.MediaBox.String;
                    lDoc.AddImageObject(lImage);
                }
                else
                {
                    // DEFAULT and LETTER leave the Doc's own media box untouched. Any other name
                    // is passed to ABCpdf as the media box string.
                    if (!string.IsNullOrEmpty(lPageSizeValue) && !lPageSizeValue.Equals("DEFAULT") && !lPageSizeValue.Equals("LETTER"))
                    {
                        lDoc.MediaBox.String = lPageSizeValue;
                        lDoc.Rect.String = lDoc.MediaBox.String;
                        lPDFDefaultRect = lDoc.Rect.String;
                    }
                    else
                    {
                        lPDFDefaultRect = lDoc.Rect.String;
                    }

                    double lTmp_Height;
                    double lTmp_Width;

                    // Scales down by the larger ratio so the aspect is kept. For example, a
                    // 1200x1000 image on a 600x800 rect gives w=2 and h=1.25, so Height becomes
                    // 500 and the rect is 600x500.
                    if (lImage.BoundingBox.Width > lDoc.Rect.Width && lImage.BoundingBox.Height > lDoc.Rect.Height) //Wide & Tall images
                    {
                        double h = lImage.BoundingBox.Height * 1.0 / lDoc.Rect.Height;
                        double w = lImage.BoundingBox.Width * 1.0 / lDoc.Rect.Width;
                        if (w > h)
                        {
                            lDoc.Rect.Height = lImage.BoundingBox.Height / w;
                        }
                        else
                        {
                            lDoc.Rect.Width = lImage.BoundingBox.Width / h;
                        }
                    }
                    else if (lImage.BoundingBox.Width > lDoc.Rect.Width) //Wide images
                    {
                        double w = lImage.BoundingBox.Width * 1.0 / lDoc.Rect.Width;
                        lDoc.Rect.Height = lImage.BoundingBox.Height / w;
                    }
                    else if (lImage.BoundingBox.Height > lDoc.Rect.Height) //Tall images
                    {
                        double h = lImage.BoundingBox.Height * 1.0 / lDoc.Rect.Height;
                        lDoc.Rect.Width = lImage.BoundingBox.Width / h;
                    }
                    else //Smaller images
                    {
                        lDoc.Rect.String = lImage.BoundingBox.String;
                    }

                    // The size is saved so Top and Right are rebuilt from it, rather than read
                    // back after Bottom and Left move the rect to the page centre.
                    lTmp_Height = lDoc.Rect.Height;
                    lTmp_Width = lDoc.Rect.Width;

                    lDoc.Rect.Bottom = (lDoc.MediaBox.Height - lDoc.Rect.Height) / 2.0;
                    lDoc.Rect.Left = (lDoc.MediaBox.Width - lDoc.Rect.Width) / 2.0;
                    lDoc.Rect.Top = lDoc.Rect.Bottom + lTmp_Height;
                    lDoc.Rect.Right = lDoc.Rect.Left + lTmp_Width;
                    lDoc.AddImageObject(lImage);
                }

                // A page is added only while fewer pages exist than inputs, so no blank page
                // follows the last image.
                if (lDoc.PageCount != aDocumentPages.Count)
                {
                    lDoc.Page = lDoc.AddPage();
                    if (!aAdditionalParameters.DocumentUseNonStandard.Equals("Y"))
                    {
                        // Undoes the shrinking above so the next image is fitted against the full
                        // page rect.
                        lDoc.Rect.String = lPDFDefaultRect;
                    }
                }
            }

            return lDoc.GetData();
        }
    }
}
