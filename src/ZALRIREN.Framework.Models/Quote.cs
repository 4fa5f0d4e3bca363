/*
 * Holds the editable state of one bond or repo quote and raises change notifications for data
 * binding. Order, portfolio and amount values are not stored here; read-only getters forward them
 * from the OrderAllocate object, returning null while it is unset. Selecting a portfolio, bond,
 * counterparty or counterparty trader copies that object's key into a plain code property, and
 * validation attributes mark which fields must be filled or chosen. ConvertToQueryQuote flattens
 * the quote and its allocation into a QueryQuote. SelectedPortFolio writes into OrderAllocate, so
 * OrderAllocate must be assigned before a portfolio is selected.
 */
using System.Collections.Generic;
using System.Linq;
using ZALRIREN.Framework.Models.Attibutes;
using Alnonex.Framework.Utility;
using Newtonsoft.Json;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// Every settable property follows one pattern: compare the new value with the stored one and
    /// only on a difference store it and call OnPropertyChanged with the property's own name, so
    /// assigning an equal value raises nothing.
    /// </summary>
    public class Quote : FCModelBase
    {
        /// <summary>
        /// Forwarding getters like this one have no backing field and raise no notification of
        /// their own; listeners only hear "OrderAllocate" when the whole allocation object is
        /// replaced, not when its members change.
        /// </summary>
        public long? OrderId
        {
            get { return OrderAllocate?.OrderId; }
        }

        public long? OrderModifyId
        {
            get { return OrderAllocate?.OrderModifyId; }
        }

        public string OrderNo
        {
            get { return OrderAllocate?.OrderNo; }
        }

        public int? PortfolioId
        {
            get { return OrderAllocate?.PortfolioId; }
        }

        public decimal? OrderExecuteAmount
        {
            get { return OrderAllocate?.OrderExecuteAmount; }
        }

        public decimal? OrderExecuteQuantity
        {
            get { return OrderAllocate?.OrderExecuteQuantity; }
        }

        public decimal? ParvalueTotal
        {
            get { return OrderAllocate?.ParvalueTotal; }
        }
        
        /// <summary>
        /// A new list is built on every read and always holds exactly one element, so adding to or
        /// removing from the returned list has no effect on the quote; while OrderAllocate is null
        /// the list still has Count 1, holding a null entry.
        /// </summary>
        public List<OrderAllocate> OrderAllocateList
        {
            get { return new List<OrderAllocate> {OrderAllocate}; }
        }

        private Portfolio _selectedPortFolio;

        /// <summary>
        /// Ignored for JSON, so only the portfolio id, reached through OrderAllocate, carries this
        /// choice when the quote is serialized.
        /// </summary>
        [JsonIgnore]
        [FCRequired("组合",InpuType.选择, FormatErrorMessageType.Edit)]
        public Portfolio SelectedPortFolio
        {
            get { return _selectedPortFolio; }
            set
            {
                if (_selectedPortFolio != value)
                {
                    _selectedPortFolio = value;
                    // Both branches dereference OrderAllocate, so selecting or clearing a
                    // portfolio while OrderAllocate is null throws NullReferenceException;
                    // clearing the selection sets PortfolioId to null rather than keeping the old
                    // id.
                    if (value != null)
                    {
                        OrderAllocate.PortfolioId = value.portfolio_id;
                    }
                    else
                    {
                        OrderAllocate.PortfolioId = null;
                    }
                    OnPropertyChanged("SelectedPortFolio");
                }
            }
        }
        
        private BondSummary _selectedBond = null;

        /// <summary>
        /// Ignored for JSON; the selection survives serialization only through SecurityCode and
        /// MarketNo, which its setter fills in.
        /// </summary>
        [JsonIgnore]
        [FCRequired("债券", InpuType.选择, FormatErrorMessageType.Edit)]
        public BondSummary SelectedBond
        {
            get
            {
                return _selectedBond;
            }
            set
            {
                // A null assignment is ignored, so the previous bond, SecurityCode and MarketNo
                // stay in place; this differs from SelectedPortFolio and SelectedRivalTrader,
                // which clear their linked value on null.
                if (_selectedBond != value && value != null)
                {
                    _selectedBond = value;
                    // SecurityCode and MarketNo raise their own notifications before
                    // "SelectedBond" is raised; setting those two directly does not change
                    // SelectedBond, so the link runs one way only.
                    SecurityCode = value.SecurityCode;
                    MarketNo = value.MarketNo;
                   
                    OnPropertyChanged("SelectedBond");
                }
            }
        }

        private CounterParty _selectedTradeRival = null;
        
        /// <summary>
        /// Ignored for JSON; CtpyNo carries the counterparty number instead and has its own
        /// required rule with the same label.
        /// </summary>
        [JsonIgnore]
        [FCRequired("交易对手", InpuType.选择, FormatErrorMessageType.Edit)]
        public CounterParty SelectedTradeRival
        {
            get { return _selectedTradeRival; }
            set
            {
                if (_selectedTradeRival != value)
                {
                    _selectedTradeRival = value;
                    // Setting the selection to null leaves CtpyNo holding the previous
                    // counterparty's number, because only a non-null value updates it.
                    if (value != null)
                    {
                        CtpyNo = value.ctpy_no;
                    }
                    OnPropertyChanged("SelectedTradeRival");
                }
            }
        }

        private CounterPartyTrader _selectedRivalTrader = null;
       
        /// <summary>
        /// Unlike the other three selection properties this one has no JsonIgnore, so Newtonsoft
        /// serializes the whole trader object along with RivalTraderCode.
        /// </summary>
        [FCRequired("对手方交易员", InpuType.选择, FormatErrorMessageType.Edit)]
        public CounterPartyTrader SelectedRivalTrader
        {
            get
            {
                return _selectedRivalTrader;
            }
            set
            {
                if (_selectedRivalTrader != value)
                {
                    _selectedRivalTrader = value;
                    // RivalTraderCode follows the selection in both directions here: a trader
                    // copies its ctpy_trader_no, and null clears the code; assigning
                    // RivalTraderCode directly does not update this selection.
                    if (value != null)
                    {
                        RivalTraderCode = value.ctpy_trader_no;
                    }
                    else
                    {
                        RivalTraderCode = null;
                    }
                    OnPropertyChanged("SelectedRivalTrader");
                }
            }
        }

        /// <summary>
        /// Nullable comparison drives when the event fires: null to null raises nothing, while null
        /// to 0 or 0 to null counts as a change and raises "RepoRate".
        /// </summary>
        private decimal? _repoRate;

        /// <summary>
        /// 回购利率
        /// </summary>
        public decimal? RepoRate
        {
            get
            {
                return _repoRate;
            }
            set
            {
                if (_repoRate != value)
                {
                    _repoRate = value;
                    OnPropertyChanged("RepoRate");
                }
            }
        }

        /// <summary>
        /// The backing store is a private auto-property rather than a field; it behaves the same
        /// way for the compare-and-notify setter.
        /// </summary>
        private int? _actualHoldingDays { get; set; }

        /// <summary>
        /// 实际占款天数
        /// </summary>
        public int? ActualHoldingDays
        {
            get { return _actualHoldingDays; }
            set
            {
                if (_actualHoldingDays != value)
                {
                    _actualHoldingDays = value;
                    OnPropertyChanged("ActualHoldingDays");
                }
            }
        }

        /// <summary>
        /// The setter compares list references, so assigning a new list with the same contents
        /// still raises the event, while adding or removing items in the current list raises none.
        /// </summary>
        private List<PledgeBond> _orderMortagageInfoList;

        /// <summary>
        /// 质押债券信息
        /// </summary>
        public List<PledgeBond> OrderMortagageInfoList
        {
            get { return _orderMortagageInfoList; }
            set
            {
                if (_orderMortagageInfoList != value)
                {
                    _orderMortagageInfoList = value;
                    OnPropertyChanged("OrderMortagageInfoList");
                }
            }
        }

        /// <summary>
        /// Null when the list itself is null; otherwise Enumerable.Sum over decimal? skips null
        /// totals and yields 0 for an empty list, for example totals of 100, null and 50 give 150.
        /// No change event is raised for this value, so bindings refresh only if something else
        /// notifies them.
        /// </summary>
        public decimal? PledgeBondsParvalueTotal
        {
            get
            {
                return OrderMortagageInfoList?.Sum(x => x.ParvalueTotal);
            }
        }


        /// <summary>
        /// Produces a QueryQuote from this quote and its allocation, for use where a query-shaped
        /// object is needed.
        /// </summary>
        public QueryQuote ConvertToQueryQuote()
        {
            var queryQuote = new QueryQuote();
            // The copy from OrderAllocate runs after the copy from this quote, so anything it
            // writes into queryQuote is applied last and stands.
            queryQuote.CopyFromDifferentTypeObjIgnore(this);
            queryQuote.CopyFromDifferentTypeObjIgnore(OrderAllocate);
            // Clearing ErrorInfos afterwards means the returned QueryQuote starts with no error
            // entries, whatever the copies put there.
            queryQuote.ErrorInfos.Clear();
            return queryQuote;
        }

        private OrderAllocate _orderAllocate { get; set; }

        /// <summary>
        /// Ignored for JSON as a nested object; its order id, portfolio id and totals still appear
        /// through the public forwarding getters above.
        /// </summary>
        [UseReflectCreate(true)]
        [JsonIgnore]
        public OrderAllocate OrderAllocate
        {
            get { return _orderAllocate; }
            set
            {
                if (_orderAllocate != value)
                {
                    _orderAllocate = value;
                    OnPropertyChanged("OrderAllocate");
                }
            }
        }

        private long? _companyId { get; set; }

        /// <summary>
        /// Replacing the allocation does not change any selection property, so SelectedPortFolio
        /// can stay pointing at a portfolio whose id differs from the new allocation's PortfolioId.
        /// </summary>
        public long? CompanyId
        {
            get { return _companyId; }
            set
            {
                if (_companyId != value)
                {
                    _companyId = value;
                    OnPropertyChanged("CompanyId");
                }
            }
        }

        private int? _businType { get; set; }

        public int? BusinType
        {
            get { return _businType; }
            set
            {
                if (_businType != value)
                {
                    _businType = value;
                    OnPropertyChanged("BusinType");
                }
            }
        }

        private int? _accountingClass { get; set; }

        public int? AccountingClass
        {
            get { return _accountingClass; }
            set
            {
                if (_accountingClass != value)
                {
                    _accountingClass = value;
                    OnPropertyChanged("AccountingClass");
                }
            }
        }

        private int? _marketNo { get; set; }

        /// <summary>
        /// Also written by the SelectedBond setter, so a later bond selection overwrites any value
        /// set here.
        /// </summary>
        public int? MarketNo
        {
            get { return _marketNo; }
            set
            {
                if (_marketNo != value)
                {
                    _marketNo = value;
                    OnPropertyChanged("MarketNo");
                }
            }
        }

        private int? _tradePlatformId { get; set; }

        public int? TradePlatformId
        {
            get { return _tradePlatformId; }
            set
            {
                if (_tradePlatformId != value)
                {
                    _tradePlatformId = value;
                    OnPropertyChanged("TradePlatformId");
                }
            }
        }

        private int? _entrustDirection { get; set; }

        /// <summary>
        /// The only IntNotZero rule in the class that uses the ReadOnly message type; all other
        /// rules use Edit.
        /// </summary>
        [IntNotZero("交易方向", InpuType.选择, FormatErrorMessageType.ReadOnly)]
        public int? EntrustDirection
        {
            get { return _entrustDirection; }
            set
            {
                if (_entrustDirection != value)
                {
                    _entrustDirection = value;
                    OnPropertyChanged("EntrustDirection");
                }
            }
        }

        private string _securityCode { get; set; }

        /// <summary>
        /// Written by the SelectedBond setter; string comparison here is by value, so assigning an
        /// equal string held in a different instance raises no event.
        /// </summary>
        public string SecurityCode
        {
            get { return _securityCode; }
            set
            {
                if (_securityCode != value)
                {
                    _securityCode = value;
                    OnPropertyChanged("SecurityCode");
                }
            }
        }

        private string _tradeCurrency { get; set; }

        public string TradeCurrency
        {
            get { return _tradeCurrency; }
            set
            {
                if (_tradeCurrency != value)
                {
                    _tradeCurrency = value;
                    OnPropertyChanged("TradeCurrency");
                }
            }
        }

        private string _settleCurrency { get; set; }

        public string SettleCurrency
        {
            get { return _settleCurrency; }
            set
            {
                if (_settleCurrency != value)
                {
                    _settleCurrency = value;
                    OnPropertyChanged("SettleCurrency");
                }
            }
        }

        /// <summary>
        /// Prices in this class are double while amounts, yields and accrued interest are decimal,
        /// so arithmetic across the two needs an explicit conversion.
        /// </summary>
        private double? _orderExecutePrice { get; set; }

        public double? OrderExecutePrice
        {
            get { return _orderExecutePrice; }
            set
            {
                if (_orderExecutePrice != value)
                {
                    _orderExecutePrice = value;
                    OnPropertyChanged("OrderExecutePrice");
                }
            }
        }

        /// <summary>
        /// Backed by a plain private field, unlike most neighbouring properties, with the same
        /// compare-and-notify behaviour.
        /// </summary>
        private long? _orderExecuteId;

        public long? OrderExecuteId
        {
            get { return _orderExecuteId; }
            set
            {
                if (_orderExecuteId != value)
                {
                    _orderExecuteId = value;
                    OnPropertyChanged("OrderExecuteId");
                }
            }
        }

        private int? _inbkQuoteMethod { get; set; }

        /// <summary>
        /// Carries an IntNotZero rule with the Edit message type and the selection input type.
        /// </summary>
        [IntNotZero("报价方式", InpuType.选择, FormatErrorMessageType.Edit)] 
        public int? InbkQuoteMethod
        {
            get { return _inbkQuoteMethod; }
            set
            {
                if (_inbkQuoteMethod != value)
                {
                    _inbkQuoteMethod = value;
                    OnPropertyChanged("InbkQuoteMethod");
                }
            }
        }

        private int? _quoteSide { get; set; }

        /// <summary>
        /// Has no validation attribute, unlike InbkQuoteMethod and EntrustDirection next to it.
        /// </summary>
        public int? QuoteSide
        {
            get { return _quoteSide; }
            set
            {
                if (_quoteSide != value)
                {
                    _quoteSide = value;
                    OnPropertyChanged("QuoteSide");
                }
            }
        }

        private string _ownerTraderCode { get; set; }
        
        /// <summary>
        /// Required with a selection input type, but no selection property in this class fills it,
        /// so it is set directly.
        /// </summary>
        [FCRequired("本币交易员", InpuType.选择, FormatErrorMessageType.Edit)]
        public string OwnerTraderCode
        {
            get { return _ownerTraderCode; }
            set
            {
                if (_ownerTraderCode != value)
                {
                    _ownerTraderCode = value;
                    OnPropertyChanged("OwnerTraderCode");
                }
            }
        }

        private string _rivalTraderCode { get; set; }

        /// <summary>
        /// Kept in step by the SelectedRivalTrader setter, which also carries a required rule with
        /// the same label.
        /// </summary>
        [FCRequired("对手方交易员", InpuType.选择, FormatErrorMessageType.Edit)]
        public string RivalTraderCode
        {
            get { return _rivalTraderCode; }
            set
            {
                if (_rivalTraderCode != value)
                {
                    _rivalTraderCode = value;
                    OnPropertyChanged("RivalTraderCode");
                }
            }
        }

        private string _ctpyNo { get; set; }

        /// <summary>
        /// Filled by the SelectedTradeRival setter when a counterparty is chosen; clearing that
        /// selection does not clear this value.
        /// </summary>
        [FCRequired("交易对手", InpuType.选择, FormatErrorMessageType.Edit)]
        public string CtpyNo
        {
            get { return _ctpyNo; }
            set
            {
                if (_ctpyNo != value)
                {
                    _ctpyNo = value;
                    OnPropertyChanged("CtpyNo");
                }
            }
        }

        private string _quoteValidUtime { get; set; }

        /// <summary>
        /// Stored as free text; this class applies no format or range check to it.
        /// </summary>
        public string QuoteValidUtime
        {
            get { return _quoteValidUtime; }
            set
            {
                if (_quoteValidUtime != value)
                {
                    _quoteValidUtime = value;
                    OnPropertyChanged("QuoteValidUtime");
                }
            }
        }

        private int? _repoDays { get; set; }

        /// <summary>
        /// Stored independently of ActualHoldingDays; neither property updates the other.
        /// </summary>
        public int? RepoDays
        {
            get { return _repoDays; }
            set
            {
                if (_repoDays != value)
                {
                    _repoDays = value;
                    OnPropertyChanged("RepoDays");
                }
            }
        }

        private decimal? _firstMaturityYield { get; set; }

        public decimal? FirstMaturityYield
        {
            get { return _firstMaturityYield; }
            set
            {
                if (_firstMaturityYield != value)
                {
                    _firstMaturityYield = value;
                    OnPropertyChanged("FirstMaturityYield");
                }
            }
        }

        private double? _cleanPrice { get; set; }

        /// <summary>
        /// NotNull rules use the fill-in input type, while the FCRequired and IntNotZero rules
        /// elsewhere use the selection type.
        /// </summary>
        [NotNull("净价", InpuType.填写, FormatErrorMessageType.Edit)]
        public double? CleanPrice
        {
            get { return _cleanPrice; }
            set
            {
                if (_cleanPrice != value)
                {
                    _cleanPrice = value;
                    OnPropertyChanged("CleanPrice");
                }
            }
        }

        private double? _dirtyPrice { get; set; }

        /// <summary>
        /// No rule ties this to CleanPrice or FirstAccruedInterest; each is set and notified on its
        /// own.
        /// </summary>
        public double? DirtyPrice
        {
            get { return _dirtyPrice; }
            set
            {
                if (_dirtyPrice != value)
                {
                    _dirtyPrice = value;
                    OnPropertyChanged("DirtyPrice");
                }
            }
        }

        private decimal? _firstAccruedInterest { get; set; }

        public decimal? FirstAccruedInterest
        {
            get { return _firstAccruedInterest; }
            set
            {
                if (_firstAccruedInterest != value)
                {
                    _firstAccruedInterest = value;
                    OnPropertyChanged("FirstAccruedInterest");
                }
            }
        }

        private double? _expireCleanPrice { get; set; }

        /// <summary>
        /// The expire fields mirror the first-leg fields but carry no validation attributes.
        /// </summary>
        public double? ExpireCleanPrice
        {
            get { return _expireCleanPrice; }
            set
            {
                if (_expireCleanPrice != value)
                {
                    _expireCleanPrice = value;
                    OnPropertyChanged("ExpireCleanPrice");
                }
            }
        }

        private double? _expireDirtyPrice { get; set; }

        public double? ExpireDirtyPrice
        {
            get { return _expireDirtyPrice; }
            set
            {
                if (_expireDirtyPrice != value)
                {
                    _expireDirtyPrice = value;
                    OnPropertyChanged("ExpireDirtyPrice");
                }
            }
        }

        private decimal? _expireAccruedInterest { get; set; }

        public decimal? ExpireAccruedInterest
        {
            get { return _expireAccruedInterest; }
            set
            {
                if (_expireAccruedInterest != value)
                {
                    _expireAccruedInterest = value;
                    OnPropertyChanged("ExpireAccruedInterest");
                }
            }
        }

        private decimal? _maturityYield { get; set; }
        
        /// <summary>
        /// Both MaturityYield and ExerciseYield carry NotNull rules with the same input and message
        /// types.
        /// </summary>
        [NotNull("到期收益率", InpuType.填写, FormatErrorMessageType.Edit)]
        public decimal? MaturityYield
        {
            get { return _maturityYield; }
            set
            {
                if (_maturityYield != value)
                {
                    _maturityYield = value;
                    OnPropertyChanged("MaturityYield");
                }
            }
        }

        private decimal? _exerciseYield { get; set; }
        
        [NotNull("行权收益率", InpuType.填写, FormatErrorMessageType.Edit)]
        public decimal? ExerciseYield
        {
            get { return _exerciseYield; }
            set
            {
                if (_exerciseYield != value)
                {
                    _exerciseYield = value;
                    OnPropertyChanged("ExerciseYield");
                }
            }
        }

        private int? _settleDateRule { get; set; }

        /// <summary>
        /// Uses NotNull while the settlement date below uses IntNotZero; both carry the selection
        /// input type.
        /// </summary>
        [NotNull("清算速度", InpuType.选择, FormatErrorMessageType.Edit)]
        public int? SettleDateRule
        {
            get { return _settleDateRule; }
            set
            {
                if (_settleDateRule != value)
                {
                    _settleDateRule = value;
                    OnPropertyChanged("SettleDateRule");
                }
            }
        }

        private int? _firstSettleType { get; set; }

        [NotNull("结算方式", InpuType.选择, FormatErrorMessageType.Edit)]
        public int? FirstSettleType
        {
            get { return _firstSettleType; }
            set
            {
                if (_firstSettleType != value)
                {
                    _firstSettleType = value;
                    OnPropertyChanged("FirstSettleType");
                }
            }
        }

        private int? _expireSettleType { get; set; }

        public int? ExpireSettleType
        {
            get { return _expireSettleType; }
            set
            {
                if (_expireSettleType != value)
                {
                    _expireSettleType = value;
                    OnPropertyChanged("ExpireSettleType");
                }
            }
        }

        private int? _firstSettleDate { get; set; }

        /// <summary>
        /// The date is held as an int? rather than a date type; this class does no date parsing or
        /// range check.
        /// </summary>
        [IntNotZero("结算日期", InpuType.选择, FormatErrorMessageType.Edit)]
        public int? FirstSettleDate
        {
            get { return _firstSettleDate; }
            set
            {
                if (_firstSettleDate != value)
                {
                    _firstSettleDate = value;
                    OnPropertyChanged("FirstSettleDate");
                }
            }
        }

        private int? _expireSettleDate { get; set; }

        /// <summary>
        /// Has no rule, unlike FirstSettleDate.
        /// </summary>
        public int? ExpireSettleDate
        {
            get { return _expireSettleDate; }
            set
            {
                if (_expireSettleDate != value)
                {
                    _expireSettleDate = value;
                    OnPropertyChanged("ExpireSettleDate");
                }
            }
        }

        private decimal? _firstSettleAmount { get; set; }
        
        /// <summary>
        /// Set directly; this class does not derive it from price, quantity or any other field.
        /// </summary>
        public decimal? FirstSettleAmount
        {
            get { return _firstSettleAmount; }
            set
            {
                if (_firstSettleAmount != value)
                {
                    _firstSettleAmount = value;
                    OnPropertyChanged("FirstSettleAmount");
                }
            }
        }

        private decimal? _expireSettleAmount { get; set; }

        public decimal? ExpireSettleAmount
        {
            get { return _expireSettleAmount; }
            set
            {
                if (_expireSettleAmount != value)
                {
                    _expireSettleAmount = value;
                    OnPropertyChanged("ExpireSettleAmount");
                }
            }
        }

        private string _tradeAccount { get; set; }

        /// <summary>
        /// Required with a selection input type, though it is a plain string with no selection
        /// property feeding it.
        /// </summary>
        [FCRequired("本方", InpuType.选择, FormatErrorMessageType.Edit)]
        public string TradeAccount
        {
            get { return _tradeAccount; }
            set
            {
                if (_tradeAccount != value)
                {
                    _tradeAccount = value;
                    OnPropertyChanged("TradeAccount");
                }
            }
        }

        private string _remark { get; set; }

        /// <summary>
        /// Free text with no rule; any value, including null, is accepted and notified.
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set
            {
                if (_remark != value)
                {
                    _remark = value;
                    OnPropertyChanged("Remark");
                }
            }
        }

        private int? _clearType { get; set; }

        /// <summary>
        /// Carries the last IntNotZero rule in the class.
        /// </summary>
        [IntNotZero("清算类型", InpuType.选择, FormatErrorMessageType.Edit)]
        public int? ClearType
        {
            get { return _clearType; }
            set
            {
                if (_clearType != value)
                {
                    _clearType = value;
                    OnPropertyChanged("ClearType");
                }
            }
        }

        private List<CtpyNoDTO> _ctpyNoList { get; set; }

        /// <summary>
        /// Replacing the list raises "CtpyNoList", but changing items inside it raises nothing, and
        /// it is not linked to CtpyNo or SelectedTradeRival.
        /// </summary>
        public List<CtpyNoDTO> CtpyNoList
        {
            get { return _ctpyNoList; }
            set
            {
                if (_ctpyNoList != value)
                {
                    _ctpyNoList = value;
                    OnPropertyChanged("CtpyNoList");
                }
            }
        }
    }
}
