/*
 * Edits an existing quote. BuildQuote takes the first cached quote from the parameter and rebuilds
 * a Quote from it, with an allocation copied from the matching cached order. OnCommitCommand
 * validates the quote according to its quote method and sends it through
 * QuoteService.UpdateExecute. On a fully successful reply it marks the cached quote with status 3,
 * broadcasts it to the quote summary and closes the view. CacheQuote is only assigned in
 * BuildQuote, so the success path depends on BuildQuote having run.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Core.Cache;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Request;
using ZALRIREN.Framework.Models;
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ZALRIREN.Framework.Components
{
    public class CompQuoteModifyViewModel : CompQuoteSendViewModelBase
    {
        /// <summary>
        /// Assigned in BuildQuote and used again after a successful update to mark and broadcast
        /// the edited quote.
        /// </summary>
        private CacheItem<QueryQuote> CacheQuote { get; set; }
        public CompQuoteModifyViewModel(CompQuoteSend view, IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompQuoteParameter compQuoteParameter) : base(view, dataCenterContext, loggerContext, compQuoteParameter)
        {
            // In modify mode every listed field (own trader, account, counterparty, counterparty
            // trader, total par value) is disabled.
            this.ControlEnableList = new QuoteSendViewControlEnable();
            this.ControlEnableList.OwnerTrader = false;
            this.ControlEnableList.TradeAccount = false;
            this.ControlEnableList.TradeRival = false;
            this.ControlEnableList.RivalTrader = false;
            this.ControlEnableList.ParvalueTotal = false;
        }

        protected override Quote BuildQuote()
        {
            // Only the first quote in the parameter is edited.
            CacheQuote = _compQuoteParameter.QueryQuotes.FirstOrDefault();

            var quote = CacheQuote.Value;
            var OrderAllocate = new OrderAllocate();
            // Looks up the quote's order in the "TQueryOrder" cache by OrderNo, so the allocation
            // starts from the order's own fields.
            var queryOrder = ComponentsContextFactory.Inst.GetContext().CoreContext.CacheContext.Get<QueryOrder>("TQueryOrder").Query(quote.OrderNo);
            OrderAllocate.CopyFromDifferentTypeObjIgnore(queryOrder);
            // The executed amount and quantity come from the quote, replacing whatever the order
            // copy put there.
            OrderAllocate.OrderExecuteAmount = quote.OrderExecuteAmount;
            OrderAllocate.OrderExecuteQuantity = quote.OrderExecuteQuantity;
            var compQuote = new Quote()
            {
                OrderAllocate = OrderAllocate
            };
            compQuote.CopyFromDifferentTypeObj(quote);
            BuildQuoteSendExtension(compQuote);

            return compQuote;
        }

        protected override void OnCommitCommand()
        {
            base.OnCommitCommand();
            // Method 1 is checked with ValidateNegotiation and method 2 with ValidateRequest. Any
            // other method value fails, so nothing is sent and only the error info is logged.
            if (!((NewCreateOrder.InbkQuoteMethod == 1 && ValidateNegotiation()) ||
                (NewCreateOrder.InbkQuoteMethod == 2 && ValidateRequest())))
            {
                LoggerContext.DefaultLogger.Debug(string.Format("QuoteSendErrorInfo:{0}", NewCreateOrder?.ErrorInfos));
                return;
            }


            this.BusyAndServiceExecute(_dataCenterContext, -1, (p) =>
            {
                return p.QuoteService.UpdateExecute(new List<Quote>() { NewCreateOrder });
            }, res =>
            {
                // "0" here means the call as a whole was accepted. Each result DTO still carries
                // its own ErrorCode, which is checked below.
                if (res.error_code == "0")
                {
                    var receive = res as ServerResponse<OrderExecuteResultDTO>;
                    if (receive != null)
                    {
                        var errStr = new StringBuilder();
                        foreach (var dto in receive.result)
                        {
                            if (dto.ErrorCode != "0")
                                errStr.AppendLine($"订单{dto.OrderExecuteId}发送失败：{dto.ErrorInfo}");
                        }

                        // A toast and close happen only when no DTO reported an error. Otherwise
                        // the failures are shown in one message box and the view stays open.
                        if (errStr.Length == 0)
                        {
                            ZalrirenToast.Show(null, $"报价修改成功", Images.Ok, false, 3000);
                            // Status 3 is written onto the shared cached item before it is sent,
                            // so the summary receives the updated status.
                            CacheQuote.Value.OrderExecuteStatus = 3;
                            //同步组合订单数据到报价汇总
                            Singleton<HFMessageContext>.Instance.Send(CacheQuote, "CompQuoteSummaryViewModelRefreshQuote");
                            _compQuoteParameter.CloseViewCommand?.Execute(null);
                        }
                        else
                        {
                            ZalrirenMessageBox.Show(errStr.ToString(), "提示", Buttons.OK, Images.Warning);
                        }
                    }
                }
                else
                {
                    // The service-level failure shows error_info as the toast text.
                    ZalrirenToast.Show(res.error_info, $"报价修改失败", Images.Error, false, 3000);
                }
            }, -1);
        }
    }
}
