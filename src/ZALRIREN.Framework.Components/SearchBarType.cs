namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// Values follow declaration order from 0; inserting a member before another shifts every later
    /// value.
    /// </summary>
    public enum SearchBarType
    {
        /// <summary>
        /// 委托查询
        /// </summary>
        OrderSummary,
        /// <summary>
        /// 现券我的委托
        /// </summary>
        BondMyOrder,
        /// <summary>
        /// 质押式回购我的委托
        /// </summary>
        PledgeRepoMyOrder
    }
}
