/*
 * A dialog that applies a text replacement, an image insertion, or both, to each .docx file
 * directly inside a chosen folder. The two browse buttons only fill the text boxes. The Replace
 * button validates the boxes, then calls WordDocumentProcessor's text and image methods on each
 * file in turn through the running Word application. It updates a progress label after each file.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ZenteVan.WordDocumentProcessor
{
    public partial class FormReplaceInWordDocuments : Form
    {
        public FormReplaceInWordDocuments()
        {
            InitializeComponent();
        }

        private void buttonFolder_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.Description = "请选择要替换的文档所在目录";
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                textBoxFolder.Text = folderBrowserDialog1.SelectedPath;
        }

        private void buttonImage_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                textBoxImage.Text = openFileDialog1.FileName;
        }

        /// <summary>
        /// 目录下每个 .docx 文档：替换文字，并插入所选图片；逐个显示完成数。
        /// </summary>
        private void buttonReplace_Click(object sender, EventArgs e)
        {
            string folder = textBoxFolder.Text.Trim();
            if (!Directory.Exists(folder))
            {
                MessageBox.Show("请选择有效的文档目录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // textBoxReplace is not checked, so an empty replacement is passed on as it is. Search
            // text is compared untrimmed, so text made only of spaces counts as given.
            if (textBoxSearch.Text == string.Empty && textBoxImage.Text == string.Empty)
            {
                MessageBox.Show("请输入查找内容或选择图片！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Word 打开文档时生成的“~$”临时文件不处理
            string[] files = Directory.GetFiles(folder, "*.docx").Where(f => !Path.GetFileName(f).StartsWith("~$")).ToArray();
            Microsoft.Office.Interop.Word.Application app = Globals.ThisAddIn.Application;
            int count = 0;
            foreach (string file in files)
            {
                if (textBoxSearch.Text != string.Empty)
                    WordDocumentProcessor.ReplaceContentInSingleWordDocuments(app, file, textBoxSearch.Text, textBoxReplace.Text);
                if (textBoxImage.Text != string.Empty)
                    WordDocumentProcessor.ReplaceImageInSingleWordDocuments(app, file, textBoxImage.Text);
                labelStatus.Text = string.Format("已完成：{0}/{1}", ++count, files.Length);
                // The loop runs on the UI thread, so without Refresh the label would only be
                // repainted after all files are done. With three files, the label reads 1/3 after
                // the first one.
                labelStatus.Refresh();
            }
            MessageBox.Show(string.Format("恭喜你，共完成{0}个文档的替换！", count), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
