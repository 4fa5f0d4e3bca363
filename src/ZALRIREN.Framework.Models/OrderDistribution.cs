/*
 * Holds one distribution trade record as nullable values that Newtonsoft.Json maps to snake_case
 * keys such as maturity_yield and ctpy_no. Every public property has the same shape: the getter
 * returns a private backing member, and the setter stores the new value and calls the inherited
 * OnPropertyChanged with the property's own name, but only when the value actually differs.
 * Assigning the same value again therefore raises nothing. Every numeric property also carries
 * DecimalNotZero or IntNotZero with a display label, an input kind and a message type, while the
 * two string properties carry no such attribute.
 */
using ZALRIREN.Framework.Models.Attibutes;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 中登成交回报
    /// </summary>
    public class OrderDistribution
        : FCModelBase
    {
        /// <summary>
        /// Backing storage for MaturityYield, held in a private auto-property; it stays null until
        /// a value is set or deserialized.
        /// </summary>
        private decimal? _maturityYield { get; set; }

        /// <summary>
        /// 到期收益率
        /// </summary>
        [JsonProperty("maturity_yield")]
        [DecimalNotZero("到期收益率", Attibutes.InpuType.填写, Attibutes.FormatErrorMessageType.Edit)]
        public decimal? MaturityYield
        {
            get => _maturityYield;
            set
            {
                // The lifted nullable comparison treats null and null as equal but null and 0 as
                // different. Going from null to 0m therefore notifies, while setting null on an
                // already null value does not.
                if (this._maturityYield != value)
                {
                    this._maturityYield = value;
                    // nameof yields "MaturityYield", the C# name, not the JSON key
                    // "maturity_yield". Listeners must match on the property name.
                    OnPropertyChanged(nameof(MaturityYield));
                }
            }
        }

        /// <summary>
        /// Backing storage for ParvalueTotal; null means no amount has been given.
        /// </summary>
        private decimal? _parvalueTotal { get; set; }

        /// <summary>
        /// 券面总额
        /// </summary>
        [JsonProperty("parvalue_total")]
        [DecimalNotZero("券面总额", Attibutes.InpuType.填写, Attibutes.FormatErrorMessageType.Edit)]
        public decimal? ParvalueTotal
        {
            get => _parvalueTotal;
            set
            {
                if (this._parvalueTotal != value)
                {
                    this._parvalueTotal = value;
                    OnPropertyChanged(nameof(ParvalueTotal));
                }
            }
        }

        /// <summary>
        /// Backing storage for tenderIntr, which keeps a lower-case first letter unlike
        /// MaturityYield.
        /// </summary>
        private decimal? _tenderIntr { get; set; }

        /// <summary>
        /// 招标利率
        /// </summary>
        [JsonProperty("tender_intr")]
        [DecimalNotZero("招标利率", Attibutes.InpuType.填写, Attibutes.FormatErrorMessageType.Edit)]
        public decimal? tenderIntr
        {
            get => _tenderIntr;
            set
            {
                if (this._tenderIntr != value)
                {
                    this._tenderIntr = value;
                    // The notified name is "tenderIntr" exactly as written. Renaming the property
                    // changes the string that listeners receive.
                    OnPropertyChanged(nameof(tenderIntr));
                }
            }
        }

        /// <summary>
        /// Backing storage for CtpyNo; null and an empty string are distinct values here.
        /// </summary>
        private string _ctpyNo { get; set; }

        /// <summary>
        /// 对方交易商账户
        /// </summary>
        [JsonProperty("ctpy_no")]
        public string CtpyNo
        {
            get => _ctpyNo;
            set
            {
                // String inequality compares by value, so a new but equal string does not notify.
                // Switching between null and "" does notify, because they are different values.
                if (_ctpyNo != value)
                {
                    _ctpyNo = value;
                    OnPropertyChanged(nameof(CtpyNo));
                }
            }
        }

        /// <summary>
        /// Backing storage for rebatefee, guarded by the same change check as the other decimals.
        /// </summary>
        private decimal? _rebatefee { get; set; }

        /// <summary>
        /// 手续费
        /// </summary>
        [JsonProperty("rebatefee")]
        [DecimalNotZero("手续费", Attibutes.InpuType.填写, Attibutes.FormatErrorMessageType.Edit)]
        public decimal? rebatefee
        {
            get => _rebatefee;
            set
            {
                if (this._rebatefee != value)
                {
                    this._rebatefee = value;
                    OnPropertyChanged(nameof(rebatefee));
                }
            }
        }

        private decimal? _rebatefeeRate { get; set; }

        /// <summary>
        /// 手续费费率
        /// </summary>
        [JsonProperty("rebatefee_rate")]
        [DecimalNotZero("手续费费率", Attibutes.InpuType.填写, Attibutes.FormatErrorMessageType.Edit)]
        public decimal? rebatefeeRate
        {
            get => _rebatefeeRate;
            set
            {
                if (this._rebatefeeRate != value)
                {
                    this._rebatefeeRate = value;
                    OnPropertyChanged(nameof(rebatefeeRate));
                }
            }
        }

        /// <summary>
        /// 手续费类型(手续费返还方式)
        /// </summary>
        [JsonProperty("rebatefee_type")]
        [IntNotZero("手续费类型(手续费返还方式)", Attibutes.InpuType.选择, Attibutes.FormatErrorMessageType.Edit)]
        public int? rebatefeeType
        {
            // Reads a plain field declared at the end of the class, not an auto-property like the
            // decimal backing members.
            get => _rebatefeeType;
            set
            {
                if (this._rebatefeeType != value)
                {
                    this._rebatefeeType = value;
                    OnPropertyChanged(nameof(rebatefeeType));
                }
            }
        }

        /// <summary>
        /// 支付日
        /// </summary>
        [JsonProperty("payment_date")]
        [IntNotZero("支付日", Attibutes.InpuType.选择, Attibutes.FormatErrorMessageType.Edit)]
        public int? paymentDate
        {
            get => _paymentDate;
            set
            {
                if (this._paymentDate != value)
                {
                    this._paymentDate = value;
                    OnPropertyChanged(nameof(paymentDate));
                }
            }
        }

        /// <summary>
        /// Backing storage for FactCtpyNo, kept separate from CtpyNo; each raises its own
        /// notification.
        /// </summary>
        private string _factCtpyNo { get; set; }

        /// <summary>
        /// 实际对方交易商
        /// </summary>
        [JsonProperty("fact_ctpy_no")]
        public string FactCtpyNo
        {
            get => _factCtpyNo;
            set
            {
                if (_factCtpyNo != value)
                {
                    _factCtpyNo = value;
                    OnPropertyChanged(nameof(FactCtpyNo));
                }
            }
        }

        /// <summary>
        /// 手续费支付日
        /// </summary>
        [JsonProperty("rebatefee_pay_date")]
        [IntNotZero("手续费支付日期(手续费返还日期)", Attibutes.InpuType.选择, Attibutes.FormatErrorMessageType.Edit)]
        public int? rebatefeePayDate
        {
            // The attribute label adds a parenthesized description that the summary text lacks.
            get => _rebatefeePayDate;
            set
            {
                if (this._rebatefeePayDate != value)
                {
                    this._rebatefeePayDate = value;
                    OnPropertyChanged(nameof(rebatefeePayDate));
                }
            }
        }

        /// <summary>
        /// Backing storage for ExerciseYield, independent of MaturityYield; setting one never
        /// touches the other.
        /// </summary>
        private decimal? _exerciseYield { get; set; }

        /// <summary>
        /// 行权收益率
        /// </summary>
        [JsonProperty("exercise_yield")]
        [DecimalNotZero("行权收益率", Attibutes.InpuType.填写, Attibutes.FormatErrorMessageType.Edit)]
        public decimal? ExerciseYield
        {
            get => _exerciseYield;
            set
            {
                if (this._exerciseYield != value)
                {
                    this._exerciseYield = value;
                    OnPropertyChanged(nameof(ExerciseYield));
                }
            }
        }

        /// <summary>
        /// 交易日期
        /// </summary>
        [JsonProperty("trade_date")]
        [IntNotZero("交易日期", Attibutes.InpuType.选择, Attibutes.FormatErrorMessageType.Edit)]
        public int? TradeDate
        {
            // The property name is PascalCase while its JSON key is trade_date.
            get => _tradeDate;
            set
            {
                if (this._tradeDate != value)
                {
                    this._tradeDate = value;
                    OnPropertyChanged(nameof(TradeDate));
                }
            }
        }

        /// <summary>
        /// Backing storage for distributionPrice, the only double in the class even though its
        /// attribute is DecimalNotZero.
        /// </summary>
        private double? _distributionPrice { get; set; }

        /// <summary>
        /// 分销价格
        /// </summary>
        [JsonProperty("distribution_price")]
        [DecimalNotZero("分销价格", Attibutes.InpuType.填写, Attibutes.FormatErrorMessageType.Edit)]
        public double? distributionPrice
        {
            get => _distributionPrice;
            set
            {
                // Double comparison is used here. NaN never equals itself, so assigning NaN
                // notifies on every assignment, while 0.0 and -0.0 compare equal, so switching
                // between them does not notify.
                if (this._distributionPrice != value)
                {
                    this._distributionPrice = value;
                    OnPropertyChanged(nameof(distributionPrice));
                }
            }
        }


        /// <summary>
        /// These four fields back the int properties and start as null.
        /// </summary>
        private int? _rebatefeeType;
        private int? _paymentDate;
        private int? _rebatefeePayDate;
        private int? _tradeDate;

    }

}
