using System.Collections.Generic;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// Counterparty search. The filter lists may each be null; page_no and page_size control
    /// paging.
    /// </summary>
    public class QueryCounterpartyPageReq
    {
        
            /// <summary>
            /// 交易对手代码_全称
            /// </summary>
            /// <value>The name of the counterparty.</value>
            public string ctpy_name { get; set; }

            /// <summary>
            /// 交易对手方内部机构
            /// </summary>
            /// <value>The org.</value>
            public List<string> inter_bankId { get; set; }

            /// <summary>
            /// 业务类型列表
            /// </summary>
            /// <value>The type of the busin.</value>
            public List<string> busin_typeList { get; set; }

            /// <summary>
            /// 交易对手方类型
            /// </summary>
            /// <value>The type of the ctpy.</value>
            public List<string> ctpy_typeList { get; set; }

            /// <summary>
            /// 交易对方外部评级
            /// </summary>
            /// <value>The organ rating.</value>
            public List<string> inst_ratingList { get; set; }

            /// <summary>
            /// 内部评级
            /// </summary>
            /// <value>The in rating.</value>
            public List<string> inner_ratingList { get; set; }

            /// <summary>
            /// 大类型
            /// </summary>
            /// <value>The type of the organ head sub.</value>
            public List<string> inst_headSubTypeList { get; set; }

            /// <summary>
            /// 交易对手金融机构内部机构对应（阿拉伯数字）
            /// </summary>
            /// <value>The host institution inner bank ids.</value>
            public List<string> host_instInbkIdList { get; set; }

            /// <summary>
            /// 页码
            /// </summary>
            /// <value>The page no.</value>
            public long page_no { get; set; }

            /// <summary>
            /// 页长
            /// </summary>
            /// <value>The size of the page.</value>
            public long page_size { get; set; }
    }
}
