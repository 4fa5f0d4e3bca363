using System.Windows.Controls;
using Alnonex.Framework.Api;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 新建交易所协议回购订单：质押式回购下单表单上的回购，在交易所固收平台成交
    /// </summary>
    public class CompCreateExchangeAgreeRepoViewModel : CompCreatePledgeRepoOrderViewModel, ICompCreateOrderOutFunction
    {
        /// <summary>
        /// The form's pledged bonds are its template's PartName_PledgeRepo panel.
        /// </summary>
        public CompCreateExchangeAgreeRepoViewModel(Control view, IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompCreateOrModifyOrderParameter para)
            : base(view, view.Template?.FindName("PartName_PledgeRepo", view) as PledgedBondsPanel, dataCenterContext, loggerContext,
                  new CompPledgeRepoOrderParameter(para.MenuId, para.BusinessType, para.QueryOrder))
        {
        }

        /// <summary>
        /// The pledge repo defaults, on the exchange's fixed income platform.
        /// </summary>
        protected override void SetDefaultValue(PledgeRepoOrder pledgeRepoOrder)
        {
            // Base defaults first. Only the platform is replaced, so the business type is whatever
            // the base sets.
            base.SetDefaultValue(pledgeRepoOrder);
            pledgeRepoOrder.TradePlatformId = TradePlatformType.XSHG_FIX;
        }

        /// <summary>
        /// A remark kept by the commit is offered by the form's remark box from then on.
        /// </summary>
        protected override void OnCommitCommand()
        {
            // The refresh follows the base commit and is skipped when _form is not a
            // CompCreateExchangeAgreeRepo.
            base.OnCommitCommand();
            (_form as CompCreateExchangeAgreeRepo)?.RemarkProvider?.RefreshData();
        }
    }
}
