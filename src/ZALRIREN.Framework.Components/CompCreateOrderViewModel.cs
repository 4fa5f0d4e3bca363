using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility.Extensions;
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Extensions;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Request;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 新建现券订单
    /// </summary>
    public class CompCreateOrderViewModel : CompOrderFormViewModelBase
    {
        /// <summary>
        /// The view is kept as a plain Control, so this model can serve any form that passes in
        /// these parameters.
        /// </summary>
        public CompCreateOrderViewModel(Control view, IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompCreateOrModifyOrderParameter compCreateOrModifyOrderParameter)
            : base(view, dataCenterContext, loggerContext, compCreateOrModifyOrderParameter)
        {
        }

        protected override void OnLoaded()
        {
            // Only the first Loaded event builds the order.
            if (!IsLoaded)
            {
                IsLoaded = true;
                OnRefresh();
            }
        }

        /// <summary>
        /// Builds a fresh order with its defaults, off the UI thread.
        /// </summary>
        protected void OnRefresh()
        {
            LoadingViewModelEx.BusyAndAsyncExecute(this, -1, () =>
            {
                base.OnLoaded();
                NewCreateOrder = InitBondOrder();
            }, ClearFlag);
        }

        /// <summary>
        /// Discards the input and starts again from the defaults.
        /// </summary>
        protected override void Reset()
        {
            base.Reset();
            OnRefresh();
        }

        protected override BondOrder BuilderOrder()
        {
            var newOrder = (BondOrder)typeof(BondOrder).New();
            // Edits of the new order are validated as they are made.
            OpenPropertyChangedRealValidate(newOrder);
            return newOrder;
        }

        /// <summary>
        /// The portfolio last used on this menu, else the one with the highest code; today's
        /// trading day, the custom settle date rule, and the order fields of a bond trade.
        /// </summary>
        protected override void SetDefaultValue(BondOrder bondOrder)
        {
            var portfolios = _dataCenterContext.GlobalData.AllPortfolios;
            var portfolioId = GetLocalDataPortfolioId();
            // Example: if the cached id is 7 and no portfolio has id 7, the portfolio whose code
            // sorts last is picked; with no portfolios, none is selected.
            bondOrder.SelectedPortFolio = portfolios.FirstOrDefault(p => portfolioId != null && p.portfolio_id == portfolioId)
                ?? portfolios.OrderByDescending(p => p.portfolio_code).FirstOrDefault();
            // CustomParameter is dereferenced without a check and must not be null here.
            bondOrder.BondInfo.SettleDateRule = CustomParameter.DefaultSettleDateRule;
            // Left null when no current trading day is known.
            bondOrder.BondInfo.TradeDate = _dataCenterContext.GlobalData.GetCurrentTradeDay()?.Date.ToStringIntTime();
            bondOrder.SetRelatedOrderProperty();
        }

        /// <summary>
        /// After validation, the confirm dialog and the risk information, creates the order, which
        /// then waits for approval.
        /// </summary>
        protected override void OnCommitCommand()
        {
            if (ValidateAll())
            {
                CommitInfoView commitView = new CommitInfoView();
                ZalrirenDialog dialog = new ZalrirenDialog
                {
                    Title = "确认提示",
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    Buttons = Buttons.OKCancel,
                    Owner = Window.GetWindow(_form),
                    Content = commitView,
                    ResizeMode = ResizeMode.NoResize
                };
                commitView.InitDataContext(NewCreateOrder, dialog);
                dialog.ShowDialog();
                if (dialog.Result == Results.OK)
                {
                    // Cancelling the risk prompt returns before anything is cached or sent.
                    if (ShowRiskInfo() != Results.OK)
                        return;

                    // The remark and portfolio are remembered before the request goes out.
                    if (!string.IsNullOrWhiteSpace(NewCreateOrder.Remark))
                    {
                        InsertLocalDataRemark(NewCreateOrder.Remark);
                        _view?.RemarkProvider?.RefreshData();
                    }
                    if (NewCreateOrder.PortfolioId.HasValue)
                    {
                        InsertLocalDataPortfolioId(NewCreateOrder.PortfolioId.Value);
                    }
                    // With no attachments, AttachInfoList keeps whatever the built order holds.
                    if (Attachments != null && Attachments.Any())
                    {
                        NewCreateOrder.AttachInfoList = Attachments.ToList();
                    }
                    LoadingViewModelEx.BusyAndServiceExecute(this, _dataCenterContext, -1,
                        p => p.OrderService.CreateBondOrder(NewCreateOrder), res =>
                        {
                            // The error code is compared as the string "0"; anything else counts
                            // as failure.
                            if (res.error_code == "0")
                            {
                                ZalrirenToast.Show(null, "订单创建成功", Images.Success);
                                // A form in a dialog closes it; a form on a page starts a new order.
                                if (_compCreateOrModifyOrderParameter?.Dialog != null)
                                {
                                    _compCreateOrModifyOrderParameter.Dialog.Result = Results.OK;
                                    _compCreateOrModifyOrderParameter.Dialog.Close();
                                }
                                else
                                {
                                    OnRefresh();
                                }
                            }
                            else
                            {
                                // On failure the form keeps its input, so the user can correct it
                                // and submit again.
                                ZalrirenToast.Show(res.error_info, "订单创建失败", Images.Error);
                            }
                        });
                }
            }
        }

        /// <summary>
        /// The newest portfolio kept for this menu; null when none is kept.
        /// </summary>
        protected int? GetLocalDataPortfolioId()
        {
            // With several cached rows, the one with the latest UpdateTime wins; a value that is
            // not an integer gives null.
            if (int.TryParse(
                _dataCenterContext.AppUserLocalDataService.QueryTable<PortfolioCacheTable>(x =>
                        x.MenuId == _compCreateOrModifyOrderParameter.MenuId)
                    .OrderByDescending(p => p.UpdateTime).Select(p => p.ParamValue).FirstOrDefault(), out var value))
            {
                return value;
            }
            return null;
        }
    }
}
