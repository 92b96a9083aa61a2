/*
 * Shows schemes in a read-only grid and downloads the first attachment of the row whose Download
 * button is clicked. The list is either the one scheme passed in or ThisAddIn.schemeList's list.
 * The grid binds to anonymous projections, with preview files reduced to their names joined by
 * "，". Headers and the button column are set in Load, which closes the form when there are no
 * rows. A click maps back to its scheme through the hidden id column, saves the file into a chosen
 * folder with the admin token, then raises downloadCount and sends the scheme to
 * CommonTools.UpdateSchemeClass.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace ZenteVan.Forms.Scheme
{
    /// <summary>
    /// 方案库：列出启动时取得的方案（名称、作者、概述、价格、预览文件），下载所选方案的附件；
    /// 给定方案时（方案订购界面的预览/下载）只列出该方案。
    /// </summary>
    public partial class FormSchemePreview : Form
    {
        /// <summary>
        /// Holds the source scheme objects; grid rows carry only the projected fields, so a click
        /// looks up the full scheme here by id.
        /// </summary>
        private readonly List<SchemeClass> schemes;

        public FormSchemePreview(SchemeClass scheme = null)
        {
            InitializeComponent();
            // When schemeList or its list is null this falls back to an empty list, which makes
            // Load show the no-scheme message and close.
            schemes = scheme != null ? new List<SchemeClass> { scheme } : ThisAddIn.schemeList?.list ?? new List<SchemeClass>();
            // The anonymous property names become the column names that Load and the click handler
            // look up as strings, so renaming one here means changing those lookups too.
            dataGridView1.DataSource = schemes.Select(s => new { s.id, s.name, s.author, s.summary, s.newPrice, s.oldPrice, previewFiles = string.Join("，", Files(s.previewFiles).Select(f => f.name)) }).ToList();
        }

        /// <summary>
        /// attachFiles/previewFiles 为 JSON 数组文本
        /// </summary>
        private static List<UpFile> Files(string json)
        {
            // A null or empty string returns an empty list without calling the deserializer.
            return string.IsNullOrEmpty(json) ? new List<UpFile>() : JsonConvert.DeserializeObject<List<UpFile>>(json);
        }

        private void FormSchemePreview_Load(object sender, EventArgs e)
        {
            // AllowUserToAddRows is false, so no blank new-row line is counted and zero means no
            // schemes.
            if (dataGridView1.Rows.Count == 0)
            {
                MessageBox.Show("暂无方案，请联网登录后再试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
                return;
            }
            //列在绑定完成后设置（Mono 在窗口创建时重新生成绑定列）
            dataGridView1.Columns["id"].Visible = false;
            dataGridView1.Columns["name"].HeaderText = "名称";
            dataGridView1.Columns["author"].HeaderText = "作者";
            dataGridView1.Columns["summary"].HeaderText = "概述";
            dataGridView1.Columns["newPrice"].HeaderText = "现价";
            dataGridView1.Columns["oldPrice"].HeaderText = "原价";
            dataGridView1.Columns["previewFiles"].HeaderText = "预览文件";
            // Added after the bound columns, so the button column appears last;
            // UseColumnTextForButtonValue shows the same text in every row.
            dataGridView1.Columns.Add(new DataGridViewButtonColumn { Name = "Download", Text = "下载", HeaderText = " 操作 ", UseColumnTextForButtonValue = true });
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks give a row or column index of -1; those and clicks in any other column
            // are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || dataGridView1.Columns[e.ColumnIndex].Name != "Download")
                return;
            int id = (int)dataGridView1.Rows[e.RowIndex].Cells["id"].Value;
            SchemeClass scheme = schemes.First(s => s.id == id);
            // Only the first attachment in the array is downloaded.
            UpFile file = Files(scheme.attachFiles).FirstOrDefault();
            if (file == null)
            {
                MessageBox.Show("该方案没有附件文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            folderBrowserDialog1.Description = "请指定保存文件路径";
            if (folderBrowserDialog1.ShowDialog() != DialogResult.OK || folderBrowserDialog1.SelectedPath == "")
                return;

            // 附件下载需要管理员token
            BaseInfor.EnsureSuperToken();
            // GetFileName drops any directory part of file.name, so the file is written directly
            // into the chosen folder.
            string fileName = Path.Combine(folderBrowserDialog1.SelectedPath, Path.GetFileName(file.name));
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Headers.Add("Authorization", "Bearer " + BaseInfor.super_token);
                    client.DownloadFile(BaseInfor.base_uri_gfast + "/" + file.url, fileName);
                }
            }
            catch (WebException err)
            {
                MessageBox.Show("下载失败！" + err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning here skips the count update, so a failed download is not counted.
                return;
            }
            // The count is raised on the local object and then sent through UpdateSchemeClass.
            scheme.downloadCount += 1;
            CommonTools.UpdateSchemeClass(scheme);
            MessageBox.Show("方案下载成功，已保存到：" + fileName, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
