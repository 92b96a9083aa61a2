/*
 * Lets the user pick an Excel file, lists its sheets for checking, then hands the path, the
 * checked sheet names and the three option flags to
 * ExcelDocumentProcessor.ConvertOfficeSheet2Table. Choosing a file in the dialog writes the text
 * box, and its TextChanged handler rebuilds the sheet list, so a typed path works the same way.
 * Import stops with a message unless the file exists and at least one sheet is checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ZenteVan.Forms
{
    public partial class FormExcel2Tables : Form
    {
        public FormExcel2Tables()
        {
            InitializeComponent();
        }

        private void buttonFile_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                textBoxFile.Text = openFileDialog1.FileName;
        }

        /// <summary>
        /// 选定Excel文件后列出其全部Sheet，供勾选导入。
        /// </summary>
        private void textBoxFile_TextChanged(object sender, EventArgs e)
        {
            // The list is cleared before the existence test, so a path that no longer exists
            // leaves an empty list instead of the previous file's sheets.
            checkedListBoxSheets.Items.Clear();
            if (!File.Exists(textBoxFile.Text))
                return;
            foreach (string sheetName in ExcelDocumentProcessor.RetrieveOfficeSheetList(textBoxFile.Text))
                checkedListBoxSheets.Items.Add(sheetName);
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            if (!File.Exists(textBoxFile.Text))
            {
                MessageBox.Show("请选择Excel文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The Cast to string holds because only sheet-name strings are added to this list.
            List<string> sheets = checkedListBoxSheets.CheckedItems.Cast<string>().ToList();
            if (sheets.Count == 0)
            {
                MessageBox.Show("请选择导入的Sheet！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // 各Sheet依次粘贴到当前文档光标处
            ExcelDocumentProcessor.ConvertOfficeSheet2Table(textBoxFile.Text, sheets, checkBoxLink.Checked, checkBoxBorders.Checked, checkBoxFormatting.Checked);
            this.Close();
        }
    }
}
