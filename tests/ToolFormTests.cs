/*
 * Exercises the ribbon buttons that open tool forms or the excerpt pane, checking document text,
 * styles, fields and the clipboard after each run. Dialogs.OnForm is the hook through which each
 * opened form is seen: an empty handler lets the form run its own work untouched, while
 * ClickAndDrive runs an action on the form's thread and disposes the form afterwards. Get finds a
 * control by name anywhere under a parent and requires exactly one match. Each test starts the
 * add-in, types text, sets a selection, clicks, then asserts on Doc, Clipboard and Dialogs.Texts.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Xunit;
using static ZenteVan.Tests.AddInHost;
using Word = Microsoft.Office.Interop.Word;

namespace ZenteVan.Tests
{
    /// <summary>The tool dialogs: cleaning, smart captions, outline, fit to template, batch layout, and the excerpt pane.</summary>
    public class ToolFormTests
    {
        /// <summary>
        /// Searches all descendants; Single throws if the name matches no control or more than one.
        /// </summary>
        static T Get<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        static string StyleOf(int paragraph) => ((Word.Style)Doc.Paragraphs[paragraph].get_Style()).NameLocal;

        static void SetStyle(Word.Range range, string style) { object s = style; range.set_Style(ref s); }

        /// <summary>Clicks the button and drives the form it opens on the form's thread; then disposes the form (and the
        /// message boxes it owns, which Mono would otherwise finalize after the fonts at unload).</summary>
        static void ClickAndDrive(RibbonControl button, Action<Form> act)
        {
            Form opened = null;
            // The action runs through Invoke because WinForms controls must be used on the thread
            // that created them; the form is kept so it can be disposed once Click returns.
            Dialogs.OnForm = f => { opened = f; f.Invoke((Action)(() => act(f))); };
            Click(button);
            // If the button opened no form, opened is still null and nothing is disposed.
            opened?.Dispose();
        }

        static string Png()
        {
            string path = Path.Combine(Path.GetTempPath(), "zv-tool-600x400.png");
            using (var b = new Bitmap(600, 400)) b.Save(path, ImageFormat.Png);
            return path;
        }

        /// <summary>"系统架构" under a picture, then a table under its title "人员配置".</summary>
        static void PictureAndTable()
        {
            // Paragraph 2 receives the picture with its title in paragraph 3; the table goes into
            // empty paragraph 5, under its title in paragraph 4.
            Text("第一章\r\r系统架构\r人员配置\r\r结束\r");
            SetStyle(Doc.Paragraphs[1].Range, "标题 1");
            Doc.Paragraphs[2].Range.InlineShapes.AddPicture(Png());
            Doc.Tables.Add(Doc.Paragraphs[5].Range, 2, 2);
        }

        /// <summary>
        /// Each case gives the button field's name, the typed text, the expected text and part of
        /// the message; button19 removes the blank and space-only lines (two here), button20
        /// removes spaces, button62 collapses runs of blank lines.
        /// </summary>
        [Theory]
        [InlineData("button19", "一\r\r二\r \r三\r", "一\r二\r三\r", "2个空行清理完成")]
        [InlineData("button20", "甲 乙  丙\r", "甲乙丙\r", "空格清理完成")]
        [InlineData("button62", "一\r\r\r二\r", "一\r二\r", "空行清理完成")]
        public void CleaningButtonsCleanTheSelectionAsTheirFormOpens(string button, string text, string cleaned, string message)
        {
            Start();
            Text(text);
            SelectAll();
            Dialogs.OnForm = f => { };
            // The field is found by reflection because the case passes its name as a string.
            Click((RibbonControl)typeof(Ribbon1).GetField(button, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Ribbon));
            Assert.Equal(cleaned, Doc.Content.Text);
            Assert.Contains(Dialogs.Texts, t => t.Contains(message));
        }

        [Fact]
        public void SystemBlankLineCleaningStopsWhenTheMarksLeftCannotBeMerged()
        {
            Start();
            Text("一\r\r\r二\r\r结束\r");
            // A one-cell table with two paragraphs in its cell replaces paragraph 5; blank lines
            // outside it go, while the cell's inner paragraph mark and its end mark \a remain and
            // completion is still reported.
            Doc.Tables.Add(Doc.Paragraphs[5].Range, 1, 1).Cell(1, 1).Range.InsertBefore("甲\r");
            SelectAll();
            Dialogs.OnForm = f => { };
            Click(Ribbon.button62);
            Assert.Equal("一\r二\r甲\r\r\a结束\r", Doc.Content.Text);
            Assert.Contains(Dialogs.Texts, t => t.Contains("空行清理完成"));
        }

        [Fact]
        public void WithNoSelectionAndNoToTheWholeDocumentNothingIsTouched()
        {
            Start();
            // The document's text is kept for the final comparison; answering No declines every
            // whole-document prompt, four actions ask it, none reports completion and the
            // clipboard keeps its old text.
            string text = Text("一\r\r二 三\r").Content.Text;
            Select(0, 0);
            Clipboard.SetText("旧内容");
            Dialogs.Answer = DialogResult.No;
            ClickAndDrive(Ribbon.button64, f => { Get<Button>(f, "buttonStart").PerformClick(); f.Close(); });
            Dialogs.OnForm = f => { };
            Click(Ribbon.button19);
            Click(Ribbon.button25);
            Click(Ribbon.button14);
            Get<Button>(AddIn.customTaskPanes[Doc].Control, "buttonAppend").PerformClick();
            Assert.Equal(text, Doc.Content.Text);
            Assert.Equal("旧内容", Clipboard.GetText());
            Assert.Equal(4, Dialogs.Texts.Count(t => t == "没有选中范围，是否查找全文?"));
            Assert.DoesNotContain(Dialogs.Texts, t => t.Contains("完成"));
        }

        [Fact]
        public void SmartFigureCaptionTurnsTheTitleUnderEachPictureIntoACaption()
        {
            Start();
            PictureAndTable();
            SelectAll();
            Dialogs.OnForm = f => { };
            Click(Ribbon.button25);
            // The smart caption form works as it opens: title paragraph 3 gets a "图 " prefix, body
            // text 3 style and exactly one field.
            Assert.True(Dialogs.WaitFor("1个图题注处理完成"));
            Assert.StartsWith("图 ", Doc.Paragraphs[3].Range.Text);
            Assert.EndsWith("系统架构\r", Doc.Paragraphs[3].Range.Text);
            Assert.Equal("正文文本 3", StyleOf(3));
            Assert.Equal(1, Doc.Fields.Count);
        }

        [Fact]
        public void SmartTableCaptionTurnsTheTitleAboveEachTableIntoACaption()
        {
            Start();
            PictureAndTable();
            SelectAll();
            Dialogs.OnForm = f => { };
            Click(Ribbon.button26);
            Assert.True(Dialogs.WaitFor("1个表题注处理完成"));
            Assert.StartsWith("表 ", Doc.Paragraphs[4].Range.Text);
            Assert.EndsWith("人员配置\r", Doc.Paragraphs[4].Range.Text);
            Assert.Equal(1, Doc.Fields.Count);
        }

        [Fact]
        public void OutlineOfTheChosenLevelsGoesToTheClipboardIndented()
        {
            Start();
            Text("总则\r目标\r细则\r正文内容。\r");
            SetStyle(Doc.Paragraphs[1].Range, "标题 1");
            SetStyle(Doc.Paragraphs[2].Range, "标题 2");
            SetStyle(Doc.Paragraphs[3].Range, "标题 3");
            ClickAndDrive(Ribbon.button21, f =>
            {
                // A maximum of 2 leaves out the heading 3 and the body paragraph; the level-2
                // heading is indented by one tab, and each line keeps its paragraph mark before
                // NewLine.
                Get<NumericUpDown>(f, "numericUpDownMax").Value = 2;
                Get<Button>(f, "buttonOK").PerformClick();
            });
            Assert.Contains(Dialogs.Texts, t => t.Contains("大纲已经暂存入剪贴板"));
            Assert.Equal("总则\r" + Environment.NewLine + "\t目标\r" + Environment.NewLine, Clipboard.GetText());
        }

        [Fact]
        public void AMinimumLevelAboveTheMaximumIsRefused()
        {
            Start();
            Clipboard.SetText("旧内容");
            bool stayedOpen = false;
            ClickAndDrive(Ribbon.button21, f =>
            {
                // A minimum of 4 above the maximum shows a message and leaves the form open, and
                // the clipboard keeps its old text.
                Get<NumericUpDown>(f, "numericUpDownMin").Value = 4;
                Get<Button>(f, "buttonOK").PerformClick();
                stayedOpen = f.Visible;
                f.Close();
            });
            Assert.True(stayedOpen);
            Assert.Contains(Dialogs.Texts, t => t.Contains("最小级别不能大于最大级别"));
            Assert.Equal("旧内容", Clipboard.GetText());
        }

        [Fact]
        public void LoadToTemplateFixesTheDocumentThenCopiesItIntoANewOneFromTheTemplate()
        {
            Start();
            Word.Document source = Text("总则\r正文内容。\r");
            SetStyle(Doc.Paragraphs[1].Range, "标题 1");
            // The centred heading shows the correction step resetting the source to left
            // alignment; the copy goes into a new document, so two are open and Doc is the new
            // one, with an extra trailing paragraph.
            Doc.Paragraphs[1].Range.ParagraphFormat.Alignment = Word.WdParagraphAlignment.wdAlignParagraphCenter;
            Dialogs.OnForm = f => { };
            Click(Ribbon.button29);
            Assert.Equal(Word.WdParagraphAlignment.wdAlignParagraphLeft, source.Paragraphs[1].Range.ParagraphFormat.Alignment);
            Assert.Equal(2, App.Documents.Count);
            Assert.NotSame(source, Doc);
            Assert.Equal("总则\r正文内容。\r\r", Doc.Content.Text);
            Assert.Equal("标题 1", StyleOf(1));
        }

        [Fact]
        public void CancellingLoadToTemplateStopsTheWorkerAndMakesNoDocument()
        {
            Start();
            // With 2000 paragraphs, the progress label read after Cancel must show a count short
            // of 2000/2000, showing the worker stopped early; no second document appears.
            Text(string.Concat(Enumerable.Repeat("正文\r", 2000)));
            string progress = null;
            ClickAndDrive(Ribbon.button29, f =>
            {
                Get<Button>(f, "buttonCancel").PerformClick();
                progress = Get<Label>(f, "labelInfo").Text;
            });
            Assert.StartsWith("正在修正文档：", progress);
            Assert.NotEqual("正在修正文档：2000/2000", progress);
            Assert.Equal(1, App.Documents.Count);
        }

        [Fact]
        public void BatchLayoutRunsTheCheckedStepsInOrderOnTheSelection()
        {
            Start();
            PictureAndTable();
            // The space step is unchecked, so the inserted space stays while the blank line goes
            // and the table title gets its "表 " prefix; cell ends \r\a are stripped before
            // checking for doubled marks.
            Doc.Paragraphs[4].Range.InsertBefore("多余 空格\r\r");
            SelectAll();
            ClickAndDrive(Ribbon.button64, f =>
            {
                var steps = Get<CheckedListBox>(f, "checkedListBox1");
                steps.SetItemChecked(steps.Items.IndexOf("整理空格"), false);
                Get<Button>(f, "buttonStart").PerformClick();
            });
            Assert.Contains(Dialogs.Texts, t => t == "超级排版完成！");
            string text = Doc.Content.Text;
            Assert.Contains("多余 空格\r表 ", text);
            Assert.DoesNotContain("\r\r", text.Replace("\r\a", ""));
            var picture = Doc.InlineShapes[1];
            // The picture fills the usable width 415.3 pt and is centred; two fields are the
            // figure and table captions.
            Assert.Equal(595.3f - 180, picture.Width, 1);
            Assert.Equal("插图居中", ((Word.Style)picture.Range.Paragraphs[1].get_Style()).NameLocal);
            Assert.Equal(2, Doc.Fields.Count);
        }

        [Fact]
        public void ExcerptPaneCollectsExcerptsInsertsThemAtTheCaretAndClearsThem()
        {
            Start();
            Text("甲段\r乙段\r");
            Click(Ribbon.button14);
            var pane = AddIn.customTaskPanes[Doc];
            Assert.True(pane.Visible);
            Clipboard.Clear();
            // Each append adds "\r\n" and the selection to the clipboard, and the text box shows
            // the same with a trailing "\r\n"; inserting at offset 6 places the excerpts after the
            // text with an extra mark.
            Select(0, 2);
            Get<Button>(pane.Control, "buttonAppend").PerformClick();
            Select(3, 6);
            Get<Button>(pane.Control, "buttonAppend").PerformClick();
            Assert.Equal("\r\n甲段\r\n乙段\r", Clipboard.GetText());
            Assert.Equal("\r\n甲段\r\n乙段\r\n", Get<TextBox>(pane.Control, "textBoxExcerpts").Text);
            Assert.Contains(Dialogs.Texts, t => t == "剪贴板内容如下：\n\r\n甲段\r\n乙段\r");

            Select(6, 6);
            Get<Button>(pane.Control, "buttonInsert").PerformClick();
            Assert.Equal("甲段\r乙段\r甲段\r乙段\r\r", Doc.Content.Text);

            // Clear empties both the clipboard and the text box, and a second button14 click hides
            // the pane.
            Get<Button>(pane.Control, "buttonClear").PerformClick();
            Assert.Equal("", Clipboard.GetText());
            Assert.Equal("", Get<TextBox>(pane.Control, "textBoxExcerpts").Text);
            Click(Ribbon.button14);
            Assert.False(pane.Visible);
        }

        [Fact]
        public void QuickQuoteAppendsEachSelectionToTheClipboard()
        {
            Start();
            Text("甲段\r乙段\r");
            Clipboard.Clear();
            // Each selection is appended to the clipboard after a "\r\n", and each click sends one
            // operation log with that action name to the server.
            Select(0, 3);
            Click(Ribbon.btnQuickQuote);
            Select(3, 6);
            Click(Ribbon.btnQuickQuote);
            Assert.Equal("剪贴板内容如下：\n\r\n甲段\r\r\n乙段\r", Dialogs.Texts.Last());
            Assert.Equal(2, Server.OperLogs.Count(l => (string)l["operActionName"] == "快速摘录"));
        }
    }
}
