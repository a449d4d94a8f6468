/*
 * Produces and reads PDFs through ABCpdf. EncryptPDF re-saves a PDF with AES encryption and
 * restricted permissions, and UrlToPdf runs an external wkhtmltopdf.exe that writes into a temp
 * file. CreateImages and RenderPDFAsImages render every page to image bytes. Each ABCpdf entry
 * point calls InitABCPdf first, which installs the license once per process through a static flag.
 * The two renderers share the static ExtractingEvent for progress but differ on failure:
 * CreateImages returns one blank page image, while RenderPDFAsImages returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using WebSupergoo.ABCpdf9;
using System.Diagnostics;

namespace CommonLib {
    public class EncryptedPDFHelper {
        /// <summary>
        /// Set after the first license install so later InitABCPdf calls skip it; because the field
        /// is static, this holds for the whole process.
        /// </summary>
        private static Boolean mLicLoaded = false;
        public static byte[] EncryptPDF(byte[] aPDFContents, String aPassword)
        {
            InitABCPdf();
            using (MemoryStream wMS = new MemoryStream()) {
                Doc wDoc = new Doc();
                
                wDoc.Read(aPDFContents);
                // The permissions allow printing, including high quality, and form filling, but
                // deny copying, extraction, editing and changes; the caller's password opens the
                // file, and the owner password is set separately.
                wDoc.Encryption.Type = 5;
                wDoc.Encryption.SetCryptMethods(CryptMethodType.AESV3);
                wDoc.Encryption.CanCopy = false;
                wDoc.Encryption.CanFillForms = true;
                wDoc.Encryption.CanPrint = true;
                wDoc.Encryption.CanPrintHi = true;
                wDoc.Encryption.CanExtract = false;
                wDoc.Encryption.CanEdit = false;
                wDoc.Encryption.CanChange = false;
                wDoc.Encryption.OwnerPassword = "<PDF_OWNER_PASSWORD>";
                wDoc.Encryption.Password = aPassword;
                wDoc.Save(wMS);



                return wMS.ToArray();
            } 
        }

        private static void InitABCPdf() {
            String tempDir = Path.GetTempPath() + "\\ABCpdf\\";
            if (!Directory.Exists(tempDir)){
                Directory.CreateDirectory(tempDir);
            }
            if (!mLicLoaded) {
                XSettings.InstallRedistributionLicense("<ABCPDF_LICENSE_KEY>");
                mLicLoaded = true;
            }
        }

        public static byte[] UrlToPdf(String url) {
            String tFileName = Path.GetTempFileName();
            
            try {
                // Double quotes in the URL become %22 so it stays one quoted argument; the tool
                // writes the PDF to the temp file named by the last argument.
                ProcessStartInfo processStartInfo = new ProcessStartInfo(AppDomain.CurrentDomain.BaseDirectory + "\\wkhtmltopdf.exe", " --print-media-type \"" + url?.Replace("\"", "%22") + "\" " + tFileName){
                    WindowStyle = ProcessWindowStyle.Hidden,
                    CreateNoWindow = false
                };
                // Blocks until the tool exits, so the file is complete before it is read.
                Process.Start(processStartInfo).WaitForExit();
                return File.ReadAllBytes(tFileName);

            }
            catch (Exception ex) {
                Logger.WriteError("Unable to generate PDF: " + ex.ToString());
                return null;
                
            }
            finally {
                // Runs on success and failure alike, removing the temp file that GetTempFileName
                // created.
                File.Delete(tFileName);

            }


        }
        
        /// <summary>
        /// Arguments are a localized progress text, the 1-based page number and the page count; a
        /// final call with an empty text and -1, -1 marks the end of a run.
        /// </summary>
        public static event Action<String, Int32, Int32> ExtractingEvent;

        public static List<Byte[]> CreateImages(byte[] aPDFContents,int aDPI = 120)
        {
            try
            {
                
                List<Byte[]> wRet = new List<byte[]>();
                InitABCPdf();

                Doc wDoc = new Doc();
            
                wDoc.Read(aPDFContents);
                wDoc.Rendering.DotsPerInch = aDPI;
                
                // ABCpdf page numbers start at 1, so the loop runs from 1 through PageCount
                // inclusive; a 3-page file yields three images in page order.
                for (int i = 1; i <= wDoc.PageCount; i++)
                {
                    if (ExtractingEvent != null) {
                        ExtractingEvent(string.Format(Localization.Lang.ExtractingPage0Of1, i, wDoc.PageCount), i, wDoc.PageCount);
                    }
                    using (var ms = new MemoryStream())
                    {
                        wDoc.PageNumber = i;
                        // Sets the drawing rectangle to the page's media box so the whole page is
                        // rendered rather than a part of it.
                        wDoc.Rect.String = wDoc.MediaBox.String;
                        // The file name only supplies the .jpg type; the image bytes go to the
                        // stream.
                        wDoc.Rendering.Save("temp.jpg", ms);
                        wRet.Add(ms.ToArray());
                    }
                }
                if (ExtractingEvent != null)
                {
                    ExtractingEvent("", -1, -1);
                }
                    return wRet;

            }
            catch (Exception ex)
            {
                // On any failure the caller still gets one image: a blank page rendered at the
                // requested DPI.
                Logger.WriteError(ex.Message);
                List<Byte[]> wRet = new List<byte[]>();
                Doc wDoc = new Doc();
                wDoc.AddPage();
                wDoc.Rendering.DotsPerInch = aDPI;

                using (var ms = new MemoryStream())
                {
                    wDoc.PageNumber = 1;
                    wDoc.Rendering.Save("temp.jpg", ms);
                    wRet.Add(ms.ToArray());
                }
                return wRet;

            }
        }


        /// <summary>
        /// Renders each PDF page of the file as a JPEG image.
        /// </summary>
        /// <param name="wPDFFile"></param>
        /// <param name="aDPI"></param>
        /// <returns></returns>
        public static List<byte[]> RenderPDFAsImages(String wPDFFile, int aDPI = 140 )
        {
            // Read outside the try, so a missing or unreadable file throws to the caller instead
            // of producing an empty list.
            var wPDFContents = File.ReadAllBytes(wPDFFile);
            try
            {
               
                List<Byte[]> wRet = new List<byte[]>();
                InitABCPdf();

                Doc wDoc = new Doc();
                
                wDoc.Read(wPDFContents);
                wDoc.Rendering.DotsPerInch = aDPI;
                for (int i = 1; i <= wDoc.PageCount; i++)
                {
                    if (ExtractingEvent != null)
                    {
                        ExtractingEvent(string.Format(Localization.Lang.ExtractingPage0Of1, i, wDoc.PageCount), i, wDoc.PageCount);
                    }
                    using (var ms = new MemoryStream())
                    {
                        wDoc.PageNumber = i;
                        wDoc.Rect.String = wDoc.MediaBox.String;
                        wDoc.Rendering.Save("temp.jpg", ms);
                        wRet.Add(ms.ToArray());
                    }
                }
                if (ExtractingEvent != null)
                {
                    ExtractingEvent("", -1, -1);
                }
                return wRet;
            }
            catch (Exception ex)
            {
                Logger.WriteError(ex.Message);
                return new List<Byte[]>();
            }
        }
    }
}
