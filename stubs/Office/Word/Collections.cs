// Stand-in for Word's paragraphs, inline pictures, floating shapes and tables (Microsoft.Office.Interop.Word).
// Collections are 1-based, hold what intersects their range and enumerate a snapshot; paragraphs, tables and inline
// pictures, as in Word, are walked by index as they stand at each step, so deleting the current one while enumerating
// skips the next.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using OfficeStubs.Word;

namespace Microsoft.Office.Interop.Word
{
    public class Paragraphs : System.Collections.IEnumerable
    {
        private readonly Range owner;
        internal Paragraphs(Range owner) { this.owner = owner; }
        private List<Paragraph> Items() => owner.Doc.MarksIn(owner.Start, owner.End).Select(i => new Paragraph(owner.Doc, owner.Doc.C[i])).ToList();
        public int Count => Items().Count;
        public Paragraph this[int Index] => Items()[Index - 1];
        public Paragraph First => Items()[0];
        public Paragraph Last => Items().Last();
        /// <summary>The outline level shared by all the paragraphs, else 9999999 (Word's undefined).</summary>
        public WdOutlineLevel OutlineLevel { get { var l = Items().Select(p => p.OutlineLevel).Distinct().ToList(); return l.Count == 1 ? l[0] : (WdOutlineLevel)9999999; } }
        public System.Collections.IEnumerator GetEnumerator() => ByIndex(Items).GetEnumerator();

        internal static IEnumerable<T> ByIndex<T>(Func<List<T>> items)
        {
            for (int i = 0; ; i++) { var now = items(); if (i >= now.Count) yield break; yield return now[i]; }
        }
    }

    /// <summary>A paragraph is known by its mark, so it stays the same paragraph while text changes around it.</summary>
    public class Paragraph
    {
        private readonly Document doc;
        internal readonly Ch Mark;
        internal Paragraph(Document doc, Ch mark) { this.doc = doc; Mark = mark; }
        private int Index => doc.C.IndexOf(Mark);
        public Range Range { get { int i = Index; return i < 0 ? new Range(doc, 0, 0) : new Range(doc, doc.ParaStart(i), i + 1); } }
        public WdOutlineLevel OutlineLevel => (WdOutlineLevel)doc.OutlineOf(Mark.P);
        public object get_Style() => Style.Of(Mark.P.Style ?? doc.DefaultStyle);
        public Paragraph Previous() { int s = doc.ParaStart(Index); return s == 0 ? null : new Paragraph(doc, doc.C[s - 1]); }
        public Paragraph Previous(ref object Count) { var p = this; for (int i = 0; i < Document.Opt(Count, 1) && p != null; i++) p = p.Previous(); return p; }
        public Paragraph Next() { int i = Index + 1; return i >= doc.C.Count ? null : new Paragraph(doc, doc.C[doc.ParaEnd(i) - 1]); }

        /// <summary>One heading level down (标题 N becomes 标题 N+1); body text stays.</summary>
        public void OutlineDemote() => Shift(+1);
        public void OutlinePromote() => Shift(-1);

        private void Shift(int d)
        {
            int l = doc.OutlineOf(Mark.P), n = Math.Max(1, Math.Min(9, l + d));
            if (l >= 10 || n == l) return;
            if (doc.StyleOutline(Mark.P.Style ?? doc.DefaultStyle) < 10) { Mark.P.Style = doc.FindStyle("标题 " + n); Mark.P.Outline = null; }
            else Mark.P.Outline = n;
        }

        public override bool Equals(object obj) => obj is Paragraph p && p.Mark == Mark;
        public override int GetHashCode() => Mark.GetHashCode();
    }

    public class InlineShapes : System.Collections.IEnumerable
    {
        private readonly Range owner;
        internal InlineShapes(Range owner) { this.owner = owner; }
        private List<InlineShape> Items()
        {
            var d = owner.Doc;
            return Enumerable.Range(owner.Start, Math.Min(owner.End, d.C.Count) - owner.Start).Where(i => d.C[i].Img != null).Select(i => new InlineShape(d, d.C[i].Img)).ToList();
        }
        public int Count => Items().Count;
        public InlineShape this[int Index] => Items()[Index - 1];
        public System.Collections.IEnumerator GetEnumerator() => Paragraphs.ByIndex(Items).GetEnumerator();

