// Stand-in for Word's Document (Microsoft.Office.Interop.Word): an in-memory story of characters with Word's positions,
// live ranges that follow edits, styles, sections, fields and tables of contents.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using OfficeStubs.Word;

namespace Microsoft.Office.Interop.Word
{
    public class Document
    {
        internal readonly List<Ch> C = new List<Ch>();
        internal Sect LastSect = new Sect();
        internal readonly List<StyleDef> StyleDefs = new List<StyleDef>();
        internal readonly Dictionary<string, string> NumFmt = new Dictionary<string, string>();
        internal readonly List<ContentControl> Controls = new List<ContentControl>();
        private readonly List<WeakReference<Range>> live = new List<WeakReference<Range>>();
        private int prune = 64;
        internal byte[] Package;          // the file it was read from, whose other parts are kept when saving
        internal Application App;
        internal Selection Sel;
        internal Window Win;
        internal string Path = "", Title = "文档1", ProtectPassword;
        internal int SaveCount, SpellingChecks;

        public Document() : this(null) { }

        internal Document(Application app)
        {
            App = app;
            C.Add(new Ch { C = '\r', P = new Para() });
            Win = new Window(this);
            Sel = new Selection(this);
        }

        public Application Application => App;
        public Range Content => new Range(this, 0, C.Count);
        public Paragraphs Paragraphs => Content.Paragraphs;
        public Tables Tables => Content.Tables;
        public InlineShapes InlineShapes => Content.InlineShapes;
        public Sections Sections => Content.Sections;
        public Fields Fields => Content.Fields;
        public Styles Styles => new Styles(this);
        public TablesOfContents TablesOfContents => new TablesOfContents(this);
        public ContentControls ContentControls => new ContentControls(Controls);
        public WdProtectionType ProtectionType { get; internal set; } = WdProtectionType.wdNoProtection;
        public bool EnforceStyle { get; set; }
        public string FullName => Path != "" ? Path : Title;
        public string Name => Path != "" ? System.IO.Path.GetFileName(Path) : Title;
        public Window ActiveWindow => Win;
        public bool Saved { get; set; } = true;

        public Range Range(object Start = null, object End = null)
        {
            int s = Opt(Start, 0), e = Opt(End, C.Count);
            s = Math.Max(0, Math.Min(s, C.Count)); e = Math.Max(s, Math.Min(e, C.Count));
            return new Range(this, s, e);
        }

        public void Protect(WdProtectionType Type, object NoReset = null, object Password = null, object UseIRM = null, object EnforceStyleLock = null)
        {
            // NoReset and UseIRM are ignored here; Word uses NoReset to decide whether form fields
            // go back to their default values when the document is protected.
            ProtectionType = Type;
            ProtectPassword = Password as string;
            if (!Missing(EnforceStyleLock)) EnforceStyle = Convert.ToBoolean(EnforceStyleLock);
        }

        public void SaveAs2(object FileName = null, object FileFormat = null)
        {
            // FileFormat is ignored here, whereas Word saves in the format it names.
            if (!Missing(FileName)) Path = System.IO.Path.GetFullPath((string)FileName);
            Save();
        }

        /// <summary>Writes FullName; a document never saved gets Word's Save As dialog instead (see Application.LastDialog).</summary>
        public void Save()
        {
            if (Path == "") { App?.Dialogs[WdWordDialog.wdDialogFileSaveAs].Show(); return; }
            Docx.Write(this, Path);
            SaveCount++;
            Saved = true;
        }

        public void Close(object SaveChanges = null, object OriginalFormat = null, object RouteDocument = null)
        {
            // Only -1 (wdSaveChanges) saves; an omitted value or -2 (wdPromptToSaveChanges) closes
            // without saving here, while Word asks the user about unsaved changes.
            if (!Missing(SaveChanges) && Convert.ToInt32(SaveChanges) == -1) Save();
            App?.Remove(this);
        }

        /// <summary>Word's spelling check; the stand-in counts the runs (SpellingChecks).</summary>
        public void CheckSpelling() => SpellingChecks++;

        public void Activate() => App?.Activate(this);

        internal static bool Missing(object o) => o == null || o is System.Reflection.Missing;
        internal static int Opt(object o, int def) => Missing(o) ? def : Convert.ToInt32(o);

        // ---- the story ----
        internal void Track(Range r)
        {
            lock (live)
            {
                if (live.Count >= prune) { live.RemoveAll(w => !w.TryGetTarget(out _)); prune = Math.Max(64, live.Count * 2); }
                live.Add(new WeakReference<Range>(r));
            }
        }

