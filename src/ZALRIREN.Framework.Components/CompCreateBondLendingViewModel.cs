using System.Windows.Controls;
using Alnonex.Framework.Api;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 新建债券借贷订单：现券下单表单上的融入、融出
    /// </summary>
    public class CompCreateBondLendingViewModel : CompCreateOrderViewModel
    {
        public CompCreateBondLendingViewModel(Control view, IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompCreateOrModifyOrderParameter para)
            : base(view, dataCenterContext, loggerContext, para)
        {
        }

        /// <summary>
        /// The kind of the order (债券借贷 by default).
        /// </summary>
        protected virtual int BusinType => Models.BusinessType.BondLending;

        /// <summary>
        /// The bond order defaults, for an order of this kind.
        /// </summary>
        protected override void SetDefaultValue(BondOrder bondOrder)
        {
            // Base defaults are applied first so that the kind written next replaces whatever kind
            // they set.
            base.SetDefaultValue(bondOrder);
            bondOrder.BusinType = BusinType;
        }

        /// <summary>
        /// Leaves the form through the host's cancel command.
        /// </summary>
        protected override void OnCancelCommand()
        {
            (_form as CompCreateBondLendingOrder)?.CancelCommand?.Execute(null);
        }

        /// <summary>
        /// A remark kept by the commit is offered by the form's remark box from then on.
        /// </summary>
        protected override void OnCommitCommand()
        {
            // The remark list is refreshed only after the base commit has run. If _form is not a
            // CompCreateBondLendingOrder, nothing is refreshed.
            base.OnCommitCommand();
            (_form as CompCreateBondLendingOrder)?.RemarkProvider?.RefreshData();
        }
    }
}
