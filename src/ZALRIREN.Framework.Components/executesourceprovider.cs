/*
 * Search source for choosing one of a portfolio's counterparties: every query fetches the
 * counterparties of the portfolio id reported by the injected IPortfolioIdProvider and filters
 * them locally. The users field holds the last successful result and is returned again when a
 * query fails or no context exists. ExecuteFormatter lists and searches items by counterparty
 * name.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ZALRIREN.Framework.Components
{
    public class ExecuteFormatter : SearchItemFormatter<Self>
    {
        protected override string GetSearchText(Self item)
        {
            return item.ctpyName;
        }

        protected override string GetDisplayText(Self item)
        {
            return null;
        }

        protected override string GetItemText(Self item)
        {
            // Both the search text and the list text use ctpyName, so ctpyNo can match in Filter
            // but is never shown.
            return item.ctpyName;
        }
    }
    public class ExecuteSourceProvider : SourceProvider<Self>
    {
        /// <summary>
        /// Asked for the portfolio id on each query rather than at construction, so results follow
        /// the portfolio current at that moment.
        /// </summary>
        IPortfolioIdProvider _portfolioIdProvider;

        List<Self> users = new List<Self>();
        public ExecuteSourceProvider(IPortfolioIdProvider portfolioIdProvider)
        {
            this._portfolioIdProvider = portfolioIdProvider;
        }

        public override ISearchItemFormatter Formatter
        {
            get { return new ExecuteFormatter(); }
        }

        protected override bool AreEqual(Self item, Self comparedItem)
        {
            // Two entries are equal only when both interbankInstCode and ctpyNo match.
            return item.interbankInstCode == comparedItem.interbankInstCode && item.ctpyNo == comparedItem.ctpyNo;
        }

        protected override IEnumerable<Self> Filter(string text)
        {
            var context = ComponentsContextFactory.Inst.GetContext();
            if (context != null)
            {
                var response = context.DataCenterContext.AccountService.QueryPortfolioCpty(_portfolioIdProvider.GetPortfolioId());

                if (response != null && response.error_code == "0" && response.result != null)
                {
                    // Case-insensitive substring match on name or number; an empty text keeps
                    // every counterparty of the portfolio.
                    users = response.result.FindAll(p => p.ctpyName.IndexOf(text, System.StringComparison.InvariantCultureIgnoreCase) >= 0 || p.ctpyNo.IndexOf(text, System.StringComparison.InvariantCultureIgnoreCase) >= 0);
                }

            }
            // If the context is null or the response is not successful, users is left as set by
            // the previous Filter or FilterTarget call and that list is returned.
            return users;
        }

        protected override IEnumerable<Self> Filter(string text, IEnumerable<Self> exists)
        {
            // Local narrowing of already loaded entries on name or number, with no service call.
            return exists.Where(p => p.ctpyName.IndexOf(text, System.StringComparison.InvariantCultureIgnoreCase) >= 0 || p.ctpyNo.IndexOf(text, System.StringComparison.InvariantCultureIgnoreCase) >= 0);
        }

        /// <summary>
        /// Fetches the portfolio's counterparties again and keeps every one sharing targetItem's
        /// interbankInstCode, whatever its ctpyNo, so two counterparties under one institution code
        /// both come back; the result also replaces users.
        /// </summary>
        protected override IEnumerable FilterTarget(Self targetItem)
        {
            var context = ComponentsContextFactory.Inst.GetContext();
            if (context != null)
            {
                var response = context.DataCenterContext.AccountService.QueryPortfolioCpty(_portfolioIdProvider.GetPortfolioId());

                if (response != null && response.error_code == "0" && response.result != null)
                {
                    users = response.result.FindAll(p => p.interbankInstCode == targetItem.interbankInstCode);
                }

            }
            return users;
        }
    }
}
