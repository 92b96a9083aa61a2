/*
 * Holds the add-in's global state in static fields: service URLs, product and registry settings,
 * admin login, AI settings and the current user's session. Setting values come from settings.ini
 * in the application base directory, read once into a dictionary when the class is first used,
 * with a coded default for each missing or empty key. The endpoint URLs are built from the service
 * address in field order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using ZenteVan.Gfast.SysProductVersion.Dao;

namespace ZenteVan
{
    /// <summary>
    /// 全局信息：服务地址、产品版本、注册表路径、调试开关、管理员登录与AI设置读自插件目录下的
    /// settings.ini（每行 key=value），其余为运行时状态。
    /// </summary>
    public class BaseInfor
    {
        /// <summary>
        /// Static initializers run in textual order, so this field must stay first: the fields
        /// below call Setting, which would find a null dictionary if it were declared later.
        /// </summary>
        private static readonly Dictionary<string, string> settings = ReadSettings();

        //后台服务地址，Port 带前导分隔符，如 ":8808"
        public static ThisAddIn.PRIRIMEX4Service pririmex4ServiceGfast = new ThisAddIn.PRIRIMEX4Service(Setting("ip", "127.0.0.1"), ":" + Setting("port", "8808"));
        public static string base_uri_gfast = pririmex4ServiceGfast.GetHttpUrl();
        public static string user_login_url = base_uri_gfast + "/api/v1/system/login";
        public static string user_personal_info_url = base_uri_gfast + "/api/v1/system/personal/getPersonalInfo";
        public static string base_uri_sms = base_uri_gfast + "/sms";
        public static string base_gpt_uri = base_uri_gfast + "/ai";
        public static string base_uri_user_referral = base_uri_gfast + "/referral";

        //产品信息
        public static string product_name = Setting("product_name", "GARDEBEX-word");
        public static string product_version = Setting("product_version", "1.0.0");
        public static string product_version_latest;
        public static SysProductVersionList sysProductVersionList;
        public static string reg_path = Setting("reg_path", @"Software\ZenteVan\GARDEBEX");
        /// <summary>
        /// Only the exact lowercase text "true" turns debug on; "True" or "1" in the file give
        /// false, while a missing or empty key gives true.
        /// </summary>
        public static bool is_debug = Setting("is_debug", "true") == "true";
        public static bool is_connected = true;
        public static string cpu_disk_id = Setting("cpu_disk_id", Environment.MachineName);

        //管理员账号，super_token 由 CommonTools.HttpPostLoginSuperOld 取得
        public static string super_username = Setting("super_username", "admin");
        public static string super_password = Setting("super_password", "admin123456");
        public static string super_verify_code = Setting("super_verify_code", "0000");
        public static string super_token = string.Empty;

        /// <summary>
        /// 需要管理员token时调用：首次使用时以管理员账号登录取得
        /// </summary>
        public static void EnsureSuperToken()
        {
            // The login runs only while super_token is null or empty, so once a token is set later
            // calls do nothing.
            if (string.IsNullOrEmpty(super_token))
                CommonTools.HttpPostLoginSuperOld(super_username, super_password);
        }

        //当前用户
        public static ThisAddIn.GardeBexRegedit gardeBexRegedit;
        public static string username;
        public static string password;
        public static string user_login_token;
        public static bool isSubscribed;
        public static bool isSubscribedExpired;
        public static bool isTrialExpired;

        //AI
        public static string base_gpt_apikey = Setting("gpt_apikey", "local");
        public static string base_gpt_openapi_model = Setting("gpt_model", "gpt-3.5-turbo");
        public static string base_gpt_data;

        public static HttpWebRequest wbRequest;

        private static Dictionary<string, string> ReadSettings()
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.ini");
            if (!File.Exists(file)) return d;
            foreach (string line in File.ReadAllLines(file))
            {
                int i = line.IndexOf('=');
                if (i > 0 && !line.StartsWith("#"))
                    d[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
            }
            return d;
        }

        private static string Setting(string key, string defaultValue)
        {
            // An empty value counts as missing, so a line "port=" still yields the default "8808".
            return settings.TryGetValue(key, out string v) && v != "" ? v : defaultValue;
        }
    }
}
