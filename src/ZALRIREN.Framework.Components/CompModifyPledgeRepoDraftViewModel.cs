/*
 * Drives the form for editing a saved pledge repo order draft, on top of the modify base that
 * rebuilds the order from the queried one. Reset swaps in a fresh draft that keeps the current
 * order's identifiers and portfolio. There are two exits, and each closes the view through its
 * CancelCommand on success. Saving updates the draft through ModifyPledgeRepoOrderDraft after a
 * yes/no prompt. Committing sends the order through CreatePledgeRepoOrder after validation and a
 * confirmation dialog.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Request;
using ZALRIREN.Framework.FCClientInfrastructure.Wpf;
using ZALRIREN.Framework.Models;
using Alnonex.Framework.Api;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Extensions;

namespace ZALRIREN.Framework.Components
{
    public class CompModifyPledgeRepoDraftViewModel : CompModifyPledgeRepoOrderViewModelBase
    {
        public CompModifyPledgeRepoDraftViewModel(CompCreatePledgeRepoOrder view, PledgedBondsPanel panel,
                IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompPledgeRepoOrderParameter compCreateOrModifyOrderParameter)
            : base(view, panel, dataCenterContext, loggerContext, compCreateOrModifyOrderParameter)
        { }

        
        protected override void Reset()
        {
            // The rebuild below reads NewCreateOrder's identifiers and portfolio, so
            // NewCreateOrder must still hold the draft being edited when the task runs.
            base.Reset();
            LoadingViewModelEx.BusyAndAsyncExecute(this, -1, () =>
            {
                base.OnLoaded();
                PledgeRepoOrder pledgeReverseRepoOrder = (PledgeRepoOrder)typeof(PledgeRepoOrder).New();
                // OrderNo, OrderModifyId and OrderId are carried over, so the reset order still
                // refers to the same draft record.
                pledgeReverseRepoOrder.OrderNo = NewCreateOrder.OrderNo;
                pledgeReverseRepoOrder.OrderModifyId = NewCreateOrder.OrderModifyId;
                pledgeReverseRepoOrder.OrderId = NewCreateOrder.OrderId;
                OpenPropertyChangedRealValidate(pledgeReverseRepoOrder);

                InitPledgeRepoOrder(pledgeReverseRepoOrder);
                // The portfolio is restored after InitPledgeRepoOrder, and SelectedPortFolio gets
                // an id-only stub to match it.
                pledgeReverseRepoOrder.PortfolioId = NewCreateOrder.PortfolioId;
                if (pledgeReverseRepoOrder.PortfolioId != null)
                {
                    pledgeReverseRepoOrder.SelectedPortFolio = new Portfolio
                    {
                        portfolio_id = pledgeReverseRepoOrder.PortfolioId.Value
                    };
                }
                // The status is set to Draft whatever the rebuilt order held.
                pledgeReverseRepoOrder.OrderStatus = OrderStatus.Draft;
                NewCreateOrder = pledgeReverseRepoOrder;

            }, ClearFlag);
        }

        protected override void OnSaveDraftCommand()
        {
            // Nothing is sent unless the user answers OK.
            var result = ZalrirenMessageBox.Show("确认是否保存草稿？", "提示", Buttons.OKCancel, Images.Warning);
            if (result == Results.OK)
            {
                LoadingViewModelEx.BusyAndServiceExecute(this, _dataCenterContext, -1, p => p.OrderService.ModifyPledgeRepoOrderDraft(NewCreateOrder), (res) =>
                {
                    if (res.error_code == "0")
                    {
                        ZalrirenToast.Show(null, "保存草稿成功！", Images.Download);
                        // On success ClearFlag is called and the view is closed. On failure the
                        // view stays open with a message, and the error is logged under
                        // ServiceFunctions.UpdateOrderDraft.
                        ClearFlag();
                        _view.CancelCommand?.Execute(null);
                    }
                    else
                    {
                        ZalrirenMessageBox.Show("保存草稿失败！" + res?.error_info, "提示", Buttons.OK, Images.Warning);
                        LoggerContext.Logger.Error(
                              $"保存草稿失败，服务功能号:{ServiceFunctions.UpdateOrderDraft}，" +
                              $"ErrorNo:{res?.error_no}ErrorInfo:{res?.error_info}");
                    }
                });
            }
        }

        protected override void OnCommitCommand()
        {
            if (ValidateAll())
            {
                // The owner window comes from _view here, whereas the create view model uses
                // _form.
                var owner = Window.GetWindow(_view);

                CommitCreatePledgeRepoInfoView commitView = new CommitCreatePledgeRepoInfoView();
                var dialog = new ZalrirenDialog
                {
                    Title = "确认提示",
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    Buttons = Buttons.OKCancel,
                    Owner = owner,
                    Content = commitView,
                    ResizeMode = ResizeMode.NoResize
                };
                commitView.InitDataContext(NewCreateOrder, dialog);
                dialog.ShowDialog();
                // In this path an OK goes straight to storing the remark and sending; there is no
                // ShowRiskInfo prompt and the portfolio is not cached.
                if (dialog.Result == Results.OK)
                {
                    if (!string.IsNullOrWhiteSpace(NewCreateOrder.Remark))
                    {
                        InsertLocalDataRemark(NewCreateOrder.Remark);
                        _view?.RemarkProvider?.RefreshData();
                    }
                    // Any non-null attachment list is assigned, including an empty one.
                    if (Attachments != null)
                    {
                        NewCreateOrder.AttachInfoList = Attachments.ToList();
                    }
                    // The draft is sent through CreatePledgeRepoOrder. Success clears the flag and
                    // closes the view, while failure keeps the view open with a message.
                    LoadingViewModelEx.BusyAndServiceExecute(this, _dataCenterContext, -1,
                      p => p.OrderService.CreatePledgeRepoOrder(NewCreateOrder), (res) =>
                      {
                          if (res.error_code == "0")
                          {
                              ZalrirenToast.Show(null, "订单创建成功", Images.Download);
                              ClearFlag();
                              _view.CancelCommand?.Execute(null);
                          }
                          else
                          {
                              ZalrirenMessageBox.Show("订单创建失败！" + res?.error_info, "提示", Buttons.OK, Images.Warning);
                          }
                      });
                }
            }
        }

        public override List<int> EnableElements
        {
            get
            {
                // Returns null rather than a list, unlike the approve view model's empty list.
                return null;
            }
        }
    }
}
