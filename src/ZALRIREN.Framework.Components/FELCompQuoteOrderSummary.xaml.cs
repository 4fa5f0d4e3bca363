/*
 * Loads today's orders for the current user through a cached QueryMyExecuteOrder query, filters
 * them locally against the query panel's selections, and shows them as grid rows wrapped in
 * BoolComposite. A load starts the first time the view becomes visible, on the query command, or
 * when true arrives on the Refresh message. Single orders arriving on the RefreshOrder message are
 * written into the shared cache and do not rebuild the grid. The send and double-click commands
 * share one eligibility check, and both post the chosen order as a QueryOrderMessage through the
 * messenger.
 */
namespace ZALRIREN.Framework.Components
{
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
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using ServiceFunctions = ZALRIREN.Framework.Models.ServiceFunctions;

	public class CompQuoteOrderSummaryViewModel : FCQueryViewModel
	{
        /// <summary>
        /// Taken from CacheContext under the key "TQueryOrder"; it stays null when CacheContext is
        /// null, and then RefreshOrder does nothing.
        /// </summary>
        private ICacheManager<QueryOrder> _cacheQueryOrderManager;
        protected CompQuoteOrderSummary _view;
        /// <summary>
        /// The DataService context.
        /// </summary>
        protected IDataCenterContext _dataCenterContext;
        private readonly IContext _context;

        /// <summary>
        /// The CoreContext.
        /// </summary>
        protected readonly ICoreContext _coreContext;

		private ObservableCollection<BoolComposite<CacheItem<QueryOrder>>> _queryOrders;

		/// <summary>
		/// A public delegate field rather than an event, so any holder can replace or invoke it; it
		/// is raised from the SelectedOrder setter.
		/// </summary>
		public SelectedOrderChangedEventHandler SelectedOrderChanged;

		public ObservableCollection<BoolComposite<CacheItem<QueryOrder>>> QueryOrders
		{
			get => _queryOrders;
			set
			{
				// Notifies only when a different collection instance is assigned, so each reload
				// hands over a new collection instead of editing this one.
				if (_queryOrders != value)
				{
					_queryOrders = value;
					OnPropertyChanged(nameof(QueryOrders));
				}
			}
		}

		private BoolComposite<CacheItem<QueryOrder>> _selectedOrder;

		public BoolComposite<CacheItem<QueryOrder>> SelectedOrder
		{
			get => _selectedOrder;
            set
			{
				// Unlike QueryOrders there is no equality check, so assigning the same row again
				// still raises both notifications.
				_selectedOrder = value;
				OnPropertyChanged(nameof(SelectedOrder));
				// Sends the view as the sender and the unwrapped QueryOrder, or null when the
				// selection is cleared.
				SelectedOrderChanged?.Invoke(_view, new SelectedOrderChangedEventArgs(SelectedOrder?.Entity.Value));
			}
		}

		private ICommand _sendQuoteCommand;

		private ICommand _doubleClickCommand;

        public CompQuoteOrderSummaryViewModel(CompQuoteOrderSummary view, IDataCenterContext dataCenterContext, ICoreContext coreContext, ILoggerContext loggerContext, IContext context) : base(loggerContext)
        {
            _view = view;
            // Message names are the class name plus a suffix, for example
            // "CompQuoteOrderSummaryViewModelRefresh", so senders must use exactly that string.
            Singleton<HFMessageContext>.Instance.Register<bool>(this, nameof(CompQuoteOrderSummaryViewModel) + "Refresh", Refresh);
            Singleton<HFMessageContext>.Instance.Register<CacheItem<QueryOrder>>(this, nameof(CompQuoteOrderSummaryViewModel) + "RefreshOrder", RefreshOrder);
            _view.IsVisibleChanged += CompQuoteOrderViewModelBase_IsVisibleChanged;
            _dataCenterContext = dataCenterContext;
            _coreContext = coreContext;
            _context = context;
            _cacheQueryOrderManager = _coreContext.CacheContext?.Get<QueryOrder>("TQueryOrder");
        }

        private void RefreshOrder(CacheItem<QueryOrder> obj)
        {
            // Rewraps the incoming key and value in a new CacheItem and upserts it; the grid only
            // shows the change after the next query.
            _cacheQueryOrderManager?.AddOrUpdate(new List<CacheItem<QueryOrder>> { new CacheItem<QueryOrder>(obj.Key, obj.Value) });
        }

        private void Refresh(bool obj)
        {
            // A false payload is ignored; only true triggers a reload.
            if (obj)
            {
                RefreshQueryQuoteOrders(GetRequestParams());
            }
        }

        private void CompQuoteOrderViewModelBase_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Loads once on the first time the view becomes visible; IsLoaded blocks reloads on
            // later show and hide cycles.
            if (e.NewValue.Equals(true) && !this.IsLoaded)
            {
                this.IsLoaded = true;
                RefreshQueryQuoteOrders(GetRequestParams());
            }
        }

        protected override bool IsNormalEmptyQuery => false;

        protected override bool IsAdvancedEmptyQuery => false;

