/*
 * Holds the inputs for the bond distribution order dialog. Every value is passed once to the
 * constructor, and the private setters mean only this class can change them afterwards.
 */
using ZALRIREN.Framework.Models;
using ZALRIREN.Framework.BaseControls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 组件弹窗参数——债券分销下单。
    /// </summary>
    public class CompCreateOrModifyOrderDistriParameter
    {
        /// <summary>
        /// Only menuId is required. A call with just a menu id gives BusinessType.Create, a null
        /// QueryOrder and Dialog, and zero for both DealId and BondOrderId.
        /// </summary>
        public CompCreateOrModifyOrderDistriParameter(int menuId,
            BusinessType businessType = BusinessType.Create,
            QueryOrder queryOrder = null,
            long bondOrderId = 0,
            long dealId = 0,
            ZalrirenDialog dialog = null)
        {
            this.DealId = dealId;
            this.MenuId = menuId;
            this.BusinessType = businessType;
            this.BondOrderId = bondOrderId;
            this.QueryOrder = queryOrder;
            this.Dialog = dialog;
        }

        /// <summary>
        /// 弹窗。
        /// </summary>
        public ZalrirenDialog Dialog {get;private set;}
        /// <summary>
        /// 交易编号。
        /// </summary>
        public long DealId { get;private set;}
        /// <summary>
        /// 委托编号。
        /// </summary>
        public long BondOrderId { get; private set; }
        /// <summary>
        /// 菜单编号，用于判断分销类别后续修改。
        /// </summary>
        public int MenuId { get; private set; }
        /// <summary>
        /// 业务类型。新增、修改或者其他。
        /// </summary>
        public BusinessType BusinessType { get; private set; }
        /// <summary>
        /// 对象参数。
        /// </summary>
        public QueryOrder QueryOrder { get; private set; }
    }
}
