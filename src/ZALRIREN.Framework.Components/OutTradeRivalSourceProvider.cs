/*
 * Searches external counterparties by name. The market data service returns up to 100 matches,
 * each wrapped as a TradeRival, and the base filter keeps those whose code or name contains the
 * typed text.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Models;
using System.Collections.Generic;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// Search source for external counterparties (外部客户), found by name on the server.
    /// </summary>
    public class OutTradeRivalSourceProvider : MatchSourceProvider<TradeRival>
    {
        public override ISearchItemFormatter Formatter => new AllTradeRivalFormatter();

        /// <summary>
        /// Rivals are the same when their codes match.
        /// </summary>
        protected override bool AreEqual(TradeRival item, TradeRival comparedItem)
        {
            return item.Code == comparedItem.Code;
        }

        protected override IEnumerable<TradeRival> Fetch(string text)
        {
            var response = DataCenter?.MarketDataService.QueryCounterpartyPage(new QueryCounterpartyPageReq() { ctpy_name = text, page_no = 1, page_size = 100 });
            // Only an answer with error code "0" yields rivals; any other, or no data center,
            // gives null, which the base filter treats as empty.
            return response?.error_code == "0" ? response.result?.rows.ConvertAll(x => new TradeRival() { ExtCP = x }) : null;
        }

        protected override string[] Texts(TradeRival item)
        {
            return new[] { item.Code, item.Name };
        }
    }
}
