// Part of the ABCpdf 8/9 stand-in: finds the images a PDF page shows, by following its content
// stream's graphics state (q, Q, cm) to each image it paints (Do), and draws them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;

namespace WebSupergoo.Common
{
    internal static class PageImages
    {
        /// <summary>
        /// aToDevice maps a point in PDF user space to the drawing's pixels.
        /// </summary>
        public static void Draw(PdfPage aPage, Graphics aGraphics, Func<PointF, PointF> aToDevice)
        {
            PdfDictionary wResources = aPage.Elements.GetDictionary("/Resources");
            PdfDictionary wXObjects = wResources == null ? null : wResources.Elements.GetDictionary("/XObject");
            if (wXObjects == null)
            {
                return;
            }
            double[] wCtm = { 1, 0, 0, 1, 0, 0 };
            Stack<double[]> wSaved = new Stack<double[]>();
            foreach (COperator wOperator in Operators(ContentReader.ReadContent(aPage)))
            {
                switch (wOperator.Name)
                {
                    case "q":
                        wSaved.Push(wCtm);
                        break;
                    case "Q":
                        if (wSaved.Count > 0)
                        {
                            wCtm = wSaved.Pop();
                        }
                        break;
                    case "cm":
                        double[] m = wOperator.Operands.Cast<CObject>().Select(Number).ToArray();
                        if (m.Length == 6)
                        {
                            wCtm = new[]
                            {
                                m[0] * wCtm[0] + m[1] * wCtm[2], m[0] * wCtm[1] + m[1] * wCtm[3],
                                m[2] * wCtm[0] + m[3] * wCtm[2], m[2] * wCtm[1] + m[3] * wCtm[3],
                                m[4] * wCtm[0] + m[5] * wCtm[2] + wCtm[4], m[4] * wCtm[1] + m[5] * wCtm[3] + wCtm[5],
                            };
                        }
                        break;
                    case "Do":
                        CName wName = wOperator.Operands.Count > 0 ? wOperator.Operands[0] as CName : null;
                        PdfDictionary wImage = wName == null ? null : wXObjects.Elements.GetDictionary(wName.Name);
                        using (Image wBitmap = wImage == null ? null : ToImage(wImage))
                        {
                            if (wBitmap != null)
                            {
                                double[] c = wCtm;
                                Func<double, double, PointF> wAt = (x, y) => aToDevice(new PointF((float)(c[0] * x + c[2] * y + c[4]), (float)(c[1] * x + c[3] * y + c[5])));
                                // The image's top row lies along y = 1 of its unit square.
                                aGraphics.DrawImage(wBitmap, new[] { wAt(0, 1), wAt(1, 1), wAt(0, 0) });
                            }
                        }
                        break;
                }
            }
        }

        private static IEnumerable<COperator> Operators(CSequence aSequence)
        {
            foreach (CObject wObject in aSequence)
            {
                COperator wOperator = wObject as COperator;
                if (wOperator != null)
                {
                    yield return wOperator;
                }
                else if (wObject is CSequence)
                {
                    foreach (COperator wInner in Operators((CSequence)wObject))
                    {
                        yield return wInner;
                    }
                }
            }
        }

        private static double Number(CObject aObject)
        {
            if (aObject is CReal)
            {
                return ((CReal)aObject).Value;
            }
            if (aObject is CInteger)
            {
                return ((CInteger)aObject).Value;
            }
            return 0;
        }

        /// <summary>
        /// JPEG images (DCTDecode) as they are; others of 8-bit DeviceGray or DeviceRGB samples
        /// from their decoded stream. Anything else gives null.
        /// </summary>
        private static Image ToImage(PdfDictionary aImage)
        {
            if (aImage.Elements.GetName("/Subtype") != "/Image" || aImage.Stream == null)
            {
                return null;
            }
            string wFilter = Convert.ToString(aImage.Elements["/Filter"]);
            if (wFilter.Contains("/DCTDecode"))
            {
                return Image.FromStream(new MemoryStream(aImage.Stream.Value));
            }
            int wWidth = aImage.Elements.GetInteger("/Width");
            int wHeight = aImage.Elements.GetInteger("/Height");
            string wColorSpace = Convert.ToString(aImage.Elements["/ColorSpace"]);
            int wComponents = wColorSpace.Contains("/DeviceRGB") ? 3 : wColorSpace.Contains("/DeviceGray") ? 1 : 0;
            byte[] wSamples = aImage.Stream.UnfilteredValue;
            if (wComponents == 0 || aImage.Elements.GetInteger("/BitsPerComponent") != 8 || wSamples == null || wSamples.Length < wWidth * wHeight * wComponents)
            {
                return null;
            }
            Bitmap wBitmap = new Bitmap(wWidth, wHeight, PixelFormat.Format24bppRgb);
            BitmapData wData = wBitmap.LockBits(new Rectangle(0, 0, wWidth, wHeight), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            try
            {
                byte[] wRow = new byte[wWidth * 3];
                for (int y = 0; y < wHeight; y++)
                {
                    for (int x = 0; x < wWidth; x++)
                    {
                        int i = (y * wWidth + x) * wComponents;
                        wRow[x * 3] = wSamples[i + wComponents - 1];
                        wRow[x * 3 + 1] = wSamples[i + (wComponents == 3 ? 1 : 0)];
                        wRow[x * 3 + 2] = wSamples[i];
                    }
                    Marshal.Copy(wRow, 0, wData.Scan0 + y * wData.Stride, wRow.Length);
                }
            }
            finally
            {
                wBitmap.UnlockBits(wData);
            }
            return wBitmap;
        }
    }
}
