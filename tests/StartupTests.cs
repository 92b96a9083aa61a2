/*
 * Starts the add-in through AddInHost's Start against a seeded server and checks what start-up
 * leaves behind: which ribbon buttons are enabled, which dialogs appear, and what lands in the
 * registry and the server's operation log. It also checks how version, trial and subscription
 * checks gate paid buttons. Each test calls Start, sometimes with a seed callback that edits the
 * server's users, versions, logs or subscriptions before sign-in, then reads shared static state
 * such as Ribbon, Dialogs, Server, BaseInfor and ThisAddIn. Messages raised by the sign-in worker
 * are awaited with Dialogs.WaitFor rather than read from Dialogs.Texts at once.
 */
using System;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Tools.Ribbon;
using Newtonsoft.Json.Linq;
using Xunit;
using static ZenteVan.Tests.AddInHost;

namespace ZenteVan.Tests
{
    /// <summary>The start: the add-in loaded as the host does, the sign-in worker and the paid-button gate.</summary>
    public class StartupTests
    {
        /// <summary>
        /// Flattens every item of every group of every tab, so one assertion can cover the whole
        /// ribbon.
        /// </summary>
        static RibbonControl[] Controls => Ribbon.Tabs.SelectMany(t => t.Groups).SelectMany(g => g.Items).ToArray();

        [Fact]
        public void WithNoSavedUserTheRibbonLoadsDisabledButSignInAndRegister()
        {
            // Passing a null user starts as on a machine with no saved sign-in; the first-install
            // message is awaited before the button states are read, so the worker has reached that
            // point.
            Start(user: null);
            Assert.True(Dialogs.WaitFor("从未在本机上安装过"));
            Assert.NotEmpty(Ribbon.Tabs.SelectMany(t => t.Groups));
            Assert.True(Ribbon.button32.Enabled && Ribbon.button34.Enabled);
            Assert.False(Ribbon.button45.Enabled);
            Assert.False(Ribbon.button37.Enabled);
        }

        [Fact]
        public void EachNewOrOpenedDocumentGetsItsOwnHiddenExcerptPane()
        {
            // Covers the three ways a document appears: the start-up document, one added from the
            // blank template and one opened from disk.
            Start();
            var first = Doc;
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "pane-test.docx");
            first.SaveAs2(path);
            // The assignment inside the argument list runs after the first argument is read, so
            // the copy goes to the "-copy" file and path then names that copy, a different file
            // from the one first was saved as.
            System.IO.File.Copy(path, path = path.Replace(".docx", "-copy.docx"), true);
            var added = App.Documents.Add(BlankTemplate);
            var opened = App.Documents.Open(path);
            foreach (var doc in new[] { first, added, opened })
            {
                var pane = AddIn.customTaskPanes[doc];
                Assert.Equal(300, pane.Width);
                Assert.False(pane.Visible);
                Assert.Equal("摘抄快捷窗", pane.Title);
            }
            // Three distinct panes for three documents shows that no pane is shared between
            // documents.
            Assert.Equal(3, AddIn.customTaskPanes.Values.Distinct().Count());
        }

        [Fact]
        public void SignedInStartupEnablesTheRibbonAndLogsClicks()
        {
            Start();
            Assert.Equal("138****5678", Ribbon.button34.Label);
            Assert.Equal("方案集[2]", Ribbon.button37.Label);
            // Separators are excluded; the control's Name is passed as the failure message, so a
            // failing assertion names the disabled control.
            Assert.All(Controls.Where(c => !(c is RibbonSeparator)), c => Assert.True(c.Enabled, c.Name));
            Assert.Equal(BaseInfor.is_debug, Ribbon.group8.Visible);
            Assert.False(BaseInfor.isSubscribed);
            Assert.False(BaseInfor.isTrialExpired);
            // The token from the sign-in reply must also be stored under reg_path in the current
            // user's 64-bit registry view.
            Assert.Equal(ThisAddIn.userLoginRes.Token, RegistryUtil.ReadRegistryValue(RegistryUtil.OpenKey(RegistryUtil.OpenCurrentUser64Key(), BaseInfor.reg_path), "token"));
            Assert.EndsWith("/referral/?parameter=2", BaseInfor.base_uri_user_referral);
            Assert.Empty(Dialogs.Texts);

            // The document gets text before the click; the single log entry carries the user's
            // phone as operName and the clicked button's label as operActionName.
            Text("正文\r");
            Click(Ribbon.button45);
            JObject log = Server.OperLogs.Single();
            Assert.Equal(UserPhone, (string)log["operName"]);
            Assert.Equal(Ribbon.button45.Label, (string)log["operActionName"]);
        }

        [Fact]
        public void AFailedSignInStopsWithItsMessage()
        {
            Start(password: "wrong");
            Assert.True(Dialogs.WaitFor("后台用户登录验证失败"));
            Assert.False(Ribbon.button45.Enabled);
            Assert.Null(ThisAddIn.userLoginRes);
        }

        [Fact]
        public void AnErrorInTheWorkerOrAServerThatStopsAnsweringIsReported()
        {
            // a user name shorter than 4 characters makes the sign-in label's Substring throw in the worker
            Start(user: "abc", seed: s => s.Users.Add(new JObject { ["id"] = 3, ["userName"] = "abc", ["password"] = Password, ["mobile"] = "abc", ["status"] = 1 }));
            // The worker's exception is reported as a start-up error message and leaves the paid
            // button disabled.
            Assert.True(Dialogs.WaitFor("启动流程出错"));
            Assert.False(Ribbon.button45.Enabled);

            // Once the server stops answering, the version list lookup yields null rather than
            // throwing.
            Server.Stop();
            Assert.Null(ThisAddIn.GetSysProductVersionClassList(BaseInfor.product_name));
        }

