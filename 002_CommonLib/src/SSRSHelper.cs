/*
 * Renders reports held on a report server through the ReportViewer ServerReport class, and fills
 * report parameters from data rows. The render methods that take a server path build a
 * ServerReport for the URL and report path and copy parameter values from the DataRow array.
 * RenderReportTo and RenderReportToPDF then render the report in one call; RenderReportToTiffs
 * instead fetches the pages one stream at a time. Both SetParameters methods follow one rule: each
 * report parameter takes the distinct values of the column with the same name. A required
 * parameter with no such column, no values and no query-based default throws ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Text;
using System.Security.Principal;
using System.Data;
using System.IO;

using Microsoft.Reporting.WinForms;

namespace CommonLib
{
    public static class SSRSHelper
    {
        /// <summary>
        /// Credentials are attached only when both the configured user name and password are
        /// non-empty; otherwise the ServerReport keeps its default credentials. An invalid server
        /// URL makes the Uri constructor throw UriFormatException before any server call.
        /// </summary>
        private static ServerReport ConstructServerReport(string aReportServerPath, string aReportName)
        {
            ServerReport serverReport = new ServerReport();
            serverReport.ReportServerUrl = new Uri(aReportServerPath);
            serverReport.ReportPath = aReportName;

            if (!string.IsNullOrEmpty(CommonLib.Configuration.Config.ReportServerUserName.CurrentValue) && !string.IsNullOrEmpty(CommonLib.Configuration.Config.ReportServerPassword.CurrentValue))
            {
                string userName = CommonLib.Configuration.Config.ReportServerUserName.CurrentValue;
                string password = CommonLib.Configuration.Config.ReportServerPassword.CurrentValue;
                serverReport.ReportServerCredentials.NetworkCredentials = new NetworkCredential(userName, password);
            }
            return serverReport;
        }
       
        /// <summary>
        /// Renders in a single call with no device info. The bytes are returned under Content, with
        /// the MIME type and file extension the server reports. The Encoding entry is always the
        /// fixed text BASE64; the encoding, streams and warnings from Render are not passed on.
        /// </summary>
        private static Dictionary<string, object> RenderReport(ServerReport aReportServer, string aFormat)
        {
            string deviceInfo = null;
            string mimeType;
            string encoding;
            string extension;

            // Other variables
            string[] streams;
            Warning[] warnings;
            
            var content = aReportServer.Render(aFormat, deviceInfo, out mimeType, out encoding, out extension, out streams, out warnings);

            return new Dictionary<string, object>()
            {
                { "Content", content },
                { "Mime", mimeType},
                { "Encoding", "BASE64" },
                { "Extension", extension }
            };
        }

        /// <summary>
        /// The format name goes straight to Render, and callers read the byte array from the
        /// Content key of the returned dictionary.
        /// </summary>
        public static Dictionary<string, object> RenderReportTo(string aReportFormat, string aReportServerPath, string aReportName, DataRow[] aContextRows)
        {
            var outputServerReport = ConstructServerReport(aReportServerPath, aReportName);
            SetParametersFromContextRows(outputServerReport, aContextRows);
            return RenderReport(outputServerReport, aReportFormat);
        }

        public static byte[] RenderReportToPDF(string aReportServerPath, string aReportName, DataRow[] aContextRows)
        {
            var outputServerReport = ConstructServerReport(aReportServerPath, aReportName);
            SetParametersFromContextRows(outputServerReport, aContextRows);
            return (byte[])RenderReport(outputServerReport, "PDF")["Content"];
        }

        public static List<Stream> RenderReportToTiffs(string aReportServerPath, string aReportName, DataRow[] aContextRows, string aOutputFormat = "EMF")
        {
            var outputServerReport = ConstructServerReport(aReportServerPath, aReportName);
            SetParametersFromContextRows(outputServerReport, aContextRows);
            return RenderReportToTiffs(outputServerReport, aOutputFormat);
        }

        /// <summary>
        /// Renders page by page through the IMAGE format. The first call asks the server to persist
        /// all rendered streams, and each later call fetches the next one. The loop ends at the
        /// first empty stream, which is not added, so a three-page report yields three streams. The
        /// streams are not disposed here; the caller owns them.
        /// </summary>
        public static List<Stream> RenderReportToTiffs(ServerReport aReportServer, string aOutputFormat = "EMF")
        {
            List<Stream> tiffStreams = new List<Stream>();
            ServerReport serverReport = aReportServer;
            // The device info wraps the output format in an OutputFormat element inside
            // DeviceInfo, so by default EMF page images are requested.
            StringBuilder deviceInfo = new StringBuilder();
            deviceInfo.Append("<DeviceInfo>");
            deviceInfo.Append(" <OutputFormat>"+ aOutputFormat  +"</OutputFormat>");
            deviceInfo.Append("</DeviceInfo>");

            string mimeType;
            string encoding;
            // Get the tiffStreams for the report.
            Stream reportTiffStream = null;
            
            NameValueCollection queryString = null;
            do
            {
                // The stream count doubles as a call counter. While nothing has been collected,
                // the request carries rs:PersistStreams; once a page is stored, it carries
                // rs:GetNextStream.
                if (tiffStreams.Count == 0)
                {
                    // Output PersistStreams in the first call
                    queryString = new NameValueCollection();
                    queryString.Add("rs:PersistStreams", "true");
                }
                else
                {
                    // Fetch the tiffStreams in subsequent calls
                    queryString = new NameValueCollection();
                    queryString.Add("rs:GetNextStream", "true");
                }
                reportTiffStream = serverReport.Render("IMAGE", deviceInfo.ToString(), queryString, out mimeType, out encoding);

                if (reportTiffStream.Length > 0)
                {
                    tiffStreams.Add(reportTiffStream);
                }
            } while (reportTiffStream.Length > 0);

            deviceInfo = null;
            return tiffStreams;
        }

        /// <summary>
        /// Report parameters are matched to columns by name. A non-null aContextRows must hold at
        /// least one row, because column presence is checked on the first row's table. A null array
        /// leaves the report's parameters untouched.
        /// </summary>
        public static void SetParametersFromContextRows(ServerReport aServerReport, DataRow[] aContextRows)
        {
            var parameterInfoCollection = aServerReport.GetParameters();

            if(aContextRows != null)
            {
                var rptCollection = new List<ReportParameter>();
                foreach (ReportParameterInfo parameterInfo in parameterInfoCollection)
                {
                    var param = new ReportParameter();
                    param.Name = parameterInfo.Name;
                    List<string> vals = new List<string>();

                    if (aContextRows[0].Table.Columns.Contains(parameterInfo.Name))
                    {
                        foreach (DataRow x in aContextRows)
                        {
                            // Keeps distinct, non-empty text values in row order. DBNull becomes
                            // an empty string through ToString and is skipped along with it, so
                            // rows holding A, A, empty and DBNull give the parameter just A.
                            if (!vals.Contains(x[parameterInfo.Name].ToString()) && !String.IsNullOrEmpty(x[parameterInfo.Name].ToString()) && x[parameterInfo.Name] != DBNull.Value)
                            {
                                vals.Add(x[parameterInfo.Name].ToString());
                            }
                        }
                    }
                    else if (!parameterInfo.Nullable && parameterInfo.Values.Count == 0 && !parameterInfo.AreDefaultValuesQueryBased)
                    {
                        // Thrown only when there is no matching column and the parameter is not
                        // nullable, has no values of its own and has no query-based default. Other
                        // parameters without a column are still sent, with an empty value list.
                        throw new ArgumentException(String.Format("Required report parameter {0} is not specified", parameterInfo.Name));
                    }

                    if (vals.Count > 0)
                        param.Values.AddRange(vals.ToArray());

                    rptCollection.Add(param);
                    
                }

                if(rptCollection.Count == parameterInfoCollection.Count)     // Only change if all parameters are set through some values.
                    aServerReport.SetParameters(rptCollection.ToArray());
            }
        }

        /// <summary>
        /// Same mapping as SetParametersFromContextRows, but for a LocalReport and reading only the
        /// first table of the DataSet. A null DataSet leaves the parameters as they are; a DataSet
        /// with no tables makes Tables[0] throw.
        /// </summary>
        public static void SetParametersFromDataSet(LocalReport aLocalReport, DataSet aDS)
        {
            var parameterInfoCollection = aLocalReport.GetParameters();

            if (aDS != null)
            {
                var rptCollection = new List<ReportParameter>();
                foreach (ReportParameterInfo parameterInfo in parameterInfoCollection)
                {
                    var param = new ReportParameter();
                    param.Name = parameterInfo.Name;
                    List<string> vals = new List<string>();

                    if (aDS.Tables[0].Columns.Contains(parameterInfo.Name))
                    {
                        foreach (DataRow x in aDS.Tables[0].Rows)
                        {
                            // Unlike the context-row version, empty strings are kept as values;
                            // only DBNull and repeated values are skipped, so A, empty, A gives A
                            // and an empty string.
                            if (!vals.Contains(x[parameterInfo.Name].ToString()) && x[parameterInfo.Name] != DBNull.Value)
                            {
                                vals.Add(x[parameterInfo.Name].ToString());
                            }
                        }
                    }
                    else if (!parameterInfo.Nullable && parameterInfo.Values.Count == 0 && !parameterInfo.AreDefaultValuesQueryBased)
                    {
                        throw new ArgumentException(String.Format("Required report parameter {0} is not specified", parameterInfo.Name));
                    }
                    

                    if(vals.Count > 0)
                        param.Values.AddRange(vals.ToArray());

                    rptCollection.Add(param);
                }

                if (rptCollection.Count == parameterInfoCollection.Count)     // Only change if all parameters are set through some values.
                    aLocalReport.SetParameters(rptCollection.ToArray());
            }
        }
    }
}
