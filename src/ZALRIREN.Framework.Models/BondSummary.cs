/*
 * Bindable bond summary holding code, name, market number and short market text. Each setter
 * stores the value and notifies only on an actual change.
 */
namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 债券概要：代码、名称、市场
    /// </summary>
    public class BondSummary : FCModelBase
    {
        public string SecurityCode { get => _securityCode; set { if (_securityCode != value) { _securityCode = value; OnPropertyChanged(nameof(SecurityCode)); } } }
        public string SecurityName { get => _securityName; set { if (_securityName != value) { _securityName = value; OnPropertyChanged(nameof(SecurityName)); } } }
        /// <summary>
        /// Nullable, so changing from null to any number, or back to null, notifies.
        /// </summary>
        public int? MarketNo { get => _marketNo; set { if (_marketNo != value) { _marketNo = value; OnPropertyChanged(nameof(MarketNo)); } } }
        /// <summary>
        /// Set on its own; nothing here derives it from MarketNo, so keeping the two consistent is
        /// up to the caller.
        /// </summary>
        public string MarketShort { get => _marketShort; set { if (_marketShort != value) { _marketShort = value; OnPropertyChanged(nameof(MarketShort)); } } }
        #region 引用字段
        private string _securityCode { get; set; }
        private string _securityName { get; set; }
        private int? _marketNo { get; set; }
        private string _marketShort { get; set; }
        #endregion
    }
}
