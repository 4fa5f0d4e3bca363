/*
 * View model of the exchange pledged agreement repo form. It adds nothing to the exchange
 * agreement repo view model beyond the type of view it accepts.
 */
using Alnonex.Framework.Api;
using ZALRIREN.Framework.DataCenter;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 新建交易所质押式协议回购订单：交易所协议回购下单表单，以质押券融资或融券
    /// </summary>
    public class CompExchangePledgAgreeRepoCreateOrderViewModel : CompCreateExchangeAgreeRepoViewModel
    {
        public CompExchangePledgAgreeRepoCreateOrderViewModel(CompExchangePledgAgreeRepoCreateOrder view, IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompCreateOrModifyOrderParameter para)
            : base(view, dataCenterContext, loggerContext, para)
        {
        }
    }
}
