/*
 * Drives the form for entering a new pledge repo order. On first load and on each reset, base
 * loading runs and NewCreateOrder is rebuilt through InitPledgeRepoOrder on a busy background
 * task; BuilderOrder and SetDefaultValue are the overrides that create a blank order and fill its
 * defaults. The portfolio remembered for this menu in local user data becomes the default, and
 * committing writes the chosen portfolio back, so the next order starts with the last one used.
 * Committing passes validation, a confirmation dialog and the risk prompt before the create
 * service call, and a success replaces the submitted order with a fresh one.
 */
using System.Linq;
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
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Extensions;

namespace ZALRIREN.Framework.Components
{
    public class CompCreatePledgeRepoOrderViewModel : CompPledgeRepoOrderFormViewModelBase
    {
        public CompCreatePledgeRepoOrderViewModel(Control view, PledgedBondsPanel panel,
            IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompPledgeRepoOrderParameter para)
            : base(view, panel, dataCenterContext, loggerContext, para)
        {

        }

        protected override void OnLoaded()
        {
            // IsLoaded lets only the first load trigger a refresh; later loaded events do nothing.
            if (!IsLoaded)
            {
                IsLoaded = true;
                OnRefresh();
            }
        }

        protected void OnRefresh()
        {
            // base.OnLoaded runs inside the busy task, so base loading and building the order
            // share one busy period.
            LoadingViewModelEx.BusyAndAsyncExecute(this, -1, () =>
            {
                base.OnLoaded();

                PledgeRepoOrder pledgeRepoOrder = InitPledgeRepoOrder();
                NewCreateOrder = pledgeRepoOrder;
            }, ClearFlag);

        }

        protected override void Reset()
        {
            // The base reset runs first, then the form is refilled with a new default order just
            // as on first load.
            base.Reset();
            OnRefresh();

        }

        protected override PledgeRepoOrder BuilderOrder()
        {
            // The order is created through the New extension, then given real-time validation on
            // property changes before it is returned.
            var newOrder = (PledgeRepoOrder)typeof(PledgeRepoOrder).New();
            OpenPropertyChangedRealValidate(newOrder);
            return newOrder;
        }
        protected override void SetDefaultValue(PledgeRepoOrder pledgeRepoOrder)
        {
            // The portfolio remembered for this menu wins. Without one, the portfolio with the
            // greatest portfolio_code is used, and with no portfolios PortfolioId stays null. For
            // example, with no cached value and codes A01 and B02, B02's id is chosen.
            pledgeRepoOrder.PortfolioId = GetLocalDataPortfolioId() ?? this._dataCenterContext.GlobalData
                                              .AllPortfolios.OrderByDescending(p => p.portfolio_code).FirstOrDefault()
                                              ?.portfolio_id;
            if (pledgeRepoOrder.PortfolioId != null)
            {
                // SelectedPortFolio gets a stub that carries only the id.
                pledgeRepoOrder.SelectedPortFolio = new Portfolio
                {
                    portfolio_id = pledgeRepoOrder.PortfolioId.Value
                };
            }

            var trdaeDay = _dataCenterContext.GlobalData.GetCurrentTradeDay();

            // With no current trade day, the null-conditional chain yields null and TradeDate is
            // cleared. Otherwise the date is formatted as yyyy-MM-dd before ToStringIntTime
            // converts it.
            pledgeRepoOrder.OrderLoan.TradeDate = trdaeDay
                ?.Date.ToString("yyyy-MM-dd").ToStringIntTime();
        }
        protected override void OnCommitCommand()
        {
            if (ValidateAll())
            {
                var owner = Window.GetWindow(_form);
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
                if (dialog.Result == Results.OK)
                {
                    // The risk prompt must also return OK; any other answer stops the commit
                    // before anything is stored or sent.
                    var result = ShowRiskInfo();
                    if (result != Results.OK)
                        return;

                    // Remark and portfolio are written to local user data before the service call,
                    // so they are kept even when creation fails. The stored portfolio id is what
                    // GetLocalDataPortfolioId reads for the next order.
                    if (!string.IsNullOrWhiteSpace(NewCreateOrder.Remark))
                    {
                        InsertLocalDataRemark(NewCreateOrder.Remark);
                        _view?.RemarkProvider?.RefreshData();
                    }
                    if (NewCreateOrder.PortfolioId.HasValue)
                    {
                        InsertLocalDataPortfolioId(NewCreateOrder.PortfolioId.Value);
                    }

                    // An empty attachment list is not assigned, so AttachInfoList stays as it was.
                    if (Attachments != null && Attachments.Any())
                    {
                        NewCreateOrder.AttachInfoList = Attachments.ToList();
                    }
                    LoadingViewModelEx.BusyAndServiceExecute(this, _dataCenterContext, -1,
                        p => p.OrderService.CreatePledgeRepoOrder(NewCreateOrder), (res) =>
                        {
                            if (res.error_code == "0")
                            {
                                ZalrirenToast.Show(null, "订单创建成功", Images.Download);
                                // On success the form is rebuilt, so the submitted order is not
                                // reused.
                                OnRefresh();

                            }
                            else
                            {
                                ZalrirenToast.Show(res.error_info, "订单创建失败", Images.Error);
                            }
                        });
                }
            }
            else
            {
                // When validation fails, this path only logs the error infos of the order and its
                // loan at debug level.
                LoggerContext.DefaultLogger.Debug($"PledgeRepoOrderErrorInfo:{NewCreateOrder?.ErrorInfos}");
                LoggerContext.DefaultLogger.Debug($"PledgeRepoInfoErrorInfo{NewCreateOrder?.OrderLoan?.ErrorInfos}");
            }
        }

        protected int? GetLocalDataPortfolioId()
        {
            // The ParamValue of the most recently updated PortfolioCacheTable row for this menu is
            // parsed as an int. No row or a non-numeric value gives null: for example, "12" gives
            // 12 and "abc" gives null.
            if (int.TryParse(
                _dataCenterContext.AppUserLocalDataService.QueryTable<PortfolioCacheTable>(x =>
                        x.MenuId == _compPledgeRepoOrderParameter.MenuId)
                    .OrderByDescending(p => p.UpdateTime).Select(p => p.ParamValue).FirstOrDefault(), out var value))
            {
                return value;
            }

            return null;
        }
    }
}