        /// <summary>Inserts the picture file in place of Range (else at the start of this collection's range), at its own size.</summary>
        public InlineShape AddPicture(string FileName, object LinkToFile = null, object SaveWithDocument = null, object Range = null)
        {
            // LinkToFile and SaveWithDocument are ignored, so the picture's bytes are always
            // embedded, while Word can insert a link to the file instead.
            var pic = new Pic { Data = File.ReadAllBytes(FileName), Ext = Path.GetExtension(FileName).TrimStart('.').ToLowerInvariant() };
            if (pic.Ext == "jpg") pic.Ext = "jpeg";
            pic.SetOriginalSize();
            var d = owner.Doc;
            var r = Range as Range;
            if (r != null) d.Delete(r.Start, r.End);
            int p = Math.Min((r ?? owner).Start, d.C.Count - 1);
            var ch = d.MakeChars(p, "\u0001")[0];
            ch.Img = pic;
            d.Insert(p, new List<Ch> { ch });
            return new InlineShape(d, pic);
        }
    }

    public class InlineShape
    {
        private readonly Document doc;
        internal readonly Pic P;
        internal InlineShape(Document doc, Pic p) { this.doc = doc; P = p; }
        private int Index => doc.C.FindIndex(c => c.Img == P);
        public Range Range { get { int i = Index; return new Range(doc, Math.Max(0, i), i + 1); } }
        /// <summary>
        /// Always a picture here; Word reports each inline shape's own type, such as a linked
        /// picture or an embedded object.
        /// </summary>
        public WdInlineShapeType Type => WdInlineShapeType.wdInlineShapePicture;
        /// <summary>Width and height keep the picture's aspect ratio when one is set (Word's LockAspectRatio).</summary>
        public float Width { get => P.W; set { if (P.W > 0) P.H = P.H * value / P.W; P.W = value; } }
        public float Height { get => P.H; set { if (P.H > 0) P.W = P.W * value / P.H; P.H = value; } }
        public PictureFormat PictureFormat => new PictureFormat(P);
        public void Select() => doc.Sel.Set(Index, Index + 1);
        public void Delete() { int i = Index; if (i >= 0) doc.Delete(i, i + 1); }
        /// <summary>Back to the picture's original size and colours.</summary>
        public void Reset() { P.W = P.OW; P.H = P.OH; P.ColorType = 1; }
    }

    public class PictureFormat
    {
        private readonly Pic p;
        internal PictureFormat(Pic p) { this.p = p; }
        public Microsoft.Office.Core.MsoPictureColorType ColorType { get => (Microsoft.Office.Core.MsoPictureColorType)p.ColorType; set => p.ColorType = (int)value; }
        public Microsoft.Office.Core.Crop Crop => new Microsoft.Office.Core.Crop(() => p.OW, () => p.OH);
    }

    /// <summary>The floating shapes anchored to the range's paragraphs.</summary>
    public class ShapeRange : System.Collections.IEnumerable
    {
        private readonly Range owner;
        internal ShapeRange(Range owner) { this.owner = owner; }
        private List<Shape> Items() => owner.Doc.MarksIn(owner.Start, owner.End).SelectMany(i => owner.Doc.C[i].P.Anchors.Select(x => new Shape(owner.Doc.C[i].P, x))).ToList();
        public int Count => Items().Count;
        public System.Collections.IEnumerator GetEnumerator() => Items().GetEnumerator();
    }

    public class Shape
    {
        private readonly Para p; private readonly XElement x;
        internal Shape(Para p, XElement x) { this.p = p; this.x = x; }
        public void Delete() => p.Anchors.Remove(x);
    }

