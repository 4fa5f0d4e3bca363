/*
 * An immutable bundle of a menu id, a business type and an optional queried order, assigned once
 * by the constructor.
 */
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 质押式回购信息传递对象
    /// </summary>
    public class CompPledgeRepoOrderParameter
    {
        /// <summary>
        /// With the defaults, new CompPledgeRepoOrderParameter(5) yields BusinessType.Create and a
        /// null QueryOrder.
        /// </summary>
        public CompPledgeRepoOrderParameter(int menuId, BusinessType businessType = BusinessType.Create, QueryOrder queryOrder = null)
        {
            MenuId = menuId;
            BusinessType = businessType;
            QueryOrder = queryOrder;
        }

        /// <summary>
        /// 菜单ID
        /// </summary>
        public int MenuId { get; private set; }

        /// <summary>
        /// 业务类型
        /// </summary>
        public BusinessType BusinessType { get; private set; }

        public QueryOrder QueryOrder { get; private set; }
    }
}
