using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Models;
using System.Collections.Generic;
using System.Linq;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// Search source for internal counterparties (内部客户): the own portfolios, found by code or
    /// name, read on each search.
    /// </summary>
    public class InnerTradeRivalSourceProvider : MatchSourceProvider<TradeRival>
    {
        public override ISearchItemFormatter Formatter => new AllTradeRivalFormatter();

        protected override bool AreEqual(TradeRival item, TradeRival comparedItem)
        {
            // Two rivals with the same Code count as one, even if their names differ.
            return item.Code == comparedItem.Code;
        }

        protected override IEnumerable<TradeRival> Fetch(string text)
        {
            // The search text is not used here. Matching on code or name comes from Texts. With no
            // DataCenter this returns null, not an empty sequence.
            return DataCenter?.GlobalData.AllPortfolios.Select(x => new TradeRival() { IntCP = x });
        }

        protected override string[] Texts(TradeRival item)
        {
            return new[] { item.Code, item.Name };
        }
    }
}
