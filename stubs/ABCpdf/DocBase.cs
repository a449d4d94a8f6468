// Stand-in for ABCpdf 8 and 9 (WebSupergoo.ABCpdf8 / WebSupergoo.ABCpdf9): the document, its
// rectangles, encryption and rendering settings, as this program's code names them. No licence
// is ever installed (XSettings refuses every key), and without one the library's document
// refuses to work: a new Doc throws the licence exception, so none of the members below can run.
using System;
using System.IO;

namespace WebSupergoo.Common
{
    /// <summary>
    /// A rectangle written as "left bottom right top", or as a paper name such as "A4".
    /// </summary>
    public class XRect
    {
        private XRect()
        {
        }

        public double Left { get; set; }
        public double Bottom { get; set; }
        public double Right { get; set; }
        public double Top { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public string String { get; set; }
    }

    /// <summary>
    /// Encryption applied when the document is saved.
    /// </summary>
    public class Encryption
    {
        private Encryption()
        {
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

        public void SetCryptMethods(WebSupergoo.ABCpdf9.CryptMethodType aMethod)
        {
        }
    }

    /// <summary>
    /// Settings for drawing a page as an image.
    /// </summary>
    public class Rendering
    {
        private Rendering()
        {
        }

        public double DotsPerInch { get; set; }

        public void Save(string path, Stream stream)
        {
        }
    }

    public abstract class DocBase
    {
        /// <summary>
        /// No licence is ever accepted, so every document refuses to work from the start.
        /// </summary>
        protected DocBase()
        {
            throw NoLicence();
        }

        internal static Exception NoLicence()
        {
            return new Exception("No valid license is installed, so the document cannot be used.");
        }

        public XRect MediaBox { get; }
        public XRect Rect { get; }
        public Encryption Encryption { get; }
        public Rendering Rendering { get; }
        public int PageCount { get; }
        public int PageNumber { get; set; }
        public int Page { get; set; }

        public int AddPage()
        {
            throw NoLicence();
        }

        public void Read(byte[] data)
        {
        }

        public void Append(DocBase doc)
        {
        }

        public byte[] GetData()
        {
            throw NoLicence();
        }

        public void Save(Stream stream)
        {
        }

        public void Clear()
        {
        }
    }
}
