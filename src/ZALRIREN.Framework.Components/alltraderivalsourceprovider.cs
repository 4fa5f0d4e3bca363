/*
 * Supplies search results for a counterparty picker that mixes external counterparties from a
 * paged market-data query with internal portfolios, each wrapped in a TradeRival. Portfolios are
 * loaded once at construction; counterparties are queried again on every text search, and
 * narrowing an existing list stays local. The formatter searches by Code and lists items as code
 * plus name.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Models;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ZALRIREN.Framework.Components
{
    public class AllTradeRivalSourceProvider : SourceProvider<TradeRival>
    {
        public override ISearchItemFormatter Formatter
        {
            get { return new AllTradeRivalFormatter(); }
        }

        /// <summary>
        /// Reused across calls: each Filter(text) clears and refills it, and the returned Take(100)
        /// is a lazy view over this list.
        /// </summary>
        List<TradeRival> tradeRivals = new List<TradeRival>();
        List<Portfolio> portfolios = new List<Portfolio>();
        public AllTradeRivalSourceProvider()
        {
            // Without a context, portfolios stays empty and searches return external
            // counterparties only.
            var context = ComponentsContextFactory.Inst.GetContext();
            if (context != null)
            {
                portfolios = context.DataCenterContext.GlobalData.AllPortfolios.ToList();
            }
        }
        /// <summary>
        /// Equality uses Code alone, whether the rival wraps an external counterparty or an
        /// internal portfolio.
        /// </summary>
        protected override bool AreEqual(TradeRival item, TradeRival comparedItem)
        {
            return item.Code == comparedItem.Code;
        }

        protected override IEnumerable<TradeRival> Filter(string text)
        {
            tradeRivals.Clear();
            var context = ComponentsContextFactory.Inst.GetContext();
            if (context != null)
            {
                // Only the first page, at most 100 rows, is requested, and name matching is left
                // to the service.
                var response = context.DataCenterContext.MarketDataService.QueryCounterpartyPage(new QueryCounterpartyPageReq() { ctpy_name = text, page_no = 1, page_size = 100 });
                // Any error code other than "0", a null response or a null result adds no external
                // rows, and the portfolios are still searched.
                if (response!=null&&response.error_code=="0"&&response.result!=null)
                {
                    tradeRivals.AddRange(response.result.rows.ConvertAll<TradeRival>(x => new TradeRival() { ExtCP=x }));
                }
            }
            // Case-insensitive substring match on code or name; an empty text matches every
            // portfolio because IndexOf of an empty string returns 0.
            var result = portfolios.Where(p => p.portfolio_code.IndexOf(text, System.StringComparison.InvariantCultureIgnoreCase) >= 0 || p.portfolio_name.IndexOf(text, System.StringComparison.InvariantCultureIgnoreCase) >= 0).Take(100);
            tradeRivals.AddRange(result.ToList().ConvertAll<TradeRival>(x => new TradeRival() { IntCP = x }));
            // External rows come first, so with 100 counterparty rows and 30 matching portfolios
            // the list holds 130 and Take(100) keeps only the counterparties.
            return tradeRivals.Take(100);
        }

        /// <summary>
        /// Narrows an already loaded list on Code or Name, case-insensitively, without another
        /// service call.
        /// </summary>
        protected override IEnumerable<TradeRival> Filter(string text, IEnumerable<TradeRival> exists)
        {
            return exists.Where(p => p.Code.IndexOf(text, System.StringComparison.InvariantCultureIgnoreCase) >= 0 || p.Name.IndexOf(text, System.StringComparison.InvariantCultureIgnoreCase) >= 0).Take(100);
        }
    }

    public class AllTradeRivalFormatter : SearchItemFormatter<TradeRival>
    {

        protected override string GetSearchText(TradeRival item)
        {
            return item.Code;
        }

        protected override string GetDisplayText(TradeRival item)
        {
            return null;
        }

        protected override string GetItemText(TradeRival item)
        {
            // Four spaces separate code and name in each list entry, for example the code FC001
            // followed by the portfolio name.
            return item.Code + "    " + item.Name;
        }
    }
}
