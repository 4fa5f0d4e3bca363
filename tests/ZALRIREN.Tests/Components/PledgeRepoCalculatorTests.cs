/*
 * Drives PledgeRepoCalculator as the repo order form does. It enters trade date, term, amount,
 * rate and pledged bonds one at a time and calls Calculate with the name of each changed property.
 * Trading days come from a TradingServer behind the data center. The tests check settlement and
 * expiry dates, days held, interest and amounts. They also check that an expiry on a weekend moves
 * to the next trading day, and that figures resting on a missing term or rate stay null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Utility.Extensions;
using TradingBackend;
using Xunit;
using ZALRIREN.Framework.Components;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Tests.Components
{
    /// <summary>
    /// What the pledge repo order form computes as the trader fills it in, on the trading calendar
    /// of the back-end stand-in.
    /// </summary>
    public class PledgeRepoCalculatorTests
    {
        private readonly DataCenterContext _context = new DataCenterContext(new HttpServiceClient(new TradingServer().Handle), "pledge-calculator-tests");

        /// <summary>
        /// A day to come of the week given, which is a trading day, as are the weekdays of the ten
        /// days after it.
        /// </summary>
        private DateTime Coming(DayOfWeek dayOfWeek)
        {
            var tradingDays = _context.GlobalData.GetTradingDays(MarketType.CNBD).Select(x => x.Date).ToList();
            // The ten-day check makes every weekday a test can reach from the chosen day a trading
            // day, so no holiday shifts the dates the assertions expect.
            return tradingDays.First(x => x > DateTime.Today && x.DayOfWeek == dayOfWeek
                && Enumerable.Range(1, 10).Select(d => x.AddDays(d)).All(d => d.DayOfWeek == DayOfWeek.Saturday || d.DayOfWeek == DayOfWeek.Sunday || tradingDays.Contains(d)));
        }

        /// <summary>
        /// Changes the order as the form does and lets the calculator follow each change.
        /// </summary>
        private static void Enter(PledgeRepoCalculator calculator, PledgeRepoOrder order, string property, Action change)
        {
            change();
            calculator.Calculate(order, property);
        }

        [Fact]
        public void TermRateAndAmount_GiveDatesInterestAndAmountAtExpiry()
        {
            var friday = Coming(DayOfWeek.Friday);
            var calculator = new PledgeRepoCalculator(_context.FormulaService);
            // SettleDateRule 1 puts first settlement one trading day after the trade date.
            var order = new PledgeRepoOrder { OrderLoan = new PledgeRepoInfo { SettleDateRule = 1 } };
            var loan = order.OrderLoan;

            Enter(calculator, order, nameof(PledgeRepoInfo.TradeDate), () => loan.TradeDate = friday.ToStringIntTime());
            Enter(calculator, order, nameof(PledgeRepoInfo.RepoDays), () => loan.RepoDays = 7);
            Enter(calculator, order, nameof(PledgeRepoOrder.OrderAmount), () => order.OrderAmount = 10000000m);
            Enter(calculator, order, nameof(PledgeRepoInfo.RepoRate), () => loan.RepoRate = 0.02m);
            Enter(calculator, order, nameof(PledgeRepoOrder.OrderMortagageInfoList), () => order.OrderMortagageInfoList = new List<PledgeBond>
            {
                new PledgeBond { SecurityCode = "240001", ParvalueTotal = 6000000m, DealBalance = 5910000m },
                new PledgeBond { SecurityCode = "240205", ParvalueTotal = 5000000m, DealBalance = 4900000m }
            });

            // T+1 of a Friday is the Monday after; seven days on is a Monday again.
            Assert.Equal(friday.AddDays(3).ToStringIntTime(), loan.FirstSettleDate);
            Assert.Equal(friday.AddDays(10).ToStringIntTime(), loan.ExpireSettleDate);
            Assert.Equal(7, loan.ActualHoldingDays);
            // 10,000,000 at 2% for 7 days of a 365-day year.
            Assert.Equal(3835.62m, loan.RepoInterest);
            // The expiry amount is principal plus interest: 10,000,000 + 3,835.62.
            Assert.Equal(10003835.62m, loan.ExpireSettleAmount);
            // SQSDealAmount is the sum of the bonds' face values, 6,000,000 + 5,000,000.
            // ZZDDealAmount is the sum of their deal balances, 5,910,000 + 4,900,000 = 10,810,000.
            Assert.Equal(11000000m, loan.SQSDealAmount);
            Assert.Equal(10810000m, loan.ZZDDealAmount);
        }

        [Fact]
        public void ExpiryOnAWeekend_MovesToTheNextTradingDay_AndTheInterestCountsTheDaysHeld()
        {
            var monday = Coming(DayOfWeek.Monday);
            var order = new PledgeRepoOrder
            {
                OrderAmount = 10000000m,
                OrderLoan = new PledgeRepoInfo { TradeDate = monday.ToStringIntTime(), SettleDateRule = 0, RepoDays = 5, RepoRate = 0.02m }
            };

            // SettleDateRule 0 settles on the trade day itself. Five days from Monday is a
            // Saturday, so expiry moves to the next Monday and seven days are held, giving the
            // same 3,835.62 as a seven-day term.
            new PledgeRepoCalculator(_context.FormulaService).Calculate(order);

            Assert.Equal(monday.ToStringIntTime(), order.OrderLoan.FirstSettleDate);
            Assert.Equal(monday.AddDays(7).ToStringIntTime(), order.OrderLoan.ExpireSettleDate);
            Assert.Equal(7, order.OrderLoan.ActualHoldingDays);
            Assert.Equal(3835.62m, order.OrderLoan.RepoInterest);
        }

        [Fact]
        public void MissingTermOrRate_LeavesWhatFollowsFromThemEmpty()
        {
            var calculator = new PledgeRepoCalculator(_context.FormulaService);
            var noTerm = new PledgeRepoOrder
            {
                OrderAmount = 10000000m,
                OrderLoan = new PledgeRepoInfo { TradeDate = Coming(DayOfWeek.Monday).ToStringIntTime(), SettleDateRule = 1, RepoRate = 0.02m }
            };
            // With no RepoDays, the first settle date is still worked out, but expiry, days held,
            // interest and expiry amount stay null.
            calculator.Calculate(noTerm);
            Assert.NotNull(noTerm.OrderLoan.FirstSettleDate);
            Assert.Null(noTerm.OrderLoan.ExpireSettleDate);
            Assert.Null(noTerm.OrderLoan.ActualHoldingDays);
            Assert.Null(noTerm.OrderLoan.RepoInterest);
            Assert.Null(noTerm.OrderLoan.ExpireSettleAmount);

            noTerm.OrderLoan.RepoDays = 7;
            noTerm.OrderLoan.RepoRate = null;
            // The term alone gives the days held; with the rate cleared, the interest stays null.
            calculator.Calculate(noTerm, nameof(PledgeRepoInfo.RepoDays));
            Assert.Equal(7, noTerm.OrderLoan.ActualHoldingDays);
            Assert.Null(noTerm.OrderLoan.RepoInterest);

            // A change the calculation does not rest on changes nothing.
            noTerm.OrderLoan.RepoRate = 0.02m;
            // The rate just set again is not used, because Remark is named rather than RepoRate,
            // so RepoInterest stays null.
            calculator.Calculate(noTerm, nameof(PledgeRepoOrder.Remark));
            Assert.Null(noTerm.OrderLoan.RepoInterest);
        }
    }
}
