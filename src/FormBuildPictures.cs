/*
 * Runs caption processing over the selected Word range as soon as the form is shown, on the UI
 * thread, advancing a progress bar per item and closing when done. Mode 0 handles inline pictures
 * and any other value handles tables; WordTools supplies the range and does the per-item work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;

namespace ZenteVan
{
    /// <summary>
    /// 智能题注：0 选中范围内每张插图下方的标题行设为图题注，1 每个表格上方的标题行设为表题注。
    /// 窗口显示后立即执行，显示进度，完成后提示数量并关闭。
    /// </summary>
    public partial class FormBuildPictures : Form
    {
        private readonly int mode;

        public FormBuildPictures(int mode)
        {
            InitializeComponent();
            this.mode = mode;
            // Any mode other than 0 is treated as tables, both here and in the Shown handler.
            this.Text = mode == 0 ? "智能图题注" : "智能表题注";
        }

        private void FormBuildPictures_Shown(object sender, EventArgs e)
        {
            Word.Range myRange;
            // GetRange passes the range back through out; a null result skips all work and the
            // form just closes.
            WordTools.GetRange(out myRange);
            if (myRange != null)
            {
                //先取出全部插图（表格），插入题注会改变文档
                List<object> items = mode == 0 ? myRange.InlineShapes.Cast<object>().ToList() : myRange.Tables.Cast<object>().ToList();
                // Maximum is kept at least 1 so an empty selection still gives a valid bar; with 0
                // items the loop is skipped and the message reports 0.
                progressBar1.Maximum = Math.Max(1, items.Count);
                for (int i = 0; i < items.Count; i++)
                {
                    if (mode == 0) WordTools.ProcessTextAfterImageParagraphs((Word.InlineShape)items[i]);
                    else WordTools.ProcessTextBeforeTableParagraphs((Word.Table)items[i]);

                    //进度条
                    progressBar1.Value = i + 1;
                    labelInfo.Text = string.Format("正在处理：{0}/{1}", i + 1, items.Count);
                    // Refresh forces a repaint because the loop blocks the UI thread and no paint
                    // messages are handled until it ends.
                    this.Refresh();
                }
                // For example 3 pictures in mode 0 give "3个图题注处理完成！".
                MessageBox.Show(string.Format("{0}个{1}题注处理完成！", items.Count, mode == 0 ? "图" : "表"), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            this.Close();
        }
    }
}
