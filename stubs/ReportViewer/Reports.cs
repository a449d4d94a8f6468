// Stand-in for Microsoft Report Viewer for Windows Forms (Microsoft.Reporting.WinForms): local
// reports (.rdlc files bound to DataTables) and server reports (definitions fetched from the
// report server's ReportService2010 SOAP endpoint). It does not lay out report definitions: a
// report renders its title, parameters and bound data as plain text, wrapped, on pages of the
// page size its definition names, as images or as PDF (through PDFsharp).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public delegate Stream CreateStreamCallback(string name, string extension, Encoding encoding, string mimeType, bool willSeek);

    public enum ProcessingMode
    {
        Local,
        Remote
    }

    public sealed class Warning
    {
        internal Warning(string aMessage)
        {
            Message = aMessage;
        }

        public string Message { get; private set; }
    }

    public sealed class ReportDataSource
    {
        public ReportDataSource()
        {
        }

        public ReportDataSource(string name, DataTable dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        public string Name { get; set; }
        public object Value { get; set; }
    }

    public sealed class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    public sealed class ReportParameter
    {
        public ReportParameter()
        {
            Values = new StringCollection();
        }

        public ReportParameter(string name, string value)
            : this()
        {
            Name = name;
            Values.Add(value);
        }

        public string Name { get; set; }
        public StringCollection Values { get; private set; }
    }

    public sealed class ReportParameterInfo
    {
        internal ReportParameterInfo(string aName, bool aNullable, IList<string> aValues, bool aQueryBased)
        {
            Name = aName;
            Nullable = aNullable;
            Values = aValues;
            AreDefaultValuesQueryBased = aQueryBased;
        }

        public string Name { get; private set; }
        public bool Nullable { get; private set; }
        public IList<string> Values { get; private set; }
        public bool AreDefaultValuesQueryBased { get; private set; }
    }

    public sealed class ReportParameterInfoCollection : ReadOnlyCollection<ReportParameterInfo>
    {
        internal ReportParameterInfoCollection(IList<ReportParameterInfo> aList)
            : base(aList)
        {
        }
    }

    public sealed class ReportPageSettings
    {
        internal ReportPageSettings(PaperSize aPaperSize, Margins aMargins)
        {
            PaperSize = aPaperSize;
            Margins = aMargins;
        }

        public PaperSize PaperSize { get; private set; }
        public Margins Margins { get; private set; }
    }

    public sealed class ReportServerCredentials
    {
        public ICredentials NetworkCredentials { get; set; }
    }

    public abstract class Report
    {
        protected readonly Dictionary<string, ReportParameter> mParameters = new Dictionary<string, ReportParameter>();

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (ReportParameter wParameter in parameters)
            {
                mParameters[wParameter.Name] = wParameter;
            }
        }

        public void SetParameters(ReportParameter parameter)
        {
            SetParameters(new[] { parameter });
        }

        /// <summary>
        /// Refresh does nothing in this stub. The real Report.Refresh makes the report reprocess
        /// its data on the next render.
        /// </summary>
        public virtual void Refresh()
        {
        }

        /// <summary>The report definition (RDL), or null when there is none.</summary>
        internal abstract XDocument Definition();

        internal abstract string Name { get; }

        internal static IEnumerable<XElement> Named(XContainer aRoot, string aLocalName)
        {
            return aRoot == null ? Enumerable.Empty<XElement>() : aRoot.Descendants().Where(x => x.Name.LocalName == aLocalName);
        }

        /// <summary>
        /// The parameters the definition declares, with the values set so far.
        /// </summary>
        public ReportParameterInfoCollection GetParameters()
        {
            List<ReportParameterInfo> wList = new List<ReportParameterInfo>();
            foreach (XElement wParameter in Named(Definition(), "ReportParameter"))
            {
                string wName = (string)wParameter.Attribute("Name");
                ReportParameter wSet;
                List<string> wValues = mParameters.TryGetValue(wName, out wSet) ? wSet.Values.Cast<string>().ToList() : new List<string>();
                bool wNullable = Named(wParameter, "Nullable").Any(x => x.Value == "true");
                bool wQueryBased = Named(wParameter, "DefaultValue").Any(x => Named(x, "DataSetReference").Any());
                wList.Add(new ReportParameterInfo(wName, wNullable, wValues, wQueryBased));
            }
            return new ReportParameterInfoCollection(wList);
        }

        /// <summary>
        /// Paper size from the definition's PageWidth/PageHeight (letter when absent), margins
        /// from its margins.
        /// </summary>
        public ReportPageSettings GetDefaultPageSettings()
        {
            XDocument wDefinition = Definition();
            int wWidth = Hundredths(Named(wDefinition, "PageWidth").FirstOrDefault(), 850);
            int wHeight = Hundredths(Named(wDefinition, "PageHeight").FirstOrDefault(), 1100);
            Margins wMargins = new Margins(
                Hundredths(Named(wDefinition, "LeftMargin").FirstOrDefault(), 100),
                Hundredths(Named(wDefinition, "RightMargin").FirstOrDefault(), 100),
                Hundredths(Named(wDefinition, "TopMargin").FirstOrDefault(), 100),
                Hundredths(Named(wDefinition, "BottomMargin").FirstOrDefault(), 100));
            return new ReportPageSettings(new PaperSize("Custom", wWidth, wHeight), wMargins);
        }

        internal static int Hundredths(XElement aElement, int aDefault)
        {
            return aElement == null ? aDefault : ReportRenderer.ToHundredths(aElement.Value, aDefault);
        }

        /// <summary>
        /// The text a rendering shows: the report's name, its parameters, then each bound table.
        /// </summary>
        internal virtual IEnumerable<string> TextLines()
        {
            yield return Name;
            foreach (ReportParameter wParameter in mParameters.Values)
            {
                yield return wParameter.Name + ": " + string.Join(", ", wParameter.Values.Cast<string>());
            }
        }
    }

    /// <summary>
    /// A report definition (.rdlc) on disk, bound to DataTables.
    /// </summary>
    public sealed class LocalReport : Report, IDisposable
    {
        public LocalReport()
        {
            DataSources = new ReportDataSourceCollection();
        }

        public string ReportPath { get; set; }
        public ReportDataSourceCollection DataSources { get; private set; }

        internal override XDocument Definition()
        {
            return string.IsNullOrEmpty(ReportPath) || !File.Exists(ReportPath) ? null : XDocument.Load(ReportPath);
        }

        /// <summary>
        /// The definition's title (its first textbox of fixed text), else the file's name: callers
        /// may copy a definition to a temporary file of random name.
        /// </summary>
        internal override string Name
        {
            get
            {
                XElement wTitle = Named(Definition(), "Textbox").Select(x => Named(x, "Value").FirstOrDefault()).FirstOrDefault(x => x != null && !x.Value.StartsWith("="));
                return wTitle != null ? wTitle.Value : Path.GetFileNameWithoutExtension(ReportPath ?? "");
            }
        }

        public byte[] Render(string format, string deviceInfo)
        {
            List<MemoryStream> wPages = new List<MemoryStream>();
            Warning[] wWarnings;
            ReportRenderer.Render(this, format, deviceInfo, true, (n, e, enc, m, s) => { MemoryStream wStream = new MemoryStream(); wPages.Add(wStream); return wStream; }, out wWarnings);
            return wPages.Count == 0 ? new byte[0] : wPages[0].ToArray();
        }

        public void Render(string format, string deviceInfo, CreateStreamCallback createStream, out Warning[] warnings)
        {
            ReportRenderer.Render(this, format, deviceInfo, false, createStream, out warnings);
        }

        internal override IEnumerable<string> TextLines()
        {
            foreach (string wLine in base.TextLines())
            {
                yield return wLine;
            }
            foreach (ReportDataSource wSource in DataSources)
            {
                yield return "";
                yield return wSource.Name;
                // Only DataTable values have their rows printed here. The real ReportDataSource
                // also binds other values, such as a DataView, a BindingSource or any IEnumerable
                // of objects. In this stub those show only the source's name.
                DataTable wTable = wSource.Value as DataTable;
                if (wTable == null)
                {
                    continue;
                }
                foreach (DataRow wRow in wTable.Rows)
                {
                    if (wRow.RowState == DataRowState.Deleted)
                    {
                        continue;
                    }
                    yield return string.Join("  ", wTable.Columns.Cast<DataColumn>()
                        .Where(x => x.DataType != typeof(byte[]))
                        .Select(x => x.ColumnName + "=" + Convert.ToString(wRow[x], CultureInfo.CurrentCulture)));
                }
            }
        }

        /// <summary>
        /// Dispose does nothing in this stub. The real LocalReport releases the resources of its
        /// report processing here.
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// A report on a report server. Its definition comes from the server's ReportService2010
    /// SOAP endpoint ({ReportServerUrl}/ReportService2010.asmx, GetItemDefinition) and is
    /// rendered here like a local report.
    /// </summary>
    public sealed class ServerReport : Report
    {
        private const string ServiceNamespace = "http://schemas.microsoft.com/sqlserver/reporting/2010/03/01/ReportServer";

        private XDocument mDefinition;
        private string mDefinitionPath;
        private List<MemoryStream> mPersistedStreams;
        private int mNextStream;

        public ServerReport()
        {
            ReportServerCredentials = new ReportServerCredentials();
        }

        public Uri ReportServerUrl { get; set; }
        public string ReportPath { get; set; }
        public ReportServerCredentials ReportServerCredentials { get; private set; }

        internal override string Name
        {
            get { return (ReportPath ?? "").Split('/').Last(); }
        }

        internal override XDocument Definition()
        {
            if (mDefinition == null || mDefinitionPath != ReportPath)
            {
                mDefinition = XDocument.Parse(Encoding.UTF8.GetString(GetItemDefinition(ReportPath)).TrimStart('\uFEFF'));
                mDefinitionPath = ReportPath;
            }
            return mDefinition;
        }

        private byte[] GetItemDefinition(string aItemPath)
        {
            XNamespace wSoap = "http://schemas.xmlsoap.org/soap/envelope/";
            XNamespace wService = ServiceNamespace;
            string wEnvelope = new XElement(wSoap + "Envelope", new XElement(wSoap + "Body",
                new XElement(wService + "GetItemDefinition", new XElement(wService + "ItemPath", aItemPath)))).ToString(SaveOptions.DisableFormatting);
            using (WebClient wClient = new WebClient())
            {
                wClient.Credentials = ReportServerCredentials.NetworkCredentials ?? CredentialCache.DefaultCredentials;
                wClient.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                wClient.Headers["SOAPAction"] = "\"" + ServiceNamespace + "/GetItemDefinition\"";
                string wUrl = ReportServerUrl.ToString().TrimEnd('/') + "/ReportService2010.asmx";
                XDocument wResponse = XDocument.Parse(Encoding.UTF8.GetString(wClient.UploadData(wUrl, Encoding.UTF8.GetBytes(wEnvelope))));
                XElement wDefinition = Named(wResponse, "Definition").FirstOrDefault();
                if (wDefinition == null)
                {
                    throw new InvalidOperationException("The report server returned no definition for " + aItemPath);
                }
                return Convert.FromBase64String(wDefinition.Value);
            }
        }

        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            List<MemoryStream> wStreams = new List<MemoryStream>();
            ReportRenderer.Render(this, format, deviceInfo, true, (n, e, enc, m, s) => { MemoryStream x = new MemoryStream(); wStreams.Add(x); return x; }, out warnings, out mimeType, out fileNameExtension);
            encoding = null;
            streams = new string[0];
            return wStreams.Count == 0 ? new byte[0] : wStreams[0].ToArray();
        }

        /// <summary>
        /// With rs:PersistStreams the report is rendered one stream per page and the first page
        /// is returned; each rs:GetNextStream returns the next page, then an empty stream.
        /// </summary>
        public Stream Render(string format, string deviceInfo, NameValueCollection urlAccessParameters, out string mimeType, out string fileNameExtension)
        {
            Warning[] wWarnings;
            if (urlAccessParameters != null && urlAccessParameters["rs:GetNextStream"] == "true" && mPersistedStreams != null)
            {
                mimeType = mNextStream < mPersistedStreams.Count ? "image/png" : null;
                fileNameExtension = "png";
                return mNextStream < mPersistedStreams.Count ? new MemoryStream(mPersistedStreams[mNextStream++].ToArray()) : new MemoryStream();
            }
            List<MemoryStream> wStreams = new List<MemoryStream>();
            bool wPersist = urlAccessParameters != null && urlAccessParameters["rs:PersistStreams"] == "true";
            ReportRenderer.Render(this, format, deviceInfo, !wPersist, (n, e, enc, m, s) => { MemoryStream x = new MemoryStream(); wStreams.Add(x); return x; }, out wWarnings, out mimeType, out fileNameExtension);
            if (wPersist)
            {
                mPersistedStreams = wStreams;
                mNextStream = 1;
            }
            return wStreams.Count == 0 ? new MemoryStream() : new MemoryStream(wStreams[0].ToArray());
        }
    }

    internal static class ReportRenderer
    {
        internal static int ToHundredths(string aLength, int aDefault)
        {
            string wText = (aLength ?? "").Trim();
            double wFactor;
            if (wText.EndsWith("in")) { wFactor = 100; }
            else if (wText.EndsWith("cm")) { wFactor = 100 / 2.54; }
            else if (wText.EndsWith("mm")) { wFactor = 100 / 25.4; }
            else if (wText.EndsWith("pt")) { wFactor = 100 / 72.0; }
            else { return aDefault; }
            double wValue;
            return double.TryParse(wText.Substring(0, wText.Length - 2), NumberStyles.Float, CultureInfo.InvariantCulture, out wValue) ? (int)Math.Round(wValue * wFactor) : aDefault;
        }

        internal static void Render(Report aReport, string aFormat, string aDeviceInfo, bool aSingleStream, CreateStreamCallback aCreateStream, out Warning[] aWarnings)
        {
            string wMimeType;
            string wExtension;
            Render(aReport, aFormat, aDeviceInfo, aSingleStream, aCreateStream, out aWarnings, out wMimeType, out wExtension);
        }

        /// <summary>
        /// The report's text, wrapped to the page's width, is drawn onto pages 96 dpi in size.
        /// Format PDF gives one PDF of those pages. Format Image with OutputFormat TIFF gives one
        /// multi-page TIFF, as does any other OutputFormat when a single stream is asked for;
        /// otherwise one PNG stream per page.
        /// </summary>
        internal static void Render(Report aReport, string aFormat, string aDeviceInfo, bool aSingleStream, CreateStreamCallback aCreateStream, out Warning[] aWarnings, out string aMimeType, out string aExtension)
        {
            bool wPdf = string.Equals(aFormat, "PDF", StringComparison.OrdinalIgnoreCase);
            if (!wPdf && !string.Equals(aFormat, "Image", StringComparison.OrdinalIgnoreCase))
            {
                // The real viewer also renders Excel and Word, and server reports in further
                // formats such as CSV and XML. This stub refuses every format but Image and PDF.
                throw new NotSupportedException("Only the Image and PDF formats are rendered by this report viewer: " + aFormat);
            }
            XElement wInfo = string.IsNullOrEmpty(aDeviceInfo) ? new XElement("DeviceInfo") : XElement.Parse(aDeviceInfo);
            ReportPageSettings wDefault = aReport.GetDefaultPageSettings();
            string wOutput = ((string)wInfo.Element("OutputFormat") ?? "TIFF").ToUpperInvariant();
            // The page size comes from the PageWidth and PageHeight of the device information,
            // else from the definition, and is drawn at a fixed 96 dpi. The real image renderer
            // honours DpiX, DpiY, StartPage and EndPage, which are ignored here, so every page is
            // always drawn.
            int wWidth = Report.Hundredths(wInfo.Element("PageWidth"), wDefault.PaperSize.Width) * 96 / 100;
            int wHeight = Report.Hundredths(wInfo.Element("PageHeight"), wDefault.PaperSize.Height) * 96 / 100;
            // MarginTop alone sets all four margins here, and the definition's margins are not
            // used. When MarginTop is absent the margin is 25 hundredths of an inch, which gives
            // 24 pixels (25 × 96 / 100). The real renderer also reads MarginLeft, MarginRight and
            // MarginBottom.
            int wMargin = Report.Hundredths(wInfo.Element("MarginTop"), 25) * 96 / 100;

            List<Bitmap> wPages = new List<Bitmap>();
            using (Font wFont = new Font(FontFamily.GenericSansSerif, 9f))
            using (Bitmap wMeasure = new Bitmap(1, 1))
            using (Graphics wMeasureGraphics = Graphics.FromImage(wMeasure))
            {
                List<string> wLines = aReport.TextLines().SelectMany(x => Wrap(x, wMeasureGraphics, wFont, wWidth - 2 * wMargin)).ToList();
                int wLineHeight = (int)Math.Ceiling(wFont.GetHeight(96f));
                int wPerPage = Math.Max(1, (wHeight - 2 * wMargin) / wLineHeight);
                for (int wStart = 0; wStart == 0 || wStart < wLines.Count; wStart += wPerPage)
                {
                    Bitmap wPage = new Bitmap(wWidth, wHeight);
                    wPage.SetResolution(96f, 96f);
                    using (Graphics wGraphics = Graphics.FromImage(wPage))
                    {
                        wGraphics.Clear(Color.White);
                        int wY = wMargin;
                        foreach (string wLine in wLines.Skip(wStart).Take(wPerPage))
                        {
                            wGraphics.DrawString(wLine, wFont, Brushes.Black, wMargin, wY);
                            wY += wLineHeight;
                        }
                    }
                    wPages.Add(wPage);
                }
            }

            try
            {
                if (wPdf)
                {
                    aMimeType = "application/pdf";
                    aExtension = "pdf";
                    WritePdf(wPages, aCreateStream("report", aExtension, null, aMimeType, true));
                }
                else if (wOutput == "TIFF" || (aSingleStream && wOutput != "PNG"))
                {
                    aMimeType = "image/tiff";
                    aExtension = "tif";
                    WriteTiff(wPages, aCreateStream("report", aExtension, null, aMimeType, true));
                }
                else
                {
                    aMimeType = "image/png";
                    aExtension = "png";
                    for (int i = 0; i < wPages.Count; i++)
                    {
                        Stream wStream = aCreateStream("report_" + (i + 1), aExtension, null, aMimeType, true);
                        wPages[i].Save(wStream, ImageFormat.Png);
                    }
                }
            }
            finally
            {
                wPages.ForEach(x => x.Dispose());
            }
            // Warnings are always empty in this stub. The real Render reports processing and
            // rendering warnings in this array.
            aWarnings = new Warning[0];
        }

        /// <summary>
        /// Splits a line at spaces into lines no wider than aWidth pixels; a word wider than that
        /// is cut.
        /// </summary>
        private static List<string> Wrap(string aLine, Graphics aGraphics, Font aFont, int aWidth)
        {
            List<string> wLines = new List<string>();
            string wRest = aLine;
            do
            {
                int wFit = wRest.Length;
                while (wFit > 1 && aGraphics.MeasureString(wRest.Substring(0, wFit), aFont).Width > aWidth)
                {
                    int wSpace = wRest.LastIndexOf(' ', wFit - 1);
                    wFit = wSpace > 0 ? wSpace : wFit - 1;
                }
                wLines.Add(wRest.Substring(0, wFit));
                wRest = wRest.Substring(wFit).TrimStart();
            }
            while (wRest.Length > 0);
            return wLines;
        }

        /// <summary>
        /// Writes the pages as a PDF, each page image filling a page of its size.
        /// </summary>
        private static void WritePdf(List<Bitmap> aPages, Stream aStream)
        {
            using (PdfSharp.Pdf.PdfDocument wDocument = new PdfSharp.Pdf.PdfDocument())
            {
                foreach (Bitmap wPage in aPages)
                {
                    PdfSharp.Pdf.PdfPage wPdfPage = wDocument.AddPage();
                    double wWidth = wPage.Width * 72.0 / 96.0;
                    double wHeight = wPage.Height * 72.0 / 96.0;
                    wPdfPage.MediaBox = new PdfSharp.Pdf.PdfRectangle(new PdfSharp.Drawing.XPoint(0, 0), new PdfSharp.Drawing.XPoint(wWidth, wHeight));
                    using (MemoryStream wPng = new MemoryStream())
                    {
                        wPage.Save(wPng, ImageFormat.Png);
                        wPng.Position = 0;
                        using (PdfSharp.Drawing.XGraphics wGraphics = PdfSharp.Drawing.XGraphics.FromPdfPage(wPdfPage))
                        using (PdfSharp.Drawing.XImage wImage = PdfSharp.Drawing.XImage.FromStream(wPng))
                        {
                            wGraphics.DrawImage(wImage, 0, 0, wWidth, wHeight);
                        }
                    }
                }
                wDocument.Save(aStream, false);
            }
        }

        /// <summary>
        /// Writes the pages as one multi-page, uncompressed 8-bit greyscale TIFF at 96 dpi.
        /// </summary>
        private static void WriteTiff(List<Bitmap> aPages, Stream aStream)
        {
            BinaryWriter wWriter = new BinaryWriter(aStream);
            long wStart = aStream.Position;
            wWriter.Write((byte)'I');
            wWriter.Write((byte)'I');
            wWriter.Write((ushort)42);
            long wNextIfdPointer = aStream.Position;
            wWriter.Write(0u);
            foreach (Bitmap wPage in aPages)
            {
                uint wDataOffset = (uint)(aStream.Position - wStart);
                byte[] wPixels = Greys(wPage);
                wWriter.Write(wPixels);
                uint wResolutionOffset = (uint)(aStream.Position - wStart);
                wWriter.Write(96u);
                wWriter.Write(1u);
                uint wIfdOffset = (uint)(aStream.Position - wStart);
                aStream.Position = wNextIfdPointer;
                wWriter.Write(wIfdOffset);
                aStream.Position = wStart + wIfdOffset;
                // Tag, type (3 short, 4 long, 5 rational), value.
                uint[][] wEntries =
                {
                    new uint[] { 254, 4, 2 }, new uint[] { 256, 4, (uint)wPage.Width }, new uint[] { 257, 4, (uint)wPage.Height },
                    new uint[] { 258, 3, 8 }, new uint[] { 259, 3, 1 }, new uint[] { 262, 3, 1 }, new uint[] { 273, 4, wDataOffset },
                    new uint[] { 277, 3, 1 }, new uint[] { 278, 4, (uint)wPage.Height }, new uint[] { 279, 4, (uint)wPixels.Length },
                    new uint[] { 282, 5, wResolutionOffset }, new uint[] { 283, 5, wResolutionOffset }, new uint[] { 296, 3, 2 },
                };
                wWriter.Write((ushort)wEntries.Length);
                foreach (uint[] wEntry in wEntries)
                {
                    wWriter.Write((ushort)wEntry[0]);
                    wWriter.Write((ushort)wEntry[1]);
                    wWriter.Write(1u);
                    if (wEntry[1] == 3)
                    {
                        wWriter.Write((ushort)wEntry[2]);
                        wWriter.Write((ushort)0);
                    }
                    else
                    {
                        wWriter.Write(wEntry[2]);
                    }
                }
                wNextIfdPointer = aStream.Position;
                wWriter.Write(0u);
            }
            wWriter.Flush();
        }

        private static byte[] Greys(Bitmap aPage)
        {
            byte[] wGreys = new byte[aPage.Width * aPage.Height];
            BitmapData wData = aPage.LockBits(new Rectangle(0, 0, aPage.Width, aPage.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                byte[] wRow = new byte[aPage.Width * 4];
                for (int y = 0; y < aPage.Height; y++)
                {
                    System.Runtime.InteropServices.Marshal.Copy(wData.Scan0 + y * wData.Stride, wRow, 0, wRow.Length);
                    for (int x = 0; x < aPage.Width; x++)
                    {
                        wGreys[y * aPage.Width + x] = (byte)((wRow[x * 4] * 114 + wRow[x * 4 + 1] * 587 + wRow[x * 4 + 2] * 299) / 1000);
                    }
                }
            }
            finally
            {
                aPage.UnlockBits(wData);
            }
            return wGreys;
        }
    }

    /// <summary>
    /// The viewer control: shows the rendered first page of its report.
    /// </summary>
    public class ReportViewer : UserControl
    {
        private readonly PictureBox mPicture = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };

        public ReportViewer()
        {
            LocalReport = new LocalReport();
            ServerReport = new ServerReport();
            Controls.Add(mPicture);
        }

        public LocalReport LocalReport { get; private set; }
        public ServerReport ServerReport { get; private set; }
        public ProcessingMode ProcessingMode { get; set; }
        /// <summary>
        /// These flags are stored but never read in this stub. In the real viewer they show or hide
        /// the credential and parameter prompts and the toolbar's back, export and print buttons.
        /// </summary>
        public bool ShowCredentialPrompts { get; set; }
        public bool ShowBackButton { get; set; }
        public bool ShowParameterPrompts { get; set; }
        public bool ShowExportButton { get; set; }
        public bool ShowPrintButton { get; set; }

        /// <summary>
        /// The report is rendered synchronously here, and only its first page is shown, as a zoomed
        /// picture. The real viewer processes the report in the background and offers paging
        /// through its toolbar.
        /// </summary>
        public void RefreshReport()
        {
            try
            {
                Stream wPage;
                if (ProcessingMode == ProcessingMode.Remote)
                {
                    string wMime;
                    string wExtension;
                    wPage = ServerReport.Render("IMAGE", "<DeviceInfo><OutputFormat>PNG</OutputFormat></DeviceInfo>", null, out wMime, out wExtension);
                }
                else
                {
                    List<Stream> wPages = new List<Stream>();
                    Warning[] wWarnings;
                    LocalReport.Render("Image", "<DeviceInfo><OutputFormat>PNG</OutputFormat></DeviceInfo>", (n, e, enc, m, s) => { Stream x = new MemoryStream(); wPages.Add(x); return x; }, out wWarnings);
                    wPage = wPages[0];
                    wPage.Position = 0;
                }
                mPicture.Image = Image.FromStream(wPage);
            }
            catch (Exception ex)
            {
                mPicture.Image = null;
                // A failure is shown only by setting the control's Text. The real control shows
                // the error message in its report area.
                Text = ex.Message;
            }
        }
    }
}
