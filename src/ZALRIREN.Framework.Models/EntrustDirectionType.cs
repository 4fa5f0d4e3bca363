namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 交易方向 
    /// </summary>
    public struct EntrustDirectionType
    {
        /// <summary>
        /// 1 - 买入
        /// </summary>
        public const int Buy = 1;

        /// <summary>
        /// 2 - 卖出
        /// </summary>
        public const int Sell = 2;

        /// <summary>
        ///  3 - 正回购
        /// </summary>
        public const int RepoPlus = 3;

        /// <summary>
        /// 4 - 逆回购
        /// </summary>
        public const int RepoMinus = 4;

        /// <summary>
        /// 5 - 分销买入
        /// </summary>
        public const int OrderDistriBuy = 5;

        /// <summary>
        /// 6 - 主承销商发售
        /// </summary>
        public const int OrderConsignBuy = 6;

        /// <summary>
        /// 7 - 分销卖出
        /// </summary>
        public const int OrderDistriSell = 7;

        /// <summary>
        /// 8 - 融入
        /// </summary>
        public const int BondLendingBuy = 8;

        /// <summary>
        /// 9 - 融出
        /// </summary>
        public const int BondLendingSell = 9;
    }
}
