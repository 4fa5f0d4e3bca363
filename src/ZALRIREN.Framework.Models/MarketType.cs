namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 市场类型枚举
    /// </summary>
    public struct MarketType
    {
        /// <summary>
        /// 其他
        /// </summary>
        public const int OTHER = 0;

        #region 证券交易所
        /// <summary>
        /// 上海证券交易所
        /// </summary>
        public const int XSHG = 1;

        /// <summary>
        /// 深证证券交易所
        /// </summary>
        public const int XSHE = 2;

        /// <summary>
        /// 广州证券交易所
        /// </summary>
        public const int GZ = 3;
        #endregion

        #region 银行间市场
        /// <summary>
        /// 银行间市场
        /// </summary>
        public const int CNBD = 31;
        #endregion

        #region 期货交易所
        /// <summary>
        /// 上海期货交易所
        /// </summary>
        public const int SHCPE = 32;

        /// <summary>
        /// 上海金属交易所
        /// </summary>
        public const int SGEX = 33;

        /// <summary>
        /// 中国金融期货交易所
        /// </summary>
        public const int CNFFEX = 41;

        /// <summary>
        /// 大连商业交易所
        /// </summary>
        public const int XDCE = 42;

        /// <summary>
        /// 郑州商品交易所
        /// </summary>
        public const int XZCE = 43;

        /// <summary>
        /// 广州汽车产权交易所
        /// </summary>
        public const int XSGE = 44;
        #endregion

        #region 纽约交易所
        /// <summary>
        /// 纽约证券交易所
        /// </summary>
        public const int NYZQJYS = 101;

        /// <summary>
        /// 纽约商品交易所
        /// </summary>
        public const int NYSYJYS = 102;
        #endregion
    }

    /// <summary>
    /// The explicit anchors at 1, 31, 32, 41 and 101 make the implicit members line up with the
    /// MarketType constants: XSHE 2, GZ 3, SGEX 33, XDCE 42, XZCE 43, XSGE 44 and NYSYJYS 102.
    /// Because of this, (MarketTypeEnum)MarketType.XZCE gives XZCE. A new member without a value
    /// inside a group shifts the members after it and breaks that match. An int outside these
    /// values, such as 50, still casts without error to an undefined member.
    /// </summary>
    public enum MarketTypeEnum
    {
        /// <summary>
        /// 其他
        /// </summary>
        OTHER,

        #region 证券交易所
        /// <summary>
        /// 上海证券交易所
        /// </summary>
        XSHG = 1,

        /// <summary>
        /// 深证证券交易所
        /// </summary>
        XSHE,

        /// <summary>
        /// 广州证券交易所
        /// </summary>
        GZ,
        #endregion

        #region 银行间市场
        /// <summary>
        /// 银行间市场
        /// </summary>
        CNBD = 31,
        #endregion

        #region 期货交易所
        /// <summary>
        /// 上海期货交易所
        /// </summary>
        SHCPE = 32,

        /// <summary>
        /// 上海金属交易所
        /// </summary>
        SGEX,

        /// <summary>
        /// 中国金融期货交易所
        /// </summary>
        CNFFEX = 41,

        /// <summary>
        /// 大连商业交易所
        /// </summary>
        XDCE,

        /// <summary>
        /// 郑州商品交易所
        /// </summary>
        XZCE,

        /// <summary>
        /// 广州汽车产权交易所
        /// </summary>
        XSGE,
        #endregion

        #region 纽约交易所
        /// <summary>
        /// 纽约证券交易所
        /// </summary>
        NYZQJYS = 101,

        /// <summary>
        /// 纽约商品交易所
        /// </summary>
        NYSYJYS
        #endregion
    }
}
