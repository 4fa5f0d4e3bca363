using DevExpress.Xpf.Grid;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Extensions;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Request;
using ZALRIREN.Framework.FCClientInfrastructure.Wpf;
using ZALRIREN.Framework.Models;
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace ZALRIREN.Framework.Components;

/// <summary>
/// 质押式逆回购 买入质押式逆回购报价 卖出质押式逆回购报价 
/// 买入质押式回购交易发起 卖出质押式回购交易发起
/// 质押式逆回购交易确认 买入质押式回购交易确认 卖出质押式回购交易确认
/// </summary>
public abstract class CompPledgeRepoQuoteSendViewModelBase : LockCalculateViewModel
{
    protected CompPledgeRepoQuoteSend _view;
    protected CompQuoteParameter _compQuoteParameter;

    public CompPledgeRepoQuoteSendViewModelBase(CompPledgeRepoQuoteSend view,
        IDataCenterContext dataCenterContext,
        ILoggerContext loggerContext,
        CompQuoteParameter compQuoteParameter)
        : base(dataCenterContext, loggerContext)
    {
        _view = view;
        this._compQuoteParameter = compQuoteParameter;
    }

    protected override void OnLoaded()
    {
        base.OnLoaded();
        NewCreateOrder = InitQuote();
    }

    #region 显示层属性
    private decimal _orderParvalueTotal = 0m;
    //订单面额
    public decimal OrderMaxParvalueTotal
    {
        get => _orderParvalueTotal;
        set
        {
            if (_orderParvalueTotal == value)
            {
                return;
            }
            _orderParvalueTotal = value;

            OnPropertyChanged(nameof(OrderMaxParvalueTotal));
        }
    }

    private ObservableCollection<Self> _selfList = null;
    /// <summary>
    /// 根据所选组合查询自营账户集合
    /// </summary>
    public ObservableCollection<Self> SelfList
    {
        get => _selfList;
        set
        {
            if (_selfList == value)
            {
                return;
            }
            _selfList = value;
            OnPropertyChanged(nameof(SelfList));
        }
    }

    private ObservableCollection<OwnerTrader> _ownerTraderList = null;
    /// <summary>
    /// 债券当前营业部下所有交易员集合
    /// </summary>
    public ObservableCollection<OwnerTrader> OwnerTraderList
    {
        get => _ownerTraderList;
        set
        {
            if (_ownerTraderList == value)
            {
                return;
            }
            _ownerTraderList = value;
            OnPropertyChanged(nameof(OwnerTraderList));
        }
    }


    private Quote _newCreateOrder;
    /// <summary>
    /// 报价 创建订单
    /// </summary>
    public Quote NewCreateOrder
    {
        get => _newCreateOrder;
        set
        {
            if (_newCreateOrder == value)
            {
                return;
            }
            _newCreateOrder = value;
            OnPropertyChanged(nameof(NewCreateOrder));
        }
    }


    private QuoteSendViewControlEnable _controlEnableList;

    public QuoteSendViewControlEnable ControlEnableList
    {
        get
        {
            return _controlEnableList;
        }
        set
        {
            if (_controlEnableList == value)
            {
                return;
            }
            _controlEnableList = value;
            OnPropertyChanged(nameof(ControlEnableList));
        }
    }

    private bool _canModifyInbkQuoteMethod = false;
    /// <summary>
    /// 是否可修改报价方式
    /// </summary>
    public bool CanModifyInbkQuoteMethod
    {
        get => _canModifyInbkQuoteMethod;
        set
        {
            if (_canModifyInbkQuoteMethod == value)
            {
                return;
            }
            _canModifyInbkQuoteMethod = value;

            OnPropertyChanged(nameof(CanModifyInbkQuoteMethod));
        }
    }

    private Bond _bondBaseInfo = null;
    /// <summary>
    /// 债券基本信息
    /// </summary>
    public Bond BondBaseInfo
    {
        get => _bondBaseInfo;
        set
        {
            if (_bondBaseInfo == value)
            {
                return;
            }
            _bondBaseInfo = value;
            // The set of required fields depends on the bond's exercise types, so a bond change
            // rechecks the exercise yield error on the current order.
            CancelValidateExerciseYield(NewCreateOrder);

            OnPropertyChanged(nameof(BondBaseInfo));
        }
    }

