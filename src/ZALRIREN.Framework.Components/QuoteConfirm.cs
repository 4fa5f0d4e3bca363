using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Input;
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Core.Cache;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Request;
using ZALRIREN.Framework.FCClientInfrastructure.Wpf;
using ZALRIREN.Framework.Models;
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility;

namespace ZALRIREN.Framework.Components
{
	/// <summary>
	/// Confirmation for a request quote. The trader picks one of the responses returned for the
	/// request and confirms a deal on it.
	/// </summary>
	public class CompRequestQuoteSendConfirmViewModel : FCViewModelBase
	{
		protected CompRequestQuoteSendConfirm _view;
		protected CompQuoteParameter _compQuoteParameter;
		
		internal readonly IDataCenterContext _dataCenterContext;

		private CacheItem<QueryQuote> CacheQuote { get; set; }
		
		private QueryQuote _newCreateOrder;
		private Bond _bondBaseInfo;

		private ObservableCollection<QueryQuote> _requestQuoteInfos;
		
		private QueryQuote _selectedRequestQuoteInfo;
		public CompRequestQuoteSendConfirmViewModel(CompRequestQuoteSendConfirm view, IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompQuoteParameter compQuoteParameter)
			:base(loggerContext)
		{
			_view = view;
			_dataCenterContext = dataCenterContext;
			_compQuoteParameter = compQuoteParameter;
		}
		
		protected override void OnLoaded()
		{
			base.OnLoaded();
			// Both the list and its first item may be missing. NewCreateOrder is then null and no
			// query runs.
			CacheQuote = _compQuoteParameter.QueryQuotes?.FirstOrDefault<CacheItem<QueryQuote>>();
			NewCreateOrder = CacheQuote?.Value;

			// Queries run only when the cached quote has a security code and a market number other
			// than zero. A null quote fails the first test.
			if (!string.IsNullOrEmpty(NewCreateOrder?.SecurityCode) && NewCreateOrder?.MarketNo != 0)
			{
				this.BusyAndServiceExecute(_dataCenterContext, -1, p => p.MarketDataService.QueryBondBaseFtorInfo(new QueryBondBaseFtorInfoReq()
				{
					security_code = NewCreateOrder?.SecurityCode,
					market_no = NewCreateOrder?.MarketNo,
				}), res =>
				{
					if (res.error_code == "0")
					{
						if (res is ServerResponseSingleData<Bond> response)
						{
							if (response != null && response.result != null)
							{
								BondBaseInfo = response.result;
							}
						}
					}
					else
						LoggerContext.DefaultLogger.Debug("CompRequestQuoteSendConfirmViewModel OnLoaded " + res.error_info);
					
					# region 查询报价
					// Responses are queried inside the bond callback, after it completes, whether
					// the bond lookup succeeded or not. A failed bond query is only logged.
					this.BusyAndServiceExecute(_dataCenterContext, -1, p => p.QuoteService.QueryReqQuoteResponse(Convert.ToString(NewCreateOrder.OrderExecuteId)),  res2 =>
					{
						if (res2.error_code == "0")
						{
							if (res2 is ServerResponse<QueryQuote> response2)
							{
								if (response2 != null && response2.result != null)
								{
									// On failure the list is not replaced, so whatever was shown
									// before stays bound.
									RequestQuoteInfos =	new ObservableCollection<QueryQuote>(response2.result);
								}
							}
						}
						else
							LoggerContext.DefaultLogger.Debug("CompRequestQuoteSendConfirmViewModel OnLoaded " + res2.error_info);
					}, -1);
					#endregion
				}, -1);
			}
		}

		public QueryQuote NewCreateOrder
		{
			get { return _newCreateOrder; }
			set
			{
				if (_newCreateOrder != value)
				{
					_newCreateOrder = value;
					OnPropertyChanged();
				}
			}
		}
		
		public Bond BondBaseInfo
		{
			get { return _bondBaseInfo; }
			set
			{
				if (_bondBaseInfo != value)
				{
					_bondBaseInfo = value;
					OnPropertyChanged();
				}
			}
		}
		
		public ObservableCollection<QueryQuote> RequestQuoteInfos
		{
			get { return _requestQuoteInfos; }
			set
			{
				if (_requestQuoteInfos != value)
				{
					_requestQuoteInfos = value;
					OnPropertyChanged();
				}
			}
		}
		public QueryQuote SelectedRequestQuoteInfo
		{
			get { return _selectedRequestQuoteInfo; }
			set
			{
				if (_selectedRequestQuoteInfo != value)
				{
					_selectedRequestQuoteInfo = value;
					OnPropertyChanged();
				}
			}
		}
		
