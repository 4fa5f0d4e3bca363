/*
 * Abstract view model behind a quote-editing page that opens when a quote is clicked in matching
 * trading. On load it asks the subclass for a quote through BuildQuote, or falls back to a blank
 * one. It attaches change handlers, loads trade-account and owner-trader lists and bond base data,
 * and switches on real-time validation. Edits to the bond, counterparty, prices, yields or par
 * value lead to recalculation: the BondPriceReq and BondAccruedInterestReq overrides fill the base
 * calculator's requests from NewCreateOrder, and HandleBondPriceRequest copies results back. Two
 * validation profiles check the quote before sending, and subclasses supply the quote and the
 * commit logic.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Alnonex.Framework.Api;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Extensions;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Request;
using ZALRIREN.Framework.FCClientInfrastructure.Wpf;
using ZALRIREN.Framework.Models;
using Alnonex.Framework.Utility;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 撮合交易点击报价生成报价编辑页面的ViewModelBase
    /// </summary>
    public abstract class CompQuoteSendViewModelBase : LockCalculateViewModel
    {
        protected CompQuoteSend _view;
        /// <summary>
        /// Holds the CloseViewCommand that OnCancelCommand runs; it may be null.
        /// </summary>
        protected CompQuoteParameter _compQuoteParameter;
        /// <summary>
        /// Backs OrderMaxParvalueTotal, which InitQuote sets to the allocation par total divided by
        /// 10000, or to -1 when that total is absent.
        /// </summary>
        private decimal _orderParvalueTotal;
        private ObservableCollection<Self> _selfList;
        private ObservableCollection<OwnerTrader> _ownerTraderList;
        private Quote _newCreateOrder;
        private QuoteSendViewControlEnable _controlEnableList;
        private bool _canModifyInbkQuoteMethod;
        private Bond _bondBaseInfo;
        private ICommand _cancelCommand;
        private ICommand _commitCommand;

        /// <summary>
        /// Only stores its arguments; nothing is loaded or queried until OnLoaded runs.
        /// </summary>
        public CompQuoteSendViewModelBase(CompQuoteSend view, IDataCenterContext dataCenterContext, ILoggerContext loggerContext,CompQuoteParameter compQuoteParameter)
        : base(dataCenterContext, loggerContext)
        {
            _view = view;
            _compQuoteParameter = compQuoteParameter;
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
            // InitQuote starts the account and bond queries before returning. Their callbacks
            // write into the same quote object that is assigned here.
            NewCreateOrder = InitQuote();
        }

        #region 属性

        public decimal OrderMaxParvalueTotal
        {
            get => _orderParvalueTotal;
            set
            {
                if (_orderParvalueTotal != value)
                {
                    _orderParvalueTotal = value;
                    OnPropertyChanged();
                }
            }
        }

        public ObservableCollection<Self> SelfList
        {
            get => _selfList;
            set
            {
                if (_selfList != value)
                {
                    _selfList = value;
                    OnPropertyChanged();
                }
            }
        }

        public ObservableCollection<OwnerTrader> OwnerTraderList
        {
            get => _ownerTraderList;
            set
            {
                if (_ownerTraderList != value)
                {
                    _ownerTraderList = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// 生成的订单体
        /// </summary>
        public Quote NewCreateOrder
        {
            get => _newCreateOrder;
            set
            {
                if (_newCreateOrder != value)
                {
                    _newCreateOrder = value;
                    OnPropertyChanged();
                }
            }
        }

        public QuoteSendViewControlEnable ControlEnableList
        {
            get => _controlEnableList;
            set
            {
                if (_controlEnableList != value)
                {
                    _controlEnableList = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// 是否可以修改报价反馈方式
        /// </summary>
        public bool CanModifyInbkQuoteMethod
        {
            get => _canModifyInbkQuoteMethod;
            set
            {
                if (_canModifyInbkQuoteMethod != value)
                {
                    _canModifyInbkQuoteMethod = value;
                    OnPropertyChanged();
                }
            }
        }

        public Bond BondBaseInfo
        {
            get => _bondBaseInfo;
            set
            {
                if (_bondBaseInfo != value)
                {
                    _bondBaseInfo = value;
                    // Runs before the change notification. NewCreateOrder can still be null at
                    // this point during loading; CancelValidateExerciseYield ignores a null quote.
                    CancelValidateExerciseYield(NewCreateOrder);
                    OnPropertyChanged();
                }
            }
        }
        #endregion

        #region 方法

        /// <summary>
        /// 开启属性修改后的实时校验，如果是关闭状态，开启；如果是开启状态，不操作
        /// </summary>
        /// <param name="bondOrder"></param>
        protected void OpenPropertyChangedRealValidate(Quote bondOrder,bool open = true)
        {
            // Turns validate-after-property-change on or off for the quote and, when present, its
            // OrderAllocate. With a null quote it does nothing.
            bondOrder?.ModifyValidateAfterPropertyChanged(open);
            if (bondOrder!=null)
            {
                bondOrder.ModifyValidateAfterPropertyChanged(open);
                if (bondOrder.OrderAllocate!=null)
                {
                    bondOrder.OrderAllocate.ModifyValidateAfterPropertyChanged(open);
                }
            }
        }

        /// <summary>
        /// 初始化编辑报价
        /// </summary>
        /// <returns></returns>
        protected virtual Quote InitQuote()
        {
            // The subclass builds the quote. A null result falls back to a blank quote, so the
            // page still opens.
            Quote selectedQuote = BuildQuote();
            if (selectedQuote == null)
            {
                LoggerContext.DefaultLogger.Debug("初始化报价模型失败，使用空对象");
                // The blank quote gets an empty allocation and an empty counterparty list because
                // later lines and handlers use OrderAllocate without a null check.
                selectedQuote = (Quote)FCObjectEx.New(typeof(Quote));
                selectedQuote.OrderAllocate = new OrderAllocate();
                selectedQuote.CtpyNoList = new List<CtpyNoDTO>();
            }
            if (selectedQuote.OrderAllocate.ParvalueTotal.HasValue)
            {
                // Example: a par total of 50000000 gives 5000. The value -1 below marks "no
                // total".
                OrderMaxParvalueTotal = selectedQuote.OrderAllocate.ParvalueTotal.Value / 10000;
            }
            else
            {
                OrderMaxParvalueTotal = -1;
            }

            // Each handler is removed before it is added. If BuildQuote returns an instance that
            // is already wired, it is still subscribed only once.
            selectedQuote.PropertyChanged -= NewObjPropertyChanged;
            selectedQuote.PropertyChanged += NewObjPropertyChanged;
            selectedQuote.OrderAllocate.PropertyChanged -= NewObjPropertyChanged;
            selectedQuote.OrderAllocate.PropertyChanged += NewObjPropertyChanged;
            selectedQuote.AfterPropertyChangedValidateAction -= QuoteValidation;
            selectedQuote.AfterPropertyChangedValidateAction += QuoteValidation;

            //请求账户areaid的关联方
            this.BusyAndServiceExecute(_dataCenterContext,
                dataCenterContext=> dataCenterContext.AccountService.QueryPortfolioCpty(Convert.ToString(selectedQuote.PortfolioId)),
                rsp =>
                {
                    var data = rsp as ServerResponse<Self>;
                    if (data != null && rsp.error_code == "0" && data.result != null && data.result.Any())
                    {
                        SelfList = new ObservableCollection<Self>(data.result);
                        selectedQuote.TradeAccount = SelfList?.FirstOrDefault()?.interbankInstCode;
                    }
                    // Validation runs even when the query fails or returns nothing. In that case
                    // QuoteValidation sees an empty SelfList and flags TradeAccount.
                    QuoteValidation(selectedQuote, new List<string>() { "TradeAccount" });
                    NotifyModifyControlEnable();
                });
            // Same pattern as the related-party query. A non-empty result fills OwnerTraderList
            // and defaults OwnerTraderCode to the first trader, and an empty or failed result
            // leaves the field to be flagged.
            this.BusyAndServiceExecute(_dataCenterContext,
                dataCenterContext => dataCenterContext.AccountService.QueryCurrentBankTraderset(),
                rsp =>
                {
                    var data = rsp as ServerResponse<OwnerTrader>;
                    if (data != null && data.error_code == "0" && data.result != null && data.result.Any())
                    {
                        //关联方-交易账户
                        OwnerTraderList = new ObservableCollection<OwnerTrader>(data.result);
                        selectedQuote.OwnerTraderCode = OwnerTraderList?.FirstOrDefault()?.OwnerTraderCode;
                    }
                    QuoteValidation(selectedQuote, new List<string>() { "OwnerTraderCode" });
                    NotifyModifyControlEnable();
                });

            //开启属性修改实时校验
            OpenPropertyChangedRealValidate(selectedQuote, true);
            // Asks for bond base data only when the quote already has a security code and market;
            // see InitBondInfo.
            InitBondInfo(selectedQuote);

            //设置报价反馈方式是否可以修改
            if (selectedQuote.InbkQuoteMethod!=2 && selectedQuote.InbkQuoteMethod != 1)
            {
                CanModifyInbkQuoteMethod = true; //设置报价反馈方式默认选中 请求报价（盘口）
                selectedQuote.InbkQuoteMethod = 1;
            }

            return selectedQuote;
        }

        /// <summary>
        /// 修改报价侧控件可用性后通知
        /// </summary>
        protected virtual void NotifyModifyControlEnable()
        {

        }

        /// <summary>
        /// 初始化债券基础信息
        /// </summary>
        protected void InitBondInfo(Quote quote)
        {
            // Without both a security code and a market number no request is sent, and
            // BondBaseInfo keeps its previous value.
            if (quote == null || quote.SecurityCode == null)
                return;
            if (!quote.MarketNo.HasValue)
                return;

            this.BusyAndServiceExecute(_dataCenterContext,
                p => p.MarketDataService.QueryBondBaseFtorInfo(new QueryBondBaseFtorInfoReq()
                {
                    security_code = quote.SecurityCode,
                    market_no = quote.MarketNo
                }),
                res =>
                {
                    // An error_code of "0" means success. A successful response without a Bond
                    // result changes nothing, and a failure is only logged.
                    if (res.error_code == "0")
                    {
                        if (res is ServerResponseSingleData<Bond> rsp && rsp.result != null)
                        {
                            // Goes through the BondBaseInfo setter, so the exercise-yield error is
                            // re-evaluated for the new bond.
                            BondBaseInfo = rsp.result;
                        }
                    }
                    else
                    {
                        LoggerContext.DefaultLogger.Debug("CompQuoteSendViewModelBase InitBondOrder " + res.error_info);
                    }
                });
        }

        /// <summary>
        /// 构建订单
        /// </summary>
        /// <returns></returns>
        protected abstract Quote BuildQuote();

        /// <summary>
        /// Turns the raw codes on a quote into the selection objects named in the validation lists
        /// (SelectedPortFolio, SelectedBond, SelectedTradeRival, SelectedRivalTrader). A quote
        /// built from codes can then pass those checks. quoteSend.OrderAllocate must not be null.
        /// </summary>
        protected void BuildQuoteSendExtension(Quote quoteSend)
        {
            if (quoteSend.OrderAllocate.PortfolioId.HasValue)
            {
                // The portfolio comes from the allocation's PortfolioId, not from the quote's own
                // PortfolioId.
                quoteSend.SelectedPortFolio = new Portfolio() { portfolio_id = quoteSend.OrderAllocate.PortfolioId.Value };
            }

            // A blank or whitespace security code leaves SelectedBond unset. So does a missing
            // market number, and validation will then report the bond.
            if (!string.IsNullOrWhiteSpace(quoteSend.SecurityCode) && quoteSend.MarketNo.HasValue)
            {
                quoteSend.SelectedBond = new BondSummary()
                {
                    SecurityCode = quoteSend.SecurityCode,
                    MarketNo = quoteSend.MarketNo.Value
                };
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
        #endregion

        #region 校验
        /// <summary>
        /// Quote properties checked by ValidateNegotiation. Unlike the request profile, this one
        /// includes the rival trader, the prices and yields, and the trade currency.
        /// </summary>
        private List<string> _validateNegotiationQuoteNameList = new List<string>()
        {
            "SelectedPortFolio", "SelectedBond", "SelectedTradeRival", "SelectedRivalTrader", "InbkQuoteMethod", "EntrustDirection",
              "TradeAccount", "OwnerTraderCode", "MaturityYield", "ExerciseYield", "CleanPrice", "SettleDateRule",
            "FirstSettleDate", "FirstSettleType", "ClearType", "TradeCurrency"
        };

        /// <summary>
        /// Allocation fields checked by ValidateNegotiation.
        /// </summary>
        private List<string> _validateNegotiationOrderAllocateNameList = new List<string>()
        {
            "ParvalueTotal"
        };

        /// <summary>
        /// Clears earlier errors on both objects so only current failures remain. Both
        /// ValidateProps calls run before the results are combined, so errors appear on the quote
        /// and the allocation together.
        /// </summary>
        protected bool ValidateNegotiation()
        {
            NewCreateOrder.ClearError();
            NewCreateOrder.OrderAllocate.ClearError();
            var valQuote = ValidateHelper.ValidateProps(NewCreateOrder,
                _validateNegotiationQuoteNameList, item =>
                {
                    // Adds the cross-field rules from QuoteValidation, such as price bounds
                    // against the order and empty account lists, on top of the per-property
                    // checks.
                    QuoteValidation(item, _validateNegotiationQuoteNameList);
                    
                });
            var valOrderAllocate = ValidateHelper.ValidateProps(NewCreateOrder.OrderAllocate,
                _validateNegotiationOrderAllocateNameList);

            return valQuote && valOrderAllocate;
        }

        /// <summary>
        /// Quote properties checked by ValidateRequest. It leaves out the rival trader, the prices
        /// and yields, and the currency, since a request quote carries no price.
        /// </summary>
        private List<string> _validateRequestQuoteNameList = new List<string>()
        {
            "SelectedPortFolio", "SelectedBond", "SelectedTradeRival", "InbkQuoteMethod", "EntrustDirection",
             "TradeAccount", "OwnerTraderCode", 
            "SettleDateRule", "FirstSettleDate", "FirstSettleType", "ClearType"
        };
        /// <summary>
        /// The request profile also requires the allocation's PortfolioId.
        /// </summary>
        private List<string> _validateRequestOrderAllocateNameList = new List<string>()
        {
            "PortfolioId",
            "ParvalueTotal"
        };
        private List<string> _validateRequestCtpyNoDTONameList = new List<string>()
        {
            "CtpyNo"
        };
        /// <summary>
        /// Same flow as ValidateNegotiation, using the request-quote lists.
        /// </summary>
        protected bool ValidateRequest()
        {
            NewCreateOrder.ClearError();
            NewCreateOrder.OrderAllocate.ClearError();
            var valQuote = ValidateHelper.ValidateProps(NewCreateOrder,
                _validateRequestQuoteNameList,
                item => QuoteValidation(item, _validateRequestQuoteNameList));
            var valOrderAllocate = ValidateHelper.ValidateProps(NewCreateOrder.OrderAllocate,
                _validateRequestOrderAllocateNameList);

            return valQuote && valOrderAllocate;
        }

        /// <summary>
        /// The sender must be a Quote or the cast throws. Besides the two Validate methods, this is
        /// also the quote's AfterPropertyChangedValidateAction handler, so it runs after edits.
        /// Each rule applies only when its property name is in propNames.
        /// </summary>
        protected void QuoteValidation(object sender, List<string> propNames)
        {
            ValidateHelper.ValidateProps((Quote)sender, propNames,item =>
            {
                if (item != null && propNames != null)
                {
                    if (propNames.Contains("ExerciseYield"))
                    {
                        CancelValidateExerciseYield(item);
                    }
                    if (propNames.Contains("TradeAccount"))
                    {
                        if (SelfList == null || !SelfList.Any())
                        {
                            // Any existing TradeAccount error is removed first, so the message is
                            // replaced rather than stacked.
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
                    // The price and yield rules compare the quote with NewCreateOrder's
                    // allocation. They are skipped while there is no order or no allocation.
                    if (NewCreateOrder?.OrderAllocate != null)
                    {
                        if (propNames.Contains("CleanPrice"))
                        {
                            switch (item.EntrustDirection)
                            {
                                // Example: with an order clean price of 100.50, a buy at 100.60 is
                                // flagged and a buy at 100.40 passes. For a sell, 100.40 is
                                // flagged.
                                case EntrustDirectionType.Buy://买入 > 订单净价
                                    if (item.CleanPrice > NewCreateOrder.OrderAllocate.CleanPrice)
                                    {
                                        item.AddError("CleanPrice", "买入净价不得高于订单净价", false);
                                    }
                                    break;
                                case EntrustDirectionType.Sell://卖出 < 订单净价
                                    if (item.CleanPrice < NewCreateOrder.OrderAllocate.CleanPrice)
                                    {
                                        item.AddError("CleanPrice", "卖出净价不得低于订单净价", false);
                                    }
                                    break;
                            }
                        }

                        if (propNames.Contains("MaturityYield"))
                        {
                            switch (item.EntrustDirection)
                            {
                                // Yields move opposite to price, so the direction of the check
                                // flips. With an order yield of 3.00, a buy at 2.95 is flagged,
                                // and so is a sell at 3.05.
                                case EntrustDirectionType.Buy://买入 < 订单到期收益率(反向的)
                                    if (item.MaturityYield < NewCreateOrder.OrderAllocate.MaturityYield)
                                    {
                                        item.AddError("MaturityYield", "买入到期收益率不得低于订单到期收益率", false);
                                    }
                                    break;
                                case EntrustDirectionType.Sell://卖出 > 订单到期收益率(反向的)
                                    if (item.MaturityYield > NewCreateOrder.OrderAllocate.MaturityYield)
                                    {
                                        item.AddError("MaturityYield", "卖出到期收益率不得高于订单到期收益率", false);
                                    }
                                    break;
                            }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Decides whether the ExerciseYield error may stay. Manual input is needed only when the
        /// bond's comma-separated exerciseTypeList is non-empty and has no entry equal to "0".
        /// Example: "1,2" keeps the error, while "0,1", an empty list or no bond info removes it.
        /// </summary>
        protected void CancelValidateExerciseYield(Quote item)
        {
            if (item != null)
            {
                bool isManualInput = false;//是否需要手动输入
                if (!string.IsNullOrEmpty(BondBaseInfo?.exerciseTypeList))
                {
                    var exerciseTypeList = BondBaseInfo?.exerciseTypeList.Split(',');
                    if (exerciseTypeList.Any() && !exerciseTypeList.Contains("0"))
                    {
                        isManualInput = true;
                    }
                }

                if (!isManualInput && item.ErrorInfos.ContainsKey("ExerciseYield"))
                {
                    item.RemoveError("ExerciseYield", null);
                }
            }
        }
        #endregion
        #region 命令

        public ICommand CancelCommand
        {
            get
            {
                // The command is created on first access and then cached, so bindings always get
                // the same instance.
                return _cancelCommand ?? (_cancelCommand = new RelayCommand(OnCancelCommand));
            }
        }
        /// <summary>
        /// Closes the page through the parameter's CloseViewCommand. Without one, cancelling does
        /// nothing.
        /// </summary>
        protected virtual void OnCancelCommand()
        {
            if (_compQuoteParameter?.CloseViewCommand != null)
            {
                _compQuoteParameter?.CloseViewCommand.Execute(null);
            }
        }

        public ICommand CommitCommand
        {
            get
            {
                return _commitCommand ?? (_commitCommand = new RelayCommand(OnCommitCommand));
            }
        }
        /// <summary>
        /// Subclasses override this to validate, typically with ValidateNegotiation or
        /// ValidateRequest, and then send NewCreateOrder.
        /// </summary>
        protected virtual void OnCommitCommand()
        {
            //基类不设置默认的提交逻辑，由子类继承后实现相应对象
        }
        #endregion

        /// <summary>
        /// Subscribed to both the quote and its OrderAllocate, so the sender can be either object.
        /// </summary>
        private void NewObjPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Captures the current order; the accrued-interest callbacks below write to this
            // instance.
            var model = NewCreateOrder;
            switch (e.PropertyName)
            {
                case "SelectedBond":
                    // A new bond refreshes its base info, recalculates prices and fetches accrued
                    // interest per 100 of face value; the settle amount is then rebuilt from the
                    // trade amount and that interest.
                    InitBondInfo(sender as Quote);

                    //重新计算前清空
                    CalculatePriceByService();
                    //请求为订单单独指定的前手票面应收应付利息
                    CalBondAccruedInterest((value) =>
                    {
                        var star = value;
                        model.FirstAccruedInterest = star;
                        model.FirstSettleAmount = _dataCenterContext.FormulaService.CalSettleAmount(NewCreateOrder.OrderAllocate.OrderExecuteAmount, star, model.ParvalueTotal);
                    });
                    break;

                case "CtpyNo":
                    // A new counterparty makes the old rival trader invalid, so it is cleared.
                    NewCreateOrder.SelectedRivalTrader = null;
                    break;

                #region 价格计算
                case "CleanPrice":

                    // Names the clean price as the input element. InitBondPriceReq copies only the
                    // field matching InputCalculateElement.
                    CalculatePriceByService(CalculateElements.净价);
                    // The trade amount is rebuilt from the new clean price and par total first,
                    // because the settle amount on the next line depends on it.
                    NewCreateOrder.OrderAllocate.OrderExecuteAmount = _dataCenterContext.FormulaService.CalTradeAmount(model.CleanPrice, model.ParvalueTotal);
                    model.FirstSettleAmount = _dataCenterContext.FormulaService.CalSettleAmount(NewCreateOrder.OrderAllocate.OrderExecuteAmount, model.FirstAccruedInterest, model.ParvalueTotal);
                    break;

                case "DirtyPrice":
                    CalculatePriceByService(CalculateElements.全价);
                    break;

                case "MaturityYield":
                    CalculatePriceByService(CalculateElements.到期收益率);
                    break;

                case "ExerciseYield":
                    CalculatePriceByService(CalculateElements.行权收益率);
                    break;

                // A change to par value recomputes the trade amount and quantity, then fetches
                // accrued interest to rebuild the settle amount for the new total.
                case "ParvalueTotal":
                    // Trade amount and quantity are both derived from the allocation's new par
                    // total. The accrued-interest callback below then rebuilds the settle amount
                    // from that trade amount.
                    NewCreateOrder.OrderAllocate.OrderExecuteAmount = _dataCenterContext.FormulaService.CalTradeAmount(model.CleanPrice, model.OrderAllocate.ParvalueTotal);
                    NewCreateOrder.OrderAllocate.OrderExecuteQuantity = _dataCenterContext.FormulaService.CalTradeQuantity(model.OrderAllocate.ParvalueTotal);
                   
                    //请求为订单单独指定的前手票面应收应付利息
                    CalBondAccruedInterest((value) =>
                    {
                        var star = value;
                        model.FirstAccruedInterest = star;
                        model.FirstSettleAmount = _dataCenterContext.FormulaService.CalSettleAmount(NewCreateOrder.OrderAllocate.OrderExecuteAmount, star, model.ParvalueTotal);
                    });
                    break;
                    #endregion
            }
        }

        /// <summary>
        /// 初始化查询请求
        /// </summary>
        protected override void InitBondPriceReq()
        {
            // Without a bond or a first settle date, BondPriceReq is left as it was.
            if (NewCreateOrder.SelectedBond == null || NewCreateOrder.FirstSettleDate == null) return;
            SecurityKey security_key = new SecurityKey()
            {
                security_code = NewCreateOrder.SelectedBond?.SecurityCode,
                market_no = NewCreateOrder.SelectedBond.MarketNo
            };

            BondPrice bond_price = new BondPrice();

            // Only the field matching the input element is filled, and the rest of the fresh
            // BondPrice keeps its defaults. When no element is set, the request carries an empty
            // price.
            if (InputCalculateElement != null)
            {
                switch (InputCalculateElement)
                {
                    case CalculateElements.净价:
                        bond_price.clean_price = NewCreateOrder.CleanPrice;
                        break;
                    case CalculateElements.全价:
                        bond_price.dirty_price = NewCreateOrder.DirtyPrice;
                        break;
                    case CalculateElements.到期收益率:
                        bond_price.maturity_yield = NewCreateOrder.MaturityYield;
                        break;
                    case CalculateElements.行权收益率:
                        bond_price.exercise_yield = NewCreateOrder.ExerciseYield;
                        break;
                }
            }
            BondPriceReq.security_key = security_key;
            BondPriceReq.bond_price = bond_price;
            // The cast is reached only after the null check above, so the settle date has a value.
            BondPriceReq.settle_date = (int)NewCreateOrder.FirstSettleDate;
        }

        /// <summary>
        /// 处理结算价格请求
        /// </summary>
        /// <param name="bondPrice"></param>
        protected override void HandleBondPriceRequest(BondPrice bondPrice)
        {
            // The base handling runs first. Then all four values from the result replace the
            // quote's clean price, dirty price and both yields, including the one the user typed.
            base.HandleBondPriceRequest(bondPrice);
            NewCreateOrder.CleanPrice = bondPrice.clean_price;
            NewCreateOrder.DirtyPrice = bondPrice.dirty_price;
            NewCreateOrder.MaturityYield = bondPrice.maturity_yield;
            NewCreateOrder.ExerciseYield = bondPrice.exercise_yield;
        }

        protected override void InitBondAccruedInterestReq()
        {
            // Same preconditions as the price request: without a bond or a first settle date,
            // BondAccruedInterestReq is left unchanged.
            if (NewCreateOrder.SelectedBond == null || NewCreateOrder.FirstSettleDate == null)
                return;

            SecurityKey security_key = new SecurityKey()
            {
                security_code = NewCreateOrder.SelectedBond?.SecurityCode,
                market_no = NewCreateOrder.SelectedBond.MarketNo
            };
            // The security key and the first settle date are the only inputs set here.
            BondAccruedInterestReq.securityKey = security_key;
            BondAccruedInterestReq.settle_date = (int)NewCreateOrder.FirstSettleDate;
        }
    }
}
