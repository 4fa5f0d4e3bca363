using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Core.Cache;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Request;
using ZALRIREN.Framework.Models;
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility;

namespace ZALRIREN.Framework.Components
{
	/// <summary>
	/// Amend screen for a pledged-repo quote. It reuses the send view but rebuilds the outgoing
	/// quote from the cached quote being amended.
	/// </summary>
	public class CompPledgeRepoQuoteModifyViewModel : CompPledgeRepoQuoteSendViewModelBase
	{
		/// <summary>
		/// Kept after BuildQuote so that the success handler marks and sends the same cached item
		/// that was amended.
		/// </summary>
		private CacheItem<QueryQuote> CacheQuote { get; set; }
		
		public CompPledgeRepoQuoteModifyViewModel(CompPledgeRepoQuoteSend view, IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompQuoteParameter compQuoteParameter) : base(view, dataCenterContext, loggerContext, compQuoteParameter)
		{
			// Counterparty, account, traders and total par value are locked, so an amendment can
			// only change the remaining terms of the existing quote.
			ControlEnableList = new QuoteSendViewControlEnable();
			ControlEnableList.OwnerTrader = false;
			ControlEnableList.TradeAccount = false;
			ControlEnableList.TradeRival = false;
			ControlEnableList.RivalTrader = false;
			ControlEnableList.ParvalueTotal = false;
		}
		
		protected override Quote BuildQuote()
		{
			// Only the first cached quote is amended. An empty list leaves CacheQuote null, and
			// the next line then throws.
			CacheQuote = _compQuoteParameter.QueryQuotes.FirstOrDefault<CacheItem<QueryQuote>>();

			QueryQuote queryQuote = CacheQuote.Value;
			OrderAllocate orderAllocate = new OrderAllocate();
			// Matching fields are copied from the queried quote first. The two lines after it
			// overwrite amount and quantity with the executed values.
			orderAllocate.CopyFromDifferentTypeObjIgnore<OrderAllocate>(queryQuote);
			orderAllocate.OrderAmount = queryQuote.OrderExecuteAmount;
			orderAllocate.OrderQuantity = queryQuote.OrderExecuteQuantity;
			Quote quote = new Quote() { OrderAllocate = orderAllocate };
			// Quote fields are copied after OrderAllocate is attached, so the allocation built
			// above travels with the quote.
			quote.CopyFromDifferentTypeObj<Quote>(queryQuote);
			// Runs after both copies, so the extension's values are not overwritten by them.
			BuildQuoteSendExtension(quote);
			return quote;
		}

		protected override void OnCommitCommand()
		{
			base.OnCommitCommand();
			// NewCreateOrder is read only after the base command has run.
			int? inbkQuoteMethod = NewCreateOrder.InbkQuoteMethod;
			// The send proceeds only when the method is 1 and negotiation validation passes, or it
			// is 2 and request validation passes. A null or any other method always stops here and
			// logs the error info.
			if (!((inbkQuoteMethod.GetValueOrDefault() == 1 & inbkQuoteMethod != null) && ValidateNegotiation() 
			   || (inbkQuoteMethod.GetValueOrDefault() == 2 & inbkQuoteMethod != null) && ValidateRequest()))
			{
				LoggerContext.DefaultLogger.Debug(string.Format("QuoteSendErrorInfo:{0}", NewCreateOrder?.ErrorInfos));
				return;
			}
				
			#region 报价修改
			// NewCreateOrder is sent alone, as a one-item list.
			this.BusyAndServiceExecute(_dataCenterContext, -1, (IDataCenterContext p) => p.QuoteService.UpdateExecute(new List<Quote>(){NewCreateOrder}), res =>
			{
				// A nonzero top-level code means the whole call failed, so the per-order results
				// are not read.
				if (res.error_code != "0")
				{
					ZalrirenToast.Show(res.error_info, "报价修改失败", Images.Error);
					return;
				}
				// Per-order results are read only for this response type. Any other response with
				// code "0" shows no message and leaves the view open.
				if (res is ServerResponse<OrderExecuteResultDTO> response)
				{
					var errStr = new StringBuilder();
					foreach (var errrDto in response.result)
					{
						if (errrDto.ErrorCode != "0")
							errStr.AppendLine(string.Format("订单{0}发送失败：{1}", errrDto.OrderExecuteId,errrDto.ErrorInfo));
					}

					// Success is declared only when no order in the result carries a nonzero code.
					// Otherwise every failure is listed in one box and the view stays open.
					if (errStr.Length == 0)
					{
						ZalrirenToast.Show(null, "报价修改成功", Images.Info);
						// 消息推送
						CacheQuote.Value.OrderExecuteStatus = 3;
						Singleton<HFMessageContext>.Instance.Send(CacheQuote, "CompQuoteSummaryViewModelRefreshQuote");
						// The view closes only after a full success. Nothing happens if no close
						// command was given.
						_compQuoteParameter.CloseViewCommand?.Execute(null);
					}
					else
						ZalrirenMessageBox.Show(errStr.ToString(), "提示", Buttons.OK, Images.Warning);
				}
			}, -1);
			#endregion
		}
	}
	
	/// <summary>
	/// Control that hosts the pledged-repo quote form. InitDataContext picks its view model from
	/// the business type.
	/// </summary>
	public class CompPledgeRepoQuoteSend : UserControl
	{
		private CompPledgeRepoQuoteSendViewModelBase _viewModel;
		private IDataCenterContext _dataCenterContext;
		private ILoggerContext _loggerContext;
		
		
		static CompPledgeRepoQuoteSend()
		{
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(CompPledgeRepoQuoteSend), new FrameworkPropertyMetadata(typeof(CompPledgeRepoQuoteSend)));
		}
		
		public void InitDataContext(IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompQuoteParameter compQuoteParameter)
		{
			// The template is applied before any view model that receives this view is
			// constructed.
			this.ApplyTemplate();
			_dataCenterContext = dataCenterContext;
			_loggerContext = loggerContext;
			
			// Any business type other than Modify falls back to the create view model.
			switch (compQuoteParameter.BusinessType)
			{
				case QuoteBusinessType.Create:
					_viewModel = new CompPledgeRepoQuoteSendViewModel(this, dataCenterContext, loggerContext, compQuoteParameter);
					break;
				case QuoteBusinessType.Modify:
					_viewModel = new CompPledgeRepoQuoteModifyViewModel(this, dataCenterContext, loggerContext, compQuoteParameter);
					break;
				default:
					_viewModel = new CompPledgeRepoQuoteSendViewModel(this, dataCenterContext, loggerContext, compQuoteParameter);
					break;
			}
			// The DataContext is set last, once the view model exists.
			this.DataContext = _viewModel;
		}
	}
}
