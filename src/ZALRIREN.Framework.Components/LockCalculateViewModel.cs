/*
 * Base view model for trading screens that sends bond price and accrued-interest calculations to
 * FormulaService and rounds the results to four decimals. Subclasses fill the request objects in
 * InitBondPriceReq and InitBondAccruedInterestReq, which run just before each request, and receive
 * price results by overriding HandleBondPriceRequest. The IsCal flag and the remembered
 * InputCalculateElement carry over between calls, so only one price request is outstanding at a
 * time.
 */
using System;
using Alnonex.Framework.Api;
using Alnonex.Framework.Communication;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Wpf;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 交易页面，试算#收益相关联的计算逻辑，通过参数与具体实现类解耦
    /// </summary>
    public abstract class LockCalculateViewModel : FCViewModelBase
    {
        protected readonly IDataCenterContext  _dataCenterContext;
        public LockCalculateViewModel(IDataCenterContext dataCenterContext, ILoggerContext loggerContext) : base(loggerContext)
        {
            _dataCenterContext = dataCenterContext;
        }

        /// <summary>
        /// 计算请求模型
        /// </summary>
        protected BondPriceQuery BondPriceReq { get; set; } = new BondPriceQuery();

        /// <summary>
        /// 输入价格
        /// </summary>
        protected CalculateElements? InputCalculateElement;

        /// <summary>
        /// 是否正在计算
        /// </summary>
        protected bool IsCal;

        /// <summary>
        /// 初始化价格计算模型
        /// </summary>
        protected abstract void InitBondPriceReq();


        /// <summary>
        /// 计算价格
        /// </summary>
        /// <param name="elementType">输入的计算要素</param>
        protected void CalculatePriceByService(CalculateElements? elementType = null)
        {
            // A call that arrives while a request is outstanding is dropped, not queued, so its
            // input is not calculated unless the caller calls again.
            if (IsCal) {//当前正在计算
                return;
            }
            
            // A call without an element reuses the last one given; if none was ever given, the
            // method returns without calculating.
            if (elementType.HasValue) {
                InputCalculateElement = elementType;
            }
            if (InputCalculateElement == null) {
                return;
            }
            
            // Subclasses fill BondPriceReq here, so the completeness check below sees the current
            // values.
            InitBondPriceReq();
            
            //判断要素填写是否完整
            if (BondPriceReq.settle_date == 0
                || BondPriceReq.security_key == null
                || BondPriceReq.bond_price == null) {
                // A missing settle date (0), security key or price ends the call before IsCal is
                // set, so no flag is left to clear.
                return;
            }

            IsCal = true;
            _dataCenterContext.FormulaService.CalBondPriceAsync(BondPriceReq).ContinueWith(
                res => {
                    // The pattern match also requires the result to be the expected response type;
                    // any other result is ignored, as a failure is.
                    if (!res.IsFaulted && !res.IsCanceled && res.Result is HttpServiceRsp<ServerResponseSingleData<BondPrice>> bondRes)
                    {
                        // Only ErrorCode "0" counts as success; any other code leads to no
                        // HandleBondPriceRequest call and no log entry.
                        if (bondRes.ErrorCode == "0") {
                            if (bondRes.Data!= null && bondRes.Data.result != null) {
                                //只有在响应成功返回的时候才进行校验
                                HandleBondPriceRequest(bondRes.Data.result);
                            }
                        }
                    }
                    // A faulted or cancelled service task is not read, so IsCal is cleared in
                    // every case.
                    IsCal = false;
                });
        }

        /// <summary>
        /// 处理计算结果
        /// </summary>
        protected virtual void HandleBondPriceRequest(BondPrice bondPrice)
        {
            // Each value is rounded in place with Math.Round's default midpoint-to-even rule; a
            // null bondPrice makes every check false, and the method changes nothing.
            if (bondPrice?.clean_price != null) {
                bondPrice.clean_price = Math.Round(bondPrice.clean_price.Value,  4);//保留4位小数
            }
            if (bondPrice?.dirty_price != null) {
                bondPrice.dirty_price = Math.Round(bondPrice.dirty_price.Value,  4);//保留4位小数
            }
            if (bondPrice?.maturity_yield != null) {
                bondPrice.maturity_yield = Math.Round(bondPrice.maturity_yield.Value,  4);//保留4位小数
            }
            if (bondPrice?.exercise_yield != null){
                bondPrice.exercise_yield = Math.Round(bondPrice.exercise_yield.Value,  4);//保留4位小数
            }
        }

        /// <summary>
        /// 应计利息请求
        /// </summary>
        protected BondAccruedInterestQuery BondAccruedInterestReq { get; set; } = new BondAccruedInterestQuery();

        /// <summary>
        /// 初始化应计利息
        /// </summary>
        protected abstract void InitBondAccruedInterestReq();

        /// <summary>
        /// 计算债券应计利息
        /// </summary>
        /// <param name="complete">计算完成回调</param>
        protected void CalBondAccruedInterest(Action<decimal?> complete)
        {
            InitBondAccruedInterestReq();
            // If the key is null or the settle date is 0, no request is sent and complete is never
            // invoked, so callers get no callback in that case.
            if (BondAccruedInterestReq.securityKey != null
                && BondAccruedInterestReq.settle_date != 0)
            {
                _dataCenterContext.FormulaService.CalBondAccruedInterestAsync(BondAccruedInterestReq).ContinueWith(p =>
                {
                    if (p.Result != null && p.Result.ErrorCode == "0"
                        && p.Result?.Data?.result != null)
                    {
                        // Midpoints round to even, so 0.12345 becomes 0.1234 and 0.12355 becomes
                        // 0.1236.
                        complete?.Invoke(Math.Round(p.Result.Data.result.accrued_interest,  4));//保留4位小数
                    }
                    else
                    {
                        // On a failed response the callback receives null and the service's
                        // ErrorInfo is logged; a null response logs an empty reason.
                        complete?.Invoke(null);
                        LoggerContext.DefaultLogger.Error("应计利息计算服务计算结果失败：" + p.Result?.ErrorInfo);
                    }
                });
            }
        }
    }
}
