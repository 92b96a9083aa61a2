/*
 * Runs a Word add-in's lifecycle. On startup it sets up Serilog logging, a cache folder and a
 * hidden excerpt task pane per document. It then starts a BackgroundWorker that waits until the
 * service port accepts TCP connections, reads saved credentials from the current user's registry,
 * logs in over REST, checks the product version list, loads the scheme list and the subscription
 * or trial state, and enables the ribbon. The login result, version list and scheme list are kept
 * in static fields and in BaseInfor, so ribbon code and CommonTools reuse them; the version, CPU
 * and version-list calls send userLoginRes.Token as a Bearer header and need a successful login
 * first. On shutdown the speech synthesizer is disposed, the cache folder emptied and the log
 * flushed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Policy;
using System.Threading;
using Microsoft.Office.Interop.Word;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Security.Cryptography;
using System.Speech.Synthesis;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Windows.Forms;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZenteVan.Gfast.System.Dao;
using ZenteVan.Gfast.SysProductVersion.Dao;
using ZenteVan.TaskPane.Excerpt;
using RestSharp;
using Serilog;
using Serilog.Events;
using Serilog.Sinks.Debug;
using Serilog.Sinks.File;
using Application = System.Windows.Forms.Application;
using MessageBox = System.Windows.Forms.MessageBox;
using Method = RestSharp.Method;

namespace ZenteVan
{
    [global::Microsoft.VisualStudio.Tools.Applications.Runtime.StartupObjectAttribute(0)]
    [global::System.Security.Permissions.PermissionSet(global::System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.AddInBase
    {
        /// <summary>
        /// Holds the host and port of a service endpoint. The URL methods concatenate Ip and Port
        /// with nothing between them, so Port must carry its own leading separator;
        /// backgroundWorker_DoWork relies on the same form when it strips Port's first character
        /// before parsing the number.
        /// </summary>
        public class PRIRIMEX4Service
        {
            public PRIRIMEX4Service(string ip, string port)
            {
                Ip = ip;
                Port = port;
            }

            public string Ip { get; set; }
            public string Port { get; set; }

            public string GetHttpUrl()
            {
                return "http://" + Ip + Port;
            }

            public string GetHttpsUrl()
            {
                return "https://" + Ip + Port;
            }
        }


        /// <summary>
        /// In-memory copy of the four values stored under BaseInfor.reg_path. IniThisAddInAll fills
        /// it on each startup run; password holds the decrypted text, while the registry holds the
        /// encrypted form.
        /// </summary>
        public struct GardeBexRegedit
        {
            public string username;
            public string password;
            public string version;
            public string token;
        }

        /// <summary>
        /// Maps each Word Document to its excerpt task pane so other code can find the pane of a
        /// given document. Only the NewDocument and OpenDocument handlers add entries;
        /// Dictionary.Add throws ArgumentException when the same Document key is added again, and
        /// that exception is caught and written to debug output by the handler.
        /// </summary>
        public Dictionary<Document, Microsoft.Office.Tools.CustomTaskPane> customTaskPanes =
            new Dictionary<Document, Microsoft.Office.Tools.CustomTaskPane>();

        /// <summary>
        /// One synthesizer shared by the whole add-in. ThisAddIn_Shutdown disposes it, so nothing
        /// may use it after shutdown starts.
        /// </summary>
        public static SpeechSynthesizer speech = new SpeechSynthesizer();
        /// <summary>
        /// One client with no base address is shared by every REST method in this class, so each
        /// RestRequest must set an absolute URL in Resource, built from BaseInfor.base_uri_gfast or
        /// BaseInfor.user_login_url.
        /// </summary>
        public static RestClient restClient = new RestClient();
        /// <summary>
        /// Set by backgroundWorker_DoWork from CommonTools.RetrieveSchemeList; it stays null, or
        /// keeps the value from an earlier run, when that call returns an empty string.
        /// </summary>
        public static SchemeList schemeList;
        /// <summary>
        /// Login result holding Token and UserInfo. IniThisAddInAll sets it through GetUserLoginRes
        /// and Ini2UserLoginRes sets it directly; the REST methods read Token and UserInfo from it,
        /// so it must be non-null before they run.
        /// </summary>
        public static UserLoginRes userLoginRes;
        public static UserLoginRes superUserLoginRes;
        /// <summary>
        /// Runs the startup sequence off Word's UI thread. The same instance serves both the first
        /// run and RunStartupAgain, so its event handlers are attached once, in ThisAddIn_Startup.
        /// </summary>
        private readonly BackgroundWorker backgroundWorker = new BackgroundWorker();
        public static BaseInfor base_infor;
        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
        private object missing = System.Type.Missing;

        /// <summary>
        /// Startup sequence: wait for the network, check that credentials are saved, log in and
        /// validate the version, then load schemes, read the subscription state and open up the
        /// ribbon. Each early return leaves the ribbon as it was, apart from the login and
        /// registration buttons in the missing-credentials cases.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Log.Debug("ThisAddIn_Startup<<<<<<<<<<<<<<<<<<<<<<取得版本库中的版本列表并写入全局变量中");
            // Blocks with no upper limit until a TCP connection to the service succeeds, retrying
            // every 3 seconds. Substring(1) drops Port's leading separator, for example ":8080"
            // becomes 8080. If the remainder is not a number, int.Parse throws, DoWork ends, and
            // backgroundWorker_RunWorkerCompleted reports the error.
            while (!IsNetworkAvailable(BaseInfor.pririmex4ServiceGfast.Ip, int.Parse(BaseInfor.pririmex4ServiceGfast.Port.Substring(1))))
            {
                Log.Debug("网络情况检查：网络不通，请检查网络连接！");
                Thread.Sleep(3000);
            }

            // Opens the current user's key in the 64-bit registry view. A null key means no
            // credentials were ever saved on this machine, so the user is sent to register or log
            // in instead.
            Microsoft.Win32.RegistryKey? localKey = RegistryUtil.OpenKey(RegistryUtil.OpenCurrentUser64Key(), BaseInfor.reg_path);
            //检查是否可以供读取上次用户相关数据
            if (localKey == null)
            {
                Log.Debug("您应该是从未在本机上安装过本系统，您需要注册或者重新登录！");
                MessageBox.Show("您应该是从未在本机上安装过本系统，您需要注册或者重新登录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Only button32 and button34 are enabled here, so the user can reach registration
                // and login while every other button keeps its current state.
                Globals.Ribbons.Ribbon1.button32.Enabled = true;
                Globals.Ribbons.Ribbon1.button34.Enabled = true;
                return;
            }

            // A key that exists but has no username value is handled the same way as a missing
            // key.
            string? username = RegistryUtil.ReadRegistryValue(localKey, "username");
            if (username == null)
            {
                Log.Debug("您应该是从未在本机上安装过本系统，您需要注册或者重新登录！");
                MessageBox.Show("您应该是从未在本机上安装过本系统，您需要注册或者重新登录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Globals.Ribbons.Ribbon1.button32.Enabled = true;
                Globals.Ribbons.Ribbon1.button34.Enabled = true;
                return;
            }

            // IniThisAddInAll has already shown its own message on every false path, so this
            // method just stops, and the ribbon is not enabled.
            if (!IniThisAddInAll()) return;
            Log.Debug("IniThisAddInAll<<<<<<<<<<<<<<<<<<<<<<取得版本库中的版本列表并写入全局变量中");

            // An empty result is only logged; the rest of startup still runs and schemeList keeps
            // its previous value.
            string result = CommonTools.RetrieveSchemeList();
            if (string.IsNullOrEmpty(result))
            {
                Log.Debug("方案列表为空,可能是您的互联网连接中断，不能获得数据。");
            }
            else
            {
                schemeList = JsonConvert.DeserializeObject<SchemeList>(result);
                // The button label shows the scheme count from the reply; for example, total 12
                // puts 12 inside the brackets.
                Globals.Ribbons.Ribbon1.button37.Label = $"方案集[{schemeList.total}]";
            }

            //检测用户订阅截至日期，如果失效则仅限本机日程分享；如果有效则正常分享
            (int, bool/*subscribedExpired*/, string) res_subscribed = CommonTools.IsSubscribedExpired();
            // Item1 is the number of subscription rows (-1 when the request failed). With no rows
            // there is no subscription; in that case only the trial state is read and
            // isSubscribedExpired is left unchanged. When subscribed, isTrialExpired is left
            // unchanged.
            BaseInfor.isSubscribed = res_subscribed.Item1 > 0;
            if (BaseInfor.isSubscribed)
            {
                BaseInfor.isSubscribedExpired = res_subscribed.Item2;
            }
            else
            {
                BaseInfor.isTrialExpired = CommonTools.IsTrialExpired();
            }

            // Appends the logged-in user's id to the referral link; with Id 42 the link gains
            // "/?parameter=42". Because this uses +=, a second run would append again, which is
            // why RunStartupAgain restores the base link first. userLoginRes is non-null here
            // because IniThisAddInAll returned true only after setting it.
            BaseInfor.base_uri_user_referral += string.Format("/?parameter={0}", userLoginRes.UserInfo.Id);
            // All buttons are enabled only on this fully successful path; the debug groups are
            // then shown or hidden from BaseInfor.is_debug.
            Ribbon1.SetAllRibbonButtonsEnabled(true);
            SetRibbonsDebugVisible(BaseInfor.is_debug);
        }

        /// <summary>
        /// Same retrieval as in backgroundWorker_DoWork, but it returns the parsed list, or null
        /// for an empty reply, without touching the static schemeList.
        /// </summary>
        private SchemeList? getSchemeList()
        {
            string result = CommonTools.RetrieveSchemeList();
            if (string.IsNullOrEmpty(result))
            {
                Log.Debug("方案列表为空,可能是您的互联网连接中断，不能获得数据。");
                return null;
            }
            else
            {
                return JsonConvert.DeserializeObject<SchemeList>(result);
            }
        }

        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // 更新进度信息
            Log.Debug("backgroundWorker_ProgressChanged");
        }

        /// <summary>
        /// Runs once DoWork finishes. An early return in DoWork is not an error, so it reaches here
        /// with e.Error null and shows nothing more; only an exception thrown inside DoWork
        /// produces the error box.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // 后台工作线程完成任务，可以执行一些清理操作
            Log.Debug("backgroundWorker_RunWorkerCompleted");
            // 启动流程中的异常：记录并提示
            if (e.Error != null)
            {
                Log.Error(e.Error, "启动流程出错");
                MessageBox.Show("启动流程出错：" + e.Error.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 登录成功后重新运行启动流程（版本检查、方案、订阅或试用、功能区）
        /// </summary>
        internal void RunStartupAgain()
        {
            // RunWorkerAsync throws InvalidOperationException while the worker is busy, so a call
            // made during a run still in progress is ignored instead.
            if (backgroundWorker.IsBusy) return;
            // 启动流程在推荐链接后追加用户ID，重新运行前恢复为基础链接
            BaseInfor.base_uri_user_referral = BaseInfor.base_uri_gfast + "/referral";
            // Repeats the whole DoWork sequence, including the wait loop for the network and the
            // registry reads that pick up the credentials just saved.
            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Loads the saved credentials, logs in, stores the new token, records the current version
        /// and checks it against the server's version list. The order matters: AddCurrentVersion2DB
        /// and GetSysProductVersionClassList send the token obtained by the login. Returns true
        /// only when login succeeds and an enabled entry for this exact product and version exists.
        /// </summary>
        public static bool IniThisAddInAll()
        {
            Microsoft.Win32.RegistryKey? localKey = RegistryUtil.OpenKey(RegistryUtil.OpenCurrentUser64Key(), BaseInfor.reg_path);
            BaseInfor.gardeBexRegedit.username = RegistryUtil.ReadRegistryValue(localKey, "username");
            // The registry holds the password encrypted; it is decrypted here and kept in plain
            // form only in memory.
            BaseInfor.gardeBexRegedit.password = AesEncryptDecrypt.Decrypt(RegistryUtil.ReadRegistryValue(localKey, "password"));
            BaseInfor.gardeBexRegedit.version = RegistryUtil.ReadRegistryValue(localKey, "version");
            BaseInfor.gardeBexRegedit.token = RegistryUtil.ReadRegistryValue(localKey, "token");
            string username = BaseInfor.gardeBexRegedit.username;
            string password = BaseInfor.gardeBexRegedit.password;
            // BaseInfor.super_verify_code is passed as both the verify code and the verify key of
            // the login request.
            userLoginRes = GetUserLoginRes(username, password, BaseInfor.super_verify_code, BaseInfor.super_verify_code);
            if (userLoginRes != null)
            {
                // The fresh token is written back to the registry and to the in-memory copy, so
                // both hold the latest value.
                RegistryUtil.SetRegistryValue("token", userLoginRes.Token, BaseInfor.reg_path);
                BaseInfor.gardeBexRegedit.token = userLoginRes.Token;
                // 当前登录账号（AI记录、登录窗口预填用）
                BaseInfor.username = username;
                // Masks the account name by keeping its first three and last four characters;
                // "13812345678" becomes "138****5678". Substring needs at least four characters
                // here, or it throws ArgumentOutOfRangeException.
                Globals.Ribbons.Ribbon1.button34.Label = $"{username.Substring(0, 3) + "****" + username.Substring(username.Length - 4, 4)}";
            }
            else
            {
                Log.Debug("后台用户登录失败，请联系系统管理员！");
                MessageBox.Show("后台用户登录验证失败，您当前可能是离线状态，请联网重新登录或联系系统管理员！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            //记录当前本产品版本
            AddCurrentVersion2DB(BaseInfor.product_name, BaseInfor.product_version);

            Log.Debug("<<<<<<<<<<<<<<<<<<<<<<取得版本库中的版本列表并写入全局变量中");
            // Besides returning the list, the call stores it in BaseInfor.sysProductVersionList.
            // Null covers no reply, a non-JSON body, a 401 code and a total of zero, and each of
            // these stops startup.
            if (GetSysProductVersionClassList(BaseInfor.product_name) == null)
            {
                Log.Debug("无法获得版本库列表，请检查网络连接！");
                MessageBox.Show("无法验证当前版本有效性，您当前可能是离线状态，请联网重新登录或联系系统管理员！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // An entry passes only if name and version match exactly and isEnabled is the string
            // "1"; a version that is absent from the list or disabled there ends startup.
            IEnumerable<SysProductVersionClass> query = BaseInfor.sysProductVersionList.list.Where(p => p.productName == BaseInfor.product_name && p.productVersion == BaseInfor.product_version && p.isEnabled == "1");
            if (!query.Any())
            {
                Log.Debug("当前产品已经停用，建议您卸载本产品，感谢您对本产品的信任和支持！");
                MessageBox.Show("当前版本已停用，建议您下载新版本，感谢您对本产品的信任和支持！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // Being behind the latest version only warns and enables button35; startup goes on.
            // The query above guarantees the list is not empty when IsLatestVersion indexes it.
            if (!IsLatestVersion())
            {
                Log.Debug("有最新版本发布，请尽快升级系统");
                MessageBox.Show("有新版本发布，请尽快升级系统！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Globals.Ribbons.Ribbon1.button35.Enabled = true;
            }


            return true;
        }

        /// <summary>
        /// Shows or hides the two debug groups together; backgroundWorker_DoWork drives this from
        /// BaseInfor.is_debug.
        /// </summary>
        public static void SetRibbonsDebugVisible(bool isEnabled)
        {
            //debug用途的区域
            Globals.Ribbons.Ribbon1.group8.Visible = isEnabled;
            Globals.Ribbons.Ribbon1.group11.Visible = isEnabled;
        }

        /// <summary>
        /// Enables a fixed subset of buttons and never disables anything, so it can only widen what
        /// is currently available.
        /// </summary>
        public static void IniRibbonsSuper()
        {
            Globals.Ribbons.Ribbon1.button32.Enabled = true;
            Globals.Ribbons.Ribbon1.button34.Enabled = true;
            Globals.Ribbons.Ribbon1.button35.Enabled = true;

            //快速摘录
            Globals.Ribbons.Ribbon1.btnQuickQuote.Enabled = true;

            Globals.Ribbons.Ribbon1.toggleButton1.Enabled = true;
        }

        /// <summary>
        /// Gives one Enabled value to the widest set of controls in this class; it is the only
        /// setter here that includes button40. Buttons shared with SetRibbonsNet end up with
        /// whichever value was set last.
        /// </summary>
        public static void SetRibbonsLocal(bool isEnabled)
        {
            // 图片与图元对齐
            Globals.Ribbons.Ribbon1.btnAlignCenterInlineShapes.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.toggleButton1.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.toggleButton2.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.toggleButton3.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button1.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button2.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button3.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button4.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button5.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button6.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button7.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button8.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button9.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button10.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button11.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button12.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button13.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button14.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button15.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button16.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button17.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button18.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button19.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button20.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button21.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button22.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button23.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button24.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button28.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button29.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.btAbout.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button31.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button32.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button33.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button34.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button35.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.btnQuickQuote.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button36.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button37.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button38.Enabled = isEnabled;
            //待上报
            Globals.Ribbons.Ribbon1.button40.Enabled = isEnabled;
        }

        /// <summary>
        /// Sets Enabled only on the subset of buttons touched here; every other control keeps its
        /// state.
        /// </summary>
        public static void SetRibbonsNet(bool isEnabled)
        {
            Globals.Ribbons.Ribbon1.button16.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.btAbout.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button32.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button33.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button34.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button35.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button36.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button37.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button38.Enabled = isEnabled;
        }

        /// <summary>
        /// Same list as SetRibbonsLocal except button40, which this method leaves unchanged.
        /// </summary>
        public static void IniRibbonsAll(bool isEnabled)
        {
            // 图片与图元对齐
            Globals.Ribbons.Ribbon1.btnAlignCenterInlineShapes.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.toggleButton1.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.toggleButton2.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.toggleButton3.Enabled = isEnabled;

            Globals.Ribbons.Ribbon1.button1.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button2.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button3.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button4.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button5.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button6.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button7.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button8.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button9.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button10.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button11.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button12.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button13.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button14.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button15.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button16.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button17.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button18.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button19.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button20.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button21.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button22.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button23.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button24.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button28.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button29.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.btAbout.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button31.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button32.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button33.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button34.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button35.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.btnQuickQuote.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button36.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button37.Enabled = isEnabled;
            Globals.Ribbons.Ribbon1.button38.Enabled = isEnabled;
        }

        /// <summary>
        /// Assigns built-in Office image ids as icons; each name must be an id that Office knows
        /// for the icon to appear. Assigning the same id again has no further effect.
        /// </summary>
        public static void IniOfficeImageId2RibbonsAll()
        {
            Globals.Ribbons.Ribbon1.button38.OfficeImageId = "MsoContactCardMenu";
            Globals.Ribbons.Ribbon1.btnAlignCenterInlineShapes.OfficeImageId = "AlignCenter";
            Globals.Ribbons.Ribbon1.toggleButton1.OfficeImageId = "Lock";
            Globals.Ribbons.Ribbon1.toggleButton2.OfficeImageId = "Play";
            Globals.Ribbons.Ribbon1.toggleButton3.OfficeImageId = "Pause";
            Globals.Ribbons.Ribbon1.button1.OfficeImageId = "CenterText";
            Globals.Ribbons.Ribbon1.button2.OfficeImageId = "ChartLayoutPic";
            Globals.Ribbons.Ribbon1.button3.OfficeImageId = "ChartLayoutPic";
            Globals.Ribbons.Ribbon1.button4.OfficeImageId = "DiagramStyleGalleryMore";
            Globals.Ribbons.Ribbon1.button5.OfficeImageId = "TableDesignStyle";
            Globals.Ribbons.Ribbon1.button6.OfficeImageId = "TableCellAlignCenter";
            Globals.Ribbons.Ribbon1.button7.OfficeImageId = "AlignLeft";
            Globals.Ribbons.Ribbon1.button8.OfficeImageId = "AlignRight";
            Globals.Ribbons.Ribbon1.button9.OfficeImageId = "AlignCenter";
            Globals.Ribbons.Ribbon1.button10.OfficeImageId = "TableLinkGallery";
            Globals.Ribbons.Ribbon1.button11.OfficeImageId = "HeaderAndFooterSplitDropdown";
            Globals.Ribbons.Ribbon1.button12.OfficeImageId = "AutoFitToWindow";
            Globals.Ribbons.Ribbon1.button13.OfficeImageId = "FormToolboxMoreTools";
            Globals.Ribbons.Ribbon1.button14.OfficeImageId = "ClearClipboard";
            Globals.Ribbons.Ribbon1.button15.OfficeImageId = "InsertBreak";
            Globals.Ribbons.Ribbon1.button16.OfficeImageId = "ReviewEditCommentGroup";
            Globals.Ribbons.Ribbon1.button17.OfficeImageId = "SpellCheck";
            Globals.Ribbons.Ribbon1.button18.OfficeImageId = "BlackAndWhitePreview";
            Globals.Ribbons.Ribbon1.button19.OfficeImageId = "DeleteSlide";
            Globals.Ribbons.Ribbon1.button20.OfficeImageId = "DeleteCells";
            Globals.Ribbons.Ribbon1.button21.OfficeImageId = "OutlineView";
            Globals.Ribbons.Ribbon1.button22.OfficeImageId = "TablesInsertExcelSpreadsheetGallery";
            Globals.Ribbons.Ribbon1.button23.OfficeImageId = "DiagramRelationship";
            Globals.Ribbons.Ribbon1.button24.OfficeImageId = "AlignLeft";
            Globals.Ribbons.Ribbon1.button28.OfficeImageId = "GlobeSmartArt";
            Globals.Ribbons.Ribbon1.button29.OfficeImageId = "LoadTemplate";
            Globals.Ribbons.Ribbon1.btAbout.OfficeImageId = "PauseReadingUnusedOfficeSmall";
            Globals.Ribbons.Ribbon1.button31.OfficeImageId = "FileNewBlankDocument";
            Globals.Ribbons.Ribbon1.button32.OfficeImageId = "PublishSubscription";
            Globals.Ribbons.Ribbon1.button33.OfficeImageId = "CommentInsert";
            Globals.Ribbons.Ribbon1.button34.OfficeImageId = "SignIn";
            Globals.Ribbons.Ribbon1.button35.OfficeImageId = "Download";
            Globals.Ribbons.Ribbon1.btnQuickQuote.OfficeImageId = "TranslationScreenTip";
            Globals.Ribbons.Ribbon1.button37.OfficeImageId = "FlowLayout";
            Globals.Ribbons.Ribbon1.button38.OfficeImageId = "MsoContactCardMenu";
        }

        /// <summary>
        /// Writes each control's label to the debug log, one line per control, in the form of an
        /// assignment statement. The label of btAbout is logged under the name button30.
        /// </summary>
        public static void PrintRibbonsAll()
        {
            Log.Debug("Globals.Ribbons.Ribbon1.button38.Label=\"" + Globals.Ribbons.Ribbon1.button38.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.btnAlignCenterInlineShapes.Label=\"" + Globals.Ribbons.Ribbon1.btnAlignCenterInlineShapes.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.toggleButton1.Label=\"" + Globals.Ribbons.Ribbon1.toggleButton1.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.toggleButton2.Label=\"" + Globals.Ribbons.Ribbon1.toggleButton2.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.toggleButton3.Label=\"" + Globals.Ribbons.Ribbon1.toggleButton3.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button1.Label=\"" + Globals.Ribbons.Ribbon1.button1.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button2.Label=\"" + Globals.Ribbons.Ribbon1.button2.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button3.Label=\"" + Globals.Ribbons.Ribbon1.button3.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button4.Label=\"" + Globals.Ribbons.Ribbon1.button4.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button5.Label=\"" + Globals.Ribbons.Ribbon1.button5.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button6.Label=\"" + Globals.Ribbons.Ribbon1.button6.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button7.Label=\"" + Globals.Ribbons.Ribbon1.button7.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button8.Label=\"" + Globals.Ribbons.Ribbon1.button8.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button9.Label=\"" + Globals.Ribbons.Ribbon1.button9.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button10.Label=\"" + Globals.Ribbons.Ribbon1.button10.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button11.Label=\"" + Globals.Ribbons.Ribbon1.button11.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button12.Label=\"" + Globals.Ribbons.Ribbon1.button12.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button13.Label=\"" + Globals.Ribbons.Ribbon1.button13.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button14.Label=\"" + Globals.Ribbons.Ribbon1.button14.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button15.Label=\"" + Globals.Ribbons.Ribbon1.button15.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button16.Label=\"" + Globals.Ribbons.Ribbon1.button16.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button17.Label=\"" + Globals.Ribbons.Ribbon1.button17.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button18.Label=\"" + Globals.Ribbons.Ribbon1.button18.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button19.Label=\"" + Globals.Ribbons.Ribbon1.button19.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button20.Label=\"" + Globals.Ribbons.Ribbon1.button20.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button21.Label=\"" + Globals.Ribbons.Ribbon1.button21.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button22.Label=\"" + Globals.Ribbons.Ribbon1.button22.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button23.Label=\"" + Globals.Ribbons.Ribbon1.button23.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button24.Label=\"" + Globals.Ribbons.Ribbon1.button24.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button28.Label=\"" + Globals.Ribbons.Ribbon1.button28.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button29.Label=\"" + Globals.Ribbons.Ribbon1.button29.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button30.Label=\"" + Globals.Ribbons.Ribbon1.btAbout.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button31.Label=\"" + Globals.Ribbons.Ribbon1.button31.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button32.Label=\"" + Globals.Ribbons.Ribbon1.button32.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button33.Label=\"" + Globals.Ribbons.Ribbon1.button33.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button34.Label=\"" + Globals.Ribbons.Ribbon1.button34.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button35.Label=\"" + Globals.Ribbons.Ribbon1.button35.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button36.Label=\"" + Globals.Ribbons.Ribbon1.button36.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button37.Label=\"" + Globals.Ribbons.Ribbon1.button37.Label + "\";");
            Log.Debug("Globals.Ribbons.Ribbon1.button38.Label=\"" + Globals.Ribbons.Ribbon1.button38.Label + "\"");
        }


        /// <summary>
        /// 产品管理后台4是否是最新版本
        /// </summary>
        /// <returns></returns>
        private static bool IsLatestVersion()
        {
            // Sorts the shared list in place by id, highest first, then compares the product
            // version of the top entry with BaseInfor.product_version as a plain string. For
            // example, ids 3, 7 and 5 are reordered to 7, 5, 3, and the version of id 7 becomes
            // product_version_latest.
            bool isLatest = false;

            //取得list根据id排序，取得第一个数 true：已经是最新版本；false：说明有新版本
            BaseInfor.sysProductVersionList.list.Sort((p1, p2) => p2.id - p1.id);
            BaseInfor.product_version_latest = BaseInfor.sysProductVersionList.list[0].productVersion;
            isLatest = BaseInfor.product_version == BaseInfor.product_version_latest;

            return isLatest;
        }

        /// <summary>
        /// Registers BaseInfor.cpu_disk_id for the logged-in user as enabled. Returns true only for
        /// a 2xx reply whose JSON code is "0", and shows a confirmation only in that case.
        /// </summary>
        public static bool AddLocalCPU2DB()
        {
            bool b = false;
            RestRequest request = new RestRequest
            {
                Resource = BaseInfor.base_uri_gfast + "/api/v1/system/sysUserCpu/add",
                Method = Method.Post,
                RequestFormat = DataFormat.Json,
            };
            request.AddHeader("Authorization", $"Bearer {userLoginRes.Token}");
            request.AddParameter("userName", userLoginRes.UserInfo.UserName);
            request.AddParameter("userNickname", userLoginRes.UserInfo.UserNickname);
            request.AddParameter("cpuId", BaseInfor.cpu_disk_id);
            request.AddParameter("isEnabled", "1");

            RestResponse response = restClient.Execute(request);
            if (response.IsSuccessful)
            {
                JObject jsonObj = JObject.Parse(response.Content);
                //获得status值
                string status = jsonObj["code"].ToString();
                if (status == "0")
                {
                    MessageBox.Show("当前终端身份登记成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    b = true;
                }
            }

            return b;
        }

        /// <summary>
        /// Adds a name and version row, marked enabled, to the server's version list. Returns true
        /// only for a 2xx reply whose JSON code is "0", which also shows the message asking for the
        /// installer to be uploaded.
        /// </summary>
        public static bool AddCurrentVersion2DB(string productName, string productVersion)
        {
            bool b = false;
            RestRequest request = new RestRequest
            {
                Resource = BaseInfor.base_uri_gfast + "/api/v1/system/sysProductVersion/add",
                Method = Method.Post,
                RequestFormat = DataFormat.Json,
            };
            request.AddHeader("Authorization", $"Bearer {userLoginRes.Token}");
            request.AddParameter("productName", productName);
            request.AddParameter("productVersion", productVersion);
            request.AddParameter("isEnabled", "1");

            RestResponse response = restClient.Execute(request);
            if (response.IsSuccessful)
            {
                JObject jsonObj = JObject.Parse(response.Content);
                //获得status值
                string status = jsonObj["code"].ToString();
                if (status == "0")
                {
                    MessageBox.Show("初始化当前版本到库中成功,请及时通过后台版本管理上传对应的安装文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    b = true;
                }
            }

            return b;
        }

        /// <summary>
        /// Asks the version list endpoint for this name and version without an Authorization
        /// header. True means the reply's total is non-zero; an unsuccessful reply also returns
        /// true after logging its code and message.
        /// </summary>
        private bool IsExistOfCurrentVersion(string productName, string productVersion)
        {
            bool b = false;

            RestRequest request = new RestRequest
            {
                Resource = BaseInfor.base_uri_gfast + "/api/v1/system/sysProductVersion/list",
                Method = Method.Get,
                RequestFormat = DataFormat.Json,
            };
            request.AddParameter("productName", productName);
            request.AddParameter("productVersion", productVersion);

            RestResponse response = restClient.Execute(request);
            // The body is parsed before the success check, so both branches need a JSON body.
            JObject jsonObj = JObject.Parse(response.Content);
            if (response.IsSuccessful)
            {
                string total = jsonObj["data"]["total"].ToString();
                if (total == "0") b = false;
                else b = true;
            }
            else
            {
                int code = (int)jsonObj["code"];
                string message = (string)jsonObj["message"];
                Debug.WriteLine("code:" + code + " message:" + message);
                b = true;
            }

            return b;
        }

        /// <summary>
        /// True only when a 2xx reply reports a non-zero total of enabled rows that match this user
        /// and BaseInfor.cpu_disk_id; any failure returns false and writes the response to debug
        /// output.
        /// </summary>
        private bool IsLocalCpuEnabled()
        {
            bool b = false;
            RestRequest request = new RestRequest
            {
                Resource = BaseInfor.base_uri_gfast + "/api/v1/system/sysUserCpu/list",
                Method = Method.Get,
                RequestFormat = DataFormat.Json,
            };
            request.AddHeader("Authorization", $"Bearer {userLoginRes.Token}");
            request.AddParameter("userName", userLoginRes.UserInfo.UserName);
            request.AddParameter("userNickname", userLoginRes.UserInfo.UserNickname);
            request.AddParameter("cpuId", BaseInfor.cpu_disk_id);
            request.AddParameter("isEnabled", "1");

            RestResponse response = restClient.Execute(request);

            if (response.IsSuccessful)
            {
                JObject jsonObj = JObject.Parse(response.Content);
                string total = jsonObj["data"]["total"].ToString();
                if (total != "0") b = true;
            }
            else
            {
                Debug.WriteLine(response);
            }

            return b;
        }

        /// <summary>
        /// Fetches every version row for productName with the current token. A non-null result is
        /// the same object that is stored in BaseInfor.sysProductVersionList.
        /// </summary>
        public static SysProductVersionList GetSysProductVersionClassList(string productName)
        {
            SysProductVersionList b = null;

            RestRequest request = new RestRequest
            {
                Resource = BaseInfor.base_uri_gfast + "/api/v1/system/sysProductVersion/list",
                Method = Method.Get,
                RequestFormat = DataFormat.Json,
            };
            request.AddHeader("Authorization", $"Bearer {userLoginRes.Token}");
            request.AddParameter("productName", productName);

            RestResponse response = restClient.Execute(request);
            // No reply, or an empty or non-JSON body (an error page), returns null; an error reply
            // in JSON is logged with its code and message below.
            JObject jsonObj;
            try
            {
                jsonObj = JObject.Parse(response.Content);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                return null;
            }
            if (response.IsSuccessful)
            {
                // A 2xx reply can still carry code 401 in its body; that case counts as failure
                // and returns null without changing the stored list.
                int code = (int)jsonObj["code"];
                if (code == 401)
                {
                    return null;
                }

                // A total of "0" returns null and leaves any list stored earlier in place.
                string total = jsonObj["data"]["total"].ToString();
                if (total != "0")
                {
                    // The whole data object, with its total and list, is deserialized into the
                    // shared field that IsLatestVersion later sorts in place.
                    BaseInfor.sysProductVersionList = JsonConvert.DeserializeObject<SysProductVersionList>(jsonObj["data"].ToString());
                    b = BaseInfor.sysProductVersionList;
                }
            }
            else
            {
                //false Unauthorized:未经授权的
                int code = (int)jsonObj["code"];
                string message = (string)jsonObj["message"];
                Debug.WriteLine("code:" + code + " message:" + message);
            }

            return b;
        }

        /// <summary>
        /// 登录后台
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="verifyCode"></param>
        /// <returns></returns>
        public static bool Ini2UserLoginRes(string username, string password, string verifyCode, string verifyKey)
        {
            bool b = false;

            RestRequest request = new RestRequest
            {
                Resource = BaseInfor.user_login_url,
                Method = Method.Post,
                RequestFormat = DataFormat.Json
            };
            request.AddParameter("username", username);
            request.AddParameter("password", password);
            request.AddParameter("verifyCode", verifyCode);
            request.AddParameter("verifyKey", verifyKey);
            RestResponse response = restClient.Execute(request);
            // RestSharp reports status code 0 when no HTTP reply arrived at all; the method
            // returns false before the body is parsed.
            if (response.StatusCode == 0)
            {
                Debug.WriteLine("无法获得结果：网络不通！");
                return false;
            }

            JObject jsonObj = JObject.Parse(response.Content);
            if (response.IsSuccessful)
            {
                string? resdata = jsonObj["data"].ToString() ?? throw new ArgumentNullException("jsonObj[\"data\"].ToString()");
                // Only the data object of the reply becomes the login result, replacing the
                // previous static value.
                userLoginRes = JsonConvert.DeserializeObject<UserLoginRes>(resdata);
                b = true;
            }
            else
            {
                //false Unauthorized:未经授权的
                int code = (int)jsonObj["code"];
                string message = (string)jsonObj["message"];
                Debug.WriteLine("code:" + code + " message:" + message);
                b = false;
            }


            return b;
        }

        /// <summary>
        /// Sends the login request and returns the parsed data object, or null on any unsuccessful
        /// reply, without touching static state. A transport failure (status 0) also has
        /// IsSuccessful false, so it ends in the else branch and yields null.
        /// </summary>
        public static UserLoginRes? GetUserLoginRes(string username, string password, string verifyCode, string verifyKey)
        {
            UserLoginRes? u;
            RestRequest request = new RestRequest
            {
                Resource = BaseInfor.user_login_url,
                Method = Method.Post,
                RequestFormat = DataFormat.Json
            };
            request.AddParameter("username", username);
            request.AddParameter("password", password);
            request.AddParameter("verifyCode", verifyCode);
            request.AddParameter("verifyKey", verifyKey);
            RestResponse response = restClient.Execute(request);
            if (response.StatusCode == 0)
            {
                Debug.WriteLine("无法获得结果：网络不通！");
                u = null;
            }

            if (response.IsSuccessful)
            {
                JObject jsonObj = JObject.Parse(response.Content);
                // Only the data object of the reply is turned into UserLoginRes.
                string? resdata = jsonObj["data"].ToString() ?? throw new ArgumentNullException("jsonObj[\"data\"].ToString()");
                u = JsonConvert.DeserializeObject<UserLoginRes>(resdata);
            }
            else
            {
                //false Unauthorized:未经授权的
                Debug.WriteLine(response.ErrorMessage);
                u = null;
            }

            return u;
        }

        /// <summary>
        /// ICMP check only. Success requires an echo reply with status Success; any other status,
        /// or an exception such as a host that cannot be resolved, returns false.
        /// </summary>
        public static bool IsNetworkAvailable(string ipAddress)
        {
            try
            {
                Ping p = new Ping();
                PingReply reply = p.Send(ipAddress);

                if (reply.Status == IPStatus.Success)
                    return true;
                return false;
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Checks Wether A Port is Open On Not
        /// </summary>
        /// <param name="hostName">Ip Address or domain name of host</param>
        /// <param name="portNumber">port number</param>
        /// <returns>True if Port is Open else false</returns>
        public static bool IsNetworkAvailable(string hostName, int portNumber)
        {
            // Checks reachability by opening a real TCP connection, which blocks until it connects
            // or fails, and closing it right away. Any exception, such as refused, timed out or
            // unresolved, returns false and is logged at debug level. backgroundWorker_DoWork
            // polls this overload.
            try
            {
                TcpClient tcpClient = new TcpClient(hostName, portNumber);
                Console.WriteLine("Connected to {0}{1}", hostName, portNumber);
                tcpClient.Close();
                return true;
            }
            catch (Exception e)
            {
                Log.Debug(e.Message);

                return false;
            }
        }

        /// <summary>
        /// Uses a client of its own bound to url and sends an empty GET to that address; true means
        /// RestSharp reported the reply as successful, that is, a 2xx status.
        /// </summary>
        public static bool VerifyIsNetOk(string url)
        {
            RestClient client = new RestClient(url);
            RestRequest request = new RestRequest("", Method.Get);
            RestResponse response = client.Execute(request);

            if (response.IsSuccessful)
                Console.WriteLine("URL is accessible.");
            else
                Console.WriteLine("URL is not accessible.");
            return response.IsSuccessful;
        }

        /// <summary>
        /// Gives each newly created document its own excerpt pane, 300 wide and hidden until
        /// something shows it. The pane is stored under the document in customTaskPanes so it can
        /// be found later; any failure is only written to debug output.
        /// </summary>
        private void ThisAddIn_NewDocument(Document doc)
        {
            try
            {
                UserControlExcerpt uc = new();
                Microsoft.Office.Tools.CustomTaskPane ctp = CustomTaskPanes.Add(uc, "摘抄快捷窗");

                customTaskPanes.Add(doc, ctp);
                ctp.Width = 300;
                ctp.Visible = false;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Same pane setup as ThisAddIn_NewDocument for documents being opened; ThisAddIn_Startup
        /// also calls it for the document that is active when the add-in loads.
        /// </summary>
        private void ThisAddIn_OpenDocument(Document doc)
        {
            try
            {
                UserControlExcerpt uc = new();
                Microsoft.Office.Tools.CustomTaskPane ctp = CustomTaskPanes.Add(uc, "摘抄快捷窗");

                customTaskPanes.Add(doc, ctp);
                ctp.Width = 300;
                ctp.Visible = false;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Write(ex.ToString());
            }
        }

        /// <summary>
        /// Sets up the log (debug output and a daily file under logs\), the cache folder and the
        /// excerpt pane of each document, then runs the startup sequence in backgroundWorker.
        /// </summary>
        private void ThisAddIn_Startup(object sender, System.EventArgs e)
        {
            // 获取项目目录的根目录
            string? rootDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // Logs at Debug level and above to the debugger output and to a file under logs next
            // to the add-in; with the daily rolling interval, Serilog inserts the date before the
            // extension and starts a new file each day.
            Log.Logger = new LoggerConfiguration()
                .MinimumLevel.Debug()
                .WriteTo.Debug()
                .WriteTo.File(Path.Combine(rootDirectory, "logs", "zentevan-.log"), rollingInterval: RollingInterval.Day)
                .CreateLogger();

            // 缓存目录，关闭时清空
            Directory.CreateDirectory(Path.Combine(rootDirectory, "Resources", "cache"));

            // 每个文档一个摘抄快捷窗，包括启动时已打开的文档
            ((ApplicationEvents4_Event)Application).NewDocument += ThisAddIn_NewDocument;
            Application.DocumentOpen += ThisAddIn_OpenDocument;
            // Documents opened before the handlers were attached raise no events, so the active
            // one is given its pane here; this call covers only the active document.
            if (Application.Documents.Count > 0)
                ThisAddIn_OpenDocument(Application.ActiveDocument);

            // The handlers are attached once, here, before the first RunWorkerAsync;
            // RunStartupAgain reuses the same worker and must not attach them again.
            backgroundWorker.DoWork += backgroundWorker_DoWork;
            backgroundWorker.ProgressChanged += backgroundWorker_ProgressChanged;
            backgroundWorker.RunWorkerCompleted += backgroundWorker_RunWorkerCompleted;
            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Cleanup order: the synthesizer is disposed, the cache folder is emptied, and the log is
        /// flushed last so buffered entries reach the file before the add-in unloads.
        /// </summary>
        private void ThisAddIn_Shutdown(object sender, System.EventArgs e)
        {
            //释放资源
            speech.Dispose();


            // 获取项目目录的根目录
            string? rootDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // 获取项目目录中的cache文件夹的路径
            string cacheDirectory = Path.Combine(rootDirectory, "Resources", "cache");

            CommonTools.ClearDirectory(cacheDirectory);

            Log.CloseAndFlush();
        }

        #region VSTO 生成的代码

        /// <summary>
        /// Created in InitializeControls and disposed in OnShutdown; ThisAddIn_NewDocument and
        /// ThisAddIn_OpenDocument add their panes to this collection.
        /// </summary>
        internal Microsoft.Office.Tools.CustomTaskPaneCollection CustomTaskPanes;
        internal Microsoft.Office.Tools.SmartTagCollection VstoSmartTags;

        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
        internal Microsoft.Office.Interop.Word.Application Application;

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public ThisAddIn(global::Microsoft.Office.Tools.Word.ApplicationFactory factory, global::System.IServiceProvider serviceProvider) : base(factory, serviceProvider, "AddIn", "ThisAddIn")
        {
            // The factory is stored globally before Initialize, because InitializeControls creates
            // the task pane and smart tag collections from Globals.Factory.
            Globals.Factory = factory;
        }

        /// <summary>
        /// 用于初始化外接程序项目的类。
        /// 此方法的代码体是由 VSTO 设计器生成的，
        /// 其中预定义了要在外接程序启动时执行的
        /// 其他启动代码。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override void Initialize()
        {
            // The order here matters: Application and Globals.ThisAddIn are set before the cached
            // data, controls and data are initialized, so later steps and the Startup handler can
            // rely on them.
            base.Initialize();
            this.Application = this.GetHostItem<global::Microsoft.Office.Interop.Word.Application>(typeof(global::Microsoft.Office.Interop.Word.Application), "Application");
            Globals.ThisAddIn = this;
            global::System.Windows.Forms.Application.EnableVisualStyles();
            this.InitializeCachedData();
            this.InitializeControls();
            this.InitializeComponents();
            this.InitializeData();
        }

        /// <summary>
        /// 执行与特定区域设置相关的初始化。
        /// 如果控件的 RightToLeft 属性的值已开启该选项，则显示在控件中的文本字符串
        /// 可以显示为从右到左的文本字符串。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override void FinishInitialization()
        {
            // InternalStartup attaches ThisAddIn_Startup and ThisAddIn_Shutdown before OnStartup
            // raises Startup, so the startup handler is already attached when the event fires.
            this.InternalStartup();
            this.OnStartup();
        }

        /// <summary>
        /// 为数据绑定准备应用程序对象。
        /// 从控件填充数据前始终调用此方法以确保
        /// 正确初始化应用程序对象值以进行数据绑定。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override void InitializeDataBindings()
        {
            this.BeginInitialization();
            this.BindToData();
            this.EndInitialization();
        }

        /// <summary>
        /// 启动此控件以及它包含的所有控件和设备的数据初始化。
        ///如果设备已经初始化它的缓存，则此方法为无操作。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private void InitializeCachedData()
        {
            // Without a data host there is nothing to fill; cached data is loaded only when the
            // host reports its cache as initialized.
            if ((this.DataHost == null))
            {
            }
            else if (this.DataHost.IsCacheInitialized)
            {
                this.DataHost.FillCachedData(this);
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private void InitializeData()
        {
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private void BindToData()
        {
        }

        /// <summary>
        /// 启动属性的缓存。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        private void StartCaching(string MemberName)
        {
            this.DataHost.StartCaching(this, MemberName);
        }

        /// <summary>
        /// 停止属性的缓存。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        private void StopCaching(string MemberName)
        {
            this.DataHost.StopCaching(this, MemberName);
        }

        /// <summary>
        /// 确定属性是否已缓存。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        private bool IsCached(string MemberName)
        {
            return this.DataHost.IsCached(this, MemberName);
        }

        /// <summary>
        /// 启动此控件以及它包含的所有控件和设备的初始化。
        /// 如果设备已初始化，则此方法为无操作。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private void BeginInitialization()
        {
            // Begins initialization on the add-in and then on both collections; EndInitialization
            // closes them in the reverse order.
            this.BeginInit();
            this.CustomTaskPanes.BeginInit();
            this.VstoSmartTags.BeginInit();
        }

        /// <summary>
        /// 完成此控件和它所包含的所有控件与设备的初始化。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private void EndInitialization()
        {
            // Ends initialization in the reverse of the order used in BeginInitialization, the
            // collections first and the add-in last.
            this.VstoSmartTags.EndInit();
            this.CustomTaskPanes.EndInit();
            this.EndInit();
        }

        /// <summary>
        /// 初始化此控件中的所有宿主控件。此方法为控件中的宿主控件
        /// 提供了与 InitializeComponent 方法类似的功能。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private void InitializeControls()
        {
            // Both collections belong to this add-in; the excerpt panes created per document live
            // in CustomTaskPanes until OnShutdown disposes it.
            this.CustomTaskPanes = Globals.Factory.CreateCustomTaskPaneCollection(null, null, "CustomTaskPanes", "CustomTaskPanes", this);
            this.VstoSmartTags = Globals.Factory.CreateSmartTagCollection(null, null, "VstoSmartTags", "VstoSmartTags", this);
        }

        /// <summary>
        /// 初始化宿主控件中的所有设备。此方法为控件中的设备提供了
        /// 类似于 InitializeComponent 方法的功能。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private void InitializeComponents()
        {
        }

        /// <summary>
        /// 检查属性是否优先填充，即在缓存为空时才填充。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        private bool NeedsFill(string MemberName)
        {
            return this.DataHost.NeedsFill(this, MemberName);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override void OnShutdown()
        {
            // Disposing CustomTaskPanes removes all excerpt panes; the customTaskPanes dictionary
            // still holds references to them afterwards.
            this.VstoSmartTags.Dispose();
            this.CustomTaskPanes.Dispose();
            base.OnShutdown();
        }

        #endregion

        /// <summary>
        /// Attaches the lifecycle handlers; FinishInitialization calls it once, just before Startup
        /// is raised.
        /// </summary>
        private void InternalStartup()
        {
            this.Startup += new System.EventHandler(ThisAddIn_Startup);
            this.Shutdown += new System.EventHandler(ThisAddIn_Shutdown);
        }
    }
}
