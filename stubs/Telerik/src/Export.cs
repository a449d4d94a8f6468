// Stands in for Telerik UI for WinForms: grid export to CSV and Excel XML (SpreadsheetML), the zip archive
// reader and the HTML format provider of the rich text editor.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using Telerik.WinControls.UI.Export.ExcelML;

namespace Telerik.WinControls.UI.Export
{
    public enum HiddenOption { DoNotExport }
    public enum SummariesOption { DoNotExport }
    public enum DisplayFormatType { None, Currency, Standard, Percent, Text, CustomFormatString }

    /// <summary>Common part of the exporters: which rows and columns of the grid go out, as text.</summary>
    public abstract class GridExportBase
    {
        protected readonly RadGridView radGridView;
        protected GridExportBase(RadGridView aGrid) { radGridView = aGrid; }
        public HiddenOption HiddenRowOption { get; set; }
        public HiddenOption HiddenColumnOption { get; set; }
        public SummariesOption SummariesExportOption { get; set; }
        public string FileExtension { get; set; }
        /// <summary>
        /// Neither exporter here reads this flag, so no cell colours or fonts are taken from the
        /// grid. Telerik's exporters copy the grid's visual settings when it is true.
        /// </summary>
        public bool ExportVisualSettings { get; set; }
        protected List<GridViewColumn> ExportColumns() { return radGridView.Columns.Where(c => c.IsVisible || HiddenColumnOption != HiddenOption.DoNotExport).ToList<GridViewColumn>(); }
        protected IEnumerable<GridViewRowInfo> ExportRows() { return HiddenRowOption == HiddenOption.DoNotExport ? (IEnumerable<GridViewRowInfo>)radGridView.ChildRows : radGridView.Rows; }
        protected string PathWithExtension(string aFileName) { return string.IsNullOrEmpty(FileExtension) || Path.HasExtension(aFileName) ? aFileName : aFileName + "." + FileExtension; }
        protected static string Text(GridViewRowInfo aRow, GridViewColumn aCol)
        {
            var wV = aRow.GetValue(aCol);
            if (wV == null || wV is DBNull) return "";
            if (aCol is GridViewComboBoxColumn wCb && wCb.DataSource != null) wV = wCb.GetLookupValue(wV) ?? wV;
            return Convert.ToString(wV);
        }
    }

    /// <summary>Writes the grid's shown rows and columns as comma-separated values.</summary>
    public class ExportToCSV : GridExportBase
    {
        public ExportToCSV(RadGridView aGrid) : base(aGrid) { FileExtension = "csv"; }
        static string Quote(string aS) { return aS.IndexOfAny(new[] { ',', '"', '\n', '\r' }) >= 0 ? "\"" + aS.Replace("\"", "\"\"") + "\"" : aS; }
        public void RunExport(string aFileName)
        {
            var wCols = ExportColumns();
            var wSb = new StringBuilder();
            wSb.AppendLine(string.Join(",", wCols.Select(c => Quote(c.HeaderText))));
            foreach (var wR in ExportRows()) wSb.AppendLine(string.Join(",", wCols.Select(c => Quote(Text(wR, c)))));
            File.WriteAllText(PathWithExtension(aFileName), wSb.ToString(), Encoding.UTF8);
        }
    }

