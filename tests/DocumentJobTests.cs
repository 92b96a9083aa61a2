/*
 * Tests that drive the add-in's ribbon jobs end to end. Each test calls Start, or Build, which
 * calls Start, to get a fresh backend server, Word application, document and add-in. It then
 * clicks ribbon controls, or calls WordTools and Ribbon1 members directly, and asserts on the
 * document's text, styles, sections, selection and the message-box texts that Dialogs recorded.
 * Because AddInHost and Dialogs hold static state that every test resets and reuses, the tests
 * depend on the assembly-wide setting that turns off parallel runs. The helpers P, Style and Caret
 * find paragraphs by their text, so each paragraph text they are given must occur in the document.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Speech.Synthesis;
using System.Threading;
using System.Windows.Forms;
using Application = Microsoft.Office.Interop.Word.Application;
using Microsoft.Office.Interop.Word;
using OfficeStubs.Word;
using Xunit;
using static ZenteVan.Tests.AddInHost;

namespace ZenteVan.Tests
{
    /// <summary>The ribbon's jobs on the document, views, outline, pages, lists, checks, sharing and reading aloud.</summary>
    public class DocumentJobTests
    {
        /// <summary>
        /// CreateDirectory succeeds when the folder already exists, so every run reuses the same
        /// temp folder for the files the tests save.
        /// </summary>
        static readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "zentevan-jobs")).FullName;

        /// <summary>A document with a TOC, headings at three levels, body text with and without final punctuation,
        /// a broken reference, a caption number to update and a table.</summary>
        static Document Build()
        {
            Start();
            // Text splits paragraphs on \r. The empty paragraph after "表 9" is the one P("") finds
            // below and turns into a table. "数据存储" and "按期完成" are body text without final
            // punctuation, while "数据备份。" has it.
            Document doc = Text("目录\r总体设计\r系统架构\r数据层\r数据存储\r数据备份。\r见错误！未找到引用源。\r表 9\r\r部署架构\r实施计划\r按期完成\r");
            // Field looks up the text's position in the current content, so fields are set after
            // the text is in place and before the table adds more content.
            Field("目录", " TOC \\o \"1-3\" ");
            Field("错误！未找到引用源。", " REF _Ref1 \\h ");
            // "9" first occurs in "表 9", so only that digit carries the SEQ field;
            // UpdateFieldsRenumbersCaptionsAndRebuildsTheToc expects it to become "表 1".
            Field("9", " SEQ 表 \\* ARABIC ");
            // P("") throws if no paragraph is empty, so the empty paragraph in the text above is
            // required. The "甲" in the cell gives the table text of its own.
            doc.Tables.Add(P("").Range, 2, 2).Cell(1, 1).Range.InsertBefore("甲");
            // Paragraphs missing from this map, such as "数据存储" and "见错误！未找到引用源。", keep the default
            // body style.
            var styles = new Dictionary<string, object> { ["总体设计"] = "标题 1", ["系统架构"] = "标题 2", ["数据层"] = "标题 3", ["表 9"] = "题注", ["部署架构"] = "标题 2", ["实施计划"] = "标题 1" };
            foreach (Paragraph p in doc.Paragraphs)
                if (styles.TryGetValue(p.Range.Text.TrimEnd('\r'), out object s)) p.Range.set_Style(ref s);
            return doc;
        }

        static void Field(string text, string code)
        {
            // Only the first occurrence gets the field, and the text is expected to be present in
            // the document.
            int i = Doc.Content.Text.IndexOf(text);
            var f = new Fld { Code = code };
            // Assigns the same Fld instance at each index from i up to i + text.Length - 1, so the
            // whole text is covered by one field with the given code.
            for (int k = i; k < i + text.Length; k++) Doc.C[k].F = f;
        }

        /// <summary>The first paragraph whose text (without its mark) is the given one.</summary>
        static Paragraph P(string text) => Doc.Paragraphs.Cast<Paragraph>().First(p => p.Range.Text.TrimEnd('\r', '\a') == text);
        static string Style(string text) => ((Style)P(text).get_Style()).NameLocal;
        /// <summary>
        /// Collapses the selection one character into the paragraph. For "数据存储" that falls between
        /// 数 and 据, which is why InsertLandscapeAddsALandscapeSectionAtTheCaret sees section 1 end
        /// in "\r数\f".
        /// </summary>
        static void Caret(string text) => Select(P(text).Range.Start + 1, P(text).Range.Start + 1);
        /// <summary>
        /// Pumps the Windows Forms message loop and sleeps 50 ms per round, for at most 200 rounds
        /// (about 10 s), so work posted back to this thread can finish. The final assert checks the
        /// condition once more.
        /// </summary>
        static void Wait(Func<bool> done) { for (int i = 0; i < 200 && !done(); i++) { System.Windows.Forms.Application.DoEvents(); Thread.Sleep(50); } Assert.True(done()); }

        [Fact]
        public void NewSchemeAndQuickGuideOpenAsNewActiveDocuments()
        {
            Start();
            Document first = Doc;
            // After the click the active document must be a different one, and its only empty
            // paragraph has the add-in's body style.
            Click(Ribbon.button31);
            Assert.NotSame(first, Doc);
            Assert.Equal("正文,普通正文", Style(""));
            Click(Ribbon.button28);
            Assert.Contains("GardeBex快速使用指南", Doc.Content.Text.Replace(" ", ""));
            Assert.Equal(Doc.Content.End - 1, App.Selection.Start);
            // Counts the starting document, the one from button31 and the one from button28.
            Assert.Equal(3, App.Documents.Count);
            Assert.True(AddIn.customTaskPanes.ContainsKey(Doc));

            // A missing template makes LoadDotx return null and show a message that the watcher
            // records.
            Assert.Null(WordTools.LoadDotx("没有这个模板.dotx"));
            Assert.True(Dialogs.WaitFor("找不到您的文件"));

            // a template in use is reported; the user's Word and its documents stay open
            using (new FileStream(BlankTemplate, FileMode.Open, FileAccess.Read, FileShare.None))
                Assert.Null(WordTools.LoadDotx("GARDEBEX标准空模板.dotx"));
            Assert.True(Dialogs.WaitFor("文件被占用"));
            Assert.False(App.HasQuit);
            Assert.Equal(3, App.Documents.Count);
        }

        [Fact]
        public void FormatProtectionSwitchesTheStyleLockOnAndOffAndTheSavedFileKeepsIt()
        {
            Start();
            Click(Ribbon.toggleButton1);
            // Switching on sets EnforceStyle and the password "123" but no document protection
            // type.
            Assert.True(Doc.EnforceStyle);
            Assert.Equal("123", Doc.ProtectPassword);
            Assert.Equal(WdProtectionType.wdNoProtection, Doc.ProtectionType);
            // SaveAndReopen opens a copy, so this checks that the setting survives a save to disk
            // rather than reading the in-memory document.
            Document reopened = SaveAndReopen(Path.Combine(Dir, "格式保护.docx"));
            Assert.True(reopened.EnforceStyle);
            Assert.Equal(WdProtectionType.wdNoProtection, reopened.ProtectionType);
            Click(Ribbon.toggleButton1);
            Assert.False(Doc.EnforceStyle);
            Assert.False(SaveAndReopen(Path.Combine(Dir, "解除保护.docx")).EnforceStyle);
            // Exactly two messages, in order: one for switching protection on and one for
            // switching it off.
            Assert.Equal(new[] { "切换到【格式保护】状态，请继续您的工作！", "切换到【解除保护】，请务必谨慎编辑，及时切换到【格式保护】状态！" }, Dialogs.Texts);
        }

        [Fact]
        public void SaveWritesTheFileAndANewDocumentGetsSaveAs()
        {
            Start();
            Click(Ribbon.button45);
            // A document never saved gets the Save As dialog instead of a plain save.
            Assert.Equal((int)WdWordDialog.wdDialogFileSaveAs, App.LastDialog.Type);

            string path = Path.Combine(Dir, "仅保存.docx");
            Doc.SaveAs2(path);
            Text("改过的正文\r");
            Click(Ribbon.button45);
            Assert.True(Doc.Saved);
            // A separate Application reads the file from disk, which proves that the second click
            // wrote the changed text.
            Assert.Equal("改过的正文\r", new Application().Documents.Open(path).Content.Text);
        }

        [Fact]
        public void SaveAndUpgradeSavesTheNextVersionBesideOrOffersAFirstVersionName()
        {
            Start();
            // The name already carries version 0.9 and a 12-digit stamp, so the next version is
            // 1.0 with a new stamp (see NextVersionNameAddsOneMinorStepAndRollsNineIntoTheMajor).
            string old = Path.Combine(Dir, "方案-v0.9.202402101958.docx");
            Text("方案正文\r").SaveAs2(old);
            Click(Ribbon.button42);
            Assert.Matches(@"^方案-v1\.0\.20\d{10}\.docx$", Doc.Name);
            Assert.Equal(Dir, Path.GetDirectoryName(Doc.FullName));
            // The upgrade writes a new file in the same folder and leaves the old version in
            // place.
            Assert.True(File.Exists(old) && File.Exists(Doc.FullName));
            Assert.Equal("方案正文\r", new Application().Documents.Open(Doc.FullName).Content.Text);

            // A name without a version makes button42 open a form instead of saving directly.
            Doc.SaveAs2(Path.Combine(Dir, "方案.docx"));
            string offered = null;
            // Dialogs runs this handler on a thread-pool thread, so the form's controls are
            // reached through Invoke. It reads the offered name from a combo box and presses the
            // button whose text is "Save".
            Dialogs.OnForm = f => f.Invoke((Action)(() =>
            {
                offered = All(f).OfType<ComboBox>().Select(c => c.Text).First(t => t.Contains("-v0.1."));
                All(f).OfType<System.Windows.Forms.Button>().First(b => b.Text == "Save").PerformClick();
            }));
            Click(Ribbon.button42);
            Assert.Matches(@"^\[替换掉你的文件名\]-v0\.1\.20\d{10}$", offered);
            Assert.Equal(Path.Combine(Dir, offered), Doc.FullName);
            Assert.True(File.Exists(Doc.FullName));
            Assert.Contains(Dialogs.Texts, t => t.StartsWith("快捷高效管理文档"));
        }

        /// <summary>
        /// Enumerates every descendant control depth first, each control before its children, so
        /// controls nested in panels are found.
        /// </summary>
        static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        [Fact]
        public void ViewButtonsSetTheWindowsView()
        {
            Start();
            var views = new[] { (Ribbon.button46, WdViewType.wdOutlineView), (Ribbon.button54, WdViewType.wdReadingView), (Ribbon.button60, WdViewType.wdPrintPreview),
                (Ribbon.button43, WdViewType.wdNormalView), (Ribbon.button53, WdViewType.wdWebView), (Ribbon.button51, WdViewType.wdPrintView) };
            // Views are clicked in sequence, so each click is checked against the view left by the
            // previous one.
            foreach (var (button, view) in views)
            {
                Click(button);
                Assert.Equal(view, App.ActiveWindow.View.Type);
            }
        }

        [Fact]
        public void RemoveContentKeepsOnlyTheHeadings()
        {
            Build();
            // A second table, after the one Build adds, to check that all tables go.
            Doc.Tables.Add(P("按期完成").Range, 2, 2);
            // Answering No to the confirmation must leave the document untouched, so both tables
            // remain.
            Dialogs.Answer = DialogResult.No;
            Click(Ribbon.button52);
            Assert.Equal(2, Doc.Tables.Count);

            Dialogs.Answer = DialogResult.Yes;
            Click(Ribbon.button52);
            // Only the five heading paragraphs remain, with the final paragraph mark after them;
            // the TOC, body text, caption and tables are gone.
            Assert.Equal("总体设计\r系统架构\r数据层\r部署架构\r实施计划\r\r", Doc.Content.Text);
            Assert.Equal(0, Doc.Tables.Count);
        }

        [Fact]
        public void ArrowListsGoToUnpunctuatedBodyTextAndTheSearchFindsThoseLeft()
        {
            Build();
            Select(P("总体设计").Range.Start, P("见错误！未找到引用源。").Range.End);
            Click(Ribbon.button27);
            // Of the selected paragraphs only "数据存储" is body text without final punctuation;
            // headings and the punctuated paragraphs keep their styles.
            Assert.Equal("1个段落设为列表！", Dialogs.Texts.Single());
            Assert.Equal("正文文本缩进,经典列表", Style("数据存储"));
            Assert.Equal("正文,普通正文", Style("数据备份。"));

            Select(0, 0);
            // The search starts at the document's start. "数据存储" is now in list style and the
            // remaining body text ends in punctuation, so the first hit is "按期完成".
            Click(Ribbon.button30);
            Assert.Equal(P("按期完成").Range.Text, App.Selection.Text);
            Click(Ribbon.button30);
            // The second search finds nothing more, reports completion and leaves the selection on
            // the last hit.
            Assert.True(Dialogs.WaitFor("已经完成查找！"));
            Assert.Equal(P("按期完成").Range.Text, App.Selection.Text);
        }

        [Fact]
        public void UpdateFieldsRenumbersCaptionsAndRebuildsTheToc()
        {
            Build();
            Click(Ribbon.button61);
            string text = Doc.Content.Text;
            // The rebuilt TOC lists the five headings, each followed by a tab and page 1, and
            // replaces the "目录" paragraph at the start.
            Assert.StartsWith("总体设计\t1\r系统架构\t1\r数据层\t1\r部署架构\t1\r实施计划\t1\r", text);
            Assert.Contains("\r表 1\r", text);
            // The broken REF field's text is left as it was.
            Assert.Contains("\r见错误！未找到引用源。\r", text);
        }

        [Fact]
        public void HeadersAndFootersAreLinkedAndNumberedOnward()
        {
            Build();
            // A next-page break before "实施计划" yields two sections, so linking and numbering are
            // checked across a section boundary.
            Doc.Range(P("实施计划").Range.Start, P("实施计划").Range.Start).InsertBreak(WdBreakType.wdSectionBreakNextPage);
            HeaderFooter Footer(int i) => Doc.Sections[i].Footers[WdHeaderFooterIndex.wdHeaderFooterPrimary];
            Footer(2).PageNumbers.NumberStyle = WdPageNumberStyle.wdPageNumberStyleUppercaseRoman;
            // Section 2's footer starts in the opposite state, uppercase Roman with a restart, so
            // the job's effect on it can be seen.
            Footer(2).PageNumbers.RestartNumberingAtSection = true;
            SelectAll();
            Click(Ribbon.button11);
            Assert.Equal("页眉页脚整理完成！", Dialogs.Texts.Single());
            for (int i = 1; i <= 2; i++)
            {
                Assert.True(Doc.Sections[i].Headers[WdHeaderFooterIndex.wdHeaderFooterPrimary].LinkToPrevious && Footer(i).LinkToPrevious);
                Assert.Equal(WdPageNumberStyle.wdPageNumberStyleArabic, Footer(i).PageNumbers.NumberStyle);
                Assert.False(Footer(i).PageNumbers.RestartNumberingAtSection);
            }
        }

        /// <summary>
        /// Lists each section's orientation in document order.
        /// </summary>
        static WdOrientation[] Orientations() => Doc.Sections.Cast<Section>().Select(s => s.PageSetup.Orientation).ToArray();
        const WdOrientation Portrait = WdOrientation.wdOrientPortrait, Landscape = WdOrientation.wdOrientLandscape;

        [Fact]
        public void InsertLandscapeAddsALandscapeSectionAtTheCaret()
        {
            Build();
            Caret("数据存储");
            Click(Ribbon.button15);
            // Inserting at a caret splits section 1 around the caret and puts a landscape section
            // in between, giving three sections.
            Assert.Equal(new[] { Portrait, Landscape, Portrait }, Orientations());
            Assert.EndsWith("\r数\f", Doc.Sections[1].Range.Text);
            Assert.StartsWith("据存储\r", Doc.Sections[3].Range.Text);

            // Content.End - 1 is just before the final paragraph mark, so the new landscape
            // section holds only that mark.
            Select(Doc.Content.End - 1, Doc.Content.End - 1);
            Click(Ribbon.button15);
            Assert.Equal(new[] { Portrait, Landscape, Portrait, Landscape }, Orientations());
            Assert.Equal("\r", Doc.Sections[4].Range.Text);
        }

        [Fact]
        public void MoveToLandscapeCutsTheSelectionIntoANewLandscapeSection()
        {
            Build();
            Select(P("数据存储").Range.Start, P("数据存储").Range.End);
            Click(Ribbon.button47);
            Assert.Equal(new[] { Portrait, Landscape, Portrait }, Orientations());
            // The selected paragraph is cut out and becomes the whole landscape section, ended by
            // its own section break.
            Assert.Equal("数据存储\r\f", Doc.Sections[2].Range.Text);
            Assert.EndsWith("\r数据层\r\f", Doc.Sections[1].Range.Text);
            Assert.StartsWith("数据备份。\r", Doc.Sections[3].Range.Text);
        }

        [Fact]
        public void MovingARangeToANewSectionPastesTheCutContentThere()
        {
            Build();
            Select(P("数据存储").Range.Start, P("数据存储").Range.End);
            // Called directly with the selection's range to check the WordTools method behind the
            // layout that button47 produces.
            WordTools.AddAndExchangePageOrientation(App.Selection.Range);
            Assert.Equal(3, Doc.Sections.Count);
            Assert.Equal("数据存储\r\f", Doc.Sections[2].Range.Text);
            Assert.StartsWith("数据备份。\r", Doc.Sections[3].Range.Text);
        }

        [Fact]
        public void CopyingChaptersByParagraphTypeBringsTheirTextIntoTheTemplate()
        {
            Start();
            // The empty paragraph between the two lines does not reach the target document, which
            // the assertion below shows as "第一章\r正文内容\r".
            Document source = Text("第一章\r\r正文内容\r");
            WordTools.CopyChaptersToTargetDocument_IdentifyParagraphTypes("GARDEBEX标准空模板.dotx");
            Assert.NotSame(source, Doc);
            Assert.Contains("第一章\r正文内容\r", Doc.Content.Text);
        }

        [Fact]
        public void CopyingStylesBringsTheDocumentsStylesIntoTheNewDocument()
        {
            Start();
            Document source = Text("封面标题\r");
            // Gives the source a style that is not in the template, so its presence in the new
            // document shows the copy happened.
            object title = "标题";   // Word's Title style, which the template lacks
            P("封面标题").Range.set_Style(ref title);
            WordTools.CopyStylesToTargetDocument("GARDEBEX标准空模板.dotx");
            Assert.NotSame(source, Doc);
            Assert.Contains("标题", WordTools.StylesToList(Doc.Styles));
        }

        [Fact]
        public void ErrorRefSearchSelectsTheBrokenReferenceOrSaysThereIsNone()
        {
            Build();
            string text = Doc.Content.Text;
            Select(0, 0);
            Click(Ribbon.button10);
            // A collapsed selection triggers a question. Dialogs answers OK by default, which is
            // not Yes, so nothing is searched.
            Assert.Equal(new[] { "没有选中范围，是否查找全文?" }, Dialogs.Texts);
            Dialogs.Answer = DialogResult.Yes;
            Click(Ribbon.button10);
            // With Yes the broken reference text is selected and the document is unchanged.
            Assert.Equal(text.IndexOf("错误！未找到引用源。"), App.Selection.Start);
            Assert.Equal("错误！未找到引用源。", App.Selection.Text);
            Assert.Equal(text, Doc.Content.Text);
            Text("引用正确的正文\r");
            SelectAll();
            Click(Ribbon.button10);
            Assert.Equal("未发现存在错误引用源！", Dialogs.Texts.Last());
            // Three messages: the question from the first click, the question again from the
            // second click (the selection was still collapsed), and the "none found" message from
            // the third click, which had everything selected.
            Assert.Equal(3, Dialogs.Texts.Length);
        }

        [Fact]
        public void SpellingCheckRunsWordsCheck()
        {
            Start();
            Click(Ribbon.button17);
            Assert.Equal(1, Doc.SpellingChecks);
        }

        [Fact]
        public void OutlineSelectTakesTheHeadingAndWhatIsUnderIt()
        {
            Build();
            Caret("系统架构");
            Click(Ribbon.button50);
            // "系统架构" is a level 2 heading, so the selection runs up to the next level 2 heading,
            // "部署架构", taking "数据层" and the text under it.
            Assert.Equal(P("系统架构").Range.Start, App.Selection.Start);
            Assert.Equal(P("部署架构").Range.Start, App.Selection.End);

            Caret("数据存储");
            Click(Ribbon.button50);
            Assert.Equal("当前选中范围不是大纲级别，请重新选择！", Dialogs.Texts.Single());
        }

        [Fact]
        public void OutlineWalkStopsAtTheNextHeadingOfTheSameOrAHigherLevel()
        {
            Build();
            // Level 1 runs to the next level 1. Level 3 "数据层" runs past body text, caption and
            // table to level 2 "部署架构", a higher level. Level 2 "部署架构" runs to level 1 "实施计划".
            foreach (var (heading, end) in new[] { ("总体设计", "实施计划"), ("数据层", "部署架构"), ("部署架构", "实施计划") })
            {
                Caret(heading);
                Click(Ribbon.button50);
                Assert.Equal(P(end).Range.Start, App.Selection.End);
            }
            Caret("实施计划");
            Click(Ribbon.button50);
            // With no later heading at the same or a higher level, the selection runs to the end
            // of the document.
            Assert.Equal(Doc.Content.End, App.Selection.End);

            // a heading that is the last paragraph takes itself alone
            Text("正文\r末章\r");
            object style = "标题 1";
            P("末章").Range.set_Style(ref style);
            Caret("末章");
            Click(Ribbon.button50);
            Assert.Equal(P("末章").Range.Text, App.Selection.Text);
        }

        [Fact]
        public void PreviousParagraphSelectsTheOneAboveAndStaysInTheFirst()
        {
            Start();
            Text("第一段\r第二段\r");
            // The private click handler is called through reflection with a null EventArgs
            // argument.
            MethodInfo previous = typeof(Ribbon1).GetMethod("button49_Click", BindingFlags.NonPublic | BindingFlags.Instance);
            Select(P("第二段").Range.Start, P("第二段").Range.End);
            previous.Invoke(Ribbon, new object[] { Ribbon.button49, null });
            Assert.Equal("第一段\r", App.Selection.Text);
            previous.Invoke(Ribbon, new object[] { Ribbon.button49, null });
            // In the first paragraph there is none above, so the selection stays on it.
            Assert.Equal("第一段\r", App.Selection.Text);
        }

        [Fact]
        public void BatchDemoteAndPromoteMoveHeadingsAndKeepBodyText()
        {
            Build();
            Select(P("系统架构").Range.Start, P("数据备份。").Range.End);
            Click(Ribbon.button55);
            // Demoting moves each heading down one level (2 to 3, 3 to 4) and leaves body text as
            // it is.
            Assert.Equal(new[] { "标题 3", "标题 4", "正文,普通正文" }, new[] { Style("系统架构"), Style("数据层"), Style("数据存储") });
            Click(Ribbon.button56);
            // Two promotions bring level 3 to 1 and level 4 to 2, with no message.
            Click(Ribbon.button56);
            Assert.Equal(new[] { "标题 1", "标题 2", "正文,普通正文" }, new[] { Style("系统架构"), Style("数据层"), Style("数据存储") });
            Assert.Empty(Dialogs.Texts);

            Click(Ribbon.button56);
            Select(P("数据存储").Range.Start, P("数据备份。").Range.End);
            Click(Ribbon.button55);
            Click(Ribbon.button56);
            Select(0, 0);
            Click(Ribbon.button55);
            // In order: a third promotion fails because "系统架构" is already level 1; demoting, then
            // promoting, a selection that starts at body text gives the two range messages; a
            // collapsed selection gives the last.
            Assert.Equal(new[] { "已经是最高级别，无法再升级！", "起始范围不对，请选中大纲范围！", "选择范围不对，请选中大纲范围！", "没有选中范围，请重新选择！" }, Dialogs.Texts);
            Assert.Equal("标题 1", Style("系统架构"));
        }

        [Fact]
        public void CutAndShareSavesTheSelectionAsAFirstVersionInTheCache()
        {
            // Prepends a directory to PATH, using Unix ':' separators, so programs the add-in
            // starts are looked up there first.
            Environment.SetEnvironmentVariable("PATH", Path.GetFullPath(Path.Combine(BaseDir, "../../../../stubs/bin")) + ":" + Environment.GetEnvironmentVariable("PATH"));
            Build();
            Document source = Doc;
            Select(P("系统架构").Range.Start, P("数据备份。").Range.End);
            Click(Ribbon.button57);
            // Waits for a different, saved active document whose full path is on the clipboard's
            // file drop list.
            Wait(() => Doc != source && Doc.Path != "" && Drop().Contains(Doc.FullName));
            Assert.Matches(@"^系统架构-v0\.1\.20\d{10}\.docx$", Doc.Name);
            Assert.Equal(Path.Combine(BaseDir, "Resources", "cache"), Path.GetDirectoryName(Doc.FullName));
            Document saved = new Application().Documents.Open(Doc.FullName);
            // The selected paragraphs are saved with a final paragraph mark, and the first keeps
            // its level 2 heading style.
            Assert.Equal("系统架构\r数据层\r数据存储\r数据备份。\r\r", saved.Content.Text);
            Assert.Equal("标题 2", ((Style)saved.Paragraphs[1].get_Style()).NameLocal);
            // The cache file is removed so later runs start without it.
            File.Delete(Doc.FullName);
        }

        [Fact]
        public void CutAndShareLeavesOutCharactersAFileNameCannotHold()
        {
            Start();
            Document source = Text("输入/输出说明\r正文\r");
            SelectAll();
            Click(Ribbon.button57);
            Wait(() => Doc != source && Doc.Path != "");
            // The '/' in the heading is dropped from the file name rather than creating a
            // subfolder.
            Assert.Matches(@"^输入输出说明-v0\.1\.20\d{10}\.docx$", Doc.Name);
            File.Delete(Doc.FullName);
        }

        static string[] Drop()
        {
            string[] drop = null;
            // Clipboard access needs an STA thread, so the drop list is read on a new STA thread;
            // a null list becomes an empty array.
            var t = new Thread(() => drop = Clipboard.GetFileDropList()?.Cast<string>().ToArray() ?? new string[0]);
            t.SetApartmentState(ApartmentState.STA);
            // Join makes the assigned array visible before it is returned.
            t.Start(); t.Join();
            return drop;
        }

        [Fact]
        public void ExcerptHelperShowsAndHidesTheActiveDocumentsOwnPane()
        {
            Start();
            Document first = Doc, second = App.Documents.Add(BlankTemplate);
            Click(Ribbon.button14);
            // Each document has its own pane; only the active document's pane, here second's, is
            // shown.
            Assert.True(AddIn.customTaskPanes[second].Visible);
            Assert.False(AddIn.customTaskPanes[first].Visible);
            Click(Ribbon.button14);
            Assert.False(AddIn.customTaskPanes[second].Visible);
        }

        [Fact]
        public void ReadAloudPlaysPausesResumesStopsAndReleasesTheTogglesWhenDone()
        {
            Build();
            var speech = ThisAddIn.speech;
            Select(P("数据存储").Range.Start, P("数据存储").Range.End);
            Click(Ribbon.toggleButton2);
            // The spoken text includes the paragraph mark.
            Assert.Equal("数据存储\r", speech.LastSpokenText);
            // Five characters at 60 ms each make 300 ms of speaking, well inside Wait's 10 s;
            // completion must also clear both toggles.
            Wait(() => speech.State == SynthesizerState.Ready && !Ribbon.toggleButton2.Checked && !Ribbon.toggleButton3.Checked);

            // This selection holds at least 36 characters of paragraph text, at least 2160 ms of
            // speaking, so the clicks below happen while it is still speaking.
            Select(P("数据备份。").Range.Start, P("按期完成").Range.End);
            Click(Ribbon.toggleButton2);
            Assert.Equal(SynthesizerState.Speaking, speech.State);
            Click(Ribbon.toggleButton2);
            Assert.Equal(SynthesizerState.Paused, speech.State);
            Click(Ribbon.toggleButton2);
            Assert.Equal(SynthesizerState.Speaking, speech.State);
            Click(Ribbon.toggleButton3);
            // toggleButton3 cancels speaking at once and clears the play toggle.
            Assert.Equal(SynthesizerState.Ready, speech.State);
            Assert.False(Ribbon.toggleButton2.Checked);
        }

        [Fact]
        public void PolishWritesTheAnswerAfterTheSelectionUnlessEmptyOrSensitive()
        {
            Build();
            Caret("数据存储");
            Click(Ribbon.button16);
            // End - 1 leaves out the paragraph mark. The text typed next contains a word the check
            // rejects.
            Select(P("数据存储").Range.Start, P("数据存储").Range.End - 1);
            App.Selection.Text = "禁止赌博";
            Click(Ribbon.button16);
            // A collapsed caret gives the first message. The sensitive text gives the second,
            // which lists the offending word on a new line.
            Assert.Equal(new[] { "未选中问题，请选中问题后再提交请求！", "以下敏感文字不可以包含，需调整:" + Environment.NewLine + "赌博" }, Dialogs.Texts);

            Select(P("数据备份。").Range.Start, P("数据备份。").Range.End - 1);
            Click(Ribbon.button16);
            // The answer is written as a new paragraph right after the selected one, wrapped in
            // 【】.
            Wait(() => Doc.Content.Text.Contains("数据备份。\r【数据备份。】\r"));
            int s = Doc.Content.Text.IndexOf("【数据备份。】");
            Range answer = Doc.Range(s, s + "【数据备份。】".Length);
            Assert.Equal(WdColorIndex.wdDarkRed, answer.Font.ColorIndex);
            // Word reports a true Bold as -1.
            Assert.Equal(-1, answer.Font.Bold);
        }

        [Fact]
        public void TranslateOverwritesEachSelectedParagraph()
        {
            Start();
            Text("第一段\r第二段\r");
            SelectAll();
            Click(Ribbon.button36);
            // Each of the two paragraphs is replaced by the answer, and the paragraph marks are
            // kept.
            Assert.Equal("abc\rabc\r", Doc.Content.Text);
        }

        [Fact]
        public void NextVersionNameAddsOneMinorStepAndRollsNineIntoTheMajor()
        {
            Start();
            string stamp = @"\.20\d{10}$";
            // Minor 1 becomes 2, and the old stamp is replaced by "20" followed by ten digits.
            Assert.Matches("^方案-v0.2" + stamp, Ribbon.CreateOfficeFileString("方案-v0.1.202402101958"));
            // Minor 9 rolls over to major 1 and minor 0.
            Assert.Matches("^方案-v1.0" + stamp, Ribbon.CreateOfficeFileString("方案-v0.9.202402101958"));
            // Only the last "-v" marks the version, so "a-v-b" stays and 12.3 becomes 12.4.
            Assert.Matches("^a-v-b-v12.4" + stamp, Ribbon.CreateOfficeFileString("a-v-b-v12.3.202402101958"));
        }

        [Fact]
        public void ListTestTakesUnpunctuatedBodyTextOutsideTablesAndTheSearchUsesTheSameTest()
        {
            Start();
            // Trailing spaces after "。" and a closing "）" both count as final punctuation, as does
            // "." in "End.", and the empty paragraph is not taken. "数量100" and "金额￥" are the two
            // unpunctuated body paragraphs.
            Text("标题\r尾随空格。  \r括号（注）\r数量100\r\r金额￥\rEnd.\r");
            object heading = "标题 1";
            P("标题").Range.set_Style(ref heading);
            // The table is placed at the end, so its cell text "表内" must also be skipped.
            Doc.Tables.Add(Doc.Range(Doc.Content.End - 1, Doc.Content.End - 1), 1, 1).Cell(1, 1).Range.InsertBefore("表内");
            var found = new List<string>();
            Select(0, 0);
            // Clicks the search until its first message, at most 10 times, recording each hit
            // before the message appears.
            for (int i = 0; i < 10 && !Dialogs.Texts.Any(); i++)
            {
                Click(Ribbon.button30);
                if (!Dialogs.Texts.Any()) found.Add(App.Selection.Text.TrimEnd('\r'));
            }
            Assert.Equal(new[] { "数量100", "金额￥" }, found);

            SelectAll();
            Click(Ribbon.button27);
            // Setting lists on the whole document must style exactly the paragraphs the search
            // found, in the same order.
            Assert.Equal(found, Doc.Paragraphs.Cast<Paragraph>().Where(p => ((Style)p.get_Style()).NameLocal.StartsWith("正文文本缩进")).Select(p => p.Range.Text.TrimEnd('\r')));
        }
    }
}
