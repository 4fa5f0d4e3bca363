/*
 * Shows the basic information of a bond chosen in an order-entry component, and passes portfolio
 * choices on to a position component. InitBondBaseInfoViewData hooks the view's CompCreateOrder
 * events. Choosing a bond sends a market-data query through the data center and stores the
 * returned Bond in BondBaseInfo for binding. Choosing a portfolio is handed straight to
 * CompBondPosition. The view and data center context are kept from construction and used by both
 * handlers.
 */
using Alnonex.Framework.Api;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Extensions;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Request;
using ZALRIREN.Framework.FCClientInfrastructure.Wpf;
using ZALRIREN.Framework.Models;


namespace ZALRIREN.Framework.Components
{
	internal class BondTradeFixedFormatViewModel : FCViewModelBase
	{
		private BondTradeFixedFormatView _view;
		private IDataCenterContext _dataCenterContext;

		#region ==========绑定属性==========
        /// <summary>
        /// 债券基础信息
        /// </summary>
        private Bond _bondBaseInfo = new Bond();
        public Bond BondBaseInfo
        {
            get => _bondBaseInfo; set
            {
                if (_bondBaseInfo != value)
                {
                    _bondBaseInfo = value;
                    OnPropertyChanged(nameof(BondBaseInfo));
                }
            }
        }
        #endregion

        public BondTradeFixedFormatViewModel(BondTradeFixedFormatView view, IDataCenterContext dataCenterContext, ILoggerContext loggerContext) : base(loggerContext)
		{
			_view = view;
			_dataCenterContext = dataCenterContext;
		}

        /// <summary>
        /// 初始化债券基础信息块ViewData
        /// </summary>
        public void InitBondBaseInfoViewData()
        {
            // When the order component exposes no function interface, nothing is wired and neither
            // handler ever runs.
            if (_view.CompCreateOrder.ICompCreateOrderOutFunction != null)
            {
                // Each handler is removed before it is added, so calling this method more than
                // once still leaves exactly one subscription per event.
                _view.CompCreateOrder.ICompCreateOrderOutFunction.OnChooseBond -= OnElementsChooseBond;
                _view.CompCreateOrder.ICompCreateOrderOutFunction.OnChooseBond += OnElementsChooseBond;
                
                _view.CompCreateOrder.ICompCreateOrderOutFunction.OnChoosePortfolio -= OnChooseElementsPortfolio;
                _view.CompCreateOrder.ICompCreateOrderOutFunction.OnChoosePortfolio += OnChooseElementsPortfolio;
            }
        }

        private void OnChooseElementsPortfolio(int? portfolioId)
        {
            _view.CompBondPosition.OnCombiUnitChanged(portfolioId);
        }


        /// <summary>
        /// 选中债券
        /// </summary>
        /// <param name="securityCode"></param>
        /// <param name="marketNo"></param>
        private void OnElementsChooseBond(string securityCode, int marketNo)
        {
            // A missing code or a market number of 0 clears the shown info before the query below
            // is sent.
            if (securityCode == null || marketNo == 0)
            {
                BondBaseInfo = null;
            }

            LoadingViewModelEx.BusyAndServiceExecute(this, _dataCenterContext, 0, (p) =>
            {
                return p.MarketDataService.QueryBondBaseFtorInfo(new QueryBondBaseFtorInfoReq { security_code = securityCode, market_no = marketNo });
            },
            (res) =>
            {
                // BondBaseInfo is replaced only when error_code is "0" and the reply is a single
                // Bond with a non-null result. A successful reply of any other shape leaves the
                // previous info in place, and a failure is only logged at debug level.
                if (res.error_code == "0")
                {
                    if ((res is ServerResponseSingleData<Bond> tmp) && null != tmp.result)
                    {
                        BondBaseInfo = tmp.result;
                        return;
                    }
                }
                else
                {
                    LoggerContext.DefaultLogger.Debug("BondTradeViewModel OnElementsChooseBond " + res.error_info);
                }
                return;
            });
        }
    }
}
