using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Models;
using System.Collections.Generic;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// Search source for the external counterparties as such (CounterParty, the type of a quote's
    /// SelectedTradeRival), found by name on the server.
    /// </summary>
    public class CounterPartySourceProvider : MatchSourceProvider<CounterParty>
    {
        public override ISearchItemFormatter Formatter => new TextFormatter<CounterParty>(x => x.ctpy_name ?? x.ctpy_no);

        /// <summary>
        /// The counterparties whose name holds text, or null when none can be had.
        /// </summary>
        internal static List<CounterParty> Find(string text)
        {
            var response = DataCenter?.MarketDataService.QueryCounterpartyPage(new QueryCounterpartyPageReq() { ctpy_name = text, page_no = 1, page_size = 100 });
            return response?.error_code == "0" ? response.result?.rows : null;
        }

        protected override bool AreEqual(CounterParty item, CounterParty comparedItem)
        {
            return item.ctpy_no == comparedItem.ctpy_no;
        }

        protected override IEnumerable<CounterParty> Fetch(string text)
        {
            return Find(text);
        }

        protected override string[] Texts(CounterParty item)
        {
            return new[] { item.ctpy_no, item.ctpy_name };
        }
    }
}
