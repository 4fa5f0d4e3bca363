/*
 * Result holder carrying one computed accrued interest amount as a decimal.
 */
namespace ZALRIREN.Framework.Models
{
    public class BondAccruedInterest
    {
        /// <summary>
        /// 计算得到的应计利息
        /// </summary>
        public decimal accrued_interest { get; set; }
    }    
}