        protected override bool canQueryExecute()
        {
            // Querying is always allowed, whatever filters are set.
            return true;
        }

		#region 命令

		protected override void OnQueryCommand()
        {
            var request = GetRequestParams();
            RefreshQueryQuoteOrders(request);
        }

		protected override void OnResetQueryInfoCommand()
		{
		}

		public ICommand SendQuoteCommand
		{
			get
			{
                if (this._sendQuoteCommand == null)
                    this._sendQuoteCommand = new RelayCommand<object>(new Action<object>(this.OnSendQuoteCommand), new Func<object, bool>(this.CanSendQuoteCommand));
                return this._sendQuoteCommand;
			}
		}

        private bool CanSendQuoteCommand(object orders)
        {
            var result = false;
            if (orders != null)
            {
                if (orders is IList p)
                {
                    // Flattens the selected grid rows to their QueryOrder values so the status
                    // checks below can read them directly.
                    var entities = p.Cast<BoolComposite<CacheItem<QueryOrder>>>().Select(item => item.Entity)?.Select(item => item.Value)?.ToList();
                    if (entities != null && entities.Any())
                    {
                        QueryOrder queryOrder = null;
                        // With exactly one selected row that row is checked; with several, only
                        // the grid's current SelectedItem counts, so the other selected rows are
                        // not considered.
                        if (entities.Count() == 1)
                        {
                            queryOrder = entities[0];
                        }
                        else
                        {
                            queryOrder = (_view.Grid.SelectedItem as BoolComposite<CacheItem<QueryOrder>>)?.Entity?.Value;
                        }
                        if (queryOrder != null)
                        {
                            // 只有已发布状态，且不是自己发出去的单，才可以核实
                            if (queryOrder.OrderStatus == OrderStatus.WaitExecute && (queryOrder.QuoteSide == null || queryOrder.QuoteSide == 1 || queryOrder.QuoteSide == 0))
                            {
                                result = true;
                            }
                        }
                    }
                }
            }
            return result;
        }

        private void OnSendQuoteCommand(object orders)
        {
            if (orders != null)
            {
                if (orders is IList p)
                {
                    // Same row choice as CanSendQuoteCommand, but this keeps the CacheItem so its
                    // key travels with the message.
                    var entities = p.Cast<BoolComposite<CacheItem<QueryOrder>>>().Select(item => item.Entity)?.ToList();
                    if (entities != null && entities.Any())
                    {
                        CacheItem<QueryOrder> queryOrder = null;
                        if (entities.Count() == 1)
                        {
                            queryOrder = entities[0];
                        }
                        else
                        {
                            queryOrder = (_view.Grid.SelectedItem as BoolComposite<CacheItem<QueryOrder>>)?.Entity;
                        }
                        if (queryOrder != null && queryOrder != null)
                        {
                            // 只有已发布状态，且不是自己发出去的单，才可以核实
                            if (queryOrder.Value.OrderStatus == OrderStatus.WaitExecute && (queryOrder?.Value.QuoteSide == null || queryOrder.Value.QuoteSide == 1 || queryOrder.Value.QuoteSide == 0))
                            {
                                // Only one order is sent even when several rows are selected; the
                                // message token is the string "SendQuoteCommand".
                                Singleton<HFMessageContext>.Instance.Send(new QueryOrderMessage() { QueryOrderInfoList = new List<CacheItem<QueryOrder>>() { queryOrder } }, nameof(SendQuoteCommand));
                            }
                        }
                    }
                }
            }
        }

        public ICommand DoubleClickCommand
        {
            get
            {
                if (this._doubleClickCommand == null)
                    this._doubleClickCommand = new RelayCommand<object>(new Action<object>(this.ExecuteDoubleClickCommand), new Func<object, bool>(this.CanExecuteDoubleClickCommand));
                return this._doubleClickCommand;
            }
        }

        private bool CanExecuteDoubleClickCommand(object param)
        {
            // Wrapping the double-clicked row in a one-item list makes CanSendQuoteCommand take
            // its single-row branch, so the clicked row is checked rather than the grid selection.
            if (param is BoolComposite<CacheItem<QueryOrder>> p)
            {
                return CanSendQuoteCommand(new List<BoolComposite<CacheItem<QueryOrder>>>() { p });
            }
            return false;
        }

        private void ExecuteDoubleClickCommand(object param)
        {
            if (param is BoolComposite<CacheItem<QueryOrder>> p)
            {
                OnSendQuoteCommand(new List<BoolComposite<CacheItem<QueryOrder>>>() { p });
            }
        }
		#endregion

