namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 报价方
    /// </summary>
    public struct QuoteSideEnum
    {
        /// <summary>
        /// 不区分（仅作为条件）
        /// </summary>
        public const int UnDiffer = 0;
        /// <summary>
        /// 自己报价
        /// </summary>
        public const int SelfQuote = 1;
        /// <summary>
        /// 对手方报价
        /// </summary>
        public const int CPQuote = 2;
    }
}
