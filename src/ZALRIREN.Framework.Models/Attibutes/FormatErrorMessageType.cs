namespace ZALRIREN.Framework.Models.Attibutes
{
    /// <summary>
    /// ReadOnly is 0, so an unset value selects the read-only message.
    /// </summary>
    public enum FormatErrorMessageType
    {
        /// <summary>
        /// 只读时的错误提示信息
        /// </summary>
        ReadOnly = 0,
        /// <summary>
        /// 可编辑新的错误提示信息
        /// </summary>
        Edit = 1,
    }
}
