using Alnonex.Framework.Api;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 新建买断式回购订单：质押式回购下单表单上的回购，回购券为表单的 PartName_BuyoutRepo
    /// </summary>
    public class CompCreateBuyoutRepoOrderViewModel : CompCreatePledgeRepoOrderViewModel, ICompCreateBuyoutRepoOrderOutFunction
    {
        /// <summary>
        /// With no applied template, or no PartName_BuyoutRepo part, the base gets null. Only
        /// MenuId, BusinessType and QueryOrder are carried into the pledge repo parameter.
        /// </summary>
        public CompCreateBuyoutRepoOrderViewModel(CompCreateBuyoutRepoOrder view, IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompCreateOrModifyOrderParameter para)
            : base(view, view.Template?.FindName("PartName_BuyoutRepo", view) as PledgedBondsPanel, dataCenterContext, loggerContext,
                  new CompPledgeRepoOrderParameter(para.MenuId, para.BusinessType, para.QueryOrder))
        {
        }

        /// <summary>
        /// The pledge repo defaults; the order is a buyout repo order.
        /// </summary>
        protected override void SetDefaultValue(PledgeRepoOrder pledgeRepoOrder)
        {
            // Base defaults first, so OutrightRepo replaces the business type they set.
            base.SetDefaultValue(pledgeRepoOrder);
            pledgeRepoOrder.BusinType = Models.BusinessType.OutrightRepo;
        }

        /// <summary>
        /// A remark kept by the commit is offered by the form's remark box from then on.
        /// </summary>
        protected override void OnCommitCommand()
        {
            // The refresh follows the base commit. It is skipped when _form is another type.
            base.OnCommitCommand();
            (_form as CompCreateBuyoutRepoOrder)?.RemarkProvider?.RefreshData();
        }
    }
}