    public class Tables : System.Collections.IEnumerable
    {
        private readonly Range owner;
        internal Tables(Range owner) { this.owner = owner; }
        private List<Table> Items() => owner.Doc.TablesIn(owner.Start, owner.End);
        public int Count => Items().Count;
        public Table this[int Index] => Items()[Index - 1];
        public System.Collections.IEnumerator GetEnumerator() => Paragraphs.ByIndex(Items).GetEnumerator();

        /// <summary>Puts an empty table of NumRows x NumColumns in place of Range.</summary>
        public Table Add(Range Range, int NumRows, int NumColumns, object DefaultTableBehavior = null, object AutoFitBehavior = null)
        {
            // DefaultTableBehavior and AutoFitBehavior are ignored here, whereas Word applies them
            // to the new table.
            Range.Doc.Delete(Range.Start, Range.End);
            return Range.Doc.AddTable(Range.Start, NumRows, NumColumns);
        }
    }

    public class Table
    {
        internal Document Doc;
        internal string StyleName;
        internal bool AutoFit = true;
        internal WdAutoFitBehavior? FitBehavior;
        internal WdRowHeightRule? HeightRule; internal int? BreakAcross, Wrap; internal WdRowAlignment? RowAlign;
        internal float? LeftIndent, RowHeight;
        internal XElement TblPr, Grid;
        internal Table(Document doc) { Doc = doc; Borders = new Borders(); Shading = new Shading(); }

        internal Table CloneProps()
        {
            var t = (Table)MemberwiseClone();
            t.Borders = Borders.Clone(); t.Shading = new Shading { BackgroundPatternColor = Shading.BackgroundPatternColor, Set = Shading.Set };
            return t;
        }

        internal List<int> RowNumbers() => Doc.C.Where(c => c.C == '\a' && c.P.T == this).Select(c => c.P.Row).Distinct().OrderBy(x => x).ToList();
        internal List<int> ColNumbers() => Doc.C.Where(c => c.C == '\a' && c.P.T == this).Select(c => c.P.Col).Distinct().OrderBy(x => x).ToList();

        public Range Range { get { var s = Doc.TableSpan(this); return new Range(Doc, s.Item1, s.Item2); } }
        public Rows Rows => new Rows(this, RowNumbers());
        public Columns Columns => new Columns(this, ColNumbers());
        public Borders Borders { get; private set; }
        public Shading Shading { get; private set; }
        public bool AllowAutoFit { get => AutoFit; set => AutoFit = value; }
        public void AutoFitBehavior(WdAutoFitBehavior Behavior) => FitBehavior = Behavior;
        public void Select() { var s = Doc.TableSpan(this); Doc.Sel.Set(s.Item1, s.Item2); }
        public void Delete() { var s = Doc.TableSpan(this); Doc.Delete(s.Item1, s.Item2); }
        public Cell Cell(int Row, int Column)
        {
            int i = Doc.C.FindIndex(c => c.C == '\a' && c.P.T == this && c.P.Row == Row && c.P.Col == Column);
            if (i < 0) throw new System.Runtime.InteropServices.COMException("集合所要求的成员不存在。", unchecked((int)0x800A1735));
            return new Cell(Doc, Doc.C[i]);
        }
    }

    /// <summary>Rows of a table; their settings apply to the whole table here.</summary>
    public class Rows : System.Collections.IEnumerable
    {
        private readonly Table t; private readonly List<int> rows;
        internal Rows(Table t, List<int> rows) { this.t = t; this.rows = rows; }
        public int Count => rows.Count;
        public Row this[int Index] => new Row(t, rows[Index - 1]);
        public WdRowHeightRule HeightRule { get => t.HeightRule ?? 0; set => t.HeightRule = value; }
        public int AllowBreakAcrossPages { get => t.BreakAcross ?? -1; set => t.BreakAcross = value; }
        public int WrapAroundText { get => t.Wrap ?? 0; set => t.Wrap = value; }
        public WdRowAlignment Alignment { get => t.RowAlign ?? 0; set => t.RowAlign = value; }
        /// <summary>
        /// RulerStyle is ignored here; Word uses it to decide how the columns' widths change as the
        /// indent moves.
        /// </summary>
        public void SetLeftIndent(float LeftIndent, WdRulerStyle RulerStyle) => t.LeftIndent = LeftIndent;
        public System.Collections.IEnumerator GetEnumerator() => rows.Select(r => new Row(t, r)).ToList().GetEnumerator();
    }

