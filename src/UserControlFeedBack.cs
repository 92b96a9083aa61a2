/*
 * Submits user feedback to the gfast backend. It first checks that a user is signed in and that
 * there is text or the upload box is ticked. If the box is ticked, it uploads the active document
 * through UploadFile. It then posts a UserFeedbackAddReq with the signed-in user's name, mobile
 * and nickname, the text and the list of uploaded files. Both requests use the shared
 * ThisAddIn.restClient with the login token as a Bearer header. Both count only a JSON code of 0
 * as success, and on success the text box and checkbox are reset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using ZenteVan.Gfast.System.Dao;

namespace ZenteVan
{
    /// <summary>
    /// 意见反馈：输入意见，或者直接上传当前文档（附件），以当前登录用户提交到服务器。
    /// </summary>
    public partial class UserControlFeedBack : UserControl
    {
        public UserControlFeedBack()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 上传文件，返回服务器保存的附件信息，失败时为null
        /// </summary>
        private static UpFile UploadFile(string fileName)
        {
            var request = new RestRequest
            {
                Resource = BaseInfor.base_uri_gfast + "/api/v1/system/upload/singleFile",
                Method = Method.Post
            };
            request.AddHeader("Authorization", "Bearer " + ThisAddIn.userLoginRes.Token);
            //中文文件名另以 filename* 发送
            request.AddFile("file", fileName, options: new FileParameterOptions { DisableFilenameStar = false });
            RestResponse response = ThisAddIn.restClient.Execute(request);
            // A failed connection or a non-success status gives null before any JSON is parsed.
            if (!response.IsSuccessful)
                return null;
            JObject resultJson = JObject.Parse(response.Content);
            // A 2xx reply whose code is not 0 also gives null, which the caller reports as an
            // upload failure.
            return (int)resultJson["code"] == 0 ? resultJson["data"].ToObject<UpFile>() : null;
        }

        private void buttonSubmit_Click(object sender, EventArgs e)
        {
            // The Token and UserInfo used below come from userLoginRes, so a null here stops
            // before any request is made.
            if (ThisAddIn.userLoginRes == null)
            {
                MessageBox.Show("请先登录后再提交意见！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string feedback = textBoxFeedback.Text.Trim();
            // Empty text is allowed when a document is attached; the feedback then goes out as an
            // empty string.
            if (feedback == "" && !checkBoxUpload.Checked)
            {
                MessageBox.Show("请输入意见，或者勾选上传当前文档！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            List<UpFile> files = new List<UpFile>();
            if (checkBoxUpload.Checked)
            {
                string fileName = Globals.ThisAddIn.Application.ActiveDocument.FullName;
                // A document that has never been saved has no file on disk, so File.Exists is
                // false and the "save first" message is shown. The file on disk is what gets sent,
                // so edits made since the last save are not included.
                UpFile file = File.Exists(fileName) ? UploadFile(fileName) : null;
                if (file == null)
                {
                    MessageBox.Show("当前文档上传失败，请先保存文档后再试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                files.Add(file);
            }

            LoginUserRes user = ThisAddIn.userLoginRes.UserInfo;
            UserFeedbackAddReq req = new UserFeedbackAddReq
            {
                userName = user.UserName,
                mobile = user.Mobile,
                userNickname = user.UserNickname,
                feedback = feedback,
                attachFiles = files,
                remark = ""
            };
            var request = new RestRequest
            {
                Resource = BaseInfor.base_uri_gfast + "/api/v1/system/userFeedback/add",
                Method = Method.Post
            };
            request.AddHeader("Authorization", "Bearer " + ThisAddIn.userLoginRes.Token);
            request.AddJsonBody(JsonConvert.SerializeObject(req));
            RestResponse response = ThisAddIn.restClient.Execute(request);
            JObject resultJson = JObject.Parse(response.Content);
            if (response.IsSuccessful && (int)resultJson["code"] == 0)
            {
                MessageBox.Show("意见提交成功，感谢您的反馈！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                textBoxFeedback.Text = "";
                checkBoxUpload.Checked = false;
            }
            else
            {
                MessageBox.Show("意见提交失败！" + resultJson["message"], "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
