namespace ZenteVan
{
    /// <summary>
    /// One operation log entry; status uses 0 for failure, 1 for success and 2 for an exception,
    /// and operTime is kept as a string with no format enforced here.
    /// </summary>
    public class PdtOperLog
    {
        /// <summary>
        /// 操作账号
        /// </summary>
        public string operName { get; set; }

        /// <summary>
        /// 功能名称
        /// </summary>
        public string operActionName { get; set; }

        /// <summary>
        /// 0失败 1成功  2异常
        /// </summary>
        public int status { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string title { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string errorMsg { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public string operTime { get; set; }

        /// <summary>
        /// IP地址
        /// </summary>
        public string operIp { get; set; }

        /// <summary>
        /// 操作地点
        /// </summary>
        public string operLocation { get; set; }

        /// <summary>
        /// 请求参数
        /// </summary>
        public string operParam { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }
    }
}
