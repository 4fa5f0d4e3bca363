namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 组合对应的本方主体（QueryPortfolioCpty 的应答）
    /// </summary>
    public class Self
    {
        /// <summary>
        /// All three members start as null, and nothing here fills them.
        /// </summary>
        public string ctpyNo { get; set; }

        public string ctpyName { get; set; }

        /// <summary>
        /// 银行间机构编码
        /// </summary>
        public string interbankInstCode { get; set; }
    }
}
