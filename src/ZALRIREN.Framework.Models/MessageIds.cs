namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 消息id，约定命名规则为：'ON_'+EntityName+'_'+Method
    /// </summary>
    public static class MessageIds
    {
        /// <summary>
        /// 会话未授权
        /// </summary>
        public static readonly string ON_SESSION_UNAUTHORIZED = "OnSeesionUnauthorized";

    }
}
