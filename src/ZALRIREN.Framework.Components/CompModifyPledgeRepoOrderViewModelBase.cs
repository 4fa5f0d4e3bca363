/*
 * Holds the shared behaviour of the forms that start from an existing order: modify, approve and
 * draft. On first load NewCreateOrder is rebuilt, on a busy task, from the queried order in the
 * parameter. Order fields and loan fields are copied separately, and selection objects are rebuilt
 * as id-only stubs. CheckModify compares the queried order with NewCreateOrder property by
 * property. Cancelling uses it to ask before closing when there are changes, and the modify view
 * model uses it before committing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility;
using Alnonex.Framework.Utility.Extensions;
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Request;
using ZALRIREN.Framework.FCClientInfrastructure.Wpf;
using ZALRIREN.Framework.Models;
using System.Reflection;
using Newtonsoft.Json;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Extensions;

namespace ZALRIREN.Framework.Components
{
    public class CompModifyPledgeRepoOrderViewModelBase : CompPledgeRepoOrderFormViewModelBase
    {
        public CompModifyPledgeRepoOrderViewModelBase(CompCreatePledgeRepoOrder view, PledgedBondsPanel panel,
            IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompPledgeRepoOrderParameter compCreateOrModifyOrderParameter)
            : base(view, panel, dataCenterContext, loggerContext, compCreateOrModifyOrderParameter)
        { }

        protected override void OnLoaded()
        {
            // IsLoaded ensures that only the first load rebuilds the order.
            if (!IsLoaded)
            {
                IsLoaded = true;
                OnRefresh();
            }
        }

        private void OnRefresh()
        {
            // Unlike the create form, validation is turned on for the result of
            // InitPledgeRepoOrder here rather than inside BuilderOrder.
            LoadingViewModelEx.BusyAndAsyncExecute(this, 0, () =>
            {
                base.OnLoaded();
                NewCreateOrder = InitPledgeRepoOrder();
                OpenPropertyChangedRealValidate(NewCreateOrder);
            }, ClearFlag);

        }

        protected override PledgeRepoOrder BuilderOrder()
        {
            var queriedOrder = _compPledgeRepoOrderParameter.QueryOrder;
            var newPledgeRepoInfo = new PledgeRepoInfo();
            // After the copy, RepoRate is set explicitly from the queried OrderRate; CheckModify
            // uses the same rate mapping.
            newPledgeRepoInfo.CopyFromDifferentTypeObjIgnore(queriedOrder);
            newPledgeRepoInfo.RepoRate = queriedOrder.OrderRate;
            var pledgeRepoOrder = (PledgeRepoOrder)typeof(PledgeRepoOrder).New();
            pledgeRepoOrder.CopyFromDifferentTypeObjIgnore(queriedOrder);
            // OrderLoan must be set before BuildPledgeRepoOrderExtension, which reads CtpyNo,
            // FactCtpyNo and RivalTraderCode from it.
            pledgeRepoOrder.OrderLoan = newPledgeRepoInfo;
            BuildPledgeRepoOrderExtension(pledgeRepoOrder);
            return pledgeRepoOrder;
        }

        protected override void OnCancelCommand()
        {
            // With changes, leaving needs a Yes; without changes the view closes at once.
            var checkModifyResult = CheckModify();
            if (checkModifyResult)
            {
                var result = ZalrirenMessageBox.Show("当前信息已修改，确认是否退出？", "提示", Buttons.YesNo, Images.Question);
                if (result == Results.Yes)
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
        /// 打开质押式回购修改详情页面时校验是否修改了任何订单信息，修改则返回true，未修改则返回fasle
        /// </summary>
        protected bool CheckModify()
        {
            var originalOrderValue = _compPledgeRepoOrderParameter.QueryOrder;
            var currentOrderValue = NewCreateOrder;
            // Only properties marked with FieldDisplayAttribute are compared. A property is looked
            // up on the order first and then on OrderLoan (the row's OrderRate is the loan's
            // RepoRate), and it is skipped when neither has it with the same type.
            var properties = originalOrderValue.GetType().GetProperties();
            // The loop returns true at the first differing property, so later properties are not
            // examined.
            foreach (PropertyInfo pro in properties)
            {
                var fieldDisplayAttribute = pro.GetCustomAttribute<FieldDisplayAttribute>();
                if (fieldDisplayAttribute == null)
                    continue;
                var proValue = pro.GetValue(originalOrderValue);

                object currentProValue = null;
                var currentProperty = currentOrderValue.GetType().GetProperty(pro.Name, pro.PropertyType);
                if (currentProperty != null)
                {
                    currentProValue = currentProperty.GetValue(currentOrderValue);
                }
                else
                {
                    // This fallback reads OrderLoan, which must be non-null; BuilderOrder sets it.
                    var loanProperty = currentOrderValue.OrderLoan.GetType().GetProperty(pro.Name == nameof(QueryOrder.OrderRate) ? nameof(PledgeRepoInfo.RepoRate) : pro.Name, pro.PropertyType);
                    if (loanProperty != null)
                    {
                        currentProValue = loanProperty.GetValue(currentOrderValue.OrderLoan);
                    }
                    else
                    {
                        continue;
                    }
                }
                // Null and the empty string both become "--", so they compare equal: a remark that
                // was null and is now "" is not a change. Equals compares the boxed values, which
                // share a type because both lookups require pro.PropertyType.
                proValue = proValue != null ? proValue.Equals(string.Empty) ? "--" : proValue : "--";
                currentProValue = currentProValue != null ? currentProValue.Equals(string.Empty) ? "--" : currentProValue : "--";
                //当前值与原值不一致，则为修改
                if (!proValue.Equals(currentProValue))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// No defaults are added here, unlike the create form, which fills in the portfolio and the
        /// trade date.
        /// </summary>
        protected override void SetDefaultValue(PledgeRepoOrder pledgeRepoOrder)
        {

        }

        protected void BuildPledgeRepoOrderExtension(PledgeRepoOrder pledgeRepoOrder)
        {
            // Each selection gets a stub that holds only an id, taken from the order or its loan.
            if (pledgeRepoOrder.PortfolioId != null)
            {
                pledgeRepoOrder.SelectedPortFolio = new Portfolio
                {
                    portfolio_id = pledgeRepoOrder.PortfolioId.Value
                };
            }
            // A counterparty number takes precedence over an inner portfolio. With CtpyNo "" and
            // InnerPortfolioId 7, the origin becomes 1 and the rival is a Portfolio with id 7.
            // With neither value, the origin and the selection stay unchanged.
            if (!string.IsNullOrWhiteSpace(pledgeRepoOrder.OrderLoan.CtpyNo))
            {
                pledgeRepoOrder.TradeRivalOrigin = 0;
                pledgeRepoOrder.SelectedTradeRival = new CounterParty
                {
                    ctpy_no = pledgeRepoOrder.OrderLoan.CtpyNo
                };
            }
            else if (pledgeRepoOrder.InnerPortfolioId != null)
            {
                pledgeRepoOrder.TradeRivalOrigin = 1;
                pledgeRepoOrder.SelectedTradeRival = new Portfolio
                {
                    portfolio_id = pledgeRepoOrder.InnerPortfolioId.Value
                };
            }
            // The actual trade rival follows the same precedence, with origin 0 for a counterparty
            // and 1 for an inner portfolio.
            if (!string.IsNullOrWhiteSpace(pledgeRepoOrder.OrderLoan.FactCtpyNo))
            {
                pledgeRepoOrder.FactTradeRivalOrigin = 0;
                pledgeRepoOrder.SelectedFactTradeRival = new CounterParty
                {
                    ctpy_no = pledgeRepoOrder.OrderLoan.FactCtpyNo
                };
            }
            else if (pledgeRepoOrder.FactInnerPortfolioId != null)
            {
                pledgeRepoOrder.FactTradeRivalOrigin = 1;
                pledgeRepoOrder.SelectedFactTradeRival = new Portfolio
                {
                    portfolio_id = pledgeRepoOrder.FactInnerPortfolioId.Value
                };
            }
            // The executor and rival trader stubs are set only when their source value is present.
            if (pledgeRepoOrder.ExecuteUserId != null)
            {
                pledgeRepoOrder.SelectedOwnerTrade = new SelfTrader
                {
                    user_id = pledgeRepoOrder.ExecuteUserId.Value
                };

            }
            if (!string.IsNullOrWhiteSpace(pledgeRepoOrder.OrderLoan.RivalTraderCode))
            {
                pledgeRepoOrder.SelectedRivalTrader = new CounterPartyTrader
                {
                    ctpy_trader_no = pledgeRepoOrder.OrderLoan.RivalTraderCode
                };
            }
        }
    }
}
