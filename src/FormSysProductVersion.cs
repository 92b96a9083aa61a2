/*
 * Shows the enabled product releases, lets the user narrow them by version text, and downloads a
 * release's first attachment to a chosen folder. The constructor loads the shared
 * BaseInfor.sysProductVersionList.list, sorts it in place and binds a filtered copy to the grid.
 * The search button rebuilds that copy from the same list. A click on a row's Download button
 * passes the hidden attachFiles JSON to downloadFile, and only on success increments that record's
 * downloadCount and hands it to CommonTools.UpdateSysProductVersionClass. resize lays out the grid
 * below the search row and reruns on each size change.
 */
using ZenteVan.Gfast.SysProductVersion.Dao;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;

using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

using System.Diagnostics;


namespace ZenteVan
{
    public partial class FormSysProductVersion : Form
    {
        public FormSysProductVersion()
        {
            InitializeComponent();
            // Called before the list is sorted and filtered below.
            CommonTools.GetSysProductVersionClassList();

            // Sorts newest first by id, e.g. ids 22 and 30 give 30 then 22; the shared list is
            // reordered in place, so later search results keep this order.
            BaseInfor.sysProductVersionList.list.Sort((p1, p2) => p2.id - p1.id);
            // Keeps records whose isEnabled contains "1", whose productName contains lowercase
            // "word" (case-sensitive) and whose id is above 21. The grid's columns are generated
            // from the record's properties, which the name lookups below rely on.
            this.dataGridView1.DataSource = BaseInfor.sysProductVersionList.list.Where(f => f.isEnabled.ToLower().Contains("1") && f.productName.Contains("word") && f.id > 21).ToList();

            dataGridView1.Font = new Font("微软雅黑", 10);
            // Added after binding so it comes after the generated columns; its Name "Download" is
            // what dataGridView1_CellClick checks.
            DataGridViewButtonColumn buttonColumn = new DataGridViewButtonColumn();

            buttonColumn.Name = "Download";
            buttonColumn.Text = "下载";
            buttonColumn.HeaderText = " 操作 ";
            buttonColumn.UseColumnTextForButtonValue = true;
            dataGridView1.Columns.Add(buttonColumn);
            dataGridView1.ColumnHeadersHeight= 50;
            dataGridView1.Columns["id"].HeaderText = "ID";
            dataGridView1.Columns["productName"].HeaderText = "产品名称";
            dataGridView1.Columns["productVersion"].HeaderText = "产品版本";
            dataGridView1.Columns["isEnabled"].HeaderText = "允许使用";
            dataGridView1.Columns["downloadCount"].HeaderText = "下载次数";
            dataGridView1.Columns["attachFiles"].HeaderText = "附件";
            dataGridView1.Columns["remark"].HeaderText = "说明";
            dataGridView1.Columns["remark"].Width = 100;
            dataGridView1.Columns["createdAt"].HeaderText = "创建时间";
            dataGridView1.Columns["createdAt"].Width = 200;

            // Hidden columns still hold values; the click handler reads attachFiles, id and
            // downloadCount from them by name.
            dataGridView1.Columns["updatedAt"].Visible = false;
            dataGridView1.Columns["deletedAt"].Visible = false;
            dataGridView1.Columns["attachFiles"].Visible = false;
            dataGridView1.Columns["id"].Visible = false;
            dataGridView1.Columns["expireDate"].Visible = false;
            dataGridView1.Columns["isEnabled"].Visible = false;
            dataGridView1.Columns["downloadCount"].Visible = false;

            foreach (DataGridViewColumn column in dataGridView1.Columns)
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;




            searchBox.Text = "请输入版本号...";
            searchBox.Font = new Font("微软雅黑", 10);

            // Clears the box on every click, including text the user has already typed.
            searchBox.Click += (s, ev) => { searchBox.Text = ""; };

            searchButton.Text = "查找";
            searchButton.Click += (s, ev) =>
            {
                // The placeholder text, left when the box was never clicked, matches every release.
                string keyword = searchBox.Text == "请输入版本号..." ? "" : searchBox.Text.ToLower();
                // Lowercases both sides, so "V2" matches "v2.1"; an empty keyword matches every
                // release because Contains("") is true.
                this.dataGridView1.DataSource = BaseInfor.sysProductVersionList.list.Where(f => f.productVersion.ToLower().Contains(keyword) && f.isEnabled.ToLower().Contains("1") && f.productName.Contains("word") && f.id > 21).ToList();
            };

            // Runs once so the first layout matches the form's starting size.
            resize();

        }