        private List<Range> Live()
        {
            lock (live) return live.Select(w => w.TryGetTarget(out var r) ? r : null).Where(r => r != null).ToList();
        }

        internal int ParaStart(int p) { p = Math.Min(p, C.Count - 1); while (p > 0 && !C[p - 1].IsMark) p--; return p; }
        internal int ParaEnd(int p) { p = Math.Max(0, Math.Min(p, C.Count - 1)); while (!C[p].IsMark) p++; return p + 1; }

        /// <summary>Indexes of the marks of the paragraphs that [a,b) touches (the one holding a when collapsed).</summary>
        internal List<int> MarksIn(int a, int b)
        {
            var list = new List<int>();
            int i = ParaEnd(a) - 1;
            list.Add(i);
            while (i + 1 < b && i + 1 < C.Count) { i = ParaEnd(i + 1) - 1; list.Add(i); }
            return list;
        }

        internal string Text(int a, int b)
        {
            var sb = new StringBuilder();
            for (int i = a; i < b && i < C.Count; i++) if (C[i].C == '\a') sb.Append("\r\a"); else sb.Append(C[i].C);
            return sb.ToString();
        }

        internal string Raw(int a, int b) => new string(C.Skip(a).Take(b - a).Select(c => c.C).ToArray());

        internal void Insert(int p, List<Ch> items)
        {
            int n = items.Count;
            if (n == 0) return;
            C.InsertRange(p, items);
            foreach (var r in Live())
            {
                if (r.start >= p) r.start += n;
                if (r.end > p) r.end += n;
                if (r.end < r.start) r.end = r.start;
            }
            Saved = false;
        }

        /// <summary>Deletes [a,b) as Word does: the last paragraph mark and the cells of a table not wholly inside stay.</summary>
        internal int Delete(int a, int b)
        {
            b = Math.Min(b, C.Count);
            var whole = new HashSet<Table>();
            for (int i = a; i < b; i++)
                if (C[i].C == '\a' && !whole.Contains(C[i].P.T)) { var s = TableSpan(C[i].P.T); if (s.Item1 >= a && s.Item2 <= b) whole.Add(C[i].P.T); }
            bool Keep(int i) => i == C.Count - 1 || (C[i].C == '\a' && !whole.Contains(C[i].P.T));
            int removed = 0;
            for (int i = b - 1; i >= a; i--)
            {
                if (Keep(i)) continue;
                int j = i;
                while (j - 1 >= a && !Keep(j - 1)) j--;
                int k = i - j + 1, x = j, y = i + 1;
                C.RemoveRange(j, k);
                foreach (var r in Live()) { r.start = Map(r.start); r.end = Map(r.end); }
                int Map(int pos) => pos <= x ? pos : pos >= y ? pos - k : x;
                removed += k;
                i = j;
            }
            if (removed > 0) Saved = false;
            return removed;
        }

        internal List<Ch> MakeChars(int p, string s)
        {
            p = Math.Min(p, C.Count - 1);
            var fmt = p > 0 && !C[p - 1].IsMark ? C[p - 1] : C[p];
            var mark = C[ParaEnd(p) - 1].P;
            var list = new List<Ch>();
            foreach (char c in s)
            {
                var ch = new Ch { C = c, Bold = fmt.Bold, Color = fmt.Color, R = fmt.R };
                if (c == '\r') { ch.P = mark.Clone(); ch.P.Anchors.Clear(); ch.P.TcPr = ch.P.TrPr = null; }
                list.Add(ch);
            }
            return list;
        }

        internal static string Norm(string s) => (s ?? "").Replace("\r\n", "\r").Replace('\n', '\r');

        /// <summary>Inserts text at p (before the last paragraph mark at most); typing a paragraph mark at the end of a
        /// paragraph gives the following paragraph its style's next style, as Enter does. Returns the count inserted.</summary>
        internal int InsertText(int p, string s, bool enter = true)
        {
            s = Norm(s);
            p = Math.Min(p, C.Count - 1);
            bool atEnd = C[p].IsMark;
            var old = C[ParaEnd(p) - 1];
            Insert(p, MakeChars(p, s));
            if (enter && atEnd && s.EndsWith("\r"))
            {
                var st = old.P.Style ?? DefaultStyle;
                var next = st.Next == null ? null : StyleById(st.Next);
                if (next != null && next != st) { old.P.Style = next; old.P.Outline = null; }
            }
            return s.Length;
        }

