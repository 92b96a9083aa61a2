/*
 * Helpers for an Office ribbon add-in that call a backend REST API, either through RestSharp with
 * the base URI in BaseInfor and the bearer token in ThisAddIn.userLoginRes, or through raw
 * HttpWebRequest. They log in, load profile and subscription data, record button usage and update
 * records, switch ribbon controls on and off, and handle registry, file, clipboard and process
 * chores. Results go into static fields such as BaseInfor.user_login_token, BaseInfor.username,
 * BaseInfor.wbRequest and BaseInfor.sysProductVersionList, which other methods read. The trial
 * check chains GetCurrentUserPdtListLogCountAndStartDateTime into GetDateAfterDays and counts the
 * log entries that AddPdtOperLog writes. IniLogin reads the token that ExplainJson stored in the
 * registry, using GetPersonalInfoByToken, and then enables the ribbon.
 */
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using RestSharp;
using Serilog;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using static ZenteVan.Gfast.SysProductVersion.Dao.SysProductVersionList;
using Directory = System.IO.Directory;
using File = System.IO.File;
using Path = System.IO.Path;

namespace ZenteVan
{
    /// <summary>
    /// Holds no fields of its own: all shared state lives in BaseInfor, ThisAddIn and
    /// Globals.Ribbons. Every member is static except CheckPwdComplexity, which can only be called
    /// on an instance.
    /// </summary>
    class CommonTools
    {
        /// <summary>
        /// 判断控制是否过期
        /// </summary>
        public static bool IsTrialExpired()
        {
            //获取当前用户在平台查询日志中的查询次数，最近一次查询日期
            var (count, startDateTime) = GetCurrentUserPdtListLogCountAndStartDateTime();

            // A count of 0 means no usage entries were found, so the trial has not started. The
            // helper also returns 0 with an empty date after a failed request or an exception.
            // This check must come before GetDateAfterDays, because that method throws a
            // FormatException on the empty date string returned with a zero count.
            if (count == 0)
            {
                return false;
            }
            //获取控制试用期限的日期
            string dateThresh = GetDateAfterDays(startDateTime,7);
            // The threshold is midnight at the start of the seventh day after the logged entry,
            // because GetDateAfterDays drops the time. For example, an entry at 15:20 on day D
            // gives the threshold 00:00 on day D+7.
            DateTime providedDate = DateTime.ParseExact(dateThresh, "yyyy-MM-dd", CultureInfo.InvariantCulture);
            DateTime now = DateTime.Now;
            // The comparison uses local time against that midnight. The trial therefore covers the
            // rest of day D plus six full days, and it counts as expired from the first moment of
            // day D+7.
            if(now > providedDate)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //判断是否为付费订阅用户且订阅是否已过期？
        public static (int, bool, string) IsSubscribedExpired()
        {
            // The first value of the returned tuple is the total number of subscription records.
            // It is -1 only when an exception was caught, and it stays 0 when the request failed
            // or the server reported a non-zero code. Callers can tell "no subscription" apart
            // from "check failed" only by that -1.
            int total = 0;
            bool isExpired = false;
            string message = string.Empty;
            try
            {
                // Each call builds a new client against BaseInfor.base_uri_gfast instead of using
                // ThisAddIn.restClient. All three configure delegates are null, so the client runs
                // with default settings.
                var client = new RestClient(
                  BaseInfor.base_uri_gfast,
                  configureRestClient: null,
                  configureDefaultHeaders: null,
                  configureSerialization: null
                  );

                var request = new RestRequest("/api/v1/hy/hySubscriptions/list", Method.Get);

                // This needs a completed login. If ThisAddIn.userLoginRes or its UserInfo is null,
                // the NullReferenceException is caught below and the method returns -1.
                request.AddHeader("Authorization", "Bearer " + ThisAddIn.userLoginRes.Token);

                // With a GET request these parameters go into the query string. The product id is
                // fixed at 1, and the final true asks RestSharp to URL-encode the value.
                request.AddParameter("memberID", ThisAddIn.userLoginRes.UserInfo.Id, true);
                request.AddParameter("productID", 1, true);

                var response = client.Execute(request);
                // The body is parsed before IsSuccessful is checked. An empty body or a body that
                // is not a JSON object throws, and the catch turns that into -1, even for an HTTP
                // error.
                var resultJson = JObject.Parse(response.Content);

                if (response.IsSuccessful)
                {
                    // The server wraps results in an envelope with code, message and data. A code
                    // of 0 means the call succeeded at the application level, whatever the HTTP
                    // status was.
                    int code = (int)resultJson["code"];
                    if (code == 0)
                    {
                        total = (int)resultJson["data"]["total"];
                        if (total == 0)
                        {
                            return (total, isExpired, string.Empty);
                        }
                        // Only the last entry of data.list is used; the order of the list comes
                        // from the server. Both dates must be exactly in the yyyy-MM-dd format, or
                        // ParseExact throws and the result becomes -1.
                        string from = resultJson["data"]["list"].Last["startDate"].ToString();
                        string to = resultJson["data"]["list"].Last["endDate"].ToString();
                        message = "订阅用户，开始日期：" + from + "，结束日期：" + to;
                        DateTime startDate = DateTime.ParseExact(from, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                        DateTime endDate = DateTime.ParseExact(to, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                        DateTime currentDate = DateTime.Today;
                        // Both ends are inclusive and are compared against today's date at
                        // midnight. For example, if the end date is day E, the subscription is
                        // still valid on day E and counts as expired from day E+1. A date before
                        // the start date also counts as expired.
                        if (currentDate >= startDate && currentDate <= endDate)
                        {
                            isExpired = false;
                            message = message + "，未过期！";
                        }
                        else
                        {
                            isExpired = true;
                            message = message + "，已过期！";
                        }
                        return (total, isExpired, message);
                    }
                    else
                    {
                        // A non-zero code shows the server message in a modal dialog. Execution
                        // then falls through to the final return with total 0, not expired, and an
                        // empty message.
                        String MsgInfo = (string)resultJson["message"];
                        MessageBox.Show(MsgInfo + "！\r\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    }
                }
                else
                {
                    // On an HTTP failure the code and message are still read from the body, for
                    // debug output only. If the body has no "code" key, the int conversion throws
                    // and the catch reports -1.
                    int code = (int)resultJson["code"];
                    string msg = (string)resultJson["message"];
                    System.Diagnostics.Debug.WriteLine("code:" + code + " message:" + msg);
                }
                // Only the non-zero-code and HTTP-failure paths reach this line. Total is still 0
                // and the message is still empty here.
                return (total, isExpired, message);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                return (-1, isExpired, string.Empty);
            }
        }
        /// <summary>
        /// 获取当前用户在平台查询日志中的查询次数，最近一次查询日期
        /// </summary>
        /// <returns></returns>
        public static (int, string) GetCurrentUserPdtListLogCountAndStartDateTime()
        {
            // The method returns the number of usage entries recorded for the current user,
            // together with the operTime text of the last entry in the list. The date text stays
            // empty whenever the count is 0 or the call fails.
            int total = 0;
            string startDateTime = string.Empty;
            try
            {

                // A separate client is built per call, as in IsSubscribedExpired. The same
                // precondition applies: ThisAddIn.userLoginRes must be filled, or the
                // NullReferenceException lands in the catch.
                var client = new RestClient(
                  BaseInfor.base_uri_gfast,
                  configureRestClient: null,
                  configureDefaultHeaders: null,
                  configureSerialization: null
                  );

                var request = new RestRequest("/api/v1/system/pdtOperLog/list", Method.Get);

                request.AddHeader("Authorization", "Bearer " + ThisAddIn.userLoginRes.Token);

                // The title filter matches the fixed title that AddPdtOperLog writes, so the count
                // covers button-click entries. The user filter uses the login response's user
                // name.
                request.AddParameter("title", "GARDEBEX");
                request.AddParameter("operName", ThisAddIn.userLoginRes.UserInfo.UserName);

                var response = client.Execute(request);
                var resultJson = JObject.Parse(response.Content);

                if (response.IsSuccessful)
                {
                    int code = (int)resultJson["code"];
                    if (code == 0)
                    {
                        total = (int)resultJson["data"]["total"];
                        if (total == 0)
                        {
                            return (total, startDateTime);
                        }
                        // This text is passed to GetDateAfterDays, which accepts only "yyyy-MM-dd
                        // HH:mm:ss". AddPdtOperLog writes operTime in that format.
                        startDateTime = resultJson["data"]["list"].Last["operTime"].ToString();
                    }
                    else
                    {
                        // A non-zero code shows the server message and returns (0, "").
                        // IsTrialExpired reads that as a trial that has not started.
                        String MsgInfo = (string)resultJson["message"];
                        MessageBox.Show(MsgInfo + "！\r\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    }
                }
                else
                {
                    // On an HTTP failure the envelope is still parsed for debug output. If the
                    // body is not JSON or has no "code", the code throws into the catch below.
                    int code = (int)resultJson["code"];
                    string msg = (string)resultJson["message"];
                    System.Diagnostics.Debug.WriteLine("code:" + code + " message:" + msg);
                }
                return (total, startDateTime);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                // Exceptions also map to (0, ""). So a network error makes IsTrialExpired report
                // the trial as not expired.
                return (0, string.Empty);
            }
        }


        //获取以指定日期时间为基准往后指定天数的日期
        public static string GetDateAfterDays(string dateString, int days)
        {
            // The input must match this pattern exactly, down to two-digit hours and seconds. Any
            // other text, including an empty string, makes ParseExact throw a FormatException back
            // to the caller.
            string fmt = "yyyy-MM-dd HH:mm:ss";
            DateTime date1 = DateTime.ParseExact(dateString, fmt, CultureInfo.InvariantCulture);

            // A negative value for days moves the date backwards.
            DateTime date2 = date1.AddDays(days);
            // Only the date part is kept, so the time is lost. For example, 23:59:59 on day D plus
            // 7 days gives the text for day D+7, the same as 00:00:00 on day D would.
            string result = date2.ToString("yyyy-MM-dd");

            return result;
        }

        /// <summary>
        /// 获取方案列表作为提示信息
        /// </summary>
        public static string RetrieveSchemeList()
        {
            // The method returns the raw JSON text of the "data" field of the scheme list. It
            // returns an empty string on a non-zero code, an HTTP failure or an exception, so
            // callers cannot tell "no schemes" apart from an error by the result alone.
            try
            {
                var client = new RestClient(
                  BaseInfor.base_uri_gfast,
                  configureRestClient: null,
                  configureDefaultHeaders: null,
                  configureSerialization: null
                  );

                var request = new RestRequest("/api/v1/scheme/scheme/list", Method.Get);

                request.AddHeader("Authorization", "Bearer " + ThisAddIn.userLoginRes.Token);


                var response = client.Execute(request);
                var resultJson = JObject.Parse(response.Content);

                String data = String.Empty;

                if (response.IsSuccessful)
                {
                    int code = (int)resultJson["code"];
                    if (code == 0)
                    {
                        // ToString on a JToken gives indented JSON text, not just the scalar
                        // value, so callers get the whole data node as formatted JSON.
                        data = resultJson["data"].ToString();
                    }
                    else
                    {
                        String MsgInfo = (string)resultJson["message"];
                        MessageBox.Show(MsgInfo + "！\r\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    }
                }
                else
                {
                    int code = (int)resultJson["code"];
                    string msg = (string)resultJson["message"];
                    System.Diagnostics.Debug.WriteLine("code:" + code + " message:" + msg);
                }
                return data;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// This copies the name of each Office add-in subkey under HKEY_CURRENT_USER into the
        /// matching AddinsWL key listed in the dictionary. Each name is written as a string value
        /// whose data is the name itself.
        /// </summary>
        private static void AddRegistertToWPS()
        {
            try
            {
                RegistryKey softUser = Registry.CurrentUser;
                Dictionary<string, string> keys = new Dictionary<string, string>
                {
                { "Software\\Microsoft\\Office\\Excel\\Addins", @"Software\Kingsoft\Office\ET\AddinsWL" },
                { "Software\\Microsoft\\Office\\PowerPoint\\Addins", @"Software\Kingsoft\Office\WPP\AddinsWL" },
                { "Software\\Microsoft\\Office\\Word\\Addins", @"Software\Kingsoft\Office\WPS\AddinsWL" }
                };
                foreach (var item in keys)
                {
                    // CreateSubKey runs before the source key is checked, so the target key is
                    // created even when the Office Addins key is missing and the loop moves on.
                    using (RegistryKey wpsKey = softUser.CreateSubKey(item.Value))
                    using (var softUserKey = softUser.OpenSubKey(item.Key, true))
                    {
                        // OpenSubKey returns null when the key does not exist. Continuing here
                        // skips that application; both using blocks still dispose the keys that
                        // were opened.
                        if (softUserKey == null) continue;
                        var names = softUserKey.GetSubKeyNames();
                        foreach (var nameItem in names)
                        {
                            // Writing a value that already exists overwrites it, so running this
                            // again gives the same result.
                            wpsKey.SetValue(nameItem, nameItem, RegistryValueKind.String);
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// This signs in with a URL-encoded form post, keeps the session cookies, fetches a second
        /// page with those cookies and opens the saved HTML with the shell's default handler.
        /// Nothing here catches exceptions: network errors, error statuses and file errors all
        /// reach the caller.
        /// </summary>
        public static void OpenUrl(string loginUrl, string username, string password, string forwordUrl)
        {
            //打开需要验证的页面
            CookieContainer container = new CookieContainer();

            //1.先向loginurl发送请求信息
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(loginUrl);
            request.Method = "POST"; //表示请求
            request.ContentType = "application/x-www-form-urlencoded";//用来编码头部信息
            // The same CookieContainer is set on both requests. This is how the session cookie
            // from the login response is sent with the follow-up GET.
            request.CookieContainer = container;
            // HttpUtility.UrlEncode escapes the user name and password, so characters such as & or
            // = cannot break the form. Spaces become '+'.
            string postData = "username=" + System.Web.HttpUtility.UrlEncode(username) + "&password=" + System.Web.HttpUtility.UrlEncode(password) + "&verifyCode=v6b4";//提交数据
            byte[] btBodys = Encoding.UTF8.GetBytes(postData);
            // ContentLength must be set before GetRequestStream is called, and it must equal the
            // byte count, not the character count. Chinese characters take three bytes each in
            // UTF-8.
            request.ContentLength = btBodys.Length;
            using (Stream stream = request.GetRequestStream())
            {

                stream.Write(btBodys, 0, btBodys.Length);
            }
            //接受服务器反馈
            HttpWebResponse res = (HttpWebResponse)request.GetResponse();
            // The login response body is never read. Closing it releases the connection, and any
            // cookies it set are already in the container.
            res.Close();

            //2.然后访问forwordurl，取得信息
            HttpWebRequest forwordRequest = (HttpWebRequest)HttpWebRequest.Create(forwordUrl);

            forwordRequest.Method = "GET";
            forwordRequest.CookieContainer = container; //使用上次请求容器
            HttpWebResponse forwordRes = (HttpWebResponse)forwordRequest.GetResponse();
            using (StreamReader reader = new StreamReader(forwordRes.GetResponseStream()))
            {
                string html = reader.ReadToEnd();

                // 保存内部页面内容到临时文件
                string tempFilePath = Path.Combine(Path.GetTempPath(), "internal_page.html");
                // The file name is fixed, so each call overwrites the previous page in the temp
                // folder.
                File.WriteAllText(tempFilePath, html);

                // 使用默认浏览器打开页面
                System.Diagnostics.Process.Start(tempFilePath);

            }
        }

        /// <summary>
        /// The method returns an empty string when both inputs are equal and an error message
        /// otherwise. The == comparison is ordinal and case-sensitive, and two null values count as
        /// equal.
        /// </summary>
        public static string CheckPwd(string pwd1, string pwd2)
        {
            string strErrorInfo = string.Empty;
            if (pwd1 != pwd2)
            {
                strErrorInfo = "两次输入的密码不一致！";
                return strErrorInfo;
            }
            else
            {
                return strErrorInfo;
            }
        }

        /// <summary>
        /// The method accepts exactly 8 characters and no other length. A null password throws a
        /// NullReferenceException.
        /// </summary>
        public static string CheckPwdLength(string pwd)
        {
            string strErrorInfo = string.Empty;
            if (pwd.Length != 8)
            {
                strErrorInfo = "密码长度需要等于8！";
                return strErrorInfo;
            }
            else
            {
                return strErrorInfo;
            }
        }

        /// <summary>
        /// Every control switched on by EnableAccessSetting is switched off here.
        /// EnableAccessSettingSuper then switches five of them back on, so those stay usable
        /// without a login.
        /// </summary>
        public static void DisableAccessSetting()
        {
            // The order matters: EnableAccessSettingSuper runs after these lines. If it ran first,
            // the lines below would switch its five controls off again.
            Globals.Ribbons.Ribbon1.btnAlignCenterInlineShapes.Enabled = false;
            Globals.Ribbons.Ribbon1.button1.Enabled = false;
            Globals.Ribbons.Ribbon1.button10.Enabled = false;
            Globals.Ribbons.Ribbon1.button11.Enabled = false;
            Globals.Ribbons.Ribbon1.button12.Enabled = false;
            Globals.Ribbons.Ribbon1.button13.Enabled = false;
            Globals.Ribbons.Ribbon1.button14.Enabled = false;
            Globals.Ribbons.Ribbon1.button15.Enabled = false;
            Globals.Ribbons.Ribbon1.button16.Enabled = false;
            Globals.Ribbons.Ribbon1.button17.Enabled = false;
            Globals.Ribbons.Ribbon1.button18.Enabled = false;
            Globals.Ribbons.Ribbon1.button19.Enabled = false;
            Globals.Ribbons.Ribbon1.button2.Enabled = false;
            Globals.Ribbons.Ribbon1.button20.Enabled = false;
            Globals.Ribbons.Ribbon1.button21.Enabled = false;
            Globals.Ribbons.Ribbon1.button22.Enabled = false;
            Globals.Ribbons.Ribbon1.button23.Enabled = false;
            Globals.Ribbons.Ribbon1.button24.Enabled = false;
            Globals.Ribbons.Ribbon1.button3.Enabled = false;
            Globals.Ribbons.Ribbon1.button32.Enabled = false;
            Globals.Ribbons.Ribbon1.button34.Enabled = false;
            Globals.Ribbons.Ribbon1.button35.Enabled = false;
            Globals.Ribbons.Ribbon1.button37.Enabled = false;
            Globals.Ribbons.Ribbon1.button38.Enabled = false;
            Globals.Ribbons.Ribbon1.button39.Enabled = false;
            Globals.Ribbons.Ribbon1.button4.Enabled = false;
            Globals.Ribbons.Ribbon1.button5.Enabled = false;
            Globals.Ribbons.Ribbon1.button6.Enabled = false;
            Globals.Ribbons.Ribbon1.button7.Enabled = false;
            Globals.Ribbons.Ribbon1.button8.Enabled = false;
            Globals.Ribbons.Ribbon1.button9.Enabled = false;
            Globals.Ribbons.Ribbon1.toggleButton1.Enabled = false;
            Globals.Ribbons.Ribbon1.toggleButton2.Enabled = false;
            Globals.Ribbons.Ribbon1.toggleButton3.Enabled = false;
            //设置可以触发按钮
            EnableAccessSettingSuper();
        }

        /// <summary>
        /// This switches on the same set of controls that DisableAccessSetting switches off. A
        /// control added to one list has to be added to the other, or it will stay stuck in one
        /// state.
        /// </summary>
        public static void EnableAccessSetting()
        {
            Globals.Ribbons.Ribbon1.btnAlignCenterInlineShapes.Enabled = true;
            Globals.Ribbons.Ribbon1.button1.Enabled = true;
            Globals.Ribbons.Ribbon1.button10.Enabled = true;
            Globals.Ribbons.Ribbon1.button11.Enabled = true;
            Globals.Ribbons.Ribbon1.button12.Enabled = true;
            Globals.Ribbons.Ribbon1.button13.Enabled = true;
            Globals.Ribbons.Ribbon1.button14.Enabled = true;
            Globals.Ribbons.Ribbon1.button15.Enabled = true;
            Globals.Ribbons.Ribbon1.button16.Enabled = true;
            Globals.Ribbons.Ribbon1.button17.Enabled = true;
            Globals.Ribbons.Ribbon1.button18.Enabled = true;
            Globals.Ribbons.Ribbon1.button19.Enabled = true;
            Globals.Ribbons.Ribbon1.button2.Enabled = true;
            Globals.Ribbons.Ribbon1.button20.Enabled = true;
            Globals.Ribbons.Ribbon1.button21.Enabled = true;
            Globals.Ribbons.Ribbon1.button22.Enabled = true;
            Globals.Ribbons.Ribbon1.button23.Enabled = true;
            Globals.Ribbons.Ribbon1.button24.Enabled = true;
            Globals.Ribbons.Ribbon1.button3.Enabled = true;
            Globals.Ribbons.Ribbon1.button32.Enabled = true;
            Globals.Ribbons.Ribbon1.button34.Enabled = true;
            Globals.Ribbons.Ribbon1.button35.Enabled = true;
            Globals.Ribbons.Ribbon1.button37.Enabled = true;
            Globals.Ribbons.Ribbon1.button38.Enabled = true;
            Globals.Ribbons.Ribbon1.button39.Enabled = true;
            Globals.Ribbons.Ribbon1.button4.Enabled = true;
            Globals.Ribbons.Ribbon1.button5.Enabled = true;
            Globals.Ribbons.Ribbon1.button6.Enabled = true;
            Globals.Ribbons.Ribbon1.button7.Enabled = true;
            Globals.Ribbons.Ribbon1.button8.Enabled = true;
            Globals.Ribbons.Ribbon1.button9.Enabled = true;
            Globals.Ribbons.Ribbon1.toggleButton1.Enabled = true;
            Globals.Ribbons.Ribbon1.toggleButton2.Enabled = true;
            Globals.Ribbons.Ribbon1.toggleButton3.Enabled = true;
        }

        /// <summary>
        /// These five controls are the ones left usable after DisableAccessSetting. The list must
        /// stay a subset of the controls handled there.
        /// </summary>
        public static void EnableAccessSettingSuper()
        {
            Globals.Ribbons.Ribbon1.button32.Enabled = true;
            Globals.Ribbons.Ribbon1.button34.Enabled = true;
            Globals.Ribbons.Ribbon1.button35.Enabled = true;
            Globals.Ribbons.Ribbon1.button37.Enabled = true;
            Globals.Ribbons.Ribbon1.toggleButton1.Enabled = true;
        }

        /// <summary>
        /// This handles a login envelope. On code "0" it saves data.token under "token" in the
        /// registry key at BaseInfor.reg_path, which GetPersonalInfoByToken later reads, and also
        /// keeps it in BaseInfor.user_login_token. Any other code shows the message; the "50" case
        /// does the same thing as the default. The code is returned as a string.
        /// </summary>
        public static string ExplainJson(JObject jsondata)
        {
            // If the envelope has no "code" or "message" key, the indexer gives null and ToString
            // throws a NullReferenceException, which this method does not catch.
            string code = jsondata["code"].ToString();
            string msg = jsondata["message"].ToString();
            switch (code)
            {
                case "0":
                    string strToken = jsondata["data"]["token"].ToString();

                    string regPath = BaseInfor.reg_path;
                    // The helper creates the key if it is missing, so the first successful login
                    // also creates the per-user settings key.
                    RegistryKey key64 = RegistryUtil.CreateRegistryCurrentUserKey(regPath);

                    RegistryUtil.WriteRegistryValue(key64, "token", strToken);
                    BaseInfor.user_login_token = strToken;
                    break;
                case "50":
                    MessageBox.Show(msg + "！\r\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                default:
                    MessageBox.Show(msg + "！\r\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
            }
            return code;
        }
        /// <summary>
        /// 普通get方式获取服务器接口数据
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static String Get(string url)
        {
            // This is a plain GET with no error handling. An error status makes GetResponse throw
            // a WebException straight to the caller.
            String reslut = "";
            HttpWebRequest req = WebRequest.Create(url) as System.Net.HttpWebRequest;
            HttpWebResponse rsp = req.GetResponse() as System.Net.HttpWebResponse;
            Stream stream = rsp.GetResponseStream();
            try
            {
                using (StreamReader reader = new StreamReader(stream))
                {

                    reslut = reader.ReadToEnd();
                }
            }
            finally
            {
                // Closing the stream in finally releases it even if reading fails. Disposing the
                // reader has already closed it on the normal path.
                stream.Close();
            }
            return reslut;
        }
        /// <summary>
        /// 链接拼装
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string BuildUrl(string url, Dictionary<string, string> dic)
        {
            // Keys are added as they are, and only values are URL-encoded. For example, "/list"
            // with {a:"1", b:"x y"} gives "/list?a=1&b=x+y". An empty dictionary returns the url
            // unchanged, and a null dictionary throws.
            string reslut = "";
            StringBuilder builder = new StringBuilder();
            builder.Append(url);
            if (dic.Count > 0)
            {
                builder.Append("?");
                // The counter puts '&' before every pair except the first, so the result never
                // contains "?&" or a trailing '&'.
                int i = 0;
                foreach (var item in dic)
                {
                    if (i > 0)
                        builder.Append("&");

                    builder.AppendFormat("{0}={1}", item.Key, System.Web.HttpUtility.UrlEncode(item.Value));

                    i++;
                }
            }
            reslut = builder.ToString();
            return reslut;
        }
        /// <summary>
        /// 会话get请求
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string Get(string token, string url, Dictionary<string, string> dic)
        {
            // The method returns the envelope's code as text, not the data. It returns null when
            // the HTTP call failed and an empty string when an exception was shown in a dialog.
            string str_Result = "";
            // Parameters are encoded the same way as in BuildUrl. An empty dictionary still adds a
            // bare '?' to the URL.
            string paraUrlCoded = string.Join("&", dic.Keys.Select(key => key + "=" + System.Web.HttpUtility.UrlEncode(dic[key])));
            try
            {
                var request = new RestRequest
                {
                    Resource = url + "?" + paraUrlCoded,
                    Method = Method.Get,
                    RequestFormat = DataFormat.Json
                };
                request.AddHeader("Authorization", "Bearer " + token);
                // The client has no base URL, so the url argument must be absolute for the request
                // to resolve.
                var restClient = new RestClient();
                RestResponse response = restClient.Execute(request);
                if (response.IsSuccessful)
                {
                    JObject jsondata = JObject.Parse(response.Content);
                    string code = jsondata["code"].ToString();
                    string msg = jsondata["message"].ToString();

                    str_Result = jsondata["code"].ToString();

                    // Code "401" in the envelope means the token has expired. A modal login form
                    // then blocks until the user closes it, and the method still returns "401".
                    if (code == "401")
                    {
                        MessageBox.Show("登录信息已经过期，请重新登录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        FormLogin formLogin = new FormLogin();
                        formLogin.ShowDialog();
                    }
                }
                else
                {
                    System.Diagnostics.Debug.WriteLine(response);
                    str_Result = null;
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return str_Result;
        }

        /// <summary>
        /// The method returns whether the HTTP call succeeded; the server's envelope code is not
        /// checked. It runs on the shared ThisAddIn.restClient.
        /// </summary>
        public static bool ResetPwd(string token, string id, string pwd, string resetPwdUrl, Method method = Method.Put)
        {
            bool flag = false;

            var request = new RestRequest
            {
                Resource = resetPwdUrl,//api end point
                Method = method, //choose from one of enum options
                RequestFormat = DataFormat.Json
            };
            request.AddHeader("Authorization", "Bearer " + token);
            // Without a JSON body, RestSharp sends these GetOrPost parameters as a form-encoded
            // body for PUT, or in the query string for GET.
            request.AddParameter("userId", id, true);
            request.AddParameter("password", pwd, true);
            RestResponse response = ThisAddIn.restClient.Execute(request);
            // If the body is not JSON, this parse throws to the caller even after a successful
            // status, and no result is returned.
            JObject resultJson = JObject.Parse(response.Content);
            flag = response.IsSuccessful;
            return flag;
        }

        /// <summary>
        /// The method looks up a list endpoint filtered by reqKey=reqValue and returns the id of
        /// the first entry in data[listTag]. It returns an empty string when the total is "0" or
        /// the HTTP call fails.
        /// </summary>
        public static string GetIDFromListUrl(string token, string reqKey, string reqValue, string listUrl, string listTag)
        {
            string strID = string.Empty;

            var request = new RestRequest
            {
                Resource = listUrl,//api end point
                Method = Method.Get, //choose from one of enum options
                RequestFormat = DataFormat.Json
            };
            request.AddHeader("Authorization", "Bearer " + token);
            request.AddParameter(reqKey, reqValue, true);
            RestResponse response = ThisAddIn.restClient.Execute(request);
            JObject resultJson = JObject.Parse(response.Content);
            if (response.IsSuccessful)
            {
                // If the response has no data.total, this line throws a NullReferenceException to
                // the caller.
                string strTotal = resultJson["data"]["total"].ToString();
                if (!(strTotal == "0" || strTotal == null || strTotal == string.Empty))
                    strID = resultJson["data"][listTag].First["id"].ToString();
            }
            else
            {
                // On an HTTP failure the body is still read for debug output. A body without
                // "code" throws from the int conversion.
                int code = (int)resultJson["code"];
                string msg = (string)resultJson["message"];
                System.Diagnostics.Debug.WriteLine("code:" + code + " message:" + msg);
            }
            return strID;
        }

        /// <summary>
        /// 通过token获得个人信息
        /// </summary>
        /// <returns></returns>
        public static string GetPersonalInfoByToken()
        {
            // The token that ExplainJson stored is read from the 64-bit registry view first, then
            // from the 32-bit view if the key was not found there.
            string regPath = BaseInfor.reg_path;
            RegistryKey key64 = RegistryUtil.OpenKey(RegistryUtil.OpenCurrentUser64Key(), regPath);
            if (key64 == null)
                key64 = RegistryUtil.OpenKey(RegistryUtil.OpenCurrentUser32Key(), regPath);

            string strToken = RegistryUtil.ReadRegistryValue(key64, "token");
            // The token is kept in BaseInfor.user_login_token before the request, so it is set
            // even when the profile request fails.
            BaseInfor.user_login_token = strToken;

            string personInfo = "";
            HttpWebRequest request = WebRequest.Create(BaseInfor.user_personal_info_url) as System.Net.HttpWebRequest;
            request.Headers.Add("Authorization", "Bearer " + strToken);
            // Setting Proxy to null skips the system proxy settings and connects directly.
            request.Proxy = null;
            request.Method = "GET";
            request.ContentType = "application/json";
            System.Diagnostics.Debug.WriteLine("token loaded", "GetPersonalInfoByToken");
            try
            {
                // Error statuses such as 401 make GetResponse throw. The catch turns that into an
                // empty string, which IniLogin shows as "not registered".
                HttpWebResponse response = request.GetResponse() as System.Net.HttpWebResponse;
                Stream stream = response.GetResponseStream();
                using (StreamReader reader = new StreamReader(stream))
                {
                    personInfo = reader.ReadToEnd();
                }
                stream.Close();
            }
            catch (Exception)
            {
                System.Diagnostics.Debug.WriteLine("当前用户不存在!");
                return string.Empty;
            }

            return personInfo;
        }

        /// <summary>
        /// HTTP GET方式请求数据.
        /// </summary>
        /// <param name="url">URL.</param>
        /// <returns></returns>
        public static int HttpGet(string url, out string reslut)
        {
            // On success the method returns 0 with the body in the out parameter. On any failure,
            // including an error status, it returns -1 with the exception message in the same
            // parameter, so callers must check the return code before using the text.
            reslut = "";
            try
            {
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
                request.Proxy = null;
                request.Method = "GET";
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                using (Stream stream = response.GetResponseStream())//创建流对象
                {
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        reslut = reader.ReadToEnd();
                    }
                }
            }
            catch (Exception ex)
            {
                reslut = ex.Message;
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// HTTP POST方式请求数据
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="param">POST的数据</param>
        /// <returns></returns>
        public static int HttpPost(string url, string sendData, out string reslut)
        {
            // Same return rules as HttpGet: 0 with the body, or -1 with the exception message. The
            // JSON text is sent as UTF-8.
            reslut = "";
            try
            {
                byte[] data = System.Text.Encoding.UTF8.GetBytes(sendData);
                // The request object is stored in the static BaseInfor.wbRequest, so every call,
                // including HttpPostByToken, replaces the one before it.
                BaseInfor.wbRequest = (HttpWebRequest)HttpWebRequest.Create(url);
                BaseInfor.wbRequest.Proxy = null;
                BaseInfor.wbRequest.Method = "POST";
                BaseInfor.wbRequest.ContentType = "application/json";
                // The length is the UTF-8 byte count of the JSON and must be set before the
                // request stream is opened.
                BaseInfor.wbRequest.ContentLength = data.Length;
                using (Stream stream = BaseInfor.wbRequest.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }

                HttpWebResponse response = (HttpWebResponse)BaseInfor.wbRequest.GetResponse();
                using (Stream stream = response.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                    {
                        reslut = reader.ReadToEnd();
                        System.Diagnostics.Debug.WriteLine(reslut);
                    }
                }
            }
            catch (Exception ex)
            {
                reslut = ex.Message;
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Post方式返回数据
        /// 使用自定义Token信息
        /// </summary>
        /// <param name="token"></param>
        /// <param name="url"></param>
        /// <param name="sendData"></param>
        /// <param name="reslut"></param>
        /// <returns></returns>
        public static int HttpPostByToken(string token, string url, string sendData, out string reslut)
        {
            reslut = "";
            try
            {
                byte[] data = System.Text.Encoding.UTF8.GetBytes(sendData);
                // This works like HttpPost but adds a bearer header. It shares the static
                // BaseInfor.wbRequest with HttpPost.
                BaseInfor.wbRequest = (HttpWebRequest)HttpWebRequest.Create(url);
                BaseInfor.wbRequest.Proxy = null;
                BaseInfor.wbRequest.Method = "POST";
                BaseInfor.wbRequest.ContentType = "application/json";
                BaseInfor.wbRequest.ContentLength = data.Length;
                System.Diagnostics.Debug.WriteLine("COMMON TOOLS");
                // Headers must be added before GetRequestStream is called; after that the request
                // can no longer change them.
                BaseInfor.wbRequest.Headers.Add("Authorization", "Bearer " + token);
                using (Stream stream = BaseInfor.wbRequest.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }

                HttpWebResponse response = (HttpWebResponse)BaseInfor.wbRequest.GetResponse();
                using (Stream stream = response.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                    {
                        reslut = reader.ReadToEnd();
                        System.Diagnostics.Debug.WriteLine(reslut);
                    }
                }
            }
            catch (Exception ex)
            {
                reslut = ex.Message;
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// 用户登录
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static string HttpPostLogin(string username, string password)
        {
            // The login payload always sends the verify code from BaseInfor.super_verify_code and
            // an empty verifyKey. The method returns the raw response body, or an empty string
            // when HttpPost reports -1.
            string strResult = string.Empty;
            string url = BaseInfor.user_login_url;
            var param = new Dictionary<string, string>();
            param.Add("username", username);
            param.Add("password", password);
            param.Add("verifyCode", BaseInfor.super_verify_code);
            param.Add("verifyKey", "");
            // A Dictionary serializes as a flat JSON object, for example
            // {"username":"..","password":"..","verifyCode":"..","verifyKey":""}.
            string strJson = JsonConvert.SerializeObject(param);

            string result = string.Empty;
            int res = HttpPost(url, strJson, out result);
            if (res != 0)
                System.Diagnostics.Debug.WriteLine("向服务器请求失败，如不是网络中断，请通知系统管理员查看原因。！\r\n" + result);
            else
                strResult = result;
            return strResult;
        }


        /// <summary>
        /// The method fetches the version list for BaseInfor.product_name, stores the whole
        /// deserialized result in BaseInfor.sysProductVersionList and returns its list. The
        /// envelope code is not checked, and nothing here catches exceptions.
        /// </summary>
        public static List<Gfast.SysProductVersion.Dao.SysProductVersionClass> GetSysProductVersionClassList()
        {
            List<Gfast.SysProductVersion.Dao.SysProductVersionClass> listSysProductVersionClass = null;

            //使用RestSharp请求数据
            var request = new RestRequest
            {

                Resource = BaseInfor.base_uri_gfast + "/api/v1/system/sysProductVersion/list",//api end point
                Method = Method.Get, //choose from one of enum options
                RequestFormat = DataFormat.Json
            };
            request.AddHeader("Authorization", "Bearer " + ThisAddIn.userLoginRes.Token);
            request.AddParameter("productName", BaseInfor.product_name);

            // The Resource is a full URL, so the base URL of the shared client is not needed to
            // resolve it.
            RestResponse response = ThisAddIn.restClient.Execute(request);
            //解析返回的Json
            var resultJson = JObject.Parse(response.Content);

            int code = (int)resultJson["code"];
            string msg = (string)resultJson["message"];


            //反序列化返回的Json
            JObject objListSysProductVersionClass = (JObject)resultJson["data"];
            // If "data" is missing or null, the cast gives null and this ToString throws a
            // NullReferenceException to the caller.
            string strListSysProductVersionClass = objListSysProductVersionClass.ToString();
            BaseInfor.sysProductVersionList = JsonConvert.DeserializeObject<Gfast.SysProductVersion.Dao.SysProductVersionList>(strListSysProductVersionClass);
            listSysProductVersionClass = BaseInfor.sysProductVersionList.list;


            return listSysProductVersionClass;
        }
        /// <summary>
        /// 使用admin账号代替超级账号登录
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        public static void HttpPostLoginSuperOld(string username, string password)
        {
            // The username and password parameters are not used. The request sends
            // BaseInfor.super_username and BaseInfor.super_password instead, and on success the
            // returned token is stored in BaseInfor.super_token.
            string url = BaseInfor.user_login_url;
            var param = new Dictionary<string, string>();
            param.Add("username", BaseInfor.super_username);
            param.Add("password", BaseInfor.super_password);
            param.Add("verifyCode", BaseInfor.super_verify_code);
            param.Add("verifyKey", "");
            string strJson = JsonConvert.SerializeObject(param);
            //借用管理员登录
            string result = string.Empty;
            int res = HttpPost(url, strJson, out result);
            if (res != 0)
            {
                System.Diagnostics.Debug.WriteLine("向服务器请求失败，如不是网络中断，请通知系统管理员查看原因。！\r\n" + result);
            }
            else
            {
                //解析返回的Json
                var resultJson = JObject.Parse(result);
                // StackTrace(1, true) skips this method, so frame 0 is the caller. The line number
                // is 0 when no debug symbols are available.
                string code = "[" + new System.Diagnostics.StackTrace(1, true).GetFrame(0).GetFileLineNumber() + "]";
                string method = "[" + System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.FullName + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + "]";
                System.Diagnostics.Debug.WriteLine("后端请求成功！\r\n", code + method);
                // If the envelope has no data.token, for example after a refused login, this
                // throws a NullReferenceException to the caller.
                BaseInfor.super_token = resultJson["data"]["token"].ToString();
                System.Diagnostics.Debug.WriteLine("FORMUSER-button4_Click");
            }
        }
        /// <summary>
        /// 初始化登录信息
        /// </summary>
        public static void IniLogin()
        {
            //获取登陆信息
            String strResult = GetPersonalInfoByToken();
            // An empty result means the registry held no usable token or the profile request
            // failed.
            if (strResult == string.Empty)
            {
                MessageBox.Show("您尚未注册，如需使用本系统，请及时注册并登陆！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                //解析返回的Json
                var resultJson = JObject.Parse(strResult);

                string code = resultJson["code"].ToString();
                // A "401" code means the saved token has expired. The modal login form replaces
                // the automatic login.
                if (code == "401")
                {
                    MessageBox.Show("自动登陆已经过期，请重新登陆！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    FormLogin formLogin = new FormLogin();
                    formLogin.ShowDialog();
                }
                else
                {
                    string message = resultJson["message"].ToString();
                    // The mobile field becomes the login name shown on the ribbon. A missing
                    // data.user.mobile throws a NullReferenceException here.
                    string username = resultJson["data"]["user"]["mobile"].ToString();

                    System.Diagnostics.Debug.WriteLine(strResult, "用户信息");
                    // The ribbon is switched on before BaseInfor.username is set, so the two lines
                    // after this one run with the controls already enabled.
                    EnableAccessSetting();
                    BaseInfor.username = username;//获取当前登录的登录账号
                    // The label keeps the first 3 and last 4 characters of the name. For example,
                    // "12345678901" becomes "123****8901". A name shorter than 4 characters throws
                    // an ArgumentOutOfRangeException.
                    Globals.Ribbons.Ribbon1.button34.Label = BaseInfor.username.Substring(0, 3) + "****" + BaseInfor.username.Substring(BaseInfor.username.Length - 4, 4);
                }
            }
        }
        /// <summary>
        /// 是否为手机号
        /// </summary>
        /// <param name="str_handset"></param>
        /// <returns></returns>
        public static bool IsHandset(string str_handset)
        {
            // The pattern matches exactly 11 digits: a leading 1, then a digit from 3 to 9, then
            // nine more digits. In .NET, \d also matches non-ASCII Unicode digits.
            return Regex.IsMatch(str_handset, @"^1[3-9]\d{9}$");
        }
        /// <summary>
        /// 是否为身份证号
        /// </summary>
        /// <param name="str_idcard"></param>
        /// <returns></returns>
        public static bool IsIDcard(string str_idcard)
        {
            // Only all-digit strings of exactly 18 or exactly 15 characters match; there is no
            // checksum test.
            return Regex.IsMatch(str_idcard, @"(^\d{18}$)|(^\d{15}$)");
        }
        /// <summary>
        /// 是否为数字格式
        /// </summary>
        /// <param name="str_number"></param>
        /// <returns></returns>
        public static bool IsNumber(string str_number)
        {
            // The * quantifier lets an empty string match, so IsNumber("") returns true. Signs,
            // decimal points and spaces fail.
            return Regex.IsMatch(str_number, @"^[0-9]*$");
        }
        /// <summary>
        /// 是否为邮政编码
        /// </summary>
        /// <param name="str_postalcode"></param>
        /// <returns></returns>
        public static bool IsPostalcode(string str_postalcode)
        {
            // The pattern matches exactly six digits, with nothing before or after them.
            return Regex.IsMatch(str_postalcode, @"^\d{6}$");
        }
        /// <summary>
        /// 是否为有效电话
        /// </summary>
        /// <param name="str_telephone"></param>
        /// <returns></returns>
        public static bool IsTelephone(string str_telephone)
        {
            // Hyphens are removed first, so "139-0000-1111" becomes "13900001111" and passes.
            // After that, the same mobile pattern as IsHandset applies, so fixed-line numbers
            // fail.
            str_telephone = str_telephone.Replace("-", "");
            System.Diagnostics.Debug.Print(str_telephone);
            return Regex.IsMatch(str_telephone, @"^1[3-9]\d{9}$");
        }
        /// <summary>
        /// 是否首次注册
        /// </summary>
        public static bool VerifyIsNewUser()
        {
            // The method returns true when the 64-bit registry key is missing, or when the stored
            // user name or the decrypted password is empty. Otherwise the saved credentials are
            // copied into BaseInfor.username and BaseInfor.password as a side effect.
            bool flag = false;

            string regPath = BaseInfor.reg_path;

            RegistryKey key64 = RegistryUtil.OpenKey(RegistryUtil.OpenCurrentUser64Key(), regPath);
            if (key64 != null)
            {
                string strToken = RegistryUtil.ReadRegistryValue(key64, "token");
                string strUserName = RegistryUtil.ReadRegistryValue(key64, "username");
                string strPassword = RegistryUtil.ReadRegistryValue(key64, "password");
                // The stored password is kept encrypted and is decrypted here before it is placed
                // in BaseInfor.password.
                strPassword = AesEncryptDecrypt.Decrypt(strPassword);
                BaseInfor.username = strUserName;
                BaseInfor.password = strPassword;
                flag = false;
                if (string.IsNullOrEmpty(strUserName) || string.IsNullOrEmpty(strPassword))
                    flag = true;
            }
            else
            {
                flag = true;
            }

            return flag;
        }

        /// <summary>
        /// The method contains no await, so it runs synchronously and returns as soon as the form
        /// is shown. The form is modeless, and this method does not close it.
        /// </summary>
        public static async void ShowSplashForm(string message, string caption, int seconds)
        {
            // 创建自定义消息窗口
            FormSplashWait messageForm = new FormSplashWait();
            messageForm.Text = caption;
            messageForm.FormBorderStyle = FormBorderStyle.FixedDialog;
            messageForm.StartPosition = FormStartPosition.CenterScreen;
            messageForm.MinimizeBox = false;
            messageForm.MaximizeBox = false;
            messageForm.Show();
        }

        /// <summary>
        /// Only the ASCII space character (U+0020) is counted; tabs and full-width spaces are not.
        /// A null string throws.
        /// </summary>
        public static int CountSpaces(string inputString)
        {
            int spaceCount = 0;
            foreach (char c in inputString)
            {
                if (c == ' ')
                {
                    spaceCount++;
                }
            }
            return spaceCount;
        }

        string CheckPwdComplexity(string pwd)
        {
            string result = string.Empty;
            // The three lookaheads require at least one ASCII digit, one ASCII letter and one
            // other character, and the whole string must be at least 3 characters long. For
            // example, "a1!" passes and "abc123" fails.
            if (!System.Text.RegularExpressions.Regex.IsMatch(pwd, @"^(?:(?=.*[0-9].*)(?=.*[A-Za-z].*)(?=.*[^0-9A-Za-z].*)).{3,}"))
            {
                result = "密码需满足数字、字母、符号组成！";
                return result;
            }
            else
            {
                return result;
            }
        }
        /// <summary>
        /// 获取服务器传来的Token
        /// </summary>
        /// <returns></returns>
        public static string GetToken(string username, string password)
        {
            // The method returns the whole login response body, not a token taken out of it. It
            // returns an empty string when HttpPost reports -1.
            string strToken = string.Empty;
            string url =  BaseInfor.user_login_url;
            var param = new Dictionary<string, string>()
            {
                { "username", username},
                { "password", password},
                { "verifyCode", BaseInfor.super_verify_code},
                { "verifyKey", ""},

            };
            string strJson = JsonConvert.SerializeObject(param);


            string result = string.Empty;
            int res = HttpPost(url, strJson, out result);
            if (res != 0)
            {
                System.Diagnostics.Debug.WriteLine("向服务器请求失败，如不是网络中断，请通知系统管理员查看原因。！\r\n" + result);
                return strToken;
            }
            else
            {
                //解析返回的Json
                var resultJson = JObject.Parse(result);
                strToken = result;
                return strToken;
            }
        }

        /// <summary>
        /// 添加菜单点击使用记录
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        internal static bool AddPdtOperLog(object sender)
        {
            bool flag = false;
            string strActionName = string.Empty;
            // Only ribbon buttons and toggle buttons give a label. Any other sender leaves the
            // action name empty, and the entry is still sent.
            switch (sender)
            {
                case RibbonButton button:
                    strActionName = button.Label;
                    break;
                case RibbonToggleButton toggleButton:
                    strActionName = toggleButton.Label;
                    break;
            }

            string actionUrl = BaseInfor.base_uri_gfast + "/api/v1/system/pdtOperLog/add";
            //使用RestSharp请求数据
            var request = new RestRequest
            {

                Resource = actionUrl,//api end point
                Method = Method.Post, //choose from one of enum options
                RequestFormat = DataFormat.Json
            };

            
            // Each click adds one entry with the same title that
            // GetCurrentUserPdtListLogCountAndStartDateTime filters on. operTime uses local time
            // in the format GetDateAfterDays parses, so these entries decide when the trial period
            // starts.
            PdtOperLog pdtOperLog = new PdtOperLog
            {
                operName = BaseInfor.gardeBexRegedit.username,
                operActionName = strActionName,
                status = 1,
                title = "GARDEBEX",
                errorMsg = "",
                operTime = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss}",
                operIp = "",
                operLocation = "",
                operParam = "",
                remark = "",
            };

            // The camel-case resolver writes property names starting with a lowercase letter,
            // which is the form the server API expects.
            var strJson = Newtonsoft.Json.JsonConvert.SerializeObject(
                 pdtOperLog,
                        new Newtonsoft.Json.JsonSerializerSettings
                        {
                            ContractResolver = new CamelCasePropertyNamesContractResolver()
                        }
                        );

            request.AddHeader("Authorization", "Bearer " + ThisAddIn.userLoginRes.Token);
            // A string passed to AddJsonBody is sent as it is, so the JSON serialized above is not
            // serialized a second time.
            request.AddJsonBody(strJson);
            RestResponse response = ThisAddIn.restClient.Execute(request);

            // Only the HTTP status decides the result; a non-zero envelope code on a 200 response
            // still counts as success.
            flag = response.IsSuccessful;

            return flag;
        }
        /// <summary>
        /// 添加账号
        /// </summary>
        /// <param name="token"></param>
        /// <param name="str_telephone"></param>
        /// <param name="pwd"></param>
        /// <param name="addUserUrl"></param>
        /// <returns></returns>
        internal static bool AddNewUser(string token, string str_telephone, string pwd, string addUserUrl)
        {
            // The method creates an account whose user name, nickname and mobile number are all
            // the given phone number. It fixes the department, role and post ids and sets the
            // admin flag, and it returns only whether the HTTP status was successful.
            bool flag = false;

            var request = new RestRequest
            {

                Resource = addUserUrl,//api end point
                Method = Method.Post, //choose from one of enum options
                RequestFormat = DataFormat.Json
            };

            List<string> strRoleIds = new List<string>();
            List<string> strPostIds = new List<string>();
            strPostIds.Add("1");
            strRoleIds.Add("1");

            User user = new User
            {
                deptId = 106,
                email = "",
                nickName = str_telephone,
                mobile = str_telephone,
                postIds = strPostIds,
                remark = "",
                roleIds = strRoleIds,
                sex = 1,
                status = 1,
                isAdmin = 1,
                userName = str_telephone,
                password = pwd,
                UserSalt = ""
            };

            // The camel-case resolver also rewrites UserSalt as "userSalt", so every property
            // reaches the server in the same naming style.
            var strJson = Newtonsoft.Json.JsonConvert.SerializeObject(
                 user,
                        new Newtonsoft.Json.JsonSerializerSettings
                        {
                            ContractResolver = new CamelCasePropertyNamesContractResolver()
                        }
                        );
            request.AddHeader("Authorization", "Bearer " + token);

            request.AddJsonBody(strJson);

            RestResponse response = ThisAddIn.restClient.Execute(request);

            flag = response.IsSuccessful;

            return flag;
        }

        /// <summary>
        /// The record is sent as camel-case JSON to the edit endpoint. The envelope code only
        /// decides which Serilog debug message is written, and nothing is returned to the caller.
        /// </summary>
        public static void UpdateSysProductVersionClass(Gfast.SysProductVersion.Dao.SysProductVersionClass sysProductVersionClass)
        {
            var request = new RestRequest
            {
                Resource = BaseInfor.base_uri_gfast + "/api/v1/system/sysProductVersion/edit",
                Method = Method.Put,
                RequestFormat = DataFormat.Json
            };
            request.AddHeader("Authorization", "Bearer " + ThisAddIn.userLoginRes.Token);
            var json = JsonConvert.SerializeObject(sysProductVersionClass, new JsonSerializerSettings
            {
                ContractResolver = new CamelCasePropertyNamesContractResolver()
            });

            request.AddJsonBody(json);

            RestResponse response = ThisAddIn.restClient.Execute(request);
            //解析返回的Json
            var resultJson = JObject.Parse(response.Content);
            int code = (int)resultJson["code"];
            string msg = (string)resultJson["message"];

            if (code == 0)
            {
                Log.Debug("更新下载次数成功！" + msg);
            }
            else
            {
                Log.Debug("更新下载次数失败！" + msg);
            }
        }

        /// <summary>
        /// Same flow as UpdateSysProductVersionClass but against the scheme edit endpoint. It also
        /// writes the same debug messages.
        /// </summary>
        public static void UpdateSchemeClass(SchemeClass schemeClass)
        {
            var request = new RestRequest
            {
                Resource = BaseInfor.base_uri_gfast + "/api/v1/scheme/scheme/edit",
                Method = Method.Put,
                RequestFormat = DataFormat.Json
            };
            request.AddHeader("Authorization", "Bearer " + ThisAddIn.userLoginRes.Token);
            var json = JsonConvert.SerializeObject(schemeClass, new JsonSerializerSettings
            {
                ContractResolver = new CamelCasePropertyNamesContractResolver()
            });

            request.AddJsonBody(json);

            RestResponse response = ThisAddIn.restClient.Execute(request);
            //解析返回的Json
            var resultJson = JObject.Parse(response.Content);
            int code = (int)resultJson["code"];
            string msg = (string)resultJson["message"];

            if (code == 0)
            {
                Log.Debug("更新下载次数成功！" + msg);
            }
            else
            {
                Log.Debug("更新下载次数失败！" + msg);
            }
        }


        /// <summary>
        /// Only files directly inside the folder are deleted; subfolders and the folder itself
        /// stay. GetFiles throws if the folder does not exist.
        /// </summary>
        public static void ClearFilesOfCurrentDirectory(string directory)
        {

           
            // 获取目录中的所有文件

            string[] files = Directory.GetFiles(directory);

            // 遍历删除文件
            foreach (string file in files)
            {
                // Only IOException is caught per file, for example a file locked by another
                // process. An UnauthorizedAccessException, such as one raised by a read-only file,
                // ends the loop and reaches the caller.
                try
                {
                    File.Delete(file);
                    Console.WriteLine($"已删除文件: {file}");
                }
                catch (IOException ex)
                {
                    Console.WriteLine($"无法删除文件: {file}，原因: {ex.Message}");
                }
            }

            Console.WriteLine("所有文件处理完成！");
        }


        /// <summary>
        /// The method empties the folder but keeps it: first the top-level files, then every
        /// subfolder with all of its contents.
        /// </summary>
        public static void ClearDirectory(string directory)
        {
            // 获取目录中的所有文件
            string[] files = Directory.GetFiles(directory) ?? throw new ArgumentNullException("Directory.GetFiles(directory)");

            // 遍历删除文件
            foreach (string file in files)
            {
                try
                {
                    File.Delete(file);
                    Console.WriteLine($"已删除文件: {file}");
                }
                catch (IOException ex)
                {
                    Console.WriteLine($"无法删除文件: {file}，原因: {ex.Message}");
                }
            }

            // 获取目录中的所有子目录
            string[] subdirectories = Directory.GetDirectories(directory);

            // 遍历递归清除子目录
            foreach (string subdirectory in subdirectories)
            {
                try
                {
                    // The true argument deletes each subfolder together with everything inside it.
                    // As in the file loop, only IOException is caught.
                    Directory.Delete(subdirectory, true);
                    Console.WriteLine($"已删除文件夹: {subdirectory}");
                }
                catch (IOException ex)
                {
                    Console.WriteLine($"无法删除文件夹: {subdirectory}，原因: {ex.Message}");
                }
            }
        }


        /// <summary>
        /// 启动微信
        /// </summary>
        public static void StartWeChat()
        {
            //“激活”微信应用程序窗口：
            Process[] wechatProcesses = Process.GetProcessesByName("WeChat"); // 获取微信进程列表
            // Only the first matching process is used. No process is started when none is running;
            // the method just writes a console message.
            if (wechatProcesses.Length != 0)
            {
                IntPtr mainWindowHandle = wechatProcesses[0].MainWindowHandle;
                // A process without a visible main window reports a zero handle, for example when
                // it has been minimized to the tray.
                if (mainWindowHandle != IntPtr.Zero)
                {
                    NativeMethods.SetForegroundWindow(mainWindowHandle);
                    Console.WriteLine("已激活微信应用程序窗口！");
                }
                else
                {
                    Console.WriteLine("未找到微信应用程序窗口句柄！");
                }
            }
            else
            {
                Console.WriteLine("未找到正在运行的微信应用程序！");
            }
            return;
        }


        /// <summary>
        /// 将文件方式放到剪贴板
        /// </summary>
        /// <param name="fileFullName"></param>
        /// <returns></returns>
        public static bool TrySetClipboardFile(string fileFullName)
        {
            // The method tries up to 3 times, sleeping 1000 ms after each failure, so the caller
            // can be blocked for about 3 seconds before it gets false. The clipboard can fail
            // while another program holds it open.
            int maxAttempts = 3;
            int delayMilliseconds = 1000;
            int attemptCount = 0;

            while (attemptCount < maxAttempts)
            {
                try
                {
                    var files = new StringCollection();
                    files.Add(fileFullName);
                    System.Windows.Forms.Clipboard.Clear();
                    // A file drop list puts the file itself on the clipboard, not its path as
                    // text, so pasting into a file window or a chat copies the file.
                    System.Windows.Forms.Clipboard.SetFileDropList(files);

                    return true;
                }
                catch (Exception ex)
                {
                    Thread.Sleep(delayMilliseconds);
              
                }
                attemptCount++;
            }

            return false;
        }


        /// <summary>
        /// 打开文件对应的文件夹窗口
        /// </summary>
        /// <param name="fileFullName"></param>
        public static void OpenFileInDirectory(string fileFullName)
        {
            // The path is split and joined again with a single backslash. A root folder such as
            // "C:\" already ends with one, so it is not doubled.
            String directoryPath = Path.GetDirectoryName(fileFullName);
            String fileName = Path.GetFileName(fileFullName);

            if (!directoryPath.EndsWith("\\"))
            {
                directoryPath += "\\";
            }
            string fullPath = directoryPath + fileName;

            if (File.Exists(fullPath))
            {
                
                ProcessStartInfo startInfo = new ProcessStartInfo
                {
                    Arguments = directoryPath ,
                    FileName = "explorer.exe",
                    UseShellExecute = true
                };

                // Explorer opens the folder without selecting the file. The 500 ms sleep blocks
                // the calling thread.
                Process.Start(startInfo);
                Thread.Sleep(500);
                startInfo.Arguments = fullPath ;
                

            }
            else
            {
                // The method throws a FileNotFoundException when the file is missing, so callers
                // have to catch it.
                throw new FileNotFoundException("The file does not exist.", fullPath);
            }

        }


        /// <summary>
        /// The array must be sorted in ascending order. The method returns the first adjacent pair
        /// that encloses the input, with both ends inclusive. For [0,10,20], the input 10 gives
        /// (0,10), because the earlier pair wins at a shared bound. An input outside the range, or
        /// an array with fewer than 2 elements, gives null.
        /// </summary>
        public static Tuple<float, float> FindRange(float[] numbers, float input)
        {
            for (int i = 0; i < numbers.Length - 1; i++)
            {
                if (input >= numbers[i] && input <= numbers[i + 1])
                {
                    return Tuple.Create(numbers[i], numbers[i + 1]);
                }
            }
            return null;
        }

        /// <summary>
        /// This is one insertion-sort step on an array sorted in ascending order. The array grows
        /// by one element, and the caller's reference is replaced through ref. A value equal to an
        /// existing one goes after it. For example, inserting 3 into [1,3,5] gives [1,3,3,5] and
        /// returns 2; an empty array gives [x] and returns 0.
        /// </summary>
        public static int InsertAndFindPosition(ref float[] numbers, float insertNumber)
        {
            // 调整 numbers 的大小
            Array.Resize(ref numbers, numbers.Length + 1);

            int i = numbers.Length - 2;
            // Starting from the old last element, each larger value moves one slot to the right
            // until a value less than or equal to the new one is reached. That leaves a gap at
            // i+1.
            while (i >= 0 && numbers[i] > insertNumber)
            {
                numbers[i + 1] = numbers[i];
                i--;
            }

            numbers[i + 1] = insertNumber;
            return i + 1;
        }

        /// <summary>
        /// The method returns the first index whose value is less than or equal to the target,
        /// equal values included. When no value qualifies, it returns the last index; for an empty
        /// array that is -1. For example, with [9,7,5], target 7 gives 1, target 6 gives 2, and
        /// target 4 also gives 2 through the fallback.
        /// </summary>
        public static int FindFirstSmallerIndex(float[] numbers, float target)
        {
            for (int i = 0; i < numbers.Length; i++)
            {
                if (numbers[i] <= target )
                {
                    return i;
                }
            }
            return numbers.Length - 1;
        }


    }
}
