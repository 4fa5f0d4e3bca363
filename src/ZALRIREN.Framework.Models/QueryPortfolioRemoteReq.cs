using System.Collections.Generic;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 查询组合信息
    /// </summary>
    public class QueryPortfolioRemoteReq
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
		/// 分页No
		/// </summary>
        public long page_no { get; set; }

        /// <summary>
        /// 分页Size
        /// </summary>
        public long page_size { get; set; }
        /// <summary>
        /// 操作员账户
        /// </summary>
        public string operatorCode { get; set; }
        /// <summary>
        /// 用户token
        /// </summary>
        public string userToken { get; set; }
        /// <summary>
        /// The tenant and token are sent along with the filters, so this request carries the
        /// caller's identity in its body.
        /// </summary>
        public string tenantId { get; set; }
    }

    /// <summary>
    /// Empty on purpose, so that org_filter serializes as an empty object rather than carrying
    /// fields.
    /// </summary>
    public class Orgfilter
    {

    }

    public class Orgidlist
    {
        public long orgId { get; set; }
    }
}
