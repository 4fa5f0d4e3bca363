namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// Request that sends one known price measure for the server to price from.
    /// </summary>
    public class BondPriceQuery
    {
        /// <summary>
        /// 证券唯一键
        /// </summary>
        public SecurityKey security_key { get; set; }

        /// <summary>
        /// 入参金额
        /// </summary>
        public BondPrice bond_price { get; set; }

        /// <summary>
        /// 日期
        /// </summary>
        public int settle_date { get; set; }
    }


    /// <summary>
    /// The yields are decimal while the two prices are double, so their precision differs.
    /// </summary>
    public class BondPrice
    {
        /// <summary>
        /// 到期收益率
        /// </summary>
        public decimal? maturity_yield { get; set; }

        /// <summary>
        /// 行权收益率
        /// </summary>
        public decimal? exercise_yield { get; set; }

        /// <summary>
        /// 净价
        /// </summary>
        public double? clean_price { get; set; }

        /// <summary>
        /// 全价
        /// </summary>
        public double? dirty_price { get; set; }
    }
}
