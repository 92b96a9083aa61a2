namespace ZenteVan
{
    /// <summary>
    /// 登入用用户
    /// </summary>
    public class Remark
    {
        /// <summary>
        /// 授权码1
        /// </summary>
        public string cpu_1 { get; set; }

        /// <summary>
        /// 授权码2
        /// </summary>
        public string cpu_2 { get; set; }

        /// <summary>
        /// 超期时间
        /// </summary>
        public string expire_date { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        public string mobile { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public string password { get; set; }

        /// <summary>
        /// 注册日期
        /// </summary>
        public string reg_date { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public string status { get; set; }

        /// <summary>
        /// 验证码
        /// </summary>
        public string verify_code { get; set; }
    }
}
