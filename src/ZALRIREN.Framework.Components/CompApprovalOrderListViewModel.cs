using Alnonex.Framework.Api;
using ZALRIREN.Framework.Core;
using ZALRIREN.Framework.Core.Cache;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Request;
using ZALRIREN.Framework.FCClientInfrastructure.Wpf;
using ZALRIREN.Framework.Models;
using ZALRIREN.Framework.Models.CommonModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// View model shared by the approval list, its search bar and the detail tab: it queries the
    /// orders to approve with the search bar's conditions, keeps them in the "TApprovalOrder"
    /// cache, and reads the approval log of the selected order.
    /// </summary>
    public class CompApprovalOrderListViewModel : FCQueryViewModel
    {
        private readonly ICacheManager<ApprovalOrder> _cacheApprovalOrderManager;
        /// <summary>
        /// The DataService context.
        /// </summary>
        protected IDataCenterContext _dataCenterContext;

        private ObservableCollection<BoolComposite<CacheItem<ApprovalOrder>>> _approvalOrders;
        private BoolComposite<CacheItem<ApprovalOrder>> _selectedApprovalOrder;
        private ObservableCollection<ApprovalDetail> _approvalDetails;
        private int? _businType;
        private int? _orderStatus;

        public CompApprovalOrderListViewModel(CompApprovalOrderList view, IContext context, IDataCenterContext dataCenterContext, ICoreContext coreContext,
            ILoggerContext loggerContext) : base(loggerContext)
        {
            _dataCenterContext = dataCenterContext;
            // When CacheContext is null, the manager is null and every query gives an empty list.
            _cacheApprovalOrderManager = coreContext.CacheContext?.Get<ApprovalOrder>("TApprovalOrder");
        }

        /// <summary>
        /// 审批订单列表
        /// </summary>
        public ObservableCollection<BoolComposite<CacheItem<ApprovalOrder>>> ApprovalOrders
        {
            get => _approvalOrders;
            set
            {
                if (_approvalOrders != value)
                {
                    _approvalOrders = value;
                    OnPropertyChanged("ApprovalOrders");
                }
            }
        }

        /// <summary>
        /// 选中的审批订单; each new selection reads its approval log.
        /// </summary>
        public BoolComposite<CacheItem<ApprovalOrder>> SelectedApprovalOrder
        {
            get => _selectedApprovalOrder;
            set
            {
                // Only a different reference reloads the log. Selecting the same row again sends
                // no new query.
                if (_selectedApprovalOrder != value)
                {
                    _selectedApprovalOrder = value;
                    OnPropertyChanged("SelectedApprovalOrder");
                    RefreshApprovalDetails();
                }
            }
        }

        /// <summary>
        /// 选中订单的审批记录
        /// </summary>
        public ObservableCollection<ApprovalDetail> ApprovalDetails
        {
            get => _approvalDetails;
            set
            {
                if (_approvalDetails != value)
                {
                    _approvalDetails = value;
                    OnPropertyChanged("ApprovalDetails");
                }
            }
        }

        /// <summary>
        /// 业务类型; null puts no restriction.
        /// </summary>
        public int? BusinType
        {
            get => _businType;
            set
            {
                if (_businType != value)
                {
                    _businType = value;
                    OnPropertyChanged("BusinType");
                }
            }
        }

        /// <summary>
        /// 订单状态; null puts no restriction.
        /// </summary>
        public int? OrderStatus
        {
            get => _orderStatus;
            set
            {
                if (_orderStatus != value)
                {
                    _orderStatus = value;
                    OnPropertyChanged("OrderStatus");
                }
            }
        }

        protected override void OnLoaded()
        {
            // The list, the search bar and the detail tab each hold this view model, so only the
            // first of them to load queries.
            if (!IsLoaded)
            {
                IsLoaded = true;
                RefreshApprovalOrders();
            }
        }

        /// <summary>
        /// The query command always queries again, unlike OnLoaded, which queries once.
        /// </summary>
        protected override void OnQueryCommand()
        {
            RefreshApprovalOrders();
        }

        /// <summary>
        /// The search bar's conditions as the server takes them; the order number has no server
        /// field and is matched in QuerySelector.
        /// </summary>
        private QueryOrderCondition GetRequestParams()
        {
            // A null list means no filter on that field; a single chosen value is sent as a
            // one-item list.
            return new QueryOrderCondition
            {
                SecurityCode = SelectedBond?.SecurityCode,
                businTypeList = BusinType.HasValue ? new List<int> { BusinType.Value } : null,
                orderStatusList = OrderStatus.HasValue ? new List<int> { OrderStatus.Value } : null
            };
        }

        /// <summary>
        /// Keeps the rows the server answers for the conditions whose number holds the typed
        /// order number (trimmed, in any case); an empty number keeps them all.
        /// </summary>
        private Func<CacheItem<ApprovalOrder>, bool> QuerySelector(ICollection<string> answeredKeys)
        {
            // The answered keys are filled inside the loader, so rows cached by earlier queries
            // with other conditions are hidden. If the loader does not run, the set stays empty
            // and no row is kept.
            return cache => answeredKeys.Contains(cache.Key)
                && (string.IsNullOrWhiteSpace(OrderNo) || (cache.Value.OrderNo ?? "").IndexOf(OrderNo.Trim(), StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>
        /// Queries the server and stores its rows in the cache, keyed by order number; the list
        /// shows the stored rows that QuerySelector keeps.
        /// </summary>
        private List<CacheItem<ApprovalOrder>> QueryApprovalOrders()
        {
            var request = GetRequestParams();
            // A fresh set for each query, shared by the loader and the selector.
            var answeredKeys = new HashSet<string>();
            return _cacheApprovalOrderManager?.Query(ServiceFunctions.QueryApprovalOrder, request, () =>
            {
                // Rows are keyed by OrderNo, so two rows with the same number share one cache key.
                // A failed reply stores nothing.
                var rows = _dataCenterContext.OrderService.QueryApprovalOrder(request)?.result?.rows ?? new List<ApprovalOrder>();
                var items = rows.Select(item => new CacheItem<ApprovalOrder>(item.OrderNo, item)).ToList();
                answeredKeys.UnionWith(items.Select(item => item.Key));
                return items;
            }, QuerySelector(answeredKeys), true).ToList() ?? new List<CacheItem<ApprovalOrder>>();
        }

        private void RefreshApprovalOrders()
        {
            List<CacheItem<ApprovalOrder>> cacheApprovalOrderList = null;
            // The list is written by the first action and read by the second, so the second must
            // run after the first.
            LoadingViewModelEx.BusyAndAsyncExecute(this, 0, () =>
            {
                cacheApprovalOrderList = QueryApprovalOrders();
            }, () =>
            {
                ApprovalOrders = BoolCompositeEx.Create(cacheApprovalOrderList);
            });
        }

        private void RefreshApprovalDetails()
        {
            // Without a process instance no service call is made, and the log is set to a new
            // empty collection rather than null.
            var processInstanceId = SelectedApprovalOrder?.Entity?.Value?.ProcessInstanceId;
            if (string.IsNullOrEmpty(processInstanceId))
            {
                ApprovalDetails = new ObservableCollection<ApprovalDetail>();
                return;
            }
            LoadingViewModelEx.BusyAndServiceExecute(this, _dataCenterContext, 0, (p) =>
            {
                return p.OrderService.QueryWorkflowOperationLogs(processInstanceId);
            }, (res) =>
            {
                // A failed query shows an empty log.
                ApprovalDetails = new ObservableCollection<ApprovalDetail>((res as ServerResponse<ApprovalDetail>)?.result ?? new List<ApprovalDetail>());
            });
        }
    }
}
