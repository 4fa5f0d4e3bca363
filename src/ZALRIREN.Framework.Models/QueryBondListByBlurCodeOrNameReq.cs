namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// market_no_list is one string, not a list.
    /// </summary>
    public class QueryBondListByBlurCodeOrNameReq
    {
        /// <summary>
        /// 模糊查询关键字
        /// </summary>
        public string match_str { get; set; }

        /// <summary>
        /// 行情市场编码 
        /// </summary>
        public string market_no_list { get; set; }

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
