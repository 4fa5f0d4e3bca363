namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// page_no and page_size are long and are sent as given.
    /// </summary>
    public class QueryTraderPageReq
    {
        /// <summary>
        /// 交易对手编码
        /// </summary>
        public string CtpyNo { get; set; }

        /// <summary>
        /// 交易员查询
        /// </summary>
        public string queryFilter { get; set; }

        /// <summary>
        /// 市场编码
        /// </summary>
        public string MarketNo { get; set; }

        /// <summary>
        /// 页码
        /// </summary>
        public long page_no { get; set; }

        /// <summary>
        /// 页长
        /// </summary>
        public long page_size { get; set; }
    }
}
