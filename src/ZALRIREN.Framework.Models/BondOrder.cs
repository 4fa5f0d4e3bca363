/*
 * Represents a bond trade order built on the base order. It turns the user's picks (portfolio,
 * bond, counterparty, traders) into the flat id and name fields of the order and of its BondInfo
 * detail. Each selection setter copies those fields when the pick changes, clears them on null,
 * then raises its own change notification. Assigning BondInfo attaches a handler that keeps order
 * price, quantity and dates in step with the detail. SetRelatedOrderProperty fills the remaining
 * order fields from BondInfo, which must already be assigned, as must any counterparty or rival
 * trader selection that writes into it.
 */
using ZALRIREN.Framework.Models.Attibutes;
using Newtonsoft.Json;
using System.ComponentModel;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 现券订单
    /// </summary>
    public class BondOrder : Order
    {
        /// <summary>
        /// 组合对象，含组合ID、名称
        /// </summary>
        private Portfolio _selectedPortFolio;

        /// <summary>
        /// 选中的债券对象，含债券代码、名称、市场
        /// </summary>
        private BondSummary _selectedBond;

        /// <summary>
        /// 交易对手对象，含对手方名称、编号、机构类型
        /// </summary>
        private object _selectedTradeRival;

        /// <summary>
        /// 对手方交易员对象，含对手方交易员名称、编号
        /// </summary>
        private CounterPartyTrader _selectedRivalTrader;

        /// <summary>
        /// 实际交易对手对象，含对手方名称、编号、机构类型
        /// </summary>
        private object _selectedFactTradeRival;

        /// <summary>
        /// 自己的交易员对象，含自己的交易员名称、编号
        /// </summary>
        private SelfTrader _selectedOwnerTrade;

        /// <summary>
        /// 交易对手方来源
        /// </summary>
        private int _tradeRivalOrigin;

        /// <summary>
        /// 实际交易对手方来源
        /// </summary>
        private int _factTradeRivalOrigin;

        /// <summary>
        /// 结算速度（1=T+0,2=T+1,3=T+2,4=T+3,5=T+4,6=T+5）
        /// </summary>
        private int _clearSpeed;

        /// <summary>
        /// 清算方式（2=现券DVP结算）
        /// </summary>
        private int _clearType;

        /// <summary>
        /// 买断方式
        /// </summary>
        private int _buyoutType;

        /// <summary>
        /// 选中的组合
        /// </summary>
        [JsonIgnore]
        [FCRequired("组合", InpuType.选择, FormatErrorMessageType.Edit)]
        public Portfolio SelectedPortFolio
        {
            get
            {
                return _selectedPortFolio;
            }
            set
            {
                // Only a change of selection does any work: assigning a value equal to the current
                // one updates nothing and raises no notification.
                if (_selectedPortFolio != value)
                {
                    _selectedPortFolio = value;

                    // The selection object is kept out of JSON, so PortfolioId and PortfolioName
                    // carry it; null clears both.
                    if (value != null)
                    {
                        PortfolioId = value.portfolio_id;
                        PortfolioName = value.portfolio_name;
                    }
                    else
                    {
                        PortfolioId = null;
                        PortfolioName = null;
                    }
                    OnPropertyChanged("SelectedPortFolio");
                }
            }
        }

        /// <summary>
        /// 选中的债券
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
                if (_selectedBond != value)
                {
                    _selectedBond = value;

                    // Code, name and market are copied together so the three always describe the
                    // same bond, and null wipes all three.
                    if (value != null)
                    {
                        SecurityCode = value.SecurityCode;
                        SecurityName = value.SecurityName;
                        MarketNo = value.MarketNo;
                    }
                    else
                    {
                        SecurityCode = null;
                        SecurityName = null;
                        MarketNo = null;
                    }
                    OnPropertyChanged("SelectedBond");
                }
            }
        }

        /// <summary>
        /// 交易对手方
        /// </summary>
        [JsonIgnore]
        [FCRequired("交易对手", InpuType.选择, FormatErrorMessageType.Edit)]
        public object SelectedTradeRival
        {
            get
            {
                return _selectedTradeRival;
            }
            set
            {
                if (_selectedTradeRival != value)
                {
                    _selectedTradeRival = value;

                    // The rival is either an external CounterParty or an internal Portfolio, so
                    // each type is tried in turn. A match fills its own fields and nulls the other
                    // kind's, so only one kind is recorded at a time.
                    var ctpyValue = value as CounterParty;

                    if (ctpyValue != null)
                    {
                        // The counterparty number goes into BondInfo while the name stays on the
                        // order, so BondInfo has to be assigned before a rival is picked.
                        this.BondInfo.CtpyNo = ctpyValue.ctpy_no;
                        CtpyName = ctpyValue.ctpy_name;
                        InnerPortfolioId = null;
                        InnerPortfolioName = null;
                    }
                    else
                    {
                        var innerValue = value as Portfolio;

                        if (innerValue != null)
                        {
                            this.BondInfo.CtpyNo = null;
                            CtpyName = null;
                            InnerPortfolioId = innerValue.portfolio_id;
                            InnerPortfolioName = innerValue.portfolio_name;
                        }
                        else if (value == null)
                        {
                            // Only null clears everything. A value of any other type is stored as
                            // the selection but leaves the previous counterparty and inner
                            // portfolio fields as they were.
                            this.BondInfo.CtpyNo = null;
                            CtpyName = null;
                            InnerPortfolioId = null;
                            InnerPortfolioName = null;
                        }
                    }
                    // The selection is announced last, after every derived field already holds its
                    // new value.
                    OnPropertyChanged("SelectedTradeRival");
                }
            }
        }

        /// <summary>
        /// 选中的的对手方交易员
        /// </summary>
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
                    // As with the rival, the trader number is written into BondInfo, which
                    // therefore has to be set first; the name stays on the order.
                    if (value != null)
                    {
                        this.BondInfo.RivalTraderCode = value.ctpy_trader_no;
                        RivalTraderName = value.ctpy_trader_name;
                    }
                    else
                    {
                        this.BondInfo.RivalTraderCode = null;
                        RivalTraderName = null;
                    }
                    OnPropertyChanged("SelectedRivalTrader");
                }
            }
        }

        /// <summary>
        /// 实际交易对手
        /// </summary>
        [JsonIgnore]
        public object SelectedFactTradeRival
        {
            get
            {
                return _selectedFactTradeRival;
            }
            set
            {
                if (_selectedFactTradeRival != value)
                {
                    _selectedFactTradeRival = value;

                    // Same CounterParty/Portfolio split as SelectedTradeRival; setting null
                    // clears the fact counterparty fields.
                    var ctpyValue = value as CounterParty;

                    if (ctpyValue != null)
                    {
                        this.BondInfo.FactCtpyNo = ctpyValue.ctpy_no;
                        FactCtpyName = ctpyValue.ctpy_name;
                        FactInnerPortfolioId = null;
                        FactInnerPortfolioName = null;
                    }
                    else
                    {
                        // A Portfolio here records an internal book as the actual counterparty,
                        // with FactCtpyNo and FactCtpyName nulled.
                        var innerValue = value as Portfolio;

                        if (innerValue != null)
                        {
                            this.BondInfo.FactCtpyNo = null;
                            FactCtpyName = null;
                            FactInnerPortfolioId = innerValue.portfolio_id;
                            FactInnerPortfolioName = innerValue.portfolio_name;
                        }
                        else if (value == null)
                        {
                            this.BondInfo.FactCtpyNo = null;
                            FactCtpyName = null;
                            FactInnerPortfolioId = null;
                            FactInnerPortfolioName = null;
                        }
                    }
                    OnPropertyChanged("SelectedFactTradeRival");
                }
            }
        }

        /// <summary>
        /// 本方交易员
        /// </summary>
        [JsonIgnore]
        [FCRequired("本方交易员", InpuType.选择, FormatErrorMessageType.Edit)]
        public SelfTrader SelectedOwnerTrade
        {
            get
            {
                return _selectedOwnerTrade;
            }
            set
            {
                if (_selectedOwnerTrade != value)
                {
                    _selectedOwnerTrade = value;

                    // Maps to ExecuteUserId and ExecuteUserName on the order, not into BondInfo,
                    // so this selection does not depend on BondInfo being set.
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
                    OnPropertyChanged("SelectedOwnerTrade");
                }
            }
        }

        /// <summary>
        /// Stored as a plain int, so any integer is accepted; the attribute names the external
        /// origin as the default.
        /// </summary>
        [DefaultValue(TradeRivalOriginEnum.外部)]
        public int TradeRivalOrigin
        {
            get
            {
                return _tradeRivalOrigin;
            }
            set
            {
                // Same change-only rule as the selections: writing the value already held raises
                // no notification.
                if (_tradeRivalOrigin != value)
                {
                    _tradeRivalOrigin = value;
                    OnPropertyChanged("TradeRivalOrigin");
                }
            }
        }

        [DefaultValue(TradeRivalOriginEnum.外部)]
        public int FactTradeRivalOrigin
        {
            get
            {
                return _factTradeRivalOrigin;
            }
            set
            {
                if (_factTradeRivalOrigin != value)
                {
                    _factTradeRivalOrigin = value;
                    OnPropertyChanged("FactTradeRivalOrigin");
                }
            }
        }

        /// <summary>
        /// Codes follow the scale in the field comment, so the default 1 means T+0 and 3 means T+2.
        /// </summary>
        [DefaultValue(1)]
        public int ClearSpeed
        {
            get
            {
                return _clearSpeed;
            }
            set
            {
                if (_clearSpeed != value)
                {
                    _clearSpeed = value;
                    OnPropertyChanged("ClearSpeed");
                }
            }
        }

        [DefaultValue(1)]
        public int ClearType
        {
            get
            {
                return _clearType;
            }
            set
            {
                if (_clearType != value)
                {
                    _clearType = value;
                    OnPropertyChanged("ClearType");
                }
            }
        }

        [DefaultValue(1)]
        public int BuyoutType
        {
            get
            {
                return _buyoutType;
            }
            set
            {
                if (_buyoutType != value)
                {
                    _buyoutType = value;
                    OnPropertyChanged("BuyoutType");
                }
            }
        }

        /// <summary>
        /// Copies order-level fields from BondInfo in one pass, including those the change handler
        /// never touches: amount, currencies, settle type, platform and business type. OrderPrice
        /// is not set here; it only follows CleanPrice through the handler.
        /// </summary>
        public void SetRelatedOrderProperty()
        {
            BeginDate = this.BondInfo.TradeDate;
            EndDate = this.BondInfo.TradeDate;
            // Both currencies are fixed to CNY, replacing whatever the order held.
            TradeCurrency = "CNY";
            SettleCurrency = "CNY";
            // The order amount is the detail's first settlement amount.
            OrderAmount = this.BondInfo.FirstSettleAmount;
            // Divides ParvalueTotal by 100, the same as the change handler below, so both paths
            // give the same quantity for the same face value.
            OrderQuantity = this.BondInfo.ParvalueTotal / 100;
            // The detail's first settlement type is forced to DVP regardless of its earlier value.
            this.BondInfo.FirstSettleType = SettleType.DVP;
            // Platform and business type are fixed for this order class.
            TradePlatformId = TradePlatformType.CNBD_SECONDARY;
            BusinType = BusinessType.BondTrade;
        }

        /// <summary>
        /// Runs for each PropertyChanged raised by the attached BondInfo and mirrors three of its
        /// properties onto the order. Any other property name falls through the switch with no
        /// effect.
        /// </summary>
        private void BondInfoPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Face value is scaled by 100 to get quantity: a ParvalueTotal of 1,000,000 gives an
            // OrderQuantity of 10,000.
            int scaleUnit = 100;
            var dataSource = sender as BondInfo;
            switch (e.PropertyName)
            {
                case "CleanPrice":
                    OrderPrice = dataSource.CleanPrice;
                    break;

                case "ParvalueTotal":
                    OrderQuantity = dataSource.ParvalueTotal / scaleUnit;
                    break;

                // A new trade date moves both BeginDate and EndDate, so the order spans exactly
                // that one day.
                case "TradeDate":
                    BeginDate = dataSource.TradeDate;
                    EndDate = dataSource.TradeDate;
                    break;
            }
        }

        private BondInfo _bondInfo { get; set; }

        /// <summary>
        /// 委托明细
        /// </summary>
        [UseReflectCreate(true)]
        public BondInfo BondInfo
        {
            get
            {
                return _bondInfo;
            }
            set
            {
                if (_bondInfo != value)
                {
                    _bondInfo = value;
                    if (value != null)
                    {
                        // Delegates compare equal by target and method, so this removal drops an
                        // earlier subscription of the same handler. If an instance is assigned,
                        // replaced, then assigned again, it keeps one subscription, and each
                        // change is mirrored once rather than twice.
                        value.PropertyChanged -= new PropertyChangedEventHandler(BondInfoPropertyChanged);
                        value.PropertyChanged += new PropertyChangedEventHandler(BondInfoPropertyChanged);
                    }
                    OnPropertyChanged("BondInfo");
                }
            }
        }
    }
}
