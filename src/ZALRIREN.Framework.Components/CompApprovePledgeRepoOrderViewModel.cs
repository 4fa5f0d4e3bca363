/*
 * Configures the approve variant of the pledge repo order form. Loading, rebuilding from the
 * queried order, change checks and cancel handling all come from
 * CompModifyPledgeRepoOrderViewModelBase, and only two settings are overridden.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Alnonex.Framework.Api;
using Alnonex.Framework.Utility.Extensions;
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Request;
using ZALRIREN.Framework.FCClientInfrastructure.Wpf;
using ZALRIREN.Framework.Models;
using Newtonsoft.Json;

namespace ZALRIREN.Framework.Components
{
    public class CompApprovePledgeRepoOrderViewModel : CompModifyPledgeRepoOrderViewModelBase
    {


        public CompApprovePledgeRepoOrderViewModel(CompCreatePledgeRepoOrder view,PledgedBondsPanel panel,
             IDataCenterContext dataCenterContext, ILoggerContext loggerContext, CompPledgeRepoOrderParameter compCreateOrModifyOrderParameter)
            : base(view, panel, dataCenterContext, loggerContext, compCreateOrModifyOrderParameter)
        {

        }

        public override List<int> EnableElements
        {
            get
            {
                // A new empty list is built on each get, unlike the modify view model's fixed id
                // list and the draft view model's null.
                return new List<int>();
            }
        }


        public override bool IsPledgeBondsEnale => false;
    }
}
