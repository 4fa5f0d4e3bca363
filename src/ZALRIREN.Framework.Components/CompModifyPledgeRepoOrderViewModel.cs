/*
 * Drives the form for changing an existing pledge repo order. Committing first requires
 * CheckModify to find a difference from the queried order. It then shows both versions in a
 * confirmation dialog whose view model also collects the modify reason. After the risk prompt, the
 * edited order and that reason go to ModifyPledgeRepoOrder.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility.Extensions;
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Request;
using ZALRIREN.Framework.FCClientInfrastructure.Wpf;
using ZALRIREN.Framework.Models;
using Newtonsoft.Json;

namespace ZALRIREN.Framework.Components
{
    public class CompModifyPledgeRepoOrderViewModel : CompModifyPledgeRepoOrderViewModelBase
    {


        public CompModifyPledgeRepoOrderViewModel(CompCreatePledgeRepoOrder view,PledgedBondsPanel panel,
             IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompPledgeRepoOrderParameter compCreateOrModifyOrderParameter)
            : base(view, panel, dataCenterContext, loggerContext, compCreateOrModifyOrderParameter)
        {

        }

        protected override void OnCommitCommand()
        {
            // An unchanged order stops here with an information message and no dialog.
            var isModify = CheckModify();
            if (!isModify)
            {
                ZalrirenMessageBox.Show("订单未修改", "提示", Buttons.OK, Images.Information);
                return;
            }

            CompOrderModifyConfirm orderModifyDataGrid = new CompOrderModifyConfirm();
            var window = new ZalrirenDialog
            {
                Title = "确认提示",
                Owner = Window.GetWindow(_view),
                Content = orderModifyDataGrid,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                ShowMask = true,
                Buttons = Buttons.OKCancel
            };
            // This view model holds the original QueryOrder and the edited NewCreateOrder. It is
            // read again after the dialog closes to pass ModifyReason to the service.
            var modifyCommitInfoViewModel = new ModifyPledgeRepoCommitInfoViewModel(_compPledgeRepoOrderParameter.QueryOrder, NewCreateOrder, window);
            orderModifyDataGrid.DataContext = modifyCommitInfoViewModel;
            window.ShowDialog();
            if (window.Result == Results.OK)
            {
                // Both the dialog and the risk prompt must return OK before anything is sent.
                var result = ShowRiskInfo();
                if (result != Results.OK)
                    return;
                LoadingViewModelEx.BusyAndServiceExecute(this, _dataCenterContext, -1,
                   p => p.OrderService.ModifyPledgeRepoOrder(NewCreateOrder,modifyCommitInfoViewModel.ModifyReason), (res) =>
                   {
                       if (res.error_code == "0")
                       {
                           ZalrirenToast.Show(null, "提交成功", Images.Download);

                           // The remark is stored locally only after the modification succeeds,
                           // and the view then closes through its CancelCommand.
                           if (!string.IsNullOrWhiteSpace(NewCreateOrder.Remark))
                           {
                               InsertLocalDataRemark(NewCreateOrder.Remark);
                               _view?.RemarkProvider?.RefreshData();
                           }
                           _view.CancelCommand?.Execute(null);
                       }
                       else
                       {
                           // On failure the view stays open, and the error is shown and logged
                           // under ServiceFunctions.UpdateOrder.
                           ZalrirenMessageBox.Show("提交订单失败！" + res?.error_info, "提示", Buttons.OK, Images.Warning);        
                           LoggerContext.Logger.Error(
                               $"提交订单失败，服务功能号:{ServiceFunctions.UpdateOrder}，" +
                               $"ErrorNo:{res?.error_no}ErrorInfo:{res?.error_info}");
                       }
                   });
            }
        }

        public override List<int> EnableElements
        {
            get
            {
                // A new list with this fixed set of ids is built on each get.
                return new List<int>
                {
                 5,6,7,
                 14,15,
                 9,10,11,13,
                 16,18,17
                };
            }
        }
    }
}
