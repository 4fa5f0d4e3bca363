/*
 * Bindable detail model for a cash bond order. Each public property reads a private backing
 * member. On set, it stores the value and raises PropertyChanged through FCModelBase only when the
 * new value differs, so assigning the same value again sends no notification. ParvalueTotal and
 * CleanPrice carry DecimalNotZero and DoubleNotZero attributes, each with a display label and an
 * input type.
 */
using ZALRIREN.Framework.Models.Attibutes;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 现券委托明细
    /// </summary>
    public class BondInfo : FCModelBase
    {
        /// <summary>
        /// The nullable comparison is lifted: null to null counts as no change, while null to a
        /// value or back counts as one.
        /// </summary>
        public int? TradeDate { get => _tradeDate; set { if (_tradeDate != value) { _tradeDate = value; OnPropertyChanged(nameof(TradeDate)); } } }
        public int? SettleDateRule { get => _settleDateRule; set { if (_settleDateRule != value) { _settleDateRule = value; OnPropertyChanged(nameof(SettleDateRule)); } } }
        /// <summary>
        /// Like the other settle fields, this is only stored and notified; nothing in this class
        /// derives one settle value from another.
        /// </summary>
        public int? FirstSettleType { get => _firstSettleType; set { if (_firstSettleType != value) { _firstSettleType = value; OnPropertyChanged(nameof(FirstSettleType)); } } }
        public int? FirstSettleDate { get => _firstSettleDate; set { if (_firstSettleDate != value) { _firstSettleDate = value; OnPropertyChanged(nameof(FirstSettleDate)); } } }
        /// <summary>
        /// 首期应计利息总额
        /// </summary>
        public decimal? FirstSettleInterest { get => _firstSettleInterest; set { if (_firstSettleInterest != value) { _firstSettleInterest = value; OnPropertyChanged(nameof(FirstSettleInterest)); } } }
        /// <summary>
        /// Not derived from ParvalueTotal or the prices here, so whoever sets the prices must also
        /// set this.
        /// </summary>
        public decimal? FirstSettleAmount { get => _firstSettleAmount; set { if (_firstSettleAmount != value) { _firstSettleAmount = value; OnPropertyChanged(nameof(FirstSettleAmount)); } } }
        /// <summary>
        /// The setter itself accepts zero; the rule applies only where code reads the attribute.
        /// </summary>
        [DecimalNotZero("券面总额", InpuType.填写)]
        public decimal? ParvalueTotal { get => _parvalueTotal; set { if (_parvalueTotal != value) { _parvalueTotal = value; OnPropertyChanged(nameof(ParvalueTotal)); } } }
        /// <summary>
        /// Same as ParvalueTotal: zero is stored and notified, and only the attribute carries the
        /// check.
        /// </summary>
        [DoubleNotZero("净价", InpuType.填写)]
        public double? CleanPrice { get => _cleanPrice; set { if (_cleanPrice != value) { _cleanPrice = value; OnPropertyChanged(nameof(CleanPrice)); } } }
        /// <summary>
        /// Unlike CleanPrice, DirtyPrice has no attribute and is never computed from it here.
        /// </summary>
        public double? DirtyPrice { get => _dirtyPrice; set { if (_dirtyPrice != value) { _dirtyPrice = value; OnPropertyChanged(nameof(DirtyPrice)); } } }
        /// <summary>
        /// Both yields are decimal? while the prices are double?, so arithmetic between them needs
        /// an explicit conversion.
        /// </summary>
        public decimal? MaturityYield { get => _maturityYield; set { if (_maturityYield != value) { _maturityYield = value; OnPropertyChanged(nameof(MaturityYield)); } } }
        public decimal? ExerciseYield { get => _exerciseYield; set { if (_exerciseYield != value) { _exerciseYield = value; OnPropertyChanged(nameof(ExerciseYield)); } } }
        /// <summary>
        /// Strings compare by value, so setting an equal string from another instance raises
        /// nothing.
        /// </summary>
        public string CtpyNo { get => _ctpyNo; set { if (_ctpyNo != value) { _ctpyNo = value; OnPropertyChanged(nameof(CtpyNo)); } } }
        public string RivalTraderCode { get => _rivalTraderCode; set { if (_rivalTraderCode != value) { _rivalTraderCode = value; OnPropertyChanged(nameof(RivalTraderCode)); } } }
        /// <summary>
        /// FactCtpyNo is independent of CtpyNo; each notifies on its own.
        /// </summary>
        public string FactCtpyNo { get => _factCtpyNo; set { if (_factCtpyNo != value) { _factCtpyNo = value; OnPropertyChanged(nameof(FactCtpyNo)); } } }
        #region 引用字段
        /// <summary>
        /// Private auto-properties act as backing stores, so they can be reached only through the
        /// public properties of this class.
        /// </summary>
        private int? _tradeDate { get; set; }
        private int? _settleDateRule { get; set; }
        private int? _firstSettleType { get; set; }
        private int? _firstSettleDate { get; set; }
        private decimal? _firstSettleInterest { get; set; }
        private decimal? _firstSettleAmount { get; set; }
        private decimal? _parvalueTotal { get; set; }
        private double? _cleanPrice { get; set; }
        private double? _dirtyPrice { get; set; }
        private decimal? _maturityYield { get; set; }
        private decimal? _exerciseYield { get; set; }
        private string _ctpyNo { get; set; }
        private string _rivalTraderCode { get; set; }
        private string _factCtpyNo { get; set; }
        #endregion
    }
}
