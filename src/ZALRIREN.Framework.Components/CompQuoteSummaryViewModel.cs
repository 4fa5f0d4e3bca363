using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility;
using Alnonex.Framework.Utility.Extensions;
using ZALRIREN.Framework.Core;
using ZALRIREN.Framework.Core.Cache;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Request;
using ZALRIREN.Framework.FCClientInfrastructure.Wpf;
using ZALRIREN.Framework.Models;
using ZALRIREN.Framework.Models.CommonModel;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// View model of the quote list: the quotes the back end holds, loaded through the "TQueryQuote"
    /// cache and narrowed by the search bar's conditions. The quote send, modify and confirm view
    /// models refresh it through the messages "CompQuoteSummaryViewModelRefresh" and
    /// "CompQuoteSummaryViewModelRefreshQuote".
    /// </summary>
    public class CompQuoteSummaryViewModel : FCQueryViewModel
    {
        protected ICacheManager<QueryQuote> _cacheQueryQuoteManager;
        protected IDataCenterContext _dataCenterContext;
        private ObservableCollection<BoolComposite<CacheItem<QueryQuote>>> _queryQuotes;

        public CompQuoteSummaryViewModel(ICompQuoteList view, IDataCenterContext dataCenterContext, ICoreContext coreContext, ILoggerContext loggerContext) : base(loggerContext)
        {
            _dataCenterContext = dataCenterContext;
            // If coreContext or its cache context is null, the manager stays null. Refreshes then
            // show an empty list, and RefreshQuote stores nothing.
            _cacheQueryQuoteManager = coreContext?.CacheContext?.Get<QueryQuote>("TQueryQuote");
            // Both message keys are built from the class name, so renaming the class changes the
            // keys that senders must use.
            Singleton<HFMessageContext>.Instance.Register<bool>(this, nameof(CompQuoteSummaryViewModel) + "Refresh", Refresh);
            Singleton<HFMessageContext>.Instance.Register<CacheItem<QueryQuote>>(this, nameof(CompQuoteSummaryViewModel) + "RefreshQuote", RefreshQuote);
        }

        /// <summary>
        /// 报价列表
        /// </summary>
        public ObservableCollection<BoolComposite<CacheItem<QueryQuote>>> QueryQuotes
        {
            get => _queryQuotes;
            set
            {
                // Reference comparison: assigning the same collection instance raises no change.
                if (_queryQuotes != value)
                {
                    _queryQuotes = value;
                    OnPropertyChanged(nameof(QueryQuotes));
                }
            }
        }

        #region 查询条件

        /// <summary>
        /// 执行状态（OrderExecuteStatus）
        /// </summary>
        public List<KeyValuePair<int, string>> OrderExecuteStatusForReq { get; set; } = new List<KeyValuePair<int, string>>();

        /// <summary>
        /// 成交编号
        /// </summary>
        public string DealNo { get; set; }

        /// <summary>
        /// 报价确认编号
        /// </summary>
        public string QuoteConfirmNo { get; set; }

        /// <summary>
        /// 报价编号，在本币报价编号（LocalCurrencyQuoteNo）中查找
        /// </summary>
        public string QuoteId { get; set; }

        #endregion

        /// <summary>
        /// The list loads the first time its view is loaded.
        /// </summary>
        protected override void OnLoaded()
        {
            base.OnLoaded();
            // IsLoaded is set before loading, so later Loaded events on the same view model do not
            // reload.
            if (!IsLoaded)
            {
                IsLoaded = true;
                RefreshQueryQuoteOrders(GetRequestParams());
            }
        }

        /// <summary>
        /// With a number typed in the search bar the query looks that quote up among all quotes;
        /// otherwise the list's conditions apply.
        /// </summary>
        protected override void OnQueryCommand()
        {
            // A number typed in any of the four fields, ignoring whitespace-only text, switches to
            // the interactive selector. That skips the date, portfolio, counterparty and other
            // list conditions.
            RefreshQueryQuoteOrders(GetRequestParams(), new[] { OrderNo, DealNo, QuoteConfirmNo, QuoteId }.Any(x => !string.IsNullOrWhiteSpace(x)));
        }

        private void Refresh(bool obj)
        {
            // A false message is ignored, so senders pass true to reload.
            if (obj)
            {
                RefreshQueryQuoteOrders(GetRequestParams());
            }
        }

        /// <summary>
        /// Stores the changed quote in the cache; the row shows the change through the quote's own
        /// notifications.
        /// </summary>
        private void RefreshQuote(CacheItem<QueryQuote> obj)
        {
            // The key and value are wrapped in a new item and sent as a one-item batch. A null
            // message throws here.
            _cacheQueryQuoteManager?.AddOrUpdate(new List<CacheItem<QueryQuote>> { new CacheItem<QueryQuote>(obj.Key, obj.Value) });
        }

        /// <summary>
        /// Reloads the quotes from the back end into the cache and shows those the selector keeps:
        /// an interactive query (a number looked up) uses InteractQuerySelector, any other
        /// QuerySelector.
        /// </summary>
        protected virtual void RefreshQueryQuoteOrders(object request, bool interactQuery = false)
        {
            // Starts empty so the completion step always has a list, even when there is no manager
            // or the query yields nothing.
            var cacheQueryQuoteList = new List<CacheItem<QueryQuote>>();
            var querySelector = interactQuery ? InteractQuerySelector : QuerySelector;
            this.BusyAndAsyncExecute(0, () =>
            {
                cacheQueryQuoteList = _cacheQueryQuoteManager?.Query(ServiceFunctions.QueryQuoteInfo, request, () =>
                {
                    // A missing result or rows gives an empty list rather than null.
                    var rows = _dataCenterContext.QuoteService.QueryQuoteInfo(request)?.result?.rows;
                    return rows?.Select(item => new CacheItem<QueryQuote>(item.Key, item)).ToList() ?? new List<CacheItem<QueryQuote>>();
                }, querySelector, true).ToList() ?? cacheQueryQuoteList;
            }, () =>
            {
                // A new collection replaces the old one, so the view gets one property change
                // instead of one per row.
                QueryQuotes = new ObservableCollection<BoolComposite<CacheItem<QueryQuote>>>(BoolCompositeEx.Create(cacheQueryQuoteList));
            }, -1);
        }

        private object GetRequestParams()
        {
            // Everything in one page; the selectors filter locally.
            return new
            {
                maxRow = 100000,
                maxPage = 1
            };
        }

        /// <summary>
        /// Today's quotes that meet the search bar's conditions; an empty list or text puts no
        /// restriction on its field.
        /// </summary>
        protected virtual Func<CacheItem<QueryQuote>, bool> QuerySelector =>
            cache =>
            {
                var quote = cache.Value;
                // A quote with no business date passes. Otherwise its date must equal today's
                // local date in the form DateTimeUtil.ToStringIntTime gives.
                if (quote.BusinessDate != null && quote.BusinessDate != DateTimeUtil.ToStringIntTime(DateTime.Now)) return false;
                if (PortfolioIdListForReq.Count >= 1 && !PortfolioIdListForReq.Exists(x => x.portfolio_id == quote.PortfolioId)) return false;
                // Counterparty entries without ExtCP never match. If the list holds only such
                // entries, every quote is excluded.
                if (TradeRivalListForReq.Count >= 1 && !TradeRivalListForReq.Exists(x => x.ExtCP != null && x.ExtCP.ctpy_no == quote.CtpyNo)) return false;
                if (MarketNoListForReq.Count >= 1 && !MarketNoListForReq.Exists(x => x.Key == quote.MarketNo)) return false;
                if (BusinTypeListForReq.Count >= 1 && !BusinTypeListForReq.Exists(x => x.Key == quote.BusinType)) return false;
                if (OrderExecuteStatusForReq.Count >= 1 && !OrderExecuteStatusForReq.Exists(x => x.Key == quote.OrderExecuteStatus)) return false;
                if (EntrustDirectionForReq.Count >= 1 && !EntrustDirectionForReq.Exists(x => x.Key == quote.EntrustDirection)) return false;
                if (InbkQuoteMethodListForReq.Count >= 1 && !InbkQuoteMethodListForReq.Exists(x => x.Key == quote.InbkQuoteMethod)) return false;
                if (SettleDateRuleListForReq.Count >= 1 && !SettleDateRuleListForReq.Exists(x => x.Key == quote.SettleDateRule)) return false;
                if (ClearTypeListForReq.Count >= 1 && !ClearTypeListForReq.Exists(x => x.Key == quote.ClearType)) return false;
                // A null quoteSide accepts any side.
                if (quoteSide != null && quote.QuoteSide != quoteSide) return false;
                // With no bond selected, any security passes.
                if (SelectedBond != null && quote.SecurityCode != SelectedBond.SecurityCode) return false;
                // All conditions must hold. Typed numbers are applied last, so they still narrow
                // the list on load and on refresh.
                return InteractQuerySelector(cache);
            };

        /// <summary>
        /// The quotes, of any day and kind, whose numbers hold those typed in the search bar.
        /// </summary>
        protected Func<CacheItem<QueryQuote>, bool> InteractQuerySelector =>
            cache => Contains(cache.Value.OrderNo, OrderNo) && Contains(cache.Value.DealNo, DealNo)
                && Contains(cache.Value.QuoteConfirmNo, QuoteConfirmNo) && Contains(cache.Value.LocalCurrencyQuoteNo, QuoteId);

        /// <summary>
        /// True when no text is entered, or the value holds the trimmed text.
        /// </summary>
        private static bool Contains(string value, string text)
        {
            // The match is an ordinal, case-sensitive substring test. Only the typed text is
            // trimmed, so " 123 " matches "A1234", but "a1" does not match "A123".
            return string.IsNullOrWhiteSpace(text) || (value != null && value.Contains(text.Trim()));
        }
    }
}
