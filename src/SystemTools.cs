/*
 * Runs start-up checks against a remote service and reports each outcome as an integer code.
 * IsEnabledOfProduct scans the product version records for one marked enabled. verifyCpu looks up
 * this machine's CPU/disk identifier for a user. If the identifier is listed, it is allowed or
 * blocked by its isEnabled flag. If it is not listed, it is registered as enabled.
 */
using ZenteVan.Gfast.SysProductVersion.Dao;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using RestSharp;
using System.Diagnostics;

namespace ZenteVan
{
    class SystemTools
    {
        #region IsEnabled
        /// <summary>
        /// 判断当前产品是否被设置启动
        /// </summary>
        /// <returns></returns>
        public static int IsEnabledOfProduct()
        {
            // Returns 1 when any record has isEnabled "1". It returns 0 when none does, including
            // an empty list, and -1 when the list is null or reading it throws.
            try
            {
                List<SysProductVersionClass> list = CommonTools.GetSysProductVersionClassList();
                if (list == null) return -1;
                foreach (var item in list)
                {
                    if (item.isEnabled == "1") return 1; //只有当前版本为启动时 才返回1,否则永久返回0 （非正式发布状态）
                }
                return 0;
            }
            catch (Exception ex)
            {
                Debug.WriteLine("无法获得结果：" + ex.Message);
                return -1;
            }
        }
        #endregion

        /// <summary>
        /// CPU绑定验证模块
        /// </summary>
        /// <param name="username"></param>
        /// <returns></returns>
        public static int verifyCpu(string username)
        {
            // Returns 1 when use is allowed or the machine was just registered, -1 when the server
            // marks it disabled, and -2 when the server cannot be reached.
            string result = null;
            int ret = 1;
            // The same dictionary serves as the query filter and, if nothing matches, as the JSON
            // body for registration. A new record is therefore always sent with isEnabled "1".
            Dictionary<string, string> param = new Dictionary<string, string>
            {
                { "userName", username },
                { "userNickname", username },
                { "cpuId", BaseInfor.cpu_disk_id },
                { "isEnabled", "1" }
            };
            result = CommonTools.Get(BaseInfor.super_token, BaseInfor.base_uri_gfast + "/api/v1/system/sysUserCpu/list", param);
            if (string.IsNullOrWhiteSpace(result))
            {
                Debug.WriteLine("无法进行远端验证，可尝试修复网络或咨询系统管理员解决。");
                ret = -2;
                return ret;
            }
            JObject jobj = JObject.Parse(result);
            string total = jobj["data"]["total"].ToString();
            if (total != "0")
            {
                // Only the first matching record decides the outcome. Any isEnabled value other
                // than "0" falls through to return 1.
                string isEnabled = jobj["data"]["list"].First["isEnabled"].ToString();
                if (isEnabled == "0")
                {
                    MessageBox.Show("对不起，本账户不能在本机继续使用，请切换其他账户或者向服务商请求协助", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    ret = -1;
                    return ret;
                }
            }
            else //不存在的自动注册
            {
                string response = string.Empty;
                string jsonString = JsonConvert.SerializeObject(param);
                int flag = CommonTools.HttpPostByToken(BaseInfor.super_token, BaseInfor.base_uri_gfast + "/api/v1/system/sysUserCpu/add", jsonString, out response);
                Debug.Print(jsonString);
                Debug.Print(response);
                // A nonzero flag from the POST helper counts as a failure here. Otherwise the
                // reply is parsed, and the call returns 1 without checking its content.
                if (flag != 0)
                {
                    Debug.WriteLine("向服务器请求失败，如不是网络中断，请通知系统管理员查看原因。！\r\n" + response);
                    ret = -2;
                    return ret;
                }
                JObject jobj2 = JObject.Parse(response);
                string message = jobj2["message"].ToString();
                ret = 1;
                return ret;
            }
            return ret;
        }

    }
}
