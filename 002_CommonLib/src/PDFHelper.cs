/*
 * Merges a list of PDFs into one document with ABCpdf, and declares PDFConversionFailedException,
 * an exception type with the three usual constructors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WebSupergoo.ABCpdf9;

namespace CommonLib {
    public class PDFConversionFailedException : Exception {
        public PDFConversionFailedException() {
        }

        public PDFConversionFailedException(string message)
            : base(message) {
        }

        public PDFConversionFailedException(string message, Exception inner)
            : base(message, inner) {
        }
    }
    
    public class PDFHelper {
        public static System.Byte[] CombinePDFs(List<Byte[]> wData) {
            System.Byte[] wRet = null;
            Doc wDoc = null;
            // A null or empty list skips all work and returns null.
            if (wData?.Count > 0)
            {
                // The first entry becomes the base document and each later one is appended in list
                // order, so for inputs A, B, C the result holds A's pages, then B's, then C's.
                foreach(var wDat in wData)
                {
                    if (wDoc == null)
                    {
                        wDoc = new WebSupergoo.ABCpdf9.Doc();
                        wDoc.Read(wDat);
                    }
                    else
                    {
                        var wDoc1 = new WebSupergoo.ABCpdf9.Doc();
                        wDoc1.Read(wDat);
                        wDoc.Append(wDoc1);
                        // The appended document is cleared once its pages have been added to wDoc.
                        wDoc1.Clear();
                    }
                }
                using(var wMs = new MemoryStream())
                {
                    wDoc.Save(wMs);
                    wRet = wMs.ToArray();
                    wDoc.Clear();
                }
                
            }
            return wRet;
        }

    }
}
