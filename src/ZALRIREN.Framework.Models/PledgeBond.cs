/*
 * Describes one bond pledged in a pledge repo. It extends BondSummary with trustee, conversion
 * rate, par value total, deal amounts, pledge side, portfolio and accounting class. It is built
 * empty or seeded from an existing BondSummary, and the pledge values are then filled in through
 * setters that raise a change notification only when the value differs.
 */
using ZALRIREN.Framework.Models.Attibutes;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 质押式回购质押券信息
    /// </summary>
    public class PledgeBond : BondSummary
    {

        private decimal _dealBalance;
        private int _trustee;
        private decimal _conversionRate;
        private decimal _parvalueTotal;
        private decimal? _zZDDealAmount;
        private decimal? _sQSDealAmount;
        private int _mortgageSide;
        private int _portfolioId;
        private int _accountingClass;

        public PledgeBond(){ }

        /// <summary>
        /// Only the four identifying fields are copied, and the other BondSummary data and all
        /// pledge values keep their defaults. A null item throws NullReferenceException.
        /// </summary>
        public PledgeBond(BondSummary item)
        {
            SecurityCode = item.SecurityCode;
            SecurityName = item.SecurityName;
            MarketShort = item.MarketShort;
            MarketNo = item.MarketNo;
        }

        /// <summary>
        /// 债券代码加交易所
        /// </summary>
        public string SecurityCodeDisplay {
            get {
                // Concatenation treats a null part as empty, so SecurityCode "1001" with
                // MarketShort "AB" gives "1001.AB", and a null MarketShort gives "1001.". Being
                // computed, this property raises no notification of its own.
                return SecurityCode +"."+ MarketShort;
            }
        }

        public int Trustee {
            get { return _trustee; }
            set {
                if (_trustee != value) {
                    _trustee = value;
                    OnPropertyChanged("Trustee");
                }
            }
        }

        /// <summary>
        /// This and ParvalueTotal are plain decimals, so a value that was never set reads as 0, not
        /// null, which is the value their DecimalNotZero attributes name.
        /// </summary>
        [DecimalNotZero("折算比例", InpuType.填写, FormatErrorMessageType.Edit)]
        public decimal ConversionRate {
            get { return _conversionRate; }
            set {
                if (_conversionRate != value) {
                    _conversionRate = value;
                    OnPropertyChanged("ConversionRate");
                }
            }
        }

        [DecimalNotZero("券面总额", InpuType.填写, FormatErrorMessageType.Edit)]
        public decimal ParvalueTotal {
            get { return _parvalueTotal; }
            set {
                if (_parvalueTotal != value) {
                    _parvalueTotal = value;
                    OnPropertyChanged("ParvalueTotal");
                }
            }
        }

        public decimal DealBalance {
            get { return _dealBalance; }
            set {
                if (_dealBalance != value) {
                    _dealBalance = value;
                    OnPropertyChanged("DealBalance");
                }
            }
        }
        /// <summary>
        /// Unlike the other amounts, these two are nullable, so null and 0 differ: changing null to
        /// 0 raises ZZDDealAmount.
        /// </summary>
        public decimal? ZZDDealAmount {
            get { return _zZDDealAmount; }
            set {
                if (_zZDDealAmount != value) {
                    _zZDDealAmount = value;
                    OnPropertyChanged("ZZDDealAmount");
                }
            }
        }

        public decimal? SQSDealAmount {
            get { return _sQSDealAmount; }
            set {
                if (_sQSDealAmount != value) {
                    _sQSDealAmount = value;
                    OnPropertyChanged("SQSDealAmount");
                }
            }
        }

        public int MortgageSide {
            get { return _mortgageSide; }
            set {
                if (_mortgageSide != value) {
                    _mortgageSide = value;
                    OnPropertyChanged("MortgageSide");
                }
            }
        }

        public int PortfolioId {
            get { return _portfolioId; }
            set {
                if (_portfolioId != value) {
                    _portfolioId = value;
                    OnPropertyChanged("PortfolioId");
                }
            }
        }

        public int AccountingClass {
            get { return _accountingClass; }
            set {
                if (_accountingClass != value) {
                    _accountingClass = value;
                    OnPropertyChanged("AccountingClass");
                }
            }
        }
    }
}
