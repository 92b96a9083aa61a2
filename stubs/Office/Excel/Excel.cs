// Stand-in for Microsoft.Office.Interop.Excel: an in-memory workbook model (sheets of cell values).
// Workbooks.Open reads an .xlsx's sheet names and cell values; Copy/Paste go through StubClipboard.
// Applications made visible are listed in Application.VisibleApplications for the host to show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using OfficeStubs;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlWindowState
    {
        xlMaximized = -4137,
        xlMinimized = -4140,
        xlNormal = -4143
    }

    public class Application
    {
        private static readonly List<Application> visibleApplications = new List<Application>();
        private bool visible;

        public Application() { Workbooks = new Workbooks(); }

        /// <summary>The Excel windows the user would see now.</summary>
        internal static Application[] VisibleApplications
        {
            get { lock (visibleApplications) return visibleApplications.ToArray(); }
        }

        public Workbooks Workbooks { get; }
        public XlWindowState WindowState { get; set; } = XlWindowState.xlNormal;

        public bool Visible
        {
            get => visible;
            set
            {
                visible = value;
                lock (visibleApplications)
                {
                    visibleApplications.Remove(this);
                    if (value) visibleApplications.Add(this);
                }
            }
        }

        public void Quit()
        {
            Visible = false;
            Workbooks.Items.Clear();
        }
    }

    public class Workbooks : IEnumerable<Workbook>
    {
        internal readonly List<Workbook> Items = new List<Workbook>();

        public int Count => Items.Count;

        public Workbook Add(object Template = null)
        {
            var book = new Workbook(this, "Book" + (Items.Count + 1));
            book.Sheets.Append("Sheet1");
            Items.Add(book);
            return book;
        }

        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null, object Password = null,
            object WriteResPassword = null, object IgnoreReadOnlyRecommended = null, object Origin = null, object Delimiter = null, object Editable = null,
            object Notify = null, object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
        {
            var book = new Workbook(this, Path.GetFileName(Filename));
            // Only an .xlsx package is read, and Password, ReadOnly and the other options are
            // ignored; Excel also opens other formats and honours those options.
            using (var zip = new ZipArchive(File.OpenRead(Filename), ZipArchiveMode.Read))
            {
                XElement Part(string name)
                {
                    var entry = zip.GetEntry(name);
                    if (entry == null) return null;
                    using (var stream = entry.Open()) return XDocument.Load(stream).Root;
                }
                IEnumerable<XElement> All(XElement root, string localName) => root.Descendants().Where(x => x.Name.LocalName == localName);

                var shared = Part("xl/sharedStrings.xml");
                var strings = shared == null ? new List<string>()
                    : shared.Elements().Select(si => string.Concat(All(si, "t").Select(t => t.Value))).ToList();
                var targets = Part("xl/_rels/workbook.xml.rels").Elements()
                    .ToDictionary(r => (string)r.Attribute("Id"), r => (string)r.Attribute("Target"));
                foreach (var s in All(Part("xl/workbook.xml"), "sheet"))
                {
                    var sheet = book.Sheets.Append((string)s.Attribute("name"));
                    var target = targets[s.Attributes().First(a => a.Name.LocalName == "id").Value];
                    var data = Part(target.StartsWith("/") ? target.Substring(1) : "xl/" + target);
                    foreach (var c in All(data, "c"))
                    {
                        var reference = (string)c.Attribute("r");
                        if (reference == null) continue;
                        var v = c.Elements().FirstOrDefault(x => x.Name.LocalName == "v")?.Value;
                        string text;
                        switch ((string)c.Attribute("t"))
                        {
                            case "s": text = strings[int.Parse(v)]; break;
                            case "inlineStr": text = string.Concat(All(c, "t").Select(t => t.Value)); break;
                            case "b": text = v == "1" ? "TRUE" : "FALSE"; break;
                            // Numbers stay as their text, so Value2 gives a string here where
                            // Excel gives a double.
                            default: text = v; break;
                        }
                        if (text == null) continue;
                        int letters = reference.TakeWhile(char.IsLetter).Count(), column = 0;
                        foreach (var ch in reference.Substring(0, letters).ToUpperInvariant()) column = column * 26 + ch - 'A' + 1;
                        sheet.SetValue(int.Parse(reference.Substring(letters)), column, text);
                    }
                }
            }
            Items.Add(book);
            return book;
        }

        public IEnumerator<Workbook> GetEnumerator() => Items.ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Workbook
    {
        private readonly Workbooks owner;

        internal Workbook(Workbooks owner, string name)
        {
            this.owner = owner;
            Name = name;
            Sheets = new Sheets(this);
        }

        public string Name { get; }
        public Sheets Sheets { get; }

        /// <summary>Counts changes to sheets and cells, so a viewer knows when to redraw.</summary>
        internal int Changes;

        /// <summary>
        /// SaveChanges and Filename are ignored and nothing is written; Excel can save the workbook
        /// on close.
        /// </summary>
        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null) => owner.Items.Remove(this);
    }

    public class Sheets : IEnumerable<Worksheet>
    {
        private readonly List<Worksheet> items = new List<Worksheet>();
        private readonly Workbook book;

        internal Sheets(Workbook book) { this.book = book; }

        public int Count => items.Count;

        /// <summary>By 1-based position or by name.</summary>
        public Worksheet this[object Index] => Index is string name ? items.First(s => s.Name == name) : items[Convert.ToInt32(Index) - 1];

        /// <summary>
        /// Before, After and Type are ignored and new sheets always go last; Excel puts a new sheet
        /// before the active one by default.
        /// </summary>
        public object Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            Worksheet last = null;
            for (int i = 0; i < (Count == null ? 1 : Convert.ToInt32(Count)); i++)
                last = Append("Sheet" + (items.Count + 1));
            return last;
        }

        internal Worksheet Append(string name)
        {
            var sheet = new Worksheet(book, name);
            items.Add(sheet);
            book.Changes++;
            return sheet;
        }

        public IEnumerator<Worksheet> GetEnumerator() => items.ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Worksheet
    {
        private string name;

        internal Worksheet(Workbook book, string name)
        {
            Workbook = book;
            this.name = name;
        }

        internal readonly Workbook Workbook;

        /// <summary>Cell values by (row, column), both 1-based.</summary>
        internal readonly Dictionary<(int Row, int Column), object> Values = new Dictionary<(int Row, int Column), object>();

        public string Name
        {
            get => name;
            set { name = value; Workbook.Changes++; }
        }

        public Range Cells => new Range(this, 1, 1, Range.MaxRows, Range.MaxColumns);

        public Range UsedRange => Values.Count == 0 ? new Range(this, 1, 1, 1, 1)
            : new Range(this, Values.Keys.Min(k => k.Row), Values.Keys.Min(k => k.Column), Values.Keys.Max(k => k.Row), Values.Keys.Max(k => k.Column));

        /// <summary>Pastes the clipboard's rows of cells at the destination (else A1).</summary>
        public void Paste(object Destination = null, object Link = null)
        {
            // With no destination this pastes at A1, and Link is ignored; Excel pastes at the
            // current selection.
            var rows = StubClipboard.Grid
                ?? (StubClipboard.Text ?? "").TrimEnd('\r', '\n').Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.None).Select(l => l.Split('\t')).ToList();
            var at = Destination as Range;
            for (int r = 0; r < rows.Count; r++)
                for (int c = 0; c < rows[r].Length; c++)
                    SetValue((at?.Row ?? 1) + r, (at?.Column ?? 1) + c, rows[r][c]);
        }

        internal void SetValue(int row, int column, object value)
        {
            if (value == null || value as string == "") Values.Remove((row, column));
            else Values[(row, column)] = value;
            Workbook.Changes++;
        }
    }

    public class Range
    {
        internal const int MaxRows = 1048576, MaxColumns = 16384;
        private readonly Worksheet sheet;
        private readonly int lastRow, lastColumn;

        internal Range(Worksheet sheet, int row, int column, int lastRow, int lastColumn)
        {
            this.sheet = sheet;
            Row = row;
            Column = column;
            this.lastRow = lastRow;
            this.lastColumn = lastColumn;
        }

        public int Row { get; }
        public int Column { get; }

        /// <summary>A cell of this range, counted from its top-left corner; setting it sets the cell's value.</summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int r = Row + Convert.ToInt32(RowIndex) - 1, c = Column + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(sheet, r, c, r, c);
            }
            set => sheet.SetValue(Row + Convert.ToInt32(RowIndex) - 1, Column + Convert.ToInt32(ColumnIndex) - 1, value);
        }

        /// <summary>The value of the top-left cell.</summary>
        public object Value2 => sheet.Values.TryGetValue((Row, Column), out var v) ? v : null;

        public object ColumnWidth { get; set; }
        public object RowHeight { get; set; }

        public Range EntireColumn => new Range(sheet, 1, Column, MaxRows, lastColumn);
        public Range EntireRow => new Range(sheet, Row, 1, lastRow, MaxColumns);

        public object AutoFit() => true;

        /// <summary>Copies the cells (up to the last used row and column) as rows of texts.</summary>
        public object Copy(object Destination = null)
        {
            // Destination is ignored and the cells always go to the clipboard; Excel copies
            // straight into a given destination.
            var used = sheet.Values.Keys;
            int rows = Math.Min(lastRow, used.Count == 0 ? Row : used.Max(k => k.Row));
            int columns = Math.Min(lastColumn, used.Count == 0 ? Column : used.Max(k => k.Column));
            var grid = new List<string[]>();
            for (int r = Row; r <= rows; r++)
                grid.Add(Enumerable.Range(Column, columns - Column + 1)
                    .Select(c => sheet.Values.TryGetValue((r, c), out var v) ? Convert.ToString(v) : "").ToArray());
            var text = new StringBuilder();
            foreach (var cells in grid) text.Append(string.Join("\t", cells)).Append("\r\n");
            StubClipboard.Set(null, text.ToString(), grid);
            return true;
        }
    }
}
