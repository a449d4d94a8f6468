/*
 * Checks that a C-CDA document's patient name, gender and birth date are copied onto a patient
 * row, and that the report field helpers compute the patient's age in whole years and take the
 * chief complaint from the order's indication.
 */
using System;
using System.Data;
using System.Xml;
using CommonLib.Configuration;
using UILib.Helpers;
using WCFClient.ServiceReference;
using Xunit;

namespace UILib.Tests
{
    public class ImportAndReportFieldTests
    {
        public ImportAndReportFieldTests()
        {
            // The date helpers read the system settings; an empty table gives every default.
            var systemConfig = new DataTable();
            systemConfig.Columns.Add("system_config_code");
            systemConfig.Columns.Add("value");
            Config.Initialize(systemConfig);
        }

        /// <summary>
        /// A minimal C-CDA in the HL7 v3 namespace; the name has two given elements and the test
        /// expects the first, Jane, as the first name, while birthTime is in yyyyMMdd form.
        /// </summary>
        private const string Ccda =
            "<ClinicalDocument xmlns=\"urn:hl7-org:v3\"><recordTarget><patientRole><patient>" +
            "<name><given>Jane</given><given>Q</given><family>Doe</family></name>" +
            "<administrativeGenderCode code=\"F\"/><birthTime value=\"19800215\"/>" +
            "</patient></patientRole></recordTarget></ClinicalDocument>";

        [Fact]
        public void CcdaPatientNameGenderAndBirthDateAreImported()
        {
            var doc = new XmlDocument();
            doc.LoadXml(Ccda);
            var row = new Patient().c_patient.Newc_patientRow();

            // The row is created from c_patient but never added to it, and is passed by ref.
            CCDAXMLHelper.LoadPatientInfomration(doc, ref row);

            Assert.Equal("Jane", row.first_name);
            Assert.Equal("Doe", row.last_name);
            Assert.Equal("F", row.gender_code);
            Assert.Equal(new DateTime(1980, 2, 15), row.birth_date.Date);
        }

        [Fact]
        public void ReportFieldsReadAgeAndChiefComplaintFromTheStudy()
        {
            var patient = new Patient();
            var p = patient.c_patient.Newc_patientRow();
            p["patient_key"] = 1;
            // A birth date 40 years and one day ago puts the 40th birthday yesterday, so the
            // whole-year age is exactly 40 whatever today's date is.
            p["birth_date"] = DateTime.Today.AddYears(-40).AddDays(-1);
            patient.c_patient.Rows.Add(p);
            var order = new Order();
            var o = order.c_order.Newc_orderRow();
            o["order_key"] = 1;
            o["indication"] = "Chest pain";
            order.c_order.Rows.Add(o);
            var container = new StudyContainer { patient = patient, order = order };

            Assert.Equal("40", CustomFieldsHelper.PatientAgeYearsOnly(container));
            // The container has only patient and order set; the chief complaint is read from the
            // order's indication column.
            Assert.Equal("Chest pain", CustomFieldsHelper.ChiefComplaint(container));
        }
    }
}