		private void RefreshQueryQuoteOrders(object request)
        {
            List<CacheItem<QueryOrder>> cacheQueryOrderList = new List<CacheItem<QueryOrder>>();
            // The first delegate fills cacheQueryOrderList, and the second replaces QueryOrders
            // with a new collection built from that list.
            LoadingViewModelEx.BusyAndAsyncExecute(this, 0, () =>
            {
                // The loader below turns the service result into CacheItems keyed by OrderNo, and
                // QuerySelector is passed along to filter the cached items.
                cacheQueryOrderList = _cacheQueryOrderManager?.Query(ServiceFunctions.QueryMyExecuteOrder, request, () =>
                {
                    var result = new List<CacheItem<QueryOrder>>();
                    var dataCenterResult = _dataCenterContext.OrderService.QueryMyExecuteOrder(request);
                    var orders = dataCenterResult?.result;
                    // A call with no result yields an empty list rather than failing, and missing
                    // rows are treated the same way.
                    if (orders == null)
                    {
                        return result;
                    }
                    result.AddRange(orders.rows?.Select(item => new CacheItem<QueryOrder>(item.OrderNo, item)) ?? Enumerable.Empty<CacheItem<QueryOrder>>());
                    return result;
                }, QuerySelector, true).ToList();
            }, () =>
            {
                this.QueryOrders = new ObservableCollection<BoolComposite<CacheItem<QueryOrder>>>(BoolCompositeEx.Create(cacheQueryOrderList));
            });
        }

        private object GetRequestParams()
        {
            // Every query sends this same single large page; the panel filters are not part of the
            // request and are applied by QuerySelector.
            return new
            {
                maxRow = 100000,
                maxPage = 1
            };
        }

        private Func<CacheItem<QueryOrder>, bool> QuerySelector
        {
            get
            {
                // Each check rejects an order on a mismatch; a filter list with no entries places
                // no restriction, so with every list empty only the date, user, status and bond
                // checks apply.
                return cache =>
                {
                    // Rejecting values below and above the current DateTime.Now.ToStringIntTime()
                    // value leaves only orders whose TradeDate equals it.
                    if (cache.Value.TradeDate < DateTime.Now.ToStringIntTime() || cache.Value.TradeDate > DateTime.Now.ToStringIntTime()) return false;
                    // ExecuteUserId is compared as a string with the logged-in UserNo, so only
                    // orders the current user executes remain.
                    if (cache.Value.ExecuteUserId?.ToString() != _context.UserNo) return false;
                    // Orders whose status value is below 10 are dropped.
                    if (cache.Value.OrderStatus < 10) return false;
                    if (this.PortfolioIdListForReq.Count >= 1 && !this.PortfolioIdListForReq.Exists(x => x.portfolio_id == cache.Value.PortfolioId)) return false;
                    if (this.ExecuteUserListForReq.Count >= 1 && !this.ExecuteUserListForReq.Exists(x => x.user_id == cache.Value.DirectUserId)) return false;
                    // A trade-rival entry matches either through its external counterparty number
                    // against CtpyNo or through its internal portfolio against InnerPortfolioId;
                    // the order is dropped only when neither kind matches.
                    if (this.TradeRivalListForReq.Count >= 1 && !this.TradeRivalListForReq.Exists(x => x.ExtCP != null ? x.ExtCP?.ctpy_no == cache.Value.CtpyNo : false) && !this.TradeRivalListForReq.Exists(x => x.IntCP != null ? x.IntCP?.portfolio_id == cache.Value.InnerPortfolioId : false)) return false;
                    if (this.MarketNoListForReq.Count >= 1 && !this.MarketNoListForReq.Exists(x => x.Key == cache.Value.MarketNo)) return false;
                    if (this.OrderStatusListForReq.Count >= 1 && !this.OrderStatusListForReq.Exists(x => x.Key == cache.Value.OrderStatus)) return false;
                    // When quoteSide has a non-empty string form, the order's QuoteSide must equal
                    // it.
                    if (!string.IsNullOrEmpty(quoteSide.ToString()) && quoteSide != cache.Value.QuoteSide) return false;
                    if (this.BusinTypeListForReq.Count >= 1 && !this.BusinTypeListForReq.Exists(x => x.Key == cache.Value.BusinType)) return false;
                    if (this.InbkQuoteMethodListForReq.Count >= 1 && !this.InbkQuoteMethodListForReq.Exists(x => x.Key == cache.Value.InbkQuoteMethod)) return false;
                    if (this.SettleDateRuleListForReq.Count() >= 1 && !this.SettleDateRuleListForReq.Exists(x => x.Key == cache.Value.SettleDateRule)) return false;
                    if (this.EntrustDirectionForReq.Count() >= 1 && !this.EntrustDirectionForReq.Exists(x => x.Key == cache.Value.EntrustDirection)) return false;
                    if (SelectedBond != null && cache.Value.SecurityCode != SelectedBond?.SecurityCode) return false;
                    if (this.CounterPartyTraderListForReq.Count() >= 1 && !this.CounterPartyTraderListForReq.Exists(x => x.ctpy_trader_no == cache.Value.RivalTraderCode)) return false;
                    // Substring match on the trimmed input, so "  123 " keeps order "A1234".
                    if (!string.IsNullOrEmpty(this.OrderNo) && !cache.Value.OrderNo.Contains(this.OrderNo.Trim())) return false;
                    if (this.ClearTypeListForReq.Count >= 1 && !this.ClearTypeListForReq.Exists(x => x.Key == cache.Value.ClearType)) return false;

                    return true;
                };
            }
        }
	}
}
