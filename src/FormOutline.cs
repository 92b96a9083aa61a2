/*
 * Lets the user pick a minimum and maximum outline level, each from 1 to 9 with a default of 1 to
 * 3. A range whose minimum exceeds its maximum is refused; otherwise both levels go to
 * WordTools.GetOutlineText.
 */
using System;
using System.Windows.Forms;

namespace ZenteVan
{
    /// <summary>
    /// 提取大纲：选择最小、最大大纲级别，缩进后的大纲存入剪贴板。
    /// </summary>
    public partial class FormOutline : Form
    {
        public FormOutline()
        {
            InitializeComponent();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            int minLevel = (int)numericUpDownMin.Value;
            int maxLevel = (int)numericUpDownMax.Value;
            if (minLevel > maxLevel)
            {
                MessageBox.Show("最小级别不能大于最大级别，请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            WordTools.GetOutlineText(minLevel, maxLevel);
            // Setting DialogResult closes the modal dialog.
            this.DialogResult = DialogResult.OK;
        }
    }
}
