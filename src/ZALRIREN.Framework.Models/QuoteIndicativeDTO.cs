/*
 * Defines four change-notifying models: an order allocation, a risk check detail row, a risk check
 * result and a market opening entry. The order allocation extends QueryOrder with executed amount
 * and quantity and tags the inherited face-value total for validation. The risk check result
 * carries a list of detail rows. Every setter here except ParvalueTotal stores a value only when
 * it differs, then calls OnPropertyChanged with the property's name. RiskInfo holds its detail
 * rows through riskDetalInfos, but nothing here fills or sums them.
 */
using ZALRIREN.Framework.Models.Attibutes;
using System.Collections.Generic;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 订单分配模型
    /// </summary>
    public class OrderAllocate : QueryOrder
    {
        /// <summary>
        /// _orderExecuteAmount and _orderExecuteQuantity are private auto-properties used as
        /// backing storage; only the public wrappers compare and notify.
        /// </summary>
        private decimal? _orderExecuteAmount
        {
            get;
            set;
        }
        /// <summary>
        /// 成交金额
        /// </summary>
        public decimal? OrderExecuteAmount
        {
            get
            {
                return _orderExecuteAmount;
            }
            set
            {
                // decimal? comparison is by value, so 1.0 and 1.00 count as equal and assigning
                // one after the other raises nothing.
                if (_orderExecuteAmount != value)
                {
                    _orderExecuteAmount = value;
                    // Raised only after the new amount is stored, so a handler reading
                    // OrderExecuteAmount sees the new value.
                    OnPropertyChanged("OrderExecuteAmount");
                }
            }
        }

        /// <summary>
		/// 券面总额
		/// </summary>
        [DecimalNotZero("券面总额", InpuType.填写, FormatErrorMessageType.Edit)]
        public override decimal? ParvalueTotal
        {
            get
            {
                return base.ParvalueTotal;
            }
            set
            {
                // Passes straight to QueryOrder's ParvalueTotal with no check or notification of
                // its own, so whatever change handling the base setter has still applies. The
                // override adds nothing besides the DecimalNotZero attribute with its label and
                // input and format options.
                base.ParvalueTotal = value;
            }
        }

        private decimal? _orderExecuteQuantity
        {
            get;
            set;
        }
        /// <summary>
        /// 成交数量
        /// </summary>
        public decimal? OrderExecuteQuantity
        {
            get
            {
                return _orderExecuteQuantity;
            }
            set
            {
                // OrderExecuteQuantity follows the same rule as the amount; neither is checked
                // against the other or against ParvalueTotal.
                if (_orderExecuteQuantity != value)
                {
                    _orderExecuteQuantity = value;
                    OnPropertyChanged("OrderExecuteQuantity");
                }
            }
        }
    }
    /// <summary>
    /// One row of a risk check detail: indicator number, name, content, before and after values,
    /// difference and unit. tradeBefore is a decimal? while tradeAfter and differenceValue are
    /// strings, so the two sides of a row are stored in different forms and any arithmetic on them
    /// needs parsing first.
    /// </summary>
    public class RiskDetalInfo:FCModelBase
    {
        #region ----变量属性----
        /// <summary>
        /// Plain private fields back each property; they are changed only through the setters
        /// below.
        /// </summary>
        private string _serialNumber;
        private string _factorName;
        private string _checkContext;
        private decimal? _tradeBefore;
        private string _tradeAfter;
        private string _differenceValue;
        private string _unit;
        /// <summary>
		/// 指标序号
		/// </summary>
		public string serialNumber
        {
            get
            {
                return _serialNumber;
            }
            set
            {
                // String comparison is by content, so assigning the same serial number text again
                // raises no notification.
                if (_serialNumber != value)
                {
                    _serialNumber = value;
                    OnPropertyChanged("serialNumber");
                }
            }
        }
        /// <summary>
		/// 风控名称
		/// </summary>
        public string factorName
        {
            get
            {
                return _factorName;
            }
            set
            {
                if (_factorName != value)
                {
                    _factorName = value;
                    OnPropertyChanged("factorName");
                }
            }
        }
        /// <summary>
		/// 内容
		/// </summary>
        public string checkContext
        {
            get
            {
                return _checkContext;
            }
            set
            {
                if (_checkContext != value)
                {
                    _checkContext = value;
                    OnPropertyChanged("checkContext");
                }
            }
        }
        /// <summary>
		/// 交易前
		/// </summary>
        public decimal? tradeBefore
        {
            get
            {
                return _tradeBefore;
            }
            set
            {
                // A null tradeBefore and a number compare unequal, so clearing or first setting
                // the value notifies.
                if (_tradeBefore != value)
                {
                    _tradeBefore = value;
                    OnPropertyChanged("tradeBefore");
                }
            }
        }
        /// <summary>
		/// 交易后
		/// </summary>
        public string tradeAfter
        {
            get
            {
                return _tradeAfter;
            }
            set
            {
                // tradeAfter here is text, so "1.5" and "1.50" differ and swapping one for the
                // other notifies.
                if (_tradeAfter != value)
                {
                    _tradeAfter = value;
                    OnPropertyChanged("tradeAfter");
                }
            }
        }
        /// <summary>
		/// 差值
		/// </summary>
        public string differenceValue
        {
            get
            {
                return _differenceValue;
            }
            set
            {
                // The difference is stored as given, not computed from tradeBefore and tradeAfter.
                if (_differenceValue != value)
                {
                    _differenceValue = value;
                    OnPropertyChanged("differenceValue");
                }
            }
        }
        /// <summary>
		/// 单位
		/// </summary>
        public string unit
        {
            get
            {
                return _unit;
            }
            set
            {
                if (_unit != value&&_unit!=string.Empty)
                {
                    _unit = value;
                    OnPropertyChanged("unit");
                }
            }
        }
        #endregion
    }
    /// <summary>
    /// One risk check result with its rule, indicator, compared values, thresholds and dates, plus
    /// the list of RiskDetalInfo rows. Here tradeBefore and tradeAfter are both decimal? while
    /// differenceValue stays a string. The two thresholds are int?, so fractional thresholds cannot
    /// be held.
    /// </summary>
    public class RiskInfo : FCModelBase
    {
        #region ----变量属性----
        private System.Collections.Generic.List<RiskDetalInfo> _riskDetalInfos
        {
            get;
            set;
        }
        public System.Collections.Generic.List<RiskDetalInfo> riskDetalInfos
        {
            get
            {
                return _riskDetalInfos;
            }
            set
            {
                // Compares list references: assigning a different list notifies even with equal
                // rows, while adding or removing rows in the stored list goes through no setter
                // and raises nothing from RiskInfo.
                if (_riskDetalInfos != value)
                {
                    _riskDetalInfos = value;
                    OnPropertyChanged("riskDetalInfos");
                }
            }
        }
        /// <summary>
        /// Private auto-properties serve as backing storage throughout RiskInfo, read and written
        /// only by the public wrappers.
        /// </summary>
        private string _serialNumber
        {
            get;
            set;
        }
        /// <summary>
        /// 指标序号
        /// </summary>
        public string serialNumber
        {
            get
            {
                return _serialNumber;
            }
            set
            {
                if (_serialNumber != value)
                {
                    _serialNumber = value;
                    OnPropertyChanged("serialNumber");
                }
            }
        }

        /// <summary>
        /// checkStatus is a non-nullable int starting at 0, so a new RiskInfo reports 0 until set,
        /// and setting 0 raises no notification.
        /// </summary>
        private int _checkStatus
        {
            get;
            set;
        }
        /// <summary>
		/// 风控检查状态
		/// </summary>
        public int checkStatus
        {
            get
            {
                return _checkStatus;
            }
            set
            {
                if (_checkStatus != value)
                {
                    _checkStatus = value;
                    OnPropertyChanged("checkStatus");
                }
            }
        }
        private string _riskRule
        {
            get;
            set;
        }
        /// <summary>
		/// 风控规则
		/// </summary>
        public string riskRule
        {
            get
            {
                return _riskRule;
            }
            set
            {
                // riskRule, indicatorTag, checkObject and businessTypes are single strings stored
                // as given, with no parsing.
                if (_riskRule != value)
                {
                    _riskRule = value;
                    OnPropertyChanged("riskRule");
                }
            }
        }
        private string _indicatorTag
        {
            get;
            set;
        }
        /// <summary>
		/// 指标标识
		/// </summary>
        public string indicatorTag
        {
            get
            {
                return _indicatorTag;
            }
            set
            {
                if (_indicatorTag != value)
                {
                    _indicatorTag = value;
                    OnPropertyChanged("indicatorTag");
                }
            }
        }
        private string _checkObject
        {
            get;
            set;
        }
        /// <summary>
		/// 检查对象
		/// </summary>
        public string checkObject
        {
            get
            {
                return _checkObject;
            }
            set
            {
                if (_checkObject != value)
                {
                    _checkObject = value;
                    OnPropertyChanged("checkObject");
                }
            }
        }
        private string _businessTypes
        {
            get;
            set;
        }
        /// <summary>
		/// 业务类型
		/// </summary>
        public string businessTypes
        {
            get
            {
                return _businessTypes;
            }
            set
            {
                if (_businessTypes != value)
                {
                    _businessTypes = value;
                    OnPropertyChanged("businessTypes");
                }
            }
        }
        private decimal? _tradeBefore
        {
            get;
            set;
        }
        /// <summary>
		/// 交易前
		/// </summary>
        public decimal? tradeBefore
        {
            get
            {
                return _tradeBefore;
            }
            set
            {
                // tradeBefore and tradeAfter compare as decimal?, so 2.0 and 2.00 count as the
                // same value.
                if (_tradeBefore != value)
                {
                    _tradeBefore = value;
                    OnPropertyChanged("tradeBefore");
                }
            }
        }
        private decimal? _tradeAfter
        {
            get;
            set;
        }
        /// <summary>
		/// 交易后
		/// </summary>
        public decimal? tradeAfter
        {
            get
            {
                return _tradeAfter;
            }
            set
            {
                if (_tradeAfter != value)
                {
                    _tradeAfter = value;
                    OnPropertyChanged("tradeAfter");
                }
            }
        }
        private string _differenceValue
        {
            get;
            set;
        }
        /// <summary>
		/// 差值
		/// </summary>
        public string differenceValue
        {
            get
            {
                return _differenceValue;
            }
            set
            {
                // differenceValue is stored as text and is not derived from tradeBefore and
                // tradeAfter here.
                if (_differenceValue != value)
                {
                    _differenceValue = value;
                    OnPropertyChanged("differenceValue");
                }
            }
        }
        /// <summary>
        /// compDirection is stored as free text; nothing here compares tradeBefore or tradeAfter
        /// with the thresholds.
        /// </summary>
        private string _compDirection
        {
            get;
            set;
        }
        /// <summary>
		/// 比较方向
		/// </summary>
        public string compDirection
        {
            get
            {
                return _compDirection;
            }
            set
            {
                if (_compDirection != value)
                {
                    _compDirection = value;
                    OnPropertyChanged("compDirection");
                }
            }
        }
        /// <summary>
        /// thresholdValueOne and thresholdValueTwo are int?; assigning 5 after 5 raises nothing,
        /// while 5 to null notifies.
        /// </summary>
        private int? _thresholdValueOne
        {
            get;
            set;
        }
        /// <summary>
        /// 阈值1
        /// </summary>
        public int? thresholdValueOne
        {
            get
            {
                return _thresholdValueOne;
            }
            set
            {
                if (_thresholdValueOne != value)
                {
                    _thresholdValueOne = value;
                    OnPropertyChanged("thresholdValueOne");
                }
            }
        }
        private int? _thresholdValueTwo
        {
            get;
            set;
        }
        /// <summary>
		/// 阈值2
		/// </summary>
        public int? thresholdValueTwo
        {
            get
            {
                return _thresholdValueTwo;
            }
            set
            {
                if (_thresholdValueTwo != value)
                {
                    _thresholdValueTwo = value;
                    OnPropertyChanged("thresholdValueTwo");
                }
            }
        }
        private string _unit
        {
            get;
            set;
        }
        /// <summary>
		/// 单位
		/// </summary>
        public string unit
        {
            get
            {
                return _unit;
            }
            set
            {
                if (_unit != value)
                {
                    _unit = value;
                    OnPropertyChanged("unit");
                }
            }
        }
        /// <summary>
        /// checkDate is kept as text with no date parsing or format check.
        /// </summary>
        private string _checkDate
        {
            get;
            set;
        }
        /// <summary>
		/// 检查日期
		/// </summary>
        public string checkDate
        {
            get
            {
                return _checkDate;
            }
            set
            {
                if (_checkDate != value)
                {
                    _checkDate = value;
                    OnPropertyChanged("checkDate");
                }
            }
        }
        /// <summary>
        /// indicatorName, indicatorAccording and indicatorExpression are descriptive texts carried
        /// with the result.
        /// </summary>
        private string _indicatorName
        {
            get;
            set;
        }
        /// <summary>
		/// 指标名称
		/// </summary>
        public string indicatorName
        {
            get
            {
                return _indicatorName;
            }
            set
            {
                if (_indicatorName != value)
                {
                    _indicatorName = value;
                    OnPropertyChanged("indicatorName");
                }
            }
        }
        /// <summary>
        /// indicatorExpression is stored as given; nothing in this class evaluates it.
        /// </summary>
        private string _indicatorExpression
        {
            get;
            set;
        }
        /// <summary>
		/// 指标表达式
		/// </summary>
        public string indicatorExpression
        {
            get
            {
                return _indicatorExpression;
            }
            set
            {
                if (_indicatorExpression != value)
                {
                    _indicatorExpression = value;
                    OnPropertyChanged("indicatorExpression");
                }
            }
        }
        private string _indicatorAccording
        {
            get;
            set;
        }
        /// <summary>
		/// 指标依据
		/// </summary>
        public string indicatorAccording
        {
            get
            {
                return _indicatorAccording;
            }
            set
            {
                if (_indicatorAccording != value)
                {
                    _indicatorAccording = value;
                    OnPropertyChanged("indicatorAccording");
                }
            }
        }
        #endregion
    }
    /// <summary>
    /// One market opening entry: the period, manner, share cap, ratio and total. openMarketDate is
    /// an int? rather than a date type and openMarketLimit is text. The rate and total are double?,
    /// so their setters use floating-point comparison.
    /// </summary>
    public class OpenMarket:FCModelBase
    {
        #region ----变量属性----
        /// <summary>
        /// _openMarketDate and the other OpenMarket backing values are private auto-properties
        /// reached only through the public wrappers.
        /// </summary>
        private int? _openMarketDate
        {
            get;
            set;
        }
        /// <summary>
		/// 市场开市时间段
		/// </summary>
        public int? openMarketDate
        {
            get
            {
                return _openMarketDate;
            }
            set
            {
                // int? compare: null to a number notifies, null to null does not.
                if (_openMarketDate != value)
                {
                    _openMarketDate = value;
                    OnPropertyChanged("openMarketDate");
                }
            }
        }
        private string _openMarketWay
        {
            get;
            set;
        }
        public string openMarketWay
        {
            get
            {
                return _openMarketWay;
            }
            set
            {
                if (_openMarketWay != value)
                {
                    _openMarketWay = value;
                    OnPropertyChanged("openMarketWay");
                }
            }
        }
        /// <summary>
        /// openMarketLimit is text, not a number, so "10" and "10.0" count as different values.
        /// </summary>
        private string _openMarketLimit
        {
            get;
            set;
        }
        /// <summary>
		/// 开市份额上线
		/// </summary>
        public string openMarketLimit
        {
            get
            {
                return _openMarketLimit;
            }
            set
            {
                if (_openMarketLimit != value)
                {
                    _openMarketLimit = value;
                    OnPropertyChanged("openMarketLimit");
                }
            }
        }
        private double? _openMarketRate
        {
            get;
            set;
        }
        /// <summary>
        /// 开市投放量占比
        /// </summary>
        public double? openMarketRate
        {
            get
            {
                return _openMarketRate;
            }
            set
            {
                // double? compare uses ==, so NaN never equals itself and reassigning NaN notifies
                // every time, while 0.0 and -0.0 count as equal.
                if (_openMarketRate != value)
                {
                    _openMarketRate = value;
                    OnPropertyChanged("openMarketRate");
                }
            }
        }
        private double? _openMarketTotalAmount
        {
            get;
            set;
        }
        /// <summary>
		/// 开市份额总量
		/// </summary>
        public double? openMarketTotalAmount
        {
            get
            {
                return _openMarketTotalAmount;
            }
            set
            {
                // The same floating-point rule applies to openMarketTotalAmount: 0.1+0.2 and 0.3
                // differ, so a recomputed total can notify even when it looks unchanged.
                if (_openMarketTotalAmount != value)
                {
                    _openMarketTotalAmount = value;
                    OnPropertyChanged("openMarketTotalAmount");
                }
            }
        }
        #endregion
    }
}
