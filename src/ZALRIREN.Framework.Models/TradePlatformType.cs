namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// Platform codes 1 to 9 do not match MarketType: the interbank market is 31 there, while its
    /// platforms are 8 and 9 here, so neither set can stand in for the other. UnDiffer is 0, which
    /// is the default of an unset int.
    /// </summary>
    public struct TradePlatformType
    {
        public const int UnDiffer = 0;
        /// <summary>
        /// 上交所普通队列
        /// </summary>
        public const int XSHG_NORMAL = 1;

        /// <summary>
        /// 上交所大宗队列
        /// </summary>
        public const int XSHG_LARGE = 2;

        /// <summary>
        /// 上交所固收平台
        /// </summary>
        public const int XSHG_FIX = 3;

        /// <summary>
        /// 深交所普通队列
        /// </summary>
        public const int XSHE_NORMAL = 4;

        /// <summary>
        /// 深交所大宗队列
        /// </summary>
        public const int XSHE_LARGE = 5;

        /// <summary>
        /// 上海金属交易系统
        /// </summary>
        public const int XSGE_NORMAL = 6;

        /// <summary>
        /// 郑州商品交易系统
        /// </summary>
        public const int XZCE_NORMAL = 7;

        /// <summary>
        /// 银行间二级平台
        /// </summary>
        public const int CNBD_SECONDARY = 8;

        /// <summary>
        /// 银行间一级平台
        /// </summary>
        public const int CNBD_PRIMARY = 9;
    }
}
