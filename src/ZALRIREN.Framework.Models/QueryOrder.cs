/*
 * Carries one flattened order query row on top of the Order base, as a set of nullable properties
 * that let a row leave any field unset. Each property writes to a private auto-property and calls
 * OnPropertyChanged only when an assignment changes the stored value. A null and a value always
 * compare unequal, so moving between them notifies. Some properties carry a FieldDisplay attribute
 * with a display label and, as a string, a number converter name or a dictionary name, for code
 * that reads those attributes. ParvalueTotal is virtual, so an override decides whether its change
 * is still announced.
 */
using System.Collections.Generic;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 订单查询记录：委托单与其明细展平后的一行
    /// </summary>
    public class QueryOrder : Order, ISerializable
    {
        /// <summary>
        /// Every property in this class has the same shape. The setter compares with the lifted !=
        /// operator and returns silently on equality, so assigning the current value again neither
        /// writes the backing store nor calls OnPropertyChanged. The name it passes is nameof the
        /// public property, so renaming the property also renames the notification.
        /// </summary>
        public int? OrderDisplayStatus { get => _orderDisplayStatus; set { if (_orderDisplayStatus != value) { _orderDisplayStatus = value; OnPropertyChanged(nameof(OrderDisplayStatus)); } } }
        public int? BusinessDate { get => _businessDate; set { if (_businessDate != value) { _businessDate = value; OnPropertyChanged(nameof(BusinessDate)); } } }
        /// <summary>
        /// FieldDisplay attaches the label shown for this property; the attributes below add a
        /// converter or dictionary name beside the label.
        /// </summary>
        [FieldDisplay("交易日期")]
        public int? TradeDate { get => _tradeDate; set { if (_tradeDate != value) { _tradeDate = value; OnPropertyChanged(nameof(TradeDate)); } } }
        public string MarketShort { get => _marketShort; set { if (_marketShort != value) { _marketShort = value; OnPropertyChanged(nameof(MarketShort)); } } }
        public int? QuoteSide { get => _quoteSide; set { if (_quoteSide != value) { _quoteSide = value; OnPropertyChanged(nameof(QuoteSide)); } } }
        public int? InbkQuoteMethod { get => _inbkQuoteMethod; set { if (_inbkQuoteMethod != value) { _inbkQuoteMethod = value; OnPropertyChanged(nameof(InbkQuoteMethod)); } } }
        /// <summary>
        /// Decimal equality ignores scale. With 1.50m stored, assigning 1.5m compares equal, so the
        /// stored value keeps the form 1.50m and no change is raised. The converter name is a plain
        /// string, so the compiler does not check it against any method.
        /// </summary>
        [FieldDisplay("回购利率", NumberConvertMethod = "ToPercentWithUnit")]
        public decimal? OrderRate { get => _orderRate; set { if (_orderRate != value) { _orderRate = value; OnPropertyChanged(nameof(OrderRate)); } } }
        /// <summary>
        /// 券面总额
        /// </summary>
        [FieldDisplay("券面总额", NumberConvertMethod = "ToTenThousandYuanWithUnit")]
        public virtual decimal? ParvalueTotal { get => _parvalueTotal; set { if (_parvalueTotal != value) { _parvalueTotal = value; OnPropertyChanged(nameof(ParvalueTotal)); } } }
        /// <summary>
        /// CleanPrice and DirtyPrice are double, while the yields and amounts are decimal, so
        /// arithmetic that mixes them needs an explicit cast. For double, NaN != NaN is true, so
        /// assigning double.NaN over a stored NaN writes it again and raises a change every time.
        /// </summary>
        [FieldDisplay("净价", NumberConvertMethod = "ToYuan")]
        public double? CleanPrice { get => _cleanPrice; set { if (_cleanPrice != value) { _cleanPrice = value; OnPropertyChanged(nameof(CleanPrice)); } } }
        [FieldDisplay("全价", NumberConvertMethod = "ToYuan")]
        public double? DirtyPrice { get => _dirtyPrice; set { if (_dirtyPrice != value) { _dirtyPrice = value; OnPropertyChanged(nameof(DirtyPrice)); } } }
        [FieldDisplay("到期收益率", NumberConvertMethod = "ToPercentWithUnit")]
        public decimal? MaturityYield { get => _maturityYield; set { if (_maturityYield != value) { _maturityYield = value; OnPropertyChanged(nameof(MaturityYield)); } } }
        [FieldDisplay("行权收益率", NumberConvertMethod = "ToPercentWithUnit")]
        public decimal? ExerciseYield { get => _exerciseYield; set { if (_exerciseYield != value) { _exerciseYield = value; OnPropertyChanged(nameof(ExerciseYield)); } } }
        /// <summary>
        /// UpdownBp has no FieldDisplay attribute, so code that reads those attributes finds no
        /// label for it.
        /// </summary>
        public decimal? UpdownBp { get => _updownBp; set { if (_updownBp != value) { _updownBp = value; OnPropertyChanged(nameof(UpdownBp)); } } }
        [FieldDisplay("回购天数")]
        public int? RepoDays { get => _repoDays; set { if (_repoDays != value) { _repoDays = value; OnPropertyChanged(nameof(RepoDays)); } } }
        /// <summary>
        /// 实际占款天数
        /// </summary>
        public int? actualHoldingDays { get => _actualHoldingDays; set { if (_actualHoldingDays != value) { _actualHoldingDays = value; OnPropertyChanged(nameof(actualHoldingDays)); } } }
        /// <summary>
        /// The property above is spelled actualHoldingDays in lower camel case, and nameof passes
        /// that exact spelling, so bindings and listeners must use it rather than a Pascal-cased
        /// name.
        /// </summary>
        public int? MortgageType { get => _mortgageType; set { if (_mortgageType != value) { _mortgageType = value; OnPropertyChanged(nameof(MortgageType)); } } }
        /// <summary>
        /// SQSDealAmount and ZZDDealAmount are two separate nullable amounts; nothing here keeps
        /// them consistent with each other or with the settlement amounts below.
        /// </summary>
        public decimal? SQSDealAmount { get => _sQSDealAmount; set { if (_sQSDealAmount != value) { _sQSDealAmount = value; OnPropertyChanged(nameof(SQSDealAmount)); } } }
        public decimal? ZZDDealAmount { get => _zZDDealAmount; set { if (_zZDDealAmount != value) { _zZDDealAmount = value; OnPropertyChanged(nameof(ZZDDealAmount)); } } }
        public int? AccountingClass { get => _accountingClass; set { if (_accountingClass != value) { _accountingClass = value; OnPropertyChanged(nameof(AccountingClass)); } } }
        public int? ClearType { get => _clearType; set { if (_clearType != value) { _clearType = value; OnPropertyChanged(nameof(ClearType)); } } }
        /// <summary>
        /// This attribute names a dictionary instead of a number converter; the property itself
        /// stores only the raw int code.
        /// </summary>
        [FieldDisplay("清算速度", ConvertDictName = "BondSettleDateRuleDict")]
        public int? SettleDateRule { get => _settleDateRule; set { if (_settleDateRule != value) { _settleDateRule = value; OnPropertyChanged(nameof(SettleDateRule)); } } }
        /// <summary>
        /// The first, expire and end settlement legs each have their own date and amount. The class
        /// derives none of them from another, so a caller that sets one leg must set the related
        /// fields itself.
        /// </summary>
        public int? FirstSettleType { get => _firstSettleType; set { if (_firstSettleType != value) { _firstSettleType = value; OnPropertyChanged(nameof(FirstSettleType)); } } }
        public int? FirstSettleDate { get => _firstSettleDate; set { if (_firstSettleDate != value) { _firstSettleDate = value; OnPropertyChanged(nameof(FirstSettleDate)); } } }
        public decimal? FirstSettleAmount { get => _firstSettleAmount; set { if (_firstSettleAmount != value) { _firstSettleAmount = value; OnPropertyChanged(nameof(FirstSettleAmount)); } } }
        public decimal? FirstSettleInterest { get => _firstSettleInterest; set { if (_firstSettleInterest != value) { _firstSettleInterest = value; OnPropertyChanged(nameof(FirstSettleInterest)); } } }
        public int? ExpireSettleType { get => _expireSettleType; set { if (_expireSettleType != value) { _expireSettleType = value; OnPropertyChanged(nameof(ExpireSettleType)); } } }
        public int? ExpireSettleDate { get => _expireSettleDate; set { if (_expireSettleDate != value) { _expireSettleDate = value; OnPropertyChanged(nameof(ExpireSettleDate)); } } }
        public decimal? ExpireSettleAmount { get => _expireSettleAmount; set { if (_expireSettleAmount != value) { _expireSettleAmount = value; OnPropertyChanged(nameof(ExpireSettleAmount)); } } }
        public int? EndSettleDate { get => _endSettleDate; set { if (_endSettleDate != value) { _endSettleDate = value; OnPropertyChanged(nameof(EndSettleDate)); } } }
        public decimal? EndSettleAmount { get => _endSettleAmount; set { if (_endSettleAmount != value) { _endSettleAmount = value; OnPropertyChanged(nameof(EndSettleAmount)); } } }
        public string PortfolioCode { get => _portfolioCode; set { if (_portfolioCode != value) { _portfolioCode = value; OnPropertyChanged(nameof(PortfolioCode)); } } }
        /// <summary>
        /// CtpyNo and RivalTraderCode carry display labels; FactCtpyNo, IntermediaryInst and
        /// DirectUserName below carry no attribute.
        /// </summary>
        [FieldDisplay("交易对手")]
        public string CtpyNo { get => _ctpyNo; set { if (_ctpyNo != value) { _ctpyNo = value; OnPropertyChanged(nameof(CtpyNo)); } } }
        [FieldDisplay("对手方交易员")]
        public string RivalTraderCode { get => _rivalTraderCode; set { if (_rivalTraderCode != value) { _rivalTraderCode = value; OnPropertyChanged(nameof(RivalTraderCode)); } } }
        public string FactCtpyNo { get => _factCtpyNo; set { if (_factCtpyNo != value) { _factCtpyNo = value; OnPropertyChanged(nameof(FactCtpyNo)); } } }
        public string IntermediaryInst { get => _intermediaryInst; set { if (_intermediaryInst != value) { _intermediaryInst = value; OnPropertyChanged(nameof(IntermediaryInst)); } } }
        public string DirectUserName { get => _directUserName; set { if (_directUserName != value) { _directUserName = value; OnPropertyChanged(nameof(DirectUserName)); } } }
        /// <summary>
        /// CompanyId is the only long here; every other identifier in the class is a string or an
        /// int.
        /// </summary>
        public long? CompanyId { get => _companyId; set { if (_companyId != value) { _companyId = value; OnPropertyChanged(nameof(CompanyId)); } } }
        /// <summary>
        /// Dates and times are separate int? pairs, so a row can hold a date without a time or the
        /// reverse; ordering rows by moment needs both values of a pair compared together.
        /// </summary>
        public int? CreateDate { get => _createDate; set { if (_createDate != value) { _createDate = value; OnPropertyChanged(nameof(CreateDate)); } } }
        public int? CreateTime { get => _createTime; set { if (_createTime != value) { _createTime = value; OnPropertyChanged(nameof(CreateTime)); } } }
        public int? CancelDate { get => _cancelDate; set { if (_cancelDate != value) { _cancelDate = value; OnPropertyChanged(nameof(CancelDate)); } } }
        public int? CancelTime { get => _cancelTime; set { if (_cancelTime != value) { _cancelTime = value; OnPropertyChanged(nameof(CancelTime)); } } }
        public string CancelReason { get => _cancelReason; set { if (_cancelReason != value) { _cancelReason = value; OnPropertyChanged(nameof(CancelReason)); } } }
        public string ModifyReason { get => _modifyReason; set { if (_modifyReason != value) { _modifyReason = value; OnPropertyChanged(nameof(ModifyReason)); } } }
        /// <summary>
        /// ProcessInstanceId and WfInstanceId are independent strings; setting one does not touch
        /// the other.
        /// </summary>
        public string ProcessInstanceId { get => _processInstanceId; set { if (_processInstanceId != value) { _processInstanceId = value; OnPropertyChanged(nameof(ProcessInstanceId)); } } }
        public string WfInstanceId { get => _wfInstanceId; set { if (_wfInstanceId != value) { _wfInstanceId = value; OnPropertyChanged(nameof(WfInstanceId)); } } }
        public int? SerialNo { get => _serialNo; set { if (_serialNo != value) { _serialNo = value; OnPropertyChanged(nameof(SerialNo)); } } }
        /// <summary>
        /// 质押券信息
        /// </summary>
        public List<PledgeBond> OrderMortagageInfoList { get => _orderMortagageInfoList; set { if (_orderMortagageInfoList != value) { _orderMortagageInfoList = value; OnPropertyChanged(nameof(OrderMortagageInfoList)); } } }
        #region 引用字段
        /// <summary>
        /// The backing stores are private auto-properties rather than fields, so reflection that
        /// asks for non-public instance properties returns them next to the public ones. The public
        /// setters above are the only writers here that raise change notification.
        /// </summary>
        private int? _orderDisplayStatus { get; set; }
        private int? _businessDate { get; set; }
        private int? _tradeDate { get; set; }
        private string _marketShort { get; set; }
        private int? _quoteSide { get; set; }
        private int? _inbkQuoteMethod { get; set; }
        private decimal? _orderRate { get; set; }
        private decimal? _parvalueTotal { get; set; }
        private double? _cleanPrice { get; set; }
        private double? _dirtyPrice { get; set; }
        private decimal? _maturityYield { get; set; }
        private decimal? _exerciseYield { get; set; }
        private decimal? _updownBp { get; set; }
        private int? _repoDays { get; set; }
        private int? _actualHoldingDays { get; set; }
        private int? _mortgageType { get; set; }
        private decimal? _sQSDealAmount { get; set; }
        private decimal? _zZDDealAmount { get; set; }
        private int? _accountingClass { get; set; }
        private int? _clearType { get; set; }
        private int? _settleDateRule { get; set; }
        private int? _firstSettleType { get; set; }
        private int? _firstSettleDate { get; set; }
        private decimal? _firstSettleAmount { get; set; }
        private decimal? _firstSettleInterest { get; set; }
        private int? _expireSettleType { get; set; }
        private int? _expireSettleDate { get; set; }
        private decimal? _expireSettleAmount { get; set; }
        private int? _endSettleDate { get; set; }
        private decimal? _endSettleAmount { get; set; }
        private string _portfolioCode { get; set; }
        private string _ctpyNo { get; set; }
        private string _rivalTraderCode { get; set; }
        private string _factCtpyNo { get; set; }
        private string _intermediaryInst { get; set; }
        private string _directUserName { get; set; }
        private long? _companyId { get; set; }
        private int? _createDate { get; set; }
        private int? _createTime { get; set; }
        private int? _cancelDate { get; set; }
        private int? _cancelTime { get; set; }
        private string _cancelReason { get; set; }
        private string _modifyReason { get; set; }
        private string _processInstanceId { get; set; }
        private string _wfInstanceId { get; set; }
        private int? _serialNo { get; set; }
        /// <summary>
        /// The list is compared by reference. Adding or removing pledge bonds in the existing list
        /// raises nothing, while assigning a new list with the same items still raises a change.
        /// </summary>
        private List<PledgeBond> _orderMortagageInfoList { get; set; }
        #endregion
    }
}
