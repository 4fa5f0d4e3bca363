/*
 * Edits a saved bond order draft. Reset rebuilds a blank draft that keeps the current order's
 * identifiers and portfolio. Saving asks for confirmation, then sends the order to the
 * draft-modify service. Committing validates the order, shows it in a CommitInfoView confirmation
 * dialog and, on OK, sends it to the order-create service. On success both requests close the
 * editor through the view's CancelCommand, and ClearFlag runs after a reset and after a successful
 * save.
 */
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility;
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Extensions;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Request;
using ZALRIREN.Framework.Models;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace ZALRIREN.Framework.Components
{
    public class CompModifyDraftViewModel : CompModifyOrderViewModelBase
    {


        public CompModifyDraftViewModel(CompCreateOrder view, IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompCreateOrModifyOrderParameter compCreateOrModifyOrderParameter) : base(view, dataCenterContext, loggerContext, compCreateOrModifyOrderParameter)
        {
        }

        /// <summary>
        /// 重置组件
        /// </summary> 
        protected override void Reset()
        {
            // base.Reset runs first. The rest then runs asynchronously under the busy indicator,
            // with ClearFlag as the completion step.
            base.Reset();
            //请求数据
            LoadingViewModelEx.BusyAndAsyncExecute(this, -1, () =>
            {
                base.OnLoaded();
                // Only the order number, modify id and order id are carried over from the current
                // order, so the reset form stays tied to the same draft while every other field
                // starts fresh.
                BondOrder order = (BondOrder)typeof(BondOrder).New();
                order.OrderNo = NewCreateOrder.OrderNo;
                order.OrderModifyId = NewCreateOrder.OrderModifyId;
                order.OrderId = NewCreateOrder.OrderId;
                OpenPropertyChangedRealValidate(order);
                InitBondOrder(order);
                // Assigned after InitBondOrder, so whatever portfolio that call put on the order
                // is replaced by the draft's portfolio. The selection object carries only the id.
                order.PortfolioId = NewCreateOrder.PortfolioId;
                if (order.PortfolioId.HasValue)
                {
                    order.SelectedPortFolio = new Portfolio { portfolio_id = order.PortfolioId.Value };
                }
                // The settle date rule comes from CustomParameter only when both it and the
                // order's BondInfo exist.
                if (CustomParameter != null && order != null && order.BondInfo != null)
                {
                    order.BondInfo.SettleDateRule = CustomParameter.DefaultSettleDateRule;
                }
                // The status is forced to Draft before the new order replaces NewCreateOrder.
                order.OrderStatus = OrderStatus.Draft;
                NewCreateOrder = order;
            }, () => { ClearFlag(); });
        }

        /// <summary>
        /// 保存草稿命令
        /// </summary>
        protected override void OnSaveDraftCommand()
        {
            if (ZalrirenMessageBox.Show("确认是否保存草稿？", "提示", Buttons.OKCancel, Images.Warning) == Results.OK)
            {
                LoadingViewModelEx.BusyAndServiceExecute(this, _dataCenterContext, -1, (p) =>
                {
                    return p.OrderService.ModifyBondOrderDraft(NewCreateOrder);
                },
                (res) =>
                {
                    // On success the flags are cleared and the editor is closed. On failure the
                    // form stays open, and the error is shown and logged with the service function
                    // number.
                    if (res.error_code == "0")
                    {
                        ZalrirenToast.Show(null, "保存草稿成功！", Images.Success);
                        ClearFlag();
                        _view.CancelCommand?.Execute(null);
                    }
                    else
                    {
                        ZalrirenMessageBox.Show($"保存草稿失败！{res?.error_info}", "提示", Buttons.OK, Images.Warning);
                        LoggerContext.Logger.Error($"保存草稿失败，服务功能号:{ServiceFunctions.UpdateOrderDraft}，ErrorNo:{res?.error_no}ErrorInfo:{res?.error_info}");
                    }
                }, waitTime: -1);
            }
        }

        /// <summary>
        /// 提交指令
        /// </summary>
        protected override void OnCommitCommand()
        {
            // When validation fails nothing happens; the dialog is shown only for a valid order.
            if (ValidateAll())
            {
                Window window = System.Windows.Window.GetWindow(_view);
                CommitInfoView commitView = new CommitInfoView();
                ZalrirenDialog dialog = new ZalrirenDialog()
                {
                    Title = "确认提示",
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    Buttons = Buttons.OKCancel,
                    Owner = window,
                    Content = commitView,
                    ResizeMode = ResizeMode.NoResize
                };
                // The confirmation view model receives this same dialog instance, so its OK and
                // Cancel commands set the Result checked below.
                commitView.InitDataContext(NewCreateOrder, dialog);
                dialog.ShowDialog();
                if (dialog.Result == Results.OK)
                {
                    // A non-blank remark is stored locally and the remark provider is refreshed
                    // before the request is sent.
                    if (!string.IsNullOrWhiteSpace(NewCreateOrder.Remark))
                    {
                        InsertLocalDataRemark(NewCreateOrder.Remark);
                        _view?.RemarkProvider?.RefreshData();
                    }
                    // Attachments are copied onto the order as a list only when there is at least
                    // one; otherwise AttachInfoList keeps its current value.
                    if (Attachments != null && Attachments.Any())
                    {
                        NewCreateOrder.AttachInfoList = Attachments.ToList();
                    }

                    LoadingViewModelEx.BusyAndServiceExecute(this, _dataCenterContext, -1, (p) =>
                    {
                        return p.OrderService.CreateBondOrder(NewCreateOrder);
                    },
                    (res) =>
                    {
                        if (res.error_code == "0")
                        {
                            // The toast, and closing the hosting dialog with OK, happen only for a
                            // single QueryOrder reply. The view's CancelCommand runs for any
                            // successful reply.
                            if (res is ServerResponseSingleData<QueryOrder>)
                            {
                                ZalrirenToast.Show(null, "订单创建成功", Images.Success);
                                if (_compCreateOrModifyOrderParameter?.Dialog != null)
                                {
                                    _compCreateOrModifyOrderParameter.Dialog.Result = Results.OK;
                                    _compCreateOrModifyOrderParameter.Dialog.Close();
                                }
                            }
                            _view.CancelCommand?.Execute(null);
                        }
                        else
                        {
                            // A failed create is shown to the user but, unlike a failed draft
                            // save, is not logged.
                            ZalrirenMessageBox.Show($"订单创建失败！{res?.error_info}", "提示", Buttons.OK, Images.Warning);
                        }
                    }, waitTime: -1);
                }
            }
        }
        /// <summary>
        /// 可操作组件
        /// </summary>
        public override List<int> EnableElements => null;
    }
}
