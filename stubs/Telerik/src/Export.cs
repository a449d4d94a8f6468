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
        protected GridExportBase(RadGridView grid) { radGridView = grid; }
        public HiddenOption HiddenRowOption { get; set; }
        public HiddenOption HiddenColumnOption { get; set; }
        public SummariesOption SummariesExportOption { get; set; }
        public string FileExtension { get; set; }
        public bool ExportVisualSettings { get; set; }
        protected List<GridViewColumn> ExportColumns() { return radGridView.Columns.Where(c => c.IsVisible || HiddenColumnOption != HiddenOption.DoNotExport).ToList<GridViewColumn>(); }
        protected IEnumerable<GridViewRowInfo> ExportRows() { return HiddenRowOption == HiddenOption.DoNotExport ? (IEnumerable<GridViewRowInfo>)radGridView.ChildRows : radGridView.Rows; }
        protected string PathWithExtension(string fileName) { return string.IsNullOrEmpty(FileExtension) || Path.HasExtension(fileName) ? fileName : fileName + "." + FileExtension; }
        protected static string Text(GridViewRowInfo row, GridViewColumn col)
        {
            var v = row.GetValue(col);
            if (v == null || v is DBNull) return "";
            if (col is GridViewComboBoxColumn cb && cb.DataSource != null) v = cb.GetLookupValue(v) ?? v;
            return Convert.ToString(v);
        }
    }

    /// <summary>Writes the grid's shown rows and columns as comma-separated values.</summary>
    public class ExportToCSV : GridExportBase
    {
        public ExportToCSV(RadGridView grid) : base(grid) { FileExtension = "csv"; }
        static string Quote(string s) { return s.IndexOfAny(new[] { ',', '"', '\n', '\r' }) >= 0 ? "\"" + s.Replace("\"", "\"\"") + "\"" : s; }
        public void RunExport(string fileName)
        {
            var cols = ExportColumns();
            var sb = new StringBuilder();
            sb.AppendLine(string.Join(",", cols.Select(c => Quote(c.HeaderText))));
            foreach (var r in ExportRows()) sb.AppendLine(string.Join(",", cols.Select(c => Quote(Text(r, c)))));
            File.WriteAllText(PathWithExtension(fileName), sb.ToString(), Encoding.UTF8);
        }
    }

    /// <summary>Writes the grid as an Excel XML workbook; handlers may add rows and restyle cells.</summary>
    public class ExportToExcelML : GridExportBase
    {
        readonly List<SingleStyleElement> customRows = new List<SingleStyleElement>();
        public ExportToExcelML(RadGridView grid) : base(grid) { FileExtension = "xls"; }
        public string SheetName { get; set; } = "Sheet1";
        public event ExcelTableCreatedEventHandler ExcelTableCreated;
        public event ExcelCellFormattingEventHandler ExcelCellFormatting;
        public SingleStyleElement AddCustomExcelRow(ExcelTableElement table, int height, params string[] values)
        {
            var row = new SingleStyleElement { Height = height, Values = values };
            customRows.Add(row);
            return row;
        }
        public void RunExport(string fileName)
        {
            customRows.Clear();
            var table = new ExcelTableElement();
            ExcelTableCreated?.Invoke(this, new ExcelTableCreatedEventArgs(table));
            var cols = ExportColumns();
            var sb = new StringBuilder();
            sb.AppendLine("<?xml version=\"1.0\"?>");
            sb.AppendLine("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">");
            var styles = new StringBuilder();
            var body = new StringBuilder();
            int styleId = 0;
            string Style(SingleStyleElement s)
            {
                var id = "s" + (++styleId);
                styles.Append("<Style ss:ID=\"" + id + "\"><Font ss:Bold=\"" + (s.FontStyle.Bold ? 1 : 0) + "\"" + (s.FontStyle.Underline ? " ss:Underline=\"Single\"" : "") + (s.FontStyle.Size > 0 ? " ss:Size=\"" + s.FontStyle.Size + "\"" : "") + "/>");
                if (!s.InteriorStyle.Color.IsEmpty) styles.Append("<Interior ss:Color=\"#" + (s.InteriorStyle.Color.ToArgb() & 0xFFFFFF).ToString("X6") + "\" ss:Pattern=\"Solid\"/>");
                styles.Append("</Style>");
                return id;
            }
            foreach (var c in customRows)
                body.Append("<Row ss:Height=\"" + c.Height + "\">" + string.Concat(c.Values.Select(v => "<Cell ss:StyleID=\"" + Style(c) + "\"><Data ss:Type=\"String\">" + SecurityElement.Escape(v) + "</Data></Cell>")) + "</Row>");
            void Row(int gridRowIndex, GridViewRowInfo row, IEnumerable<object> values)
            {
                body.Append("<Row>");
                int ci = 0;
                foreach (var v in values)
                {
                    var cell = new ExcelCellElement { Data = new DataElement { DataItem = v } };
                    var style = new SingleStyleElement();
                    ExcelCellFormatting?.Invoke(this, new ExcelCellFormattingEventArgs(gridRowIndex, ci++, cell, style, row));
                    var item = cell.Data.DataItem;
                    var type = item is DateTime ? "DateTime" : item is decimal || item is double || item is int || item is long || item is float ? "Number" : "String";
                    var text = item is DateTime d ? d.ToString("yyyy-MM-ddTHH:mm:ss") : Convert.ToString(item, System.Globalization.CultureInfo.InvariantCulture) ?? "";
                    body.Append("<Cell ss:StyleID=\"" + Style(style) + "\"><Data ss:Type=\"" + type + "\">" + SecurityElement.Escape(text) + "</Data></Cell>");
                }
                body.Append("</Row>");
            }
            Row(-1, null, cols.Select(c => (object)c.HeaderText));
            int i = 0;
            foreach (var r in ExportRows())
            {
                var rowIndex = i++;
                Row(rowIndex, r, cols.Select(c => { var v = r.GetValue(c); if (v is DBNull) return null; if (c is GridViewComboBoxColumn cb && cb.DataSource != null) return cb.GetLookupValue(v) ?? v; return v; }));
            }
            sb.Append("<Styles>").Append(styles).AppendLine("</Styles>");
            sb.Append("<Worksheet ss:Name=\"" + SecurityElement.Escape(SheetName) + "\"><Table>").Append(body).AppendLine("</Table></Worksheet>");
            sb.AppendLine("</Workbook>");
            File.WriteAllText(PathWithExtension(fileName), sb.ToString(), Encoding.UTF8);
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
    public class ExcelTableCreatedEventArgs : EventArgs { public ExcelTableCreatedEventArgs(ExcelTableElement table) { ExcelTableElement = table; } public ExcelTableElement ExcelTableElement { get; } }
    public delegate void ExcelTableCreatedEventHandler(object sender, ExcelTableCreatedEventArgs e);
    public class ExcelCellFormattingEventArgs : EventArgs
    {
        public ExcelCellFormattingEventArgs(int gridRowIndex, int gridColumnIndex, ExcelCellElement cell, SingleStyleElement style, GridViewRowInfo row)
        { GridRowIndex = gridRowIndex; GridColumnIndex = gridColumnIndex; ExcelCellElement = cell; ExcelStyleElement = style; GridRowInfoType = row?.GetType(); }
        public int GridRowIndex { get; }
        public int GridColumnIndex { get; }
        public ExcelCellElement ExcelCellElement { get; }
        public SingleStyleElement ExcelStyleElement { get; }
        public Type GridRowInfoType { get; }
    }
    public delegate void ExcelCellFormattingEventHandler(object sender, ExcelCellFormattingEventArgs e);
}

namespace Telerik.WinControls.Zip
{
    /// <summary>Reads a zip archive through System.IO.Compression.</summary>
    public class ZipArchive : IDisposable
    {
        readonly System.IO.Compression.ZipArchive archive;
        public ZipArchive(Stream stream) { archive = new System.IO.Compression.ZipArchive(stream, System.IO.Compression.ZipArchiveMode.Read, true); Entries = new ReadOnlyCollection<ZipArchiveEntry>(archive.Entries.Select(e => new ZipArchiveEntry(e)).ToList()); }
        public ReadOnlyCollection<ZipArchiveEntry> Entries { get; }
        public void Dispose() { archive.Dispose(); }
    }
    public class ZipArchiveEntry
    {
        readonly System.IO.Compression.ZipArchiveEntry entry;
        internal ZipArchiveEntry(System.IO.Compression.ZipArchiveEntry entry) { this.entry = entry; }
        public string FullName { get { return entry.FullName; } }
        public string Name { get { return entry.Name; } }
        public long Length { get { return entry.Length; } }
        public Stream Open() { return entry.Open(); }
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
        public Telerik.WinForms.Documents.Model.RadDocument Import(string html)
        {
            var t = System.Text.RegularExpressions.Regex.Replace(html ?? "", "<br\\s*/?>", "\n", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            t = System.Text.RegularExpressions.Regex.Replace(t, "<[^>]+>", "");
            return new Telerik.WinForms.Documents.Model.RadDocument { Text = System.Net.WebUtility.HtmlDecode(t) };
        }
        public string Export(Telerik.WinForms.Documents.Model.RadDocument document) { return "<html>" + System.Net.WebUtility.HtmlEncode(document?.Text ?? "").Replace("\n", "<br>") + "</html>"; }
    }
}
