/*
 * Searches the traders of the chosen counterparty. On each search the counterparty number is read
 * from the given provider, and the market data service is asked for up to 100 of its traders
 * matching the text. The base filter then keeps those whose name or number contains the text.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Models;
using System.Collections.Generic;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// Search source for the traders (对手方交易员) of the counterparty whose number the given
    /// provider holds, by name or number; nothing is found while no counterparty is chosen.
    /// </summary>
    public class RivalTraderSourceProvider : MatchSourceProvider<CounterPartyTrader>
    {
        /// <summary>
        /// Asked on every fetch, so a newly chosen counterparty takes effect on the next search.
        /// </summary>
        private readonly ICtpyNoProvider _ctpyNoProvider;

        public RivalTraderSourceProvider(ICtpyNoProvider ctpyNoProvider)
        {
            _ctpyNoProvider = ctpyNoProvider;
        }

        public override ISearchItemFormatter Formatter => new TextFormatter<CounterPartyTrader>(x => x.ctpy_trader_name);

        /// <summary>
        /// Traders are the same when their numbers match.
        /// </summary>
        protected override bool AreEqual(CounterPartyTrader item, CounterPartyTrader comparedItem)
        {
            return item.ctpy_trader_no == comparedItem.ctpy_trader_no;
        }

        protected override IEnumerable<CounterPartyTrader> Fetch(string text)
        {
            var ctpyNo = _ctpyNoProvider.GetCtpyNo();
            // With no counterparty chosen the service is not called; returning null leaves the
            // list empty.
            if (string.IsNullOrEmpty(ctpyNo))
            {
                return null;
            }
            var response = DataCenter?.MarketDataService.QueryTraderPage(new QueryTraderPageReq() { CtpyNo = ctpyNo, queryFilter = text, page_no = 1, page_size = 100 });
            // An error code other than "0", or no data center, also gives null.
            return response?.error_code == "0" ? response.result?.rows : null;
        }

        protected override string[] Texts(CounterPartyTrader item)
        {
            return new[] { item.ctpy_trader_name, item.ctpy_trader_no };
        }
    }
}
