/*
 * Sends quotes for bond orders through DataCenterContext.QuoteService and checks how confirm,
 * refuse and modify change each quote's execute status, deal number and underlying order. A quote
 * is built from an order, sent in a one-item list, and found again in the quote list by the
 * QuoteId the send returns. Two tests start from the single 240205 order already in the execute
 * list instead of creating one. They follow a confirmed deal into a supplement order that must
 * validate, and into the portfolio's bond position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Utility;
using TradingBackend;
using Xunit;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Tests.Core
{
    /// <summary>
    /// The quote forms' calls through the DataCenter to the back-end stand-in: a quote sent for an
    /// order, modified, confirmed or refused, and the amounts the send forms compute.
    /// </summary>
    public class QuoteServiceTests
    {
        private readonly DataCenterContext _context = new DataCenterContext(new HttpServiceClient(new TradingServer().Handle), "quote-tests");

        /// <summary>
        /// A quote as CompQuoteSendViewModel builds it for an order: the allocation and the quote
        /// copied from the order.
        /// </summary>
        private Quote QuoteFor(QueryOrder order)
        {
            // The allocation is filled from the order and then given a fixed par value of 1000000.
            var allocate = new OrderAllocate();
            allocate.CopyFromDifferentTypeObjIgnore(order);
            allocate.ParvalueTotal = 1000000m;
            var quote = new Quote { OrderAllocate = allocate };
            // The quote is filled from the same order, then given a counterparty number and the
            // negotiation quote method.
            quote.CopyFromDifferentTypeObjIgnore(order);
            quote.CtpyNo = "C1001";
            quote.InbkQuoteMethod = QuoteMethod.Negotiation;
            return quote;
        }

        private QueryOrder CreateOrder()
        {
            return _context.OrderService.CreateBondOrder(new BondOrder { SecurityCode = "240001", MarketNo = 31, BusinType = 1, BondInfo = new BondInfo() }).result;
        }

        private QueryQuote Find(long? quoteId)
        {
            // The quote list is asked with an empty condition object, and Single requires exactly
            // one row with this QuoteId.
            return _context.QuoteService.QueryQuoteInfo(new { }).result.rows.Single(x => x.QuoteId == quoteId);
        }

        private QueryQuote Send(Quote quote)
        {
            // SendExecute answers one result per quote in the list. With one quote, Single takes
            // it, checks its ErrorCode, and its QuoteId is used to fetch the listed row.
            var result = _context.QuoteService.SendExecute(new List<Quote> { quote }).result.Single();
            Assert.Equal("0", result.ErrorCode);
            return Find(result.QuoteId);
        }

        [Fact]
        public void SentQuote_ListedForTodayWithItsOrder_AndTheOrderIsExecuting()
        {
            var order = CreateOrder();

            var quote = Send(QuoteFor(order));

            Assert.Equal(OrderExecuteStatus.Sended, quote.OrderExecuteStatus);
            // BusinessDate is today's date as an int in yyyyMMdd form, so a quote sent now is
            // listed for today.
            Assert.Equal(int.Parse(DateTime.Today.ToString("yyyyMMdd")), quote.BusinessDate);
            Assert.Equal(order.OrderNo, quote.OrderNo);
            // The quote row still shows the order as Requested, but the order's own detail reads
            // Executing once a quote has been sent.
            Assert.Equal(OrderStatus.Requested, quote.OrderStatus);
            var detail = _context.OrderService.QueryOrderDetail(new { order.OrderId, order.OrderModifyId, order.BusinType }).result;
            Assert.Equal(OrderStatus.Executing, detail.OrderStatus);
        }

        [Fact]
        public void ConfirmDealsAndRefuseRefuses_ModifyKeepsTheNewTerms()
        {
            var order = CreateOrder();
            var dealt = Send(QuoteFor(order));
            var refused = Send(QuoteFor(order));
            // Three quotes on one order let confirm, refuse and modify each act on its own quote.
            var modified = Send(QuoteFor(order));

            Assert.Equal("0", _context.QuoteService.ConfirmDeal(new List<QueryQuote> { dealt }).result.Single().ErrorCode);
            Assert.Equal("0", _context.QuoteService.RefuseDeal(new List<QueryQuote> { refused }).result.Single().ErrorCode);
            // As CompQuoteModifyViewModel sends it: a quote copied from the listed one.
            var change = new Quote { OrderAllocate = new OrderAllocate() };
            // Here the non-Ignore copy fills the change from the listed QueryQuote. Only RepoRate
            // is then changed, to 2.1, and the check below expects that rate to be kept.
            change.CopyFromDifferentTypeObj(modified);
            change.RepoRate = 2.1m;
            Assert.Equal("0", _context.QuoteService.UpdateExecute(new List<Quote> { change }).result.Single().ErrorCode);

            Assert.Equal(OrderExecuteStatus.Dealed, Find(dealt.QuoteId).OrderExecuteStatus);
            // Only the confirmed quote gets a DealNo; the refused quote's DealNo stays null.
            Assert.NotNull(Find(dealt.QuoteId).DealNo);
            Assert.Equal(OrderExecuteStatus.Refused, Find(refused.QuoteId).OrderExecuteStatus);
            Assert.Null(Find(refused.QuoteId).DealNo);
            Assert.Equal(OrderExecuteStatus.Modified, Find(modified.QuoteId).OrderExecuteStatus);
            Assert.Equal(2.1m, Find(modified.QuoteId).RepoRate);
        }

        [Fact]
        public void ConfirmedQuotesDeal_SupplementsAnOrderThatPassesValidation()
        {
            // Single requires exactly one execute order for 240205; a second one would fail the
            // test.
            var order = _context.OrderService.QueryMyExecuteOrder(new { SecurityCode = "240205" }).result.rows.Single();
            var quote = Send(QuoteFor(order));
            Assert.Equal("0", _context.QuoteService.ConfirmDeal(new List<QueryQuote> { quote }).result.Single().ErrorCode);

            // The stand-in numbers a deal D and its id.
            var deal = _context.OrderService.QueryBankDealCommon(long.Parse(Find(quote.QuoteId).DealNo.Substring(1))).result.rows.Single();
            var supplement = new BondOrder();
            // The supplement order is filled from the deal row, including the ids used just below.
            deal.ConvertToBondOrder(supplement);
            // As CompSupplementOrderViewModel picks them by the deal's ids.
            supplement.SelectedPortFolio = new Portfolio { portfolio_id = supplement.PortfolioId.Value };
            supplement.SelectedBond = new BondSummary { SecurityCode = supplement.SecurityCode, MarketNo = supplement.MarketNo.Value };
            supplement.SelectedTradeRival = new CounterParty { ctpy_no = supplement.BondInfo.CtpyNo };
            supplement.SelectedOwnerTrade = new SelfTrader { user_id = supplement.ExecuteUserId.Value };

            // Both the order and its BondInfo must pass their required checks with only what the
            // deal supplied plus the four selections.
            Assert.True(supplement.ValidateObj());
            Assert.True(supplement.BondInfo.ValidateObj());
        }

        [Fact]
        public void ConfirmedSell_CountsAgainstItsPortfoliosPosition()
        {
            var order = _context.OrderService.QueryMyExecuteOrder(new { SecurityCode = "240205" }).result.rows.Single();
            _context.QuoteService.ConfirmDeal(new List<QueryQuote> { Send(QuoteFor(order)) });

            // The expected -10000 matches the 1000000 par value set in QuoteFor divided by 100,
            // negative for the sell, in the order's own portfolio.
            var position = _context.MarketDataService.QueryPositionInventoryForBond(order.PortfolioId.Value).result.Single();
            Assert.Equal(("240205", -10000d), (position.SecurityCode, position.posQuantity));
        }
    }
}
