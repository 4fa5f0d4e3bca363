/*
 * A view model backs the supplementary entry of an order for an existing deal. At construction it
 * loads the form and builds NewCreateOrder, whose BuilderOrder override fills a BondOrder from the
 * deal that matches the parameter's DealId. BuildBondOrderExtension then turns that order's raw
 * ids into picker selections. On commit it validates and saves any remark locally. It attaches
 * files, sends the order to the order service and closes the hosting dialog with OK on success.
 * Cancel closes the dialog with Cancel. EnableElements lists the form elements this form enables.
 */
using DevExpress.Xpf.Grid;
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Utility;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Extensions;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Request;
using ZALRIREN.Framework.Models;
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
namespace ZALRIREN.Framework.Components
{
    public sealed class CompSupplementOrderViewModel : CompOrderFormViewModelBase
    {

        #region 构造
        public CompSupplementOrderViewModel(CompCreateOrder view, IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompCreateOrModifyOrderParameter compCreateOrModifyOrderParameter)
            : base(view, dataCenterContext, loggerContext, compCreateOrModifyOrderParameter)
        {
            // The base constructor has already run, so _compCreateOrModifyOrderParameter and
            // _dataCenterContext are available to the loading below.
            OnRefresh();
        }
        #endregion

        #region 方法
        /// <summary>
        /// 加载数据
        /// </summary>
        private void OnRefresh()
        {
            this.BusyAndAsyncExecute(0,
                () =>
                {
                    // The steps run in order: base loading, then building the order, then enabling
                    // validation on that new object. Validation must follow the assignment so it
                    // watches the order the form actually shows.
                    base.OnLoaded();
                    NewCreateOrder = InitBondOrder();
                    OpenPropertyChangedRealValidate(NewCreateOrder);
                },
                () =>
                {
                    // The second delegate only clears the flag and does no loading of its own.
                    ClearFlag();
                },
                -1);
        }

