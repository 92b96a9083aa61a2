/*
 * Drives the ribbon's table, picture and caption buttons against one fixed document made by Build,
 * then checks styles, sizes, captions and dialog texts, often after saving and reopening so the
 * change is shown to persist. Build types eleven paragraphs, styles the first two as headings,
 * inserts pictures from generated PNGs into the empty paragraphs and adds two tables. W and H are
 * the usable page width and height from which every expected picture size is computed. Para, Caret
 * and StyleOf locate paragraphs by leading text, place the caret and read local style names.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Xunit;
using static ZenteVan.Tests.AddInHost;
using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;

namespace ZenteVan.Tests
{
    /// <summary>The ribbon jobs on tables, pictures and captions, on a document with two headings, three pictures
    /// (wide, small, tall) each over its title, and two 2x2 tables each under its title.</summary>
    public class TableAndPictureTests
    {
        // usable size of the blank template's A4 page (margins 90/90/72/72 pt)
        const float W = 595.3f - 180, H = 841.9f - 144;

        static void Build()
        {
            Start();
            Text("第一章 总则\r1.1 图与表\r\r系统架构图\r\r流程图\r\r部署图\r人员配置表\r费用表\r结束。\r");
            SetStyle(Doc.Paragraphs[1].Range, "标题 1");
            SetStyle(Doc.Paragraphs[2].Range, "标题 2");
            // Pictures go into the empty paragraphs 7, 5 and 3: 300x900 px is 225x675 pt (1:3),
            // 100x80 px is 75x60 pt (5:4) and 800x600 px is 600x450 pt (4:3).
            Doc.Paragraphs[7].Range.InlineShapes.AddPicture(Png(300, 900));
            Doc.Paragraphs[5].Range.InlineShapes.AddPicture(Png(100, 80));
            Doc.Paragraphs[3].Range.InlineShapes.AddPicture(Png(800, 600));
            // Paragraph 11 is "结束。" and 10 is "费用表", so each table lands right after its title;
            // the later paragraph is done first so the first table's rows do not shift paragraph
            // 10.
            AddTable(Doc.Paragraphs[11].Range.Start, "项目", "金额", "差旅", "100");
            AddTable(Doc.Paragraphs[10].Range.Start, "姓名", "岗位", "张三", "工程师");
        }

        /// <summary>A PNG of w x h pixels at 96 dpi (0.75 pt a pixel).</summary>
        static string Png(int w, int h)
        {
            // The file name carries the size, so requests for the same size overwrite the same
            // file.
            string path = Path.Combine(Path.GetTempPath(), $"zv-{w}x{h}.png");
            using (var b = new Bitmap(w, h))
            {
                // At 96 dpi one pixel is 0.75 pt, which every expected size relies on, e.g. 800 px
                // gives 600 pt.
                b.SetResolution(96, 96);
                using (var g = Graphics.FromImage(b)) g.Clear(Color.SteelBlue);
                b.Save(path, ImageFormat.Png);
            }
            return path;
        }

        static void AddTable(int at, params string[] cells)
        {
            Word.Table t = Doc.Tables.Add(Doc.Range(at, at), 2, 2);
            // Cells are filled row by row: index i goes to row i/2+1 and column i%2+1, so four
            // values give a header row and one data row.
            for (int i = 0; i < cells.Length; i++) t.Cell(i / 2 + 1, i % 2 + 1).Range.Text = cells[i];
        }

        static void SetStyle(Word.Range r, string name) { object s = name; r.set_Style(ref s); }
        /// <summary>
        /// Reads only the first paragraph of the range, so for a table or cell range it reports
        /// that first paragraph's style.
        /// </summary>
        static string StyleOf(Word.Range r) => ((Word.Style)r.Paragraphs[1].get_Style()).NameLocal;
        /// <summary>
        /// Returns the first paragraph whose text starts with the prefix and throws when none does;
        /// once a caption exists, a prefix such as "图 " finds it.
        /// </summary>
        static Word.Range Para(string start) => Doc.Paragraphs.Cast<Word.Paragraph>().First(p => p.Range.Text.StartsWith(start)).Range;
        /// <summary>
        /// Puts a collapsed selection one character into the paragraph, inside it rather than on
        /// its boundary.
        /// </summary>
        static void Caret(Word.Range r) => Select(r.Start + 1, r.Start + 1);
        /// <summary>
        /// Counts exact matches, so a message shown by several clicks is counted once per click.
        /// </summary>
        static int Count(string part) => Dialogs.Texts.Count(t => t == part);

        /// <summary>
        /// Always saves to the same temp path, so each call overwrites the previous save.
        /// </summary>
        static Word.Document Reopened() => SaveAndReopen(Path.Combine(Path.GetTempPath(), "zv-tables-pictures.docx"));

        [Fact]
        public void TableTextButtonsStyleTheSelectedTablesAndFitThemToTheWindow()
        {
            Build();
            Word.Range t1 = Doc.Tables[1].Range;
            // Table 1 is selected afresh before each button; button24 ends with the same
            // left-aligned style as button7.
            foreach (var (button, style) in new[] { (Ribbon.button7, "表内文字居左"), (Ribbon.button8, "表内文字居右"), (Ribbon.button9, "表内文字居中"), (Ribbon.button24, "表内文字居左") })
            {
                Select(t1.Start, t1.End);
                Click(button);
                Assert.All(t1.Paragraphs.Cast<Word.Paragraph>(), p => Assert.Equal(style, StyleOf(p.Range)));
            }
            Select(t1.Start, t1.End);
            // Only table 1 is selected, so table 2 keeps body style and has no fit behaviour; the
            // count of 5 is one per click, four in the loop plus this one.
            Click(Ribbon.button12);
            Assert.Equal("表内文字居左", StyleOf(t1));
            Assert.Equal("正文,普通正文", StyleOf(Doc.Tables[2].Range));
            Assert.True(Doc.Tables[1].AllowAutoFit);
            Assert.Equal(Word.WdAutoFitBehavior.wdAutoFitWindow, Doc.Tables[1].FitBehavior);
            Assert.Null(Doc.Tables[2].FitBehavior);
            Assert.Equal(5, Count("1个表格调整完成！"));
            Word.Document saved = Reopened();
            Assert.Equal("表内文字居左", StyleOf(saved.Tables[1].Range));
        }

        [Fact]
        public void FirstColumnAndFirstRowButtonsCentreOnlyThoseCells()
        {
            Build();
            // The selection spans both tables, so button6 (first column) and button1 (first row)
            // each report two tables, which gives two of that message.
            int start = Doc.Tables[1].Range.Start, end = Doc.Tables[2].Range.End;
            Select(start, end);
            Click(Ribbon.button6);
            foreach (Word.Table t in Doc.Tables)
            {
                Assert.Equal("表内文字居中", StyleOf(t.Cell(1, 1).Range));
                Assert.Equal("表内文字居中", StyleOf(t.Cell(2, 1).Range));
                Assert.Equal("正文,普通正文", StyleOf(t.Cell(1, 2).Range));
            }
            Select(start, end);
            Click(Ribbon.button1);
            foreach (Word.Table t in Doc.Tables)
            {
                Assert.Equal("表内文字居中", StyleOf(t.Cell(1, 2).Range));
                Assert.Equal("正文,普通正文", StyleOf(t.Cell(2, 2).Range));
                Assert.Equal(Word.WdAutoFitBehavior.wdAutoFitWindow, t.FitBehavior);
            }
            Assert.Equal(2, Count("2个表格调整完成！"));
            Assert.Equal("表内文字居中", StyleOf(Reopened().Tables[2].Cell(1, 2).Range));
        }

        [Fact]
        public void RepairGivesATableWithoutBordersItsBordersAndPutsAFloatingTableInLine()
        {
            Build();
            Assert.Equal(Word.WdLineStyle.wdLineStyleNone, Doc.Tables[1].Borders[Word.WdBorderType.wdBorderTop].LineStyle);
            // Tables.Add leaves no top border; WrapAroundText -1 makes the table floating, and the
            // reopen shows this survives saving, so the later 0 comes from button13.
            Doc.Tables[1].Rows.WrapAroundText = -1;
            Assert.Equal(-1, Reopened().Tables[1].Rows.WrapAroundText);
            Select(Doc.Tables[1].Range.Start, Doc.Tables[1].Range.End);
            Click(Ribbon.button13);
            Word.Document saved = Reopened();
            Assert.Equal(0, saved.Tables[1].Rows.WrapAroundText);
            // Every WdBorderType value must be single at 0.75 pt after repair, while table 2,
            // outside the selection, still has no border.
            foreach (Word.WdBorderType b in Enum.GetValues(typeof(Word.WdBorderType)))
                Assert.Equal(Word.WdLineStyle.wdLineStyleSingle, saved.Tables[1].Borders[b].LineStyle);
            Assert.Equal(Word.WdLineWidth.wdLineWidth075pt, saved.Tables[1].Borders[Word.WdBorderType.wdBorderLeft].LineWidth);
            Assert.Equal(Word.WdLineStyle.wdLineStyleNone, saved.Tables[2].Borders[Word.WdBorderType.wdBorderTop].LineStyle);
        }

        [Fact]
        public void TableCustomSelectsTheFirstTableAndShowsWordsTablePropertiesDialog()
        {
            Build();
            Word.Range title = Para("费用表");
            // The selection runs from table 2's title to the end; button48 narrows it to exactly
            // that table and opens Word's table properties dialog, seen through App.LastDialog.
            Select(title.Start, Doc.Content.End);
            Click(Ribbon.button48);
            Assert.Equal((int)Word.WdWordDialog.wdDialogTableProperties, App.LastDialog.Type);
            Assert.Equal(Doc.Tables[2].Range.Start, App.Selection.Start);
            Assert.Equal(Doc.Tables[2].Range.End, App.Selection.End);
        }

        [Fact]
        public void CentreButtonCentresTheSelectedPictures()
        {
            Build();
            SelectAll();
            Click(Ribbon.btnAlignCenterInlineShapes);
            Assert.Equal("3个插图调整完成！", Dialogs.Texts.Single());
            Word.Document saved = Reopened();
            Assert.All(saved.InlineShapes.Cast<Word.InlineShape>(), s => Assert.Equal("插图居中", StyleOf(s.Range)));
            // Paragraph 4 is a title, so it keeps body style: only picture paragraphs are
            // restyled.
            Assert.Equal("正文,普通正文", StyleOf(saved.Paragraphs[4].Range));
        }

        [Fact]
        public void ResizeButtonsScaleAPictureToTheirShareOfTheUsableWidthAndCentreIt()
        {
            Build();
            Word.InlineShape wide = Doc.InlineShapes[1];
            // Width is share × W and height keeps 4:3, e.g. 0.4 × 415.3 = 166.12 pt wide and
            // 124.59 pt high; a selection of one picture raises no message.
            foreach (var (button, share) in new[] { (Ribbon.button39, 0.4f), (Ribbon.button2, 0.6f), (Ribbon.button3, 0.8f) })
            {
                Select(wide.Range.Start, wide.Range.End);
                Click(button);
                Assert.Equal(share * W, wide.Width, 2);
                Assert.Equal(share * W * 0.75f, wide.Height, 2);
            }
            Assert.Empty(Dialogs.Texts);
            Assert.Equal("插图居中", StyleOf(wide.Range));
            Assert.Equal(0.8f * W, Reopened().InlineShapes[1].Width, 1);
        }

        [Fact]
        public void ResizeFitsByHeightAPictureTallerInProportionThanItsSectionsUsableArea()
        {
            Build();
            SelectAll();
            Click(Ribbon.button39);
            // Wide and small pictures fit by width; the 1:3 picture is taller in proportion than
            // W:H (415.3:697.9), so its height becomes 0.4 × 697.9 = 279.16 pt.
            Assert.Equal(0.4f * W, Doc.InlineShapes[1].Width, 2);   // 4:3
            Assert.Equal(0.4f * W, Doc.InlineShapes[2].Width, 2);   // 5:4
            Assert.Equal(0.4f * H, Doc.InlineShapes[3].Height, 2);  // 1:3
            Assert.Equal("3个插图调整完成！", Dialogs.Texts.Single());
            // on a landscape page 5:4 is taller than the usable area (451.3 x 661.9 pt)
            Doc.Sections[1].PageSetup.Orientation = Word.WdOrientation.wdOrientLandscape;
            Select(Doc.InlineShapes[2].Range.Start, Doc.InlineShapes[2].Range.End);
            Click(Ribbon.button39);
            // 40% of the landscape usable height: 0.4 × 451.3 = 180.52 pt.
            Assert.Equal(0.4f * (595.3f - 144), Doc.InlineShapes[2].Height, 2);
        }

        [Fact]
        public void SmartFitResetsEachPictureAndFitsItToTheTableOfSizes()
        {
            Build();
            // Every picture is first shrunk to 20 pt wide, so the expected sizes show smart fit
            // works from each picture's own size, not its current one.
            foreach (Word.InlineShape s in Doc.InlineShapes) s.Width = 20;
            SelectAll();
            Click(Ribbon.button59);
            Assert.Equal(W, Doc.InlineShapes[1].Width, 2);           // 600 pt wide: the usable width
            Assert.Equal(0.4f * W, Doc.InlineShapes[2].Width, 2);    // 75 pt: enlarged to the smallest size, 40%
            Assert.Equal(0.8f * H, Doc.InlineShapes[3].Height, 2);   // 675 pt tall: 80% of the usable height
            Assert.All(Doc.InlineShapes.Cast<Word.InlineShape>(), s => Assert.Equal("插图居中", StyleOf(s.Range)));
            Assert.Equal("3个插图调整完成！", Dialogs.Texts.Single());
        }

        [Fact]
        public void SmartFitTakesTheLargestSizeNotAboveThePicturesOwn()
        {
            Start();
            Text("\r\r\r\r");
            int[] widths = { 800, 520, 360, 120 };   // 600, 390, 270, 90 pt, each half as high
            // InlineShapes[i] is the picture in paragraph i, sized widths[i-1] wide and half as
            // high.
            for (int i = 4; i >= 1; i--) Doc.Paragraphs[i].Range.InlineShapes.AddPicture(Png(widths[i - 1], widths[i - 1] / 2));
            // Each expected width is the largest of W, 0.8W, 0.6W, 0.4W not above the picture's
            // own: 600 pt gives 415.3, 390 gives 332.24, 270 gives 249.18, and 90 is below all, so
            // it is enlarged to 0.4W = 166.12.
            float[] sizes = { W, 0.8f * W, 0.6f * W, 0.4f * W };
            for (int i = 1; i <= 4; i++)
            {
                WordTools.SmartResizeInlineShapes(Doc.InlineShapes[i]);
                Assert.Equal(sizes[i - 1], Doc.InlineShapes[i].Width, 2);
                Assert.Equal(sizes[i - 1] / 2, Doc.InlineShapes[i].Height, 2);
            }
        }

        [Fact]
        public void SizedSmartFitShrinksALargePictureByItsHeight()
        {
            Start();
            Text("\r");
            Doc.Paragraphs[1].Range.InlineShapes.AddPicture(Png(800, 600));   // 600 x 450 pt
            Select(0, 1);
            // The two-argument overload works on the current selection; the 600x450 pt picture
            // ends 0.4 × 697.9 = 279.16 pt high and, keeping 4:3, 372.21 pt wide.
            WordTools.SmartResizeInlineShapes(1f, 1f);
            Assert.Equal(0.4f * H, Doc.InlineShapes[1].Height, 2);
            Assert.Equal(0.4f * H * 600 / 450, Doc.InlineShapes[1].Width, 2);
        }

        [Fact]
        public void GrayscaleButtonTurnsTheSelectedPicturesGrey()
        {
            Build();
            SelectAll();
            Click(Ribbon.button18);
            Assert.Equal("3个插图调整完成！", Dialogs.Texts.Single());
            // Colour type is read after a reopen, so the grayscale setting is shown to be saved.
            Assert.All(Reopened().InlineShapes.Cast<Word.InlineShape>(),
                s => Assert.Equal(Microsoft.Office.Core.MsoPictureColorType.msoPictureGrayscale, s.PictureFormat.ColorType));
        }

        [Fact]
        public void DeletePicturesButtonRemovesOnlyTheSelectedOnes()
        {
            Build();
            Select(0, Para("流程图").End);
            Click(Ribbon.button63);
            Assert.Equal(1, Doc.InlineShapes.Count);
            Assert.StartsWith("第一章 总则\r1.1 图与表\r\r系统架构图\r\r流程图\r\u0001\r部署图\r", Doc.Content.Text);
            Assert.Equal(225, Reopened().InlineShapes[1].Width, 1);
        }

        [Fact]
        public void CaptionButtonsNumberTheTitleUnderAPictureAndAboveATable()
        {
            Build();
            Caret(Para("系统架构图"));
            // button4 captions the title under a picture and button5 the title above a table; the
            // number is the heading 2 number, a hyphen and a counter, 1.1-1, held in one field per
            // caption.
            Click(Ribbon.button4);
            Caret(Para("人员配置表"));
            Click(Ribbon.button5);
            Word.Range figure = Para("图 "), table = Para("表 ");
            Assert.Equal("图 1.1-1系统架构图\r", figure.Text);
            Assert.Equal("表 1.1-1人员配置表\r", table.Text);
            Assert.Equal("正文文本 3", StyleOf(figure));
            Assert.Equal(1, figure.Fields.Count);
            Assert.Contains("\r\u0001\r图 1.1-1系统架构图\r\u0001\r流程图\r", Doc.Content.Text);
            Word.Document saved = Reopened();
            Assert.Equal(2, saved.Fields.Count);
            Assert.Equal("正文文本 3", StyleOf(saved.Paragraphs[4].Range));
        }

        [Fact]
        public void CaptionsCountPerLabelAndRestartUnderEachSecondLevelHeading()
        {
            Build();
            Word.Range end = Para("结束。");
            // A second heading 2 is added before "结束。", so the figure counter reaches 2 under 1.1
            // and restarts at 1 under 1.2, while the table counter runs on its own and 费用表 gets 表
            // 1.1-1.
            end.InsertBefore("1.2 其他\r后记图\r");
            SetStyle(Para("1.2 其他"), "标题 2");
            foreach (string title in new[] { "系统架构图", "流程图", "后记图" }) { Caret(Para(title)); Click(Ribbon.button4); }
            Caret(Para("费用表"));
            Click(Ribbon.button5);
            Assert.Equal("图 1.1-2流程图\r", Para("图 1.1-2").Text);
            Assert.Equal("图 1.2-1后记图\r", Para("图 1.2-1").Text);
            Assert.Equal("表 1.1-1费用表\r", Para("表 ").Text);
        }

        [Fact]
        public void CaptionButtonsRefuseHeadingsSentencesAndHandTypedListItems()
        {
            Build();
            // The hand-typed "1、" makes the paragraph a list item; each refusal is the latest
            // dialog text, and no caption appears anywhere.
            Para("部署图").InsertBefore("1、");
            foreach (var (para, message) in new[] { ("1.1 图与表", "不是正文段落，不处理！"), ("结束。", "以标点符号结尾，不处理！"), ("1、部署图", "本处为列表，不处理！") })
            {
                Caret(Para(para));
                Click(Ribbon.button4);
                Assert.Equal(message, Dialogs.Texts.Last());
            }
            Assert.DoesNotContain("图 ", Doc.Content.Text);
        }

        [Fact]
        public void CollectButtonsCopyTheSelectionsPicturesOrTablesUnderANewHeadingAtTheEnd()
        {
            Build();
            SelectAll();
            // button23 copies the pictures and button22 the tables under new heading 1 paragraphs
            // at the end; after reopening, counts double to 6 and 4, copied pictures keep their
            // width and table 3, the copy of table 1, keeps its cells.
            Click(Ribbon.button23);
            Assert.Equal("3个图片调整完成,请移步到【附件-图片集合】章节查看！", Dialogs.Texts.Last());
            Select(Doc.Tables[1].Range.Start, Doc.Tables[2].Range.End);
            Click(Ribbon.button22);
            Assert.Equal("2个表格调整完成,请移步到【附件-表格集合】章节查看！", Dialogs.Texts.Last());
            Assert.Equal("标题 1", StyleOf(Para("附件-图片集合")));
            Assert.Equal("标题 1", StyleOf(Para("附件-表格集合")));
            Assert.Contains("结束。\r附件-图片集合\r\u0001\r\u0001\r\u0001\r附件-表格集合\r姓名", Doc.Content.Text);
            Word.Document saved = Reopened();
            Assert.Equal(6, saved.InlineShapes.Count);
            Assert.Equal(4, saved.Tables.Count);
            Assert.Equal(saved.InlineShapes[1].Width, saved.InlineShapes[4].Width);
            Assert.Equal("张三", saved.Tables[3].Cell(2, 1).Range.Text.TrimEnd('\r', '\a'));
        }

        [Fact]
        public void ExportToExcelPutsEachSelectedTableOnItsOwnSheet()
        {
            Build();
            // Visible Excel instances are hidden first, so the poll, which only looks at visible
            // instances, finds the one the export opens.
            foreach (Excel.Application shown in Excel.Application.VisibleApplications) shown.Visible = false;
            Select(Doc.Tables[1].Range.Start, Doc.Tables[2].Range.End);
            Click(Ribbon.button44);
            Excel.Workbook book = null;
            // Polls up to 200 × 50 ms, about 10 s, until a workbook has two sheets and the second
            // holds at least four values.
            for (int i = 0; i < 200 && (book == null || book.Sheets.Count < 2 || book.Sheets[2].Values.Count < 4); i++)
            {
                Thread.Sleep(50);
                book = Excel.Application.VisibleApplications.SelectMany(a => a.Workbooks).FirstOrDefault();
            }
            // Sheets are named by table order, Table-1 and Table-2, and cells keep the Word cell
            // text.
            Assert.Equal(new[] { "Table-1", "Table-2" }, book.Sheets.Select(s => s.Name));
            Assert.Equal("姓名", ((Excel.Range)book.Sheets[1].Cells[1, 1]).Value2);
            Assert.Equal("工程师", ((Excel.Range)book.Sheets[1].Cells[2, 2]).Value2);
            Assert.Equal("100", ((Excel.Range)book.Sheets[2].Cells[2, 2]).Value2);
        }

        [Fact]
        public void WithNothingSuitableSelectedEachButtonSaysSoOrLeavesTheDocumentAlone()
        {
            Build();
            string text = Doc.Content.Text;
            float[] sizes = Doc.InlineShapes.Cast<Word.InlineShape>().Select(s => s.Width).ToArray();
            Word.Range end = Para("结束。");
            RibbonButton[] buttons = { Ribbon.button7, Ribbon.button8, Ribbon.button9, Ribbon.button12, Ribbon.button24, Ribbon.button6, Ribbon.button1, Ribbon.button13,
                Ribbon.button48, Ribbon.btnAlignCenterInlineShapes, Ribbon.button39, Ribbon.button2, Ribbon.button3, Ribbon.button59, Ribbon.button18, Ribbon.button63,
                Ribbon.button4, Ribbon.button5, Ribbon.button23, Ribbon.button22, Ribbon.button44 };
            // Every button runs on a selection holding only the closing sentence; 21 clicks give
            // 13 messages, so some buttons end without one, and the last message is awaited before
            // the whole list is compared.
            foreach (RibbonButton b in buttons) { Select(end.Start, end.End); Click(b); }
            Assert.True(Dialogs.WaitFor("当前选中区域无表格，请重新选择！"));
            Assert.Equal(new[] { "0个表格调整完成！", "0个表格调整完成！", "0个表格调整完成！", "0个表格调整完成！", "0个表格调整完成！", "0个表格调整完成！",
                "选中范围内无表，请重新选择！", "0个插图调整完成！", "以标点符号结尾，不处理！", "以标点符号结尾，不处理！",
                "选中范围没有期待图片，请重新选择", "选中范围没有期待表格，请重新选择", "当前选中区域无表格，请重新选择！" }, Dialogs.Texts);
            // Text, picture widths and table 1's style all stay as before the clicks.
            Assert.Equal(text, Doc.Content.Text);
            Assert.Equal(sizes, Doc.InlineShapes.Cast<Word.InlineShape>().Select(s => s.Width));
            Assert.Equal("正文,普通正文", StyleOf(Doc.Tables[1].Range));
        }

        [Fact]
        public void WithOnlyACaretThePictureJobsAskFirstAndStopOnNo()
        {
            Build();
            // With a collapsed caret, button18 and button59 each ask whether to search the whole
            // document; answering No stops both, so the first picture keeps automatic colour.
            Caret(Para("结束。"));
            Dialogs.Answer = DialogResult.No;
            Click(Ribbon.button18);
            Click(Ribbon.button59);
            Assert.Equal(new[] { "没有选中范围，是否查找全文?", "没有选中范围，是否查找全文?" }, Dialogs.Texts);
            Assert.Equal(Microsoft.Office.Core.MsoPictureColorType.msoPictureAutomatic, Doc.InlineShapes[1].PictureFormat.ColorType);
        }
    }
}
