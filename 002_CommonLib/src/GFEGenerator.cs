/*
 * Builds a good faith estimate report in several steps. It fills an in-memory DataSet from
 * patient, order, study and site records, binds its tables as named ReportDataSource objects, and
 * renders a LocalReport either as one TIFF byte array or as a list of EMF page streams.
 * PrepareReport chooses the report definition. When a template name is configured, it downloads
 * the definition from a report server, caches the bytes briefly and retries once, then writes them
 * to a random file; if no file results, it copies a local .rdlc to that path instead. The render
 * methods delete that file and dispose the report in their finally blocks. The sample methods feed
 * the same pipeline with fixed rows so the layout can be checked without real records.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Principal;
using System.ServiceModel;
using CommonLib.Validation.Interfaces.DataSetInterfaces;
using Microsoft.Reporting.WinForms;
using CommonLib.Configuration;
using System.Drawing.Printing;
using System.Text;

namespace CommonLib
{
    /// <summary>
    /// Every member is static, so the template cache prefix, the download lock and the logging flag
    /// below are shared by all callers on all threads.
    /// </summary>
    public class GFEGenerator
    {
        /// <summary>
        /// Set after the first template-download failure, so PrepareReport logs that exception once
        /// per process rather than on every report.
        /// </summary>
        private static bool sLoggedTemplateReportServerException = false;
		/// <summary>
		/// Prefix of the cache key for downloaded template bytes: a template name of GFE gives the
		/// key GFETemplate_GFE.
		/// </summary>
		private static readonly string sCachePrefix = "GFETemplate_";
        /// <summary>
        /// Serializes the report-server download in getReportFromServer across threads.
        /// </summary>
        private static object sLockObject = new object();

        /// <summary>
        /// Gets the good faith estimate report byte array.
        /// </summary>
        /// <param name="aPatient">A patient.</param>
        /// <param name="aVisit">A visit.</param>
        /// <param name="aOrder">A order.</param>
        /// <param name="aStudy">A study.</param>
        /// <param name="aProcedureCodeDT">A procedure code data table.</param>
        /// <param name="aBillingCodeDT">A billing code data table.</param>
        /// <param name="aOrgSiteDT">A org site data table.</param>
        /// <param name="aSiteCode">The site code.</param>
        /// <returns>A byte array.</returns>
        public static byte[] ShowGoodFaithEstimate(IPatientDS aPatient, IVisitDS aVisit, IOrderDS aOrder, IStudyDS aStudy, DataTable aProcedureCodeDT, DataTable aBillingCodeDT, DataTable aOrgSiteDT, string aSiteCode, DataTable aLogoDT)
        {
            // GetGenericDataSet creates the four fixed tables, and PopulateDSFromPatientData fills
            // them and adds the two lookup tables, so both must run before the tables are read
            // below.
            var dataSet = GetGenericDataSet();
            PopulateDSFromPatientData(dataSet, aPatient, aVisit, aOrder, aStudy, aProcedureCodeDT, aBillingCodeDT, aOrgSiteDT, aSiteCode);

            // Each source name must match a data set name declared in the report template, or the
            // report cannot bind that data; the logo table is passed through without entering the
            // DataSet.
            ReportDataSource PatientDetails = new ReportDataSource("PatientDetails", dataSet.Tables["PatientDetails"]);
            ReportDataSource BilledProcedures = new ReportDataSource("BilledProcedures", dataSet.Tables["BilledProcedures"]);
            ReportDataSource SiteDetails = new ReportDataSource("SiteDetails", dataSet.Tables["SiteDetails"]);
            ReportDataSource ReasonForExam = new ReportDataSource("ReasonForExam", dataSet.Tables["ReasonForExam"]);
            ReportDataSource LogoDS = new ReportDataSource("LogoDS", aLogoDT);
            ReportDataSource ProcedureCodeLookup = new ReportDataSource("ProcedureCodeLookup", dataSet.Tables["ProcedureCodeLookup"]);
            ReportDataSource BillingCodeLookup = new ReportDataSource("BillingCodeLookup", dataSet.Tables["BillingCodeLookup"]);

            // Renders as a single TIFF byte array; the report matches sources by name, not by
            // array position.
            return GenerateReportBytes(new ReportDataSource[]
                {
                    BilledProcedures,
                    PatientDetails,
                    SiteDetails,
                    ReasonForExam,
                    LogoDS,
                    ProcedureCodeLookup,
                    BillingCodeLookup
                });
        }

        /// <summary>
        /// Gets the good faith estimate report as a list of streams
        /// </summary>
        /// <param name="aPatient">A patient.</param>
        /// <param name="aVisit">A visit.</param>
        /// <param name="aOrder">A order.</param>
        /// <param name="aStudy">A study.</param>
        /// <param name="aProcedureCodeDT">A procedure code data table.</param>
        /// <param name="aBillingCodeDT">A billing code data table.</param>
        /// <param name="aOrgSiteDT">A org site data table.</param>
        /// <param name="aSiteCode">The site code.</param>
        /// <returns>A list of streams.</returns>
        public static List<Stream> ShowGoodFaithEstimateStreams(IPatientDS aPatient, IVisitDS aVisit, IOrderDS aOrder, IStudyDS aStudy, DataTable aProcedureCodeDT, DataTable aBillingCodeDT, DataTable aOrgSiteDT, string aSiteCode, DataTable aLogoDT)
        {
            // Same data preparation as ShowGoodFaithEstimate; only the rendering step differs.
            var dataSet = GetGenericDataSet();
            PopulateDSFromPatientData(dataSet, aPatient, aVisit, aOrder, aStudy, aProcedureCodeDT, aBillingCodeDT, aOrgSiteDT, aSiteCode);

            ReportDataSource PatientDetails = new ReportDataSource("PatientDetails", dataSet.Tables["PatientDetails"]);
            ReportDataSource BilledProcedures = new ReportDataSource("BilledProcedures", dataSet.Tables["BilledProcedures"]);
            ReportDataSource SiteDetails = new ReportDataSource("SiteDetails", dataSet.Tables["SiteDetails"]);
            ReportDataSource ReasonForExam = new ReportDataSource("ReasonForExam", dataSet.Tables["ReasonForExam"]);
            ReportDataSource LogoDS = new ReportDataSource("LogoDS", aLogoDT);
            ReportDataSource ProcedureCodeLookup = new ReportDataSource("ProcedureCodeLookup", dataSet.Tables["ProcedureCodeLookup"]);
            ReportDataSource BillingCodeLookup = new ReportDataSource("BillingCodeLookup", dataSet.Tables["BillingCodeLookup"]);

            // Returns one rewound MemoryStream per rendered page, and the caller owns these
            // streams.
            return GenerateReportStreams(new ReportDataSource[]
                {
                    BilledProcedures,
                    PatientDetails,
                    SiteDetails,
                    ReasonForExam,
                    LogoDS,
                    ProcedureCodeLookup,
                    BillingCodeLookup
                });
        }

        /// <summary>
        /// Use this method to view how the GFE report will look.
        /// Intentionally not optimized since this is for testing.
        /// </summary>
        /// <returns></returns>
        public static byte[] ShowGoodFaithEstimateSample(DataTable aLogoDT, DataTable aProcedureCodeDT, DataTable aBillingCodeDT)
        {
            // Builds the same four tables as GetGenericDataSet but inline, with fixed sample rows,
            // so the template can be previewed without patient records.
            DataSet GFEdataset = new DataSet();

            // Tables are addressed by index below, so the order of adding them fixes each index: 0
            // BilledProcedures, 1 PatientDetails, 2 SiteDetails, 3 ReasonForExam.
            GFEdataset.Tables.Add(new DataTable("BilledProcedures"));
            GFEdataset.Tables[0].Columns.AddRange(new DataColumn[]
            {
                new DataColumn("service_date", typeof(DateTime)),
                new DataColumn("procedure_code", typeof(string)),
                new DataColumn("procedure_description", typeof(string)),
                new DataColumn("billing_code", typeof(string)),
                new DataColumn("quantity", typeof(Int32)),
                new DataColumn("billing_description", typeof(string)),
                new DataColumn("requires_contrast_flag", typeof(string)),
                new DataColumn("charge", typeof(decimal)),
                new DataColumn("total", typeof(decimal))
            });

            // Rows.Add assigns the array's values to the columns in order, starting with
            // service_date, and any column past the array's length keeps its default value.
            GFEdataset.Tables[0].Rows.Add(new object[]{
                new DateTime(2021,01,11)
                ,"CT66"
                ,"CT Chest"
                ,"CT66"
				,1
                ,"CT Chest Billing Desc"
                ,"650.25"
                ,"650.25"
            });

            GFEdataset.Tables[0].Rows.Add(new object[]{
                new DateTime(2021,01,11)
                ,"MR13"
                ,"MR Brain"
                ,"MR13"
				,1
                ,"MR Brain Billing Desc"
                ,"445.75"
                ,"445.75"
            });

            // Reuses procedure MR13 with a second billing code, showing one procedure billed under
            // two codes.
            GFEdataset.Tables[0].Rows.Add(new object[]{
                new DateTime(2021,01,11)
                ,"MR13"
                ,"MR Brain"
                ,"MR14"
                ,1
                ,"MR Neck Billing Desc"
                ,"245.75"
                ,"245.75"
            });

            GFEdataset.Tables.Add(new DataTable("PatientDetails"));
            GFEdataset.Tables[1].Columns.AddRange(new DataColumn[]
            {
                new DataColumn("patient_name", typeof(string)),
                new DataColumn("street_address", typeof(string)),
                new DataColumn("city", typeof(string)),
                new DataColumn("state", typeof(string)),
                new DataColumn("zip", typeof(string)),
                new DataColumn("phone", typeof(string)),
                new DataColumn("dob", typeof(DateTime)),
                new DataColumn("calvero", typeof(string)),
                new DataColumn("primary_language_code", typeof(string))
            });

            GFEdataset.Tables[1].Rows.Add(new object[]{
                "John Doe"
                ,"23 Charlie St"
                ,"Cornwall"
                ,"PE"
                ,"90210"
                ,"(902) 555-1212"
                ,new DateTime(2021,01,15)
                ,"A12375"
				,"EN"
            });
            
            GFEdataset.Tables.Add (new DataTable("SiteDetails"));
            GFEdataset.Tables[2].Columns.AddRange (new DataColumn[]
            {
                new DataColumn("practice_code", typeof(string)),
				new DataColumn("tax_id", typeof(string)),
				new DataColumn("npi", typeof(string)),
				new DataColumn("address_line1", typeof(string)),
				new DataColumn("address_line2", typeof(string)),
            });

            GFEdataset.Tables[2].Rows.Add(new object[]{
                "CA"
                ,"T123"
                ,"55221"
				,"67 Hilmore St"
				,"Charlottetown"
            });

            // ReasonForExam gets no row, so the sample renders with that table empty.
            GFEdataset.Tables.Add(new DataTable("ReasonForExam"));
            GFEdataset.Tables[3].Columns.Add("reason_for_exam", typeof(string));

            // The lookup tables copy matching rows from the supplied reference tables; codes
            // missing from them add nothing, and both tables need a primary key for Rows.Find.
            List<string> procedureCodes = new List<string>(new string[]{ "CT66" , "MR13" });
            PopulateProcedureLookupRows(GFEdataset, procedureCodes, aProcedureCodeDT);

            List<string> billingCodes = new List<string>(new string[] { "CT66", "MR13", "MR14" });
            PopulateBillingCodeLookupRows(GFEdataset, billingCodes, aBillingCodeDT);

            // Bound under the same names as the real report, so the template reads sample and real
            // data alike.
            ReportDataSource PatientDetails = new ReportDataSource("PatientDetails", GFEdataset.Tables["PatientDetails"]);
            ReportDataSource BilledProcedures = new ReportDataSource("BilledProcedures", GFEdataset.Tables["BilledProcedures"]);
            ReportDataSource SiteDetails = new ReportDataSource("SiteDetails", GFEdataset.Tables["SiteDetails"]);
            ReportDataSource ReasonForExam = new ReportDataSource("ReasonForExam", GFEdataset.Tables["ReasonForExam"]);
            ReportDataSource LogoDS = new ReportDataSource("LogoDS", aLogoDT);
            ReportDataSource ProcedureCodeLookup = new ReportDataSource("ProcedureCodeLookup", GFEdataset.Tables["ProcedureCodeLookup"]);
            ReportDataSource BillingCodeLookup = new ReportDataSource("BillingCodeLookup", GFEdataset.Tables["BillingCodeLookup"]);

            return GenerateReportBytes(new ReportDataSource[]
                {
                    BilledProcedures,
                    PatientDetails,
                    SiteDetails,
                    ReasonForExam,
                    LogoDS,
                    ProcedureCodeLookup,
                    BillingCodeLookup
                });
        }

        /// <summary>
        /// Use this method to view the streams of a sample of how the GFE report will look.
        /// Intentionally not optimized since this is for testing.
        /// </summary>
        /// <param name="aLogoDT">A logo data table.</param>
        /// <param name="aProcedureCodeDT">A procedure code data table.</param>
        /// <param name="aBillingCodeDT">A billing code data table.</param>
        /// <returns>A list of streams.</returns>
        public static List<Stream> ShowGoodFaithEstimateSampleStreams(DataTable aLogoDT, DataTable aProcedureCodeDT, DataTable aBillingCodeDT)
        {
            // Same sample data as ShowGoodFaithEstimateSample; only the final call differs,
            // returning page streams instead of a TIFF array.
            DataSet GFEdataset = new DataSet();

            GFEdataset.Tables.Add(new DataTable("BilledProcedures"));
            GFEdataset.Tables[0].Columns.AddRange(new DataColumn[]
            {
                new DataColumn("service_date", typeof(DateTime)),
                new DataColumn("procedure_code", typeof(string)),
                new DataColumn("procedure_description", typeof(string)),
                new DataColumn("billing_code", typeof(string)),
                new DataColumn("quantity", typeof(Int32)),
                new DataColumn("billing_description", typeof(string)),
                new DataColumn("requires_contrast_flag", typeof(string)),
                new DataColumn("charge", typeof(decimal)),
                new DataColumn("total", typeof(decimal))
            });

            GFEdataset.Tables[0].Rows.Add(new object[]{
                new DateTime(2021,01,11)
                ,"CT66"
                ,"CT Chest"
                ,"CT66"
				,1
                ,"CT Chest Billing Desc"
                ,"650.25"
                ,"650.25"
            });

            GFEdataset.Tables[0].Rows.Add(new object[]{
                new DateTime(2021,01,11)
                ,"MR13"
                ,"MR Brain"
                ,"MR13"
				,1
                ,"MR Brain Billing Desc"
                ,"445.75"
                ,"445.75"
            });

            GFEdataset.Tables[0].Rows.Add(new object[]{
                new DateTime(2021,01,11)
                ,"MR13"
                ,"MR Brain"
                ,"MR14"
                ,1
                ,"MR Neck Billing Desc"
                ,"245.75"
                ,"245.75"
            });

            GFEdataset.Tables.Add(new DataTable("PatientDetails"));
            GFEdataset.Tables[1].Columns.AddRange(new DataColumn[]
            {
                new DataColumn("patient_name", typeof(string)),
                new DataColumn("street_address", typeof(string)),
                new DataColumn("city", typeof(string)),
                new DataColumn("state", typeof(string)),
                new DataColumn("zip", typeof(string)),
                new DataColumn("phone", typeof(string)),
                new DataColumn("dob", typeof(DateTime)),
                new DataColumn("calvero", typeof(string)),
                new DataColumn("primary_language_code", typeof(string))
            });

            GFEdataset.Tables[1].Rows.Add(new object[]{
                "John Doe"
                ,"23 Charlie St"
                ,"Cornwall"
                ,"PE"
                ,"90210"
                ,"(902) 555-1212"
                ,new DateTime(2021,01,15)
                ,"A12375"
				,"EN"
            });
            
            GFEdataset.Tables.Add (new DataTable("SiteDetails"));
            GFEdataset.Tables[2].Columns.AddRange (new DataColumn[]
            {
                new DataColumn("practice_code", typeof(string)),
				new DataColumn("tax_id", typeof(string)),
				new DataColumn("npi", typeof(string)),
				new DataColumn("address_line1", typeof(string)),
				new DataColumn("address_line2", typeof(string)),
            });

            GFEdataset.Tables[2].Rows.Add(new object[]{
                "CA"
                ,"T123"
                ,"55221"
				,"67 Hilmore St"
				,"Charlottetown"
            });

            GFEdataset.Tables.Add(new DataTable("ReasonForExam"));
            GFEdataset.Tables[3].Columns.Add("reason_for_exam", typeof(string));

            List<string> procedureCodes = new List<string>(new string[] { "CT66", "MR13" });
            PopulateProcedureLookupRows(GFEdataset, procedureCodes, aProcedureCodeDT);

            List<string> billingCodes = new List<string>(new string[] { "CT66", "MR13", "MR14" });
            PopulateBillingCodeLookupRows(GFEdataset, billingCodes, aBillingCodeDT);

            ReportDataSource PatientDetails = new ReportDataSource("PatientDetails", GFEdataset.Tables["PatientDetails"]);
            ReportDataSource BilledProcedures = new ReportDataSource("BilledProcedures", GFEdataset.Tables["BilledProcedures"]);
            ReportDataSource SiteDetails = new ReportDataSource("SiteDetails", GFEdataset.Tables["SiteDetails"]);
            ReportDataSource ReasonForExam = new ReportDataSource("ReasonForExam", GFEdataset.Tables["ReasonForExam"]);
            ReportDataSource LogoDS = new ReportDataSource("LogoDS", aLogoDT);
            ReportDataSource ProcedureCodeLookup = new ReportDataSource("ProcedureCodeLookup", GFEdataset.Tables["ProcedureCodeLookup"]);
            ReportDataSource BillingCodeLookup = new ReportDataSource("BillingCodeLookup", GFEdataset.Tables["BillingCodeLookup"]);

            // Each page comes back as a separate EMF stream rewound to position zero.
            return GenerateReportStreams(new ReportDataSource[]
                {
                    BilledProcedures,
                    PatientDetails,
                    SiteDetails,
                    ReasonForExam,
                    LogoDS,
                    ProcedureCodeLookup,
                    BillingCodeLookup
                });
        }

        /// <summary>
        /// Save the good faith estimate report.
        /// </summary>
        /// <param name="aOutputFileName">The output file name.</param>
        /// <param name="aDataSources">A data sources.</param>
        private static void GenerateReport(string aOutputFileName, ReportDataSource[] aDataSources)
        {
            // Writes the rendered TIFF bytes to the given path, replacing any existing file.
            File.WriteAllBytes(aOutputFileName, GenerateReportBytes(aDataSources));
        }

        /// <summary>
        /// Gets the reporting service url.
        /// </summary>
        /// <param name="rs"></param>
        /// <returns>A string.</returns>
        public static string GetReportingServiceUrl(ReportServer.ReportingService2010SoapClient rs)
        {
            string reportURL = Config.ReportServerUrl.CurrentValue;

            //Ensure the url ends with "/" for SSRS
            if (!reportURL.EndsWith("/"))
            {
                reportURL = reportURL + "/";
            }

            // Appends the SOAP endpoint name: a configured root ending in ReportServer yields
            // ReportServer/ReportService2010.asmx, and a root that already ends in a slash gets no
            // second one.
            return reportURL + "ReportService2010.asmx"; ;
        }

        /// <summary>
        /// Generate a report as a byte array.
        /// </summary>
        /// <param name="aDataSources">A data sources.</param>
        /// <returns>A byte array.</returns>
        public static byte[] GenerateReportBytes(ReportDataSource[] aDataSources, string wProjectName = "")
        {
            // PrepareReport writes the report definition to a file that Render still needs, which
            // is why deleting it waits for the finally block.
            LocalReport lr = PrepareReport(aDataSources, wProjectName);
            try
            {
                // The Image renderer, with OutputFormat set to tiff in the device info, returns
                // the whole report as one byte array.
                return lr.Render("Image", CreateTiffDeviceInfo(lr));
            }
            finally
            {
                //Clean up the temp file if it was created for the report
                if (File.Exists(lr.ReportPath))
                {
                    File.Delete(lr.ReportPath);
                }
                // Dispose runs even when rendering throws, after the temporary definition file has
                // been removed.
                lr.Dispose();
            }
        }

        /// <summary>
        /// Generate a report as a list of streams.
        /// </summary>
        /// <param name="aDataSources">A data sources.</param>
        /// <returns>A list of streams.</returns>
        public static List<Stream> GenerateReportStreams(ReportDataSource[] aDataSources, string wProjectName = "")
        {
            LocalReport lr = PrepareReport(aDataSources, wProjectName);
            try
            {
                // Uses the same device info as the TIFF path but with EMF output, which the Image
                // renderer delivers through the stream callback.
                string deviceInfo = CreateTiffDeviceInfo(lr, "EMF");

                StringBuilder sb = new StringBuilder();
                Warning[] warnings;

                List<Stream> wStreams = new List<Stream>();

                // Render calls this callback for each stream it produces; every new MemoryStream
                // is recorded in wStreams in creation order, so the list ends up holding the pages
                // in sequence.
                CreateStreamCallback callback = (string name, string fileNameExtension, Encoding encoding,
                           string mimeType, bool willSeek) =>
                {
                    Stream stream = new MemoryStream();
                    wStreams.Add(stream);
                    return stream;
                };

                // Rendering fills wStreams through the callback before this call returns.
                lr.Render("Image", deviceInfo, callback, out warnings);

                // Writing leaves each stream positioned at its end, so rewinding lets callers read
                // every page from the start.
                foreach (Stream stream in wStreams)
                {
                    stream.Position = 0;
                }

                // The finally block runs before the caller receives the list; the pages live in
                // memory, so deleting the definition file does not affect them.
                return wStreams;
            }
            finally
            {
                //Clean up the temp file if it was created for the report
                if (File.Exists(lr.ReportPath))
                {
                    File.Delete(lr.ReportPath);
                }
                lr.Dispose();
            }
        }

        /// <summary>
        /// Creates a LocalReport bound to a newly written report definition file and to the given
        /// data sources. The caller must delete the file at ReportPath and dispose the report.
        /// </summary>
        private static LocalReport PrepareReport(ReportDataSource[] aDataSources, string wProjectName = "")
        {
            LocalReport lr = new LocalReport();
            string outputFile = string.Empty;

            // With a project name, the definition goes to the system temp folder; without one, a
            // bare random file name is used, which resolves against the process's current
            // directory.
            if (!string.IsNullOrEmpty(wProjectName))
            {
                outputFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            }
            else
            {
                outputFile = Path.GetRandomFileName();
            }

            //Try The SSRS Version if it is colfigured
            if (!string.IsNullOrEmpty(Config.GoodFaithEstimateTemplate.CurrentValue))
            {
                try
                {
                    // Downloads the named template and writes it to outputFile. Its return value
                    // is not used, because the File.Exists check below decides which template is
                    // loaded.
                    getReportFromServer(outputFile, Config.GoodFaithEstimateTemplate.CurrentValue);
                }
                catch (Exception ex)
                {
                    // Only the first failure in the process is logged; later failures fall through
                    // silently to the local template.
                    if (!sLoggedTemplateReportServerException)
                    {
                        Logger.WriteError(ex.ToString());
                        sLoggedTemplateReportServerException = true;
                    }
                    // eat server side template exceptions. The SSRS starter template work around seems to cause a random exception 
                    // Fall back to local version
                }
            }

            // If neither the download nor the copy below produces the file, File.Copy throws and
            // no report is prepared, so the local template has to sit beside the assembly for the
            // fallback to work.
            if (File.Exists(outputFile))
            {
                // assume that the call to get report template from SSRS earlier succeeded
                lr.ReportPath = outputFile;
            }
            else
            {
                //Copy the local template to the output file
                File.Copy(GetGFETemplateReportPath("Good Faith Estimate2.rdlc"), outputFile);
                lr.ReportPath = outputFile;
            }

            // Clears any existing sources before adding the caller's, so the report holds exactly
            // the supplied set.
            lr.DataSources.Clear();
            foreach (var aDataSource in aDataSources)
            {
                lr.DataSources.Add(aDataSource);
            }
            // Refresh makes the report process the definition path and data sources just assigned,
            // before any render call.
            lr.Refresh();

            return lr;
        }

        /// <summary>
        /// Builds the Image renderer's DeviceInfo XML. Page height and width come from the
        /// template's default page settings, while all four margins are fixed at 25 hundredths, so
        /// an 850 by 1100 page gives PageWidth 8.5in, PageHeight 11in and margins of 0.25in.
        /// </summary>
        private static string CreateTiffDeviceInfo(LocalReport aLocalReport, string Format = "tiff")
        {
            ReportPageSettings settings = aLocalReport.GetDefaultPageSettings(); // get the page settings from the file
            // PaperSize Height and Width are in hundredths of an inch, the unit ToInches expects.
            PageSettings initialPageSettings = new PageSettings()
            {
                PaperSize = settings.PaperSize,
                Margins = settings.Margins
            };
            PaperSize paperSize = initialPageSettings.PaperSize;
            Margins margins = initialPageSettings.Margins;

            // Placeholders fill OutputFormat with Format, then the top, left, right and bottom
            // margins, then the height and width.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                @"<DeviceInfo><OutputFormat>{0}</OutputFormat><StartPage>0</StartPage><EndPage>0</EndPage><MarginTop>{1}</MarginTop><MarginLeft>{2}</MarginLeft><MarginRight>{3}</MarginRight><MarginBottom>{4}</MarginBottom><PageHeight>{5}</PageHeight><PageWidth>{6}</PageWidth></DeviceInfo>", Format, ToInches(25), ToInches(25), ToInches(25), ToInches(25), ToInches(paperSize.Height), ToInches(paperSize.Width));
        }
        /// <summary>
        /// Converts hundredths of an inch to an inch string: 25 gives 0.25in and 1100 gives 11in.
        /// </summary>
        private static string ToInches(int hundrethsOfInch)
        {
            // Dividing by 100.0 forces floating-point division; integer division would turn 25
            // into 0.
            double inches = hundrethsOfInch / 100.0;
            // InvariantCulture keeps a period as the decimal separator even on machines whose
            // culture uses a comma.
            return inches.ToString(System.Globalization.CultureInfo.InvariantCulture) + "in";
        }
                
        #region Data Set Functions

        /// <summary>
        /// Fills the generic DataSet from the supplied records. aPatient needs at least one
        /// c_patient row and aStudy must be non-null, because those steps read them without checks.
        /// </summary>
        private static void PopulateDSFromPatientData(
            DataSet aDS,
            IPatientDS aPatient,
            IVisitDS aVisit,
            IOrderDS aOrder,
            IStudyDS aStudy,
            DataTable aProcedureCodeDT,
            DataTable aBillingCodeDT,
            DataTable aOrgPracticeDT,
            string aPracticeCode)
        {
            PopulatePatientDetails(aDS, aPatient);
            PopulateBilledProcedures(aDS, aStudy, aProcedureCodeDT, aBillingCodeDT);
            PopulateSiteDetails(aDS, aOrgPracticeDT, aPracticeCode);
            PopulateReasonForExam(aDS, aOrder);
            // Runs last because it adds the ProcedureCodeLookup and BillingCodeLookup tables,
            // which the fixed set does not contain.
            PopulateLookups(aDS, aOrder, aStudy, aProcedureCodeDT, aBillingCodeDT);
        }

        /// <summary>
        /// Gathers codes from both the order items and the study items, then copies the matching
        /// reference rows into lookup tables named for the report.
        /// </summary>
        private static void PopulateLookups(DataSet aDS, IOrderDS aOrder, IStudyDS aStudy, DataTable aProcedureCodeDT, DataTable aBillingCodeDT)
        {
            List<string> procedureCodes = GetProcedureCodes(aOrder, aStudy);
            PopulateProcedureLookupRows(aDS, procedureCodes, aProcedureCodeDT);

            List<string> billingCodes = GetBillingCodes(aOrder, aStudy);
            PopulateBillingCodeLookupRows(aDS, billingCodes, aBillingCodeDT);
        }

        /// <summary>
        /// Creates BillingCodeLookup on first use, with the column names and types of
        /// aBillingCodeDT, then imports each matching reference row. It returns the table's name in
        /// aDS.
        /// </summary>
        public static string PopulateBillingCodeLookupRows(DataSet aDS, List<string> wBillingCodes, DataTable aBillingCodeDT)
        {
            if (!aDS.Tables.Contains("BillingCodeLookup"))
            {
                DataTable BillingCodeLookupDT = aDS.Tables.Add("BillingCodeLookup");
                // Only names and types are copied, not keys or constraints, so the lookup table
                // accepts duplicate rows.
                foreach (DataColumn dataColumn in aBillingCodeDT.Columns)
                {
                    BillingCodeLookupDT.Columns.Add(dataColumn.ColumnName, dataColumn.DataType);
                }
            }

            // Each code is looked up on its own, so a code listed twice, for example by both the
            // order and the study, is imported twice.
            foreach (string wILC in wBillingCodes)
            {
                // Rows.Find searches the primary key, so aBillingCodeDT must have one on the
                // billing code. A code with no match, including an empty one from a null source
                // value, is skipped.
                DataRow billingDetail = aBillingCodeDT.Rows.Find(wILC);
                if (billingDetail != null)
                {
                    // ImportRow copies the row's values into the lookup table and leaves the
                    // reference table unchanged.
                    aDS.Tables["BillingCodeLookup"].ImportRow(billingDetail);
                }
            }

            return "BillingCodeLookup";
        }

        /// <summary>
        /// Same pattern as PopulateBillingCodeLookupRows, but for procedure codes, building
        /// ProcedureCodeLookup from aProcedureCodeDT's schema.
        /// </summary>
        public static string PopulateProcedureLookupRows(DataSet aDS, List<string> aProcedureCodes, DataTable aProcedureCodeDT)
        {
            if (!aDS.Tables.Contains("ProcedureCodeLookup"))
            {
                DataTable ProcedureCodeLookupDT = aDS.Tables.Add("ProcedureCodeLookup");
                foreach (DataColumn dataColumn in aProcedureCodeDT.Columns)
                {
                    ProcedureCodeLookupDT.Columns.Add(dataColumn.ColumnName, dataColumn.DataType);
                }
            }

            foreach (string wILC in aProcedureCodes)
            {
                // Requires a primary key on aProcedureCodeDT; unknown codes add nothing.
                DataRow procedureDetail = aProcedureCodeDT.Rows.Find(wILC);
                if (procedureDetail != null)
                {
                    aDS.Tables["ProcedureCodeLookup"].ImportRow(procedureDetail);
                }
            }

            return "ProcedureCodeLookup";
        }

        /// <summary>
        /// Lists billing codes from the certification tables in the order's and the study's
        /// DataSets, order codes first. A null order or study, or a missing table, contributes
        /// nothing.
        /// </summary>
        private static List<string> GetBillingCodes(IOrderDS aOrder, IStudyDS aStudy)
        {
            List<string> billingCodes = new List<string>();

            // The table is found through c_order's parent DataSet, so c_order must belong to a
            // DataSet for this check to run.
            if (aOrder != null && aOrder.c_order.DataSet.Tables.Contains("c_order_item_certification"))
            {
                foreach (DataRow orderItemCertRow in aOrder.c_order.DataSet.Tables["c_order_item_certification"].Rows)
                {
                    // Convert.ToString turns a DBNull billing code into an empty string instead of
                    // throwing.
                    billingCodes.Add(Convert.ToString(orderItemCertRow["billing_code"]));
                }
            }
            if (aStudy != null && aStudy.c_study.DataSet.Tables.Contains("c_study_item_certification"))
            {
                foreach (DataRow studyItemCertRow in aStudy.c_study.DataSet.Tables["c_study_item_certification"].Rows)
                {
                    billingCodes.Add(Convert.ToString(studyItemCertRow["billing_code"]));
                }
            }

            return billingCodes;
        }

        /// <summary>
        /// Same gathering as GetBillingCodes, reading procedure_code from c_order_item and
        /// c_study_item.
        /// </summary>
        private static List<string> GetProcedureCodes(IOrderDS aOrder, IStudyDS aStudy)
        {
            List<string> procedureCodes = new List<string>();

            if (aOrder != null && aOrder.c_order.DataSet.Tables.Contains("c_order_item"))
            {
                foreach (DataRow orderItemRow in aOrder.c_order.DataSet.Tables["c_order_item"].Rows)
                {
                    procedureCodes.Add(Convert.ToString(orderItemRow["procedure_code"]));
                }
            }
            if (aStudy != null && aStudy.c_study.DataSet.Tables.Contains("c_study_item"))
            {
                foreach (DataRow studyItemRow in aStudy.c_study.DataSet.Tables["c_study_item"].Rows)
                {
                    procedureCodes.Add(Convert.ToString(studyItemRow["procedure_code"]));
                }
            }

            return procedureCodes;
        }

        /// <summary>
        /// Adds at most one row, holding the indication of the order's first row; with no order or
        /// no order rows, the table stays empty.
        /// </summary>
        private static void PopulateReasonForExam(DataSet aDS, IOrderDS aOrder)
        {
            if (aOrder?.c_order != null && aOrder.c_order.Rows.Count > 0)
            {
                aDS.Tables["ReasonForExam"].Rows.Add(new object[]
                {
                    Convert.ToString(aOrder.c_order.Rows[0]["indication"]),
                });
            }
        }

        /// <summary>
        /// Adds one SiteDetails row for the site matching aSiteCode, reshaping the org site
        /// columns. A null table or no match leaves SiteDetails empty.
        /// </summary>
        private static void PopulateSiteDetails(DataSet aDS, DataTable aOrgSiteDT, string aSiteCode)
        {
            if (aOrgSiteDT == null) return;
            // Rows.Find needs a primary key on aOrgSiteDT keyed by the site code.
            var siteRow = aOrgSiteDT.Rows.Find(aSiteCode);

            if (aOrgSiteDT != null && siteRow != null)
            {
                var aDsNewRow = aDS.Tables["SiteDetails"].NewRow();
                aDsNewRow["practice_code"] = siteRow["practice_code"];
                // Org site columns map to report names: tax_id_number becomes tax_id and
                // npd_client_id becomes npi.
                aDsNewRow["tax_id"] = siteRow["tax_id_number"];
                aDsNewRow["npi"] = siteRow["npd_client_id"];
                // Both street lines are joined with a space, and the report's second line holds
                // city, state and zip, so Charlottetown, PE and C1A give Charlottetown PE C1A. A
                // DBNull part becomes an empty string, not an error.
                aDsNewRow["address_line1"] = siteRow["address_line1"]?.ToString() + " " + siteRow["address_line2"]?.ToString();
                aDsNewRow["address_line2"] = siteRow["city"]?.ToString() + " " + siteRow["state"]?.ToString() +
                                             " " + siteRow["zipcode"]?.ToString();
                aDS.Tables["SiteDetails"].Rows.Add(aDsNewRow);
            }
        }

        /// <summary>
        /// Returns explicit credentials only when both user name and password are non-null and
        /// non-empty. Otherwise it uses the process's default network credentials, so the server
        /// sees the identity the process runs as.
        /// </summary>
        public static NetworkCredential GetReportServerCredentials(string reportServerUserName, string reportServerPassword)
        {
            if (reportServerUserName != null && reportServerPassword != null)
            {
                string username = reportServerUserName;
                string password = reportServerPassword;

                if (username.Length > 0 && password.Length > 0)
                {
                    return new System.Net.NetworkCredential(username, password);
                }
            }

            return System.Net.CredentialCache.DefaultNetworkCredentials;
        }

        /// <summary>
        /// Fetches the report definition named aReportName and saves it as XML at aReportFilePath.
        /// Returns true on success and false once every attempt has failed; the definition bytes
        /// are cached for two minutes under a key built from sCachePrefix.
        /// </summary>
        private static bool getReportFromServer(string aReportFilePath, string aReportName)
        {
            string wCacheKey = sCachePrefix + aReportName;
            Byte[] wData = CacheWrapper.GetData(wCacheKey) as Byte[];

			// One retry, so the loop below makes at most two attempts.
			int wRetries = 1;
			bool wFaulted = false;

			ReportServer.ReportingService2010SoapClient client = null;
			// TransportCredentialOnly sends credentials at the HTTP transport level without TLS,
			// authenticating with NTLM as set below.
			var binding = new BasicHttpBinding(BasicHttpSecurityMode.TransportCredentialOnly);
			binding.Security.Message.ClientCredentialType = BasicHttpMessageCredentialType.UserName;
			binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Ntlm;
			// Raises the reply size limit to 50,000,000 bytes so a large report definition is not
			// rejected.
			binding.MaxReceivedMessageSize = 50000000;

			// The SOAP client is built only on a cache miss; on a hit, the cached bytes are
			// written without contacting the server.
			if (wData == null)
			{
				client = new ReportServer.ReportingService2010SoapClient(binding, new System.ServiceModel.EndpointAddress(GetReportingServiceUrl(client)));

				var wCredentials = GetReportServerCredentials(Config.ReportServerUserName.CurrentValue, Config.ReportServerPassword.CurrentValue);

				// Impersonation level lets the server act as the supplied Windows identity.
				client.ClientCredentials.Windows.AllowedImpersonationLevel = TokenImpersonationLevel.Impersonation;
				client.ClientCredentials.Windows.ClientCredential = wCredentials;
			}
			// Report server paths start at the root: GFE becomes /GFE, and /GFE stays unchanged.
			string wReportPath = aReportName?.StartsWith("/") == true ? aReportName : "/" + aReportName;

			System.Xml.XmlDocument wDocument = new System.Xml.XmlDocument();

			for (int wRetry = 0; wRetry <= wRetries; wRetry++)
			{
				// The wait grows with the square of the attempt number: attempt 0 waits 0 ms and
				// attempt 1 waits 1500 ms, and the wait happens only after a failed attempt.
				int wDelay = wRetry * wRetry * 1500;
				if (wDelay > 0 && wFaulted)
					System.Threading.Thread.Sleep(wDelay);

				try
				{   
					
					if (wData == null)
					{
						// The lock lets one thread at a time call the report server.
						lock (sLockObject)
						{
							if (wData == null)
							{
								// GetItemDefinition returns the definition bytes through the out
								// parameter.
								client.GetItemDefinition(null, wReportPath, out wData);
								// Later calls within two minutes reuse these bytes instead of
								// calling the server.
								CacheWrapper.Add(wCacheKey, wData, TimeSpan.FromMinutes(2));
							}
						}
					}

					using (var wStream = new MemoryStream(wData))
					{
						// Loading into XmlDocument parses the bytes, so a non-XML reply throws
						// here and counts as a failed attempt before Save runs.
						wDocument.Load(wStream);
						wDocument.Save(aReportFilePath);
						wFaulted = false;
					}
					return true;
				}
				catch (Exception aException)
				{
					// Every failure is logged with its full exception; the extra summary line is
					// added only on the last attempt.
					wFaulted = true;
					Logger.WriteError(aException.ToString());

					if (wRetry == wRetries)
					{
						Logger.WriteError("Unable to load report template  \n" + aException.Message.ToString());
					}
				}
			}

			// Reached only when both attempts threw; PrepareReport checks for the file rather than
			// this result.
			return false;
		}

        /// <summary>
        /// Adds one BilledProcedures row for each active certification of the first active item of
        /// every study row whose status is not excluded. aStudy and its c_study table must not be
        /// null.
        /// </summary>
        public static void PopulateBilledProcedures(DataSet aDS, IStudyDS aStudy, DataTable aProcedureCodeDT, DataTable aBillingCodeDT)
        {
            foreach (DataRow study_item_row in aStudy.c_study.Rows)
            {
                // The status comparison is exact and case-sensitive, so only these four spellings
                // are excluded.
                if (!(new List<string>(new string[] {
                    "Cancelled",
                    "Discontinued",
                    "CancelTechRepReqd",
                    "Void"}).Contains(study_item_row["status_code"].ToString())))
                {
                    // FirstOrDefault returns null when no item is active, and such a study row
                    // adds no rows.
                    var study_item = study_item_row.GetChildRows("FK_study_item_study").FirstOrDefault(x => Convert.ToString(x["active_flag"]) == "Y");
                    if (study_item == null)
                    {
                        continue;
                    }

                    // Only certifications whose active_flag is Y become rows, found through the
                    // relation from the chosen item.
                    foreach (DataRow study_item_certification_row in study_item.GetChildRows("FK_c_study_item_c_study_item_certification").Where(x => Convert.ToString(x["active_flag"]) == "Y"))
                    {
                        DataRow myDSnewrow = aDS.Tables["BilledProcedures"].NewRow();
                        // scheduled_start_date must hold a DateTimeOffset, since the cast throws
                        // on DBNull; the value is converted to the machine's local time.
                        myDSnewrow["service_date"] = ((DateTimeOffset)study_item_row["scheduled_start_date"]).LocalDateTime;
                        myDSnewrow["procedure_code"] = study_item["procedure_code"];
                        myDSnewrow["billing_code"] = study_item_certification_row["billing_code"];
                        // quantity takes units as stored, so null units stay null here even though
                        // the total below treats them as 1.
                        myDSnewrow["quantity"] = study_item_certification_row["units"];
                        // A null cost counts as 0 and null units as 1 for the total, so a cost of
                        // 120 with null units totals 120.
                        Decimal cost = study_item_certification_row.IsNull("cost") ? 0.0m : Convert.ToDecimal(study_item_certification_row["cost"]);
                        int units = study_item_certification_row.IsNull("units") ? 1 : Convert.ToInt32(study_item_certification_row["units"]);
                        
                        // charge keeps the stored cost, so it stays null when cost is null, while
                        // the total uses 0.
                        myDSnewrow["charge"] = study_item_certification_row["cost"];

                        // Both reference tables need primary keys for Find; a missing procedure or
                        // billing code is allowed and handled below.
                        DataRow procedure = aProcedureCodeDT.Rows.Find(myDSnewrow["procedure_code"]);
                        DataRow billingCodes = aBillingCodeDT.Rows.Find(myDSnewrow["billing_code"]);

                        // A flag of N, in either case, means a flat charge: a cost of 100 with 3
                        // units totals 100, while any other flag, or an unknown billing code,
                        // totals 300.
                        if (billingCodes != null && billingCodes["charge_for_each_unit_flag"].ToString().ToUpper() == "N")
                        {
                            myDSnewrow["total"] = 1 * cost; 
						}
                        else
                        {
                            myDSnewrow["total"] = units * cost;
                        }

                        // With a reference row, the description reads like CT Chest(CT66), with no
                        // space before the bracket; without one, the bare procedure code is shown.
                        myDSnewrow["procedure_description"] = procedure != null ?
                            procedure["description"]?.ToString() + "(" + procedure["procedure_code"]?.ToString() + ")" 
                            : myDSnewrow["procedure_code"];

                        myDSnewrow["billing_description"] = null;
                        if (billingCodes != null)
                        {
                            // Patient-friendly text wins when present; otherwise the standard
                            // description is used.
                            myDSnewrow["billing_description"] = billingCodes.IsNull("patient_friendly_description") ? billingCodes["description"] : billingCodes["patient_friendly_description"];
                        }
                        // When both descriptions are null, the billing code itself is shown.
                        if (myDSnewrow["billing_description"] == DBNull.Value)
                        {
                            myDSnewrow["billing_description"] = myDSnewrow["billing_code"];
                        }

                        // The contrast flag defaults to N when the procedure code is not in the
                        // reference table.
                        myDSnewrow["requires_contrast_flag"] = procedure != null ? procedure["requires_contrast_flag"] : "N" ;

                        aDS.Tables["BilledProcedures"].Rows.Add(myDSnewrow);
                    }
                }
            }
        }

        /// <summary>
        /// Looks for the named .rdlc in the directory of the entry assembly, or of this assembly
        /// when there is no entry assembly, and returns its full path only when the file exists
        /// there.
        /// </summary>
        private static string GetGFETemplateReportPath(string aFileName)
        {
            var wFileName = aFileName;
            var wReportPath = "";

            var wAssembly = System.Reflection.Assembly.GetEntryAssembly() ??
                            System.Reflection.Assembly.GetAssembly(typeof(GFEGenerator));
            // If no assembly is available, a fixed base directory is used instead.
            var wBasePath = wAssembly != null ? Path.GetDirectoryName(wAssembly.Location) :
                "c:\\git\\evmefen\\source\\commonlib\\";

            // Under ASP.NET, the assembly runs from a shadow copy in Temporary ASP.NET Files, so
            // the base comes from the code base, the original location, with the file scheme
            // prefix and the CommonLib.DLL name stripped.
            if (wBasePath.Contains("Temporary ASP.NET Files"))
            {
                wBasePath = Path.GetDirectoryName(wAssembly.EscapedCodeBase);
                wBasePath = wBasePath.Replace("file:\\", "").Replace("CommonLib.DLL", "");
            }

            //Find the local copy of the report
            if (File.Exists(Path.Combine(wBasePath, wFileName)))
            {
                wReportPath = Path.Combine(wBasePath, wFileName);
            }

            return wReportPath;
        }

        /// <summary>
        /// Copies the first c_patient row into a single PatientDetails row; c_patient must have at
        /// least one row, or Rows[0] throws.
        /// </summary>
        private static void PopulatePatientDetails(DataSet aDS, IPatientDS aPatient)
        {
            DataRow myDSnewrow = aDS.Tables["PatientDetails"].NewRow();
            // The name is the first and last names joined by one space, and a DBNull part becomes
            // an empty string.
            myDSnewrow["patient_name"] = aPatient.c_patient.Rows[0]["first_name"]?.ToString() + " " + aPatient.c_patient.Rows[0]["last_name"]?.ToString();
            myDSnewrow["street_address"] = aPatient.c_patient.Rows[0]["primary_address_line1"];
            myDSnewrow["city"] = aPatient.c_patient.Rows[0]["primary_address_city"];
            myDSnewrow["state"] = aPatient.c_patient.Rows[0]["primary_address_state"];
            myDSnewrow["zip"] = aPatient.c_patient.Rows[0]["primary_address_zipcode"];
            myDSnewrow["phone"] = aPatient.c_patient.Rows[0]["home_phone_number"];
            // birth_date goes into a DateTime column, so it must hold a DateTime or DBNull.
            myDSnewrow["dob"] = aPatient.c_patient.Rows[0]["birth_date"];
            // The report's calvero column carries the patient_id value.
            myDSnewrow["calvero"] = aPatient.c_patient.Rows[0]["patient_id"];
            myDSnewrow["primary_language_code"] = aPatient.c_patient.Rows[0]["primary_language_code"];
            aDS.Tables["PatientDetails"].Rows.Add(myDSnewrow);
        }

        /// <summary>
        /// Creates the four fixed report tables. The helpers below address tables by index, so they
        /// must run in this order to give BilledProcedures index 0 through ReasonForExam index 3.
        /// </summary>
        private static DataSet GetGenericDataSet()
        {
            DataSet rDS = new DataSet();

            AddBillingDetailsTable(rDS);
            AddPatientDetailsTable(rDS);
            AddSiteDetailsTable(rDS);
            AddReasonForExamTable(rDS);

            return rDS;
        }

        private static void AddReasonForExamTable(DataSet ds)
        {
            ds.Tables.Add(new DataTable("ReasonForExam"));
            // Index 3 holds only when the three earlier tables were added first, as
            // GetGenericDataSet does.
            ds.Tables[3].Columns.Add("reason_for_exam", typeof(string));
        }

        private static void AddSiteDetailsTable(DataSet ds)
        {
            ds.Tables.Add(new DataTable("SiteDetails"));
            // Index 2 is SiteDetails only when this runs after the billing and patient tables are
            // added.
            ds.Tables[2].Columns.AddRange(new DataColumn[]
            {
                new DataColumn("practice_code", typeof(string)),
				new DataColumn("tax_id", typeof(string)),
				new DataColumn("npi", typeof(string)),
				new DataColumn("address_line1", typeof(string)),
				new DataColumn("address_line2", typeof(string))
            });
        }

        private static void AddPatientDetailsTable(DataSet ds)
        {
            ds.Tables.Add(new DataTable("PatientDetails"));
            // Index 1 assumes BilledProcedures was added just before.
            ds.Tables[1].Columns.AddRange(new DataColumn[]
            {
                new DataColumn("patient_name", typeof(string)),
                new DataColumn("street_address", typeof(string)),
                new DataColumn("city", typeof(string)),
                new DataColumn("state", typeof(string)),
                new DataColumn("zip", typeof(string)),
                new DataColumn("phone", typeof(string)),
                new DataColumn("dob", typeof(DateTime)),
                new DataColumn("calvero", typeof(string)),
                new DataColumn("primary_language_code", typeof(string))
            });
        }

        private static void AddBillingDetailsTable(DataSet ds)
        {
            ds.Tables.Add(new DataTable("BilledProcedures"));
            // Index 0 holds because this is the first table GetGenericDataSet adds.
            ds.Tables[0].Columns.AddRange(new DataColumn[]
            {
                new DataColumn("service_date", typeof(DateTime)),
                new DataColumn("procedure_code", typeof(string)),
                new DataColumn("procedure_description", typeof(string)),
                new DataColumn("billing_code", typeof(string)),
                new DataColumn("quantity", typeof(Int32)),
                new DataColumn("billing_description", typeof(string)),
                new DataColumn("requires_contrast_flag", typeof(string)),
                new DataColumn("charge", typeof(decimal)),
                new DataColumn("total", typeof(decimal))
            });
        }
        
        #endregion
    }
}
