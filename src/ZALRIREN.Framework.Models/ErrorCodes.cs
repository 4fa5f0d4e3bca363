namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 标准错误码
    /// </summary>
    public enum ErrorCodes
    {
        /// <summary>
        /// 成功
        /// </summary>
        Success = 0,

        /// <summary>
        /// 异常
        /// </summary>
        Execption = -1,

        /// <summary>
        /// 请求失败
        /// </summary>
        RequestFailed = -9999,

        /// <summary>
        /// 没有Token
        /// </summary>
        NoToken = 9006,

        /// <summary>
        /// Session超时
        /// </summary>
        SesstionTimeout = 9007
    }
}
