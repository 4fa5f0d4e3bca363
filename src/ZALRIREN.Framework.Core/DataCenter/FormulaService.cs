using System;
using System.Linq;
using System.Threading.Tasks;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Utility.Extensions;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.DataCenter
{
    /// <summary>
    /// Trade amounts, computed here from face values in yuan and prices per 100 of face value,
    /// rounded half away from zero to the digits given; bond prices and accrued interest come
    /// from the server, settle dates from its trading calendar. A missing input gives null.
    /// </summary>
    public class FormulaService : DataServiceBase
    {
        private readonly GlobalData _globalData;

        public FormulaService(HttpServiceClient client, GlobalData globalData) : base(client)
        {
            _globalData = globalData;
        }

        private static decimal Round(decimal value, int digits)
        {
            // With AwayFromZero, 2.345 to 2 digits gives 2.35, where the default banker's rounding
            // would give 2.34.
            return Math.Round(value, digits, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Clean price times face value / 100: 99.5 on 10000 gives 9950.00.
        /// </summary>
        public decimal? CalTradeAmount(double? cleanPrice, decimal? parvalueTotal, int digits = 2)
        {
            if (cleanPrice == null || parvalueTotal == null) return null;
            // The double-to-decimal cast keeps at most 15 significant digits, and NaN or infinity
            // throws OverflowException.
            return Round((decimal)cleanPrice.Value * parvalueTotal.Value / 100, digits);
        }

        /// <summary>
        /// The number of bonds of 100 face value each.
        /// </summary>
        public decimal? CalTradeQuantity(decimal? parvalueTotal, int digits = 2)
        {
            if (parvalueTotal == null) return null;
            // 10000 of face value gives 100.00 bonds.
            return Round(parvalueTotal.Value / 100, digits);
        }

        /// <summary>
        /// Accrued interest per 100 times face value / 100: 0.5 on 10000 gives 50.00.
        /// </summary>
        public decimal? CalAccruedInterestTotalAmount(decimal? accruedInterestPer100, decimal? parvalueTotal, int digits = 2)
        {
            if (accruedInterestPer100 == null || parvalueTotal == null) return null;
            return Round(accruedInterestPer100.Value * parvalueTotal.Value / 100, digits);
        }

        /// <summary>
        /// Accrued interest per 100 of face value from the interest on the whole face value: 50 on
        /// 10000 gives 0.5.
        /// </summary>
        public decimal? CalAccruedInterestAmount(decimal interest, decimal parvalue, int digits)
        {
            // A zero parvalue throws DivideByZeroException; decimal division never yields
            // infinity.
            return Round(interest / parvalue * 100, digits);
        }

        /// <summary>
        /// Trade amount plus the accrued interest on the face value.
        /// </summary>
        public decimal? CalSettleAmount(decimal? tradeAmount, decimal? accruedInterest, decimal? parvalueTotal, int digits = 2)
        {
            // The interest total is rounded before it is added, so the sum can differ by one unit
            // in the last digit from a single rounding.
            var interest = CalAccruedInterestTotalAmount(accruedInterest, parvalueTotal, digits);
            if (tradeAmount == null || interest == null) return null;
            return Round(tradeAmount.Value + interest.Value, digits);
        }

        /// <summary>
        /// Repo interest on the repo amount at the yearly rate (a fraction) for the days held, on
        /// a 365-day year: 10000000 at 0.02 for 7 days gives 3835.62.
        /// </summary>
        public decimal? CalRepoInterest(decimal? repoAmount, decimal? repoRate, int? days, int digits = 2)
        {
            if (repoAmount == null || repoRate == null || days == null) return null;
            // Multiplying before dividing keeps precision: 10000000 × 0.02 × 7 = 1400000, divided
            // by 365 is 3835.616…, which rounds to 3835.62.
            return Round(repoAmount.Value * repoRate.Value * days.Value / 365, digits);
        }

        /// <summary>
        /// The trading day of the market on or after the date (yyyyMMdd), moved on by the number
        /// of trading days: T+1 of a Friday is the Monday after. Null while the date or the
        /// calendar is unknown.
        /// </summary>
        public int? CalTradingDay(int? date, int tradingDays, int marketNo)
        {
            if (date == null) return null;
            // A tradingDays of 0 gives the date itself when it is a trading day. The calendar
            // spans only a year around today, so going past its end gives 0.
            var day = _globalData.GetTradingDays(marketNo)?
                .Select(x => x.Date.ToStringIntTime())
                .Where(x => x >= date)
                .OrderBy(x => x)
                .Skip(tradingDays)
                .FirstOrDefault();
            // A missing calendar also fails this test, because a null day is not greater than 0.
            return day > 0 ? day : null;
        }

        /// <summary>
        /// From the one price or yield set in the query, the server gives the others; the task's
        /// result is an HttpServiceRsp of ServerResponseSingleData of BondPrice.
        /// </summary>
        public Task<object> CalBondPriceAsync(BondPriceQuery query)
        {
            // Boxed to object, so callers must cast the result back to the response type.
            return SendAsync<ServerResponseSingleData<BondPrice>>(ServiceFunctions.BondPrice, query).ContinueWith(task => (object)task.Result);
        }

        public Task<HttpServiceRsp<ServerResponseSingleData<BondAccruedInterest>>> CalBondAccruedInterestAsync(BondAccruedInterestQuery query)
        {
            return SendAsync<ServerResponseSingleData<BondAccruedInterest>>(ServiceFunctions.BondAccruedInterest, query);
        }
    }
}
