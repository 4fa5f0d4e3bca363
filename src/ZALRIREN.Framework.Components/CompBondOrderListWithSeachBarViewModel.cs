/*
 * Seeds a bond order list for a query screen with ten fixed orders built in the constructor and
 * exposes them through QueryOrders, alongside a SelectedOrder for the current row. Both properties
 * raise change notifications so that bound views refresh. The FCQueryViewModel query hooks are
 * overridden with constant answers and empty handlers. As a result, nothing in this class replaces
 * the seeded list; it changes only when QueryOrders is assigned.
 */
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

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// Derives from FCQueryViewModel, which supplies OnPropertyChanged and declares the query hooks
    /// overridden below.
    /// </summary>
    public class CompBondOrderListWithSeachBarViewModel : FCQueryViewModel
    {
        /// <summary>
        /// Backing field for QueryOrders; each element wraps a QueryOrder in a CacheItem, whose
        /// first constructor argument is a string key.
        /// </summary>
        private ObservableCollection<ZALRIREN.Framework.Core.Cache.CacheItem<QueryOrder>> _queryOrders;
        public ObservableCollection<ZALRIREN.Framework.Core.Cache.CacheItem<QueryOrder>> QueryOrders
        {
            get => _queryOrders;
            set
            {
                // This is a reference comparison. Assigning the same collection instance raises
                // nothing, while a different instance notifies the view even if its contents are
                // equal.
                if (_queryOrders != value)
                {
                    _queryOrders = value;
                    OnPropertyChanged(nameof(QueryOrders));
                }
            }
        }



        private ZALRIREN.Framework.Core.Cache.CacheItem<QueryOrder> _selectedOrder;
        public  ZALRIREN.Framework.Core.Cache.CacheItem<QueryOrder> SelectedOrder
        {
            get => _selectedOrder;
            // Unlike QueryOrders, this setter has no equality guard, so assigning the same item
            // again still raises PropertyChanged for SelectedOrder.
            set 
            {
                _selectedOrder = value;
                OnPropertyChanged(nameof(SelectedOrder));
            }
        }

        /// <summary>
        /// Builds the seed orders and assigns them through the QueryOrders setter so that the
        /// change notification fires; loggerContext is only handed to the base class.
        /// </summary>
        public CompBondOrderListWithSeachBarViewModel(ILoggerContext loggerContext) : base(loggerContext)
        {
            // Every seed order uses this as its FirstSettleAmount, so all ten carry the same
            // amount of 7700000.
            var parValue = 7700000;
            // The CacheItem keys are distinct but not in running order, so a key does not give an
            // order's position in the list. All entries share the same portfolio, market,
            // BeginDate, direction, platform, settle rule and DirtyPrice values. They vary in
            // price, par total, order number, status, yield, security and counterparty.
            List<ZALRIREN.Framework.Core.Cache.CacheItem<QueryOrder>> l = new List<ZALRIREN.Framework.Core.Cache.CacheItem<QueryOrder>>()
            {
                new ZALRIREN.Framework.Core.Cache.CacheItem<QueryOrder>("1",new QueryOrder(){OrderPrice = 98.9402, ParvalueTotal = 1,OrderNo ="IBBOND202207260028",OrderStatus = 2,PortfolioName="信用-银行间公募债组合",EntrustDirection=1,SecurityCode = "012282427",MarketShort = "IB",PortfolioCode="FC001",SecurityName="22伊利实业SCP021",MaturityYield = 0.02M,BeginDate = 2022726,FirstSettleAmount = parValue,CtpyName = "中国银河证券股份有限公司",SettleDateRule=0,DirtyPrice=1,PortfolioId= 100010,MarketNo=1,TradePlatformId=1,BusinType =1 } ),
                new ZALRIREN.Framework.Core.Cache.CacheItem<QueryOrder>("2",new QueryOrder(){OrderPrice = 91.9402, ParvalueTotal = 4,OrderNo ="IBBOND202207260027",OrderStatus = 2,PortfolioName="信用-银行间公募债组合",EntrustDirection=1,SecurityCode = "020005",MarketShort = "IB",PortfolioCode="FC001",SecurityName="02国债05",MaturityYield = 0.02M,BeginDate = 2022726,FirstSettleAmount = parValue,SettleDateRule=0,CtpyName = "北京证券有限责任公司",DirtyPrice=1,PortfolioId= 100010,MarketNo=1,TradePlatformId=1,BusinType =1 } ),
                new ZALRIREN.Framework.Core.Cache.CacheItem<QueryOrder>("3",new QueryOrder(){OrderPrice = 92.9202, ParvalueTotal = 2,OrderNo ="IBBOND202207260026",OrderStatus = 2,PortfolioName="信用-银行间公募债组合",EntrustDirection=1,SecurityCode = "110016",MarketShort = "IB",PortfolioCode="FC001",SecurityName="11附息国债16",MaturityYield = 0.02M,BeginDate = 2022726,FirstSettleAmount = parValue,SettleDateRule=0,CtpyName = "中关村证券股份有限公司",DirtyPrice=1,PortfolioId= 100010,MarketNo=1,TradePlatformId=1,BusinType =1 } ),
                new ZALRIREN.Framework.Core.Cache.CacheItem<QueryOrder>("4",new QueryOrder(){OrderPrice = 93.9302, ParvalueTotal = 6,OrderNo ="IBBOND202207260021",OrderStatus = 2,PortfolioName="信用-银行间公募债组合",EntrustDirection=1,SecurityCode = "1382014",MarketShort = "IB",PortfolioCode="FC001",SecurityName="13东特钢MTN1",MaturityYield = 0.03M,BeginDate = 2022726,FirstSettleAmount = parValue,SettleDateRule=0,CtpyName = "民生证券有限责任公司",DirtyPrice=1,PortfolioId= 100010,MarketNo=1,TradePlatformId=1,BusinType =1 } ),
                new ZALRIREN.Framework.Core.Cache.CacheItem<QueryOrder>("5",new QueryOrder(){OrderPrice = 98.9429, ParvalueTotal = 4,OrderNo ="IBBOND202207260020",OrderStatus = 2,PortfolioName="信用-银行间公募债组合",EntrustDirection=1,SecurityCode = "1382025",MarketShort = "IB",PortfolioCode="FC001",SecurityName="13中能建MTN1",MaturityYield = 0.03M,BeginDate = 2022726,FirstSettleAmount = parValue,SettleDateRule=0,CtpyName = "新时代证券有限责任公司",DirtyPrice=1,PortfolioId= 100010,MarketNo=1,TradePlatformId=1,BusinType =1 } ),
                new ZALRIREN.Framework.Core.Cache.CacheItem<QueryOrder>("6",new QueryOrder(){OrderPrice = 97.4402, ParvalueTotal = 7,OrderNo ="IBBOND202207260018",OrderStatus = 2,PortfolioName="信用-银行间公募债组合",EntrustDirection=1,SecurityCode = "173870",MarketShort = "IB",PortfolioCode="FC001",SecurityName="21四川47",MaturityYield = 0.022M,BeginDate = 2022726,FirstSettleAmount = parValue,SettleDateRule=0,CtpyName = "中国国际金融有限公司",DirtyPrice=1,PortfolioId= 100010,MarketNo=1,TradePlatformId=1,BusinType =1 } ),
                new ZALRIREN.Framework.Core.Cache.CacheItem<QueryOrder>("71",new QueryOrder(){OrderPrice = 93.1402, ParvalueTotal = 4,OrderNo ="IBBOND202207260017",OrderStatus = 3,PortfolioName="信用-银行间公募债组合",EntrustDirection=1,SecurityCode = "1905041",MarketShort = "IB",PortfolioCode="FC001",SecurityName="19山东债09",MaturityYield = 0.012M,BeginDate = 2022726,FirstSettleAmount = parValue,SettleDateRule=0,CtpyName = "华夏证券股份有限公司",DirtyPrice=1,PortfolioId= 100010,MarketNo=1,TradePlatformId=1,BusinType =1 } ),
                new ZALRIREN.Framework.Core.Cache.CacheItem<QueryOrder>("8",new QueryOrder(){OrderPrice = 99.9402, ParvalueTotal = 4,OrderNo ="IBBOND202207260015",OrderStatus = 3,PortfolioName="信用-银行间公募债组合",EntrustDirection=1,SecurityCode = "210007",MarketShort = "IB",PortfolioCode="FC001",SecurityName="21附息国债02",MaturityYield = 0.032M,BeginDate = 2022726,FirstSettleAmount = parValue,SettleDateRule=0,CtpyName = "申银万国证券股份有限公司",DirtyPrice=1,PortfolioId= 100010,MarketNo=1,TradePlatformId=1,BusinType =1 } ),
                new ZALRIREN.Framework.Core.Cache.CacheItem<QueryOrder>("76",new QueryOrder(){OrderPrice = 92.9402, ParvalueTotal = 5,OrderNo ="IBBOND202207260013",OrderStatus = 4,PortfolioName="信用-银行间公募债组合",EntrustDirection=1,SecurityCode = "1382014",MarketShort = "IB",PortfolioCode="FC001",SecurityName="21附息国债17",MaturityYield = 0.032M,BeginDate = 2022726,FirstSettleAmount = parValue,SettleDateRule=0,CtpyName = "申银万国证券股份有限公司",DirtyPrice=1,PortfolioId= 100010,MarketNo=1,TradePlatformId=1,BusinType =1 } ),
                new ZALRIREN.Framework.Core.Cache.CacheItem<QueryOrder>("44",new QueryOrder(){OrderPrice = 91.9402, ParvalueTotal = 1,OrderNo ="IBBOND202207260008",OrderStatus = 4,PortfolioName="信用-银行间公募债组合",EntrustDirection=1,SecurityCode = "1382025",MarketShort = "IB",PortfolioCode="FC001",SecurityName="21附息国债17",MaturityYield = 0.042M,BeginDate = 2022726,FirstSettleAmount = parValue,SettleDateRule=0,CtpyName = "国泰君安证券股份有限公司",DirtyPrice=1,PortfolioId= 100010,MarketNo=1,TradePlatformId=1,BusinType =1 } ),
            };

            QueryOrders = l.ToObservableCollection();
        }

       
        /// <summary>
        /// These are constant flags read by the base class: true for the normal query and false for
        /// the advanced one, independent of any state held here.
        /// </summary>
        protected override bool IsNormalEmptyQuery => true;

        protected override bool IsAdvancedEmptyQuery => false;

        /// <summary>
        /// Always returns true, so this override never blocks a query from running.
        /// </summary>
        protected override bool canQueryExecute()
        {
            return true;
        }

        /// <summary>
        /// Empty, so running the query changes no state in this class and QueryOrders keeps the
        /// seeded orders.
        /// </summary>
        protected override void OnQueryCommand()
        {
        }

        /// <summary>
        /// Also empty, so resetting the query criteria leaves both QueryOrders and SelectedOrder
        /// untouched here.
        /// </summary>
        protected override void OnResetQueryInfoCommand()
        {
        }
    }
}
