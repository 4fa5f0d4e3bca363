/*
 * Displays the orders of a selected combination in a grid and lets the user send a quote for one
 * waiting order. Orders are loaded through the "TQueryOrder" cache manager. Loads are started by
 * the first time the view becomes visible, by the query command, by a
 * "CompCombOrderSummaryViewModelRefresh" message, or by SearchOrderByCombCode. Only a Combination
 * request makes the cache factory return orders, grouped by the combination's type. The result is
 * then cut down to the orders that factory produced. Sending posts a QueryOrderMessage under
 * "SendQuoteCommand". Both the send button and a grid double-click share the same eligibility
 * rules.
 */
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility;
using Alnonex.Framework.Utility.Extensions;
using ZALRIREN.Framework.Core;
using ZALRIREN.Framework.Core.Cache;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Request;
using ZALRIREN.Framework.FCClientInfrastructure.Wpf;
using ZALRIREN.Framework.Models;
using ZALRIREN.Framework.Models.CommonModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ZALRIREN.Framework.DataCenter;
using System.Collections.ObjectModel;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// View model behind CompCombOrderSummary. It reads its view's grid selection when several rows
    /// are passed to the send command, so _view must be the view that owns that grid.
    /// </summary>
    public class CompCombOrderSummaryViewModel : FCQueryViewModel
    {
        #region 内部变量

        /// <summary>
        /// 成交单缓存管理。
        /// </summary>
        private ICacheManager<QueryOrder> _cacheQueryOrderManager;

        #region 字段

        /// <summary>
        /// 视图对象。
        /// </summary>
        protected CompCombOrderSummary _view;

        /// <summary>
        /// 数据中心.
        /// </summary>
        protected IDataCenterContext _dataCenterContext;

        /// <summary>
        /// IContext
        /// </summary>
        private readonly IContext _context;

        /// <summary>
        /// 内核中心.
        /// </summary>
        protected readonly ICoreContext _coreContext;

        /// <summary>
        /// Backing field for QueryOrders; replaced as a whole on each refresh rather than edited in
        /// place.
        /// </summary>
        private ObservableCollection<BoolComposite<CacheItem<QueryOrder>>> _queryOrders;

        #endregion

        #endregion

        #region 外部接口属性

        /// <summary>
        /// Bound list of wrapped cache items; setting a different instance raises PropertyChanged,
        /// setting the same instance does nothing.
        /// </summary>
        public ObservableCollection<BoolComposite<CacheItem<QueryOrder>>> QueryOrders
        {
            get => _queryOrders;
            set
            {
                if (_queryOrders != value)
                {
                    _queryOrders = value;
                    this.OnPropertyChanged(nameof(QueryOrders));
                }
            }
        }

        /// <summary>
        /// 选中的订单。
        /// </summary>
        public SelectedOrderChangedEventHandler SelectedOrderChanged;

        /// <summary>
        /// Backing field for SelectedOrder.
        /// </summary>
        private BoolComposite<CacheItem<QueryOrder>> _selectedOrder;

        public BoolComposite<CacheItem<QueryOrder>> SelectedOrder
        {
            get { return _selectedOrder; }
            set
            {
                _selectedOrder = value;
                this.OnPropertyChanged(nameof(SelectedOrder));
                // Fires on every set, even when the value is unchanged; the sender is the view,
                // and the argument is the order's QueryOrder, or null when the selection is
                // cleared.
                SelectedOrderChanged?.Invoke(_view, new SelectedOrderChangedEventArgs(this.SelectedOrder?.Entity.Value));

            }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="view">视图对象。</param>
        public CompCombOrderSummaryViewModel(CompCombOrderSummary view,IDataCenterContext dataCenterContext, ICoreContext coreContext, ILoggerContext loggerContext, IContext context) : base(loggerContext)
        {
            _view = view;
            // A true payload reloads the grid with the default request; false is ignored by
            // Refresh.
            Singleton<HFMessageContext>.Instance.Register<bool>(this, "CompCombOrderSummaryViewModelRefresh", this.Refresh, false);
            // Pushes a single order into the cache manager so an already loaded list can pick up
            // the change.
            Singleton<HFMessageContext>.Instance.Register<CacheItem<QueryOrder>>(this, "CompCombOrderSummaryViewModelRefreshOrder", this.RefreshOrder, false);
            // _view was assigned just above, so the handler can be attached here; it drives the
            // first load.
            _view.IsVisibleChanged += CompQuoteOrderViewModelBase_IsVisibleChanged;
            _dataCenterContext = dataCenterContext;
            _coreContext = coreContext;
            _context = context;
            // Stays null when the core context has no cache context, and every cache use below is
            // null-conditional.
            _cacheQueryOrderManager = _coreContext.CacheContext?.Get<QueryOrder>("TQueryOrder");
        }

        private void RefreshOrder(CacheItem<QueryOrder> obj)
        {
            // Wraps the incoming item in a new CacheItem with the same key and value and hands it
            // over as a one-element batch.
            _cacheQueryOrderManager?.AddOrUpdate(new List<CacheItem<QueryOrder>>() { new CacheItem<QueryOrder>(obj.Key, obj.Value) });
        }

        /// <summary>
        /// 刷新组合交易。
        /// </summary>
        private void Refresh(bool obj)
        {
            // Only a true payload triggers a reload.
            if (obj)
            {
                this.RefreshQueryQuoteOrders(this.GetRequestParams());
            }
        }

        private void CompQuoteOrderViewModelBase_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Loads once, on the first time the view turns visible; later visibility changes do
            // not reload because IsLoaded stays true.
            if (e.NewValue.Equals(true) && !this.IsLoaded)
            {
                this.IsLoaded = true;
                this.RefreshQueryQuoteOrders(this.GetRequestParams());
            }
        }
        #endregion

        protected override bool IsNormalEmptyQuery => false;

        protected override bool IsAdvancedEmptyQuery => false;

        #region 命令

        /// <summary>
        /// 是否可以执行查询请求。
        /// </summary>
        protected override bool canQueryExecute()
        {
            return true;
        }

        /// <summary>
        /// 查询命令。
        /// </summary>
        protected override void OnQueryCommand()
        {
            // Uses the default paged request, which is not a Combination, so the cache factory
            // yields no orders for it.
            var requestModel = this.GetRequestParams();
            this.RefreshQueryQuoteOrders(requestModel);
        }

        /// <summary>
        /// 处理重置查询条件命令。
        /// </summary>
        protected override void OnResetQueryInfoCommand()
        {
        }

        private ICommand _sendQuoteCommand;


        /// <summary>
        /// 发送报价
        /// </summary>
        public ICommand SendQuoteCommand
        {
            get
            {
                // Created lazily on first access and reused afterwards; the command parameter is
                // expected to be the grid's selected-items list.
                return _sendQuoteCommand ??
                       (_sendQuoteCommand =
                           new RelayCommand<object>(this.OnSendQuoteCommand, this.CanSendQuoteCommand));
            }
        }

        /// <summary>
        /// Returns true only for exactly one resolvable order whose status is WaitExecute and whose
        /// QuoteSide is null, 0 or 1. Null, a non-list parameter or an empty list returns false.
        /// </summary>
        private bool CanSendQuoteCommand(object orders)
        {
            var canSendResult = false;
            if (orders != null)
            {
                // The list items are cast to the wrapper type; an item of another type makes Cast
                // throw when the list is enumerated.
                var selectedOrders = orders as IList;

                var selectedOrderList = selectedOrders?.Cast<BoolComposite<CacheItem<QueryOrder>>>().Select(p => p.Entity)
                    .Select(p => p.Value).ToList();
                if (selectedOrderList != null && selectedOrderList.Any())
                {
                    QueryOrder selectedOrderItem = null;
                    if (selectedOrderList.Count() == 1)
                    {
                        selectedOrderItem = selectedOrderList[0];
                    }
                    else
                    {
                        // With several rows selected, the grid's current SelectedItem decides. For
                        // example, if three rows are selected and the current row is the second,
                        // only that row is checked.
                        selectedOrderItem = (_view.Grid.SelectedItem as BoolComposite<CacheItem<QueryOrder>>)?.Entity?.Value;
                    }
                    if (selectedOrderItem != null)
                    {
                        if (selectedOrderItem.OrderStatus == OrderStatus.WaitExecute)
                        {
                            // QuoteSide values other than null, 0 and 1 block sending.
                            if (selectedOrderItem.QuoteSide == null ||
                                selectedOrderItem.QuoteSide == 1 ||
                                selectedOrderItem.QuoteSide == 0)
                            {
                                canSendResult = true;
                            }
                        }
                    }
                }
            }

            return canSendResult;
        }

        /// <summary>
        /// Repeats the checks of CanSendQuoteCommand, so a direct call cannot send an ineligible
        /// order, then sends the chosen item as a one-element list.
        /// </summary>
        private void OnSendQuoteCommand(object orders)
        {
            if (orders != null)
            {
                var selectedOrders = orders as IList;

                var selectedOrderList = selectedOrders?.Cast<BoolComposite<CacheItem<QueryOrder>>>().Select(p => p.Entity).ToList();
                if (selectedOrderList != null && selectedOrderList.Any())
                {
                    CacheItem<QueryOrder> selectedQuoteOrder = null;
                    if (selectedOrderList.Count() == 1)
                    {
                        selectedQuoteOrder = selectedOrderList[0];
                    }
                    else
                    {
                        selectedQuoteOrder = (_view.Grid.SelectedItem as BoolComposite<CacheItem<QueryOrder>>)?.Entity;
                    }
                    // Pattern match also rejects null, so a multi-selection with no current grid
                    // row sends nothing.
                    if (selectedQuoteOrder is CacheItem<QueryOrder> selectedOrderItem)
                    {
                        if (selectedOrderItem?.Value.OrderStatus == OrderStatus.WaitExecute)
                        {
                            if (selectedOrderItem.Value.QuoteSide == null ||
                                selectedOrderItem.Value.QuoteSide == 1 ||
                                selectedOrderItem.Value.QuoteSide == 0)
                            {
                                // Message name "SendQuoteCommand" is the channel receivers must
                                // register for; the payload carries the whole cache item, key
                                // included.
                                Singleton<HFMessageContext>.Instance.Send(new QueryOrderMessage
                                {
                                    QueryOrderInfoList = new List<CacheItem<QueryOrder>>() { selectedOrderItem }
                                }, "SendQuoteCommand");
                            }
                        }
                    }
                }

            }


        }


        /// <summary>
        /// Lazily created double-click command; its parameter is a single row object, not a list.
        /// </summary>
        private ICommand _doubleClickCommand;
        public ICommand DoubleClickCommand
        {
            get
            {
                return _doubleClickCommand ??
                       (_doubleClickCommand =
                           new RelayCommand<object>(this.ExecuteDoubleClickCommand, this.CanExecuteDoubleClickCommand));
            }
        }

        /// <summary>
        /// Wraps the row in a one-element list so the single-order branch of CanSendQuoteCommand
        /// applies and the grid's current selection is not consulted.
        /// </summary>
        private bool CanExecuteDoubleClickCommand(object param)
        {
            if (param is BoolComposite<CacheItem<QueryOrder>> selectedOrder)
            {
                return CanSendQuoteCommand(new List<BoolComposite<CacheItem<QueryOrder>>>() { selectedOrder });
            }
            return false;
        }

        /// <summary>
        /// Same wrapping as the can-execute check, so a double-click sends exactly the clicked row.
        /// </summary>
        private void ExecuteDoubleClickCommand(object param)
        {
            if (param is BoolComposite<CacheItem<QueryOrder>> selectedOrder)
            {
                OnSendQuoteCommand(new List<BoolComposite<CacheItem<QueryOrder>>>() { selectedOrder });
            }


        }
        #endregion


        #region 方法
        /// <summary>
        /// Event handler for combination selection; the combination itself becomes the request,
        /// which is the only request type that produces orders.
        /// </summary>
        public void SearchOrderByCombCode(object sender, SelectedCombChangedEventArgs e)
        {
            RefreshQueryQuoteOrders(this.GetRequestParams(e.SelectedComb));
        }
        /// <summary>
        /// Cached result of ReadCombinationFromExcel; null until a read returns at least one row.
        /// </summary>
        private List<QueryCombOrder> queryCombOrders;

        /// <summary>
        /// 读取 Excel 文件中的组合交易数据。
        /// </summary>
        private List<QueryCombOrder> ReadCombinationFromExcel()
        {
            // 如果 queryCombOrders 已加载，直接返回
            if (queryCombOrders != null)
            {
                // Later calls reuse the first non-empty result; the file is not re-read.
                return queryCombOrders;
            }

            var combCloseList = new List<QueryCombOrder>();

            // 读取 Excel 文件
            var resConfigPath = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, @"Resource\Config\");
            DataTable dataTable;
            // Reads sheet "订单信息数据" of "组合交易数据.xlsx" under Resource\Config in the application base
            // directory. The false argument is passed through to ExcelFileOperate.
            var tResult = ExcelFileOperate.ExcelOrCsvToDataTable(
                out dataTable,
                Path.Combine(resConfigPath, "组合交易数据.xlsx"),
                "订单信息数据",
                false
            );

            // 如果 Excel 解析失败或为空，返回空列表
            if (dataTable == null || !tResult)
            {
                // A failed or missing read returns an empty list without caching it, so the next
                // call tries the file again.
                return combCloseList;
            }

            // 遍历 DataTable 的每一行，构造 QueryCombOrder 对象
            foreach (DataRow row in dataTable.Rows)
            {
                var queryCombCloseInfo = new QueryCombOrder
                {
                    CombCode = row.Field<string>("组合编号"),
                    CombName = row.Field<string>("组合"),
                    OrderNo = row.Field<string>("订单编号"),
                    CtpyName = row.Field<string>("交易对手"),
                    RivalTraderName = row.Field<string>("对手方交易员"),
                };
                queryCombCloseInfo.OrderNo = row.Field<string>("债券");
                // Both yield properties come from the same column; Field<double> requires the cell
                // to hold a double before the cast to decimal.
                queryCombCloseInfo.MaturityYield = (decimal)row.Field<double>("到期/行权收益率");
                queryCombCloseInfo.ExerciseYield = (decimal)row.Field<double>("到期/行权收益率");
                queryCombCloseInfo.Remark = row.Field<string>("备注");
                combCloseList.Add(queryCombCloseInfo);
            }

            // 缓存读取的数据
            if (combCloseList.Count > 0)
            {
                // Only a non-empty list is stored, so an empty sheet does not block later reads.
                queryCombOrders = combCloseList;
            }
            return combCloseList;
        }

        #region 私有方法

        /// <summary>
        /// 刷新查询报价单。
        /// </summary>
        /// <param name="request">请求对象。</param>
        private void RefreshQueryQuoteOrders(object request)
        {
            // Both lists are filled by the busy delegate and read by the completion delegate that
            // follows it.
            var cacheQueryOrderList = new List<CacheItem<QueryOrder>>();
            var fakeOrderCode = new List<string>();
            // The first delegate runs the cache query. The second delegate replaces QueryOrders
            // with the filtered result.
            LoadingViewModelEx.BusyAndAsyncExecute(this, 0, () =>
            {
                // The factory delegate builds the items for this request, QuerySelector filters
                // them, and the final ToList copies the result.
                cacheQueryOrderList = _cacheQueryOrderManager?.Query(ServiceFunctions.TQueryCombOrder, request, () =>
                  {
                      var ret = new List<CacheItem<QueryOrder>>();
                      // Any non-Combination request, such as the default paged request, returns an
                      // empty list.
                      if (!(request is Combination combination))
                      {
                          //组合为空时 返回空列表
                          return ret;
                      }
                      if (combination is Combination)
                      {
                          var orderList = new List<QueryOrder>();
                          // "债券撮合" adds two batches with producer arguments 1,1,1 and 1,2,1;
                          // "资金撮合" adds 2,3,1 and 2,4,1; any other type adds nothing.
                          switch (combination.CombType)
                          {
                              case "债券撮合":
                                  orderList.AddRange(QueryOrderFakeDataProducer.ProduceFakeCombOrderData(1, 1, 1));
                                  orderList.AddRange(QueryOrderFakeDataProducer.ProduceFakeCombOrderData(1, 2, 1));
                                  break;
                              case "资金撮合":
                                  orderList.AddRange(QueryOrderFakeDataProducer.ProduceFakeCombOrderData(2, 3, 1));
                                  orderList.AddRange(QueryOrderFakeDataProducer.ProduceFakeCombOrderData(2, 4, 1));
                                  break;
                          }
                          // Records the produced order numbers so the completion step can keep
                          // only these keys.
                          fakeOrderCode.AddRange(orderList.Select(x => x.OrderNo));
                          // Each order is keyed by its OrderNo; the same key is what the
                          // completion filter matches against.
                          ret.AddRange(orderList?.Select(item => new CacheItem<QueryOrder>(item.OrderNo, item)));
                      }
                      return ret;
                  }, QuerySelector, true).ToList();
            }, () =>
            {
                // Keeps only items whose key the factory recorded. If the factory did not run
                // during this call, the key list is empty and the grid is cleared.
                QueryOrders = new ObservableCollection<BoolComposite<CacheItem<QueryOrder>>>
                  (BoolCompositeEx.Create(cacheQueryOrderList.Where(x=>fakeOrderCode.Contains(x.Key))));
            }, -1);

        }

        /// <summary>
        /// Default request with the numbers 100000 and 1, as used by refresh, visibility and the
        /// query command.
        /// </summary>
        private object GetRequestParams()
        {
            return new RequestExp<int, int>(100000, 1);
        }

        /// <summary>
        /// Passes the combination through unchanged, so the factory can recognize it by type.
        /// </summary>
        private object GetRequestParams(Combination combination)
        {
            return combination;
        }
        #endregion

        /// <summary>
        /// 成交单查询选择器。
        /// </summary>
        private Func<CacheItem<QueryOrder>, bool> QuerySelector
        {
            get
            {
                // An item passes only if all of these hold. Its TradeDate equals today's integer
                // date, its ExecuteUserId matches the context's UserNo, and its OrderStatus is at
                // least 10. It must also meet every filter list that has entries; an empty list
                // means no restriction on that field.
                return cache =>
                {
                    //交易日为当天；
                    if (cache.Value.TradeDate < DateTime.Now.ToStringIntTime() ||
                        cache.Value.TradeDate > DateTime.Now.ToStringIntTime())
                    {
                        return false;
                    }
                    //执行人为当前用户；
                    if (cache.Value.ExecuteUserId?.ToString() != _context.UserNo)
                    {
                        return false;
                    }
                    //订单状态为所有含“待”和“拒绝”字样订单之外的其他订单；
                    if (cache.Value.OrderStatus < 10)
                    {
                        return false;
                    }
                    //投资组合、执行人、交易对手、市场、订单状态、订单类型、询价方式、清算速度、交易对手交易员、债券、成交单方向、期限/剩余期限查询条件复选，空全部开放，表示不做限制；
                    if (PortfolioIdListForReq.Count >= 1 &&
                        !PortfolioIdListForReq.Exists(x => x.portfolio_id == cache.Value.PortfolioId))
                    {
                        return false;
                    }
                    if (ExecuteUserListForReq.Count >= 1 &&
                        !ExecuteUserListForReq.Exists(x => x.user_id == cache.Value.DirectUserId))
                    {
                        return false;
                    }
                    if (TradeRivalListForReq.Count >= 1)
                    {
                        // A counterparty filter matches either an external party by ctpy_no or an
                        // internal party by portfolio id; either match is enough.
                        var extCPExist = TradeRivalListForReq.Exists(x => x.ExtCP != null && x.ExtCP?.ctpy_no == cache.Value.CtpyNo);
                        var intCPExist = TradeRivalListForReq.Exists(x =>
                            x.IntCP != null && x.IntCP?.portfolio_id == cache.Value.InnerPortfolioId);
                        if (!extCPExist && !intCPExist)
                        {
                            return false;
                        }
                    }
                    if (MarketNoListForReq.Count >= 1 &&
                        !MarketNoListForReq.Exists(x => x.Key == cache.Value.MarketNo))
                    {
                        return false;
                    }
                    if (OrderStatusListForReq.Count >= 1 &&
                        !OrderStatusListForReq.Exists(x => x.Key == cache.Value.OrderStatus))
                    {
                        return false;
                    }
                    // The side filter applies whenever quoteSide converts to a non-empty string;
                    // items must then have an equal QuoteSide.
                    if (!string.IsNullOrEmpty(quoteSide.ToString()))
                    {
                        if (!cache.Value.QuoteSide.Equals(quoteSide))
                        {
                            return false;
                        }
                    }
                    if (BusinTypeListForReq.Count >= 1 &&
                        !BusinTypeListForReq.Exists(x => x.Key == cache.Value.BusinType))
                    {
                        return false;
                    }
                    if (InbkQuoteMethodListForReq.Count >= 1 &&
                        !InbkQuoteMethodListForReq.Exists(x => x.Key == cache.Value.InbkQuoteMethod))
                    {
                        return false;
                    }
                    if (SettleDateRuleListForReq.Count() >= 1 &&
                        !SettleDateRuleListForReq.Exists(x => x.Key == cache.Value.SettleDateRule))
                    {
                        return false;
                    }
                    if (EntrustDirectionForReq.Count() >= 1 &&
                        !EntrustDirectionForReq.Exists(x => x.Key == cache.Value.EntrustDirection))
                    {
                        return false;
                    }
                    // A selected bond restricts items to its exact SecurityCode.
                    if (SelectedBond != null && cache.Value.SecurityCode != SelectedBond.SecurityCode)
                    {
                        return false;
                    }

                    if (CounterPartyTraderListForReq.Count() >= 1 &&
                        !CounterPartyTraderListForReq.Exists(x => x.ctpy_trader_no == cache.Value.RivalTraderCode))
                    {
                        return false;
                    }

                    //根据订单号查询
                    if ((!string.IsNullOrEmpty(OrderNo) && !cache.Value.OrderNo.Contains(OrderNo.Trim())))
                    {
                        // The order number filter is a trimmed substring test. For example, "123 "
                        // keeps an item numbered "A1234".
                        return false;
                    }

                    // 清算方式的查询条件
                    if (ClearTypeListForReq.Count >= 1 &&
                        !ClearTypeListForReq.Exists(x => x.Key == cache.Value.ClearType))
                    {
                        return false;
                    }
                    // Reached only when no filter rejected the item.
                    return true;
                };
            }
        }
        #endregion
    }
}