    /// <summary>Writes the grid as an Excel XML workbook; handlers may add rows and restyle cells.</summary>
    public class ExportToExcelML : GridExportBase
    {
        readonly List<SingleStyleElement> mCustomRows = new List<SingleStyleElement>();
        public ExportToExcelML(RadGridView aGrid) : base(aGrid) { FileExtension = "xls"; }
        public string SheetName { get; set; } = "Sheet1";
        public event ExcelTableCreatedEventHandler ExcelTableCreated;
        public event ExcelCellFormattingEventHandler ExcelCellFormatting;
        /// <summary>
        /// The table argument is ignored. The row is kept in this exporter and written above the
        /// header row, unlike Telerik, which adds it to the given table. RunExport clears these
        /// rows before it raises ExcelTableCreated, so only rows added from that handler get
        /// written.
        /// </summary>
        public SingleStyleElement AddCustomExcelRow(ExcelTableElement aTable, int aHeight, params string[] aValues)
        {
            var wRow = new SingleStyleElement { Height = aHeight, Values = aValues };
            mCustomRows.Add(wRow);
            return wRow;
        }
        public void RunExport(string aFileName)
        {
            mCustomRows.Clear();
            var wTable = new ExcelTableElement();
            ExcelTableCreated?.Invoke(this, new ExcelTableCreatedEventArgs(wTable));
            var wCols = ExportColumns();
            var wSb = new StringBuilder();
            wSb.AppendLine("<?xml version=\"1.0\"?>");
            wSb.AppendLine("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">");
            var wStyles = new StringBuilder();
            var wBody = new StringBuilder();
            int wStyleId = 0;
            string Style(SingleStyleElement aS)
            {
                var wId = "s" + (++wStyleId);
                // Only bold, underline and size are written. Font colour and the alignment element
                // are dropped, and a set interior colour always gets a solid pattern whatever
                // Pattern says, whereas Telerik writes these settings too.
                wStyles.Append("<Style ss:ID=\"" + wId + "\"><Font ss:Bold=\"" + (aS.FontStyle.Bold ? 1 : 0) + "\"" + (aS.FontStyle.Underline ? " ss:Underline=\"Single\"" : "") + (aS.FontStyle.Size > 0 ? " ss:Size=\"" + aS.FontStyle.Size + "\"" : "") + "/>");
                if (!aS.InteriorStyle.Color.IsEmpty) wStyles.Append("<Interior ss:Color=\"#" + (aS.InteriorStyle.Color.ToArgb() & 0xFFFFFF).ToString("X6") + "\" ss:Pattern=\"Solid\"/>");
                wStyles.Append("</Style>");
                return wId;
            }
            foreach (var wC in mCustomRows)
                wBody.Append("<Row ss:Height=\"" + wC.Height + "\">" + string.Concat(wC.Values.Select(wV => "<Cell ss:StyleID=\"" + Style(wC) + "\"><Data ss:Type=\"String\">" + SecurityElement.Escape(wV) + "</Data></Cell>")) + "</Row>");
            void Row(int aGridRowIndex, GridViewRowInfo aRow, IEnumerable<object> aValues)
            {
                wBody.Append("<Row>");
                int wCi = 0;
                foreach (var wV in aValues)
                {
                    var wCell = new ExcelCellElement { Data = new DataElement { DataItem = wV } };
                    var wStyle = new SingleStyleElement();
                    ExcelCellFormatting?.Invoke(this, new ExcelCellFormattingEventArgs(aGridRowIndex, wCi++, wCell, wStyle, aRow));
                    var wItem = wCell.Data.DataItem;
                    // The Excel type comes only from the value's runtime type. The column's
                    // ExcelExportType and ExcelExportFormatString are not used here, although
                    // Telerik applies them.
                    var wType = wItem is DateTime ? "DateTime" : wItem is decimal || wItem is double || wItem is int || wItem is long || wItem is float ? "Number" : "String";
                    var wText = wItem is DateTime wD ? wD.ToString("yyyy-MM-ddTHH:mm:ss") : Convert.ToString(wItem, System.Globalization.CultureInfo.InvariantCulture) ?? "";
                    wBody.Append("<Cell ss:StyleID=\"" + Style(wStyle) + "\"><Data ss:Type=\"" + wType + "\">" + SecurityElement.Escape(wText) + "</Data></Cell>");
                }
                wBody.Append("</Row>");
            }
            // The header row passes a null row, so GridRowInfoType is null here. In Telerik it is
            // typeof(GridViewTableHeaderRowInfo) for header cells.
            Row(-1, null, wCols.Select(wC => (object)wC.HeaderText));
            int i = 0;
            foreach (var wR in ExportRows())
            {
                var wRowIndex = i++;
                Row(wRowIndex, wR, wCols.Select(wC => { var wV = wR.GetValue(wC); if (wV is DBNull) return null; if (wC is GridViewComboBoxColumn wCb && wCb.DataSource != null) return wCb.GetLookupValue(wV) ?? wV; return wV; }));
            }
            wSb.Append("<Styles>").Append(wStyles).AppendLine("</Styles>");
            wSb.Append("<Worksheet ss:Name=\"" + SecurityElement.Escape(SheetName) + "\"><Table>").Append(wBody).AppendLine("</Table></Worksheet>");
            wSb.AppendLine("</Workbook>");
            File.WriteAllText(PathWithExtension(aFileName), wSb.ToString(), Encoding.UTF8);
        }
    }
}

namespace Telerik.WinControls.UI.Export.ExcelML
{
    public enum InteriorPatternType { None, Solid }
    public enum HorizontalAlignmentType { Automatic, Left, Center, Right, Fill, Justify }
    public enum VerticalAlignmentType { Automatic, Top, Center, Bottom, Justify }
    public class FontStyleElement { public bool Bold { get; set; } public bool Underline { get; set; } public int Size { get; set; } public Color Color { get; set; } }
    public class InteriorStyleElement { public Color Color { get; set; } public InteriorPatternType Pattern { get; set; } }
    public class AlignmentStyleElement { public HorizontalAlignmentType HorizontalAlignment { get; set; } public VerticalAlignmentType VerticalAlignment { get; set; } }
    public class SingleStyleElement
    {
        public FontStyleElement FontStyle { get; } = new FontStyleElement();
        public InteriorStyleElement InteriorStyle { get; } = new InteriorStyleElement();
        public AlignmentStyleElement AlignmentElement { get; } = new AlignmentStyleElement();
        public int Height { get; set; }
        internal string[] Values { get; set; } = new string[0];
    }
    public class ExcelTableElement { }
    public class DataElement { public object DataItem { get; set; } }
    public class ExcelCellElement { public DataElement Data { get; set; } }
    public class ExcelTableCreatedEventArgs : EventArgs { public ExcelTableCreatedEventArgs(ExcelTableElement aTable) { ExcelTableElement = aTable; } public ExcelTableElement ExcelTableElement { get; } }
    public delegate void ExcelTableCreatedEventHandler(object aSender, ExcelTableCreatedEventArgs aArgs);
    public class ExcelCellFormattingEventArgs : EventArgs
    {
        public ExcelCellFormattingEventArgs(int aGridRowIndex, int aGridColumnIndex, ExcelCellElement aCell, SingleStyleElement aStyle, GridViewRowInfo aRow)
        { GridRowIndex = aGridRowIndex; GridColumnIndex = aGridColumnIndex; ExcelCellElement = aCell; ExcelStyleElement = aStyle; GridRowInfoType = aRow?.GetType(); }
        public int GridRowIndex { get; }
        public int GridColumnIndex { get; }
        public ExcelCellElement ExcelCellElement { get; }
        public SingleStyleElement ExcelStyleElement { get; }
        public Type GridRowInfoType { get; }
    }
    public delegate void ExcelCellFormattingEventHandler(object aSender, ExcelCellFormattingEventArgs aArgs);
}

namespace Telerik.WinControls.Zip
{
    /// <summary>Reads a zip archive through System.IO.Compression.</summary>
    public class ZipArchive : IDisposable
    {
        readonly System.IO.Compression.ZipArchive mArchive;
        public ZipArchive(Stream aStream) { mArchive = new System.IO.Compression.ZipArchive(aStream, System.IO.Compression.ZipArchiveMode.Read, true); Entries = new ReadOnlyCollection<ZipArchiveEntry>(mArchive.Entries.Select(e => new ZipArchiveEntry(e)).ToList()); }
        public ReadOnlyCollection<ZipArchiveEntry> Entries { get; }
        public void Dispose() { mArchive.Dispose(); }
    }
    public class ZipArchiveEntry
    {
        readonly System.IO.Compression.ZipArchiveEntry mEntry;
        internal ZipArchiveEntry(System.IO.Compression.ZipArchiveEntry aEntry) { this.mEntry = aEntry; }
        public string FullName { get { return mEntry.FullName; } }
        public string Name { get { return mEntry.Name; } }
        public long Length { get { return mEntry.Length; } }
        public Stream Open() { return mEntry.Open(); }
    }
}

namespace Telerik.WinForms.Documents.Model
{
    /// <summary>A document held as plain text.</summary>
    public class RadDocument { public string Text { get; set; } }
}

namespace Telerik.WinForms.Documents.FormatProviders.Html
{
    /// <summary>Turns HTML into a document of its text, line breaks kept.</summary>
    public class HtmlFormatProvider
    {
        /// <summary>
        /// Only the text survives: tags are stripped and just br tags become line breaks, so
        /// paragraphs run together. Telerik's provider builds a full rich document with its
        /// formatting.
        /// </summary>
        public Telerik.WinForms.Documents.Model.RadDocument Import(string aHtml)
        {
            var wT = System.Text.RegularExpressions.Regex.Replace(aHtml ?? "", "<br\\s*/?>", "\n", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            wT = System.Text.RegularExpressions.Regex.Replace(wT, "<[^>]+>", "");
            return new Telerik.WinForms.Documents.Model.RadDocument { Text = System.Net.WebUtility.HtmlDecode(wT) };
        }
        public string Export(Telerik.WinForms.Documents.Model.RadDocument aDocument) { return "<html>" + System.Net.WebUtility.HtmlEncode(aDocument?.Text ?? "").Replace("\n", "<br>") + "</html>"; }
    }
}
