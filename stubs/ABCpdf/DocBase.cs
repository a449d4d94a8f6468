// Stand-in for ABCpdf 8 and 9 (WebSupergoo.ABCpdf8 / WebSupergoo.ABCpdf9): the document, its
// rectangles, encryption and rendering settings, built on PDFsharp. Coordinates are PDF points
// with the origin at the bottom left, as the callers use them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace WebSupergoo.Common
{
    /// <summary>
    /// A rectangle written as "left bottom right top", or as a paper name such as "A4".
    /// </summary>
    public class XRect
    {
        private static readonly Dictionary<string, double[]> sPaperSizes = new Dictionary<string, double[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "A3", new double[] { 842, 1191 } }, { "A4", new double[] { 595, 842 } }, { "A5", new double[] { 420, 595 } },
            { "B4", new double[] { 709, 1001 } }, { "B5", new double[] { 499, 709 } }, { "LETTER", new double[] { 612, 792 } },
            { "LEGAL", new double[] { 612, 1008 } }, { "TABLOID", new double[] { 792, 1224 } }, { "LEDGER", new double[] { 1224, 792 } },
            { "STATEMENT", new double[] { 396, 612 } }, { "EXECUTIVE", new double[] { 522, 756 } }, { "FOLIO", new double[] { 612, 936 } },
            { "QUARTO", new double[] { 610, 780 } },
        };

        private double mLeft, mBottom, mRight, mTop;
        internal event Action Changed;

        internal XRect(double aLeft, double aBottom, double aRight, double aTop)
        {
            Set(aLeft, aBottom, aRight, aTop, false);
        }

        internal void Set(double aLeft, double aBottom, double aRight, double aTop, bool aNotify = true)
        {
            mLeft = aLeft;
            mBottom = aBottom;
            mRight = aRight;
            mTop = aTop;
            if (aNotify && Changed != null)
            {
                Changed();
            }
        }

        public double Left { get { return mLeft; } set { Set(value, mBottom, mRight, mTop); } }
        public double Bottom { get { return mBottom; } set { Set(mLeft, value, mRight, mTop); } }
        public double Right { get { return mRight; } set { Set(mLeft, mBottom, value, mTop); } }
        public double Top { get { return mTop; } set { Set(mLeft, mBottom, mRight, value); } }
        public double Width { get { return mRight - mLeft; } set { Set(mLeft, mBottom, mLeft + value, mTop); } }
        public double Height { get { return mTop - mBottom; } set { Set(mLeft, mBottom, mRight, mBottom + value); } }

        public string String
        {
            get { return string.Join(" ", new[] { mLeft, mBottom, mRight, mTop }.Select(x => x.ToString(CultureInfo.InvariantCulture))); }
            set
            {
                double[] wSize;
                if (sPaperSizes.TryGetValue(value.Trim(), out wSize))
                {
                    Set(0, 0, wSize[0], wSize[1]);
                    return;
                }
                double[] wNumbers = value.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToArray();
                if (wNumbers.Length == 2)
                {
                    Set(0, 0, wNumbers[0], wNumbers[1]);
                }
                else if (wNumbers.Length == 4)
                {
                    Set(wNumbers[0], wNumbers[1], wNumbers[2], wNumbers[3]);
                }
                else
                {
                    throw new ArgumentException("Not a rectangle: " + value);
                }
            }
        }

        public override string ToString()
        {
            return String;
        }
    }

    /// <summary>
    /// Encryption applied when the document is saved. Type 0 means none; 1 and 2 are RC4 with 40
    /// and 128 bit keys, 3 is AES 128 and higher types are AES 256. A crypt method of AESV2 or
    /// AESV3 chooses AES 128 or AES 256 whatever the type.
    /// </summary>
    public class Encryption
    {
        internal Encryption()
        {
            CanCopy = CanFillForms = CanPrint = CanPrintHi = CanExtract = CanEdit = CanChange = CanAssemble = true;
        }

        public int Type { get; set; }
        public string Password { get; set; }
        public string OwnerPassword { get; set; }
        public bool CanCopy { get; set; }
        public bool CanFillForms { get; set; }
        public bool CanPrint { get; set; }
        public bool CanPrintHi { get; set; }
        public bool CanExtract { get; set; }
        public bool CanEdit { get; set; }
        public bool CanChange { get; set; }
        public bool CanAssemble { get; set; }

        internal WebSupergoo.ABCpdf9.CryptMethodType CryptMethod { get; private set; }

        public void SetCryptMethods(WebSupergoo.ABCpdf9.CryptMethodType aMethod)
        {
            CryptMethod = aMethod;
        }

        internal void ApplyTo(PdfDocument aDocument)
        {
            if (Type == 0 && CryptMethod == WebSupergoo.ABCpdf9.CryptMethodType.None)
            {
                return;
            }
            var wSettings = aDocument.SecuritySettings;
            wSettings.UserPassword = Password ?? "";
            if (!string.IsNullOrEmpty(OwnerPassword))
            {
                wSettings.OwnerPassword = OwnerPassword;
            }
            if (CryptMethod == WebSupergoo.ABCpdf9.CryptMethodType.AESV3 || (CryptMethod == WebSupergoo.ABCpdf9.CryptMethodType.None && Type >= 4))
            {
                aDocument.SecurityHandler.SetEncryptionToV5(true);
            }
            else if (CryptMethod == WebSupergoo.ABCpdf9.CryptMethodType.AESV2 || Type == 3)
            {
                aDocument.SecurityHandler.SetEncryptionToV4UsingAES(true);
            }
            else if (Type == 1)
            {
                aDocument.SecurityHandler.SetEncryptionToV1();
            }
            else
            {
                aDocument.SecurityHandler.SetEncryptionToV2With128Bits();
            }
            wSettings.PermitExtractContent = CanCopy && CanExtract;
            wSettings.PermitFormsFill = CanFillForms;
            wSettings.PermitPrint = CanPrint;
            wSettings.PermitFullQualityPrint = CanPrintHi;
            wSettings.PermitModifyDocument = CanChange;
            wSettings.PermitAnnotations = CanEdit;
            wSettings.PermitAssembleDocument = CanAssemble;
        }
    }

    /// <summary>
    /// Settings for drawing a page as an image.
    /// </summary>
    public class Rendering
    {
        private readonly DocBase mDoc;

        internal Rendering(DocBase aDoc)
        {
            mDoc = aDoc;
            DotsPerInch = 72;
        }

        public double DotsPerInch { get; set; }

        /// <summary>
        /// Draws the doc's Rect on the current page, at DotsPerInch, in the image format the
        /// name's extension gives (jpg, png, gif, bmp, tif). The page's images are drawn (JPEG,
        /// and 8-bit grey or RGB); text and vector graphics are not rasterised and stay white.
        /// </summary>
        public void Save(string path, Stream stream)
        {
            XRect wRect = mDoc.Rect;
            double wScale = DotsPerInch / 72.0;
            int wWidth = Math.Max(1, (int)Math.Round(wRect.Width * wScale));
            int wHeight = Math.Max(1, (int)Math.Round(wRect.Height * wScale));
            using (Bitmap wBitmap = new Bitmap(wWidth, wHeight))
            {
                wBitmap.SetResolution((float)DotsPerInch, (float)DotsPerInch);
                using (Graphics wGraphics = Graphics.FromImage(wBitmap))
                {
                    wGraphics.Clear(Color.White);
                    PageImages.Draw(mDoc.CurrentPdfPage, wGraphics, x => new PointF((float)((x.X - wRect.Left) * wScale), (float)((wRect.Top - x.Y) * wScale)));
                }
                wBitmap.Save(stream, FormatOf(path));
            }
        }

        private static ImageFormat FormatOf(string aPath)
        {
            switch (Path.GetExtension(aPath ?? "").ToLowerInvariant())
            {
                case ".png": return ImageFormat.Png;
                case ".gif": return ImageFormat.Gif;
                case ".bmp": return ImageFormat.Bmp;
                case ".tif":
                case ".tiff": return ImageFormat.Tiff;
                default: return ImageFormat.Jpeg;
            }
        }
    }

    public abstract class DocBase
    {
        private PdfDocument mDocument;
        private int mPageNumber;
        private int mImageCount;

        protected DocBase()
        {
            MediaBox = new XRect(0, 0, 612, 792);
            MediaBox.Changed += ApplyMediaBox;
            Rect = new XRect(0, 0, 612, 792);
            Encryption = new Encryption();
            Rendering = new Rendering(this);
            Reset();
        }

        /// <summary>
        /// A new document holds one letter-sized page.
        /// </summary>
        private void Reset()
        {
            mDocument = new PdfDocument();
            MediaBox.Set(0, 0, 612, 792, false);
            Rect.Set(0, 0, 612, 792, false);
            AddPage();
            PageNumber = 1;
        }

        /// <summary>The size of the current page, and of pages added after it.</summary>
        public XRect MediaBox { get; private set; }
        /// <summary>Where the next object is placed.</summary>
        public XRect Rect { get; private set; }
        public Encryption Encryption { get; private set; }
        public Rendering Rendering { get; private set; }

        public int PageCount
        {
            get { return mDocument.PageCount; }
        }

        /// <summary>The current page, counted from 1.</summary>
        public int PageNumber
        {
            get { return mPageNumber; }
            set
            {
                if (value < 1 || value > mDocument.PageCount)
                {
                    throw new ArgumentOutOfRangeException("value", "No page " + value + " in a document of " + mDocument.PageCount + " pages");
                }
                mPageNumber = value;
                PdfRectangle wBox = mDocument.Pages[value - 1].MediaBox;
                MediaBox.Set(wBox.X1, wBox.Y1, wBox.X2, wBox.Y2, false);
            }
        }

        /// <summary>The current page's id, as AddPage returns it.</summary>
        public int Page
        {
            get { return PageNumber; }
            set { PageNumber = value; }
        }

        internal PdfPage CurrentPdfPage
        {
            get { return CurrentPage; }
        }

        private PdfPage CurrentPage
        {
            get { return mDocument.Pages[mPageNumber - 1]; }
        }

        private void ApplyMediaBox()
        {
            if (mPageNumber > 0)
            {
                CurrentPage.MediaBox = new PdfRectangle(new XPoint(MediaBox.Left, MediaBox.Bottom), new XPoint(MediaBox.Right, MediaBox.Top));
            }
        }

        /// <summary>
        /// Adds a page of the MediaBox's size at the end and returns its id; the current page
        /// stays as it is.
        /// </summary>
        public int AddPage()
        {
            PdfPage wPage = mDocument.AddPage();
            wPage.MediaBox = new PdfRectangle(new XPoint(MediaBox.Left, MediaBox.Bottom), new XPoint(MediaBox.Right, MediaBox.Top));
            return mDocument.PageCount;
        }

        /// <summary>
        /// Replaces the document with the PDF in the bytes; page 1 becomes current.
        /// </summary>
        public void Read(byte[] data)
        {
            mDocument = PdfReader.Open(new MemoryStream(data), PdfDocumentOpenMode.Modify);
            PageNumber = 1;
            Rect.Set(MediaBox.Left, MediaBox.Bottom, MediaBox.Right, MediaBox.Top, false);
        }

        /// <summary>
        /// Adds the other document's pages at the end.
        /// </summary>
        public void Append(DocBase doc)
        {
            PdfDocument wImport = PdfReader.Open(new MemoryStream(doc.GetPlainData()), PdfDocumentOpenMode.Import);
            foreach (PdfPage wPage in wImport.Pages)
            {
                mDocument.AddPage(wPage);
            }
        }

        /// <summary>
        /// Draws the image on the current page, stretched to Rect.
        /// </summary>
        protected int AddImage(byte[] aImageData)
        {
            byte[] wData = ToPdfImageData(aImageData);
            PdfPage wPage = CurrentPage;
            double wPageTop = wPage.MediaBox.Y2;
            double wPageLeft = wPage.MediaBox.X1;
            using (XGraphics wGraphics = XGraphics.FromPdfPage(wPage, XGraphicsPdfPageOptions.Append))
            using (PdfSharp.Drawing.XImage wImage = PdfSharp.Drawing.XImage.FromStream(new MemoryStream(wData)))
            {
                wGraphics.DrawImage(wImage, Rect.Left - wPageLeft, wPageTop - Rect.Top, Rect.Width, Rect.Height);
            }
            return ++mImageCount;
        }

        /// <summary>
        /// JPEG goes in as it is; any other format System.Drawing reads (PNG, TIFF, BMP, GIF) goes
        /// in as PNG.
        /// </summary>
        private static byte[] ToPdfImageData(byte[] aData)
        {
            if (aData.Length > 2 && aData[0] == 0xFF && aData[1] == 0xD8)
            {
                return aData;
            }
            using (Image wImage = Image.FromStream(new MemoryStream(aData)))
            using (MemoryStream wStream = new MemoryStream())
            {
                wImage.Save(wStream, ImageFormat.Png);
                return wStream.ToArray();
            }
        }

        private byte[] GetPlainData()
        {
            using (MemoryStream wStream = new MemoryStream())
            {
                mDocument.Save(wStream, false);
                return wStream.ToArray();
            }
        }

        /// <summary>
        /// The document as PDF bytes, encrypted as Encryption says.
        /// </summary>
        public byte[] GetData()
        {
            using (MemoryStream wStream = new MemoryStream())
            {
                Save(wStream);
                return wStream.ToArray();
            }
        }

        public void Save(Stream stream)
        {
            // PDFsharp encrypts while saving; a copy is saved so this document stays as it is.
            PdfDocument wCopy = PdfReader.Open(new MemoryStream(GetPlainData()), PdfDocumentOpenMode.Modify);
            Encryption.ApplyTo(wCopy);
            wCopy.Save(stream, false);
        }

        public void Save(string path)
        {
            using (FileStream wStream = File.Create(path))
            {
                Save(wStream);
            }
        }

        /// <summary>
        /// Empties the document back to a new one.
        /// </summary>
        public void Clear()
        {
            Reset();
        }
    }
}
