/*
 * Drives an approval workbench: it opens read-only order forms for approvers and sends their pass
 * or reject decision to the order service. Activating an order from the list opens the approval
 * popup when its workflow action value contains "待审批"; otherwise it shows a plain detail panel
 * chosen by business type. Opening the popup stores the order in SelectedApprovalOrder, and the
 * pass and reject commands later send that order with Remark, so an order must be opened before
 * either decision runs. Pass shows a risk dialog before its confirm dialog, and both decisions
 * clear Remark once the service answers.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Components;
using ZALRIREN.Framework.Core;
using ZALRIREN.Framework.Core.Cache;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Extensions;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Request;
using ZALRIREN.Framework.FCClientInfrastructure.Wpf;
using ZALRIREN.Framework.Models;
using ZALRIREN.Framework.Models.CommonModel;
using ZALRIREN.Plugins.Approve.Views.ApprovalWorkbench;
using Alnonex.Framework.Utility;
using System;
using System.Windows;
using System.Windows.Input;

namespace ZALRIREN.Plugins.Approve
{
    /// <summary>
    /// Holds its view so it can place detail controls into the view's named content hosts and give
    /// dialogs the view's window as owner.
    /// </summary>
    public class ApprovalWorkbenchViewModel : FCViewModelBase
    {
        private ApprovalWorkbenchView _view;
        /// <summary>
        /// Supplies the logger and data center contexts used by dialogs, detail forms and service
        /// calls.
        /// </summary>
        internal ApprovalWorkbenchPlugin _plugin;
        private bool _isPopDetailOpen;
        private string _remark;
        private Visibility _pledgeTabVisibility;
        private ICommand _closePopDetailCommand;
        private ICommand _submitApprovalCommand;
        private ICommand _doubleClickApprovalCommand;

        private ICommand _submitApprovalPassCommand;
        private ICommand _submitApprovalRejectCommand;
        /// <summary>
        /// Order whose approval popup was opened last; the pass and reject calls send this order.
        /// </summary>
        private ApprovalOrder _selectedApprovalOrder;

        private bool _isDetailPanelOpen;
        private ICommand _openOrderDetailCommand;
        private ICommand _closeOrderDetailCommand;

        public ApprovalWorkbenchViewModel(ApprovalWorkbenchView view,
            ApprovalWorkbenchPlugin plugin)
            : base(plugin._loggerContext)
        {
            _view = view;
            _plugin = plugin;
            PledgeTabVisibility = Visibility.Collapsed;

            // Other code can show or hide the pledge tab by sending a Visibility under this key;
            // until then the tab stays collapsed.
            Singleton<HFMessageContext>.Instance.
                Register(this, "ApprovalOrderChangeTabVisibility", new Action<Visibility>(ChangeTabVisibility));
        }

        public string Remark
        {
            get
            {
                return _remark;
            }
            set
            {
                // Raises a change only when the text differs, so clearing an already empty remark
                // notifies nothing.
                if (_remark != value)
                {
                    _remark = value;
                    OnPropertyChanged("Remark");
                }
            }
        }

        public Visibility PledgeTabVisibility
        {
            get
            {
                return _pledgeTabVisibility;
            }
            set
            {
                if (_pledgeTabVisibility != value)
                {
                    _pledgeTabVisibility = value;
                    OnPropertyChanged("PledgeTabVisibility");
                }
            }
        }

        public bool IsPopDetailOpen
        {
            get
            {
                return _isPopDetailOpen;
            }
            // Unlike Remark, this raises a change on every set, even when the value is the same.
            set
            {
                _isPopDetailOpen = value;
                OnPropertyChanged("IsPopDetailOpen");
            }
        }

        public ApprovalOrder SelectedApprovalOrder
        {
            get
            {
                return _selectedApprovalOrder;
            }
            set
            {
                _selectedApprovalOrder = value;
                OnPropertyChanged("SelectedApprovalOrder");
            }
        }

        private void ChangeTabVisibility(Visibility obj)
        {
            PledgeTabVisibility = obj;
        }


        /// <summary>
        /// Shows the risk list as a modal dialog owned by the view's window and returns the pressed
        /// button; the pass flow stops unless this is Results.OK.
        /// </summary>
        protected Results ShowRiskInfo()
        {
            Window window = Window.GetWindow(_view);

            ZalrirenDialog dialog = new ZalrirenDialog
            {
                Owner = window,
                Title = "风控信息",
                Buttons = Buttons.ContinueCancel,
                MaxWidth = 960,
                MaxHeight = 490,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                ShowMask = true
            };

            var riskView = new CompRiskTrialList();
            // The risk list is always set up as risk info, whose confirm answers Results.OK, whatever
            // type the selected order has.
            riskView.InitDataContext(_plugin._loggerContext, RiskViewBusinessType.风控信息);
            dialog.Content = riskView;
            dialog.ShowDialog();
            return dialog.Result;
        }
        public bool IsDetailPanelOpen
        {
            get
            {
                return _isDetailPanelOpen;
            }
            set
            {
                _isDetailPanelOpen = value;
                OnPropertyChanged("IsDetailPanelOpen");
            }
        }
        public ICommand OpenOrderDetailCommand
        {
            get
            {
                // Created on first read and then cached, so bindings get the same command instance
                // on every later read.
                return _openOrderDetailCommand ?? (_openOrderDetailCommand = new RelayCommand<object>(ExecuteOpenOrderDetailCommand));
            }
        }

        /// <summary>
        /// Expects the list's wrapped cache item; a parameter of any other type does nothing.
        /// </summary>
        private void ExecuteOpenOrderDetailCommand(object param)
        {
            var tuple = param as BoolComposite<CacheItem<ApprovalOrder>>;

            if (tuple != null)
            {
                var parameter = tuple.Entity.Value;

                // A null wfActionValue counts as not awaiting approval, as in CanOnSubmitApproval,
                // which checks for null first.
                if (parameter.wfActionValue != null && parameter.wfActionValue.Contains("待审批"))
                {
                    // Orders awaiting approval go to the approval popup instead of the detail
                    // panel; a value containing "待审批" opens the popup, and any other value opens
                    // the panel.
                    OnSubmitApprovalCommand(parameter);
                }
                else
                {
                    // The panel opens before its content is chosen; for a business type that is
                    // neither bond trade nor pledge, it keeps the content it held before.
                    IsDetailPanelOpen = true;
                    if (parameter.BusinType == (int)OrderBusinessType.BondTrade)
                    {
                        var bondDetail = new CompBondOrderDetail();
                        bondDetail.DataContext = parameter;
                        _view.CompOrderDetail.Content = bondDetail;
                    }
                    if (parameter.BusinType == (int)OrderBusinessType.BondPromise)
                    {
                        var pledgeRepoDetail = new CompPledgeRepoOrderDetail();
                        pledgeRepoDetail.DataContext = parameter;
                        _view.CompOrderDetail.Content = pledgeRepoDetail;
                    }
                }

            }
        }

        public ICommand CloseOrderDetailCommand
        {
            get
            {
                return _closeOrderDetailCommand ?? (_closeOrderDetailCommand = new RelayCommand(ExecuteCloseOrderDetailCommand));
            }
        }
        /// <summary>
        /// Only hides the panel; its content stays until a later open replaces it.
        /// </summary>
        private void ExecuteCloseOrderDetailCommand()
        {
            IsDetailPanelOpen = false;
        }

        #region 交易详情页面

        public ICommand ClosePopDetailCommand
        {
            get
            {
                return _closePopDetailCommand ?? (_closePopDetailCommand = new RelayCommand(OnSubmitClosePopDetailCommand));
            }
        }

        private void OnSubmitClosePopDetailCommand()
        {
            // Only closes the popup; the approval detail host keeps its last form.
            IsPopDetailOpen = false;
        }
        #endregion

        #region 双击数据详情处理
        public ICommand SubmitApprovalCommand
        {
            get
            {
                return _submitApprovalCommand ?? (_submitApprovalCommand = new RelayCommand<ApprovalOrder>(OnSubmitApprovalCommand, CanOnSubmitApproval));
            }
        }
        /// <summary>
        /// Records the order, opens the popup, then builds a read-only form for the order's
        /// business type and places it in the view's approval detail host.
        /// </summary>
        private void OnSubmitApprovalCommand(ApprovalOrder deal)
        {
            if (deal == null) return;
            SelectedApprovalOrder = deal;
            IsPopDetailOpen = true;

            // Only these three fields are sent to look up the bond trade detail.
            var request = new { deal.OrderId, deal.OrderModifyId, deal.BusinType };

            switch (deal.BusinType)
            {
                case (int)OrderBusinessType.BondTrade:
                    // Bond trades load the full order from the service first and build the form in
                    // the response callback, so until the response arrives the host keeps its
                    // previous content.
                    LoadingViewModelEx.BusyAndServiceExecute(this, _plugin._dataCenterContext, 1, (p) =>
                    {
                        return p.OrderService.QueryOrderDetail(request);
                    }, (res) =>
                    {
                        // An error code other than "0", a response of another type, or a null
                        // result leaves the host content unchanged.
                        if (res.error_code == "0")
                        {
                            var order = res as ServerResponseSingleData<BondOrder>;
                            if (order != null && order.result != null)
                            {
                                var bond = order.result;
                                // The query order is filled from the loaded order and its bond
                                // info, then wrapped as an approval-mode parameter for the form.
                                var queryOrder = (QueryOrder)FCObjectEx.New(typeof(QueryOrder));
                                queryOrder.CopyFromDifferentTypeObj(bond);
                                queryOrder.CopyFromDifferentTypeObj(bond.BondInfo);
                                CompCreateOrModifyOrderParameter parameter = new CompCreateOrModifyOrderParameter(0, Framework.Components.BusinessType.Approve, queryOrder);
                                var bondTradeView = new BondTradeFixedFormatView();
                                // Disabled, read-only and without buttons, the form lets the
                                // approver see the order but not edit or submit it.
                                bondTradeView.IsAllControlsEnable = false;
                                bondTradeView.IsAllControlsReadOnly = true;
                                bondTradeView.IsButtonVisibile = Visibility.Collapsed;
                                bondTradeView.InitCreateOrderViewData(_plugin._dataCenterContext, _plugin._loggerContext, parameter);
                                var compApprovalOrderDetail = new CompApprovalOrderDetail();
                                compApprovalOrderDetail.TradeView.Content = bondTradeView;
                                _view.CompApprovalOrderDetail.Content = compApprovalOrderDetail;
                            }
                        }
                    });
                    break;
                case (int)OrderBusinessType.BondPromise:
                    // Pledge orders need no service call; the form is built at once from the order
                    // passed in.
                    var pledgeRepoParameter = new CompPledgeRepoOrderParameter(0, Framework.Components.BusinessType.Approve, deal);
                    var pledgeRepoView = new PledgeRepoFixedFormatView();
                    pledgeRepoView.IsAllControlsEnable = false;
                    pledgeRepoView.IsAllControlsReadOnly = true;
                    pledgeRepoView.IsButtonVisibile = Visibility.Collapsed;
                    pledgeRepoView.InitCreateOrderViewData(_plugin._dataCenterContext, _plugin._loggerContext, pledgeRepoParameter);

                    var pledgeRepoApprovalDetail = new CompApprovalOrderDetail();
                    pledgeRepoApprovalDetail.TradeView.Content = pledgeRepoView;
                    _view.CompApprovalOrderDetail.Content = pledgeRepoApprovalDetail;
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// A null order or null action value gives false, a value containing "待审批" gives true, and
        /// any other text gives false.
        /// </summary>
        private bool CanOnSubmitApproval(ApprovalOrder deal)
        {
            if (deal == null || deal.wfActionValue == null)
                return false;

            if (deal.wfActionValue.Contains("待审批") == false)
                return false;

            return true;
        }

        public ICommand SubmitApprovalPassCommand
        {
            get
            {
                return _submitApprovalPassCommand ?? (_submitApprovalPassCommand = new RelayCommand(OnSubmitSubmitApprovalPassCommand));
            }
        }
        /// <summary>
        /// Pass needs the risk dialog to return OK first, then a confirmation in which the remark
        /// may be left empty.
        /// </summary>
        private void OnSubmitSubmitApprovalPassCommand()
        {
            if (ShowRiskInfo() != Results.OK)
                return;

            // The confirm box gets this view model as its data context, and the Remark sent below
            // is read from this view model after the dialog closes.
            ZalrirenDialog zalrirenDialog = new ZalrirenDialog
            {
                Title = "审批",
                Buttons = Buttons.OKCancel,
                Owner = Window.GetWindow(_view),
                Content = new CcompComfirmTextBox() { DataContext = this, LabelText = "审批意见", ComfirmText = "确认审批通过吗？", IsRequired = false },
                MaxWidth = 800,
                MaxHeight = 800,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                ResizeMode = ResizeMode.NoResize,
                ShowMask = true
            };

            zalrirenDialog.ShowDialog();
            if (zalrirenDialog.Result == Results.OK)
            {
                // The decision "通过" is sent with the order selected when the popup was opened.
                LoadingViewModelEx.BusyAndServiceExecute(this, _plugin._dataCenterContext, 0, (p) =>
                {
                    return p.OrderService.ApproveOrder(SelectedApprovalOrder, Remark, "通过");
                }, (response) =>
                  {
                      // Remark is cleared before the result is checked, so it is empty for the
                      // next order after either success or failure.
                      Remark = "";
                      if (response?.error_code != "0")
                      {
                          ZalrirenMessageBox.Show("审批通过失败！", "提示", Buttons.OK, Images.Warning);
                          LoggerContext.Logger.Error($"审批通过失败，服务功能号:{ServiceFunctions.ApproveOrder}，ErrorNo:{response?.error_no}" +
                              $"ErrorInfo:{response?.error_info}");
                          return;
                      }
                      // On failure the popup stays open so the approver can try again; on success
                      // it closes before the toast.
                      IsPopDetailOpen = false;
                      ZalrirenToast.Show("审批通过,操作成功！");
                  });
            }
        }

        public ICommand SubmitApprovalRejectCommand
        {
            get
            {
                return _submitApprovalRejectCommand ?? (_submitApprovalRejectCommand = new RelayCommand(OnSubmitSubmitApprovalRejectCommand));
            }
        }

        /// <summary>
        /// Reject skips the risk dialog, and its confirm box marks the remark as required.
        /// </summary>
        private void OnSubmitSubmitApprovalRejectCommand()
        {

            ZalrirenDialog zalrirenDialog = new ZalrirenDialog
            {
                Title = "审批",
                Buttons = Buttons.OKCancel,
                Owner = Window.GetWindow(_view),
                Content = new CcompComfirmTextBox() { DataContext = this, LabelText = "审批意见", ComfirmText = "确认审批拒绝吗？", IsRequired = true },
                MaxWidth = 800,
                MaxHeight = 800,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                ResizeMode = ResizeMode.NoResize,
                ShowMask = true
            };

            zalrirenDialog.ShowDialog();
            if (zalrirenDialog.Result == Results.OK)
            {
                LoadingViewModelEx.BusyAndServiceExecute(this, _plugin._dataCenterContext, 0, (p) =>
                {
                    // Same call as pass, with "不通过" as the decision.
                    return p.OrderService.ApproveOrder(SelectedApprovalOrder, Remark, "不通过");
                }, (response) =>
                {
                    Remark = "";
                    if (response?.error_code != "0")
                    {
                        ZalrirenMessageBox.Show("审批拒绝失败！", "提示", Buttons.OK, Images.Warning);
                        LoggerContext.Logger.Error($"审批拒绝失败，服务功能号:{ServiceFunctions.ApproveOrder}，ErrorNo:{response?.error_no}" +
                            $"ErrorInfo:{response?.error_info}");
                        return;
                    }
                    // Here the toast shows before the popup closes, the reverse of the order used
                    // for pass.
                    ZalrirenToast.Show("审批拒绝,操作成功！");
                    IsPopDetailOpen = false;
                });
            }
        }

        #endregion
    }
}
