using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Request;
using ZALRIREN.Framework.Models;
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Threading;

namespace ZALRIREN.Framework.Components
{
    public class CompPledgeRepoQuoteSendViewModel : CompPledgeRepoQuoteSendViewModelBase
    {
        protected Core.Cache.CacheItem<QueryOrder> CacheOrder { get; set; }

        public CompPledgeRepoQuoteSendViewModel(CompPledgeRepoQuoteSend view, IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompQuoteParameter compQuoteParameter)
            : base(view, dataCenterContext, loggerContext, compQuoteParameter)
        {
            ControlEnableList = new QuoteSendViewControlEnable()
            {
                OwnerTrader = false,
                TradeAccount = false,
                TradeRival = true,
                RivalTrader = true,
                ParvalueTotal = true
            };
        }


        protected override Quote BuildQuote()
        {
            // Only the first cached order is quoted; any further orders in the parameter are
            // ignored.
            this.CacheOrder = this._compQuoteParameter.QueryOrders.FirstOrDefault();
            var order = this.CacheOrder?.Value;
            var orderAllocate = new OrderAllocate();
            // Copies the fields that match between the two types. Executed amount and quantity are
            // then set to the full order amount and quantity.
            orderAllocate.CopyFromDifferentTypeObjIgnore(order);
            orderAllocate.OrderExecuteAmount = order.OrderAmount;
            orderAllocate.OrderExecuteQuantity = order.OrderQuantity;
            var newQuote = new Quote { OrderAllocate = orderAllocate };
            // Generic copy first; the assignments below then map order fields whose names differ
            // on Quote and overwrite anything the copy set.
            newQuote.CopyFromDifferentTypeObjIgnore(order);
            newQuote.ExpireSettleDate = order.EndSettleDate;
            newQuote.ExpireSettleAmount = order.EndSettleAmount;
            newQuote.OrderExecutePrice = order.OrderPrice;
            newQuote.FirstAccruedInterest = order.FirstSettleInterest;
            newQuote.RepoRate = order.OrderRate;
            // Runs last so extensions see a fully populated quote.
            BuildQuoteSendExtension(newQuote);

            return newQuote;
        }

        protected override void OnCommitCommand()
        {
            base.OnCommitCommand();
            // Sending is allowed only when the validation for the chosen quote method passes. Any
            // other method, or a failed check, only logs the errors.
            if ((NewCreateOrder.InbkQuoteMethod == (int?)QuoteMethod.Negotiation && ValidateNegotiation()) || (NewCreateOrder.InbkQuoteMethod == (int?)QuoteMethod.Request && ValidateRequest()))
            {
                // A request quote goes to a single counterparty, so the list is built from CtpyNo
                // alone.
                if (NewCreateOrder.InbkQuoteMethod == (int?)QuoteMethod.Request)
                    NewCreateOrder.CtpyNoList = new List<CtpyNoDTO>() { new CtpyNoDTO() { CtpyNo = NewCreateOrder.CtpyNo } };

                // An unset or zero side defaults to our own side before sending.
                if (NewCreateOrder.QuoteSide == null || NewCreateOrder.QuoteSide == 0)
                    NewCreateOrder.QuoteSide = QuoteSideEnum.SelfQuote;

                this.BusyAndServiceExecute(this._dataCenterContext, -1, p => p.QuoteService.SendExecute(new List<Quote>() { NewCreateOrder }), (res) =>
                {
                    // A top-level "0" only means the call succeeded. Each executed order still
                    // carries its own error code, and any non-zero one blocks success.
                    if (res.error_code == "0")
                    {
                        if (res is ServerResponse<OrderExecuteResultDTO> subRes)
                        {
                            var errInfo = new StringBuilder();
                            foreach (var temp in subRes.result)
                            {
                                if (temp.ErrorCode != "0")
                                {
                                    errInfo.AppendLine($"订单{temp.OrderExecuteId}发送失败：{temp.ErrorInfo}");
                                }
                            }
                            if (errInfo.Length == 0)
                            {
                                ZalrirenToast.Show(null, "报价发送成功", Images.Checkmark32x32);
                                // The cached order is marked as awaiting fill, and the views are
                                // refreshed, only when every order was accepted.
                                this.CacheOrder.Value.OrderStatus = OrderStatus.Executing;
                                // These message keys must match the ones the summary view models
                                // listen on.
                                Singleton<HFMessageContext>.Instance.Send(this.CacheOrder, "CompQuoteOrderSummaryViewModelRefreshOrder");
                                Singleton<HFMessageContext>.Instance.Send(true, "CompQuoteSummaryViewModelRefresh");
                                this._compQuoteParameter.CloseViewCommand?.Execute(null);
                            }
                            else
                            {
                                ZalrirenMessageBox.Show(errInfo.ToString(), "提示", Buttons.OK, Images.Error40x40);
                            }
                        }
                    }
                    else
                    {
                        ZalrirenToast.Show(res.error_info, "报价发送失败");
                    }
                }, -1);
            }
            else
            {
                // Validation failures are only logged; nothing is sent.
                base.LoggerContext.DefaultLogger.Debug($"QuoteSendErrorInfo:{NewCreateOrder?.ErrorInfos}");
            }
        }
    }
}
