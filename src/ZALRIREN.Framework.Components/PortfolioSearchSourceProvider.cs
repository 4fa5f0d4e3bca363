using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Models;
using System.Collections.Generic;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// Lists a portfolio as its code and name, shows its name, and searches it by code.
    /// </summary>
    public class PortfolioFormatter : SearchItemFormatter<Portfolio>
    {
        protected override string GetSearchText(Portfolio item)
        {
            return item.portfolio_code;
        }

        protected override string GetDisplayText(Portfolio item)
        {
            return item.portfolio_name;
        }

        protected override string GetItemText(Portfolio item)
        {
            return item.portfolio_code + "    " + item.portfolio_name;
        }
    }

    /// <summary>
    /// Search source for the portfolios, by code or name.
    /// </summary>
    public class PortfolioSearchSourceProvider : MatchSourceProvider<Portfolio>
    {
        /// <summary>
        /// Each read returns a new formatter; PortfolioFormatter keeps no state, so this costs only
        /// an allocation.
        /// </summary>
        public override ISearchItemFormatter Formatter => new PortfolioFormatter();

        protected override bool AreEqual(Portfolio item, Portfolio comparedItem)
        {
            // Two portfolios are the same item when their ids match, even if code or name differ.
            return item.portfolio_id == comparedItem.portfolio_id;
        }

        protected override IEnumerable<Portfolio> Fetch(string text)
        {
            // The typed text is not used, so the full list is returned. It is null while no data
            // center is set.
            return DataCenter?.GlobalData.AllPortfolios;
        }

        protected override string[] Texts(Portfolio item)
        {
            // Matching covers both code and name, while the formatter's search text is the code
            // alone.
            return new[] { item.portfolio_code, item.portfolio_name };
        }
    }
}
