/*
 * Models a pledged repo order for editing and converts it into a query record; the file also holds
 * a portfolio entity, an approval record and a query filter. Every setter writes its backing field
 * and raises a change notification only when the new value differs, so assigning an equal value
 * again stays silent. On PledgeRepoOrder, the selection setters copy a picked object into plain
 * identifier and name properties. Several of them write into OrderLoan, so OrderLoan must be set
 * before a counterparty, actual counterparty or rival trader is selected. ConvertToQueryOrder then
 * combines the order, its loan details and its pledged bond list into one QueryOrder.
 */
using ZALRIREN.Framework.Models.Attibutes;
using Alnonex.Framework.Utility;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using System.ComponentModel;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 质押式回购
    /// </summary>
    public class PledgeRepoOrder : Order
    {
        /// <summary>
        /// 证券代码
        /// </summary>
        public override string SecurityCode
        {
            get => _securityCode;
            set
            {
                // Strings compare by value, so assigning an equal code raises no notification; the
                // same guard shape repeats in every setter below.
                if (_securityCode != value)
                {
                    _securityCode = value;
                    OnPropertyChanged(nameof(SecurityCode));
                }
            }
        }


        /// <summary>
        /// 质押式回购业务，业务类型字典，默认为回购出
        /// </summary>
        [DefaultValue(3)]
        public override int? EntrustDirection
        {
            // The DefaultValue attribute above is metadata only and does not fill the backing
            // field, which starts as null until something assigns it.
            get => _entrustDirection;
            set
            {
                if (_entrustDirection != value)
                {
                    _entrustDirection = value;
                    OnPropertyChanged(nameof(EntrustDirection));
                }
            }
        }

        /// <summary>
        /// 回购金额
        /// </summary>
        [DecimalNotZero("回购金额", InpuType.填写, FormatErrorMessageType.Edit)]
        public override decimal? OrderAmount
        {
            // The nullable comparison treats null and 0 as different values, so going from unset
            // to 0 still raises a notification.
            get => _orderAmount;
            set
            {
                if (_orderAmount != value)
                {
                    _orderAmount = value;
                    OnPropertyChanged(nameof(OrderAmount));
                }
            }
        }

        /// <summary>
        /// Receives change notifications from whichever loan object subscribed it; the switch has
        /// no cases, so every property name currently passes through with no effect.
        /// </summary>
        void BondInfoPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
            }
        }

        /// <summary>
        /// 融券相关信息
        /// </summary>
        [JsonProperty("order_loan")]
        [UseReflectCreate(true)]
        public PledgeRepoInfo OrderLoan
        {
            get => _orderLoan;
            set
            {
                if (_orderLoan != value)
                {
                    _orderLoan = value;


                    // A null loan is stored without touching any subscription.
                    if (value != null)
                    {
                        // The setter never detaches from the value being replaced, so an instance
                        // that is assigned, swapped out and assigned back would otherwise carry
                        // this handler twice; detaching first keeps exactly one.
                        value.PropertyChanged -= BondInfoPropertyChanged;
                        value.PropertyChanged += BondInfoPropertyChanged;
                    }

                    OnPropertyChanged("OrderLoan");
                }
            }
        }

        /// <summary>
        /// The guard compares list references, so adding or removing bonds in the existing list
        /// raises no notification; only assigning a different list instance does.
        /// </summary>
        public List<PledgeBond> OrderMortagageInfoList
        {
            get
            {
                return _orderMortagageInfoList;
            }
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
        /// 投资组合，列表选择类型。其他同上
        /// </summary>
        [JsonIgnore]
        [FCRequired("组合", InpuType.选择, FormatErrorMessageType.Edit)]
        public Portfolio SelectedPortFolio
        {
            get => _selectedPortFolio;
            set
            {
                if (_selectedPortFolio != value)
                {
                    _selectedPortFolio = value;
                    // The order's id and name follow the selection: picking a portfolio with id 12
                    // and name "Growth" sets PortfolioId to 12 and PortfolioName to "Growth", and
                    // clearing the selection sets both back to null.
                    if (value == null)
                    {
                        PortfolioId = null;
                        PortfolioName = null;
                    }
                    else
                    {
                        PortfolioId = value.portfolio_id;
                        PortfolioName = value.portfolio_name;
                    }
                    OnPropertyChanged(nameof(SelectedPortFolio));
                }
            }
        }

        /// <summary>
        /// 交易对手，支持外部机构和组合间
        /// </summary>
        [JsonIgnore]
        [FCRequired("交易对手", InpuType.选择, FormatErrorMessageType.Edit)]
        public object SelectedTradeRival
        {
            get => _selectedTradeRival;
            set
            {
                if (_selectedTradeRival != value)
                {
                    _selectedTradeRival = value;
                    // The runtime type of the stored object decides which fields are filled. A
                    // CounterParty fills the external counterparty number and name and clears the
                    // internal portfolio pair, a Portfolio does the reverse, and null clears all
                    // four. An object of any other type is kept but leaves those fields as they
                    // were.
                    if (value is CounterParty counterPartyVal)
                    {
                        // OrderLoan is dereferenced in all three branches, so with a null loan
                        // this setter throws for a counterparty, a portfolio or null.
                        OrderLoan.CtpyNo = counterPartyVal.ctpy_no;
                        CtpyName = counterPartyVal.ctpy_name;
                        InnerPortfolioId = null;
                        InnerPortfolioName = null;
                    }
                    else if (value is Portfolio portfolioVal)
                    {
                        OrderLoan.CtpyNo = null;
                        CtpyName = null;
                        InnerPortfolioId = portfolioVal.portfolio_id;
                        InnerPortfolioName = portfolioVal.portfolio_name;
                    }
                    //如果用户将交易对手取消了，则清空相关信息
                    else if (value == null)
                    {
                        OrderLoan.CtpyNo = null;
                        CtpyName = null;
                        InnerPortfolioId = null;
                        InnerPortfolioName = null;
                    }
                    // The notification is raised after the dependent fields are written, so
                    // listeners reacting to the selection already see the matching identifiers and
                    // names.
                    OnPropertyChanged(nameof(SelectedTradeRival));
                }
            }
        }

        /// <summary>
        /// 对手交易员，列表选择枚举
        /// </summary>
        public CounterPartyTrader SelectedRivalTrader
        {
            get => _selectedRivalTrader;
            set
            {
                if (_selectedRivalTrader != value)
                {
                    _selectedRivalTrader = value;
                    // OrderLoan must be non-null in both branches; the trader code goes onto the
                    // loan, while the trader name goes onto the order itself.
                    if (value != null)
                    {
                        OrderLoan.RivalTraderCode = value.ctpy_trader_no;
                        RivalTraderName = value.ctpy_trader_name;
                    }
                    else
                    {
                        OrderLoan.RivalTraderCode = null;
                        RivalTraderName = null;
                    }

                    OnPropertyChanged(nameof(SelectedRivalTrader));
                }
            }
        }

        /// <summary>
        /// 实际交易对手，列表选择弹出框。
        /// </summary>
        [JsonIgnore]
        public object SelectedFactTradeRival
        {
            get => _selectedFactTradeRival;
            set
            {
                if (_selectedFactTradeRival != value)
                {
                    _selectedFactTradeRival = value;
                    // Works like SelectedTradeRival. Clearing the actual counterparty also clears
                    // the actual-counterparty fields.
                    if (value is CounterParty counterPartyVal)
                    {
                        // These branches write only the Fact-prefixed fields, so the actual
                        // counterparty and the trading counterparty chosen through
                        // SelectedTradeRival are held side by side on one order; OrderLoan must
                        // again be non-null.
                        OrderLoan.FactCtpyNo = counterPartyVal.ctpy_no;
                        FactCtpyName = counterPartyVal.ctpy_name;
                        FactInnerPortfolioId = null;
                        FactInnerPortfolioName = null;
                    }
                    else if (value is Portfolio portfolioVal)
                    {
                        OrderLoan.FactCtpyNo = null;
                        FactCtpyName = null;
                        FactInnerPortfolioId = portfolioVal.portfolio_id;
                        FactInnerPortfolioName = portfolioVal.portfolio_name;
                    }
                    else if (value == null)
                    {
                        OrderLoan.FactCtpyNo = null;
                        FactCtpyName = null;
                        FactInnerPortfolioId = null;
                        FactInnerPortfolioName = null;
                    }
                    OnPropertyChanged(nameof(SelectedFactTradeRival));
                }
            }
        }


        /// <summary>
        /// 本方交易者，列表选择枚举
        /// </summary>
        [FCRequired("本方交易员", InpuType.选择, FormatErrorMessageType.Edit)]
        [JsonIgnore]
        public SelfTrader SelectedOwnerTrade
        {
            get => _selectedOwnerTrade;
            set
            {
                if (_selectedOwnerTrade != value)
                {
                    _selectedOwnerTrade = value;
                    // The executing user id and name come straight from the chosen trader, and a
                    // null selection clears both.
                    if (value != null)
                    {
                        ExecuteUserId = value.user_id;
                        ExecuteUserName = value.user_name;
                    }
                    else
                    {
                        ExecuteUserId = null;
                        ExecuteUserName = null;
                    }
                    OnPropertyChanged(nameof(SelectedOwnerTrade));
                }
            }
        }


        /// <summary>
        /// 对手方，本地页面缓存方式本地缓存方式
        /// </summary>
        [DefaultValue(TradeRivalOriginEnum.外部)]
        public int TradeRivalOrigin
        {
            // The DefaultValue attribute does not set the int backing field, which starts at 0;
            // nothing in this class reads this value to choose between a CounterParty and a
            // Portfolio, it is only stored and announced.
            get => _tradeRivalOrigin;
            set
            {
                if (_tradeRivalOrigin != value)
                {
                    _tradeRivalOrigin = value;
                    OnPropertyChanged(nameof(TradeRivalOrigin));
                }
            }
        }

        /// <summary>
        /// 实际对手方，本地页面缓存方式本地缓存方式
        /// </summary>
        [DefaultValue(TradeRivalOriginEnum.外部)]
        public int FactTradeRivalOrigin
        {
            get => _factTradeRivalOrigin;
            set
            {
                if (_factTradeRivalOrigin != value)
                {
                    _factTradeRivalOrigin = value;
                    OnPropertyChanged(nameof(FactTradeRivalOrigin));
                }
            }
        }

        /// <summary>
        /// Several backing stores are private auto-properties rather than plain fields; they work
        /// the same way for the setters above and are reachable only inside this class.
        /// </summary>
        private string _securityCode { get; set; }
        private int? _entrustDirection { get; set; }
        private decimal? _orderAmount { get; set; }
        private List<PledgeBond> _orderMortagageInfoList;
        private PledgeRepoInfo _orderLoan { get; set; }
        private Portfolio _selectedPortFolio;
        private object _selectedTradeRival;
        private CounterPartyTrader _selectedRivalTrader;
        private object _selectedFactTradeRival;
        private SelfTrader _selectedOwnerTrade;
        private int _tradeRivalOrigin;
        private int _factTradeRivalOrigin;

        /// <summary>
        /// Builds a new QueryOrder from this order, its loan and its pledged bond list; OrderLoan
        /// is read without a null check, so it must be set before calling.
        /// </summary>
        public QueryOrder ConvertToQueryOrder()
        {
            var result = new QueryOrder();
            // Two generic copies run first, from the order and then from the loan; every explicit
            // assignment below comes after both, so those values replace whatever the copies left
            // in the same members.
            result.CopyFromDifferentTypeObjIgnore(this);
            result.CopyFromDifferentTypeObjIgnore(this.OrderLoan);
            // Both the first settlement amount and the total par value come from OrderAmount, so
            // an order of 1,000,000 shows 1,000,000 in each, while dates, rate, interest and the
            // end amount come from the loan.
            result.OrderRate = this.OrderLoan.RepoRate;
            result.PortfolioCode = this.PortfolioId.ToString();
            result.BeginDate = this.OrderLoan.TradeDate;
            result.FirstSettleAmount = this.OrderAmount;
            result.EndSettleAmount = this.OrderLoan.ExpireSettleAmount;
            result.EndSettleDate = this.OrderLoan.ExpireSettleDate;
            result.OrderRate = this.OrderLoan.RepoRate;
            result.ParvalueTotal = this.OrderAmount;
            result.FirstSettleInterest = this.OrderLoan.RepoInterest;
            // A null or empty bond list skips this block, leaving SecurityCode and SecurityName as
            // the copies set them.
            if (this.OrderMortagageInfoList != null && this.OrderMortagageInfoList.Any())
            {
                // With several bonds only the first one's code and name are shown, suffixed with
                // "..." to signal that more follow: bonds coded "A1" and "B2" yield "A1...", while
                // a single bond "A1" yields just "A1".
                if (this.OrderMortagageInfoList.Count > 1)
                {
                    result.SecurityCode = this.OrderMortagageInfoList.FirstOrDefault().SecurityCode + "...";
                    result.SecurityName = this.OrderMortagageInfoList.FirstOrDefault().SecurityName + "...";
                }
                else
                {
                    result.SecurityCode = this.OrderMortagageInfoList.FirstOrDefault().SecurityCode;
                    result.SecurityName = this.OrderMortagageInfoList.FirstOrDefault().SecurityName;
                }
            }


            // Error entries are wiped on the result and on each item of its own bond list, so the
            // returned object starts with none; result.OrderMortagageInfoList must be non-null at
            // this point or ForEach throws.
            result.ErrorInfos.Clear();
            result.OrderMortagageInfoList.ForEach(x => { x.ErrorInfos.Clear(); });



            return result;
        }
    }



    /// <summary>
    /// 组合管理模块实体类
    /// </summary>
    public class Combination : FCModelBase
    {

        #region 字段
        /// <summary>
        /// All values, the begin and end dates included, are held as strings, so no date or status
        /// format is checked in this class, and the setter guards compare by string value.
        /// </summary>
        private string _combId;
        private string _combCode;
        private string _combName;
        private string _combType;
        private string _status;
        private string _beginDate;
        private string _endDate;
        private string _remark;
        #endregion

        #region 属性
        /// <summary>
        /// 组合Id
        /// </summary>
        public string CombId
        {
            get => _combId;
            set
            {
                if (_combId != value)
                {
                    _combId = value;
                    OnPropertyChanged(nameof(CombId));
                }
            }
        }

        /// <summary>
        /// 组合代码
        /// </summary>
        public string CombCode
        {
            get => _combCode;
            set
            {
                if (_combCode != value)
                {
                    _combCode = value;
                    OnPropertyChanged(nameof(CombCode));
                }
            }
        }

        /// <summary>
        /// 组合名称
        /// </summary>
        public string CombName
        {
            get => _combName;
            set
            {
                if (_combName != value)
                {
                    _combName = value;
                    OnPropertyChanged(nameof(CombName));
                }
            }
        }

        /// <summary>
        /// 组合类型
        /// </summary>
        public string CombType
        {
            get => _combType;
            set
            {
                if (_combType != value)
                {
                    _combType = value;
                    OnPropertyChanged(nameof(CombType));
                }
            }
        }

        /// <summary>
        /// 组合状态
        /// </summary>
        public string Status
        {
            get => _status;
            set
            {
                if (_status != value)
                {
                    _status = value;
                    OnPropertyChanged(nameof(Status));
                }
            }
        }

        /// <summary>
        /// 业务起始日
        /// </summary>
        public string BeginDate
        {
            get => _beginDate;
            set
            {
                if (_beginDate != value)
                {
                    _beginDate = value;
                    OnPropertyChanged(nameof(BeginDate));
                }
            }
        }

        /// <summary>
        /// 结束日期
        /// </summary>
        public string EndDate
        {
            get => _endDate;
            set
            {
                if (_endDate != value)
                {
                    _endDate = value;
                    OnPropertyChanged(nameof(EndDate));
                }
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get => _remark;
            set
            {
                if (_remark != value)
                {
                    _remark = value;
                    OnPropertyChanged(nameof(Remark));
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Extends a query record with workflow identifiers, a task id, an action value and a failure
    /// message, each using the same notify-on-change guard.
    /// </summary>
    public class ApprovalOrder : QueryOrder
    {
        public string processInstanceParentId { get => _processInstanceParentId; set { if (_processInstanceParentId != value) { _processInstanceParentId = value; OnPropertyChanged(nameof(processInstanceParentId)); } } }
        public string ProcessInstanceId { get => _processInstanceId; set { if (_processInstanceId != value) { _processInstanceId = value; OnPropertyChanged(nameof(ProcessInstanceId)); } } }
        /// <summary>
        /// The task id is a long that starts at 0, so from this value alone an unset task can't be
        /// told apart from task 0.
        /// </summary>
        public long taskId { get => _taskId; set { if (_taskId != value) { _taskId = value; OnPropertyChanged(nameof(taskId)); } } }
        public string wfActionValue { get => _wfactionValue; set { if (_wfactionValue != value) { _wfactionValue = value; OnPropertyChanged(nameof(wfActionValue)); } } }
        /// <summary>
        /// 失败信息
        /// </summary>
        public string failureMessage { get => _failureMessage; set { if (_failureMessage != value) { _failureMessage = value; OnPropertyChanged(nameof(failureMessage)); } } }
        #region 引用字段
        private string _processInstanceParentId { get; set; }
        private string _processInstanceId { get; set; }
        private long _taskId { get; set; }
        private string _wfactionValue { get; set; }
        private string _failureMessage { get; set; }
        #endregion
    }

    /// <summary>
    /// Holds filter and paging values for an order query; until assigned, the scalar filters are 0
    /// and the list filters are null.
    /// </summary>
    public class QueryOrderCondition : ErrorModelBase
    {
        public string SecurityCode { get => _securityCode; set { if (_securityCode != value) { _securityCode = value; OnPropertyChanged(nameof(SecurityCode)); } } }
        public int PortfolioId { get => _portfolioId; set { if (_portfolioId != value) { _portfolioId = value; OnPropertyChanged(nameof(PortfolioId)); } } }
        /// <summary>
        /// List filters compare by reference, so changing items inside an already assigned list
        /// raises no notification, while assigning a new instance notifies even when its contents
        /// are identical.
        /// </summary>
        public List<int> marketNoList { get => _marketNoList; set { if (_marketNoList != value) { _marketNoList = value; OnPropertyChanged(nameof(marketNoList)); } } }
        public int TradeDate { get => _tradeDate; set { if (_tradeDate != value) { _tradeDate = value; OnPropertyChanged(nameof(TradeDate)); } } }
        public List<int> orderStatusList { get => _orderStatusList; set { if (_orderStatusList != value) { _orderStatusList = value; OnPropertyChanged(nameof(orderStatusList)); } } }
        public List<int> portfolioIdList { get => _portfolioIdList; set { if (_portfolioIdList != value) { _portfolioIdList = value; OnPropertyChanged(nameof(portfolioIdList)); } } }//用于判定是否是投资经理
        public List<int> businTypeList { get => _businTypeList; set { if (_businTypeList != value) { _businTypeList = value; OnPropertyChanged(nameof(businTypeList)); } } }
        public List<int> entrustDirectionList { get => _entrustDirectionList; set { if (_entrustDirectionList != value) { _entrustDirectionList = value; OnPropertyChanged(nameof(entrustDirectionList)); } } }
        public List<long> traderList { get => _traderList; set { if (_traderList != value) { _traderList = value; OnPropertyChanged(nameof(traderList)); } } }
        public List<string> ctpyNoList { get => _ctpyNoList; set { if (_ctpyNoList != value) { _ctpyNoList = value; OnPropertyChanged(nameof(ctpyNoList)); } } }
        public int QuoteSide { get => _quoteSide; set { if (_quoteSide != value) { _quoteSide = value; OnPropertyChanged(nameof(QuoteSide)); } } }
        public List<int> quoteMethodList { get => _quoteMethodList; set { if (_quoteMethodList != value) { _quoteMethodList = value; OnPropertyChanged(nameof(quoteMethodList)); } } }
        public List<int> settleDateRuleList { get => _settleDateRuleList; set { if (_settleDateRuleList != value) { _settleDateRuleList = value; OnPropertyChanged(nameof(settleDateRuleList)); } } }
        public List<int> clearTypeList { get => _clearTypeList; set { if (_clearTypeList != value) { _clearTypeList = value; OnPropertyChanged(nameof(clearTypeList)); } } }
        /// <summary>
        /// Page number and size start at 0 and are not range-checked here, so 0 or negative values
        /// are stored as given.
        /// </summary>
        public int pageNo { get => _pageNo; set { if (_pageNo != value) { _pageNo = value; OnPropertyChanged(nameof(pageNo)); } } }
        public int pageSize { get => _pageSize; set { if (_pageSize != value) { _pageSize = value; OnPropertyChanged(nameof(pageSize)); } } }
        #region 引用字段
        private string _securityCode { get; set; }
        private int _portfolioId { get; set; }
        private List<int> _marketNoList { get; set; }
        private int _tradeDate { get; set; }
        private List<int> _orderStatusList { get; set; }
        private List<int> _portfolioIdList { get; set; }
        private List<int> _businTypeList { get; set; }
        private List<int> _entrustDirectionList { get; set; }
        private List<long> _traderList { get; set; }
        private List<string> _ctpyNoList { get; set; }
        private int _quoteSide { get; set; }
        private List<int> _quoteMethodList { get; set; }
        private List<int> _settleDateRuleList { get; set; }
        private List<int> _clearTypeList { get; set; }
        private int _pageNo { get; set; }
        private int _pageSize { get; set; }
        #endregion
    }
}
