namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 操作员登录数据封装类
    /// </summary>
    public class UserLoginData
    {  
        #region v3.0.0登录整理后新加入的登录根字段,2015-12-29

        /// <summary>
        /// 0 成功
        /// -1 失败
        /// -50 需要验证
        /// </summary>
        public string error_code { get; set; }

        /// <summary>
        /// 错误编号
        /// </summary>
        public string error_no { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string error_info { get; set; }

        #endregion

        #region 2016-上半年的一些登录新加入的登录根字段，放在根下,2016-2-1

        /// <summary>
        /// 与统一授权中心跳转B应用使用的token是同一个值
        /// </summary>
        public string authorization { get; set; }

        /// <summary>
        /// 用户名/用户编码，为登录时用户输入的用户信息
        /// </summary>
        public string user_code { get; set; }

        /// <summary>
        /// 操作员姓名
        /// </summary>
        public string operator_name { get; set; }

        /// <summary>
        /// 操作员编码，为内部编码，区分于user_code
        /// </summary>
        public string operator_no { get; set; }

        /// <summary>
        /// 会话状态的有效时间，单位为分钟
        /// </summary>
        public string session_timeout { get; set; }

        /// <summary>
        /// 所属机构编码
        /// </summary>
        public string org_code { get; set; }

        /// <summary>
        /// 统一授权中心的机构编码
        /// </summary>
        public string sso_org_code { get; set; }

        /// <summary>
        /// 机构名称
        /// </summary>
        public string org_name { get; set; }

        /// <summary>
        /// 昵称
        /// </summary>
        public string nick_name { get; set; }

        /// <summary>
        /// 台通框架token
        /// </summary>
        public string user_token { get; set; }

        /// <summary>
        /// 用户类型
        /// </summary>
        public string user_type { get; set; }

        #endregion    
    }
}