        [Fact]
        public void ASignInReplyKeepsItsTokenWhereTheNextStartReadsIt()
        {
            // A reply with code 0 whose data holds a token is enough for ExplainJson to store that
            // token, readable by name under reg_path.
            CommonTools.ExplainJson(JObject.Parse("{\"code\":0,\"message\":\"登录成功\",\"data\":{\"token\":\"t-1\"}}"));
            Assert.Equal("t-1", RegistryUtil.GetRegistryValue("token", BaseInfor.reg_path));
        }

        [Fact]
        public void ADisabledVersionStops()
        {
            // The seed marks version 1.0.0 as disabled (isEnabled "0") before sign-in, so start-up
            // stops with the disabled-version message.
            Start(seed: s => s.Versions.Single(v => (string)v["productVersion"] == "1.0.0")["isEnabled"] = "0");
            Assert.True(Dialogs.WaitFor("当前版本已停用"));
            Assert.False(Ribbon.button45.Enabled);
        }

        [Fact]
        public void AnOlderEnabledVersionWarnsAndBlinksTheUpgradeLabel()
        {
            Start(seed: s =>
            {
                // The newer entry is a deep clone of the last version with only id and
                // productVersion changed, so its other fields match one the server already serves.
                JObject newer = (JObject)s.Versions.Last().DeepClone();
                newer["id"] = 23; newer["productVersion"] = "1.1.0";
                s.Versions.Add(newer);
            });
            Assert.True(Dialogs.WaitFor("有新版本发布"));
            Assert.True(Ribbon.button1.Enabled && Ribbon.button35.Enabled);
            // timer and timer_Tick are private and reached by reflection; calling the tick
            // directly twice shows it appends an asterisk to the label and then removes it,
            // without waiting on the interval.
            var timer = (System.Windows.Forms.Timer)typeof(Ribbon1).GetField("timer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Ribbon);
            Assert.True(timer.Enabled && timer.Interval > 0);
            MethodInfo tick = typeof(Ribbon1).GetMethod("timer_Tick", BindingFlags.NonPublic | BindingFlags.Instance);
            string label = Ribbon.button35.Label;
            tick.Invoke(Ribbon, new object[] { timer, EventArgs.Empty });
            Assert.Equal(label + "*", Ribbon.button35.Label);
            tick.Invoke(Ribbon, new object[] { timer, EventArgs.Empty });
            Assert.Equal(label, Ribbon.button35.Label);
        }

        [Fact]
        public void AnExpiredSubscriptionRefusesPaidButtons()
        {
            // A subscription whose end date has passed sets both isSubscribed and
            // isSubscribedExpired, and button14 then refuses with the expiry message instead of
            // showing the pane.
            Start(seed: s => s.AddSubscription(2, "2020-01-01", "2020-12-31"));
            Assert.True(BaseInfor.isSubscribed && BaseInfor.isSubscribedExpired);
            Click(Ribbon.button14);
            Assert.True(Dialogs.WaitFor("当前产品已过期"));
            Assert.False(AddIn.customTaskPanes[Doc].Visible);
        }

        [Fact]
        public void APaidButtonWorksWithinTheTrialAndIsRefusedAfterIt()
        {
            Start();
            Click(Ribbon.button14);
            Assert.True(AddIn.customTaskPanes[Doc].Visible);

            // A second Start in the same test reseeds the server; one operation log under the
            // user's phone dated eight days back is enough to make isTrialExpired true.
            Start(seed: s => s.OperLogs.Add(new JObject { ["id"] = 1, ["operName"] = UserPhone, ["title"] = "GARDEBEX", ["operActionName"] = "表题注",
                ["status"] = 1, ["operTime"] = DateTime.Now.AddDays(-8).ToString("yyyy-MM-dd HH:mm:ss") }));
            Assert.False(BaseInfor.isSubscribed);
            Assert.True(BaseInfor.isTrialExpired);
            Click(Ribbon.button14);
            Assert.True(Dialogs.WaitFor("试用已结束"));
            Assert.False(AddIn.customTaskPanes[Doc].Visible);
        }
    
        [Fact]
        public void ShutdownEmptiesTheCacheAndFlushesTheLog()
        {
            Start();
            // A file placed in the cache folder before RunShutdown must be gone after it.
            string cached = System.IO.Path.Combine(BaseDir, "Resources", "cache", "left.docx");
            System.IO.File.WriteAllText(cached, "x");
            AddIn.RunShutdown();
            Assert.False(System.IO.File.Exists(cached));
            ThisAddIn.speech = new System.Speech.Synthesis.SpeechSynthesizer();
            // The newest log file is opened with FileShare.ReadWrite so the read is not refused
            // while the logger still holds the file open for writing.
            string log = System.IO.Directory.GetFiles(System.IO.Path.Combine(BaseDir, "logs")).OrderBy(System.IO.File.GetLastWriteTime).Last();
            using (var reader = new System.IO.StreamReader(new System.IO.FileStream(log, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite)))
                Assert.Contains("IniThisAddInAll<<<", reader.ReadToEnd());
        }
    }
}
