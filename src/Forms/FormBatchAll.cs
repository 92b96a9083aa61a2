/*
 * Runs a fixed sequence of Word cleanup steps over the range that WordTools.GetRange returns,
 * skipping any step whose item in checkedListBox1 is unchecked. Each list position is tied by
 * index to one WordTools call in the switch, so the list's item order must match the case numbers.
 * The saved range is selected again before every step. The progress bar advances for every item,
 * checked or not, and the form closes after a completion message.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;

namespace ZenteVan.Forms
{
    /// <summary>
    /// 超级排版：对选中范围按顺序执行勾选的整理步骤（空行、空格、表格、插图、题注、域）。
    /// </summary>
    public partial class FormBatchAll : Form
    {
        public FormBatchAll()
        {
            InitializeComponent();
            //默认全部勾选
            for (int i = 0; i < checkedListBox1.Items.Count; i++) checkedListBox1.SetItemChecked(i, true);
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            Word.Range myRange;
            WordTools.GetRange(out myRange);
            if (myRange == null) return;

            // Value is set to i + 1 before the unchecked test, so the bar still reaches Maximum
            // when the last items are skipped.
            progressBar1.Maximum = checkedListBox1.Items.Count;
            for (int i = 0; i < checkedListBox1.Items.Count; i++)
            {
                progressBar1.Value = i + 1;
                if (!checkedListBox1.GetItemChecked(i)) continue;
                labelInfo.Text = "正在处理：" + checkedListBox1.Items[i];
                this.Refresh();

                //前一步会改变选区，每一步之前重新选中原范围
                myRange.Select();
                // Indexes 0 to 8 each have a case; an item added at index 9 or later would match
                // no case and do nothing.
                switch (i)
                {
                    case 0: WordTools.ClearBlankLines(); break;
                    case 1: WordTools.ClearBlankSpaces(); break;
                    case 2: WordTools.AutoFitTables(null); break;
                    case 3: WordTools.RepairTables(); break;
                    // ToList takes the shapes into a separate list first, so the loop works over a
                    // fixed set even if resizing changes the range's own collection; cases 6 and 7
                    // do the same for shapes and tables.
                    case 4: foreach (Word.InlineShape shape in myRange.InlineShapes.Cast<Word.InlineShape>().ToList()) WordTools.SmartResizeInlineShapes(shape); break;
                    case 5: WordTools.AlignCenterInlineShapes(myRange); break;
                    case 6: foreach (Word.InlineShape shape in myRange.InlineShapes.Cast<Word.InlineShape>().ToList()) WordTools.ProcessTextAfterImageParagraphs(shape); break;
                    case 7: foreach (Word.Table table in myRange.Tables.Cast<Word.Table>().ToList()) WordTools.ProcessTextBeforeTableParagraphs(table); break;
                    case 8: WordTools.UpdateFieldAndTocs(); break;
                }
            }
            labelInfo.Text = "处理完成！";
            MessageBox.Show("超级排版完成！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.Close();
        }
    }
}