        /// <summary>Replaces [a,b) with s, leaving the common start and end alone (so paragraph marks keep their
        /// paragraphs); returns the new end.</summary>
        internal int Replace(int a, int b, string s)
        {
            s = Norm(s);
            string old = Raw(a, b);
            int pre = 0, suf = 0;
            while (pre < s.Length && pre < old.Length && s[pre] == old[pre]) pre++;
            while (suf < s.Length - pre && suf < old.Length - pre && s[s.Length - 1 - suf] == old[old.Length - 1 - suf]) suf++;
            int x = a + pre, y = b - suf, ins = s.Length - pre - suf;
            // the last paragraph mark can't go: the same text one place earlier goes instead, its paragraph moving onto the last mark
            if (y == C.Count && x < y && x > 0 && C[x - 1].IsMark && Raw(x - 1, y - 1) == Raw(x, y)) { C[y - 1].P = C[x - 1].P; x--; y--; }
            int del = Delete(x, y);
            Insert(Math.Min(x, C.Count - 1), MakeChars(x, s.Substring(pre, ins)));
            return b - del + ins;
        }

        internal static List<Ch> CloneChars(IEnumerable<Ch> src)
        {
            var tables = new Dictionary<Table, Table>();
            var fields = new Dictionary<Fld, Fld>();
            var list = new List<Ch>();
            foreach (var s in src)
            {
                var c = s.Clone();
                c.Pre = null;
                if (c.P != null)
                {
                    c.P = c.P.Clone();
                    if (c.P.T != null) { if (!tables.ContainsKey(c.P.T)) tables[c.P.T] = c.P.T.CloneProps(); c.P.T = tables[c.P.T]; }
                }
                if (c.Img != null) c.Img = c.Img.Clone();
                if (c.S != null) c.S = c.S.Clone();
                if (c.F != null) { if (!fields.ContainsKey(c.F)) fields[c.F] = new Fld { Code = c.F.Code }; c.F = fields[c.F]; }
                list.Add(c);
            }
            return list;
        }

        internal CopyData Copy(int a, int b) => new CopyData { Chars = CloneChars(C.Skip(a).Take(b - a)) };

        /// <summary>Pastes copied characters at p; styles the document lacks come along. Returns the count inserted.</summary>
        internal int Paste(int p, CopyData d)
        {
            p = Math.Min(p, C.Count - 1);
            var items = CloneChars(d.Chars);
            foreach (var c in items)
            {
                if (c.P?.Style != null && !StyleDefs.Contains(c.P.Style))
                {
                    var name = c.P.Style.Name;
                    var own = StyleDefs.FirstOrDefault(s => s.Name == name) ?? Builtins.Make(name) ?? c.P.Style.Clone();
                    if (!StyleDefs.Contains(own)) StyleDefs.Add(own);
                    c.P.Style = own;
                }
                if (c.P?.T != null) c.P.T.Doc = this;
            }
            int n = 0;
            var firstMark = items.FirstOrDefault(c => c.IsMark);
            if (firstMark?.P.T != null && p != ParaStart(p)) n = InsertText(p++, "\r", false);
            Insert(p, items);
            return n + items.Count;
        }

        /// <summary>Inserts a table of rows x cols at p (at a paragraph start), optionally filled with cell texts.</summary>
        internal Table AddTable(int p, int rows, int cols, List<string[]> grid = null)
        {
            p = Math.Min(p, C.Count - 1);
            if (p != ParaStart(p)) p += InsertText(p, "\r", false);
            var t = new Table(this);
            var proto = C[ParaEnd(p) - 1].P;
            var items = new List<Ch>();
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < cols; c++)
                {
                    string text = grid != null && c < grid[r].Length ? (grid[r][c] ?? "") : "";
                    items.AddRange(MakeChars(p, text.Replace("\r\n", "\v").Replace('\n', '\v').Replace('\r', '\v')));
                    items.Add(new Ch { C = '\a', P = new Para { Style = proto.Style, T = t, Row = r + 1, Col = c + 1 } });
                }
            Insert(p, items);
            return t;
        }

        /// <summary>Start and end of a table's characters.</summary>
        internal Tuple<int, int> TableSpan(Table t)
        {
            int first = C.FindIndex(c => c.P != null && c.P.T == t), last = C.FindLastIndex(c => c.P != null && c.P.T == t);
            return first < 0 ? Tuple.Create(0, 0) : Tuple.Create(ParaStart(first), last + 1);
        }

