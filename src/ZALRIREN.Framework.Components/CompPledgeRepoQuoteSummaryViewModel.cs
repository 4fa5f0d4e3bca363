/*
 * Specializes the quote summary view model for pledge repo quotes. The constructor seeds the quote
 * cache with two generated quotes. RefreshQueryQuoteOrders queries the cache under the pledge repo
 * service function, passing a loader that calls QuoteService and a row filter. It then rebuilds
 * the observable QueryQuotes list, carrying each row's mark over by order id. QuerySelector, the
 * default filter, keeps only today's pledge repo quotes that match every filter the user has set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows.Input;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.Core;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Request;
using ZALRIREN.Framework.Models;
using ZALRIREN.Framework.Models.CommonModel;
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility;
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Core.Cache;
using ZALRIREN.Framework.FCClientInfrastructure;
using ZALRIREN.Framework.FCClientInfrastructure.Wpf;
using Alnonex.Framework.Utility.Extensions;
using System.Windows;
using static System.Net.WebRequestMethods;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    public class CompPledgeRepoQuoteSummaryViewModel : CompQuoteSummaryViewModel
    {
        public CompPledgeRepoQuoteSummaryViewModel(ICompQuoteList view, IDataCenterContext dataCenterContext, ICoreContext coreContext, ILoggerContext loggerContext) : base(view, dataCenterContext, coreContext, loggerContext)
        {
            #region 报价单数据
            //仿真数据
            var items = QueryQuoteFakeDataProducer.ProduceFakeData(2).ConvertAll(x => new CacheItem<QueryQuote>(x.Key, x));
            // Each generated quote is cached under its own Key.
            _cacheQueryQuoteManager.AddOrUpdate(items);
            #endregion
        }

        protected override void RefreshQueryQuoteOrders(object request, bool interactQuery = false)
        {
            var cacheQueryQuoteList = new List<CacheItem<QueryQuote>>();

            // An interactive query filters with InteractQuerySelector instead of QuerySelector.
            var querySelector = interactQuery ? InteractQuerySelector : QuerySelector;
            // The first delegate fills cacheQueryQuoteList and the second reads it, so the list is
            // captured and shared between them.
            this.BusyAndAsyncExecute(0, () =>
            {
                cacheQueryQuoteList = _cacheQueryQuoteManager?.Query(ServiceFunctions.QueryPledgeRepoQuoteInfo, request, () =>
                {
                    var items = new List<CacheItem<QueryQuote>>();
                    // A null response or null result makes the loader return an empty list instead
                    // of failing.
                    var res_items = _dataCenterContext.QuoteService.QueryPledgeRepoQuoteInfo(request)?.result;
                    if (res_items == null) {
                        return items;
                    }
                    // Null rows add nothing, and each row is keyed by its Key converted to a
                    // string.
                    items.AddRange(res_items.rows?.Select(item => new CacheItem<QueryQuote>(item.Key.ToString(), item)) ?? Enumerable.Empty<CacheItem<QueryQuote>>());

                    return items;
                }, querySelector, true).ToList();
            }, () =>
            {
                if (cacheQueryQuoteList.Any())
                {
                    // The mark delegate reads the previous QueryQuotes, so a row keeps its check
                    // mark across refreshes. For example, if the old row with OrderId 7 was
                    // marked, the new row with OrderId 7 comes back marked.
                    QueryQuotes = new ObservableCollection<BoolComposite<CacheItem<QueryQuote>>>(BoolCompositeEx.Create(cacheQueryQuoteList, item =>
                    {
                        // On the first load there is no prior list, so no row is marked.
                        if (QueryQuotes == null) return false;

                        // Rows without an OrderId never match, so they always come back unmarked.
                        var quote = QueryQuotes.ToList().Find(ww => ww.Entity.Value.OrderId.HasValue && ww.Entity.Value.OrderId == item.Value.OrderId);
                        if (quote == null) return false;

                        return quote.Mark;
                    }));
                }
                else
                {
                    // An empty result clears the existing collection in place instead of assigning
                    // a new one.
                    QueryQuotes?.Clear();
                }
            }, -1);
        }
        
        protected override Func<CacheItem<QueryQuote>, bool> QuerySelector =>
            (cache) =>
            {
                // A quote is rejected when its BusinessDate is either below or above today's value
                // from ToStringIntTime, so only an exact match with today passes.
                if (cache.Value.BusinessDate < DateTimeUtil.ToStringIntTime(System.DateTime.Now) || cache.Value.BusinessDate > DateTimeUtil.ToStringIntTime(System.DateTime.Now)) return false;
                if (cache.Value.BusinType != Models.BusinessType.PledgeRepo) return false;
                // Here and below, an empty filter list places no restriction. A non-empty list
                // requires the quote's value to appear in it.
                if (PortfolioIdListForReq.Count >= 1 && !PortfolioIdListForReq.Exists(x => x.portfolio_id == cache.Value.PortfolioId)) return false;
                // Counterparties without ExtCP can never match, so they cannot satisfy this
                // filter.
                if (TradeRivalListForReq.Count >= 1 && !TradeRivalListForReq.Exists(x => x.ExtCP != null &&  x.ExtCP?.ctpy_no == cache.Value.CtpyNo)) return false;
                if (EntrustDirectionForReq.Count() >= 1 && !EntrustDirectionForReq.Exists(x => x.Key == cache.Value.EntrustDirection)) return false;
                if (MarketNoListForReq.Count >= 1 && !MarketNoListForReq.Exists(x => x.Key == cache.Value.MarketNo)) return false;
                if (OrderStatusListForReq.Count >= 1 && !OrderStatusListForReq.Exists(x => x.Key == cache.Value.OrderStatus)) return false;
                if (OrderExecuteStatusForReq.Count >= 1 && !OrderExecuteStatusForReq.Exists(x => x.Key == cache.Value.OrderExecuteStatus)) return false;
                if (InbkQuoteMethodListForReq.Count >= 1 && !InbkQuoteMethodListForReq.Exists(x => x.Key == cache.Value.InbkQuoteMethod)) return false;
                // Quote side is checked whenever its string form is non-empty.
                if (!string.IsNullOrEmpty(quoteSide.ToString()) && !cache.Value.QuoteSide.Equals(quoteSide)) return false;
                if (SettleDateRuleListForReq.Count >= 1 && !SettleDateRuleListForReq.Exists(x => x.Key == cache.Value.SettleDateRule)) return false;
                if (ClearTypeListForReq.Count >= 1 && !ClearTypeListForReq.Exists(x => x.Key == cache.Value.ClearType)) return false;
                if (SelectedBond != null && cache.Value.SecurityCode != SelectedBond.SecurityCode) return false;
                // When an order number filter is set, quotes with no order number are rejected.
                // The others must contain the trimmed filter, so " 123 " matches "A1234".
                if (!string.IsNullOrEmpty(OrderNo) && string.IsNullOrEmpty(cache.Value.OrderNo) || (!string.IsNullOrEmpty(OrderNo) && !string.IsNullOrEmpty(cache.Value.OrderNo) && !cache.Value.OrderNo.Contains(OrderNo.Trim()))) return false;
                if (!string.IsNullOrEmpty(DealNo) && string.IsNullOrEmpty(cache.Value.DealNo) || (!string.IsNullOrEmpty(DealNo) && !string.IsNullOrEmpty(cache.Value.DealNo) && !cache.Value.DealNo.Contains(DealNo.Trim()))) return false;
                if (!string.IsNullOrEmpty(QuoteConfirmNo) && string.IsNullOrEmpty(cache.Value.QuoteConfirmNo) || (!string.IsNullOrEmpty(QuoteConfirmNo) && !string.IsNullOrEmpty(cache.Value.QuoteConfirmNo) && !cache.Value.QuoteConfirmNo.Contains(QuoteConfirmNo.Trim()))) return false;
                // The quote id filter uses the same substring rule against the string form of
                // LocalCurrencyQuoteNo.
                if (!string.IsNullOrEmpty(QuoteId?.ToString()) && string.IsNullOrEmpty(cache.Value.LocalCurrencyQuoteNo.ToString()) || (!string.IsNullOrEmpty(QuoteId?.ToString()) && !string.IsNullOrEmpty(cache.Value.LocalCurrencyQuoteNo.ToString()) && !cache.Value.LocalCurrencyQuoteNo.ToString().Contains(QuoteId.ToString().Trim()))) return false;
                // Only quotes that pass every check are kept.
                return true;
            };
    }
}
