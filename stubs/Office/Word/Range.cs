// Stand-in for Word's Range and Selection (Microsoft.Office.Interop.Word): Start..End over the document's characters,
// kept pointing at the same content while the text changes; plus Find/Replacement, Font, ParagraphFormat, ListFormat, Characters.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using OfficeStubs;
using OfficeStubs.Word;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// Models a span start..end over the document's character list. Every Range registers itself
    /// with its Document through Track, and text edits go through Document methods such as Replace,
    /// InsertText and Delete, after which the Range recomputes its own start and end. Selection
    /// extends Range with a column-selection mode. Characters, Font, ParagraphFormat, ListFormat
    /// and Find each wrap a Range and read or write the characters or paragraph marks it covers.
    /// Find turns Word's search syntax into a .NET regular expression, which it runs over the raw
    /// document text.
    /// </summary>
    public class Range
    {
        internal readonly Document Doc;
        internal int start, end;
        private Find find;

        internal Range(Document doc, int s, int e) { Doc = doc; start = s; end = e; doc.Track(this); }

        private int Clamp(int v) => Math.Max(0, Math.Min(v, Doc.C.Count));
        private static int Opt(object o, int def) => Document.Opt(o, def);

        public int Start { get => start; set { start = Clamp(value); if (end < start) end = start; } }
        public int End { get => end; set { end = Clamp(value); if (start > end) start = end; } }

        /// <summary>Word's text: paragraph marks are \r, an end of cell is \r\a, a section break \f, a picture \u0001.</summary>
        public string Text
        {
            get => Doc.Text(start, end);
            set { int s = start, e = Doc.Replace(start, end, value); start = s; end = e; }
        }

        public Application Application => Doc.App;
        public Document Document => Doc;
        public InlineShapes InlineShapes => new InlineShapes(this);
        public ShapeRange ShapeRange => new ShapeRange(this);
        public Tables Tables => new Tables(this);
        public Paragraphs Paragraphs => new Paragraphs(this);
        public Sections Sections => new Sections(this);
        public Characters Characters => new Characters(this);
        public Fields Fields => new Fields(this);
        public Find Find => find ?? (find = new Find(this));
        public ListFormat ListFormat => new ListFormat(this);
        public Font Font => new Font(this);
        public ParagraphFormat ParagraphFormat => new ParagraphFormat(this);
        public PageSetup PageSetup => Sections.PageSetup;
        public Cells Cells => new Cells(this);
        public Rows Rows { get { var t = Doc.TablesIn(start, end).FirstOrDefault(); return t == null ? null : new Rows(t, Covered(t, true)); } }
        public Columns Columns { get { var t = Doc.TablesIn(start, end).FirstOrDefault(); return t == null ? null : new Columns(t, Covered(t, false)); } }

        /// <summary>Rows (or columns) of table t that this range covers.</summary>
        internal List<int> Covered(Table t, bool rows)
        {
            if (this is Selection s && s.InColumns && s.ColTable == t) return rows ? t.RowNumbers() : s.ColCols;
            var marks = Doc.MarksIn(start, end).Where(i => Doc.C[i].P.T == t).Select(i => Doc.C[i].P);
            return marks.Select(p => rows ? p.Row : p.Col).Distinct().OrderBy(x => x).ToList();
        }

        /// <summary>Indexes of the paragraph marks this range's paragraph formatting applies to.</summary>
        internal virtual List<int> Marks() => Doc.MarksIn(start, end);

        public void Select() { if (!(this is Selection)) Doc.Sel.Set(start, end); }

        public void SetRange(int Start, int End) { start = Clamp(Math.Min(Start, End)); end = Clamp(Math.Max(Start, End)); }

        /// <summary>Deletes the range (and Count-1 more units after it), or Count characters from a collapsed range.</summary>
        public int Delete(object Unit = null, object Count = null)
        {
            // Unit is ignored in this stub, so Count always counts characters, whereas Word
            // deletes by the given unit, such as words or paragraphs.
            int n = Opt(Count, 1), a = start, b = end;
            bool ip = a == b;
            if (ip) { if (n > 0) b = Math.Min(Doc.C.Count, a + n); else a = Math.Max(0, a + n); }
            else if (n > 1) b = Math.Min(Doc.C.Count, b + n - 1);
            int r = Doc.Delete(a, b);
            start = end = Math.Min(a, Doc.C.Count);
            return r == 0 ? 0 : ip ? r : 1;
        }

        public void Collapse(WdCollapseDirection Direction) { if (Direction == WdCollapseDirection.wdCollapseEnd) start = end; else end = start; }
        public void Collapse(ref object Direction) => Collapse(Document.Missing(Direction) ? WdCollapseDirection.wdCollapseStart : (WdCollapseDirection)Convert.ToInt32(Direction));

        /// <summary>A section break goes in before the range; a page break replaces it.</summary>
        public void InsertBreak(object Type = null)
        {
            var type = (WdBreakType)Opt(Type, (int)WdBreakType.wdPageBreak);
            if (type == WdBreakType.wdSectionBreakNextPage || type == WdBreakType.wdSectionBreakContinuous) Doc.InsertSectionBreak(start, type);
            else { Doc.Delete(start, end); int p = Math.Min(start, Doc.C.Count - 1); Doc.InsertText(p, "\f"); start = end = p + 1; }
        }

        private Tuple<int, int> UnitAt(int unit, int p)
        {
            p = Math.Min(p, Doc.C.Count - 1);
            switch (unit)
            {
                case (int)WdUnits.wdParagraph: return Tuple.Create(Doc.ParaStart(p), Doc.ParaEnd(p));
                case (int)WdUnits.wdSection: var s = Doc.SectSpans().First(x => p < x.Item3); return Tuple.Create(s.Item2, s.Item3);
                case (int)WdUnits.wdStory: return Tuple.Create(0, Doc.C.Count);
                // Any other unit, such as a word, sentence or cell, is stepped as one character in
                // this stub, unlike Word.
                default: return Tuple.Create(p, p + 1);
            }
        }

        private Range Step(int unit, int n)
        {
            int a = start, b = end;
            if (n > 0)
            {
                int q = b;
                if (q < Doc.C.Count && UnitAt(unit, q).Item1 != q) q = UnitAt(unit, q).Item2;
                for (int i = 0; i < n; i++) { if (q >= Doc.C.Count) return null; var u = UnitAt(unit, q); a = u.Item1; b = q = u.Item2; }
            }
            else
            {
                int q = a;
                if (q > 0 && q < Doc.C.Count && UnitAt(unit, q).Item1 != q) q = UnitAt(unit, q).Item1;
                for (int i = 0; i < -n; i++) { if (q <= 0) return null; var u = UnitAt(unit, q - 1); a = q = u.Item1; b = u.Item2; }
            }
            return new Range(Doc, a, b);
        }

        public Range Next(object Unit = null, object Count = null) => Step(Opt(Unit, 1), Opt(Count, 1));
        public Range Previous(object Unit = null, object Count = null) => Step(Opt(Unit, 1), -Opt(Count, 1));

        public int MoveEnd(object Unit = null, object Count = null)
        {
            int unit = Opt(Unit, 1), n = Opt(Count, 1), old = end;
            if (unit == (int)WdUnits.wdStory) end = Doc.C.Count;
            else if (unit == (int)WdUnits.wdParagraph) for (int i = 0; i < n && end < Doc.C.Count; i++) end = Doc.ParaEnd(end);
            else end = Clamp(end + n);
            if (start > end) start = end;
            return end - old;
        }

        public void set_Style(ref object Style) => ApplyStyle(Style);

        internal void ApplyStyle(object style)
        {
            var def = Doc.FindStyle(style is Style s ? s.NameLocal : Convert.ToString(style));
            foreach (int i in Marks()) { var p = Doc.C[i].P; p.Style = def; p.Outline = p.Align = null; }
        }

        /// <summary>Inserts at the end; the range grows over the new text.</summary>
        public void InsertAfter(string Text) { int s = start, e = end; int n = Doc.InsertText(end, Text); start = s; end = e + n; }
        public void InsertBefore(string Text) { int p = Math.Min(start, Doc.C.Count - 1), e = end; int n = Doc.InsertText(p, Text); start = p; end = e + n; }
        public void InsertParagraphAfter() => InsertAfter("\r");

        /// <summary>Inserts a caption paragraph "&lt;Label&gt; &lt;chapter&gt;-&lt;N&gt;&lt;Title&gt;" (style 题注) above or below the range's
        /// paragraph, or the caption text at a collapsed range (an insertion point); N is a SEQ field counting the label's captions.</summary>
        public void InsertCaption(object Label, object Title = null, object TitleAutoText = null, object Position = null, object ExcludeLabel = null)
        {
            string label = Convert.ToString(Label), title = Document.Missing(Title) ? "" : Convert.ToString(Title);
            bool below = Opt(Position, (int)WdCaptionPosition.wdCaptionPositionBelow) == (int)WdCaptionPosition.wdCaptionPositionBelow;
            bool exclude = ExcludeLabel is bool x ? x : !(ExcludeLabel is string) && !Document.Missing(ExcludeLabel) && Convert.ToInt32(ExcludeLabel) != 0;
            var cl = Doc.App?.CaptionLabels.Get(label);
            bool ip = start == end;
            int p = ip ? Math.Min(start, Doc.C.Count - 1) : below ? Doc.ParaEnd(end > start ? end - 1 : start) : Doc.ParaStart(start);
            string chapter = "", sw = "";
            if (cl != null && cl.IncludeChapterNumber)
            {
                var n = new int[10];
                foreach (int i in Doc.MarksIn(0, Math.Max(0, p - 1)).Where(i => i < p))
                {
                    int l = Doc.OutlineOf(Doc.C[i].P);
                    if (l <= cl.ChapterStyleLevel) { n[l]++; for (int k = l + 1; k < 10; k++) n[k] = 0; }
                }
                chapter = string.Join(".", n.Skip(1).Take(cl.ChapterStyleLevel)) + "-.:—–"[(int)cl.Separator];
                sw = " \\s " + cl.ChapterStyleLevel;
            }
            string head = (exclude ? "" : label + " ") + chapter;
            int mark;
            if (ip) { Doc.InsertText(p, head + "0" + title, false); mark = Doc.ParaEnd(p) - 1; }
            else if (p >= Doc.C.Count) { p = Doc.C.Count - 1; p += Doc.InsertText(p, "\r", false); Doc.InsertText(p, head + "0" + title, false); mark = Doc.C.Count - 1; }
            else { Doc.InsertText(p, head + "0" + title + "\r", false); mark = p + head.Length + 1 + title.Length; }
            var f = new Fld { Code = " SEQ " + label + " \\* ARABIC" + sw + " " };
            Doc.C[p + head.Length].F = f;
            var cap = Doc.C[mark].P;
            cap.Style = Doc.FindStyle("题注"); cap.Outline = cap.Align = null;
            Doc.UpdateField(f);
            if (this is Selection sel) { int e = ip ? p + head.Length + 1 + title.Length : Doc.ParaEnd(p) - 1; sel.Set(e, e); }
        }

        public void Copy() => StubClipboard.Set(Doc.Copy(start, end), Text, Doc.Grid(start, end));

        public void Cut() { Copy(); Doc.Delete(start, end); end = start = Math.Min(start, Doc.C.Count); }

        /// <summary>Replaces the range with the clipboard: Word content, else Excel's cells as a table, else text.</summary>
        public void Paste()
        {
            Doc.Delete(start, end);
            int p = Math.Min(start, Doc.C.Count - 1), before = Doc.C.Count;
            if (StubClipboard.WordContent is CopyData d) Doc.Paste(p, d);
            else if (StubClipboard.Grid != null && StubClipboard.Grid.Count > 0) Doc.AddTable(p, StubClipboard.Grid.Count, StubClipboard.Grid.Max(r => r.Length), StubClipboard.Grid);
            else if (StubClipboard.Text != null) Doc.InsertText(p, StubClipboard.Text, false);
            int n = Doc.C.Count - before;
            if (this is Selection) start = end = p + n; else { start = p; end = p + n; }
        }

        /// <summary>
        /// All arguments are ignored and a plain Paste is done, whereas Word honours Link,
        /// Placement and DataType.
        /// </summary>
        public void PasteSpecial(object IconIndex = null, object Link = null, object Placement = null, object DisplayAsIcon = null, object DataType = null, object IconFileName = null, object IconLabel = null) => Paste();

        /// <summary>
        /// LinkedToExcel, WordFormatting and RTF are ignored here, whereas Word uses them to link
        /// or format the pasted table.
        /// </summary>
        public void PasteExcelTable(bool LinkedToExcel, bool WordFormatting, bool RTF) => Paste();
    }

    /// <summary>The selection of a document's window; Application.Selection is the active document's.</summary>
    public class Selection : Range
    {
        internal Table ColTable; internal List<int> ColCols;
        private int colS, colE;

        internal Selection(Document doc) : base(doc, 0, 0) { }

        internal void Set(int s, int e) { start = s; end = e; ColTable = null; }
        internal bool InColumns => ColTable != null && colS == start && colE == end;

        internal void SetColumns(Table t, List<int> cols)
        {
            var marks = Enumerable.Range(0, Doc.C.Count).Where(i => Doc.C[i].C == '\a' && Doc.C[i].P.T == t && cols.Contains(Doc.C[i].P.Col)).ToList();
            Set(Doc.CellStart(marks.First()), marks.Last() + 1);
            ColTable = t; ColCols = cols; colS = start; colE = end;
        }

        internal override List<int> Marks() => InColumns
            ? base.Marks().Where(i => Doc.C[i].P.T != ColTable || ColCols.Contains(Doc.C[i].P.Col)).ToList() : base.Marks();

        /// <summary>
        /// Only four selection types are reported, so a selection made by SelectRow reads as
        /// wdSelectionNormal here, while Word reports wdSelectionRow.
        /// </summary>
        public WdSelectionType Type => start == end ? WdSelectionType.wdSelectionIP
            : end - start == 1 && Doc.C[start].C == '\u0001' ? WdSelectionType.wdSelectionInlineShape
            : InColumns ? WdSelectionType.wdSelectionColumn : WdSelectionType.wdSelectionNormal;

        public Range Range => new Range(Doc, start, end);

        public void InsertBreak(ref object Type) => base.InsertBreak(Type);

        /// <summary>Up one line; without a layout a line is a paragraph, keeping the offset into it.</summary>
        public int MoveUp(object Unit = null, object Count = null, object Extend = null)
        {
            // Unit is ignored, so wdParagraph, wdWindow and wdScreen all move by paragraphs in
            // this stub.
            int p = start, moved = 0;
            for (int i = 0; i < Document.Opt(Count, 1); i++)
            {
                int ps = Doc.ParaStart(p);
                if (ps == 0) break;
                int qs = Doc.ParaStart(ps - 1);
                p = Math.Min(qs + p - ps, ps - 1);
                moved++;
            }
            if (Document.Opt(Extend, 0) == (int)WdMovementType.wdExtend) start = p; else Set(p, p);
            return moved;
        }

        /// <summary>Clears all formatting: the paragraphs go back to the Normal style, the characters to plain.</summary>
        public void ClearFormatting()
        {
            foreach (int i in Marks()) { var p = Doc.C[i].P; p.Style = Doc.DefaultStyle; p.Outline = p.Align = null; }
            for (int i = start; i < end; i++) { Doc.C[i].Bold = false; Doc.C[i].Color = Ch.Auto; }
        }

        private int Replace0() { Doc.Delete(start, end); return Math.Min(start, Doc.C.Count - 1); }
        public void TypeParagraph() { int p = Replace0(); p += Doc.InsertText(p, "\r"); Set(p, p); }
        public void InsertParagraph() { int p = Replace0(); Doc.InsertText(p, "\r"); Set(p, p + 1); }
        public void TypeBackspace()
        {
            if (start < end) { Doc.Delete(start, end); Set(start, start); }
            else if (start > 0) { Doc.Delete(start - 1, start); Set(start, start); }
        }

        public int EndKey(object Unit = null, object Extend = null)
        {
            // Any unit other than wdStory, including wdLine, goes to the paragraph's end, since
            // there is no line layout; Word goes to the end of the visual line.
            int old = end, p = Document.Opt(Unit, (int)WdUnits.wdLine) == (int)WdUnits.wdStory ? Doc.C.Count - 1 : Doc.ParaEnd(end) - 1;
            if (Document.Opt(Extend, 0) == (int)WdMovementType.wdExtend) end = Math.Max(start, p); else Set(p, p);
            return p - old;
        }

        public int HomeKey(object Unit = null, object Extend = null)
        {
            // As in EndKey, wdLine goes to the paragraph's start here rather than to the start of
            // the visual line.
            int old = start, p = Document.Opt(Unit, (int)WdUnits.wdLine) == (int)WdUnits.wdStory ? 0 : Doc.ParaStart(start);
            if (Document.Opt(Extend, 0) == (int)WdMovementType.wdExtend) start = p; else Set(p, p);
            return old - p;
        }

        public void set_Style(object Style) => ApplyStyle(Style);

        public void SelectRow()
        {
            var t = Doc.TablesIn(start, end).FirstOrDefault();
            if (t == null) return;
            var rows = Covered(t, true);
            var marks = Enumerable.Range(0, Doc.C.Count).Where(i => Doc.C[i].C == '\a' && Doc.C[i].P.T == t && rows.Contains(Doc.C[i].P.Row)).ToList();
            Set(Doc.CellStart(marks.First()), marks.Last() + 1);
        }

        public void SelectColumn()
        {
            var t = Doc.TablesIn(start, end).FirstOrDefault();
            if (t != null) SetColumns(t, Covered(t, false));
        }
    }

    public class Characters : System.Collections.IEnumerable
    {
        private readonly Range owner;
        internal Characters(Range owner) { this.owner = owner; }
        public int Count => owner.End - owner.Start;
        /// <summary>
        /// There is no bounds check: an Index below 1 or above Count gives a range outside the
        /// owner instead of the error Word raises.
        /// </summary>
        public Range this[int Index] => new Range(owner.Doc, owner.Start + Index - 1, owner.Start + Index);
        public Range First => this[1];
        public Range Last => this[Math.Max(1, Count)];
        public System.Collections.IEnumerator GetEnumerator() => Enumerable.Range(1, Count).Select(i => this[i]).ToList().GetEnumerator();
    }

    /// <summary>Character formatting of a range (undefined values read as 9999999, as in Word).</summary>
    public class Font
    {
        private readonly Range r;
        internal Font(Range r) { this.r = r; }
        private static readonly int[] palette = { Ch.Auto, 0x000000, 0xFF0000, 0xFFFF00, 0x00FF00, 0xFF00FF, 0x0000FF, 0x00FFFF, 0xFFFFFF, 0x800000, 0x808000, 0x008000, 0x800080, 0x000080, 0x008080, 0x808080, 0xC0C0C0 };
        private IEnumerable<Ch> Chars => r.End > r.Start ? r.Doc.C.Skip(r.Start).Take(r.End - r.Start) : r.Doc.C.Skip(Math.Max(0, Math.Min(r.Start, r.Doc.C.Count - 1))).Take(1);
        private int Same(Func<Ch, int> f) { var v = Chars.Select(f).Distinct().ToList(); return v.Count == 1 ? v[0] : 9999999; }
        /// <summary>
        /// Any nonzero value sets bold, so wdToggle turns bold on here rather than flipping it as
        /// in Word.
        /// </summary>
        public int Bold { get => Same(c => c.Bold ? -1 : 0); set { foreach (var c in r.Doc.C.Skip(r.Start).Take(r.End - r.Start)) c.Bold = value != 0; } }
        public WdColor Color { get => (WdColor)Same(c => c.Color); set { foreach (var c in r.Doc.C.Skip(r.Start).Take(r.End - r.Start)) c.Color = (int)value; } }
        public WdColorIndex ColorIndex
        {
            get { int c = (int)Color, i = Array.IndexOf(palette, c); return (WdColorIndex)(c == 9999999 ? 9999999 : Math.Max(0, i)); }
            set { if ((int)value >= 0 && (int)value < palette.Length) Color = (WdColor)palette[(int)value]; }
        }
    }

    public class ParagraphFormat
    {
        private readonly Range r;
        internal ParagraphFormat(Range r) { this.r = r; }
        private Para First => r.Doc.C[r.Marks()[0]].P;
        private void Each(Action<Para> a) { foreach (int i in r.Marks()) a(r.Doc.C[i].P); }
        public WdParagraphAlignment Alignment { get => (WdParagraphAlignment)(First.Align ?? 0); set => Each(p => p.Align = (int)value); }
        public float SpaceAfter { get => First.SpaceAfter ?? 0; set => Each(p => p.SpaceAfter = value); }
        public float SpaceBefore { get => First.SpaceBefore ?? 0; set => Each(p => p.SpaceBefore = value); }
        public WdLineSpacing LineSpacingRule { get => (WdLineSpacing)(First.LineRule ?? 0); set => Each(p => p.LineRule = (int)value); }
        public float LineUnitBefore { get => First.LineUnitBefore ?? 0; set => Each(p => p.LineUnitBefore = value); }
        public float LineUnitAfter { get => First.LineUnitAfter ?? 0; set => Each(p => p.LineUnitAfter = value); }
    }

    public class ListFormat
    {
        private readonly Range r;
        internal ListFormat(Range r) { this.r = r; }
        public WdListType ListType
        {
            get
            {
                var p = r.Doc.C[r.Marks()[0]].P;
                if (p.NumId == null || p.NumId == "0") return WdListType.wdListNoNumbering;
                return r.Doc.NumFmt.TryGetValue(p.NumId, out var f) && f == "bullet" ? WdListType.wdListBullet : WdListType.wdListSimpleNumbering;
            }
        }
    }

    public class Replacement
    {
        internal Replacement() { }
        public string Text { get; set; } = "";
        /// <summary>
        /// The body is empty because this Replacement carries no formatting; Word's Replacement has
        /// font and paragraph formatting that this call clears.
        /// </summary>
        public void ClearFormatting() { }
    }

    /// <summary>Word's Find on a range: ^p is a paragraph mark, ^t a tab; wildcards as Word's (?, *, [], {}, @, &lt;, &gt;).
    /// A find redefines the range to the hit (moves the selection for Selection.Find); ReplaceAll is true when it replaced.</summary>
    public class Find
    {
        private readonly Range r;
        internal Find(Range r) { this.r = r; }
        public string Text { get; set; } = "";
        public Replacement Replacement { get; } = new Replacement();
        public bool Forward { get; set; } = true;
        public WdFindWrap Wrap { get; set; }
        public bool Format { get; set; }
        public bool MatchCase { get; set; }
        public bool MatchWholeWord { get; set; }
        public bool MatchByte { get; set; }
        public bool MatchWildcards { get; set; }
        public bool MatchSoundsLike { get; set; }
        public bool MatchAllWordForms { get; set; }
        public bool MatchFuzzy { get; set; }
        public void ClearFormatting() => Format = false;

        /// <summary>
        /// In every overload, MatchSoundsLike, MatchAllWordForms, Format, MatchKashida,
        /// MatchDiacritics, MatchAlefHamza and MatchControl are ignored, and the matching
        /// properties are never read by Run, whereas Word honours them.
        /// </summary>
        public bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord, ref object MatchWildcards, ref object MatchSoundsLike,
            ref object MatchAllWordForms, ref object Forward, ref object Wrap, ref object Format, ref object ReplaceWith, ref object Replace,
            ref object MatchKashida, ref object MatchDiacritics, ref object MatchAlefHamza, ref object MatchControl)
            => Run(FindText, MatchCase, MatchWholeWord, MatchWildcards, Forward, Wrap, ReplaceWith, Replace);

        public bool Execute(ref object FindText, object MatchCase, object MatchWholeWord, object MatchWildcards, object MatchSoundsLike,
            object MatchAllWordForms, object Forward, object Wrap, object Format, object ReplaceWith, ref object Replace,
            object MatchKashida, object MatchDiacritics, object MatchAlefHamza, object MatchControl)
            => Run(FindText, MatchCase, MatchWholeWord, MatchWildcards, Forward, Wrap, ReplaceWith, Replace);

        public bool Execute(ref object FindText, object MatchCase = null, object MatchWholeWord = null, object MatchWildcards = null, object MatchSoundsLike = null,
            object MatchAllWordForms = null, object Forward = null, object Wrap = null, object Format = null, object ReplaceWith = null, object Replace = null,
            object MatchKashida = null, object MatchDiacritics = null, object MatchAlefHamza = null, object MatchControl = null)
            => Run(FindText, MatchCase, MatchWholeWord, MatchWildcards, Forward, Wrap, ReplaceWith, Replace);

        private bool Run(object findText, object matchCase, object wholeWord, object wildcards, object forward, object wrap, object replaceWith, object replace)
        {
            if (!Document.Missing(findText)) Text = Convert.ToString(findText);
            if (!Document.Missing(matchCase)) MatchCase = Convert.ToBoolean(matchCase);
            if (!Document.Missing(wholeWord)) MatchWholeWord = Convert.ToBoolean(wholeWord);
            if (!Document.Missing(wildcards)) MatchWildcards = Convert.ToBoolean(wildcards);
            if (!Document.Missing(forward)) Forward = Convert.ToBoolean(forward);
            if (!Document.Missing(wrap)) Wrap = (WdFindWrap)Convert.ToInt32(wrap);
            if (!Document.Missing(replaceWith)) Replacement.Text = Convert.ToString(replaceWith);
            int mode = Document.Opt(replace, 0);
            if (string.IsNullOrEmpty(Text)) return false;
            var doc = r.Doc;
            var rx = new Regex(Pattern(), MatchCase ? RegexOptions.None : RegexOptions.IgnoreCase);
            string raw = doc.Raw(0, doc.C.Count);
            List<Match> In(int a, int b) => rx.Matches(raw.Substring(a, b - a)).Cast<Match>().Where(m => m.Length > 0).ToList();
            int s0 = r.start, e0 = r.end;
            bool ip = s0 == e0;
            if (mode == (int)WdReplace.wdReplaceAll)
            {
                int a = ip ? 0 : s0, b = ip ? doc.C.Count : e0, delta = 0;
                var hits = In(a, b);
                for (int i = hits.Count - 1; i >= 0; i--)
                {
                    int hs = a + hits[i].Index, he = hs + hits[i].Length;
                    delta += doc.Replace(hs, he, Expand(hits[i])) - he;
                }
                r.start = s0; r.end = ip ? s0 : e0 + delta;
                return hits.Count > 0;
            }
            Match hit; int off;
            if (ip)
            {
                var after = Forward ? In(s0, doc.C.Count) : In(0, s0);
                off = Forward ? s0 : 0;
                hit = Forward ? after.FirstOrDefault() : after.LastOrDefault();
                if (hit == null && Wrap == WdFindWrap.wdFindContinue)
                {
                    var rest = Forward ? In(0, s0) : In(s0, doc.C.Count);
                    off = Forward ? 0 : s0;
                    hit = Forward ? rest.FirstOrDefault() : rest.LastOrDefault();
                }
            }
            else { var hits = In(s0, e0); off = s0; hit = Forward ? hits.FirstOrDefault() : hits.LastOrDefault(); }
            if (hit == null) return false;
            int s = off + hit.Index, e = s + hit.Length;
            if (mode == (int)WdReplace.wdReplaceOne) e = doc.Replace(s, e, Expand(hit));
            if (r is Selection sel) sel.Set(s, e); else { r.start = s; r.end = e; }
            return true;
        }

        private string Pattern()
        {
            var sb = new StringBuilder();
            string t = Text;
            for (int i = 0; i < t.Length; i++)
            {
                char c = t[i];
                if (c == '^' && i + 1 < t.Length)
                {
                    char n = t[++i];
                    if (char.IsDigit(n)) { int j = i; while (j < t.Length && char.IsDigit(t[j])) j++; sb.Append(Regex.Escape(((char)int.Parse(t.Substring(i, j - i))).ToString())); i = j - 1; }
                    else sb.Append(n == 'p' ? "\\r" : n == 't' ? "\\t" : n == 'l' ? "\\v" : n == '?' ? "." : n == '#' ? "\\d" : n == '$' ? "\\p{L}" : n == 'w' ? "[ \\t\\u3000]+" : Regex.Escape(n.ToString()));
                }
                else if (!MatchWildcards) sb.Append(Regex.Escape(c.ToString()));
                else if (c == '\\' && i + 1 < t.Length) sb.Append(Regex.Escape(t[++i].ToString()));
                else if (c == '[') { int j = t.IndexOf(']', i + 1); if (j < 0) j = t.Length - 1; var set = t.Substring(i + 1, j - i - 1); sb.Append('[').Append(set.StartsWith("!") ? "^" + set.Substring(1) : set).Append(']'); i = j; }
                else if (c == '{') { int j = t.IndexOf('}', i + 1); sb.Append(t.Substring(i, j - i + 1)); i = j; }
                else sb.Append(c == '?' ? "." : c == '*' ? ".*?" : c == '@' ? "+" : c == '<' ? "\\b(?=\\w)" : c == '>' ? "\\b(?<=\\w)" : c == '(' || c == ')' ? c.ToString() : Regex.Escape(c.ToString()));
            }
            return MatchWholeWord && !MatchWildcards ? "\\b" + sb + "\\b" : sb.ToString();
        }

        private string Expand(Match m)
        {
            var sb = new StringBuilder();
            string t = Replacement.Text ?? "";
            for (int i = 0; i < t.Length; i++)
            {
                char c = t[i];
                if (c == '^' && i + 1 < t.Length) { char n = t[++i]; sb.Append(n == 'p' ? "\r" : n == 't' ? "\t" : n == 'l' ? "\v" : n == '&' ? m.Value : n.ToString()); }
                else if (c == '\\' && MatchWildcards && i + 1 < t.Length && char.IsDigit(t[i + 1])) sb.Append(m.Groups[t[++i] - '0'].Value);
                else sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