        /// <summary>
        /// 行按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report row or column -1 and are ignored.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (dataGridView1.Columns[e.ColumnIndex].Name == "Download")
                {
                    var cell = dataGridView1.Rows[e.RowIndex].Cells["attachFiles"];
                    // A null cell value becomes a null string, which downloadFile rejects with a
                    // message.
                    string jsonString = cell.Value?.ToString();

                    bool ret = downloadFile(jsonString);

                    if (ret)
                    {
                        int id = (int)dataGridView1.Rows[e.RowIndex].Cells["id"].Value;

                        // ToList copied references, so this is the same object the grid row shows,
                        // and the increment is seen by both.
                        var fv = BaseInfor.sysProductVersionList.list.Where(f => f.id == id).FirstOrDefault();
                        fv.downloadCount += 1;
                        CommonTools.UpdateSysProductVersionClass(fv);

                        // Writes the new count into the row so the grid matches without rebinding.
                        dataGridView1.Rows[e.RowIndex].Cells["downloadCount"].Value = fv.downloadCount;

                    }









                }

            }
        }

        /// <summary>
        /// 附件文件下载
        /// </summary>
        /// <param name="jsonString"></param>
        private bool downloadFile(string jsonString)
        {
            // Returns false here, so the caller does not count a download.
            if (String.IsNullOrEmpty(jsonString))
            {
                MessageBox.Show("没有附件文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            try
            {
                // Only the first attachment is used; an empty array, a missing key or a
                // non-numeric size throws and is reported by the catch below.
                JArray jsonArray = JArray.Parse(jsonString);
                JObject jsonObject = (JObject)jsonArray[0];
                string name = jsonObject.GetValue("name").ToString();
                string url = jsonObject.GetValue("url").ToString();
                string fileType = jsonObject.GetValue("fileType").ToString();
                int fileSize = (int)jsonObject.GetValue("size");

                // For a url of "files/a.zip" this gives the base address followed by
                // "/files/a.zip".
                string downloadUrl = BaseInfor.base_uri_gfast + "/" + url;


                WebClient client = new WebClient();
                // 下载需要管理员token
                BaseInfor.EnsureSuperToken();
                // The token is set before the folder dialog opens, so it is fetched even if the
                // user then cancels.
                string superToken = BaseInfor.super_token;
                client.Headers.Add("Authorization", "Bearer " + superToken);
                client.Encoding = Encoding.UTF8;

                folderBrowserDialog1.Description = "请指定保存文件路径";
                //选择保存路径时的根目录
                folderBrowserDialog1.RootFolder = Environment.SpecialFolder.Desktop;
                //如果没有选择文件路径或者点击取消按钮 直接返回
                if (folderBrowserDialog1.ShowDialog() == DialogResult.Cancel)
                    return false;

                //获取选择文件保存的路径
                string strPath = folderBrowserDialog1.SelectedPath;
                if (strPath == "")
                {
                    MessageBox.Show("您没有指定保存目录，下载中止！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                // GetFileName drops any directory part of the attachment name. The check below
                // rejects a name like ".." that would still leave the chosen folder: its full path
                // resolves to the parent, whose directory differs from the chosen folder. For
                // folder C:\Out and name "sub\v2.zip" the target is C:\Out\v2.zip and passes.
                string fileName = Path.GetFileName(name);
                string targetPath = Path.GetFullPath(Path.Combine(strPath, fileName));
                string targetDir = Path.GetDirectoryName(targetPath) ?? "";
                string baseDir = Path.GetFullPath(strPath);
                if (fileName == "" || !string.Equals(targetDir.TrimEnd(Path.DirectorySeparatorChar), baseDir.TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
                {
                    MessageBox.Show("下载失败！附件文件名无效。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                client.DownloadFile(downloadUrl, targetPath);
                MessageBox.Show("恭喜你，文件下载成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // 打开资源管理器
                // 没有文件管理器时（如 Mono）不打开，文件已保存
                try { Process.Start(strPath); } catch (Win32Exception) { }

                return true;
            }
            catch (Exception err)
            {
                // Any parse, network or file error lands here and returns false, leaving the count
                // unchanged.
                MessageBox.Show("下载失败！" + err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

        }

        /// <summary>
        /// With the designer positions (box X 8, button Y 7) and a box height of 20, the grid
        /// starts at Y 7+20+7 = 34, is the form's outer width minus 32 wide, and its outer height
        /// minus 7+20+70 = 97 tall.
        /// </summary>
        private void resize()
        {
            searchButton.Height = searchBox.Height;
            this.dataGridView1.Location = new Point(this.searchBox.Location.X, this.searchButton.Location.Y + this.searchButton.Height + this.searchButton.Location.Y);
            this.dataGridView1.Width = this.Width - this.searchBox.Location.X * 4;
            this.dataGridView1.Height = this.Height - (this.searchButton.Location.Y + this.searchButton.Height + 10 * this.searchButton.Location.Y);
            
        }
        private void FormSysProductVersion_SizeChanged(object sender, EventArgs e)
        {
            resize();
        }
    }
}