    /// <summary>
    /// 验证打开，实时更新
    /// </summary>
    protected void OpenPropertyChangedRealValidate(Quote bondOrder, bool open = true)
    {
        (bondOrder as FCModelBase)?.ModifyValidateAfterPropertyChanged(open);
        if (bondOrder != null)
        {
            (bondOrder as FCModelBase).ModifyValidateAfterPropertyChanged(open);

            if (bondOrder.OrderAllocate != null)
            {
                (bondOrder.OrderAllocate as FCModelBase).ModifyValidateAfterPropertyChanged(open);
            }
        }
    }

    /// <summary>
    /// 校验协商方式报价
    /// </summary>
    private List<string> _validateNegotiationQuoteNameList = new List<string>
    {
      "SelectedPortFolio",
      "SelectedBond",
      "SelectedTradeRival",
      "SelectedRivalTrader",
      "InbkQuoteMethod",
      "EntrustDirection",
      "TradeAccount",
      "OwnerTraderCode",
      "MaturityYield",
      "ExerciseYield",
      "CleanPrice",
      "SettleDateRule",
      "FirstSettleDate",
      "FirstSettleType",
      "ClearType", 
      "TradeCurrency"
    };

    /// <summary>
    /// 校验协商方式报价订单分配
    /// </summary>
    private List<string> _validateNegotiationOrderAllocateNameList = new List<string> { "ParvalueTotal" };
    /// <summary>
    /// 校验发指令方式报价
    /// </summary>
    private List<string> _validateRequestQuoteNameList = new List<string>
    {
      "SelectedPortFolio",
      "SelectedBond",
      "SelectedTradeRival",
      "InbkQuoteMethod",
      "EntrustDirection",
      "TradeAccount",
      "OwnerTraderCode",
      "SettleDateRule",
      "FirstSettleDate",
      "FirstSettleType",
      "ClearType",
    };
    /// <summary>
    /// 校验发指令方式报价订单分配
    /// </summary>
    private List<string> _validateRequestOrderAllocateNameList = new List<string> { "PortfolioId", "ParvalueTotal" };
    /// <summary>
    /// 校验发指令方式报价对手方联系人
    /// </summary>
    private List<string> _validateRequestCtpyNoDTONameList = new List<string> { "CtpyNo" };
    #endregion

