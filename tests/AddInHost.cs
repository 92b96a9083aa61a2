using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Threading;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Tools.Word;
using Microsoft.Win32;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenteVan.Tests
{
    /// <summary>
    /// Starts the add-in the way the host example does: a stand-in Word application with a document, ThisAddIn
    /// built with the factory, the ribbon loaded, then the VSTO lifecycle (Startup runs the sign-in worker);
    /// the backend stand-in runs in-process on the settings' port.
    /// </summary>
    public static class AddInHost
    {
        public const string UserPhone = "13812345678", Password = "pass1234";
        public static readonly string BaseDir = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly string BlankTemplate = Path.Combine(BaseDir, "Resources", "dotx", "GARDEBEX标准空模板.dotx");
        public static Backend.Server Server;
        public static Word.Application App;
        public static ThisAddIn AddIn;
        public static Ribbon1 Ribbon => Globals.Ribbons.Ribbon1;
        static readonly int port = FreePort();
        public static Word.Document Doc => App.ActiveDocument;

        /// <summary>Starts a fresh server (seeded), saves the user's credentials as the sign-in form does (or none),
        /// opens the document (or a new one from the blank template) and loads the add-in; waits for start-up.</summary>
        public static void Start(string user = UserPhone, string password = Password, string document = null, Action<Backend.Server> seed = null)
        {
            Dialogs.Reset();
            Server?.Stop();
            Server = new Backend.Server();
            seed?.Invoke(Server);
            Server.Start(port);
            Registry.CurrentUser.DeleteSubKeyTree(BaseInfor.reg_path, false);
            if (user != null)
            {
                RegistryUtil.SetRegistryValue("username", user, BaseInfor.reg_path);
                RegistryUtil.SetRegistryValue("password", AesEncryptDecrypt.Encrypt(password), BaseInfor.reg_path);
            }
            if (AddIn != null) ((System.Windows.Forms.Timer)typeof(Ribbon1).GetField("timer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Ribbon)).Stop();
            foreach (string name in new[] { "_ThisAddIn", "_factory", "_ThisRibbonCollection" })
                typeof(Globals).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            BaseInfor.isSubscribed = BaseInfor.isSubscribedExpired = BaseInfor.isTrialExpired = false;
            BaseInfor.base_uri_user_referral = BaseInfor.base_uri_gfast + "/referral";
            ThisAddIn.userLoginRes = null;
            BaseInfor.super_token = string.Empty;   // the new server knows no earlier admin token

            App = new Word.Application();
            if (document != null) App.Documents.Open(document);
            else App.Documents.Add(BlankTemplate);
            AddIn = new ThisAddIn(new ApplicationFactory(App), null);
            Ribbon.PerformLoad();
            AddIn.RunStartup();
            WaitForStartup();
        }

        /// <summary>Each test run gets its own free port, so runs side by side (or a started host) don't meet.</summary>
        static int FreePort()
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int free = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string from = BaseInfor.pririmex4ServiceGfast.Port, to = ":" + free;
            BaseInfor.pririmex4ServiceGfast.Port = to;
            BaseInfor.base_uri_gfast = BaseInfor.base_uri_gfast.Replace(from, to);
            BaseInfor.user_login_url = BaseInfor.user_login_url.Replace(from, to);
            BaseInfor.user_personal_info_url = BaseInfor.user_personal_info_url.Replace(from, to);
            BaseInfor.base_uri_sms = BaseInfor.base_uri_sms.Replace(from, to);
            BaseInfor.base_gpt_uri = BaseInfor.base_gpt_uri.Replace(from, to);
            return free;
        }

        public static void WaitForStartup()
        {
            var worker = (BackgroundWorker)typeof(ThisAddIn).GetField("backgroundWorker", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AddIn);
            for (int i = 0; i < 600 && worker.IsBusy; i++) { System.Windows.Forms.Application.DoEvents(); Thread.Sleep(50); }
            Assert.False(worker.IsBusy, "start-up did not finish");
        }

        /// <summary>Clicks a ribbon button or toggle button as Office does.</summary>
        public static void Click(RibbonControl control)
        {
            if (control is RibbonToggleButton toggle) toggle.PerformClick();
            else ((RibbonButton)control).PerformClick();
        }

        /// <summary>Replaces the document's text (paragraphs split on \r) and returns the document.</summary>
        public static Word.Document Text(string text)
        {
            Word.Document doc = Doc;
            doc.Content.Text = text;
            return doc;
        }

        /// <summary>Saves the active document with Save As under path and opens a copy of the file.</summary>
        public static Word.Document SaveAndReopen(string path)
        {
            string copy = path.Replace(".docx", "-copy.docx");
            Doc.SaveAs2(path);
            File.Copy(path, copy, true);
            return App.Documents.Open(copy);
        }

        /// <summary>Selects Start..End of the active document.</summary>
        public static void Select(int start, int end) => App.Selection.SetRange(start, end);

        public static void SelectAll() => App.Selection.SetRange(0, Doc.Content.End);
    }
}
