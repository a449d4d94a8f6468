extern alias stub;
using System;
using System.Data;
using System.Drawing;
using System.IO;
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
        /// size is read through System.Drawing.Printing.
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
                wCertification.cost = 420m;
                study.c_study_item_certification.Addc_study_item_certificationRow(wCertification);
                ProcedureCode procedures = new ProcedureCode();
                BillingCode billingCodes = new BillingCode();

                byte[] tiff = GFEGenerator.ShowGoodFaithEstimate(patient, null, order, study, procedures.l_procedure_code, billingCodes.l_billing_code, null, "MAIN", null);

                // One letter page at 96 dpi.
                using (Image page = Image.FromStream(new MemoryStream(tiff)))
                {
                    Assert.Equal(new Size(816, 1056), page.Size);
                }
            }
            finally
            {
                host.Close();
            }
        }
    }
}
