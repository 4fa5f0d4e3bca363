/*
 * Carries one flattened quote query row on top of FCModelBase, combining quote identifiers with
 * order, execution, security, counterparty and trader fields. Each property writes to a private
 * auto-property and calls OnPropertyChanged only when the assigned value differs from the stored
 * one. Key turns QuoteId into a string and is null while QuoteId is unset. The class has no
 * FieldDisplay attributes and does not derive from Order, so the names it shares with QueryOrder
 * are separate members here.
 */
using System.Collections.Generic;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 报价查询记录：报价与其订单分配展平后的一行
    /// </summary>
    public class QueryQuote : FCModelBase
    {
        /// <summary>
        /// 缓存键：报价ID
        /// </summary>
        public string Key => QuoteId?.ToString();

        /// <summary>
        /// Changing QuoteId also changes Key, but only QuoteId is announced, so listeners bound to
        /// Key get no notification of their own. Example: while QuoteId is null, Key is null;
        /// setting QuoteId to 42 makes Key "42" and raises a change for QuoteId alone.
        /// </summary>
        public long? QuoteId { get => _quoteId; set { if (_quoteId != value) { _quoteId = value; OnPropertyChanged(nameof(QuoteId)); } } }
        /// <summary>
        /// QuoteConfirmNo, LocalCurrencyQuoteNo, DealNo and OrderNo are independent strings. String
        /// != compares by value, so assigning an equal string from another instance raises nothing.
        /// </summary>
        public string QuoteConfirmNo { get => _quoteConfirmNo; set { if (_quoteConfirmNo != value) { _quoteConfirmNo = value; OnPropertyChanged(nameof(QuoteConfirmNo)); } } }
        public string LocalCurrencyQuoteNo { get => _localCurrencyQuoteNo; set { if (_localCurrencyQuoteNo != value) { _localCurrencyQuoteNo = value; OnPropertyChanged(nameof(LocalCurrencyQuoteNo)); } } }
        public string DealNo { get => _dealNo; set { if (_dealNo != value) { _dealNo = value; OnPropertyChanged(nameof(DealNo)); } } }
        /// <summary>
        /// OrderId and OrderExecuteId link the row to an order and an execution. Either may be
        /// null, and nothing here checks that the two belong together.
        /// </summary>
        public long? OrderId { get => _orderId; set { if (_orderId != value) { _orderId = value; OnPropertyChanged(nameof(OrderId)); } } }
        public long? OrderExecuteId { get => _orderExecuteId; set { if (_orderExecuteId != value) { _orderExecuteId = value; OnPropertyChanged(nameof(OrderExecuteId)); } } }
        public string OrderNo { get => _orderNo; set { if (_orderNo != value) { _orderNo = value; OnPropertyChanged(nameof(OrderNo)); } } }
        public int? BusinType { get => _businType; set { if (_businType != value) { _businType = value; OnPropertyChanged(nameof(BusinType)); } } }
        /// <summary>
        /// Only a creation time is kept, with no creation date as QueryOrder has, and BusinessDate
        /// is set on its own.
        /// </summary>
        public int? BusinessDate { get => _businessDate; set { if (_businessDate != value) { _businessDate = value; OnPropertyChanged(nameof(BusinessDate)); } } }
        public int? CreateTime { get => _createTime; set { if (_createTime != value) { _createTime = value; OnPropertyChanged(nameof(CreateTime)); } } }
        /// <summary>
        /// OrderExecuteStatus, OrderStatus and IsMatched are separate nullable ints, and none is
        /// derived from another. IsMatched is an int rather than a bool, so the setter accepts any
        /// value.
        /// </summary>
        public int? OrderExecuteStatus { get => _orderExecuteStatus; set { if (_orderExecuteStatus != value) { _orderExecuteStatus = value; OnPropertyChanged(nameof(OrderExecuteStatus)); } } }
        /// <summary>
        /// 订单状态（OrderStatus）
        /// </summary>
        public int? OrderStatus { get => _orderStatus; set { if (_orderStatus != value) { _orderStatus = value; OnPropertyChanged(nameof(OrderStatus)); } } }
        public int? IsMatched { get => _isMatched; set { if (_isMatched != value) { _isMatched = value; OnPropertyChanged(nameof(IsMatched)); } } }
        /// <summary>
        /// SecurityCode and MarketNo are stored separately; SecurityKey groups the same pair, but
        /// this class never builds one.
        /// </summary>
        public string SecurityCode { get => _securityCode; set { if (_securityCode != value) { _securityCode = value; OnPropertyChanged(nameof(SecurityCode)); } } }
        public int? MarketNo { get => _marketNo; set { if (_marketNo != value) { _marketNo = value; OnPropertyChanged(nameof(MarketNo)); } } }
        public int? PortfolioId { get => _portfolioId; set { if (_portfolioId != value) { _portfolioId = value; OnPropertyChanged(nameof(PortfolioId)); } } }
        public string PortfolioName { get => _portfolioName; set { if (_portfolioName != value) { _portfolioName = value; OnPropertyChanged(nameof(PortfolioName)); } } }
        public string SelfCtpyName { get => _selfCtpyName; set { if (_selfCtpyName != value) { _selfCtpyName = value; OnPropertyChanged(nameof(SelfCtpyName)); } } }
        /// <summary>
        /// QuoteSide and EntrustDirection are independent codes; setting one never updates the
        /// other.
        /// </summary>
        public int? QuoteSide { get => _quoteSide; set { if (_quoteSide != value) { _quoteSide = value; OnPropertyChanged(nameof(QuoteSide)); } } }
        public int? EntrustDirection { get => _entrustDirection; set { if (_entrustDirection != value) { _entrustDirection = value; OnPropertyChanged(nameof(EntrustDirection)); } } }
        public int? InbkQuoteMethod { get => _inbkQuoteMethod; set { if (_inbkQuoteMethod != value) { _inbkQuoteMethod = value; OnPropertyChanged(nameof(InbkQuoteMethod)); } } }
        public int? RepoDays { get => _repoDays; set { if (_repoDays != value) { _repoDays = value; OnPropertyChanged(nameof(RepoDays)); } } }
        /// <summary>
        /// RepoRate and the amounts are decimal, so equality ignores trailing zeros: assigning 2.5m
        /// over a stored 2.50m is no change, and the stored scale stays.
        /// </summary>
        public decimal? RepoRate { get => _repoRate; set { if (_repoRate != value) { _repoRate = value; OnPropertyChanged(nameof(RepoRate)); } } }
        public decimal? FirstSettleAmount { get => _firstSettleAmount; set { if (_firstSettleAmount != value) { _firstSettleAmount = value; OnPropertyChanged(nameof(FirstSettleAmount)); } } }
        public int? SettleDateRule { get => _settleDateRule; set { if (_settleDateRule != value) { _settleDateRule = value; OnPropertyChanged(nameof(SettleDateRule)); } } }
        public int? FirstSettleType { get => _firstSettleType; set { if (_firstSettleType != value) { _firstSettleType = value; OnPropertyChanged(nameof(FirstSettleType)); } } }
        public int? ExpireSettleType { get => _expireSettleType; set { if (_expireSettleType != value) { _expireSettleType = value; OnPropertyChanged(nameof(ExpireSettleType)); } } }
        public int? ClearType { get => _clearType; set { if (_clearType != value) { _clearType = value; OnPropertyChanged(nameof(ClearType)); } } }
        /// <summary>
        /// TradeCurrency is a plain string, and nothing here checks its form.
        /// </summary>
        public string TradeCurrency { get => _tradeCurrency; set { if (_tradeCurrency != value) { _tradeCurrency = value; OnPropertyChanged(nameof(TradeCurrency)); } } }
        /// <summary>
        /// The counterparty and both traders each keep a code and a name side by side. The class
        /// never looks one up from the other, so callers must keep each pair in step.
        /// </summary>
        public string CtpyNo { get => _ctpyNo; set { if (_ctpyNo != value) { _ctpyNo = value; OnPropertyChanged(nameof(CtpyNo)); } } }
        public string CtpyName { get => _ctpyName; set { if (_ctpyName != value) { _ctpyName = value; OnPropertyChanged(nameof(CtpyName)); } } }
        public string RivalTraderCode { get => _rivalTraderCode; set { if (_rivalTraderCode != value) { _rivalTraderCode = value; OnPropertyChanged(nameof(RivalTraderCode)); } } }
        public string RivalTraderName { get => _rivalTraderName; set { if (_rivalTraderName != value) { _rivalTraderName = value; OnPropertyChanged(nameof(RivalTraderName)); } } }
        public string OwnerTraderCode { get => _ownerTraderCode; set { if (_ownerTraderCode != value) { _ownerTraderCode = value; OnPropertyChanged(nameof(OwnerTraderCode)); } } }
        public string OwnerTraderName { get => _ownerTraderName; set { if (_ownerTraderName != value) { _ownerTraderName = value; OnPropertyChanged(nameof(OwnerTraderName)); } } }
        /// <summary>
        /// OrderExecuteAmount and OrderExecuteQuantity are stored independently; neither is
        /// computed from the other or from FirstSettleAmount.
        /// </summary>
        public decimal? OrderExecuteAmount { get => _orderExecuteAmount; set { if (_orderExecuteAmount != value) { _orderExecuteAmount = value; OnPropertyChanged(nameof(OrderExecuteAmount)); } } }
        public decimal? OrderExecuteQuantity { get => _orderExecuteQuantity; set { if (_orderExecuteQuantity != value) { _orderExecuteQuantity = value; OnPropertyChanged(nameof(OrderExecuteQuantity)); } } }
        /// <summary>
        /// 质押券信息
        /// </summary>
        public List<PledgeBond> OrderMortagageInfoList { get => _orderMortagageInfoList; set { if (_orderMortagageInfoList != value) { _orderMortagageInfoList = value; OnPropertyChanged(nameof(OrderMortagageInfoList)); } } }
        #region 引用字段
        /// <summary>
        /// As in QueryOrder, the backing stores are private auto-properties. The list store is
        /// compared by reference, so editing the pledge bond list in place raises nothing.
        /// </summary>
        private long? _quoteId { get; set; }
        private string _quoteConfirmNo { get; set; }
        private string _localCurrencyQuoteNo { get; set; }
        private string _dealNo { get; set; }
        private long? _orderId { get; set; }
        private long? _orderExecuteId { get; set; }
        private string _orderNo { get; set; }
        private int? _businType { get; set; }
        private int? _businessDate { get; set; }
        private int? _createTime { get; set; }
        private int? _orderExecuteStatus { get; set; }
        private int? _orderStatus { get; set; }
        private int? _isMatched { get; set; }
        private string _securityCode { get; set; }
        private int? _marketNo { get; set; }
        private int? _portfolioId { get; set; }
        private string _portfolioName { get; set; }
        private string _selfCtpyName { get; set; }
        private int? _quoteSide { get; set; }
        private int? _entrustDirection { get; set; }
        private int? _inbkQuoteMethod { get; set; }
        private int? _repoDays { get; set; }
        private decimal? _repoRate { get; set; }
        private decimal? _firstSettleAmount { get; set; }
        private int? _settleDateRule { get; set; }
        private int? _firstSettleType { get; set; }
        private int? _expireSettleType { get; set; }
        private int? _clearType { get; set; }
        private string _tradeCurrency { get; set; }
        private string _ctpyNo { get; set; }
        private string _ctpyName { get; set; }
        private string _rivalTraderCode { get; set; }
        private string _rivalTraderName { get; set; }
        private string _ownerTraderCode { get; set; }
        private string _ownerTraderName { get; set; }
        private decimal? _orderExecuteAmount { get; set; }
        private decimal? _orderExecuteQuantity { get; set; }
        private List<PledgeBond> _orderMortagageInfoList { get; set; }
        #endregion
    }
}
