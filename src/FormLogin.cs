/*
 * Handles sign-in and password reset for a phone-number account. Login sends the trimmed username
 * and the raw password to ThisAddIn.GetUserLoginRes. On a non-null result it stores the username,
 * the encrypted password and the token in the registry, updates the shared login state, reruns the
 * startup flow and closes with OK. Reset only works after a code has been sent from this same
 * dialog, and it uses the password box's text as the new password. Registration is handed to
 * FormRegister, whose phone number is then filled into the username box.
 */
using System;
using System.Windows.Forms;
using ZenteVan.Gfast.System.Dao;

namespace ZenteVan
{
    /// <summary>
    /// 登录：手机号与密码登录，成功后保存到注册表并重新运行启动流程；
    /// 忘记密码时以短信验证码验证后，把密码框中的新密码设为登录密码。
    /// </summary>
    public partial class FormLogin : Form
    {
        /// <summary>
        /// Set by buttonSendCode_Click. smsCode stays null until a send succeeds, and a later
        /// failed send sets it back to null, so reset is refused in both cases.
        /// </summary>
        private string smsTel, smsCode;

        public FormLogin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills in the username box; the password must still be typed.
        /// </summary>
        public FormLogin(string username) : this()
        {
            textBoxUserName.Text = username;
        }

        private void buttonLogin_Click(object sender, EventArgs e)
        {
            string username = textBoxUserName.Text.Trim();
            string password = textBoxPassword.Text;
            // Only the username is trimmed, so a password made only of spaces passes this check.
            if (username == "" || password == "")
            {
                MessageBox.Show("用户名和密码不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UserLoginRes res = ThisAddIn.GetUserLoginRes(username, password, BaseInfor.super_verify_code, BaseInfor.super_verify_code);
            // Any null result is reported as a wrong username or password; no other failure reason
            // is shown.
            if (res == null)
            {
                MessageBox.Show("登录失败，用户名或密码错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            RegistryUtil.SetRegistryValue("username", username, BaseInfor.reg_path);
            // The password goes to the registry AES-encrypted, not as plain text.
            RegistryUtil.SetRegistryValue("password", AesEncryptDecrypt.Encrypt(password), BaseInfor.reg_path);
            RegistryUtil.SetRegistryValue("token", res.Token, BaseInfor.reg_path);
            ThisAddIn.userLoginRes = res;
            BaseInfor.username = username;
            //版本检查、方案、订阅或试用状态、功能区按启动时的流程重新进行
            Globals.ThisAddIn.RunStartupAgain();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonRegister_Click(object sender, EventArgs e)
        {
            FormRegister f = new FormRegister();
            if (f.ShowDialog() == DialogResult.OK)
                textBoxUserName.Text = f.Phone;
        }

        private void buttonSendCode_Click(object sender, EventArgs e)
        {
            // The number is captured at send time so that reset can detect an edit to the username
            // box made after the code was sent.
            smsTel = textBoxUserName.Text.Trim();
            smsCode = FormRegister.SendSmsCode(smsTel);
        }

        private void buttonReset_Click(object sender, EventArgs e)
        {
            string tel = textBoxUserName.Text.Trim();
            // Refused if no code was sent, if the number changed since sending, or if the typed
            // code differs. For example, a code sent for number A and then a username box edited
            // to B fails because tel != smsTel.
            if (smsCode == null || tel != smsTel || textBoxCode.Text.Trim() != smsCode)
            {
                MessageBox.Show("验证码错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            //新密码即密码框中的密码
            string error = CommonTools.CheckPwdLength(textBoxPassword.Text);
            // The server lookup runs only when the length check passes. An empty id means the
            // number is not registered.
            string id = error == "" ? FormRegister.GetUserId(tel) : "";
            if (error == "" && id == "")
                error = "该手机号尚未注册！";
            if (error != "")
            {
                MessageBox.Show(error, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // super_token is ready here because GetUserId, reached on every path to this line,
            // calls EnsureSuperToken first.
            if (CommonTools.ResetPwd(BaseInfor.super_token, id, textBoxPassword.Text, BaseInfor.base_uri_gfast + "/api/v1/system/user/resetPwd"))
                MessageBox.Show("密码重置成功，请用新密码登录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show("密码重置失败，请稍后再试或联系系统管理员！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
