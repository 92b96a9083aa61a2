/*
 * Tests the debug tools by driving their real forms and task panes: they fill named controls,
 * press buttons and then check the pane text, the records on the test server, the files written
 * and the dialog texts collected by the host. Forms opened by a ribbon click are handled by the
 * callback placed in Dialogs.OnForm before the click, which runs the form's code through Invoke.
 * The test therefore sets that callback first, then clicks, then asserts once the form has closed.
 * Excel output is read back from the workbook of the last visible Excel application.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static ZenteVan.Tests.AddInHost;
using Excel = Microsoft.Office.Interop.Excel;

namespace ZenteVan.Tests
{
    /// <summary>The debug tools: the AI pane, replace in a folder's documents, Excel import, ribbon info and its image ids.</summary>
    public class ToolPaneTests
    {
        /// <summary>
        /// Searches the whole control tree, nested children included. Single throws if the name is
        /// missing or matches more than one control, so a renamed control fails the test at once.
        /// </summary>
        static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).Single();

        static UserControl OpenAIPane()
        {
            Click(Ribbon.button38);
            // The newest pane is taken as the one the click opened, and it must be titled AI and
            // already visible.
            var pane = AddIn.CustomTaskPanes.Last();
            Assert.True(pane.Title == "AI" && pane.Visible);
            return pane.Control;
        }

        static void Ask(UserControl pane, string question)
        {
            Find<TextBox>(pane, "textBoxQuestion").Text = question;
            Find<Button>(pane, "buttonAsk").PerformClick();
            // The ask button stays disabled while the answer is pending. This loop pumps messages
            // for up to 200 × 50 ms, about ten seconds, and returns as soon as the button is
            // enabled again.
            for (int i = 0; i < 200 && !Find<Button>(pane, "buttonAsk").Enabled; i++) { Application.DoEvents(); Thread.Sleep(50); }
        }

        [Fact]
        public void AskAIAnswersTheSelectionAndPostsTheRecord()
        {
            Start();
            Text("什么是排版\r");
            SelectAll();
            var pane = OpenAIPane();
            // With an empty question the selected text is asked. The record below holds it without
            // the trailing paragraph mark that SelectAll included.
            Ask(pane, "");
            Assert.Equal("关于“什么是排版”：这是本地 AI 代理的示例回答。", Find<TextBox>(pane, "textBoxAnswer").Text);
            var record = Server.GptRecords.Single();
            Assert.Equal("什么是排版", (string)record["question"]);
            Assert.Equal(Find<TextBox>(pane, "textBoxAnswer").Text, (string)record["answer"]);
            Assert.Equal(UserPhone, (string)record["userName"]);
        }

        [Fact]
        public void AnEmptyOrSensitiveQuestionIsNotSent()
        {
            Start();
            Text("\r");
            var pane = OpenAIPane();
            // A question of blanks only counts as empty and is refused with a message before
            // anything is sent.
            Ask(pane, "  ");
            Assert.True(Dialogs.WaitFor("没有有效问题"));
            Ask(pane, "如何戒除赌博");
            Assert.True(Dialogs.WaitFor("以下敏感文字不可以包含"));
            Assert.Empty(Server.GptRecords);
            // Neither refusal wrote an answer, and no request reached the server.
            Assert.Equal("", Find<TextBox>(pane, "textBoxAnswer").Text);
        }

        /// <summary>Opens button40's form, fills it and presses 开始替换.</summary>
        static void ReplaceInFolder(string folder, string search, string replace, string image)
        {
            // The callback marshals onto the form's own thread, fills every box and closes the
            // form after the replace has run, so Click below returns only when the replace is
            // done.
            Dialogs.OnForm = f => f.Invoke((Action)(() =>
            {
                Find<TextBox>(f, "textBoxFolder").Text = folder;
                Find<TextBox>(f, "textBoxSearch").Text = search;
                Find<TextBox>(f, "textBoxReplace").Text = replace;
                Find<TextBox>(f, "textBoxImage").Text = image;
                Find<Button>(f, "buttonReplace").PerformClick();
                f.Close();
            }));
            Click(Ribbon.button40);
        }

        [Fact]
        public void ReplaceInFolderRewritesEachDocxAndAddsThePicture()
        {
            Start();
            string folder = Path.Combine(Path.GetTempPath(), "replace-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string name in new[] { "a", "b" })
            {
                var doc = App.Documents.Add();
                doc.Content.Text = "甲方：旧公司\r" + name + "\r";
                doc.SaveAs2(Path.Combine(folder, name + ".docx"));
                doc.Close();
            }
            // A non-docx file containing the search text, used to show that only .docx files are
            // rewritten.
            File.WriteAllText(Path.Combine(folder, "c.txt"), "旧公司");
            string png = Path.Combine(folder, "logo.png");
            // A small blank bitmap serves as the picture to insert.
            using (var bitmap = new Bitmap(40, 20)) bitmap.Save(png);

            ReplaceInFolder(folder, "旧公司", "新公司", png);
            // Two documents are counted: a and b, but not c.txt.
            Assert.Contains("共完成2个文档的替换", Dialogs.Texts.Last());
            foreach (string name in new[] { "a", "b" })
            {
                var doc = App.Documents.Open(Path.Combine(folder, name + ".docx"));
                Assert.Equal("\u0001甲方：新公司\r" + name + "\r", doc.Content.Text);
                Assert.Equal(1, doc.InlineShapes.Count);
                doc.Close();
            }
            Assert.Equal("旧公司", File.ReadAllText(Path.Combine(folder, "c.txt")));
        }

        [Fact]
        public void ReplaceNeedsAFolderAndSomethingToDo()
        {
            Start();
            // The first case fails on the folder check, and the second has a valid folder but
            // neither search text nor picture.
            ReplaceInFolder(Path.Combine(Path.GetTempPath(), "no-such-folder"), "旧", "新", "");
            Assert.True(Dialogs.WaitFor("请选择有效的文档目录"));
            ReplaceInFolder(Path.GetTempPath(), "", "新", "");
            Assert.True(Dialogs.WaitFor("请输入查找内容或选择图片"));
        }

        [Fact]
        public void Excel2TablesRefusesAnImportWithoutAFileOrASheet()
        {
            Start();
            // Mono cannot start Excel by its CLSID, so the workbook is never opened: RetrieveOfficeSheetList reports that and lists nothing.
            string xlsx = Path.Combine(Path.GetTempPath(), "import.xlsx");
            // A zero-byte file gives the file box a path that exists.
            File.WriteAllBytes(xlsx, new byte[0]);
            // Starting at -1 makes the assertion of 0 prove that the callback ran and read the
            // list.
            int sheets = -1;
            Dialogs.OnForm = f => f.Invoke((Action)(() =>
            {
                // The first press, with no file chosen, produces the first dialog text.
                Find<Button>(f, "buttonImport").PerformClick();
                Find<TextBox>(f, "textBoxFile").Text = xlsx;
                sheets = Find<CheckedListBox>(f, "checkedListBoxSheets").Items.Count;
                // The second press has a file but no checked sheet, so it produces the last dialog
                // text.
                Find<Button>(f, "buttonImport").PerformClick();
                f.Close();
            }));
            Click(Ribbon.button58);
            Assert.Equal(0, sheets);
            Assert.Contains("请选择Excel文件", Dialogs.Texts[0]);
            Assert.Contains("请选择导入的Sheet", Dialogs.Texts.Last());
        }

        [Fact]
        public void AnExcelImportThatCannotOpenTheWorkbookIsReportedAndWordGoesOn()
        {
            Start();
            // Listing the sheets and importing one both fail on their STA threads (no Excel by CLSID here): each reports once, neither throws there.
            string xlsx = Path.Combine(Path.GetTempPath(), "import.xlsx");
            File.WriteAllBytes(xlsx, new byte[0]);
            Dialogs.OnForm = f => f.Invoke((Action)(() =>
            {
                Find<TextBox>(f, "textBoxFile").Text = xlsx;
                // A checked sheet is added by hand, since listing the sheets finds none, so the
                // import gets past its sheet check.
                Find<CheckedListBox>(f, "checkedListBoxSheets").Items.Add("Sheet1", true);
                Find<Button>(f, "buttonImport").PerformClick();
            }));
            Click(Ribbon.button58);
            // Exactly two texts: the report from listing the sheets and the report from the
            // import.
            Assert.Equal(2, Dialogs.Texts.Length);
        }

        [Fact]
        public void RibbonInfoWritesEveryControlOfTheTabToANewSheet()
        {
            Start();
            Click(Ribbon.button49);
            // The sheet's Values dictionary is keyed by (row, column) pairs.
            Excel.Worksheet sheet = Excel.Application.VisibleApplications.Last().Workbooks.Single().Sheets[1];
            Assert.Equal("Ribbon", sheet.Name);
            // Flattens every tab, group and item in order, placing the items of a menu right after
            // the menu itself. This is the row order the sheet is expected to follow.
            var controls = Ribbon.Tabs.SelectMany(t => t.Groups).SelectMany(g => g.Items
                .SelectMany(c => new[] { c }.Concat((c as Microsoft.Office.Tools.Ribbon.RibbonMenu)?.Items ?? Enumerable.Empty<Microsoft.Office.Tools.Ribbon.RibbonControl>()))).ToList();
            // The highest row equals the control count: one row per control and no header row.
            Assert.Equal(controls.Count, sheet.Values.Keys.Max(k => k.Row));
            // Rows are 1-based, so the list index is shifted by one.
            int row = controls.IndexOf(Ribbon.button38) + 1;
            Assert.Equal(new object[] { Ribbon.group11.Label, "button38", "询问AI", "Help" }, Enumerable.Range(1, 4).Select(c => sheet.Values[(row, c)]));
        }

        [Fact]
        public void OfficeImagesListsTheRibbonControlsWithTheirImageIds()
        {
            Start();
            string[] cells = null;
            Dialogs.OnForm = f => f.Invoke((Action)(() =>
            {
                // Picks the one grid row whose second cell is button58 and copies all of its cell
                // values as strings.
                cells = Find<DataGridView>(f, "dataGridView1").Rows.Cast<DataGridViewRow>().Where(r => (string)r.Cells[1].Value == "button58")
                    .Single().Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value).ToArray();
                f.Close();
            }));
            Click(Ribbon.button41);
            // The first two cells are skipped; the rest must be the control's label followed by
            // its image id.
            Assert.Equal(new[] { Ribbon.button58.Label, "ConvertTableToText" }, cells.Skip(2));
        }
    }
}
