/*
 * View model for modifying an existing bond order. Loading runs the base initialisation and builds
 * NewCreateOrder in one busy, asynchronous step, then starts live validation on that new object.
 * Cancel and commit both use CheckModify, a reflection-based comparison between the original
 * QueryOrder and NewCreateOrder. A commit goes through a confirmation dialog that collects a
 * modify reason, then the risk prompt, then the ModifyBondOrder service call. On success it stores
 * the remark locally and closes the view through the view's CancelCommand.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Request;
using ZALRIREN.Framework.Models;
using System;
using System.Collections.Generic;
using System.Reflection;
using Alnonex.Framework.Api;
using System.Windows;
using Alnonex.Framework.Utility.Extensions;
using ZALRIREN.Framework.WebBrowser;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 修改订单
    /// </summary>
    public class CompModifyOrderViewModel : CompModifyOrderViewModelBase
    {

        /// <summary>
        /// Passes every dependency to the base class; this class keeps no state of its own.
        /// </summary>
        public CompModifyOrderViewModel(CompCreateOrder view, IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompCreateOrModifyOrderParameter compCreateOrModifyOrderParameter)
            : base(view, dataCenterContext, loggerContext, compCreateOrModifyOrderParameter)
        {
        }
        protected override void OnLoaded()
        {
            // The IsLoaded guard makes the refresh run once, even if the load event is raised
            // again.
            if (!this.IsLoaded)
            {
                IsLoaded = true;
                OnRefresh();
            }
        }

        /// <summary>
        /// 页面加载完成后初始化数据
        /// </summary>
        /// <returns></returns>
        private void OnRefresh()
        {
            // base.OnLoaded is called inside the busy execution rather than from the override, so
            // the base loading and the order construction run in one busy step; ClearFlag is
            // handed to that helper as its second argument.
            this.BusyAndAsyncExecute(() =>
            {
                base.OnLoaded();//初始化订单数据
                //初始化订单对象
                NewCreateOrder = InitBondOrder();
                // Validation is attached only after NewCreateOrder is assigned, so it watches the
                // newly built object.
                OpenPropertyChangedRealValidate(NewCreateOrder);
            }, ClearFlag);
        }

        protected override void OnCancelCommand()
        {
            // Asks for confirmation only when something changed; an unchanged form closes straight
            // away.
            if (CheckModify())
            {
                if (ZalrirenMessageBox.Show("当前信息已修改，确认是否退出？", "提示", Buttons.YesNo, Images.Question) == Results.Yes)
                {
                    this._view.CancelCommand?.Execute(null);
                }
            }
            else
            {
                this._view.CancelCommand?.Execute(null);
            }
        }

        /// <summary>
        /// 修改订单提交
        /// </summary>
        protected override void OnCommitCommand()
        {
            if (!CheckModify())
            {
                // Nothing changed, so no dialog or service call is made.
                ZalrirenMessageBox.Show("订单未修改", "提示", Buttons.OK, Images.Information);
                return;
            }

            CompOrderModifyConfirm compOrderModifyConfirm = new CompOrderModifyConfirm();
            var modifyConfirmDialog = new ZalrirenDialog()
            {
                Title = $"确认提示",
                Owner = Window.GetWindow(_view),
                Content = compOrderModifyConfirm,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                ShowMask = true,
                Buttons = Buttons.OKCancel
            };
            // The confirm view model gets the original order, the edited order and the dialog; its
            // ModifyReason is read later for the service call.
            var modifyCommitInfoViewModel = new ModifyCommitInfoViewModel(_compCreateOrModifyOrderParameter.QueryOrder, NewCreateOrder, modifyConfirmDialog);
            compOrderModifyConfirm.DataContext = modifyCommitInfoViewModel;
            modifyConfirmDialog.ShowDialog();
            if (modifyConfirmDialog.Result == Results.OK)
            {
                // Even after the user confirms, the change is dropped unless ShowRiskInfo also
                // returns OK.
                if (ShowRiskInfo() != Results.OK)
                {
                    return;
                }

                this.BusyAndServiceExecute(_dataCenterContext, p => p.OrderService.ModifyBondOrder(NewCreateOrder, modifyCommitInfoViewModel.ModifyReason), res =>
                {
                    // An error_code of "0" counts as success; any other value takes the failure
                    // path.
                    if (res.error_code == "0")
                    {
                        ZalrirenToast.Show(null, "提交成功", Images.Success, false);
                        // Only a non-blank remark is saved to local data, and the remark provider
                        // is then refreshed so the view shows it.
                        if (!string.IsNullOrWhiteSpace(NewCreateOrder.Remark))
                        {
                            InsertLocalDataRemark(NewCreateOrder.Remark);
                            this._view?.RemarkProvider?.RefreshData();
                        }
                        // After a successful submit, the view's CancelCommand is reused to close
                        // it.
                        this._view.CancelCommand?.Execute(null);
                    }
                    else
                    {
                        ZalrirenMessageBox.Show("提交订单失败！" + res?.error_info, "提示", Buttons.OK, Images.Warning);
                        // The log entry records the UpdateOrder function number with error_no and
                        // error_info from the response.
                        this.LoggerContext.Logger.Error(string.Format("提交订单失败，服务功能号:{0}，ErrorNo:{1}ErrorInfo:{2}", ServiceFunctions.UpdateOrder, res?.error_no, res?.error_info));
                    }
                });
            }
        }

        /// <summary>
        /// 校验订单信息是否修改
        /// </summary>
        /// <returns></returns>
        private bool CheckModify()
        {
            //比较原订单对象与现有对象上带显示特性的属性值，如有不相等则视为已修改
            QueryOrder oldQueryOrder = _compCreateOrModifyOrderParameter.QueryOrder;
            BondOrder newCreateOrder = NewCreateOrder;
            // Only properties of QueryOrder marked with FieldDisplayAttribute are compared;
            // unmarked ones never count as changes.
            foreach (PropertyInfo fieldInfo in oldQueryOrder.GetType().GetProperties())
            {
                if (fieldInfo.GetCustomAttribute<FieldDisplayAttribute>() != null)
                {
                    //原始订单属性
                    object oldValue = fieldInfo.GetValue(oldQueryOrder);
                    object newValue = null;
                    //优先使用订单的属性，再使用债券的属性
                    PropertyInfo newInfo = newCreateOrder.GetType().GetProperty(fieldInfo.Name, fieldInfo.PropertyType);
                    if (newInfo != null)
                    {
                        newValue = newInfo.GetValue(newCreateOrder);
                    }
                    else
                    {
                        newInfo = newCreateOrder.BondInfo.GetType().GetProperty(fieldInfo.Name, fieldInfo.PropertyType);
                        if (newInfo != null)
                        {
                            newValue = newInfo.GetValue(newCreateOrder.BondInfo);
                        }
                    }
                    // Null and empty string both become "--", so a null original against an empty
                    // new value (or the reverse) is not treated as a change. Example: old Remark
                    // null and new Remark "" both become "--" and compare equal.
                    oldValue = oldValue == null ? "--" : (oldValue.Equals(string.Empty) ? "--" : oldValue);
                    newValue = newValue == null ? "--" : (newValue.Equals(string.Empty) ? "--" : newValue);
                    //不相等则视为已修改
                    if (!oldValue.Equals(newValue))
                    {
                        // Returns at the first differing property without checking the rest.
                        return true;
                    }
                }
            }

            // Also reached when QueryOrder has no marked properties.
            return false;
        }

        /// <summary>
        /// Empty override, so no default values are written onto the order here.
        /// </summary>
        protected override void SetDefaultValue(BondOrder bondOrder)
        {
        }

        /// <summary>
        /// 构建订单附加数据
        /// </summary>
        /// <param name="bondOrder">订单</param>
        protected void BuildBondOrderExtension(BondOrder bondOrder)
        {
            // Each Selected* object is built carrying only the identifier taken from the order.
            if (bondOrder.PortfolioId != null)
            {
                bondOrder.SelectedPortFolio = new Portfolio()
                {
                    portfolio_id = bondOrder.PortfolioId.Value
                };
            }

            if (!string.IsNullOrWhiteSpace(bondOrder.SecurityCode))
            {
                // SelectedBond needs both a security code and a market number; the SecurityCode
                // change notification is then raised by hand through NewObjPropertyChanged.
                if (bondOrder.MarketNo != null)
                {
                    bondOrder.SelectedBond = new BondSummary() { SecurityCode = bondOrder.SecurityCode, MarketNo = bondOrder.MarketNo.Value };
                    NewObjPropertyChanged(bondOrder, new System.ComponentModel.PropertyChangedEventArgs("SecurityCode"));
                }
            }
            // A counterparty number in BondInfo wins over InnerPortfolioId. TradeRivalOrigin is
            // set to 0 for the counterparty case and 1 for the portfolio case; with neither, both
            // fields stay unchanged.
            if (!string.IsNullOrWhiteSpace(bondOrder.BondInfo.CtpyNo))
            {
                bondOrder.TradeRivalOrigin = 0;
                bondOrder.SelectedTradeRival = new CounterParty() { ctpy_no = bondOrder.BondInfo.CtpyNo };
            }
            else if (bondOrder.InnerPortfolioId != null)
            {
                bondOrder.TradeRivalOrigin = 1;
                bondOrder.SelectedTradeRival = new Portfolio() { portfolio_id = bondOrder.InnerPortfolioId.Value };
            }
            // Same precedence and origin values as above, applied to the fact trade rival fields.
            if (!string.IsNullOrWhiteSpace(bondOrder.BondInfo.FactCtpyNo))
            {
                bondOrder.FactTradeRivalOrigin = 0;
                bondOrder.SelectedFactTradeRival = new CounterParty() { ctpy_no = bondOrder.BondInfo.FactCtpyNo };
            }
            else if (bondOrder.FactInnerPortfolioId != null)
            {
                bondOrder.FactTradeRivalOrigin = 1;
                bondOrder.SelectedFactTradeRival = new Portfolio() { portfolio_id = bondOrder.FactInnerPortfolioId.Value };
            }
            if (bondOrder.ExecuteUserId != null)//设置本方交易员
            {
                bondOrder.SelectedOwnerTrade = new SelfTrader() { user_id = bondOrder.ExecuteUserId.Value };
            }
            // The rival trader is set only when RivalTraderCode is not blank.
            if (!string.IsNullOrWhiteSpace(bondOrder.BondInfo.RivalTraderCode))
            {
                bondOrder.SelectedRivalTrader = new CounterPartyTrader() { ctpy_trader_no = bondOrder.BondInfo.RivalTraderCode };
            }
        }

        public override List<int> EnableElements
        {
            get
            {
                // A new list is returned on every read, with the values in this fixed order.
                return new List<int>() { 1, 2, 5, 6, 7, 4, 3 };
            }
        }
    }
}