		private ICommand _cancelCommand;
		public ICommand CancelCommand
		{
			get { return _cancelCommand ?? (_cancelCommand = new RelayCommand(OnCancelCommand)); }
		}
		protected virtual void OnCancelCommand()
		{
			_compQuoteParameter?.CloseViewCommand?.Execute(null);
		}
		
		private ICommand _commitCommand;
		public ICommand CommitCommand
		{
			get { return _commitCommand ?? (_commitCommand = new RelayCommand(OnCommitCommand)); }
		}
		protected virtual void OnCommitCommand()
		{
			// A response must be selected, because the deal is confirmed on the response and not
			// on the request.
			if (SelectedRequestQuoteInfo == null)
			{
				ZalrirenMessageBox.Show("请选择一条报价", "提示", Buttons.OK, Images.Warning);
				return;
			}
			
			// The chosen response takes the request's portfolio before it is sent, since that
			// portfolio comes from the cached request.
			SelectedRequestQuoteInfo.PortfolioId = NewCreateOrder?.PortfolioId;
			
			#region 发送报价
			this.BusyAndServiceExecute(_dataCenterContext, -1, (IDataCenterContext p) => p.QuoteService.ConfirmDeal(new List<QueryQuote>(){SelectedRequestQuoteInfo}), res =>
			{
				if (res.error_code != "0")
				{
					ZalrirenToast.Show(res.error_info, "报价成交失败", Images.Error);
					return;
				}
				if (res is ServerResponse<OrderExecuteResultDTO> response)
				{
					var errStr = new StringBuilder();
					// Each item is reported by QuoteId, so a failure message names the response
					// that failed.
					foreach (var errrDto in response.result)
					{
						if (errrDto.ErrorCode != "0")
							errStr.AppendLine(string.Format("报价{0}成交失败：{1}", errrDto.QuoteId,errrDto.ErrorInfo));
					}

					if (errStr.Length == 0)
					{
						// 提示信息
						ZalrirenToast.Show(null, "报价成交成功", Images.Info);
						// 消息推送
						CacheQuote.Value.OrderExecuteStatus = 9;
						Singleton<HFMessageContext>.Instance.Send(CacheQuote, "CompQuoteSummaryViewModelRefreshQuote");
						_compQuoteParameter?.CloseViewCommand?.Execute(null);
					}
					else
						ZalrirenMessageBox.Show(errStr.ToString(), "提示", Buttons.OK, Images.Warning);
				}
			}, -1);
			#endregion
		}
	}

    /// <summary>
    /// Confirmation for a single quote. The trader either confirms the deal or refuses it, and each
    /// path sends one request with just this quote.
    /// </summary>
    public class CompQuoteSendConfirmViewModel : FCViewModelBase
    {
	    protected CompQuoteSendConfirm _view;
	    protected CompQuoteParameter _compQuoteParameter;
		
	    internal readonly IDataCenterContext _dataCenterContext;

	    private CacheItem<QueryQuote> CacheQuote { get; set; }

	    private QueryQuote _newCreateOrder;
	    private Bond _bondBaseInfo;

	    public CompQuoteSendConfirmViewModel(CompQuoteSendConfirm view, IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompQuoteParameter compQuoteParameter)
		    :base(loggerContext)
	    {
		    _view = view;
		    _dataCenterContext = dataCenterContext;
		    _compQuoteParameter = compQuoteParameter;
	    }
		
	    protected override void OnLoaded()
	    {
		    base.OnLoaded();

		    CacheQuote = _compQuoteParameter.QueryQuotes?.FirstOrDefault<CacheItem<QueryQuote>>();
		    NewCreateOrder = CacheQuote?.Value;
		    
		    // The bond lookup only fills the display. Confirm and refuse do not depend on it and
		    // send NewCreateOrder even if the lookup was skipped.
		    if (!string.IsNullOrEmpty(NewCreateOrder?.SecurityCode) && NewCreateOrder?.MarketNo != 0)
		    {
			    this.BusyAndServiceExecute(_dataCenterContext, -1, p => p.MarketDataService.QueryBondBaseFtorInfo(new QueryBondBaseFtorInfoReq()
			    {
				    security_code = NewCreateOrder?.SecurityCode,
				    market_no = NewCreateOrder?.MarketNo,
			    }), res =>
			    {
				    if (res.error_code == "0")
				    {
					    if (res is ServerResponseSingleData<Bond> response)
					    {
						    if (response != null && response.result != null)
						    {
							    BondBaseInfo = response.result;
						    }
					    }
				    }
				    else
					    LoggerContext.DefaultLogger.Debug("CompQuoteSendConfirmViewModel OnLoaded " + res.error_info);
			    }, -1);
		    }
	    }

