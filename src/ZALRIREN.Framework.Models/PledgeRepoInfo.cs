/*
 * Holds the detail of a pledge repo trade as a bindable model on FCModelBase. It covers dates,
 * company and department, quote and clearing settings, counterparty accounts, repo days and rate,
 * and expiry and result figures. Every property is either nullable or a string, so null marks a
 * value not yet supplied. Each setter stores the value and calls OnPropertyChanged with the
 * property's name only when the value differs from the stored one. The class performs no
 * calculation between its fields.
 */
using ZALRIREN.Framework.Models.Attibutes;
using System.ComponentModel;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 质押式回购明细
    /// </summary>
    public class PledgeRepoInfo:FCModelBase
    {

        /// <summary>
        /// Dates are kept as int? values rather than DateTime, and like every other field they
        /// start as null.
        /// </summary>
        private int? _tradeDate;
        private int? _businessDate;
        private long? _companyId;
        private long? _deptId;
        private int? _mortgageType;
        private int? _inbkQuoteMethod;
        private int? _quoteSide;
        private int? _firstSettleDate;
        private int? _clearType;
        private int? _settleDateRule;
        private string _rivalTraderCode;
        private string _ctpyNo;
        private string _factCtpyNo;
        private int? _repoDays;
        private decimal? _repoRate;
        private int? _expireSettleDate;
        private decimal? _expireSettleAmount;
        private int? _actualHoldingDays;
        private decimal? _zZDDealAmount;
        private decimal? _sQSDealAmount;
        private decimal? _repoInterest;

        /// <summary>
        /// Nothing is initialized here, so ClearType, SettleDateRule and InbkQuoteMethod still
        /// start as null despite their DefaultValue attributes.
        /// </summary>
        public PledgeRepoInfo()
        {

          
        }



        

        /// <summary>
        /// 推送日
        /// </summary>
        public int? BusinessDate {
            get {
                return _businessDate;
            }
            set {
                // The comparison is lifted over int?, so null equals null and differs from every
                // number. Setting 0 over null raises BusinessDate, while setting null over null
                // raises nothing.
                if (_businessDate != value)
                {
                    _businessDate = value;
                    // The name is passed as a string literal, so a property rename needs this
                    // argument changed as well, or listeners will keep receiving the old name.
                    OnPropertyChanged("BusinessDate");
                }
            }
        }



        /// <summary>
        /// 公司
        /// </summary>
        public long? CompanyId {
            get {
                return _companyId;
            }
            set {
                if (_companyId != value)
                {
                    _companyId = value;
                    OnPropertyChanged("CompanyId");
                }
            }
        }

        /// <summary>
        /// 部门
        /// </summary>
        public long? DeptId {
            get {
                return _deptId;
            }
            set {
                if (_deptId != value)
                {
                    _deptId = value;
                    OnPropertyChanged("DeptId");
                }
            }
        }


        /// <summary>
        /// 类型
        /// </summary>
        public int? MortgageType {
            get {
                return _mortgageType;
            }
            set {
                if (_mortgageType != value)
                {
                    _mortgageType = value;
                    OnPropertyChanged("MortgageType");
                }
            }
        }


        /// <summary>
        /// 报价方式
        /// 微信端回购业务不传此值
        /// </summary>
        [DefaultValue(1)]
        [IntNotZero("报价方式", InpuType.选择, FormatErrorMessageType.Edit)]
        public int? InbkQuoteMethod
        {
            // DefaultValue(1) leaves the field null until something assigns it. The IntNotZero
            // attribute only attaches the 报价方式 label and input type for the framework to read.
            get
            {
                return _inbkQuoteMethod;
            }
            set
            {
                if (_inbkQuoteMethod != value)
                {
                    _inbkQuoteMethod = value;
                    OnPropertyChanged("InbkQuoteMethod");
                }
            }
        }


        /// <summary>
        /// 报价发起方
        /// 微信端需要传此值
        /// </summary>
        [NotNull("报价发起方", InpuType.选择, FormatErrorMessageType.Edit)]
        public int? QuoteSide
        {
            get
            {
                return _quoteSide;
            }
            set
            {
                // QuoteSide carries a NotNull attribute rather than IntNotZero, so the declared
                // requirement is that it is set, not that it is non-zero.
                if (_quoteSide != value)
                {
                    _quoteSide = value;
                    OnPropertyChanged("QuoteSide");
                }
            }
        }


        /// <summary>
        /// 首次结算日
        /// </summary>
        public int? FirstSettleDate
        {
            get
            {
                return _firstSettleDate;
            }
            set
            {
                if (_firstSettleDate != value)
                {
                    _firstSettleDate = value;
                    OnPropertyChanged("FirstSettleDate");
                }
            }
        }


        /// <summary>
        /// 清算方式
        /// </summary>
        [DefaultValue(1)]
        public int? ClearType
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


        /// <summary>
        /// 结算日规则
        /// </summary>
        [DefaultValue(1)]
        public int? SettleDateRule
        {
            get
            {
                return _settleDateRule;
            }
            set
            {
                if (_settleDateRule != value)
                {
                    _settleDateRule = value;
                    OnPropertyChanged("SettleDateRule");
                }
            }
        }


        /// <summary>
        /// 交易对手交易员
        /// </summary>
        public string RivalTraderCode
        {
            get
            {
                return _rivalTraderCode;
            }
            set
            {
                // String != compares contents, so assigning another instance with the same text
                // raises nothing. Null and an empty string count as different values.
                if (_rivalTraderCode != value)
                {
                    _rivalTraderCode = value;
                    OnPropertyChanged("RivalTraderCode");
                }
            }
        }

        /// <summary>
        /// 交易对手交易方账号
        /// </summary>
        public string CtpyNo
        {
            get
            {
                return _ctpyNo;
            }
            set
            {
                if (_ctpyNo != value)
                {
                    _ctpyNo = value;
                    OnPropertyChanged("CtpyNo");
                }
            }
        }


        /// <summary>
        /// 实际交易方账号
        /// 实际交易方为券商时传交易对手交易方账户
        /// 实际交易方为组合时传内部账户
        /// </summary>
        public string FactCtpyNo
        {
            get
            {
                return _factCtpyNo;
            }
            set
            {
                if (_factCtpyNo != value)
                {
                    _factCtpyNo = value;
                    OnPropertyChanged("FactCtpyNo");
                }
            }
        }


        /// <summary>
        /// 回购天数
        /// </summary>
        [IntNotZero("回购天数", InpuType.填写, FormatErrorMessageType.Edit)]
        public int? RepoDays
        {
            get
            {
                return _repoDays;
            }
            set
            {
                // A repo day count of 0 is a real value distinct from null here, and the
                // IntNotZero attribute attaches the 回购天数 label for validation.
                if (_repoDays != value)
                {
                    _repoDays = value;
                    OnPropertyChanged("RepoDays");
                }
            }
        }


        /// <summary>
        /// 回购利率
        /// </summary>
        [DecimalNotZero("回购利率", InpuType.填写, FormatErrorMessageType.Edit)]
        public decimal? RepoRate
        {
            get
            {
                return _repoRate;
            }
            set
            {
                // Decimal equality ignores trailing zeros, so replacing 2.5 with 2.50 counts as no
                // change, raises nothing and keeps the stored 2.5.
                if (_repoRate != value)
                {
                    _repoRate = value;
                    OnPropertyChanged("RepoRate");
                }
            }
        }

        /// <summary>
        /// 到期结算日
        /// </summary>
        public int? ExpireSettleDate
        {
            get
            {
                return _expireSettleDate;
            }
            set
            {
                // This date is only stored, and nothing in the class derives it from
                // FirstSettleDate and RepoDays, so callers set it themselves.
                if (_expireSettleDate != value)
                {
                    _expireSettleDate = value;
                    OnPropertyChanged("ExpireSettleDate");
                }
            }
        }


        /// <summary>
        /// 到期结算金额
        /// </summary>
        public decimal? ExpireSettleAmount
        {
            get
            {
                return _expireSettleAmount;
            }
            set
            {
                // Like RepoInterest and ActualHoldingDays, this amount is taken as given, with no
                // check against RepoRate or the deal amounts.
                if (_expireSettleAmount != value)
                {
                    _expireSettleAmount = value;
                    OnPropertyChanged("ExpireSettleAmount");
                }
            }
        }


        /// <summary>
        /// 实际占款天数
        /// </summary>
        public int? ActualHoldingDays
        {
            get
            {
                return _actualHoldingDays;
            }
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
        /// 交易日期
        /// 微信端需要暴露此日期
        /// 交易中心质押式回购推送过来时，时间可以取推送日期通知
        /// </summary>
        public int? TradeDate
        {
            get
            {
                return _tradeDate;
            }
            set
            {
                // TradeDate and BusinessDate are independent, and setting one never updates the
                // other.
                if (_tradeDate != value)
                {
                    _tradeDate = value;
                    OnPropertyChanged("TradeDate");
                }
            }
        }


        /// <summary>
        /// 质押券总折算后金额
        /// </summary>
        public decimal? ZZDDealAmount {
            get {
                return _zZDDealAmount;
            }
            set {
                // These totals share names with the per-bond PledgeBond amounts, but this class
                // neither sums nor copies them from pledged bonds.
                if (_zZDDealAmount != value)
                {
                    _zZDDealAmount = value;
                    OnPropertyChanged("ZZDDealAmount");
                }
            }
        }

        /// <summary>
        /// 质押券折算前金额
        /// </summary>
        public decimal? SQSDealAmount {
            get {
                return _sQSDealAmount;
            }
            set {
                if (_sQSDealAmount != value)
                {
                    _sQSDealAmount = value;
                    OnPropertyChanged("SQSDealAmount");
                }
            }
        }


        /// <summary>
        /// 回购利息
        /// </summary>
        public decimal? RepoInterest
        {
            get
            {
                return _repoInterest;
            }
            set
            {
                // The setter applies the same change check as the other amounts, so resetting to
                // an equal value raises nothing.
                if (_repoInterest != value)
                {
                    _repoInterest = value;
                    OnPropertyChanged("RepoInterest");
                }
            }
        }

    }
}