        internal List<Table> TablesIn(int a, int b) => MarksIn(a, b).Select(i => C[i].P.T).Where(t => t != null).Distinct().ToList();

        /// <summary>Rows of cell texts of the first table in [a,b) (only its cells inside), for the shared clipboard.</summary>
        internal List<string[]> Grid(int a, int b)
        {
            var t = TablesIn(a, b).FirstOrDefault();
            if (t == null) return null;
            var cells = MarksIn(a, b).Where(i => C[i].C == '\a' && C[i].P.T == t).ToList();
            if (cells.Count == 0) cells = Enumerable.Range(0, C.Count).Where(i => C[i].C == '\a' && C[i].P.T == t).ToList();
            return cells.GroupBy(i => C[i].P.Row).Select(g => g.Select(i => CellText(i)).ToArray()).ToList();
        }

        private string CellText(int mark) => Raw(CellStart(mark), mark).Replace('\r', '\n').Replace("\u0001", "");

        /// <summary>Where the cell ended by the mark at index mark begins.</summary>
        internal int CellStart(int mark)
        {
            var p = C[mark].P;
            int s = mark;
            while (s > 0 && (!C[s - 1].IsMark || C[s - 1].C == '\r' && C[s - 1].P.T == p.T && C[s - 1].P.Row == p.Row && C[s - 1].P.Col == p.Col)) s--;
            return s;
        }

        internal List<Tuple<Sect, int, int>> SectSpans()
        {
            var list = new List<Tuple<Sect, int, int>>();
            int a = 0;
            for (int i = 0; i < C.Count; i++) if (C[i].C == '\f' && C[i].S != null) { list.Add(Tuple.Create(C[i].S, a, i + 1)); a = i + 1; }
            list.Add(Tuple.Create(LastSect, a, C.Count));
            return list;
        }

        /// <summary>Inserts a section break at p; the section before it gets a copy of the current page setup.</summary>
        internal void InsertSectionBreak(int p, WdBreakType type)
        {
            p = Math.Min(p, C.Count - 1);
            var cur = SectSpans().First(s => p < s.Item3).Item1;
            var mark = C[ParaEnd(p) - 1].P.Clone();
            mark.Anchors.Clear(); mark.TcPr = mark.TrPr = null; mark.T = null;
            var s0 = cur.Clone();
            var ch = new Ch { C = '\f', P = mark, S = s0 };
            // the new break ends the earlier section; the part after it starts with the given kind of break
            s0.Start = cur.Start; cur.Start = (int)type;
            Insert(p, new List<Ch> { ch });
        }

        internal List<Tuple<Fld, int, int>> FieldSpans(int a, int b)
        {
            var list = new List<Tuple<Fld, int, int>>();
            for (int i = 0; i < C.Count; i++)
            {
                var f = C[i].F;
                if (f == null || list.Any(x => x.Item1 == f)) continue;
                int j = C.FindLastIndex(c => c.F == f) + 1;
                if (i < b && j > a || i == a && a == b) list.Add(Tuple.Create(f, i, j));
            }
            return list;
        }

        /// <summary>Recomputes a field's result: SEQ numbers captions by label, TOC lists the headings 1-3.</summary>
        internal void UpdateField(Fld f)
        {
            int a = C.FindIndex(c => c.F == f), b = C.FindLastIndex(c => c.F == f) + 1;
            if (a < 0) return;
            var code = f.Code.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string result = null;
            if (code.Length > 1 && code[0] == "SEQ")
            {
                // \s N restarts the numbering after each heading of level N
                int k = Array.IndexOf(code, "\\s"), from = 0;
                if (k > 0 && k + 1 < code.Length && int.TryParse(code[k + 1], out int lvl))
                    from = MarksIn(0, a).Where(i => i < a && OutlineOf(C[i].P) == lvl).Select(i => i + 1).DefaultIfEmpty(0).Last();
                // Only the \s switch is read; other SEQ switches, such as \r to reset to a given
                // number or \c to repeat the previous number, are ignored here, though Word
                // honours them.
                result = (FieldSpans(from, a).Count(x => x.Item2 >= from && x.Item2 < a && SeqLabel(x.Item1) == code[1]) + 1).ToString();
            }
            else if (code.Length > 1 && code[0] == "REF" && !C.Any(c => c.Pre != null && c.Pre.Any(x => x.Name.LocalName == "bookmarkStart" && (string)x.Attribute(Docx.W + "name") == code[1])))
                result = "错误！未找到引用源。";
            else if (code.Length > 0 && code[0] == "TOC")
                result = string.Concat(Content.Paragraphs.Cast<Paragraph>().Where(p => p.Mark.F != f && (int)p.OutlineLevel <= 3)
                    .Select(p => p.Range.Text.TrimEnd('\r', '\a', '\f') + "\t1\r"));
            // Codes other than SEQ, REF and TOC, and a REF whose bookmark exists, keep their
            // current text here, while Word recomputes every field; a TOC here always lists levels
            // 1 to 3 with page 1 and ignores its switches, where Word follows the switches and
            // shows each heading's page.
            if (result == null || result == Raw(a, b)) return;
            int end = Replace(a, b, result);
            for (int i = a; i < end; i++) C[i].F = f;
        }

