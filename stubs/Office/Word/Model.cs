// Stand-in plumbing for the Word stand-in (Microsoft.Office.Interop.Word): the characters of a document and what they carry.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Office.Interop.Word;

namespace OfficeStubs.Word
{
    /// <summary>One character of the story: a paragraph mark (\r, \a = end of cell, \f with S = section break)
    /// carries its paragraph; \u0001 is an inline picture; every character carries its run formatting.</summary>
    internal sealed class Ch
    {
        public const int Auto = -16777216;
        public char C;
        public Para P;
        public Pic Img;
        public Sect S;
        public Fld F;
        public bool Bold;
        public int Color = Auto;
        public XElement R;   // run properties read from the file, kept for saving
        public List<XElement> Pre;   // bookmark starts/ends just before this character
        public bool IsMark => C == '\r' || C == '\a' || (C == '\f' && S != null);
        public Ch Clone() => (Ch)MemberwiseClone();
    }

    internal sealed class Para
    {
        public StyleDef Style;
        public int? Align, Outline, LineRule;
        public float? SpaceBefore, SpaceAfter, LineUnitBefore, LineUnitAfter;
        public string NumId; public int Ilvl;
        public Table T; public int Row, Col;
        public XElement PPr, TcPr, TrPr;
        public List<XElement> Anchors = new List<XElement>();
        public Para Clone() { var p = (Para)MemberwiseClone(); p.Anchors = new List<XElement>(Anchors); return p; }
    }

    internal sealed class Pic
    {
        public float W, H, OW, OH;
        public int ColorType = 1;
        public byte[] Data; public string Ext = "png";
        public Pic Clone() => (Pic)MemberwiseClone();

        /// <summary>The picture's own size in points, from its pixels and resolution; it is also its size now.</summary>
        public void SetOriginalSize()
        {
            using (var img = System.Drawing.Image.FromStream(new System.IO.MemoryStream(Data)))
            {
                OW = W = img.Width * 72f / (img.HorizontalResolution > 0 ? img.HorizontalResolution : 96);
                OH = H = img.Height * 72f / (img.VerticalResolution > 0 ? img.VerticalResolution : 96);
            }
        }
    }

    internal sealed class Sect
    {
        public float W = 595.3f, H = 841.9f, L = 90, R = 90, T = 72, B = 72;
        public int Start = 2;   // WdBreakType of the break that starts the section
        public XElement Xml;
        public Dictionary<int, HeaderFooter> Headers = new Dictionary<int, HeaderFooter>(), Footers = new Dictionary<int, HeaderFooter>();
        public HeaderFooter Get(bool header, int index)
        {
            var d = header ? Headers : Footers;
            if (!d.TryGetValue(index, out var hf)) d[index] = hf = new HeaderFooter();
            return hf;
        }
        public Sect Clone()
        {
            var s = (Sect)MemberwiseClone();
            s.Headers = Headers.ToDictionary(k => k.Key, k => k.Value.Clone());
            s.Footers = Footers.ToDictionary(k => k.Key, k => k.Value.Clone());
            return s;
        }
    }

    internal sealed class Fld { public string Code; }

    internal sealed class StyleDef
    {
        public string Id, Name, Type = "paragraph", BasedOn, Next;
        public int? Outline;
        public bool Default;
        public XElement Xml;
        public Style Obj;
        public bool Is(string name) => Name == name || Name.Split(',').Any(n => n.Trim() == name);
        public StyleDef Clone() { var s = (StyleDef)MemberwiseClone(); s.Obj = null; s.Default = false; s.Xml = Xml == null ? null : new XElement(Xml); s.Xml?.Attribute(Docx.W + "default")?.Remove(); return s; }
    }

    /// <summary>What Word copies: deep copies of the characters (with their paragraphs, tables, pictures and fields).</summary>
    internal sealed class CopyData
    {
        public List<Ch> Chars = new List<Ch>();
    }

    /// <summary>Word's built-in styles that every document can use, with their local (Chinese) names.</summary>
    internal static class Builtins
    {
        // local name, file name, id, outline level
        public static readonly string[][] All =
        {
            new[] { "正文", "Normal", "Normal", "" },
            new[] { "标题 1", "heading 1", "Heading1", "1" }, new[] { "标题 2", "heading 2", "Heading2", "2" },
            new[] { "标题 3", "heading 3", "Heading3", "3" }, new[] { "标题 4", "heading 4", "Heading4", "4" },
            new[] { "标题 5", "heading 5", "Heading5", "5" }, new[] { "标题 6", "heading 6", "Heading6", "6" },
            new[] { "标题 7", "heading 7", "Heading7", "7" }, new[] { "标题 8", "heading 8", "Heading8", "8" },
            new[] { "标题 9", "heading 9", "Heading9", "9" },
            new[] { "题注", "caption", "Caption", "" }, new[] { "正文文本 3", "Body Text 3", "BodyText3", "" },
            new[] { "正文文本缩进", "Body Text Indent", "BodyTextIndent", "" }, new[] { "标题", "Title", "Title", "" },
            new[] { "默认段落字体", "Default Paragraph Font", "DefaultParagraphFont", "" }, new[] { "普通表格", "Normal Table", "TableNormal", "" },
            new[] { "无列表", "No List", "NoList", "" }, new[] { "网格型", "Table Grid", "TableGrid", "" },
        };

        public static string Local(string fileName) => All.FirstOrDefault(b => string.Equals(b[1], fileName, System.StringComparison.OrdinalIgnoreCase))?[0] ?? fileName;

        public static StyleDef Make(string localName)
        {
            var b = All.FirstOrDefault(x => x[0] == localName);
            if (b == null) return null;
            XNamespace w = Docx.W;
            var d = new StyleDef { Id = b[2], Name = b[0], Outline = b[3] == "" ? (int?)null : int.Parse(b[3]), BasedOn = b[2] == "Normal" ? null : "Normal", Next = b[3] == "" ? null : "Normal" };
            d.Xml = new XElement(w + "style", new XAttribute(w + "type", "paragraph"), new XAttribute(w + "styleId", d.Id), new XElement(w + "name", new XAttribute(w + "val", b[1])));
            if (d.BasedOn != null) d.Xml.Add(new XElement(w + "basedOn", new XAttribute(w + "val", d.BasedOn)));
            if (d.Next != null) d.Xml.Add(new XElement(w + "next", new XAttribute(w + "val", d.Next)));
            if (d.Outline != null) d.Xml.Add(new XElement(w + "pPr", new XElement(w + "keepNext"), new XElement(w + "outlineLvl", new XAttribute(w + "val", d.Outline - 1))), new XElement(w + "rPr", new XElement(w + "b")));
            return d;
        }
    }
}
