/*
 * Renders a good faith estimate end to end: a local report service is hosted from the Reports
 * folder, Config points the client at it, typed data sets describe one patient, one order, two
 * studies and a billing code, and GFEGenerator returns the page as TIFF bytes. The page is then
 * checked for each expected word by drawing the word in the same font and finding its exact pixel
 * pattern on the page. The host is closed in a finally block, so a failed assertion does not leave
 * the port held. The stub alias keeps the service assembly's types apart from the normally
 * referenced ones.
 */
extern alias stub;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.ServiceModel;
using CommonLib.Configuration;
using WCFClient.ServiceReference;
using Xunit;

namespace CommonLib.Tests
{
    public class ReportServerTests
    {
        /// <summary>
        /// The template comes from the report server stand-in. Needs a default printer: the page
        /// size is read through System.Drawing.Printing. The page is headed by the report's title
        /// and shows the billed code, its patient-friendly description, the charge and the total.
        /// </summary>
        [Fact]
        public void GoodFaithEstimateIsRenderedForAStudy()
        {
            ServiceHost host = stub::ReportServerStub.ReportingService.Start("http://127.0.0.1:18680/ReportServer/ReportService2010.asmx", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports"));
            try
            {
                DataTable config = new DataTable();
                config.Columns.Add("system_config_code");
                config.Columns.Add("value");
                config.Rows.Add("ReportServerUrl", "http://127.0.0.1:18680/ReportServer");
                config.Rows.Add("GoodFaithEstimateTemplate", "/Forms/Good Faith Estimate");
                config.Rows.Add("ReportServerUserName", "rsuser");
                config.Rows.Add("ReportServerPassword", "secret");
                Config.Initialize(config);
                Config.Reload(config);

                Patient patient = new Patient();
                Patient.c_patientRow wPatient = patient.c_patient.Newc_patientRow();
                wPatient.patient_key = 301;
                wPatient.first_name = "Maria";
                wPatient.last_name = "Lopez";
                patient.c_patient.Addc_patientRow(wPatient);
                Order order = new Order();
                Order.c_orderRow wOrder = order.c_order.Newc_orderRow();
                wOrder.order_key = 451;
                wOrder.indication = "Abdominal pain";
                order.c_order.Addc_orderRow(wOrder);
                Study study = new Study();
                Study.c_studyRow wStudy = study.c_study.Newc_studyRow();
                wStudy.study_key = 501;
                wStudy.status_code = "Scheduled";
                wStudy["scheduled_start_date"] = new System.DateTimeOffset(2026, 12, 14, 9, 0, 0, TimeSpan.Zero);
                study.c_study.Addc_studyRow(wStudy);
                Study.c_study_itemRow wItem = study.c_study_item.Newc_study_itemRow();
                wItem.study_item_key = 511;
                wItem.study_key = 501;
                wItem.procedure_code = "CTABD";
                wItem.active_flag = "Y";
                study.c_study_item.Addc_study_itemRow(wItem);
                Study.c_study_item_certificationRow wCertification = study.c_study_item_certification.Newc_study_item_certificationRow();
                wCertification.study_item_key = 511;
                wCertification.billing_code = "74160";
                wCertification.active_flag = "Y";
                // 612.50 for 2 units; the expected total 1225.00 is 612.50 × 2.
                wCertification.cost = 612.50m;
                wCertification.units = 2;
                study.c_study_item_certification.Addc_study_item_certificationRow(wCertification);
                // A second scheduled study whose only item is inactive bills nothing.
                Study.c_studyRow wOtherStudy = study.c_study.Newc_studyRow();
                wOtherStudy.study_key = 502;
                wOtherStudy.status_code = "Scheduled";
                study.c_study.Addc_studyRow(wOtherStudy);
                Study.c_study_itemRow wInactiveItem = study.c_study_item.Newc_study_itemRow();
                wInactiveItem.study_item_key = 512;
                wInactiveItem.study_key = 502;
                wInactiveItem.procedure_code = "CTABD";
                wInactiveItem.active_flag = "N";
                study.c_study_item.Addc_study_itemRow(wInactiveItem);
                ProcedureCode procedures = new ProcedureCode();
                BillingCode billingCodes = new BillingCode();
                BillingCode.l_billing_codeRow wBillingCode = billingCodes.l_billing_code.Newl_billing_codeRow();
                wBillingCode.billing_code = "74160";
                wBillingCode.description = "CT ABD W CONTRAST";
                wBillingCode.patient_friendly_description = "CT scan of the belly with contrast dye";
                billingCodes.l_billing_code.Addl_billing_codeRow(wBillingCode);

                // Only the patient, order, study, procedure and billing-code tables and the code
                // "MAIN" are supplied; the other arguments are null.
                byte[] tiff = GFEGenerator.ShowGoodFaithEstimate(patient, null, order, study, procedures.l_procedure_code, billingCodes.l_billing_code, null, "MAIN", null);

                // One letter page at 96 dpi.
                using (Bitmap page = new Bitmap(new MemoryStream(tiff)))
                {
                    // 816 × 1056 pixels is 8.5 × 11 inches at 96 dpi.
                    Assert.Equal(new Size(816, 1056), page.Size);
                    // Word by word, as lines are wrapped between words.
                    bool[,] wPage = Dark(page);
                    foreach (string wWord in "Good Faith Estimate 74160 CT scan of the belly with contrast dye 612.50 1225.00".Split(' '))
                    {
                        Assert.True(Shows(wPage, wWord), wWord);
                    }
                }
            }
            finally
            {
                host.Close();
            }
        }

        /// <summary>
        /// Marks each pixel darker than half brightness as ink, indexed [x, y] like the image
        /// itself.
        /// </summary>
        private static bool[,] Dark(Bitmap aImage)
        {
            bool[,] wDark = new bool[aImage.Width, aImage.Height];
            for (int x = 0; x < aImage.Width; x++)
                for (int y = 0; y < aImage.Height; y++)
                    wDark[x, y] = aImage.GetPixel(x, y).GetBrightness() < 0.5f;
            return wDark;
        }

        /// <summary>
        /// Whether aWord, drawn as the report viewer stand-in draws text (sans serif 9 pt at 96 dpi,
        /// black on white), shows on aPage: the dark and light pixels of its inked box matched
        /// exactly somewhere.
        /// </summary>
        private static bool Shows(bool[,] aPage, string aWord)
        {
            bool[,] wWord;
            using (Bitmap wImage = new Bitmap(300, 30))
            {
                wImage.SetResolution(96f, 96f);
                using (Graphics wGraphics = Graphics.FromImage(wImage))
                using (Font wFont = new Font(FontFamily.GenericSansSerif, 9f))
                {
                    wGraphics.Clear(Color.White);
                    wGraphics.DrawString(aWord, wFont, Brushes.Black, 0, 0);
                }
                wWord = Dark(wImage);
            }
            // Collects the word's ink pixels to find its tight bounding box, so the white margin
            // of the 300 × 30 canvas is left out of the comparison.
            List<Point> wInk = (from x in Enumerable.Range(0, 300) from y in Enumerable.Range(0, 30) where wWord[x, y] select new Point(x, y)).ToList();
            Rectangle wBox = Rectangle.FromLTRB(wInk.Min(p => p.X), wInk.Min(p => p.Y), wInk.Max(p => p.X) + 1, wInk.Max(p => p.Y) + 1);
            // Slides the box over every page position where it fits; i walks the box column by
            // column, i / Height giving the column and i % Height the row. Every dark and every
            // light pixel must agree, so any difference in font, size or rendering keeps the word
            // from matching.
            for (int ox = 0; ox <= aPage.GetLength(0) - wBox.Width; ox++)
                for (int oy = 0; oy <= aPage.GetLength(1) - wBox.Height; oy++)
                    if (Enumerable.Range(0, wBox.Width * wBox.Height).All(i => aPage[ox + i / wBox.Height, oy + i % wBox.Height] == wWord[wBox.X + i / wBox.Height, wBox.Y + i % wBox.Height]))
                        return true;
            // No position matched.
            return false;
        }
    }
}
