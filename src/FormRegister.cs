/*
 * Registers a new account by phone number. Send-code stores the number together with the code that
 * SendSmsCode returns. Register runs CheckInput, which reports only the first error, then calls
 * AddNewUser with the admin token and closes with OK so the caller can read Phone. SendSmsCode and
 * GetUserId are static and are also used by the login form's password reset.
 */
using System;
using System.Windows.Forms;

namespace ZenteVan
{
    /// <summary>
    /// 注册：手机号、短信验证码、两次输入的密码、勾选协议，再以管理员token添加用户。
    /// </summary>
    public partial class FormRegister : Form
    {
        /// <summary>
        /// smsCode is null until a send succeeds and is set back to null by a failed send.
        /// </summary>
        private string smsTel, smsCode;

        public FormRegister()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 注册成功的手机号，登录窗口据此填入用户名
        /// </summary>
        internal string Phone => textBoxPhone.Text.Trim();

        /// <summary>
        /// 向手机号发送验证码并返回它；号码有误或发送失败时提示并返回null（登录窗口重置密码也用）
        /// </summary>
        internal static string SendSmsCode(string tel)
        {
            if (!CommonTools.IsTelephone(tel))
            {
                MessageBox.Show("请输入正确的手机号码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }
            string code;
            // A returned collection with zero items counts as a failed send. The code itself comes
            // from the out parameter.
            if (SMSCommon.SendMessage(tel, out code).Count == 0)
            {
                MessageBox.Show("验证码发送失败，请稍后再试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            return code;
        }

        /// <summary>
        /// 手机号对应的用户id，未注册时为空；需要管理员token
        /// </summary>
        internal static string GetUserId(string tel)
        {
            // Ensures the admin token before it is read, so callers can use BaseInfor.super_token
            // afterwards.
            BaseInfor.EnsureSuperToken();
            // Filters the user list by mobile and reads the id from "userList". Callers treat ""
            // as not registered.
            return CommonTools.GetIDFromListUrl(BaseInfor.super_token, "mobile", tel, BaseInfor.base_uri_gfast + "/api/v1/system/user/list", "userList");
        }

        private void buttonSendCode_Click(object sender, EventArgs e)
        {
            smsTel = Phone;
            smsCode = SendSmsCode(smsTel);
        }

        /// <summary>
        /// 检查输入，返回第一条错误信息，全部正确时为空
        /// </summary>
        private string CheckInput()
        {
            if (!CommonTools.IsTelephone(Phone))
                return "请输入正确的手机号码！";
            // Editing the number after sending invalidates the code.
            if (smsCode == null || Phone != smsTel || textBoxCode.Text.Trim() != smsCode)
                return "验证码错误！";
            // Match is checked before length, and each later check runs only while no error has
            // been found yet.
            string error = CommonTools.CheckPwd(textBoxPassword.Text, textBoxPassword2.Text);
            if (error == "")
                error = CommonTools.CheckPwdLength(textBoxPassword.Text);
            if (error == "" && !checkBoxAgree.Checked)
                error = "请阅读并勾选用户协议！";
            // The server lookup runs last, only after every local check passes.
            if (error == "" && GetUserId(Phone) != "")
                error = "该手机号已注册，请直接登录！";
            return error;
        }

        private void buttonRegister_Click(object sender, EventArgs e)
        {
            string error = CheckInput();
            if (error != "")
            {
                MessageBox.Show(error, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The token is ready because CheckInput always reaches GetUserId before it can return
            // "".
            if (!CommonTools.AddNewUser(BaseInfor.super_token, Phone, textBoxPassword.Text, BaseInfor.base_uri_gfast + "/api/v1/system/user/add"))
            {
                MessageBox.Show("注册失败，请稍后再试或联系系统管理员！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            MessageBox.Show("注册成功，请登录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
