/*
 * Extends the query order record with a combination code and name. Both use the change-checked
 * setter pattern found in the other bindable models, and everything else is inherited from
 * QueryOrder unchanged.
 */
namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 组合交易中的订单记录
    /// </summary>
    public class QueryCombOrder : QueryOrder
    {
        public string CombCode { get => _combCode; set { if (_combCode != value) { _combCode = value; OnPropertyChanged(nameof(CombCode)); } } }
        public string CombName { get => _combName; set { if (_combName != value) { _combName = value; OnPropertyChanged(nameof(CombName)); } } }
        #region 引用字段
        private string _combCode { get; set; }
        private string _combName { get; set; }
        #endregion
    }
}
