/*
 * Carries the arguments for the trade-element entry component's command in one object. The menu id
 * is required; the business type defaults to Create, and the query order, deal id, dialog and bond
 * order default to null or 0 for callers that do not need them.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 交易要素录入组件传递的命令参数
    /// </summary>
    public class CompCreateOrModifyOrderParameter
    {
        public CompCreateOrModifyOrderParameter(int menuId, BusinessType businessType = BusinessType.Create, QueryOrder queryOrder = null, long dealId = 0, ZalrirenDialog dialog = null, BondOrder bondOrder = null)
        {
            DealId = dealId;
            MenuId = menuId;
            BusinessType = businessType;
            QueryOrder = queryOrder;
            Dialog = dialog;
            BondOrder = bondOrder;
        }

        /// <summary>
        /// Only the constructor sets this or any other property here, so the values cannot change
        /// after the parameter is built.
        /// </summary>
        public ZalrirenDialog Dialog { get; private set; }

        /// <summary>
        /// 修改成交单时的成交单Id
        /// </summary>
        public long DealId { get; private set; }

        /// <summary>
        /// 新建/修订时传入菜单id、
        /// 修改/重报价/取消订单/导入订单时传入的是匹配菜单的父菜单id
        /// </summary>
        public int MenuId { get; private set; }
        public BusinessType BusinessType { get; private set; }
        public QueryOrder QueryOrder { get; private set; }
        public BondOrder BondOrder { get; private set; }

    }
}
