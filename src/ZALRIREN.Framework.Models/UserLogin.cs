namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 登录参数
    /// </summary>
    public class UserLogin
    {
        /// <summary>
        /// 用户名
        /// </summary>
        public string user_code { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public string password { get; set; }

        /// <summary>
        /// Tenant the user logs in under.
        /// </summary>
        public string tenant_id { get; set; }

        /// <summary>
        /// //"op":"操作员";"ctpy":"交易对手";"nv":"内核交易客户端"
        /// </summary>
        public string kind_code { get; set; }

        /// <summary>
        /// 验证码
        /// </summary>
        public string verify_code { get; set; }

        /// <summary>
        /// IP地址
        /// </summary>
        public string ip_addr { get; set; }

        /// <summary>
        /// email验证码
        /// </summary>
        public string email_verification_code { get; set; }

        /// <summary>
        /// Flag sent to the server with the login request.
        /// </summary>
        public bool is_change_login { get; set; }
    }
}