    #region 业务逻辑
    protected abstract Quote BuildQuote();
    /// <summary>
    /// Sets up the quote shown on screen. If the derived class returns null, an empty quote with an
    /// empty allocation and an empty counterparty contact list is used, so later code can read
    /// OrderAllocate without a null check.
    /// </summary>
    protected virtual Quote InitQuote()
    {
        var order = this.BuildQuote();
        if (order == null)
        {
            LoggerContext.DefaultLogger.Debug("初始化报价模型失败，使用空对象");
            order = (Quote)typeof(Quote).New();
            order.OrderAllocate = new OrderAllocate();
            order.CtpyNoList = new List<CtpyNoDTO>();
        }
        // The allocation face value is divided by 10000 to give the maximum shown on screen. For
        // example, 5,000,000 becomes 500. With no face value there is no cap, and decimal.MaxValue
        // is used.
        OrderMaxParvalueTotal = order.OrderAllocate.ParvalueTotal != null ? order.OrderAllocate.ParvalueTotal.Value / 10000 : decimal.MaxValue;

        // The handlers are removed before they are added, so calling this again on the same object
        // never attaches a handler twice.
        order.PropertyChanged -= NewObjPropertyChanged;
        order.PropertyChanged += NewObjPropertyChanged;
        order.OrderAllocate.PropertyChanged -= NewObjPropertyChanged;
        order.OrderAllocate.PropertyChanged += NewObjPropertyChanged;
        order.AfterPropertyChangedValidateAction -= QuoteValidation;
        order.AfterPropertyChangedValidateAction += QuoteValidation;

        #region 初始化可选交易账户、交易员
        // Loads the trading accounts for the quote's portfolio and preselects the first one. The
        // account box is enabled only when there is more than one account to choose from.
        LoadingViewModelEx.BusyAndServiceExecute(this, _dataCenterContext, -1
          , q => q.AccountService.QueryPortfolioCpty(Convert.ToString(order.PortfolioId))
          , (ServerResponse rsp) =>
          {
              if (rsp is ServerResponse<Self> res && rsp.error_code == "0" && res.result != null && res.result.Any())
              {
                  SelfList = new ObservableCollection<Self>(res.result);
                  order.TradeAccount = SelfList?.FirstOrDefault()?.interbankInstCode;
              }

              // Validation runs even when the query fails or returns nothing, so the empty-account
              // error from QuoteValidation is shown.
              QuoteValidation(order, new List<string>() { "TradeAccount" });
              if (SelfList?.Count() > 1)
              {
                  ControlEnableList.TradeAccount = true;
              }
          });

        // Loads the current bank's traders and preselects the first one, with the same enable rule
        // and the same validation as the accounts.
        LoadingViewModelEx.BusyAndServiceExecute(this, _dataCenterContext, -1
          , q => q.AccountService.QueryCurrentBankTraderset()
          , (ServerResponse rsp) =>
          {
              if (rsp is ServerResponse<OwnerTrader> res && rsp.error_code == "0" && res.result != null && res.result.Any())
              {
                  OwnerTraderList = new ObservableCollection<OwnerTrader>(res.result);
                  order.OwnerTraderCode = OwnerTraderList?.FirstOrDefault()?.OwnerTraderCode;
              }
              QuoteValidation(order, new List<string>() { "OwnerTraderCode" });
              if (OwnerTraderList?.Count() > 1)
              {
                  ControlEnableList.OwnerTrader = true;
              }
          });
        #endregion
        OpenPropertyChangedRealValidate(order);
        InitBondInfo(order);
        // Any quote method other than 1 or 2, including none, is reset to 1, and in that case the
        // user is allowed to change the method.
        if (order.InbkQuoteMethod != 2 && order.InbkQuoteMethod != 1)
        {
            this.CanModifyInbkQuoteMethod = true;
            order.InbkQuoteMethod = 1;
        }
        return order;
    }


    /// <summary>
    /// Fetches the bond's base info only when both the security code and the market number are
    /// present. Setting BondBaseInfo from the result rechecks whether the exercise yield is
    /// required.
    /// </summary>
    protected void InitBondInfo(Quote quote)
    {
        if (quote != null && quote.SecurityCode != null)
        {
            if (quote.MarketNo.HasValue)
            {
                LoadingViewModelEx.BusyAndServiceExecute(this, _dataCenterContext, -1,
                    p => p.MarketDataService.QueryBondBaseFtorInfo(new QueryBondBaseFtorInfoReq()
                    {
                        security_code = quote.SecurityCode,
                        market_no = quote.MarketNo
                    }), (ServerResponse res) =>
                    {
                        if (res.error_code == "0")
                        {
                            if (res is ServerResponseSingleData<Bond> bondRes && bondRes.result != null)
                            {
                                this.BondBaseInfo = bondRes.result;
                            }
                        }
                        else
                        {
                            LoggerContext.DefaultLogger.Debug("CompPledgeRepoQuoteSendViewModelBase InitBondOrder " + res.error_info);
                        }
                    });
            }
        }
    }


    /// <summary>
    /// Fills the selection objects the screen binds to from the plain codes on the quote. Each one
    /// is set only when its source code is present.
    /// </summary>
    protected void BuildQuoteSendExtension(Quote quoteSend)
    {
        if (quoteSend.OrderAllocate.PortfolioId != null)
        {
            quoteSend.SelectedPortFolio = new Portfolio() { portfolio_id = quoteSend.OrderAllocate.PortfolioId.Value };
        }
        if (!string.IsNullOrWhiteSpace(quoteSend.SecurityCode))
        {
            if (quoteSend.MarketNo != null)
            {
                quoteSend.SelectedBond = new BondSummary() { SecurityCode = quoteSend.SecurityCode, MarketNo = (int)quoteSend.MarketNo };
            }
        }
        if (!string.IsNullOrWhiteSpace(quoteSend.CtpyNo))
        {
            quoteSend.SelectedTradeRival = new CounterParty() { ctpy_no = quoteSend.CtpyNo };
        }
        if (!string.IsNullOrWhiteSpace(quoteSend.RivalTraderCode))
        {
            quoteSend.SelectedRivalTrader = new CounterPartyTrader() { ctpy_trader_no = quoteSend.RivalTraderCode };
        }
    }

