/*
 * Provides Word commands that reformat the active document through the interop object model: page
 * orientation and section breaks, paragraph, list and caption styles, tables, inline pictures,
 * blank lines and spaces, clipboard and outline export, copying styles and content into documents
 * made from templates, and reading text aloud. Most commands begin with GetRange, which returns
 * the selection or, after a yes/no prompt, the whole document, and they stop when it returns null.
 * Many steps select an object and then act through Application.Selection, so they move the user's
 * caret, and their results depend on the order of the calls. LoadDotx opens templates from a
 * Resources folder under the application base directory. The caption helpers are chained:
 * ProcessTextAfterImageParagraphs and ProcessTextBeforeTableParagraphs select a short nearby
 * paragraph and pass it to InsertCaptionLabels without message boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Speech.Synthesis;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;

namespace ZenteVan
{
    /// <summary>
    /// The class has no fields, so no state carries over between calls; everything shared lives in
    /// Word's Application, its Selection and the Windows clipboard. Almost every member is static.
    /// CopyChaptersToTargetDocument(string) and GetSectionIndexOfTOC are the exceptions and need an
    /// instance.
    /// </summary>
    class WordTools
    {
        /// <summary>
        /// Flips the page orientation at the caret by giving the caret its own section first, so
        /// only that section turns and the rest of the document keeps its layout.
        /// </summary>
        public static void AddAndExchangePageOrientation()
        {
            Word.Document doc = Globals.ThisAddIn.Application.ActiveDocument;
            Word.Selection sel = Globals.ThisAddIn.Application.Selection;
            int end = sel.End;
            // Content.End counts the final paragraph mark, so End + 1 == Content.End means the
            // caret sits just before the document's last mark. For example, with Content.End 120
            // and the caret at 119, one next-page break is enough, because the new section already
            // runs to the end of the document.
            if (end + 1 == doc.Content.End)
            {
                object objAddChapterIn = Word.WdBreakType.wdSectionBreakNextPage;
                sel.InsertBreak(ref objAddChapterIn);
            }
            else
            {
                object objAddChapterIn = Word.WdBreakType.wdSectionBreakNextPage;
                sel.InsertBreak(ref objAddChapterIn);
                objAddChapterIn = Word.WdBreakType.wdSectionBreakContinuous;
                sel.InsertBreak(ref objAddChapterIn);
                // After a next-page break and then a continuous break, the caret sits below both.
                // MoveUp takes it back one line, above the continuous break, so the orientation
                // change made next lands in the section between the breaks and not in the text
                // that follows them.
                sel.MoveUp(Type.Missing, Type.Missing, Type.Missing);
            }
            sel.ClearFormatting();
            // ExchangePageOrientation works through Selection.PageSetup, so it depends on where
            // the steps above left the caret.
            ExchangePageOrientation();
        }

        /// <summary>
        /// ExecuteMso("Cut") acts on Word's current selection, not on the selectedRange argument,
        /// so the caller must already have that range selected. The cut content stays on the
        /// clipboard until the Paste at the end of the method.
        /// </summary>
        public static void AddAndExchangePageOrientation(Word.Range selectedRange)
        {
            // 使用CommandBars对象执行剪切命令
            Globals.ThisAddIn.Application.CommandBars.ExecuteMso("Cut");

            // 在当前光标位置插入分节符
            selectedRange.InsertBreak(Word.WdBreakType.wdSectionBreakNextPage);

            // 光标移动到插入的分节符上
            selectedRange.Collapse(Word.WdCollapseDirection.wdCollapseEnd);
            // Collapsing to the end first means this second break goes after the first one instead
            // of replacing the range. This leaves a section between the two breaks for the pasted
            // content.
            selectedRange.InsertBreak(Word.WdBreakType.wdSectionBreakNextPage);

            // 交换页面方向
            ExchangePageOrientation();

            // 定义查找条件
            Word.WdUnits whichItem = Word.WdUnits.wdSection;

            // 查找符合条件的前一个元素
            Word.Range previousRange = selectedRange.Previous(Unit: whichItem);
            // Previous(wdSection) is the new section between the breaks; the caret goes to its
            // start, so the paste puts the cut content there and the clipboard keeps it.
            previousRange.Collapse(Word.WdCollapseDirection.wdCollapseStart);
            // Paste through CommandBars works on the selection, so the collapsed range must be
            // selected before the paste is run.
            previousRange.Select();

            //切换页面方向后自动进行粘贴
            Globals.ThisAddIn.Application.CommandBars.ExecuteMso("Paste");
        }

        /// <summary>
        /// Scans forward from currentParagraphIndex for the first paragraph after the caret that
        /// has the named body style, lies outside tables, has text and does not end in punctuation.
        /// It selects that paragraph and returns its 1-based index. If none is found, it shows a
        /// message and returns the index it was given, unchanged. Callers can pass the returned
        /// index back in to step through the document one hit at a time.
        /// </summary>
        public static int FindNextNonPunctuatedParagraphWithStyleNormal(int currentParagraphIndex)
        {
            Word.Document doc = Globals.ThisAddIn.Application.ActiveDocument;
            Word.Selection sel = Globals.ThisAddIn.Application.Selection;
            // Paragraphs that start at or before the caret are skipped even when their index is at
            // or past currentParagraphIndex. Because of this, a call still moves forward when the
            // index passed in is behind the caret, for example after the user has clicked further
            // down the document.
            int selectionStart = sel.Range.Start;
            int totalParagraphs = doc.Paragraphs.Count;
            bool isFound = false; // 用于跟踪是否找到符合条件的段落

            // 从当前段落开始查找
            for (int i = currentParagraphIndex; i <= totalParagraphs; i++)
            {
                Word.Paragraph para = doc.Paragraphs[i];

                // 跳过当前光标之前的段落
                if (para.Range.Start <= selectionStart)
                {
                    continue;
                }

                // The text of a paragraph range normally ends with its paragraph mark, \x0D; a
                // paragraph whose text lacks that mark is passed over.
                if (para.Range.Text.Contains("\x0D"))
                {
                    // 检查当前段落是否是标准段落
                    Word.Style style = para.get_Style() as Word.Style;
                    // NameLocal is compared with the whole string, comma part included, so a style
                    // whose local name differs even in that alias part does not match.
                    string styleName = style.NameLocal;

                    // 判断：文本不在表格中，也不以标点符号结束
                    if (styleName == "正文,普通正文" && !IsInTable(para) && !EndsWithPunctuation(para))
                    {
                        // Trim also removes the trailing \x0D, so the last character tested is the
                        // last visible one. A paragraph holding only spaces and its mark trims to
                        // empty and is skipped.
                        string trimmedText = para.Range.Text.Trim();
                        if (!string.IsNullOrEmpty(trimmedText))
                        {
                            char lastChar = trimmedText[trimmedText.Length - 1];
                            // char.IsPunctuation covers ASCII and full-width marks alike. For
                            // example, "Results:" is skipped, while "Results" is selected.
                            if (!char.IsPunctuation(lastChar))
                            {
                                // 定位到此段落的开始
                                sel.Collapse(Word.WdCollapseDirection.wdCollapseStart);

                                // 选中此标准段落
                                para.Range.Select();

                                isFound = true;

                                // 返回当前段落的索引
                                currentParagraphIndex = i;
                                break;
                            }
                        }
                    }

                }
            }

            // isFound stays false when the loop reaches the last paragraph without a match,
            // including when the start index is already greater than Paragraphs.Count.
            if (!isFound)
            {
                // 查找到文档结尾了
                MessageBox.Show("已经完成查找！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // 返回当前段落的索引
            return currentParagraphIndex;
        }

        /// <summary>
        /// Counts the tables that overlap the paragraph's range, so any paragraph inside a table
        /// cell gives true.
        /// </summary>
        public static bool IsInTable(Word.Paragraph para)
        {
            return para.Range.Tables.Count > 0;
        }

        /// <summary>
        /// Returns false for empty or whitespace-only paragraphs, because the trimmed text is empty
        /// and no last character exists. For example, "Summary.\r" trims to "Summary." and gives
        /// true, and "Summary\r" gives false.
        /// </summary>
        public static bool EndsWithPunctuation(Word.Paragraph para)
        {
            string trimmedText = para.Range.Text.Trim();
            if (!string.IsNullOrEmpty(trimmedText))
            {
                char lastChar = trimmedText[trimmedText.Length - 1];
                return char.IsPunctuation(lastChar);
            }
            return false;
        }

        /// <summary>
        /// 选中范围内正文样式、不在表中且段尾非标点的段落，设为箭头列表样式
        /// </summary>
        public static void RapidLists()
        {
            // Range.Paragraphs also includes paragraphs that are only partly inside the selection,
            // so a selection that starts mid-paragraph can restyle that whole paragraph.
            Word.Range myRange;
            GetRange(out myRange);
            if (myRange != null)
            {
                int count = 0;
                foreach (Word.Paragraph para in myRange.Paragraphs)
                {
                    Word.Style style = para.get_Style() as Word.Style;
                    // The tests run left to right and stop at the first false. The style name is
                    // checked first, so table and punctuation tests run only for paragraphs that
                    // have the body style.
                    if (style.NameLocal == "正文,普通正文" && !IsInTable(para) && !EndsWithPunctuation(para) && para.Range.Text.Trim() != "")
                    {
                        object objStyle = "正文文本缩进,经典列表";
                        para.Range.set_Style(ref objStyle);
                        count++;
                    }
                }
                // The count covers only paragraphs that were restyled. A range with no matching
                // paragraphs still shows the message, with 0.
                MessageBox.Show(count.ToString() + "个段落设为列表！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 图片全部为居中对齐
        /// </summary>
        /// <param name="myInlineShape"></param>
        public static void AlignCenterInlineShapes(Word.InlineShape myInlineShape)
        {
            //居中本对象
            myInlineShape.Select();
            // set_Style on the picture's range applies the named style. When that style is a
            // paragraph style, the whole paragraph holding the picture takes the style and its
            // alignment. Select() only shows the user which picture is being changed.
            object objStyle = "插图居中";
            myInlineShape.Range.set_Style(ref objStyle);
        }

        /// <summary>
        /// 图片全部为居中对齐
        /// </summary>
        /// <param name="myRange"></param>
        public static void AlignCenterInlineShapes(Word.Range myRange)
        {
            // Each picture gets the same style as in the single-picture overload. ScreenRefresh
            // after each one lets the user watch the changes as they happen.
            foreach (Word.InlineShape myInlineShape in myRange.InlineShapes)
            {
                //居中本对象
                myInlineShape.Select();
                object objStyle = "插图居中";
                myInlineShape.Range.set_Style(ref objStyle);

                Globals.ThisAddIn.Application.ScreenRefresh();
            }
        }
        /// <summary>
        /// Floating shapes anchored in the range (ShapeRange) are removed first, then the inline
        /// pictures. ScreenRefresh after each deletion shows progress.
        /// </summary>
        public static void DeleteInlineShapes(Word.Range myRange)
        {
            // Both lists are taken before deleting, so deleting one does not skip the next.
            foreach (Word.Shape myShape in myRange.ShapeRange.Cast<Word.Shape>().ToList())
            {
                myShape.Delete();
                Globals.ThisAddIn.Application.ScreenRefresh();
            }

            foreach (Word.InlineShape myInlineShape in myRange.InlineShapes.Cast<Word.InlineShape>().ToList())
            {
                myInlineShape.Delete();
                Globals.ThisAddIn.Application.ScreenRefresh();
            }
        }

        /// <summary>
        /// 表格内文字为左对齐
        /// </summary>
        public static void AlignLeftTables()
        {
            // Applies one named style to the whole range of each table, cell paragraphs included.
            // The count in the closing message is taken from the range after the loop.
            Word.Range myRange;
            GetRange(out myRange);
            if (myRange != null)
            {
                foreach (Word.Table myTable in myRange.Tables)
                {
                    //选中表格对象
                    myTable.Select();

                    //应用样式到表内单元格段落（左对齐）
                    object objAlignLeftTable = "表内文字居左";
                    myTable.Range.set_Style(ref objAlignLeftTable);
                }
                MessageBox.Show(myRange.Tables.Count.ToString() + "个表格调整完成！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 表格调整
        /// （1）表内文字应用样式
        /// （2）根据窗口大小调整
        /// </summary>
        /// <param name="tableStyle"></param>
        public static void AutoFitTables(string tableStyle)
        {
            // A null tableStyle leaves cell text as it is and only resizes. Any other name is
            // applied to every cell paragraph of each table before autofit runs.
            Word.Range myRange;
            GetRange(out myRange);
            if (myRange != null)
            {
                foreach (Word.Table myTable in myRange.Tables)
                {
                    //选中表格对象
                    myTable.Select();

                    //应用样式到表内单元格段落
                    if (tableStyle != null)
                    {
                        object objTableStyle = tableStyle;
                        myTable.Range.set_Style(ref objTableStyle);
                    }
                    // AllowAutoFit must be on for AutoFitBehavior to size the table.
                    // wdAutoFitWindow fits each table to the width of the text area.
                    myTable.AllowAutoFit = true;
                    myTable.AutoFitBehavior(Word.WdAutoFitBehavior.wdAutoFitWindow);
                }
                Globals.ThisAddIn.Application.ScreenRefresh();
                MessageBox.Show(myRange.Tables.Count.ToString() + "个表格调整完成！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Deletes every paragraph in the range whose text is empty or only whitespace. It does
        /// this one paragraph at a time, by selecting it and pressing backspace, and counts the
        /// deletions.
        /// </summary>
        public static void ClearBlankLines()
        {
            Word.Range myRange;
            GetRange(out myRange);
            if (myRange != null)
            {
                Word.Selection selection = Globals.ThisAddIn.Application.Selection;
                int cont = 0;
                // The loop runs from the last paragraph back to the first, so a deletion only
                // shifts paragraphs that have already been visited. For example, removing
                // paragraph 5 of 8 leaves 1 to 4 at the same indexes for the steps still to come.
                for (int i = myRange.Paragraphs.Count; i > 0; i--)
                {
                    // A blank paragraph's text is just "\r" or spaces plus "\r". Trim turns it
                    // into an empty string, which IsNullOrWhiteSpace accepts.
                    string paraText = myRange.Paragraphs[i].Range.Text;
                    //将选定范围中所有的空行全部删除
                    if (String.IsNullOrWhiteSpace(paraText.Trim()))
                    {
                        //可视化
                        myRange.Paragraphs[i].Range.Select();
                        selection = Globals.ThisAddIn.Application.Selection;
                        //计算
                        selection.TypeBackspace();
                        cont++;
                    }
                }
                MessageBox.Show(cont.ToString() + "个空行清理完成！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Unlike ClearBlankLines, this removes only truly empty paragraphs, by merging adjacent
        /// paragraph marks. A paragraph holding a space between two marks is not matched, and no
        /// count is reported.
        /// </summary>
        public static void ClearBlankLinesBySystem()
        {
            Word.Range myRange;
            GetRange(out myRange);
            if (myRange != null)
            {
                //递归替换两个连续换行直至无法找到
                ClearTwoParagraphBreaks(myRange);
                MessageBox.Show("空行清理完成！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Removes every ordinary space character (U+0020) in the range with Find and Replace.
        /// Full-width spaces and non-breaking spaces are different characters and are left alone.
        /// </summary>
        public static void ClearBlankSpaces()
        {
            Word.Range myRange;
            GetRange(out myRange);
            if (myRange != null)
            {
                // Shows the whole range text before anything is changed. For the whole-document
                // choice, that is the entire document in a message box.
                MessageBox.Show(myRange.Text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // 设置替换文本
                string findText = " ";
                string replaceText = "";

                //1、定义对象
                object objFindText = findText;
                object objReplaceWith = replaceText;
                object objReplace = Word.WdReplace.wdReplaceAll;
                object objMissing = Type.Missing;
                // A single space contains no wildcard metacharacters, so with wildcards on it
                // still matches only a literal space.
                object objMatchWildcards = true;
                object objWrap = Word.WdFindWrap.wdFindContinue;

                // 清除查找和替换的格式
                myRange.Find.ClearFormatting();
                myRange.Find.Replacement.ClearFormatting();

                //2.直接修改属性
                myRange.Find.Text = Convert.ToString(objFindText);
                myRange.Find.Replacement.Text = Convert.ToString(objReplaceWith);
                myRange.Find.Forward = true;
                myRange.Find.Wrap = Word.WdFindWrap.wdFindContinue;
                myRange.Find.MatchWildcards = true;

                //3.查找并全部替换，直至找不到为止
                Word.Find wordFind = myRange.Find;
                // With wdReplaceAll, Execute returns true when it found and replaced at least one
                // match. That result decides whether the loop below runs.
                bool isFind = wordFind.Execute(ref objFindText, ref objMissing, ref objMissing, ref objMatchWildcards,
                   ref objMissing, ref objMissing, ref objMissing, ref objWrap,
                   ref objMissing, ref objReplaceWith, ref objReplace, ref objMissing,
                   ref objMissing, ref objMissing, ref objMissing);

                // Each pass repeats the same replace-all with fresh boxed arguments, because
                // Execute takes them by reference. The loop ends on the first pass that finds no
                // space, which normally is the second pass.
                while (isFind)
                {
                    // 在所选内容中继续查找并替换
                    Word.Find wordFind2 = myRange.Find;

                    // 明确地定义对象
                    object objFindText2 = findText;
                    object objReplaceWith2 = replaceText;
                    object objReplace2 = Word.WdReplace.wdReplaceAll;
                    object objMissing2 = Type.Missing;
                    object objMatchWildcards2 = true;
                    object objWrap2 = Word.WdFindWrap.wdFindContinue;

                    // 执行查找和替换操作
                    isFind = wordFind2.Execute(ref objFindText2, ref objMissing2, ref objMissing2, ref objMatchWildcards2,
                       ref objMissing2, ref objMissing2, ref objMissing2, ref objWrap2,
                       ref objMissing2, ref objReplaceWith2, ref objReplace2, ref objMissing2,
                       ref objMissing2, ref objMissing2, ref objMissing2);
                }

                MessageBox.Show("空格清理完成！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Replaces every double paragraph mark with one, then calls itself again while "\r\r"
        /// still occurs, since a run of three or more marks needs several passes. A pass that
        /// changes nothing (marks in tables or protected content that Replace cannot merge) ends it.
        /// </summary>
        public static void ClearTwoParagraphBreaks(Word.Range myRange)
        {
            //用替换两段换行为一段换行的方式来达到清空空行的目的
            myRange.Find.Text = "^p^p";
            // ^p is Word's Find code for a paragraph mark and is honoured only with MatchWildcards
            // off, as set below. Replace-all merges non-overlapping pairs. For example, four marks
            // in a row become two on the first pass and one on the second.
            myRange.Find.Replacement.Text = "^p";
            myRange.Find.Forward = true;
            myRange.Find.Wrap = Word.WdFindWrap.wdFindContinue;
            myRange.Find.Format = false;
            myRange.Find.MatchCase = false;
            myRange.Find.MatchWholeWord = false;
            myRange.Find.MatchByte = true;
            myRange.Find.MatchWildcards = false;
            myRange.Find.MatchSoundsLike = false;
            myRange.Find.MatchAllWordForms = false;
            object objReplace = Word.WdReplace.wdReplaceAll;
            object objMissing = Type.Missing;
            // textBefore is used as the stop test. If a pass leaves the text unchanged, another
            // pass would change nothing either, so the recursion ends even while "\r\r" remains.
            string textBefore = myRange.Text;
            myRange.Find.Execute(ref objMissing, objMissing, objMissing, objMissing, objMissing,
                objMissing, objMissing, objMissing, objMissing, objMissing,
                ref objReplace, objMissing, objMissing, objMissing, objMissing);

            //递归判断是否清理完成：本轮有替换且文档仍包含至少两个连续换行，开始下一轮替换
            if (myRange.Text != textBefore && IsSelectionContainsTwoParagraphBreaks(myRange)) ClearTwoParagraphBreaks(myRange);
        }

        /// <summary>
        /// Appends the range text to the clipboard's current text with the delimiter between them.
        /// For example, clipboard "A", delimiter "\n" and selection "B" give "A\nB". If the
        /// clipboard holds no text, GetText returns an empty string, so the result starts with the
        /// delimiter.
        /// </summary>
        public static void ClipboardAppend(string delimiter)
        {
            string myClipboardContent = "";
            Word.Range myRange;
            GetRange(out myRange);
            if (myRange != null)
            {
                myClipboardContent = myRange.Text;
                // Clipboard.SetText rejects an empty string. If the clipboard, the delimiter and
                // the range text are all empty, this call throws instead of clearing the
                // clipboard.
                Clipboard.SetText(Clipboard.GetText() + delimiter + myClipboardContent);
            }
            // The message runs even when GetRange returned null, and then it just shows the
            // clipboard unchanged.
            MessageBox.Show("剪贴板内容如下：\n" + Clipboard.GetText(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 清空剪切板
        /// </summary>
        public static void ClipboardClear()
        {
            Clipboard.Clear();
        }

        /// <summary>
        /// 从一个文档复制章节内容到新的空白《公司文档》文档上
        /// </summary>
        /// <param name="sourceDoc"></param>
        /// <param name="targetDoc"></param>
        public static void CopyChaptersToTargetDocument(Word.Document sourceDoc, Word.Document targetDoc)
        {
            // 检测是否包含目录
            // 包含则复制目录之后的部分，不包含则复制全部

            bool isTOCExist = false;
            // With several tables of contents, only the content after the first one is copied; it
            // holds the later ones, so no text is copied twice.
            foreach (Word.TableOfContents tableOfContents in sourceDoc.TablesOfContents)
            {
                isTOCExist = true;

                // The copy runs from the end of the table of contents to the end of the document,
                // so the table of contents itself and everything before it stay behind.
                Word.Range r = tableOfContents.Range;
                Word.Range rSource = sourceDoc.Range(r.End, sourceDoc.Content.End);
                rSource.Copy();
                // Content.End - 1 is the position just before the target's final paragraph mark.
                // Pasting there adds the text at the end of the document while the final mark
                // stays last.
                Word.Range rTarget = targetDoc.Range(targetDoc.Content.End - 1, Type.Missing);
                rTarget.PasteSpecial(DataType: Word.WdPasteOptions.wdMatchDestinationFormatting);
                break;
            }

            if (!isTOCExist)
            {
                // Without a table of contents, the whole source content is copied into the same
                // end position with the destination's formatting.
                sourceDoc.Content.Copy();
                Word.Range rTarget = targetDoc.Range(targetDoc.Content.End - 1, Type.Missing);
                rTarget.PasteSpecial(DataType: Word.WdPasteOptions.wdMatchDestinationFormatting);
            }

        }

        /// <summary>
        /// 《公司模板》为Word模板文件.dotx，打开后为新建一个空白文档
        /// </summary>
        public static void CopyChaptersToTargetDocument_IdentifyParagraphTypes(string targetFileName)
        {
            // Logs each source paragraph under a kind and copies every non-blank paragraph, one by
            // one through the clipboard, to the end of a new document made from the template. If
            // the template cannot be opened, LoadDotx has already shown a message, and the method
            // ends without touching the clipboard.
            Word.Document sourceDoc = Globals.ThisAddIn.Application.ActiveDocument;
            Word.Document targetDoc = LoadDotx(targetFileName);
            if (targetDoc == null) return;

            foreach (Word.Paragraph para in sourceDoc.Paragraphs)
            {
                // The kinds are tested in a fixed order, and the first match wins. A numbered
                // paragraph inside a table is logged as "List", and a picture inside a table as
                // "Table". A ListType of 0 is wdListNoNumbering.
                if (para.Range.ListFormat.ListType != 0)//如果列表存在
                {
                    Debug.WriteLine("List: " + para.Range.Text);
                }

                else if (para.Range.Tables.Count > 0)
                {
                    Debug.WriteLine("Table: " + para.Range.Text);
                }
                else if (para.Range.InlineShapes.Count > 0)
                {
                    Debug.WriteLine("Image or object: " + para.Range.Text);
                }
                else if (para.OutlineLevel > Word.WdOutlineLevel.wdOutlineLevelBodyText)//大纲文本
                {
                    Debug.WriteLine("Outline: " + para.Range.Text);
                }
                else if (para.Range.Text.StartsWith("Table of Contents"))//目录
                {
                    Debug.WriteLine("Table of contents: " + para.Range.Text);

                }
                else Debug.WriteLine("Body: " + para.Range.Text);

                // Only paragraphs whose trimmed text is not empty are copied to the target.
                if (!string.IsNullOrEmpty(para.Range.Text.Trim()))
                {
                    // Each paragraph takes its own copy and paste, so the clipboard ends up
                    // holding the last copied paragraph. The document's text is pasted to the
                    // target one paragraph at a time, in source order.
                    para.Range.Copy();
                    targetDoc.Range(targetDoc.Content.End - 1).PasteSpecial(DataType: Word.WdPasteOptions.wdMatchDestinationFormatting);
                }
            }
        }

        /// <summary>
        /// Opens a new document from the template and copies every style of the active document
        /// into it with the Organizer; the new document stays open with those styles.
        /// </summary>
        public static void CopyStylesToTargetDocument(string targetFileName)
        {
            Word.Document sourceDoc = Globals.ThisAddIn.Application.ActiveDocument;
            Word.Document targetDoc = LoadDotx(targetFileName);
            if (targetDoc == null) return;

            //样式复制到目标文档
            foreach (Word.Style sourceStyle in sourceDoc.Styles)
            {
                // OrganizerCopy looks documents up by FullName and copies one style at a time,
                // using the style's local name.
                Globals.ThisAddIn.Application.OrganizerCopy(sourceDoc.FullName, targetDoc.FullName, sourceStyle.NameLocal, Word.WdOrganizerObject.wdOrganizerObjectStyles);
            }
        }

        /// <summary>
        /// Links every section's primary header and footer to the previous section and sets
        /// continuous Arabic page numbers, so the whole range shows one running header, footer and
        /// number sequence.
        /// </summary>
        public static void CorrectFooterAndHeader()
        {
            Word.Range myRange;
            GetRange(out myRange);
            if (myRange != null)
            {
                // Sections are 1-based, so i < Count + 1 visits indexes 1 through Count inclusive.
                for (int i = 1; i < myRange.Sections.Count + 1; i++)
                    myRange.Sections[i].Headers[Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].LinkToPrevious = true;

                for (int i = 1; i < myRange.Sections.Count + 1; i++)
                {
                    myRange.Sections[i].Footers[Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].LinkToPrevious = true;
                    myRange.Sections[i].Footers[Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].PageNumbers.NumberStyle =
                        Word.WdPageNumberStyle.wdPageNumberStyleArabic;//阿拉伯数字

                    // With RestartNumberingAtSection false, each section carries on from the page
                    // number where the previous one stopped instead of starting over.
                    myRange.Sections[i].Footers[Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].PageNumbers.RestartNumberingAtSection
                        = false;//当前节不重新编号页码
                }
                MessageBox.Show("页眉页脚整理完成！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        public static void DoChatGPT()
        {
            Word.Range myRange;
            GetRange(out myRange);
            if (myRange != null)
            {
            }
        }

        /// <summary>
        /// 交换页面方向--横竖转换
        /// </summary>
        public static void ExchangePageOrientation()
        {
            // Toggles the orientation of the section or sections under the selection. Any value
            // other than portrait, landscape included, is set to portrait.
            if (Word.WdOrientation.wdOrientPortrait == Globals.ThisAddIn.Application.Selection.PageSetup.Orientation)
                Globals.ThisAddIn.Application.Selection.PageSetup.Orientation = Word.WdOrientation.wdOrientLandscape;
            else Globals.ThisAddIn.Application.Selection.PageSetup.Orientation = Word.WdOrientation.wdOrientPortrait;
        }

        /// <summary>
        /// 提取图片
        /// </summary>
        public static void ExtrackSelectedInlineShapes()
        {
            // Copies every inline picture in the range to a new level-1 heading at the end of the
            // document. The heading is added only when at least one picture exists; otherwise the
            // user is told to choose again.
            Word.Range myRange;
            GetRange(out myRange);
            if (myRange != null)
            {
                // The count is taken once, before any paste, so the loop visits exactly the
                // pictures that were in the range at the start, even if pasting changes the
                // collection.
                int count = myRange.InlineShapes.Count;
                object objAddChapter;
                if (count > 0)
                {
                    Globals.ThisAddIn.Application.Selection.EndKey(Unit: Word.WdUnits.wdStory);
                    Globals.ThisAddIn.Application.Selection.InsertParagraph();
                    Globals.ThisAddIn.Application.Selection.EndKey(Unit: Word.WdUnits.wdStory);
                    Globals.ThisAddIn.Application.Selection.InsertAfter("附件-图片集合");
                    // Concatenation builds the name of the level-1 heading style, which is applied
                    // to the paragraph that holds the heading text just inserted.
                    objAddChapter = "标题 " + 1;
                    Globals.ThisAddIn.Application.Selection.set_Style(objAddChapter);
                }
                else
                {
                    MessageBox.Show("选中范围没有期待图片，请重新选择", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Each pass copies picture j, moves to the end of the document, starts a new
                // paragraph and pastes there, so the pictures appear at the end in their source
                // order.
                for (int j = 1; j <= count; j++)
                {
                    myRange.InlineShapes[j].Select();
                    Globals.ThisAddIn.Application.Selection.Copy();
                    Globals.ThisAddIn.Application.Selection.EndKey(Unit: Word.WdUnits.wdStory);
                    Globals.ThisAddIn.Application.Selection.TypeParagraph();
                    // DelayAsync runs on the thread pool, and Wait() blocks this thread for about
                    // 500 ms between starting the new paragraph and pasting.
                    Task task = Task.Run(DelayAsync);
                    task.Wait();
                    Globals.ThisAddIn.Application.Selection.Paste();
                }
                Globals.ThisAddIn.Application.ScreenRefresh();
                MessageBox.Show(count.ToString() + "个图片调整完成,请移步到【附件-图片集合】章节查看！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 提取表格
        /// </summary>
        public static void ExtrackSelectedTables()
        {
            Word.Range myRange;
            GetRange(out myRange);
            if (myRange != null)
            {
                // Copies each table in the range under a new level-1 heading at the end of the
                // document. It follows the same heading, copy, wait and paste steps as the picture
                // version.
                int count = myRange.Tables.Count;
                object objAddChapter;
                if (count > 0)
                {
                    Globals.ThisAddIn.Application.Selection.EndKey(Unit: Word.WdUnits.wdStory);
                    Globals.ThisAddIn.Application.Selection.InsertParagraph();
                    Globals.ThisAddIn.Application.Selection.EndKey(Unit: Word.WdUnits.wdStory);
                    //实现附件：表格集合
                    Globals.ThisAddIn.Application.Selection.InsertAfter("附件-表格集合");
                    objAddChapter = "标题 " + 1;
                    Globals.ThisAddIn.Application.Selection.set_Style(objAddChapter);
                }
                else
                {
                    MessageBox.Show("选中范围没有期待表格，请重新选择", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Tables[j] is read from the original range on every pass. The count captured
                // above limits the loop to the tables that were there before any paste.
                for (int j = 1; j <= count; j++)
                {
                    myRange.Tables[j].Select();
                    Globals.ThisAddIn.Application.Selection.Copy();
                    Globals.ThisAddIn.Application.Selection.EndKey(Unit: Word.WdUnits.wdStory);
                    Globals.ThisAddIn.Application.Selection.TypeParagraph();
                    Task task = Task.Run(DelayAsync);
                    task.Wait();
                    Globals.ThisAddIn.Application.Selection.Paste();
                }
                Globals.ThisAddIn.Application.ScreenRefresh();
                MessageBox.Show(count.ToString() + "个表格调整完成,请移步到【附件-表格集合】章节查看！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        public static void FindErrorRef()
        {
            Word.Range myRange;
            GetRange(out myRange);
            if (myRange != null)
            {
                // The search text is Word's localized error text for a broken cross-reference;
                // Execute moves the range to the first match without replacing, and the match is selected.
                myRange.Find.Text = "错误！未找到引用源。";
                myRange.Find.Replacement.Text = "";
                myRange.Find.Forward = true;
                myRange.Find.Wrap = Word.WdFindWrap.wdFindContinue;
                myRange.Find.Format = false;
                myRange.Find.MatchCase = false;
                myRange.Find.MatchWholeWord = false;
                myRange.Find.MatchByte = true;
                myRange.Find.MatchAllWordForms = false;
                myRange.Find.MatchSoundsLike = false;
                myRange.Find.MatchWildcards = false;
                myRange.Find.MatchFuzzy = false;
                object objMissing = Type.Missing;
                // With every argument missing, Execute uses the Find settings made just above. On
                // a match, the range moves onto the found text and is selected; otherwise the user
                // is told that no broken reference was found.
                if (myRange.Find.Execute(ref objMissing, objMissing, objMissing, objMissing, objMissing,
                    objMissing, objMissing, objMissing, objMissing, objMissing,
                    objMissing, objMissing, objMissing, objMissing, objMissing))
                    myRange.Select();
                else
                    MessageBox.Show("未发现存在错误引用源！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Walks the paragraphs of oldDoc and applies styles by kind, reporting progress to the
        /// BackgroundWorker. Outline-level paragraphs get the matching numbered heading style, and
        /// list paragraphs get the list style. Tables, pictures, tables of contents and body text
        /// are only logged.
        /// </summary>
        public static void FixDocument(Word.Document oldDoc, BackgroundWorker worker)
        {
            // The object passed with each progress report: element 0 holds a fixed progress value,
            // element 1 the caption, and element 2 the per-paragraph counter text. Only element 2
            // changes inside the loop.
            string[] userState = new string[]
            {
            //一、进度条数值
            "50",
            //二、进度条提示信息内容
            "修正源文档...",
            //三、进度条提示信息内容
            "",
            ""
            };
            // The total comes from ActiveDocument while the loop indexes oldDoc, so the loop
            // expects oldDoc to be the active document.
            int total = Globals.ThisAddIn.Application.ActiveDocument.Paragraphs.Count;
            //开始循环
            for (int loop = 1; loop <= total; loop++)
            {
                // Paragraphs[loop] is 1-based and is looked up again on every pass.
                Word.Paragraph para = oldDoc.Paragraphs[loop];
                Word.WdOutlineLevel lvl = para.OutlineLevel;

                //进度条
                int percent = 100 * loop / total;
                // percent uses integer division. For example, paragraph 37 of 200 gives 3700 / 200
                // = 18. Cancellation is checked before each report, so a cancel request stops the
                // loop at the next paragraph without reporting it.
                userState[2] = "正在修正文档：" + $"{loop}/{total}";
                //检测是否提示取消后台工作
                if (worker.CancellationPending) return;
                //更新进度条
                worker.ReportProgress(percent, userState);


                // Heading outline levels 1 to 9 are below wdOutlineLevelBodyText, so this branch
                // takes every heading-level paragraph, whether it is in a table, a list or
                // neither.
                if (para.OutlineLevel < Word.WdOutlineLevel.wdOutlineLevelBodyText)//大纲文本
                {
                    Debug.WriteLine("Outline: " + para.Range.Text);

                    //按照标识层级应用不同样式
                    object objAddChapter = "标题 " + ((int)lvl).ToString();
                    para.Range.Select();
                    Word.Selection selection = Globals.ThisAddIn.Application.Selection;
                    selection.set_Style(ref objAddChapter);
                }
                else if (para.Range.Tables.Count > 0)//如果表格存在
                {
                    Debug.WriteLine("Table: " + para.Range.Text);
                }
                else if (para.Range.InlineShapes.Count > 0)
                {
                    Debug.WriteLine("Image or object: " + para.Range.Text);
                }
                else if (para.Range.Text.StartsWith("Table of Contents"))//目录
                {
                    Debug.WriteLine("Table of contents: " + para.Range.Text);
                }
                else if (para.Range.ListFormat.ListType != 0)//如果列表存在
                {
                    Debug.WriteLine("List: " + para.Range.Text);
                    // Only list paragraphs that passed the heading, table, picture and
                    // table-of-contents tests reach this branch and get the list style.
                    object objAddChapter = "正文文本缩进,经典列表";
                    para.Range.Select();
                    Word.Selection selection = Globals.ThisAddIn.Application.Selection;
                    selection.set_Style(ref objAddChapter);                    
                }
                else Debug.WriteLine("Body: " + para.Range.Text);
            }
        }

        //URL网页链接、url参数功能
        public static string Get(string url)
        {
            // Sends a synchronous HTTP GET and returns the whole response body as a string.
            // GetResponse throws a WebException for network errors and error status codes, and
            // that exception reaches the caller.
            string result = "";
            HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(url);
            HttpWebResponse resp = (HttpWebResponse)req.GetResponse();
            System.IO.Stream stream = resp.GetResponseStream();
            try
            {
                using (System.IO.StreamReader reader = new System.IO.StreamReader(stream))
                {
                    // StreamReader without an encoding reads the body as UTF-8 unless the stream
                    // starts with a byte order mark that names another encoding.
                    result = reader.ReadToEnd();
                }
            }
            finally
            {
                stream.Close();
            }
            return result;
        }

        /// <summary>
        /// Splits the active document's full path into its parts after showing it. For example,
        /// C:\a\b.docx gives "b.docx", ".docx", "b" and "C:\a". A document that has never been
        /// saved has no directory in FullName, so dir comes back empty.
        /// </summary>
        public static void GetCurrentFileInformation(out string filename, out string extension, out string fileNameWithoutExtension, out string dir)
        {
            string docFilePath = Globals.ThisAddIn.Application.ActiveDocument.FullName;
            //文件路径输出方便查看
            MessageBox.Show(docFilePath, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

            filename = System.IO.Path.GetFileName(docFilePath);//C:\ZenteVan.dll
            extension = System.IO.Path.GetExtension(docFilePath);//.dll
            fileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(docFilePath);//ZenteVan
            dir = System.IO.Path.GetDirectoryName(docFilePath);//C:\
        }
        /// <summary>
        /// 按大纲级别生成缩进
        /// </summary>
        public static string GetOutlineIndentation(int outlineLevel)
        {
            // Builds outlineLevel - 1 tab characters. For example, level 3 gives two tabs, and
            // level 1 or any value below 1 gives an empty string.
            string strIndentation = "";
            //所见即所得，标题N前空N-1个TAB
            for (int j = 1; j < outlineLevel; j++) strIndentation = strIndentation + "\t";
            return strIndentation;
        }

        /// <summary>
        /// 获得文档指定级别范围内的大纲（标题），并且组成列表存入剪贴板
        /// </summary>
        public static void GetOutlineText(int minOutlineLevelValue, int maxOutlineLevelValue)
        {
            // Collects the text of every paragraph whose outline level lies between the two
            // bounds, inclusive, with each line indented by its level, and puts the result on the
            // clipboard. Body text is level 10, so a maximum of 9 keeps only headings. If no
            // paragraph qualifies, the text is empty, and Clipboard.SetText throws on an empty
            // string.
            string file_outline = "";
            foreach (Word.Paragraph para in Globals.ThisAddIn.Application.ActiveDocument.Paragraphs)
            {
                Word.WdOutlineLevel outlineLevel = para.OutlineLevel;

                // The integer bounds are cast straight to WdOutlineLevel, where level n has the
                // value n.
                if (outlineLevel >= (Word.WdOutlineLevel)minOutlineLevelValue &&
                    outlineLevel <= (Word.WdOutlineLevel)maxOutlineLevelValue)
                {
                    Debug.Print(((int)outlineLevel).ToString());
                    // para.Range.Text already ends with a paragraph mark, so each line carries
                    // "\r" followed by Environment.NewLine.
                    file_outline = file_outline + GetOutlineIndentation((int)para.OutlineLevel) + para.Range.Text + Environment.NewLine;
                }
            }

            //剪贴板内容暂存
            Clipboard.SetText(file_outline);

            //提示语言
            MessageBox.Show("恭喜你,大纲已经暂存入剪贴板。可以通过ctrl+v直接粘贴得出！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        //获取bDoc中存在，但是aDoc中没有的样式
        public static List<string> GetOutStylesFromDocument(Word.Document aDoc, Word.Document bDoc)
        {
            //the two lists
            List<string> ListA = StylesToList(aDoc.Styles);


            // Each list holds local style names in collection order, so the difference is taken by
            // name only.
            List<string> ListB = StylesToList(bDoc.Styles);


            //差集
            List<string> LeftOuterJoin = ListB.Except(ListA).ToList();
            return LeftOuterJoin;
        }
        /// <summary>
        /// Sets prompt to the text the command should act on and makes sure that text ends with a
        /// paragraph mark. It stays null when the caret is in a blank area with no earlier text.
        /// </summary>
        public static void GetPrompt(out string prompt)
        {
            prompt = null;
            {
                Word.Selection selection = Globals.ThisAddIn.Application.Selection;
                Debug.WriteLine(selection.Type);
                // With only a caret, the method looks at the caret's paragraph and walks back over
                // blank ones. Blank paragraphs are just "\r", which IsNullOrWhiteSpace treats as
                // whitespace.
                if (selection.Type == Word.WdSelectionType.wdSelectionIP)
                {
                    //取当前段落或之前最近的非空段落的文本
                    Word.Document myDocument = Globals.ThisAddIn.Application.ActiveDocument;
                    Word.Range range = Globals.ThisAddIn.Application.Selection.Range;
                    Word.Paragraph paragraph = Globals.ThisAddIn.Application.Selection.Paragraphs[1];
                    while (paragraph != null && string.IsNullOrWhiteSpace(paragraph.Range.Text))
                    {
                        object previous = Type.Missing;
                        // Previous with a missing count steps back one paragraph and returns null
                        // before the first paragraph, which ends the walk.
                        paragraph = paragraph.Previous(Count: ref previous);
                    }
                    if (paragraph != null)
                    {
                        prompt = paragraph.Range.Text.Trim();
                        Word.Document selectionDocument = Globals.ThisAddIn.Application.ActiveDocument;
                        Word.Selection selectionGPT = Globals.ThisAddIn.Application.Selection;
                        // The found paragraph is selected so that the recursive call sees a real
                        // selection instead of a caret, takes the else branch, and overwrites
                        // prompt with the trimmed selected text. Recursion is one level deep when
                        // the paragraph has text.
                        selectionGPT.SetRange(paragraph.Range.Start, paragraph.Range.End);
                        GetPrompt(out prompt);
                    }
                }
                else
                {
                    //直接选中一行或多行文字
                    prompt = selection.Range.Text.Trim();
                    // A selected paragraph range normally ends in its own "\r", so a paragraph
                    // mark is added only when the selection stops partway through a paragraph.
                    if (!IsEndWithNewLineBySelection())
                    {
                        //光标到选中内容末尾
                        selection.Range.Collapse(Word.WdCollapseDirection.wdCollapseEnd);

                        //防止选中一行不以回车键结尾
                        Globals.ThisAddIn.Application.Selection.InsertParagraphAfter();
                    }
                }
            }
        }
        /// <summary>
        /// 获取应用范围：文档或者选中范围
        /// </summary>
        /// <param name="myRange"></param>
        public static void GetRange(out Word.Range myRange)
        {
            // Chooses the range that most commands work on. An insertion point prompts the user,
            // giving the whole document's Content on Yes and null on No. Any other selection type
            // returns the selection's range without asking. Callers must handle null.
            Word.Selection selection = Globals.ThisAddIn.Application.Selection;
            Debug.WriteLine(selection.Type);
            // The selection type is written to the debug output before the choice, which shows
            // which branch a given selection takes.
            if (selection.Type == Word.WdSelectionType.wdSelectionIP)
            {
                if (MessageBox.Show("没有选中范围，是否查找全文?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    myRange = Globals.ThisAddIn.Application.ActiveDocument.Content;
                else myRange = null;
            }
            else
            {
                // Selection.Range is a separate Range object, so later changes to it do not move
                // the visible selection.
                myRange = selection.Range;
            }
        }
        /// <summary>
        /// Sets each inline picture's colour mode to grayscale and reports how many inline shapes
        /// the range holds.
        /// </summary>
        public static void GrayscaleInlineShapes()
        {
            Word.Range myRange;
            GetRange(out myRange);
            if (myRange != null)
            {
                foreach (Word.InlineShape item in myRange.InlineShapes)
                    item.PictureFormat.ColorType = Microsoft.Office.Core.MsoPictureColorType.msoPictureGrayscale;
                MessageBox.Show(myRange.InlineShapes.Count.ToString() + "个插图调整完成！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Same break, move-up and orientation steps as the else branch of
        /// AddAndExchangePageOrientation, but with no check for the end of the document and no
        /// formatting reset.
        /// </summary>
        public static void InsertAndExchangePageOrientation()
        {
            //插入下一页分节符和连续分节符
            object objAddChapterIn = Word.WdBreakType.wdSectionBreakNextPage;
            // The next-page break starts the new section on its own page. The continuous break
            // after it lets the text that follows keep flowing without a forced page.
            Globals.ThisAddIn.Application.Selection.InsertBreak(ref objAddChapterIn);
            objAddChapterIn = Word.WdBreakType.wdSectionBreakContinuous;
            Globals.ThisAddIn.Application.Selection.InsertBreak(ref objAddChapterIn);
            //选择区域上移
            Globals.ThisAddIn.Application.Selection.MoveUp(Type.Missing, Type.Missing, Type.Missing);
            //交换页面方向
            ExchangePageOrientation();
        }

        /// <summary>
        /// 插入正文文本标签
        /// </summary>
        /// <param name="captionLabelText"></param>
        /// <param name="range"></param>
        public static void InsertCaptionLabels(string captionLabelText, Word.Range range)
        {
            // Creates or updates the caption label, then strips a typed "图"/"表" prefix from the
            // selected text and inserts an automatic caption below the caret's line. Finally it
            // styles what is selected after the caption is inserted.
            Word.CaptionLabel captionLabel = Globals.ThisAddIn.Application.CaptionLabels.Add(captionLabelText);
            captionLabel.NumberStyle = Word.WdCaptionNumberStyle.wdCaptionNumberStyleArabic;
            captionLabel.Separator = Word.WdSeparatorType.wdSeparatorHyphen;
            captionLabel.IncludeChapterNumber = true;
            // IncludeChapterNumber with ChapterStyleLevel 2 makes the number come from the level-2
            // heading numbering, so a caption reads as label, chapter number, hyphen, then
            // sequence number.
            captionLabel.ChapterStyleLevel = 2;

            //1、给图片、表格加标签
            range.Select();
            Word.Selection selection = range.Application.Selection;

            //1.1.先去掉图、表文本前缀
            if (!string.IsNullOrWhiteSpace(selection.Range.Text))
            {
                string originalParagraph = selection.Range.Text;

                // Both the full-width and the ASCII colon forms of each prefix are removed, and
                // only the exact character pairs listed match. A prefix written with a space
                // before the colon stays.
                originalParagraph = originalParagraph.Replace("图：", "");
                originalParagraph = originalParagraph.Replace("表：", "");
                originalParagraph = originalParagraph.Replace("图:", "");
                originalParagraph = originalParagraph.Replace("表:", "");

                //把处理好的段落赋值给Range
                selection.Range.Text = originalParagraph;
            }

            //移动光标到行首
            selection.HomeKey(Unit: Word.WdUnits.wdLine, Extend: Word.WdMovementType.wdMove);

            //1.2.处理标签
            object label = captionLabelText;
            object title = "";
            object titleAutoText = "";
            object captionPosition = Word.WdCaptionPosition.wdCaptionPositionBelow;
            object excludeLabel = 0;
            // Title and TitleAutoText are empty, so only the label and its number are inserted.
            // ExcludeLabel 0 keeps the label text in the caption.
            selection.InsertCaption(Label: label, Title: title, TitleAutoText: titleAutoText, Position: captionPosition, ExcludeLabel: excludeLabel);

            // MoveEnd with no arguments extends the selection's end by one character, so the style
            // below covers the caption together with that character.
            selection.MoveEnd();
            //2、应用样式
            string styleName = "正文文本 3";
            object objStyleName = styleName;
            selection.set_Style(objStyleName);//样式正文文本 3
        }

        /// <summary>
        /// Turns the caret's paragraph into an automatic caption above itself, removing any typed
        /// or earlier label first. It is the same flow as InsertCaptionLabels(string, bool) with
        /// messages always shown and an extra check that rejects empty paragraphs.
        /// </summary>
        public static void InsertCaptionLabels_Old(string captionLabelText)
        {
            Word.Selection selection = Globals.ThisAddIn.Application.Selection;
            selection.Paragraphs[1].Range.Select();

            //0、空行是不处理的
            if (selection.Range.Text.Trim().Length == 0)
            {
                MessageBox.Show("空行不处理！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            //1、正文文本的段落才处理
            if (!IsCustomParagraph(selection.Paragraphs[1]))
            {
                MessageBox.Show("不是正文段落，不处理！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The set holds ASCII and full-width commas, periods, colons, dashes, semicolons and
            // question and exclamation marks. For example, a title ending in a full-width colon is
            // rejected.
            string pattern = @"[,\.\:—。、;?!，\。\：——、；？！]$";
            if (Regex.IsMatch(selection.Range.Text.Trim(), pattern))
            {
                MessageBox.Show("以标点符号结尾，不处理！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Catches lines that begin with one numeral, Chinese or Arabic, followed directly by a
            // separator, such as "1." or a Chinese numeral followed by an enumeration comma.
            if (Regex.IsMatch(selection.Range.Text.Trim(), @"^[一二三四五六七八九十零壹贰叁肆伍陆柒捌玖拾0123456789][、，。,．.！!？?]"))
            {
                MessageBox.Show("本处为列表，不处理！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The square brackets form a set of single characters, so this matches any one of
            // those characters (parentheses included), then one numeral, then one separator. For
            // example, 第 followed by 3 and a colon matches.
            if (Regex.IsMatch(selection.Range.Text.Trim(), @"^[(第)(首先)(其次)(另外)(因为)(所以)(最后)][一二三四五六七八九十零壹贰叁肆伍陆柒捌玖拾0123456789][：:、，。,.！!？?]"))
            {
                MessageBox.Show("本处为列表，不处理！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            //2、先前的标签要进行处理
            //先把标签长度计算出来
            int deleteLength;
            // A paragraph that already holds a field is treated as having an automatic caption,
            // and its first four characters are removed.
            if (selection.Range.Fields.Count > 0)
            {
                //特征是这样的：“表 1 - ” “图 1 - ”  注意两边有空格
                deleteLength = 4;//固定4个字符
                selection.Range.Characters.First.Delete(Unit: Word.WdUnits.wdCharacter, Count: deleteLength);
            }
            else
            {
                //用正则表达式提取标签特征
                string label = @"^\s*[图表](\s|：|:|\u001E|-|一|二|三|四|五|六|七|八|九|十|\d|\.)+";
                Regex rgx = new Regex(label);
                Match match = rgx.Match(selection.Range.Text);
                Debug.WriteLine(match);
                // match.Length is 0 when nothing matches, and then nothing is deleted.
                deleteLength = match.Length;
                int numOfSpace = match.Length - match.Value.Replace(" ", string.Empty).Length;
                // One is subtracted whenever the match holds any space, whatever the number of
                // spaces. For example, "图 1-2 结构" matches "图 1-2 ", which has length 6 and 2
                // spaces, so 5 characters are deleted and the text left starts with " 结构".
                if (numOfSpace > 0) deleteLength--;
                if (deleteLength > 0)
                {
                    selection.Range.Characters.First.Delete(Unit: Word.WdUnits.wdCharacter, Count: deleteLength);
                }
            }
            // Collapsing to the start puts the new caption at the beginning of the remaining text.
            selection.Collapse(Word.WdCollapseDirection.wdCollapseStart);//移动光标到行首，然后再调整为自动编号


            //3、应用标签
            selection.Range.Select();

            // 新建一个标签
            Word.CaptionLabel captionLabel = Globals.ThisAddIn.Application.CaptionLabels.Add(captionLabelText);
            captionLabel.NumberStyle = Word.WdCaptionNumberStyle.wdCaptionNumberStyleArabic;
            captionLabel.IncludeChapterNumber = true;
            captionLabel.ChapterStyleLevel = 2;
            captionLabel.Separator = Word.WdSeparatorType.wdSeparatorHyphen;

            // 4、添加正文文本标签，标签位置为上方
            object captionLabelObject = captionLabelText;
            object title = "";
            object titleAutoText = "";
            object captionPosition = Word.WdCaptionPosition.wdCaptionPositionAbove;
            string exLabel = "";
            selection.Range.InsertCaption(Label: captionLabelObject, Title: title, TitleAutoText: titleAutoText, Position: captionPosition, ExcludeLabel: exLabel);

            //5、对段落设置新的样式
            object objAddChapter = "正文文本 3";
            selection.Range.set_Style(ref objAddChapter);
        }

        /// <summary>
        /// Same caption flow as InsertCaptionLabels_Old, but isMessageBox false makes every
        /// rejection silent. The automatic callers use this. Blank paragraphs are not rejected
        /// here; the callers filter them out before calling.
        /// </summary>
        public static void InsertCaptionLabels(string captionLabelText, bool isMessageBox = true)
        {
            Word.Selection selection = Globals.ThisAddIn.Application.Selection;
            selection.Paragraphs[1].Range.Select();

            //1、正文文本的段落才处理
            if (!IsCustomParagraph(selection.Paragraphs[1]))
            {
                // Each early return leaves the caret's paragraph selected, since the Select above
                // has already run.
                if (isMessageBox) MessageBox.Show("不是正文段落，不处理！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The same trailing-punctuation set as in the older overload, tested on trimmed text,
            // so the paragraph mark does not hide the last character.
            string pattern = @"[,\.\:—。、;?!，\。\：——、；？！]$";
            if (Regex.IsMatch(selection.Range.Text.Trim(), pattern))
            {
                if (isMessageBox) MessageBox.Show("以标点符号结尾，不处理！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The same list-numbering checks as the older overload; paragraphs that look like list
            // items keep their text and style.
            if (Regex.IsMatch(selection.Range.Text.Trim(), @"^[一二三四五六七八九十零壹贰叁肆伍陆柒捌玖拾0123456789][、，。,．.！!？?]"))
            {
                if (isMessageBox) MessageBox.Show("本处为列表，不处理！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // As above, this set matches single characters, so one of them, then a numeral, then a
            // separator, is enough to skip the paragraph.
            if (Regex.IsMatch(selection.Range.Text.Trim(), @"^[(第)(首先)(其次)(另外)(因为)(所以)(最后)][一二三四五六七八九十零壹贰叁肆伍陆柒捌玖拾0123456789][：:、，。,.！!？?]"))
            {
                if (isMessageBox) MessageBox.Show("本处为列表，不处理！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            //2、先前的标签要进行处理
            //先把标签长度计算出来
            int deleteLength;
            // When a field is present, exactly four characters are deleted from the start of the
            // range, whatever the field holds.
            if (selection.Range.Fields.Count > 0)
            {
                //特征是这样的：“表 1 - ” “图 1 - ”  注意两边有空格
                deleteLength = 4;//固定4个字符
                selection.Range.Characters.First.Delete(Unit: Word.WdUnits.wdCharacter, Count: deleteLength);
            }
            else
            {
                //用正则表达式提取标签特征，\u001E为标签中的不间断连字符
                string label = @"^\s*[图表](\s|：|:|\u001E|-|一|二|三|四|五|六|七|八|九|十|\d|\.)+";
                Regex rgx = new Regex(label);
                Match match = rgx.Match(selection.Range.Text);
                Debug.WriteLine(match);

                //裸串的长度
                deleteLength = match.Length;
                // numOfSpace counts ASCII spaces only. A match that holds any space loses one
                // character from deleteLength, so one trailing space of the old label is kept.
                int numOfSpace = match.Length - match.Value.Replace(" ", string.Empty).Length;
                if (numOfSpace > 0) deleteLength--;
                if (deleteLength > 0)
                {
                    selection.Range.Characters.First.Delete(Unit: Word.WdUnits.wdCharacter, Count: deleteLength);
                }
            }

            //3、应用标签
            selection.Collapse(Word.WdCollapseDirection.wdCollapseStart);//移动光标到行首，然后再调整为自动编号
            // After the collapse, this re-select keeps the caret at the start of the paragraph,
            // where InsertCaption places the new caption above.
            selection.Range.Select();

            // 新建一个标签
            Word.CaptionLabel captionLabel = Globals.ThisAddIn.Application.CaptionLabels.Add(captionLabelText);
            captionLabel.NumberStyle = Word.WdCaptionNumberStyle.wdCaptionNumberStyleArabic;
            captionLabel.IncludeChapterNumber = true;
            captionLabel.ChapterStyleLevel = 2;
            captionLabel.Separator = Word.WdSeparatorType.wdSeparatorHyphen;

            // 4、添加正文文本标签，标签位置为上方
            object captionLabelObject = captionLabelText;
            object title = "";
            object titleAutoText = "";
            object captionPosition = Word.WdCaptionPosition.wdCaptionPositionAbove;
            string exLabel = "";
            // Position wdCaptionPositionAbove puts the caption before the text, and ExcludeLabel
            // is passed as an empty string.
            selection.Range.InsertCaption(Label: captionLabelObject, Title: title, TitleAutoText: titleAutoText, Position: captionPosition, ExcludeLabel: exLabel);

            //5、对段落设置新的样式
            object objAddChapter = "正文文本 3";
            // set_Style applies to the range under the selection after the caption is inserted.
            selection.Range.set_Style(ref objAddChapter);
        }

        /// <summary>
        /// 判断是否为正文段落：正文级别、不含表格和图片、不是列表
        /// </summary>
        /// <param name="paragraph"></param>
        /// <returns></returns>
        private static bool IsCustomParagraph(Word.Paragraph paragraph)
        {
            // All four tests must hold: the paragraph has body-text outline level, contains no
            // table and no inline picture, and has no list numbering. A heading or a bulleted line
            // therefore gives false.
            if (paragraph.Range.Paragraphs.OutlineLevel == Word.WdOutlineLevel.wdOutlineLevelBodyText
                && paragraph.Range.Tables.Count == 0
                && paragraph.Range.InlineShapes.Count == 0
                && paragraph.Range.ListFormat.ListType == Word.WdListType.wdListNoNumbering)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //替换功能处理
        private static string DecodeString(string input)
        {
            // 替换字符串
            string result = Regex.Replace(input, "\u001e", "-");

            // The pattern is the single control character U+001E and holds no regex
            // metacharacters, so Regex.Replace acts as a plain replacement of each occurrence with
            // "-".
            return result;
        }

        /// <summary>
        /// Inserts one next-page section break at the selection. InsertBreak replaces a non-empty
        /// selection with the break.
        /// </summary>
        public static void InsertSectionBreakNextPage()
        {
            object objAddChapterIn = Word.WdBreakType.wdSectionBreakNextPage;
            Word.Selection mySelection = Globals.ThisAddIn.Application.Selection;

            // 插入分节符
            mySelection.InsertBreak(ref objAddChapterIn);
        }

        /// <summary>
        /// Returns true only when the selection's text ends in '\r' or '\n'. An empty or null text,
        /// such as a bare caret, gives false.
        /// </summary>
        public static bool IsEndWithNewLineBySelection()
        {
            bool result = false;
            if (Globals.ThisAddIn.Application.Selection != null)
            {
                string selectedText = Globals.ThisAddIn.Application.Selection.Text;
                if (!String.IsNullOrEmpty(selectedText))
                {
                    //检测结尾是否是换行符
                    char lastCharacter = selectedText[selectedText.Length - 1];
                    // Word reports paragraph marks as '\r', so this test is what a full-paragraph
                    // selection passes.
                    if (lastCharacter == '\r' || lastCharacter == '\n') result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Word's Range.Text shows each paragraph mark as "\r", so "\r\r" means two marks side by
        /// side, that is, an empty paragraph somewhere in the range.
        /// </summary>
        public static bool IsSelectionContainsTwoParagraphBreaks(Word.Range myRange)
        {
            // 获取选中的文本
            string selectedText = myRange.Text;

            // 判断文档是否包含两个连续换行符
            if (selectedText.Contains("\r\r")) return true;
            else return false;
        }

        /// <summary>
        /// 加载dotx文件，Word.Document
        /// </summary>
        /// <param name="file_name"></param>
        public static Word.Document LoadDotx(string file_name)
        {
            // Creates a new document from the template file in the Resources\dotx folder under the
            // application base directory and returns it. On a COM error it shows a message and
            // returns null, and every caller shown stops on null. Other exception types reach the
            // caller.
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;//Get当前文件夹

            Word.Application _app = Globals.ThisAddIn.Application;
            // Path.Combine joins the parts with the directory separator. A file_name that is an
            // absolute path replaces everything before it.
            string docFileName = System.IO.Path.Combine(baseDir, "Resources", "dotx", file_name);
            Word.Document _doc = null;

            //打开文件检查Word文档操作
            try
            {
                // Documents.Add with a template path opens a new, unsaved document based on that
                // template instead of opening the template file itself.
                _doc = _app.Documents.Add(docFileName);

                object unit = Word.WdUnits.wdStory;
                object count = Word.WdMovementType.wdMove;
                // EndKey on wdStory with wdMove puts the caret at the end of the new document,
                // where later pastes into its Content end land.
                _app.Selection.EndKey(unit, count);
                _app.Visible = true;
            }
            catch (COMException ce)
            {
                // 0x800A1520 (the file is in use) is tested on the unsigned error code. The user's
                // Word and its open documents are left as they are.
                if ((uint)ce.ErrorCode == 0x800A1520)
                {
                    MessageBox.Show("文件被占用，请关闭所有相关程序并重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (ce.HResult == -2146233088)
                {
                    MessageBox.Show("文件格式错误，请检查文件是否正确！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(ce.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Reached for every COM error after one of the three messages. The new document
                // may or may not exist at this point, but the caller receives null either way.
                return null;
            }

            return _doc;
        }

        /// <summary>
        /// Scales each inline picture in the range to the fraction v of the page's text area, on
        /// the side that limits it. sizeType first scales the usable height, so values below 1
        /// favour width.
        /// </summary>
        public static void ResizeInlineShapes(Word.Range myRange, float v, float sizeType)
        {
            //要刷新整个文档
            Globals.ThisAddIn.Application.ScreenRefresh();

            // Each picture reads the page setup of its own section's range, so pictures in
            // sections with different margins or orientation get different limits.
            foreach (Word.InlineShape myInlineShape in myRange.InlineShapes)
            {
                // 获取页面可编辑宽度
                float editableWidth = myInlineShape.Range.Sections.PageSetup.PageWidth -
                                      myInlineShape.Range.Sections.PageSetup.LeftMargin -
                                      myInlineShape.Range.Sections.PageSetup.RightMargin;

                // 获取页面可编辑高度
                float editableHeight = myInlineShape.Range.Sections.PageSetup.PageHeight -
                                       myInlineShape.Range.Sections.PageSetup.TopMargin -
                                       myInlineShape.Range.Sections.PageSetup.BottomMargin;
                // For example, a text area of 415 wide and 698 high with sizeType 0.5 gives 349 as
                // the height used for the comparison below.
                editableHeight *= sizeType;

                //可编辑区域与图片的高宽比
                float editableHeightWidth = editableHeight / editableWidth;
                // For example, a picture of 300 wide by 400 high has a ratio of 1.33. That is
                // above 349 / 415 ≈ 0.84, so the height branch sets the height to v × 349. The
                // width is left to Word, which usually keeps the aspect ratio locked for inline
                // pictures.
                float shapeHeightWidth = myInlineShape.Height / myInlineShape.Width;

                //按比例调节
                if (shapeHeightWidth > editableHeightWidth)//高度优先
                {
                    // Only one dimension is assigned here, so whether the other one follows
                    // depends on the picture's LockAspectRatio setting.
                    myInlineShape.Height = v * editableHeight;
                }
                else
                {
                    myInlineShape.Width = v * editableWidth;
                }

                Globals.ThisAddIn.Application.ScreenRefresh();
            }
        }

        // 计算页面可编辑宽度
        public static float CalculateEditableWidth(Word.InlineShape shape)
        {
            // The text-area width of the picture's section: page width minus left and right
            // margins. For example, 595 − 90 − 90 = 415 points.
            return shape.Range.Sections.PageSetup.PageWidth -
                   shape.Range.Sections.PageSetup.LeftMargin -
                   shape.Range.Sections.PageSetup.RightMargin;
        }

        // 计算页面可编辑高度
        public static float CalculateEditableHeight(Word.InlineShape shape)
        {
            // The text-area height: page height minus top and bottom margins. For example, 842 −
            // 72 − 72 = 698 points.
            return shape.Range.Sections.PageSetup.PageHeight -
                   shape.Range.Sections.PageSetup.TopMargin -
                   shape.Range.Sections.PageSetup.BottomMargin;
        }
        /// <summary>
        /// Resizes one picture to one of four preset widths or heights, 100%, 80%, 60% or 40% of
        /// the text area, keeping its aspect ratio. It measures from the picture's original size,
        /// not its current one.
        /// </summary>
        public static void SmartResizeInlineShapes(Word.InlineShape myInlineShape)
        {
            // 计算页面可编辑宽度和高度
            float editableWidth = WordTools.CalculateEditableWidth(myInlineShape);
            float editableHeight = WordTools.CalculateEditableHeight(myInlineShape);

            // 取得图片实际大小并计算比例
            float pictureWidth = myInlineShape.PictureFormat.Crop.PictureWidth;
            float pictureHeight = myInlineShape.PictureFormat.Crop.PictureHeight;
            // The ratios decide which side the picture is bound by. For example, a text area of
            // 415 × 698 has ratio 0.59, so a 500 × 300 picture (ratio 1.67) is sized by width.
            float pageRatio = editableWidth / editableHeight;
            float pictureRatio = pictureWidth / pictureHeight;

            // 定义缩放比例系数
            float zoomfactor;

            // Only the width table is used when the picture is relatively wider than the page;
            // otherwise only the height table is used.
            if (pictureRatio > pageRatio)
            {
                // 等比调整原有宽度值定义一个数组
                float[] preDefinedPictureWidthZoomRate =
                    { editableWidth, editableWidth * 0.8f, editableWidth * 0.6f, editableWidth * 0.4f };
                // The preset list runs from largest to smallest. FindFirstSmallerIndex picks its
                // index, and the chosen preset becomes the target width.
                int findPosition = CommonTools.FindFirstSmallerIndex(preDefinedPictureWidthZoomRate, pictureWidth);

                // For example, a chosen preset of 332 (80% of 415) with a picture width of 500
                // gives a zoomfactor of 0.664.
                zoomfactor = preDefinedPictureWidthZoomRate[findPosition] / pictureWidth;
            }
            else
            {
                // 等比调整原有高度值定义一个数组
                float[] preDefinedPictureHeightZoomRate =
                    { editableHeight, editableHeight * 0.8f, editableHeight * 0.6f, editableHeight * 0.4f };
                int findPosition = CommonTools.FindFirstSmallerIndex(preDefinedPictureHeightZoomRate, pictureHeight);

                zoomfactor = preDefinedPictureHeightZoomRate[findPosition] / pictureHeight;
            }

            // 插图长宽等比缩放
            myInlineShape.Width = pictureWidth * zoomfactor;
            myInlineShape.Height = pictureHeight * zoomfactor;
        }
        /// <summary>
        /// Resizes every inline picture in the range from its original size to a preset fraction of
        /// the page's text area. It chooses, for each picture, whether width or height decides the
        /// scale.
        /// </summary>
        public static void SmartResizeInlineShapes(float v, float sizeType)
        {
            Word.Range myRange;
            GetRange(out myRange);
            if (myRange != null)
            {
                // Each picture is handled independently and uses its own section's page size and
                // margins.
                foreach (Word.InlineShape myInlineShape in myRange.InlineShapes)
                {
                    // 取得图片实际大小
                    float pictureWidth = myInlineShape.PictureFormat.Crop.PictureWidth;
                    float pictureHeight = myInlineShape.PictureFormat.Crop.PictureHeight;

                    // 取得实际页面大小
                    float pageWidth = myInlineShape.Range.Sections.PageSetup.PageWidth;
                    float pageHeight = myInlineShape.Range.Sections.PageSetup.PageHeight;
                    Console.WriteLine("当前页面宽度：" + pageWidth);
                    Console.WriteLine("当前页面高度：" + pageHeight);

                    // 页面可编辑宽度
                    float editableWidth = pageWidth -
                                  myInlineShape.Range.Sections.PageSetup.LeftMargin -
                                  myInlineShape.Range.Sections.PageSetup.RightMargin;

                    // 页面可编辑高度
                    float editableHeight = pageHeight -
                                           myInlineShape.Range.Sections.PageSetup.TopMargin -
                                           myInlineShape.Range.Sections.PageSetup.BottomMargin;

                    // 页面宽度微调
                    float[] preDefinedPageEditableWidthZoomRate = { editableWidth, editableWidth * 0.8f, editableWidth * 0.6f, editableWidth * 0.4f };
                    // Both preset tables run from the full size down to 40% in steps of 20%. They
                    // are passed by ref, so CommonTools.InsertAndFindPosition may change them
                    // before they are indexed below.
                    float[] preDefinedPageEditableHeightZoomRate = { editableHeight, editableHeight * 0.8f, editableHeight * 0.6f, editableHeight * 0.4f };

                    // 缩放比例系数
                    int findPositionWidth = CommonTools.InsertAndFindPosition(ref preDefinedPageEditableWidthZoomRate, pictureWidth);
                    int findPositionHeight = CommonTools.InsertAndFindPosition(ref preDefinedPageEditableHeightZoomRate, pictureHeight);
                    // zoomfactor starts at 1, but both branches below always assign it.
                    float zoomfactor = 1;
                    // findPosition takes the entry just after the returned position, or the one
                    // before it when the position is the last index, so it always stays inside the
                    // array whatever its length after the call.
                    if (findPositionWidth < findPositionHeight)
                    {
                        //宽度优先
                        var findPosition = (findPositionWidth == preDefinedPageEditableWidthZoomRate.Length - 1) ? findPositionWidth - 1 : findPositionWidth + 1;
                        zoomfactor = preDefinedPageEditableWidthZoomRate[findPosition] / pictureWidth;
                    }
                    else
                    {
                        //高度优先
                        var findPosition = (findPositionHeight == preDefinedPageEditableHeightZoomRate.Length - 1) ? findPositionHeight - 1 : findPositionHeight + 1;
                        // The entry of the height table over the picture height gives the scale.
                        zoomfactor = preDefinedPageEditableHeightZoomRate[findPosition] / pictureHeight;
                    }

                    // 插图长宽等比缩放
                    myInlineShape.Width = pictureWidth * zoomfactor;
                    // Width and height share one factor, so the picture keeps its original aspect
                    // ratio.
                    myInlineShape.Height = pictureHeight * zoomfactor;
                }
            }
        }

        /// <summary>
        /// Applies a style (centred table text by default) to the first column of each table in the
        /// range, then fits every table to the window.
        /// </summary>
        public static void SetStyle_TableFirstColumn(string tableStyle = "表内文字居中")
        {
            Word.Range myRange;
            GetRange(out myRange);
            if (myRange != null)
            {
                //调整表格
                foreach (Word.Table myTable in myRange.Tables)
                {
                    //选中表格对象
                    myTable.Select();

                    //应用样式到第一列单元格段落
                    if (tableStyle != null)
                    {
                        try
                        {
                            object objTableStyle = tableStyle;
                            // Columns[1] cannot be reached in tables with mixed cell widths, and
                            // Word then throws. The catch shows the error and leaves the whole
                            // method, so the rest of the tables keep their old formatting.
                            myTable.Columns[1].Select();
                            Globals.ThisAddIn.Application.Selection.set_Style(ref objTableStyle);
                        }
                        catch (Exception error)
                        {
                            MessageBox.Show(error.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Because this returns rather than continuing, the screen refresh and
                            // the summary message below are skipped too.
                            return;
                        }
                    }
                    myTable.AllowAutoFit = true;

                    //根据窗口自动调整表格
                    myTable.AutoFitBehavior(Word.WdAutoFitBehavior.wdAutoFitWindow);
                }
                Globals.ThisAddIn.Application.ScreenRefresh();
                MessageBox.Show(myRange.Tables.Count.ToString() + "个表格调整完成！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 表格全部调整，文字是样式管理，表格由AUTOFIT管理
        /// </summary>
        public static void SetStyle_TableFirstRow(string tableStyle)
        {
            // Like SetStyle_TableFirstColumn but for the first row, using Rows[1].Range, which can
            // be reached even when column access fails. A null style skips straight to autofit.
            Word.Range myRange;
            GetRange(out myRange);
            if (myRange != null)
            {
                foreach (Word.Table myTable in myRange.Tables)
                {
                    //选中表格对象
                    myTable.Select();
                    if (tableStyle != null)
                    {
                        //应用样式到第一行单元格段落
                        object objTableStyle = tableStyle;
                        try
                        {
                            // Row 1 is the top row, so this styles the header cells of each table.
                            myTable.Rows[1].Range.set_Style(ref objTableStyle);
                        }
                        catch (Exception error)
                        {
                            MessageBox.Show(error.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }

                    myTable.AllowAutoFit = true;

                    myTable.AutoFitBehavior(Word.WdAutoFitBehavior.wdAutoFitWindow);   //自动调整窗口
                }
                Globals.ThisAddIn.Application.ScreenRefresh();
                // The summary appears only when the range holds two or more tables; a single table
                // gets no message.
                if (myRange.Tables.Count > 1) MessageBox.Show($"{myRange.Tables.Count}个表格调整完成！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
        }

        /// <summary>
        /// Normalises each table in the range: borders, no text wrapping, automatic row height,
        /// rows kept on one page, no left indent, autofit on and automatic background shading.
        /// </summary>
        public static void RepairTables()
        {
            Word.Range myRange;
            GetRange(out myRange);
            if (myRange != null)
            {
                // Each table is selected first, and ScreenRefresh after it shows the user the
                // table that was just processed.
                foreach (Word.Table myTable in myRange.Tables)
                {
                    //选中表格对象
                    myTable.Select();

                    //表格边框
                    SetTableBorders(myTable);
                    //取消文字环绕
                    RemoveTableTextWrapping(myTable);

                    //表格高度随内容调整
                    myTable.Rows.HeightRule = Word.WdRowHeightRule.wdRowHeightAuto;
                    //不允许跨页断行
                    myTable.Rows.AllowBreakAcrossPages = 0;
                    //左侧无缩进
                    myTable.Rows.SetLeftIndent(0, Word.WdRulerStyle.wdAdjustNone);
                    //自适应
                    myTable.AllowAutoFit = true;
                    //背景底色自动
                    myTable.Shading.BackgroundPatternColor = Word.WdColor.wdColorAutomatic;

                    // The shading assignment above applies to the table as a whole, so cell-level
                    // shading set elsewhere stays as it was.
                    Globals.ThisAddIn.Application.ScreenRefresh();
                }
                // As in SetStyle_TableFirstRow, a single table produces no message.
                if (myRange.Tables.Count > 1) MessageBox.Show(string.Format("{0}个表格调整完成！", myRange.Tables.Count), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 设置表格边框
        /// </summary>
        /// <param name="table"></param>
        public static void SetTableBorders(Word.Table table)
        {
            // Borders.Enable turns on every border line of the table. The assignments after it set
            // each outer edge and the inner grid lines to single lines, and give the outer four
            // edges 0.75 pt width and automatic colour.
            table.Borders.Enable = 1;
            table.Borders[Word.WdBorderType.wdBorderTop].LineStyle = Word.WdLineStyle.wdLineStyleSingle;
            table.Borders[Word.WdBorderType.wdBorderLeft].LineStyle = Word.WdLineStyle.wdLineStyleSingle;
            table.Borders[Word.WdBorderType.wdBorderBottom].LineStyle = Word.WdLineStyle.wdLineStyleSingle;
            table.Borders[Word.WdBorderType.wdBorderRight].LineStyle = Word.WdLineStyle.wdLineStyleSingle;
            table.Borders[Word.WdBorderType.wdBorderHorizontal].LineStyle = Word.WdLineStyle.wdLineStyleSingle;
            table.Borders[Word.WdBorderType.wdBorderVertical].LineStyle = Word.WdLineStyle.wdLineStyleSingle;
            table.Borders[Word.WdBorderType.wdBorderTop].LineStyle = Word.WdLineStyle.wdLineStyleSingle;
            // The width and colour assignments cover the four outer edges only; inner horizontal
            // and vertical lines keep their default width and colour.
            table.Borders[Word.WdBorderType.wdBorderTop].LineWidth = Word.WdLineWidth.wdLineWidth075pt;
            table.Borders[Word.WdBorderType.wdBorderTop].Color = Word.WdColor.wdColorAutomatic;

            table.Borders[Word.WdBorderType.wdBorderLeft].LineStyle = Word.WdLineStyle.wdLineStyleSingle;
            table.Borders[Word.WdBorderType.wdBorderLeft].LineWidth = Word.WdLineWidth.wdLineWidth075pt;
            table.Borders[Word.WdBorderType.wdBorderLeft].Color = Word.WdColor.wdColorAutomatic;

            table.Borders[Word.WdBorderType.wdBorderBottom].LineStyle = Word.WdLineStyle.wdLineStyleSingle;
            table.Borders[Word.WdBorderType.wdBorderBottom].LineWidth = Word.WdLineWidth.wdLineWidth075pt;
            table.Borders[Word.WdBorderType.wdBorderBottom].Color = Word.WdColor.wdColorAutomatic;

            table.Borders[Word.WdBorderType.wdBorderRight].LineStyle = Word.WdLineStyle.wdLineStyleSingle;
            table.Borders[Word.WdBorderType.wdBorderRight].LineWidth = Word.WdLineWidth.wdLineWidth075pt;
            table.Borders[Word.WdBorderType.wdBorderRight].Color = Word.WdColor.wdColorAutomatic;
        }

        /// <summary>
        /// 取消文字环绕（文字环绕与对齐方式不是一个概念）
        /// </summary>
        /// <param name="table"></param>
        public static void RemoveTableTextWrapping(Word.Table table)
        {
            // A null table does nothing. Otherwise cell text is aligned left, rows grow with their
            // content and may not split across pages, and WrapAroundText 0 stops text flowing
            // around the table.
            if (table != null)
            {
                table.Range.Select();

                //去除表格内文字环绕，表格内文字左对齐
                table.Range.ParagraphFormat.Alignment = Word.WdParagraphAlignment.wdAlignParagraphLeft;
                table.Rows.HeightRule = Word.WdRowHeightRule.wdRowHeightAuto;
                table.Rows.AllowBreakAcrossPages = 0;
                // WrapAroundText is a Rows property, so setting it on the whole Rows collection
                // changes the wrapping of the entire table.
                table.Rows.WrapAroundText = 0;
            }
        }
        /// <summary>
        /// 取消文字环绕（文字环绕与对齐方式不是一个概念）
        /// 表格整体居中，单元格行高自动、段落无间距
        /// </summary>
        /// <param name="table"></param>
        public static void SetTableTextWrappingNone(Word.Table table)
        {
            // Formats a table through the selection. It selects the table's range, then sets
            // automatic row height, no left indent, left-aligned single-spaced text with no
            // paragraph spacing, rows kept together, and the table centred.
            if (table != null)
            {
                //选中单元格
                table.Range.Select();

                //单元格行高自动
                object tableHeight = 18;
                // The height argument is passed together with the wdRowHeightAuto rule, under
                // which Word sizes each row from its content.
                Globals.ThisAddIn.Application.Selection.Cells.SetHeight(tableHeight, Word.WdRowHeightRule.wdRowHeightAuto);


                //左侧无缩进，文字左对齐
                Globals.ThisAddIn.Application.Selection.Tables[1].Rows.SetLeftIndent(0, Word.WdRulerStyle.wdAdjustNone);
                Globals.ThisAddIn.Application.Selection.ParagraphFormat.Alignment = Word.WdParagraphAlignment.wdAlignParagraphLeft;

                Globals.ThisAddIn.Application.Selection.Range.ParagraphFormat.SpaceAfter = 0;
                Globals.ThisAddIn.Application.Selection.Range.ParagraphFormat.SpaceBefore = 0;
                Globals.ThisAddIn.Application.Selection.Range.ParagraphFormat.LineSpacingRule =
                    Word.WdLineSpacing.wdLineSpaceSingle;
                Globals.ThisAddIn.Application.Selection.Range.ParagraphFormat.LineUnitBefore = 0;
                Globals.ThisAddIn.Application.Selection.Range.ParagraphFormat.LineUnitAfter = 0;
                table.Rows.HeightRule = Word.WdRowHeightRule.wdRowHeightAuto;
                table.Rows.AllowBreakAcrossPages = 0;
                // Row alignment centres the whole table between the margins, while the paragraph
                // alignment set above keeps the text inside each cell left-aligned.
                table.Rows.Alignment = Word.WdRowAlignment.wdAlignRowCenter;
            }
        }

        /// <summary>
        /// 语音合成系统
        /// </summary>
        public static void SpeechText()
        {
            //你要合成的文字
            string myClipboardContent = "";
            // Reads the range text aloud through System.Speech. Only ending the method with the
            // clipboard message is shared between the normal path and the null-range path.
            Word.Range myRange;
            GetRange(out myRange);
            if (myRange != null)
            {
                myClipboardContent = myRange.Text;
                // A new synthesizer is made on every call. Speaking runs in the background, so the
                // message box below can appear while the text is still being read.
                SpeechSynthesizer sy = new SpeechSynthesizer();
                // SpeakAsync returns at once, so the rate set afterwards may not apply to this
                // text; the synthesizer is disposed when it has finished speaking.
                sy.SpeakCompleted += (s, e) => sy.Dispose();
                sy.SpeakAsync(myClipboardContent);
                sy.Rate = 1;//语速
            }
            MessageBox.Show("剪贴板内容如下：\n" + Clipboard.GetText(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 将styles对象转换存入List集合
        /// </summary>
        /// <param name="styles"></param>
        /// <returns></returns>
        public static List<string> StylesToList(Word.Styles styles)
        {
            // Collects the local name of every style in the collection, in collection order.
            // Duplicates would be kept, since a List does not remove them.
            List<string> myStyles = new List<string>();
            foreach (Word.Style style in styles) myStyles.Add(style.NameLocal);
            return myStyles;
        }

        /// <summary>
        /// 对文档中的域以及目录进行全部更新。
        /// </summary>
        public static void UpdateFieldAndTocs()
        {
            // Updates every field in the main text of the active document first, then updates each
            // table of contents.
            if (Globals.ThisAddIn.Application.ActiveDocument != null)
            {
                //更新文档域
                //更新目录
                Word.Document myDocument = Globals.ThisAddIn.Application.ActiveDocument;
                // Fields.Update on the document covers the main text story; headers, footers and
                // text boxes are separate stories and are not included in this call.
                myDocument.Fields.Update();

                // Each table of contents is updated through its own Update method after the
                // fields, so its entries and page numbers reflect the document as it is at this
                // point.
                Word.TablesOfContents myTablesOfContents = myDocument.TablesOfContents;
                foreach (Word.TableOfContents toc in myTablesOfContents)
                    toc.Update();
            }
        }
        /// <summary>
        /// Waits 500 ms without blocking a thread, then writes a line to the console. The
        /// extraction methods block on it through Task.Run and Wait.
        /// </summary>
        public static async Task DelayAsync()
        {
            await Task.Delay(500);
            System.Console.WriteLine("5秒后执行，方式二 输出语句...");

        }

        /// <summary>
        /// 从一个文档复制章节内容到一个空白文档
        /// </summary>
        /// <param name="targetFileName"></param>
        public void CopyChaptersToTargetDocument(string targetFileName)
        {
            // Copies every section after the section that holds the source's first table of
            // contents into a new document made from the template. It then logs any style names
            // that the paste added to the target.
            Word.Document sourceDoc = Globals.ThisAddIn.Application.ActiveDocument;
            Word.Document targetDoc = LoadDotx(targetFileName);
            if (targetDoc == null) return;

            //记录目标文档原有的样式集合stylesCollocation
            Word.Styles targetDocStyles = targetDoc.Styles;
            // The target's style names are recorded before any paste, so the check at the end can
            // spot styles that came in with the pasted content.
            List<string> stylesCollocation = new List<string>();
            foreach (Word.Style style in targetDoc.Styles) stylesCollocation.Add(style.NameLocal);

            //查找目录所在的章节
            int sectionIndex = GetSectionIndexOfTOC(sourceDoc);

            //复制目录之后的章节
            for (int k = sectionIndex + 1; k <= sourceDoc.Sections.Count; k++)
            {
                // With no table of contents, sectionIndex is 0 and the loop copies every section
                // from 1. For example, a table of contents in section 2 makes copying start at
                // section 3.
                Word.Section section = sourceDoc.Sections[k];
                section.Range.Copy();
                // Each section is pasted just before the target's final paragraph mark, so
                // sections arrive in order at the end of the document.
                targetDoc.Range(targetDoc.Content.End - 1).PasteSpecial(DataType: Word.WdPasteOptions.wdMatchDestinationFormatting);
            }

            //输出复制后多出来的样式
            foreach (Word.Style style in targetDoc.Styles)
                if (stylesCollocation.Contains(style.NameLocal) == false)
                    Debug.WriteLine("delete style: " + style.NameLocal);

        }

        /// <summary>
        /// 获得目录范围所在的章节节点位置
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public int GetSectionIndexOfTOC(Word.Document doc)
        {

            //按照章节标记，进行逐“章”扫描，
            for (int loopCount = 1; loopCount <= doc.Sections.Count; loopCount++)
            {
                //选择范围的起止范围
                Word.Section section = doc.Sections[loopCount];
                // Returns the 1-based index of the first section that fully contains any table of
                // contents, checking sections in order and all tables of contents for each. It
                // returns 0 when none fits, for example when a table of contents spans a section
                // break.
                Word.Range sectionRange = section.Range;

                //返回第1个包含目录的章节
                foreach (Word.TableOfContents tableOfContents in doc.TablesOfContents)
                {
                    Word.Range tableOfContentsRange = tableOfContents.Range;
                    //判定目录的位置一定在章节的范围内
                    if (tableOfContentsRange.Start >= sectionRange.Start && tableOfContentsRange.End <= sectionRange.End) return loopCount;
                }
            }
            // A 0 result makes CopyChaptersToTargetDocument(string) copy from the first section.
            return 0;
        }

        /// <summary>
        /// Same path building and error messages as LoadDotx, but with the Resources\docx folder.
        /// The created document is not returned.
        /// </summary>
        private static void LoadDocx(string file_name)
        {
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;//Get当前文件夹

            Word.Application _app = Globals.ThisAddIn.Application;
            // The folder here is docx, while LoadDotx uses dotx; the file name is taken as given.
            string doc_file_name = System.IO.Path.Combine(baseDir, "Resources", "docx", file_name);

            Word.Document _doc = null;
            //打开文件检查Word文档操作
            try
            {
                // Documents.Add creates a new document based on the file, so the file on disk is
                // not opened for editing.
                _doc = _app.Documents.Add(doc_file_name);
                _app.Visible = true;
            }
            catch (COMException ce)
            {
                if ((uint)ce.ErrorCode == 0x800A1520)
                {
                    MessageBox.Show("文件被占用，请关闭所有相关程序并重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (ce.HResult == -2146233088)
                {
                    MessageBox.Show("文件格式错误，请检查文件是否正确！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(ce.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Captions a short paragraph that follows an inline picture. Range.Next() with no
        /// arguments moves by one character. When the picture is followed by its own paragraph
        /// mark, paragraph is the picture's own paragraph and paragraphTitle is the one after it.
        /// </summary>
        public static void ProcessTextAfterImageParagraphs(Word.InlineShape image)
        {
            // Next() returns null at the end of the document, so each step is checked before its
            // Paragraphs are read.
            if (image != null && image.Range.Next() != null)
            {
                //插图的下一个段落
                Word.Paragraph paragraph = image.Range.Next().Paragraphs[1];
                // If the picture's paragraph is the last one in the document, there is no
                // following text and nothing is labelled.
                if (paragraph.Range.Next() != null)
                {
                    //标题类段落
                    Word.Paragraph paragraphTitle = paragraph.Range.Next().Paragraphs[1];
                    // Only non-blank text shorter than 30 characters after trimming counts as a
                    // caption. For example, a short picture title qualifies, while a full body
                    // sentence of 40 characters does not.
                    if (paragraphTitle != null && !string.IsNullOrWhiteSpace(paragraphTitle.Range.Text.Trim()))
                    {
                        //去除空文本
                        if (!string.IsNullOrWhiteSpace(paragraphTitle.Range.Text.Trim()) && paragraphTitle.Range.Text.Trim().Length < 30)
                        {
                            // InsertCaptionLabels works on Selection.Paragraphs[1], so the title
                            // paragraph must be selected first.
                            paragraphTitle.Range.Select();
                            // With messages off, a title that fails the body-text, punctuation or
                            // list checks is left as it is without telling the user.
                            WordTools.InsertCaptionLabels("图", false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 表格前面的说明段落为标题段落，插入表格标签
        /// </summary>
        /// <param name="table"></param>
        public static void ProcessTextBeforeTableParagraphs(Word.Table table)
        {
            // Labels the paragraph just before a table as a table caption.
            // Paragraphs[1].Previous() returns null when the table starts the document, and then
            // nothing happens.
            if (table != null && table.Range.Paragraphs[1].Previous() != null)
            {
                //上一个段落
                Word.Paragraph paragraph = table.Range.Paragraphs[1].Previous().Range.Paragraphs[1];
                // The same rule as for pictures: trimmed text that is not blank and shorter than
                // 30 characters.
                if (!string.IsNullOrWhiteSpace(paragraph.Range.Text.Trim()) && paragraph.Range.Text.Trim().Length < 30)
                {
                    // The caption is placed above this paragraph's text, so it ends up between the
                    // preceding content and the table.
                    paragraph.Range.Select();
                    WordTools.InsertCaptionLabels("表", false);
                }
            }
        }
    }
}
