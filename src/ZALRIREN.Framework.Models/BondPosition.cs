/*
 * Holds one bond holding row: codes, quantities, cost and yield, plus a selection flag. Only
 * SecurityCode and IsChoosen notify, and both call OnPropertyChanged on every assignment, even
 * with an unchanged value. The remaining auto-properties notify nothing when changed.
 */
namespace ZALRIREN.Framework.Models
{
    public class BondPosition: ModelBase
    {
        private string _securityCode;
        public string SecurityCode
        {
            get { return _securityCode; }
            set { _securityCode = value;
                OnPropertyChanged("SecurityCode");
            }
        }
        /// <summary>
        /// SecurityName is a plain auto-property, so changing it raises no notification, even when
        /// SecurityCode changes with it.
        /// </summary>
        public string SecurityName { get; set; }

        /// <summary>
        /// 持仓数量
        /// </summary>
        public double posQuantity { get; set; }
        /// <summary>
        /// T0可用数量
        /// </summary>
        public double t0AvailQuantity { get; set; }
        /// <summary>
        /// T1可用数量
        /// </summary>
        public double t1AvailQuantity { get; set; }
        /// <summary>
        /// T0冻结数量
        /// </summary>
        public double T0Freeze { get; set; }
        /// <summary>
        /// T1冻结数量
        /// </summary>
        public double T1Freeze { get; set; }
        /// <summary>
        /// 持仓成本
        /// </summary>
        public double UnitNetPriceCost { get; set; }
        /// <summary>
        /// YTM
        /// </summary>
        public double YTM { get; set; }

        private bool _isChoosen = false;

        /// <summary>
        /// 是否被选中
        /// </summary>
        public bool IsChoosen {
            get {
                return _isChoosen;
            }
            set {
                _isChoosen = value;
                OnPropertyChanged("IsChoosen");
            }
        }
    }
   
}
