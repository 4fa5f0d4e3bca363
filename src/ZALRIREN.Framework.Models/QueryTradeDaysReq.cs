namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// The dates are passed as strings and are not parsed here.
    /// </summary>
    public class QueryTradeDaysReq
    {
        /// <summary>
        /// 市场编码
        /// </summary>
        public int MarketNo { get; set; }

        /// <summary>
        /// 当天日期
        /// </summary>
        public string marketDate { get; set; }

        /// <summary>
        /// 偏移日期
        /// </summary>
        public string EndDate { get; set; }

    }
}
