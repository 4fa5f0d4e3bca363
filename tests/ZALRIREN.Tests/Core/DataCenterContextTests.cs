/*
 * Drives DataCenterContext's order, market data, formula and local storage services end to end.
 * The HttpServiceClient is built over TradingServer.Handle, so requests reach a TradingServer in
 * the same process without a network. xUnit builds a new instance of the class, and with it a new
 * context and server, for each test. Most tests create an order, find it again in the approval
 * list by security code and OrderId, and check its status, label or workflow log after each step.
 * Service answers carry error_code "0" on success and "-1" with error_info on failure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alnonex.Framework.Communication;
using TradingBackend;
using Xunit;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Tests.Core
{
    /// <summary>
    /// The DataCenter's jobs, sent through the Communication client to the back-end stand-in.
    /// </summary>
    [Collection("ProgramFolderFiles")]
    public class DataCenterContextTests
    {
        /// <summary>
        /// User name given to the context; it also names the UserData subfolder that the local
        /// table test deletes.
        /// </summary>
        private const string User = "datacenter-tests";

        /// <summary>
        /// Handle is passed as a delegate, so every service call is handled by this TradingServer
        /// instance.
        /// </summary>
        private readonly DataCenterContext _context = new DataCenterContext(new HttpServiceClient(new TradingServer().Handle), User);

        /// <summary>
        /// Creates a bond order with only the fields these tests need: code, market 31, business
        /// type 1 and an empty BondInfo. The test fails unless error_code is "0".
        /// </summary>
        private QueryOrder CreateBondOrder(string code)
        {
            var rsp = _context.OrderService.CreateBondOrder(new BondOrder { SecurityCode = code, MarketNo = 31, BusinType = 1, BondInfo = new BondInfo() });
            Assert.Equal("0", rsp.error_code);
            return rsp.result;
        }

        /// <summary>
        /// The security code filter can return several rows, so Single picks the row with this
        /// OrderId and fails on none or on duplicates.
        /// </summary>
        private ApprovalOrder FindApproval(QueryOrder order)
        {
            var list = _context.OrderService.QueryApprovalOrder(new QueryOrderCondition { SecurityCode = order.SecurityCode });
            return list.result.rows.Single(x => x.OrderId == order.OrderId);
        }

        [Fact]
        public void CreatedBondOrder_WaitsInApprovalList()
        {
            var order = CreateBondOrder("240001");
            // A second order under another code checks that FindApproval's code filter leaves it
            // out.
            CreateBondOrder("240205");

            var approval = FindApproval(order);

            Assert.Equal("待审批", approval.wfActionValue);
            Assert.Equal((int)OrderBusinessType.BondTrade, approval.BusinType);
            Assert.Equal(OrderStatus.Requested, approval.OrderStatus);
        }

        [Fact]
        public void ApproveAndReject_ChangeOrderStateAndLog()
        {
            var passed = FindApproval(CreateBondOrder("240001"));
            // Both orders share a security code, so only their OrderIds tell them apart in
            // FindApproval.
            var rejected = FindApproval(CreateBondOrder("240001"));

            // ApproveOrder takes the approval row, a remark and an action name. The two calls
            // differ only in those strings, and that alone sends one order to WaitExecute and the
            // other to ApproveRefuse.
            Assert.Equal("0", _context.OrderService.ApproveOrder(passed, "ok", "通过").error_code);
            Assert.Equal("0", _context.OrderService.ApproveOrder(rejected, "no", "不通过").error_code);

            Assert.Equal(OrderStatus.WaitExecute, FindApproval(passed).OrderStatus);
            Assert.Equal("审批通过", FindApproval(passed).wfActionValue);
            Assert.Equal(OrderStatus.ApproveRefuse, FindApproval(rejected).OrderStatus);
            Assert.Equal("审批拒绝", FindApproval(rejected).wfActionValue);
            // The rejected order's log is read by its ProcessInstanceId. It holds the submit entry
            // and then the reject entry, and the remark given to ApproveOrder is stored on the
            // second entry.
            var log = _context.OrderService.QueryWorkflowOperationLogs(rejected.ProcessInstanceId).result;
            Assert.Equal(new[] { "提交", "不通过" }, log.Select(x => x.wfActionName));
            Assert.Equal("no", log[1].Remark);
        }

        [Fact]
        public void SavedDraft_ChangedAndSent_WaitsForApprovalAsTheSameOrder()
        {
            // The draft is saved with clean price 99.5, then edited through a detail query to
            // 99.8.
            var draft = _context.OrderService.CreateBondOrderDraft(new BondOrder { SecurityCode = "240001", MarketNo = 31, BusinType = 1, BondInfo = new BondInfo { CleanPrice = 99.5 } }).result;
            Assert.Equal(OrderStatus.Draft, draft.OrderStatus);

            var changed = _context.OrderService.QueryOrderDetail(new { draft.OrderId }).result;
            changed.BondInfo.CleanPrice = 99.8;
            Assert.Equal("0", _context.OrderService.ModifyBondOrderDraft(changed).error_code);
            Assert.Equal(99.8, _context.OrderService.QueryOrderDetail(new { draft.OrderId }).result.BondInfo.CleanPrice);
            // A saved draft, even after being modified, does not appear in the approval list.
            Assert.DoesNotContain(_context.OrderService.QueryApprovalOrder(new QueryOrderCondition { SecurityCode = "240001" }).result.rows, x => x.OrderId == draft.OrderId);

            // Sending the edited draft through CreateBondOrder reuses its OrderId, as the next
            // assert checks, instead of creating a second order.
            var sent = _context.OrderService.CreateBondOrder(changed).result;

            Assert.Equal(draft.OrderId, sent.OrderId);
            Assert.Equal("待审批", FindApproval(sent).wfActionValue);
        }

        [Fact]
        public void ModifiedOrder_WaitsForApprovalAgain_WithItsReason()
        {
            var created = CreateBondOrder("240205");
            var order = _context.OrderService.QueryOrderDetail(new { created.OrderId }).result;
            order.EntrustDirection = 2;

            // The reason string passed to ModifyBondOrder becomes the remark on the log's modify
            // entry.
            var rsp = _context.OrderService.ModifyBondOrder(order, "价格调整");

            Assert.Equal("0", rsp.error_code);
            // After one modification OrderModifyId is 1, the status is Modified and the changed
            // direction 2 is kept.
            Assert.Equal((1L, OrderStatus.Modified, 2), (rsp.result.OrderModifyId.Value, rsp.result.OrderStatus.Value, rsp.result.EntrustDirection.Value));
            var log = _context.OrderService.QueryWorkflowOperationLogs(rsp.result.ProcessInstanceId).result;
            Assert.Equal(new[] { "提交", "修改" }, log.Select(x => x.wfActionName));
            Assert.Equal("价格调整", log[1].Remark);
        }

        [Fact]
        public void PledgeOrder_WaitsForApprovalWithItsLoanInTheRow_AndIsModifiedThere()
        {
            var order = new PledgeRepoOrder
            {
                EntrustDirection = 3,
                OrderAmount = 10000000m,
                OrderLoan = new PledgeRepoInfo { TradeDate = 20260302, RepoDays = 7, RepoRate = 0.02m, CtpyNo = "C1001" },
                OrderMortagageInfoList = new List<PledgeBond> { new PledgeBond { SecurityCode = "240001", MarketShort = "银行间", ParvalueTotal = 12000000m, ConversionRate = 0.99m } }
            };
            // The approval row flattens the pledge loan into its own columns: TradeDate, RepoDays
            // and CtpyNo keep their names, while RepoRate appears as OrderRate.
            var row = FindApproval(_context.OrderService.CreatePledgeRepoOrder(order).result);

            Assert.Equal(("待审批", (int)OrderBusinessType.BondPromise), (row.wfActionValue, row.BusinType));
            Assert.Equal((20260302, 7, 0.02m, "C1001"), (row.TradeDate.Value, row.RepoDays.Value, row.OrderRate.Value, row.CtpyNo));
            Assert.Equal("240001", row.OrderMortagageInfoList.Single().SecurityCode);

            // Setting OrderId to the created order makes ModifyPledgeRepoOrder change that order.
            // The rate goes from 0.02 to 0.025 and the days stay 7.
            order.OrderId = row.OrderId;
            order.OrderLoan.RepoRate = 0.025m;
            Assert.Equal("0", _context.OrderService.ModifyPledgeRepoOrder(order, "利率调整").error_code);
            var modified = FindApproval(row);
            Assert.Equal((OrderStatus.Modified, 0.025m, 7), (modified.OrderStatus, modified.OrderRate.Value, modified.RepoDays.Value));
        }

        [Fact]
        public void BuyoutRepoOrder_SentThroughThePledgeForm_KeepsItsKindAsDraftAndOrder()
        {
            // An OutrightRepo business type on a PledgeRepoOrder has to survive both the draft
            // save and the send, rather than being reset to the pledge type.
            var order = new PledgeRepoOrder
            {
                BusinType = BusinessType.OutrightRepo,
                EntrustDirection = 3,
                OrderAmount = 5000000m,
                OrderLoan = new PledgeRepoInfo { TradeDate = 20260302, RepoDays = 14, RepoRate = 0.021m },
                OrderMortagageInfoList = new List<PledgeBond> { new PledgeBond { SecurityCode = "240205", MarketShort = "银行间", ParvalueTotal = 5000000m, ConversionRate = 1m } }
            };
            var draft = _context.OrderService.CreatePledgeRepoOrderDraft(order).result;
            Assert.Equal((OrderStatus.Draft, BusinessType.OutrightRepo), (draft.OrderStatus, draft.BusinType));

            // Reusing the draft's OrderId turns CreatePledgeRepoOrder into submitting that draft,
            // which the OrderId check below confirms.
            order.OrderId = draft.OrderId;
            var row = FindApproval(_context.OrderService.CreatePledgeRepoOrder(order).result);

            Assert.Equal((draft.OrderId, "待审批", BusinessType.OutrightRepo), (row.OrderId, row.wfActionValue, row.BusinType));
        }

        [Fact]
        public void QueryOrderDetail_UnknownOrderId_FailsWithServerInfo()
        {
            // An id that matches no order gives "-1", an error_info that contains the id, and a
            // null result.
            var rsp = _context.OrderService.QueryOrderDetail(new { OrderId = 987654L, OrderModifyId = 0L, BusinType = 1 });

            Assert.Equal("-1", rsp.error_code);
            Assert.Contains("987654", rsp.error_info);
            Assert.Null(rsp.result);
        }

        [Fact]
        public void SearchBonds_ByPartOfCode()
        {
            // The match is on a part of the code: 240205 does not contain "2400", so only 240001
            // comes back.
            var rsp = _context.MarketDataService.GueryBondListByBlurCodeOrName(new QueryBondListByBlurCodeOrNameReq { match_str = "2400", page_no = 1, page_size = 20 });

            Assert.Equal(new[] { "240001" }, rsp.result.rows.Select(x => x.SecurityCode));
        }

        [Fact]
        public void FormulaService_TradeAndSettleAmount()
        {
            var formula = _context.FormulaService;

            // The expected value equals clean price times par value over 100: 99.125 × 1000000 /
            // 100 = 991250.00.
            var trade = formula.CalTradeAmount(99.125, 1000000m);
            Assert.Equal(991250.00m, trade);
            // 0.5 accrued per hundred on 1000000 adds 5000.00.
            Assert.Equal(996250.00m, formula.CalSettleAmount(trade, 0.5m, 1000000m));
            // A null accrued interest makes the settle amount null rather than equal to the trade
            // amount.
            Assert.Null(formula.CalSettleAmount(trade, null, 1000000m));
            // And back: 5000.00 on 1000000 is 0.5 per hundred.
            Assert.Equal(0.5m, formula.CalAccruedInterestAmount(5000m, 1000000m, 5));
        }

        [Fact]
        public void LocalTable_SavedRowIsReadBackFromFile()
        {
            // Local table rows are stored under UserData/<User>, and the whole folder is deleted
            // afterwards.
            var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UserData", User);
            try
            {
                _context.AppUserLocalDataService.InsertTable(new ExpanderStatusTable { MenuId = 7, ParamName = "_extend", ParamValue = "True", UpdateTime = DateTime.Now });
                var row = _context.AppUserLocalDataService.QueryTable<ExpanderStatusTable>(x => x.MenuId == 7 && x.ParamName == "_extend").Single();
                row.ParamValue = "False";
                // UpdateTable returns the number of rows changed, here 1 for the row just
                // inserted.
                Assert.Equal(1, _context.AppUserLocalDataService.UpdateTable(row));

                // A new AppUserLocalDataService for the same user has to read the change back from
                // the file.
                var reread = new AppUserLocalDataService(User).QueryTable<ExpanderStatusTable>(x => x.MenuId == 7).Single();
                Assert.Equal("False", reread.ParamValue);
                // A blank row matches no stored row, so UpdateTable changes 0 rows instead of
                // throwing.
                Assert.Equal(0, _context.AppUserLocalDataService.UpdateTable(new ExpanderStatusTable()));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void FailureAnswer_ReachesAsyncCaller()
        {
            // .Result blocks until the task ends. A code with no bond answers ErrorCode "-1" with
            // the code in ErrorInfo, so failures reach async callers the same way they reach sync
            // ones.
            var rsp = _context.FormulaService.CalBondAccruedInterestAsync(new BondAccruedInterestQuery
            {
                securityKey = new SecurityKey { security_code = "999999", market_no = 31 },
                settle_date = 20260105
            }).Result;

            Assert.Equal("-1", rsp.ErrorCode);
            Assert.Contains("999999", rsp.ErrorInfo);
        }
    }
}
