using System.Collections.Generic;

namespace ZenteVan
{
    /// <summary>
    /// 登入用户
    /// </summary>
    public class User
    {
        /// <summary>
        /// Department id; 0 is the default when the JSON omits it.
        /// </summary>
        public int deptId { get; set; }

        /// <summary>
        /// 邮箱
        /// </summary>
        public string email { get; set; }

        /// <summary>
        /// 是否为管理员 1是，0不是
        /// </summary>
        public int isAdmin { get; set; }

        /// <summary>
        /// 手机号码（登陆号码）
        /// </summary>
        public string mobile { get; set; }

        /// <summary>
        /// Display name, separate from userName and from mobile, which is the login number.
        /// </summary>
        public string nickName { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public string password { get; set; }

        /// <summary>
        /// 岗位ids
        /// </summary>
        public List<string> postIds { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }

        /// <summary>
        /// 角色ids
        /// </summary>
        public List<string> roleIds { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        public int sex { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public int status { get; set; }

        /// <summary>
        /// 用户名称
        /// </summary>
        public string userName { get; set; }

        /// <summary>
        /// 用户盐值（md5盐加密一般作为密码锁）
        /// </summary>
        public string UserSalt { get; set; }
    }
}
