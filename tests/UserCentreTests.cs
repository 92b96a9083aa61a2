/*
 * Tests the user centre end to end against the test server. OnForms registers a callback for each
 * form that opens: it drives private controls through reflection and Invoke, and then closes the
 * form. Because the callback runs off the test thread, the first exception it throws is kept in
 * the static failure field, and each test asserts that field is null after its click returns. The
 * results are then checked in three places: the server's lists (users, texts sent, feedbacks,
 * uploads, versions, schemes), the values saved in the registry, and the state of the ribbon
 * buttons. Each test calls OnForms before the click that opens its form.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using QRCoder;
using Xunit;
using static ZenteVan.Tests.AddInHost;

namespace ZenteVan.Tests
{
    /// <summary>The user centre: registration, sign-in, password reset, feedback, referral, upgrade and scheme downloads.</summary>
    public class UserCentreTests
    {
        const string NewPhone = "17900001111";   // a 17x number, as valid as a 13x one
        /// <summary>
        /// Holds only the first exception from a driver callback. OnForms resets it to null.
        /// </summary>
        static Exception failure;

        /// <summary>Hands each form that opens to drive (on a pool thread), then closes it if still open.</summary>
        static void OnForms(Action<Form> drive)
        {
            failure = null;
            Dialogs.OnForm = f =>
            {
                // Keeping the first exception ensures that a later exception cannot hide the
                // assertion that failed first.
                try { drive(f); } catch (Exception e) { failure = failure ?? e; }
                // a close that comes while the form shows a message of its own (the print preview's) can be lost: repeat it
                try { for (int i = 0; i < 50 && !f.IsDisposed && f.Visible; i++, System.Threading.Thread.Sleep(100)) f.Invoke((Action)(() => f.Close())); }
                catch (ObjectDisposedException) { } catch (InvalidOperationException) { }
            };
        }

        /// <summary>
        /// Reads a private instance field by name. GetField returns null for an unknown name, and
        /// GetValue then throws.
        /// </summary>
        static T Get<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        static void Set(Form f, string box, string text) => f.Invoke((Action)(() => Get<Control>(f, box).Text = text));
        static void Press(Form f, string button) => f.Invoke((Action)(() => Get<Button>(f, button).PerformClick()));
        static void Tick(Form f, bool agree) => f.Invoke((Action)(() => Get<CheckBox>(f, "checkBoxAgree").Checked = agree));
        /// <summary>
        /// The code in the most recent text message the server sent. It throws if no message has
        /// been sent.
        /// </summary>
        static string LastSms => (string)Server.SmsSent.Last()["code"];
        static string Saved(string name) => RegistryUtil.GetRegistryValue(name, BaseInfor.reg_path);
        /// <summary>
        /// Throws unless exactly one server user has this user name.
        /// </summary>
        static JObject User(string phone) => Server.Users.Single(u => (string)u["userName"] == phone);

        /// <summary>Clicks the grid's download button in the row, choosing folder in the folder dialog that opens.</summary>
        static void Download(Form f, int row, string folder)
        {
            // Presets the path so that the folder form opened by the download starts in the target
            // folder. FolderOk then accepts it.
            Get<FolderBrowserDialog>(f, "folderBrowserDialog1").SelectedPath = folder;
            var grid = Get<DataGridView>(f, "dataGridView1");
            // OnCellClick is protected, so it is invoked through reflection to simulate a click on
            // the Download column of the given row.
            f.Invoke((Action)(() => typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["Download"].Index, row) })));
        }

        /// <summary>
        /// Assumes the folder form has an accept button; a null one throws here.
        /// </summary>
        static void FolderOk(Form f) => f.Invoke((Action)(() => ((Button)f.AcceptButton).PerformClick()));

        static string NewFolder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "zv-" + Guid.NewGuid().ToString("N"))).FullName;

        [Fact]
        public void ANewUserRegistersWithTheTextedCodeAndSignsIn()
        {
            Start(user: null);
            OnForms(f =>
            {
                // One callback serves both forms. Pressing register in the login form blocks until
                // the register form, driven by the first branch, has closed. The login form's user
                // name then already holds the new phone.
                if (f is FormRegister)
                {
                    Set(f, "textBoxPhone", NewPhone);
                    Press(f, "buttonSendCode");
                    Set(f, "textBoxCode", LastSms);
                    Set(f, "textBoxPassword", "newpass1");
                    Set(f, "textBoxPassword2", "newpass1");
                    Tick(f, true);
                    Press(f, "buttonRegister");
                }
                else if (f is FormLogin)
                {
                    Press(f, "buttonRegister");
                    Assert.Equal(NewPhone, Get<TextBox>(f, "textBoxUserName").Text);
                    Set(f, "textBoxPassword", "newpass1");
                    Press(f, "buttonLogin");
                }
            });
            Click(Ribbon.button34);
            WaitForStartup();
            Assert.Null(failure);
            Assert.Contains(Dialogs.Texts, t => t.Contains("注册成功"));
            Assert.Equal("newpass1", (string)User(NewPhone)["password"]);
            // The registry keeps the user name, the password encrypted with AesEncryptDecrypt and
            // the session token.
            Assert.Equal(NewPhone, Saved("username"));
            Assert.Equal("newpass1", AesEncryptDecrypt.Decrypt(Saved("password")));
            Assert.Equal(ThisAddIn.userLoginRes.Token, Saved("token"));
            // The label masks the middle four digits: 17900001111 becomes 179****1111.
            Assert.Equal("179****1111", Ribbon.button34.Label);
            Assert.True(Ribbon.button45.Enabled && Ribbon.button37.Enabled);
            Assert.Equal("方案集[2]", Ribbon.button37.Label);
        }

        [Fact]
        public void RegistrationStopsOnEachMistake()
        {
            Start();
            OnForms(f =>
            {
                // Each step below triggers exactly one message, in the order listed in the
                // assertion after Click.
                Set(f, "textBoxPhone", "12345");
                Press(f, "buttonSendCode");
                Set(f, "textBoxPhone", NewPhone);
                Press(f, "buttonSendCode");
                // A wrong code with everything else valid: this tests the code check on its own.
                Set(f, "textBoxCode", "0000");
                Set(f, "textBoxPassword", "newpass1");
                Set(f, "textBoxPassword2", "newpass1");
                Tick(f, true);
                Press(f, "buttonRegister");
                Set(f, "textBoxCode", LastSms);
                Set(f, "textBoxPassword2", "newpass2");
                Press(f, "buttonRegister");
                // "short" has five characters, so it is refused on length.
                Set(f, "textBoxPassword", "short");
                Set(f, "textBoxPassword2", "short");
                Press(f, "buttonRegister");
                Set(f, "textBoxPassword", "newpass1");
                Set(f, "textBoxPassword2", "newpass1");
                Tick(f, false);
                Press(f, "buttonRegister");
                // Sending a code to an existing user succeeds; the phone is refused only at
                // registration.
                Set(f, "textBoxPhone", UserPhone);
                Press(f, "buttonSendCode");
                Set(f, "textBoxCode", LastSms);
                Tick(f, true);
                Press(f, "buttonRegister");
                // With the server stopped, sending a code fails and the failure is reported rather
                // than thrown.
                Server.Stop();
                Press(f, "buttonSendCode");
            });
            Click(Ribbon.button32);
            Assert.Null(failure);
            Assert.Equal(new[] { "请输入正确的手机号码！", "验证码错误！", "两次输入的密码不一致！", "密码长度需要等于8！", "请阅读并勾选用户协议！", "该手机号已注册，请直接登录！",
                "验证码发送失败，请稍后再试！" }, Dialogs.Texts);
            // Two messages were sent, one to the new phone and one to the existing phone. The
            // invalid number and the stopped server sent none.
            Assert.Equal(2, Server.SmsSent.Count);
            Assert.Equal(2, Server.Users.Count);
        }

        [Fact]
        public void AForgottenPasswordIsResetBySmsAndTheNewOneSignsIn()
        {
            Start();
            OnForms(f =>
            {
                Set(f, "textBoxUserName", UserPhone);
                Press(f, "buttonSendCode");
                Set(f, "textBoxCode", LastSms);
                Set(f, "textBoxPassword", "newpass2");
                // After the reset, the login press uses the new password still in the box.
                Press(f, "buttonReset");
                Press(f, "buttonLogin");
            });
            Click(Ribbon.button34);
            WaitForStartup();
            Assert.Null(failure);
            Assert.Contains(Dialogs.Texts, t => t.Contains("密码重置成功"));
            Assert.Equal("newpass2", (string)User(UserPhone)["password"]);
            Assert.Equal("newpass2", AesEncryptDecrypt.Decrypt(Saved("password")));
            Assert.True(Ribbon.button45.Enabled);
        }

        [Fact]
        public void AWrongPasswordOrSmsCodeChangesNothing()
        {
            Start();
            OnForms(f =>
            {
                // The first press has both fields empty.
                Press(f, "buttonLogin");
                Set(f, "textBoxUserName", UserPhone);
                Set(f, "textBoxPassword", "wrongpwd");
                Press(f, "buttonLogin");
                Press(f, "buttonSendCode");
                Set(f, "textBoxCode", "0000");
                // A wrong code fails the reset; neither the server's password nor the saved
                // password changes.
                Press(f, "buttonReset");
            });
            Click(Ribbon.button34);
            Assert.Null(failure);
            Assert.Equal(new[] { "用户名和密码不能为空！", "登录失败，用户名或密码错误！", "验证码错误！" }, Dialogs.Texts);
            Assert.Equal(Password, (string)User(UserPhone)["password"]);
            Assert.Equal(Password, AesEncryptDecrypt.Decrypt(Saved("password")));
        }

        [Fact]
        public void ALostSessionIsReportedAndSigningInAgainEnablesTheRibbon()
        {
            Start();
            // The private timer handler is called directly, so the session check runs without
            // waiting for the timer.
            MethodInfo tick = typeof(Ribbon1).GetMethod("timer_Tick", BindingFlags.NonPublic | BindingFlags.Instance);
            // Clearing the server's tokens invalidates the current session.
            lock (Server) Server.Tokens.Clear();
            tick.Invoke(Ribbon, new object[] { null, EventArgs.Empty });
            Assert.Equal(new[] { "登录超时或者您的账号被其他人使用了，请重新登录！" }, Dialogs.Texts);
            Assert.True(Ribbon.button34.Enabled && Ribbon.button35.Enabled);
            // After the loss only the sign-in buttons stay enabled; the other features are
            // disabled.
            Assert.False(Ribbon.button1.Enabled || Ribbon.button37.Enabled);

            OnForms(f =>
            {
                Set(f, "textBoxPassword", Password);
                Press(f, "buttonLogin");
            });
            Click(Ribbon.button34);
            WaitForStartup();
            Assert.Null(failure);
            Assert.True(Ribbon.button1.Enabled && Ribbon.button37.Enabled);
            lock (Server) Server.Tokens.Clear();
            tick.Invoke(Ribbon, new object[] { null, EventArgs.Empty });
            // A second loss after signing in again is reported again: two timeout messages in
            // total.
            Assert.Equal(2, Dialogs.Texts.Count(t => t.StartsWith("登录超时")));
        }

        static UserControl OpenFeedback()
        {
            Click(Ribbon.button33);
            return AddIn.CustomTaskPanes.Single().Control;   // the other panes are removed first
        }

        [Fact]
        public void FeedbackSendsTheTextAndTheUploadedDocument()
        {
            Start();
            string path = Path.Combine(NewFolder(), "反馈文档.docx");
            // The typed document is saved under its own name, and the upload must keep that name.
            Text("意见附件正文\r").SaveAs2(path);
            var pane = OpenFeedback();
            Get<TextBox>(pane, "textBoxFeedback").Text = "目录生成太慢";
            Get<CheckBox>(pane, "checkBoxUpload").Checked = true;
            Get<Button>(pane, "buttonSubmit").PerformClick();
            Assert.True(Dialogs.WaitFor("意见提交成功"));
            JObject sent = Server.Feedbacks.Single();
            Assert.Equal("目录生成太慢", (string)sent["feedback"]);
            Assert.Equal(UserPhone, (string)sent["userName"]);
            JToken file = sent["attachFiles"].Single();
            Assert.Equal("反馈文档.docx", (string)file["name"]);
            // The uploaded bytes, stored under the URL given in the record, must match the saved
            // file exactly.
            Assert.Equal(File.ReadAllBytes(path), Server.Uploads[(string)file["url"]]);
        }

        [Fact]
        public void EmptyFeedbackIsNotSent()
        {
            Start();
            Get<Button>(OpenFeedback(), "buttonSubmit").PerformClick();
            Assert.True(Dialogs.WaitFor("请输入意见"));
            Assert.Empty(Server.Feedbacks);
        }

        [Fact]
        public void TheReferralBoxShowsTheSignedInUsersLinkAsTextAndQRCode()
        {
            // User id 3 is the id expected in the referral link parameter below.
            Start(seed: s => s.Users.Add(new JObject { ["id"] = 3, ["userName"] = NewPhone, ["password"] = "newpass1", ["mobile"] = NewPhone, ["status"] = 1 }));
            OnForms(f =>
            {
                Set(f, "textBoxUserName", NewPhone);
                Set(f, "textBoxPassword", "newpass1");
                Press(f, "buttonLogin");
            });
            Click(Ribbon.button34);
            WaitForStartup();
            string link = null, copied = null;
            byte[] shown = null;
            bool preview = false;
            OnForms(f =>
            {
                // The print preview opened by the print button is only checked for a document.
                // Returning lets OnForms close it.
                if (f is PrintPreviewDialog p) { preview = p.Document != null; return; }
                f.Invoke((Action)(() =>
                {
                    link = Get<TextBox>(f, "textBoxLink").Text;
                    shown = Png(Get<PictureBox>(f, "pictureBoxQRCode").Image);
                }));
                Press(f, "buttonCopy");
                f.Invoke((Action)(() => copied = Clipboard.GetText()));
                Press(f, "buttonPrint");
            });
            Click(Ribbon.btAbout);
            Assert.Null(failure);
            Assert.Equal(BaseInfor.base_uri_gfast + "/referral/?parameter=3", link);
            Assert.Equal(link, copied);
            // The QR code is rebuilt with ECC level Q at 5 pixels per module, and its PNG bytes
            // must equal those shown.
            using (var data = new QRCodeGenerator().CreateQrCode(link, QRCodeGenerator.ECCLevel.Q))
                Assert.Equal(Png(new QRCode(data).GetGraphic(5)), shown);
            Assert.True(preview);
        }

        static byte[] Png(Image image)
        {
            // Encoding both images as PNG lets them be compared byte for byte.
            using (var ms = new MemoryStream()) { image.Save(ms, ImageFormat.Png); return ms.ToArray(); }
        }

        [Fact]
        public void AnUpgradeIsFoundDownloadedAndCounted()
        {
            Start();
            string folder = NewFolder();
            OnForms(f =>
            {
                if (f is FormSysProductVersion)
                {
                    Set(f, "searchBox", "1.0");
                    Press(f, "searchButton");
                    Download(f, 0, folder);
                }
                else FolderOk(f);
            });
            Click(Ribbon.button35);
            Assert.Null(failure);
            Assert.Contains(Dialogs.Texts, t => t.Contains("文件下载成功"));
            // The server stores the file under a lower-case name, while the saved copy carries the
            // upper-case name.
            Assert.Equal(File.ReadAllBytes(Path.Combine(Server.DataDir, "upload_file/2024-06-01/gardebex-word-1.0.0.txt")), File.ReadAllBytes(Path.Combine(folder, "GARDEBEX-word-1.0.0.txt")));
            // 13 means one more than the 12 that remain when a download fails in the next test.
            Assert.Equal(13, (int)Server.Versions.Single(v => (int)v["id"] == 22)["downloadCount"]);
        }

        [Fact]
        public void AnUpgradeWithoutAnAttachmentIsReportedAndNotCounted()
        {
            // An empty JSON array leaves the version with no file to download.
            Start(seed: s => s.Versions.Single(v => (int)v["id"] == 22)["attachFiles"] = "[]");
            OnForms(f => { if (f is FormSysProductVersion) Download(f, 0, NewFolder()); else FolderOk(f); });
            Click(Ribbon.button35);
            Assert.Null(failure);
            Assert.Contains(Dialogs.Texts, t => t.StartsWith("下载失败"));
            Assert.Equal(12, (int)Server.Versions.Single(v => (int)v["id"] == 22)["downloadCount"]);
        }

        [Fact]
        public void TheSchemeLibraryListsSchemesAndDownloadsOne()
        {
            Start();
            string folder = NewFolder();
            string[] row = null;
            OnForms(f =>
            {
                // Any other form here is the folder form, which is accepted.
                if (!(f is Forms.Scheme.FormSchemePreview)) { FolderOk(f); return; }
                var grid = Get<DataGridView>(f, "dataGridView1");
                // Visible cells only, in their display order, as formatted text: the row exactly
                // as the user sees it.
                f.Invoke((Action)(() => row = grid.Rows[0].Cells.Cast<DataGridViewCell>().Where(c => c.Visible).OrderBy(c => c.OwningColumn.DisplayIndex).Select(c => c.FormattedValue.ToString()).ToArray()));
                Download(f, 0, folder);
            });
            Click(Ribbon.button37);
            Assert.Null(failure);
            // row[2] matches itself, so the long third column is checked only by its prefix,
            // below.
            Assert.Equal(new[] { "毕业论文模板方案", "李华", row[2], "19.9", "39.9", "毕业论文模板方案-预览.txt", "下载" }, row);
            Assert.StartsWith("本科毕业论文格式", row[2]);
            Assert.True(File.Exists(Path.Combine(folder, "毕业论文模板方案.txt")));
            // The downloaded scheme's count rises to 9.
            Assert.Equal(9, (int)Server.Schemes.Single(s => (int)s["id"] == 2)["downloadCount"]);
        }

        [Fact]
        public void TheSchemeOrderFormPreviewsTheChosenSchemeAndIgnoresHeaderClicks()
        {
            Start();
            string[] chosen = null, shown = null;
            OnForms(f =>
            {
                var grid = Get<DataGridView>(f, "dataGridView1");
                if (f is Forms.Scheme.FormSchemePreview)
                {
                    f.Invoke((Action)(() => shown = grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["name"].Value).ToArray()));
                    return;
                }
                f.Invoke((Action)(() =>
                {
                    // a double click on the header row, as Windows Forms reports it (Mono's grid does not)
                    typeof(FormSpOrder).GetMethod("dataGridView1_CellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { grid, new DataGridViewCellEventArgs(0, -1) });
                    chosen = new[] { (string)grid.Rows[1].Cells["name"].Value };
                }));
                // Downloading row 1 opens the preview, which records the names it lists; they must
                // be that row's name alone.
                Download(f, 1, NewFolder());
            });
            // ShowDialog blocks until the OnForms callback has driven and closed the form.
            using (var form = new FormSpOrder()) form.ShowDialog();
            Assert.Null(failure);
            Assert.Equal(chosen, shown);
        }

        [Fact]
        public void TheSchemeOrderFormOpensEmptyWhenTheListIsRefusedOrUnreachable()
        {
            Start();
            // With a refused token the form still opens, with an empty scheme list.
            BaseInfor.super_token = "expired";
            using (var refused = new FormSpOrder()) Assert.Empty(Get<SchemeList>(refused, "schemeList").list);
            // With the server unreachable the constructor also succeeds, with an empty list.
            Server.Stop();
            using (var unreachable = new FormSpOrder()) Assert.Empty(Get<SchemeList>(unreachable, "schemeList").list);
        }

        [Fact]
        public void TheSchemeLibrarySaysSoWhenThereAreNoSchemes()
        {
            // With no schemes, the library reports so in a message.
            Start(seed: s => s.Schemes.Clear());
            Click(Ribbon.button37);
            Assert.Contains(Dialogs.Texts, t => t.Contains("暂无方案"));
        }
    }
}
