/*
 * Abstract view model for the bond distribution order form. It holds the order being created and
 * the custom parameters, and exposes cancel, reset and commit commands whose reset and commit
 * bodies come from derived classes. InitBondOrder has the derived class build the order,
 * optionally copies the bond of an existing bond order, applies the derived defaults and publishes
 * the result. The host hears the portfolio and bond through two events. Derived commits can use
 * ValidateAll and the helpers that keep remarks and portfolios per menu in local user data.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility;
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Extensions;
using ZALRIREN.Framework.FCClientInfrastructure.Wpf;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 债券分销下单界面ViewModel
    /// </summary>
    public abstract class CompOrderDistriFormViewModelBase : FCViewModelBase, ICompCreateOrderOutFunction
    {
        /// <summary>
        /// Host control; CancelCommand runs its CancelCommand.
        /// </summary>
        protected CompCreateOrderDistri _view;
        /// <summary>
        /// Supplies the menu id for saved rows and the bond order id whose bond the new order
        /// takes.
        /// </summary>
        protected CompCreateOrModifyOrderDistriParameter _compCreateOrModifyOrderDistriParameter;
        protected readonly IDataCenterContext _dataCenterContext;

        /// <summary>
        /// Each command is created on first access and reused afterwards.
        /// </summary>
        private ICommand _cancelCommand;

        private ICommand _resetCommand;

        private ICommand _commitCommand;

        public CompOrderDistriFormViewModelBase(CompCreateOrderDistri view, IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompCreateOrModifyOrderDistriParameter para)
            : base(loggerContext)
        {
            _view = view;
            _compCreateOrModifyOrderDistriParameter = para;
            _dataCenterContext = dataCenterContext;
            // Each view model starts with its own new custom parameter model.
            CustomParameter = (CompCustomParameterModel)typeof(CompCustomParameterModel).New();
        }

        /// <summary>
        /// Raised with the order's portfolio id by InitBondOrder and on each PortfolioId change.
        /// </summary>
        public event Action<int?> OnChoosePortfolio;

        /// <summary>
        /// Raised with the security code and the market number, which is 0 when MarketNo is null.
        /// </summary>
        public event Action<string, int> OnChooseBond;

        /// <summary>
        /// Must return a non-null order, because InitBondOrder reads its OrderDistribution at once.
        /// </summary>
        protected abstract OrderDistriOrder BuilderOrder();

        /// <summary>
        /// Called on the built order before it becomes NewCreateOrder. The events that follow
        /// report the values it set.
        /// </summary>
        protected abstract void SetDefaultValue(OrderDistriOrder orderDistriOrder);

        /// <summary>
        /// Starts with an empty detail so bindings on OrderDistribution have an object before
        /// InitBondOrder runs.
        /// </summary>
        private OrderDistriOrder _newCreateOrder = new OrderDistriOrder
        {
            OrderDistribution = new OrderDistribution(),
        };

        /// <summary>
        /// 待创建分销订单数据
        /// </summary>
        public OrderDistriOrder NewCreateOrder
        {
            get => _newCreateOrder;
            set
            {
                // Assigning the same reference raises no PropertyChanged.
                if (_newCreateOrder != value)
                {
                    _newCreateOrder = value;
                    OnPropertyChanged(nameof(NewCreateOrder));
                }
            }
        }

        private CompCustomParameterModel _customParameter;

        /// <summary>
        /// 自定义参数
        /// </summary>
        public CompCustomParameterModel CustomParameter
        {
            get => _customParameter;
            set
            {
                if (_customParameter != value)
                {
                    _customParameter = value;
                    OnPropertyChanged(nameof(CustomParameter));
                }
            }
        }

        /// <summary>
        /// Turns on validation after each property change for the order and its detail. A null
        /// order or detail is skipped.
        /// </summary>
        protected void OpenPropertyChangedRealValidate(OrderDistriOrder orderDistriOrder)
        {
            orderDistriOrder?.ModifyValidateAfterPropertyChanged(true);
            orderDistriOrder?.OrderDistribution?.ModifyValidateAfterPropertyChanged(true);
        }

        #region Command

        /// <summary>
        /// 取消：由宿主的取消命令离开下单面板
        /// </summary>
        public ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(() => _view.CancelCommand?.Execute(null)));

        /// <summary>
        /// 重置
        /// </summary>
        public ICommand ResetCommand => _resetCommand ?? (_resetCommand = new RelayCommand(OnResetCommand));

        /// <summary>
        /// Reset runs only when the user answers Yes.
        /// </summary>
        private void OnResetCommand()
        {
            if (ZalrirenMessageBox.Show("是否重置？", "确认提示", Buttons.YesNo, Images.Question) == Results.Yes)
            {
                Reset();
            }
        }

        /// <summary>
        /// Does nothing unless overridden.
        /// </summary>
        protected virtual void Reset()
        {
        }

        /// <summary>
        /// 委托
        /// </summary>
        public ICommand CommitCommand => _commitCommand ?? (_commitCommand = new RelayCommand(OnCommitCommand));

        /// <summary>
        /// Does nothing unless overridden; CommitCommand calls it.
        /// </summary>
        protected virtual void OnCommitCommand()
        {
        }

        /// <summary>参数校验</summary>
        protected bool ValidateAll()
        {
            // Both are validated before combining, so the errors of the order and of its detail
            // show at once.
            var rs1 = ValidateHelper.ValidateObj(NewCreateOrder);
            // Relies on OrderDistribution being set, which the initial field and InitBondOrder
            // both provide.
            var rs2 = ValidateHelper.ValidateObj(NewCreateOrder.OrderDistribution);
            return rs1 && rs2;
        }

        #endregion Command

        /// <summary>
        /// Builds the order with its defaults and makes it the form's order: the distribution of
        /// the parameter's bond order is of that order's bond; the host is told its portfolio and
        /// bond, then and on each change.
        /// </summary>
        protected OrderDistriOrder InitBondOrder()
        {
            var obj = BuilderOrder();
            // A builder that leaves the detail null gets an empty one, created with New like the
            // other models.
            if (obj.OrderDistribution == null)
            {
                obj.OrderDistribution = (OrderDistribution)typeof(OrderDistribution).New();
            }
            // 0 means there is no source bond order. Otherwise the order service is queried on the
            // calling thread.
            if (_compCreateOrModifyOrderDistriParameter.BondOrderId != 0)
            {
                var bondOrder = _dataCenterContext.OrderService.QueryOrderDetail(new { OrderId = _compCreateOrModifyOrderDistriParameter.BondOrderId }).result;
                // If no order is found for the id, SelectedBond stays unset.
                if (bondOrder != null)
                {
                    obj.SelectedBond = new BondSummary { SecurityCode = bondOrder.SecurityCode, SecurityName = bondOrder.SecurityName, MarketNo = bondOrder.MarketNo };
                }
            }
            // Removed first, so initialising an order that is already hooked adds no second
            // handler.
            obj.PropertyChanged -= NewObjPropertyChanged;
            obj.PropertyChanged += NewObjPropertyChanged;
            SetDefaultValue(obj);
            // Assigned before the events fire, so listeners reading NewCreateOrder see this order.
            NewCreateOrder = obj;
            OnChoosePortfolio?.Invoke(obj.PortfolioId);
            OnChooseBond?.Invoke(obj.SecurityCode, obj.MarketNo ?? 0);
            ClearFlag();
            return obj;
        }

        /// <summary>
        /// Tells the host the portfolio and the bond chosen.
        /// </summary>
        private void NewObjPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other names are ignored. Only the order itself is watched, not its
            // OrderDistribution.
            switch (e.PropertyName)
            {
                case nameof(OrderDistriOrder.PortfolioId):
                    OnChoosePortfolio?.Invoke(NewCreateOrder.PortfolioId);
                    break;
                case nameof(OrderDistriOrder.SecurityCode):
                    OnChooseBond?.Invoke(NewCreateOrder.SecurityCode, NewCreateOrder.MarketNo ?? 0);
                    break;
            }
        }

        protected bool InsertLocalDataRemark(string remarkInfo)
        {
            // One row per remark and menu; a remark kept already is not inserted again.
            var menuId = _compCreateOrModifyOrderDistriParameter.MenuId;
            // Both sides are trimmed, so " abc" matches a kept "abc". The stored text is the
            // untrimmed input.
            if (_dataCenterContext.AppUserLocalDataService.QueryTable<RemarkCacheTable>(x => x.MenuId == menuId && x.ParamValue.Trim() == remarkInfo.Trim()).Any())
            {
                return false;
            }
            // True only when a new row was inserted. A remark that is already kept gives false.
            return _dataCenterContext.AppUserLocalDataService.InsertTable(new RemarkCacheTable { MenuId = menuId, ParamName = "defaultRemark", ParamValue = remarkInfo, UpdateTime = DateTime.Now, Remark = "" }) > 0;
        }

        /// <summary>
        /// Each committed order adds a row; the newest is the next order's default portfolio.
        /// </summary>
        protected bool InsertLocalDataPortfolioId(int portfolioId)
        {
            // True only when exactly one row was inserted. Older rows for the menu are left in
            // place.
            return _dataCenterContext.AppUserLocalDataService.InsertTable(new PortfolioCacheTable { MenuId = _compCreateOrModifyOrderDistriParameter.MenuId, ParamName = "defaultPortfolioId", ParamValue = portfolioId.ToString(), UpdateTime = DateTime.Now, Remark = "" }) == 1;
        }

        protected void ClearFlag()
        {
        }
    }
}
