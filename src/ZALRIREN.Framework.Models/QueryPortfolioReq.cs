using System.Collections.Generic;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 查询组合信息
    /// </summary>
    public class QueryPortfolioCommonReq
    {
        /// <summary>
        /// 查询参数（富文本格式）
        /// </summary>
        public string query_filter { get; set; }

        /// <summary>
        /// 组织过滤参数
        /// </summary>
        public Orgfilter org_filter { get; set; }
        /// <summary>
        /// 权限机构id
        /// </summary>
        public List<Orgidlist> orgIdList { get; set; }
        /// <summary>
        /// 市场号
        /// </summary>
        public List<Market_No> marketNoList { get; set; }
        /// <summary>
        /// The element type is object, so any status value is serialized as it stands.
        /// </summary>
        public List<object> portfolioStatusList { get; set; }
        /// <summary>
		/// 分页No
		/// </summary>
        public long page_no { get; set; }

        /// <summary>
        /// 分页Size
        /// </summary>
        public long page_size { get; set; }

    }

    /// <summary>
    /// Trader paging request. Platform and business type are single strings despite their list
    /// names.
    /// </summary>
    public class QuerySelfTraderPageReq
    {
        /// <summary>
        /// 查询参数（富文本格式）
        /// </summary>
        public string query_filter { get; set; }
        /// <summary>
        /// 交易平台
        /// </summary>
        public string trade_platform_list{ get; set; }
        /// <summary>
        /// 交易类型
        /// </summary>
        public string busin_type_list { get; set; }

        /// <summary>
		/// 分页No
		/// </summary>
        public long page_no { get; set; }
        /// <summary>
        /// 分页Size
        /// </summary>
        public long page_size { get; set; }
    }
}
