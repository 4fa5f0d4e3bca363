/*
 * View model of the credit lending order form. It reuses the bond lending form's logic and reports
 * credit lending as its business type. Cancel is passed to the form's own cancel command, and each
 * commit ends by refreshing the form's remark suggestions.
 */
using Alnonex.Framework.Api;
using ZALRIREN.Framework.DataCenter;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 新建信用拆借订单：债券借贷下单表单上的拆入、拆出
    /// </summary>
    public class CompCreateCreaditLendingOrderViewModel : CompCreateBondLendingViewModel, ICompCreateCreaditLendingOrderOutFunction
    {
        public CompCreateCreaditLendingOrderViewModel(CompCreateCreditLendingOrder view, IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompCreateOrModifyOrderParameter para)
            : base(view, dataCenterContext, loggerContext, para)
        {
        }

        protected override int BusinType => Models.BusinessType.CreditLending;

        /// <summary>
        /// The cast yields null for any other form, and then cancel does nothing.
        /// </summary>
        protected override void OnCancelCommand()
        {
            (_form as CompCreateCreditLendingOrder)?.CancelCommand?.Execute(null);
        }

        protected override void OnCommitCommand()
        {
            base.OnCommitCommand();
            (_form as CompCreateCreditLendingOrder)?.RemarkProvider?.RefreshData();
        }
    }
}
