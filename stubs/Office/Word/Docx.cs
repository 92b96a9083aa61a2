// Stand-in plumbing for the Word stand-in (Microsoft.Office.Interop.Word): reads and writes .docx/.dotx packages with
// System.IO.Compression and System.Xml.Linq, only the parts it needs (document.xml, styles.xml, numbering.xml, pictures,
// the protection in settings.xml). Saving regenerates document.xml and styles.xml, sets the protection in settings.xml
// and keeps the source package's other parts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.Office.Interop.Word;

namespace OfficeStubs.Word
{
    /// <summary>
    /// Loads a Word package's body, styles, numbering formats, section layout and protection into a
    /// Document, then writes them back out. Reader walks the body in order and appends Ch entries
    /// for text, breaks and inline pictures to d.C, closing each paragraph with a mark and each
    /// table cell with '\a'; its fields track the open table position, field nesting and pending
    /// bookmarks across calls. Writer walks the same list, regroups it into paragraphs, table cells
    /// and runs, and collects pictures for Write to store as media. Read keeps the loaded bytes in
    /// d.Package, and Write reopens them so that it can copy the source's other parts, then
    /// replaces them with the saved package.
    /// </summary>
    internal static class Docx
    {
        public static readonly XNamespace W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        private static readonly XNamespace R = "http://schemas.openxmlformats.org/officeDocument/2006/relationships",
            WP = "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing", A = "http://schemas.openxmlformats.org/drawingml/2006/main",
            PIC = "http://schemas.openxmlformats.org/drawingml/2006/picture", PR = "http://schemas.openxmlformats.org/package/2006/relationships",
            CT = "http://schemas.openxmlformats.org/package/2006/content-types";
        private const string RelType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/",
            MainType = "application/vnd.openxmlformats-officedocument.wordprocessingml.";
        private const float Emu = 12700f;

