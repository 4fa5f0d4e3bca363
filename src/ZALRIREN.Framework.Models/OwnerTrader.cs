namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 本方交易员设置（QueryCurrentBankTraderset 的应答）
    /// </summary>
    public class OwnerTrader
    {
        /// <summary>
        /// Only property of this reply model; it holds the own-side trader code.
        /// </summary>
        public string OwnerTraderCode { get; set; }
    }
}