        protected override BondOrder BuilderOrder()
        {
            long dealId = _compCreateOrModifyOrderParameter.DealId;
            // A null at any step, or an empty row set, gives a null position. Only the first
            // returned row is used.
            var position = _dataCenterContext.OrderService.QueryBankDealCommon(dealId)?.result?.rows?.FirstOrDefault();
            if (position == null)
            {
                // The deal id goes into the message so the failed lookup can be identified.
                throw new Exception($"查询成交数据【{dealId}】失败");
            }
            var bondOrder = (BondOrder)FCObjectEx.New(typeof(BondOrder));
            position.ConvertToBondOrder(bondOrder);
            // This call must come after ConvertToBondOrder, because it reads the ids and names
            // that the conversion filled in.
            BuildBondOrderExtension(bondOrder);
            // The order is directed by the current user's number taken from the components
            // context.
            bondOrder.DirectUserId = Convert.ToInt32(ComponentsContextFactory.Inst.GetContext()?.AppContext?.UserNo);
            bondOrder.BusinType = Models.BusinessType.BondTrade;//交易类业务
            bondOrder.TradePlatformId = 8;//估值系统
            // Begin and end dates both take the deal's trade date, so the order covers a single
            // day.
            bondOrder.BeginDate = bondOrder.BondInfo.TradeDate;
            bondOrder.EndDate = bondOrder.BondInfo.TradeDate;
            return bondOrder;
        }
        /// <summary>
        /// Builds selection objects from the raw ids and names so the form's pickers show the deal's
        /// values and their setters keep the deal's names.
        /// Each one is set only when its source value is present.
        /// </summary>
        protected void BuildBondOrderExtension(BondOrder bondOrder)
        {
            if (bondOrder.PortfolioId.HasValue)
            {
                bondOrder.SelectedPortFolio = new Portfolio()
                {
                    portfolio_id = bondOrder.PortfolioId.Value,
                    portfolio_name = bondOrder.PortfolioName,
                };
            }
            // A bond selection needs both a code and a market number. A code without a market
            // leaves SelectedBond unchanged.
            if (!string.IsNullOrWhiteSpace(bondOrder.SecurityCode) && bondOrder.MarketNo.HasValue)
            {
                bondOrder.SelectedBond = new BondSummary()
                {
                    SecurityCode = bondOrder.SecurityCode,
                    MarketNo = (int)bondOrder.MarketNo.Value,
                    SecurityName = bondOrder.SecurityName
                };
            }
            // An external counterparty number takes precedence and sets origin 0. Otherwise an
            // internal portfolio sets origin 1. For example, a blank CtpyNo with InnerPortfolioId
            // 5 gives origin 1 and portfolio 5. With neither value present, the origin and the
            // selection stay unchanged.
            if (!string.IsNullOrWhiteSpace(bondOrder.BondInfo.CtpyNo))
            {
                bondOrder.TradeRivalOrigin = 0;
                bondOrder.SelectedTradeRival = new CounterParty()
                {
                    ctpy_no = bondOrder.BondInfo.CtpyNo,
                    ctpy_name = bondOrder.CtpyName
                };
            }
            else if (bondOrder.InnerPortfolioId.HasValue)
            {
                bondOrder.TradeRivalOrigin = 1;
                bondOrder.SelectedTradeRival = new Portfolio()
                {
                    portfolio_id = bondOrder.InnerPortfolioId.Value,
                    portfolio_name = bondOrder.InnerPortfolioName
                };
            }
            // The actual counterparty follows the same rule through its own fields: counterparty
            // number first with origin 0, then internal portfolio with origin 1.
            if (!string.IsNullOrWhiteSpace(bondOrder.BondInfo.FactCtpyNo))
            {
                bondOrder.FactTradeRivalOrigin = 0;
                bondOrder.SelectedFactTradeRival = new CounterParty()
                {
                    ctpy_no = bondOrder.BondInfo.FactCtpyNo,
                    ctpy_name = bondOrder.FactCtpyName
                };
            }
            else if (bondOrder.FactInnerPortfolioId.HasValue)
            {
                bondOrder.FactTradeRivalOrigin = 1;
                bondOrder.SelectedFactTradeRival = new Portfolio()
                {
                    portfolio_id = bondOrder.FactInnerPortfolioId.Value,
                    portfolio_name = bondOrder.FactInnerPortfolioName
                };
            }
            if (bondOrder.ExecuteUserId.HasValue)
            {
                bondOrder.SelectedOwnerTrade = new SelfTrader()
                {
                    user_id = bondOrder.ExecuteUserId.Value,
                    user_name = bondOrder.ExecuteUserName
                };
            }

            if (!string.IsNullOrWhiteSpace(bondOrder.BondInfo.RivalTraderCode))
            {
                bondOrder.SelectedRivalTrader = new CounterPartyTrader()
                {
                    ctpy_trader_no = bondOrder.BondInfo.RivalTraderCode,
                    ctpy_trader_name = bondOrder.RivalTraderName
                };
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        protected override void OnCancelCommand()
        {
            // The base cancel logic runs first. The dialog is closed only when the form was opened
            // inside one.
            base.OnCancelCommand();
            if (_compCreateOrModifyOrderParameter?.Dialog != null)
            {
                _compCreateOrModifyOrderParameter.Dialog.Result = Results.Cancel;
                _compCreateOrModifyOrderParameter.Dialog.Close();
            }
        }
        protected override void OnCommitCommand()
        {
            // When validation fails, nothing is saved or sent.
            if (ValidateAll())
            {
                if (!string.IsNullOrWhiteSpace(NewCreateOrder.Remark))
                {
                    // The remark is saved locally and the remark list refreshed before the request
                    // is sent, so the remark stays even if submission fails.
                    InsertLocalDataRemark(NewCreateOrder.Remark);
                    _view?.RemarkProvider?.RefreshData();

                }
                // Attachments replace AttachInfoList only when there is at least one. Otherwise
                // the order keeps whatever list it already had.
                if (Attachments != null && Attachments.Any())
                {
                    NewCreateOrder.AttachInfoList = Attachments.ToList();
                }
                this.BusyAndServiceExecute(_dataCenterContext, -1,
                (p) =>
                {
                    return p.OrderService.ManulDealOrderSupplement(NewCreateOrder);
                },
                    (res) =>
                    {
                        // Only an error code of "0" counts as success. Success shows a toast and
                        // closes the dialog with OK. Any other code leaves the dialog open and
                        // shows the service's error text.
                        if (res.error_code == "0")
                        {
                            ZalrirenToast.Show(null, "提交成功", Images.Success);
                            if (_compCreateOrModifyOrderParameter?.Dialog != null)
                            {
                                _compCreateOrModifyOrderParameter.Dialog.Result = Results.OK;
                                _compCreateOrModifyOrderParameter.Dialog.Close();
                            }

                        }
                        else
                        {
                            ZalrirenMessageBox.Show("订单补录失败！" + res?.error_info, "提示", Buttons.OK, Images.Warning);
                            // The log line records the service function number together with the
                            // error number and error text.
                            LoggerContext.Logger.Error($"订单补录失败，服务功能号:{ServiceFunctions.AppendManualDealOrder}，ErrorNo:{res?.error_no}ErrorInfo:{res?.error_info}");
                        }
                    }, -1);
            }
        }
        /// <summary>
        /// The empty body does not call base, so no default values are written over the fields
        /// copied from the deal.
        /// </summary>
        protected override void SetDefaultValue(BondOrder bondOrder)
        {

        }
        #endregion
        #region 属性
        /// <summary>
        /// Each read builds a new list of the seven enabled elements, so a caller that changes the
        /// returned list does not affect later reads.
        /// </summary>
        public override List<int> EnableElements { get => new List<int> {
            (int)ElementEnum.CleanPrice,
            (int)ElementEnum.TradeDirection,
            (int) ElementEnum.YTM,
            (int)  ElementEnum.RepoRate,
            (int) ElementEnum.RepoDays,
            (int)ElementEnum.TradeDate,
            (int) ElementEnum.ClearingSpeed,

                     }; }
        #endregion
    }
}
