/*
 * Holds the data for one SMS send. SmsReq takes the sign name, template code, phone numbers and
 * template parameter as strings in its constructor. SmsCode wraps a single verification code
 * value.
 */
namespace ZenteVan
{
    /// <summary>
    /// 短信发送请求，属性名即请求参数名
    /// </summary>
    public class SmsReq
    {
        public SmsReq(string signName, string templateCode, string phoneNumbers, string templateParam)
        {
            SignName = signName;
            TemplateCode = templateCode;
            PhoneNumbers = phoneNumbers;
            TemplateParam = templateParam;
        }

        public string SignName { get; set; }
        public string TemplateCode { get; set; }
        public string PhoneNumbers { get; set; }
        public string TemplateParam { get; set; }
    }

    /// <summary>
    /// 短信模板参数：验证码
    /// </summary>
    public class SmsCode
    {
        public SmsCode(string code)
        {
            this.code = code;
        }

        public string code { get; set; }
    }
}
