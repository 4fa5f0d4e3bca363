/*
 * Runs a form for creating an order distribution. On first load it builds a fresh order in the
 * background, prefilled with the portfolio most recently saved for this menu. On commit it
 * validates the order, asks for confirmation in a dialog, saves the remark and portfolio locally,
 * then sends the order to the order service. A successful create either closes the hosting dialog
 * with OK or refreshes the form for the next order. Reset goes through the same refresh path.
 */
using System.Linq;
using System.Windows;
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Request;
using ZALRIREN.Framework.FCClientInfrastructure.Wpf;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Extensions;
using ZALRIREN.Framework.Models;
using Alnonex.Framework.Api;


namespace ZALRIREN.Framework.Components
{
    public  class CompCreateOrderDistriViewModel:CompOrderDistriFormViewModelBase
    {
        public CompCreateOrderDistriViewModel(CompCreateOrderDistri view, IDataCenterContext dataCenterContext, ILoggerContext loggerContext,
            CompCreateOrModifyOrderDistriParameter compCreateOrModifyOrderParameter) : base(view,dataCenterContext,loggerContext, compCreateOrModifyOrderParameter)
        {
        }

        /// <summary>
        /// The IsLoaded flag makes the first refresh happen once per instance, even if the load
        /// hook fires again.
        /// </summary>
        protected override void OnLoaded()
        {
            //刷新
            if (!IsLoaded)
            {
                IsLoaded = true;
                OnRefresh();
            }
        }

        protected void OnRefresh()
        {
            // The base load logic runs inside the busy wrapper, and a new order then replaces
            // NewCreateOrder.
            LoadingViewModelEx.BusyAndAsyncExecute(this,0,
                () =>
                {
                    base.OnLoaded();
                    NewCreateOrder=InitBondOrder();
                }, ClearFlag);
        }
    
        protected override void Reset()
        {
            // After the base clears state, refreshing rebuilds a new order, so the form never
            // keeps the cleared one.
            base.Reset();
            OnRefresh();
        }
        protected override OrderDistriOrder BuilderOrder()
        {
            // The order is built through the New extension and not a constructor, then set up so
            // that each property change is validated right away.
            var orderDistriOrder = (OrderDistriOrder)typeof(OrderDistriOrder).New();
            OpenPropertyChangedRealValidate(orderDistriOrder);

            return orderDistriOrder;
        }
        protected override void SetDefaultValue(OrderDistriOrder orderDistriOrder)
        {
            // The value is null when no cached value exists for this menu or the value does not
            // parse as an integer.
            orderDistriOrder.PortfolioId = GetLocalDataPortfolioId();
            if (CustomParameter != null && orderDistriOrder != null)
            {
                var orderDistributions = orderDistriOrder.OrderDistribution;
                
            }
        }

        protected override void OnCommitCommand()
        {
            // Invalid input only logs the order-level and distribution-level error info; nothing
            // is sent.
            if (ValidateAll())
            {
                Window window = Window.GetWindow(_view);
            
                var content = new OrderDistriCommitInfoView();
                var dialog = new ZalrirenDialog()
                {
                    Title = "确认提示",
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    Buttons = Buttons.OKCancel,
                    Owner = window,
                    Content = content
                };
            
                // The confirmation content receives both the order and the dialog it is shown in.
                content.InitDataContext(NewCreateOrder,dialog);
                dialog.ShowDialog();
                if (dialog.Result == Results.OK)
                {
                    // Remark and portfolio are stored after the user confirms but before the
                    // service call, so they stay saved even if creation then fails.
                    if (!string.IsNullOrWhiteSpace(NewCreateOrder.Remark))
                    {
                        InsertLocalDataRemark(NewCreateOrder.Remark);
                        _view?.RemarkProvider?.RefreshData();
                    }

                    if (NewCreateOrder.PortfolioId != null)
                    {
                        InsertLocalDataPortfolioId(NewCreateOrder.PortfolioId.Value);
                    }
                    
                    LoadingViewModelEx.BusyAndServiceExecute(this, _dataCenterContext, 0,
                        p => p.OrderService.CreateOrderDistribution(NewCreateOrder),
                        
                        res =>
                        {
                            if(res.error_code=="0")
                            {

                                // A toast and close or refresh happen only for a QueryOrder
                                // single-data response with error code "0"; any other response
                                // shape does nothing.
                                if (res is ServerResponseSingleData<QueryOrder>)
                                {
                                    ZalrirenToast.Show(null, "订单创建成功", Images.Success);
                                    //又是例外成功类型
                                    if (_compCreateOrModifyOrderDistriParameter?.Dialog != null)
                                    {
                                        // Result is set before Close so the code that opened the
                                        // dialog sees OK.
                                        _compCreateOrModifyOrderDistriParameter.Dialog.Result = Results.OK;
                                        _compCreateOrModifyOrderDistriParameter.Dialog.Close();
                                   
                                    }
                                    else
                                    {
                                        // With no hosting dialog, the form stays open and
                                        // refreshes for another order.
                                        OnRefresh();
                                    }
                                }
                             
                            }
                            else
                            {
                                ZalrirenToast.Show(res.error_info, "订单创建失败",Images.Error);
                                
                            }
                        }, -1);
                }
            }
            else
            {
                LoggerContext.DefaultLogger.Debug($"OrderDistriOrderErrorInfo:{NewCreateOrder?.ErrorInfos}");
                LoggerContext.DefaultLogger.Debug($"orderDistributionErrorInfo{NewCreateOrder?.OrderDistribution?.ErrorInfos}");
            }


        }
        
        
        protected  int? GetLocalDataPortfolioId()
        {
            // Takes this menu's cached rows, newest UpdateTime first. For example, "12" saved
            // later than "7" gives 12, and an empty or non-numeric value gives null.
            if (int.TryParse(_dataCenterContext.AppUserLocalDataService.QueryTable<PortfolioCacheTable>(x=>x.MenuId==_compCreateOrModifyOrderDistriParameter.MenuId).OrderByDescending(p=>p.UpdateTime).Select(p=>p.ParamValue).FirstOrDefault(), out int portfolioId))
            {
                return portfolioId;
            }

            return null;
        }
    }
}
