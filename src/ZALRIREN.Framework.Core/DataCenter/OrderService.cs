using Alnonex.Framework.Communication;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZALRIREN.Framework.Models;

namespace ZALRIREN.Framework.DataCenter
{
    /// <summary>
    /// Orders, their drafts and attachments, and their approval.
    /// </summary>
    public class OrderService : DataServiceBase
    {
        public OrderService(HttpServiceClient client) : base(client)
        {
        }

        /// <summary>
        /// The request's property names (OrderId, OrderModifyId, BusinType) are the request fields.
        /// </summary>
        public ServerResponseSingleData<BondOrder> QueryOrderDetail(object request)
        {
            return Send<ServerResponseSingleData<BondOrder>>(ServiceFunctions.QueryOrderDetail, request);
        }

        /// <summary>
        /// Passes ("通过") or rejects ("不通过") the order's approval task.
        /// </summary>
        public ServerResponse ApproveOrder(ApprovalOrder order, string remark, string decision)
        {
            // Anonymous members take the names of the expressions, so the fields are sent as
            // taskId, ProcessInstanceId, OrderId, remark and decision; renaming
            // ApprovalOrder.taskId renames the field.
            return Send<ServerResponse>(ServiceFunctions.ApproveOrder, new { order.taskId, order.ProcessInstanceId, order.OrderId, remark, decision });
        }

        /// <summary>
        /// The orders waiting for approval, and those approved or rejected, that match the
        /// condition.
        /// </summary>
        public ServerResponseWithPage<ApprovalOrder> QueryApprovalOrder(QueryOrderCondition condition)
        {
            return Send<ServerResponseWithPage<ApprovalOrder>>(ServiceFunctions.QueryApprovalOrder, condition);
        }

        /// <summary>
        /// The approval log of one process instance, oldest first.
        /// </summary>
        public ServerResponse<ApprovalDetail> QueryWorkflowOperationLogs(string processInstanceId)
        {
            return Send<ServerResponse<ApprovalDetail>>(ServiceFunctions.QueryWorkflowOperationLogs, new { processInstanceId });
        }

        public ServerResponseSingleData<QueryOrder> CreateBondOrder(BondOrder order)
        {
            return Send<ServerResponseSingleData<QueryOrder>>(ServiceFunctions.CreateOrder, order);
        }

        /// <summary>
        /// Keeps the order as a draft, to be changed and sent later.
        /// </summary>
        public ServerResponseSingleData<QueryOrder> CreateBondOrderDraft(BondOrder order)
        {
            return Send<ServerResponseSingleData<QueryOrder>>(ServiceFunctions.CreateOrderDraft, order);
        }

        public ServerResponseSingleData<QueryOrder> ModifyBondOrderDraft(BondOrder order)
        {
            return Send<ServerResponseSingleData<QueryOrder>>(ServiceFunctions.UpdateOrderDraft, order);
        }

        public ServerResponseSingleData<QueryOrder> ModifyBondOrder(BondOrder order, string modifyReason)
        {
            // The body is a JObject of the order plus ModifyReason, not the BondOrder itself.
            return Send<ServerResponseSingleData<QueryOrder>>(ServiceFunctions.UpdateOrder, WithReason(order, modifyReason));
        }

        public ServerResponseSingleData<QueryOrder> ManulDealOrderSupplement(BondOrder order)
        {
            return Send<ServerResponseSingleData<QueryOrder>>(ServiceFunctions.AppendManualDealOrder, order);
        }

        public ServerResponseWithPage<BankDeal> QueryBankDealCommon(long dealId)
        {
            // The member name deal_id, in snake case, is the request field.
            return Send<ServerResponseWithPage<BankDeal>>(ServiceFunctions.QueryBankDealCommon, new { deal_id = dealId });
        }

        public ServerResponseSingleData<QueryOrder> CreateOrderDistribution(OrderDistriOrder order)
        {
            // Distribution orders go to the same CreateOrder function as bond and pledge repo
            // orders; only the body's type differs.
            return Send<ServerResponseSingleData<QueryOrder>>(ServiceFunctions.CreateOrder, order);
        }

        /// <summary>
        /// A pledge repo order unless the order names its repo kind (a buyout repo order is sent
        /// through the pledge repo form too).
        /// </summary>
        public ServerResponseSingleData<QueryOrder> CreatePledgeRepoOrder(PledgeRepoOrder order)
        {
            // Writes into the caller's order, so BusinType is set after the call; ?? keeps a type
            // the caller already chose, such as buyout repo.
            order.BusinType = order.BusinType ?? BusinessType.PledgeRepo;
            return Send<ServerResponseSingleData<QueryOrder>>(ServiceFunctions.CreateOrder, order);
        }

        public ServerResponseSingleData<QueryOrder> CreatePledgeRepoOrderDraft(PledgeRepoOrder order)
        {
            order.BusinType = order.BusinType ?? BusinessType.PledgeRepo;
            return Send<ServerResponseSingleData<QueryOrder>>(ServiceFunctions.CreateOrderDraft, order);
        }

        public ServerResponseSingleData<QueryOrder> ModifyPledgeRepoOrder(PledgeRepoOrder order, string modifyReason)
        {
            // Unlike the create methods, neither modify method fills a missing BusinType.
            return Send<ServerResponseSingleData<QueryOrder>>(ServiceFunctions.UpdateOrder, WithReason(order, modifyReason));
        }

        public ServerResponseSingleData<QueryOrder> ModifyPledgeRepoOrderDraft(PledgeRepoOrder order)
        {
            return Send<ServerResponseSingleData<QueryOrder>>(ServiceFunctions.UpdateOrderDraft, order);
        }

        /// <summary>
        /// Links uploaded files to a saved order; the answer lists the files linked.
        /// </summary>
        public ServerResponse<CreateOrderAttachRsp> CreateOrderAttach(CreateOrderAttachReq request)
        {
            return Send<ServerResponse<CreateOrderAttachRsp>>(ServiceFunctions.CreateOrderAttach, request);
        }

        public ServerResponse RemoveOrderAttach(RemoveOrderAttachReq request)
        {
            return Send<ServerResponse>(ServiceFunctions.RemoveOrderAttach, request);
        }

        public ServerResponseWithPage<QueryOrder> QueryMyExecuteOrder(object request)
        {
            return Send<ServerResponseWithPage<QueryOrder>>(ServiceFunctions.QueryMyExecuteOrder, request);
        }

        /// <summary>
        /// The order's fields and the reason of the change, in one request.
        /// </summary>
        private static JObject WithReason(Order order, string modifyReason)
        {
            // Settings is passed so the JObject is built with these serializer settings rather
            // than the defaults of JObject.FromObject.
            var request = JObject.FromObject(order, JsonSerializer.Create(Settings));
            // Adds the field, or overwrites one the order already serialized under that name; a
            // null reason is still sent, as a null value.
            request["ModifyReason"] = modifyReason;
            return request;
        }
    }
}
