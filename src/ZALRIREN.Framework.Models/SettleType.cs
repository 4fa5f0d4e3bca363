namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 结算方式
    /// </summary>
    public struct SettleType
    {
        /// <summary>
        /// 未选择
        /// </summary>
        public const int UnDiffer = 0;
        /// <summary>
        /// 见券付款
        /// </summary>
        public const int FDVP = 1;
        /// <summary>
        /// 见款付券
        /// </summary>
        public const int NDVP = 2;
        /// <summary>
        /// DVP
        /// </summary>
        public const int DVP = 3;
        /// <summary>
        /// 见券见款
        /// </summary>
        public const int BVB = 4;
        /// <summary>
        /// 见券付不见款
        /// </summary>
        public const int BVP = 5;
        /// <summary>
        /// 付款不是DVP
        /// </summary>
        public const int PAD = 6;
        /// <summary>
        /// 见款不见券
        /// </summary>
        public const int DAP = 7;
    }
}
