using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using ZALRIREN.Framework.Core;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Request;
using ZALRIREN.Framework.FCClientInfrastructure.Wpf;
using ZALRIREN.Framework.Models;
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility;
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Core.Cache;
using Alnonex.Framework.Utility.Extensions;
using static System.Net.WebRequestMethods;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// Confirms a single pledged repo quote: shows the first quote passed in, loads its bond
    /// details and closes after a deal or a refusal.
    /// </summary>
    public class CompPledgeRepoQuoteConfirmViewModel : FCViewModelBase
    {
        protected CompPledgeRepoQuoteConfirm _view;
        protected CompQuoteParameter _compQuoteParameter;

        internal readonly IDataCenterContext _dataCenterContext;

        /// <summary>
        /// 询价
        /// </summary>
        private QueryQuote _newCreateOrder;
        /// <summary>
        /// 债券基础信息
        /// </summary>
        private Bond _bondBaseInfo;

        #region 缓存

        private CacheItem<QueryQuote> CacheQuote { get; set; }

        #endregion

        private ICommand _cancelCommand;
        private ICommand _commitCommand;
        private ICommand _refuseCommand;

        public CompPledgeRepoQuoteConfirmViewModel(CompPledgeRepoQuoteConfirm view, IDataCenterContext dataCenterContext, ILoggerContext loggerContext,
            CompQuoteParameter compQuoteParameter) : base(loggerContext)
        {
            _view = view;
            _dataCenterContext = dataCenterContext;
            _compQuoteParameter = compQuoteParameter;
        }

        /// <summary>
        /// 加载实现方法
        /// </summary>
        protected override void OnLoaded()
        {
            base.OnLoaded();
            // Only the first cached quote is used; with no list or an empty list the quote stays
            // null and no bond lookup runs.
            CacheQuote = _compQuoteParameter.QueryQuotes?.FirstOrDefault();
            NewCreateOrder = CacheQuote?.Value;

            //获取债券基本和行情信息
            if (!string.IsNullOrEmpty(NewCreateOrder?.SecurityCode) && NewCreateOrder?.MarketNo != 0)
            {
                // Bond details load asynchronously; until the callback sets BondBaseInfo, bindings
                // on it see null.
                this.BusyAndServiceExecute(_dataCenterContext, -1, p => p.MarketDataService.QueryBondBaseFtorInfo(new QueryBondBaseFtorInfoReq
                {
                    security_code = NewCreateOrder?.SecurityCode,
                    market_no = NewCreateOrder?.MarketNo,
                }), res =>
                {
                    // Any error code other than "0" is only logged, and BondBaseInfo keeps its
                    // previous value.
                    if (res.error_code == "0")
                    {
                        // A success response carrying no Bond leaves BondBaseInfo unchanged.
                        if (res is ServerResponseSingleData<Bond> res1 && res1.result != null)
                        {
                            BondBaseInfo = res1.result;
                        }
                    }
                    else
                    {
                        LoggerContext.DefaultLogger.Debug("CompPledgeRepoQuoteConfirmViewModel OnLoaded " + res.error_info);
                    }
                }, -1);
            }
        }

        #region 属性
        /// <summary>
        /// 询价
        /// </summary>
        public QueryQuote NewCreateOrder
        {
            get { return _newCreateOrder; }
            set
            {
                // Raises change notification only for a different reference, so setting the same
                // object again does not refresh bindings.
                if (_newCreateOrder != value)
                {
                    _newCreateOrder = value;
                    OnPropertyChanged(nameof(NewCreateOrder));
                }
            }
        }
        /// <summary>
        /// 债券基础信息
        /// </summary>
        public Bond BondBaseInfo
        {
            get { return _bondBaseInfo; }
            set
            {
                if (_bondBaseInfo != value)
                {
                    _bondBaseInfo = value;
                    OnPropertyChanged(nameof(BondBaseInfo));
                }
            }
        }

        #endregion

        #region 命令

        public ICommand CancelCommand
        {
            get { return _cancelCommand ?? (_cancelCommand = new RelayCommand(OnCancelCommand)); }
        }
        protected virtual void OnCancelCommand()
        {
            // Closing is left to the caller's command; with no command set, nothing closes.
            _compQuoteParameter?.CloseViewCommand?.Execute(null);
        }

        public ICommand CommitCommand
        {
            get { return _commitCommand ?? (_commitCommand = new RelayCommand(OnCommitCommand)); }
        }
        protected virtual void OnCommitCommand()
        {
            SendDeal(p => p.QuoteService.ConfirmDeal(new List<QueryQuote> { NewCreateOrder }), "报价成交成功", "报价成交失败");
        }

        public ICommand RefuseCommand
        {
            get { return _refuseCommand ?? (_refuseCommand = new RelayCommand(OnRefuseCommand)); }
        }
        private void OnRefuseCommand()
        {
            SendDeal(p => p.QuoteService.RefuseDeal(new List<QueryQuote> { NewCreateOrder }), "报价拒绝成功", "报价拒绝失败");
        }

        /// <summary>
        /// Sends the quote's deal or refusal; shows a success toast for three seconds, or the
        /// server's error info on a failure, then closes through the same command as Cancel.
        /// </summary>
        private void SendDeal(Func<IDataCenterContext, ServerResponse> send, string success, string failure)
        {
            this.BusyAndServiceExecute(_dataCenterContext, -1, send, res =>
            {
                var failed = (res as ServerResponse<OrderExecuteResultDTO>)?.result?.FirstOrDefault(r => r.ErrorCode != "0");
                if (res.error_code == "0" && failed == null)
                    ZalrirenToast.Show(null, success, Images.Success, false, 3000);
                else
                    ZalrirenToast.Show(failed?.ErrorInfo ?? res.error_info, failure, Images.Error);
                _compQuoteParameter?.CloseViewCommand?.Execute(null);
            }, -1);
        }

        #endregion
    }
}
