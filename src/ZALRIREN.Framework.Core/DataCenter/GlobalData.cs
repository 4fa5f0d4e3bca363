using System;
using System.Collections.Generic;
using System.Linq;
using Alnonex.Framework.Communication;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.DataCenter
{
    /// <summary>
    /// Portfolios and trading days, loaded from the server on first use and kept; a failed load
    /// is tried again on the next use.
    /// </summary>
    public class GlobalData : DataServiceBase
    {
        /// <summary>
        /// Guarded by its own lock, while _portfolios has no lock.
        /// </summary>
        private readonly Dictionary<int, List<TradeDay>> _tradeDays = new Dictionary<int, List<TradeDay>>();
        private List<Portfolio> _portfolios;

        public GlobalData(HttpServiceClient client) : base(client)
        {
        }

        /// <summary>
        /// Every portfolio, or none when the server can't give them.
        /// </summary>
        public IEnumerable<Portfolio> AllPortfolios
        {
            get
            {
                if (_portfolios == null)
                {
                    var rsp = Send<ServerResponseWithPage<Portfolio>>(ServiceFunctions.QueryPortfolioCommon, new QueryPortfolioCommonReq());
                    // A failure is not cached, so the next read asks the server again.
                    if (rsp.error_code != "0") return new List<Portfolio>();
                    // If rows is null, it is fetched again on the next read.
                    _portfolios = rsp.result.rows;
                }
                return _portfolios;
            }
        }

        /// <summary>
        /// The calendar of a market from a year back to a year ahead, or null when the server
        /// can't give it.
        /// </summary>
        private List<TradeDay> TradeDays(int marketNo)
        {
            lock (_tradeDays)
            {
                // The server is called while the lock is held, so calls for other markets wait for
                // it.
                if (!_tradeDays.TryGetValue(marketNo, out var days))
                {
                    // The window is fixed from today at first load. In a long session it no longer
                    // reaches a full year ahead.
                    var rsp = Send<ServerResponse<TradeDay>>(ServiceFunctions.QueryTradeDaysReq, new QueryTradeDaysReq
                    {
                        MarketNo = marketNo,
                        marketDate = DateTime.Today.AddYears(-1).ToString("yyyyMMdd"),
                        EndDate = DateTime.Today.AddYears(1).ToString("yyyyMMdd")
                    });
                    // Nothing is cached here, so the next call tries again.
                    if (rsp.error_code != "0") return null;
                    days = rsp.result;
                    // A null result is cached too, and then reads as no calendar for the rest of
                    // the session.
                    _tradeDays.Add(marketNo, days);
                }
                return days;
            }
        }

        /// <summary>
        /// Today if it is a trading day of the market, else the next trading day.
        /// </summary>
        public TradeDay GetCurrentTradeDay(int marketNo)
        {
            // This takes the first matching row in the server's order, which is the earliest date
            // only if the server sorts by date.
            return TradeDays(marketNo)?.FirstOrDefault(x => x.IsTradeDay && x.Date >= DateTime.Today);
        }

        /// <summary>
        /// The current trading day of the interbank market.
        /// </summary>
        public TradeDay GetCurrentTradeDay()
        {
            return GetCurrentTradeDay(MarketType.CNBD);
        }

        public List<TradeDay> GetTradingDays(int marketNo)
        {
            // Returns a new list on each call, so callers may change it without touching the
            // cache.
            return TradeDays(marketNo)?.Where(x => x.IsTradeDay).ToList();
        }

        public List<TradeDay> GetNonTradingDays(int marketNo)
        {
            return TradeDays(marketNo)?.Where(x => !x.IsTradeDay).ToList();
        }
    }
}
