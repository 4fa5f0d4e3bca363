using System.Collections.Generic;
using System.Linq;
using Alnonex.Framework.Communication;
using TradingBackend;
using Xunit;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Tests.Core
{
    /// <summary>
    /// The approval workbench's calls as the plug-in makes them, on the orders the back-end
    /// stand-in starts with.
    /// </summary>
    [Collection("ProgramFolderFiles")]
    public class ApprovalWorkbenchTests
    {
        private readonly DataCenterContext _context = new DataCenterContext(new HttpServiceClient(new TradingServer().Handle), "approval-workbench-tests");

        private List<ApprovalOrder> Query(QueryOrderCondition condition)
        {
            return _context.OrderService.QueryApprovalOrder(condition).result.rows;
        }

        [Fact]
        public void WaitingOrders_AllListedForAnEmptySearch_NarrowedByBondTypeAndState()
        {
            var all = Query(new QueryOrderCondition());

            Assert.Equal(new[] { 1, 1, 2 }, all.Select(x => x.BusinType.Value).OrderBy(x => x));
            Assert.All(all, x => Assert.Equal("待审批", x.wfActionValue));
            Assert.Equal(99.85, all.First(x => x.SecurityCode == "240001").CleanPrice);
            Assert.Equal(7, all.Single(x => x.BusinType == 2).RepoDays);
            Assert.Equal("240205", Query(new QueryOrderCondition { SecurityCode = "240205", businTypeList = new List<int> { 1 } }).Single().SecurityCode);
            Assert.Single(Query(new QueryOrderCondition { businTypeList = new List<int> { 2 } }));
            Assert.Empty(Query(new QueryOrderCondition { orderStatusList = new List<int> { OrderStatus.Approved } }));
        }
    }
}
