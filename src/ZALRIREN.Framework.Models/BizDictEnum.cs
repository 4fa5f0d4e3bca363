namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 业务数据字典类型
    /// </summary>
    public enum BizDictEnum
    {
        /// <summary>
        /// 无
        /// </summary>
        None,

        /// <summary>
        /// 订单状态 字典类型
        /// </summary>
        [System.ComponentModel.Description("OrderStatusDict")]
        OrderStatus,

        /// <summary>
        /// 交易方订单状态
        /// </summary>
        [System.ComponentModel.Description("OrderDisplayStatusDict")]
        OrderDisplayStatus,

        /// <summary>
        /// 市场类型
        /// </summary>
        [System.ComponentModel.Description("MarketTypeDict")]
        MarketType,

        /// <summary>
        /// 交易平台类型
        /// </summary>
        [System.ComponentModel.Description("TradePlatformTypeDict")]
        TradePlatformType,

        /// <summary>
        /// 字段_币种
        /// </summary>
        [System.ComponentModel.Description("CurrencyDict")]
        Currency,

        /// <summary>
        /// 交易方向
        /// </summary>
        [System.ComponentModel.Description("EntrustDirectionDict")]
        EntrustDirection,

        /// <summary>
        /// 业务类型
        /// </summary>
        [System.ComponentModel.Description("BusinTypeDict")]
        BusinType,

        /// <summary>
        /// 账户类型
        /// </summary>
        [System.ComponentModel.Description("AccountClassDict")]
        AccountClass,

        /// <summary>
        /// 成交方
        /// </summary>
        [System.ComponentModel.Description("QuoteSideDict")]
        QuoteSide,

        /// <summary>
        /// 订单操作状态 字典类型
        /// </summary>
        [System.ComponentModel.Description("ApprovalStatusDict")]
        ApprovalStatus,

        /// <summary>
        /// 报价方式
        /// </summary>
        [System.ComponentModel.Description("QuoteMethodDict")]
        QuoteMethod,

        /// <summary>
        /// 报价方式
        /// </summary>
        QuoteMethodWithoutUnDiffer,

        /// <summary>
        /// 结算方式
        /// </summary>
        [System.ComponentModel.Description("SettleTypeDict")]
        SettleType,

        /// <summary>
        /// 清算类型
        /// </summary>
        [System.ComponentModel.Description("ClearTypeDict")]
        ClearType,

        /// <summary>
        /// 结算日期规则
        /// </summary>
        [System.ComponentModel.Description("SettleDateRuleDict")]
        SettleDateRule,

        /// <summary>
        /// 赎回方式
        /// </summary>
        [System.ComponentModel.Description("BuyoutTypeDict")]
        BuyoutType,
        /// <summary>
        /// 中介机构
        /// </summary>
        [System.ComponentModel.Description("IntermediaryDict")]
        Intermediary,

        /// <summary>
        /// 债券级别
        /// </summary>
        [System.ComponentModel.Description("BondCreditRatingDict")]
        BondCreditRating,

        /// <summary>
        /// 主体评级
        /// </summary>
        [System.ComponentModel.Description("CorporateCreditRatingDict")]
        CorporateCreditRating,

        /// <summary>
        /// 是否
        /// </summary>
        [System.ComponentModel.Description("YesOrNoFlagDict")]
        YesOrNoFlag,

        /// <summary>
        /// 利率类型
        /// </summary>
        [System.ComponentModel.Description("BondRateTypeDict")]
        BondRateType,

        /// <summary>
        /// 期权类型
        /// </summary>
        [System.ComponentModel.Description("OptionTypeDict")]
        OptionType,

        /// <summary>
        /// 付息频率
        /// </summary>
        [System.ComponentModel.Description("PaymentFrequencyDict")]
        PaymentFrequency,

        /// <summary>
        /// 做市商类型
        /// </summary>
        [System.ComponentModel.Description("MarketMakerTypeDict")]
        MarketMakerType,

        /// <summary>
        /// 附件类型
        /// </summary>
        [System.ComponentModel.Description("AttachmentTypeDict")]
        AttachmentType,

        /// <summary>
        /// 经手费返还方式
        /// </summary>
        [System.ComponentModel.Description("PoudageReturnWayDict")]
        PoudageReturnWay,

        /// <summary>
        /// 订单执行状态
        /// </summary>
        [System.ComponentModel.Description("OrderExecuteStatusDict")]
        OrderExecuteStatus,

        /// <summary>
        /// 交易方式
        /// </summary>
        [System.ComponentModel.Description("InterbankTradeTypeDict")]
        InterbankTradeType,
        /// <summary>
        /// 纠纷解决方式
        /// </summary>
        [System.ComponentModel.Description("DisputeResolutionDict")]
        DisputeResolution,

        /// <summary>
        /// Members have no explicit values, so each number is the member's position: None is 0,
        /// QuoteMethodWithoutUnDiffer is 12 and TargetType is 30. Inserting, removing or reordering
        /// a member shifts every later number and changes the meaning of any value already stored
        /// or sent as an integer, so new members belong at the end. These numbers are only
        /// positions and are not codes inside any dictionary: Currency is 5 and says nothing about
        /// a currency value. The Description text is a key separate from the member name
        /// (OrderStatus carries "OrderStatusDict"). Reflection returns that text exactly as
        /// written. None and QuoteMethodWithoutUnDiffer have no Description, so a lookup of that
        /// attribute on either finds nothing.
        /// </summary>
        [System.ComponentModel.Description("TargetTypeDict")]
        TargetType,

        /// <summary>
        /// 价差方式
        /// </summary>
        [System.ComponentModel.Description("PriceModeDict")]
        PriceMode,

        /// <summary>
        /// 回购方式
        /// </summary>
        [System.ComponentModel.Description("RepoMethodDict")]
        RepoMethod,

        /// <summary>
        /// 被质押券篮子类型
        /// </summary>
        [System.ComponentModel.Description("PledgeBasketDict")]
        PledgeBasket,

        /// <summary>
        /// 交易模式
        /// </summary>
        [System.ComponentModel.Description("ExchangeTradeModeDict")]
        ExchangeTradeMode
    }
}
