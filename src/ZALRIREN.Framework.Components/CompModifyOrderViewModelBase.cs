/*
 * Base for editing an existing bond order held in the parameter's QueryOrder. On first load it
 * builds NewCreateOrder from that QueryOrder: fields are copied onto a BondOrder and its BondInfo,
 * then the picker selections are recreated from the stored ids and names. On cancel, the edited
 * order is compared with the QueryOrder field by field, and the user is asked before leaving when
 * anything differs. The draft and approve view models reuse this flow and change only the commands
 * or the enabled elements.
 */
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility;
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Extensions;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Request;
using ZALRIREN.Framework.Models;
using System.ComponentModel;
using System.Reflection;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 组件订单修改ViewModelBase
    /// </summary>
    public class CompModifyOrderViewModelBase : CompOrderFormViewModelBase
    {
        public CompModifyOrderViewModelBase(CompCreateOrder view, IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompCreateOrModifyOrderParameter compCreateOrModifyOrderParameter) : base(view, dataCenterContext, loggerContext, compCreateOrModifyOrderParameter)
        {
        }

        /// <summary>
        /// 页面加载命令
        /// </summary>
        protected override void OnLoaded()
        {
            // IsLoaded is set before the refresh, so later Loaded events do not rebuild the order
            // and discard edits.
            if (!IsLoaded)
            {
                IsLoaded = true;
                OnRefresh();
            }
        }

        private void OnRefresh()
        {
            LoadingViewModelEx.BusyAndAsyncExecute(this, 0, () =>
            {
                // Runs asynchronously under the busy indicator. Validation is enabled only after
                // the order is built, and ClearFlag runs on completion.
                base.OnLoaded();
                NewCreateOrder = InitBondOrder();
                OpenPropertyChangedRealValidate(NewCreateOrder);
            }, () => { ClearFlag(); });
        }

        /// <summary>
        /// 构造委托
        /// </summary>
        /// <returns></returns>
        protected override BondOrder BuilderOrder()
        {
            // The same QueryOrder fills both objects, so fields kept on either the order or its
            // BondInfo come from it. BondInfo is attached before BuildBondOrderExtension, which
            // reads it.
            QueryOrder queryOrder = _compCreateOrModifyOrderParameter.QueryOrder;
            BondInfo bondInfo = new BondInfo();
            bondInfo.CopyFromDifferentTypeObj(queryOrder);
            BondOrder bondOrder = (BondOrder)typeof(BondOrder).New();
            bondOrder.CopyFromDifferentTypeObj(queryOrder);
            bondOrder.BondInfo = bondInfo;
            BuildBondOrderExtension(bondOrder);
            return bondOrder;
        }

        /// <summary>
        /// 取消命令
        /// </summary>
        protected override void OnCancelCommand()
        {
            // The confirmation prompt appears only when CheckModify finds a difference; an
            // unmodified form closes straight away.
            if (CheckModify())
            {
                if (ZalrirenMessageBox.Show("当前信息已修改，确认是否退出？", "提示", Buttons.YesNo, Images.Question) == Results.Yes)
                {
                    _view.CancelCommand?.Execute(null);
                }

            }
            else
            {
                _view.CancelCommand?.Execute(null);
            }
        }

        /// <summary>
        /// 检查是否修改
        /// </summary>
        /// <returns>是否有修改</returns>
        private bool CheckModify()
        {
            QueryOrder queryOrder = _compCreateOrModifyOrderParameter.QueryOrder;
            BondOrder order = NewCreateOrder;
            // Only QueryOrder properties marked with FieldDisplayAttribute are compared, and the
            // first difference found returns true.
            foreach (var pi in queryOrder.GetType().GetProperties())
            {
                if (pi.GetCustomAttribute<FieldDisplayAttribute>() != null)
                {
                    object sourceProperty = pi.GetValue(queryOrder);
                    object targetProperty = null;

                    // A match needs the same name and type. It is looked up first on the order and
                    // then on its BondInfo; when neither has it, the target stays null.
                    PropertyInfo targetPropertyInfo = order.GetType().GetProperty(pi.Name, pi.PropertyType);
                    if (targetPropertyInfo != null)
                    {
                        targetProperty = targetPropertyInfo.GetValue(order);
                    }
                    else
                    {
                        targetPropertyInfo = order.BondInfo.GetType().GetProperty(pi.Name, pi.PropertyType);
                        if (targetPropertyInfo != null)
                        {
                            targetProperty = targetPropertyInfo.GetValue(order.BondInfo);
                        }
                    }

                    // Null and empty string both become "--", so they count as equal. For example,
                    // a QueryOrder remark of null against an edited remark of "" is no change. A
                    // property missing from both targets matches only a null or empty source.
                    sourceProperty = (sourceProperty == null || sourceProperty.Equals(string.Empty) == true) ? "--" : sourceProperty;
                    targetProperty = (targetProperty == null || targetProperty.Equals(string.Empty) == true) ? "--" : targetProperty;
                    // Equals on the boxed values compares by value, so an int 5 on both sides is
                    // equal even though the boxes are different objects.
                    if (!sourceProperty.Equals(targetProperty))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 设置默认值
        /// </summary>
        /// <param name="bondOrder"></param>
        protected override void SetDefaultValue(BondOrder bondOrder)
        {

        }

        /// <summary>
        /// 构造业务类型等扩展信息
        /// </summary>
        /// <param name="bondOrder"></param>
        protected void BuildBondOrderExtension(BondOrder bondOrder)
        {
            // Rebuilds the Selected* objects from the stored ids and names so the pickers show the
            // loaded order's choices and their setters keep the order's names.
            if (bondOrder.PortfolioId.HasValue)
            {
                bondOrder.SelectedPortFolio = new Portfolio { portfolio_id = bondOrder.PortfolioId.Value, portfolio_name = bondOrder.PortfolioName };
            }

            // A bond selection is made only when both the security code and the market number are
            // present.
            if (!string.IsNullOrWhiteSpace(bondOrder.SecurityCode))
            {
                if (bondOrder.MarketNo.HasValue)
                {
                    bondOrder.SelectedBond = new BondSummary { SecurityCode = bondOrder.SecurityCode, SecurityName = bondOrder.SecurityName, MarketNo = bondOrder.MarketNo.Value };
                    // After SelectedBond is set, a SecurityCode change notification for the order
                    // is passed to NewObjPropertyChanged.
                    NewObjPropertyChanged(bondOrder, new PropertyChangedEventArgs(nameof(bondOrder.SecurityCode)));
                }
            }

            // A counterparty number takes precedence and gives origin 0 with a CounterParty.
            // Otherwise an inner portfolio id gives origin 1 with a Portfolio. With neither,
            // origin and selection are left unchanged.
            if (!string.IsNullOrWhiteSpace(bondOrder.BondInfo.CtpyNo))
            {
                bondOrder.TradeRivalOrigin = 0;
                bondOrder.SelectedTradeRival = new CounterParty { ctpy_no = bondOrder.BondInfo.CtpyNo, ctpy_name = bondOrder.CtpyName };
            }
            else if (bondOrder.InnerPortfolioId.HasValue)
            {
                bondOrder.TradeRivalOrigin = 1;
                bondOrder.SelectedTradeRival = new Portfolio { portfolio_id = bondOrder.InnerPortfolioId.Value, portfolio_name = bondOrder.InnerPortfolioName };
            }

            // The same precedence applies to the actual counterparty, using the Fact fields.
            if (!string.IsNullOrWhiteSpace(bondOrder.BondInfo.FactCtpyNo))
            {
                bondOrder.FactTradeRivalOrigin = 0;
                bondOrder.SelectedFactTradeRival = new CounterParty { ctpy_no = bondOrder.BondInfo.FactCtpyNo, ctpy_name = bondOrder.FactCtpyName };
            }
            else if (bondOrder.FactInnerPortfolioId.HasValue)
            {
                bondOrder.FactTradeRivalOrigin = 1;
                bondOrder.SelectedFactTradeRival = new Portfolio { portfolio_id = bondOrder.FactInnerPortfolioId.Value, portfolio_name = bondOrder.FactInnerPortfolioName };
            }

            // The executing trader and the rival trader are restored only when their id or code is
            // present.
            if (bondOrder.ExecuteUserId.HasValue)
            {
                bondOrder.SelectedOwnerTrade = new SelfTrader { user_id = bondOrder.ExecuteUserId.Value, user_name = bondOrder.ExecuteUserName };
            }

            if (!string.IsNullOrWhiteSpace(bondOrder.BondInfo.RivalTraderCode))
            {
                bondOrder.SelectedRivalTrader = new CounterPartyTrader { ctpy_trader_no = bondOrder.BondInfo.RivalTraderCode, ctpy_trader_name = bondOrder.RivalTraderName };
            }
        }
    }
}
