/*
 * Exercises the order models' derived fields. Setting a Selected… object copies its id and name
 * into the order or its info object, and setting it to null clears them. Edits on BondInfo flow
 * into the order's price, quantity and dates. ConvertToQueryOrder and ConvertToQueryQuote flatten
 * an order or quote into a list row that carries none of the source's validation errors.
 */
using System.Collections.Generic;
using Xunit;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Tests.Models
{
    public class OrderTests
    {
        [Fact]
        public void ChoosingBondPortfolioAndRival_FillsOrderFields_ClearingEmptiesThem()
        {
            var order = new BondOrder { BondInfo = new BondInfo() };

            // Each selection fills an id or code plus a name. The rival's number goes into
            // BondInfo while its name stays on the order.
            order.SelectedBond = new BondSummary { SecurityCode = "010107", SecurityName = "21国债07", MarketNo = 31 };
            order.SelectedPortFolio = new Portfolio { portfolio_id = 202, portfolio_name = "现券组合" };
            order.SelectedTradeRival = new CounterParty { ctpy_no = "sys_1", ctpy_name = "示例银行" };
            order.SelectedOwnerTrade = new SelfTrader { user_id = 7, user_name = "张三" };

            Assert.Equal(("010107", "21国债07", (int?)31), (order.SecurityCode, order.SecurityName, order.MarketNo));
            Assert.Equal((202, "现券组合"), (order.PortfolioId.Value, order.PortfolioName));
            Assert.Equal(("sys_1", "示例银行"), (order.BondInfo.CtpyNo, order.CtpyName));
            Assert.Equal((7, "张三"), (order.ExecuteUserId.Value, order.ExecuteUserName));

            // The actual rival has its own pair of fields, kept apart from the trading rival's.
            order.SelectedFactTradeRival = new CounterParty { ctpy_no = "sys_2", ctpy_name = "实际银行" };
            Assert.Equal(("sys_2", "实际银行"), (order.BondInfo.FactCtpyNo, order.FactCtpyName));

            // Clearing a selection nulls the fields it filled; the owner trader is left set here.
            order.SelectedBond = null;
            order.SelectedPortFolio = null;
            order.SelectedTradeRival = null;
            order.SelectedFactTradeRival = null;
            Assert.Null(order.BondInfo.FactCtpyNo);
            Assert.Null(order.FactCtpyName);
            Assert.Null(order.SecurityCode);
            Assert.Null(order.MarketNo);
            Assert.Null(order.PortfolioId);
            Assert.Null(order.BondInfo.CtpyNo);
            Assert.Null(order.CtpyName);
        }

        [Fact]
        public void RepoRival_IsEitherCounterpartyOrInnerPortfolio()
        {
            // The pledge rival property accepts either a CounterParty or a Portfolio and fills
            // different fields for each.
            var order = new PledgeRepoOrder { OrderLoan = new PledgeRepoInfo() };

            order.SelectedTradeRival = new CounterParty { ctpy_no = "sys_1", ctpy_name = "示例银行" };
            Assert.Equal(("sys_1", "示例银行"), (order.OrderLoan.CtpyNo, order.CtpyName));

            // Choosing a Portfolio clears the counterparty number and name and fills the inner
            // portfolio pair instead.
            order.SelectedTradeRival = new Portfolio { portfolio_id = 303, portfolio_name = "内部组合" };
            Assert.Null(order.OrderLoan.CtpyNo);
            Assert.Null(order.CtpyName);
            Assert.Equal((303, "内部组合"), (order.InnerPortfolioId.Value, order.InnerPortfolioName));

            order.SelectedRivalTrader = new CounterPartyTrader { ctpy_trader_no = "t1", ctpy_trader_name = "王五" };
            Assert.Equal(("t1", "王五"), (order.OrderLoan.RivalTraderCode, order.RivalTraderName));

            // A fact portfolio is set and then cleared, checking that null empties the fact inner
            // portfolio id and name.
            order.SelectedFactTradeRival = new Portfolio { portfolio_id = 304, portfolio_name = "实际组合" };
            order.SelectedFactTradeRival = null;
            Assert.Null(order.FactInnerPortfolioId);
            Assert.Null(order.FactInnerPortfolioName);
        }

        [Fact]
        public void BondInfoEdits_FlowIntoOrderPriceQuantityAndDates()
        {
            var order = new BondOrder { BondInfo = new BondInfo() };

            order.BondInfo.CleanPrice = 100.3009;
            order.BondInfo.ParvalueTotal = 1000000m;
            order.BondInfo.TradeDate = 20220810;

            // OrderPrice takes the clean price, and OrderQuantity is par value / 100, so 1000000
            // gives 10000.
            Assert.Equal(100.3009, order.OrderPrice);
            Assert.Equal(10000m, order.OrderQuantity);
            // The order header set on creation takes the same quantity as the change handler.
            order.SetRelatedOrderProperty();
            Assert.Equal(10000m, order.OrderQuantity);
            // SetRelatedOrderProperty also sets both BeginDate and EndDate to the BondInfo trade
            // date.
            Assert.Equal((20220810, 20220810), (order.BeginDate.Value, order.EndDate.Value));
        }

        [Fact]
        public void ConvertToQueryOrder_FlattensOrderAndLoan()
        {
            var order = new PledgeRepoOrder
            {
                OrderLoan = new PledgeRepoInfo { RepoRate = 0.02m, RepoDays = 7, TradeDate = 20220810, CtpyNo = "sys_1" },
                OrderAmount = 1000000m,
                PortfolioId = 202,
                OrderMortagageInfoList = new List<PledgeBond>
                {
                    new PledgeBond { SecurityCode = "A", SecurityName = "券A" },
                    new PledgeBond { SecurityCode = "B", SecurityName = "券B" },
                },
            };
            // An error is put on the first pledge bond to check that the converted row does not
            // carry it.
            order.OrderMortagageInfoList[0].AddError("ParvalueTotal", "请填写券面总额", false);

            // RepoRate becomes OrderRate, TradeDate becomes BeginDate and PortfolioId becomes the
            // string PortfolioCode. Both the first settle amount and the par value total equal
            // OrderAmount here.
            var query = order.ConvertToQueryOrder();

            Assert.Equal((0.02m, 7, "sys_1"), (query.OrderRate.Value, query.RepoDays.Value, query.CtpyNo));
            Assert.Equal(("202", 20220810), (query.PortfolioCode, query.BeginDate.Value));
            Assert.Equal((1000000m, 1000000m), (query.FirstSettleAmount.Value, query.ParvalueTotal.Value));
            // With two pledge bonds, only the first bond's code and name are shown, each followed
            // by "...".
            Assert.Equal(("A...", "券A..."), (query.SecurityCode, query.SecurityName));
            Assert.False(query.OrderMortagageInfoList[0].HasErrors);
        }

        [Fact]
        public void ConvertToQueryQuote_TakesOrderFieldsFromAllocation()
        {
            var quote = new Quote
            {
                OrderAllocate = new OrderAllocate { OrderNo = "O1", PortfolioId = 202 },
                RepoRate = 0.0264m,
            };
            // An error on the source quote must not reach the converted row.
            quote.AddError("RepoRate", "x", false);

            // OrderNo and PortfolioId on the row come from OrderAllocate, not from the quote
            // itself.
            var query = quote.ConvertToQueryQuote();

            Assert.Equal(("O1", 202), (query.OrderNo, query.PortfolioId.Value));
            Assert.Equal(0.0264m, query.RepoRate);
            Assert.False(query.HasErrors);
        }
    }
}