        private static string V(XElement e, string child = null) => (string)(child == null ? e : e?.Element(W + child))?.Attribute(W + "val");
        private static float Num(XElement e, string attr, float def) => float.TryParse((string)e?.Attribute(W + attr), NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : def;
        private static bool On(XElement e) => e != null && V(e) != "0" && V(e) != "false";
        private static int ColorOf(string hex) => hex == null || hex == "auto" || hex.Length != 6 ? Ch.Auto
            : int.Parse(hex.Substring(4, 2) + hex.Substring(2, 2) + hex.Substring(0, 2), NumberStyles.HexNumber);
        private static string HexOf(int c) => c == Ch.Auto ? "auto" : ((c & 0xFF) << 16 | (c & 0xFF00) | (c >> 16 & 0xFF)).ToString("X6");
        private static readonly string[] Jc = { "left", "center", "right", "both" };
        // documentProtection's edit values, by WdProtectionType
        private static readonly string[] Edits = { "trackedChanges", "comments", "forms", "readOnly" };
        private static bool Flag(XElement e, string attr) => (string)e?.Attribute(W + attr) is string v && (v == "1" || v == "true" || v == "on");

        public static void Blank(Document d)
        {
            var n = Builtins.Make("正文");
            n.Default = true;
            d.StyleDefs.Add(n);
            d.C[0].P.Style = n;
        }

        // ---------------- reading ----------------
        public static void Read(Document d, string path)
        {
            // A missing file or folder is not caught here, so it escapes as the .NET
            // FileNotFoundException or DirectoryNotFoundException; Word reports a failed open
            // through COMException instead.
            byte[] bytes;
            // a file another program holds open (a sharing violation) gets Word's "file in use" error
            try { bytes = File.ReadAllBytes(path); }
            catch (IOException e) when (!(e is FileNotFoundException || e is DirectoryNotFoundException))
            {
                throw new System.Runtime.InteropServices.COMException("文件正在使用中，Word 无法打开。" + path, unchecked((int)0x800A1520));
            }
            // Only zip-based packages can be parsed. A .doc, .rtf, HTML or plain-text file makes
            // ZipArchive throw InvalidDataException, which becomes the open-error COMException
            // here, whereas Word converts those formats when it opens them.
            try { new Reader(d, bytes).Run(); }
            catch (Exception e) when (e is InvalidDataException || e is System.Xml.XmlException || e is NullReferenceException)
            {
                throw new System.Runtime.InteropServices.COMException("Word 在试图打开文件时遇到错误。" + path, unchecked((int)0x80131500));
            }
            d.Package = bytes;
        }

        private sealed class Reader
        {
            private readonly Document d;
            private readonly ZipArchive zip;
            private Dictionary<string, string> rels = new Dictionary<string, string>();
            private Table t; private int row, col;
            private Fld fld; private readonly List<bool> res = new List<bool>();
            private readonly List<XElement> anchors = new List<XElement>(), marks = new List<XElement>();
            private List<XElement> Marks() { var m = marks.Count > 0 ? marks.ToList() : null; marks.Clear(); return m; }

            public Reader(Document d, byte[] bytes) { this.d = d; zip = new ZipArchive(new MemoryStream(bytes)); }

            private XDocument Part(string name)
            {
                var e = zip.GetEntry(name);
                if (e == null) return null;
                using (var s = e.Open()) return XDocument.Load(s);
            }

            public void Run()
            {
                var r = Part("word/_rels/document.xml.rels");
                if (r != null) rels = r.Root.Elements(PR + "Relationship").ToDictionary(x => (string)x.Attribute("Id"), x => (string)x.Attribute("Target"));
                foreach (var s in Part("word/styles.xml")?.Root.Elements(W + "style") ?? Enumerable.Empty<XElement>())
                {
                    var lvl = V(s.Element(W + "pPr"), "outlineLvl");
                    d.StyleDefs.Add(new StyleDef
                    {
                        Id = (string)s.Attribute(W + "styleId"), Name = Builtins.Local(V(s, "name") ?? (string)s.Attribute(W + "styleId")),
                        Type = (string)s.Attribute(W + "type") ?? "paragraph", BasedOn = V(s, "basedOn"), Next = V(s, "next"),
                        Default = On(s.Attribute(W + "default") == null ? null : new XElement(W + "x", new XAttribute(W + "val", (string)s.Attribute(W + "default")))),
                        Outline = int.TryParse(lvl, out int l) && l < 9 ? l + 1 : (int?)null, Xml = s
                    });
                }
                if (!d.StyleDefs.Any(s => s.Default && s.Type == "paragraph")) { var n = d.FindStyle("正文"); n.Default = true; }
                var num = Part("word/numbering.xml")?.Root;
                if (num != null)
                {
                    var abs = num.Elements(W + "abstractNum").ToDictionary(a => (string)a.Attribute(W + "abstractNumId"), a => V(a.Element(W + "lvl"), "numFmt"));
                    foreach (var n in num.Elements(W + "num"))
                        d.NumFmt[(string)n.Attribute(W + "numId")] = abs.TryGetValue(V(n, "abstractNumId") ?? "", out var f) ? f : null;
                }
                var body = Part("word/document.xml").Root.Element(W + "body");
                d.C.Clear();
                Block(body.Elements());
                if (d.C.Count == 0 || !d.C.Last().IsMark) d.C.Add(new Ch { C = '\r', P = new Para { Style = d.DefaultStyle } });
                if (d.C.Last().C != '\r') d.C.Add(new Ch { C = '\r', P = new Para { Style = d.DefaultStyle } });
                d.LastSect = Sect(body.Element(W + "sectPr"));
                var prot = Part("word/settings.xml")?.Root.Element(W + "documentProtection");
                if (Flag(prot, "enforcement"))
                {
                    d.ProtectionType = (WdProtectionType)Array.IndexOf(Edits, (string)prot.Attribute(W + "edit"));
                    d.EnforceStyle = Flag(prot, "formatting");
                }
            }

            private void Block(IEnumerable<XElement> els)
            {
                foreach (var e in els)
                {
                    if (e.Name == W + "p") Paragraph(e);
                    else if (e.Name == W + "tbl") Table(e);
                    else if (e.Name == W + "sdt") { Control(e); Block(e.Element(W + "sdtContent")?.Elements() ?? Enumerable.Empty<XElement>()); }
                    else if (e.Name == W + "customXml") Block(e.Elements());
                }
            }

            private void Control(XElement sdt)
            {
                var pr = sdt.Element(W + "sdtPr");
                if (pr == null) return;
                string[] kinds = { "richText", "text", "picture", "comboBox", "dropDownList", "docPartObj", "date", "group" };
                int k = Array.FindIndex(kinds, n => pr.Element(W + n) != null);
                var lk = V(pr, "lock");
                d.Controls.Add(new ContentControl { Type = (WdContentControlType)Math.Max(0, k), Title = V(pr, "alias"), LockContentControl = lk == "sdtLocked" || lk == "sdtContentLocked" });
            }

            private void Table(XElement tbl)
            {
                var outer = Tuple.Create(t, row, col);
                var pr = tbl.Element(W + "tblPr");
                t = new Table(d) { TblPr = pr, Grid = tbl.Element(W + "tblGrid"), StyleName = V(pr, "tblStyle"), Wrap = pr?.Element(W + "tblpPr") != null ? -1 : (int?)null };
                string[] names = { "top", "left", "bottom", "right", "insideH", "insideV" };
                foreach (var b in pr?.Element(W + "tblBorders")?.Elements() ?? Enumerable.Empty<XElement>())
                {
                    int i = Array.IndexOf(names, b.Name.LocalName);
                    if (i < 0) continue;
                    t.Borders.All[(WdBorderType)(-1 - i)] = new Border
                    {
                        LineStyle = V(b) == "nil" || V(b) == "none" ? WdLineStyle.wdLineStyleNone : WdLineStyle.wdLineStyleSingle,
                        LineWidth = (WdLineWidth)(int)Num(b, "sz", 4), Color = (WdColor)ColorOf((string)b.Attribute(W + "color"))
                    };
                }
                row = 0;
                foreach (var tr in tbl.Elements(W + "tr"))
                {
                    row++; col = 0;
                    foreach (var tc in tr.Elements(W + "tc"))
                    {
                        col++;
                        int first = d.C.Count;
                        Block(tc.Elements());
                        if (d.C.Count == first || !d.C.Last().IsMark) d.C.Add(new Ch { C = '\r', P = new Para { Style = d.DefaultStyle, T = t, Row = row, Col = col } });
                        var m = d.C.Last();
                        m.C = '\a'; m.S = null; m.P.T = t; m.P.Row = row; m.P.Col = col; m.P.TcPr = tc.Element(W + "tcPr");
                        if (col == 1) m.P.TrPr = tr.Element(W + "trPr");
                    }
                }
                t = outer.Item1; row = outer.Item2; col = outer.Item3;
            }

            private void Paragraph(XElement p)
            {
                var pr = p.Element(W + "pPr");
                Runs(p);
                var sid = V(pr, "pStyle");
                var lvl = V(pr, "outlineLvl");
                var para = new Para
                {
                    PPr = pr, Style = (sid == null ? null : d.StyleById(sid)) ?? d.DefaultStyle,
                    Align = Array.IndexOf(Jc, (V(pr, "jc") ?? "").Replace("start", "left").Replace("end", "right")) is int j && j >= 0 ? j : (int?)null,
                    Outline = int.TryParse(lvl, out int l) && l < 9 ? l + 1 : (int?)null,
                    NumId = V(pr?.Element(W + "numPr"), "numId"), Ilvl = (int)Num(pr?.Element(W + "numPr")?.Element(W + "ilvl"), "val", 0),
                    T = t, Row = row, Col = col
                };
                para.Anchors.AddRange(anchors);
                anchors.Clear();
                var sp = pr?.Element(W + "sectPr");
                var rp = pr?.Element(W + "rPr");
                d.C.Add(new Ch { C = sp != null && t == null ? '\f' : '\r', P = para, S = sp != null && t == null ? Sect(sp) : null, F = res.All(x => x) ? fld : null,
                    R = rp, Pre = Marks(), Bold = On(rp?.Element(W + "b")), Color = ColorOf((string)rp?.Element(W + "color")?.Attribute(W + "val")) });
            }

            private void Runs(XElement parent)
            {
                foreach (var e in parent.Elements())
                {
                    var n = e.Name.LocalName;
                    // Tracked deletions and moves-from are dropped. Tracked insertions, hyperlinks
                    // and other wrappers are read only for the runs inside them. Because Writer
                    // rebuilds document.xml from the characters alone, saving turns all of these
                    // into plain text, whereas Word keeps revisions and hyperlinks.
                    if (e.Name.Namespace != W || n == "pPr" || n == "del" || n == "moveFrom") continue;
                    if (n == "r") Run(e);
                    else if (n == "bookmarkStart" || n == "bookmarkEnd") marks.Add(e);
                    else if (n == "fldSimple")
                    {
                        if (res.Count == 0) fld = new Fld { Code = (string)e.Attribute(W + "instr") };
                        res.Add(true); Runs(e); res.RemoveAt(res.Count - 1);
                        if (res.Count == 0) fld = null;
                    }
                    else if (n == "sdt") Runs(e.Element(W + "sdtContent") ?? e);
                    else Runs(e);
                }
            }

            private void Run(XElement r)
            {
                var pr = r.Element(W + "rPr");
                bool bold = On(pr?.Element(W + "b"));
                int color = ColorOf((string)pr?.Element(W + "color")?.Attribute(W + "val"));
                void Add(char c, Pic img = null) { if (res.All(x => x)) d.C.Add(new Ch { C = c, Img = img, Bold = bold, Color = color, R = pr, F = res.Count > 0 ? fld : null, Pre = Marks() }); }
                foreach (var e in r.Elements())
                {
                    // Run children not handled by this switch, such as footnote, endnote and
                    // comment references, add no character. They are therefore missing from the
                    // rewritten document.xml after a save, while Word keeps them.
                    switch (e.Name.LocalName)
                    {
                        case "t": foreach (char c in e.Value) Add(c); break;
                        case "tab": Add('\t'); break;
                        case "br": Add((string)e.Attribute(W + "type") == "page" ? '\f' : '\v'); break;
                        case "cr": Add('\v'); break;
                        case "noBreakHyphen": Add('\u001E'); break;
                        case "softHyphen": Add('\u001F'); break;
                        case "sym": Add((char)int.Parse(((string)e.Attribute(W + "char")).Substring(Math.Max(0, ((string)e.Attribute(W + "char")).Length - 4)), NumberStyles.HexNumber)); break;
                        case "fldChar":
                            var k = (string)e.Attribute(W + "fldCharType");
                            if (k == "begin") { if (res.Count == 0) fld = new Fld { Code = "" }; res.Add(false); }
                            else if (k == "separate" && res.Count > 0) res[res.Count - 1] = true;
                            else if (k == "end" && res.Count > 0) { res.RemoveAt(res.Count - 1); if (res.Count == 0) fld = null; }
                            break;
                        case "instrText": if (res.Count == 1 && !res[0]) fld.Code += e.Value; break;
                        case "drawing":
                            var inline = e.Element(WP + "inline");
                            if (inline == null) { if (res.All(x => x)) anchors.Add(e); break; }
                            var pic = Picture(inline);
                            if (pic != null) Add('\u0001', pic);
                            break;
                    }
                }
            }

            private Pic Picture(XElement inline)
            {
                var ext = inline.Element(WP + "extent");
                var blip = inline.Descendants(A + "blip").FirstOrDefault();
                var id = (string)blip?.Attribute(R + "embed");
                if (id == null || !rels.TryGetValue(id, out var target)) return null;
                var name = target.StartsWith("/") ? target.Substring(1) : "word/" + target;
                var entry = zip.GetEntry(name.Replace("word/../", ""));
                if (entry == null) return null;
                var pic = new Pic { Ext = Path.GetExtension(name).TrimStart('.').ToLowerInvariant() };
                using (var s = entry.Open()) { var ms = new MemoryStream(); s.CopyTo(ms); pic.Data = ms.ToArray(); }
                float w = (long)ext.Attribute("cx") / Emu, h = (long)ext.Attribute("cy") / Emu;
                try { pic.SetOriginalSize(); } catch (Exception) { pic.OW = w; pic.OH = h; }
                pic.W = w; pic.H = h;
                pic.ColorType = blip.Element(A + "grayscl") != null ? 2 : blip.Element(A + "biLevel") != null ? 3 : 1;
                return pic;
            }

            private Sect Sect(XElement sp)
            {
                var s = new Sect();
                if (sp == null) return s;
                s.Xml = sp;
                var sz = sp.Element(W + "pgSz"); var mar = sp.Element(W + "pgMar");
                s.W = Num(sz, "w", s.W * 20) / 20; s.H = Num(sz, "h", s.H * 20) / 20;
                s.L = Num(mar, "left", s.L * 20) / 20; s.R = Num(mar, "right", s.R * 20) / 20;
                s.T = Num(mar, "top", s.T * 20) / 20; s.B = Num(mar, "bottom", s.B * 20) / 20;
                s.Start = V(sp, "type") == "continuous" ? 3 : 2;
                return s;
            }
        }

        // ---------------- writing ----------------
        private static readonly string[] PPrOrder = { "pStyle", "keepNext", "keepLines", "pageBreakBefore", "framePr", "widowControl", "numPr", "suppressLineNumbers", "pBdr", "shd", "tabs", "suppressAutoHyphens", "kinsoku", "wordWrap", "overflowPunct", "topLinePunct", "autoSpaceDE", "autoSpaceDN", "bidi", "adjustRightInd", "snapToGrid", "spacing", "ind", "contextualSpacing", "mirrorIndents", "suppressOverlap", "jc", "textDirection", "textAlignment", "textboxTightWrap", "outlineLvl", "divId", "cnfStyle", "rPr", "sectPr", "pPrChange" };
        private static readonly string[] RPrOrder = { "rStyle", "rFonts", "b", "bCs", "i", "iCs", "caps", "smallCaps", "strike", "dstrike", "outline", "shadow", "emboss", "imprint", "noProof", "snapToGrid", "vanish", "webHidden", "color", "spacing", "w", "kern", "position", "sz", "szCs", "highlight", "u", "effect", "bdr", "shd", "fitText", "vertAlign", "rtl", "cs", "em", "lang", "eastAsianLayout", "specVanish", "oMath" };
        private static readonly string[] SectOrder = { "headerReference", "footerReference", "footnotePr", "endnotePr", "type", "pgSz", "pgMar", "paperSrc", "pgBorders", "lnNumType", "pgNumType", "cols", "formProt", "vAlign", "noEndnote", "titlePg", "textDirection", "bidi", "rtlGutter", "docGrid", "printerSettings", "sectPrChange" };
        private static readonly string[] SettingsOrder = { "writeProtection", "view", "zoom", "removePersonalInformation", "removeDateAndTime", "doNotDisplayPageBoundaries", "displayBackgroundShape", "printPostScriptOverText", "printFractionalCharacterWidth", "printFormsData", "embedTrueTypeFonts", "embedSystemFonts", "saveSubsetFonts", "saveFormsData", "mirrorMargins", "alignBordersAndEdges", "bordersDoNotSurroundHeader", "bordersDoNotSurroundFooter", "gutterAtTop", "hideSpellingErrors", "hideGrammaticalErrors", "activeWritingStyle", "proofState", "formsDesign", "attachedTemplate", "linkStyles", "stylePaneFormatFilter", "stylePaneSortMethod", "documentType", "mailMerge", "revisionView", "trackRevisions", "doNotTrackMoves", "doNotTrackFormatting", "documentProtection" };
        private static readonly string[] TblOrder = { "tblStyle", "tblpPr", "tblOverlap", "bidiVisual", "tblStyleRowBandSize", "tblStyleColBandSize", "tblW", "jc", "tblCellSpacing", "tblInd", "tblBorders", "shd", "tblLayout", "tblCellMar", "tblLook", "tblCaption", "tblDescription", "tblPrChange" };

        /// <summary>Replaces (or with null removes) a child, keeping the schema's order of children.</summary>
        private static XElement Put(XElement parent, string name, XElement child, string[] order)
        {
            parent.Elements(W + name).Remove();
            if (child == null) return parent;
            int k = Array.IndexOf(order, name);
            var after = parent.Elements().FirstOrDefault(e => { int i = Array.IndexOf(order, e.Name.LocalName); return i > k || i < 0 && k >= 0; });
            if (after != null) after.AddBeforeSelf(child); else parent.Add(child);
            return parent;
        }

        private static XElement El(string name, params object[] content) => new XElement(W + name, content);
        private static XAttribute At(string name, object v) => new XAttribute(W + name, Convert.ToString(v, CultureInfo.InvariantCulture));

        private sealed class Writer
        {
            private readonly Document d;
            public readonly List<Pic> Pics = new List<Pic>();
            private Fld open;
            public Writer(Document d) { this.d = d; }

            public XElement Body()
            {
                var body = new XElement(W + "body");
                for (int i = 0; i < d.C.Count;)
                {
                    int m = d.ParaEnd(i) - 1;
                    var t = d.C[m].P.T;
                    if (t == null) { body.Add(Paragraph(i, m)); i = m + 1; continue; }
                    int end = i;
                    while (end < d.C.Count && d.C[d.ParaEnd(end) - 1].P.T == t) end = d.ParaEnd(end);
                    body.Add(Table(t, i, end));
                    i = end;
                }
                if (open != null) ((XElement)body.LastNode)?.Add(FldChar("end"));
                body.Add(Sect(d.LastSect, d.SectSpans().Count == 1));
                return body;
            }

            private XElement FldChar(string kind) => El("r", El("fldChar", At("fldCharType", kind)));

            private XElement Paragraph(int a, int m)
            {
                var mark = d.C[m]; var p = mark.P;
                var pr = p.PPr != null ? new XElement(p.PPr) : El("pPr");
                var st = p.Style ?? d.DefaultStyle;
                Put(pr, "pStyle", st.Default ? null : El("pStyle", At("val", st.Id)), PPrOrder);
                if (p.Align != null) Put(pr, "jc", El("jc", At("val", Jc[p.Align.Value])), PPrOrder);
                if (p.Outline != null) Put(pr, "outlineLvl", p.Outline < 10 ? El("outlineLvl", At("val", p.Outline - 1)) : null, PPrOrder);
                if (p.NumId != null) Put(pr, "numPr", El("numPr", El("ilvl", At("val", p.Ilvl)), El("numId", At("val", p.NumId))), PPrOrder);
                if (p.SpaceBefore != null || p.SpaceAfter != null || p.LineRule != null || p.LineUnitBefore != null || p.LineUnitAfter != null)
                {
                    var sp = pr.Element(W + "spacing") ?? El("spacing");
                    void S(string n, float? v, float k) { if (v != null) sp.SetAttributeValue(W + n, ((int)Math.Round(v.Value * k)).ToString()); }
                    S("before", p.SpaceBefore, 20); S("after", p.SpaceAfter, 20); S("beforeLines", p.LineUnitBefore, 100); S("afterLines", p.LineUnitAfter, 100);
                    if (p.LineRule == 0) { sp.SetAttributeValue(W + "line", "240"); sp.SetAttributeValue(W + "lineRule", "auto"); }
                    Put(pr, "spacing", sp, PPrOrder);
                }
                var mrp = RPr(mark);
                Put(pr, "rPr", mrp.HasElements ? mrp : null, PPrOrder);
                Put(pr, "sectPr", mark.S != null ? Sect(mark.S, d.SectSpans()[0].Item1 == mark.S) : null, PPrOrder);
                var x = El("p");
                if (pr.HasElements) x.Add(pr);
                foreach (var an in p.Anchors) x.Add(El("r", new XElement(an)));
                Runs(x, a, m);
                if (mark.Pre != null) x.Add(mark.Pre.Select(e => new XElement(e)));
                if (mark.F != open && open != null) { x.Add(FldChar("end")); open = null; }
                return x;
            }

            private void Runs(XElement x, int a, int b)
            {
                XElement run = null; Ch fmt = null; var text = new StringBuilder();
                void Flush() { if (text.Length > 0) { run.Add(new XElement(W + "t", new XAttribute(XNamespace.Xml + "space", "preserve"), text.ToString())); text.Clear(); } }
                for (int i = a; i < b; i++)
                {
                    var c = d.C[i];
                    if (c.Pre != null) { if (run != null) Flush(); x.Add(c.Pre.Select(e => new XElement(e))); run = null; }
                    if (c.F != open)
                    {
                        if (run != null) Flush();
                        if (open != null) x.Add(FldChar("end"));
                        open = c.F;
                        if (open != null) { x.Add(FldChar("begin"), El("r", new XElement(W + "instrText", new XAttribute(XNamespace.Xml + "space", "preserve"), open.Code)), FldChar("separate")); }
                        run = null;
                    }
                    if (run == null || c.Bold != fmt.Bold || c.Color != fmt.Color || c.R != fmt.R || c.C == '\u0001')
                    {
                        if (run != null) Flush();
                        fmt = c; run = El("r");
                        var rp = RPr(c);
                        if (rp.HasElements) run.Add(rp);
                        x.Add(run);
                    }
                    switch (c.C)
                    {
                        case '\t': Flush(); run.Add(El("tab")); break;
                        case '\v': Flush(); run.Add(El("br")); break;
                        case '\f': Flush(); run.Add(El("br", At("type", "page"))); break;
                        case '\u001E': Flush(); run.Add(El("noBreakHyphen")); break;
                        case '\u001F': Flush(); run.Add(El("softHyphen")); break;
                        case '\u0001': if (c.Img != null) run.Add(Drawing(c.Img)); run = null; break;
                        default: if (c.C >= ' ' || c.C == '\u00A0') text.Append(c.C); break;
                    }
                }
                if (run != null) Flush();
            }

            private static XElement RPr(Ch c)
            {
                var rp = c.R != null ? new XElement(c.R) : El("rPr");
                Put(rp, "b", c.Bold ? El("b") : null, RPrOrder);
                return Put(rp, "color", c.Color != Ch.Auto ? El("color", At("val", HexOf(c.Color))) : null, RPrOrder);
            }

            private XElement Drawing(Pic p)
            {
                Pics.Add(p);
                int n = Pics.Count;
                long cx = (long)(p.W * Emu), cy = (long)(p.H * Emu);
                var blip = new XElement(A + "blip", new XAttribute(R + "embed", "rIdZv" + n));
                if (p.ColorType == 2) blip.Add(new XElement(A + "grayscl"));
                if (p.ColorType == 3) blip.Add(new XElement(A + "biLevel", new XAttribute("thresh", "50000")));
                return El("drawing", new XElement(WP + "inline", new XAttribute("distT", 0), new XAttribute("distB", 0), new XAttribute("distL", 0), new XAttribute("distR", 0),
                    new XElement(WP + "extent", new XAttribute("cx", cx), new XAttribute("cy", cy)),
                    new XElement(WP + "docPr", new XAttribute("id", 10000 + n), new XAttribute("name", "Picture " + n)),
                    new XElement(A + "graphic", new XElement(A + "graphicData", new XAttribute("uri", PIC.NamespaceName),
                        new XElement(PIC + "pic",
                            new XElement(PIC + "nvPicPr", new XElement(PIC + "cNvPr", new XAttribute("id", 10000 + n), new XAttribute("name", "image" + n + "." + p.Ext)), new XElement(PIC + "cNvPicPr")),
                            new XElement(PIC + "blipFill", blip, new XElement(A + "stretch", new XElement(A + "fillRect"))),
                            new XElement(PIC + "spPr", new XElement(A + "xfrm", new XElement(A + "off", new XAttribute("x", 0), new XAttribute("y", 0)), new XElement(A + "ext", new XAttribute("cx", cx), new XAttribute("cy", cy))),
                                new XElement(A + "prstGeom", new XAttribute("prst", "rect"), new XElement(A + "avLst"))))))));
            }

            private XElement Table(Table t, int a, int b)
            {
                var pr = t.TblPr != null ? new XElement(t.TblPr) : El("tblPr", El("tblW", At("w", 0), At("type", "auto")));
                if (t.StyleName != null) Put(pr, "tblStyle", El("tblStyle", At("val", t.StyleName)), TblOrder);
                if (t.Borders.Set)
                {
                    string[] names = { "top", "left", "bottom", "right", "insideH", "insideV" };
                    var bs = El("tblBorders");
                    for (int i = 0; i < 6; i++)
                        if (t.Borders.All.TryGetValue((WdBorderType)(-1 - i), out var bd))
                            bs.Add(new XElement(W + names[i], At("val", bd.LineStyle == WdLineStyle.wdLineStyleNone ? "nil" : "single"), At("sz", (int)bd.LineWidth), At("space", 0), At("color", HexOf((int)bd.Color))));
                    Put(pr, "tblBorders", bs, TblOrder);
                }
                if (t.Shading.Set) Put(pr, "shd", El("shd", At("val", "clear"), At("color", "auto"), At("fill", HexOf((int)t.Shading.BackgroundPatternColor))), TblOrder);
                if (t.LeftIndent != null) Put(pr, "tblInd", El("tblInd", At("w", (int)(t.LeftIndent * 20)), At("type", "dxa")), TblOrder);
                if (t.RowAlign != null) Put(pr, "jc", El("jc", At("val", Jc[(int)t.RowAlign])), TblOrder);
                if (t.FitBehavior == WdAutoFitBehavior.wdAutoFitWindow) Put(pr, "tblW", El("tblW", At("w", 5000), At("type", "pct")), TblOrder);
                Put(pr, "tblLayout", t.AutoFit ? null : El("tblLayout", At("type", "fixed")), TblOrder);
                // a table that text wraps around floats (tblpPr); WrapAroundText = 0 puts it back in line
                if (t.Wrap != null) Put(pr, "tblpPr", t.Wrap == 0 ? null : pr.Element(W + "tblpPr") ?? El("tblpPr", At("vertAnchor", "text"), At("tblpY", 1)), TblOrder);
                var x = El("tbl", pr);
                int cols = t.Doc == d ? Math.Max(1, t.ColNumbers().Count) : 1;
                x.Add(t.Grid != null ? new XElement(t.Grid) : El("tblGrid", Enumerable.Range(0, cols).Select(i => El("gridCol", At("w", (int)(d.LastSect.W - d.LastSect.L - d.LastSect.R) * 20 / cols)))));
                XElement tr = null, tc = null; int row = -1, col = -1;
                for (int i = a; i < b;)
                {
                    int m = d.ParaEnd(i) - 1;
                    var p = d.C[m].P;
                    if (p.Row != row || tr == null)
                    {
                        row = p.Row; col = -1;
                        var trPr = p.TrPr != null ? new XElement(p.TrPr) : El("trPr");
                        if (t.BreakAcross != null) { trPr.Elements(W + "cantSplit").Remove(); if (t.BreakAcross == 0) trPr.AddFirst(El("cantSplit")); }
                        if (t.HeightRule != null)
                        {
                            trPr.Elements(W + "trHeight").Remove();
                            if (t.HeightRule != WdRowHeightRule.wdRowHeightAuto && t.RowHeight != null)
                                trPr.Add(El("trHeight", At("val", (int)(t.RowHeight * 20)), At("hRule", t.HeightRule == WdRowHeightRule.wdRowHeightExactly ? "exact" : "atLeast")));
                        }
                        tr = El("tr"); if (trPr.HasElements) tr.Add(trPr);
                        x.Add(tr);
                    }
                    if (p.Col != col || tc == null)
                    {
                        col = p.Col;
                        var cm = d.C.Skip(m).First(c => c.C == '\a');
                        tc = El("tc", cm.P.TcPr != null ? new XElement(cm.P.TcPr) : El("tcPr", El("tcW", At("w", 0), At("type", "auto"))));
                        tr.Add(tc);
                    }
                    tc.Add(Paragraph(i, m));
                    i = m + 1;
                }
                return x;
            }

            public XElement Sect(Sect s, bool first)
            {
                var x = s.Xml != null ? new XElement(s.Xml) : El("sectPr");
                bool land = s.W > s.H;
                Put(x, "pgSz", El("pgSz", At("w", (int)Math.Round(s.W * 20)), At("h", (int)Math.Round(s.H * 20)), land ? At("orient", "landscape") : null), SectOrder);
                var mar = x.Element(W + "pgMar") ?? El("pgMar", At("header", 851), At("footer", 992), At("gutter", 0));
                foreach (var kv in new[] { ("top", s.T), ("right", s.R), ("bottom", s.B), ("left", s.L) }) mar.SetAttributeValue(W + kv.Item1, (int)Math.Round(kv.Item2 * 20));
                Put(x, "pgMar", mar, SectOrder);
                // Every section type other than continuous is removed here, so a section read as
                // even-page, odd-page or next-column is saved as an ordinary next-page section.
                // Word keeps these section kinds distinct.
                Put(x, "type", s.Start == 3 ? El("type", At("val", "continuous")) : null, SectOrder);
                string[] kinds = { null, "default", "first", "even" };
                foreach (var kv in s.Headers.Concat(s.Footers.Select(f => new KeyValuePair<int, HeaderFooter>(-f.Key, f.Value))))
                {
                    if (!first && kv.Value.LinkToPrevious)
                        x.Elements(W + (kv.Key > 0 ? "headerReference" : "footerReference")).Where(e => (string)e.Attribute(W + "type") == kinds[Math.Abs(kv.Key)]).Remove();
                    var pn = kv.Value.PageNumbers;
                    if (pn.Set)
                    {
                        var e = x.Element(W + "pgNumType") ?? El("pgNumType");
                        e.SetAttributeValue(W + "fmt", new[] { "decimal", "upperRoman", "lowerRoman" }[(int)pn.NumberStyle]);
                        e.SetAttributeValue(W + "start", pn.RestartNumberingAtSection ? "1" : null);
                        Put(x, "pgNumType", e, SectOrder);
                    }
                }
                return x;
            }
        }

        public static void Write(Document d, string path)
        {
            var src = d.Package == null ? null : new ZipArchive(new MemoryStream(d.Package));
            XDocument Part(string name)
            {
                var e = src?.GetEntry(name);
                if (e == null) return null;
                using (var s = e.Open()) return XDocument.Load(s);
            }
            var w = new Writer(d);
            var body = w.Body();
            var old = Part("word/document.xml")?.Root;
            var root = new XElement(W + "document", old?.Attributes());
            foreach (var ns in new[] { ("w", W), ("r", R), ("wp", WP), ("a", A), ("pic", PIC) })
                if (root.Attribute(XNamespace.Xmlns + ns.Item1) == null) root.Add(new XAttribute(XNamespace.Xmlns + ns.Item1, ns.Item2.NamespaceName));
            root.Add(old?.Elements().Where(e => e.Name != W + "body"), body);

            var rels = Part("word/_rels/document.xml.rels") ?? new XDocument(new XElement(PR + "Relationships"));
            rels.Root.Elements().Where(e => ((string)e.Attribute("Id")).StartsWith("rIdZv")).Remove();
            foreach (var part in new[] { "styles", "settings" })
                if (!rels.Root.Elements().Any(e => (string)e.Attribute("Type") == RelType + part))
                    rels.Root.Add(new XElement(PR + "Relationship", new XAttribute("Id", "rIdZv" + part), new XAttribute("Type", RelType + part), new XAttribute("Target", part + ".xml")));
            var media = new Dictionary<string, byte[]>();
            for (int i = 0; i < w.Pics.Count; i++)
            {
                var name = "media/zv_image" + (i + 1) + "." + w.Pics[i].Ext;
                media["word/" + name] = w.Pics[i].Data;
                rels.Root.Add(new XElement(PR + "Relationship", new XAttribute("Id", "rIdZv" + (i + 1)), new XAttribute("Type", RelType + "image"), new XAttribute("Target", name)));
            }
            // references to parts this package lacks (content pasted from another document) are dropped
            var ids = new HashSet<string>(rels.Root.Elements().Select(e => (string)e.Attribute("Id")));
            foreach (var at in body.Descendants().Attributes().Where(a => a.Name.Namespace == R && !ids.Contains(a.Value)).ToList())
            {
                var el = at.Parent.Ancestors(W + "drawing").FirstOrDefault() ?? at.Parent;
                if (el.Parent != null) el.Remove();
            }

            var styles = Part("word/styles.xml") ?? new XDocument(new XElement(W + "styles", new XAttribute(XNamespace.Xmlns + "w", W.NamespaceName)));
            styles.Root.Elements(W + "style").Remove();
            styles.Root.Add(d.StyleDefs.Select(s => s.Xml));

            var settings = Part("word/settings.xml") ?? new XDocument(new XElement(W + "settings", new XAttribute(XNamespace.Xmlns + "w", W.NamespaceName)));
            bool locked = d.ProtectionType != WdProtectionType.wdNoProtection || d.EnforceStyle;
            Put(settings.Root, "documentProtection", locked ? El("documentProtection", d.ProtectionType == WdProtectionType.wdNoProtection ? null : At("edit", Edits[(int)d.ProtectionType]),
                d.EnforceStyle ? At("formatting", 1) : null, At("enforcement", 1)) : null, SettingsOrder);

            var ct = Part("[Content_Types].xml") ?? new XDocument(new XElement(CT + "Types",
                new XElement(CT + "Default", new XAttribute("Extension", "rels"), new XAttribute("ContentType", "application/vnd.openxmlformats-package.relationships+xml")),
                new XElement(CT + "Default", new XAttribute("Extension", "xml"), new XAttribute("ContentType", "application/xml"))));
            void Override(string part, string type)
            {
                ct.Root.Elements(CT + "Override").Where(e => (string)e.Attribute("PartName") == part).Remove();
                ct.Root.Add(new XElement(CT + "Override", new XAttribute("PartName", part), new XAttribute("ContentType", type)));
            }
            Override("/word/document.xml", MainType + (path.EndsWith(".dotx", StringComparison.OrdinalIgnoreCase) ? "template.main+xml" : "document.main+xml"));
            Override("/word/styles.xml", MainType + "styles+xml");
            Override("/word/settings.xml", MainType + "settings+xml");
            foreach (var ext in w.Pics.Select(p => p.Ext).Distinct())
                if (!ct.Root.Elements(CT + "Default").Any(e => string.Equals((string)e.Attribute("Extension"), ext, StringComparison.OrdinalIgnoreCase)))
                    ct.Root.Add(new XElement(CT + "Default", new XAttribute("Extension", ext), new XAttribute("ContentType", "image/" + (ext == "jpg" ? "jpeg" : ext == "emf" || ext == "wmf" ? "x-" + ext : ext))));

            var parts = new Dictionary<string, byte[]>(media);
            void Xml(string name, XDocument x) { var ms = new MemoryStream(); x.Save(ms); parts[name] = ms.ToArray(); }
            Xml("[Content_Types].xml", ct);
            if (src?.GetEntry("_rels/.rels") == null)
                Xml("_rels/.rels", new XDocument(new XElement(PR + "Relationships", new XElement(PR + "Relationship", new XAttribute("Id", "rId1"), new XAttribute("Type", RelType + "officeDocument"), new XAttribute("Target", "word/document.xml")))));
            Xml("word/document.xml", new XDocument(root));
            Xml("word/_rels/document.xml.rels", rels);
            Xml("word/styles.xml", styles);
            Xml("word/settings.xml", settings);
            var outMs = new MemoryStream();
            using (var zip = new ZipArchive(outMs, ZipArchiveMode.Create, true))
            {
                foreach (var e in src?.Entries.Where(e => !parts.ContainsKey(e.FullName) && !e.FullName.StartsWith("word/media/zv_")) ?? Enumerable.Empty<ZipArchiveEntry>())
                    using (var s = e.Open()) using (var o = zip.CreateEntry(e.FullName).Open()) s.CopyTo(o);
                foreach (var kv in parts)
                    using (var o = zip.CreateEntry(kv.Key).Open()) o.Write(kv.Value, 0, kv.Value.Length);
            }
            d.Package = outMs.ToArray();
            // If the target is locked or read-only, the .NET IOException or
            // UnauthorizedAccessException from File.WriteAllBytes propagates unchanged, whereas
            // Word reports a failed save through COMException.
            File.WriteAllBytes(path, d.Package);
        }
    }
}
