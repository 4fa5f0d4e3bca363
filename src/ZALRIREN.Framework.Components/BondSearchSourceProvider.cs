/*
 * Supplies bond search results to a search box. One Filter sends the typed code or name to the
 * market data service and returns at most one page of 20 matches. The other Filter narrows an
 * already loaded sequence in memory. Both cut the text at its first dot before matching. Two
 * summaries count as the same bond when both security code and market number are equal.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALRIREN.Framework.Components
{
    public class BondSearchSourceProvider : SourceProvider<BondSummary>
    {
        /// <summary>
        /// Returned when no context exists or the query fails; nothing here adds to it, so that
        /// result is empty.
        /// </summary>
        private List<BondSummary> bonds = new List<BondSummary>();

        public BondSearchSourceProvider()
        {
        }

        public override ISearchItemFormatter Formatter => new BondSearchBoxFormatter();

        protected override bool AreEqual(BondSummary item, BondSummary comparedItem)
        {
            return (item.SecurityCode == comparedItem.SecurityCode && item.MarketNo == comparedItem.MarketNo);
        }

        protected override IEnumerable<BondSummary> Filter(string text)
        {
            IComponentsContext curComponentsContext = ComponentsContextFactory.Inst.GetContext();
            if (curComponentsContext != null)
            {
                // 因为可能会输入4位的券商代码，通过HA输入查询债券的时候只需要前四位债券代码进行模糊检索即可
                string searchCode = text;
                // Text "ABC.XY" is searched as "ABC"; text without a dot passes unchanged.
                if (text.Contains("."))
                {
                    searchCode = text.Split('.').FirstOrDefault();
                }
                var resp = curComponentsContext.DataCenterContext.MarketDataService.GueryBondListByBlurCodeOrName(new QueryBondListByBlurCodeOrNameReq()
                {
                    match_str = searchCode,
                    market_no_list = "" + 31,
                    page_no = 1,
                    page_size = 20
                });

                // Only error code "0" with a non-null result counts as success; any other response
                // falls through to the fallback list.
                if (resp != null && resp.error_code == "0" && resp.result != null)
                {
                    return resp.result.rows;
                }
            }

            return bonds;
        }

        protected override IEnumerable<BondSummary> Filter(string text, IEnumerable<BondSummary> exists)
        {
            string searchText = text;
            if (text.Contains("."))
            {
                searchText = text.Split('.').FirstOrDefault();
            }
            // Matches case-insensitive substrings of code or name; input "." becomes an empty
            // search text, which matches every item.
            return exists.Where(p => p.SecurityCode.IndexOf(searchText, StringComparison.InvariantCultureIgnoreCase) >= 0 || p.SecurityName.IndexOf(searchText, StringComparison.InvariantCultureIgnoreCase) >= 0);
        }
    }
}
