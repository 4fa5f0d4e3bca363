/*
 * Models a distribution entrust order built on Order. It turns UI selections and the nested
 * OrderDistribution detail into the flat order fields. Assigning OrderDistribution subscribes this
 * order to the detail's PropertyChanged event, so later edits to its price, par value total and
 * trade date flow into OrderPrice, OrderQuantity, BeginDate and EndDate. The Selected* properties
 * are skipped by JSON; their setters copy ids and names into the serialized fields, and both
 * trade-rival setters write into OrderDistribution, so the detail is normally assigned first.
 * Every setter compares with != and raises a change notification only on a difference.
 */
using ZALRIREN.Framework.Models.Attibutes;
using Newtonsoft.Json;
using System;
using System.ComponentModel;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 分销委托单信息类
    /// </summary>
    public class OrderDistriOrder : Order
    {

        /// <summary>
        /// The Selected* fields hold UI choices and are never serialized. The two origin fields
        /// start at 0 whatever their DefaultValue attributes say, and the nullable ints start as
        /// null.
        /// </summary>
        private Portfolio _selectedPortFolio;
        private BondSummary _selectedBond;
        private Object _selectedTradeRival;
        private Object _selectedFactTradeRival;
        private int _tradeRivalOrigin;
        private int _factTradeRivalOrigin;
        private int? _entrustDirection;
        private int? _tradePlatformId;
        private OrderDistribution _orderDistribution;

        /// <summary>
        /// 监听交易明细属性变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BondInfoPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // This is the divisor that turns a par value total into a quantity, so a ParvalueTotal
            // of 1,000,000 gives an OrderQuantity of 10,000.
            int num = 100;
            // The handler is only attached to OrderDistribution instances, so the sender is cast
            // back to read the value that just changed.
            OrderDistribution _orderStockInfo = (sender as OrderDistribution);
            // Cases match the property name exactly as the detail raises it, including the
            // lower-case distributionPrice. Any other property change falls through and is
            // ignored.
            switch (e.PropertyName)
            {
                case "distributionPrice":
                    //分销价格属性值改变的时候更新委托价格
                    OrderPrice = _orderStockInfo.distributionPrice;
                    break;
                case "ParvalueTotal":
                    //数量会根据券面总额的改变而计算出来
                    OrderQuantity = _orderStockInfo.ParvalueTotal /num;
                    break;
                case "TradeDate":
                    //交易日期会放入委托开始时间与结束时间
                    BeginDate = _orderStockInfo.TradeDate;
                    // Begin and end both take the same trade date, so the order window collapses
                    // to that one date.
                    EndDate = _orderStockInfo.TradeDate;
                    break;
            }
        }


        /// <summary>
        /// DefaultValue is metadata only, so the backing field starts as null. The value is seen
        /// only by code that reads the attribute, such as Json.NET when default-value handling is
        /// configured.
        /// </summary>
        [JsonProperty("entrust_direction")]
        [DefaultValue(5)]
        [FCRequired("交易方向", InpuType.填写, FormatErrorMessageType.Edit)]
        public override int? EntrustDirection
        {
            get
            {
                return _entrustDirection;
            }
            set
            {
                if (_entrustDirection != value)
                {
                    _entrustDirection = value;
                    OnPropertyChanged("EntrustDirection");
                }
            }
        }

        [JsonProperty("trade_platform_id")]
        [DefaultValue(9)]
        /// <summary>
        /// 交易平台id
        /// </summary>
        public override int? TradePlatformId
        {
            get
            {
                return _tradePlatformId;
            }
            set
            {
                if (_tradePlatformId != value)
                {
                    _tradePlatformId = value;
                    OnPropertyChanged("TradePlatformId");
                }
            }
        }


        [UseReflectCreate(true)]
        [JsonProperty("distribution_info")]
        /// <summary>
        /// 证券明细信息
        /// </summary>
        public OrderDistribution OrderDistribution
        {
            get
            {
                return _orderDistribution;
            }
            set
            {
                if (_orderDistribution != value)
                {
                    _orderDistribution = value;
                    // A null assignment only replaces the reference. For a non-null detail, the
                    // handler is removed before it is added, so an instance that is assigned again
                    // is not subscribed twice and does not run every update twice.
                    if (value != null)
                    {
                        //订阅交易明细属性变化事件
                        value.PropertyChanged -= new PropertyChangedEventHandler(BondInfoPropertyChanged);
                        value.PropertyChanged += new PropertyChangedEventHandler(BondInfoPropertyChanged);
                    }
                    OnPropertyChanged("OrderDistribution");
                }
            }
        }


        /// <summary>
        /// 选择的组合(序列化时忽略）
        /// </summary>
        [JsonIgnore()]
        [FCRequired("组合", InpuType.选择, FormatErrorMessageType.Edit)]
        public Portfolio SelectedPortFolio
        {
            get
            {
                return _selectedPortFolio;
            }
            set
            {
                if (_selectedPortFolio != value)
                {
                    _selectedPortFolio = value;
                    // The portfolio's id and name are mirrored into the inherited PortfolioId and
                    // PortfolioName, and clearing the selection clears both. This way the
                    // serialized order follows the ignored selection.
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
        /// 选择的债券（序列化时忽略）
        /// </summary>
        [JsonIgnore()]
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
                    // The bond's code, market and name are copied into the inherited security
                    // fields, and a null selection clears all three, keeping the serialized order
                    // in step with the choice.
                    if (value != null)
                    {
                        SecurityCode = value.SecurityCode;
                        MarketNo = value.MarketNo;
                        SecurityName = value.SecurityName;
                    }
                    else
                    {
                        SecurityCode = null;
                        MarketNo = null;
                        SecurityName = null;
                    }
                    OnPropertyChanged("SelectedBond");
                }
            }
        }


        /// <summary>
        /// 选择的交易对手(序列化时忽略)
        /// </summary>
        [JsonIgnore()]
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
                    // A CounterParty rival puts its ctpy_no into the detail's CtpyNo, and a
                    // Portfolio rival puts its id into InnerPortfolioId. The other field is
                    // cleared, so only one kind of rival is recorded. Every branch writes through
                    // OrderDistribution, so it has to be assigned before this setter runs. A value
                    // of any other type is stored and announced but leaves both fields unchanged.
                    _selectedTradeRival = value;
                    //判断具体类型
                    if (value is CounterParty)
                    {
                        OrderDistribution.CtpyNo = (value as CounterParty).ctpy_no;
                        InnerPortfolioId = null;
                    }
                    else if (value is Portfolio)
                    {
                        OrderDistribution.CtpyNo = null;
                        InnerPortfolioId = (value as Portfolio).portfolio_id;
                    }
                    else if (value == null)
                    {
                        OrderDistribution.CtpyNo = null;
                        InnerPortfolioId = null;
                    }

                    OnPropertyChanged("SelectedTradeRival");
                }
            }
        }

        /// <summary>
        /// 选择的实际交易方(序列化时忽略)
        /// </summary>
        [JsonIgnore()]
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
                    // A counterparty clears FactInnerPortfolioId, a portfolio clears FactCtpyNo
                    // and null clears both. OrderDistribution must be set before a CounterParty
                    // is assigned.
                    _selectedFactTradeRival = value;
                    //判断具体类型
                    if (value is CounterParty)
                    {
                        OrderDistribution.FactCtpyNo = (value as CounterParty).ctpy_no;
                        FactInnerPortfolioId = null;
                    }
                    else if (value is Portfolio)
                    {
                        // The Portfolio and null branches check OrderDistribution first, so they
                        // also work before any detail exists.
                        if (OrderDistribution != null)
                            OrderDistribution.FactCtpyNo = null;
                        FactInnerPortfolioId = (value as Portfolio).portfolio_id;
                    }
                    else if (value == null)
                    {
                        if (OrderDistribution != null)
                            OrderDistribution.FactCtpyNo = null;
                        FactInnerPortfolioId = null;
                    }
                    OnPropertyChanged("SelectedFactTradeRival");
                }
            }
        }


        /// <summary>
        /// 选择的交易对手交易方账户来源
        /// </summary>
        [DefaultValue(TradeRivalOriginEnum.外部)]
        public int TradeRivalOrigin
        {
            // This int property carries an enum member as its DefaultValue. The attribute
            // initializes nothing, so the field starts at 0 until it is set.
            get
            {
                return _tradeRivalOrigin;
            }
            set
            {
                if (_tradeRivalOrigin != value)
                {
                    _tradeRivalOrigin = value;
                    OnPropertyChanged("TradeRivalOrigin");
                }
            }
        }


        /// <summary>
        /// 选择的实际交易方账户来源
        /// </summary>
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


    }
}
