/*
 * Abstract base class of the bindable order models, holding the order fields shared by its
 * subclasses. Each public property sits over a private backing auto-property. The setter stores
 * the value and raises PropertyChanged only when it differs, so assigning an equal value sends
 * nothing. TradePlatformId, SecurityCode, EntrustDirection and OrderAmount are virtual.
 * EntrustDirection, OrderAmount and Remark carry FieldDisplay attributes.
 */
using System.Collections.Generic;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 委托单基类：现券、质押式回购、分销委托共有的委托字段
    /// </summary>
    public abstract class Order : FCModelBase
    {
        /// <summary>
        /// OrderId and OrderModifyId are long?, while the other ids in this class are int?.
        /// </summary>
        public long? OrderId { get => _orderId; set { if (_orderId != value) { _orderId = value; OnPropertyChanged(nameof(OrderId)); } } }
        public long? OrderModifyId { get => _orderModifyId; set { if (_orderModifyId != value) { _orderModifyId = value; OnPropertyChanged(nameof(OrderModifyId)); } } }
        /// <summary>
        /// OrderNo is text, kept and notified separately from the numeric OrderId.
        /// </summary>
        public string OrderNo { get => _orderNo; set { if (_orderNo != value) { _orderNo = value; OnPropertyChanged(nameof(OrderNo)); } } }
        /// <summary>
        /// A bare int code; this class defines none of its values.
        /// </summary>
        public int? OrderStatus { get => _orderStatus; set { if (_orderStatus != value) { _orderStatus = value; OnPropertyChanged(nameof(OrderStatus)); } } }
        /// <summary>
        /// 业务类型：1债券现券，2质押式回购
        /// </summary>
        public int? BusinType { get => _businType; set { if (_businType != value) { _businType = value; OnPropertyChanged(nameof(BusinType)); } } }
        /// <summary>
        /// A subclass override replaces the whole property, including the change check and the
        /// notification, unless it calls base.
        /// </summary>
        public virtual int? TradePlatformId { get => _tradePlatformId; set { if (_tradePlatformId != value) { _tradePlatformId = value; OnPropertyChanged(nameof(TradePlatformId)); } } }
        /// <summary>
        /// Virtual like TradePlatformId, so a subclass may add its own logic when the code changes.
        /// </summary>
        public virtual string SecurityCode { get => _securityCode; set { if (_securityCode != value) { _securityCode = value; OnPropertyChanged(nameof(SecurityCode)); } } }
        public string SecurityName { get => _securityName; set { if (_securityName != value) { _securityName = value; OnPropertyChanged(nameof(SecurityName)); } } }
        /// <summary>
        /// MarketNo is not virtual, so subclasses get exactly this change-checked setter.
        /// </summary>
        public int? MarketNo { get => _marketNo; set { if (_marketNo != value) { _marketNo = value; OnPropertyChanged(nameof(MarketNo)); } } }
        /// <summary>
        /// 委托方向：1买入，2卖出，3正回购，4逆回购
        /// </summary>
        [FieldDisplay("交易方向", ConvertDictName = "EntrustDirectionDict")]
        public virtual int? EntrustDirection { get => _entrustDirection; set { if (_entrustDirection != value) { _entrustDirection = value; OnPropertyChanged(nameof(EntrustDirection)); } } }
        /// <summary>
        /// OrderPrice is double? while OrderQuantity and OrderAmount are decimal?, so any
        /// calculation between them needs an explicit conversion.
        /// </summary>
        public double? OrderPrice { get => _orderPrice; set { if (_orderPrice != value) { _orderPrice = value; OnPropertyChanged(nameof(OrderPrice)); } } }
        public decimal? OrderQuantity { get => _orderQuantity; set { if (_orderQuantity != value) { _orderQuantity = value; OnPropertyChanged(nameof(OrderQuantity)); } } }
        /// <summary>
        /// Only a formatting method is named here, whereas EntrustDirection uses a dictionary
        /// instead.
        /// </summary>
        [FieldDisplay("金额", NumberConvertMethod = "ToYuanWithUnit")]
        public virtual decimal? OrderAmount { get => _orderAmount; set { if (_orderAmount != value) { _orderAmount = value; OnPropertyChanged(nameof(OrderAmount)); } } }
        /// <summary>
        /// PortfolioId and PortfolioName are set independently; nothing here keeps the name in step
        /// with the id.
        /// </summary>
        public int? PortfolioId { get => _portfolioId; set { if (_portfolioId != value) { _portfolioId = value; OnPropertyChanged(nameof(PortfolioId)); } } }
        public string PortfolioName { get => _portfolioName; set { if (_portfolioName != value) { _portfolioName = value; OnPropertyChanged(nameof(PortfolioName)); } } }
        /// <summary>
        /// This class holds only the counterparty name, not a number as BankDeal and BondInfo do.
        /// </summary>
        public string CtpyName { get => _ctpyName; set { if (_ctpyName != value) { _ctpyName = value; OnPropertyChanged(nameof(CtpyName)); } } }
        /// <summary>
        /// InnerPortfolioId and FactInnerPortfolioId are two separate ids, each paired with its own
        /// name property.
        /// </summary>
        public int? InnerPortfolioId { get => _innerPortfolioId; set { if (_innerPortfolioId != value) { _innerPortfolioId = value; OnPropertyChanged(nameof(InnerPortfolioId)); } } }
        public string InnerPortfolioName { get => _innerPortfolioName; set { if (_innerPortfolioName != value) { _innerPortfolioName = value; OnPropertyChanged(nameof(InnerPortfolioName)); } } }
        /// <summary>
        /// Only the rival trader's name lives here; BondInfo holds RivalTraderCode.
        /// </summary>
        public string RivalTraderName { get => _rivalTraderName; set { if (_rivalTraderName != value) { _rivalTraderName = value; OnPropertyChanged(nameof(RivalTraderName)); } } }
        public string FactCtpyName { get => _factCtpyName; set { if (_factCtpyName != value) { _factCtpyName = value; OnPropertyChanged(nameof(FactCtpyName)); } } }
        public int? FactInnerPortfolioId { get => _factInnerPortfolioId; set { if (_factInnerPortfolioId != value) { _factInnerPortfolioId = value; OnPropertyChanged(nameof(FactInnerPortfolioId)); } } }
        public string FactInnerPortfolioName { get => _factInnerPortfolioName; set { if (_factInnerPortfolioName != value) { _factInnerPortfolioName = value; OnPropertyChanged(nameof(FactInnerPortfolioName)); } } }
        /// <summary>
        /// ExecuteUserId and DirectUserId are both int? and are kept independently.
        /// </summary>
        public int? ExecuteUserId { get => _executeUserId; set { if (_executeUserId != value) { _executeUserId = value; OnPropertyChanged(nameof(ExecuteUserId)); } } }
        public string ExecuteUserName { get => _executeUserName; set { if (_executeUserName != value) { _executeUserName = value; OnPropertyChanged(nameof(ExecuteUserName)); } } }
        public int? DirectUserId { get => _directUserId; set { if (_directUserId != value) { _directUserId = value; OnPropertyChanged(nameof(DirectUserId)); } } }
        /// <summary>
        /// BeginDate and EndDate are int? like TradeDate in BondInfo; the setter takes any value
        /// and keeps no order between the two.
        /// </summary>
        public int? BeginDate { get => _beginDate; set { if (_beginDate != value) { _beginDate = value; OnPropertyChanged(nameof(BeginDate)); } } }
        public int? EndDate { get => _endDate; set { if (_endDate != value) { _endDate = value; OnPropertyChanged(nameof(EndDate)); } } }
        /// <summary>
        /// Both currencies are free text with no check that they match.
        /// </summary>
        public string TradeCurrency { get => _tradeCurrency; set { if (_tradeCurrency != value) { _tradeCurrency = value; OnPropertyChanged(nameof(TradeCurrency)); } } }
        public string SettleCurrency { get => _settleCurrency; set { if (_settleCurrency != value) { _settleCurrency = value; OnPropertyChanged(nameof(SettleCurrency)); } } }
        /// <summary>
        /// Remark has only a display name, with no dictionary or formatting method.
        /// </summary>
        [FieldDisplay("备注")]
        public string Remark { get => _remark; set { if (_remark != value) { _remark = value; OnPropertyChanged(nameof(Remark)); } } }
        /// <summary>
        /// 委托附件
        /// </summary>
        public List<AttachmentRspItem> AttachInfoList { get => _attachInfoList; set { if (_attachInfoList != value) { _attachInfoList = value; OnPropertyChanged(nameof(AttachInfoList)); } } }
        #region 引用字段
        /// <summary>
        /// The backing members are private, so subclasses reach them only through the public
        /// properties.
        /// </summary>
        private long? _orderId { get; set; }
        private long? _orderModifyId { get; set; }
        private string _orderNo { get; set; }
        private int? _orderStatus { get; set; }
        private int? _businType { get; set; }
        private int? _tradePlatformId { get; set; }
        private string _securityCode { get; set; }
        private string _securityName { get; set; }
        private int? _marketNo { get; set; }
        private int? _entrustDirection { get; set; }
        private double? _orderPrice { get; set; }
        private decimal? _orderQuantity { get; set; }
        private decimal? _orderAmount { get; set; }
        private int? _portfolioId { get; set; }
        private string _portfolioName { get; set; }
        private string _ctpyName { get; set; }
        private int? _innerPortfolioId { get; set; }
        private string _innerPortfolioName { get; set; }
        private string _rivalTraderName { get; set; }
        private string _factCtpyName { get; set; }
        private int? _factInnerPortfolioId { get; set; }
        private string _factInnerPortfolioName { get; set; }
        private int? _executeUserId { get; set; }
        private string _executeUserName { get; set; }
        private int? _directUserId { get; set; }
        private int? _beginDate { get; set; }
        private int? _endDate { get; set; }
        private string _tradeCurrency { get; set; }
        private string _settleCurrency { get; set; }
        private string _remark { get; set; }
        /// <summary>
        /// The AttachInfoList setter compares references, so adding or removing items in the same
        /// list raises no PropertyChanged; only assigning a different list does.
        /// </summary>
        private List<AttachmentRspItem> _attachInfoList { get; set; }
        #endregion
    }
}