        internal static string SeqLabel(Fld f)
        {
            var code = f.Code.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            return code.Length > 1 && code[0] == "SEQ" ? code[1] : null;
        }

        internal StyleDef StyleById(string id) => StyleDefs.FirstOrDefault(s => s.Id == id);
        internal StyleDef DefaultStyle => StyleDefs.FirstOrDefault(s => s.Default && s.Type == "paragraph") ?? FindStyle("正文");

        /// <summary>The style of that name (or alias); Word's built-ins come in on first use; else Word's COM error.</summary>
        internal StyleDef FindStyle(string name)
        {
            var d = StyleDefs.FirstOrDefault(s => s.Name == name) ?? StyleDefs.FirstOrDefault(s => s.Is(name));
            if (d == null && (d = Builtins.Make(name)) != null) StyleDefs.Add(d);
            if (d == null) throw new COMException("集合所要求的成员不存在。", unchecked((int)0x800A1735));
            return d;
        }

        internal int StyleOutline(StyleDef s)
        {
            for (int depth = 0; s != null && depth < 20; depth++, s = s.BasedOn == null ? null : StyleById(s.BasedOn))
                if (s.Outline != null) return s.Outline.Value;
            return 10;
        }

        internal int OutlineOf(Para p)
        {
            int l = StyleOutline(p.Style ?? DefaultStyle);
            return l < 10 ? l : p.Outline ?? 10;
        }
    }

    public class Styles : System.Collections.IEnumerable
    {
        private readonly Document doc;
        internal Styles(Document doc) { this.doc = doc; }
        public int Count => doc.StyleDefs.Count;
        public Style this[object Index] => Index is string s ? Style.Of(doc.FindStyle(s)) : Style.Of(doc.StyleDefs[Convert.ToInt32(Index) - 1]);
        public System.Collections.IEnumerator GetEnumerator() => doc.StyleDefs.Select(Style.Of).ToList().GetEnumerator();
    }

    public class Style
    {
        internal StyleDef Def;
        private ListTemplate list;
        internal static Style Of(StyleDef d) => d.Obj ?? (d.Obj = new Style { Def = d });
        public string NameLocal => Def.Name;
        public ListTemplate ListTemplate => list ?? (list = new ListTemplate());
        /// <summary>
        /// ListLevelNumber is ignored here; Word links the style to that level of the list
        /// template.
        /// </summary>
        public void LinkToListTemplate(ListTemplate ListTemplate, object ListLevelNumber = null) => list = ListTemplate;
    }

    public class ListTemplate { internal ListTemplate() { } }

    public class Sections : System.Collections.IEnumerable
    {
        private readonly Range owner;
        internal Sections(Range owner) { this.owner = owner; }
        private List<Section> Items()
        {
            var d = owner.Doc;
            var spans = d.SectSpans();
            var list = spans.Where(s => s.Item2 < owner.End && s.Item3 > owner.Start || (s.Item2 <= owner.Start && owner.Start < s.Item3)).ToList();
            if (list.Count == 0) list.Add(spans.Last());
            return list.Select(s => new Section(d, s.Item1)).ToList();
        }
        public int Count => Items().Count;
        public Section this[int Index] => Items()[Index - 1];
        public Section First => Items()[0];
        public Section Last => Items().Last();
        public PageSetup PageSetup => First.PageSetup;
        public System.Collections.IEnumerator GetEnumerator() => Items().GetEnumerator();
    }

    public class Section
    {
        private readonly Document doc;
        internal readonly Sect S;
        internal Section(Document doc, Sect s) { this.doc = doc; S = s; }
        public Range Range { get { var s = doc.SectSpans().First(x => x.Item1 == S); return new Range(doc, s.Item2, s.Item3); } }
        public PageSetup PageSetup => new PageSetup(S);
        public HeadersFooters Headers => new HeadersFooters(S, true);
        public HeadersFooters Footers => new HeadersFooters(S, false);
        public int Index => doc.SectSpans().FindIndex(x => x.Item1 == S) + 1;
    }

    public class HeadersFooters
    {
        private readonly Sect s; private readonly bool header;
        internal HeadersFooters(Sect s, bool header) { this.s = s; this.header = header; }
        public HeaderFooter this[WdHeaderFooterIndex Index] => s.Get(header, (int)Index);
    }

    public class HeaderFooter
    {
        internal HeaderFooter() { }
        public bool LinkToPrevious { get; set; }
        public PageNumbers PageNumbers { get; private set; } = new PageNumbers();
        internal HeaderFooter Clone() { var h = (HeaderFooter)MemberwiseClone(); h.PageNumbers = PageNumbers.Clone(); return h; }
    }

    public class PageNumbers
    {
        internal PageNumbers() { }
        private WdPageNumberStyle style; private bool restart;
        internal bool Set;
        public WdPageNumberStyle NumberStyle { get => style; set { style = value; Set = true; } }
        public bool RestartNumberingAtSection { get => restart; set { restart = value; Set = true; } }
        internal PageNumbers Clone() => (PageNumbers)MemberwiseClone();
    }

    public class PageSetup
    {
        private readonly Sect s;
        internal PageSetup(Sect s) { this.s = s; }
        /// <summary>Switching the orientation swaps the page's width and height, as in Word.</summary>
        public WdOrientation Orientation
        {
            get => s.W > s.H ? WdOrientation.wdOrientLandscape : WdOrientation.wdOrientPortrait;
            set { if (value != Orientation) { var w = s.W; s.W = s.H; s.H = w; } }
        }
        public float PageWidth { get => s.W; set => s.W = value; }
        public float PageHeight { get => s.H; set => s.H = value; }
        public float LeftMargin { get => s.L; set => s.L = value; }
        public float RightMargin { get => s.R; set => s.R = value; }
        public float TopMargin { get => s.T; set => s.T = value; }
        public float BottomMargin { get => s.B; set => s.B = value; }
    }

    public class Fields
    {
        private readonly Range owner;
        internal Fields(Range owner) { this.owner = owner; }
        private List<Fld> Items() => owner.Doc.FieldSpans(owner.Start, owner.End).Select(x => x.Item1).ToList();
        public int Count => Items().Count;
        /// <summary>Updates every field in the range; returns 0 as Word does when all went well.</summary>
        public int Update() { foreach (var f in Items()) owner.Doc.UpdateField(f); return 0; }
    }

    public class TablesOfContents : System.Collections.IEnumerable
    {
        private readonly Document doc;
        internal TablesOfContents(Document doc) { this.doc = doc; }
        private List<TableOfContents> Items() => doc.FieldSpans(0, doc.C.Count).Where(f => f.Item1.Code.TrimStart().StartsWith("TOC")).Select(f => new TableOfContents(doc, f.Item1)).ToList();
        public int Count => Items().Count;
        public TableOfContents this[int Index] => Items()[Index - 1];
        public System.Collections.IEnumerator GetEnumerator() => Items().GetEnumerator();
    }

    public class TableOfContents
    {
        private readonly Document doc; private readonly Fld f;
        internal TableOfContents(Document doc, Fld f) { this.doc = doc; this.f = f; }
        public Range Range { get { var s = doc.FieldSpans(0, doc.C.Count).First(x => x.Item1 == f); return new Range(doc, s.Item2, s.Item3); } }
        public void Update() => doc.UpdateField(f);
    }

    public class ContentControls : System.Collections.IEnumerable
    {
        private readonly List<ContentControl> items;
        internal ContentControls(List<ContentControl> items) { this.items = items; }
        public int Count => items.Count;
        public System.Collections.IEnumerator GetEnumerator() => items.ToList().GetEnumerator();
    }

    public class ContentControl
    {
        internal ContentControl() { }
        public WdContentControlType Type { get; internal set; }
        public bool LockContentControl { get; set; }
        public string Title { get; internal set; }
    }
}
