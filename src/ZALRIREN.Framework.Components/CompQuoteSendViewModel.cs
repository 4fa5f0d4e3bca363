/*
 * Creates and sends a new quote from a selected order. BuildQuote turns the first cached order
 * into a Quote, with the allocation covering the full order. NotifyModifyControlEnable unlocks the
 * account and trader selectors when they offer more than one choice. OnCommitCommand validates the
 * quote, fills in the counterparty list and quote side, and sends it through
 * QuoteService.SendExecute. On full success it marks the order as executing, broadcasts refresh
 * messages and closes the view.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Core.Cache;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Request;
using ZALRIREN.Framework.FCClientInfrastructure.Wpf;
using ZALRIREN.Framework.Models;
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

namespace ZALRIREN.Framework.Components
{
    public class CompQuoteSendViewModel : CompQuoteSendViewModelBase
    {
        /// <summary>
        /// This stays null when the parameter holds no orders. The success path checks for that
        /// before updating the order status.
        /// </summary>
        protected CacheItem<QueryOrder> CacheOrder { get; set; }

        public CompQuoteSendViewModel(CompQuoteSend view, IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompQuoteParameter compQuoteParameter) : base(view, dataCenterContext, loggerContext, compQuoteParameter)
        {
            // The counterparty, its trader and the total par value start editable. Own trader and
            // account start locked until NotifyModifyControlEnable finds more than one option.
            this.ControlEnableList = new QuoteSendViewControlEnable();
            this.ControlEnableList.OwnerTrader = false;
            this.ControlEnableList.TradeAccount = false;
            this.ControlEnableList.TradeRival = true;
            this.ControlEnableList.RivalTrader = true;
            this.ControlEnableList.ParvalueTotal = true;

        }

        protected override Quote BuildQuote()
        {
            // Only the first selected order is quoted; with no order there is nothing to build,
            // and InitQuote starts from an empty quote.
            CacheOrder = _compQuoteParameter.QueryOrders.FirstOrDefault();

            var queryOrder = CacheOrder?.Value;
            if (queryOrder == null)
            {
                return null;
            }
            var orderAllocate = new OrderAllocate();
            orderAllocate.CopyFromDifferentTypeObjIgnore(queryOrder);
            // The allocation starts with the whole order. For example, an order quantity of 100
            // gives an execute quantity of 100.
            orderAllocate.OrderExecuteAmount = queryOrder.OrderAmount;
            orderAllocate.OrderExecuteQuantity = queryOrder.OrderQuantity;
            var newQuote = new Quote()
            {
                OrderAllocate = orderAllocate
            };
            newQuote.CopyFromDifferentTypeObjIgnore(queryOrder);
            // Order fields whose names differ from the quote's are mapped by hand: the end settle
            // date and amount become the expire values, and the order price becomes the execute
            // price.
            newQuote.ExpireSettleDate = queryOrder.EndSettleDate;
            newQuote.ExpireSettleAmount = queryOrder.EndSettleAmount;
            newQuote.OrderExecutePrice = queryOrder.OrderPrice;
            BuildQuoteSendExtension(newQuote);

            return newQuote;
        }

        protected override void NotifyModifyControlEnable()
        {
            // Count() > 1 is false for a null list, so a null, empty or single-entry list leaves
            // the selector locked. Two accounts unlock it. Nothing here sets a flag back to false.
            if (SelfList?.Count() > 1)
            {
                ControlEnableList.TradeAccount = true;
            }

            if (OwnerTraderList?.Count() > 1)
            {
                ControlEnableList.OwnerTrader = true;
            }
        }

        protected override void OnCommitCommand()
        {
            base.OnCommitCommand();
            // Method 1 uses ValidateNegotiation and method 2 uses ValidateRequest. Any other value
            // stops the send after logging.
            if (!((NewCreateOrder.InbkQuoteMethod == 1 && ValidateNegotiation()) ||
                (NewCreateOrder.InbkQuoteMethod == 2 && ValidateRequest())))
            {
                LoggerContext.DefaultLogger.Debug(string.Format("QuoteSendErrorInfo:{0}", NewCreateOrder?.ErrorInfos));
                return;
            }

            if (NewCreateOrder.InbkQuoteMethod == 2)
            {
                // A request quote sends its one counterparty as a single-item list, which replaces
                // any list already on the quote.
                NewCreateOrder.CtpyNoList = new List<CtpyNoDTO>();
                NewCreateOrder.CtpyNoList.Add(new CtpyNoDTO() { CtpyNo = NewCreateOrder.CtpyNo });
            }

            // A missing or zero side defaults to 1.
            if (NewCreateOrder.QuoteSide == null || NewCreateOrder.QuoteSide == 0)
            {
                NewCreateOrder.QuoteSide = 1;
            }

            this.BusyAndServiceExecute(_dataCenterContext, -1, (p) =>
            {
                return p.QuoteService.SendExecute(new List<Quote>() { NewCreateOrder });
            }, res =>
            {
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

                        if (errStr.Length == 0)
                        {
                            ZalrirenToast.Show(null, $"报价发送成功", Images.Ok, false, 3000);
                            //刷新汇总报价订单状态
                            if (CacheOrder != null)
                            {
                                CacheOrder.Value.OrderStatus = OrderStatus.Executing;
                                Singleton<HFMessageContext>.Instance.Send(CacheOrder, "CompQuoteOrderSummaryViewModelRefreshOrder");
                            }
                            Singleton<HFMessageContext>.Instance.Send(true, "CompQuoteSummaryViewModelRefresh");
                            _compQuoteParameter.CloseViewCommand?.Execute(null);
                        }
                        else
                        {
                            // Per-order failures are listed together and the view stays open.
                            ZalrirenMessageBox.Show(errStr.ToString(), "提示", Buttons.OK, Images.Warning);
                        }
                    }
                }
                else
                {
                    // A service-level failure shows error_info in an error toast.
                    ZalrirenToast.Show(res.error_info, $"报价发送失败", Images.Error, false, 3000);
                }
            }, -1);
        }
    }
}
