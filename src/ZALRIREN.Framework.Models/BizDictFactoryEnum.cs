namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 业务数据字典工厂类型
    /// </summary>
    public enum BizDictFactoryEnum
    {
        /// <summary>
        /// 未知工厂类型
        /// </summary>
        None,

        /// <summary>
        /// 现券买卖下单
        /// </summary>
        BondTrade,

        /// <summary>
        /// 质押式回购
        /// </summary>
        Pledge,

        /// <summary>
        /// 分销发售
        /// </summary>
        Distribution,

        /// <summary>
        /// 协议回购
        /// </summary>
        ExchangeAgreeRepo,

        /// <summary>
        /// 债券借贷
        /// </summary>
        BondLending = 8,

        /// <summary>
        /// 买断式回购
        /// </summary>
        BuyoutRepo = 9
    }
}
