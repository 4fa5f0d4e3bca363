namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// A dictionary key paired with its caption.
    /// </summary>
    public class DicKey
    {
        /// <summary>
        /// 字典明细业务键
        /// </summary>
        public string dic_key { get; set; }

        /// <summary>
        /// 字典明细序号
        /// </summary>
        public string dic_caption { get; set; }
    }
}