	    public QueryQuote NewCreateOrder
	    {
		    get { return _newCreateOrder; }
		    set
		    {
			    if (_newCreateOrder != value)
			    {
				    _newCreateOrder = value;
				    OnPropertyChanged();
			    }
		    }
	    }
		
	    public Bond BondBaseInfo
	    {
		    get { return _bondBaseInfo; }
		    set
		    {
			    if (_bondBaseInfo != value)
			    {
				    _bondBaseInfo = value;
				    OnPropertyChanged();
			    }
		    }
	    }
		
	    private ICommand _cancelCommand;
	    public ICommand CancelCommand
	    {
		    get { return _cancelCommand ?? (_cancelCommand = new RelayCommand(OnCancelCommand)); }
	    }
	    protected virtual void OnCancelCommand()
	    {
		    _compQuoteParameter?.CloseViewCommand?.Execute(null);
	    }
		
	    private ICommand _refuseCommand;
	    public ICommand RefuseCommand
	    {
		    get { return _refuseCommand ?? (_refuseCommand = new RelayCommand(OnRefuseCommand)); }
	    }
	    /// <summary>
	    /// Refuse mirrors confirm but calls RefuseDeal and sets status 11 on success.
	    /// </summary>
	    private void OnRefuseCommand()
	    {
		    #region 发送报价
		    this.BusyAndServiceExecute(_dataCenterContext, -1, (IDataCenterContext p) => p.QuoteService.RefuseDeal(new List<QueryQuote>(){NewCreateOrder}), res =>
		    {
			    if (res.error_code != "0")
			    {
				    ZalrirenToast.Show(res.error_info, "报价拒绝失败", Images.Error);
				    return;
			    }
			    if (res is ServerResponse<OrderExecuteResultDTO> response)
			    {
				    var errStr = new StringBuilder();
				    foreach (var errrDto in response.result)
				    {
					    if (errrDto.ErrorCode != "0")
						    errStr.AppendLine(string.Format("报价{0}拒绝失败：{1}", errrDto.QuoteId,errrDto.ErrorInfo));
				    }

				    if (errStr.Length == 0)
				    {
					    ZalrirenToast.Show(null, "报价拒绝成功", Images.Info);
					    // 消息推送
					    CacheQuote.Value.OrderExecuteStatus = 11;
					    Singleton<HFMessageContext>.Instance.Send(CacheQuote, "CompQuoteSummaryViewModelRefreshQuote");
					    _compQuoteParameter?.CloseViewCommand?.Execute(null);
				    }
				    else
					    ZalrirenMessageBox.Show(errStr.ToString(), "提示", Buttons.OK, Images.Warning);
			    }
		    }, -1);
		    #endregion
	    }

	    private ICommand _commitCommand;
	    public ICommand CommitCommand
	    {
		    get { return _commitCommand ?? (_commitCommand = new RelayCommand(OnCommitCommand)); }
	    }
	    protected virtual void OnCommitCommand()
	    {
		    #region 发送报价
		    // Confirms the loaded quote itself, with no selection step as in the request variant.
		    this.BusyAndServiceExecute(_dataCenterContext, -1, (IDataCenterContext p) => p.QuoteService.ConfirmDeal(new List<QueryQuote>(){NewCreateOrder}), res =>
		    {
			    if (res.error_code != "0")
			    {
				    ZalrirenToast.Show(res.error_info, "报价成交失败", Images.Error);
				    return;
			    }
			    if (res is ServerResponse<OrderExecuteResultDTO> response)
			    {
				    var errStr = new StringBuilder();
				    foreach (var errrDto in response.result)
				    {
					    if (errrDto.ErrorCode != "0")
						    errStr.AppendLine(string.Format("报价{0}成交失败：{1}", errrDto.QuoteId,errrDto.ErrorInfo));
				    }

				    if (errStr.Length == 0)
				    {
					    ZalrirenToast.Show(null, "报价成交成功", Images.Info);
					    // 消息推送
					    CacheQuote.Value.OrderExecuteStatus = 9;
					    Singleton<HFMessageContext>.Instance.Send(CacheQuote, "CompQuoteSummaryViewModelRefreshQuote");
					    _compQuoteParameter?.CloseViewCommand?.Execute(null);
				    }
				    else
					    ZalrirenMessageBox.Show(errStr.ToString(), "提示", Buttons.OK, Images.Warning);
			    }
		    }, -1);
		    #endregion
	    }
    }
}
