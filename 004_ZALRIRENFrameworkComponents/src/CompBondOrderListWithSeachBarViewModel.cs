using System.Collections.ObjectModel;
using DevExpress.Mvvm;
using DevExpress.Xpf.Editors;
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Extensions;
using ZALRIREN.Framework.FCClientInfrastructure.Wpf;
using ZALRIREN.Framework.Models;
using Alnonex.Framework.Api;
using Alnonex.Framework.Communication;
using Alnonex.Framework.Utility;
using System.Collections.Generic;
using ZALRIREN.Framework.BusinessModels;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// Search bar over a fixed in-memory order list. Query and reset do nothing, so the list never
    /// changes after construction.
    /// </summary>
    public class CompBondOrderListWithSeachBarViewModel : FCQueryViewModel
    {
        private ObservableCollection<ZALRIREN.Framework.Core.Cache.CacheItem<QueryOrder>> _queryOrders;
        public ObservableCollection<ZALRIREN.Framework.Core.Cache.CacheItem<QueryOrder>> QueryOrders
        {
            get => _queryOrders;
            set
            {
                if (_queryOrders != value)
                {
                    _queryOrders = value;
                    OnPropertyChanged(nameof(QueryOrders));
                }
            }
        }



        private ZALRIREN.Framework.Core.Cache.CacheItem<QueryOrder> _selectedOrder;
        /// <summary>
        /// Unlike the other properties, this raises PropertyChanged even when the same item is
        /// assigned again.
        /// </summary>
        public  ZALRIREN.Framework.Core.Cache.CacheItem<QueryOrder> SelectedOrder
        {
            get => _selectedOrder;
            set 
            {
                _selectedOrder = value;
                OnPropertyChanged(nameof(SelectedOrder));
            }
        }

        public CompBondOrderListWithSeachBarViewModel(ILoggerContext loggerContext) : base(loggerContext)
        {
            // Every sample order uses this same amount as its first settlement amount.
            var parValue = 7700000;
            // Each entry is keyed by the string passed to CacheItem. The keys are unique but not
            // in sequence (for example "71", "76", "44"), so code must not treat them as row
            // indexes. Every entry uses beginDate 2022726, an integer and not a DateTime.
            List<ZALRIREN.Framework.Core.Cache.CacheItem<QueryOrder>> l = new List<ZALRIREN.Framework.Core.Cache.CacheItem<QueryOrder>>()
            {
                new ZALRIREN.Framework.Core.Cache.CacheItem<QueryOrder>("1",new QueryOrder(){orderPrice = 98.9402, parvalueTotal = 1,orderNo ="IBBOND202207260028",orderStatus = 2,portfolioName="信用-银行间公募债组合",entrustDirection=1,securityCode = "012282427",marketShort = "IB",portfolioCode="FC001",securityName="22伊利实业SCP021",maturityYield = 0.02M,beginDate = 2022726,firstSettleAmount = parValue,ctpyName = "中国银河证券股份有限公司",settleDateRule=0,dirtyPrice=1,portfolioId= 100010,marketNo=1,tradePlatformId=1,businType =1 } ),
                new ZALRIREN.Framework.Core.Cache.CacheItem<QueryOrder>("2",new QueryOrder(){orderPrice = 91.9402, parvalueTotal = 4,orderNo ="IBBOND202207260027",orderStatus = 2,portfolioName="信用-银行间公募债组合",entrustDirection=1,securityCode = "020005",marketShort = "IB",portfolioCode="FC001",securityName="02国债05",maturityYield = 0.02M,beginDate = 2022726,firstSettleAmount = parValue,settleDateRule=0,ctpyName = "北京证券有限责任公司",dirtyPrice=1,portfolioId= 100010,marketNo=1,tradePlatformId=1,businType =1 } ),
                new ZALRIREN.Framework.Core.Cache.CacheItem<QueryOrder>("3",new QueryOrder(){orderPrice = 92.9202, parvalueTotal = 2,orderNo ="IBBOND202207260026",orderStatus = 2,portfolioName="信用-银行间公募债组合",entrustDirection=1,securityCode = "110016",marketShort = "IB",portfolioCode="FC001",securityName="11附息国债16",maturityYield = 0.02M,beginDate = 2022726,firstSettleAmount = parValue,settleDateRule=0,ctpyName = "中关村证券股份有限公司",dirtyPrice=1,portfolioId= 100010,marketNo=1,tradePlatformId=1,businType =1 } ),
                new ZALRIREN.Framework.Core.Cache.CacheItem<QueryOrder>("4",new QueryOrder(){orderPrice = 93.9302, parvalueTotal = 6,orderNo ="IBBOND202207260021",orderStatus = 2,portfolioName="信用-银行间公募债组合",entrustDirection=1,securityCode = "1382014",marketShort = "IB",portfolioCode="FC001",securityName="13东特钢MTN1",maturityYield = 0.03M,beginDate = 2022726,firstSettleAmount = parValue,settleDateRule=0,ctpyName = "民生证券有限责任公司",dirtyPrice=1,portfolioId= 100010,marketNo=1,tradePlatformId=1,businType =1 } ),
                new ZALRIREN.Framework.Core.Cache.CacheItem<QueryOrder>("5",new QueryOrder(){orderPrice = 98.9429, parvalueTotal = 4,orderNo ="IBBOND202207260020",orderStatus = 2,portfolioName="信用-银行间公募债组合",entrustDirection=1,securityCode = "1382025",marketShort = "IB",portfolioCode="FC001",securityName="13中能建MTN1",maturityYield = 0.03M,beginDate = 2022726,firstSettleAmount = parValue,settleDateRule=0,ctpyName = "新时代证券有限责任公司",dirtyPrice=1,portfolioId= 100010,marketNo=1,tradePlatformId=1,businType =1 } ),
                new ZALRIREN.Framework.Core.Cache.CacheItem<QueryOrder>("6",new QueryOrder(){orderPrice = 97.4402, parvalueTotal = 7,orderNo ="IBBOND202207260018",orderStatus = 2,portfolioName="信用-银行间公募债组合",entrustDirection=1,securityCode = "173870",marketShort = "IB",portfolioCode="FC001",securityName="21四川47",maturityYield = 0.022M,beginDate = 2022726,firstSettleAmount = parValue,settleDateRule=0,ctpyName = "中国国际金融有限公司",dirtyPrice=1,portfolioId= 100010,marketNo=1,tradePlatformId=1,businType =1 } ),
                new ZALRIREN.Framework.Core.Cache.CacheItem<QueryOrder>("71",new QueryOrder(){orderPrice = 93.1402, parvalueTotal = 4,orderNo ="IBBOND202207260017",orderStatus = 3,portfolioName="信用-银行间公募债组合",entrustDirection=1,securityCode = "1905041",marketShort = "IB",portfolioCode="FC001",securityName="19山东债09",maturityYield = 0.012M,beginDate = 2022726,firstSettleAmount = parValue,settleDateRule=0,ctpyName = "华夏证券股份有限公司",dirtyPrice=1,portfolioId= 100010,marketNo=1,tradePlatformId=1,businType =1 } ),
                new ZALRIREN.Framework.Core.Cache.CacheItem<QueryOrder>("8",new QueryOrder(){orderPrice = 99.9402, parvalueTotal = 4,orderNo ="IBBOND202207260015",orderStatus = 3,portfolioName="信用-银行间公募债组合",entrustDirection=1,securityCode = "210007",marketShort = "IB",portfolioCode="FC001",securityName="21附息国债02",maturityYield = 0.032M,beginDate = 2022726,firstSettleAmount = parValue,settleDateRule=0,ctpyName = "申银万国证券股份有限公司",dirtyPrice=1,portfolioId= 100010,marketNo=1,tradePlatformId=1,businType =1 } ),
                new ZALRIREN.Framework.Core.Cache.CacheItem<QueryOrder>("76",new QueryOrder(){orderPrice = 92.9402, parvalueTotal = 5,orderNo ="IBBOND202207260013",orderStatus = 4,portfolioName="信用-银行间公募债组合",entrustDirection=1,securityCode = "1382014",marketShort = "IB",portfolioCode="FC001",securityName="21附息国债17",maturityYield = 0.032M,beginDate = 2022726,firstSettleAmount = parValue,settleDateRule=0,ctpyName = "申银万国证券股份有限公司",dirtyPrice=1,portfolioId= 100010,marketNo=1,tradePlatformId=1,businType =1 } ),
                new ZALRIREN.Framework.Core.Cache.CacheItem<QueryOrder>("44",new QueryOrder(){orderPrice = 91.9402, parvalueTotal = 1,orderNo ="IBBOND202207260008",orderStatus = 4,portfolioName="信用-银行间公募债组合",entrustDirection=1,securityCode = "1382025",marketShort = "IB",portfolioCode="FC001",securityName="21附息国债17",maturityYield = 0.042M,beginDate = 2022726,firstSettleAmount = parValue,settleDateRule=0,ctpyName = "国泰君安证券股份有限公司",dirtyPrice=1,portfolioId= 100010,marketNo=1,tradePlatformId=1,businType =1 } ),
            };

            // The whole collection is assigned once, which raises PropertyChanged a single time
            // instead of once for each item.
            QueryOrders = l.ToObservableCollection();
        }

       
        /// <summary>
        /// An empty normal query is treated as valid, so searching with no criteria is allowed.
        /// </summary>
        protected override bool IsNormalEmptyQuery => true;

        /// <summary>
        /// An advanced query with no criteria is not treated as an empty query.
        /// </summary>
        protected override bool IsAdvancedEmptyQuery => false;

        /// <summary>
        /// Always true, so the query command is never disabled.
        /// </summary>
        protected override bool canQueryExecute()
        {
            return true;
        }

        /// <summary>
        /// Left empty, so running a query does not filter or reload QueryOrders.
        /// </summary>
        protected override void OnQueryCommand()
        {
        }

        protected override void OnResetQueryInfoCommand()
        {
        }
    }
}
