/*
 * Generates a four-digit verification code, sends it by SMS through a synchronous REST call, and
 * reports the service's status code keyed by phone number. The one static method draws random
 * bytes, builds the request from the number and the JSON-serialized code, executes it, and parses
 * the JSON reply. The code is set through the out parameter before any return, so the caller gets
 * it even when sending fails.
 */
using System;
using System.Collections.Generic;
using RestSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Diagnostics;
using System.Security.Cryptography;

namespace ZenteVan
{
    public class SMSCommon
    {

        /*传入参数：向哪个电话发送随机验证码，验证码通过 out 参数返回
         *返回值：发送成功后，服务端返回的状态码以电话号码为键存储在一个Dictionary中返回
         *      发送失败，返回空的Dictionary
        */
        public static Dictionary<string, object> SendMessage(string str_telephone,out string sms_veryfy_code)
        {
            byte[] randomBytes = new byte[4];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(randomBytes);
            }
            // The unsigned value modulo 8999 lies in 0..8998, so adding 1000 gives 1000..9998. For
            // example, a raw value of 9000 gives 1 and the code 1001.
            sms_veryfy_code = (1000 + (int)(BitConverter.ToUInt32(randomBytes, 0) % 8999)).ToString();

            //' 安全认证参数
            RestClient cli = new RestClient(BaseInfor.base_uri_sms);

            //' 发送短信参数
            SmsReq req = new SmsReq("示例签名", "SMS_TEMPLATE_CODE",
                                        str_telephone,
              JsonConvert.SerializeObject(new SmsCode(sms_veryfy_code)));

            var request = new RestRequest("").AddObject(req);

            var resp = cli.Execute(request);

            JObject jObj;
            try
            {
                jObj = JObject.Parse(resp.Content);
            }
            catch (Exception ex)
            {
                //' 网络不通或返回的不是JSON：发送失败
                Debug.WriteLine(ex.Message);
                return new Dictionary<string, object>();
            }

            // An entry is added only when the HTTP call succeeded. An empty dictionary therefore
            // stands for every failure: no reply, a reply that is not JSON, or an error status.
            Dictionary<string, object> dic_sms_code = new Dictionary<string, object>();

            //' 发送短信
            if (resp.IsSuccessful)
            {
                string c = jObj["code"].ToString();
                dic_sms_code.Add(str_telephone, c);
            }
            else
            {
                int code = (int)jObj["code"];
                string message = (string)jObj["message"];
                Debug.WriteLine("code:" + code.ToString() + " message:" + message);
            }
            return dic_sms_code;
        }

    }
}
