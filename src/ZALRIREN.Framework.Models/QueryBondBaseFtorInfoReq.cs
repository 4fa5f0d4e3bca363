namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 查询债券基本信息
    /// </summary>
    public class QueryBondBaseFtorInfoReq
    {
        /// <summary>
        /// 债券编码
        /// </summary>
        public string security_code { get; set; }

        /// <summary>
        /// 市场编码
        /// </summary>
        /// <value>The market no.</value>
        public int? market_no { get; set; }
    }    
}