    /// <summary>
    /// Reacts to edits on the quote and on its OrderAllocate, since InitQuote subscribes this
    /// handler to both. The OrderAllocate case is matched by the name parvalueTotal, so a quote
    /// property with that same name would also land there.
    /// </summary>
    private void NewObjPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Works on NewCreateOrder rather than the sender, so the handler assumes the changed
        // object belongs to the current order.
        var order = NewCreateOrder;
        switch (e.PropertyName)
        {
            case nameof(Quote.SelectedBond):
                {
                    InitBondInfo(sender as Quote);
                    this.CalculatePriceByService(null);
                    // The accrued interest arrives in a callback, and the first settle amount is
                    // recomputed only once it is known, so the amount reflects the new bond's
                    // interest.
                    CalBondAccruedInterest((value) =>
                    {
                        order.FirstAccruedInterest = value;
                        // The last argument to the formula service calls is 2 in every case.
                        order.FirstSettleAmount = _dataCenterContext.FormulaService.CalSettleAmount(NewCreateOrder.OrderAllocate.OrderExecuteAmount, order.FirstAccruedInterest, order.ParvalueTotal, 2);
                    });
                    break;
                }
            case nameof(Quote.CleanPrice):
                {
                    this.CalculatePriceByService(CalculateElements.净价);
                    // The trade amount is set before the settle amount because the settle amount
                    // is computed from OrderExecuteAmount.
                    NewCreateOrder.OrderAllocate.OrderExecuteAmount = _dataCenterContext.FormulaService.CalTradeAmount(order.CleanPrice, order.ParvalueTotal, 2);
                    order.FirstSettleAmount = _dataCenterContext.FormulaService.CalSettleAmount(NewCreateOrder.OrderAllocate.OrderExecuteAmount, order.FirstAccruedInterest, order.ParvalueTotal, 2);
                    break;
                }
            case nameof(Quote.DirtyPrice): this.CalculatePriceByService(CalculateElements.全价); break;
            case nameof(Quote.MaturityYield): this.CalculatePriceByService(CalculateElements.到期收益率); break;
            case nameof(Quote.ExerciseYield): this.CalculatePriceByService(CalculateElements.行权收益率); break;
            case nameof(OrderAllocate.ParvalueTotal):
                {
                    // A face value change recomputes amount, quantity and settle amount from the
                    // allocation's face value, while the CleanPrice branch uses the quote's
                    // ParvalueTotal instead.
                    NewCreateOrder.OrderAllocate.OrderExecuteAmount = _dataCenterContext.FormulaService.CalTradeAmount(order.CleanPrice, order.OrderAllocate.ParvalueTotal, 2);
                    NewCreateOrder.OrderAllocate.OrderExecuteQuantity = _dataCenterContext.FormulaService.CalTradeQuantity(order.OrderAllocate.ParvalueTotal, 2);
                    order.FirstSettleAmount = _dataCenterContext.FormulaService.CalSettleAmount(NewCreateOrder.OrderAllocate.OrderExecuteAmount, order.FirstAccruedInterest, order.OrderAllocate.ParvalueTotal, 2);
                    break;
                }
            default: break;
        }
    }
    #endregion

    #region 验证
    /// <summary>
    /// 协商方式验证
    /// </summary>
    /// <returns></returns>
    protected bool ValidateNegotiation()
    {
        NewCreateOrder.ClearError();
        NewCreateOrder.OrderAllocate.ClearError();
        switch (NewCreateOrder.BusinType)
        {
            case 1:
                bool errorMessageQuote = ValidateHelper.ValidateProps(NewCreateOrder, _validateNegotiationQuoteNameList
                    , item => { QuoteValidation(item, _validateNegotiationQuoteNameList); });
                bool errorMessageOrderAllocate = ValidateHelper.ValidateProps(NewCreateOrder.OrderAllocate, _validateNegotiationOrderAllocateNameList);
                return errorMessageQuote && errorMessageOrderAllocate;
            case 2:
            default:
                return true;
        }
    }


    /// <summary>
    /// 发指令方式验证
    /// </summary>
    /// <returns></returns>
    protected bool ValidateRequest()
    {
        NewCreateOrder.ClearError();
        NewCreateOrder.OrderAllocate.ClearError();
        switch (NewCreateOrder.BusinType)
        {
            case 1:
                
                bool errorMessageQuote = ValidateHelper.ValidateProps(NewCreateOrder, _validateRequestQuoteNameList
                    , item => { QuoteValidation(item, _validateRequestQuoteNameList); });
                bool errorMessageOrderAllocate = ValidateHelper.ValidateProps(NewCreateOrder.OrderAllocate, _validateRequestOrderAllocateNameList);
                return errorMessageQuote && errorMessageOrderAllocate;
            case 2:
            default:
                return true;
        }
    }

    /// <summary>
    /// Runs the standard checks on the listed properties, then adds the rules that need view model
    /// state. Only properties named in propNames are checked.
    /// </summary>
    protected void QuoteValidation(object sender, List<string> propNames)
    {
        ValidateHelper.ValidateProps((Quote)sender, propNames, item =>
        {
            if (item != null && propNames != null)
            {
                if (propNames.Contains("ExerciseYield"))
                {
                    CancelValidateExerciseYield(item);
                }
                if (propNames.Contains("TradeAccount"))
                {
                    // An empty or missing account list replaces any earlier TradeAccount error
                    // with the maintenance message, whatever value the field holds.
                    if (SelfList == null || !SelfList.Any())
                    {
                        if (item.ErrorInfos.ContainsKey("TradeAccount"))
                        {
                            item.RemoveError("TradeAccount", null);
                        }
                        item.AddError("TradeAccount", "根据组合获取的交易账户为空，请维护", false);
                    }
                }
                if (propNames.Contains("OwnerTraderCode"))
                {
                    if (OwnerTraderList == null || !OwnerTraderList.Any())
                    {
                        if (item.ErrorInfos.ContainsKey("OwnerTraderCode"))
                        {
                            item.RemoveError("OwnerTraderCode", null);
                        }
                        item.AddError("OwnerTraderCode", "对应的本币交易员记录不存在，请维护", false);
                    }
                }

                #region 净价、到期收益率限价验证
                // Limit rules: a buy may not be priced above the order's clean price, and a sell
                // may not be priced below it. For yield it is the other way round.
                if (this.NewCreateOrder?.OrderAllocate != null)
                {
                    //clean_price（净价）与execute_price（订单净价）的比较
                    if (propNames.Contains(nameof(Quote.CleanPrice)))
                    {
                        if (item.EntrustDirection == EntrustDirectionType.Buy && item.CleanPrice > NewCreateOrder.OrderAllocate.CleanPrice)
                        {
                            item.AddError("CleanPrice", $"买入净价不得高于订单净价", false);
                        }
                        else if (item.EntrustDirection == EntrustDirectionType.Sell && item.CleanPrice < NewCreateOrder.OrderAllocate.CleanPrice)
                        {
                            item.AddError("CleanPrice", $"卖出净价不得低于订单净价", false);
                        }                        
                    }
                    if (propNames.Contains(nameof(Quote.MaturityYield)))
                    {
                        if (item.EntrustDirection == EntrustDirectionType.Buy && item.MaturityYield < NewCreateOrder.OrderAllocate.MaturityYield)
                        {
                            item.AddError("MaturityYield", $"买入到期收益率不得低于订单到期收益率", false);
                        }
                        else if (item.EntrustDirection == EntrustDirectionType.Sell && item.MaturityYield > NewCreateOrder.OrderAllocate.MaturityYield)
                        {
                            item.AddError("MaturityYield", $"卖出到期收益率不得高于订单到期收益率", false);
                        }                       
                    }
                }

                #endregion
            }
        }
        );
    }

    /// <summary>
    /// The exercise yield error is dropped unless the bond has at least one exercise type and none
    /// of those types is 0. An empty or missing type list also drops it.
    /// </summary>
    protected void CancelValidateExerciseYield(Quote item)
    {
        if (item != null)
        {
            bool needExerciseYield = false;
            if (!string.IsNullOrEmpty(BondBaseInfo?.exerciseTypeList))
            {
                //该行验证是为了兼容到期必兑和期权的债券情况。
                var exerciseTypeList = BondBaseInfo?.exerciseTypeList.Split(',');
                if (exerciseTypeList.Any() && !exerciseTypeList.Contains("0"))
                {
                    needExerciseYield = true;
                }
            }
            if (!needExerciseYield && item.ErrorInfos.ContainsKey("ExerciseYield"))
            {
                item.RemoveError("ExerciseYield", null);
            }
        }
    }

    #endregion


    #region 业务协议Service接口请求
    private ICommand _cancelCommand;
    public ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(OnCancelCommand));
    
    /// <summary>
    /// Closing goes through the parameter's command, so nothing happens if either the parameter or
    /// the command is null.
    /// </summary>
    protected virtual void OnCancelCommand()
    {
        _compQuoteParameter?.CloseViewCommand?.Execute(null);
    }
    
    private ICommand _commitCommand;
    public ICommand CommitCommand => _commitCommand ?? (_commitCommand = new RelayCommand(OnCommitCommand));

    /// <summary>
    /// Empty here. Derived screens override this to submit the quote.
    /// </summary>
    protected virtual void OnCommitCommand()
    {
    }
    #endregion


    #region 计算服务
    /// <summary>
    /// Builds the price request from whichever single field the user edited
    /// (InputCalculateElement); the other BondPrice fields stay unset. With no bond or no first
    /// settle date selected, the request is left as it was.
    /// </summary>
    protected override void InitBondPriceReq()
    {
        if (NewCreateOrder.SelectedBond == null || NewCreateOrder.FirstSettleDate == null)
        {
            return;
        }
        var securityKey = new SecurityKey()
        {
            security_code = NewCreateOrder.SelectedBond?.SecurityCode,
            market_no = NewCreateOrder.SelectedBond.MarketNo
        };
        var bondPrice = new BondPrice();
        switch (this.InputCalculateElement)
        {
            case CalculateElements.净价:
                bondPrice.clean_price = this.NewCreateOrder.CleanPrice;
                break;
            case CalculateElements.全价:
                bondPrice.dirty_price = this.NewCreateOrder.DirtyPrice;
                break;
            case CalculateElements.到期收益率:
                bondPrice.maturity_yield = this.NewCreateOrder.MaturityYield;
                break;
            case CalculateElements.行权收益率:
                bondPrice.exercise_yield = this.NewCreateOrder.ExerciseYield;
                break;
            default:
                break;
        }
        this.BondPriceReq.security_key = securityKey;
        this.BondPriceReq.bond_price = bondPrice;
        // The settle date is held as an int, so FirstSettleDate is cast directly; the null check
        // above is what makes this cast reachable only with a value.
        this.BondPriceReq.settle_date = (int)NewCreateOrder.FirstSettleDate;
    }

    /// <summary>
    /// The service result overwrites all four of clean price, dirty price, maturity yield and
    /// exercise yield, so each assignment raises a property change on the quote.
    /// </summary>
    protected override void HandleBondPriceRequest(BondPrice bondPrice)
    {
        base.HandleBondPriceRequest(bondPrice);

        // These writes come back through NewObjPropertyChanged, which reacts to CleanPrice by
        // recalculating trade and settle amounts, and to the other three by asking for a price
        // calculation.
        this.NewCreateOrder.CleanPrice = bondPrice.clean_price;
        this.NewCreateOrder.DirtyPrice = bondPrice.dirty_price;
        this.NewCreateOrder.MaturityYield = bondPrice.maturity_yield;
        this.NewCreateOrder.ExerciseYield = bondPrice.exercise_yield;
    }

    /// <summary>
    /// Builds the accrued interest request with the same bond and first settle date preconditions
    /// as the price request.
    /// </summary>
    protected override void InitBondAccruedInterestReq()
    {
        if (NewCreateOrder.SelectedBond == null || NewCreateOrder.FirstSettleDate == null)
        {
            return;
        }
        var securityKey = new SecurityKey()
        {
            security_code = NewCreateOrder.SelectedBond?.SecurityCode,
            market_no = NewCreateOrder.SelectedBond.MarketNo
        };
        this.BondAccruedInterestReq.securityKey = securityKey;
        this.BondAccruedInterestReq.settle_date = (int)NewCreateOrder.FirstSettleDate;
    }
    #endregion
}