    public class Row
    {
        private readonly Table t; private readonly int row;
        internal Row(Table t, int row) { this.t = t; this.row = row; }
        public Range Range
        {
            get
            {
                var d = t.Doc;
                var marks = Enumerable.Range(0, d.C.Count).Where(i => d.C[i].C == '\a' && d.C[i].P.T == t && d.C[i].P.Row == row).ToList();
                return new Range(d, d.CellStart(marks.First()), marks.Last() + 1);
            }
        }
    }

    public class Columns
    {
        private readonly Table t; private readonly List<int> cols;
        internal Columns(Table t, List<int> cols) { this.t = t; this.cols = cols; }
        public int Count => cols.Count;
        public Column this[int Index] => new Column(t, cols[Index - 1]);
    }

    public class Column
    {
        private readonly Table t; private readonly int col;
        internal Column(Table t, int col) { this.t = t; this.col = col; }
        /// <summary>Selects the column's cells (a column selection: styles set on the selection go to those cells only).</summary>
        public void Select() => t.Doc.Sel.SetColumns(t, new List<int> { col });
    }

    public class Cells
    {
        private readonly Range r;
        internal Cells(Range r) { this.r = r; }
        public void SetHeight(object RowHeight, WdRowHeightRule HeightRule)
        {
            // Sets the height on every table the range touches, for all of its rows, while Word
            // sets it only for the rows of the cells in the range.
            foreach (var t in r.Doc.TablesIn(r.Start, r.End)) { t.RowHeight = Convert.ToSingle(RowHeight); t.HeightRule = HeightRule; }
        }
    }

    public class Cell
    {
        private readonly Document doc; private readonly Ch mark;
        internal Cell(Document doc, Ch mark) { this.doc = doc; this.mark = mark; }
        public Range Range { get { int i = doc.C.IndexOf(mark); return new Range(doc, doc.CellStart(i), i + 1); } }
        public void Select() { var r = Range; doc.Sel.Set(r.Start, r.End); }
    }

    public class Borders
    {
        internal readonly Dictionary<WdBorderType, Border> All = new Dictionary<WdBorderType, Border>();
        internal bool Set;
        private int enable;
        internal Borders() { }
        /// <summary>1 sets every border to a single line, 0 removes them.</summary>
        public int Enable
        {
            get => enable;
            set { enable = value; Set = true; foreach (WdBorderType b in Enum.GetValues(typeof(WdBorderType))) this[b].LineStyle = value != 0 ? WdLineStyle.wdLineStyleSingle : WdLineStyle.wdLineStyleNone; }
        }
        public Border this[WdBorderType Index] { get { Set = true; if (!All.TryGetValue(Index, out var b)) All[Index] = b = new Border(); return b; } }
        internal Borders Clone()
        {
            var c = new Borders { enable = enable, Set = Set };
            foreach (var kv in All) c.All[kv.Key] = new Border { LineStyle = kv.Value.LineStyle, LineWidth = kv.Value.LineWidth, Color = kv.Value.Color };
            return c;
        }
    }

    public class Border
    {
        internal Border() { }
        public WdLineStyle LineStyle { get; set; }
        public WdLineWidth LineWidth { get; set; } = WdLineWidth.wdLineWidth050pt;
        public WdColor Color { get; set; } = WdColor.wdColorAutomatic;
    }

    public class Shading
    {
        internal bool Set;
        private WdColor color = WdColor.wdColorAutomatic;
        internal Shading() { }
        public WdColor BackgroundPatternColor { get => color; set { color = value; Set = true; } }
    }
}
