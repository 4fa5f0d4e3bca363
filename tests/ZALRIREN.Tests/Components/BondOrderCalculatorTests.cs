/*
 * Drives BondOrderCalculator as the order form does, calling Calculate with the name of each field
 * the trader sets. Prices, yields and the trading calendar come from a TradingServer behind the
 * data center's FormulaService and GlobalData. One test prices a T+1 order from a clean price and
 * face value, then prices it back from the yield. The other checks that without a bond, or with
 * one the server can't price, entered figures are kept and derived ones stay null.
 */
using System;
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
    /// What the bond order form computes as the trader fills it in, priced by the back-end
    /// stand-in.
    /// </summary>
    public class BondOrderCalculatorTests
    {
        private readonly DataCenterContext _context = new DataCenterContext(new HttpServiceClient(new TradingServer().Handle), "calculator-tests");

        private BondOrderCalculator NewCalculator()
        {
            return new BondOrderCalculator(_context.FormulaService);
        }

        /// <summary>
        /// A Friday to come whose next Monday is a trading day.
        /// </summary>
        private DateTime Friday()
        {
            // Only future Fridays whose Monday, three days on, is a trading day qualify, so a T+1
            // settlement lands exactly on that Monday.
            var tradingDays = _context.GlobalData.GetTradingDays(MarketType.CNBD).Select(x => x.Date).ToList();
            return tradingDays.First(x => x > DateTime.Today && x.DayOfWeek == DayOfWeek.Friday && tradingDays.Contains(x.AddDays(3)));
        }

        private static BondOrder T1Order(string securityCode, DateTime tradeDate)
        {
            return new BondOrder
            {
                BondInfo = new BondInfo { TradeDate = tradeDate.ToStringIntTime(), SettleDateRule = 1 },
                SelectedBond = new BondSummary { SecurityCode = securityCode, MarketNo = 31 }
            };
        }

        [Fact]
        public void CleanPriceAndFaceValue_GiveYieldsAndAmountsAtTheNextTradingDay()
        {
            var friday = Friday();
            var calculator = NewCalculator();
            var order = T1Order("240001", friday);

            calculator.Calculate(order, nameof(BondOrder.SecurityCode));
            order.BondInfo.CleanPrice = 99.5;
            calculator.Calculate(order, nameof(BondInfo.CleanPrice));
            order.BondInfo.ParvalueTotal = 10000000m;
            calculator.Calculate(order, nameof(BondInfo.ParvalueTotal));

            var info = order.BondInfo;
            Assert.Equal(friday.AddDays(3).ToStringIntTime(), info.FirstSettleDate);
            // A 2.28% coupon a little under par: the yield is a fraction a little over 0.0228.
            Assert.InRange(info.MaturityYield.Value, 0.0228m, 0.03m);
            Assert.Equal(info.MaturityYield, info.ExerciseYield);
            Assert.True(info.DirtyPrice > 99.5);
            Assert.True(info.FirstSettleInterest > 0);
            // The clean amount is 99.5% of 10,000,000 face, i.e. 9,950,000.00, and the settle
            // amount adds the accrued interest to it; the order amount is expected to equal that
            // total.
            Assert.Equal(9950000.00m + info.FirstSettleInterest, info.FirstSettleAmount);
            Assert.Equal(info.FirstSettleAmount, order.OrderAmount);

            // Priced the other way, from the yield alone, the clean price comes back.
            var byYield = T1Order("240001", friday);
            byYield.BondInfo.MaturityYield = info.MaturityYield;
            // Without a property name, Calculate works from whatever fields are already set; here
            // that is only the yield.
            NewCalculator().Calculate(byYield);
            // Compared to three decimal places, so a round trip through the yield may differ from
            // 99.5 in later digits.
            Assert.Equal(99.5, byYield.BondInfo.CleanPrice.Value, 3);
        }

        [Fact]
        public void WithoutBondOrWithRefusedPricing_FiguresStayAsEntered()
        {
            // With no SelectedBond at all, even the settle date is left unset.
            var noBond = new BondOrder { BondInfo = new BondInfo { TradeDate = Friday().ToStringIntTime(), CleanPrice = 99.5, ParvalueTotal = 1000000m } };
            NewCalculator().Calculate(noBond);
            Assert.Null(noBond.BondInfo.FirstSettleDate);
            Assert.Null(noBond.BondInfo.MaturityYield);
            Assert.Null(noBond.BondInfo.FirstSettleAmount);

            // The server knows no bond 999999: the settle date still follows from the calendar,
            // while priced figures stay null and the entered clean price is kept.
            var unknownBond = T1Order("999999", Friday());
            unknownBond.BondInfo.CleanPrice = 99.5;
            unknownBond.BondInfo.ParvalueTotal = 1000000m;
            NewCalculator().Calculate(unknownBond);
            Assert.NotNull(unknownBond.BondInfo.FirstSettleDate);
            Assert.Null(unknownBond.BondInfo.MaturityYield);
            Assert.Null(unknownBond.BondInfo.DirtyPrice);
            Assert.Null(unknownBond.BondInfo.FirstSettleAmount);
            Assert.Equal(99.5, unknownBond.BondInfo.CleanPrice);
        }
    }
}
