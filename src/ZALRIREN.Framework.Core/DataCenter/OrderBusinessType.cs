using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.DataCenter
{
    /// <summary>
    /// Business types of orders, by the codes of <see cref="BusinessType" />.
    /// </summary>
    public enum OrderBusinessType
    {
        BondTrade = BusinessType.BondTrade,
        /// <summary>
        /// Casting between this enum and BusinessType keeps its meaning only because each member
        /// takes its BusinessType code.
        /// </summary>
        BondPromise = BusinessType.PledgeRepo
    }
}
