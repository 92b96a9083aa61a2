/*
 * Runs one WordTools whitespace clean-up, chosen by mode, as soon as the form is shown, then
 * closes the form.
 */
using System;
using System.Windows.Forms;

namespace ZenteVan
{
    /// <summary>
    /// 整理选中范围：0 整理空格，1 删除空行，2 整理回车（连续回车合并为一个）。
    /// 窗口显示后立即执行，提示结果后自动关闭。
    /// </summary>
    public partial class FormClearBlank : Form
    {
        private readonly int mode;
        /// <summary>
        /// The index equals mode, so mode must be 0, 1 or 2; any other value throws
        /// IndexOutOfRangeException in the constructor.
        /// </summary>
        private readonly string[] titles = { "整理空格", "删除空行", "整理回车" };

        public FormClearBlank(int mode)
        {
            InitializeComponent();
            this.mode = mode;
            this.Text = titles[mode];
            labelInfo.Text = "正在" + titles[mode] + "，请稍候...";
        }

        private void FormClearBlank_Shown(object sender, EventArgs e)
        {
            // The label is repainted before the blocking call so its message is visible while the
            // clean-up runs on the UI thread.
            labelInfo.Refresh();
            if (mode == 0) WordTools.ClearBlankSpaces();
            else if (mode == 1) WordTools.ClearBlankLines();
            else WordTools.ClearBlankLinesBySystem();
            this.Close();
        }
    }
}
