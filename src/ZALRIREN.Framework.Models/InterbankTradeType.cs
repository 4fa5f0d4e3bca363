namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 交易方式
    /// </summary>
    public struct InterbankTradeType
    {
        /// <summary>
        /// 询价
        /// </summary>
        public const int Consult = 1;
        /// <summary>
        /// 竞价
        /// </summary>
        public const int Bidding = 3;
        /// <summary>
        /// 请求
        /// </summary>
        public const int Request = 4;
        /// <summary>
        /// 点击
        /// </summary>
        public const int Click = 5;
    }
}
