/*
 * Approval variant of the order-modify view model. It keeps all of the base's loading, building
 * and cancel behaviour and changes only which order elements can be operated.
 */
using Alnonex.Framework.Api;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.Models;
using System.Collections.Generic;

namespace ZALRIREN.Framework.Components
{
    public class CompApproveOrderViewModel : CompModifyOrderViewModelBase
    {
        public CompApproveOrderViewModel(CompCreateOrder view, IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompCreateOrModifyOrderParameter compCreateOrModifyOrderParameter) : base(view, dataCenterContext, loggerContext, compCreateOrModifyOrderParameter)
        {
        }
        /// <summary>
        /// 可操作组件    一个都不能操作
        /// </summary>
        public override List<int> EnableElements => new List<int>();
    }
}
