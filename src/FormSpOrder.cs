/*
 * Loads the scheme list from the remote API once, shows it in a grid, and filters that cached list
 * by name when the search button is clicked. The constructor fetches with the key "%%",
 * deserializes the returned "data" JSON into schemeList and binds its list, then renames, hides
 * and sizes the generated columns and adds a button column. A click on that button column, or a
 * double click on a row, passes the row's bound SchemeClass to a modal FormSchemePreview.
 * downloadScheme asks for a folder and saves the first file of a JSON file array there with the
 * bearer token, and resize keeps the grid under the search bar whenever the form's size changes.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZenteVan.Forms.Scheme;
using QRCoder;
using RestSharp;
using Serilog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace ZenteVan
{
    [DebuggerDisplay("{GetDebuggerDisplay()}")]
    public partial class FormSpOrder : Form
    {
        /// <summary>
        /// Holds every scheme fetched at startup; searches filter this list in memory, so server
        /// changes show only after the form is reopened.
        /// </summary>
        private readonly SchemeList schemeList;

        public FormSpOrder()
        {
            InitializeComponent();
            // Only this fixed key is sent at startup; the search box text is never sent to the
            // server.
            var searchKey = "%%";
            string jsonString = RetriveSchemeList(searchKey);
            // An empty string (a failed request) deserializes to null, so the form opens with no rows.
            schemeList = JsonConvert.DeserializeObject<SchemeList>(jsonString) ?? new SchemeList { list = new List<SchemeClass>() };
            // Binding generates one column per SchemeClass property; the lookups by name below
            // return null, and throw, if a property is renamed.
            dataGridView1.DataSource = schemeList.list;
            dataGridView1.Font = new Font("微软雅黑", 10);

            // 0.初始化
            DataGridViewButtonColumn buttonColumn = new DataGridViewButtonColumn();
            // This name is what dataGridView1_CellClick compares against, so both must change
            // together.
            buttonColumn.Name = "Download";
            buttonColumn.Text = "预览/下载";
            buttonColumn.HeaderText = " 操作 ";
            // Every row's button shows the column Text instead of a cell value.
            buttonColumn.UseColumnTextForButtonValue = true;
            dataGridView1.Columns.Add(buttonColumn);

            dataGridView1.ColumnHeadersHeight = 50;
            dataGridView1.Columns["id"].HeaderText = "ID";
            dataGridView1.Columns["name"].HeaderText = "名称";
            dataGridView1.Columns["author"].HeaderText = "作者";
            dataGridView1.Columns["summary"].HeaderText = "概述";
            dataGridView1.Columns["newPrice"].HeaderText = "现价";
            dataGridView1.Columns["oldPrice"].HeaderText = "原价";
            dataGridView1.Columns["attachFiles"].HeaderText = "附件";
            dataGridView1.Columns["previewFiles"].HeaderText = "预览";
            dataGridView1.Columns["remark"].HeaderText = "备注";

            dataGridView1.Columns["remark"].Width = 100;
            dataGridView1.Columns["createdAt"].HeaderText = "创建时间";
            dataGridView1.Columns["createdAt"].Width = 200;

            dataGridView1.Columns["author"].Visible = false;
            dataGridView1.Columns["summary"].Visible = false;
            dataGridView1.Columns["newPrice"].Visible = false;
            dataGridView1.Columns["oldPrice"].Visible = false;
            dataGridView1.Columns["remark"].Visible = false;
            dataGridView1.Columns["status"].Visible = false;

            dataGridView1.Columns["typeId"].Visible = false;
            dataGridView1.Columns["classicId"].Visible = false;

            dataGridView1.Columns["updatedAt"].Visible = false;
            dataGridView1.Columns["deletedAt"].Visible = false;
            dataGridView1.Columns["typeId"].Visible = false;
            dataGridView1.Columns["classicId"].Visible = false;
            dataGridView1.Columns["attachFiles"].Visible = false;
            dataGridView1.Columns["previewFiles"].Visible = false;

            foreach (DataGridViewColumn column in dataGridView1.Columns)
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            // Placeholder text; searchButton_Click compares it literally, so both strings must
            // stay identical.
            searchBox.Text = "请输入查询关键字";
            searchBox.Font = new Font("微软雅黑", 10);
            searchButton.Text = "查找";
            // Lays out the grid once for the initial size, before any SizeChanged event has fired.
            resize();
        }

        /// <summary>
        /// 检索方案列表
        /// </summary>
        private static string RetriveSchemeList(string searchKey)
        {
            var client = new RestClient(BaseInfor.base_uri_gfast);
            var request = new RestRequest("/api/v1/scheme/scheme/list ");
            // Runs before super_token is read, so the header carries the token this call leaves in
            // place.
            BaseInfor.EnsureSuperToken();
            request.AddHeader("Authorization", "Bearer " + BaseInfor.super_token);
            request.AddParameter("name", searchKey);

            var response = client.Execute(request);
            // Only a successful response is parsed; a failed one may have an empty or non-JSON body.
            string jsonString = string.Empty;
            if (response.IsSuccessful)
            {
                // Only the "data" subtree is returned; the constructor deserializes it as a
                // SchemeList.
                jsonString = JObject.Parse(response.Content)["data"].ToString();
            }
            else
            {
                // The caller still gets an empty string here and cannot tell a failed request from
                // an empty result.
                Debug.WriteLine("code:" + (int)response.StatusCode + " message:" + (response.ErrorMessage ?? response.Content));
            }
            return jsonString;
        }

        /// <summary>
        /// 展示附件或文件预览
        /// </summary>
        /// <param name="jsonString"></param>
        /// <returns></returns>
        public List<UpFile> listFiles(string jsonString)
        {
            // Expects an array of objects, each with name, url, fileType and a numeric size.
            JArray array = JArray.Parse(jsonString);
            Debug.WriteLine(array[0]);
            Debug.WriteLine(array[0]);
            List<UpFile> upFiles = new List<UpFile>();
            List<string> fileName = array.Select(s => s["name"].ToString()).ToList();
            foreach (JToken token in array)
            {
                JObject jsonObj = (JObject)token;

                String name = jsonObj.GetValue("name").ToString();

                String url = jsonObj.GetValue("url").ToString();

                String fileType = jsonObj.GetValue("fileType").ToString();

                // The explicit cast needs a JSON number that fits in Int32.
                Int32 size = (Int32)jsonObj.GetValue("size");

                Console.WriteLine("Name: " + name + ", url: " + url + ", fileType: " + fileType + ", size: " + size);
            }
            return upFiles;
        }

        /// <summary>
        /// 点击操作列时打开方案预览界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the column header row or the row header column report an index of -1.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            // Cells outside the button column only select the row.
            if (dataGridView1.Columns[e.ColumnIndex].Name == "Download")
                Rout2SchemePayPreview(e);
        }

        private void Rout2SchemePayPreview(DataGridViewCellEventArgs e)
        {
            // After a search the grid is bound to a filtered list holding the same SchemeClass
            // instances.
            var dataBoundItem = dataGridView1.Rows[e.RowIndex].DataBoundItem as SchemeClass;
            // The user's new-row line at the bottom has no bound item, so clicking it does
            // nothing.
            if (dataBoundItem == null) return;
            // ShowDialog blocks until the preview closes, then using disposes it.
            using (var frm = new FormSchemePreview(dataBoundItem))
                frm.ShowDialog();
        }

        /// <summary>
        /// 双击单元格，打开详情界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double click on the header row gives a row index of -1.
            if (e.RowIndex < 0)
                return;
            Rout2SchemePayPreview(e);
        }


        /// <summary>
        /// 下载当前方案
        /// </summary>
        /// <param name="jsonString"></param>
        private void downloadScheme(String jsonString)
        {
            // Only the first element is used; an empty array throws here.
            JArray array = JArray.Parse(jsonString);
            JObject jsonObj = (JObject)array[0];
            String name = jsonObj.GetValue("name").ToString();
            String url = jsonObj.GetValue("url").ToString();
            String fileType = jsonObj.GetValue("fileType").ToString();
            Int32 size = (Int32)jsonObj.GetValue("size");
            // The server-relative url is joined to the base URI with a single slash.
            String downloadUrl = BaseInfor.base_uri_gfast + '/' + url;

            using WebClient wc = new WebClient();
            string token = BaseInfor.super_token;
            wc.Headers.Add("Authorization", "Bearer " + token);//设置http请求头
            wc.Encoding = System.Text.Encoding.UTF8;
            folderBrowserDialog1.Description = "请指定保存文件路径";
            folderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.Desktop;
            // Cancel returns silently; an OK with no folder gets the message below.
            if (folderBrowserDialog1.ShowDialog() == DialogResult.Cancel)
                return;
            string savePath = folderBrowserDialog1.SelectedPath;
            if (savePath == "")
            {
                System.Windows.Forms.MessageBox.Show("您没有指定保存目录，下载取消！", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }

            // GetFileName drops any directory part of the server-supplied name, so "a/b.pdf"
            // becomes savePath\b.pdf.
            string filePath = Path.GetFullPath(Path.Combine(savePath, Path.GetFileName(name)));
            string fileDir = Path.GetDirectoryName(filePath);
            // Rejects names that resolve outside the chosen folder: with savePath "C:\Docs" and
            // name "..", the full path is "C:\", whose directory is null.
            if (fileDir == null || !string.Equals(fileDir.TrimEnd('\\'), Path.GetFullPath(savePath).TrimEnd('\\'), StringComparison.OrdinalIgnoreCase))
            {
                System.Windows.Forms.MessageBox.Show("文件名无效，下载取消！", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }

            // Synchronous: the UI thread waits until the file is written, and any network or file
            // error propagates to the caller.
            wc.DownloadFile(downloadUrl, filePath);
            System.Windows.Forms.MessageBox.Show("恭喜你，文件下载成功！", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            //打开下载目录
            Process.Start(savePath);
        }

        /// <summary>
        /// Signature matches WebClient's UploadProgressChanged event; the cast needs UserState to
        /// be a string or null.
        /// </summary>
        private static void UploadProgressCallback(object sender, UploadProgressChangedEventArgs e)
        {
            Console.WriteLine("{0}    uploaded {1} of {2} bytes. {3} % complete...",
                (string)e.UserState,
                e.BytesSent,
                e.TotalBytesToSend,
                e.ProgressPercentage);
        }

        /// <summary>
        /// Signature matches WebClient's DownloadFileCompleted event.
        /// </summary>
        private static void DownloadCompletedCallback(object sender, AsyncCompletedEventArgs e)
        {
            Console.WriteLine("{0}    downloaded {1} of {2} bytes. {3} % complete...",
                (string)e.UserState,
                e,
                e,
                e);
        }

        /// <summary>
        /// Signature matches WebClient's DownloadProgressChanged event and prints received and
        /// total bytes.
        /// </summary>
        private static void DownloadProgressCallback(object sender, DownloadProgressChangedEventArgs e)
        {
            Console.WriteLine("{0}    downloaded {1} of {2} bytes. {3} % complete...",
                (string)e.UserState,
                e.BytesReceived,
                e.TotalBytesToReceive,
                e.ProgressPercentage);
        }

        /// <summary>
        /// 当前窗体调整时联动按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormSpOrder_SizeChanged(object sender, EventArgs e)
        {
            // Recomputes the grid bounds from the current form size on every resize.
            resize();
        }



        /// <summary>
        /// Feeds the DebuggerDisplay attribute; Form.ToString includes the type name and caption.
        /// </summary>
        private string GetDebuggerDisplay()
        {
            return ToString();
        }

        /// <summary>
        /// 窗口大小联动
        /// </summary>
        private void resize()
        {
            // Matching heights keeps the text box and button aligned as one search bar.
            searchButton.Height = searchBox.Height;
            // Leaves the same gap under the button as above it: top 9, height 26 puts the grid at
            // 44.
            dataGridView1.Location = new Point(searchBox.Location.X, searchButton.Location.Y + searchButton.Height + searchButton.Location.Y);
            // Uses the outer form width less four left margins: with X 12, 48 pixels are taken
            // off.
            dataGridView1.Width = Width - searchBox.Location.X * 4;
            // Subtracts the button bottom plus ten top margins: with Y 9 and height 26, 125 pixels
            // go to the bottom gap and window frame.
            dataGridView1.Height = Height - (searchButton.Location.Y + searchButton.Height + 10 * searchButton.Location.Y);
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            // The placeholder text, left when the box was never clicked, searches for everything.
            var keyword = this.searchBox.Text == "请输入查询关键字" ? "" : this.searchBox.Text.ToLower();
            // Case-insensitive substring match on name; an empty keyword keeps every row. Each
            // search binds a new list.
            dataGridView1.DataSource = schemeList.list.Where(f => f.name.ToLower().Contains(keyword)).ToList();
        }

        private void searchBox_Click(object sender, EventArgs e)
        {
            // Runs on every click, so clicking again erases a keyword already typed.
            this.searchBox.Text = "";
        }

        /// <summary>
        /// Wired by the designer; button clicks are handled in dataGridView1_CellClick instead.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
    }
}
