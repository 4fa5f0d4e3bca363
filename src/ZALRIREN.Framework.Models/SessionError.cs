using System.Collections.Generic;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// session错误信息
    /// </summary>
    public class SessionErrorInfo
    {
        /// <summary>
        /// 错误号
        /// </summary>
        public int error_no { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string error_info { get; set; }

        /// <summary>
        /// 错误码
        /// </summary>
        public string error_code { get; set; }
	
        /// <summary>
        /// 错误扩展信息
        /// </summary>
        public string error_extinfo { get; set; }

        /// <summary>
        /// 错误码
        /// </summary>
        public int error { get; set; }

        /// <summary>
        /// 错误码，从GlobalFramework服务端取得,0代表请求成功,1代表session为空
        /// </summary>
        public int return_code { get; set; }
    }

    /// <summary>
    /// Wrapper for the list of session errors.
    /// </summary>
    public class SessionError
    {
        /// <summary>
        /// session错误集合
        /// </summary>
        public List<SessionErrorInfo> data { get; set; }
    }
}
